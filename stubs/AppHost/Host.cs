// Stands in for the phone platform that loads the app: sets up Xamarin.Forms with no renderer,
// hands in the platform services, loads the app and drives its lifecycle, shows its pages (they
// are platform-enabled, laid out on a phone-sized screen, and told when they appear and disappear),
// and answers its alerts and action sheets, printing each one.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Dorrora.DairySireSearch;
using MobileBackend;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AppHost
{
    public static class Host
    {
        public const double ScreenWidth = 411, ScreenHeight = 731;

        static readonly object Subscriber = new object();
        static List<Page> _shown = new List<Page>();

        public static Dispatcher Dispatcher { get; private set; }

        public static Application App { get; private set; }

        /// <summary>Answers for the next alerts and action sheets, by button text, in order.</summary>
        public static ConcurrentQueue<string> Answers { get; } = new ConcurrentQueue<string>();

        /// <summary>Every alert and action sheet shown, as printed.</summary>
        public static List<string> Alerts { get; } = new List<string>();

        /// <summary>Exceptions that escaped work on the main thread.</summary>
        public static List<Exception> Errors { get; } = new List<Exception>();

        public static void Print(string line)
        {
            lock (Subscriber)
                Console.WriteLine(line);
        }

        /// <summary>Sets up Forms and the app's services, once.</summary>
        public static void Init()
        {
            lock (Subscriber)
            {
                if (Dispatcher != null)
                    return;
                Dispatcher = new Dispatcher();
            }
            Dispatcher.Error += e =>
            {
                lock (Errors)
                    Errors.Add(e);
                Print("UNHANDLED: " + e);
            };
            Dispatcher.AfterWork += ShowPages;
            Device.PlatformServices = new PlatformServices(Dispatcher);
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            AppServices.Register();
            MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, OnAlert);
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName, OnActionSheet);
        }

        /// <summary>As the phone does: creates the app on the main thread, shows it, and sends it Start.</summary>
        public static Task<Application> Start(Func<Application> create)
        {
            Init();
            return Dispatcher.Run(() =>
            {
                // Done by the phone before it loads the app: the app reads ApplicationContext.Authenticator.
                ApplicationContext.SetAuthenticator(new Authenticate());
                var app = create();
                App = app;
                _shown = new List<Page>();
                app.DescendantAdded += (sender, e) =>
                {
                    if (e.Element is Page added)
                        added.IsPlatformEnabled = true;
                };
                app.ModalPushing += (sender, e) => Enable(e.Modal);
                app.PropertyChanged += (sender, e) => { if (e.PropertyName == "MainPage") Enable(app.MainPage); };
                Enable(app.MainPage);
                app.SendStart();
                return Task.FromResult(app);
            });
        }

        /// <summary>Starts the app itself (Dorrora.DairySireSearch.App).</summary>
        public static Task<Application> StartApp() => Start(() => new App());

        /// <summary>Starts the backend stand-in (MobileBackend.BackendServer); its address.</summary>
        public static string StartBackend()
        {
            var backend = new BackendServer();
            backend.Start();
            return backend.Url;
        }

        /// <summary>Runs work on the main thread, as the user's taps and the platform's calls do.</summary>
        public static Task Run(Func<Task> work) => Dispatcher.Run(work);

        public static Task Run(Action work) => Dispatcher.Run(work);

        /// <summary>Waits until the app has been quiet for the given time (milliseconds); false on timeout.</summary>
        public static bool Settle(int quietMs = 1000, int timeoutMs = 60000) =>
            Dispatcher.WaitUntilIdle(TimeSpan.FromMilliseconds(quietMs), TimeSpan.FromMilliseconds(timeoutMs));

        static void Enable(Element element)
        {
            if (element == null)
                return;
            if (element is Page page)
                page.IsPlatformEnabled = true;
            foreach (var child in ((IElementController)element).LogicalChildren)
                Enable(child);
        }

        static void OnAlert(Page page, AlertArguments args)
        {
            string shown = $"ALERT: {args.Title} | {args.Message} | [{string.Join("] [", new[] { args.Accept, args.Cancel }.Where(b => b != null))}]";
            string answer = Answer(shown, args.Accept ?? args.Cancel);
            args.SetResult(args.Accept != null && answer == args.Accept);
        }

        static void OnActionSheet(Page page, ActionSheetArguments args)
        {
            var buttons = (args.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { args.Destruction, args.Cancel }).Where(b => b != null).ToList();
            string shown = $"ACTION SHEET: {args.Title} | [{string.Join("] [", buttons)}]";
            args.SetResult(Answer(shown, buttons.FirstOrDefault()));
        }

        // The first queued answer, else the first button.
        static string Answer(string shown, string firstButton)
        {
            string answer = Answers.TryDequeue(out string queued) ? queued : firstButton;
            lock (Alerts)
                Alerts.Add(shown);
            Print(shown + " -> " + answer);
            return answer;
        }

        /// <summary>The pages on screen, outermost first: the top modal page, else the main page, down through the current pages.</summary>
        public static List<Page> VisiblePages(Application app)
        {
            var pages = new List<Page>();
            Page page = app.NavigationProxy.ModalStack.LastOrDefault() ?? app.MainPage;
            while (page != null)
            {
                pages.Add(page);
                page = page is FlyoutPage flyout ? flyout.Detail : (page as IPageContainer<Page>)?.CurrentPage;
            }
            return pages;
        }

        // After each piece of main-thread work, as a renderer would: the pages that left the screen
        // disappear, the new ones are laid out and appear.
        static void ShowPages()
        {
            for (int round = 0; App != null && round < 10; round++)
            {
                var visible = VisiblePages(App);
                if (visible.SequenceEqual(_shown))
                    return;
                var gone = _shown.Where(p => !visible.Contains(p)).Reverse().ToList();
                var come = visible.Where(p => !_shown.Contains(p)).ToList();
                _shown = visible;
                foreach (var page in gone)
                    page.SendDisappearing();
                if (come.Any(p => p.Width <= 0))
                    LayOut(visible);
                foreach (var page in come)
                    page.SendAppearing();
            }
        }

        // A phone-sized screen; a flyout page's menu takes most of its width, its detail all of it.
        static void LayOut(List<Page> visible)
        {
            if (visible[0].Width <= 0)
                visible[0].Layout(new Rectangle(0, 0, ScreenWidth, ScreenHeight));
            else
                visible[0].ForceLayout();
            foreach (IFlyoutPageController flyout in visible.OfType<FlyoutPage>())
            {
                flyout.FlyoutBounds = new Rectangle(0, 0, ScreenWidth * 0.8, ScreenHeight);
                flyout.DetailBounds = new Rectangle(0, 0, ScreenWidth, ScreenHeight);
            }
        }

        /// <summary>The page stack (main page, navigation stacks, modal pages) with each page's title and visible texts.</summary>
        public static string Describe(Application app)
        {
            var text = new StringBuilder();
            var visible = VisiblePages(app);
            DescribePage(text, app.MainPage, "", visible);
            foreach (var modal in app.NavigationProxy.ModalStack)
                DescribePage(text, modal, "modal ", visible);
            return text.ToString();
        }

        static void DescribePage(StringBuilder text, Page page, string indent, List<Page> visible)
        {
            if (page == null)
                return;
            text.AppendLine($"{indent}{(visible.Contains(page) ? "* " : "- ")}{page.GetType().Name} \"{page.Title}\"");
            string inner = indent.Replace("modal ", "") + "    ";
            if (page is FlyoutPage flyout)
            {
                DescribePage(text, flyout.Flyout, inner, visible);
                DescribePage(text, flyout.Detail, inner, visible);
            }
            else if (page is NavigationPage navigation)
            {
                foreach (var pushed in navigation.Navigation.NavigationStack)
                    DescribePage(text, pushed, inner, visible);
            }
            else if (page is IPageContainer<Page> || page is MultiPage<Page>)
            {
                foreach (var child in ((IElementController)page).LogicalChildren.OfType<Page>())
                    DescribePage(text, child, inner, visible);
            }
            else
            {
                foreach (var child in ((IElementController)page).LogicalChildren)
                    DescribeView(text, child, inner);
            }
        }

        // The texts a user would see: each visible element with a Text (labels, buttons, entries, and
        // the controls that have one), an entry's placeholder, a picker's title and choice, list rows.
        static void DescribeView(StringBuilder text, Element element, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            string shown = null;
            if (element is Picker picker)
                shown = $"{picker.Title}: {(picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "")}";
            else if (element.GetType().GetProperties().FirstOrDefault(p => p.Name == "Text" && p.PropertyType == typeof(string))?.GetValue(element) is string value && value.Length > 0)
                shown = value;
            else if (element is Label label && label.FormattedText != null)
                shown = label.FormattedText.ToString();
            else if (element is InputView input && !string.IsNullOrEmpty(input.Placeholder))
                shown = "(" + input.Placeholder + ")";
            else if (element is TextCell cell)
                shown = cell.Text + (string.IsNullOrEmpty(cell.Detail) ? "" : " / " + cell.Detail);
            if (shown != null)
                text.AppendLine($"{indent}{element.GetType().Name}: {shown.Replace("\n", " ")}");
            IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
            if (element is ListView list)
                children = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            else if (element is ItemsView items && items.ItemsSource != null && items.ItemTemplate != null)
                children = items.ItemsSource.Cast<object>().Select(item => ItemView(items, item));
            foreach (var child in children.ToList())
                DescribeView(text, child, indent);
        }

        // A collection's row as its template makes it for the item.
        static Element ItemView(ItemsView items, object item)
        {
            var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
            var view = (Element)template.CreateContent();
            view.BindingContext = item;
            return view;
        }
    }
}
