/*
 * Shows a small fixed dialog with one text box filled with the constructor's string; OK or Enter
 * closes it with DialogResult.OK, while Cancel or Escape closes it with DialogResult.Cancel, and
 * the box keeps whatever was typed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlSystem
{
	/// <summary>
	/// Edits the text of one script cell. Form1 reads select_item after OK.
	/// </summary>
	public class Form2 : System.Windows.Forms.Form
	{
		public System.Windows.Forms.TextBox select_item;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;

		public Form2(string item)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			select_item.Text = item;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.select_item = new System.Windows.Forms.TextBox();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// select_item
			// 
			this.select_item.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.select_item.Location = new System.Drawing.Point(16, 16);
			this.select_item.Name = "select_item";
			this.select_item.Size = new System.Drawing.Size(160, 20);
			this.select_item.TabIndex = 0;
			// 
			// ok
			// 
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ok.Location = new System.Drawing.Point(16, 48);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(72, 23);
			this.ok.TabIndex = 1;
			this.ok.Text = "OK";
			// 
			// cancel
			// 
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cancel.Location = new System.Drawing.Point(104, 48);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(72, 23);
			this.cancel.TabIndex = 2;
			this.cancel.Text = "Cancel";
			// 
			// Form2
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(192, 86);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.select_item,
																		  this.ok,
																		  this.cancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Modify";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
