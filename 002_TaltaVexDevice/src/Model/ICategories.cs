using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Model
{
	public interface ICategories
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		CategoryItem GetById(int id);
		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerable<CategoryItem> GetAllWithParentId(int id);
		[MethodImpl(MethodImplOptions.NoInlining)]
		void Invalidate();
	}
}
