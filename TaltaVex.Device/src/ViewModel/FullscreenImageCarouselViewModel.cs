/*
 * Backs a fullscreen carousel over a list of image URLs. SelectedImage reads the URL at Index;
 * setting it finds the URL's position and rewrites Title as position over count. With three images
 * and index 1, the title is "2 / 3". InitializeData sets SelectedImage to the starting image, so
 * the title is computed before the first swipe.
 */
namespace TaltaVex.Device.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Core.Extensions;
    using Core.Services;
    using Entities;
    using Extensions;
    using Helpers;
    using Model;
    using Services;

    public class FullscreenImageCarouselViewModel : BaseViewModel
    {
        #region Fields

        private int _index;

        private List<string> _imageUrls;

        private string _title;

        #endregion

        /// <summary>
        /// The images, shown from the one at <paramref name="index"/>.
        /// </summary>
        public FullscreenImageCarouselViewModel(List<string> images, int index)
        {
            this._imageUrls = images;
            this._index = index;
        }

        #region Properties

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

        /// <summary>
        /// The image shown; a swipe moves it, and the title tells where it stands.
        /// </summary>
        public string SelectedImage
        {
            get
            {
                // An index outside the list throws ArgumentOutOfRangeException.
                return this._imageUrls[this._index];
            }
            set
            {
                // IndexOf takes the first match, so a URL listed twice moves the position to its
                // first copy. A URL not in the list gives -1 and a title of "0 / n".
                this._index = this._imageUrls.IndexOf(value);
                this.Title = (this._index + 1) + " / " + this._imageUrls.Count;
                this.OnPropertyChanged(nameof(this.Title));
            }
        }

        #endregion

        /// <summary>
        /// Shows the image that the carousel was opened at.
        /// </summary>
        public Task InitializeData()
        {
            this.SelectedImage = this._imageUrls[this._index];
            // The setter only announces Title, so SelectedImage is announced here.
            this.OnPropertyChanged(nameof(this.SelectedImage));
            return Task.CompletedTask;
        }
    }
}
