/*
 * Backs the feedback form. The view fills in name, email and message, the opening page sets the
 * feedback type, and a screenshot can be taken from the device. Send builds a FeedbackListItem
 * from these fields and saves it through the feedback repository. On success it shows a thank-you
 * toast and leaves the page. When the save throws an AppException, the exception message is looked
 * up as a resource key to show a localized error, and the text of that error decides which field
 * gets the focus.
 */
using System;
using System.Windows.Input;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Exceptions;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Enums;
using TaltaVex.Device.Helpers;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel.Feedback
{
    public partial class FeedbackFormViewModel : BaseViewModel
    {
        private readonly IFeedbackRepository _feedbackRepository;

        public FeedbackFormViewModel()
        {
            // Resolved from the shared container rather than passed in, so IFeedbackRepository
            // must be registered before this view model is built.
            _feedbackRepository = _container.Resolve<IFeedbackRepository>();
            LoadingText = LocalizationResources.Loading;
        }

        public string LoadingText { get; }

        private string _errorMessage;

        /// <summary>What is wrong with the form, after a send that it stopped.</summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Puts the focus on a field; the view sets them.</summary>
        public Action FocusName { get; set; }

        public Action FocusEmail { get; set; }

        public Action FocusMessage { get; set; }

        /// <summary>The platform's picture of what the screen shows goes with the feedback.</summary>
        public ICommand TakeScreenshot => new Command(async () => Screenshot = new Screenshot { Image = await _currentDevice.TakeScreenshot() });

        /// <summary>
        /// Tells the view whether a screenshot is attached; the Screenshot setter raises a change
        /// for this property as well as its own.
        /// </summary>
        public bool HasScreenshot => _screenshot != null;

        private static string GetFeedbackTypeText(FeedbackType type)
        {
            return type == FeedbackType.Bug ? LocalizationResources.FeedbackBug : LocalizationResources.FeedbackGeneral;
        }

        private FeedbackType _feedbackType;
        /// <summary>
        /// Write-only; FeedbackViewModel.NewFeedback sets it before pushing the form.
        /// </summary>
        public FeedbackType FeedbackType
        {
            set
            {
                _feedbackType = value;
                OnPropertyChanged();
            }
        }

        private Screenshot _screenshot;
        public Screenshot Screenshot
        {
            set
            {
                _screenshot = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(HasScreenshot));
            }
        }

        private string _name;
        private string _email;
        private string _message;

        /// <summary>
        /// Computed on each get from the stored type: Bug gives the bug text, and any other type
        /// gives the general text.
        /// </summary>
        public string FeedbackTypeText
        {
            get { return GetFeedbackTypeText(_feedbackType); }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged();
            }
        }

        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                OnPropertyChanged();
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged();
            }
        }

        public ICommand Cancel
        {
            get { return new Command(() => CurrentNavigation.PopAsync()); }
        }

        public ICommand Send
        {
            get { return new Command(() => SendFormAsync()); }
        }

        /// <summary>
        /// async void, so the Send command starts it without awaiting; only AppException is caught
        /// here.
        /// </summary>
        private async void SendFormAsync()
        {
            // Clears the error from an earlier attempt before the new save.
            ErrorMessage = null;
            var submitSuccessfull = false;
            try
            {
                await _feedbackRepository.SaveAsync(CreateFeedbackItem());
                submitSuccessfull = true;
            }
            catch (AppException exc)
            {
                // The exception message is used as a resource key, and the text found becomes the
                // shown error.
                ErrorMessage = LocalizationResources.ResourceManager.GetString(exc.Message, LocalizationResources.Culture);
                
                // Checked in the order name, email, message. The first label text that the error
                // contains picks the focus, so an error that quotes both the name label and the
                // email text focuses only the name field.
                if (ErrorMessage.Contains(LocalizationResources.FeedbackName))
                    FocusName?.Invoke();
                else if (ErrorMessage.Contains(LocalizationResources.EmailInvalid))
                    FocusEmail?.Invoke();
                else if (ErrorMessage.Contains(LocalizationResources.FeedbackMessage))
                    FocusMessage?.Invoke();
            }

            // Reached only when SaveAsync did not throw; after an AppException the page stays open
            // with the error shown.
            if (submitSuccessfull)
            {
                Toast.ShowInfoToast(LocalizationResources.FeedbackThanksTitle);

                await CurrentNavigation.PopAsync();
            }
        }

        /// <summary>
        /// Date comes from the local clock at send time, and Type is the enum member's name as
        /// text.
        /// </summary>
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
