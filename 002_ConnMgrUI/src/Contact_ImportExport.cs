/*
 * A dialog that asks whether to import or export contacts and where from or to, then hands that
 * choice to Contact_ImportList. Each combo box holds one entry, the "SIMCard" resource string, at
 * index 0. The Import radio button's handler enables only the combo box on the chosen side. OK
 * opens the list window modally with the direction, the combo index and its text, and closes this
 * dialog with OK once that window returns. Cancel closes it with Cancel.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace ConnMgrUI
{
	public partial class Contact_ImportExport : Form
	{
		/// <summary>
		/// Index selected in both combo boxes at start; only one item is added to each, so 0 is the
		/// only valid index.
		/// </summary>
		private int iDefaultContactType;
		private string szDefailtStringForContacts;
		public ResourceManager resources_Contact_ImportExport;
		private Button button_OK;
		private Button button_Cancel;
		private Label label_Desc;
		private RadioButton radioButton_Import;
		private RadioButton radioButton_Export;
		private ComboBox comboBox_Import;
		private ComboBox comboBox_Export;
		private Container components;
		/// <summary>Fills both combo boxes with the places contacts are copied from or to; the SIM card (type 0) is the default.</summary>
		public Contact_ImportExport()
		{
			this.InitializeComponent();
			this.resources_Contact_ImportExport = new ResourceManager(typeof(Contact_ImportExport));
			this.iDefaultContactType = 0;
			// This text is the single combo entry and also becomes the source name that OK passes
			// on to the list window.
			this.szDefailtStringForContacts = this.resources_Contact_ImportExport.GetString("SIMCard");
			this.Text = this.resources_Contact_ImportExport.GetString("Title");
			this.label_Desc.Text = this.resources_Contact_ImportExport.GetString("label_Desc");
			this.button_OK.Text = this.resources_Contact_ImportExport.GetString("button_OK");
			this.button_Cancel.Text = this.resources_Contact_ImportExport.GetString("button_Cancel");
			this.comboBox_Import.Items.Add(this.szDefailtStringForContacts);
			this.comboBox_Export.Items.Add(this.szDefailtStringForContacts);
			// Set only after the item is added, because setting SelectedIndex to 0 on an empty
			// ComboBox throws ArgumentOutOfRangeException.
			this.comboBox_Import.SelectedIndex = this.iDefaultContactType;
			this.comboBox_Export.SelectedIndex = this.iDefaultContactType;
		}
		/// <summary>Opens the list of contacts to import from, or export to, the chosen place.</summary>
		private void button_OK_Click(object sender, EventArgs e)
		{
			bool bImport = this.radioButton_Import.Checked;
			// The combo box for the direction not chosen is ignored; its selection never reaches
			// the list window.
			ComboBox comboBox = bImport ? this.comboBox_Import : this.comboBox_Export;
			Contact_ImportList contact_ImportList = new Contact_ImportList(bImport, comboBox.SelectedIndex, comboBox.Text);
			contact_ImportList.ShowDialog();
			// OK is reported however the list window was closed, including when it was cancelled.
			base.DialogResult = DialogResult.OK;
			base.Close();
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
			this.button_OK = new Button();
			this.button_Cancel = new Button();
			this.label_Desc = new Label();
			this.radioButton_Import = new RadioButton();
			this.radioButton_Export = new RadioButton();
			this.comboBox_Import = new ComboBox();
			this.comboBox_Export = new ComboBox();
			base.SuspendLayout();
			this.button_OK.FlatStyle = FlatStyle.System;
			this.button_OK.Location = new Point(184, 151);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new Size(118, 24);
			this.button_OK.TabIndex = 3;
			this.button_OK.Click += new EventHandler(this.button_OK_Click);
			this.button_Cancel.FlatStyle = FlatStyle.System;
			this.button_Cancel.Location = new Point(305, 151);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new Size(118, 24);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
			this.label_Desc.Location = new Point(12, 13);
			this.label_Desc.Name = "label_Desc";
			this.label_Desc.Size = new Size(411, 34);
			this.label_Desc.TabIndex = 5;
			this.radioButton_Import.AutoSize = true;
			this.radioButton_Import.Checked = true;
			this.radioButton_Import.Location = new Point(22, 54);
			this.radioButton_Import.Name = "radioButton_Import";
			this.radioButton_Import.Size = new Size(69, 23);
			this.radioButton_Import.TabIndex = 6;
			this.radioButton_Import.TabStop = true;
			this.radioButton_Import.Text = "Import";
			this.radioButton_Import.UseVisualStyleBackColor = true;
			this.radioButton_Import.CheckedChanged += new EventHandler(this.radioButton_Import_CheckedChanged);
			this.radioButton_Export.AutoSize = true;
			this.radioButton_Export.Location = new Point(22, 92);
			this.radioButton_Export.Name = "radioButton_Export";
			this.radioButton_Export.Size = new Size(66, 23);
			this.radioButton_Export.TabIndex = 7;
			this.radioButton_Export.Text = "Export";
			this.radioButton_Export.UseVisualStyleBackColor = true;
			this.radioButton_Export.CheckedChanged += new EventHandler(this.radioButton_Export_CheckedChanged);
			this.comboBox_Import.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_Import.FormattingEnabled = true;
			this.comboBox_Import.Location = new Point(132, 53);
			this.comboBox_Import.Name = "comboBox_Import";
			this.comboBox_Import.Size = new Size(212, 27);
			this.comboBox_Import.TabIndex = 8;
			this.comboBox_Export.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_Export.Enabled = false;
			this.comboBox_Export.FormattingEnabled = true;
			this.comboBox_Export.Location = new Point(133, 91);
			this.comboBox_Export.Name = "comboBox_Export";
			this.comboBox_Export.Size = new Size(212, 27);
			this.comboBox_Export.TabIndex = 9;
			base.ClientSize = new Size(434, 184);
			base.Controls.Add(this.comboBox_Export);
			base.Controls.Add(this.comboBox_Import);
			base.Controls.Add(this.radioButton_Export);
			base.Controls.Add(this.radioButton_Import);
			base.Controls.Add(this.label_Desc);
			base.Controls.Add(this.button_OK);
			base.Controls.Add(this.button_Cancel);
			this.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Contact_ImportExport";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Contact_ImportExport";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		/// <summary>
		/// Both radio buttons share one container, so switching either one also unchecks Import and
		/// raises this event; that is why only this handler toggles the combo boxes and the Export
		/// handler stays empty.
		/// </summary>
		private void radioButton_Import_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButton_Import.Checked)
			{
				this.comboBox_Import.Enabled = true;
				this.comboBox_Export.Enabled = false;
				return;
			}
			this.comboBox_Import.Enabled = false;
			this.comboBox_Export.Enabled = true;
		}
		private void radioButton_Export_CheckedChanged(object sender, EventArgs e)
		{
		}
		private void button_Cancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}
	}
}
