/*
 * Event data that carries one Product, set once in the constructor and read through Product; it
 * may be null.
 */
using System;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Controls
{
    public class ProductEventArgs : EventArgs
    {
        private Product _product;

        public ProductEventArgs(Product product)
        {
            _product = product;
        }

        public Product Product
        {
            get
            {
                return _product;
            }
        }
    }
}
