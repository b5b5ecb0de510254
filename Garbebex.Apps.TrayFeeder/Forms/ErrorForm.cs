/*
 * Dialog that shows one exception: its Message in the label and its full ToString text, with type
 * and stack trace, in a read-only scrolling box; Close ends it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace Garbebex.Apps.TrayFeeder.Forms
{
    public class ErrorForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lbl_Message;
        private System.Windows.Forms.TextBox txt_Details;
        private System.Windows.Forms.Button btn_Close;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbl_Message = new System.Windows.Forms.Label();
            this.txt_Details = new System.Windows.Forms.TextBox();
            this.btn_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Message
            // 
            this.lbl_Message.Location = new System.Drawing.Point(12, 9);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new System.Drawing.Size(448, 32);
            this.lbl_Message.TabIndex = 0;
            // 
            // txt_Details
            // 
            this.txt_Details.Location = new System.Drawing.Point(12, 44);
            this.txt_Details.Multiline = true;
            this.txt_Details.Name = "txt_Details";
            this.txt_Details.ReadOnly = true;
            this.txt_Details.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_Details.Size = new System.Drawing.Size(448, 180);
            this.txt_Details.TabIndex = 1;
            // 
            // btn_Close
            // 
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Close.Location = new System.Drawing.Point(385, 232);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 23);
            this.btn_Close.TabIndex = 2;
            this.btn_Close.Text = "&Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            // 
            // ErrorForm
            // 
            this.AcceptButton = this.btn_Close;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 264);
            this.Controls.Add(this.lbl_Message);
            this.Controls.Add(this.txt_Details);
            this.Controls.Add(this.btn_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorForm";
            this.Text = "Error - TrayFeeder";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public ErrorForm(Exception exception)
        {
            this.InitializeComponent();
            lbl_Message.Text = exception.Message;
            txt_Details.Text = exception.ToString();
        }
    }
}
