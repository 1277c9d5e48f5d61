using TaltaVex.Device.Entities;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
    public partial class Breadcrumbs : ContentView
    {
        public Breadcrumbs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default is 0, so a bound 0 at start raises no change and leaves the labels as
        /// defined in XAML.
        /// </summary>
        public static BindableProperty CategoryIdProperty = BindableProperty.Create("CategoryId", typeof(int), typeof(Breadcrumbs), 0, BindingMode.Default, null, (bindable, oldValue, newValue) =>
        {
            ((Breadcrumbs)bindable).UpdateCategories((int)newValue);
        });

        public int CategoryId { set { SetValue(CategoryIdProperty, value); } }

        /// <summary>
        /// Shows up to three levels: grandparent, parent, then the category itself. Id 0 means no
        /// category, so everything is hidden and all texts are cleared.
        /// </summary>
        private async void UpdateCategories(int categoryId)
        {
            Label0.IsVisible = false;
            Label1.IsVisible = false;
            Label2.IsVisible = false;
            Arrow1.IsVisible = false;
            Arrow2.IsVisible = false;
            String label0Text = String.Empty;
            String label1Text = String.Empty;
            String label2Text = String.Empty;

            if (categoryId != 0)
            {
                BusinessCore core = new BusinessCore();
                CategoryDto category = await core.GetProductCategoryByIdAsync(GlobalSettings.Instance.CurrentUser, categoryId);
                // A SuperCategoryId of 0 marks a top-level category. Each level costs one more
                // lookup, up to three.
                if (category.SuperCategoryId != 0)
                {
                    CategoryDto superCategory = await core.GetProductCategoryByIdAsync(GlobalSettings.Instance.CurrentUser, (int)category.SuperCategoryId);
                    if (superCategory.SuperCategoryId != 0)
                    {
                        label0Text = (await core.GetProductCategoryByIdAsync(GlobalSettings.Instance.CurrentUser, (int)superCategory.SuperCategoryId)).Name;
                        Label0.IsVisible = true;
                        Arrow1.IsVisible = true;
                    }
                    label1Text = superCategory.Name;
                    Label1.IsVisible = true;
                    label2Text = category.Name;
                    Label2.IsVisible = true;
                    Arrow2.IsVisible = true;
                }
                else
                {
                    // A top-level category appears in Label1 only, with Arrow1 shown.
                    label1Text = category.Name;
                    Label1.IsVisible = true;
                    Arrow1.IsVisible = true;
                }
            }

            // Visibility is set above, after the awaits, but texts are set on the main thread.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                
                Label0.Text = label0Text;
                Label1.Text = label1Text;
                Label2.Text = label2Text;
            });
           
        }

        

        /// <summary>
        /// CommandParameter must hold the category id as an integer string, because Int32.Parse
        /// throws otherwise.
        /// </summary>
        public void Label0Tapped(object sender, TappedEventArgs e)
        {
            PerformSearch(Int32.Parse((String)Label0.CommandParameter), Label0.Text);
        }

        public void Label1Tapped(object sender, TappedEventArgs e)
        {
            PerformSearch(Int32.Parse((String)Label1.CommandParameter), Label1.Text);
        }

        public void Label2Tapped(object sender, TappedEventArgs e)
        {
            PerformSearch(Int32.Parse((String)Label2.CommandParameter), Label2.Text);
        }

        /// <summary>
        /// Runs a hashed product search for the category. A successful parse opens the products
        /// page for the id in the response. A failed parse shows the localized network-failure
        /// alert. An exception still opens the page, using the tapped id.
        /// </summary>
        public void PerformSearch(int id, String categoryName)
        {
            new BusinessCore().PerformAsyncProductSearch((response) =>
            {
                ProductCategoryDto productCategoryPageDto;
                String result = new EntityDeserializer().DeserializeSingleJsonStream<ProductCategoryDto>(response.Content, out productCategoryPageDto);
                // An empty result string from the deserializer means the response parsed.
                if (result == String.Empty)
                {
                    // The analytics name is looked up by the tapped id, not taken from the
                    // response.
                    AnalyticsService.TrackEvent("BreadcrumbTapped", CategoryDto.GetById(id).Name);
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    new BusinessCore().NavigatePage(new ProductsPage(categoryName, productCategoryPageDto.Id.Value, true))
                    );

                }
                else
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(
                           async () => await Application.Current.MainPage.DisplayAlert(LocalizationResources.Instance.GetText("Common_Network_Connection_FailedTitle", LocalizationResources.Instance.GetCultureInfo()), LocalizationResources.Instance.GetText("Common_Network_Connection_FailedText", LocalizationResources.Instance.GetCultureInfo()), LocalizationResources.Instance.GetText("Common_Ok", LocalizationResources.Instance.GetCultureInfo())));
            },
            (e) => 
            {
                System.Diagnostics.Debug.WriteLine("Caught exception: " + e.Message);
                Xamarin.Forms.Device.BeginInvokeOnMainThread( () => new BusinessCore().NavigatePage(new ProductsPage(categoryName, id, true)));
            },
            hash: true,
            categoryId: id);
        }
    }
}
