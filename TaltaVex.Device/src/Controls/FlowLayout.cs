/*
 * Wraps views in a vertical stack that holds one padded horizontal row.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
	public class FlowLayout : ContentView
	{
		public ObservableCollection<View> Children
		{
			// Each assignment replaces Content with a new row built from all the given views.
			set
			{
				var layout = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Start, Padding = new Thickness(3, 3, 3, 3) };
				foreach (var child in value)
				{
					layout.Children.Add(child);
				}

				Content = new StackLayout() { Orientation = StackOrientation.Vertical, Children = { layout } };
			}
		}

		public FlowLayout()
		{
		}

		public void Update()
		{

		}
	}
}
