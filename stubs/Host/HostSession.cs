// Stand-in for the renderer: prints the current page as numbered text and acts out typed
// commands (tap N, type N text, pick N i, back, menu, show, quit, or an answer to an alert).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Autofac;
using TaltaVex.Device;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.VersionTracking;
using RangeSlider = TaltaVex.Device.Controls.RangeSlider;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TaltaVex.Host
{
    public class HostSession
    {
        private static bool _formsReady;
        private readonly List<object> _numbered = new List<object>();
        private readonly StringBuilder _out = new StringBuilder();
        private AlertArguments _alert;
        private ActionSheetArguments _actionSheet;
        private List<Page> _shown = new List<Page>();

        public HostSession(HostSettings settings)
        {
            Settings = settings;
        }

        public HostSettings Settings { get; }

        public MainLoop Loop { get; } = new MainLoop();

        public App App { get; private set; }

        public bool Quit { get; private set; }

        /// <summary>
        /// Does what the platform project does: sets up Xamarin.Forms, registers the platform's
        /// services, lets the app build its container, then creates and starts the app.
        /// </summary>
        public string Start()
        {
            Directory.CreateDirectory(Settings.DataDirectory);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Settings.DataDirectory);
            Loop.UnhandledException += ex => _out.AppendLine("error: " + ex.GetBaseException().Message);
            Loop.Run(() =>
            {
                if (!string.IsNullOrEmpty(Settings.Language))
                    // The device's language, as the culture of every thread: a phone's UI thread has
                    // none of its own.
                    CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(Settings.Language);
                Xamarin.Forms.Device.PlatformServices = new PlatformServices(Loop);
                Xamarin.Forms.Device.Info = new HostDeviceInfo();
                if (!_formsReady)
                {
                    DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
                    DependencyService.RegisterSingleton<IKeyServices>(new KeyServices(Settings));
                    DependencyService.Register<TaltaVex.Device.Services.IVideoPlayer, HostVideoPlayer>();
                    _formsReady = true;
                }
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => _alert = args);
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) => _actionSheet = args);

                var network = new HostHttpHandler();
                // Work is out while a request is, or a handler that does not wait for the user.
                Loop.Working = () => network.Pending || (Loop.HasOperations && _alert == null && _actionSheet == null);
                AppContainer.Build(builder =>
                {
                    builder.RegisterInstance(Settings);
                    builder.RegisterInstance(this);
                    builder.RegisterInstance(network).As<System.Net.Http.HttpMessageHandler>();
                    builder.RegisterType<HostDevice>().As<IDevice>().SingleInstance();
                    builder.RegisterType<HostScanner>().As<IQRCodeScanner>().SingleInstance();
                    builder.RegisterType<HostMaps>().As<IMapsNavigation>().SingleInstance();
                    builder.RegisterType<HostPdfOpener>().As<IPdfOpener>().SingleInstance();
                    builder.RegisterType<HostPermissions>().As<TaltaVex.Device.Services.IPermissionService>().SingleInstance();
                    builder.RegisterType<HostServiceSettings>().As<ITaltaVexServiceSettings>().As<IComposeEmailService>().SingleInstance();
                    builder.RegisterType<HostVersionTracking>().As<IVersionTracking>().SingleInstance();
                });
                App = new App();
                // A new main page is drawn at once, so that an alert it shows is seen.
                App.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(Application.MainPage))
                        Enable(App.MainPage);
                };
                App.Init();
            });
            // The app's start checks ask the server first; the start ends when a page is shown.
            var waited = System.Diagnostics.Stopwatch.StartNew();
            while (Application.Current.MainPage == null && waited.ElapsedMilliseconds < 20000)
                Loop.Run(null, 100);
            // A link that the device opened in the app reaches it once it has started.
            if (!string.IsNullOrEmpty(Settings.OpenLink))
                Loop.Run(() => App.SendOnAppLinkRequestReceived(new Uri(Settings.OpenLink)));
            var started = Flush();
            // The first page is shown, with its elements numbered, or an alert that it shows.
            Loop.Run(Render);
            return started + Flush();
        }

        public void Stop()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            AppContainer.Container?.Dispose();
            // The app ends as its process would: the next start initializes the mappings again,
            // and what its pages listened for goes with it.
            AutoMapper.Mapper.Reset();
            typeof(MessagingCenter).GetMethod("ClearSubscribers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>Runs one typed line and returns what the screen shows after it.</summary>
        public string Command(string line)
        {
            line = (line ?? string.Empty).Trim();
            if (line.Length == 0)
                return string.Empty;
            var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var verb = parts[0].ToLowerInvariant();
            if (verb == "quit")
            {
                Quit = true;
                return string.Empty;
            }

            Loop.Run(() =>
            {
                if ((_alert != null || _actionSheet != null) && verb != "show")
                {
                    Answer(line);
                    return;
                }
                switch (verb)
                {
                    case "show":
                        break;
                    case "menu":
                        if (Application.Current.MainPage is MasterDetailPage root)
                            root.IsPresented = true;
                        break;
                    case "back":
                        Back();
                        break;
                    case "shake":
                        // The platform's motion event.
                        MessagingCenter.Send<object>(this, TaltaVex.Device.Common.Resources.MessageResources.ShakeDetected);
                        break;
                    case "tap":
                        Tap(Element(parts, 1));
                        break;
                    case "type":
                        Type(Element(parts, 1), parts.Length > 2 ? parts[2] : string.Empty);
                        break;
                    case "pick":
                        var picker = (Picker)Element(parts, 1);
                        picker.SelectedIndex = int.Parse(parts.Length > 2 ? parts[2] : "0");
                        break;
                    default:
                        _out.AppendLine("unknown command: " + line);
                        break;
                }
            });
            Loop.Run(Render);
            return Flush();
        }

        /// <summary>The page shown, drawn as text without changing what is numbered.</summary>
        public string Screen()
        {
            var numbered = _numbered.ToList();
            var printed = Flush();
            Render();
            var screen = Flush();
            _out.Append(printed);
            _numbered.Clear();
            _numbered.AddRange(numbered);
            return screen;
        }

        private string Flush()
        {
            var text = _out.ToString();
            _out.Clear();
            return text;
        }

        private object Element(string[] parts, int index)
        {
            var number = int.Parse(parts[index]);
            if (number < 1 || number > _numbered.Count)
                throw new ArgumentOutOfRangeException(nameof(number), "no element " + number + " on this page");
            return _numbered[number - 1];
        }

        private void Answer(string line)
        {
            if (_alert != null)
            {
                var alert = _alert;
                _alert = null;
                var accept = alert.Accept != null && (string.Equals(line, alert.Accept, StringComparison.OrdinalIgnoreCase) || line == "1" || line.Equals("ok", StringComparison.OrdinalIgnoreCase) || line.Equals("yes", StringComparison.OrdinalIgnoreCase));
                alert.SetResult(accept || alert.Cancel == null);
                return;
            }
            var sheet = _actionSheet;
            _actionSheet = null;
            var buttons = sheet.Buttons?.ToList() ?? new List<string>();
            var choice = int.TryParse(line, out var n) && n >= 1 && n <= buttons.Count ? buttons[n - 1] : buttons.FirstOrDefault(b => string.Equals(b, line, StringComparison.OrdinalIgnoreCase));
            sheet.SetResult(choice ?? sheet.Cancel);
        }

        private void Back()
        {
            // Page overrides of OnBackButtonPressed are never asked here, unlike the platform's
            // back key, which goes through SendBackButtonPressed and lets a page keep itself open;
            // the pop calls are also not awaited before the next render.
            var main = Application.Current.MainPage;
            if (main.Navigation.ModalStack.Count > 0)
                main.Navigation.PopModalAsync();
            else if (main is MasterDetailPage root && root.IsPresented)
                root.IsPresented = false;
            else if (CurrentNavigationPage() is NavigationPage navigation && navigation.StackDepth > 1)
                navigation.PopAsync();
        }

        private NavigationPage CurrentNavigationPage()
        {
            Page page = Application.Current.MainPage;
            if (page.Navigation.ModalStack.Count > 0)
                page = page.Navigation.ModalStack.Last();
            while (true)
            {
                switch (page)
                {
                    case NavigationPage navigation:
                        return navigation;
                    case MasterDetailPage root:
                        page = root.Detail;
                        break;
                    case TabbedPage tabs:
                        page = tabs.CurrentPage;
                        break;
                    default:
                        return null;
                }
            }
        }

        private void Tap(object element)
        {
            switch (element)
            {
                case Button button:
                    ((IButtonController)button).SendClicked();
                    break;
                case ToolbarItem item:
                    ((IMenuItemController)item).Activate();
                    break;
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    break;
                case Row row:
                    row.Tap();
                    break;
                case Tab tab:
                    tab.Select();
                    break;
                case View view:
                    // A tap reaches the nearest view, this one or one that holds it, that listens
                    // for taps.
                    while (view != null && !view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                        view = view.Parent as View;
                    // Each tap recognizer on that view fires once, whatever its
                    // NumberOfTapsRequired, unlike a platform renderer, which waits for the number
                    // of taps the recognizer asks for.
                    foreach (var gesture in view?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() ?? new List<TapGestureRecognizer>())
                        gesture.SendTapped(view);
                    break;
            }
        }

        private static void Type(object element, string text)
        {
            switch (element)
            {
                case Entry entry:
                    // Completed is raised as soon as the text is set, unlike a platform entry,
                    // which raises it only when the user presses the return key.
                    entry.Text = text;
                    ((IEntryController)entry).SendCompleted();
                    break;
                case SearchBar search:
                    search.Text = text;
                    ((ISearchBarController)search).OnSearchButtonPressed();
                    break;
                case Editor editor:
                    editor.Text = text;
                    break;
                case RangeSlider range:
                    // "type N 100 500" chooses the range from 100 to 500.
                    var values = text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                    range.LeftValue = values[0];
                    range.RightValue = values[1];
                    break;
            }
        }

        /// <summary>The page the user sees, with the containers it sits in.</summary>
        private Page Visible(Page page, List<Page> tabs)
        {
            switch (page)
            {
                case MasterDetailPage root:
                    return Visible(root.IsPresented ? root.Master : root.Detail, tabs);
                case NavigationPage navigation:
                    return Visible(navigation.CurrentPage, tabs);
                case TabbedPage tabbed:
                    tabs.Add(tabbed);
                    return Visible(tabbed.CurrentPage ?? tabbed.Children.FirstOrDefault(), tabs);
                case CarouselPage carousel:
                    tabs.Add(carousel);
                    return Visible(carousel.CurrentPage ?? carousel.Children.FirstOrDefault(), tabs);
                default:
                    return page;
            }
        }

        public void Render()
        {
            _numbered.Clear();
            var main = Application.Current?.MainPage;
            if (main == null)
            {
                _out.AppendLine("(no page)");
                return;
            }
            Enable(main);
            foreach (var modal in main.Navigation.ModalStack)
                Enable(modal);
            var top = main.Navigation.ModalStack.Count > 0 ? main.Navigation.ModalStack.Last() : main;
            var tabs = new List<Page>();
            var page = Visible(top, tabs);
            // The page shown and the tabbed pages and carousels it sits in appear and disappear
            // as they come and go, outer ones first.
            var shown = tabs.Append(page).ToList();
            if (!shown.SequenceEqual(_shown))
            {
                foreach (var gone in _shown.Except(shown).Reverse())
                    gone?.SendDisappearing();
                foreach (var come in shown.Except(_shown))
                    come?.SendAppearing();
                _shown = shown;
                Loop.Run(null, 200);
                page = Visible(top, tabs = new List<Page>());
            }

            // The title bar tells the page pushed: a tabbed page or carousel before the page in it.
            _out.AppendLine("== " + (tabs.Select(t => t.Title).FirstOrDefault(t => !string.IsNullOrEmpty(t)) ?? page?.Title) + " ==");
            foreach (var container in tabs)
            {
                if (container is TabbedPage tabbed)
                    foreach (var child in tabbed.Children)
                        Add(new Tab { Select = () => tabbed.CurrentPage = child }, "tab: " + child.Title + (child == tabbed.CurrentPage ? " *" : string.Empty));
                // A swipe through a carousel is a tap on the page to move to.
                if (container is CarouselPage carousel)
                    for (var i = 0; i < carousel.Children.Count; i++)
                    {
                        var child = carousel.Children[i];
                        Add(new Tab { Select = () => carousel.CurrentPage = child }, "page: " + (i + 1) + (child == carousel.CurrentPage ? " *" : string.Empty));
                    }
            }
            foreach (var item in ToolbarItems(top))
                Add(item, "toolbar: " + item.Text + (item.IsEnabled ? string.Empty : " (disabled)"));
            if (page is ContentPage content)
                Walk(content.Content);
            if (_alert != null)
                _out.AppendLine("ALERT: " + _alert.Title + " | " + _alert.Message + " [" + _alert.Accept + "]" + (_alert.Cancel != null ? " [" + _alert.Cancel + "]" : string.Empty));
            if (_actionSheet != null)
                _out.AppendLine("CHOOSE: " + _actionSheet.Title + " " + string.Join(" ", _actionSheet.Buttons.Select((b, i) => "[" + (i + 1) + "] " + b)) + " [" + _actionSheet.Cancel + "]");
        }

        /// <summary>
        /// Marks the page and those it holds as drawn, as a renderer does: alerts that a page
        /// showed before are shown then.
        /// </summary>
        private static void Enable(Page page)
        {
            if (page == null)
                return;
            page.IsPlatformEnabled = true;
            switch (page)
            {
                case MasterDetailPage root:
                    Enable(root.Master);
                    Enable(root.Detail);
                    break;
                case NavigationPage navigation:
                    foreach (var child in navigation.Navigation.NavigationStack)
                        Enable(child);
                    break;
                case TabbedPage tabbed:
                    foreach (var child in tabbed.Children)
                        Enable(child);
                    break;
                case CarouselPage carousel:
                    foreach (var child in carousel.Children)
                        Enable(child);
                    break;
            }
        }

        private IEnumerable<ToolbarItem> ToolbarItems(Page page)
        {
            var items = new List<ToolbarItem>();
            while (page != null)
            {
                items.AddRange(page.ToolbarItems);
                page = page switch
                {
                    MasterDetailPage root => root.IsPresented ? root.Master : root.Detail,
                    NavigationPage navigation => navigation.CurrentPage,
                    TabbedPage tabbed => tabbed.CurrentPage,
                    _ => null
                };
            }
            return items;
        }

        private void Add(object element, string text)
        {
            _numbered.Add(element);
            _out.AppendLine(_numbered.Count + ". " + text);
        }

        private void Walk(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText?.ToString() ?? label.Text;
                    if (!string.IsNullOrWhiteSpace(text))
                        Add(label, text);
                    return;
                case Button button:
                    Add(button, "[" + button.Text + "]" + (button.IsEnabled ? string.Empty : " (disabled)"));
                    return;
                case Entry entry:
                    Add(entry, "entry: " + (string.IsNullOrEmpty(entry.Text) ? "(" + entry.Placeholder + ")" : entry.Text) + Focused(entry));
                    return;
                case SearchBar search:
                    Add(search, "search: " + (string.IsNullOrEmpty(search.Text) ? "(" + search.Placeholder + ")" : search.Text));
                    return;
                case Editor editor:
                    Add(editor, "editor: " + (string.IsNullOrEmpty(editor.Text) ? "(" + editor.Placeholder + ")" : editor.Text) + Focused(editor));
                    return;
                case Switch toggle:
                    Add(toggle, "switch: " + (toggle.IsToggled ? "on" : "off"));
                    return;
                case WebView web:
                    Add(web, "web: " + (web.Source as UrlWebViewSource)?.Url);
                    return;
                case Image image:
                    if (!string.IsNullOrEmpty(Source(image.Source)))
                        Add(image, "image: " + Source(image.Source));
                    return;
                case Picker picker:
                    Add(picker, "picker: " + picker.Title + " = " + (picker.SelectedItem ?? "-") + " (" + string.Join(" | ", picker.Items) + ")");
                    return;
                case Xamarin.Forms.Maps.Map map:
                    var region = map.VisibleRegion;
                    Add(map, "map: " + (region == null ? "-" : FormattableString.Invariant($"{region.Center.Latitude:0.####},{region.Center.Longitude:0.####} {region.Radius.Kilometers:0.#} km"))
                        + " pins: " + string.Join(", ", map.Pins.Select(p => FormattableString.Invariant($"{p.Label} ({p.Position.Latitude},{p.Position.Longitude})"))));
                    return;
                case RangeSlider range:
                    Add(range, "range: " + range.MinValue + "-" + range.MaxValue + " = " + range.LeftValue + "-" + range.RightValue);
                    return;
                case ActivityIndicator busy:
                    if (busy.IsRunning)
                        _out.AppendLine("(busy)");
                    return;
                case ListView list:
                    WalkList(list);
                    return;
                case ScrollView scroll:
                    Walk(scroll.Content);
                    return;
                case ContentView view:
                    Walk(view.Content);
                    return;
                case Layout<View> layout:
                    foreach (var child in layout.Children)
                        Walk(child);
                    return;
            }
        }

        private readonly HashSet<VisualElement> _watched = new HashSet<VisualElement>();
        private VisualElement _focused;

        /// <summary>A field that the app put the focus on, as the platform's keyboard would show.</summary>
        private string Focused(VisualElement field)
        {
            if (_watched.Add(field))
                field.FocusChangeRequested += (sender, args) =>
                {
                    _focused = args.Focus ? field : null;
                    args.Result = true;
                };
            return _focused == field ? " (focused)" : string.Empty;
        }

        private void WalkList(ListView list)
        {
            if (list.Header is View header)
                Walk(header);
            if (list.ItemsSource == null)
                return;
            var groups = list.IsGroupingEnabled ? list.ItemsSource.Cast<object>().ToList() : new List<object> { list.ItemsSource };
            for (var g = 0; g < groups.Count; g++)
            {
                if (list.IsGroupingEnabled)
                    _out.AppendLine("-- " + (groups[g] is IEnumerable && !(groups[g] is string) ? groups[g].GetType().GetProperty("Key")?.GetValue(groups[g]) ?? groups[g] : groups[g]));
                var i = 0;
                foreach (var item in (IEnumerable)groups[g])
                {
                    // A new cell is made for every item on every render, and each one is told as
                    // appearing, unlike a ListView renderer, which makes cells only for rows on
                    // screen and reuses them as the list scrolls.
                    var cell = CreateCell(list, item);
                    Add(new Row { List = list, Item = item, Cell = cell, Group = g, Index = i++ }, "row: " + CellText(cell, item));
                    // The buttons, entries and switches in a row can be used one by one.
                    if (cell is ViewCell viewCell)
                        foreach (var control in Controls(viewCell.View))
                            Add(control, "  " + (control is Entry entry ? "entry: " + entry.Text : control is Switch toggle ? "switch: " + (toggle.IsToggled ? "on" : "off") : "[" + ((Button)control).Text + "]"));
                    // The row is shown, as a renderer tells when it scrolls into view.
                    list.SendCellAppearing(cell);
                }
            }
            if (list.Footer is View footer)
                Walk(footer);
        }

        private static Cell CreateCell(ListView list, object item)
        {
            var template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : list.ItemTemplate;
            var cell = template?.CreateContent() as Cell ?? new TextCell { Text = item?.ToString() };
            cell.Parent = list;
            cell.BindingContext = item;
            return cell;
        }

        private static string CellText(Cell cell, object item)
        {
            switch (cell)
            {
                case ImageCell image:
                    return Join(image.Text, image.Detail);
                case TextCell text:
                    return Join(text.Text, text.Detail);
                case SwitchCell toggle:
                    return toggle.Text + ": " + (toggle.On ? "on" : "off");
                case EntryCell entry:
                    return Join(entry.Label, entry.Text);
                case ViewCell view:
                    var texts = new List<string>();
                    Texts(view.View, texts);
                    return string.Join(" | ", texts);
                default:
                    return item?.ToString();
            }
        }

        private static IEnumerable<View> Controls(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return Enumerable.Empty<View>();
            return element switch
            {
                Button or Entry or Switch => new[] { (View)element },
                ContentView view => Controls(view.Content),
                Layout<View> layout => layout.Children.SelectMany(Controls),
                _ => Enumerable.Empty<View>()
            };
        }

        private static string Source(ImageSource source) => source switch
        {
            UriImageSource uri => uri.Uri?.ToString(),
            FileImageSource file => file.File,
            _ => source?.ToString()
        };

        private static string Join(params string[] parts) => string.Join(" | ", parts.Where(p => !string.IsNullOrWhiteSpace(p)));

        private static void Texts(Element element, List<string> texts)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            switch (element)
            {
                case Label label when !string.IsNullOrWhiteSpace(label.FormattedText?.ToString() ?? label.Text):
                    texts.Add(label.FormattedText?.ToString() ?? label.Text);
                    break;
                case ContentView view:
                    Texts(view.Content, texts);
                    break;
                case ScrollView scroll:
                    Texts(scroll.Content, texts);
                    break;
                // A row of images, such as rating stars, is told as one.
                case Layout<View> layout when layout.Children.Count > 0 && layout.Children.All(child => child is Image):
                    texts.Add("images: " + string.Join(" ", layout.Children.Select(child => Path.GetFileNameWithoutExtension(Source(((Image)child).Source)))));
                    break;
                case Image image when !string.IsNullOrEmpty(Source(image.Source)):
                    texts.Add(Path.GetFileNameWithoutExtension(Source(image.Source)));
                    break;
                case Layout<View> layout:
                    foreach (var child in layout.Children)
                        Texts(child, texts);
                    break;
            }
        }

        private class Tab
        {
            public Action Select;
        }

        private class Row
        {
            public ListView List;
            public object Item;
            public Cell Cell;
            public int Group;
            public int Index;

            public void Tap()
            {
                // A tap on a switch row flips its switch.
                if (Cell is SwitchCell toggle)
                    toggle.On = !toggle.On;
                if (List.IsGroupingEnabled)
                    List.NotifyRowTapped(Group, Index, Cell);
                else
                    List.NotifyRowTapped(Index, Cell);
            }
        }
    }
}
