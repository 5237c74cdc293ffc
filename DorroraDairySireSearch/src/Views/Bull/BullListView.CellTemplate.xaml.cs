/*
 * Builds the row template for the bull list in code. Each row is a ViewCell wrapping a grid. The
 * top row shows the short name beside a heart icon that appears only for VIP bulls. Below it, a
 * stack spanning both columns holds the NAAB code and the breed, country and registration line.
 * Styles, fonts, colours, the converter and the icon all come from Application.Current.Resources,
 * so those keys are expected to be defined before rows are created.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.Data.Extensions;
using Syncfusion.DataSource;
using Syncfusion.DataSource.Extensions;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.GridCommon.ScrollAxis;
using FFImageLoading.Forms;

namespace Dorrora.DairySireSearch.Views.Bull
{
    using Style = Xamarin.Forms.Style;

    public partial class BullListView : ContentPage
    {
        public DataTemplate LoadDataTemplate()
        {
            // The factory lambda runs for each cell the list creates, so every row gets its own
            // view tree, and its bindings resolve against that row's item.
            return new DataTemplate(() =>
            {
                ViewCell dataTemplate = new ViewCell();

                // Column 0 is fixed at 180 units, so the heart in the Auto-width column 1 sits
                // just right of the name area.
                Grid grid = new Grid()
                {
                    ColumnSpacing = 0,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition{ Width = new GridLength(180)},
                        new ColumnDefinition{ Width = GridLength.Auto},
                    },
                    RowDefinitions =
                    {
                        new RowDefinition{ Height =GridLength.Auto},
                        new RowDefinition{ Height =GridLength.Auto},
                        new RowDefinition{ Height =GridLength.Auto},
                    }

                };

                Label dataTemplateView1 = new Label()
                {
                    Margin = new Thickness(10, 5, 5, 0),
                    FontFamily = (string)Application.Current.Resources["Light"],
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Style = (Style)Application.Current.Resources["H5_Label"]
                };
                dataTemplateView1.SetBinding(Label.TextProperty, new Binding("ShortName"));
                // This colour is set as a local value, so it takes precedence over any TextColor
                // setter in the H5_Label style.
                dataTemplateView1.TextColor = (Color)Application.Current.Resources["Action"];
                dataTemplateView1.VerticalTextAlignment = TextAlignment.Center;

                grid.Children.Add(dataTemplateView1, 0, 0);

                StackLayout stack = new StackLayout()
                {
                    Margin = new Thickness(10, 0, 0, 10),
                    MinimumWidthRequest = 220,
                    Spacing = 2,
                    VerticalOptions = LayoutOptions.Center
                };
                // Spanning both columns lets the stack grow past column 0's fixed 180 width, which
                // matters because its minimum width request is 220.
                Grid.SetColumnSpan(stack, 2);

                Label dataTemplateView2 = new Label()
                {

                    Style = (Style)Application.Current.Resources["BodyOne_Label"]
                };
                dataTemplateView2.SetBinding(Label.TextProperty, new Binding("NAABCode"));
                dataTemplateView2.VerticalTextAlignment = TextAlignment.Center;

                stack.Children.Add(dataTemplateView2);

                Label dataTemplateView3 = new Label()
                {

                    Style = (Style)Application.Current.Resources["BodyTwo_Label"]
                };
                dataTemplateView3.SetBinding(Label.TextProperty, new Binding("BreedCountryRegistration"));
                dataTemplateView3.VerticalTextAlignment = TextAlignment.Center;

                stack.Children.Add(dataTemplateView3);

                grid.Children.Add(stack, 0, 1);

                CachedImage HeartImage = new CachedImage()
                {
                    Margin = new Thickness(8, 2),
                    HeightRequest = 25,
                    HorizontalOptions = LayoutOptions.Start
                };
                // IsVIP goes through the converter from resources; because of the as-cast, a
                // missing converter leaves the binding to use the raw value.
                HeartImage.SetBinding(CachedImage.IsVisibleProperty, new Binding("IsVIP", converter: (Application.Current.Resources["NullableBoolToVisibilityConverter"] as IValueConverter)));
                // The string converts implicitly to an ImageSource, read as a URI when absolute
                // and otherwise as a file.
                HeartImage.Source = (Application.Current.Resources["VIPIconString"] as string);
                HeartImage.VerticalOptions = LayoutOptions.Center;
                HeartImage.WidthRequest = 25;
                // Column 1, row 0 puts the heart on the same line as the short name.
                grid.Children.Add(HeartImage, 1, 0);

                dataTemplate.View = grid;
                return dataTemplate;
            });
        }
    }
}
