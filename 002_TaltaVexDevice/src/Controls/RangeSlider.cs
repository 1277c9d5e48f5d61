using TaltaVex.Device.Controls.Events;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
	/// <summary>
	/// Holds the slider's bounds, step and two pairs of left and right values as bindable
	/// properties. It defines no drawing or input of its own.
	/// </summary>
	public class RangeSlider : View
	{
        public static readonly BindableProperty LeftValueSearchProperty =
            BindableProperty.Create("LeftValueSearch", typeof(float), typeof(RangeSlider), default(float), 
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var rangeSlider = (RangeSlider)bindable;
                    rangeSlider.LeftValueSearch = (float)newValue;
                });
	    /// <summary>
	    /// Every property here has only a setter. Values are read back through GetValue with the
	    /// matching BindableProperty.
	    /// </summary>
	    public float LeftValueSearch
	    {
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
            set { SetValue(RightValueSearchProperty, value);}
            
        }

        public static readonly BindableProperty LeftValueProperty =
            BindableProperty.Create("LeftValue", typeof(float), typeof(RangeSlider), default(float),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                });

        public float LeftValue
        {
            set { SetValue(LeftValueProperty, value); }
        }

        public static readonly BindableProperty RightValueProperty =
            BindableProperty.Create("RightValue", typeof(float), typeof(RangeSlider), default(float), 
                propertyChanged:(bindable, oldValue, newValue) =>
                {
                });
	    public float RightValue
	    {
            set { SetValue(RightValueProperty, value); }
	    }


        /// <summary>
        /// All float properties default to 0, so MinValue, MaxValue and Step all start at zero
        /// until they are set.
        /// </summary>
        public static readonly BindableProperty MaxValueProperty =
            BindableProperty.Create("MaxValue", typeof(float), typeof(RangeSlider), default(float));
	    public float MaxValue
	    {
            set { SetValue(MaxValueProperty, value); }
	    }

        public static readonly BindableProperty MinValueProperty =
            BindableProperty.Create("MinValue", typeof(float), typeof(RangeSlider), default(float));
        public float MinValue
        {
            set { SetValue(MinValueProperty, value); }
        }

        public static readonly BindableProperty StepProperty =
            BindableProperty.Create("Step", typeof(float), typeof(RangeSlider), default(float));
        public float Step
        {
            set { SetValue(StepProperty, value); }
        }


		public RangeSlider ()
		{
		  
		}

	}
}
