using System;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    /// <summary>
    /// Review cell whose Author, Title, Text, Date and Score are bindable properties, so XAML
    /// bindings can set them.
    /// </summary>
    public class ProductsReviewCell : ViewCell
    {
        public static readonly BindableProperty AuthorProperty = 
            BindableProperty.Create(nameof(Author), typeof(string), typeof(ProductsReviewCell), default(string));

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(ProductsReviewCell), default(string));

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ProductsReviewCell), default(string));

        /// <summary>
        /// No default is given here, so Date starts as DateTime.MinValue and Score as 0.
        /// </summary>
        public static readonly BindableProperty DateProperty =
            BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(ProductsReviewCell));

        public static readonly BindableProperty ScoreProperty =
            BindableProperty.Create(nameof(Score), typeof(int), typeof(ProductsReviewCell));

        /// <summary>
        /// The setters go through SetValue, so bindings and property-changed notifications see each
        /// new value.
        /// </summary>
        public string Author
        {
            set
            {
                SetValue(AuthorProperty, value);
            }
        }

        public string Title
        {
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        public string Text
        {
            set
            {
                SetValue(TextProperty, value);
            }
        }

        public DateTime Date
        {
            set
            {
                SetValue(DateProperty, value);
            }
        }

        public int Score
        {
            set
            {
                SetValue(ScoreProperty, value);
            }
        }
    }
}
