/*
 * Extends Picker so that a list of objects and a selected object can be bound. ItemsSource fills
 * Items with the ToString text of each element, and SelectedItem is matched back to an index by
 * Name. Selection travels both ways: when the user picks, SelectedIndex changes and its handler
 * writes SelectedItem, and the changed callback of SelectedItem then sets SelectedIndex to the
 * first element with the same Name. Elements are cast to RecentSearch when the new selection is
 * one, and to SalesOrganisation otherwise, so a source must hold only one of those two types.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    public class BindablePicker : Picker
    {
        public static BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(BindablePicker), null, propertyChanged: (bindable, oldvalue, newvalue) => OnItemsSourceChanged(bindable, oldvalue as IEnumerable, newvalue as IEnumerable));
        /// <summary>
        /// The binding is two-way by default, so an index the user picks flows back to the bound
        /// view model through OnSelectedIndexChanged.
        /// </summary>
        public static BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(BindablePicker), null, BindingMode.TwoWay, null, OnSelectedItemChanged);

        public BindablePicker()
        {
            // Subscribed in the constructor so that every instance maps a new SelectedIndex to
            // SelectedItem.
            this.SelectedIndexChanged += this.OnSelectedIndexChanged;
        }

        public IEnumerable ItemsSource
        {
            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }

        public object SelectedItem
        {
            set
            {
                SetValue(SelectedItemProperty, value);
            }
        }

        private static void OnItemsSourceChanged(BindableObject bindable, IEnumerable oldvalue, IEnumerable newvalue)
        {
            var picker = bindable as BindablePicker;

            if (picker == null)
            {
                return;
            }

            var notifyCollectionChanged = newvalue as INotifyCollectionChanged;
            // When the new source raises collection changes, this handler rebuilds Items from the
            // sender on each change.
            if (notifyCollectionChanged != null)
            {
                notifyCollectionChanged.CollectionChanged += (sender, eventArgs) =>
                {
                    picker.Items.Clear();

                    foreach (var item in (IEnumerable)sender)
                    {
                        picker.Items.Add(item.ToString());
                    }
                };
            }

            // Items is cleared before the null check, so setting ItemsSource to null leaves the
            // picker empty.
            picker.Items.Clear();
            if (newvalue == null)
            {
                return;
            }

            foreach (var item in newvalue)
            {
                picker.Items.Add(item.ToString());
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            var currentItemsSource = (IEnumerable)GetValue(ItemsSourceProperty);

            // An index maps to the element at the same position because Items was built from the
            // source in order. Example: picking the third entry gives SelectedIndex 2, and
            // SelectedItem becomes the third element of the source.
            if (this.SelectedIndex >= 0 && currentItemsSource != null)
            {
                var itemsSource = currentItemsSource.Cast<object>().ToList();
                this.SelectedItem = itemsSource[this.SelectedIndex];
            }

            // When the selection is cleared to -1 while SelectedItem still holds a value,
            // SelectedItem is reset to null if the Name of any source element appears among Items.
            if( this.SelectedIndex == -1 && GetValue(SelectedItemProperty) != null)
            {
                if (currentItemsSource != null)
                {
                    var itemSource = currentItemsSource.Cast<object>().ToList();

                    foreach (var s in itemSource)
                    {
                        // Each element is tested for its own type, and any element that is not a
                        // RecentSearch is cast to SalesOrganisation, which throws for any other
                        // type.
                        if (s is Entities.RecentSearch)
                        {
                            if (this.Items.Contains(((Entities.RecentSearch)s).Name))
                            {
                                this.SelectedItem = null;
                                OnSelectedItemChanged(this, null, null);
                            }
                        }
                        else
                        {
                            if (this.Items.Contains(((Entities.SalesOrganisation)s).Name))
                            {
                                this.SelectedItem = null;
                                OnSelectedItemChanged(this, null, null);
                            }
                        }
                    }                    
                }
               
            }
            
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var picker = bindable as BindablePicker;

            if (picker == null)
            {
                return;
            }

            var currentItemsSource = (IEnumerable)picker.GetValue(ItemsSourceProperty);

            // Nothing happens when either the source or the new value is null, so clearing
            // SelectedItem leaves SelectedIndex as it is.
            if (currentItemsSource != null && newvalue != null)
            {
                var itemsSource = currentItemsSource.Cast<object>().ToList();

                // The type of the new value picks the cast used for every element. The first
                // element with an equal Name wins, and SelectedIndex stays the same if none
                // matches. Example: with the names A, B, B, selecting an item named B sets the
                // index to 1.
                if (newvalue is Entities.RecentSearch)
                {
                    for (int n = 0; n < itemsSource.Count; n++)
                    {
                        var item = ((Entities.RecentSearch)itemsSource[n]).Name;
                        if (((Entities.RecentSearch)newvalue).Name == item)
                        {
                            picker.SelectedIndex = n;
                            break;
                        }
                    }
                }
                else
                {
                    for (int n = 0; n < itemsSource.Count; n++)
                    {
                        var item = ((Entities.SalesOrganisation)itemsSource[n]).Name;
                        if (((Entities.SalesOrganisation)newvalue).Name == item)
                        {
                            picker.SelectedIndex = n;
                            break;
                        }
                    }
                }
            }
        }
    }
}
