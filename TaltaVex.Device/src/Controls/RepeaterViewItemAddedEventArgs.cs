/*
 * Event data that pairs a View with the model object it was created for; both are set in the
 * constructor and can still be changed afterwards.
 */
using System;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    public class RepeaterViewItemAddedEventArgs : EventArgs
    {
        private object _model;

        public RepeaterViewItemAddedEventArgs(View view, object model)
        {
            View = view;
            Model = model;
        }

        public View View
        {
            get;
            set;
        }

        public object Model
        {
            get { return _model; }
            set
            {
                _model = value;
            }
        }
    }
}
