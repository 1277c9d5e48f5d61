/*
 * An empty class that adds no members and derives only from object.
 */
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    public class DataTemplateSelector
    {
    }
}
