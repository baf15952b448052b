/*
 * Shows a list box of checkable contact rows and reports which are checked. AddContact builds each
 * row with the stored brand and a text width taken from the current list width, so SetListBoxSize
 * has to come before adding rows for a new width to apply to them. A mouse release anywhere in the
 * list re-checks every row and raises the selection event with whether any row is checked. The two
 * Get methods append the checked rows' details to a list the caller passes in.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections;

namespace IxroTro
{
    public partial class Contact_SelectLB : UserControl
    {
        /// <summary>
        /// Raised on each mouse release in the list with true when at least one row is checked and
        /// false otherwise; it is skipped when nothing subscribes.
        /// </summary>
        public event Event_Contact_SelectLB_ContactSelected mEV_Contact_SelectLB_ContactSelected;

        /// <summary>
        /// Width used for new rows' text. It starts at 486 and follows SetListBoxSize, but rows
        /// already added keep the width they were given.
        /// </summary>
        private int iIn_Width;
        private int iIn_Brand;

        public Contact_SelectLB(int iBrand)
        {
            InitializeComponent();
            iIn_Brand = iBrand;
            iIn_Width = 486;
        }

        public void AddContact(string szName, string szPhone, string szInGUID)
        {
            Contact_SelectItem MyAddContact = new Contact_SelectItem(iIn_Brand, szName, szPhone, szInGUID);
            // The text gets the list width minus 140; at the default 486 that is 346.
            MyAddContact.SetTextWidth(iIn_Width - 100 - 40);
            this.listBox_Contact.Items.Add(MyAddContact);
        }

        public void SetListBoxSize(int iWidth, int iHeight)
        {
            iIn_Width = iWidth;
            this.Width = iWidth;
            this.Height = iHeight;

            listBox_Contact.Width = iWidth;
            listBox_Contact.Height = iHeight;
        }

        public bool IfContactSelected()
        {
            bool bFlag = false;
            // Stops at the first checked row. Every item must be a Contact_SelectItem whose
            // checkbox has a non-null IsChecked, because the cast and .Value throw otherwise.
            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                Contact_SelectItem MySelectedItem = (Contact_SelectItem)listBox_Contact.Items.GetItemAt(i);
                if (MySelectedItem.checkBox_Contact.IsChecked.Value == true)
                {
                    bFlag = true;
                    break;
                }
            }
            return bFlag;
        }

        private void listBox_Contact_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            bool bSelected = false;
            // Same scan as IfContactSelected, so the event always carries the current state of all
            // rows.
            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                Contact_SelectItem MySelectedItem = (Contact_SelectItem)listBox_Contact.Items.GetItemAt(i);
                if (MySelectedItem.checkBox_Contact.IsChecked.Value == true)
                {
                    bSelected = true;
                    break;
                }
            }
            if (null != mEV_Contact_SelectLB_ContactSelected)
            {
                mEV_Contact_SelectLB_ContactSelected(bSelected);
            }
        }

        public void GetNameMobile(ArrayList MyAllSelected)
        {
            System.Collections.Generic.HashSet<string> MyHashSet = new System.Collections.Generic.HashSet<string>();
            int iTotalCount = listBox_Contact.Items.Count;
            for (int i = 0; i < iTotalCount; i++)
            {
                Contact_SelectItem MyContactSelected = (Contact_SelectItem)listBox_Contact.Items.GetItemAt(i);
                if (MyContactSelected.checkBox_Contact.IsChecked.Value == true)
                {
                    // The set drops repeated strings, so two rows with the same name and phone
                    // give one entry. Each entry ends with a comma, and the caller's list is
                    // appended to, not cleared.
                    MyHashSet.Add(MyContactSelected.textBlock_Name.Text + " <" + MyContactSelected.textBlock_Tel.Text + ">,");
                }
            }
            foreach (var s in MyHashSet)
            {
                MyAllSelected.Add(s.ToString());
            }
        }

        public void GetSeletectContacts(ArrayList MyAllSelected)
        {
            System.Collections.Generic.HashSet<string> MyHashSet = new System.Collections.Generic.HashSet<string>();
            int iTotalCount = listBox_Contact.Items.Count;
            for (int i = 0; i < iTotalCount; i++)
            {
                Contact_SelectItem MyContactSelected = (Contact_SelectItem)listBox_Contact.Items.GetItemAt(i);
                if (MyContactSelected.checkBox_Contact.IsChecked.Value == true)
                {
                    // GUID texts are deduplicated the same way, so a GUID checked on two rows is
                    // added once.
                    MyHashSet.Add(MyContactSelected.textBlock_GUID.Text);
                }
            }
            foreach (var s in MyHashSet)
            {
                MyAllSelected.Add(s.ToString());
            }
        }
    }
}
