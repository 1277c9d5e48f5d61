using System;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Localization;
using TaltaVex.Device.Model;
using TaltaVex.Device.Reporting;
using TaltaVex.Device.Entities.RatingAndReviews;

namespace TaltaVex.Device.ViewModel
{
    public class ProductReviewsViewModel : BaseViewModel
    {
        private readonly IProductRepository _productRepository;

        ProductDetail _productDetail;
        public ProductDetail ProductDetail
        {
            set { _productDetail = value; }
        }


        ObservableCollection<Review> _reviews;
        public ObservableCollection<Review> Reviews
        {
            set { _reviews = value; }
        }

        string _nextPageUrl;
        public string NextPageUrl
        {
            set { _nextPageUrl = value; }
        }
        public ProductReviewsViewModel()
        {
        }

        /// <summary>
        /// _productDetail and its Picture must be set first, because the review request and the
        /// analytics name both read from them.
        /// </summary>
        async Task<bool> LoadMore()
        {
            Busy busy = Busy.SetBusy();
            TestFreaksReviews testFreaksReviews = await _productRepository.GetProductReview(_productDetail.Picture.PictureId);
            // The fields are written directly, bypassing the property setters.
            _reviews = testFreaksReviews.AllReviews;
            _nextPageUrl = testFreaksReviews.NextPageUrl;
            busy.Hide();

            // Analytics are sent after the busy indicator is hidden, so a failure here does not
            // leave it showing.
            _productRepository.RegisterAnalytics(EventDescription.Product_Reviews_View + _productDetail.PrimaryArticleNumber);

            return true;
        }
    }
}
