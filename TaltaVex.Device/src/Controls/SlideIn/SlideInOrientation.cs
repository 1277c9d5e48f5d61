/*
 * The four directions in which a slide-in panel can move across the screen.
 */
namespace TaltaVex.Device.Controls.SlideIn
{
	public enum SlideInOrientation
	{
		TopToBottom,
		BottomToTop,
		LeftToRight,
		RightToLeft
	}
}
