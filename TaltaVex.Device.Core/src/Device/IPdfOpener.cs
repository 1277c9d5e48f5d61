using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Device
{
    /// <summary>
    /// The platform's viewer of PDF files.
    /// </summary>
    public interface IPdfOpener
    {
        void OpenPdf(string path);
    }

    /// <summary>
    /// Files that the app keeps in its data folder.
    /// </summary>
    public interface IFileService
    {
        Task WriteFile(byte[] content, string fileName);

        string GetFilePath(string fileName);
    }
}
