/*
 * Modal picker that fills a list from the SIM phonebook and appends the chosen entries to a text
 * box owned by the caller. After Load, timer_InitPhone checks Module1.bSIMPhoneBookReady every
 * second; once the flag is true it runs the same search used by the search label, the Enter key
 * and typing. bSearchContentEmpty is passed by ref to Module1's hint helpers and to GetSearchKey,
 * so it is shared state across all search events. countClick and timer_Reset together turn two
 * quick clicks into OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Resources;

namespace ConnMgrUI
{
	public partial class SMS_Phonebook : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox pTarget;

		private int countClick = 0;

		private System.Windows.Forms.Timer timer_SendEventToTray;

		private bool bSearchContentEmpty = false;

		private System.Resources.ResourceManager resources_SMS_PhoneBook;

		private System.Windows.Forms.Timer timer_InitPhone;

		private System.Windows.Forms.Button button_OK;

		private System.Windows.Forms.Button button_Cancel;

		private System.Windows.Forms.PictureBox pictureBox_Banner;

		private System.Windows.Forms.Label label_Title;

		private System.Windows.Forms.PictureBox pictureBox_Title;

		private System.Windows.Forms.TextBox textBox_Search;

		private System.Windows.Forms.PictureBox pictureBox_Search;

		private System.Windows.Forms.Label label_Search;

		private System.Windows.Forms.ListView listView_Phonebook;

		private System.Windows.Forms.ColumnHeader columnHeader_SIM_Name;

		private System.Windows.Forms.ColumnHeader columnHeader_SIM_Number;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Timer timer_Reset;

		/// <summary>Picks entries of the SIM phonebook for target, an SMS recipient box.</summary>
		public SMS_Phonebook(System.Windows.Forms.TextBox target)
		{
			this.InitializeComponent();
			this.pTarget = target;
			this.resources_SMS_PhoneBook = new System.Resources.ResourceManager(typeof(SMS_Phonebook));
			// The designer leaves these texts empty; they are filled here from the form's
			// resources after InitializeComponent has created the controls.
			this.Text = this.label_Title.Text = this.resources_SMS_PhoneBook.GetString("Title");
			this.columnHeader_SIM_Name.Text = this.resources_SMS_PhoneBook.GetString("Column_Name");
			this.columnHeader_SIM_Number.Text = this.resources_SMS_PhoneBook.GetString("Column_Number");
			this.button_OK.Text = this.resources_SMS_PhoneBook.GetString("button_OK");
			this.button_Cancel.Text = this.resources_SMS_PhoneBook.GetString("button_Cancel");
			// The flag goes by ref so Module1 can set it. The TextChanged handler and GetSearchKey
			// both depend on its value.
			Module1.ShowSearchHint(this.textBox_Search, ref this.bSearchContentEmpty, this.resources_SMS_PhoneBook.GetString("Search"));
		}

		private void SMS_Phonebook_Load(object sender, System.EventArgs e)
		{
			this.timer_InitPhone.Start();
		}

		/// <summary>Lists the SIM phonebook once it is ready.</summary>
		private void timer_InitPhone_Tick(object sender, System.EventArgs e)
		{
			if (Module1.bSIMPhoneBookReady)
			{
				// The timer is stopped first so the listing runs only once, however long the SIM
				// takes to become ready.
				this.timer_InitPhone.Stop();
				this.label_Search_Click(sender, e);
			}
		}

		private void label_Search_Click(object sender, System.EventArgs e)
		{
			Module1.ListSIMPhonebook(this.listView_Phonebook, Module1.GetSearchKey(this.textBox_Search, this.bSearchContentEmpty));
		}

		private void textBox_Search_TextChanged(object sender, System.EventArgs e)
		{
			// While the flag is set, text changes do not start a search.
			if (!this.bSearchContentEmpty)
			{
				this.label_Search_Click(sender, e);
			}
		}

		private void textBox_Search_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A mouse press and a key press both leave the hint state before the user types.
			Module1.LeaveSearchHint(this.textBox_Search, ref this.bSearchContentEmpty);
		}

		private void textBox_Search_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Module1.LeaveSearchHint(this.textBox_Search, ref this.bSearchContentEmpty);
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				this.label_Search_Click(sender, e);
			}
		}

		/// <summary>A second click on the same entry within timer_Reset's half second takes it.</summary>
		private void listView_Phonebook_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Clicking row A fires SelectedIndexChanged, which clears the count, and then MouseUp
			// raises it to 1. Another click on A before timer_Reset ticks makes it 2 and runs OK.
			// A click on row B instead clears the count and starts again at 1.
			this.countClick++;
			this.timer_Reset.Start();
			if (this.countClick == 2)
			{
				this.button_OK_Click(sender, e);
			}
		}

		/// <summary>Adds the selected entries to the recipient box as "Name &lt;number&gt;", comma separated.</summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			foreach (System.Windows.Forms.ListViewItem item in this.listView_Phonebook.SelectedItems)
			{
				// A comma is added only between entries. Starting from an empty box, picking
				// "Ann"/"123" and then "Bob"/"456" gives "Ann <123>,Bob <456>". A box ending in
				// "," gets no extra comma.
				string szSeparator = (this.pTarget.Text.Length == 0 || this.pTarget.Text.EndsWith(",")) ? "" : ",";
				this.pTarget.Text += szSeparator + item.Text + " <" + item.SubItems[1].Text + ">";
			}
			// Returns OK even if no row was selected, in which case the box is unchanged.
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
			base.Close();
		}

		/// <summary>Nothing in the program starts this timer and no tray window takes its events; a tick only stops it.</summary>
		private void timer_SendEventToTray_Tick(object sender, System.EventArgs e)
		{
			this.timer_SendEventToTray.Stop();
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMS_Phonebook));
			this.pictureBox_Banner = new System.Windows.Forms.PictureBox();
			this.pictureBox_Title = new System.Windows.Forms.PictureBox();
			this.label_Title = new System.Windows.Forms.Label();
			this.pictureBox_Search = new System.Windows.Forms.PictureBox();
			this.textBox_Search = new System.Windows.Forms.TextBox();
			this.label_Search = new System.Windows.Forms.Label();
			this.listView_Phonebook = new System.Windows.Forms.ListView();
			this.columnHeader_SIM_Name = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_SIM_Number = new System.Windows.Forms.ColumnHeader();
			this.timer_Reset = new System.Windows.Forms.Timer(this.components);
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.timer_InitPhone = new System.Windows.Forms.Timer(this.components);
			this.timer_SendEventToTray = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)this.pictureBox_Banner).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pictureBox_Title).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pictureBox_Search).BeginInit();
			base.SuspendLayout();
			this.pictureBox_Banner.Location = new System.Drawing.Point(0, 0);
			this.pictureBox_Banner.Name = "pictureBox_Banner";
			this.pictureBox_Banner.Size = new System.Drawing.Size(425, 50);
			this.pictureBox_Banner.TabIndex = 0;
			this.pictureBox_Banner.TabStop = false;
			this.pictureBox_Title.Image = ((System.Drawing.Image)resources.GetObject("pictureBox_Title.Image"));
			this.pictureBox_Title.Location = new System.Drawing.Point(9, 62);
			this.pictureBox_Title.Name = "pictureBox_Title";
			this.pictureBox_Title.Size = new System.Drawing.Size(32, 32);
			this.pictureBox_Title.TabIndex = 1;
			this.pictureBox_Title.TabStop = false;
			this.label_Title.AutoSize = true;
			this.label_Title.Font = new System.Drawing.Font("Segoe UI", 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 136);
			this.label_Title.Location = new System.Drawing.Point(47, 68);
			this.label_Title.Name = "label_Title";
			this.label_Title.Size = new System.Drawing.Size(0, 19);
			this.label_Title.TabIndex = 2;
			this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.pictureBox_Search.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox_Search.Image = ((System.Drawing.Image)resources.GetObject("pictureBox_Search.Image"));
			this.pictureBox_Search.Location = new System.Drawing.Point(9, 100);
			this.pictureBox_Search.Name = "pictureBox_Search";
			this.pictureBox_Search.Size = new System.Drawing.Size(22, 26);
			this.pictureBox_Search.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox_Search.TabIndex = 3;
			this.pictureBox_Search.TabStop = false;
			this.textBox_Search.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_Search.Location = new System.Drawing.Point(30, 100);
			this.textBox_Search.Name = "textBox_Search";
			this.textBox_Search.Size = new System.Drawing.Size(356, 26);
			this.textBox_Search.TabIndex = 4;
			this.textBox_Search.TextChanged += new System.EventHandler(this.textBox_Search_TextChanged);
			this.textBox_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Search_KeyDown);
			this.textBox_Search.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_Search_MouseDown);
			this.label_Search.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label_Search.Image = ((System.Drawing.Image)resources.GetObject("label_Search.Image"));
			this.label_Search.Location = new System.Drawing.Point(385, 100);
			this.label_Search.Name = "label_Search";
			this.label_Search.Size = new System.Drawing.Size(31, 26);
			this.label_Search.TabIndex = 5;
			this.label_Search.Click += new System.EventHandler(this.label_Search_Click);
			this.listView_Phonebook.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView_Phonebook.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader_SIM_Name, this.columnHeader_SIM_Number });
			this.listView_Phonebook.FullRowSelect = true;
			this.listView_Phonebook.Location = new System.Drawing.Point(9, 129);
			this.listView_Phonebook.Name = "listView_Phonebook";
			this.listView_Phonebook.Size = new System.Drawing.Size(407, 200);
			this.listView_Phonebook.TabIndex = 1;
			this.listView_Phonebook.UseCompatibleStateImageBehavior = false;
			this.listView_Phonebook.View = System.Windows.Forms.View.Details;
			this.listView_Phonebook.SelectedIndexChanged += new System.EventHandler(this.listView_Phonebook_SelectedIndexChanged);
			this.listView_Phonebook.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView_Phonebook_MouseUp);
			this.columnHeader_SIM_Name.Text = "";
			this.columnHeader_SIM_Name.Width = 224;
			this.columnHeader_SIM_Number.Text = "";
			this.columnHeader_SIM_Number.Width = 181;
			this.timer_Reset.Interval = 500;
			this.timer_Reset.Tick += new System.EventHandler(this.ResetCount);
			this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_OK.Location = new System.Drawing.Point(176, 338);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(118, 24);
			this.button_OK.TabIndex = 9;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Cancel.Location = new System.Drawing.Point(296, 338);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(118, 24);
			this.button_Cancel.TabIndex = 10;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			this.timer_InitPhone.Interval = 1000;
			this.timer_InitPhone.Tick += new System.EventHandler(this.timer_InitPhone_Tick);
			this.timer_SendEventToTray.Interval = 1000;
			this.timer_SendEventToTray.Tick += new System.EventHandler(this.timer_SendEventToTray_Tick);
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
			this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.ClientSize = new System.Drawing.Size(425, 371);
			this.Controls.Add(this.pictureBox_Title);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.listView_Phonebook);
			this.Controls.Add(this.label_Search);
			this.Controls.Add(this.textBox_Search);
			this.Controls.Add(this.label_Title);
			this.Controls.Add(this.pictureBox_Search);
			this.Controls.Add(this.pictureBox_Banner);
			this.Font = new System.Drawing.Font("Segoe UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 136);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
			this.Name = "SMS_Phonebook";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.SMS_Phonebook_Load);
			((System.ComponentModel.ISupportInitialize)this.pictureBox_Banner).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pictureBox_Title).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pictureBox_Search).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void listView_Phonebook_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A new selection starts the click count again, so two clicks on different rows never
			// count as a double pick.
			this.countClick = 0;
		}

		private void ResetCount(object sender, System.EventArgs e)
		{
			// Stops the timer so it does not tick again until the next MouseUp starts it.
			this.countClick = 0;
			this.timer_Reset.Stop();
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			// No DialogResult is set here; closing a modal form this way makes ShowDialog return
			// Cancel.
			base.Close();
		}
	}
}
