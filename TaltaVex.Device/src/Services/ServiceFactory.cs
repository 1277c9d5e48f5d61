using Autofac;

namespace TaltaVex.Device.Services
{
    /// <summary>
    /// Hands out services from the app's container.
    /// </summary>
    public class ServiceFactory
    {
        public static ServiceFactory Current { get; } = new ServiceFactory();

        public T GetService<T>()
        {
            return AppContainer.Container.Resolve<T>();
        }
    }
}
