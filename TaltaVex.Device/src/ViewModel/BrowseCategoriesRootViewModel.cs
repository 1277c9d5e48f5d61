/*
 * Lists the top of the category tree. GetCategories reloads the category source, stores the id,
 * fills Categories through LoadCategories and then copies them into CurrentRoot. LoadCategories
 * takes the level of the first category that either has the id or sits at level 0, and keeps that
 * level and the one above. From those it adds the first entry of each VersionName group that is at
 * level 2 or shallower and has no info categories.
 */
namespace TaltaVex.Device.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Autofac;
    using Core.Device;
    using Core.VersionTracking;
    using Entities;
    using Extensions;
    using Model;
    using Services;
    using Xamarin.Forms;

    public class BrowseCategoriesRootViewModel : BaseViewModel
    {
        #region Fields

        private readonly ICategories _categories;

        private ObservableCollection<CategoryItem> _categoryItems;

        private int _categoryId;

        private IDevice _device;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the categories.
        /// </summary>
        /// <value>The categories.</value>
        public ObservableCollection<CategoryItem> Categories
        {
            get
            {
                return this._categoryItems;
            }
            set
            {
                this._categoryItems = value;
            }
        }

        /// <summary>
        /// Gets or sets the (selected) category id.
        /// </summary>
        /// <value>The category id.</value>
        public int CategoryId
        {
            get
            {
                return this._categoryId;
            }
            set
            {
                this._categoryId = value;
            }
        }

        #endregion

        #region Constructor

        public BrowseCategoriesRootViewModel(ICategories categories, IDevice device)
        {
            this._categories = categories;
            this._device = device;
            this._categoryItems = new ObservableCollection<CategoryItem>();
        }

        public BrowseCategoriesRootViewModel() : this(_container.Resolve<ICategories>(), _container.Resolve<IDevice>())
        {
        }

        /// <summary>The node shown, with the categories below it.</summary>
        public CategoryDetail CurrentRoot { get; private set; }

        /// <summary>Whether the node shows products rather than categories; never at the root.</summary>
        public bool CurrentProductState { get; private set; }

        /// <summary>
        /// Loads the top categories, in the app's language.
        /// </summary>
        public async Task GetCategories(int categoryId)
        {
            await this._categories.ReloadAsync();
            this.CategoryId = categoryId;
            // LoadCategories is async void and is not awaited. It runs synchronously until its
            // first await, which only happens when Categories is null. When Categories is set
            // after the reload above, it runs to completion before the next line; otherwise the
            // next line copies whatever has been added so far. Exceptions it throws do not reach
            // this method's caller.
            this.LoadCategories(categoryId);
            // CurrentRoot gets a snapshot list, so later changes to Categories do not reach it.
            this.CurrentRoot = new CategoryDetail { Id = categoryId.ToString(), Categories = this.Categories.ToList() };
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the open sub categories.
        /// </summary>
        /// <value>The open sub categories.</value>
        public ICommand OpenSubCategories { get; }

        #endregion

        #region Initialization

        /// <summary>
        /// Loads the categories.
        /// </summary>
        private async void LoadCategories(object categoryId)
        {
            // Remove all items
            this.Categories.RemoveAll(_ => true);

            if (this._categories.Categories == null)
            {
                await this._categories.ReloadAsync();
            }


            // Only the first collected level is used, so which one wins depends on the source's
            // order. If a level-0 category comes first, levels 0 and -1 are kept.
            var categoryLevels =
                this._categories.Categories.
                            Where(_ => _.CategoryId == this.CategoryId || _.CategoryLevel == 0)
                .Select(_ => _.CategoryLevel).ToList();


            if (categoryLevels == null || categoryLevels.Count == 0)
            {
                // With no matching category, the list stays empty.
                return;
            }

            // Group level and level above
            var filteredCategories =
                from category in
                    this._categories.Categories.
                        Where(_ => _.CategoryLevel == categoryLevels[0] || _.CategoryLevel == categoryLevels[0] - 1).ToList()
                    select category;

            // Same grouping as the list view, but keeping level 2 or shallower instead of 6 and
            // deeper.
            var categories =
                filteredCategories.GroupBy(_ => _.VersionName).
                                   Select((_, idx) => _.Where(__ => __.CategoryLevel <= 2
                                                                    && (__.MetaInf == null
                                                                        || __.MetaInf.InfoCategories == null
                                                                        || __.MetaInf.InfoCategories.Count <= 0))
                                                          .OrderBy(__ => __.CategoryLevel)
                                                          .ThenBy(__ => __.CategoryNo)
                                                          .ToList())
                                   .Where(_ => _ != null && _.Count > 0)
                                   .ToList();

            // One row per group: its shallowest, lowest-numbered entry.
            categories.ForEach(_ => this.Categories.Add(_.First()));
        }

        #endregion
    }
}
