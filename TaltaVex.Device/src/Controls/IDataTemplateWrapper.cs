/*
 * A wrapper contract pairing a data template with a type and a settable default flag.
 */
using System;

using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
	public interface IDataTemplateWrapper
	{
		bool IsDefault {
			get;
			set;
		}

		DataTemplate WrappedTemplate {
			get;
			set;
		}

		Type Type {
			get;
		}
	}
}
