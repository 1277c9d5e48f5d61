using System;

namespace TaltaVex.Device.Core
{
    public static class ArgumentValidator
    {
        /// <summary>Throws when the value that a step needs is missing.</summary>
        public static void AssertNotNull<T>(T value, string name) where T : class
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }
}
