/*
 * A star image that shows one of three states from bundled PNG files. A single tap sends a
 * MessagingCenter message that carries its BindingContext. A new star starts out Full.
 */
using System;
using Autofac;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
	public class RatingStar : Image
	{
		public RatingStar (int number)
		{
            SetState(RatingStarState.Full);
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
                Command = new Command(o =>
                {
                    // The sender and the message are both the string "RatingStar.Tapped", so a
                    // subscriber must use a string sender type and that message to receive the
                    // binding context.
                    MessagingCenter.Send("RatingStar.Tapped", "RatingStar.Tapped", this.BindingContext);
                })
            });
	    }

        public void SetState(RatingStarState state)
        {
            // A state outside the three cases leaves Source unchanged.
            switch (state)
            {
                case RatingStarState.None:
                    Source = ImageSource.FromFile("store-rating-red-empty-32.png");
                    break;
                case RatingStarState.Half:
                    Source = ImageSource.FromFile("store-rating-red-half-50.png");
                    break;
                case RatingStarState.Full:
                    Source = ImageSource.FromFile("store-rating-red-full-50.png");
                    break;
            }
        }
    }

}
