namespace TaltaVex.Device.ViewModel
{
    using Core.Extensions;
    using System;

    /// <summary>
    /// Marks a view model busy for the lifetime of a using block, and Dispose clears the flag.
    /// </summary>
    public class Busy : IDisposable
    {
        #region Fields

        private readonly object _sync;

        private readonly BaseViewModel _viewModel;

        #endregion

        #region Constructors

        public Busy(BaseViewModel viewModel)
        {
            this._sync = new object();

            this._viewModel = viewModel;
            // With presumably tolerates a null view model, so construction with null does not
            // fail, but Dispose then throws.
            this._viewModel.With(_ => _.IsBusy = true);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            if (this._viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            lock (this._sync)
            {
                this._viewModel.IsBusy = false;
            }
        }

        #endregion
    }
}
