/*
 * Tests for a tray RSS reader, driven by xUnit. FeedServer serves generated RSS from a local HTTP
 * listener and points XDG_CONFIG_HOME at a fresh temporary path, and the tests treat that path as
 * the settings folder. Ui uses reflection to reach private fields and handlers of the forms, and
 * answers modal windows from a timer that ticks inside their message loop. Tests that need a form
 * call StartWith first, which loads, changes and saves the settings and then shows the form. That
 * form then builds its tray menu from those feeds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Garbebex.Apps.TrayFeeder.Controller;
using Garbebex.Apps.TrayFeeder.Forms;
using Garbebex.Apps.TrayFeeder.Model;
using Xunit;

namespace Garbebex.Tests
{
    /// <summary>
    /// Serves RSS documents on 127.0.0.1 and points the application data folder at a temporary one.
    /// </summary>
    public sealed class FeedServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly string BaseUrl;
        /// <summary>
        /// A GUID makes the path unique for each server. Nothing here creates the folder, yet the
        /// first test deletes it after a save, so saving must create it.
        /// </summary>
        public readonly string AppData = Path.Combine(Path.GetTempPath(), "trayfeeder-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The serving thread increments this with Interlocked, and tests compare it before and
        /// after an action to count fetches.
        /// </summary>
        public int Requests;

        public FeedServer()
        {
            // This is set before any settings are loaded, so loads and saves made while this
            // server lives use the temporary path.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
            BaseUrl = "http://127.0.0.1:" + FreePort() + "/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Binding to port 0 makes the OS choose a free port, which is read and then released. The
        /// port was free when probed, and nothing is left listening on it.
        /// </summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, and that ends this thread.
                try { context = _listener.GetContext(); } catch (Exception) { return; }
                Interlocked.Increment(ref Requests);
                string name = context.Request.Url.AbsolutePath.Trim('/');
                string body = "<html><body>not a feed</body></html>";
                // Any path that does not end in .xml gets an HTML page, which the fetcher has to
                // turn into an empty feed.
                if (name.EndsWith(".xml"))
                {
                    // This strips a four-character prefix and the ".xml" suffix to get the item
                    // count. For example, "feed3.xml" (length 9) gives Substring(4, 1) = "3", and
                    // "feed12.xml" gives "12". A name not in that shape makes int.Parse throw on
                    // this thread.
                    int count = int.Parse(name.Substring(4, name.Length - 8));
                    StringBuilder items = new StringBuilder();
                    for (int i = 1; i <= count; i++)
                    {
                        items.AppendFormat("<item><title>Item {0}</title><link>{1}</link><description>Text {0}</description></item>",
                            i, i == 1 ? "javascript:alert(1)" : "http://127.0.0.1/" + i);
                    }
                    body = "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>t</title>" + items + "</channel></rss>";
                }
                byte[] data = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }

    /// <summary>
    /// Reaches the forms' private members and answers the message boxes they show.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// The field is looked up on the runtime type, so a private field declared only on a base
        /// class is not found. A wrong name leaves GetField null and the call throws.
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Only non-public instance methods are found, so a public method name would fail here.
        /// </summary>
        public static void Call(object target, string name, params object[] args)
        {
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        public static void Click(object form, string button)
        {
            // This calls a designer-style handler with a null sender. For example, "btn_Ok"
            // invokes btn_Ok_Click.
            Call(form, button + "_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the action, handing each modal window that it opens to the answer.
        /// </summary>
        public static void Answer(Action action, Action<Form> answer)
        {
            // The timer ticks every 100 ms while a modal window stays open. The set makes sure
            // each window is answered only once.
            HashSet<Form> answered = new HashSet<Form>();
            // A Forms timer raises Tick through the message loop, and ShowDialog pumps that loop,
            // so ticks run while the action is blocked on the dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The list is copied first because the answer may close forms, which changes
                // OpenForms.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open.Modal && answered.Add(open))
                    {
                        answer(open);
                    }
                }
            };
            timer.Start();
            // The timer is disposed even if the action throws, so it cannot answer windows opened
            // later.
            try { action(); } finally { timer.Dispose(); }
        }

        /// <summary>
        /// Runs the action and gives the text of each message box it showed, closing them.
        /// </summary>
        public static List<string> Messages(Action action)
        {
            List<string> messages = new List<string>();
            // Every modal window opened by the action must have a msgbox_text field for this to
            // work.
            Answer(action, box => { messages.Add(Field<string>(box, "msgbox_text")); box.Close(); });
            return messages;
        }
    }

    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own server and settings
    /// path, and Dispose runs after it.
    /// </summary>
    public class TrayFeederTests : IDisposable
    {
        private readonly FeedServer _server = new FeedServer();
        /// <summary>
        /// A fetch from this address fails, because no listener is left on the probed port.
        /// </summary>
        private readonly string _dead = "http://127.0.0.1:" + FeedServer.FreePort() + "/feed";

        public void Dispose()
        {
            _server.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
        }

        private ConfigurationForm StartWith(int items, bool preview, params Bookmark[] feeds)
        {
            // Loading from the fresh path gives defaults before the changes are made. An empty
            // string from SaveSettings means the save succeeded.
            SettingsManager.Instance().LoadSettings();
            Settings settings = SettingsManager.Instance().Settings;
            settings.NumberOfItems = items;
            settings.EnablePreview = preview;
            settings.Feeds.AddRange(feeds);
            Assert.Equal(string.Empty, SettingsManager.Instance().SaveSettings());
            // As Application.Run in Program.Main: the form is shown, and starts hidden in the tray.
            ConfigurationForm form = new ConfigurationForm();
            form.Show();
            // Pending messages are processed so that the form's startup work, including hiding
            // itself, happens before Visible is checked.
            Application.DoEvents();
            Assert.False(form.Visible);
            return form;
        }

        private static ToolStripItemCollection Menu(ConfigurationForm form)
        {
            return Ui.Field<NotifyIcon>(form, "notifyIcon1").ContextMenuStrip.Items;
        }

        private static string[] Titles(ToolStripItem channel)
        {
            // This throws if the channel entry is not a ToolStripMenuItem.
            return ((ToolStripMenuItem)channel).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void SettingsManagerGivesDefaultsThenLoadsWhatItSaved()
        {
            SettingsManager.Instance().LoadSettings();
            Settings settings = SettingsManager.Instance().Settings;
            Assert.Equal(Constants.DEFAULT_TIMER, settings.TimerValue);
            Assert.Equal(Constants.DEFAULT_NUMBER_OF_FEEDS, settings.NumberOfItems);
            Assert.Empty(settings.Feeds);

            settings.NumberOfItems = 7;
            settings.ShowBalloons = false;
            settings.AddFeed("News", "http://127.0.0.1/news");
            Assert.Equal(string.Empty, SettingsManager.Instance().SaveSettings());
            SettingsManager.Instance().LoadSettings();

            // LoadSettings replaces the Settings object, so the values checked below come from the
            // saved data and not from the old reference.
            Assert.NotSame(settings, SettingsManager.Instance().Settings);
            Assert.Equal(7, SettingsManager.Instance().Settings.NumberOfItems);
            Assert.False(SettingsManager.Instance().Settings.ShowBalloons);
            Assert.Equal(new Bookmark("News", "http://127.0.0.1/news"), SettingsManager.Instance().Settings.Feeds.Single());

            // A file where the folder should be: the error comes back for the form to show.
            Directory.Delete(_server.AppData, true);
            // A file now takes the folder's path, which makes SaveSettings report an error.
            File.WriteAllText(_server.AppData, "");
            Assert.NotEmpty(SettingsManager.Instance().SaveSettings());
            File.Delete(_server.AppData);
        }

        [Fact]
        public void SettingsKeepTheTimerInRangeAndRefuseAnEqualFeed()
        {
            Settings settings = new Settings();
            // The setter clamps into the range 1 to 7200, so 0 becomes 1 and 9000 becomes 7200.
            settings.TimerValue = 0;
            Assert.Equal(1, settings.TimerValue);
            settings.TimerValue = 9000;
            Assert.Equal(7200, settings.TimerValue);

            settings.AddFeed("A", "http://a/");
            // A repeat with the same name and URL is ignored, but the same name with a different
            // URL is kept, so the count is 2.
            settings.AddFeed("A", "http://a/");
            settings.AddFeed("A", "http://b/");
            Assert.Equal(2, settings.Feeds.Count);
        }

        [Fact]
        public void FeedFetcherReadsItemsInOrderAndNoneFromABadSource()
        {
            List<RSSItem> items = FeedFetcher.GetRSSFeed(_server.BaseUrl + "feed3.xml").Items;
            Assert.Equal(new[] { "Item 1", "Item 2", "Item 3" }, items.Select(i => i.Title));
            Assert.Equal("http://127.0.0.1/2", items[1].Link);
            Assert.Equal("Text 3", items[2].Description);

            // An unreachable source and an HTML page both give an empty item list instead of an
            // exception.
            Assert.Empty(FeedFetcher.GetRSSFeed(_dead).Items);
            Assert.Empty(FeedFetcher.GetRSSFeed(_server.BaseUrl + "page.html").Items);
        }

        [Fact]
        public void StartBuildsTheTrayMenuFromTheFeeds()
        {
            // NumberOfItems = 4 caps the submenus: feed6 shows 4 of its 6 items, and feed2 shows
            // both of its 2.
            ConfigurationForm form = StartWith(4, true, new Bookmark("Long", _server.BaseUrl + "feed6.xml"),
                new Bookmark("Short", _server.BaseUrl + "feed2.xml"), new Bookmark("Dead", _dead));
            Ui.Call(form, "UpdateContextMenu");
            ToolStripItemCollection menu = Menu(form);

            // There is one entry per feed in order, then a separator with empty text, then the
            // fixed commands at indices 4, 5 and 6 that are clicked below.
            Assert.Equal(new[] { "Long", "Short", "Dead", "", "Update feeds", "Configuration", "Exit" }, menu.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(new[] { "Item 1", "Item 2", "Item 3", "Item 4" }, Titles(menu[0]));
            Assert.Equal(new[] { "Item 1", "Item 2" }, Titles(menu[1]));
            Assert.Equal(new[] { "Error loading feed" }, Titles(menu[2]));

            // New feeds start the animation; a click on the icon stops it.
            Assert.True(form._iconLoop, "loop");
            Ui.Call(form, "notifyIcon1_Click", null, EventArgs.Empty);
            Assert.False(form._iconLoop);

            // Update feeds fetches again; the same top titles start no animation.
            int before = _server.Requests;
            menu[4].PerformClick();
            // Only the two live feeds reach this server, so the count rises by 2.
            Assert.Equal(before + 2, _server.Requests);
            Assert.False(form._iconLoop);

            menu[5].PerformClick();
            Assert.True(form.Visible, "visible");
            Assert.Equal(FormWindowState.Normal, form.WindowState);

            NotifyIcon icon = Ui.Field<NotifyIcon>(form, "notifyIcon1");
            // The icon is read before Exit so it can still be checked after the form is disposed.
            Menu(form)[6].PerformClick();
            Assert.True(form.IsDisposed, "disposed");
            Assert.False(icon.Visible);
        }

        [Fact]
        public void ClickingAnItemPreviewsItOrRefusesABadLink()
        {
            ConfigurationForm form = StartWith(3, true, new Bookmark("Feed", _server.BaseUrl + "feed3.xml"), new Bookmark("Dead", _dead));
            Ui.Call(form, "UpdateContextMenu");
            ToolStripMenuItem feed = (ToolStripMenuItem)Menu(form)[0];

            // Item 2 has an http link and preview is enabled, so a PreviewForm opens. It is not
            // modal, because the test goes on.
            feed.DropDownItems[1].PerformClick();
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is PreviewForm);

            // With preview off, item 1's javascript: link gives a message. The dead feed's only
            // entry gives a different one.
            SettingsManager.Instance().Settings.EnablePreview = false;
            Assert.Equal(new[] { "This is not a valid link." }, Ui.Messages(() => feed.DropDownItems[0].PerformClick()));
            Assert.Equal(new[] { "This is not a valid feed." }, Ui.Messages(() => ((ToolStripMenuItem)Menu(form)[1]).DropDownItems[0].PerformClick()));
            form.Dispose();
        }

        [Fact]
        public void TheFormAddsEditsAndRemovesFeedsAndSaves()
        {
            ConfigurationForm form = StartWith(3, true);
            DataGridView grid = Ui.Field<DataGridView>(form, "dgv_Feeds");

            // The dialog gets the form, and a successful OK adds the feed to that form's grid. It
            // first refuses a missing URL and a file: URL.
            AddFeed dialog = new AddFeed(form);
            Ui.Field<TextBox>(dialog, "txt_Name").Text = "Feed";
            Assert.Equal(new[] { "Please enter a name and a URL." }, Ui.Messages(() => Ui.Click(dialog, "btn_Ok")));
            Ui.Field<TextBox>(dialog, "txt_Url").Text = "file:///etc/passwd";
            Assert.Equal(new[] { "This is not a valid URL." }, Ui.Messages(() => Ui.Click(dialog, "btn_Ok")));
            Ui.Field<TextBox>(dialog, "txt_Url").Text = _server.BaseUrl + "feed2.xml";
            Ui.Click(dialog, "btn_Ok");
            Assert.Equal("Feed", grid.Rows[0].Cells[0].Value);

            form.AddFeed("Other", _server.BaseUrl + "feed3.xml");
            grid.Rows[1].Selected = true;
            string shown = null;
            // The double-click handler opens a modal edit dialog for the selected row. The answer
            // records the prefilled name, renames the feed and confirms.
            Ui.Answer(() => Ui.Call(form, "dgv_Feeds_CellDoubleClick", null, null), edit =>
            {
                shown = Ui.Field<TextBox>(edit, "txt_Name").Text;
                Ui.Field<TextBox>(edit, "txt_Name").Text = "Renamed";
                Ui.Click(edit, "btn_Ok");
            });
            Assert.Equal("Other", shown);
            // The rename updates the settings in place and keeps the feed order.
            Assert.Equal(new[] { "Feed", "Renamed" }, SettingsManager.Instance().Settings.Feeds.Select(b => b.Name));

            grid.Rows[0].Selected = true;
            // Only row 0 ("Feed") is selected, so the delete removes that feed from both the
            // settings and the grid.
            Ui.Click(form, "btn_DelFeed");
            Assert.Equal("Renamed", SettingsManager.Instance().Settings.Feeds.Single().Name);
            Assert.Equal(1, grid.Rows.Count);

            Ui.Field<NumericUpDown>(form, "nud_NumberOfFeeds").Value = 9;
            // Save stores the up-down value as NumberOfItems, and reloading shows that it and the
            // feed list were written.
            Ui.Click(form, "btn_Save");
            SettingsManager.Instance().LoadSettings();
            Assert.Equal(9, SettingsManager.Instance().Settings.NumberOfItems);
            Assert.Equal("Renamed", SettingsManager.Instance().Settings.Feeds.Single().Name);

            form.Dispose();
        }
    }
}
