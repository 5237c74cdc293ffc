// Stand-in for the vendor chart (Syncfusion.SfChart.XForms): a chart view that holds its axes and
// series, series that hold their items and binding paths, and the styles and colour models the
// app sets. It draws nothing: GetStream gives a plain image of the chart's size in its background
// colour.
using System;
using System.Collections.ObjectModel;
using System.IO;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public enum LabelPlacement { OnTicks, BetweenTicks }

    public enum AxisLabelsIntersectAction { None, Hide, MultipleRows }

    public enum EdgeLabelsDrawingMode { Center, Shift }

    public enum ChartAutoScrollingMode { Start, End }

    public enum ChartAxisLabelAlignment { Start, End, BaseLine }

    /// <summary>
    /// Only two palettes are listed here. Syncfusion's enum names several more built-in palettes.
    /// </summary>
    public enum ChartColorPalette { Metro, Custom }

    public enum DataMarkerPosition { Inner, Outer }

    public enum DataMarkerLabelPosition { Auto, Inner, Center, Outer }

    public enum CircularSeriesDataMarkerPosition { Inside, Outside, OutsideExtended }

    public enum ConnectorLineType { Line, Bezier }

    public class ChartColorCollection : ObservableCollection<Color>
    {
    }

    public class ChartDataPoint
    {
        public ChartDataPoint(object xValue, double yValue)
        {
            XValue = xValue;
            YValue = yValue;
        }

        public object XValue { get; set; }

        public double YValue { get; set; }
    }

    public class ChartCornerRadius
    {
        public ChartCornerRadius(double topLeft, double topRight)
        {
            TopLeft = topLeft;
            TopRight = topRight;
        }

        public double TopLeft { get; }

        public double TopRight { get; }
    }

    public class ChartAxisLabelEventArgs : EventArgs
    {
        public ChartAxisLabelEventArgs(string labelContent, double position)
        {
            LabelContent = labelContent;
            Position = position;
        }

        public string LabelContent { get; set; }

        public double Position { get; }
    }

    public class ChartAxisTickStyle
    {
        public double TickSize { get; set; } = 5;
    }

    /// <summary>
    /// Only the border width is kept here. Syncfusion's axis title also carries the caption Text
    /// and its font and colour settings.
    /// </summary>
    public class ChartAxisTitle
    {
        public double BorderWidth { get; set; }
    }

    public class ChartAxisLabelStyle : BindableObject
    {
        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(ChartAxisLabelStyle), FontAttributes.None);

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(ChartAxisLabelStyle), null);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ChartAxisLabelStyle), -1d);

        public static readonly BindableProperty MarginProperty =
            BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(ChartAxisLabelStyle), default(Thickness));

        public static readonly BindableProperty MaxWidthProperty =
            BindableProperty.Create(nameof(MaxWidth), typeof(double), typeof(ChartAxisLabelStyle), double.NaN);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ChartAxisLabelStyle), Color.Default);

        public static readonly BindableProperty WrappedLabelAlignmentProperty =
            BindableProperty.Create(nameof(WrappedLabelAlignment), typeof(ChartAxisLabelAlignment), typeof(ChartAxisLabelStyle), ChartAxisLabelAlignment.Start);

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public Thickness Margin
        {
            get => (Thickness)GetValue(MarginProperty);
            set => SetValue(MarginProperty, value);
        }

        public double MaxWidth
        {
            get => (double)GetValue(MaxWidthProperty);
            set => SetValue(MaxWidthProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public ChartAxisLabelAlignment WrappedLabelAlignment
        {
            get => (ChartAxisLabelAlignment)GetValue(WrappedLabelAlignmentProperty);
            set => SetValue(WrappedLabelAlignmentProperty, value);
        }
    }

    public class DataMarkerLabelStyle
    {
        public string LabelFormat { get; set; }

        public double LabelPadding { get; set; }

        public Thickness Margin { get; set; }

        public Color BackgroundColor { get; set; } = Color.Default;

        public Color TextColor { get; set; } = Color.Default;

        public DataMarkerLabelPosition LabelPosition { get; set; }

        public double FontSize { get; set; } = -1;
    }

    public class ChartDataMarker : BindableObject
    {
        public static readonly BindableProperty LabelTemplateProperty =
            BindableProperty.Create(nameof(LabelTemplate), typeof(DataTemplate), typeof(ChartDataMarker), null);

        public static readonly BindableProperty ShowLabelProperty =
            BindableProperty.Create(nameof(ShowLabel), typeof(bool), typeof(ChartDataMarker), false);

        /// <summary>
        /// Get-only here, so the marker keeps the style object it was built with. In Syncfusion,
        /// LabelStyle can be set to a new DataMarkerLabelStyle.
        /// </summary>
        public DataMarkerLabelStyle LabelStyle { get; } = new DataMarkerLabelStyle();

        public DataTemplate LabelTemplate
        {
            get => (DataTemplate)GetValue(LabelTemplateProperty);
            set => SetValue(LabelTemplateProperty, value);
        }

        public bool ShowLabel
        {
            get => (bool)GetValue(ShowLabelProperty);
            set => SetValue(ShowLabelProperty, value);
        }
    }

    public class ChartColorModel : BindableObject
    {
        public static readonly BindableProperty PaletteProperty =
            BindableProperty.Create(nameof(Palette), typeof(ChartColorPalette), typeof(ChartColorModel), ChartColorPalette.Metro);

        public static readonly BindableProperty CustomBrushesProperty =
            BindableProperty.Create(nameof(CustomBrushes), typeof(ChartColorCollection), typeof(ChartColorModel), null);

        public ChartColorPalette Palette
        {
            get => (ChartColorPalette)GetValue(PaletteProperty);
            set => SetValue(PaletteProperty, value);
        }

        public ChartColorCollection CustomBrushes
        {
            get => (ChartColorCollection)GetValue(CustomBrushesProperty);
            set => SetValue(CustomBrushesProperty, value);
        }
    }

    public abstract class ChartAxis : BindableObject
    {
        public static readonly BindableProperty LabelStyleProperty =
            BindableProperty.Create(nameof(LabelStyle), typeof(ChartAxisLabelStyle), typeof(ChartAxis), null, defaultValueCreator: b => new ChartAxisLabelStyle());

        public static readonly BindableProperty OpposedPositionProperty =
            BindableProperty.Create(nameof(OpposedPosition), typeof(bool), typeof(ChartAxis), false);

        public static readonly BindableProperty IsInversedProperty =
            BindableProperty.Create(nameof(IsInversed), typeof(bool), typeof(ChartAxis), false);

        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ChartAxis), true);

        public static readonly BindableProperty ShowMajorGridLinesProperty =
            BindableProperty.Create(nameof(ShowMajorGridLines), typeof(bool), typeof(ChartAxis), true);

        public static readonly BindableProperty LabelsIntersectActionProperty =
            BindableProperty.Create(nameof(LabelsIntersectAction), typeof(AxisLabelsIntersectAction), typeof(ChartAxis), AxisLabelsIntersectAction.Hide);

        public static readonly BindableProperty EdgeLabelsDrawingModeProperty =
            BindableProperty.Create(nameof(EdgeLabelsDrawingMode), typeof(EdgeLabelsDrawingMode), typeof(ChartAxis), EdgeLabelsDrawingMode.Center);

        public static readonly BindableProperty AutoScrollingModeProperty =
            BindableProperty.Create(nameof(AutoScrollingMode), typeof(ChartAutoScrollingMode), typeof(ChartAxis), ChartAutoScrollingMode.End);

        /// <summary>
        /// This event is never raised here, because no labels are created. In Syncfusion, the axis
        /// raises it for each label it makes, and a handler can change LabelContent.
        /// </summary>
        public event EventHandler<ChartAxisLabelEventArgs> LabelCreated;

        public string Name { get; set; }

        public ChartAxisTickStyle MajorTickStyle { get; set; } = new ChartAxisTickStyle();

        /// <summary>
        /// Get-only here. In Syncfusion, Title can be set to a new ChartAxisTitle.
        /// </summary>
        public ChartAxisTitle Title { get; } = new ChartAxisTitle();

        public ChartAxisLabelStyle LabelStyle
        {
            get => (ChartAxisLabelStyle)GetValue(LabelStyleProperty);
            set => SetValue(LabelStyleProperty, value);
        }

        public bool OpposedPosition
        {
            get => (bool)GetValue(OpposedPositionProperty);
            set => SetValue(OpposedPositionProperty, value);
        }

        public bool IsInversed
        {
            get => (bool)GetValue(IsInversedProperty);
            set => SetValue(IsInversedProperty, value);
        }

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public bool ShowMajorGridLines
        {
            get => (bool)GetValue(ShowMajorGridLinesProperty);
            set => SetValue(ShowMajorGridLinesProperty, value);
        }

        public AxisLabelsIntersectAction LabelsIntersectAction
        {
            get => (AxisLabelsIntersectAction)GetValue(LabelsIntersectActionProperty);
            set => SetValue(LabelsIntersectActionProperty, value);
        }

        public EdgeLabelsDrawingMode EdgeLabelsDrawingMode
        {
            get => (EdgeLabelsDrawingMode)GetValue(EdgeLabelsDrawingModeProperty);
            set => SetValue(EdgeLabelsDrawingModeProperty, value);
        }

        public ChartAutoScrollingMode AutoScrollingMode
        {
            get => (ChartAutoScrollingMode)GetValue(AutoScrollingModeProperty);
            set => SetValue(AutoScrollingModeProperty, value);
        }
    }

    public class CategoryAxis : ChartAxis
    {
        public static readonly BindableProperty LabelPlacementProperty =
            BindableProperty.Create(nameof(LabelPlacement), typeof(LabelPlacement), typeof(CategoryAxis), LabelPlacement.OnTicks);

        public static readonly BindableProperty IntervalProperty =
            BindableProperty.Create(nameof(Interval), typeof(double), typeof(CategoryAxis), double.NaN);

        public LabelPlacement LabelPlacement
        {
            get => (LabelPlacement)GetValue(LabelPlacementProperty);
            set => SetValue(LabelPlacementProperty, value);
        }

        public double Interval
        {
            get => (double)GetValue(IntervalProperty);
            set => SetValue(IntervalProperty, value);
        }
    }

    public class NumericalAxis : ChartAxis
    {
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(double), typeof(NumericalAxis), double.NaN);

        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double), typeof(NumericalAxis), double.NaN);

        public static readonly BindableProperty IntervalProperty =
            BindableProperty.Create(nameof(Interval), typeof(double), typeof(NumericalAxis), double.NaN);

        public static readonly BindableProperty ShowMinorGridLinesProperty =
            BindableProperty.Create(nameof(ShowMinorGridLines), typeof(bool), typeof(NumericalAxis), false);

        public static readonly BindableProperty MaximumLabelsProperty =
            BindableProperty.Create(nameof(MaximumLabels), typeof(int), typeof(NumericalAxis), 3);

        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public double Interval
        {
            get => (double)GetValue(IntervalProperty);
            set => SetValue(IntervalProperty, value);
        }

        public bool ShowMinorGridLines
        {
            get => (bool)GetValue(ShowMinorGridLinesProperty);
            set => SetValue(ShowMinorGridLinesProperty, value);
        }

        public int MaximumLabels
        {
            get => (int)GetValue(MaximumLabelsProperty);
            set => SetValue(MaximumLabelsProperty, value);
        }
    }

    public abstract class ChartSeries : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(ChartSeries), null);

        public static readonly BindableProperty XBindingPathProperty =
            BindableProperty.Create(nameof(XBindingPath), typeof(string), typeof(ChartSeries), null);

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(ChartSeries), Color.Default);

        public static readonly BindableProperty ColorModelProperty =
            BindableProperty.Create(nameof(ColorModel), typeof(ChartColorModel), typeof(ChartSeries), null);

        public static readonly BindableProperty DataMarkerProperty =
            BindableProperty.Create(nameof(DataMarker), typeof(ChartDataMarker), typeof(ChartSeries), null);

        public static readonly BindableProperty EnableAnimationProperty =
            BindableProperty.Create(nameof(EnableAnimation), typeof(bool), typeof(ChartSeries), false);

        public static readonly BindableProperty EnableTooltipProperty =
            BindableProperty.Create(nameof(EnableTooltip), typeof(bool), typeof(ChartSeries), false);

        public static readonly BindableProperty ShowTrackballInfoProperty =
            BindableProperty.Create(nameof(ShowTrackballInfo), typeof(bool), typeof(ChartSeries), true);

        public object ItemsSource
        {
            get => (object)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string XBindingPath
        {
            get => (string)GetValue(XBindingPathProperty);
            set => SetValue(XBindingPathProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public ChartColorModel ColorModel
        {
            get => (ChartColorModel)GetValue(ColorModelProperty);
            set => SetValue(ColorModelProperty, value);
        }

        public ChartDataMarker DataMarker
        {
            get => (ChartDataMarker)GetValue(DataMarkerProperty);
            set => SetValue(DataMarkerProperty, value);
        }

        public bool EnableAnimation
        {
            get => (bool)GetValue(EnableAnimationProperty);
            set => SetValue(EnableAnimationProperty, value);
        }

        public bool EnableTooltip
        {
            get => (bool)GetValue(EnableTooltipProperty);
            set => SetValue(EnableTooltipProperty, value);
        }

        public bool ShowTrackballInfo
        {
            get => (bool)GetValue(ShowTrackballInfoProperty);
            set => SetValue(ShowTrackballInfoProperty, value);
        }
    }

    public abstract class CartesianSeries : ChartSeries
    {
        public static readonly BindableProperty YBindingPathProperty =
            BindableProperty.Create(nameof(YBindingPath), typeof(string), typeof(CartesianSeries), null);

        public static readonly BindableProperty XAxisProperty =
            BindableProperty.Create(nameof(XAxis), typeof(ChartAxis), typeof(CartesianSeries), null);

        public string YBindingPath
        {
            get => (string)GetValue(YBindingPathProperty);
            set => SetValue(YBindingPathProperty, value);
        }

        public ChartAxis XAxis
        {
            get => (ChartAxis)GetValue(XAxisProperty);
            set => SetValue(XAxisProperty, value);
        }
    }

    public class BarSeries : CartesianSeries
    {
    }

    public class ColumnSeries : CartesianSeries
    {
        public static readonly BindableProperty DataMarkerPositionProperty =
            BindableProperty.Create(nameof(DataMarkerPosition), typeof(DataMarkerPosition), typeof(ColumnSeries), DataMarkerPosition.Inner);

        public DataMarkerPosition DataMarkerPosition
        {
            get => (DataMarkerPosition)GetValue(DataMarkerPositionProperty);
            set => SetValue(DataMarkerPositionProperty, value);
        }
    }

    public class StackingBar100Series : CartesianSeries
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(ChartCornerRadius), typeof(StackingBar100Series), null);

        public ChartCornerRadius CornerRadius
        {
            get => (ChartCornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }

    public abstract class AccumulationSeries : ChartSeries
    {
        public static readonly BindableProperty YBindingPathProperty =
            BindableProperty.Create(nameof(YBindingPath), typeof(string), typeof(AccumulationSeries), null);

        public string YBindingPath
        {
            get => (string)GetValue(YBindingPathProperty);
            set => SetValue(YBindingPathProperty, value);
        }
    }

    public abstract class CircularSeries : AccumulationSeries
    {
        public static readonly BindableProperty CircularCoefficientProperty =
            BindableProperty.Create(nameof(CircularCoefficient), typeof(double), typeof(CircularSeries), 0.8d);

        public static readonly BindableProperty ConnectorLineTypeProperty =
            BindableProperty.Create(nameof(ConnectorLineType), typeof(ConnectorLineType), typeof(CircularSeries), ConnectorLineType.Line);

        public static readonly BindableProperty DataMarkerPositionProperty =
            BindableProperty.Create(nameof(DataMarkerPosition), typeof(CircularSeriesDataMarkerPosition), typeof(CircularSeries), CircularSeriesDataMarkerPosition.Inside);

        public static readonly BindableProperty EnableSmartLabelsProperty =
            BindableProperty.Create(nameof(EnableSmartLabels), typeof(bool), typeof(CircularSeries), false);

        public double CircularCoefficient
        {
            get => (double)GetValue(CircularCoefficientProperty);
            set => SetValue(CircularCoefficientProperty, value);
        }

        public ConnectorLineType ConnectorLineType
        {
            get => (ConnectorLineType)GetValue(ConnectorLineTypeProperty);
            set => SetValue(ConnectorLineTypeProperty, value);
        }

        public CircularSeriesDataMarkerPosition DataMarkerPosition
        {
            get => (CircularSeriesDataMarkerPosition)GetValue(DataMarkerPositionProperty);
            set => SetValue(DataMarkerPositionProperty, value);
        }

        public bool EnableSmartLabels
        {
            get => (bool)GetValue(EnableSmartLabelsProperty);
            set => SetValue(EnableSmartLabelsProperty, value);
        }
    }

    public class PieSeries : CircularSeries
    {
    }

    public class ChartSeriesCollection : ObservableCollection<ChartSeries>
    {
    }

    [ContentProperty(nameof(Series))]
    public class SfChart : ContentView
    {
        public static readonly BindableProperty PrimaryAxisProperty =
            BindableProperty.Create(nameof(PrimaryAxis), typeof(ChartAxis), typeof(SfChart), null, propertyChanged: (b, o, n) => ((SfChart)b).Adopt(n));

        public static readonly BindableProperty SecondaryAxisProperty =
            BindableProperty.Create(nameof(SecondaryAxis), typeof(ChartAxis), typeof(SfChart), null, propertyChanged: (b, o, n) => ((SfChart)b).Adopt(n));

        public static readonly BindableProperty AreaBorderColorProperty =
            BindableProperty.Create(nameof(AreaBorderColor), typeof(Color), typeof(SfChart), Color.Default);

        public static readonly BindableProperty AreaBorderWidthProperty =
            BindableProperty.Create(nameof(AreaBorderWidth), typeof(double), typeof(SfChart), 0d);

        public SfChart()
        {
            Series = new ChartSeriesCollection();
            Series.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                    foreach (var series in e.NewItems)
                        Adopt(series);
            };
        }

        public ChartSeriesCollection Series { get; }

        /// <summary>
        /// The chart as a PNG image of its requested size, filled with its background colour (the
        /// series are not drawn here).
        /// </summary>
        public Stream GetStream()
        {
            var width = WidthRequest > 0 ? (int)WidthRequest : 1;
            var height = HeightRequest > 0 ? (int)HeightRequest : 1;
            var color = BackgroundColor.IsDefault ? Color.White : BackgroundColor;
            return PlainImage.Png(width, height, color);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var series in Series)
                Adopt(series);
            Adopt(PrimaryAxis);
            Adopt(SecondaryAxis);
        }

        void Adopt(object child)
        {
            if (child is ChartSeries series)
            {
                SetInheritedBindingContext(series, BindingContext);
                Adopt(series.ColorModel);
                Adopt(series.DataMarker);
                if (series is CartesianSeries cartesian)
                    Adopt(cartesian.XAxis);
            }
            else if (child is ChartAxis axis)
            {
                SetInheritedBindingContext(axis, BindingContext);
                SetInheritedBindingContext(axis.LabelStyle, BindingContext);
            }
            else if (child is BindableObject bindable)
            {
                SetInheritedBindingContext(bindable, BindingContext);
            }
        }
        public ChartAxis PrimaryAxis
        {
            get => (ChartAxis)GetValue(PrimaryAxisProperty);
            set => SetValue(PrimaryAxisProperty, value);
        }

        public ChartAxis SecondaryAxis
        {
            get => (ChartAxis)GetValue(SecondaryAxisProperty);
            set => SetValue(SecondaryAxisProperty, value);
        }

        public Color AreaBorderColor
        {
            get => (Color)GetValue(AreaBorderColorProperty);
            set => SetValue(AreaBorderColorProperty, value);
        }

        public double AreaBorderWidth
        {
            get => (double)GetValue(AreaBorderWidthProperty);
            set => SetValue(AreaBorderWidthProperty, value);
        }
    }
}
