/*
 * A view whose write-only Source hands a video to the platform's IVideoPlayer service instead of
 * storing it.
 */
using TaltaVex.Device.Services;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    public class VideoPlayer : View
    {
        public string Source { 
            set
            {
                // Each set posts to the main thread, resolves the service at that moment and
                // passes the value to ShowVideo.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => DependencyService.Get<IVideoPlayer>().ShowVideo(value));
            }
        }

        public VideoPlayer()
        {
        }

        static VideoPlayer()
        {
        }
    }
}
