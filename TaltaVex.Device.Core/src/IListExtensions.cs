/*
 * Adds a Swap extension to any IList<T> that exchanges two elements in place through a temporary
 * value.
 */
using System.Collections.Generic;
using System.Linq;

namespace TaltaVex.Device.Core
{
    public static class IListExtensions
    {
        public static void Swap<T>(this IList<T> list, int firstIndex, int secondIndex)
        {
            System.Diagnostics.Contracts.Contract.Requires(list != null);
            System.Diagnostics.Contracts.Contract.Requires(firstIndex >= 0 && firstIndex < list.Count);
            System.Diagnostics.Contracts.Contract.Requires(secondIndex >= 0 && secondIndex < list.Count);

            // Equal indices return early, so the list is neither read nor written.
            if (firstIndex == secondIndex)
            {
                return;
            }

            T temp = list[firstIndex];
            list[firstIndex] = list[secondIndex];
            list[secondIndex] = temp;
        }
    }
}
