using TaltaVex.Device.Core.Mvvm;

namespace TaltaVex.Device.Core.Data
{
    /// <summary>
    /// The bindable base of the app's models: the core's <see cref="NotifyPropertyChanged"/>.
    /// </summary>
    public class ObservableObject : NotifyPropertyChanged
    {
        protected void NotifyPropertyChange(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
