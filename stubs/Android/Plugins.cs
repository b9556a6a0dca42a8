// Stands in for Plugin.Permissions (runtime permissions: the user allows what is asked) and Plugin.CurrentActivity
// (the activity in front, kept by the activity lifecycle).
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Unknown,
        Camera
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
        Unknown
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);

        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);
    }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static IPermissions Current { get; } = new PermissionsImplementation();

        private sealed class PermissionsImplementation : IPermissions
        {
            private readonly Dictionary<Permission, PermissionStatus> _granted = new Dictionary<Permission, PermissionStatus>();

            public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
            {
                // Unknown until requested in this stub; the plugin reports Denied for a permission
                // the app has not been granted.
                lock (_granted) return Task.FromResult(_granted.TryGetValue(permission, out var status) ? status : PermissionStatus.Unknown);
            }

            /// <summary>
            /// The permission dialog: the user allows each permission asked for.
            /// </summary>
            public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
            {
                var result = new Dictionary<Permission, PermissionStatus>();
                lock (_granted)
                    foreach (var permission in permissions)
                        result[permission] = _granted[permission] = PermissionStatus.Granted;
                return Task.FromResult(result);
            }
        }
    }
}

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();

        private sealed class CurrentActivityImplementation : ICurrentActivity
        {
            public Activity Activity { get; set; }
        }
    }
}
