namespace TaltaVex.Device.ViewModel
{
    using System;
    using System.Collections.Generic;
    using Core.Extensions;
    using Core.Services;
    using Entities;
    using Extensions;
    using Helpers;
    using Model;
    using Services;

    /// <summary>
    /// State for the fullscreen carousel: the image URLs, the shown position and a title.
    /// </summary>
    public class FullscreenImageCarouselViewModel : BaseViewModel
    {
        #region Fields

        private int _index;

        private List<string> _imageUrls;

        private string _title;

        #endregion

        #region Properties

        /// <summary>
        /// The position in ImageUrls; no range check ties it to the list length.
        /// </summary>
        public int Index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        public List<string> ImageUrls
        {
            get
            {
                return this._imageUrls;
            }

            set
            {
                this._imageUrls = value;
            }
        }

        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
            }
        }

        #endregion
    }
}
