using System;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls.SlideIn
{
    /// <summary>
    /// Slide in content page used in adding SlideInView to the page.
    /// </summary>
    public class SlideInContentPage : ContentPage, ISlideInContentPage
    {
        private SlideInView _slideInView;

        /// <summary>
        /// Sets the slide in view shown on the page.
        /// </summary>
        public SlideInView SlideInView
        {
            get { return _slideInView; }
            set { _slideInView = value; }
        }

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Method <c>ShowSlideInAction</c> shows the slide in view.
        /// </summary>
        public Action ShowSlideInAction { get; set; }

        // ReSharper disable once InconsistentNaming
        /// <summary>
        ///  Method <c>HideSlideInAction</c> hides the slide in view.
        /// </summary>
        public Action HideSlideInAction { get; set; }

        /// <summary>
        /// Method <c>ShowSlideIn</c> shows the slide in view.
        /// </summary>
        public void ShowSlideIn()
        {
            if (_slideInView != null)
                _slideInView.IsVisible = true;
            ShowSlideInAction?.Invoke();
        }

        /// <summary>
        /// Method <c>HideSlideIn</c> hides the slide in view.
        /// </summary>
        public void HideSlideIn()
        {
            if (_slideInView != null)
                _slideInView.IsVisible = false;
            HideSlideInAction?.Invoke();
        }

    }
}
