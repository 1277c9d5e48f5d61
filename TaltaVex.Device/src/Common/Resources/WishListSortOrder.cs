namespace TaltaVex.Device.Common.Resources
{
	/// <summary>
	/// Values follow declaration order, so inserting a member renumbers those after it.
	/// </summary>
	public enum WishListSortOrder
	{
		Price,
		Name,
		Id,
		Shelv,
		Picked,
		/// <summary>The order the user gave the list by hand.</summary>
		SortOrder
	}
}
