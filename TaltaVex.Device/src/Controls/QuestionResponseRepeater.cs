/*
 * A RepeaterView fixed to Response items, adding nothing of its own.
 */
using TaltaVex.Device.Entities.RatingAndReviews;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
	public class QuestionResponseRepeater : RepeaterView<Response>
	{
		public QuestionResponseRepeater ()
		{

		}
	}
}
