/*
 * Replaces the renderer for every ViewCell on Android. GetCellCore stores the native view it
 * returns in a field. When a cell raises an IsSelected property change, the padding of that stored
 * view is set to zero. The stored view is the one from the latest GetCellCore call on this
 * renderer instance.
 */
using System.ComponentModel;
using Android.Views;
using Lornebex.Mobile.Droid;
using Lornebex.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ViewCell), typeof(ViewCellRendererDroid))]
namespace Lornebex.Mobile.Droid.Renderers
{
    public class ViewCellRendererDroid : ViewCellRenderer
    {
        Android.Views.View _cellCore;
        protected override Android.Views.View GetCellCore(Cell item, Android.Views.View convertView, ViewGroup parent, Android.Content.Context context)
        {
            _cellCore = base.GetCellCore(item, convertView, parent, context);

            return _cellCore;
        }
        protected override void OnCellPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.OnCellPropertyChanged(sender, args);

            if (args.PropertyName == "IsSelected")
            {
                _cellCore.SetPadding(0, 0, 0, 0);
            }

        }
    }
}
