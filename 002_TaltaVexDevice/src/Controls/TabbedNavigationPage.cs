namespace TaltaVex.Device.Controls
{
	/// <summary>
	/// Swipe handlers take no arguments; only the delegate name tells the direction.
	/// </summary>
	public delegate void SwipeLeftEventHandler();
	public delegate void SwipeRightEventHandler();
}
