/*
 * Shows one question in code: its author and text, then a repeater of its responses. Each response
 * is drawn from a template with two labels bound to it.
 */
using System.Collections.Generic;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Entities.RatingAndReviews;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
	/// <summary>
	/// A customer's question with the answers it got.
	/// </summary>
	public class QuestionDetailsView : ContentPage
	{
		public QuestionDetailsView(Question question)
		{
			Title = LocalizationResources.ProductTitleQuestions;
			var responses = new QuestionResponseRepeater
			{
				ItemTemplate = new DataTemplate(() =>
				{
					var author = new Label();
					// Binding by property name makes each template instance read Author and Text
					// from the response it gets as binding context.
					author.SetBinding(Label.TextProperty, nameof(Response.Author));
					var text = new Label();
					text.SetBinding(Label.TextProperty, nameof(Response.Text));
					return new StackLayout { Children = { author, text } };
				})
			};
			// A null Responses list becomes an empty one, so the page still shows the question,
			// with no answers, rather than giving the repeater null.
			responses.ItemsSource = question.Responses ?? new List<Response>();
			Content = new ScrollView { Content = new StackLayout { Children = { new Label { Text = question.Author }, new Label { Text = question.Text }, responses } } };
		}
	}
}
