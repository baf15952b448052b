/*
 * Dialog that creates or edits a contact in the PCStore, or prefills a new one with a given mobile
 * number. The constructor fills the captions from resources and builds native contact and group
 * lists from a freshly loaded store. It fills the group combo box as "no group" followed by each
 * native group, then loads an existing contact's fields and photo. OK stays disabled until
 * nickname and mobile are both non-empty; clicking it reloads the store, writes the fields, first
 * group and photo file, saves, and returns the GUID. The native lists are freed when the form
 * closes.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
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

        /// <summary>
        /// Blank 130x130 Gainsboro bitmap, shared by the constructor and RemovePicture whenever the
        /// contact has no photo of its own.
        /// </summary>
        private Image DefaultImage;

        /// <summary>
        /// True while the picture box shows DefaultImage; OK then deletes the photo file instead of
        /// saving it, and MouseDown disables the Remove item.
        /// </summary>
        private bool bDefaultPhoto;

        /// <summary>
        /// Created in the constructor and released in FormClosing; nothing else frees these native
        /// lists.
        /// </summary>
        private unsafe Std.ContactListHandle* vLocal_ContactList;

        /// <summary>
        /// Supplies the combo box entries: combo index i shows group i - 1 of this list, and index
        /// 0 is the "no group" entry.
        /// </summary>
        private unsafe Std.GroupListHandle* vLocal_GroupList;

        /// <summary>
        /// Receives the saved contact's GUID on OK; may be null, in which case nothing is written
        /// back.
        /// </summary>
        private TextBox szOut_NewGUID;

        /// <summary>
        /// Starts as szMobile and is replaced by the stored number when an existing contact is
        /// loaded.
        /// </summary>
        private string szOriginalMobileNumber;

        /// <summary>
        /// Create (bCreate, no GUID), edit (the contact's GUID) or add an unknown number (bCreate
        /// and bUnknown, szMobile the number). On OK the contact's GUID is written to szOutGUID.
        /// </summary>
        public unsafe Contact_CreateContact(bool bCreate, bool bUnknown, string szInGUID, string szMobile, TextBox szOutGUID)
        {
            // Must run first, because every control assigned below is created here.
            this.InitializeComponent();
            this.resources_Contact_CreateContact = new ResourceManager(typeof(Contact_CreateContact));
            ResourceManager rm = this.resources_Contact_CreateContact;
            this.bCreateContact = bCreate;
            this.bIn_Unknown = bUnknown;
            this.szOut_NewGUID = szOutGUID;
            this.szOriginalMobileNumber = szMobile;

            this.Text = rm.GetString(bCreate ? "Title_Create" : "Title_Edit");
            this.label_FirstName.Text = rm.GetString("FirstName");
            this.label_LastName.Text = rm.GetString("LastName");
            this.label_NickName.Text = rm.GetString("NickName");
            this.label_Mobile.Text = rm.GetString("Mobile");
            this.label_Note.Text = rm.GetString("Note");
            this.label_Group.Text = rm.GetString("Group");
            this.label_Favorite.Text = rm.GetString("Favorite");
            this.radioButton_Favorite_Yes.Text = rm.GetString("Yes");
            this.radioButton_Favorite_No.Text = rm.GetString("No");
            this.toolStripMenuItem_Change.Text = rm.GetString("Photo_Change");
            this.toolStripMenuItem_Remove.Text = rm.GetString("Photo_Remove");
            this.button_OK.Text = rm.GetString("OK");
            this.button_Cancel.Text = rm.GetString("Cancel");
            // Clears the designer's placeholder name so the dialog opens with an empty file name.
            this.openFileDialog_Icon.FileName = "";
            this.openFileDialog_Icon.Filter = rm.GetString("Photo_Filter");
            // The Change item reuses the photo click handler, so both paths open the same file
            // dialog.
            this.toolStripMenuItem_Change.Click += new EventHandler(this.pictureBox_Icon_Click);
            this.toolStripMenuItem_Remove.Click += new EventHandler(this.RemovePicture);

            // The default photo is a blank frame.
            this.DefaultImage = new Bitmap(130, 130);
            // The Graphics is disposed at once, but the bitmap lives on as DefaultImage.
            using (Graphics g = Graphics.FromImage(this.DefaultImage))
            {
                g.Clear(Color.Gainsboro);
            }
            this.pictureBox_Icon.Image = this.DefaultImage;
            this.bDefaultPhoto = true;

            PCStore store = PCStore.Load();
            this.vLocal_ContactList = Module1.NewContactList(store.Contacts);
            this.vLocal_GroupList = Module1.NewGroupList(store.Groups);
            this.comboBox1.Items.Add(rm.GetString("NoGroup"));
            // Index 0 was already taken by "NoGroup", so each native group lands one slot after
            // its list index.
            for (uint i = 0; i < Module1.GetGroupCount(this.vLocal_GroupList); i++)
            {
                this.comboBox1.Items.Add(Module1.GetNativeString(Module1.GetGroupAt(this.vLocal_GroupList, i)));
            }
            this.comboBox1.SelectedIndex = 0;

            // In create mode no lookup is made; an unknown GUID also leaves contact null and gives
            // a blank form, or the unknown-number case.
            PCStore.Contact contact = bCreate ? null : store.FindContact(szInGUID);
            if (contact != null)
            {
                this.label_GUID.Text = contact.GUID;
                this.textBox_FirstName.Text = contact.FirstName;
                this.textBox_LastName.Text = contact.LastName;
                this.textBox_NickName.Text = contact.NickName;
                this.textBox_Mobile.Text = contact.Mobile;
                this.textBox_Note.Text = contact.Note;
                this.radioButton_Favorite_Yes.Checked = contact.Favorite;
                this.radioButton_Favorite_No.Checked = !contact.Favorite;
                if (contact.Groups.Count > 0)
                {
                    // IndexOf returns -1 for a group missing from store.Groups, which maps to 0,
                    // "NoGroup"; a group at index 2 selects combo entry 3.
                    this.comboBox1.SelectedIndex = store.Groups.IndexOf(contact.Groups[0]) + 1;
                }
                this.szOriginalMobileNumber = contact.Mobile;
                if (File.Exists(PCStore.PhotoPath(contact.GUID)))
                {
                    // Copying into a new Bitmap and disposing the loaded image releases the file,
                    // which OK may later overwrite or delete.
                    using (Image photo = Image.FromFile(PCStore.PhotoPath(contact.GUID)))
                    {
                        this.pictureBox_Icon.Image = new Bitmap(photo);
                    }
                    this.bDefaultPhoto = false;
                }
            }
            else if (bUnknown)
            {
                this.bUnknownContact = true;
                this.textBox_Mobile.Text = szMobile;
            }
        }

        /// <summary>
        /// Copies s into a UTF-16 buffer in unmanaged memory and frees it as soon as
        /// AssignNativeString returns, so os must not keep the pointer.
        /// </summary>
        private unsafe void MarshalString(string s, Std.NativeStringBuffer* os)
        {
            IntPtr sztmp = Marshal.StringToHGlobalUni(s);
            Module1.AssignNativeString(os, (char*)sztmp);
            Marshal.FreeHGlobal(sztmp);
        }

        /// <summary>
        /// Only the display and the flag change; the photo file is deleted when OK is clicked.
        /// </summary>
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
            // Any character counts, so a text of only spaces still enables OK.
            if (this.textBox_NickName.Text.Length > 0 && this.textBox_Mobile.Text.Length > 0)
            {
                this.button_OK.Enabled = true;
            }
            else
            {
                this.button_OK.Enabled = false;
            }
        }

        /// <summary>
        /// Center-crops the source to the 1:1 ratio of the 130x130 target, then scales the crop to
        /// fill it. For a 400x200 image, the ratio 2 exceeds 1, so the crop is 200x200 starting at
        /// x = 100, drawn over the whole 130x130. A crop narrower than 130 is drawn at its own size
        /// in the middle.
        /// </summary>
        public void MakeThumbnail(string sourceImagePath, string thumbnailPath)
        {
            int targetWidth = 130;
            int targetHeight = 130;
            Image sourceImage = Image.FromFile(sourceImagePath);
            int imagePosX;
            int imagePosY;
            int sourceWidth = sourceImage.Width;
            int sourceHeight = sourceImage.Height;
            int thumbPosX;
            int thumbPosY;
            int width = targetWidth;
            int height = targetHeight;
            double sourceRatio = (double)sourceImage.Width / (double)sourceImage.Height;
            if (sourceRatio > (double)targetWidth / (double)targetHeight)
            {
                sourceHeight = sourceImage.Height;
                // Multiplies before dividing so the integer result keeps its precision.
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
            // The crop is square here, so testing the width also covers the height.
            if (sourceWidth >= targetWidth)
            {
                thumbPosX = 0;
                thumbPosY = 0;
            }
            else
            {
                // For a 100x80 source the crop is 80x80 at x = 10, drawn unscaled at (25, 25) on a
                // transparent background.
                thumbPosX = (targetWidth - sourceWidth) / 2;
                thumbPosY = (targetHeight - sourceHeight) / 2;
                width = sourceWidth;
                height = sourceHeight;
            }
            Image thumbnail = new Bitmap(targetWidth, targetHeight);
            Graphics graphic = Graphics.FromImage(thumbnail);
            graphic.InterpolationMode = InterpolationMode.High;
            graphic.SmoothingMode = SmoothingMode.HighQuality;
            graphic.Clear(Color.Transparent);
            graphic.DrawImage(sourceImage, new Rectangle(thumbPosX, thumbPosY, width, height), new Rectangle(imagePosX, imagePosY, sourceWidth, sourceHeight), GraphicsUnit.Pixel);
            graphic.Dispose();
            sourceImage.Dispose();
            this.pictureBox_Icon.Image = thumbnail;
        }

        private void textBox_Mobile_TextChanged(object sender, EventArgs e)
        {
            // Mobile shares the nickname rule, so either edit re-evaluates OK.
            this.textBox_NickName_TextChanged(sender, e);
        }

        /// <summary>
        /// A left click on the photo, or the Change menu item, picks a picture; the right button
        /// only opens the photo menu.
        /// </summary>
        private void pictureBox_Icon_Click(object sender, EventArgs e)
        {
            // Menu-item clicks don't carry MouseEventArgs and fall through to the dialog.
            MouseEventArgs me = e as MouseEventArgs;
            if (me != null && me.Button != MouseButtons.Left)
            {
                return;
            }
            if (this.openFileDialog_Icon.ShowDialog(this) == DialogResult.OK)
            {
                this.szContactIconPath = this.openFileDialog_Icon.FileName;
                this.MakeThumbnail(this.szContactIconPath, null);
                this.bDefaultPhoto = false;
            }
        }

        /// <summary>
        /// Stores the contact (a new one gets a new GUID), its group from the combo box, and its
        /// photo as Image\GUID.png (removed with the default photo).
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            PCStore store = PCStore.Load();
            // Looks the contact up again by the hidden GUID label; if it is gone, a new contact
            // with a fresh GUID is added instead.
            PCStore.Contact contact = this.bCreateContact ? null : store.FindContact(this.label_GUID.Text);
            if (contact == null)
            {
                contact = new PCStore.Contact();
                contact.GUID = Guid.NewGuid().ToString();
                store.Contacts.Add(contact);
            }
            contact.FirstName = this.textBox_FirstName.Text;
            contact.LastName = this.textBox_LastName.Text;
            contact.NickName = this.textBox_NickName.Text;
            contact.Mobile = this.textBox_Mobile.Text;
            contact.Note = this.textBox_Note.Text;
            contact.Favorite = this.radioButton_Favorite_Yes.Checked;
            // The combo box shows the contact's first group: a change replaces that group.
            if (contact.Groups.Count > 0)
            {
                contact.Groups.RemoveAt(0);
            }
            // Index 0 is "NoGroup", so the contact is then left without the first group it had.
            if (this.comboBox1.SelectedIndex > 0)
            {
                string szGroup = (string)this.comboBox1.SelectedItem;
                // Removing first keeps the group from appearing twice when it was already one of
                // the later groups.
                contact.Groups.Remove(szGroup);
                contact.Groups.Insert(0, szGroup);
            }
            // The file name comes from the GUID, so a new contact's photo uses the GUID generated
            // above.
            string szPhoto = PCStore.PhotoPath(contact.GUID);
            if (this.bDefaultPhoto)
            {
                if (File.Exists(szPhoto))
                {
                    File.Delete(szPhoto);
                }
            }
            else
            {
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(szPhoto));
                // Saves whatever the box shows, either a fresh thumbnail or the photo loaded in
                // the constructor.
                this.pictureBox_Icon.Image.Save(szPhoto, ImageFormat.Png);
            }
            store.Save();
            if (this.szOut_NewGUID != null)
            {
                this.szOut_NewGUID.Text = contact.GUID;
            }
            // Cancel closes without setting this, so a modal caller sees Cancel and knows nothing
            // was saved.
            this.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void pictureBox_Icon_MouseDown(object sender, MouseEventArgs e)
        {
            // Refreshed on each press, so the photo menu reflects the current picture when it
            // opens.
            this.toolStripMenuItem_Remove.Enabled = !this.bDefaultPhoto;
        }

        private unsafe void Contact_CreateContact_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, OK and Cancel alike, since both end in Close.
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
            string str;
            if (this.comboBox1.SelectedIndex <= 0)
            {
                this.toolTip_ComboBox.SetToolTip(this.comboBox1, "");
            }
            else
            {
                // SelectedIndex - 1 maps the combo entry back to its group in the native list.
                str = new string(Module1.GetNativeStringChars(Module1.GetGroupAt(this.vLocal_GroupList, (uint)(this.comboBox1.SelectedIndex - 1))));
                this.toolTip_ComboBox.SetToolTip(this.comboBox1, str);
            }
        }
    }
}
