using System;

namespace TaltaVex.Device.Core.Extensions
{
    public static class ObjectExtensions
    {
        public static T Cast<T>(this object value)
        {
            return (T)value;
        }

        /// <summary>Runs the action when the value is not null.</summary>
        public static void With<T>(this T value, Action<T> action) where T : class
        {
            if (value != null)
                action(value);
        }
    }
}
