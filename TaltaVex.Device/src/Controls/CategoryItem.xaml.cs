/*
 * A tappable frame whose write-only properties push values straight into named XAML elements: the
 * tap recognizer's parameter, an image loaded by file name, and the title text.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CategoryItem : Frame
	{
		public CategoryItem ()
		{
			InitializeComponent ();
		}

	    public object CommandParameter
	    {
            set { TapGestureRecognizer.CommandParameter = value; }
	    }

	    public string ImageSource
	    {
	        set { Image.Source = Xamarin.Forms.ImageSource.FromFile(value); }
	    }

        public string TitleText
        {
            set { Title.Text = value;}
        }

	    public Action<View, object> CreateTapGestureRecognizers
	    {
	        set
	        {
	            // The callback runs only while Content has no gesture recognizers, and it receives
	            // whatever CommandParameter already holds, so assign CommandParameter before this
	            // property.
	            if (Content.GestureRecognizers.Count == 0)
	            {
	                value(Content, TapGestureRecognizer.CommandParameter);
	            }
	        }
            
	    }
    }
}
