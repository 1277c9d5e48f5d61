namespace TaltaVex.Device.Services
{
    /// <summary>
    /// The platform's video player.
    /// </summary>
    public interface IVideoPlayer
    {
        void ShowVideo(string url);
    }
}
