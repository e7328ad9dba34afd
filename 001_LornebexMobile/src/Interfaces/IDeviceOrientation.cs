/*
 * Lets shared code query the device orientation as Landscape, Portrait or Undefined.
 */
namespace Lornebex.Mobile.Interfaces
{
    public enum DeviceOrientations
    {
        Undefined,
        Landscape,
        Portrait
    }
    public interface IDeviceOrientation
    {
        DeviceOrientations GetOrientation();
    }
}
