/*
 * An empty class that declares no members.
 */
using TaltaVex.Device.Controls.SlideIn;

namespace TaltaVex.Device.Controls.SlideIn.Position
{
    public class SlideInPositionFactory
    {
    }
}
