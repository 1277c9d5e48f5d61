/*
 * The fill state of one rating star: full, half, or empty.
 */
using System;

namespace TaltaVex.Device.Controls
{
	public enum RatingStarState
	{
		Full,
		Half,
		None
	}
}
