/*
 * Backs the feedback history page. It opens a new form for a given type, opens a detail page for a
 * chosen entry, lists saved feedback with the repository's last item first, and holds the
 * shake-to-open setting in the settings storage. Items reads the repository again on every get, so
 * raising a change for it is enough to refresh the list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using System.Windows.Input;
using Autofac;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Enums;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Views.Feedback;
using static TaltaVex.Device.Core.Storage.StorageKey;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel.Feedback
{
    public class FeedbackViewModel : BaseViewModel
    {
        private readonly IStorage _settingsStorage;

        public FeedbackViewModel()
        {
            _settingsStorage = _container.ResolveKeyed<IStorage>(SettingsStorageKey);
        }

        /// <summary>
        /// Opens the form for feedback of that type; the history shows what it sent once it is
        /// closed.
        /// </summary>
        public ICommand NewFeedback => new Command<FeedbackType>(async type =>
        {
            var form = new FeedbackFormView();
            form.ViewModel.FeedbackType = type;
            // When the form closes, a change for Items makes the list read the repository again,
            // so a just-sent entry shows.
            form.Disappearing += (sender, e) => OnPropertyChanged(nameof(Items));
            await CurrentNavigation.PushAsync(form);
        });
        
        public FeedbackListItem SelectedItem
        {
            set
            {
                // A null selection does nothing; any other item opens its detail page.
                if (value != null)
                {
                    CurrentNavigation.PushAsync(new FeedbackDetailView(value));
                }
            }
        }
        
        public List<FeedbackListItem> Items
        {
            get
            {
                var feedbackRepository = _container.Resolve<IFeedbackRepository>();
                var items = feedbackRepository.GetAll().ToList();
                // Reversed, so the repository's last item is shown first.
                items.Reverse();
                return items;
            }
        }
        
        public bool ShakeOn
        {
            get { return _settingsStorage.Get<bool>(FeedbackShakeToOpenKey); }
            set
            {
                // Writes only when the value differs from the stored one; the save is started but
                // not awaited.
                if (_settingsStorage.Get<bool>(FeedbackShakeToOpenKey) != value)
                {
                    _settingsStorage.SetAsync(FeedbackShakeToOpenKey, value);
                }
            }
        }
    }
}
