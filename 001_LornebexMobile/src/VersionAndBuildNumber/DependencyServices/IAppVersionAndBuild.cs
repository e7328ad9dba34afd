/*
 * Platform hook that returns the app's version number as a string.
 */
namespace VersionAndBuildNumber.DependencyServices
{
    public interface IAppVersionAndBuild
    {
        string GetVersionNumber();
    }
}
