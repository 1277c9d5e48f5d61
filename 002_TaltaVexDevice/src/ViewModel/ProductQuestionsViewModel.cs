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
    /// Loads the first page of customer questions for the product.
    /// </summary>
    public class ProductQuestionsViewModel : BaseViewModel
    {
        private readonly IProductRepository _productRepository;
        private ProductDetail _productDetail;
        private ObservableCollection<Question> _questions;
        private string _nextPageUrl;

        public ProductQuestionsViewModel() { }

        public ProductDetail ProductDetail
        {
            set { _productDetail = value; }
        }

        public ObservableCollection<Question> Questions
        {
            set { _questions = value; }
        }

        /// <summary>
        /// Next page url for QnA (questions and answers)
        /// </summary>
        public string NextPageUrl 
        {
            set { _nextPageUrl = value; }
        }

        private async Task<bool> ExecuteLoadPageViewModel()
        {
            if (await InternetIsUnavailable())
                return false;

            // Disposing Busy ends the busy state on every path, including the early return below.
            using (var busy = new Busy(this))
            {
                _nextPageUrl = _productDetail.Product.qnaNextPageUrl;
                    
                // With no QnA URL, nothing is fetched and the existing questions are kept.
                if(string.IsNullOrEmpty (_nextPageUrl))
                    return false;

                var result = await _productRepository.GetTestFreek(_nextPageUrl);

                // Existing questions are cleared before the count check, so an empty page leaves
                // the list empty.
                _questions.Clear();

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
