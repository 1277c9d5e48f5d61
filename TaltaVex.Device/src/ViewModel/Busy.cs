/*
 * Marks work as running for the lifetime of the object. Construction sets IsBusy on a view model,
 * or on the current main page through SetBusy and Indicate, and Dispose sets it back to false, so
 * a using block bounds the busy period.
 */
namespace TaltaVex.Device.ViewModel
{
    using Core.Extensions;
    using System;
    using Xamarin.Forms;

    public class Busy : IDisposable
    {
        #region Fields

        private readonly object _sync;

        private readonly BaseViewModel _viewModel;

        private readonly Page _page;

        #endregion

        #region Constructors

        public Busy(BaseViewModel viewModel)
        {
            this._sync = new object();

            this._viewModel = viewModel;
            this._viewModel.With(_ => _.IsBusy = true);
        }

        /// <summary>
        /// The app-wide form: the current page shows the platform's busy indicator.
        /// </summary>
        private Busy(Page page)
        {
            this._sync = new object();
            this._page = page;
            this._page.With(_ => _.IsBusy = true);
        }

        public static Busy SetBusy()
        {
            return new Busy(Application.Current?.MainPage);
        }

        /// <summary>
        /// As <see cref="SetBusy"/>; the platform's indicator shows no text.
        /// </summary>
        public static Busy Indicate(string text)
        {
            return SetBusy();
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Disposing an instance made with neither a view model nor a page, as when SetBusy
            // found no main page, throws ArgumentNullException.
            if (this._viewModel == null && this._page == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            // The lock is per instance, so it only orders a Dispose against another Dispose of the
            // same object.
            lock (this._sync)
            {
                this._viewModel.With(_ => _.IsBusy = false);
                this._page.With(_ => _.IsBusy = false);
            }
        }

        #endregion
    }
}
