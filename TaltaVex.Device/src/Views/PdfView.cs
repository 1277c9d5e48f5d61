using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
	/// <summary>
	/// A PDF document, shown from its address.
	/// </summary>
	public class PdfView : ContentPage
	{
		public PdfView(string url)
		{
			Content = new WebView { Source = url };
		}
	}
}
