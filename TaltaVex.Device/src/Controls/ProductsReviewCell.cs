/*
 * A cell that shows one review through the bindable properties Author, Title, Text, Date and
 * Score. The constructor binds a FiveStarRatingView to Score and one label each to Author, Title
 * and Text, all using the cell itself as the binding source. Setting one of these properties
 * therefore updates the view directly, whatever the BindingContext is. Date is stored, but no view
 * shows it.
 */
using System;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    public class ProductsReviewCell : ViewCell
    {
        /// <summary>
        /// The review as shown: its stars, then the author, the title and the text.
        /// </summary>
        public ProductsReviewCell()
        {
            var stars = new FiveStarRatingView();
            stars.SetBinding(FiveStarRatingView.RatingValueProperty, new Binding(nameof(Score), source: this));
            var layout = new StackLayout { Children = { stars } };
            // Labels are added in the order of this array, which sets their order on screen;
            // adding a property here adds a label for it.
            foreach (var property in new[] { AuthorProperty, TitleProperty, TextProperty })
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, new Binding(property.PropertyName, source: this));
                layout.Children.Add(label);
            }
            View = layout;
        }

        /// <summary>
        /// Static fields are initialized before any instance constructor runs, so the array in the
        /// constructor never sees them as null.
        /// </summary>
        public static readonly BindableProperty AuthorProperty = 
            BindableProperty.Create(nameof(Author), typeof(string), typeof(ProductsReviewCell), default(string));

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(ProductsReviewCell), default(string));

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ProductsReviewCell), default(string));

        /// <summary>
        /// Date has only a setter, so its value can be read back only through
        /// GetValue(DateProperty).
        /// </summary>
        public static readonly BindableProperty DateProperty =
            BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(ProductsReviewCell));

        /// <summary>
        /// Score defaults to 0, and the star view shows that value until a score is set.
        /// </summary>
        public static readonly BindableProperty ScoreProperty =
            BindableProperty.Create(nameof(Score), typeof(int), typeof(ProductsReviewCell));

        public string Author
        {
            get { return (string)GetValue(AuthorProperty); }
            set
            {
                SetValue(AuthorProperty, value);
            }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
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
            get { return (int)GetValue(ScoreProperty); }
            set
            {
                SetValue(ScoreProperty, value);
            }
        }
    }
}
