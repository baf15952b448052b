/*
 * Displays one collapsible contact group as a title bar made of skinned images, an optional
 * favorite icon, and a list box of GroupLB_ContactItem rows beneath it. The constructor picks the
 * image set from the brand number, records whether the group is one of three special kinds, and
 * builds a right-click menu. Callers then fill the list through CreateContactItemInGroupItem and
 * update or remove rows by matching each row's textBlock_GUID text. Every add or remove recomputes
 * the list height from a per-row height, and the control is 27 high when collapsed or 27 plus the
 * list height when expanded. Mouse-up on the control toggles that state, and menu actions from
 * rows and from the group are passed outward through the public events.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections;

namespace IxroTro
{
    public partial class GroupLB_GroupItem : UserControl
    {
        /// <summary>
        /// Expansion state read by every height computation and arrow image choice. It starts
        /// false, so a new group shows collapsed at 27 high until SetAsFocused or a mouse-up opens
        /// it. Because it is public, outside code can change it, and no height or arrow image is
        /// refreshed when that happens.
        /// </summary>
        public bool bExpanded;
        /// <summary>
        /// Brand numbers that InitImage compares with iIn_Brand to choose the image folder.
        /// </summary>
        private int ENUM_GATEWAY = 1;
        private int ENUM_CALMELIX = 2;
        private int ENUM_ALRIRIO;
        private int ENUM_FOUNDER = 4;

        /// <summary>
        /// Special-group flags, set once in the constructor. They decide the stored real name,
        /// which menu entries exist, whether the favorite icon shows, and which string Send SMS
        /// reports.
        /// </summary>
        private bool bFavoriteGroup;
        private bool bUnknownGroup;
        private bool bAllGroup;

        /// <summary>
        /// Name returned by Check_RealGroupName. It is a fixed identifier string for the three
        /// special groups and the display name otherwise, and UpdateGroupName replaces it.
        /// </summary>
        private string szIn_RealGroupName;
        /// <summary>
        /// Brand number kept for InitImage and handed to every contact row created later.
        /// </summary>
        private int iIn_Brand;

        /// <summary>
        /// Row-level events, re-raised from each contact row's matching event so that a listener
        /// subscribes once per group instead of once per row.
        /// </summary>
        public event Event_GroupItem_Contact_Menu_AddToFavorite mEV_GroupItem_Contact_Menu_AddToFavorite;
        public event Event_GroupItem_Contact_Menu_Delete mEV_GroupItem_Contact_Menu_Delete;
        public event Event_GroupItem_Contact_Menu_Edit mEV_GroupItem_Contact_Menu_Edit;
        public event Event_GroupItem_Contact_Menu_RemoveFromGroup mEV_GroupItem_Contact_Menu_RemoveFromGroup;
        public event Event_GroupItem_Contact_Menu_MoveToGroup mEV_GroupItem_Contact_Menu_MoveToGroup;
        public event Event_GroupItem_Contact_Menu_RemoveFromFavorite mEV_GroupItem_Contact_Menu_RemoveFromFavorite;
        public event Event_GroupItem_Contact_SendSMSToContact mEV_GroupItem_Contact_SendSMSToContact;
        public event Event_GroupItem_Contact_Menu_AddToContact mEV_GroupItem_Contact_Menu_AddToContact;
        public event Event_GroupItem_Contact_Menu_CopyToGroup mEV_GroupItem_Contact_Menu_CopyToGroup;
        /// <summary>
        /// Raised when a row asks for every selection to be cleared; the group itself does not
        /// clear anything when forwarding it.
        /// </summary>
        public event Event_GroupItem_Contact_UnSelectAll mEV_GroupItem_Contact_UnSelectAll;

        /// <summary>
        /// Group-level menu events. Each carries either the shown group name or one of the fixed
        /// identifier strings.
        /// </summary>
        public event Event_GroupItem_Menu_SendSMS mEV_GroupItem_Menu_SendSMS;
        public event Event_GroupItem_Menu_Rename mEV_GroupItem_Menu_Rename;
        public event Event_GroupItem_Menu_Delete mEV_GroupItem_Menu_Delete;

        /// <summary>
        /// Menu captions supplied by the caller. The group menu uses the first three, and the rest
        /// are passed unchanged to every contact row this group creates.
        /// </summary>
        private string szMenu_SnedSMS;
        private string szMenu_Rename;
        private string szMenu_Delete;
        private string sz_ContactMenu_AddToFavorite;
        private string sz_ContactMenu_Delete_Unknown;
        private string sz_ContactMenu_Delete;
        private string sz_ContactMenu_Edit;
        private string sz_ContactMenu_RemoveFromGroup;
        private string sz_ContactMenu_MoveTo;
        private string sz_ContactMenu_RemoveFromFavorite;
        private string sz_ContactMenu_CopyTo;
        private string sz_ContactMenu_AddContactTo;

        /// <summary>
        /// The group's context menu. Whenever it exists, its first entry is Send SMS, and the
        /// right-button handler depends on that position.
        /// </summary>
        private ContextMenu MainMenu;

        /// <summary>
        /// Title bar image addresses in three states, all relative URIs set once by InitImage. H is
        /// shown on mouse enter, N at rest and after mouse leave or up, and P while the button is
        /// down.
        /// </summary>
        private Uri URI_Title_Left_H;
        private Uri URI_Title_Left_N;
        private Uri URI_Title_Left_P;
        private Uri URI_Title_Right_H;
        private Uri URI_Title_Right_N;
        private Uri URI_Title_Right_P;
        private Uri URI_Title_Middle_H;
        private Uri URI_Title_Middle_N;
        private Uri URI_Title_Middle_P;
        private Uri URI_Title_Arror_Open_H;
        private Uri URI_Title_Arror_Open_N;
        private Uri URI_Title_Arror_Open_P;
        private Uri URI_Title_Arror_Close_H;
        private Uri URI_Title_Arror_Close_N;
        private Uri URI_Title_Arror_Close_P;
        /// <summary>
        /// Shadow and favorite icon images. They are loaded once in InitImage, and no mouse handler
        /// swaps them.
        /// </summary>
        private Uri URI_Title_Bottom;
        private Uri URI_Favorites;

        /// <summary>
        /// Takes the brand number, three special-group flags, the text to show, and the caption
        /// strings for the group and contact menus. InitImage runs right after InitializeComponent
        /// because it assigns sources to the named image elements. It also runs before bExpanded is
        /// ever set, so the arrow starts with its closed image.
        /// </summary>
        public GroupLB_GroupItem(int iBrand, bool bFavorite, string szDisplayGroupName, bool bUnknown, bool bAll,
            string sz_In_GroupMenu_SnedSMS, string sz_In_GroupMenu_Rename, string sz_In_GroupMenu_Delete,
            string sz_In_ContactMenu_AddToFavorite, string sz_In_ContactMenu_Delete_Unknown, string sz_In_ContactMenu_Delete,
            string sz_In_ContactMenu_Edit, string sz_In_ContactMenu_RemoveFromGroup, string sz_In_ContactMenu_MoveTo,
            string sz_In_ContactMenu_RemoveFromFavorite, string sz_In_ContactMenu_CopyTo, string sz_In_ContactMenu_AddContactTo)
        {
            InitializeComponent();

            iIn_Brand = iBrand;
            InitImage();

            // Stored for the menu built below.
            szMenu_SnedSMS = sz_In_GroupMenu_SnedSMS;
            szMenu_Rename = sz_In_GroupMenu_Rename;
            szMenu_Delete = sz_In_GroupMenu_Delete;

            // Stored only to be forwarded to each contact row in CreateContactItemInGroupItem.
            sz_ContactMenu_AddToFavorite = sz_In_ContactMenu_AddToFavorite;
            sz_ContactMenu_Delete_Unknown = sz_In_ContactMenu_Delete_Unknown;
            sz_ContactMenu_Delete = sz_In_ContactMenu_Delete;
            sz_ContactMenu_Edit = sz_In_ContactMenu_Edit;
            sz_ContactMenu_RemoveFromGroup = sz_In_ContactMenu_RemoveFromGroup;
            sz_ContactMenu_MoveTo = sz_In_ContactMenu_MoveTo;
            sz_ContactMenu_RemoveFromFavorite = sz_In_ContactMenu_RemoveFromFavorite;
            sz_ContactMenu_CopyTo = sz_In_ContactMenu_CopyTo;
            sz_ContactMenu_AddContactTo = sz_In_ContactMenu_AddContactTo;

            // These flags are kept for the life of the control; nothing shown changes them after
            // construction.
            bUnknownGroup = bUnknown;
            bFavoriteGroup = bFavorite;

            bAllGroup = bAll;

            // Unknown is tested first, then favorite, then all, so if more than one flag is true
            // the earliest match decides. The matching fixed string is stored as the group's real
            // name instead of the display text.
            if(bUnknownGroup)
            {
                szIn_RealGroupName = "CA10C984-F88D-41cd-9940-E0B96D3B75CD";
            }
            else if(bFavoriteGroup)
            {
                szIn_RealGroupName = "8348099D-76AE-4f8a-B0BE-6CD8C219CCD7";
            }
            else if(bAllGroup)
            {
                szIn_RealGroupName = "78AAEBE8-F635-45e0-9300-AB996A436F0B";
            }
            else
            {
                szIn_RealGroupName = szDisplayGroupName;
            }

            // Every group shows the display text, including the special groups, whose real name
            // differs from it.
            TextBlock_GroupName.Text = szDisplayGroupName;

            // Ordinary and other non-favorite groups hide the favorite icon and give its space to
            // the name, with width 274 and a left margin of 10.
            if(!bFavoriteGroup)
            {
                TextBlock_GroupName.Width = 274;
                image1.Visibility = Visibility.Hidden;
                TextBlock_GroupName.Margin = new Thickness(10, 2, 0, 0);
            }

            //add group context menu
            MainMenu = new ContextMenu();
            // The menu font is set here because a ContextMenu opens in its own popup.
            MainMenu.FontSize = 12;
            MainMenu.FontFamily = new FontFamily("Segoe UI");

            // The unknown group gets no context menu at all. Favorite and all groups get only Send
            // SMS. Every other group gets Send SMS, Rename and Delete, in that order.
            if (!bUnknownGroup)
            {
                // Send SMS is added first, which makes it Items[0]; the right-button handler reads
                // it by that index.
                MenuItem menuItem = new MenuItem();
                menuItem.Header = szMenu_SnedSMS;
                menuItem.Click += new RoutedEventHandler(GroupLB_Menu_SendSMSToGroup);
                MainMenu.Items.Add(menuItem);

                if (!bFavoriteGroup && !bAllGroup)
                {
                    menuItem = new MenuItem();
                    menuItem.Header = szMenu_Rename;
                    menuItem.Click += new RoutedEventHandler(GroupLB_Menu_RenameGroup);
                    MainMenu.Items.Add(menuItem);

                    menuItem = new MenuItem();
                    menuItem.Header = szMenu_Delete;
                    menuItem.Click += new RoutedEventHandler(GroupLB_Menu_DeleteGroup);
                    MainMenu.Items.Add(menuItem);
                }

                // The menu is attached only inside this branch, so right-clicking the unknown
                // group opens no menu.
                this.ContextMenu = MainMenu;
            }
        }

        /// <summary>
        /// Returns the real name chosen in the constructor or set by UpdateGroupName, which is not
        /// always the text on screen.
        /// </summary>
        public string Check_RealGroupName()
        {
            return szIn_RealGroupName;
        }
        
        public bool Check_If_Favorite()
        {
            return bFavoriteGroup;
        }

        public bool Check_If_Unknown()
        {
            return bUnknownGroup;
        }

        public bool Check_If_All()
        {
            return bAllGroup;
        }

        /// <summary>
        /// Scans the rows in order and compares each row's textBlock_GUID text with an ordinal,
        /// case-sensitive comparison. It stops at the first match and returns false for an empty
        /// list.
        /// </summary>
        public bool Check_If_ContactExist(string szGUID)
        {
            bool bExist = false;

            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                // The cast expects every list item to be a GroupLB_ContactItem, which holds while
                // rows are added only through CreateContactItemInGroupItem; any other item would
                // throw InvalidCastException here and in the other loops.
                GroupLB_ContactItem item = (GroupLB_ContactItem)listBox_Contact.Items.GetItemAt(i);
                string szInGUID = item.textBlock_GUID.Text;

                if (szInGUID.Equals(szGUID))
                {
                    bExist = true;
                    break;
                }
            }

            return bExist;
        }

        /// <summary>
        /// Sets both the shown text and the real name to the new value, so afterwards Rename,
        /// Delete and Check_RealGroupName all see the same name. On a special group this would
        /// replace its fixed identifier string.
        /// </summary>
        public void UpdateGroupName(string szNewGPName)
        {
            TextBlock_GroupName.Text = szNewGPName;
            szIn_RealGroupName = szNewGPName;
        }

        /// <summary>
        /// Forces the expanded state, making the height 27 plus the current list height and showing
        /// the open arrow at rest. The left, middle and right title images keep whatever state they
        /// had.
        /// </summary>
        public void SetAsFocused()
        {
            bExpanded = true;
            this.Height = 27 + listBox_Contact.Height;

            BitmapImage image_N_Arrow = new BitmapImage();

            image_N_Arrow.BeginInit();
            image_N_Arrow.UriSource = URI_Title_Arror_Open_N;
            image_N_Arrow.EndInit();
            this.image_Arrow.Source = image_N_Arrow;
        }

        /// <summary>
        /// Creates one row from the group's brand, favorite and all flags plus the caller's unknown
        /// flag and the stored contact captions. It subscribes this group to all ten of the row's
        /// events, appends the row, then recomputes both heights.
        /// </summary>
        public void CreateContactItemInGroupItem(bool bDisplayIcon, bool bDisplayPhone, string szNickName, string szFirstName, string szLastName, string szPhone, string szInGUID, int iUnreadSMS, bool bDraftSMS, bool bUnknownGP)
        {
            GroupLB_ContactItem item = new GroupLB_ContactItem(iIn_Brand, bDisplayIcon, bDisplayPhone, szNickName, szFirstName, szLastName, szPhone, szInGUID, iUnreadSMS, bDraftSMS, bFavoriteGroup, bUnknownGP, bAllGroup, true,
                sz_ContactMenu_AddToFavorite, sz_ContactMenu_Delete_Unknown, sz_ContactMenu_Delete, sz_ContactMenu_Edit, sz_ContactMenu_RemoveFromGroup, sz_ContactMenu_MoveTo, sz_ContactMenu_RemoveFromFavorite, sz_ContactMenu_CopyTo, sz_ContactMenu_AddContactTo);

            // Each row event goes to a private handler below that re-raises the matching group
            // event. Three of those handlers also remove the row from this list first.
            item.mEV_ContactItem_Contact_Menu_AddToFavorite += new Event_ContactItem_Contact_Menu_AddToFavorite(newitem_EV_ContactItem_Contact_Menu_AddToFavorite);
            item.mEV_ContactItem_Contact_Menu_Delete += new Event_ContactItem_Contact_Menu_Delete(newitem_EV_ContactItem_Contact_Menu_Delete);
            item.mEV_ContactItem_Contact_Menu_Edit += new Event_ContactItem_Contact_Menu_Edit(newitem_EV_ContactItem_Contact_Menu_Edit);
            item.mEV_ContactItem_Contact_Menu_RemoveFromGroup += new Event_ContactItem_Contact_Menu_RemoveFromGroup(newitem_EV_ContactItem_Contact_Menu_RemoveFromGroup);
            item.mEV_ContactItem_Contact_Menu_MoveToGroup += new Event_ContactItem_Contact_Menu_MoveToGroup(newitem_EV_ContactItem_Contact_Menu_MoveToGroup);
            item.mEV_ContactItem_Contact_Menu_RemoveFromFavorite += new Event_ContactItem_Contact_Menu_RemoveFromFavorite(newitem_EV_ContactItem_Contact_Menu_RemoveFromFavorite);
            item.mEV_ContactItem_Contact_SendSMSToContact += new Event_ContactItem_Contact_SendSMSToContact(newitem_EV_ContactItem_Contact_Menu_SendSMSToContact);
            item.mEV_ContactItem_Contact_Menu_AddToContact += new Event_ContactItem_Contact_Menu_AddToContact(newitem_EV_ContactItem_Contact_Menu_AddToContact);
            item.mEV_ContactItem_Contact_Menu_CopyToGroup += new Event_ContactItem_Contact_Menu_CopyToGroup(newitem_EV_ContactItem_Contact_Menu_CopyToGroup);
            item.mEV_ContactItem_Contact_Menu_UnSelectAll += new Event_ContactItem_Contact_UnSelectAll(newitem_EV_ContactItem_Contact_UnSelectAll);

            // New rows always go to the end, so list order is insertion order.
            this.listBox_Contact.Items.Add(item);

            // Row height is 34 in the compact layout and 60 when either the icon or the phone is
            // shown, plus 2 for the list. For example, 3 compact rows give 3 * 34 + 2 = 104, and 3
            // rows with icons give 3 * 60 + 2 = 182. The flags apply to the whole list, so every
            // row is measured by the latest call's flags.
            if (!bDisplayIcon && !bDisplayPhone)
            {
                listBox_Contact.Height = listBox_Contact.Items.Count * 34 + 2;   //34 height per item
            }
            else
            {
                listBox_Contact.Height = listBox_Contact.Items.Count * 60 + 2;   //60 height per item
            }
            // An empty list is set to 0 instead of the 2 the formula would leave.
            if (listBox_Contact.Items.Count == 0)
            {
                listBox_Contact.Height = 0;
            }

            // Expanded, the control is 27 plus the list, for example 27 + 104 = 131. Collapsed, it
            // keeps the fixed 27.
            if (bExpanded)
            {
                this.Height = 27 + listBox_Contact.Height;
            }
            else
            {
                this.Height = 27;
            }
        }

        /// <summary>
        /// Updates the first row whose GUID text matches, then stops. If no row matches, nothing
        /// happens.
        /// </summary>
        public void EditContact(string szInGUID, string szName, string szPhone, int iUnReadSMSCount, bool bDraftSMS)
        {
            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                GroupLB_ContactItem item = (GroupLB_ContactItem)listBox_Contact.Items.GetItemAt(i);
                string _ContactItemGUID = item.textBlock_GUID.Text;

                if (_ContactItemGUID.Equals(szInGUID))
                {
                    item.EditContact_Contact(szName, szPhone, iUnReadSMSCount, bDraftSMS);
                    return;
                }
            }
        }

        /// <summary>
        /// Removes at most the first matching row. The heights are recomputed from the caller's
        /// flags even when nothing was removed.
        /// </summary>
        public void DeleteContactInGroup(string szInGUID, bool bDisplayIcon, bool bDisplayPhone)
        {
            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                GroupLB_ContactItem item = (GroupLB_ContactItem)listBox_Contact.Items.GetItemAt(i);
                string _ContactItemGUID = item.textBlock_GUID.Text;

                if (_ContactItemGUID.Equals(szInGUID))
                {
                    // The row is removed inside the loop, so the loop must break at once.
                    // Continuing would skip the row that shifts into index i.
                    listBox_Contact.Items.RemoveAt(i);
                    break;
                }
            }

            if (!bDisplayIcon && !bDisplayPhone)
            {
                listBox_Contact.Height = listBox_Contact.Items.Count * 34 + 2;   //34 height per item
            }
            else
            {
                listBox_Contact.Height = listBox_Contact.Items.Count * 60 + 2;   //60 height per item
            }
            if(listBox_Contact.Items.Count == 0)
            {
                listBox_Contact.Height = 0;
            }

            if (bExpanded)
            {
                this.Height = 27 + listBox_Contact.Height;
            }
            else
            {
                this.Height = 27;
            }
        }

        /// <summary>
        /// Passes the new unread count and draft flag to the first matching row, then stops.
        /// </summary>
        public void UpdateContactSMSStatus(bool bDisplayIcon, bool bDisplayTel, string szInGUID, int iUnreadSMS, bool bDraftSMS)
        {
            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                GroupLB_ContactItem item = (GroupLB_ContactItem)listBox_Contact.Items.GetItemAt(i);
                string _ContactItemGUID = item.textBlock_GUID.Text;

                if (_ContactItemGUID.Equals(szInGUID))
                {
                    item.UpdateSMSStatus_Contact(iUnreadSMS, bDraftSMS);
                    return;
                }
            }
        }

        /// <summary>
        /// Scrolls the list box so the first matching row is visible. The selection is left
        /// unchanged.
        /// </summary>
        public void FocusOnContact(string szInGUID)
        {
            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                GroupLB_ContactItem item = (GroupLB_ContactItem)listBox_Contact.Items.GetItemAt(i);
                string _ContactItemGUID = item.textBlock_GUID.Text;

                if (_ContactItemGUID.Equals(szInGUID))
                {
                    listBox_Contact.ScrollIntoView(item);
                    return;
                }
            }
        }

        /// <summary>
        /// Raised only when something has subscribed, and passes the contact GUID through
        /// unchanged. The delete, edit, send, add and copy forwarders below follow the same
        /// pattern.
        /// </summary>
        private void newitem_EV_ContactItem_Contact_Menu_AddToFavorite(string szContactGUID)
        {
            if (mEV_GroupItem_Contact_Menu_AddToFavorite != null)
            {
                mEV_GroupItem_Contact_Menu_AddToFavorite(szContactGUID);
            }
        }

        private void newitem_EV_ContactItem_Contact_Menu_Delete(string szContactGUID)
        {
            if (mEV_GroupItem_Contact_Menu_Delete != null)
            {
                mEV_GroupItem_Contact_Menu_Delete(szContactGUID);
            }
        }

        /// <summary>
        /// Also passes on the unknown-group flag that the row reports.
        /// </summary>
        private void newitem_EV_ContactItem_Contact_Menu_Edit(string szContactGUID, bool bUnknownGroup)
        {
            if (mEV_GroupItem_Contact_Menu_Edit != null)
            {
                mEV_GroupItem_Contact_Menu_Edit(szContactGUID, bUnknownGroup);
            }
        }

        /// <summary>
        /// Removes the row from this group's list before telling listeners, so the row is already
        /// gone here when the group event fires.
        /// </summary>
        private void newitem_EV_ContactItem_Contact_Menu_RemoveFromGroup(string szContactGUID, string sz_Old_GroupName)
        {
            bool bDisplayIcon = false;
            bool bDisplayPhone = false;

            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                GroupLB_ContactItem item = (GroupLB_ContactItem)listBox_Contact.Items.GetItemAt(i);
                string _ContactItemGUID = item.textBlock_GUID.Text;

                // The display flags come from the row being removed. If no row matches, both stay
                // false and the compact 34-per-row height is used.
                if (_ContactItemGUID.Equals(szContactGUID))
                {
                    bDisplayIcon = item.CheckIfDisplayIcon();
                    bDisplayPhone = item.CheckIfDisplayPhone();

                    listBox_Contact.Items.RemoveAt(i);
                    break;
                }
            }

            if (!bDisplayIcon && !bDisplayPhone)
            {
                listBox_Contact.Height = listBox_Contact.Items.Count * 34 + 2;   //34 height per item
            }
            else
            {
                listBox_Contact.Height = listBox_Contact.Items.Count * 60 + 2;   //60 height per item
            }
            if(listBox_Contact.Items.Count == 0)
            {
                listBox_Contact.Height = 0;
            }

            if (bExpanded)
            {
                this.Height = 27 + listBox_Contact.Height;
            }
            else
            {
                this.Height = 27;
            }

            // Listeners get the old group name reported by the row, not this group's stored name.
            if (mEV_GroupItem_Contact_Menu_RemoveFromGroup != null)
            {
                mEV_GroupItem_Contact_Menu_RemoveFromGroup(szContactGUID, sz_Old_GroupName);
            }
        }

        /// <summary>
        /// Does the same local removal as remove-from-group, then reports both the old and the new
        /// group names.
        /// </summary>
        private void newitem_EV_ContactItem_Contact_Menu_MoveToGroup(string szContactGUID, string sz_Old_GroupName, string sz_New_GroupName)
        {
            bool bDisplayIcon = false;
            bool bDisplayPhone = false;

            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                GroupLB_ContactItem item = (GroupLB_ContactItem)listBox_Contact.Items.GetItemAt(i);
                string _ContactItemGUID = item.textBlock_GUID.Text;

                if (_ContactItemGUID.Equals(szContactGUID))
                {
                    bDisplayIcon = item.CheckIfDisplayIcon();
                    bDisplayPhone = item.CheckIfDisplayPhone();

                    listBox_Contact.Items.RemoveAt(i);
                    // Items.Refresh makes the list box rebuild its view right after the removal.
                    listBox_Contact.Items.Refresh();
                    break;
                }
            }

            if (!bDisplayIcon && !bDisplayPhone)
            {
                listBox_Contact.Height = listBox_Contact.Items.Count * 34 + 2;   //34 height per item
            }
            else
            {
                listBox_Contact.Height = listBox_Contact.Items.Count * 60 + 2;   //60 height per item
            }
            if (listBox_Contact.Items.Count == 0)
            {
                listBox_Contact.Height = 0;
            }

            if (bExpanded)
            {
                this.Height = 27 + listBox_Contact.Height;
            }
            else
            {
                this.Height = 27;
            }

            if (mEV_GroupItem_Contact_Menu_MoveToGroup != null)
            {
                mEV_GroupItem_Contact_Menu_MoveToGroup(szContactGUID, sz_Old_GroupName, sz_New_GroupName);
            }
        }

        /// <summary>
        /// Also drops the row locally and refreshes the list before raising the event.
        /// </summary>
        private void newitem_EV_ContactItem_Contact_Menu_RemoveFromFavorite(string szContactGUID)
        {
            bool bDisplayIcon = false;
            bool bDisplayPhone = false;

            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                GroupLB_ContactItem item = (GroupLB_ContactItem)listBox_Contact.Items.GetItemAt(i);
                string _ContactItemGUID = item.textBlock_GUID.Text;

                if (_ContactItemGUID.Equals(szContactGUID))
                {
                    bDisplayIcon = item.CheckIfDisplayIcon();
                    bDisplayPhone = item.CheckIfDisplayPhone();

                    listBox_Contact.Items.RemoveAt(i);
                    listBox_Contact.Items.Refresh();
                    break;
                }
            }

            if (!bDisplayIcon && !bDisplayPhone)
            {
                listBox_Contact.Height = listBox_Contact.Items.Count * 34 + 2;   //34 height per item
            }
            else
            {
                listBox_Contact.Height = listBox_Contact.Items.Count * 60 + 2;   //60 height per item
            }
            if (listBox_Contact.Items.Count == 0)
            {
                listBox_Contact.Height = 0;
            }

            if (bExpanded)
            {
                this.Height = 27 + listBox_Contact.Height;
            }
            else
            {
                this.Height = 27;
            }

            if (mEV_GroupItem_Contact_Menu_RemoveFromFavorite != null)
            {
                mEV_GroupItem_Contact_Menu_RemoveFromFavorite(szContactGUID);
            }
        }

        private void newitem_EV_ContactItem_Contact_Menu_SendSMSToContact(string szContactGUID)
        {
            if (mEV_GroupItem_Contact_SendSMSToContact != null)
            {
                mEV_GroupItem_Contact_SendSMSToContact(szContactGUID);
            }
        }

        private void newitem_EV_ContactItem_Contact_Menu_AddToContact(string szContactGUID)
        {
            if (mEV_GroupItem_Contact_Menu_AddToContact != null)
            {
                mEV_GroupItem_Contact_Menu_AddToContact(szContactGUID);
            }
        }

        /// <summary>
        /// Unlike move, copy leaves the row in this group; listeners receive the target group name.
        /// </summary>
        private void newitem_EV_ContactItem_Contact_Menu_CopyToGroup(string szContactGUID, string sz_New_GroupName)
        {
            if (mEV_GroupItem_Contact_Menu_CopyToGroup != null)
            {
                mEV_GroupItem_Contact_Menu_CopyToGroup(szContactGUID, sz_New_GroupName);
            }
        }

        /// <summary>
        /// Forwards a row's request to clear the selection. UnSelectAllContacts is the group-side
        /// method that clears every row in this group.
        /// </summary>
        private void newitem_EV_ContactItem_Contact_UnSelectAll()
        {
            if (mEV_GroupItem_Contact_UnSelectAll != null)
            {
                mEV_GroupItem_Contact_UnSelectAll();
            }
        }

        /// <summary>
        /// Builds seventeen relative URIs for the brand's folder; the four branches differ only in
        /// the folder name. It then loads the resting images into the title parts, the shadow and
        /// the favorite icon.
        /// </summary>
        private void InitImage()
        {
            // Brand 1 uses the Gateway folder, 2 the PB folder and 4 the Founder folder. Every
            // other value, 0 and 3 included, falls to the Alririo folder.
            if (ENUM_GATEWAY == this.iIn_Brand)
            {
                URI_Title_Left_H = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_H_left.png", UriKind.Relative);
                URI_Title_Left_N = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_N_left.png", UriKind.Relative);
                URI_Title_Left_P = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_P_left.png", UriKind.Relative);
                URI_Title_Right_H = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_H_right.png", UriKind.Relative);
                URI_Title_Right_N = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_N_right.png", UriKind.Relative);
                URI_Title_Right_P = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_P_right.png", UriKind.Relative);
                URI_Title_Middle_H = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_H_middle.png", UriKind.Relative);
                URI_Title_Middle_N = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_N_middle.png", UriKind.Relative);
                URI_Title_Middle_P = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_P_middle.png", UriKind.Relative);
                URI_Title_Arror_Open_H = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_Open_H.png", UriKind.Relative);
                URI_Title_Arror_Open_N = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_Open_N.png", UriKind.Relative);
                URI_Title_Arror_Open_P = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_Open_P.png", UriKind.Relative);
                URI_Title_Arror_Close_H = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_Close_H.png", UriKind.Relative);
                URI_Title_Arror_Close_N = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_Close_N.png", UriKind.Relative);
                URI_Title_Arror_Close_P = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_Close_P.png", UriKind.Relative);
                URI_Title_Bottom = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_Shadow.png", UriKind.Relative);
                URI_Favorites = new Uri(@"ResourceFiles\Gateway\Main_GroupTitle_FavoriteIcon.png", UriKind.Relative);
            }
            else if (ENUM_CALMELIX == this.iIn_Brand)
            {
                URI_Title_Left_H = new Uri(@"ResourceFiles\PB\Main_GroupTitle_H_left.png", UriKind.Relative);
                URI_Title_Left_N = new Uri(@"ResourceFiles\PB\Main_GroupTitle_N_left.png", UriKind.Relative);
                URI_Title_Left_P = new Uri(@"ResourceFiles\PB\Main_GroupTitle_P_left.png", UriKind.Relative);
                URI_Title_Right_H = new Uri(@"ResourceFiles\PB\Main_GroupTitle_H_right.png", UriKind.Relative);
                URI_Title_Right_N = new Uri(@"ResourceFiles\PB\Main_GroupTitle_N_right.png", UriKind.Relative);
                URI_Title_Right_P = new Uri(@"ResourceFiles\PB\Main_GroupTitle_P_right.png", UriKind.Relative);
                URI_Title_Middle_H = new Uri(@"ResourceFiles\PB\Main_GroupTitle_H_middle.png", UriKind.Relative);
                URI_Title_Middle_N = new Uri(@"ResourceFiles\PB\Main_GroupTitle_N_middle.png", UriKind.Relative);
                URI_Title_Middle_P = new Uri(@"ResourceFiles\PB\Main_GroupTitle_P_middle.png", UriKind.Relative);
                URI_Title_Arror_Open_H = new Uri(@"ResourceFiles\PB\Main_GroupTitle_Open_H.png", UriKind.Relative);
                URI_Title_Arror_Open_N = new Uri(@"ResourceFiles\PB\Main_GroupTitle_Open_N.png", UriKind.Relative);
                URI_Title_Arror_Open_P = new Uri(@"ResourceFiles\PB\Main_GroupTitle_Open_P.png", UriKind.Relative);
                URI_Title_Arror_Close_H = new Uri(@"ResourceFiles\PB\Main_GroupTitle_Close_H.png", UriKind.Relative);
                URI_Title_Arror_Close_N = new Uri(@"ResourceFiles\PB\Main_GroupTitle_Close_N.png", UriKind.Relative);
                URI_Title_Arror_Close_P = new Uri(@"ResourceFiles\PB\Main_GroupTitle_Close_P.png", UriKind.Relative);
                URI_Title_Bottom = new Uri(@"ResourceFiles\PB\Main_GroupTitle_Shadow.png", UriKind.Relative);
                URI_Favorites = new Uri(@"ResourceFiles\PB\Main_GroupTitle_FavoriteIcon.png", UriKind.Relative);
            }
            else if (ENUM_FOUNDER == this.iIn_Brand)
            {
                URI_Title_Left_H = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_H_left.png", UriKind.Relative);
                URI_Title_Left_N = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_N_left.png", UriKind.Relative);
                URI_Title_Left_P = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_P_left.png", UriKind.Relative);
                URI_Title_Right_H = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_H_right.png", UriKind.Relative);
                URI_Title_Right_N = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_N_right.png", UriKind.Relative);
                URI_Title_Right_P = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_P_right.png", UriKind.Relative);
                URI_Title_Middle_H = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_H_middle.png", UriKind.Relative);
                URI_Title_Middle_N = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_N_middle.png", UriKind.Relative);
                URI_Title_Middle_P = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_P_middle.png", UriKind.Relative);
                URI_Title_Arror_Open_H = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_Open_H.png", UriKind.Relative);
                URI_Title_Arror_Open_N = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_Open_N.png", UriKind.Relative);
                URI_Title_Arror_Open_P = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_Open_P.png", UriKind.Relative);
                URI_Title_Arror_Close_H = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_Close_H.png", UriKind.Relative);
                URI_Title_Arror_Close_N = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_Close_N.png", UriKind.Relative);
                URI_Title_Arror_Close_P = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_Close_P.png", UriKind.Relative);
                URI_Title_Bottom = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_Shadow.png", UriKind.Relative);
                URI_Favorites = new Uri(@"ResourceFiles\Founder\Main_GroupTitle_FavoriteIcon.png", UriKind.Relative);
            }
            else
            {
                URI_Title_Left_H = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_H_left.png", UriKind.Relative);
                URI_Title_Left_N = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_N_left.png", UriKind.Relative);
                URI_Title_Left_P = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_P_left.png", UriKind.Relative);
                URI_Title_Right_H = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_H_right.png", UriKind.Relative);
                URI_Title_Right_N = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_N_right.png", UriKind.Relative);
                URI_Title_Right_P = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_P_right.png", UriKind.Relative);
                URI_Title_Middle_H = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_H_middle.png", UriKind.Relative);
                URI_Title_Middle_N = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_N_middle.png", UriKind.Relative);
                URI_Title_Middle_P = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_P_middle.png", UriKind.Relative);
                URI_Title_Arror_Open_H = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_Open_H.png", UriKind.Relative);
                URI_Title_Arror_Open_N = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_Open_N.png", UriKind.Relative);
                URI_Title_Arror_Open_P = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_Open_P.png", UriKind.Relative);
                URI_Title_Arror_Close_H = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_Close_H.png", UriKind.Relative);
                URI_Title_Arror_Close_N = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_Close_N.png", UriKind.Relative);
                URI_Title_Arror_Close_P = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_Close_P.png", UriKind.Relative);
                URI_Title_Bottom = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_Shadow.png", UriKind.Relative);
                URI_Favorites = new Uri(@"ResourceFiles\Alririo\Main_GroupTitle_FavoriteIcon.png", UriKind.Relative);
            }

            // Each BitmapImage gets its UriSource between BeginInit and EndInit, and EndInit
            // starts loading from that address.
            BitmapImage image_N = new BitmapImage();

            image_N.BeginInit();
            image_N.UriSource = URI_Title_Middle_N;
            image_N.EndInit();
            this.image_Middle.Source = image_N;

            BitmapImage image_N_left = new BitmapImage();
            image_N_left.BeginInit();
            image_N_left.UriSource = URI_Title_Left_N;
            image_N_left.EndInit();
            this.image_Left.Source = image_N_left;

            BitmapImage image_N_right = new BitmapImage();
            image_N_right.BeginInit();
            image_N_right.UriSource = URI_Title_Right_N;
            image_N_right.EndInit();
            this.image_Right.Source = image_N_right;

            BitmapImage image_N_Arrow = new BitmapImage();
            image_N_Arrow.BeginInit();

            // bExpanded is still false when the constructor calls this, so the closed arrow is
            // loaded.
            if (bExpanded)
            {
                image_N_Arrow.UriSource = URI_Title_Arror_Open_N;
            }
            else
            {
                image_N_Arrow.UriSource = URI_Title_Arror_Close_N;
            }
            
            image_N_Arrow.EndInit();
            this.image_Arrow.Source = image_N_Arrow;

            BitmapImage image_Bottom = new BitmapImage();
            image_Bottom.BeginInit();
            image_Bottom.UriSource = URI_Title_Bottom;
            image_Bottom.EndInit();
            this.image_Bottom.Source = image_Bottom;

            // image1 is the favorite icon. The constructor hides it for every group that is not
            // the favorite group.
            BitmapImage image1_N = new BitmapImage();
            image1_N.BeginInit();
            image1_N.UriSource = URI_Favorites;
            image1_N.EndInit();
            this.image1.Source = image1_N;
        }

        /// <summary>
        /// Re-lays out every row and recomputes the list height and, while expanded, the control's
        /// own height.
        /// </summary>
        public void RefreshGroupItemLayout(bool bDisplayIcon, bool bDisplayPhone)
        {
            // Each row first re-lays itself out with the new flags. The list height then follows
            // the same 34 or 60 rule with the same zero case.
            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                GroupLB_ContactItem item = (GroupLB_ContactItem)listBox_Contact.Items.GetItemAt(i);
                item.RefreshContactItemLayout(bDisplayIcon, bDisplayPhone);
            }

            if (!bDisplayIcon && !bDisplayPhone)
            {
                listBox_Contact.Height = listBox_Contact.Items.Count * 34 + 2;   //34 height per item
            }
            else
            {
                listBox_Contact.Height = listBox_Contact.Items.Count * 60 + 2;   //60 height per item
            }
            if(listBox_Contact.Items.Count == 0)
            {
                listBox_Contact.Height = 0;
            }

            // A collapsed group keeps its current height of 27, so a later mouse-up opens it to
            // the list height computed here.
            if (bExpanded)
            {
                this.Height = 27 + listBox_Contact.Height;
            }
        }

        /// <summary>
        /// On hover, the left, middle and right pieces switch to their H images, and the arrow
        /// takes the H image that matches bExpanded.
        /// </summary>
        private void GroupLB_GroupItem_MouseEnter(object sender, MouseEventArgs e)
        {
            BitmapImage image_H = new BitmapImage();

            image_H.BeginInit();
            image_H.UriSource = URI_Title_Middle_H;
            image_H.EndInit();
            this.image_Middle.Source = image_H;

            BitmapImage image_H_left = new BitmapImage();
            image_H_left.BeginInit();
            image_H_left.UriSource = URI_Title_Left_H;
            image_H_left.EndInit();
            this.image_Left.Source = image_H_left;

            BitmapImage image_H_right = new BitmapImage();
            image_H_right.BeginInit();
            image_H_right.UriSource = URI_Title_Right_H;
            image_H_right.EndInit();
            this.image_Right.Source = image_H_right;

            BitmapImage image_H_Arrow = new BitmapImage();
            image_H_Arrow.BeginInit();

            if (bExpanded)
            {
                image_H_Arrow.UriSource = URI_Title_Arror_Open_H;
            }
            else
            {
                image_H_Arrow.UriSource = URI_Title_Arror_Close_H;
            }

            image_H_Arrow.EndInit();
            this.image_Arrow.Source = image_H_Arrow;
        }

        /// <summary>
        /// On leave, the title returns to the resting N images, with the arrow still matching
        /// bExpanded.
        /// </summary>
        private void GroupLB_GroupItem_MouseLeave(object sender, MouseEventArgs e)
        {
            BitmapImage image_N = new BitmapImage();

            image_N.BeginInit();
            image_N.UriSource = URI_Title_Middle_N;
            image_N.EndInit();
            this.image_Middle.Source = image_N;

            BitmapImage image_N_left = new BitmapImage();
            image_N_left.BeginInit();
            image_N_left.UriSource = URI_Title_Left_N;
            image_N_left.EndInit();
            this.image_Left.Source = image_N_left;

            BitmapImage image_N_right = new BitmapImage();
            image_N_right.BeginInit();
            image_N_right.UriSource = URI_Title_Right_N;
            image_N_right.EndInit();
            this.image_Right.Source = image_N_right;

            BitmapImage image_N_Arrow = new BitmapImage();
            image_N_Arrow.BeginInit();

            if (bExpanded)
            {
                image_N_Arrow.UriSource = URI_Title_Arror_Open_N;
            }
            else
            {
                image_N_Arrow.UriSource = URI_Title_Arror_Close_N;
            }

            image_N_Arrow.EndInit();
            this.image_Arrow.Source = image_N_Arrow;
        }

        /// <summary>
        /// On press, the title shows the P images. Expansion does not change until mouse-up.
        /// </summary>
        private void GroupLB_GroupItem_MouseDown(object sender, MouseEventArgs e)
        {
            BitmapImage image_P = new BitmapImage();

            image_P.BeginInit();
            image_P.UriSource = URI_Title_Middle_P;
            image_P.EndInit();
            this.image_Middle.Source = image_P;

            BitmapImage image_P_left = new BitmapImage();
            image_P_left.BeginInit();
            image_P_left.UriSource = URI_Title_Left_P;
            image_P_left.EndInit();
            this.image_Left.Source = image_P_left;

            BitmapImage image_P_right = new BitmapImage();
            image_P_right.BeginInit();
            image_P_right.UriSource = URI_Title_Right_P;
            image_P_right.EndInit();
            this.image_Right.Source = image_P_right;

            BitmapImage image_P_Arrow = new BitmapImage();
            image_P_Arrow.BeginInit();

            if (bExpanded)
            {
                image_P_Arrow.UriSource = URI_Title_Arror_Open_P;
            }
            else
            {
                image_P_Arrow.UriSource = URI_Title_Arror_Close_P;
            }

            image_P_Arrow.EndInit();
            this.image_Arrow.Source = image_P_Arrow;
        }

        /// <summary>
        /// Restores the resting images, then toggles expansion.
        /// </summary>
        private void GroupLB_GroupItem_MouseUp(object sender, MouseEventArgs e)
        {
            BitmapImage image_N = new BitmapImage();

            image_N.BeginInit();
            image_N.UriSource = URI_Title_Middle_N;
            image_N.EndInit();
            this.image_Middle.Source = image_N;

            BitmapImage image_N_left = new BitmapImage();
            image_N_left.BeginInit();
            image_N_left.UriSource = URI_Title_Left_N;
            image_N_left.EndInit();
            this.image_Left.Source = image_N_left;

            BitmapImage image_N_right = new BitmapImage();
            image_N_right.BeginInit();
            image_N_right.UriSource = URI_Title_Right_N;
            image_N_right.EndInit();
            this.image_Right.Source = image_N_right;

            // The arrow is picked after this toggle so that it shows the new state. Opening uses
            // listBox_Contact.Height as last computed, so a list of 104 gives 131.
            if (bExpanded)
            {
                bExpanded = false;
                this.Height = 27;
            }
            else
            {
                bExpanded = true;
                this.Height = 27 + listBox_Contact.Height;
            }

            BitmapImage image_N_Arrow = new BitmapImage();
            image_N_Arrow.BeginInit();

            if (bExpanded)
            {
                image_N_Arrow.UriSource = URI_Title_Arror_Open_N;
            }
            else
            {
                image_N_Arrow.UriSource = URI_Title_Arror_Close_N;
            }

            image_N_Arrow.EndInit();
            this.image_Arrow.Source = image_N_Arrow;
        }

        /// <summary>
        /// Runs before the menu opens and enables Send SMS only when the group has at least one
        /// row. The unknown group is skipped because it has no menu.
        /// </summary>
        private void GroupLB_GroupItem_RightButtonDown(object sender, MouseEventArgs e)
        {
            if (!bUnknownGroup)
            {
                // Index 0 is Send SMS because the constructor adds it first whenever a menu
                // exists.
                MenuItem menuItem_SendSMS = (MenuItem)MainMenu.Items[0];

                if (listBox_Contact.Items.Count > 0)
                {
                    menuItem_SendSMS.IsEnabled = true;
                }
                else
                {
                    menuItem_SendSMS.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Reports the fixed identifier for each special group, the same strings the constructor
        /// stores as the real name, and the shown name for any other group. Here favorite is tested
        /// before unknown.
        /// </summary>
        private void GroupLB_Menu_SendSMSToGroup(object sender, RoutedEventArgs e)
        {
            if (mEV_GroupItem_Menu_SendSMS != null)
            {
                if (bFavoriteGroup)
                {
                    mEV_GroupItem_Menu_SendSMS("8348099D-76AE-4f8a-B0BE-6CD8C219CCD7");
                }
                else if (bUnknownGroup)
                {
                    mEV_GroupItem_Menu_SendSMS("CA10C984-F88D-41cd-9940-E0B96D3B75CD");
                }
                else if (bAllGroup)
                {
                    mEV_GroupItem_Menu_SendSMS("78AAEBE8-F635-45e0-9300-AB996A436F0B");
                }
                else
                {
                    mEV_GroupItem_Menu_SendSMS(TextBlock_GroupName.Text);
                }
            }
        }

        /// <summary>
        /// Passes the shown text, which equals the real name for ordinary groups; only ordinary
        /// groups have this menu entry.
        /// </summary>
        private void GroupLB_Menu_RenameGroup(object sender, RoutedEventArgs e)
        {
            if (mEV_GroupItem_Menu_Rename != null)
            {
                mEV_GroupItem_Menu_Rename(TextBlock_GroupName.Text);
            }
        }

        /// <summary>
        /// Passes the shown text, as rename does; only ordinary groups have a Delete entry.
        /// </summary>
        private void GroupLB_Menu_DeleteGroup(object sender, RoutedEventArgs e)
        {
            if (mEV_GroupItem_Menu_Delete != null)
            {
                mEV_GroupItem_Menu_Delete(TextBlock_GroupName.Text);
            }
        }

        private void rectangle_Enpand_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Asks each row to clear its own selection. No event is raised.
        /// </summary>
        public void UnSelectAllContacts()
        {
            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                GroupLB_ContactItem item = (GroupLB_ContactItem)listBox_Contact.Items.GetItemAt(i);
                item.GroupLB_ContactItem_UnSelect();
            }
        }

        /// <summary>
        /// Empties the list and shrinks the control to 27 without changing bExpanded. If the group
        /// was expanded, the next row added brings it back to full height.
        /// </summary>
        public void ClearAllContacts()
        {
            listBox_Contact.Items.Clear();

            this.Height = 27;
            listBox_Contact.Height = 0;
        }

        /// <summary>
        /// Returns true as soon as one row reports itself selected, and false for an empty group.
        /// </summary>
        public bool CheckIfContactSelected()
        {
            bool bSelected = false;

            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                GroupLB_ContactItem item = (GroupLB_ContactItem)listBox_Contact.Items.GetItemAt(i);
                bSelected = item.GroupLB_ContactItem_BeSelected();
                
                if (bSelected)
                {
                    break;
                }
            }

            return bSelected;
        }

        /// <summary>
        /// Appends the GUID of each selected row to the caller's list in row order. Existing
        /// entries are kept, so one list can collect selections across several groups.
        /// </summary>
        public void GetSelectedContacts(ArrayList SelectedInGroup)
        {
            for (int i = 0; i < listBox_Contact.Items.Count; i++)
            {
                GroupLB_ContactItem item = (GroupLB_ContactItem)listBox_Contact.Items.GetItemAt(i);
                bool bSelected = item.GroupLB_ContactItem_BeSelected();

                if (bSelected)
                {
                    SelectedInGroup.Add(item.GroupLB_ContactItem_GetGUID());
                }
            }
        }
    }
}
