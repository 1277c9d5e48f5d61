/*
 * Shows a product's questions as a tab page whose view model is initialized on first selection
 * while active. When the last question scrolls into view, more are loaded in the background,
 * giving paged loading. Tapping opens a details page for the view model's selected question.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductQuestionsView : ProductQuestionsViewXaml, ITabPage
    {
        public ProductQuestionsView()
        {
            InitializeComponent();
            LoadData();
        }

        private void LoadData()
        {
        }

        public void OnSelected()
        {
            if (!this.ViewModel.IsInitialized && this.ViewModel.IsActive)
                this.ViewModel.InitializeAsync();
        }

        public void OnItemAppearing(object sender, Xamarin.Forms.ItemVisibilityEventArgs args)
        {
            // Only the current last question triggers paging; an empty list gives a null last
            // item, so nothing loads.
            if (ViewModel == null || ViewModel.Questions == null || args.Item != ViewModel.Questions.LastOrDefault())
            {
                return;
            }

            // LoadMore is queued as a task rather than run inside the appearing handler, and it is
            // not awaited.
            Task.Factory.StartNew(() =>
                                  {
                                      ViewModel.LoadMore();
                                  });
        }

        public void QuestionTapped(object sender, EventArgs e)
        {
            // PushAsync is not awaited; the page gets whatever SelectedQuestion holds at tap time.
            this.Navigation.PushAsync(new QuestionDetailsView(ViewModel.SelectedQuestion));
        }

        protected override void OnErrorInitializing(object sender, Model.ErrorInitializingArgs args)
        {
        }
    }

    public class ProductQuestionsViewXaml : BaseContentPage<ProductQuestionsViewModel>
    {
    }
}
