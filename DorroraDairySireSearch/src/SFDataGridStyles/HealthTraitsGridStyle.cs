/*
 * Supplies the fixed look of a Syncfusion data grid: record, alternating-row and header background
 * colors, black record text, white borders and horizontal-only grid lines, each read by the grid
 * through an overridden getter. Because it implements IMarkupExtension, XAML can use an instance
 * directly as a markup value.
 */
using System;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.SFDataGridStyles
{
    public class HealthTraitsGridStyle : DataGridStyle, IMarkupExtension
    {
        public HealthTraitsGridStyle() { }

        /// <summary>
        /// Gets the background color for grid record.
        /// </summary>
        /// <returns>The record background color.</returns>
        public override Color GetRecordBackgroundColor()
        {
            return Color.FromHex("#F2F2F2");

        }

        public override Color GetAlternatingRowBackgroundColor()
        {
            return Color.FromHex("#E9E9E9");
        }


        public override GridLinesVisibility GetGridLinesVisibility()
        {
            return GridLinesVisibility.Horizontal;
        }

        public override Color GetBorderColor()
        {
            return Color.White;
        }

        public override Color GetRecordForegroundColor()
        {
            return Color.Black;
        }

        public override float GetBorderWidth()
        {
            // Borders are three units wide on iOS and one unit wide on every other platform.
            if (Device.RuntimePlatform == Device.iOS)
            {
                return 3f;
            }
            return 1f;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returns the style instance itself, so the markup creates no other object.
            return this;
        }

        public override Color GetHeaderBackgroundColor()
        {
            return Color.FromHex("#E1E0E0");
        }
    }
}
