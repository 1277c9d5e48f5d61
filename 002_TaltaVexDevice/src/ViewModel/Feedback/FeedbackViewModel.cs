using System;
using System.Linq;
using System.Collections.Generic;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.ViewModel;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Enums;
using TaltaVex.Device.Tasks;
using TaltaVex.Device.Core.Storage;
using static TaltaVex.Device.Core.Storage.StorageKeys;
using Xamarin.Forms;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.ViewModel.Feedback
{
    /// <summary>
    /// Lists saved feedback and opens a detail page when one is selected.
    /// </summary>
    public class FeedbackViewModel : BaseViewModel
    {
        private readonly IStorage _settingsStorage;

        public FeedbackViewModel()
        {
            _settingsStorage = ServiceContainer.Resolve<IStorage>(StorageKeys.SettingsStorageKey);
        }
        
        public FeedbackListItem SelectedItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A null selection, as when a list clears its selection, opens nothing.
                if (value != null)
                {
                    var viewModel = new FeedbackDetailViewModel();
                    viewModel.FeedbackItem = value;

                    CurrentNavigation.PushAsync(viewModel);
                }
            }
        }
        
        /// <summary>
        /// Resolves the repository and reloads on every read; reversing the stored order puts the
        /// last stored item first.
        /// </summary>
        public List<FeedbackListItem> Items
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var feedbackRepository = ServiceContainer.Resolve<IFeedbackRepository>();
                var items = feedbackRepository.GetAll().ToList();
                items.Reverse();
                return items;
            }
        }
        
        public bool ShakeOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Writes only when the stored value differs, avoiding needless storage writes; the
                // write is not awaited.
                if (_settingsStorage.Get<bool>(FeedbackShakeToOpenKey) != value)
                {
                    _settingsStorage.SetAsync(FeedbackShakeToOpenKey, value);
                }
            }
        }
    }
}
