/*
 * Lets the user pick a country and then one of its mobile operators from the APN database, and
 * copies that operator's connection settings into five labels. The constructor loads the database
 * once and fills the sorted country list. Choosing a country refills the operator list through
 * LoadAPN. Choosing an operator fills the labels through LoadOperator, which looks the entry up by
 * the selected country and operator names. OK and Cancel only set the dialog result and close, so
 * the labels keep whatever the last chosen operator put there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ConnMgrUI;

namespace ConnMsg
{
	public partial class Profile_ServiceProvider : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label Default_DialNumber;
		private System.Windows.Forms.Label Default_UserName;
		private System.Windows.Forms.Label Default_Password;
		private System.Windows.Forms.Label Default_APN;
		private System.Windows.Forms.Label Default_Auth;

		System.Resources.ResourceManager resources_Profile_ServiceProvider;

		private System.Windows.Forms.Label label_Info;

		private System.Windows.Forms.ComboBox comboBox_Country;
		private System.Windows.Forms.Label label_Country;
		private System.Windows.Forms.Label label_Operator;
		private System.Windows.Forms.ComboBox comboBox_Operator;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Button button_OK;
		private System.ComponentModel.Container components;
		private ApnDatabase apnDatabase;

		/// <summary>Lists the countries of APN.dab; the chosen operator's settings are left in the Default_* labels.</summary>
		public Profile_ServiceProvider()
		{
			// These five labels are created here rather than in InitializeComponent and are never
			// added to Controls, so they only carry text and are not shown.
			this.Default_DialNumber = new System.Windows.Forms.Label();
			this.Default_UserName = new System.Windows.Forms.Label();
			this.Default_Password = new System.Windows.Forms.Label();
			this.Default_APN = new System.Windows.Forms.Label();
			this.Default_Auth = new System.Windows.Forms.Label();
			InitializeComponent();
			// Captions are set from the resources after InitializeComponent, since the controls
			// must exist first; the designer gives these controls no text.
			resources_Profile_ServiceProvider = new System.Resources.ResourceManager(typeof(Profile_ServiceProvider));
			this.Text = resources_Profile_ServiceProvider.GetString("Title");
			label_Info.Text = resources_Profile_ServiceProvider.GetString("Info");
			label_Country.Text = resources_Profile_ServiceProvider.GetString("Country");
			label_Operator.Text = resources_Profile_ServiceProvider.GetString("Operator");
			button_OK.Text = resources_Profile_ServiceProvider.GetString("OK");
			button_Cancel.Text = resources_Profile_ServiceProvider.GetString("Cancel");
			apnDatabase = ApnDatabase.Load();
			// The country box is Sorted, so countries appear in alphabetical order whatever order
			// Countries() yields them in.
			foreach(string szCountry in apnDatabase.Countries())
			{
				comboBox_Country.Items.Add(szCountry);
			}
		}

		/// <summary>Lists the operators of a country.</summary>
		private void LoadAPN(string szCountry)
		{
			// Clearing first drops the previous country's operators; the old settings stay in the
			// Default_* labels until a new operator is chosen.
			comboBox_Operator.Items.Clear();
			foreach(ApnDatabase.Entry entry in apnDatabase.Operators(szCountry))
			{
				comboBox_Operator.Items.Add(entry.Operator);
			}
		}

		/// <summary>Takes the settings of an operator of the chosen country.</summary>
		private void LoadOperator(string szOperator)
		{
			// Relies on a country being selected, which holds because the operator list is only
			// filled after a country is chosen.
			ApnDatabase.Entry entry = apnDatabase.Find(comboBox_Country.SelectedItem.ToString(), szOperator);
			Default_APN.Text = entry.APN;
			Default_UserName.Text = entry.UserName;
			Default_Password.Text = entry.Password;
			Default_DialNumber.Text = entry.DialNumber;
			Default_Auth.Text = entry.AuthType.ToString();
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label_Info = new System.Windows.Forms.Label();
			this.comboBox_Country = new System.Windows.Forms.ComboBox();
			this.label_Country = new System.Windows.Forms.Label();
			this.label_Operator = new System.Windows.Forms.Label();
			this.comboBox_Operator = new System.Windows.Forms.ComboBox();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_Info
			// 
			this.label_Info.Location = new System.Drawing.Point(15, 12);
			this.label_Info.Name = "label_Info";
			this.label_Info.Size = new System.Drawing.Size(409, 36);
			this.label_Info.TabIndex = 19;
			this.label_Info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBox_Country
			// 
			this.comboBox_Country.ItemHeight = 19;
			this.comboBox_Country.Location = new System.Drawing.Point(143, 58);
			this.comboBox_Country.Name = "comboBox_Country";
			this.comboBox_Country.Size = new System.Drawing.Size(265, 27);
			this.comboBox_Country.Sorted = true;
			this.comboBox_Country.TabIndex = 16;
			this.comboBox_Country.SelectedIndexChanged += new System.EventHandler(this.comboBox_Country_SelectedIndexChanged);
			// 
			// label_Country
			// 
			this.label_Country.Location = new System.Drawing.Point(15, 58);
			this.label_Country.Name = "label_Country";
			this.label_Country.Size = new System.Drawing.Size(113, 21);
			this.label_Country.TabIndex = 15;
			this.label_Country.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Operator
			// 
			this.label_Operator.Location = new System.Drawing.Point(15, 85);
			this.label_Operator.Name = "label_Operator";
			this.label_Operator.Size = new System.Drawing.Size(113, 21);
			this.label_Operator.TabIndex = 17;
			this.label_Operator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBox_Operator
			// 
			this.comboBox_Operator.ItemHeight = 19;
			this.comboBox_Operator.Location = new System.Drawing.Point(143, 85);
			this.comboBox_Operator.Name = "comboBox_Operator";
			this.comboBox_Operator.Size = new System.Drawing.Size(265, 27);
			this.comboBox_Operator.Sorted = true;
			this.comboBox_Operator.TabIndex = 18;
			this.comboBox_Operator.SelectedIndexChanged += new System.EventHandler(this.comboBox_Operator_SelectedIndexChanged);
			// 
			// button_Cancel
			// 
			this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Cancel.Location = new System.Drawing.Point(305, 151);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(118, 24);
			this.button_Cancel.TabIndex = 14;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// button_OK
			// 
			this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_OK.Location = new System.Drawing.Point(184, 151);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(118, 24);
			this.button_OK.TabIndex = 13;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// Profile_ServiceProvider
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
			this.ClientSize = new System.Drawing.Size(434, 184);
			this.Controls.Add(this.label_Info);
			this.Controls.Add(this.comboBox_Country);
			this.Controls.Add(this.label_Country);
			this.Controls.Add(this.label_Operator);
			this.Controls.Add(this.comboBox_Operator);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Profile_ServiceProvider";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion

		private void comboBox_Country_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skips a change to no selection, so LoadAPN never gets a null name.
			if(null!=comboBox_Country.SelectedItem)
			{
				LoadAPN(comboBox_Country.SelectedItem.ToString());
			}
		}

		private void comboBox_Operator_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(null!=comboBox_Operator.SelectedItem)
			{
				LoadOperator(comboBox_Operator.SelectedItem.ToString());
			}
		}

		void button_OK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		void button_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult=DialogResult.Cancel;
			Close();
		}
	}
}
