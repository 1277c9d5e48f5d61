/*
 * Event data for SharedShoppinglistExist; Name has a setter but no getter, so handlers cannot read
 * it.
 */
namespace TaltaVex.Device.ViewModel
{
    using System;

    public class SharedShoppinglistExistEventArgs : EventArgs
    {
        #region Fields

        private string _name;

        #endregion

        #region Properties

        public string Name
        {
            set
            {
                this._name = value;
            }
        }

        #endregion
    }
}
