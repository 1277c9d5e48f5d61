using System.Windows.Input;
using Xamarin.Forms;




namespace TaltaVex.Device.Model
{
    /// <summary>
    /// Describes one side menu entry. It holds a type, display text, an icon text, the command run
    /// on tap and an automation id.
    /// </summary>
    public class MenuItemEx
    {
        /// <summary>
        /// None of these setters raise change notifications, so the values should be set before the
        /// item is bound.
        /// </summary>
        private MenuType _menuType;
        private string _menuName;
        private string _iconName;
        private ICommand _command;
        private string _menuAutomationId;

        public MenuItemEx(string name, MenuType type)
        {
            _menuName = name;
            _menuType = type;
        }

        /// <summary>
        /// Gets or sets the Navigation Type
        /// </summary>
        /// <value>The type of Navigation.</value>
        public MenuType Type
        {
            get { return _menuType; }
            set { _menuType = value; }
        }

        /// <summary>
        /// Gets or sets the Left tree name.
        /// </summary>
        /// <value>Name of the Left tree menu item.</value>
        public string Name
        {
            get { return _menuName; }
            set { _menuName = value; }
        }

        /// <summary>
        /// The name, as a tile's text.
        /// </summary>
        public string Text => _menuName;

        /// <summary>
        /// The colour of the entry's tile on the home page.
        /// </summary>
        public Color BackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the menu icon.
        /// </summary>
        /// <value>The icon text. E.g. fa-home.</value>
        public string Icon
        {
            get { return _iconName; }
            set { _iconName = value; }
        }

        /// <summary>
        /// Gets or sets the command for the menu item.
        /// </summary>
        /// <value>The command.</value>
        public ICommand Command
        {
            get { return _command; }
            set { _command = value; }
        }

        /// <summary>
        /// Gets or sets the automation id.
        /// </summary>
        /// <value>The automation id.</value>
        public string AutomationId
        {
            get { return _menuAutomationId; }
            set { _menuAutomationId = value; }
        }
    }
}
