// Stand-in for the vendor rotator (Syncfusion.SfRotator.XForms.SfRotator): a view that holds its
// items, shows the selected one through its item template, and raises SelectedIndexChanged when
// the selected index changes. No swiping or animation of its own.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfRotator.XForms
{
    public enum NavigationDirection
    {
        Horizontal,
        Vertical
    }

    public enum NavigationStripMode
    {
        Dots,
        Thumbnail
    }

    public enum NavigationStripPosition
    {
        Bottom,
        Top,
        Left,
        Right
    }

    public class SelectedIndexChangedEventArgs : EventArgs
    {
        public SelectedIndexChangedEventArgs(SfRotator rotator, int index)
        {
            Rotator = rotator;
            Index = index;
        }

        public SfRotator Rotator { get; }

        public int Index { get; }
    }

    public class SfRotator : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<object>), typeof(SfRotator), null,
                propertyChanged: (b, o, n) => ((SfRotator)b).ShowSelectedItem());

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfRotator), null,
                propertyChanged: (b, o, n) => ((SfRotator)b).ShowSelectedItem());

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfRotator), 0, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((SfRotator)b).OnSelectedIndexChanged((int)n));

        /// <summary>
        /// Only stored: nothing in this stub moves to the next item, whereas the vendor rotator
        /// advances through its items by itself when auto-play is on.
        /// </summary>
        public static readonly BindableProperty EnableAutoPlayProperty =
            BindableProperty.Create(nameof(EnableAutoPlay), typeof(bool), typeof(SfRotator), false);

        public static readonly BindableProperty EnableLoopingProperty =
            BindableProperty.Create(nameof(EnableLooping), typeof(bool), typeof(SfRotator), false);

        public static readonly BindableProperty EnableSwipingProperty =
            BindableProperty.Create(nameof(EnableSwiping), typeof(bool), typeof(SfRotator), true);

        public static readonly BindableProperty NavigationDirectionProperty =
            BindableProperty.Create(nameof(NavigationDirection), typeof(NavigationDirection), typeof(SfRotator), NavigationDirection.Horizontal);

        /// <summary>
        /// The strip mode, position and dot colours are only stored; this stub draws no navigation
        /// strip, whereas the vendor rotator shows dots or thumbnails for its items.
        /// </summary>
        public static readonly BindableProperty NavigationStripModeProperty =
            BindableProperty.Create(nameof(NavigationStripMode), typeof(NavigationStripMode), typeof(SfRotator), NavigationStripMode.Dots);

        public static readonly BindableProperty NavigationStripPositionProperty =
            BindableProperty.Create(nameof(NavigationStripPosition), typeof(NavigationStripPosition), typeof(SfRotator), NavigationStripPosition.Bottom);

        public static readonly BindableProperty DotsBorderColorProperty =
            BindableProperty.Create(nameof(DotsBorderColor), typeof(Color), typeof(SfRotator), Color.Default);

        public static readonly BindableProperty SelectedDotColorProperty =
            BindableProperty.Create(nameof(SelectedDotColor), typeof(Color), typeof(SfRotator), Color.Default);

        public static readonly BindableProperty UnselectedDotColorProperty =
            BindableProperty.Create(nameof(UnselectedDotColor), typeof(Color), typeof(SfRotator), Color.Default);

        public event EventHandler<SelectedIndexChangedEventArgs> SelectedIndexChanged;

        public IEnumerable<object> ItemsSource
        {
            get => (IEnumerable<object>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public bool EnableAutoPlay
        {
            get => (bool)GetValue(EnableAutoPlayProperty);
            set => SetValue(EnableAutoPlayProperty, value);
        }

        public bool EnableLooping
        {
            get => (bool)GetValue(EnableLoopingProperty);
            set => SetValue(EnableLoopingProperty, value);
        }

        public bool EnableSwiping
        {
            get => (bool)GetValue(EnableSwipingProperty);
            set => SetValue(EnableSwipingProperty, value);
        }

        public NavigationDirection NavigationDirection
        {
            get => (NavigationDirection)GetValue(NavigationDirectionProperty);
            set => SetValue(NavigationDirectionProperty, value);
        }

        public NavigationStripMode NavigationStripMode
        {
            get => (NavigationStripMode)GetValue(NavigationStripModeProperty);
            set => SetValue(NavigationStripModeProperty, value);
        }

        public NavigationStripPosition NavigationStripPosition
        {
            get => (NavigationStripPosition)GetValue(NavigationStripPositionProperty);
            set => SetValue(NavigationStripPositionProperty, value);
        }

        public Color DotsBorderColor
        {
            get => (Color)GetValue(DotsBorderColorProperty);
            set => SetValue(DotsBorderColorProperty, value);
        }

        public Color SelectedDotColor
        {
            get => (Color)GetValue(SelectedDotColorProperty);
            set => SetValue(SelectedDotColorProperty, value);
        }

        public Color UnselectedDotColor
        {
            get => (Color)GetValue(UnselectedDotColorProperty);
            set => SetValue(UnselectedDotColorProperty, value);
        }

        void OnSelectedIndexChanged(int index)
        {
            ShowSelectedItem();
            SelectedIndexChanged?.Invoke(this, new SelectedIndexChangedEventArgs(this, index));
        }

        void ShowSelectedItem()
        {
            var item = ItemsSource?.ElementAtOrDefault(SelectedIndex);
            if (item == null || ItemTemplate == null)
            {
                Content = null;
                return;
            }
            var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
            var view = template.CreateContent() as View;
            if (view != null)
                view.BindingContext = item;
            Content = view;
        }
    }
}
