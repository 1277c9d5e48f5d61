using System;

using Xamarin.Forms;

using TaltaVex.Device.Controls.SlideIn.Position;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Controls.SlideIn
{
	public interface ISlideInContentPage
	{
		/// <summary>
		/// Both actions are settable, so whoever hosts the page decides how showing and hiding
		/// happen.
		/// </summary>
		Action ShowSlideInAction {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		Action HideSlideInAction {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
	}
}
