#pragma warning disable 1591

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ConnMgrUI
{
    public partial class Contact_CreateContact : Form
    {
        private string szContactIconPath = null;

        private bool bCreateContact;

        private bool bIn_Unknown;

        private bool bUnknownContact;

        private Image DefaultImage;

        private bool bDefaultPhoto;

        private unsafe Std.ContactListHandle* vLocal_ContactList;

        private unsafe Std.GroupListHandle* vLocal_GroupList;

        private TextBox szOut_NewGUID;

        private string szOriginalMobileNumber;

        private unsafe void MarshalString(string s, Std.NativeStringBuffer* os)
        {
            // The unmanaged copy lives only for this call and is freed before returning.
            IntPtr intPtr = Marshal.StringToHGlobalUni(s);
            char* ptr = (char*)(void*)intPtr;
            Module1.AssignNativeString(os, ptr);
            IntPtr ptr2 = new IntPtr((void*)ptr);
            Marshal.FreeHGlobal(ptr2);
        }

        private void RemovePicture(object sender, EventArgs e)
        {
            this.bDefaultPhoto = true;
            this.pictureBox_Icon.Image = this.DefaultImage;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void textBox_NickName_TextChanged(object sender, EventArgs e)
        {
            // Both required fields must be non-empty before OK is enabled.
            if (this.textBox_NickName.Text.Length > 0 && this.textBox_Mobile.Text.Length > 0)
            {
                this.button_OK.Enabled = true;
            }
            else
            {
                this.button_OK.Enabled = false;
            }
        }

        public void MakeThumbnail(string sourceImagePath, string thumbnailPath)
        {
            Graphics graphic = null;
            Image thumbnail = null;
            int targetWidth = 130;
            int targetHeight = 130;
            Image sourceImage = Image.FromFile(sourceImagePath);
            int imagePosX = 0;
            int imagePosY = 0;
            int sourceWidth = sourceImage.Width;
            int sourceHeight = sourceImage.Height;
            int thumbWidth = 0;
            int thumbHeight = 0;
            int width = targetWidth;
            int height = targetHeight;
            // Crops the centred square of the source, since the target is 130x130. For a 400x200
            // image the ratio is 2 > 1, so the crop is 200x200 starting at x = (400 - 200) / 2 =
            // 100.
            double sourceRatio = (double)sourceImage.Width / (double)sourceImage.Height;
            if (sourceRatio > (double)targetWidth / (double)targetHeight)
            {
                sourceHeight = sourceImage.Height;
                sourceWidth = sourceImage.Height * targetWidth / targetHeight;
                imagePosY = 0;
                imagePosX = (sourceImage.Width - sourceWidth) / 2;
            }
            else
            {
                sourceWidth = sourceImage.Width;
                sourceHeight = sourceImage.Width * targetHeight / targetWidth;
                imagePosX = 0;
                imagePosY = (sourceImage.Height - sourceHeight) / 2;
            }
            // A crop at least 130 wide is scaled down to fill the thumbnail. A smaller one is
            // drawn unscaled and centred: a 100x80 image gives an 80x80 crop placed at (130 - 80)
            // / 2 = 25 on each axis.
            if (sourceWidth >= targetWidth)
            {
                thumbWidth = 0;
                thumbHeight = 0;
            }
            else
            {
                thumbWidth = (targetWidth - sourceWidth) / 2;
                thumbHeight = (targetHeight - sourceHeight) / 2;
                width = sourceWidth;
                height = sourceHeight;
            }
            thumbnail = new Bitmap(targetWidth, targetHeight);
            graphic = Graphics.FromImage(thumbnail);
            graphic.InterpolationMode = InterpolationMode.High;
            graphic.SmoothingMode = SmoothingMode.HighQuality;
            // The margins around a small, unscaled crop stay transparent.
            graphic.Clear(Color.Transparent);
            graphic.DrawImage(sourceImage, new Rectangle(thumbWidth, thumbHeight, width, height), new Rectangle(imagePosX, imagePosY, sourceWidth, sourceHeight), GraphicsUnit.Pixel);
            this.pictureBox_Icon.Image = thumbnail;
        }

        private void pictureBox_Icon_MouseDown(object sender, MouseEventArgs e)
        {
            // This runs on mouse down, before the context menu opens, so Remove is already current
            // when the menu shows. It stays disabled while the default photo is shown.
            this.toolStripMenuItem_Remove.Enabled = !this.bDefaultPhoto;
        }

        private unsafe void Contact_CreateContact_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing fires for every close, whether OK, Cancel or the title bar, so both
            // native lists are released here.
            Module1.ClearContactList(this.vLocal_ContactList);
            if (this.vLocal_ContactList != null)
            {
                Module1.DeleteContactList(this.vLocal_ContactList, 1u);
            }
            Module1.ClearGroupList(this.vLocal_GroupList);
            if (this.vLocal_GroupList != null)
            {
                Module1.DeleteGroupList(this.vLocal_GroupList, 1u);
            }
        }

        private unsafe void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str = null;
            // Index 0 is not a group entry, so combo index i maps to group i - 1. No selection
            // (-1) also clears the tooltip.
            if (this.comboBox1.SelectedIndex <= 0)
            {
                this.toolTip_ComboBox.SetToolTip(this.comboBox1, "");
            }
            else
            {
                str = new string(Module1.GetNativeStringChars(Module1.GetGroupAt(this.vLocal_GroupList, (uint)(this.comboBox1.SelectedIndex - 1))));
                this.toolTip_ComboBox.SetToolTip(this.comboBox1, str);
            }
        }
    }
}
