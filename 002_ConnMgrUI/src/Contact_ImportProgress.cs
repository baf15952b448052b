/*
 * Copies the ticked rows of a check-box list between the PC store and the SIM card on a worker
 * thread, with a dialog showing progress. The constructor records the direction and the SIM name
 * limit and starts a one-second animation timer. The Shown event starts CopyProc, which posts
 * progress and completion back to the UI thread with BeginInvoke. CopyProc creates the native
 * lists that Contact_ImportProgress_FormClosing frees. That handler clears bFormRunning and joins
 * the thread before freeing them, so the worker is finished with the lists by then.
 */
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

		/// <summary>
		/// Animation frames: frame 0 is shared by both directions, frames 1 to 4 are picked per
		/// direction by timer_Check_Tick.
		/// </summary>
		private System.Drawing.Image Image_COPY_00;
		private System.Drawing.Image Image_Import_01;
		private System.Drawing.Image Image_Import_02;
		private System.Drawing.Image Image_Import_03;
		private System.Drawing.Image Image_Import_04;

		private System.Drawing.Image Image_Export_01;
		private System.Drawing.Image Image_Export_02;
		private System.Drawing.Image Image_Export_03;
		private System.Drawing.Image Image_Export_04;

		/// <summary>
		/// True copies SIM rows into the PC store; false copies PC rows onto the SIM card.
		/// </summary>
		private bool bIn_Import;
		private int iIn_SrcType;

		/// <summary>
		/// Frame counter for the animation, cycling 0 to 4.
		/// </summary>
		private int iCount;
		/// <summary>
		/// Set by the constructor and cleared by Contact_ImportProgress_FormClosing on the UI
		/// thread; CopyProc reads it before each row and before posting CopyDone.
		/// </summary>
		private bool bFormRunning;

		private System.String szIn_Source;

		private bool bEriccsonModule;

		private int iMaxLength_Name;

		private LunarCBList mIn_List;
		private unsafe ContactListHandle* vLocal_ContactList;
		/// <summary>
		/// Numbers already present at the target, built once by CopyProc before its copy loop.
		/// </summary>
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

		/// <summary>
		/// Copies the ticked rows of list (check, name, number, id): from the SIM card to the PC
		/// store on import, from the PC store to the SIM card on export.
		/// </summary>
		public Contact_ImportProgress(bool bImport, int iSrcType, String szSource, LunarCBList list)
		{
			InitializeComponent();
			resources_Contact_ImportProgress = new System.Resources.ResourceManager(typeof(Contact_ImportProgress));
			bIn_Import = bImport;
			iIn_SrcType = iSrcType;
			szIn_Source = szSource;
			mIn_List = list;
			// The SIM name limit is read once here and used for every exported row.
			iMaxLength_Name = Module1.Device.SIMPhonebookNameLength();
			this.Text = resources_Contact_ImportProgress.GetString(bImport ? "Title_Import" : "Title_Export");
			label_Desc.Text = String.Format(resources_Contact_ImportProgress.GetString(bImport ? "label_Desc_Import" : "label_Desc_Export"), szSource);
			button_Cancel.Text = resources_Contact_ImportProgress.GetString("button_Cancel");
			bFormRunning = true;
			// Only the animation starts here; the copy itself waits for the Shown event.
			timer_Check.Start();
		}

		/// <summary>
		/// Runs on tImportExport_Thread. A number already at the target (vImportedMobiles) is
		/// skipped; a name going to the SIM card is cut to its limit. Stops when the window closes
		/// or the SIM card takes no more, and then closes the window.
		/// </summary>
		private unsafe void CopyProc()
		{
			PCStore store = PCStore.Load();
			System.Collections.Generic.List<String> mobiles = new System.Collections.Generic.List<String>();
			// Numbers already at the target are gathered: the PC store's mobiles on import, the
			// SIM card's numbers on export.
			if (bIn_Import)
			{
				foreach (PCStore.Contact contact in store.Contacts)
					mobiles.Add(contact.Mobile);
			}
			else
			{
				foreach (LibSyncMgrLib.SIMPhonebookEntry entry in Module1.Device.ReadSIMPhonebook())
					mobiles.Add(entry.Number);
			}
			// Both lists are made on the worker thread and freed on the UI thread in
			// Contact_ImportProgress_FormClosing, after Join.
			vLocal_ContactList = Module1.NewContactList(store.Contacts);
			vImportedMobiles = Module1.NewGroupList(mobiles);

			System.Collections.Generic.List<LCBLItem> rows = new System.Collections.Generic.List<LCBLItem>();
			// Ticked rows are gathered first so the row count used for the percentage stays fixed.
			for (int i = 0; i < mIn_List.Items.Count; i++)
			{
				if (mIn_List.Items[i].SubItems[0].Checked)
					rows.Add(mIn_List.Items[i]);
			}

			// bFormRunning is checked before each row, so a close lets the current row finish and
			// then stops the loop.
			for (int done = 0; done < rows.Count && bFormRunning; done++)
			{
				String szName = rows[done].SubItems[1].Text;
				String szNumber = rows[done].SubItems[2].Text;
				// vImportedMobiles is not updated inside the loop, so the duplicate check only
				// covers numbers present before the copy began.
				if (!IsImported(szNumber))
				{
					if (bIn_Import)
					{
						Module1.GetContacts(vLocal_ContactList).Add(PCStore.NewContact(szName, szNumber));
					}
					else
					{
						// With a limit of 14, a 20-character name keeps its first 14 characters.
						if (szName.Length > iMaxLength_Name)
							szName = szName.Substring(0, iMaxLength_Name);
						// A negative result ends the loop; the remaining rows are not sent, but
						// CopyDone is still posted.
						if (Module1.Device.AddSIMPhonebookEntry(szName, szNumber) < 0)
							break;
					}
				}
				// Integer percentage posted to the UI thread; with 3 rows the bar shows 33, 66,
				// then 100. Skipped duplicates still advance it.
				BeginInvoke(new ProgressResult(ShowProgress), new object[] { (done + 1) * 100 / rows.Count });
			}

			// The store is saved only on import, and also when the loop stopped early.
			if (bIn_Import)
				store.Save();
			// Not posted after a close, since the form is already going away.
			if (bFormRunning)
				BeginInvoke(new MethodInvoker(CopyDone));
		}

		private delegate void ProgressResult(int iPercent);

		private void ShowProgress(int iPercent)
		{
			progressBar1.Value = iPercent;
			label_Percent.Text = iPercent + "%";
		}

		/// <summary>
		/// Setting DialogResult on a form shown modally closes it, which runs
		/// Contact_ImportProgress_FormClosing.
		/// </summary>
		private void CopyDone()
		{
			DialogResult = DialogResult.OK;
		}

		private unsafe bool IsImported(String szNumber)
		{
			// Linear scan with an exact string comparison, so "0123" and "+44123" count as
			// different numbers.
			for (uint i = 0; i < Module1.GetGroupCount(vImportedMobiles); i++)
			{
				if (Module1.GetNativeString(Module1.GetGroupAt(vImportedMobiles, i)) == szNumber)
					return true;
			}
			return false;
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Stops the copy after the row it is on and waits for it, then frees its lists.
		/// </summary>
		private unsafe void Contact_ImportProgress_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Order matters: clearing the flag lets the worker leave its loop, Join waits for it,
			// and only then are the lists it uses freed.
			bFormRunning = false;
			timer_Check.Stop();
			tImportExport_Thread.Join();

			Module1.ClearContactList(vLocal_ContactList);
			if (vLocal_ContactList != null)
				Module1.DeleteContactList(vLocal_ContactList, 1u);
			Module1.ClearGroupList(vImportedMobiles);
			if (vImportedMobiles != null)
				Module1.DeleteGroupList(vImportedMobiles, 1u);
		}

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
		/// Called once a second (Interval 1000); iCount runs 0,1,2,3,4,0 and picks the import or
		/// export frame for that step.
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

			if (iCount >= 4)
				iCount = 0;
			else
				iCount++;
		}

		private void Contact_ImportProgress_Shown(object sender, System.EventArgs e)
		{

			// Started from Shown, so the dialog is visible before any row is copied.
			tImportExport_Thread = new Thread(new ThreadStart(this.CopyProc));

			tImportExport_Thread.Start();
		}

		/// <summary>
		/// Copies s into unmanaged UTF-16 memory, hands it to Module1.AssignNativeString and frees
		/// it, so os must copy the text before this returns.
		/// </summary>
		private unsafe void MarshalString(String s, NativeStringBuffer* os)
		{
			char* chars = (char*)(Marshal.StringToHGlobalUni(s)).ToPointer();
			Module1.AssignNativeString(os, chars);
			Marshal.FreeHGlobal(new IntPtr(chars));
		}
	}
}
