using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlSystem
{
	/// <summary>
	/// The About dialog: shows the given lines, one per line, in order.
	/// </summary>
	public class Form3 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label info;
		private System.Windows.Forms.Button ok;

		public Form3(string[] info_list)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			info.Text = String.Join(Environment.NewLine, info_list);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.info = new System.Windows.Forms.Label();
			this.ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// info
			// 
			this.info.Location = new System.Drawing.Point(16, 16);
			this.info.Name = "info";
			this.info.Size = new System.Drawing.Size(352, 176);
			this.info.TabIndex = 0;
			// 
			// ok
			// 
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ok.Location = new System.Drawing.Point(152, 200);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(72, 23);
			this.ok.TabIndex = 1;
			this.ok.Text = "OK";
			// 
			// Form3
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 238);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.info,
																		  this.ok});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form3";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
