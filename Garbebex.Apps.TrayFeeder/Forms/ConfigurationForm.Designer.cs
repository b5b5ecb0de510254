namespace Garbebex.Apps.TrayFeeder.Forms {
	partial class ConfigurationForm {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
			this.grpbx_General = new System.Windows.Forms.GroupBox();
			this.nud_NumberOfFeeds = new System.Windows.Forms.NumericUpDown();
			this.ckb_Preview = new System.Windows.Forms.CheckBox();
			this.lbl_NumberOfFeeds = new System.Windows.Forms.Label();
			this.nud_TimerValue = new System.Windows.Forms.NumericUpDown();
			this.ckb_ShowBalloons = new System.Windows.Forms.CheckBox();
			this.lbl_Minutes = new System.Windows.Forms.Label();
			this.lbl_TimerValue = new System.Windows.Forms.Label();
			this.grpbx_Sites = new System.Windows.Forms.GroupBox();
			this.btn_DelFeed = new System.Windows.Forms.Button();
			this.dgv_Feeds = new System.Windows.Forms.DataGridView();
			this.Name_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btn_AddFeed = new System.Windows.Forms.Button();
			this.grpbx_ActionBox = new System.Windows.Forms.GroupBox();
			this.btn_About = new System.Windows.Forms.Button();
			this.btn_Close = new System.Windows.Forms.Button();
			this.btn_Save = new System.Windows.Forms.Button();
			this.tsmi_Feeds = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmi_Configuration = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmi_Exit = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxms_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.lbl_GridTip = new System.Windows.Forms.Label();
			this.settingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.grpbx_General.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nud_NumberOfFeeds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_TimerValue)).BeginInit();
			this.grpbx_Sites.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_Feeds)).BeginInit();
			this.grpbx_ActionBox.SuspendLayout();
			this.ctxms_ContextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// grpbx_General
			// 
			this.grpbx_General.Controls.Add(this.nud_NumberOfFeeds);
			this.grpbx_General.Controls.Add(this.ckb_Preview);
			this.grpbx_General.Controls.Add(this.lbl_NumberOfFeeds);
			this.grpbx_General.Controls.Add(this.nud_TimerValue);
			this.grpbx_General.Controls.Add(this.ckb_ShowBalloons);
			this.grpbx_General.Controls.Add(this.lbl_Minutes);
			this.grpbx_General.Controls.Add(this.lbl_TimerValue);
			this.grpbx_General.Location = new System.Drawing.Point(3, 3);
			this.grpbx_General.Name = "grpbx_General";
			this.grpbx_General.Size = new System.Drawing.Size(466, 62);
			this.grpbx_General.TabIndex = 0;
			this.grpbx_General.TabStop = false;
			this.grpbx_General.Text = "General";
			// 
			// nud_NumberOfFeeds
			// 
			this.nud_NumberOfFeeds.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.settingsBindingSource, "NumberOfItems", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N0"));
			this.nud_NumberOfFeeds.Location = new System.Drawing.Point(380, 14);
			this.nud_NumberOfFeeds.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
			this.nud_NumberOfFeeds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nud_NumberOfFeeds.Name = "nud_NumberOfFeeds";
			this.nud_NumberOfFeeds.Size = new System.Drawing.Size(45, 20);
			this.nud_NumberOfFeeds.TabIndex = 5;
			this.nud_NumberOfFeeds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nud_NumberOfFeeds.Value = new decimal(new int[] { 10, 0, 0, 0 });
			this.nud_NumberOfFeeds.ValueChanged += new System.EventHandler(this.controls_ValueChanged);
			// 
			// ckb_Preview
			// 
			this.ckb_Preview.AutoSize = true;
			this.ckb_Preview.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.settingsBindingSource, "EnablePreview", true));
			this.ckb_Preview.Location = new System.Drawing.Point(221, 40);
			this.ckb_Preview.Name = "ckb_Preview";
			this.ckb_Preview.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ckb_Preview.Size = new System.Drawing.Size(111, 17);
			this.ckb_Preview.TabIndex = 6;
			this.ckb_Preview.Text = "Preview RSS item";
			this.ckb_Preview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ckb_Preview.UseVisualStyleBackColor = true;
			// 
			// lbl_NumberOfFeeds
			// 
			this.lbl_NumberOfFeeds.AutoSize = true;
			this.lbl_NumberOfFeeds.Location = new System.Drawing.Point(218, 18);
			this.lbl_NumberOfFeeds.Name = "lbl_NumberOfFeeds";
			this.lbl_NumberOfFeeds.Size = new System.Drawing.Size(156, 13);
			this.lbl_NumberOfFeeds.TabIndex = 4;
			this.lbl_NumberOfFeeds.Text = "Number of feeds per bookmark:";
			// 
			// nud_TimerValue
			// 
			this.nud_TimerValue.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.settingsBindingSource, "TimerValue", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N0"));
			this.nud_TimerValue.Location = new System.Drawing.Point(118, 14);
			this.nud_TimerValue.Maximum = new decimal(new int[] { 7200, 0, 0, 0 });
			this.nud_TimerValue.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nud_TimerValue.Name = "nud_TimerValue";
			this.nud_TimerValue.Size = new System.Drawing.Size(45, 20);
			this.nud_TimerValue.TabIndex = 1;
			this.nud_TimerValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nud_TimerValue.Value = new decimal(new int[] { 10, 0, 0, 0 });
			this.nud_TimerValue.ValueChanged += new System.EventHandler(this.controls_ValueChanged);
			// 
			// ckb_ShowBalloons
			// 
			this.ckb_ShowBalloons.AutoSize = true;
			this.ckb_ShowBalloons.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.settingsBindingSource, "ShowBalloons", true));
			this.ckb_ShowBalloons.Location = new System.Drawing.Point(14, 39);
			this.ckb_ShowBalloons.Name = "ckb_ShowBalloons";
			this.ckb_ShowBalloons.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ckb_ShowBalloons.Size = new System.Drawing.Size(149, 17);
			this.ckb_ShowBalloons.TabIndex = 2;
			this.ckb_ShowBalloons.Text = "Show notification balloons";
			this.ckb_ShowBalloons.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ckb_ShowBalloons.UseVisualStyleBackColor = true;
			this.ckb_ShowBalloons.CheckedChanged += new System.EventHandler(this.controls_ValueChanged);
			// 
			// lbl_Minutes
			// 
			this.lbl_Minutes.AutoSize = true;
			this.lbl_Minutes.Location = new System.Drawing.Point(164, 17);
			this.lbl_Minutes.Name = "lbl_Minutes";
			this.lbl_Minutes.Size = new System.Drawing.Size(43, 13);
			this.lbl_Minutes.TabIndex = 3;
			this.lbl_Minutes.Text = "minutes";
			// 
			// lbl_TimerValue
			// 
			this.lbl_TimerValue.AutoSize = true;
			this.lbl_TimerValue.Location = new System.Drawing.Point(11, 18);
			this.lbl_TimerValue.Name = "lbl_TimerValue";
			this.lbl_TimerValue.Size = new System.Drawing.Size(68, 13);
			this.lbl_TimerValue.TabIndex = 1;
			this.lbl_TimerValue.Text = "Refresh rate:";
			// 
			// grpbx_Sites
			// 
			this.grpbx_Sites.Controls.Add(this.btn_DelFeed);
			this.grpbx_Sites.Controls.Add(this.dgv_Feeds);
			this.grpbx_Sites.Controls.Add(this.btn_AddFeed);
			this.grpbx_Sites.Location = new System.Drawing.Point(3, 66);
			this.grpbx_Sites.Name = "grpbx_Sites";
			this.grpbx_Sites.Size = new System.Drawing.Size(466, 170);
			this.grpbx_Sites.TabIndex = 4;
			this.grpbx_Sites.TabStop = false;
			this.grpbx_Sites.Text = "Feeds";
			// 
			// btn_DelFeed
			// 
			this.btn_DelFeed.Location = new System.Drawing.Point(383, 141);
			this.btn_DelFeed.Name = "btn_DelFeed";
			this.btn_DelFeed.Size = new System.Drawing.Size(75, 23);
			this.btn_DelFeed.TabIndex = 3;
			this.btn_DelFeed.Text = "Remove";
			this.btn_DelFeed.UseVisualStyleBackColor = true;
			this.btn_DelFeed.Click += new System.EventHandler(this.btn_DelFeed_Click);
			// 
			// dgv_Feeds
			// 
			this.dgv_Feeds.AllowUserToAddRows = false;
			this.dgv_Feeds.AllowUserToDeleteRows = false;
			this.dgv_Feeds.AllowUserToResizeColumns = false;
			this.dgv_Feeds.AllowUserToResizeRows = false;
			this.dgv_Feeds.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_Feeds.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.Name_Id,
				this.Url});
			this.dgv_Feeds.Location = new System.Drawing.Point(9, 20);
			this.dgv_Feeds.MultiSelect = false;
			this.dgv_Feeds.Name = "dgv_Feeds";
			this.dgv_Feeds.ReadOnly = true;
			this.dgv_Feeds.RowHeadersVisible = false;
			this.dgv_Feeds.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgv_Feeds.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgv_Feeds.Size = new System.Drawing.Size(447, 115);
			this.dgv_Feeds.TabIndex = 2;
			this.dgv_Feeds.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Feeds_CellDoubleClick);
			// 
			// Name_Id
			// 
			this.Name_Id.HeaderText = "Name";
			this.Name_Id.Name = "Name_Id";
			this.Name_Id.ReadOnly = true;
			// 
			// Url
			// 
			this.Url.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Url.HeaderText = "Url";
			this.Url.Name = "Url";
			this.Url.ReadOnly = true;
			// 
			// btn_AddFeed
			// 
			this.btn_AddFeed.Location = new System.Drawing.Point(302, 141);
			this.btn_AddFeed.Name = "btn_AddFeed";
			this.btn_AddFeed.Size = new System.Drawing.Size(75, 23);
			this.btn_AddFeed.TabIndex = 1;
			this.btn_AddFeed.Text = "Add feed";
			this.btn_AddFeed.UseVisualStyleBackColor = true;
			this.btn_AddFeed.Click += new System.EventHandler(this.btn_AddFeed_Click);
			// 
			// grpbx_ActionBox
			// 
			this.grpbx_ActionBox.Controls.Add(this.btn_About);
			this.grpbx_ActionBox.Controls.Add(this.btn_Close);
			this.grpbx_ActionBox.Controls.Add(this.btn_Save);
			this.grpbx_ActionBox.Location = new System.Drawing.Point(3, 236);
			this.grpbx_ActionBox.Name = "grpbx_ActionBox";
			this.grpbx_ActionBox.Size = new System.Drawing.Size(466, 45);
			this.grpbx_ActionBox.TabIndex = 5;
			this.grpbx_ActionBox.TabStop = false;
			this.grpbx_ActionBox.Text = "Actions";
			// 
			// btn_About
			// 
			this.btn_About.Location = new System.Drawing.Point(9, 15);
			this.btn_About.Name = "btn_About";
			this.btn_About.Size = new System.Drawing.Size(75, 23);
			this.btn_About.TabIndex = 7;
			this.btn_About.Text = "&About";
			this.btn_About.UseVisualStyleBackColor = true;
			this.btn_About.Click += new System.EventHandler(this.btn_About_Click);
			// 
			// btn_Close
			// 
			this.btn_Close.Location = new System.Drawing.Point(383, 15);
			this.btn_Close.Name = "btn_Close";
			this.btn_Close.Size = new System.Drawing.Size(75, 23);
			this.btn_Close.TabIndex = 6;
			this.btn_Close.Text = "&Close";
			this.btn_Close.UseVisualStyleBackColor = true;
			this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
			// 
			// btn_Save
			// 
			this.btn_Save.Location = new System.Drawing.Point(302, 15);
			this.btn_Save.Name = "btn_Save";
			this.btn_Save.Size = new System.Drawing.Size(75, 23);
			this.btn_Save.TabIndex = 5;
			this.btn_Save.Text = "&Save";
			this.btn_Save.UseVisualStyleBackColor = true;
			this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
			// 
			// tsmi_Feeds
			// 
			this.tsmi_Feeds.Name = "tsmi_Feeds";
			this.tsmi_Feeds.Size = new System.Drawing.Size(150, 22);
			this.tsmi_Feeds.Text = "Feeds";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(147, 6);
			// 
			// tsmi_Configuration
			// 
			this.tsmi_Configuration.Name = "tsmi_Configuration";
			this.tsmi_Configuration.Size = new System.Drawing.Size(150, 22);
			this.tsmi_Configuration.Text = "Configuration";
			this.tsmi_Configuration.Click += new System.EventHandler(this.tsmi_Configuration_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(147, 6);
			// 
			// tsmi_Exit
			// 
			this.tsmi_Exit.Name = "tsmi_Exit";
			this.tsmi_Exit.Size = new System.Drawing.Size(150, 22);
			this.tsmi_Exit.Text = "Exit";
			// 
			// ctxms_ContextMenu
			// 
			this.ctxms_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsmi_Feeds,
				this.toolStripSeparator2,
				this.tsmi_Configuration,
				this.toolStripSeparator1,
				this.tsmi_Exit});
			this.ctxms_ContextMenu.Name = "ctxms_ContextMenu";
			this.ctxms_ContextMenu.Size = new System.Drawing.Size(151, 82);
			// 
			// trayIcon
			// 
			this.trayIcon.BalloonTipText = "Right click for options";
			this.trayIcon.ContextMenuStrip = this.ctxms_ContextMenu;
			this.trayIcon.Text = "Right click for settings";
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
			this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
			// 
			// lbl_GridTip
			// 
			this.lbl_GridTip.AutoSize = true;
			this.lbl_GridTip.Location = new System.Drawing.Point(12, 207);
			this.lbl_GridTip.Name = "lbl_GridTip";
			this.lbl_GridTip.Size = new System.Drawing.Size(134, 13);
			this.lbl_GridTip.TabIndex = 4;
			this.lbl_GridTip.Text = "* Double click a row to edit";
			// 
			// settingsBindingSource
			// 
			this.settingsBindingSource.DataSource = typeof(Garbebex.Apps.TrayFeeder.Model.Settings);
			// 
			// ConfigurationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(472, 286);
			this.ControlBox = false;
			this.Controls.Add(this.lbl_GridTip);
			this.Controls.Add(this.grpbx_Sites);
			this.Controls.Add(this.grpbx_ActionBox);
			this.Controls.Add(this.grpbx_General);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(478, 318);
			this.MinimumSize = new System.Drawing.Size(478, 318);
			this.Name = "ConfigurationForm";
			this.Text = "Configuration - TrayFeeder";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Resize += new System.EventHandler(this.ConfigurationForm_Resize);
			this.grpbx_General.ResumeLayout(false);
			this.grpbx_General.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nud_NumberOfFeeds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_TimerValue)).EndInit();
			this.grpbx_Sites.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgv_Feeds)).EndInit();
			this.grpbx_ActionBox.ResumeLayout(false);
			this.ctxms_ContextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.GroupBox grpbx_General;
		private System.Windows.Forms.Label lbl_Minutes;
		private System.Windows.Forms.Label lbl_TimerValue;
		private System.Windows.Forms.CheckBox ckb_ShowBalloons;
		private System.Windows.Forms.GroupBox grpbx_Sites;
		private System.Windows.Forms.GroupBox grpbx_ActionBox;
		private System.Windows.Forms.Button btn_Close;
		private System.Windows.Forms.Button btn_Save;
		private System.Windows.Forms.NumericUpDown nud_TimerValue;
		private System.Windows.Forms.BindingSource settingsBindingSource;
		private System.Windows.Forms.ToolStripMenuItem tsmi_Feeds;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem tsmi_Configuration;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem tsmi_Exit;
		private System.Windows.Forms.ContextMenuStrip ctxms_ContextMenu;
		private System.Windows.Forms.NotifyIcon trayIcon;
		private System.Windows.Forms.Button btn_About;
		private System.Windows.Forms.NumericUpDown nud_NumberOfFeeds;
		private System.Windows.Forms.Label lbl_NumberOfFeeds;
		private System.Windows.Forms.Button btn_AddFeed;
		private System.Windows.Forms.DataGridView dgv_Feeds;
		private System.Windows.Forms.Button btn_DelFeed;
		private System.Windows.Forms.DataGridViewTextBoxColumn Name_Id;
		private System.Windows.Forms.DataGridViewTextBoxColumn Url;
		private System.Windows.Forms.CheckBox ckb_Preview;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.Label lbl_GridTip;
	}
}
