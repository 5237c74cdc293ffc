// Stand-in for the vendor data grid (Syncfusion.SfDataGrid.XForms.SfDataGrid): a Xamarin.Forms view
// that really holds its rows, columns, selection, sort descriptions and sort comparers. View.Records
// gives the rows in display order (sorted with the registered comparers). Changing the selection or
// the sort descriptions raises SelectionChanged / SortColumnsChanged; Tap, LongPress and EditCell
// play the user's gestures and raise the gesture and edit events. Nothing is drawn: row heights are
// the set heights, and column sizing is left to a renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Syncfusion.GridCommon.ScrollAxis;
using Syncfusion.SfDataGrid.XForms.Renderers;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    /// <summary>Column sizing; widths are worked out by a renderer, which this build has none of.</summary>
    public class GridColumnSizer
    {
        /// <summary>
        /// Column sizing here does nothing: ResetAutoWidth and Refresh have empty bodies. In
        /// Syncfusion, ResetAutoWidth clears a column's measured width so that the next sizing pass
        /// measures it again, and Refresh recomputes the column widths. Several other grid settings
        /// are only stored and never read, including FrozenColumnsCount, AllowDraggingColumn and
        /// AllowResizingColumn. Syncfusion acts on each of them. QueryCellStyle and
        /// CurrentCellDoubleTapped are declared but never raised, while Syncfusion raises them for
        /// each cell it draws and for a double tap on the current cell.
        /// </summary>
        public void ResetAutoWidth(GridColumn column)
        {
        }

        public void Refresh(bool canRefreshView)
        {
        }
    }

    public class SfDataGrid : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfDataGrid), null, propertyChanged: (b, o, n) => ((SfDataGrid)b).OnItemsSourceChanged(o, n));

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfDataGrid), null, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((SfDataGrid)b).OnSelectedItemChanged(n));

        public static readonly BindableProperty SelectedItemsProperty =
            BindableProperty.Create(nameof(SelectedItems), typeof(ObservableCollection<object>), typeof(SfDataGrid), null, propertyChanged: (b, o, n) => ((SfDataGrid)b).OnSelectedItemsReplaced((ObservableCollection<object>)o, (ObservableCollection<object>)n));

        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfDataGrid), SelectionMode.None);

        public static readonly BindableProperty NavigationModeProperty =
            BindableProperty.Create(nameof(NavigationMode), typeof(NavigationMode), typeof(SfDataGrid), NavigationMode.Cell);

        public static readonly BindableProperty GridStyleProperty =
            BindableProperty.Create(nameof(GridStyle), typeof(DataGridStyle), typeof(SfDataGrid), null);

        public static readonly BindableProperty AlternatingRowColorProperty =
            BindableProperty.Create(nameof(AlternatingRowColor), typeof(Color), typeof(SfDataGrid), Color.Default);

        public static readonly BindableProperty RowHeightProperty =
            BindableProperty.Create(nameof(RowHeight), typeof(double), typeof(SfDataGrid), 50d);

        public static readonly BindableProperty HeaderRowHeightProperty =
            BindableProperty.Create(nameof(HeaderRowHeight), typeof(double), typeof(SfDataGrid), 50d);

        public static readonly BindableProperty DefaultColumnWidthProperty =
            BindableProperty.Create(nameof(DefaultColumnWidth), typeof(double), typeof(SfDataGrid), 100d);

        public static readonly BindableProperty FrozenColumnsCountProperty =
            BindableProperty.Create(nameof(FrozenColumnsCount), typeof(int), typeof(SfDataGrid), 0);

        public static readonly BindableProperty AllowSortingProperty =
            BindableProperty.Create(nameof(AllowSorting), typeof(bool), typeof(SfDataGrid), false);

        public static readonly BindableProperty AllowMultiSortingProperty =
            BindableProperty.Create(nameof(AllowMultiSorting), typeof(bool), typeof(SfDataGrid), false);

        public static readonly BindableProperty AllowTriStateSortingProperty =
            BindableProperty.Create(nameof(AllowTriStateSorting), typeof(bool), typeof(SfDataGrid), false);

        public static readonly BindableProperty AllowEditingProperty =
            BindableProperty.Create(nameof(AllowEditing), typeof(bool), typeof(SfDataGrid), false);

        public static readonly BindableProperty AllowDraggingColumnProperty =
            BindableProperty.Create(nameof(AllowDraggingColumn), typeof(bool), typeof(SfDataGrid), false);

        public static readonly BindableProperty AllowResizingColumnProperty =
            BindableProperty.Create(nameof(AllowResizingColumn), typeof(bool), typeof(SfDataGrid), false);

        /// <summary>
        /// This defaults to true, but the stub never builds columns from ItemsSource. Syncfusion
        /// adds a column for each public property of the item type when this is on. Code that
        /// counts on generated columns finds Columns empty here unless it adds them itself.
        /// </summary>
        public static readonly BindableProperty AutoGenerateColumnsProperty =
            BindableProperty.Create(nameof(AutoGenerateColumns), typeof(bool), typeof(SfDataGrid), true);

        public static readonly BindableProperty AutoGenerateColumnsModeProperty =
            BindableProperty.Create(nameof(AutoGenerateColumnsMode), typeof(AutoGenerateColumnsMode), typeof(SfDataGrid), AutoGenerateColumnsMode.ResetAll);

        public static readonly BindableProperty EditTapActionProperty =
            BindableProperty.Create(nameof(EditTapAction), typeof(EditTapAction), typeof(SfDataGrid), EditTapAction.OnDoubleTap);

        public static readonly BindableProperty EditorSelectionBehaviorProperty =
            BindableProperty.Create(nameof(EditorSelectionBehavior), typeof(EditorSelectionBehavior), typeof(SfDataGrid), EditorSelectionBehavior.Default);

        public static readonly BindableProperty EnableDataVirtualizationProperty =
            BindableProperty.Create(nameof(EnableDataVirtualization), typeof(bool), typeof(SfDataGrid), false);

        public static readonly BindableProperty VerticalOverScrollModeProperty =
            BindableProperty.Create(nameof(VerticalOverScrollMode), typeof(VerticalOverScrollMode), typeof(SfDataGrid), VerticalOverScrollMode.Bounce);

        readonly List<object> selectionSeen = new List<object>();
        bool syncingSelection;

        public SfDataGrid()
        {
            Columns = new GridColumnCollection();
            Columns.CollectionChanged += (s, e) => AdoptColumns();
            SortColumnDescriptions = new ObservableCollection<SortColumnDescription>();
            SortColumnDescriptions.CollectionChanged += OnSortColumnDescriptionsChanged;
            SortComparers = new ObservableCollection<SortComparer>();
            SortComparers.CollectionChanged += (s, e) => View.Refresh();
            TableSummaryRows = new ObservableCollection<GridTableSummaryRow>();
            CellRenderers = new GridCellRendererCollection { { "Numeric", new GridCellNumericRenderer() } };
            GridColumnSizer = new GridColumnSizer();
            View = new GridRecordsView(this);
            SelectedItems = new ObservableCollection<object>();
        }

        public event EventHandler<GridTappedEventArgs> GridTapped;

        public event GridLongPressedEventHandler GridLongPressed;

        public event EventHandler<GridCurrentCellDoubleTappedEventArgs> CurrentCellDoubleTapped;

        public event EventHandler<GridSelectionChangingEventArgs> SelectionChanging;

        public event EventHandler<GridSelectionChangedEventArgs> SelectionChanged;

        public event EventHandler<DataGridSortColumnsChangedEventArgs> SortColumnsChanged;

        public event EventHandler<QueryRowHeightEventArgs> QueryRowHeight;

        public event EventHandler<QueryCellStyleEventArgs> QueryCellStyle;

        public event EventHandler<GridCurrentCellBeginEditEventArgs> CurrentCellBeginEdit;

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public event EventHandler<GridCurrentCellEndEditEventArgs> CurrentCellEndEdit;

        public GridColumnCollection Columns { get; }

        public ObservableCollection<SortColumnDescription> SortColumnDescriptions { get; }

        public ObservableCollection<SortComparer> SortComparers { get; }

        public ObservableCollection<GridTableSummaryRow> TableSummaryRows { get; }

        public GridCellRendererCollection CellRenderers { get; }

        public GridColumnSizer GridColumnSizer { get; }

        /// <summary>
        /// Nothing in this stub calls the selection controller; Tap changes the selection directly.
        /// Syncfusion sends taps through this controller, so a custom controller set here has no
        /// effect in the stub.
        /// </summary>
        public GridSelectionController SelectionController { get; set; }

        /// <summary>The rows in display order.</summary>
        public GridRecordsView View { get; }

        public object ItemsSource
        {
            get => (object)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => (object)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public ObservableCollection<object> SelectedItems
        {
            get => (ObservableCollection<object>)GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        public SelectionMode SelectionMode
        {
            get => (SelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        public NavigationMode NavigationMode
        {
            get => (NavigationMode)GetValue(NavigationModeProperty);
            set => SetValue(NavigationModeProperty, value);
        }

        public DataGridStyle GridStyle
        {
            get => (DataGridStyle)GetValue(GridStyleProperty);
            set => SetValue(GridStyleProperty, value);
        }

        public Color AlternatingRowColor
        {
            get => (Color)GetValue(AlternatingRowColorProperty);
            set => SetValue(AlternatingRowColorProperty, value);
        }

        public double RowHeight
        {
            get => (double)GetValue(RowHeightProperty);
            set => SetValue(RowHeightProperty, value);
        }

        public double HeaderRowHeight
        {
            get => (double)GetValue(HeaderRowHeightProperty);
            set => SetValue(HeaderRowHeightProperty, value);
        }

        public double DefaultColumnWidth
        {
            get => (double)GetValue(DefaultColumnWidthProperty);
            set => SetValue(DefaultColumnWidthProperty, value);
        }

        public int FrozenColumnsCount
        {
            get => (int)GetValue(FrozenColumnsCountProperty);
            set => SetValue(FrozenColumnsCountProperty, value);
        }

        public bool AllowSorting
        {
            get => (bool)GetValue(AllowSortingProperty);
            set => SetValue(AllowSortingProperty, value);
        }

        public bool AllowMultiSorting
        {
            get => (bool)GetValue(AllowMultiSortingProperty);
            set => SetValue(AllowMultiSortingProperty, value);
        }

        public bool AllowTriStateSorting
        {
            get => (bool)GetValue(AllowTriStateSortingProperty);
            set => SetValue(AllowTriStateSortingProperty, value);
        }

        public bool AllowEditing
        {
            get => (bool)GetValue(AllowEditingProperty);
            set => SetValue(AllowEditingProperty, value);
        }

        public bool AllowDraggingColumn
        {
            get => (bool)GetValue(AllowDraggingColumnProperty);
            set => SetValue(AllowDraggingColumnProperty, value);
        }

        public bool AllowResizingColumn
        {
            get => (bool)GetValue(AllowResizingColumnProperty);
            set => SetValue(AllowResizingColumnProperty, value);
        }

        public bool AutoGenerateColumns
        {
            get => (bool)GetValue(AutoGenerateColumnsProperty);
            set => SetValue(AutoGenerateColumnsProperty, value);
        }

        public AutoGenerateColumnsMode AutoGenerateColumnsMode
        {
            get => (AutoGenerateColumnsMode)GetValue(AutoGenerateColumnsModeProperty);
            set => SetValue(AutoGenerateColumnsModeProperty, value);
        }

        public EditTapAction EditTapAction
        {
            get => (EditTapAction)GetValue(EditTapActionProperty);
            set => SetValue(EditTapActionProperty, value);
        }

        public EditorSelectionBehavior EditorSelectionBehavior
        {
            get => (EditorSelectionBehavior)GetValue(EditorSelectionBehaviorProperty);
            set => SetValue(EditorSelectionBehaviorProperty, value);
        }

        public bool EnableDataVirtualization
        {
            get => (bool)GetValue(EnableDataVirtualizationProperty);
            set => SetValue(EnableDataVirtualizationProperty, value);
        }

        public VerticalOverScrollMode VerticalOverScrollMode
        {
            get => (VerticalOverScrollMode)GetValue(VerticalOverScrollModeProperty);
            set => SetValue(VerticalOverScrollModeProperty, value);
        }

        /// <summary>Reads and sorts the rows again.</summary>
        public void Refresh()
        {
            View.Refresh();
        }

        /// <summary>Height of a row: row 0 is the header row, the others are records.</summary>
        public double GetRowHeight(int rowIndex)
        {
            // QueryRowHeight is never raised, so its handlers cannot change a row's height here.
            // Syncfusion raises it for each row and uses the handler's Height when Handled is set.
            return rowIndex == 0 ? HeaderRowHeight : RowHeight;
        }

        /// <summary>The user's tap on a cell: the row's selection follows the selection mode, then GridTapped.</summary>
        public void Tap(int rowIndex, int columnIndex)
        {
            var rowData = RowData(rowIndex);
            // A tap on row 0, the header, finds no row data, so it only raises GridTapped.
            // Syncfusion sorts by the tapped column when AllowSorting is on, adding to
            // SortColumnDescriptions.
            if (rowData != null && SelectionMode != SelectionMode.None)
            {
                var selected = SelectedItems.Contains(rowData);
                var added = new List<object>();
                var removed = new List<object>();
                if (SelectionMode == SelectionMode.Single)
                {
                    if (!selected)
                    {
                        added.Add(rowData);
                        removed.AddRange(SelectedItems);
                    }
                }
                else if (selected)
                {
                    removed.Add(rowData);
                }
                else
                {
                    added.Add(rowData);
                    if (SelectionMode == SelectionMode.SingleDeselect)
                        removed.AddRange(SelectedItems);
                }
                if (added.Count + removed.Count > 0)
                {
                    var changing = new GridSelectionChangingEventArgs(added, removed);
                    SelectionChanging?.Invoke(this, changing);
                    if (!changing.Cancel)
                    {
                        foreach (var item in removed)
                            SelectedItems.Remove(item);
                        foreach (var item in added)
                            SelectedItems.Add(item);
                    }
                }
            }
            GridTapped?.Invoke(this, new GridTappedEventArgs(new RowColumnIndex(rowIndex, columnIndex), rowData));
        }

        /// <summary>The user's long press on a cell.</summary>
        public void LongPress(int rowIndex, int columnIndex)
        {
            GridLongPressed?.Invoke(this, new GridLongPressedEventArgs(new RowColumnIndex(rowIndex, columnIndex), RowData(rowIndex)));
        }

        /// <summary>The user's edit of a cell: begin edit, the new value, end edit; the row takes the value unless end edit is cancelled.</summary>
        public void EditCell(int rowIndex, int columnIndex, object newValue)
        {
            // The edit starts whatever AllowEditing says on the grid or on the column, and
            // EditTapAction is not consulted. Syncfusion begins no edit unless editing is allowed.
            var cell = new RowColumnIndex(rowIndex, columnIndex);
            var beginning = new GridCurrentCellBeginEditEventArgs(cell);
            CurrentCellBeginEdit?.Invoke(this, beginning);
            if (beginning.Cancel)
                return;

            var rowData = RowData(rowIndex);
            var column = Columns[columnIndex];
            if (column is GridNumericColumn && CellRenderers.TryGetValue("Numeric", out var renderer) && renderer is GridCellNumericRenderer numeric)
                numeric.OnInitializeEditView(new DataColumnBase(rowData, column), new SfNumericTextBoxExt());

            ValueChanged?.Invoke(this, new ValueChangedEventArgs(cell, rowData, newValue));
            var ending = new GridCurrentCellEndEditEventArgs(cell, newValue);
            CurrentCellEndEdit?.Invoke(this, ending);
            if (ending.Cancel)
                return;
            var property = rowData?.GetType().GetProperty(column.MappingName);
            if (property != null && property.CanWrite)
            {
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(rowData, newValue == null ? null : Convert.ChangeType(newValue, type));
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            AdoptColumns();
        }

        object RowData(int rowIndex)
        {
            var recordIndex = rowIndex - 1;
            return recordIndex >= 0 && recordIndex < View.Records.Count ? View.Records[recordIndex].Data : null;
        }

        void AdoptColumns()
        {
            foreach (var column in Columns)
                SetInheritedBindingContext(column, BindingContext);
        }

        /// <summary>
        /// Swapping the source only moves the change listener and re-reads the rows. No columns are
        /// generated here even when AutoGenerateColumns is true, unlike in Syncfusion.
        /// </summary>
        void OnItemsSourceChanged(object oldSource, object newSource)
        {
            if (oldSource is INotifyCollectionChanged oldObservable)
                oldObservable.CollectionChanged -= OnSourceCollectionChanged;
            if (newSource is INotifyCollectionChanged newObservable)
                newObservable.CollectionChanged += OnSourceCollectionChanged;
            View.Refresh();
        }

        void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            View.Refresh();
        }

        void OnSortColumnDescriptionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            View.Refresh();
            var added = e.NewItems?.Cast<SortColumnDescription>().ToList() ?? new List<SortColumnDescription>();
            var removed = e.OldItems?.Cast<SortColumnDescription>().ToList() ?? new List<SortColumnDescription>();
            SortColumnsChanged?.Invoke(this, new DataGridSortColumnsChangedEventArgs(added, removed));
        }

        void OnSelectedItemsReplaced(ObservableCollection<object> oldItems, ObservableCollection<object> newItems)
        {
            if (oldItems != null)
                oldItems.CollectionChanged -= OnSelectedItemsChanged;
            if (newItems != null)
                newItems.CollectionChanged += OnSelectedItemsChanged;
            OnSelectedItemsChanged(newItems, null);
        }

        void OnSelectedItemChanged(object item)
        {
            if (syncingSelection || SelectedItems == null)
                return;
            syncingSelection = true;
            if (SelectionMode != SelectionMode.Multiple)
                SelectedItems.Clear();
            if (item != null && !SelectedItems.Contains(item))
                SelectedItems.Add(item);
            syncingSelection = false;
            RaiseSelectionChanged();
        }

        void OnSelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (syncingSelection)
                return;
            syncingSelection = true;
            var items = SelectedItems ?? new ObservableCollection<object>();
            if (SelectedItem == null ? items.Count > 0 : !items.Contains(SelectedItem))
                SelectedItem = items.FirstOrDefault();
            syncingSelection = false;
            RaiseSelectionChanged();
        }

        void RaiseSelectionChanged()
        {
            var items = SelectedItems ?? new ObservableCollection<object>();
            var added = items.Where(i => !selectionSeen.Contains(i)).ToList();
            var removed = selectionSeen.Where(i => !items.Contains(i)).ToList();
            if (added.Count == 0 && removed.Count == 0)
                return;
            selectionSeen.Clear();
            selectionSeen.AddRange(items);
            SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs(added, removed));
        }
    }
}
