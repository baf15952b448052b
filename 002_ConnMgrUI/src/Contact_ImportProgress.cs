using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using LunarCBLComponents.Controls;
using Std;

namespace ConnMgrUI
{
	public partial class Contact_ImportProgress : System.Windows.Forms.Form
	{
		public int iHwnd;

		private System.Drawing.Image Image_COPY_00;
		private System.Drawing.Image Image_Import_01;
		private System.Drawing.Image Image_Import_02;
		private System.Drawing.Image Image_Import_03;
		private System.Drawing.Image Image_Import_04;

		private System.Drawing.Image Image_Export_01;
		private System.Drawing.Image Image_Export_02;
		private System.Drawing.Image Image_Export_03;
		private System.Drawing.Image Image_Export_04;

		private bool bIn_Import;
		private int iIn_SrcType;

		private int iCount;
		private bool bFormRunning;

		private System.String szIn_Source;

		private bool bEriccsonModule;

		private int iMaxLength_Name;

		private LunarCBList mIn_List;
		private unsafe ContactListHandle* vLocal_ContactList;
		private unsafe GroupListHandle* vImportedMobiles;

		private Thread tImportExport_Thread;

		public System.Resources.ResourceManager resources_Contact_ImportProgress;

		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.PictureBox pictureBox_Animation;
		private System.Windows.Forms.Label label_Desc;
		private System.Windows.Forms.Label label_Percent;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Timer timer_Check;

		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.pictureBox_Animation = new System.Windows.Forms.PictureBox();
			this.label_Desc = new System.Windows.Forms.Label();
			this.label_Percent = new System.Windows.Forms.Label();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.timer_Check = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Animation)).BeginInit();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(30, 122);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(300, 15);
			this.progressBar1.TabIndex = 0;
			// 
			// pictureBox_Animation
			// 
			this.pictureBox_Animation.Location = new System.Drawing.Point(30, 15);
			this.pictureBox_Animation.Name = "pictureBox_Animation";
			this.pictureBox_Animation.Size = new System.Drawing.Size(345, 56);
			this.pictureBox_Animation.TabIndex = 1;
			this.pictureBox_Animation.TabStop = false;
			// 
			// label_Desc
			// 
			this.label_Desc.Location = new System.Drawing.Point(30, 84);
			this.label_Desc.Name = "label_Desc";
			this.label_Desc.Size = new System.Drawing.Size(345, 35);
			this.label_Desc.TabIndex = 2;
			// 
			// label_Percent
			// 
			this.label_Percent.AutoSize = true;
			this.label_Percent.Location = new System.Drawing.Point(336, 122);
			this.label_Percent.Name = "label_Percent";
			this.label_Percent.Size = new System.Drawing.Size(28, 19);
			this.label_Percent.TabIndex = 3;
			this.label_Percent.Text = "0%";
			// 
			// button_Cancel
			// 
			this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Cancel.Location = new System.Drawing.Point(305, 151);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(118, 24);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// timer_Check
			// 
			this.timer_Check.Interval = 1000;
			this.timer_Check.Tick += new System.EventHandler(this.timer_Check_Tick);
			// 
			// Contact_ImportProgress
			// 
			this.ClientSize = new System.Drawing.Size(434, 184);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.label_Percent);
			this.Controls.Add(this.label_Desc);
			this.Controls.Add(this.pictureBox_Animation);
			this.Controls.Add(this.progressBar1);
			this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 
				((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Contact_ImportProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Contact_ImportProgress";
			this.Shown += new System.EventHandler(this.Contact_ImportProgress_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Contact_ImportProgress_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Animation)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Steps the animation once per tick; with an interval of 1000 ms that is one frame a
		/// second. iCount runs from 0 to 4. Frame 0 is the shared copy image and frames 1-4 depend
		/// on import or export, so a full cycle takes five seconds.
		/// </summary>
		private void timer_Check_Tick(object sender, System.EventArgs e)
		{
			if (bIn_Import)
			{
				if (0 == iCount)
					pictureBox_Animation.Image = Image_COPY_00;
				else
				if (1 == iCount)
					pictureBox_Animation.Image = Image_Import_01;
				else
				if (2 == iCount)
					pictureBox_Animation.Image = Image_Import_02;
				else
				if (3 == iCount)
					pictureBox_Animation.Image = Image_Import_03;
				else
				if (4 == iCount)
					pictureBox_Animation.Image = Image_Import_04;
			}
			else
			{
				if (0 == iCount)
					pictureBox_Animation.Image = Image_COPY_00;
				else
				if (1 == iCount)
					pictureBox_Animation.Image = Image_Export_01;
				else
				if (2 == iCount)
					pictureBox_Animation.Image = Image_Export_02;
				else
				if (3 == iCount)
					pictureBox_Animation.Image = Image_Export_03;
				else
				if (4 == iCount)
					pictureBox_Animation.Image = Image_Export_04;
			}

			// Wraps after frame 4: a count of 4 shows frame 04 and then resets to 0. Any value
			// outside 0..4 leaves the image unchanged for that tick.
			if (iCount >= 4)
				iCount = 0;
			else
				iCount++;
		}

		/// <summary>
		/// Starting the copy from Shown lets the dialog paint before the work begins. CopyProc then
		/// runs off the UI thread, so it must not touch controls directly.
		/// </summary>
		private void Contact_ImportProgress_Shown(object sender, System.EventArgs e)
		{

			tImportExport_Thread = new Thread(new ThreadStart(this.CopyProc));

			tImportExport_Thread.Start();
		}

		/// <summary>
		/// As in Contact_CreateGroup, the temporary buffer is freed when AssignNativeString
		/// returns.
		/// </summary>
		private unsafe void MarshalString(String s, NativeStringBuffer* os)
		{
			char* chars = (char*)(Marshal.StringToHGlobalUni(s)).ToPointer();
			Module1.AssignNativeString(os, chars);
			Marshal.FreeHGlobal(new IntPtr((void*)chars));
		}
	}
}
