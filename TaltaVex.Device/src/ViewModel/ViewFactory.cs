using System;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Finds the page of a view model by name: XViewModel is shown by Views.XView.
    /// </summary>
    public static class ViewFactory
    {
        public static Page CreatePage(Type viewModelType)
        {
            var name = viewModelType.Name.Substring(0, viewModelType.Name.Length - "Model".Length);
            var pageType = viewModelType.Assembly.GetType("TaltaVex.Device.Views." + name, true);
            return (Page)Activator.CreateInstance(pageType);
        }
    }
}
