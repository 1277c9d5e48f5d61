/*
 * A Frame that exposes four swipe events. Other code raises them by calling the matching public On
 * method, which passes this frame as the sender with empty args.
 */
using System;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    public class SwipeFrame : Frame
    {
        public event EventHandler SwipeDown;

        public event EventHandler SwipeUp;

        public event EventHandler SwipeLeft;

        public event EventHandler SwipeRight;

        public SwipeFrame()
            : base()
        {
        }

        /// <summary>
        /// Nothing happens when the event has no subscribers, so calling these methods without
        /// subscribers is harmless.
        /// </summary>
        public void OnSwipeDown()
        {
            if (SwipeDown != null)
                SwipeDown(this, EventArgs.Empty);
        }

        public void OnSwipeUp()
        {
            if (SwipeUp != null)
                SwipeUp(this, EventArgs.Empty);
        }

        public void OnSwipeLeft()
        {
            if (SwipeLeft != null)
                SwipeLeft(this, EventArgs.Empty);
        }

        public void OnSwipeRight()
        {
            if (SwipeRight != null)
                SwipeRight(this, EventArgs.Empty);
        }
    }
}
