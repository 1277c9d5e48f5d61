/*
 * Builds a read-only page in code for one feedback entry. It stacks labels for the entry's date,
 * name, email and message, plus a screenshot note that is visible only when the entry has a
 * screenshot. The date uses the short "g" format of the current culture.
 */
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Entities;
using Xamarin.Forms;

namespace TaltaVex.Device.Views.Feedback
{
	/// <summary>
	/// One feedback sent: when, by whom, and what it said.
	/// </summary>
	public class FeedbackDetailView : ContentPage
	{
		public FeedbackDetailView(FeedbackListItem item)
		{
			Title = LocalizationResources.Feedback;
			Content = new StackLayout
			{
				Children =
				{
					new Label { Text = item.Date.ToString("g") },
					new Label { Text = item.Name },
					new Label { Text = item.Email },
					new Label { Text = item.Message },
					new Label { Text = LocalizationResources.FeedbackScreenshot, IsVisible = item.Screenshot != null }
				}
			};
		}
	}
}
