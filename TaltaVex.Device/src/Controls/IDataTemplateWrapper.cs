using System;
using System.Runtime.CompilerServices;

using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
	public interface IDataTemplateWrapper
	{
		bool IsDefault {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		DataTemplate WrappedTemplate {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Type has no setter here; only IsDefault and WrappedTemplate can be reassigned through
		/// this interface.
		/// </summary>
		Type Type {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	}
}
