using Autofac;

namespace TaltaVex.Device
{
    /// <summary>
    /// Other spellings of the app's one container, <see cref="AppContainer.Container"/>.
    /// </summary>
    public static class IoC
    {
        public static T Resolve<T>() => AppContainer.Container.Resolve<T>();
    }

    public static class ObjectContainer
    {
        public static IContainer Container => AppContainer.Container;
    }
}
