using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Exceptions;
using TaltaVex.Device.Core.Http;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.ViewModel;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Resources;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel.Feedback
{
    public partial class FeedbackFormViewModel : BaseViewModel
    {
        private readonly IFeedbackRepository _feedbackRepository;

        public FeedbackFormViewModel()
        {
            _feedbackRepository = ServiceContainer.Resolve<IFeedbackRepository>();
            LoadingText = LocalizedStrings.FeedbackSendingText;
        }

        private FeedbackType _feedbackType;
        public FeedbackType FeedbackType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _feedbackType = value;
                OnPropertyChanged();
            }
        }

        private Screenshot _screenshot;
        public Screenshot Screenshot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _screenshot = value;
                OnPropertyChanged();
            }
        }

        private string _name;
        private string _email;
        private string _message;

        public string FeedbackTypeText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetFeedbackTypeText(_feedbackType); }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _name = value;
                OnPropertyChanged();
            }
        }

        public string Email
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _email = value;
                OnPropertyChanged();
            }
        }

        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _message = value;
                OnPropertyChanged();
            }
        }

        public ICommand Cancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new Command(() => CurrentNavigation.PopAsync()); }
        }

        public ICommand Send
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new Command(() => SendFormAsync()); }
        }

        /// <summary>
        /// Async void: exceptions other than AppException are not caught here and escape to the
        /// caller's context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void SendFormAsync()
        {
            // Clears any earlier error so a resend does not show a stale message.
            ErrorMessage = null;
            var submitSuccessfull = false;
            try
            {
                await _feedbackRepository.SaveAsync(CreateFeedbackItem());
                submitSuccessfull = true;
            }
            catch (AppException exc)
            {
                // The exception message is used as a lookup key into the localized resources, not
                // shown raw.
                ErrorMessage = new LocalizedStrings().LocalizationResources.GetLocalizedText(exc.Message);
                
                // Focus goes to the first field whose localized label appears in the error text,
                // checked in the order name, email, message.
                if (ErrorMessage.Contains(LocalizedStrings.FeedbackSendName))
                    FocusName?.Invoke();
                else if (ErrorMessage.Contains(LocalizedStrings.FeedbackSendEmail))
                    FocusEmail?.Invoke();
                else if (ErrorMessage.Contains(LocalizedStrings.FeedbackSendMessage))
                    FocusMessage?.Invoke();
            }

            // Success is tracked in a flag so the toast and pop run only when SaveAsync completed
            // without an AppException.
            if (submitSuccessfull)
            {
                ToastNotification.Text1 = LocalizedStrings.FeedbackSuccesSendText;
                ToastNotification.Show();

                await CurrentNavigation.PopAsync();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private FeedbackListItem CreateFeedbackItem()
        {
            return new FeedbackListItem
            {
                Name = _name,
                Email = _email,
                Type = _feedbackType.ToString(),
                Date = DateTime.Now,
                Message = _message,
                Screenshot = _screenshot
            };
        }
    }
}
