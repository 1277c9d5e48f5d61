/*
 * Shows a rating as the five star images rs1 to rs5 declared in the XAML. Setting RatingValue goes
 * through the bindable property, and its change callback calls UpdateRating, which clears every
 * star and then fills stars from the left.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class FiveStarRatingView : StackLayout
	{

	    public static readonly BindableProperty RatingValueProperty = BindableProperty.Create(propertyName: "RatingValue",
	        returnType: typeof(double),
	        declaringType: typeof(FiveStarRatingView),
	        propertyChanged: (bindable, oldValue, newValue) =>
	        {
	            ((FiveStarRatingView)bindable).UpdateRating((double)newValue);
	        });

	    public double RatingValue
	    {
	        set { SetValue(RatingValueProperty, value); }
	    }


		public FiveStarRatingView ()
		{
			InitializeComponent ();

            
		}

	    /// <summary>
	    /// Full stars match the integer part, and any fraction adds one half star right after them.
	    /// Example: 3.4 gives whole 3 and half true, so stars one to three are full and star four
	    /// is half.
	    /// </summary>
	    private void UpdateRating(double ratingValue)
	    {
            // Every star is reset first, so a lower rating does not keep full stars from an
            // earlier, higher one.
            rs1.SetState(Controls.RatingStarState.None);
            rs2.SetState(Controls.RatingStarState.None);
            rs3.SetState(Controls.RatingStarState.None);
            rs4.SetState(Controls.RatingStarState.None);
            rs5.SetState(Controls.RatingStarState.None);

	        // The int cast truncates toward zero, so a negative value such as -1.5 gives whole -1
	        // and half false, and no star is lit.
	        var whole = (int) ratingValue;
	        var half = (ratingValue - whole) > 0;


            // Full Stars
	        if (whole > 0) rs1.SetState(Controls.RatingStarState.Full);
	        if (whole > 1) rs2.SetState(Controls.RatingStarState.Full);
	        if (whole > 2) rs3.SetState(Controls.RatingStarState.Full);
	        if (whole > 3) rs4.SetState(Controls.RatingStarState.Full);
	        if (whole > 4) rs5.SetState(Controls.RatingStarState.Full);
	        // At five or more every star is already full and no half star applies, so 5.5 shows
	        // five full stars.
	        if (whole >= 5) return;

	        // Half stars
            if (whole == 0 && half) rs1.SetState(Controls.RatingStarState.Half);
            if (whole == 1 && half) rs2.SetState(Controls.RatingStarState.Half);
            if (whole == 2 && half) rs3.SetState(Controls.RatingStarState.Half);
            if (whole == 3 && half) rs4.SetState(Controls.RatingStarState.Half);
            if (whole == 4 && half) rs5.SetState(Controls.RatingStarState.Half);
        }
	}
}
