/*
 * The slider's values are floats with no rendering code, and every one defaults to zero. The
 * int-based constructor seeds the bounds and selects the full range.
 */
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
	/// <summary>
	/// Holds the slider's bounds, step and two pairs of left and right values as bindable
	/// properties; the chosen range is LeftValue to RightValue. It defines no drawing or input of
	/// its own: the platform's renderer does.
	/// </summary>
	public class RangeSlider : View
	{
        /// <summary>
        /// LeftValueSearch and RightValueSearch are a pair separate from LeftValue and RightValue.
        /// Their change callbacks write the new value back to the same property, which stores an
        /// equal value and so raises no further change.
        /// </summary>
        public static readonly BindableProperty LeftValueSearchProperty =
            BindableProperty.Create("LeftValueSearch", typeof(float), typeof(RangeSlider), default(float), 
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var rangeSlider = (RangeSlider)bindable;
                    rangeSlider.LeftValueSearch = (float)newValue;
                });
	    public float LeftValueSearch
	    {
	        get { return (float)GetValue(LeftValueSearchProperty); }
	        set { SetValue(LeftValueSearchProperty, value); }
	    }

        public static readonly BindableProperty RightValueSearchProperty =
            BindableProperty.Create("RightValueSearch", typeof(float), typeof(RangeSlider), default(float),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var rangeSlider = (RangeSlider)bindable;
                    rangeSlider.RightValueSearch = (float)newValue;
                });
        public float RightValueSearch
        {
            get { return (float)GetValue(RightValueSearchProperty); }
            set { SetValue(RightValueSearchProperty, value);}
            
        }

        /// <summary>
        /// LeftValue and RightValue have empty change callbacks, so setting them does nothing
        /// beyond the bindable property's own change notification.
        /// </summary>
        public static readonly BindableProperty LeftValueProperty =
            BindableProperty.Create("LeftValue", typeof(float), typeof(RangeSlider), default(float),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                });

        public float LeftValue
        {
            get { return (float)GetValue(LeftValueProperty); }
            set { SetValue(LeftValueProperty, value); }
        }

        public static readonly BindableProperty RightValueProperty =
            BindableProperty.Create("RightValue", typeof(float), typeof(RangeSlider), default(float), 
                propertyChanged:(bindable, oldValue, newValue) =>
                {
                });
	    public float RightValue
	    {
            get { return (float)GetValue(RightValueProperty); }
            set { SetValue(RightValueProperty, value); }
	    }


        /// <summary>
        /// MaxValue, MinValue and Step have no coercion or validation, so nothing here keeps
        /// MinValue below MaxValue or Step above zero.
        /// </summary>
        public static readonly BindableProperty MaxValueProperty =
            BindableProperty.Create("MaxValue", typeof(float), typeof(RangeSlider), default(float));
	    public float MaxValue
	    {
            get { return (float)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
	    }

        public static readonly BindableProperty MinValueProperty =
            BindableProperty.Create("MinValue", typeof(float), typeof(RangeSlider), default(float));
        public float MinValue
        {
            get { return (float)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public static readonly BindableProperty StepProperty =
            BindableProperty.Create("Step", typeof(float), typeof(RangeSlider), default(float));
        public float Step
        {
            get { return (float)GetValue(StepProperty); }
            set { SetValue(StepProperty, value); }
        }


		/// <summary>
		/// Leaves every property at 0, so the bounds and both values start equal.
		/// </summary>
		public RangeSlider ()
		{
		  
		}

		/// <summary>
		/// A slider from min to max with all of it chosen; the track views and sizes are the
		/// renderer's.
		/// </summary>
		public RangeSlider (int min, int max, View track, View trackHighlight, int thumbWidth, int thumbHeight, double leftLabelWidth, double rightLabelWidth)
		{
			// The chained assignments set MinValue and LeftValue to min, and MaxValue and
			// RightValue to max, so RangeSlider(0, 100, ...) selects 0 to 100. The ints convert to
			// float, which can lose precision above 16777216.
			MinValue = LeftValue = min;
			MaxValue = RightValue = max;
		}

	}
}
