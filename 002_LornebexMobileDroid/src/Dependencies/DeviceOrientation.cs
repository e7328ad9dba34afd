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
            var androidOrientation = Android.App.Application.Context.GetSystemService("window").JavaCast<IWindowManager>();
            var orient = androidOrientation.DefaultDisplay.Rotation;

            // Rotation is measured from the display's natural orientation: 90 or 270 degrees count
            // as landscape, 0 or 180 as portrait.
            var isLandscape = orient == SurfaceOrientation.Rotation90 || orient == SurfaceOrientation.Rotation270;

            if (!isLandscape)
                return DeviceOrientations.Portrait;
            else
                return DeviceOrientations.Landscape;
        }
    }

}
