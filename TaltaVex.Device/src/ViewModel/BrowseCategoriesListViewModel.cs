/*
 * Shows one level of the category tree. GetCategories reloads the category source and builds
 * CurrentRoot from the category with the given id and its direct children. It then replaces
 * Categories with those children and announces the changed properties. When the category has no
 * children, it switches to product state and searches that category's products, priced for the
 * favourite store kept in storage. LoadCategories builds a different list: one representative per
 * VersionName group among the deep levels around the selected category, with one group's first
 * entry picked as Category.
 */
namespace TaltaVex.Device.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using Autofac;
    using Core.Repositories;
    using Core.Storage;
    using Core.VersionTracking;
    using Entities;
    using Extensions;
    using Helpers;
    using Model;
    using Services;
    using Xamarin.Forms;

    public class BrowseCategoriesListViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// The category source; GetCategories reloads it on every call before reading from it.
        /// </summary>
        private readonly ICategories _categories;

        private ObservableCollection<CategoryItem> _categoryItems;

        private int _categoryId;

        private CategoryDetail _category;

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

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public CategoryDetail Category
        {
            get
            {
                return this._category;
            }
            set
            {
                this._category = value;
            }
        }

        #endregion

        #region Constructor

        public BrowseCategoriesListViewModel(ICategories categories)
        {
            this._categories = categories;
            this._categoryItems = new ObservableCollection<CategoryItem>();
        }

        public BrowseCategoriesListViewModel() : this(_container.Resolve<ICategories>())
        {
        }

        /// <summary>The category shown, with the categories below it.</summary>
        public CategoryDetail CurrentRoot { get; private set; }

        /// <summary>Whether the category has none below it, so that its products are shown.</summary>
        public bool CurrentProductState { get; private set; }

        /// <summary>The products of a category that has none below it.</summary>
        public ObservableCollection<Product> Products { get; } = new ObservableCollection<Product>();

        /// <summary>
        /// Loads the categories right below the one with the id; when there are none, its
        /// products, priced for the favourite store.
        /// </summary>
        public async Task GetCategories(int categoryId)
        {
            await this._categories.ReloadAsync();
            this.CategoryId = categoryId;
            // GetById can give null (hence the ?.). CurrentRoot then keeps the id but has no name
            // or category.
            var category = this._categories.GetById(categoryId);
            this.CurrentRoot = new CategoryDetail
            {
                Id = categoryId.ToString(),
                Name = category?.Name,
                Category = category,
                Categories = this._categories.GetAllWithParentId(categoryId).ToList()
            };
            // Categories is replaced, and its setter does not notify, so the change is announced
            // explicitly below.
            this.Categories = new ObservableCollection<CategoryItem>(this.CurrentRoot.Categories);
            // No children means a leaf, whose products are shown instead.
            this.CurrentProductState = this.CurrentRoot.Categories.Count == 0;
            this.OnPropertyChanged(nameof(this.Categories));
            this.OnPropertyChanged(nameof(this.CategoryId));
            this.OnPropertyChanged(nameof(this.CurrentRoot));
            if (this.CurrentProductState)
            {
                // The favourite store id is stored as a long and narrowed to int for the search's
                // sales channel.
                var store = (int)_container.Resolve<IStorage>().GetValue<long>(StorageKey.FavoriteStoreId);
                var result = await _container.Resolve<IProductRepository>().SearchProductsAsync(new SearchParameters { Value = categoryId.ToString(), Type = SearchType.Category, SalesChannelId = store });
                // Results are appended to Products; this method does not clear it first.
                result.Result.ForEach(this.Products.Add);
            }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Loads the categories.
        /// </summary>
        private void LoadCategories()
        {
            // Remove all items
            this.Categories.RemoveAll(_ => true);

            // First throws InvalidOperationException when no category carries CategoryId.
            var categoryLevel =
                this._categories.Categories.
                            Where(_ => _.CategoryId == this.CategoryId)
                            .First().CategoryLevel;

            // Group level and level above
            var filteredCategories =
                from category in this._categories.Categories
                                       .Where(_ => _.CategoryLevel == categoryLevel || _.CategoryLevel == categoryLevel - 1)
                    select category;

            // For each VersionName group, keeps entries at level 6 or deeper that have no info
            // categories, sorted by level then CategoryNo, and drops groups left empty. With
            // CategoryId at level 7, levels 6 and 7 are candidates. At level 5, only levels 4 and
            // 5 are, so nothing survives the level filter.
            var categories =
                filteredCategories.GroupBy(_ => _.VersionName).
                                       Select((_, idx) => _.Where(__ => __.CategoryLevel >= 6
                                                                        && (__.MetaInf == null
                                                                            || __.MetaInf.InfoCategories == null
                                                                            || __.MetaInf.InfoCategories.Count <= 0))
                                                              .OrderBy(__ => __.CategoryLevel)
                                                              .ThenBy(__ => __.CategoryNo)
                                                              .ToList())
                                       .Where(_ => _ != null && _.Count > 0)
                                       .ToList();

            var i = this._categories.CurrentCategoryIndex;

            // ElementAtOrDefault gives null past the end, so an index beyond the groups leaves
            // Category as it was.
            if (categories.ElementAtOrDefault(i) != null)
            {
                this.Category = new CategoryDetail
                {
                    Category = categories[i].First()
                };
            }

            // One row per group: its first entry, which is the shallowest level with the lowest
            // CategoryNo.
            categories.ForEach(_ => this.Categories.Add(_.First()));
        }

        #endregion
    }
}
