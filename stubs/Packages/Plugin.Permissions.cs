// Stand-in for Plugin.Permissions (not served for net10.0): what the user allowed the app.
namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Camera,
        Location
    }

    public enum PermissionStatus
    {
        Denied,
        Disabled,
        Granted,
        Restricted,
        Unknown
    }
}
