using System;
using Dorrora.DairySireSearch.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Shared
{
    /// <summary>
    /// XAML markup extension {shared:Translate Key}: gives the text of Key in the current
    /// language, through TranslationHelper.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return TranslationHelper.Translate(Text);
        }
    }
}
