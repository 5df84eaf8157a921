// Stand-in for the phone itself, which can't run here: its main thread, its launcher, and its screen and touch as
// text. The screen prints the current page whenever it changes ("--- <PageType>: <Title>", then one line per visible
// element, then an empty line) and reads typed actions from standard input: show, tap, type, pick, answer, back,
// wait, quit, and those that other stand-ins add to Actions (see README).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static class Phone
    {
        private record Line(string Kind, string Text, Element Element, int Index = -1, object Item = null);

        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        private static readonly List<object> Dialogs = new List<object>();
        private static Thread _main;
        private static Timer _poll, _deadline;
        private static string _screen, _dataFolder;
        private static Page _root, _leaf;

        // Actions added by other stand-ins (e.g. "network"): name -> handler of the rest of the line, run on the main thread.
        public static readonly Dictionary<string, Action<string>> Actions = new Dictionary<string, Action<string>>(StringComparer.OrdinalIgnoreCase);
        public static readonly HashSet<string> Granted = new HashSet<string>();
        public static string PackageName { get; private set; } = "app";
        public static string DataFolder => _dataFolder ??= Path.GetFullPath(Environment.GetEnvironmentVariable("APP_DATA") is string s && s != ""
            ? s : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), PackageName));
        public static bool OnMainThread => Thread.CurrentThread == _main;
        public static void Post(Action action) => Queue.Add(action);
        public static void Print(string text) { lock (Queue) Console.Out.WriteLine(text); }

        public static Java.IO.File Folder(string name) => new Java.IO.File(Directory.CreateDirectory(Path.Combine(DataFolder, name)).FullName);

        // Starts the app's MainLauncher activity as Android does (OnCreate(null) on the main thread), then reads actions until quit.
        public static void Run(Assembly app)
        {
            var manifest = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
            PackageName = File.Exists(manifest) ? XDocument.Load(manifest).Root.Attribute("package").Value : app.GetName().Name;
            _main = new Thread(Loop) { Name = "main" };
            _main.Start();
            Post(() =>
            {
                global::Android.App.Application.Context = new global::Android.App.Application();
                var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                ((Activity)Activator.CreateInstance(launcher)).Create(null);
            });
            _poll = new Timer(_ => Post(Render), null, 200, 200);
            string line;
            while ((line = Console.ReadLine()) != null && Act(line.Trim())) { }
            Quit();
        }

        // The app goes to sleep (OnSleep, properties saved), then the process ends.
        public static void Quit()
        {
            _deadline = new Timer(_ => Environment.Exit(0), null, 15000, Timeout.Infinite);
            Post(() =>
            {
                var app = global::Xamarin.Forms.Application.Current;
                if (app == null)
                    Environment.Exit(0);
                app.SendSleep();
                app.SavePropertiesAsync().ContinueWith(_ => Environment.Exit(0));
            });
        }

        private static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
            foreach (var action in Queue.GetConsumingEnumerable())
            {
                try { action(); }
                catch (Exception e) { Print("crash: " + e); Environment.Exit(1); }
            }
        }

        private class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Phone.Post(() => d(state));
            public override SynchronizationContext CreateCopy() => this;

            public override void Send(SendOrPostCallback d, object state)
            {
                if (OnMainThread) { d(state); return; }
                using var done = new ManualResetEventSlim();
                Phone.Post(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }
        }

        internal static void Listen()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(Dialogs, Page.AlertSignalName, (page, args) => Post(() => { Dialogs.Add(args); Render(); }));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Dialogs, Page.ActionSheetSignalName, (page, args) => Post(() => { Dialogs.Add(args); Render(); }));
        }

        private static bool Act(string line)
        {
            if (line == "")
                return true;
            Print("> " + line);
            var space = line.IndexOf(' ');
            var verb = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
            var arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            if (verb == "quit")
                return false;
            if (verb == "wait")
            {
                if (double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                    Thread.Sleep(TimeSpan.FromSeconds(seconds));
                else
                    Print("! wait <seconds>");
                return true;
            }
            using var done = new ManualResetEventSlim();
            Post(() => { try { Do(verb, arg); Render(); } finally { done.Set(); } });
            done.Wait();
            return true;
        }

        private static void Do(string verb, string arg)
        {
            switch (verb)
            {
                case "show": _screen = null; break;
                case "tap": Tap(arg); break;
                case "type": Type(arg); break;
                case "pick": Pick(arg); break;
                case "answer": Answer(arg); break;
                case "back": Back(); break;
                default:
                    if (Actions.TryGetValue(verb, out var action))
                        action(arg);
                    else
                        Print("! unknown action: " + verb);
                    break;
            }
        }

        private static Page Root(out Page leaf)
        {
            var app = global::Xamarin.Forms.Application.Current;
            var root = app?.NavigationProxy.ModalStack.LastOrDefault() ?? app?.MainPage;
            for (leaf = root; leaf is IPageContainer<Page> container && container.CurrentPage != null; leaf = container.CurrentPage) { }
            return root;
        }

        // Prints the current page (modal or navigation top) and the open alerts, when they differ from the last print.
        public static void Render()
        {
            var root = Root(out var leaf);
            if (root == null)
                return;
            Show(root, leaf);
            var lines = new List<Line>();
            Walk(leaf, lines);
            var text = new StringBuilder($"--- {leaf.GetType().Name}{(string.IsNullOrEmpty(leaf.Title) ? "" : ": " + Clean(leaf.Title))}");
            foreach (var line in lines)
                text.Append($"\n{line.Kind}: {line.Text}{Note(line)}");
            foreach (var dialog in Dialogs)
                text.Append(dialog is AlertArguments a
                    ? $"\nalert: {Clean(a.Title)} | {Clean(a.Message)} | {string.Join(", ", new[] { a.Accept, a.Cancel }.Where(b => b != null))}"
                    : dialog is ActionSheetArguments s ? $"\nsheet: {Clean(s.Title)} | {string.Join(", ", Buttons(s))}" : "");
            if (text.ToString() != _screen)
                Print((_screen = text.ToString()) + "\n");
        }

        // What the platform's renderers do for the pages they show: enable them and send Appearing and Disappearing.
        private static void Show(Page root, Page leaf)
        {
            for (Element e = leaf; e != null; e = e.Parent)
                if (e is Page page)
                    page.IsPlatformEnabled = true;
            if (global::Xamarin.Forms.Application.Current.MainPage is Page main)
                main.IsPlatformEnabled = true;
            if (leaf == _leaf && root == _root)
                return;
            if (root != _root)
                _root?.SendDisappearing();
            _leaf?.SendDisappearing();
            (_root, _leaf) = (root, leaf);
            root.SendAppearing();
            leaf.SendAppearing();
        }

        private static void Walk(Element e, List<Line> lines)
        {
            void Add(string kind, string text, int index = -1, object item = null)
            {
                if (!string.IsNullOrWhiteSpace(text))
                    lines.Add(new Line(kind, Clean(text), e, index, item));
            }

            if (e is VisualElement { IsVisible: false })
                return;
            if (e is Page page)
                foreach (var tool in page.ToolbarItems)
                    lines.Add(new Line("toolbar", Clean(tool.Text), tool));
            switch (e)
            {
                case View view when view.GestureRecognizers.OfType<TapGestureRecognizer>().Any(): Add("tappable", view is Label tapped ? tapped.Text : Texts(((IElementController)view).LogicalChildren)); return;
                case Label label: Add("label", label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text); return;
                case Button button: Add("button", button.Text ?? Name(button.ImageSource)); return;
                case ImageButton button: Add("button", Name(button.Source)); return;
                case Image image: Add("image", Name(image.Source)); return;
                case InputView input: Add("entry", $"{input.Placeholder} = {(input is Entry { IsPassword: true } ? new string('*', input.Text?.Length ?? 0) : input.Text)}"); return;
                case Switch toggle: Add("switch", toggle.IsToggled ? "on" : "off"); return;
                case WebView web: Add("web", web.Source is UrlWebViewSource url ? url.Url : "html"); return;
                case ActivityIndicator indicator: Add("activity", indicator.IsRunning ? "running" : null); return;
                case ProgressBar bar: Add("progress", bar.Progress.ToString("0.0", CultureInfo.InvariantCulture)); return;
                case ListView list:
                    var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                    for (var i = 0; i < cells.Count; i++)
                        Add("item", cells[i] is TextCell t ? $"{t.Text} {t.Detail}" : cells[i] is ViewCell v ? Texts(new[] { v.View }) : cells[i].BindingContext?.ToString(), i);
                    return;
                case ItemsView items:
                    foreach (var item in items.ItemsSource ?? new object[0])
                    {
                        var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
                        var content = template?.CreateContent() as View;
                        if (content != null)
                            content.BindingContext = item;
                        Add("item", content != null ? Texts(new[] { content }) : item?.ToString(), -1, item);
                    }
                    return;
            }
            if (e.GetType().GetProperty("Progress", typeof(double))?.GetValue(e) is double progress)
                Add("progress", progress.ToString("0.0", CultureInfo.InvariantCulture));
            if (e.GetType().GetProperty("Source", typeof(ImageSource))?.GetValue(e) is ImageSource source)
                Add("image", Name(source));
            foreach (var child in ((IElementController)e).LogicalChildren)
                Walk(child, lines);
        }

        private static string Note(Line line) => line.Element is Button { IsEnabled: false } ? " (disabled)"
            : line.Kind == "item" && (line.Element is ListView list ? list.SelectedItem != null && list.SelectedItem == ((ITemplatedItemsView<Cell>)list).TemplatedItems[line.Index].BindingContext
                : line.Element is SelectableItemsView items && items.SelectedItem != null && items.SelectedItem == line.Item) ? " (selected)" : "";

        private static string Texts(IEnumerable<Element> elements)
        {
            var lines = new List<Line>();
            foreach (var element in elements)
                Walk(element, lines);
            return string.Join(" ", lines.Select(l => l.Text));
        }

        private static string Name(ImageSource source) => source switch
        {
            null => null,
            FileImageSource file => file.File,
            UriImageSource uri => uri.Uri?.ToString(),
            FontImageSource font => font.Glyph,
            _ => source.GetType().Name
        };

        // One line per element: line breaks as \n, icon-font glyphs (private use area) as [f192].
        private static string Clean(string text) => text == null ? "" : string.Concat(text.Replace("\r\n", "\n").Select(c =>
            c == '\n' ? "\\n" : c >= '\ue000' && c <= '\uf8ff' ? $"[{(int)c:x4}]" : c.ToString()));

        private static IEnumerable<string> Buttons(ActionSheetArguments sheet) =>
            (sheet.Buttons ?? new string[0]).Append(sheet.Destruction).Append(sheet.Cancel).Where(b => b != null);

        private static Line Find(string name, params string[] kinds)
        {
            Root(out var leaf);
            var lines = new List<Line>();
            if (leaf != null)
                Walk(leaf, lines);
            lines = lines.Where(l => kinds.Contains(l.Kind)).ToList();
            var found = lines.FirstOrDefault(l => string.Equals(l.Text, name, StringComparison.OrdinalIgnoreCase))
                ?? lines.FirstOrDefault(l => l.Text.Contains(name, StringComparison.OrdinalIgnoreCase));
            if (found == null)
                Print($"! no {kinds[0]} \"{name}\"");
            return found;
        }

        private static void Tap(string name)
        {
            switch (Find(name, "button", "tappable", "toolbar")?.Element)
            {
                case ToolbarItem tool: ((IMenuItemController)tool).Activate(); break;
                case Button { IsEnabled: false }: Print($"! \"{name}\" is disabled"); break;
                case Button button: button.SendClicked(); break;
                case ImageButton button: button.SendClicked(); break;
                case View view:
                    foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                        tap.SendTapped(view);
                    break;
            }
        }

        // "type <entry> <text>": the entry by its placeholder, its current text or its number (1, 2 …); the only entry needs none.
        private static void Type(string arg)
        {
            Root(out var leaf);
            var entries = new List<Line>();
            if (leaf != null)
                Walk(leaf, entries);
            var inputs = entries.Where(l => l.Kind == "entry").Select(l => (InputView)l.Element).ToList();
            var key = inputs.SelectMany(i => new[] { i.Placeholder, i.Text }.Where(k => !string.IsNullOrEmpty(k)).Select(k => (Input: i, Key: k)))
                .Where(k => arg.Equals(k.Key, StringComparison.OrdinalIgnoreCase) || arg.StartsWith(k.Key + " ", StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(k => k.Key.Length).FirstOrDefault();
            var first = arg.Split(' ')[0];
            (InputView input, string text) = key.Input != null ? (key.Input, arg.Substring(Math.Min(arg.Length, key.Key.Length + 1)))
                : int.TryParse(first, out var n) && n >= 1 && n <= inputs.Count ? (inputs[n - 1], arg.Substring(first.Length).TrimStart())
                : inputs.Count == 1 ? (inputs[0], arg) : (null, null);
            if (input == null)
            {
                Print("! no entry for \"" + arg + "\"");
                return;
            }
            input.Text = text;
            (input as Entry)?.SendCompleted();
            (input as Editor)?.SendCompleted();
        }

        private static void Pick(string name)
        {
            var line = Find(name, "item");
            if (line?.Element is ListView list)
                list.NotifyRowTapped(line.Index, ((ITemplatedItemsView<Cell>)list).TemplatedItems[line.Index]);
            else if (line?.Element is SelectableItemsView items)
                items.SelectedItem = line.Item;
        }

        private static void Answer(string button)
        {
            bool Is(string b) => string.Equals(b, button, StringComparison.OrdinalIgnoreCase);
            for (var i = Dialogs.Count - 1; i >= 0; i--)
            {
                if (Dialogs[i] is AlertArguments alert && (Is(alert.Accept) || Is(alert.Cancel)))
                {
                    Dialogs.RemoveAt(i);
                    alert.SetResult(Is(alert.Accept));
                    return;
                }
                if (Dialogs[i] is ActionSheetArguments sheet && Buttons(sheet).FirstOrDefault(Is) is string chosen)
                {
                    Dialogs.RemoveAt(i);
                    sheet.SetResult(chosen);
                    return;
                }
            }
            Print($"! no alert button \"{button}\"");
        }

        // Android's back key: an open alert is canceled; else the page (and its navigation page) may handle it; else a
        // modal page is popped, else the app is left.
        private static void Back()
        {
            if (Dialogs.Count > 0)
            {
                var dialog = Dialogs[Dialogs.Count - 1];
                Dialogs.Remove(dialog);
                (dialog as AlertArguments)?.SetResult(false);
                (dialog as ActionSheetArguments)?.SetResult(null);
                return;
            }
            var app = global::Xamarin.Forms.Application.Current;
            var root = Root(out _);
            if (root == null || root.SendBackButtonPressed())
                return;
            if (app.NavigationProxy.ModalStack.Count > 0)
                app.MainPage.Navigation.PopModalAsync();
            else
                Quit();
        }
    }
}
