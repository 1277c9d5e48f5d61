/*
 * Holds an ICalculateTextWidth service and a private TextPart type whose text, truncate flag and
 * width are write-only outside it.
 */
using Xamarin.Forms;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Core
{
    public class TextWidthCalculator
    {
        ICalculateTextWidth _widthCalculator;

        private class TextPart
        {
            public string Text { set; private get; }
            public bool Truncate { set; private get; }
            public double Width { set; private get; }
        }
    }
}
