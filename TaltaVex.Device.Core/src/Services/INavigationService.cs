using System;
using TaltaVex.Device.Core.Services.GoogleAnalytics;

namespace TaltaVex.Device.Core.Services
{
    /// <summary>
    /// Service for navigating between pages.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// Registers a page from key and type.
        /// </summary>
        /// <param name="pageKey">Key to register.</param>
        /// <param name="pageType">Page to register.</param>
        void RegisterPage(string pageKey, Type pageType);

        /// <summary>
        /// Navigate to a page using a keuy
        /// </summary>
        /// <param name="pageKey">Key to navigate to.</param>
        /// <param name="animated">Animation during navigation.</param>
        void NavigateTo(string pageKey, bool animated = true, params object[] args);

        /// <summary>
        /// Navigate to a page with a specific type.
        /// </summary>
        /// <param name="pageType">Type to navigate to.</param>
        /// <param name="animated">Animation during navigation.</param>
        void NavigateTo(Type pageType, bool animated = true, params object [] args);
        
        /// <summary>
        /// Navigate to a page with a generic type.
        /// </summary>
        /// <typeparam name="T"> type to navigate to.</typeparam>
        /// <param name="animated">Animation during navigation.</param>
        void NavigateTo<T>(bool animated = true, params object [] args) where T: class;

        /// <summary>
        /// Navigate back to previous page.
        /// </summary>
        void GoBack();

        /// <summary>
        /// Navigate to the next page in the stack.
        /// </summary>
        void GoForward();
    }
}
