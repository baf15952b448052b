#pragma warning disable 1591

namespace ConnMgrUI
{
    using System;
    using System.Resources;
    using System.Windows.Forms;
    using LibSyncMgrLib;


    public partial class Profile_LoadDefault : Form
    {
        internal System.Windows.Forms.Label Default_DialNumber;
        internal System.Windows.Forms.Label Default_UserName;
        internal System.Windows.Forms.Label Default_Password;
        internal System.Windows.Forms.Label Default_APN;
        internal System.Windows.Forms.Label Default_Auth; 
        
        private System.Resources.ResourceManager resources_Profile_Provider;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.ComboBox comboBox_Country;
        private System.Windows.Forms.Label label_Country;
        private System.Windows.Forms.Label label_Operator;
        private System.Windows.Forms.ComboBox comboBox_Operator;
        private System.Windows.Forms.Label label_Info;



        private System.ComponentModel.Container components = null;
        private ApnDatabase apnDatabase;

        /// <summary>Lists the countries of APN.dab; the chosen operator's settings are left in the Default_* labels.</summary>
        public Profile_LoadDefault()
        {
            this.Default_DialNumber = new System.Windows.Forms.Label();
            this.Default_UserName = new System.Windows.Forms.Label();
            this.Default_Password = new System.Windows.Forms.Label();
            this.Default_APN = new System.Windows.Forms.Label();
            this.Default_Auth = new System.Windows.Forms.Label();
            InitializeComponent();
            resources_Profile_Provider = new ResourceManager(typeof(Profile_LoadDefault));
            this.Text = resources_Profile_Provider.GetString("Title");
            label_Info.Text = resources_Profile_Provider.GetString("Info");
            label_Country.Text = resources_Profile_Provider.GetString("Country");
            label_Operator.Text = resources_Profile_Provider.GetString("Operator");
            button_OK.Text = resources_Profile_Provider.GetString("OK");
            button_Cancel.Text = resources_Profile_Provider.GetString("Cancel");
            apnDatabase = ApnDatabase.Load();
            foreach (string szCountry in apnDatabase.Countries())
            {
                comboBox_Country.Items.Add(szCountry);
            }
        }

        /// <summary>Lists the operators of a country.</summary>
        private void LoadAPN(string szCountry)
        {
            comboBox_Operator.Items.Clear();
            foreach (ApnDatabase.Entry entry in apnDatabase.Operators(szCountry))
            {
                comboBox_Operator.Items.Add(entry.Operator);
            }
        }

        /// <summary>Takes the settings of an operator of the chosen country.</summary>
        private void LoadOperator(string szOperator)
        {
            ApnDatabase.Entry entry = apnDatabase.Find(comboBox_Country.SelectedItem.ToString(), szOperator);
            Default_APN.Text = entry.APN;
            Default_UserName.Text = entry.UserName;
            Default_Password.Text = entry.Password;
            Default_DialNumber.Text = entry.DialNumber;
            Default_Auth.Text = entry.AuthType.ToString();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Both combo boxes are Sorted, so an item's index follows alphabetical order, not the
        /// order items were added. The country and operator labels start at width 0 and get their
        /// size from AutoSize once text is set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(Profile_LoadDefault));
            this.button_Cancel=new System.Windows.Forms.Button();
            this.button_OK=new System.Windows.Forms.Button();
            this.comboBox_Country=new System.Windows.Forms.ComboBox();
            this.label_Country=new System.Windows.Forms.Label();
            this.label_Operator=new System.Windows.Forms.Label();
            this.comboBox_Operator=new System.Windows.Forms.ComboBox();
            this.label_Info=new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.FlatStyle=System.Windows.Forms.FlatStyle.System;
            this.button_Cancel.Location=new System.Drawing.Point(305, 151);
            this.button_Cancel.Name="button_Cancel";
            this.button_Cancel.Size=new System.Drawing.Size(118, 24);
            this.button_Cancel.TabIndex=7;
            this.button_Cancel.Click+=new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.FlatStyle=System.Windows.Forms.FlatStyle.System;
            this.button_OK.Location=new System.Drawing.Point(184, 151);
            this.button_OK.Name="button_OK";
            this.button_OK.Size=new System.Drawing.Size(118, 24);
            this.button_OK.TabIndex=6;
            this.button_OK.Click+=new System.EventHandler(this.button_OK_Click);
            // 
            // comboBox_Country
            // 
            this.comboBox_Country.ItemHeight=19;
            this.comboBox_Country.Location=new System.Drawing.Point(143, 58);
            this.comboBox_Country.Name="comboBox_Country";
            this.comboBox_Country.Size=new System.Drawing.Size(265, 27);
            this.comboBox_Country.Sorted=true;
            this.comboBox_Country.TabIndex=9;
            this.comboBox_Country.SelectedIndexChanged+=new System.EventHandler(this.comboBox_Country_SelectedIndexChanged);
            // 
            // label_Country
            // 
            this.label_Country.AutoSize=true;
            this.label_Country.Location=new System.Drawing.Point(15, 58);
            this.label_Country.Name="label_Country";
            this.label_Country.Size=new System.Drawing.Size(0, 19);
            this.label_Country.TabIndex=8;
            this.label_Country.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Operator
            // 
            this.label_Operator.AutoSize=true;
            this.label_Operator.Location=new System.Drawing.Point(15, 85);
            this.label_Operator.Name="label_Operator";
            this.label_Operator.Size=new System.Drawing.Size(0, 19);
            this.label_Operator.TabIndex=10;
            this.label_Operator.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox_Operator
            // 
            this.comboBox_Operator.ItemHeight=19;
            this.comboBox_Operator.Location=new System.Drawing.Point(143, 85);
            this.comboBox_Operator.Name="comboBox_Operator";
            this.comboBox_Operator.Size=new System.Drawing.Size(265, 27);
            this.comboBox_Operator.Sorted=true;
            this.comboBox_Operator.TabIndex=11;
            this.comboBox_Operator.SelectedIndexChanged+=new System.EventHandler(this.comboBox_Operator_SelectedIndexChanged);
            // 
            // label_Info
            // 
            this.label_Info.Location=new System.Drawing.Point(15, 12);
            this.label_Info.Name="label_Info";
            this.label_Info.Size=new System.Drawing.Size(409, 36);
            this.label_Info.TabIndex=12;
            this.label_Info.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Profile_LoadDefault
            // 
            this.AutoScaleBaseSize=new System.Drawing.Size(7, 19);
            this.ClientSize=new System.Drawing.Size(434, 184);
            this.Controls.Add(this.label_Info);
            this.Controls.Add(this.comboBox_Country);
            this.Controls.Add(this.label_Country);
            this.Controls.Add(this.label_Operator);
            this.Controls.Add(this.comboBox_Operator);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Font=new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
            this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon=((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox=false;
            this.MinimizeBox=false;
            this.Name="Profile_LoadDefault";
            this.ShowInTaskbar=false;
            this.StartPosition=System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing+=new System.Windows.Forms.FormClosingEventHandler(this.Profile_LoadDefault_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// SelectedIndexChanged also fires when the selection is cleared, leaving SelectedItem
        /// null; that case is skipped so LoadAPN only receives a real country name.
        /// </summary>
        private void comboBox_Country_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(comboBox_Country.SelectedItem != null)
            {
                this.LoadAPN(comboBox_Country.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Same null guard as the country list, for a cleared operator selection.
        /// </summary>
        private void comboBox_Operator_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(comboBox_Operator.SelectedItem != null)
            {
                this.LoadOperator(comboBox_Operator.SelectedItem.ToString());
            }
        }

        private void button_OK_Click(object sender, System.EventArgs e)
        {
          
            // ShowDialog returns this value to the caller, so it is set before closing.
            DialogResult = DialogResult.OK;
            Close();            
        }

        private void button_Cancel_Click(object sender, System.EventArgs e)
        {

            DialogResult = DialogResult.Cancel;
            Close();

        }

        private void Profile_LoadDefault_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
#pragma warning restore 1591
