/*
 * Exercises the app's custom Xamarin.Forms pieces on the test host: a per-platform resource value,
 * a collection that reports ranges as resets, and a button whose taps and enabled state come from
 * its command.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using AppHost;
using Dorrora.DairySireSearch.Views.Controls;
using Skyline.Forms;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    [Collection("Host")]
    public class ControlsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the host is initialised before every test
        /// here.
        /// </summary>
        public ControlsTests()
        {
            Host.Init();
        }

        [Fact]
        public void OnPlatformWithWindowsGivesTheRunningPlatformsValue()
        {
            var resource = new OnPlatformWithWindows<double> { Android = 45, iOS = 60, Windows = 50 };
            // Set as an untyped resource value, the way pages receive it; the host is an Android phone.
            var box = new BoxView();
            box.SetValue(VisualElement.HeightRequestProperty, resource);
            // Each platform's value differs, so a wrong platform pick would fail this check. The
            // host runs as Android, which gives 45.
            Assert.Equal(45d, box.HeightRequest);
        }

        [Fact]
        public void FastObservableCollectionRaisesOneResetForARange()
        {
            var collection = new FastObservableCollection<int>(new[] { 1 });
            var actions = new List<NotifyCollectionChangedAction>();
            collection.CollectionChanged += (sender, e) => actions.Add(e.Action);

            // A single AddItems call with three items raises one Reset, not three Adds.
            collection.AddItems(new[] { 2, 3, 4 });
            Assert.Equal(new[] { 1, 2, 3, 4 }, collection);

            // Passing true clears the old items first, so only 5 remains, and this call also
            // raises just one Reset.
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

            // NumberOfTaps is carried onto the button's one TapGestureRecognizer. SendTapped fires
            // it as a finished gesture, and CommandParameter reaches the command unchanged.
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

            // Once a command is assigned, IsEnabled follows CanExecute. ChangeCanExecute turns the
            // button on despite the earlier explicit false.
            button.Command = command;
            Assert.False(button.IsEnabled);
            canExecute = true;
            command.ChangeCanExecute();
            Assert.True(button.IsEnabled);
        }
    }
}
