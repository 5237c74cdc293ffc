// Stand-in for the cached image view (FFImageLoading.Forms.CachedImage): a plain Xamarin.Forms
// Image, plus the downsampling settings the app's style gives it (kept, not acted on).
using Xamarin.Forms;

namespace FFImageLoading
{
    public enum DownsampleMode
    {
        None
    }
}

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public static readonly BindableProperty DownsampleModeProperty =
            BindableProperty.Create(nameof(DownsampleMode), typeof(FFImageLoading.DownsampleMode), typeof(CachedImage), FFImageLoading.DownsampleMode.None);

        public static readonly BindableProperty DownsampleUseDipUnitsProperty =
            BindableProperty.Create(nameof(DownsampleUseDipUnits), typeof(bool), typeof(CachedImage), false);

        public FFImageLoading.DownsampleMode DownsampleMode
        {
            get => (FFImageLoading.DownsampleMode)GetValue(DownsampleModeProperty);
            set => SetValue(DownsampleModeProperty, value);
        }

        public bool DownsampleUseDipUnits
        {
            get => (bool)GetValue(DownsampleUseDipUnitsProperty);
            set => SetValue(DownsampleUseDipUnitsProperty, value);
        }
    }
}
