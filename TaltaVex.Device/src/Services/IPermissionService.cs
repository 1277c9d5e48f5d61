using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace TaltaVex.Device.Services
{
    /// <summary>
    /// What the user allows the app on the device, such as the camera.
    /// </summary>
    public interface IPermissionService
    {
        Task<PermissionStatus> CheckPermissionStatus(Permission permission);

        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);
    }
}
