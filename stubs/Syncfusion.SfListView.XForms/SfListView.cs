// Stand-in for the vendor list view (Syncfusion.ListView.XForms.SfListView): a view that holds its
// items (in DataSource.DisplayItems, in source order), its templates and its selection, shows one
// view per item made from its item template (a stack of them as its content), and raises
// SelectionChanged when the selection changes and Loaded when it is first laid out. No scrolling,
// sizing or drawing of its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum AutoFitMode
    {
        None,
        Height,
        DynamicHeight
    }

    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    public class ItemSelectionChangedEventArgs : EventArgs
    {
        public ItemSelectionChangedEventArgs(IList<object> addedItems, IList<object> removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList<object> AddedItems { get; }

        public IList<object> RemovedItems { get; }
    }

    public class ListViewLoadedEventArgs : EventArgs
    {
    }

    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).ShowItems());

        public static readonly BindableProperty SelectedItemTemplateProperty =
            BindableProperty.Create(nameof(SelectedItemTemplate), typeof(DataTemplate), typeof(SfListView), null);

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((SfListView)b).OnSelectedItemChanged(n));

        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfListView), SelectionMode.Single);

        public static readonly BindableProperty AutoFitModeProperty =
            BindableProperty.Create(nameof(AutoFitMode), typeof(AutoFitMode), typeof(SfListView), AutoFitMode.None);

        public static readonly BindableProperty ItemSizeProperty =
            BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(SfListView), 40d);

        public static readonly BindableProperty ItemSpacingProperty =
            BindableProperty.Create(nameof(ItemSpacing), typeof(Thickness), typeof(SfListView), default(Thickness));

        public static readonly BindableProperty IsScrollBarVisibleProperty =
            BindableProperty.Create(nameof(IsScrollBarVisible), typeof(bool), typeof(SfListView), true);

        readonly List<object> selectionSeen = new List<object>();
        bool loaded;
        bool syncingSelection;

        public SfListView()
        {
            DataSource = new DataSource.DataSource();
            SelectedItems = new ObservableCollection<object>();
            SelectedItems.CollectionChanged += (s, e) => OnSelectedItemsChanged();
        }

        public event EventHandler<ItemSelectionChangedEventArgs> SelectionChanged;

        public event EventHandler<ListViewLoadedEventArgs> Loaded;

        public DataSource.DataSource DataSource { get; }

        public ObservableCollection<object> SelectedItems { get; }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public DataTemplate SelectedItemTemplate
        {
            get => (DataTemplate)GetValue(SelectedItemTemplateProperty);
            set => SetValue(SelectedItemTemplateProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public SelectionMode SelectionMode
        {
            get => (SelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        public AutoFitMode AutoFitMode
        {
            get => (AutoFitMode)GetValue(AutoFitModeProperty);
            set => SetValue(AutoFitModeProperty, value);
        }

        public double ItemSize
        {
            get => (double)GetValue(ItemSizeProperty);
            set => SetValue(ItemSizeProperty, value);
        }

        public Thickness ItemSpacing
        {
            get => (Thickness)GetValue(ItemSpacingProperty);
            set => SetValue(ItemSpacingProperty, value);
        }

        public bool IsScrollBarVisible
        {
            get => (bool)GetValue(IsScrollBarVisibleProperty);
            set => SetValue(IsScrollBarVisibleProperty, value);
        }

        /// <summary>Reads the items from the source again.</summary>
        public void RefreshListViewItem(int startIndex, int endIndex, bool canReload)
        {
            // The three arguments are ignored in this stub: every item is reloaded from
            // ItemsSource and all views are rebuilt. SfListView instead refreshes the items in the
            // given index range, or all visible items when the indices are -1.
            DataSource.Refresh(ItemsSource);
            ShowItems();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (loaded)
                return;
            loaded = true;
            Loaded?.Invoke(this, new ListViewLoadedEventArgs());
        }

        void OnItemsSourceChanged(IEnumerable oldSource, IEnumerable newSource)
        {
            if (oldSource is INotifyCollectionChanged oldObservable)
                oldObservable.CollectionChanged -= OnSourceCollectionChanged;
            if (newSource is INotifyCollectionChanged newObservable)
                newObservable.CollectionChanged += OnSourceCollectionChanged;
            DataSource.Refresh(newSource);
            ShowItems();
        }

        void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DataSource.Refresh(ItemsSource);
            ShowItems();
        }

        void ShowItems()
        {
            // Every item gets its own view, built all at once. SfListView instead creates views
            // only for the items in view and reuses them while scrolling.
            var items = new StackLayout { Spacing = 0 };
            foreach (var item in DataSource.DisplayItems)
            {
                // SelectedItemTemplate is never applied here: each item, selected or not, takes
                // ItemTemplate. SfListView shows selected items with SelectedItemTemplate when one
                // is set.
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                var content = template?.CreateContent();
                var view = content as View ?? (content as ViewCell)?.View;
                if (view == null)
                    continue;
                view.BindingContext = item;
                items.Children.Add(view);
            }
            Content = items;
        }

        void OnSelectedItemChanged(object item)
        {
            if (syncingSelection)
                return;
            syncingSelection = true;
            if (SelectionMode != SelectionMode.Multiple)
                SelectedItems.Clear();
            if (item != null && !SelectedItems.Contains(item))
                SelectedItems.Add(item);
            syncingSelection = false;
            RaiseSelectionChanged();
        }

        void OnSelectedItemsChanged()
        {
            if (syncingSelection)
                return;
            syncingSelection = true;
            if (SelectedItem != null && !SelectedItems.Contains(SelectedItem))
                SelectedItem = SelectedItems.FirstOrDefault();
            else if (SelectedItem == null && SelectedItems.Count > 0)
                SelectedItem = SelectedItems[0];
            syncingSelection = false;
            RaiseSelectionChanged();
        }

        void RaiseSelectionChanged()
        {
            var added = SelectedItems.Where(i => !selectionSeen.Contains(i)).ToList();
            var removed = selectionSeen.Where(i => !SelectedItems.Contains(i)).ToList();
            if (added.Count == 0 && removed.Count == 0)
                return;
            selectionSeen.Clear();
            selectionSeen.AddRange(SelectedItems);
            SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(added, removed));
        }
    }
}
