/*
 * An observable collection of data template wrappers that adds no members of its own.
 */
using System.Collections.ObjectModel;

namespace TaltaVex.Device.Controls
{
    public class DataTemplateCollection : ObservableCollection<IDataTemplateWrapper>
    {

    }
}
