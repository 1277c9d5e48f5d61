/*
 * Draws a barcode-like strip for a card number, one black bar for each character.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
	public class LoyaltyCardView : ContentView
	{
		private static readonly Random _random = new Random();

		private readonly StackLayout _cardGraph;

		public string CardNumber
		{
			set
			{
				// Random.Next excludes its upper bound, so bars are 30–79 high and 1–7 wide;
				// setting the number again appends bars without clearing the old ones.
				for (int x = 0; x < value.Length; x++)
				{
					var line = new BoxView()
					{
						BackgroundColor = Color.Black,
						HeightRequest = _random.Next(30, 80),
						WidthRequest = _random.Next(1, 8)
					};
					_cardGraph.Children.Add(line);
				}
			}
		}

		public LoyaltyCardView()
		{
			_cardGraph = new StackLayout() { Orientation = StackOrientation.Horizontal };
			Content = _cardGraph;
		}
	}
}
