/*
 * A page exposes settable actions here so that other code can show or hide its slide-in content.
 */
using System;

using Xamarin.Forms;

using TaltaVex.Device.Controls.SlideIn.Position;

namespace TaltaVex.Device.Controls.SlideIn
{
	public interface ISlideInContentPage
	{
		Action ShowSlideInAction {
			get;
			set;
		}

		Action HideSlideInAction {
			get;
			set;
		}
	}
}
