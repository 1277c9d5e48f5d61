using System;

namespace TaltaVex.Device.Helpers
{
    /// <summary>
    /// Custom event args for Input Dialog.
    /// </summary>
    public class InputDialogEventArgs: EventArgs
    {
        /// <summary>
        /// Set only through the constructor, so the text cannot change after the event args are
        /// created.
        /// </summary>
        private string _text;

        /// <summary>
        /// Gets the text of the text box.
        /// </summary>
        public string Text
        {
            get { return _text; }
            private set { _text = value; }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="TaltaVex.Device.Helpers.InputDialogEventArgs"/> class.
        /// </summary>
        /// <param name="text">Text from InputDialog.</param>
        public InputDialogEventArgs(string text)
        {
            // Stored as passed; null is not replaced.
            _text = text;
        }
    }
}
