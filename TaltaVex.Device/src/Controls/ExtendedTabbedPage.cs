namespace TaltaVex.Device.Controls
{
	/// <summary>
	/// Swipe handlers take no arguments; only the delegate name tells the direction.
	/// </summary>
	public delegate void SwipeLeftEventHandler();
	public delegate void SwipeRightEventHandler();
}

namespace TaltaVex.Device.Controls
{
	using Xamarin.Forms;

	/// <summary>
	/// A tabbed page that tells before and after its tab changes, and tells the chosen tab, when
	/// it is an <see cref="ITabPage"/>, that it was selected.
	/// </summary>
	public class ExtendedTabbedPage : TabbedPage
	{
		public event CurrentPageChangingEventHandler CurrentPageChanging;

		public event CurrentPageChangedEventHandler CurrentPageChanged;

		protected override void OnPropertyChanging(string propertyName = null)
		{
			base.OnPropertyChanging(propertyName);
			if (propertyName == nameof(CurrentPage))
				CurrentPageChanging?.Invoke();
		}

		protected override void OnCurrentPageChanged()
		{
			base.OnCurrentPageChanged();
			(CurrentPage as ITabPage)?.OnSelected();
			CurrentPageChanged?.Invoke();
		}
	}
}
