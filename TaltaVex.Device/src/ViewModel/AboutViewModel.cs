/*
 * Backs the About page with a list of label/value rows and two commands that open the platform's
 * mail and phone handlers. The constructor builds the Mail and Call commands, then SetupAppInfo
 * fills AppInfoLabelValues. The rows are, in order, a block of version-tracking details, the
 * current culture name, an optional "Special" row, and the customer-service mail and phone rows.
 * Those last two rows carry a SecondAction that runs Mail or Call, so a row tap and the command
 * share one path, analytics event included. Services are resolved from the shared container each
 * time they are used.
 */
namespace TaltaVex.Device.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Windows.Input;
    using Autofac;
    using AppResources;
    using Controls;
    using Core.Device;
    using Core.Extensions;
    using Core.Repositories;
    using Core.Services.GoogleAnalytics;
    using Core.VersionTracking;
    using Helpers;
    using Services;
    using Xamarin.Forms;

    public class AboutViewModel : BaseViewModel
    {
        #region Fields

        private ObservableCollection<NameValue> _appInfoLabelValues;

        #endregion

        #region Properties

        /// <summary>
        /// The setter raises no change notification, so replacing the collection after a view has
        /// bound is not announced.
        /// </summary>
        public ObservableCollection<NameValue> AppInfoLabelValues
        {
            get
            {
                return this._appInfoLabelValues;
            }
            set
            {
                this._appInfoLabelValues = value;
            }
        }

        #endregion

        #region Commands

        public ICommand Call { get; }

        public ICommand Mail { get; }

        #endregion

        #region Initialization

        /// <summary>
        /// The mail row writes to customer service and the phone row calls it, through the
        /// platform.
        /// </summary>
        public AboutViewModel()
        {
            this.Mail = new Command(async () =>
            {
                // _googleAnalytics is null when no analytics service is registered; the event is
                // then skipped, but the mail app still opens. The address is resolved each time
                // the command runs.
                this._googleAnalytics?.TrackEvent(GAEventCategory.About, GAEventAction.Mail);
                await this._currentDevice.OpenUrlInApp("mailto:" + _container.Resolve<IComposeEmailService>().FeedbackEmail);
            });
            this.Call = new Command(async () =>
            {
                this._googleAnalytics?.TrackEvent(GAEventCategory.About, GAEventAction.Phone);
                // Same pattern as Mail: the phone number is read from the service settings when
                // the command runs and is passed to the dialer as a tel: URL.
                await this._currentDevice.OpenUrlInApp("tel:" + _container.Resolve<ITaltaVexServiceSettings>().DefaultPhone);
            });
            this.SetupAppInfo();
        }

        public void SetupAppInfo()
        {
            // A new collection is made on each call, so rows never pile up across repeated setups.
            this.AppInfoLabelValues = new ObservableCollection<NameValue>();

            var versionTracking = _container.Resolve<IVersionTracking>();

            var sb = new System.Text.StringBuilder();

            sb.AppendLine("Current Version: " + versionTracking.CurrentVersion.MajorMinorBuild);
            sb.AppendLine("Current Build: " + versionTracking.CurrentVersion.Build);
            // FirstInstalledVersion is written in its string form, followed by its Build part.
            sb.AppendLine("First Version Installed: " + versionTracking.FirstInstalledVersion + " Build: " + versionTracking.FirstInstalledVersion.Build);
            var previousVersions = new System.Text.StringBuilder();

            var versions = versionTracking.GetPreviousInstalledVersions();

            foreach (var version in versions)
            {
                // Each entry gets a trailing separator: versions 1.0 and 1.1 give "1.0, 1.1, ".
                // With no previous versions the line ends right after the label.
                previousVersions.AppendFormat("{0}, ", version);
            }

            var previousBuilds = new System.Text.StringBuilder();

            var builds = versionTracking.GetPreviousInstalledBuilds();

            foreach (var build in builds)
            {
                previousBuilds.AppendFormat("{0}, ", build);
            }

            sb.AppendLine($"Previous Version Installed: {previousVersions}");
            sb.AppendLine($"Previous Build Installed: {previousBuilds}");
            sb.AppendLine("Version History: " + versionTracking.VersionHistory);
            sb.AppendLine("Should Show What's New: " + versionTracking.ShouldShowWhatsNew());

            this.AppInfoLabelValues.Add(new NameValue("General Settings", sb.ToString()));

            this.AppInfoLabelValues.Add(new NameValue("Current Localization", CultureInfo.CurrentCulture.Name));

            // Resolved only to decide, below, whether the Special row is shown.
            var salesChannelRepository = _container.Resolve<CachedSalesChannelRepository>();

            var specialInfo = new System.Text.StringBuilder();

            specialInfo.AppendLine("Version" + _container.Resolve<IDevice>().GetAppDisplayVersion());
            specialInfo.AppendLine("Version(special)" + _container.Resolve<IDevice>().GetAppBuild());

            // The "Special" row is added only when the sales channel repository resolves to a
            // non-null instance, although the text is built either way.
            if (salesChannelRepository != null)
            {
                this.AppInfoLabelValues.Add(new NameValue("Special", specialInfo.ToString()));
            }


            var mail = _container.Resolve<IComposeEmailService>();

            var row = new NameValue(
                LocalizationResources.AboutCustomerServiceMail,
                (mail.FeedbackEmail + " " + LocalizationResources.Email).ToUpper());
            // Runs the same Mail command, so tapping the row also tracks the analytics event.
            row.SecondAction = new Command(() => this.Mail.Execute(null));

            this.AppInfoLabelValues.Add(row);

            var phone = _container.Resolve<ITaltaVexServiceSettings>();

            row = new NameValue(
                LocalizationResources.AboutCustomerServicePhone + " " + phone.DefaultPhone,
                phone.DefaultPhone.ToUpper());
            row.SecondAction = new Command(() => this.Call.Execute(null));

            this.AppInfoLabelValues.Add(row);
        }

        #endregion
    }
}
