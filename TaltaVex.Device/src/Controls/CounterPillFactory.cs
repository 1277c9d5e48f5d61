/*
 * Builds the filter panel's buttons from categories or brands. Each pill shows its text and count,
 * is prefixed with a tick when chosen, and keeps its item as BindingContext. The caller's selected
 * list is cleared and refilled with the chosen pills, and a closing X pill is added only when at
 * least one is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaltaVex.Device.Model;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    /// <summary>
    /// Builds the filter panel's pills: one a category or brand with its count, marked when it is
    /// chosen, and a last one that removes the filter.
    /// </summary>
    public static class CounterPillFactory
    {
        public static IEnumerable<View> GetLayoutCategoryFilter(IEnumerable<FilterSearchCategory> categories, IList<View> selected, EventHandler stateChanged, EventHandler exitTapped)
        {
            // A null top category leaves the count blank, so the text reads like "Shoes ()".
            return Pills(categories.Select(c => (Item: (object)c, Text: c.Name + " (" + c.TopCategory?.Count + ")", c.Selected)), selected, stateChanged, exitTapped);
        }

        public static IEnumerable<View> GetLayoutBrandFilter(IEnumerable<FilterSearchBrand> brands, IList<View> selected, EventHandler stateChanged, EventHandler exitTapped)
        {
            return Pills(brands.Select(b => (Item: (object)b, Text: b.Name + " (" + b.Count + ")", b.Selected)), selected, stateChanged, exitTapped);
        }

        private static IEnumerable<View> Pills(IEnumerable<(object Item, string Text, bool Selected)> items, IList<View> selected, EventHandler stateChanged, EventHandler exitTapped)
        {
            // Cleared first, so after the call it holds exactly the chosen pills of this build.
            selected.Clear();
            var pills = new List<View>();
            foreach (var item in items)
            {
                // BindingContext lets stateChanged tell which item was tapped; a chosen category
                // "Shoes" with count 3 reads "✓ Shoes (3)".
                var pill = new Button { Text = (item.Selected ? "✓ " : string.Empty) + item.Text, BindingContext = item.Item };
                pill.Clicked += stateChanged;
                if (item.Selected)
                    selected.Add(pill);
                pills.Add(pill);
            }
            // With nothing chosen there is nothing to remove, so no X pill is added.
            if (selected.Count > 0)
            {
                var exit = new Button { Text = "X" };
                exit.Clicked += exitTapped;
                pills.Add(exit);
            }
            return pills;
        }
    }
}
