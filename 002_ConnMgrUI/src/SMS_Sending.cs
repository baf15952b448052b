/*
 * Modal progress dialog that sends one text to a list of numbers on a BackgroundWorker. Load
 * starts the icon animation and the worker. The worker sends to each number in turn through
 * Module1.SendSms, reports a status line per number, and counts failures. On completion the dialog
 * shows the outcome and its single button turns from Cancel into OK; pressing it while the worker
 * runs asks it to stop instead. Callers see Cancel only when sending stopped early, and OK
 * otherwise, failures included.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ConnMgrUI
{
    public partial class SMS_Sending : Form
    {
        /// <summary>
        /// Optional animation frames; while one is null, the timer falls back to the same index in
        /// imageList_Icon.
        /// </summary>
        Image Image_Send_0;
        Image Image_Send_1;
        Image Image_Send_2;
        Image Image_Send_3;
        Image Image_Send_4;
        Image Image_Send_5;
        Image Image_Send_6;
        Image Image_Send_7;
        private Button button_Cancel;
        /// <summary>
        /// Current animation frame, 0 to 7.
        /// </summary>
        private int iIndex;
        System.Resources.ResourceManager resources_SMSSending;

        private Label label_Icon;
        private Label label_Info;
        private ImageList imageList_Icon;
        private Timer timer_Animation;
        private System.ComponentModel.IContainer components;
        

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMS_Sending));
            this.components = new System.ComponentModel.Container();
            this.label_Icon = new System.Windows.Forms.Label();
            this.imageList_Icon = new System.Windows.Forms.ImageList(this.components);
            this.label_Info = new System.Windows.Forms.Label();
            this.timer_Animation = new System.Windows.Forms.Timer(this.components);
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Icon
            // 
            this.label_Icon.BackColor = System.Drawing.Color.Transparent;
            this.label_Icon.ImageList = this.imageList_Icon;
            this.label_Icon.Location = new System.Drawing.Point(20, 38);
            this.label_Icon.Name = "label_Icon";
            this.label_Icon.Size = new System.Drawing.Size(56, 56);
            this.label_Icon.TabIndex = 6;
            // 
            // imageList_Icon
            // 
            this.imageList_Icon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Icon.ImageStream")));
            this.imageList_Icon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_Icon.Images.SetKeyName(0, "");
            this.imageList_Icon.Images.SetKeyName(1, "");
            this.imageList_Icon.Images.SetKeyName(2, "");
            this.imageList_Icon.Images.SetKeyName(3, "");
            this.imageList_Icon.Images.SetKeyName(4, "");
            this.imageList_Icon.Images.SetKeyName(5, "");
            this.imageList_Icon.Images.SetKeyName(6, "");
            this.imageList_Icon.Images.SetKeyName(7, "");
            // 
            // label_Info
            // 
            this.label_Info.BackColor = System.Drawing.Color.Transparent;
            this.label_Info.Location = new System.Drawing.Point(94, 12);
            this.label_Info.Name = "label_Info";
            this.label_Info.Size = new System.Drawing.Size(330, 106);
            this.label_Info.TabIndex = 7;
            this.label_Info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer_Animation
            // 
            this.timer_Animation.Tick += new System.EventHandler(this.timer_Animation_Tick);
            // 
            // button_Cancel
            // 
            this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_Cancel.Location = new System.Drawing.Point(305, 151);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(118, 24);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // SMS_Sending
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
            this.ClientSize = new System.Drawing.Size(434, 184);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.label_Info);
            this.Controls.Add(this.label_Icon);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SMS_Sending";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.SMS_Sending_Load);
            this.ResumeLayout(false);

        }

        string[] szNumbers;
        string szBody;
        /// <summary>
        /// Created in the constructor and run once, from Load.
        /// </summary>
        BackgroundWorker worker;

        /// <summary>Sends szIn_Body to each number through the device, showing the progress.</summary>
        public SMS_Sending(string[] szIn_Numbers, string szIn_Body)
        {
            InitializeComponent();
            resources_SMSSending = new System.Resources.ResourceManager(typeof(SMS_Sending));
            this.Text = resources_SMSSending.GetString("Title");
            button_Cancel.Text = resources_SMSSending.GetString("Cancel");
            szNumbers = szIn_Numbers;
            szBody = szIn_Body;
            worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            // Both flags are required: without them, ReportProgress and CancelAsync throw
            // InvalidOperationException.
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        void SMS_Sending_Load(object sender, EventArgs e)
        {
            timer_Animation.Start();
            // Started on Load so the dialog is up before the first send. The worker's progress and
            // completion events then run on the UI thread, where the labels can be touched.
            worker.RunWorkerAsync();
        }

        /// <summary>One message after the other; Cancel stops before the next one. The result is how many failed.</summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            int iFailed = 0;
            for (int i = 0; i < szNumbers.Length; i++)
            {
                if (worker.CancellationPending)
                {
                    // Setting e.Cancel makes RunWorkerCompleted see Cancelled and leaves e.Result
                    // unset.
                    e.Cancel = true;
                    return;
                }
                // The percentage argument carries the index, not a percentage. The format gets the
                // 1-based position, the total and the number, so the third of five numbers passes
                // 3 and 5.
                worker.ReportProgress(i, string.Format(resources_SMSSending.GetString("Sending"), i + 1, szNumbers.Length, szNumbers[i]));
                if (!Module1.SendSms(szNumbers[i], szBody))
                {
                    // A failure is counted and the loop goes on to the next number.
                    iFailed++;
                }
            }
            e.Result = iFailed;
        }

        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            label_Info.Text = (string)e.UserState;
        }

        /// <summary>Shows the device's answer; the button then reads OK. A cancelled send just closes.</summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            timer_Animation.Stop();
            if (e.Cancelled)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            // Reached only when not cancelled, so Result holds the count from DoWork.
            int iFailed = (int)e.Result;
            if (0 == iFailed)
                label_Info.Text = resources_SMSSending.GetString("Sent");
            else
                label_Info.Text = string.Format(resources_SMSSending.GetString("Failed"), iFailed, szNumbers.Length);
            button_Cancel.Text = resources_SMSSending.GetString("OK");
            // A cancel that arrives after the last send began leaves the button disabled while
            // Cancelled is false; re-enabling it lets the user close.
            button_Cancel.Enabled = true;
        }

        void button_Cancel_Click(object sender, EventArgs e)
        {
            // While busy, the click only requests a stop, and the button is disabled so the stop
            // is not requested twice. After completion, the same button closes with OK.
            if (worker.IsBusy)
            {
                worker.CancelAsync();
                button_Cancel.Enabled = false;
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void timer_Animation_Tick(object sender, EventArgs e)
        {

            // Guards against an index past the last of the eight frames.
            if(7 < iIndex)
            {
                iIndex = 0;
            }

            if(0 == iIndex)
            {
                if(null == Image_Send_0)
                    label_Icon.ImageIndex = 0;
                else
                    label_Icon.Image = Image_Send_0;
            }
            else if(1 == iIndex)
            {
                if(null == Image_Send_1)
                    label_Icon.ImageIndex = 1;
                else
                    label_Icon.Image = Image_Send_1;
            }
            else if(2 == iIndex)
            {
                if(null == Image_Send_2)
                    label_Icon.ImageIndex = 2;
                else
                    label_Icon.Image = Image_Send_2;

            }
            else if(3 == iIndex)
            {
                if(null == Image_Send_3)
                    label_Icon.ImageIndex = 3;
                else
                    label_Icon.Image = Image_Send_3;
            }
            else if(4 == iIndex)
            {
                if(null == Image_Send_4)
                    label_Icon.ImageIndex = 4;
                else
                    label_Icon.Image = Image_Send_4;
            }
            else if(5 == iIndex)
            {
                if(null == Image_Send_5)
                    label_Icon.ImageIndex = 5;
                else
                    label_Icon.Image = Image_Send_5;
            }
            else if(6 == iIndex)
            {
                if(null == Image_Send_6)
                    label_Icon.ImageIndex = 6;
                else
                    label_Icon.Image = Image_Send_6;
            }
            else if(7 == iIndex)
            {
                if(null == Image_Send_7)
                    label_Icon.ImageIndex = 7;
                else
                    label_Icon.Image = Image_Send_7;
            }

            // Index++
            if(7 > iIndex)
            {
                ++iIndex;
            }
            else
            {
                iIndex = 0;
            }
        }

     }

}
