/*
 * Hosts a WPF list of collapsible contact groups. Each entry in listBox1 is a GroupLB_GroupItem,
 * built by CreateGroup or InsetNewGroup from the brand value and the menu wording stored by
 * SetMultiLangWording. Callers then address groups by their real group name or contacts by GUID.
 * Name-based methods act on the first matching group, while GUID-based deletes, edits and status
 * updates sweep every group, because a contact can sit in several. Menu events raised by a group
 * item are relayed one-to-one through this control's own events, except UnSelectAll, which is
 * answered locally. RefreshAllLayout applies the search filter and recomputes every group's
 * height.
 */
namespace IxroTro
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    public partial class GroupListBox : UserControl
    {
        public Window inFormHandle;
        /// <summary>
        /// Brand value from the constructor, handed unchanged to every group item this control
        /// creates.
        /// </summary>
        private int iIn_Brand;
        /// <summary>
        /// Menu captions cached by SetMultiLangWording. They stay null until it runs, and each new
        /// group item receives whatever values they hold at that moment.
        /// </summary>
        public string sz_GroupMenu_SnedSMS;
        public string sz_GroupMenu_Rename;
        public string sz_GroupMenu_Delete;
        public string sz_ContactMenu_AddToFavorite;
        public string sz_ContactMenu_Delete_Unknown;
        public string sz_ContactMenu_Delete;
        public string sz_ContactMenu_Edit;
        public string sz_ContactMenu_RemoveFromGroup;
        public string sz_ContactMenu_MoveTo;
        public string sz_ContactMenu_RemoveFromFavorite;
        public string sz_ContactMenu_CopyTo;
        public string sz_ContactMenu_AddContactTo;
        /// <summary>
        /// Outward events. Each is raised by a private relay handler below when the matching event
        /// fires on any group item; with no subscriber the relay does nothing.
        /// </summary>
        public event Event_GroupListBox_Contact_Menu_AddToFavorite mEV_GroupListBox_Contact_Menu_AddToFavorite;
        public event Event_GroupListBox_Contact_Menu_Delete mEV_GroupListBox_Contact_Menu_Delete;
        public event Event_GroupListBox_Contact_Menu_Edit mEV_GroupListBox_Contact_Menu_Edit;
        public event Event_GroupListBox_Contact_Menu_RemoveFromGroup mEV_GroupListBox_Contact_Menu_RemoveFromGroup;
        public event Event_GroupListBox_Contact_Menu_MoveToGroup mEV_GroupListBox_Contact_Menu_MoveToGroup;
        public event Event_GroupListBox_Contact_Menu_RemoveFromFavorite mEV_GroupListBox_Contact_Menu_RemoveFromFavorite;
        public event Event_GroupListBox_Contact_SendSMSToContact mEV_GroupListBox_Contact_SendSMSToContact;
        public event Event_GroupListBox_Contact_Menu_AddToContact mEV_GroupListBox_Contact_Menu_AddToContact;
        public event Event_GroupListBox_Contact_Menu_CopyToGroup mEV_GroupListBox_Contact_Menu_CopyToGroup;
        public event Event_GroupListBox_Group_Menu_SendSMS mEV_GroupListBox_Group_Menu_SendSMS;
        public event Event_GroupListBox_Group_Menu_Rename mEV_GroupListBox_Group_Menu_Rename;
        public event Event_GroupListBox_Group_Menu_Delete mEV_GroupListBox_Group_Menu_Delete;

        /// <summary>
        /// InitializeComponent must run before anything touches listBox1, which is created from the
        /// XAML; iBrand is stored for use when groups are built.
        /// </summary>
        public GroupListBox(int iBrand)
        {
            this.InitializeComponent();
            this.iIn_Brand = iBrand;
        }

        /// <summary>
        /// Removes every group item, leaving the list empty so the next CreateGroup lands at index
        /// 0.
        /// </summary>
        public void ClearAllItems()
        {
            this.listBox1.Items.Clear();
        }

        /// <summary>
        /// The wording is captured when each group is created. Call this before CreateGroup or
        /// InsetNewGroup, because groups made earlier keep the text they were given.
        /// </summary>
        public void SetMultiLangWording(string sz_In_GroupMenu_SnedSMS,
            string sz_In_GroupMenu_Rename, string sz_In_GroupMenu_Delete,
            string sz_In_ContactMenu_AddToFavorite, string sz_In_ContactMenu_Delete_Unknown,
            string sz_In_ContactMenu_Delete, string sz_In_ContactMenu_Edit, string sz_In_ContactMenu_RemoveFromGroup,
            string sz_In_ContactMenu_MoveTo, string sz_In_ContactMenu_RemoveFromFavorite, string sz_In_ContactMenu_CopyTo,
            string sz_In_ContactMenu_AddContactTo)
        {
            this.sz_GroupMenu_SnedSMS = sz_In_GroupMenu_SnedSMS;
            this.sz_GroupMenu_Rename = sz_In_GroupMenu_Rename;
            this.sz_GroupMenu_Delete = sz_In_GroupMenu_Delete;

            this.sz_ContactMenu_AddToFavorite = sz_In_ContactMenu_AddToFavorite;
            this.sz_ContactMenu_Delete_Unknown = sz_In_ContactMenu_Delete_Unknown;
            this.sz_ContactMenu_Delete = sz_In_ContactMenu_Delete;
            this.sz_ContactMenu_Edit = sz_In_ContactMenu_Edit;
            
            this.sz_ContactMenu_RemoveFromGroup = sz_In_ContactMenu_RemoveFromGroup;
            this.sz_ContactMenu_MoveTo = sz_In_ContactMenu_MoveTo;
            this.sz_ContactMenu_RemoveFromFavorite = sz_In_ContactMenu_RemoveFromFavorite;
            this.sz_ContactMenu_CopyTo = sz_In_ContactMenu_CopyTo;
            this.sz_ContactMenu_AddContactTo = sz_In_ContactMenu_AddContactTo;
        }

        /// <summary>
        /// Builds a group item with the current wording and appends it at the end of the list. The
        /// favorite, unknown and all flags are passed straight to the item.
        /// </summary>
        public void CreateGroup(bool bFavorite, string szDisplayGroupName, bool bUnknown, bool bAll)
        {
            GroupLB_GroupItem item = new GroupLB_GroupItem(this.iIn_Brand, bFavorite, szDisplayGroupName, bUnknown, bAll,
                this.sz_GroupMenu_SnedSMS, this.sz_GroupMenu_Rename, this.sz_GroupMenu_Delete,
                this.sz_ContactMenu_AddToFavorite, this.sz_ContactMenu_Delete_Unknown, this.sz_ContactMenu_Delete, 
                this.sz_ContactMenu_Edit, this.sz_ContactMenu_RemoveFromGroup,
                this.sz_ContactMenu_MoveTo, this.sz_ContactMenu_RemoveFromFavorite, this.sz_ContactMenu_CopyTo,
                this.sz_ContactMenu_AddContactTo);

            // Every group-level and contact-level event of the item is wired to a relay here. A
            // group added without this wiring would raise menu events that never reach this
            // control's subscribers. InsetNewGroup repeats the same wiring, so any new event must
            // be added in both places.
            item.mEV_GroupItem_Menu_SendSMS += new Event_GroupItem_Menu_SendSMS(this.GroupItem_EV_GroupItem_Group_Menu_SendSMS);
            item.mEV_GroupItem_Menu_Rename += new Event_GroupItem_Menu_Rename(this.GroupItem_EV_GroupItem_Group_Menu_Rename);
            item.mEV_GroupItem_Menu_Delete += new Event_GroupItem_Menu_Delete(this.GroupItem_EV_GroupItem_Group_Menu_Delete);

            item.mEV_GroupItem_Contact_Menu_AddToFavorite += new Event_GroupItem_Contact_Menu_AddToFavorite(this.GroupItem_EV_GroupItem_Contact_Menu_AddToFavorite);
            item.mEV_GroupItem_Contact_Menu_Delete += new Event_GroupItem_Contact_Menu_Delete(this.GroupItem_EV_GroupItem_Contact_Menu_Delete);
            item.mEV_GroupItem_Contact_Menu_Edit += new Event_GroupItem_Contact_Menu_Edit(this.GroupItem_EV_GroupItem_Contact_Menu_Edit);
            item.mEV_GroupItem_Contact_Menu_RemoveFromGroup += new Event_GroupItem_Contact_Menu_RemoveFromGroup(this.GroupItem_EV_GroupItem_Contact_Menu_RemoveFromGroup);
            item.mEV_GroupItem_Contact_Menu_MoveToGroup += new Event_GroupItem_Contact_Menu_MoveToGroup(this.GroupItem_EV_GroupItem_Contact_Menu_MoveToGroup);
            item.mEV_GroupItem_Contact_Menu_RemoveFromFavorite += new Event_GroupItem_Contact_Menu_RemoveFromFavorite(this.GroupItem_EV_GroupItem_Contact_Menu_RemoveFromFavorite);
            item.mEV_GroupItem_Contact_SendSMSToContact += new Event_GroupItem_Contact_SendSMSToContact(this.GroupItem_EV_GroupItem_Contact_SendSMSToContact);

            item.mEV_GroupItem_Contact_Menu_AddToContact += new Event_GroupItem_Contact_Menu_AddToContact(this.GroupItem_EV_GroupItem_Contact_Menu_AddToContact);
            item.mEV_GroupItem_Contact_Menu_CopyToGroup += new Event_GroupItem_Contact_Menu_CopyToGroup(this.GroupItem_EV_GroupItem_Contact_Menu_CopyToGroup);

            // UnSelectAll is not relayed outward. It is answered by clearing contact selection in
            // every group, including the one that raised it.
            item.mEV_GroupItem_Contact_UnSelectAll += new Event_GroupItem_Contact_UnSelectAll(this.GroupItem_EV_GroupItem_Contact_UnSelectAll);

            listBox1.Items.Add(item);
        }

        /// <summary>
        /// Same as CreateGroup but for an ordinary group: favorite, unknown and all are forced
        /// false, and the item is inserted at iIndex instead of appended. Index 0 puts it first, an
        /// index equal to the current count puts it last, and existing groups at or after iIndex
        /// shift down by one.
        /// </summary>
        public void InsetNewGroup(int iIndex, string szDisplayGroupName)
        {
            bool bFavorite = false;
            bool bUnknown = false;
            bool bAll = false;
            GroupLB_GroupItem item = new GroupLB_GroupItem(this.iIn_Brand, bFavorite, szDisplayGroupName,
                bUnknown, bAll,
                this.sz_GroupMenu_SnedSMS, this.sz_GroupMenu_Rename, this.sz_GroupMenu_Delete,
                this.sz_ContactMenu_AddToFavorite, this.sz_ContactMenu_Delete_Unknown, this.sz_ContactMenu_Delete,
                this.sz_ContactMenu_Edit,
                this.sz_ContactMenu_RemoveFromGroup,
                this.sz_ContactMenu_MoveTo, this.sz_ContactMenu_RemoveFromFavorite, this.sz_ContactMenu_CopyTo, 
                this.sz_ContactMenu_AddContactTo);

            item.mEV_GroupItem_Menu_SendSMS += new Event_GroupItem_Menu_SendSMS(this.GroupItem_EV_GroupItem_Group_Menu_SendSMS);
            item.mEV_GroupItem_Menu_Rename += new Event_GroupItem_Menu_Rename(this.GroupItem_EV_GroupItem_Group_Menu_Rename);
            item.mEV_GroupItem_Menu_Delete += new Event_GroupItem_Menu_Delete(this.GroupItem_EV_GroupItem_Group_Menu_Delete);

            item.mEV_GroupItem_Contact_Menu_AddToFavorite += new Event_GroupItem_Contact_Menu_AddToFavorite(this.GroupItem_EV_GroupItem_Contact_Menu_AddToFavorite);
            item.mEV_GroupItem_Contact_Menu_Delete += new Event_GroupItem_Contact_Menu_Delete(this.GroupItem_EV_GroupItem_Contact_Menu_Delete);
            item.mEV_GroupItem_Contact_Menu_Edit += new Event_GroupItem_Contact_Menu_Edit(this.GroupItem_EV_GroupItem_Contact_Menu_Edit);
            item.mEV_GroupItem_Contact_Menu_RemoveFromGroup += new Event_GroupItem_Contact_Menu_RemoveFromGroup(this.GroupItem_EV_GroupItem_Contact_Menu_RemoveFromGroup);
            item.mEV_GroupItem_Contact_Menu_MoveToGroup += new Event_GroupItem_Contact_Menu_MoveToGroup(this.GroupItem_EV_GroupItem_Contact_Menu_MoveToGroup);
            item.mEV_GroupItem_Contact_Menu_RemoveFromFavorite += new Event_GroupItem_Contact_Menu_RemoveFromFavorite(this.GroupItem_EV_GroupItem_Contact_Menu_RemoveFromFavorite);
            item.mEV_GroupItem_Contact_SendSMSToContact += new Event_GroupItem_Contact_SendSMSToContact(this.GroupItem_EV_GroupItem_Contact_SendSMSToContact);

            item.mEV_GroupItem_Contact_Menu_AddToContact += new Event_GroupItem_Contact_Menu_AddToContact(this.GroupItem_EV_GroupItem_Contact_Menu_AddToContact);
            item.mEV_GroupItem_Contact_Menu_CopyToGroup += new Event_GroupItem_Contact_Menu_CopyToGroup(this.GroupItem_EV_GroupItem_Contact_Menu_CopyToGroup);

            item.mEV_GroupItem_Contact_UnSelectAll += new Event_GroupItem_Contact_UnSelectAll(this.GroupItem_EV_GroupItem_Contact_UnSelectAll);

            listBox1.Items.Insert(iIndex, item);
        }

        /// <summary>
        /// Removes the first group whose real name equals szGroupName under case-sensitive ordinal
        /// string comparison; an unknown name leaves the list unchanged.
        /// </summary>
        public void DeleteGroup(string szGroupName)
        {
            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                // The cast assumes every list entry is a GroupLB_GroupItem, which holds while only
                // CreateGroup and InsetNewGroup add entries. Any other item type would throw
                // InvalidCastException here and in every similar loop.
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                if (item.Check_RealGroupName().Equals(szGroupName))
                {
                    listBox1.Items.RemoveAt(i);
                    // The break is required because iItemCount was read before the removal.
                    // Continuing would eventually read one position past the end of the shrunken
                    // list.
                    break;
                }
            }
        }

        /// <summary>
        /// Renames only the first group whose real name is szOldGroupName; nothing happens when no
        /// group matches.
        /// </summary>
        public void RenameGroup(string szOldGroupName, string szNewGroupName)
        {
            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                if (item.Check_RealGroupName().Equals(szOldGroupName))
                {
                    item.UpdateGroupName(szNewGroupName);
                    break;
                }
            }
        }

        /// <summary>
        /// Empties the contacts of the first matching group but keeps the group itself in the list.
        /// </summary>
        public void ClearContactInGroup(string szGroupName)
        {
            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                if (item.Check_RealGroupName().Equals(szGroupName))
                {
                    item.ClearAllContacts();
                    break;
                }
            }
        }

        /// <summary>
        /// Visits every group without stopping, because the same contact GUID can appear in several
        /// groups. The display flags are forwarded to each group along with the GUID.
        /// </summary>
        public void DeleteContactInAllGroup(string szContactGUID, bool bDisplayIcon, bool bDisplayPhone)
        {
            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                item.DeleteContactInGroup(szContactGUID, bDisplayIcon, bDisplayPhone);
            }
        }

        /// <summary>
        /// Relay handlers: each forwards its arguments unchanged to the matching outward event. The
        /// null check turns an event with no subscribers into a no-op instead of a
        /// NullReferenceException.
        /// </summary>
        private void GroupItem_EV_GroupItem_Group_Menu_SendSMS(string szGroupName)
        {
            if (this.mEV_GroupListBox_Group_Menu_SendSMS != null)
                this.mEV_GroupListBox_Group_Menu_SendSMS(szGroupName);
        }

        private void GroupItem_EV_GroupItem_Group_Menu_Rename(string szGroupName)
        {
            if (this.mEV_GroupListBox_Group_Menu_Rename != null)
                this.mEV_GroupListBox_Group_Menu_Rename(szGroupName);
        }

        private void GroupItem_EV_GroupItem_Group_Menu_Delete(string szGroupName)
        {
            if (this.mEV_GroupListBox_Group_Menu_Delete != null)
                this.mEV_GroupListBox_Group_Menu_Delete(szGroupName);
        }

        private void GroupItem_EV_GroupItem_Contact_Menu_AddToFavorite(string szContactGUID)
        {
            if (this.mEV_GroupListBox_Contact_Menu_AddToFavorite != null)
                this.mEV_GroupListBox_Contact_Menu_AddToFavorite(szContactGUID);
        }

        private void GroupItem_EV_GroupItem_Contact_Menu_Delete(string szContactGUID)
        {
            if (this.mEV_GroupListBox_Contact_Menu_Delete != null)
                this.mEV_GroupListBox_Contact_Menu_Delete(szContactGUID);
        }

        /// <summary>
        /// Carries the raising item's unknown-group flag alongside the GUID.
        /// </summary>
        private void GroupItem_EV_GroupItem_Contact_Menu_Edit(string szContactGUID, bool bUnknownGroup)
        {
            if (this.mEV_GroupListBox_Contact_Menu_Edit != null)
                this.mEV_GroupListBox_Contact_Menu_Edit(szContactGUID, bUnknownGroup);
        }

        private void GroupItem_EV_GroupItem_Contact_Menu_RemoveFromGroup(string szContactGUID, string sz_Old_GroupName)
        {
            if (this.mEV_GroupListBox_Contact_Menu_RemoveFromGroup != null)
                this.mEV_GroupListBox_Contact_Menu_RemoveFromGroup(szContactGUID, sz_Old_GroupName);
        }

        /// <summary>
        /// Passes both the source and destination group names, in the order received.
        /// </summary>
        private void GroupItem_EV_GroupItem_Contact_Menu_MoveToGroup(string szContactGUID, 
            string sz_Old_GroupName, string sz_New_GroupName)
        {
            if (this.mEV_GroupListBox_Contact_Menu_MoveToGroup != null)
                this.mEV_GroupListBox_Contact_Menu_MoveToGroup(szContactGUID, sz_Old_GroupName, sz_New_GroupName);
        }

        private void GroupItem_EV_GroupItem_Contact_Menu_RemoveFromFavorite(string szContactGUID)
        {
            if (this.mEV_GroupListBox_Contact_Menu_RemoveFromFavorite != null)
                this.mEV_GroupListBox_Contact_Menu_RemoveFromFavorite(szContactGUID);
        }

        private void GroupItem_EV_GroupItem_Contact_SendSMSToContact(string szContactGUID)
        {
            if (this.mEV_GroupListBox_Contact_SendSMSToContact != null)
                this.mEV_GroupListBox_Contact_SendSMSToContact(szContactGUID);
        }

        private void GroupItem_EV_GroupItem_Contact_Menu_AddToContact(string szContactGUID)
        {
            if (this.mEV_GroupListBox_Contact_Menu_AddToContact != null)
                this.mEV_GroupListBox_Contact_Menu_AddToContact(szContactGUID);
        }

        private void GroupItem_EV_GroupItem_Contact_Menu_CopyToGroup(string szContactGUID, string sz_New_GroupName)
        {
            if (this.mEV_GroupListBox_Contact_Menu_CopyToGroup != null)
                this.mEV_GroupListBox_Contact_Menu_CopyToGroup(szContactGUID, sz_New_GroupName);
        }

        /// <summary>
        /// Handled here rather than relayed: clears selection across the whole control.
        /// </summary>
        private void GroupItem_EV_GroupItem_Contact_UnSelectAll()
        {
            this.UnSelectAllItems();
        }

        /// <summary>
        /// Adds the contact only to the first group whose real name matches szTargetGroupName; if
        /// none matches, the contact is dropped silently. Putting the same contact in several
        /// groups takes one call per group.
        /// </summary>
        public void CreateContact(string szTargetGroupName, bool bDisplayIcon, bool bDisplayPhone,
                                string szNickName, string szFirstName, string szLastName, string szPhone, string szInGUID,
                                int iUnreadSMS, bool bDraftSMS, bool bUnknownGP)
        {
            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                if (item.Check_RealGroupName().Equals(szTargetGroupName))
                {
                    item.CreateContactItemInGroupItem(bDisplayIcon, bDisplayPhone, szNickName, szFirstName, szLastName, szPhone, szInGUID, iUnreadSMS, bDraftSMS, bUnknownGP);
                    break;
                }
            }
        }

        /// <summary>
        /// Applies the new name, phone and SMS state to the contact in every group, since a GUID
        /// can appear in more than one.
        /// </summary>
        public void EditContactInAllGroups(string szInGUID, string szName, string szPhone, int iUnReadSMSCount, bool bDraftSMS)
        {
            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                item.EditContact(szInGUID, szName, szPhone, iUnReadSMSCount, bDraftSMS);
            }
        }

        /// <summary>
        /// Like EditContactInAllGroups, every group is visited so all copies of the GUID get the
        /// same unread count and draft flag.
        /// </summary>
        public void UpdateSMSStatus(bool bDisplayIcon, bool bDisplayTel, string szInGUID, int iUnreadSMS, bool bDraftSMS)
        {
            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                item.UpdateContactSMSStatus(bDisplayIcon, bDisplayTel, szInGUID, iUnreadSMS, bDraftSMS);
            }
        }

        /// <summary>
        /// Gathers the selected entries of every group into MyAllSelected as strings, with
        /// duplicates removed. If group A has g1 and g2 selected and group B has g2, exactly two
        /// strings are added. The caller's list is appended to, not cleared, and the order follows
        /// HashSet enumeration rather than group order.
        /// </summary>
        public void GetSeletectContacts(ArrayList MyAllSelected)
        {
            HashSet<string> hs_result = new HashSet<string>();

            int iItemCount = listBox1.Items.Count;
            for (int i = 0; i < iItemCount; ++i)
            {
                // A fresh list per group keeps each group's result separate before it is merged
                // into the set.
                ArrayList myAllSel = new ArrayList();

                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                item.GetSelectedContacts(myAllSel);

                foreach (Object myobj in myAllSel)
                {
                    hs_result.Add(myobj.ToString());
                }
            }

            foreach (Object myobj in hs_result)
            {
                MyAllSelected.Add(myobj.ToString());
            }
        }

        /// <summary>
        /// Clears contact selection in every group; also invoked whenever any group item raises
        /// UnSelectAll.
        /// </summary>
        public void UnSelectAllItems()
        {
            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                item.UnSelectAllContacts();
            }
        }

        /// <summary>
        /// Returns true as soon as any group reports a selected contact and skips the rest. With no
        /// groups, or none selected, it returns false.
        /// </summary>
        public bool CheckIfSelectContact()
        {
            bool bResult = false;

            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                bResult = item.CheckIfContactSelected();
                if (bResult)
                    break;
            }

            return bResult;
        }
       
        /// <summary>
        /// Applies a case-insensitive substring filter to each group's contacts, then recomputes
        /// every contact list height and group height. szSearchText must not be null, since its
        /// Length is read for each contact; an empty string shows every contact.
        /// </summary>
        public void RefreshAllLayout(bool bDisplayIcon, bool bDisplayPhone, string szSearchText)
        {
            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                int iContactCount = item.listBox_Contact.Items.Count;

                int iMatchCount = 0;

                // Search Text Filter Implementation
                for (int j = 0; j < iContactCount; ++j)
                {
                    GroupLB_ContactItem  ContactItem = (GroupLB_ContactItem)item.listBox_Contact.Items.GetItemAt(j);
                    // A contact stays visible when the search text occurs in its displayed name,
                    // displayed phone, first name or last name. Both sides are lowered with
                    // ToLower, so matching follows the current culture's casing rules.
                    if (szSearchText.Length > 0)
                    {
                        // Check if contact name, phone, first or last name contains the search string
                        if (!ContactItem.textBlock_Name.Text.ToLower().Contains(szSearchText.ToLower())
                            && !ContactItem.textBlock_Tel.Text.ToLower().Contains(szSearchText.ToLower()) 
                            && !ContactItem.szIn_FirstName.ToLower().Contains(szSearchText.ToLower()) 
                            && !ContactItem.szIn_LastName.ToLower().Contains(szSearchText.ToLower()))
                        {
                            ContactItem.GroupLB_ContactItem_SetVisible(false);
                        }
                        else
                        {
                            ContactItem.GroupLB_ContactItem_SetVisible(true);
                        }
                    }
                    else
                    {
                        ContactItem.GroupLB_ContactItem_SetVisible(true); 
                    }

                    // Layout is refreshed after visibility is set, and the visible count below is
                    // read after that, so it counts this pass's filter result.
                    ContactItem.RefreshContactItemLayout(bDisplayIcon, bDisplayPhone);

                    if (ContactItem.GroupLB_ContactItem_GetVisible() == true)
                        iMatchCount++;
                }

                // Row heights are fixed: 34 per contact when neither icon nor phone is shown,
                // otherwise 60, plus 2; each group's header is 27. Example: a filter matching 3
                // contacts with the icon shown gives a list of 3 * 60 + 2 = 182, and an expanded
                // group of 27 + 182 = 209.
                if (szSearchText.Length > 0)
                {
                    // Fix the Height of list box
                    if ((bDisplayIcon == false) && (bDisplayPhone == false))
                        item.listBox_Contact.Height = iMatchCount * 34 + 2;
                    else
                        item.listBox_Contact.Height = iMatchCount * 60 + 2;

                    // Fix the GroupItem
                    // If the number of match contact is 0, then hide the group
                    if (iMatchCount == 0)
                    {
                        // A group with no matches collapses to height 0 so it disappears from the
                        // results. It regains height on the next refresh that matches something or
                        // clears the filter.
                        item.Height = 0;
                    }
                    else
                    {
                        // A collapsed group keeps only its 27-high header even when it has
                        // matches.
                        if (item.bExpanded == true)
                        {
                            item.Height = 27 + item.listBox_Contact.Height;
                        }
                        else
                        {
                            item.Height = 27;
                        }
                    }
                }
                else
                {
                    // Fix the Height of list box
                    if ((bDisplayIcon == false) && (bDisplayPhone == false))
                        item.listBox_Contact.Height = iContactCount * 34 + 2;
                    else
                        item.listBox_Contact.Height = iContactCount * 60 + 2;

                    // Fix the GroupItem
                    // height
                    if (item.bExpanded == true)
                    {
                        // Without a filter the list is sized from iContactCount, which counts
                        // every contact. For example, 5 contacts with icon and phone hidden give 5
                        // * 34 + 2 = 172, so an expanded group is 27 + 172 = 199.
                        item.Height = 27 + item.listBox_Contact.Height;
                    }
                    else
                    {
                        item.Height = 27;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the first matching group as focused through SetAsFocused only. Unlike FocusAGroup,
        /// it neither moves keyboard focus nor scrolls.
        /// </summary>
        public void OpenAGroup(string szGroupRealName)
        {
            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                if (item.Check_RealGroupName().Equals(szGroupRealName))
                {
                    item.SetAsFocused();
                    break;
                }
            }
        }

        /// <summary>
        /// Marks the first matching group as focused, gives it keyboard focus and scrolls listBox1
        /// until it is in view.
        /// </summary>
        public void FocusAGroup(string szGroupRealName)
        {
            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                if (item.Check_RealGroupName().Equals(szGroupRealName))
                {
                    item.SetAsFocused();
                    item.Focus();
                    listBox1.ScrollIntoView(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Does everything FocusAGroup does, then focuses the contact with szGUID inside that
        /// group. The group is focused and scrolled into view first, then the contact is focused.
        /// </summary>
        public void FocusAContact(string szGroupRealName, string szGUID)
        {
            int iItemCount = listBox1.Items.Count;

            for (int i = 0; i < iItemCount; ++i)
            {
                GroupLB_GroupItem item = (GroupLB_GroupItem)listBox1.Items.GetItemAt(i);
                if (item.Check_RealGroupName().Equals(szGroupRealName))
                {
                    item.SetAsFocused();
                    item.Focus();
                    listBox1.ScrollIntoView(item);

                    item.FocusOnContact(szGUID);

                    break;
                }
            }
        }
    }
}
