/*
 * The kinds of app setting: a text value or an on/off switch.
 */
namespace TaltaVex.Device.Model
{
	public enum AppSettingType
	{
		Text,
		Switch
	}
}
