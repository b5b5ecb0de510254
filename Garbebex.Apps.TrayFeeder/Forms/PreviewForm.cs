/*
 * Shows one feed item's description in an embedded browser, with buttons to open the item's link
 * or close the window. The constructor builds the controls, loads the sanitized description, then
 * stores the item so the open-article handler can read its link later. Closing, or a successful
 * link launch, disposes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garbebex.Apps.TrayFeeder.Model;
using System.Diagnostics;
using Ganss.Xss;

namespace Garbebex.Apps.TrayFeeder.Forms
{
    public class PreviewForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btn_ReadArticle;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.WebBrowser web_RssItem;

        private RSSItem _item;
        #region designer code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewForm));
            this.btn_ReadArticle = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.web_RssItem = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // btn_ReadArticle
            // 
            this.btn_ReadArticle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ReadArticle.Location = new System.Drawing.Point(311, 298);
            this.btn_ReadArticle.Name = "btn_ReadArticle";
            this.btn_ReadArticle.Size = new System.Drawing.Size(75, 23);
            this.btn_ReadArticle.TabIndex = 1;
            this.btn_ReadArticle.Text = "Open article";
            this.btn_ReadArticle.UseVisualStyleBackColor = true;
            this.btn_ReadArticle.Click += new System.EventHandler(this.btn_ReadArticle_Click);
            // 
            // btn_close
            // 
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.Location = new System.Drawing.Point(392, 298);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 2;
            this.btn_close.Text = "Close";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // web_RssItem
            // 
            this.web_RssItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.web_RssItem.IsWebBrowserContextMenuEnabled = false;
            this.web_RssItem.Location = new System.Drawing.Point(2, 3);
            this.web_RssItem.MinimumSize = new System.Drawing.Size(20, 20);
            this.web_RssItem.Name = "web_RssItem";
            this.web_RssItem.Size = new System.Drawing.Size(469, 289);
            this.web_RssItem.TabIndex = 4;
            // 
            // PreviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 326);
            this.Controls.Add(this.web_RssItem);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_ReadArticle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(480, 360);
            this.Name = "PreviewForm";
            this.Text = "Article preview";
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        public PreviewForm(RSSItem item)
        {
            this.InitializeComponent();
            if (!string.IsNullOrEmpty(item.Description))
            {
                // The feed's HTML comes from outside, so scripts and other active content are removed first.
                web_RssItem.DocumentText = new HtmlSanitizer().Sanitize(item.Description.Trim());
            }
            else
            {
                // A null or empty description shows this plain text rather than a blank page.
                web_RssItem.DocumentText = "No description present in feed.";
            }
            _item = item;
        }

        void btn_ReadArticle_Click(object sender, EventArgs e)
        {
            try
            {
                Uri articleUri;
                // Only absolute http or https links are launched; relative, malformed or
                // other-scheme links show the error and return.
                if (!Uri.TryCreate(_item.Link, UriKind.Absolute, out articleUri)
                    || (articleUri.Scheme != Uri.UriSchemeHttp && articleUri.Scheme != Uri.UriSchemeHttps))
                {
                    MessageBox.Show("Unable to start browser");
                    return;
                }
                // Any exception from launching falls to the catch below and shows the same
                // message.
                Process.Start(articleUri.AbsoluteUri);
                // Reached only after a launch succeeds, so after a failure the preview stays open.
                this.Dispose();
            }
            catch
            {
                MessageBox.Show("Unable to start browser");
            }                
        }

        void btn_Close_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
    }
}
