/*
 * The menu options a page can ask the root view to open, such as Login after a loyalty card is
 * added.
 */
namespace TaltaVex.Device.Model
{
	public enum MenuType
	{
		Main,
		Store,
		Login,
		SearchProduct,
		BrowseCategories,
		About,
		ProductDetail,
		Basket,
		UserSettings,
		WishList,
		Unknown,
		FavoriteStore,
		Barcode,
		Feedback,
		SoltaRel
	}
}
