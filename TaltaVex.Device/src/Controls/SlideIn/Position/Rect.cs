/*
 * A plain mutable struct holding a rectangle's four edge coordinates as public fields.
 */
namespace TaltaVex.Device.Controls.SlideIn.Position
{
	public struct Rect
	{
		public double left;
		public double top;
		public double right;
		public double bottom;
	}
}
