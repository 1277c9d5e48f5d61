using System;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Helpers
{
	public interface IDialogHelper
	{
		/// <summary>
		/// Returns nothing; the entered text arrives through InputDialogValueEntered.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ShowInputDialog(string title, string text, string ok, string cancel, int minLength = 3, int maxLength = 0);
		event EventHandler<InputDialogEventArgs> InputDialogValueEntered;
	}
}
