/*
 * Shows the about page bound to AboutViewModel and pushes the privacy policy page when its link is
 * tapped; AboutViewXaml closes BaseContentPage over AboutViewModel so the partial class has a
 * non-generic base.
 */
using System;
using Autofac;
using TaltaVex.Device.Common;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.Resources;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
	public partial class AboutView : AboutViewXaml
	{

		private bool hasInitialized = false;
		public AboutView () : base()
		{
			InitializeComponent ();
		}

		private void Initialize () {
			this.hasInitialized = true;

		}

        public void OnPrivacyPolicyTapped(object sender, EventArgs args)
        {
            var page = new PrivacyPolicyView();
            // This pushes onto the about page's own navigation stack, so going back returns here;
            // the task is not awaited.
            Navigation.PushAsync(page);

		}
	}

	public class AboutViewXaml : BaseContentPage<AboutViewModel>
	{
		public AboutViewXaml () : base ()
		{
		}
	}
}
