/*
 * Parameterless delegates for the events ExtendedTabbedPage raises before and after its current
 * page changes.
 */
namespace TaltaVex.Device.Controls
{
	public delegate void CurrentPageChangedEventHandler();
	public delegate void CurrentPageChangingEventHandler();
}
