using System.Collections.Generic;
using System.Threading.Tasks;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Model
{
	public interface ICategories
	{
		CategoryItem GetById(int id);
		IEnumerable<CategoryItem> GetAllWithParentId(int id);
		void Invalidate();

		/// <summary>All categories in the app's language, once loaded; else null.</summary>
		List<CategoryItem> Categories { get; }

		/// <summary>Loads the categories in the app's language.</summary>
		Task ReloadAsync();

		/// <summary>The place of the category being shown among its level's groups.</summary>
		int CurrentCategoryIndex { get; set; }
	}
}
