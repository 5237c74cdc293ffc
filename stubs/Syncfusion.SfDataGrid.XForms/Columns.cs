// Stand-in for the vendor data grid (Syncfusion.SfDataGrid.XForms): the columns, which hold what
// the app and its XAML give them (mapping, header, sizing, formatting, templates).
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    /// <summary>
    /// Each column here only stores its settings as bindable values. Nothing in this stub reads the
    /// sizing, font, alignment, padding, line-break or template settings, while Syncfusion lays out
    /// and draws the cells with them. GridPickerColumn's ItemsSource and member paths are likewise
    /// only stored, while Syncfusion uses them to fill a picker editor and to show the display
    /// member in the cell.
    /// </summary>
    public class GridColumn : BindableObject
    {
        public static readonly BindableProperty MappingNameProperty =
            BindableProperty.Create(nameof(MappingName), typeof(string), typeof(GridColumn), null);

        public static readonly BindableProperty HeaderTextProperty =
            BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(GridColumn), null);

        public static readonly BindableProperty WidthProperty =
            BindableProperty.Create(nameof(Width), typeof(double), typeof(GridColumn), double.NaN);

        public static readonly BindableProperty MinimumWidthProperty =
            BindableProperty.Create(nameof(MinimumWidth), typeof(double), typeof(GridColumn), double.NaN);

        public static readonly BindableProperty ColumnSizerProperty =
            BindableProperty.Create(nameof(ColumnSizer), typeof(ColumnSizer), typeof(GridColumn), ColumnSizer.None);

        public static readonly BindableProperty IsHiddenProperty =
            BindableProperty.Create(nameof(IsHidden), typeof(bool), typeof(GridColumn), false);

        public static readonly BindableProperty AllowSortingProperty =
            BindableProperty.Create(nameof(AllowSorting), typeof(bool), typeof(GridColumn), true);

        public static readonly BindableProperty AllowEditingProperty =
            BindableProperty.Create(nameof(AllowEditing), typeof(bool), typeof(GridColumn), false);

        public static readonly BindableProperty TextAlignmentProperty =
            BindableProperty.Create(nameof(TextAlignment), typeof(TextAlignment), typeof(GridColumn), TextAlignment.Start);

        public static readonly BindableProperty LineBreakModeProperty =
            BindableProperty.Create(nameof(LineBreakMode), typeof(LineBreakMode), typeof(GridColumn), LineBreakMode.TailTruncation);

        public static readonly BindableProperty FormatProperty =
            BindableProperty.Create(nameof(Format), typeof(string), typeof(GridColumn), null);

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(GridColumn), default(Thickness));

        public static readonly BindableProperty FontAttributeProperty =
            BindableProperty.Create(nameof(FontAttribute), typeof(FontAttributes), typeof(GridColumn), FontAttributes.None);

        public static readonly BindableProperty RecordFontProperty =
            BindableProperty.Create(nameof(RecordFont), typeof(string), typeof(GridColumn), null);

        public static readonly BindableProperty HeaderFontProperty =
            BindableProperty.Create(nameof(HeaderFont), typeof(string), typeof(GridColumn), null);

        public static readonly BindableProperty CellTextSizeProperty =
            BindableProperty.Create(nameof(CellTextSize), typeof(double), typeof(GridColumn), -1d);

        public static readonly BindableProperty HeaderCellTextSizeProperty =
            BindableProperty.Create(nameof(HeaderCellTextSize), typeof(double), typeof(GridColumn), -1d);

        public static readonly BindableProperty HeaderTemplateProperty =
            BindableProperty.Create(nameof(HeaderTemplate), typeof(DataTemplate), typeof(GridColumn), null);

        public string MappingName
        {
            get => (string)GetValue(MappingNameProperty);
            set => SetValue(MappingNameProperty, value);
        }

        public string HeaderText
        {
            get => (string)GetValue(HeaderTextProperty);
            set => SetValue(HeaderTextProperty, value);
        }

        public double Width
        {
            get => (double)GetValue(WidthProperty);
            set => SetValue(WidthProperty, value);
        }

        public double MinimumWidth
        {
            get => (double)GetValue(MinimumWidthProperty);
            set => SetValue(MinimumWidthProperty, value);
        }

        public ColumnSizer ColumnSizer
        {
            get => (ColumnSizer)GetValue(ColumnSizerProperty);
            set => SetValue(ColumnSizerProperty, value);
        }

        public bool IsHidden
        {
            get => (bool)GetValue(IsHiddenProperty);
            set => SetValue(IsHiddenProperty, value);
        }

        public bool AllowSorting
        {
            get => (bool)GetValue(AllowSortingProperty);
            set => SetValue(AllowSortingProperty, value);
        }

        public bool AllowEditing
        {
            get => (bool)GetValue(AllowEditingProperty);
            set => SetValue(AllowEditingProperty, value);
        }

        public TextAlignment TextAlignment
        {
            get => (TextAlignment)GetValue(TextAlignmentProperty);
            set => SetValue(TextAlignmentProperty, value);
        }

        public LineBreakMode LineBreakMode
        {
            get => (LineBreakMode)GetValue(LineBreakModeProperty);
            set => SetValue(LineBreakModeProperty, value);
        }

        public string Format
        {
            get => (string)GetValue(FormatProperty);
            set => SetValue(FormatProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        public FontAttributes FontAttribute
        {
            get => (FontAttributes)GetValue(FontAttributeProperty);
            set => SetValue(FontAttributeProperty, value);
        }

        public string RecordFont
        {
            get => (string)GetValue(RecordFontProperty);
            set => SetValue(RecordFontProperty, value);
        }

        public string HeaderFont
        {
            get => (string)GetValue(HeaderFontProperty);
            set => SetValue(HeaderFontProperty, value);
        }

        public double CellTextSize
        {
            get => (double)GetValue(CellTextSizeProperty);
            set => SetValue(CellTextSizeProperty, value);
        }

        public double HeaderCellTextSize
        {
            get => (double)GetValue(HeaderCellTextSizeProperty);
            set => SetValue(HeaderCellTextSizeProperty, value);
        }

        public DataTemplate HeaderTemplate
        {
            get => (DataTemplate)GetValue(HeaderTemplateProperty);
            set => SetValue(HeaderTemplateProperty, value);
        }
    }

    public class GridTextColumn : GridColumn
    {
    }

    public class GridTemplateColumn : GridColumn
    {
        public static readonly BindableProperty CellTemplateProperty =
            BindableProperty.Create(nameof(CellTemplate), typeof(DataTemplate), typeof(GridTemplateColumn), null);

        public DataTemplate CellTemplate
        {
            get => (DataTemplate)GetValue(CellTemplateProperty);
            set => SetValue(CellTemplateProperty, value);
        }
    }

    public class GridNumericColumn : GridColumn
    {
        public static readonly BindableProperty AllowNullValueProperty =
            BindableProperty.Create(nameof(AllowNullValue), typeof(bool), typeof(GridNumericColumn), false);

        public static readonly BindableProperty CultureInfoProperty =
            BindableProperty.Create(nameof(CultureInfo), typeof(CultureInfo), typeof(GridNumericColumn), null);

        public static readonly BindableProperty MinValueProperty =
            BindableProperty.Create(nameof(MinValue), typeof(double), typeof(GridNumericColumn), double.MinValue);

        public static readonly BindableProperty NumberDecimalDigitsProperty =
            BindableProperty.Create(nameof(NumberDecimalDigits), typeof(int), typeof(GridNumericColumn), 2);

        public bool AllowNullValue
        {
            get => (bool)GetValue(AllowNullValueProperty);
            set => SetValue(AllowNullValueProperty, value);
        }

        public CultureInfo CultureInfo
        {
            get => (CultureInfo)GetValue(CultureInfoProperty);
            set => SetValue(CultureInfoProperty, value);
        }

        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public int NumberDecimalDigits
        {
            get => (int)GetValue(NumberDecimalDigitsProperty);
            set => SetValue(NumberDecimalDigitsProperty, value);
        }
    }

    public class GridPickerColumn : GridColumn
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(GridPickerColumn), null);

        public static readonly BindableProperty DisplayMemberPathProperty =
            BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(GridPickerColumn), null);

        public static readonly BindableProperty ValueMemberPathProperty =
            BindableProperty.Create(nameof(ValueMemberPath), typeof(string), typeof(GridPickerColumn), null);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string DisplayMemberPath
        {
            get => (string)GetValue(DisplayMemberPathProperty);
            set => SetValue(DisplayMemberPathProperty, value);
        }

        public string ValueMemberPath
        {
            get => (string)GetValue(ValueMemberPathProperty);
            set => SetValue(ValueMemberPathProperty, value);
        }
    }

    /// <summary>The grid's columns, also reachable by mapping name.</summary>
    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
        public GridColumn this[string mappingName] => this.FirstOrDefault(c => c.MappingName == mappingName);
    }
}
