using System.Windows.Input;

namespace TaltaVex.Device.Controls
{
    /// <summary>
    /// Holds a Name and Value string pair, and what a tap on it does.
    /// </summary>
    public class NameValue
    {
        private string _name;
        private string _value;

        public NameValue(string name, string value)
        {
            _name = name;
            _value = value;
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
            }
        }

        public ICommand SecondAction { get; set; }
    }
}
