/*
 * Shows a text input dialog and reports the entered value through the InputDialogValueEntered
 * event rather than as a return value.
 */
using System;

namespace TaltaVex.Device.Helpers
{
	public interface IDialogHelper
	{
		void ShowInputDialog(string title, string text, string ok, string cancel, int minLength = 3, int maxLength = 0);
		event EventHandler<InputDialogEventArgs> InputDialogValueEntered;
	}
}
