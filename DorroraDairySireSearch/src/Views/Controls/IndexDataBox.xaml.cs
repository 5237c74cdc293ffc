/*
 * A Xamarin.Forms content view that shows a header string and a data string in two labels built
 * from its XAML. Each string is a bindable property, and its change callback copies the new value
 * into the matching label, with null becoming an empty string.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class IndexDataBox : ContentView
    {
        /// <summary>
        /// The default is an empty string and binding is two-way. The callback fires only when the
        /// value changes, so until Header is assigned the label keeps whatever its XAML sets.
        /// </summary>
        public static readonly BindableProperty HeaderProperty =
           BindableProperty.Create("Header", typeof(string), typeof(IndexDataBox), "",
                                   BindingMode.TwoWay, null, HeaderTextPropertyChanged);
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        static void HeaderTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            IndexDataBox dataBox = (IndexDataBox)bindable;
            // Null and empty both map to "", so the label never receives null.
            dataBox.headerLabel.Text = !String.IsNullOrEmpty((string)newValue) ? (string)newValue : "";
        }

        public static readonly BindableProperty DataProperty =
          BindableProperty.Create("Data", typeof(string), typeof(IndexDataBox), "",
                                  BindingMode.TwoWay, null, DataTextPropertyChanged);
        public string Data
        {
            get { return (string)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        static void DataTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            IndexDataBox dataBox = (IndexDataBox)bindable;
            dataBox.dataLabel.Text = !String.IsNullOrEmpty((string)newValue) ? (string)newValue : "";
        }

        public IndexDataBox()
        {
            // Creates headerLabel and dataLabel from the XAML. Both change callbacks dereference
            // them, so they depend on this having run.
            InitializeComponent();
        }
    }
}
