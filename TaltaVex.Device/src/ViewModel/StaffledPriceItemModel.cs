/*
 * Holds one price item for display as a row and formats it as an amount followed by a currency
 * symbol.
 */
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.ViewModel
{
    public class StaffledPriceItemModel:BaseViewModel
    {

        public StaffledPriceItemModel()
        {
        }

        PriceItem _price;
        public PriceItem Price 
        { 
            set
            {
                _price = value;
            }
        }

        /// <summary>The row as shown: the quantity, the unit and the price.</summary>
        public string Message { get; set; }

        public string PriceString {
            get
            {
                // For example, an amount of 10 and the symbol "$" give "10 $"; Price must be set
                // before reading.
                return string.Format("{0} {1}", _price.Amount, _price.CurrencySymbol);
            }
        }
    }
}
