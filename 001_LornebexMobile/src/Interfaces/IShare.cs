/*
 * Platform hook that shares a text together with a URL.
 */
namespace Lornebex.Mobile.Interfaces
{
    public interface IShare
    {
        void ShareLink(string text, string url);
    }
}
