using System;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls.SlideIn
{
    /// <summary>
    /// Slide in view used in SlideInContentPage to show a slide in view for either full page or a specified size.
    /// </summary>
    public class SlideInView : ContentView
    {
        /// <summary>
        /// Sets the Orientation the view should slide in from.
        /// </summary>
        public SlideInOrientation SlideInOrientations {
            // Write-only: the chosen orientation cannot be read back through this property.
            set {}
        }

        /// <summary>
        /// Sets whether the slide in view is full screen or not.
        /// </summary>
        public bool IsFullScreen {
            set {}
        }

        /// <summary>
        /// Sets the color of the background view when the slide in view is visible.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public Color BackgroundViewColor {
            set {}
        }

        /// <summary>
        /// Sets the slide in views left margin.
        /// </summary>
        public double LeftMargin
        {
            // Write-only, like the other layout settings on this view, so the margin cannot be
            // read back.
            set {}
        }

        /// <summary>
        /// Sets the slide in views top margin.
        /// </summary>
        public double TopMargin
        {
            set {}
        }

        /// <summary>
        /// Sets the slide in views animation duration, in milli seconds.
        /// </summary>
        public int AnimationDurationMillisecond
        {
            // The value is in milliseconds and is write-only.
            set {}
        }

        /// <summary>
        /// Internal, so only code in this assembly can assign the hide callback.
        /// </summary>
        internal Action HideEvent
        {
            set {}
        }

        /// <summary>
        /// Method <c>HideWithoutAnimations</c> sets that the slide in overlay should not be animated at all.
        /// </summary>
        public void HideWithoutAnimations()
        {
        }

        /// <summary>
        /// Sets the func to check if the slide in view is visible or not.
        /// </summary>
        public Func<bool> GetIsVisible
        {
            // Write-only: the visibility check is supplied as a function rather than exposed as a
            // stored value.
            set {}
        }
    }
}
