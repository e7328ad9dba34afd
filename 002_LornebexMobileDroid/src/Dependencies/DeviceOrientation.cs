/*
 * Maps the default display's rotation to an orientation: 90 or 270 degrees gives Landscape, and 0
 * or 180 gives Portrait. It reads rotation from the natural orientation rather than comparing
 * width with height, so a naturally landscape tablet at 0 degrees reports Portrait.
 */
using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Lornebex.Mobile.Interfaces;

namespace Lornebex.Mobile.Droid.Dependencies
{
    public class DeviceOrientation : IDeviceOrientation
    {
        public DeviceOrientations GetOrientation()
        {
            var windowManager = Android.App.Application.Context.GetSystemService(Android.Content.Context.WindowService).JavaCast<IWindowManager>();
            var rotation = windowManager.DefaultDisplay.Rotation;

            var isLandscape = rotation == SurfaceOrientation.Rotation90 || rotation == SurfaceOrientation.Rotation270;

            if (!isLandscape)
                return DeviceOrientations.Portrait;
            else
                return DeviceOrientations.Landscape;
        }
    }

}
