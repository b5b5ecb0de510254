using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Garbebex.Apps.TrayFeeder.Controller;
using Garbebex.Apps.TrayFeeder.Model;

using Garbebex.Apps.TrayFeeder.Properties;

namespace Garbebex.Apps.TrayFeeder.Forms {
	public partial class ConfigurationForm : Form {
		private delegate void UpdateChannelsCallback();
		private delegate void UpdateIconCallback();

		private DataTable _feedTable = new DataTable();
		private Thread _updaterThread;
		private Thread _iconThread;
		private IDictionary<string, string> _cache;
		private Icon[] _icons;
		private int offset;

		public volatile bool _iconLoop;

		public ConfigurationForm() {
			InitializeComponent();

			// Save stays disabled until one of the bound controls raises a change event.
			btn_Save.Enabled = false;

			ToolTip t_toolTip = new ToolTip();
			t_toolTip.SetToolTip(nud_TimerValue, "Time between every refresh");

			ToolTip n_toolTip = new ToolTip();
			n_toolTip.SetToolTip(nud_NumberOfFeeds, "Number of items per feed to show");

			ToolTip b_toolTip = new ToolTip();
			b_toolTip.SetToolTip(ckb_ShowBalloons, "Show a notification ballon near the system tray icon?");

			ToolTip p_toolTip = new ToolTip();
			p_toolTip.SetToolTip(ckb_Preview, "Enables/disables a preview panel for the RSS item.");

			// Frames 0 to 3 feed the animation, and frame 0 doubles as the idle icon.
			_icons = new Icon[6];
			_icons[0] = Resources.Feeds1;
			_icons[1] = Resources.Feeds2;
			_icons[2] = Resources.Feeds3;
			_icons[3] = Resources.Feeds4;

			notifyIcon1.Visible = true;
			notifyIcon1.Icon = _icons[0];
			notifyIcon1.ContextMenuStrip = new ContextMenuStrip();

			// Settings must be loaded before the updater thread starts, because that thread reads
			// Feeds and TimerValue straight away.
			LoadSettings();

			_cache = new Dictionary<string, string>();
			// The updater thread marshals onto this form with Invoke, which needs the handle.
			CreateHandle();
			_updaterThread = new Thread(new ThreadStart(ThreadRoutine));
			_updaterThread.IsBackground = true;
			_updaterThread.Start();

			_iconThread = new Thread(new ThreadStart(UpdateIcon));
			_iconThread.IsBackground = true;
			_iconThread.Start();
		}

		/// <summary>
		/// Minimizing hides the window, so it is reachable only through the tray icon. Restoring to
		/// Normal shows it again.
		/// </summary>
		private void ConfigurationForm_Resize(object sender, EventArgs e) {
			if (FormWindowState.Minimized == WindowState) {
				Visible = false;
			} else if (WindowState == FormWindowState.Normal) {
				Visible = true;
			}
		}

		private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e) {
			Show();
			WindowState = FormWindowState.Normal;
		}

		private void notifyIcon1_Click(object sender, EventArgs e) {
			// A click stops the animation and restores the first frame as the resting icon.
			_iconLoop = false;
			notifyIcon1.Icon = _icons[0];
		}

		private void btn_Save_Click(object sender, EventArgs e) {
			SaveSettings();
		}

		private void SaveSettings() {
			SettingsManager.Instance().Settings.TimerValue = (int)nud_TimerValue.Value;
			SettingsManager.Instance().Settings.ShowBalloons = ckb_ShowBalloons.Checked;
			SettingsManager.Instance().Settings.NumberOfItems = (int)nud_NumberOfFeeds.Value;
			SettingsManager.Instance().Settings.EnablePreview = ckb_Preview.Checked;

			string error = SettingsManager.Instance().SaveSettings();
			if (!string.IsNullOrEmpty(error)) {
				MessageBox.Show(error);
			}

			// Saving rebuilds the tray menu at once, which also fetches every feed again on the UI
			// thread.
			UpdateContextMenu();
		}

		private void btn_Close_Click(object sender, EventArgs e) {
			// Close saves first and then minimizes, which hides the form through the Resize
			// handler.
			SaveSettings();
			WindowState = FormWindowState.Minimized;
		}

		private void controls_ValueChanged(object sender, EventArgs e) {
			btn_Save.Enabled = true;
		}

		private void btn_About_Click(object sender, EventArgs e) {
			StringBuilder builder = new StringBuilder();

			object[] attribs = Assembly.GetEntryAssembly().GetCustomAttributes(true);
			foreach (object obj in attribs) {
				if (obj.GetType() == typeof(AssemblyProductAttribute)) {
					builder.AppendLine("Title: \t\t" + ((AssemblyProductAttribute)obj).Product);
				}
				if (obj.GetType() == typeof(AssemblyFileVersionAttribute)) {
					builder.AppendLine("File version: \t" + ((AssemblyFileVersionAttribute)obj).Version);
				}
				if (obj.GetType() == typeof(AssemblyVersionAttribute)) {
					builder.AppendLine("Build: \t\t" + ((AssemblyVersionAttribute)obj).Version);
				}
				if (obj.GetType() == typeof(AssemblyCopyrightAttribute)) {
					builder.AppendLine("Copyright: \t" + ((AssemblyCopyrightAttribute)obj).Copyright);
				}
			}

			MessageBox.Show(builder.ToString(), "About TrayFeeder");
		}

		private void btn_AddFeed_Click(object sender, EventArgs e) {
			AddFeed af = new AddFeed(this);
			af.ShowDialog();
		}

		private void btn_DelFeed_Click(object sender, EventArgs e) {
			// The selected row is matched to a bookmark by the text in the Name column. The first
			// bookmark with that name is the one taken.
			if (dgv_Feeds.SelectedRows.Count > 0) {
				Bookmark selected = null;

				// Percorre a coleção de bookmarks para encontrar o bookmark desejado
				foreach (Bookmark bkmrk in SettingsManager.Instance().Settings.Feeds) {
					// compara os bookmarks
					if (bkmrk.Name.Equals(dgv_Feeds.SelectedRows[0].Cells[0].Value.ToString())) {
						// encontrou, sai do laço
						selected = bkmrk;
						break;
					}
				}
				// remove o bookmark da coleção de bookmarks das configurações atuais
				SettingsManager.Instance().Settings.Feeds.Remove(selected);

				FillGrid();
			}
		}

		private void tsmi_Configuration_Click(object sender, EventArgs e) {
			WindowState = FormWindowState.Normal;
		}

		private void dgv_Feeds_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
			// Verifica se alguma linha está selecionada
			if (dgv_Feeds.SelectedRows.Count > 0) {
				Bookmark selected = null;

				// Percorre a coleção de bookmarks para encontrar o bookmark desejado
				foreach (Bookmark bkmrk in SettingsManager.Instance().Settings.Feeds) {
					// compara os bookmarks
					if (bkmrk.Name.Equals(dgv_Feeds.SelectedRows[0].Cells[0].Value.ToString())) {
						// encontrou, sai do laço
						selected = bkmrk;
						break;
					}
				}
				AddFeed af = new AddFeed(this, selected);
				af.ShowDialog();
			}
		}

		/// <summary>
		/// Usa a classe SettingsManager para carregar as configurações.
		/// </summary>
		private void LoadSettings() {
			SettingsManager.Instance().LoadSettings();

			settingsBindingSource.DataSource = SettingsManager.Instance().Settings;

			// Preenche o grid com os feeds
			FillGrid();
		}

		/// <summary>
		/// Preenche o grid com os feeds.
		/// </summary>
		private void FillGrid() {
			// Limpa o grid
			dgv_Feeds.Rows.Clear();
			// Percorre as configurações carregadas
			foreach (Bookmark x in SettingsManager.Instance().Settings.Feeds) {
				dgv_Feeds.Rows.Add(x.Name, x.Url);
			}
		}
		/// <summary>
		/// Adiciona um item no grid e na collection pertencente as configuracoes.
		/// </summary>
		/// <param name="name">Texto da coluna nome.</param>
		/// <param name="feed">Texto da coluna feed.</param>
		public void AddFeed(string name, string feed) {
			SettingsManager.Instance().Settings.AddFeed(name, feed);
			FillGrid();
		}

		public void UpdateFeed(Bookmark old, string name, string feed) {
			// An edit is a remove followed by an add of a new bookmark, not an in-place change of
			// the old one.
			SettingsManager.Instance().Settings.Feeds.Remove(old);
			SettingsManager.Instance().Settings.AddFeed(name, feed);
			FillGrid();
		}

		#region System Tray Context Menu and Threading

		private void ThreadRoutine() {
			while (true) {
				// Settings are reloaded from the store on every pass, so a value saved from the
				// form takes effect on the next cycle.
				SettingsManager.Instance().LoadSettings();
				UpdateChannels();
				// TimerValue is in minutes and is turned into milliseconds here, so 10 gives
				// 600,000 ms. The designer caps the control at 7200, which gives 432,000,000 ms
				// and still fits in an int.
				Thread.Sleep(SettingsManager.Instance().Settings.TimerValue * 60 * 1000);
			}
		}

		private void UpdateChannels() {
			// This is reached from the background updater thread, so the menu rebuild is
			// marshalled onto the UI thread before it touches the ContextMenuStrip. The form is
			// asked, because the menu has no handle of its own until it is first opened.
			if (InvokeRequired) {
				UpdateChannelsCallback invoke = new UpdateChannelsCallback(UpdateContextMenu);
				Invoke(invoke);
			} else {
				UpdateContextMenu();
			}
		}

		private void UpdateContextMenu() {
			// Handlers are detached by item kind before Items.Clear(), so the discarded menu items
			// no longer hold references to this form's handlers.
			for (int i = 0; i < notifyIcon1.ContextMenuStrip.Items.Count; ++i) {
				if (notifyIcon1.ContextMenuStrip.Items[i] is ToolStripMenuItem) {
					ToolStripMenuItem item = (ToolStripMenuItem)notifyIcon1.ContextMenuStrip.Items[i];
					switch (item.Name) {
					case "Update feeds":
						item.Click -= new EventHandler(UpdateClick);
						break;
					case "Configuration":
						item.Click -= new EventHandler(OpenClick);
						break;
					case "Exit":
						item.Click -= new EventHandler(ExitClick);
						break;
					default:
						item.DropDownItemClicked -= new ToolStripItemClickedEventHandler(MenuItemClicked);
						break;
					}
				}
			}

			notifyIcon1.ContextMenuStrip.Items.Clear();
			bool hasNewItems = false;

			foreach (Bookmark bookmark in SettingsManager.Instance().Settings.Feeds) {
				ToolStripMenuItem channelItem = new ToolStripMenuItem(bookmark.Name);

				RSSFeed feed = FeedFetcher.GetRSSFeed(bookmark.Url);
				// A feed with no items is shown as a single "Error loading feed" entry. That entry
				// has no Tag, so clicking it lands in the null branch of MenuItemClicked.
				if (feed.Items.Count == 0) {
					ToolStripMenuItem errorItem = new ToolStripMenuItem("Error loading feed");
					channelItem.DropDownItems.Add(errorItem);
				}

				// At most NumberOfItems entries are listed per feed. With 25 items and a limit of
				// 10, only the first 10 appear; with 4 items, all 4 appear.
				if (feed.Items.Count > SettingsManager.Instance().Settings.NumberOfItems) {
					for (int i = 0; i < SettingsManager.Instance().Settings.NumberOfItems; ++i) {
						RSSItem item = feed.Items[i];

						// Only the first item's title is remembered per bookmark name. A feed
						// counts as new the first time it is seen or when its top title changes.
						if (i == 0) {
							if (!_cache.ContainsKey(bookmark.Name)) {
								_cache.Add(bookmark.Name, item.Title);
								hasNewItems = true;
							} else {
								if (!_cache[bookmark.Name].Equals(item.Title)) {
									hasNewItems = true;
								}
								_cache[bookmark.Name] = item.Title;
							}
						}

						ToolStripMenuItem itemItem = new ToolStripMenuItem(item.Title);
						itemItem.Tag = item;

						channelItem.DropDownItems.Add(itemItem);
					}
				} else {
					for (int i = 0; i < feed.Items.Count; ++i) {
						RSSItem item = feed.Items[i];

						if (i == 0) {
							if (!_cache.ContainsKey(bookmark.Name)) {
								_cache.Add(bookmark.Name, item.Title);
								hasNewItems = true;
							} else {
								if (!_cache[bookmark.Name].Equals(item.Title)) {
									hasNewItems = true;
								}
								_cache[bookmark.Name] = item.Title;
							}
						}

						ToolStripMenuItem itemItem = new ToolStripMenuItem(item.Title);
						itemItem.Tag = item;

						channelItem.DropDownItems.Add(itemItem);
					}
				}

				channelItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(MenuItemClicked);
				notifyIcon1.ContextMenuStrip.Items.Add(channelItem);

				// Setting _iconLoop starts the frame animation in UpdateIcon. It keeps running
				// until the tray icon is clicked.
				if (hasNewItems) {
					_iconLoop = true;
					if (SettingsManager.Instance().Settings.ShowBalloons) {
						notifyIcon1.ShowBalloonTip(1, "New articles", "There are new articles in one or more channels.", ToolTipIcon.Info);
					}
					hasNewItems = false;
				}
			}

			ToolStripMenuItem updateItem = new ToolStripMenuItem("Update feeds");
			updateItem.Click += new EventHandler(UpdateClick);
			ToolStripMenuItem openConfigurationItem = new ToolStripMenuItem("Configuration");
			openConfigurationItem.Click += new EventHandler(OpenClick);
			ToolStripMenuItem exitItem = new ToolStripMenuItem("Exit");
			exitItem.Click += new EventHandler(ExitClick);

			notifyIcon1.ContextMenuStrip.Items.Add(new ToolStripSeparator());
			notifyIcon1.ContextMenuStrip.Items.Add(updateItem);
			notifyIcon1.ContextMenuStrip.Items.Add(openConfigurationItem);
			notifyIcon1.ContextMenuStrip.Items.Add(exitItem);
		}

		/// <summary>
		/// This runs on its own background thread. It cycles through frames 0 to 3 every 600 ms, so
		/// one full cycle takes about 2.4 s, and only those four slots of _icons are filled. Each
		/// frame is set on the UI thread, which paints the tray icon, as UpdateChannels does for the
		/// menu. The thread ends when Exit has disposed the form, which Invoke then refuses.
		/// </summary>
		private void UpdateIcon() {
			while (true) {
				if (_iconLoop) {
					try {
						Invoke(new UpdateIconCallback(ShowNextFrame));
					} catch (InvalidOperationException) {
						return;
					}
				}
				Thread.Sleep(600);
			}
		}

		private void ShowNextFrame() {
			notifyIcon1.Icon = _icons[offset];
			++offset;
			// The offset wraps after index 3 so it never reaches the unfilled slots 4 and
			// 5.
			if (offset > 3) {
				offset = 0;
			}
		}

		private void OpenClick(object sender, EventArgs e) {
			Show();
			WindowState = FormWindowState.Normal;
		}

		private void UpdateClick(object sender, EventArgs e) {
			UpdateContextMenu();
		}

		private void ExitClick(object sender, EventArgs e) {
			// The tray icon is hidden before the form is disposed, and Application.Exit ends the
			// message loop. The updater and icon threads are background threads, so they do not
			// keep the process alive.
			notifyIcon1.Visible = false;
			Dispose();
			Application.Exit();
		}

		private static void MenuItemClicked(object sender, ToolStripItemClickedEventArgs e) {
			RSSItem item = (RSSItem)e.ClickedItem.Tag;

			// Only entries built from feed items carry an RSSItem in Tag, and the error entry has
			// none.
			if (item == null) {
				MessageBox.Show("This is not a valid feed.");
			} else if (SettingsManager.Instance().Settings.EnablePreview) {
				PreviewForm preview = new PreviewForm(item);
				preview.Show();
			} else {
				try {
					Uri link;
					// Only absolute http or https links are passed to Process.Start, so other
					// schemes are never handed to the shell.
					if (Uri.TryCreate(item.Link, UriKind.Absolute, out link)
						&& (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps)) {
						Process.Start(link.AbsoluteUri);
					} else {
						MessageBox.Show("This is not a valid link.");
					}
				} catch (Exception ex) {
					ErrorForm error = new ErrorForm(ex);
					error.ShowDialog();
				}
			}
		}

		#endregion System Tray Context Menu


	}
}
