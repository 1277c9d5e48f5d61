namespace TaltaVex.Device.Controls
{
    /// <summary>
    /// Holds a Name and Value string pair, set through write-only properties.
    /// </summary>
    public class NameValue
    {
        private string _name;
        private string _value;

        public string Name
        {
            set
            {
                _name = value;
            }
        }

        public string Value
        {
            set
            {
                _value = value;
            }
        }
    }
}
