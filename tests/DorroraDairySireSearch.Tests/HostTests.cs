using System;
using System.Threading.Tasks;
using AppHost;
using Skyline.Forms;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    // Every test that starts an app through the host belongs to this collection: there is one host.
    [Collection("Host")]
    public class HostTests
    {
        class BullViewModel : BasePageViewModel
        {
            public string Name { get; set; }

            public override Task OnPageLoadedAsync(Type previousPage, object viewParameter)
            {
                Name = previousPage.Name + " > " + viewParameter;
                OnPropertyChanged(nameof(Name));
                return Task.CompletedTask;
            }
        }

        [Fact]
        public async Task AppNavigationShowsPushedPageAndGetsAlertAnswers()
        {
            var home = new ContentPage { Title = "Home" };
            var navigation = new NavigationPage(home);
            var label = new Label();
            label.SetBinding(Label.TextProperty, nameof(BullViewModel.Name));
            var bullPage = new ContentPage { Title = "Bull", BindingContext = new BullViewModel(), Content = label };
            int appeared = 0;
            bullPage.Appearing += (sender, e) => appeared++;
            var app = await Host.Start(() =>
            {
                AppNavigation.Initialize(navigation, null);
                return new Application { MainPage = navigation };
            });

            Host.Answers.Enqueue("Keep");
            bool deleted = true;
            string export = null;
            var work = Host.Run(async () =>
            {
                deleted = await AppNavigation.DisplayAlert("Delete", "Delete the list?", "Delete", "Keep");
                await AppNavigation.PushAsync(bullPage, "7HO1");
                export = await AppNavigation.DisplayActionSheet("Export", "Cancel", new System.Collections.Generic.List<string> { "Excel", "PDF" });
            });
            Assert.True(Host.Settle(200, 10000));
            Assert.True(work.IsCompletedSuccessfully);

            Assert.False(deleted);
            Assert.Equal("Excel", export);
            Assert.Equal(1, appeared);
            string shown = null;
            await Host.Run(() => shown = Host.Describe(app));
            Assert.Contains("* ContentPage \"Bull\"\n        Label: ContentPage > 7HO1", shown.Replace("\r", ""));
        }
    }
}
