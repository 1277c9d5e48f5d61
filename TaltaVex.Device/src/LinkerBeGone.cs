/*
 * Declares an internal class whose only member is an empty constructor.
 */
namespace TaltaVex.Device
{
    internal class LinkerBeGone
    {
        public LinkerBeGone()
        {
        }
    }
}
