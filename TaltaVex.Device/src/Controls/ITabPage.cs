/*
 * ExtendedTabbedPage calls OnSelected on a page implementing this whenever that page becomes the
 * current tab.
 */
namespace TaltaVex.Device.Controls
{
	public interface ITabPage
	{
		void OnSelected();
	}
}
