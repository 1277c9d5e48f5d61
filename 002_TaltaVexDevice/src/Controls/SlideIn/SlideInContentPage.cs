using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls.SlideIn
{
    /// <summary>
    /// Slide in content page used in adding SlideInView to the page.
    /// </summary>
    public class SlideInContentPage : ContentPage, ISlideInContentPage
    {

        /// <summary>
        /// Sets the slide in view shown on the page.
        /// </summary>
        public SlideInView SlideInView
        {
            // Write-only: there is no getter, so the page cannot be asked which view it holds.
            set { }
        }

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Method <c>ShowSlideInAction</c> shows the slide in view.
        /// </summary>
        public Action ShowSlideInAction
        {
            // Write-only, like the view setter, so the assigned action cannot be read back or
            // invoked through this property.
            set { }
        }

        // ReSharper disable once InconsistentNaming
        /// <summary>
        ///  Method <c>HideSlideInAction</c> hides the slide in view.
        /// </summary>
        public Action HideSlideInAction
        {
            set { }
        }

        /// <summary>
        /// NoInlining keeps this method as its own call frame, so it is never folded into its
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Method <c>ShowSlideIn</c> shows the slide in view.
        /// </summary>
        public void ShowSlideIn() { }

        /// <summary>
        /// NoInlining keeps this method as its own call frame, so it is never folded into its
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Method <c>HideSlideIn</c> hides the slide in view.
        /// </summary>
        public void HideSlideIn() { }

    }
}
