/*
 * Fetches the first page of reviews for a product detail and stores the reviews and the next page
 * URL through write-only setters. It then logs an analytics view event named after the article.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Entities.RatingAndReviews;
using TaltaVex.Device.Model;
using TaltaVex.Device.Core.Services.GoogleAnalytics;
using Autofac;

namespace TaltaVex.Device.ViewModel
{
    public class ProductReviewsNativeViewModel : BaseViewModel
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

        public ProductReviewsNativeViewModel()
        {
            // The repository comes from the shared container, and the detail is assigned later
            // through ProductDetail.
            _productRepository = _container.Resolve<IProductRepository>();
        }

        private async Task LoadTestFreaksReviews()
        {
            // Reviews are fetched by the article id, so _productDetail must be set before this runs.
            TestFreaksReviews testFreaksReviews = await _productRepository.GetReviews(_productDetail.ArticleId, null);
            // Only the first page is asked for, because the request passes null as the page URL.
            Reviews = testFreaksReviews.AllReviews;
            NextPageUrl = testFreaksReviews.NextPageUrl;
            // The event name is the fixed prefix followed by the detail's Article value; with no
            // analytics service, no event is sent.
            _googleAnalytics?.TrackEvent(GAEventCategory.Product, GAEventAction.View, "Product_Reviews_View" + _productDetail.Article);
        }
    }
}
