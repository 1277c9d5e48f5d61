using System;
using System.Threading.Tasks;
using TaltaVex.Device.Core;
using System.Collections.ObjectModel;
using TaltaVex.Device.Entities.RatingAndReviews;
using TaltaVex.Device.Model;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using Autofac;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Loads the customer questions for the product, a page at a time.
    /// </summary>
    public class ProductQuestionsViewModel : BaseViewModel, IProductTabViewModel
    {
        private readonly IProductRepository _productRepository;
        private ProductDetail _productDetail;
        private ObservableCollection<Question> _questions = new ObservableCollection<Question>();
        private string _nextPageUrl;

        public ProductQuestionsViewModel()
        {
            _productRepository = _container.Resolve<IProductRepository>();
        }

        protected override Task OnInitializeAsync()
        {
            return LoadQuestionsPage();
        }

        /// <summary>The question that was tapped.</summary>
        public Question SelectedQuestion { get; set; }

        /// <summary>The next page of questions, after the list's end is shown.</summary>
        public async void LoadMore()
        {
            await LoadQuestionsPage();
        }

        public ProductDetail ProductDetail
        {
            set { _productDetail = value; }
        }

        public ObservableCollection<Question> Questions
        {
            get { return _questions; }
            set { _questions = value; }
        }

        /// <summary>
        /// Next page url for QnA (questions and answers)
        /// </summary>
        public string NextPageUrl 
        {
            set { _nextPageUrl = value; }
        }

        private async Task<bool> LoadQuestionsPage()
        {
            if (await InternetIsUnavailable())
                return false;

            // Disposing Busy ends the busy state on every path, including the early return below.
            using (var busy = new Busy(this))
            {
                // The first page needs no URL; after the last one there is none, so nothing is
                // fetched and the existing questions are kept.
                if(IsInitialized && string.IsNullOrEmpty (_nextPageUrl))
                    return false;

                var result = await _productRepository.GetQuestions(_productDetail.ArticleId, _nextPageUrl);

                // Each page is added after the questions already shown.

                if (result.list.Count > 0)
                {
                    foreach (var item in result.list)
                    {
                        _questions.Add(item);
                    }

                    NextPageUrl = result.nextPageUrl;
                }
                else
                {
                    // An empty next-page URL marks the end of the pages.
                    NextPageUrl = string.Empty;
                }
            }

            return true;
        }
    }
}
