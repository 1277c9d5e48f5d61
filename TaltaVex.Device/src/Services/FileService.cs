/*
 * Maps a file name into the app's local application-data folder, asking the runtime to create that
 * folder if it is missing. WriteFile writes bytes through that same path, creating the file or
 * overwriting it.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Device;

namespace TaltaVex.Device.Services
{
    /// <summary>
    /// Files in the app's data folder.
    /// </summary>
    public class FileService : IFileService
    {
        public string GetFilePath(string fileName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), fileName);
        }

        public Task WriteFile(byte[] content, string fileName)
        {
            return File.WriteAllBytesAsync(GetFilePath(fileName), content);
        }
    }
}
