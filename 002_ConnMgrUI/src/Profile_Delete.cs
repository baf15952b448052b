/*
 * Modal confirmation shown by ProfileMain before a profile is deleted; the caller acts only when
 * ShowDialog returns OK. Each button sets DialogResult before closing. Closing through the title
 * bar instead makes ShowDialog return Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ConnMgrUI
{
	public class Profile_Delete : System.Windows.Forms.Form
	{
		private System.Drawing.Image Image_Info;

		private System.Windows.Forms.PictureBox pictureBox_Icon;

		private System.Windows.Forms.Label label_Info;

		private System.Windows.Forms.Button button_Cancel;

		private System.Windows.Forms.Button button_OK;

		private System.ComponentModel.Container components;

		/// <summary>Asks to confirm the deletion of the profile szName; OK answers yes.</summary>
		public Profile_Delete(int iType, string szName)
		{
			InitializeComponent();
			this.Text = "Delete Profile";
			// The profile name is placed in quotes in the prompt. The title is set here, replacing
			// the designer text.
			label_Info.Text = "Do you want to delete the profile \"" + szName + "\"?";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Profile_Delete));
			this.pictureBox_Icon = new System.Windows.Forms.PictureBox();
			this.label_Info = new System.Windows.Forms.Label();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)this.pictureBox_Icon).BeginInit();
			base.SuspendLayout();
			this.pictureBox_Icon.Image = ((System.Drawing.Image)resources.GetObject("pictureBox_Icon.Image"));
			this.pictureBox_Icon.Location = new System.Drawing.Point(20, 38);
			this.pictureBox_Icon.Name = "pictureBox_Icon";
			this.pictureBox_Icon.Size = new System.Drawing.Size(56, 56);
			this.pictureBox_Icon.TabIndex = 1;
			this.pictureBox_Icon.TabStop = false;
			this.label_Info.Font = new System.Drawing.Font("Segoe UI", 13f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 136);
			this.label_Info.Location = new System.Drawing.Point(94, 12);
			this.label_Info.Name = "label_Info";
			this.label_Info.Size = new System.Drawing.Size(330, 106);
			this.label_Info.TabIndex = 2;
			this.label_Info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Cancel.Font = new System.Drawing.Font("Segoe UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 136);
			this.button_Cancel.Location = new System.Drawing.Point(305, 151);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(118, 24);
			this.button_Cancel.TabIndex = 5;
			this.button_Cancel.Text = "Cancel";
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_OK.Font = new System.Drawing.Font("Segoe UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 136);
			this.button_OK.Location = new System.Drawing.Point(184, 151);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(118, 24);
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
			this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.ClientSize = new System.Drawing.Size(434, 184);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.label_Info);
			this.Controls.Add(this.pictureBox_Icon);
			this.Font = new System.Drawing.Font("Segoe UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 136);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Profile_Delete";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Profile_Delete";
			this.Load += new System.EventHandler(this.Profile_Delete_Load);
			((System.ComponentModel.ISupportInitialize)this.pictureBox_Icon).EndInit();
			base.ResumeLayout(false);
		}

		private void Profile_Delete_Load(object sender, System.EventArgs e)
		{
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
			base.Close();
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			base.Close();
		}
	}
}
