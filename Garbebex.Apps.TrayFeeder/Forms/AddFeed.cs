/*
 * Dialog for entering a feed's name and URL for a ConfigurationForm. Built without a bookmark, it
 * adds a feed. Built with one, it starts filled with that bookmark's values, and OK passes the old
 * bookmark and the new values to the parent to replace it. OK checks the fields first and stays
 * open on any failure; Cancel closes through the DialogResult set on its button.
 */
using System;
using System.Windows.Forms;
using Garbebex.Apps.TrayFeeder.Model;
using Garbebex.Shared.Common.Validation;

namespace Garbebex.Apps.TrayFeeder.Forms
{
    public class AddFeed : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lbl_Name;
        private System.Windows.Forms.Label lbl_Url;
        private System.Windows.Forms.TextBox txt_Name;
        private System.Windows.Forms.TextBox txt_Url;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Button btn_Cancel;

        private ConfigurationForm _parent;
        /// <summary>
        /// Null in add mode; otherwise the bookmark that OK replaces through UpdateFeed.
        /// </summary>
        private Bookmark _bookmark;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbl_Name = new System.Windows.Forms.Label();
            this.lbl_Url = new System.Windows.Forms.Label();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.txt_Url = new System.Windows.Forms.TextBox();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Name
            // 
            this.lbl_Name.AutoSize = true;
            this.lbl_Name.Location = new System.Drawing.Point(12, 15);
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Size = new System.Drawing.Size(38, 13);
            this.lbl_Name.TabIndex = 0;
            this.lbl_Name.Text = "Name:";
            // 
            // lbl_Url
            // 
            this.lbl_Url.AutoSize = true;
            this.lbl_Url.Location = new System.Drawing.Point(12, 41);
            this.lbl_Url.Name = "lbl_Url";
            this.lbl_Url.Size = new System.Drawing.Size(23, 13);
            this.lbl_Url.TabIndex = 2;
            this.lbl_Url.Text = "Url:";
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new System.Drawing.Point(56, 12);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(316, 20);
            this.txt_Name.TabIndex = 1;
            // 
            // txt_Url
            // 
            this.txt_Url.Location = new System.Drawing.Point(56, 38);
            this.txt_Url.Name = "txt_Url";
            this.txt_Url.Size = new System.Drawing.Size(316, 20);
            this.txt_Url.TabIndex = 3;
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(216, 68);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 4;
            this.btn_Ok.Text = "&OK";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(297, 68);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "&Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // AddFeed
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(384, 101);
            this.Controls.Add(this.lbl_Name);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.lbl_Url);
            this.Controls.Add(this.txt_Url);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddFeed";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Feed - TrayFeeder";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Opens an empty dialog that adds a feed to the parent.
        /// </summary>
        public AddFeed(ConfigurationForm parent)
            : this(parent, null)
        {
        }

        /// <summary>
        /// Opens the dialog filled in with the bookmark, which OK replaces.
        /// </summary>
        public AddFeed(ConfigurationForm parent, Bookmark bookmark)
        {
            this.InitializeComponent();
            _parent = parent;
            _bookmark = bookmark;
            if (bookmark != null)
            {
                txt_Name.Text = bookmark.Name;
                txt_Url.Text = bookmark.Url;
            }
        }

        void btn_Ok_Click(object sender, EventArgs e)
        {
            // Each failed check shows a message and returns, leaving the dialog open with the
            // entered text kept; an empty URL never reaches ValidateUrl.
            if (string.IsNullOrEmpty(txt_Name.Text) || string.IsNullOrEmpty(txt_Url.Text))
            {
                MessageBox.Show("Please enter a name and a URL.");
                return;
            }
            if (!FieldValidator.ValidateUrl(txt_Url.Text))
            {
                MessageBox.Show("This is not a valid URL.");
                return;
            }

            if (_bookmark == null)
            {
                _parent.AddFeed(txt_Name.Text, txt_Url.Text);
            }
            else
            {
                _parent.UpdateFeed(_bookmark, txt_Name.Text, txt_Url.Text);
            }
            this.Close();
        }
    }
}
