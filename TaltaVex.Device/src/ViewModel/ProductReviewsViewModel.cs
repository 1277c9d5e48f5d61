using System;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.Entities.RatingAndReviews;
using TaltaVex.Device.Core.Services.GoogleAnalytics;
using Autofac;

namespace TaltaVex.Device.ViewModel
{
    public class ProductReviewsViewModel : BaseViewModel, IProductTabViewModel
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
            get { return _reviews; }
            set { _reviews = value; }
        }

        string _nextPageUrl;
        public string NextPageUrl
        {
            set { _nextPageUrl = value; }
        }
        public ProductReviewsViewModel()
        {
            _productRepository = _container.Resolve<IProductRepository>();
        }

        protected override async Task OnInitializeAsync()
        {
            await LoadMore();
        }

        /// <summary>
        /// The next page of reviews, after the list's end is shown; nothing when none is left.
        /// </summary>
        public async void LoadMoreReviews()
        {
            if (IsInitialized && !string.IsNullOrEmpty(_nextPageUrl))
                await LoadMore();
        }

        /// <summary>
        /// _productDetail must be set first, because the review request and the analytics name
        /// both read from it. Each page is added after those already shown.
        /// </summary>
        async Task<bool> LoadMore()
        {
            // Disposed at the end as well, so a failed request does not leave the indicator up.
            using Busy busy = Busy.SetBusy();
            TestFreaksReviews testFreaksReviews = await _productRepository.GetReviews(_productDetail.ArticleId, _nextPageUrl);
            // The fields are written directly, bypassing the property setters.
            if (_reviews == null)
                _reviews = testFreaksReviews.AllReviews;
            else
                foreach (var review in testFreaksReviews.AllReviews)
                    _reviews.Add(review);
            _nextPageUrl = testFreaksReviews.NextPageUrl;
            OnPropertyChanged(nameof(Reviews));
            busy.Dispose();

            // Analytics are sent after the busy indicator is hidden, so a failure here does not
            // leave it showing.
            _googleAnalytics?.TrackEvent(GAEventCategory.Product, GAEventAction.View, "Product_Reviews_View" + _productDetail.Article);

            return true;
        }
    }
}
