using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    /// <summary>
    /// A list's header: one column of text for each column of its rows.
    /// </summary>
    public class GridTableView : Grid
    {
        private readonly double _fontSize;

        public GridTableView(double fontSize)
        {
            _fontSize = fontSize;
        }

        public void AddHeader(string text)
        {
            ColumnDefinitions.Add(new ColumnDefinition());
            Children.Add(new Label { Text = text, FontSize = _fontSize, FontAttributes = FontAttributes.Bold }, ColumnDefinitions.Count - 1, 0);
        }
    }
}
