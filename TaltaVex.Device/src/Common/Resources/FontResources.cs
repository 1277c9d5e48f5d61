/*
 * Declares named static read-only Font fields for headers, body text, menus, categories, product
 * cells, the basket and the store list. Nothing in the class assigns these fields, so each one
 * stays at default(Font).
 */
using Xamarin.Forms;

namespace TaltaVex.Device.Common.Resources
{
    public static class FontResources
    {
        /// <summary>
        /// Because the fields are readonly, only an initializer or a static constructor of this
        /// class can give them a value.
        /// </summary>
        public static readonly Font LargeHeader;

        public static readonly Font LargeBold;

        public static readonly Font Large;

        public static readonly Font MediumBold;

        public static readonly Font Medium;

        public static readonly Font Header;

        public static readonly Font Subheader;

        public static readonly Font Standard;

        public static readonly Font StandardBold;

        public static readonly Font StandardItalic;

        public static readonly Font Small;

        public static readonly Font SmallItalic;

        public static readonly Font Micro;

        public static readonly Font MicroItalic;

        public static readonly Font MenuText;

        public static readonly Font CategoriesText;

        public static readonly Font CategoriesRoot;

        public static readonly Font CategoriesName;

        public static readonly Font ProductCellHeader;

        public static readonly Font ProductCellArticleId;

        public static readonly Font ProductCellPrice;

        public static readonly Font ProductAttributesListHeader;

        public static readonly Font ProductUnitPrice;

        public static readonly Font BasketEmptyCart;

        public static readonly Font StoreListHeader;

        public static readonly Font StoreListDistance;
    }
}
