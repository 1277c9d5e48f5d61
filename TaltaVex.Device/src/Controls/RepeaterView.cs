/*
 * A StackLayout that builds one child view per item from either a single DataTemplate or a
 * TemplateSelector, stored in the view's Resources under the key __Template or __Selector. Setting
 * ItemsSource clears the children, picks a template for each item, sets the item as the view's
 * BindingContext and raises ItemCreated before adding the view. DataTemplateWrapper pairs a
 * template with an item type, so TemplateSelector can match items by type and fall back to a
 * default. ValueRepeater and NameValueRepeater fix the item type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    public class RepeaterView<T> : StackLayout where T : class
    {
        public delegate void RepeaterViewItemAddedEventHandler(object sender, RepeaterViewItemAddedEventArgs args);

        /// <summary>
        /// This bindable property only reaches the overridable OnDataTemplateSelectorChanged hook,
        /// which is empty here. It is separate from the TemplateSelector property that ItemsSource
        /// reads.
        /// </summary>
        public static BindableProperty ItemTemplateSelectorProperty =
        BindableProperty.Create("ItemTemplateSelector", typeof(DataTemplateSelector), typeof(RepeaterView<T>), null,
            propertyChanged: (bindable, oldvalue, newvalue) => OnDataTemplateSelectorChanged(bindable, (DataTemplateSelector)oldvalue, (DataTemplateSelector)newvalue));

        private static void OnDataTemplateSelectorChanged(BindableObject bindable, DataTemplateSelector oldvalue, DataTemplateSelector newvalue)
        {
            ((RepeaterView<T>)bindable).OnDataTemplateSelectorChanged(oldvalue, newvalue);
        }

        protected virtual void OnDataTemplateSelectorChanged(DataTemplateSelector oldValue, DataTemplateSelector newValue)
        {
        }

        public DataTemplateSelector ItemTemplateSelector
        {
            set { SetValue(ItemTemplateSelectorProperty, value); }
        }

		public RepeaterView ()
		{

		}

        public event RepeaterViewItemAddedEventHandler ItemCreated;

        public IEnumerable<T> ItemsSource
        {
            set
            {
                // Clearing first makes each assignment replace all rows; a null value throws at
                // Count.
                Children.Clear();
                // Count and ElementAt run on each pass, so a non-list source is enumerated again
                // each time; three items cost four Count calls and three ElementAt calls.
                for (var index = 0; index < value.Count(); index++)
                {
                    var m = value.ElementAt(index);
                    DataTemplate template = null;
                    View view;
                    // The selector is checked first; the two setters below reject having both, so
                    // only one key is expected at a time.
                    if (Resources != null && Resources.ContainsKey("__Selector"))
                    {
                        template = ((TemplateSelector)Resources["__Selector"]).SelectTemplate(m);
                    }
                    else if (Resources != null && Resources.ContainsKey("__Template"))
                    {
                        template = (DataTemplate)Resources["__Template"];
                    }
                    if (template == null)
                    {
                        // Thrown at the first item when neither setter has run, or when the
                        // selector finds neither a type match nor a default. An empty source never
                        // reaches this line.
                        throw new Exception("Repeater did not find a template to use");
                    }
                    view = (View)template.CreateContent();
                    view.BindingContext = m;
                    // Handlers get the view with its BindingContext already set, but before it is
                    // added to Children.
                    NotifyItemAdded(view, m);
                    Children.Add(view);
                }                
            }
        }

        public TemplateSelector TemplateSelector
        {
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // Refuses while a non-null ItemTemplate is stored.
                if (Resources != null && Resources.ContainsKey("__Template") && Resources["__Template"] != null)
                {
                    throw new InvalidOperationException("TemplateSelector and ItemTemplate can not both be set at the same time");
                }
                // A new dictionary replaces all resources, including any defined in XAML, so the
                // selector is the only entry afterwards.
                Resources = new ResourceDictionary();
                Resources["__Selector"] = value;
            }
        }

		public ICommand ItemClickCommand
		{
			set
			{
			}
		}

        public DataTemplate ItemTemplate
        {
            set
            {
                // Refuses only a non-null template while a selector is stored. Assigning null
                // replaces any selector with a null template entry, and ItemsSource then throws on
                // the first item.
                if (value != null && Resources != null && Resources.ContainsKey("__Selector"))
                {
                    throw new InvalidOperationException("TemplateSelector and ItemTemplate can not both be set at the same time");
                }
                Resources = new ResourceDictionary();
                Resources["__Template"] = value;
            }
        }

        /// <summary>
        /// Notifies when an item has been added to the repeater
        /// </summary>
        /// <param name="view">the View</param>
        /// <param name="model">the Model (item)</param>
        protected virtual void NotifyItemAdded(View view, T model)
        {
            if (ItemCreated != null)
                ItemCreated(this, new RepeaterViewItemAddedEventArgs(view, model));
        }

        private static void ItemsChanged(BindableObject bindable, IEnumerable<T> oldValue, IEnumerable<T> newValue)
        {
        }
    }

    /// <summary>
    /// WrappedTemplate is the XAML content property, so a DataTemplate nested inside the wrapper
    /// element is assigned to it.
    /// </summary>
    [ContentProperty("WrappedTemplate")]
    public class DataTemplateWrapper<T> : BindableObject, IDataTemplateWrapper
    {
        /// <summary>
        /// Making sure the View is using the default style.
        /// </summary>
        private DataTemplate _wrappedTemplate;

        /// <summary>
        /// IsDefault is always true, so every wrapper counts as a default in TemplateSelector's
        /// fallback and the first wrapper is the one used.
        /// </summary>
        public bool IsDefault { get { return true; } set { if (value == false) throw new NotSupportedException("Property IsDefault must be true."); } }

        /// <summary>
        /// Null is rejected on assignment, but a wrapper that was never assigned still returns
        /// null.
        /// </summary>
        public DataTemplate WrappedTemplate { get { return _wrappedTemplate; } set { _wrappedTemplate = value ?? throw new ArgumentNullException("The '" + typeof(T).FullName + "' property was assigned a null value."); } }

        /// <summary>The type of item the template is for.</summary>
        public Type Type => typeof(T);
    }

    public class ValueRepeater : RepeaterView<string> { }

    public class NameValueRepeater : RepeaterView<NameValue> { }
}

namespace TaltaVex.Device.Controls
{
    /// <summary>
    /// Chooses a repeater's template by the item's type, among the templates it wraps; the
    /// default one serves the rest.
    /// </summary>
    [ContentProperty("Templates")]
    public class TemplateSelector
    {
        public DataTemplateCollection Templates { get; } = new DataTemplateCollection();

        public DataTemplate SelectTemplate(object item)
        {
            // Takes the first wrapper whose type the item is an instance of, else the first
            // default; an empty collection gives null. Example: with wrappers for string, then
            // NameValue, a NameValue item gets the second wrapper's template.
            return (Templates.FirstOrDefault(t => t.Type.IsInstanceOfType(item)) ?? Templates.FirstOrDefault(t => t.IsDefault))?.WrappedTemplate;
        }
    }
}
