using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Controls
{
	/// <summary>
	/// Implemented by pages that react when their tab is chosen.
	/// </summary>
	public interface ITabPage
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnSelected();
	}
}
