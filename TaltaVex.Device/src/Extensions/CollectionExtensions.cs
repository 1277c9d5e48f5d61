using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TaltaVex.Device.Model;

namespace TaltaVex.Device.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary>Whether the item is the list's last one, such as the last row shown.</summary>
        public static bool IsLastItem<T>(this IList<T> list, object item)
        {
            return list.Count > 0 && Equals(list[list.Count - 1], item);
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        public static void RemoveAll<T>(this ObservableCollection<T> list, Func<T, bool> match)
        {
            foreach (var item in list.Where(match).ToList())
                list.Remove(item);
        }

        public static void RemoveRange<T>(this ObservableCollection<T> list, int index, int count)
        {
            for (var i = 0; i < count; i++)
                list.RemoveAt(index);
        }

        /// <summary>Moves the entry of that name, when there is one, to the top of the list.</summary>
        public static void SetFirstItemOf(this ObservableCollection<FilterSearchCategory> list, string name)
        {
            var item = list.FirstOrDefault(c => c.Name == name);
            if (item != null)
                list.Move(list.IndexOf(item), 0);
        }
    }
}
