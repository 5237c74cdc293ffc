using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Dorrora.DairySireSearch.Views.Controls;
using Skyline.Forms;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    [CollectionDefinition("Forms platform", DisableParallelization = true)]
    public class FormsPlatformCollection
    {
    }

    [Collection("Forms platform")]
    public class ControlsTests
    {
        [Theory]
        [InlineData(Device.Android, 45d)]
        [InlineData(Device.iOS, 60d)]
        [InlineData(Device.UWP, 50d)]
        public void OnPlatformWithWindowsGivesTheRunningPlatformsValue(string platform, double expected)
        {
            var resource = new OnPlatformWithWindows<double> { Android = 45, iOS = 60, Windows = 50 };
            ControlsTestPlatformServices.RunOn(platform, () =>
            {
                // Set as an untyped resource value, the way pages receive it.
                var box = new BoxView();
                box.SetValue(VisualElement.HeightRequestProperty, resource);
                Assert.Equal(expected, box.HeightRequest);
            });
        }

        [Fact]
        public void FastObservableCollectionRaisesOneResetForARange()
        {
            var collection = new FastObservableCollection<int>(new[] { 1 });
            var actions = new List<NotifyCollectionChangedAction>();
            collection.CollectionChanged += (sender, e) => actions.Add(e.Action);

            collection.AddItems(new[] { 2, 3, 4 });
            Assert.Equal(new[] { 1, 2, 3, 4 }, collection);

            collection.AddItems(new[] { 5 }, true);
            Assert.Equal(new[] { 5 }, collection);
            Assert.Equal(new[] { NotifyCollectionChangedAction.Reset, NotifyCollectionChangedAction.Reset }, actions);
        }

        [Fact]
        public void ContentButtonRunsItsCommandAfterTheSetNumberOfTaps()
        {
            object received = null;
            var button = new ContentButton
            {
                NumberOfTaps = 2,
                Command = new Command(parameter => received = parameter),
                CommandParameter = "LandingPage_SearchBullNow"
            };

            var tap = Assert.Single(button.GestureRecognizers.OfType<TapGestureRecognizer>());
            Assert.Equal(2, tap.NumberOfTapsRequired);
            tap.SendTapped(button);
            Assert.Equal("LandingPage_SearchBullNow", received);
        }

        [Fact]
        public void ContentButtonIsEnabledFollowsItsCommand()
        {
            var canExecute = false;
            var command = new Command(() => { }, () => canExecute);
            var button = new ContentButton { IsEnabled = false };

            button.Command = command;
            Assert.False(button.IsEnabled);
            canExecute = true;
            command.ChangeCanExecute();
            Assert.True(button.IsEnabled);
        }
    }
}
