using System;

namespace TaltaVex.Device.Core.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>Runs the action when the value is not null.</summary>
        public static void With<T>(this T value, Action<T> action) where T : class
        {
            if (value != null)
                action(value);
        }
    }
}
