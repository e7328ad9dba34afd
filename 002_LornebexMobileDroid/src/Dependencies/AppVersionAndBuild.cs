using VersionAndBuildNumber.DependencyServices;

namespace Lornebex.Mobile.Droid.Dependencies
{
    /// <summary>
    /// The app's version: the package's version name (android:versionName in the manifest).
    /// </summary>
    public class AppVersionAndBuild : IAppVersionAndBuild
    {
        public string GetVersionNumber()
        {
            var context = Android.App.Application.Context;
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
        }
    }
}
