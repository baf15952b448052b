using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace IxroTro
{
    /// <summary>
    /// One contact row inside a GroupLB_GroupItem: name, phone, photo, unread-SMS and draft marks,
    /// selection and the contact context menu.
    /// </summary>
    public partial class GroupLB_ContactItem : UserControl
    {
        const int ENUM_GATEWAY = 0x0001;
        const int ENUM_CALMELIX = 0x0002;
        const int ENUM_FOUNDER = 0x0004;

        /// <summary>
        /// Read by the group list's search together with the shown name and phone.
        /// </summary>
        public string szIn_FirstName;
        public string szIn_LastName;

        private bool bIn_DisplayIcon;
        private bool bIn_DisplayPhone;
        private bool bIn_FavoriteGroup;
        private bool bIn_UnknownGroup;
        private bool bIn_AllGroup;
        private bool bSelected;
        private SolidColorBrush sBGColor;

        public event Event_ContactItem_Contact_Menu_AddToFavorite mEV_ContactItem_Contact_Menu_AddToFavorite;
        public event Event_ContactItem_Contact_Menu_Delete mEV_ContactItem_Contact_Menu_Delete;
        public event Event_ContactItem_Contact_Menu_Edit mEV_ContactItem_Contact_Menu_Edit;
        public event Event_ContactItem_Contact_Menu_RemoveFromGroup mEV_ContactItem_Contact_Menu_RemoveFromGroup;
        public event Event_ContactItem_Contact_Menu_MoveToGroup mEV_ContactItem_Contact_Menu_MoveToGroup;
        public event Event_ContactItem_Contact_Menu_RemoveFromFavorite mEV_ContactItem_Contact_Menu_RemoveFromFavorite;
        public event Event_ContactItem_Contact_SendSMSToContact mEV_ContactItem_Contact_SendSMSToContact;
        public event Event_ContactItem_Contact_Menu_AddToContact mEV_ContactItem_Contact_Menu_AddToContact;
        public event Event_ContactItem_Contact_Menu_CopyToGroup mEV_ContactItem_Contact_Menu_CopyToGroup;
        public event Event_ContactItem_Contact_UnSelectAll mEV_ContactItem_Contact_Menu_UnSelectAll;

        private ContextMenu MainMenu;
        private MenuItem menuItem_MoveTo;
        private MenuItem menuItem_CopyTo;

        /// <summary>
        /// The row shows the nickname. The menu depends on the group the row sits in: an unknown
        /// number can be added as a contact or deleted; a contact can be edited, deleted, added to
        /// or removed from the favourites and copied to a group, and in an ordinary group also
        /// removed from it or moved to another. bEnableMenu false leaves the row without a menu.
        /// </summary>
        public GroupLB_ContactItem(int iBrand, bool bDisplayIcon, bool bDisplayPhone, string szNickName, string szFirstName, string szLastName,
            string szPhone, string szInGUID, int iUnreadSMS, bool bDraftSMS, bool bFavoriteGroup, bool bUnknownGroup, bool bAllGroup, bool bEnableMenu,
            string sz_ContactMenu_AddToFavorite, string sz_ContactMenu_Delete_Unknown, string sz_ContactMenu_Delete, string sz_ContactMenu_Edit,
            string sz_ContactMenu_RemoveFromGroup, string sz_ContactMenu_MoveTo, string sz_ContactMenu_RemoveFromFavorite, string sz_ContactMenu_CopyTo,
            string sz_ContactMenu_AddContactTo)
        {
            InitializeComponent();

            bIn_FavoriteGroup = bFavoriteGroup;
            bIn_UnknownGroup = bUnknownGroup;
            bIn_AllGroup = bAllGroup;
            szIn_FirstName = szFirstName;
            szIn_LastName = szLastName;
            textBlock_GUID.Text = szInGUID;
            textBlock_Name.Text = szNickName;
            textBlock_Tel.Text = szPhone;
            textBlock_Bottom.Background = new SolidColorBrush(Color.FromArgb(255, 217, 217, 217));

            // Same colours as Contact_SelectItem; used for hover and for the selected row.
            if (ENUM_GATEWAY == iBrand)
            {
                sBGColor = new SolidColorBrush(Color.FromArgb(255, 215, 232, 159));
            }
            else if (ENUM_CALMELIX == iBrand)
            {
                sBGColor = new SolidColorBrush(Color.FromArgb(255, 236, 187, 187));
            }
            else if (ENUM_FOUNDER == iBrand)
            {
                sBGColor = new SolidColorBrush(Color.FromArgb(255, 240, 161, 89));
            }
            else
            {
                sBGColor = new SolidColorBrush(Color.FromArgb(255, 156, 220, 249));
            }

            BitmapImage image_Unread = new BitmapImage();
            image_Unread.BeginInit();
            image_Unread.UriSource = new Uri(@"ResourceFiles\SMSicon_Received.png", UriKind.Relative);
            image_Unread.EndInit();
            this.image_UnreadSMS.Source = image_Unread;

            BitmapImage image_DraftSMS = new BitmapImage();
            image_DraftSMS.BeginInit();
            image_DraftSMS.UriSource = new Uri(@"ResourceFiles\SMSicon_Draft.png", UriKind.Relative);
            image_DraftSMS.EndInit();
            this.image_Draft.Source = image_DraftSMS;

            LoadPhoto();
            UpdateSMSStatus_Contact(iUnreadSMS, bDraftSMS);
            RefreshContactItemLayout(bDisplayIcon, bDisplayPhone);

            MainMenu = new ContextMenu();
            MainMenu.FontSize = 12;
            MainMenu.FontFamily = new FontFamily("Segoe UI");

            if (bIn_UnknownGroup)
            {
                AddMenuItem(sz_ContactMenu_AddContactTo, GroupLB_Contact_Menu_AddToContact);
                AddMenuItem(sz_ContactMenu_Delete_Unknown, GroupLB_Contact_Menu_Delete);
            }
            else
            {
                AddMenuItem(sz_ContactMenu_Edit, GroupLB_Contact_Menu_Edit);
                AddMenuItem(sz_ContactMenu_Delete, GroupLB_Contact_Menu_Delete);

                if (bIn_FavoriteGroup)
                {
                    AddMenuItem(sz_ContactMenu_RemoveFromFavorite, GroupLB_Contact_Menu_RemoveFromFavorite);
                }
                else
                {
                    AddMenuItem(sz_ContactMenu_AddToFavorite, GroupLB_Contact_Menu_AddToFavorite);
                }

                if (!bIn_FavoriteGroup && !bIn_AllGroup)
                {
                    AddMenuItem(sz_ContactMenu_RemoveFromGroup, GroupLB_Contact_Menu_RemoveFromGroup);
                    // The target groups are filled in on each right click.
                    menuItem_MoveTo = AddMenuItem(sz_ContactMenu_MoveTo, null);
                }
                menuItem_CopyTo = AddMenuItem(sz_ContactMenu_CopyTo, null);
            }

            if (bEnableMenu)
            {
                this.ContextMenu = MainMenu;
            }

            this.Loaded += new RoutedEventHandler(GroupLB_ContactItem_Loaded);
        }

        /// <summary>
        /// The list item around a hidden row would keep a few pixels of its own, which the group's
        /// height does not count; it follows the row's visibility.
        /// </summary>
        private void GroupLB_ContactItem_Loaded(object sender, RoutedEventArgs e)
        {
            UIElement container = ItemsControl.ContainerFromElement(null, this) as UIElement;
            if (container != null && container != this)
            {
                Binding binding = new Binding("Visibility");
                binding.Source = this;
                BindingOperations.SetBinding(container, UIElement.VisibilityProperty, binding);
            }
        }

        [DllImport("shell32.dll")]
        static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken,
            uint dwFlags, [Out] StringBuilder pszPath);

        private MenuItem AddMenuItem(string szHeader, RoutedEventHandler handler)
        {
            MenuItem menuItem = new MenuItem();
            menuItem.Header = szHeader;
            if (handler != null)
            {
                menuItem.Click += handler;
            }
            MainMenu.Items.Add(menuItem);
            return menuItem;
        }

        /// <summary>
        /// Loads the contact's picture from Image\&lt;GUID&gt;.png under the local application data
        /// folder, as Contact_SelectItem does. Without a picture file the image is left empty.
        /// </summary>
        private void LoadPhoto()
        {
            const int MAX_PATH = 260;
            StringBuilder path = new StringBuilder(MAX_PATH);
            int CSIDL_LOCAL_APPDATA = 0x001C;
            SHGetFolderPath(IntPtr.Zero, CSIDL_LOCAL_APPDATA, IntPtr.Zero, 0, path);

            string szImagePath = path.ToString() + @"\OEM\3G Connection Manager\Image\" + textBlock_GUID.Text + ".png";
            image_PersonIcon.Source = null;
            if (File.Exists(szImagePath))
            {
                // The file is copied into memory and closed, so the bitmap never keeps it open and
                // the edit window can replace it.
                byte[] bts = File.ReadAllBytes(szImagePath);
                BitmapImage bm = new BitmapImage();
                bm.BeginInit();
                bm.StreamSource = new MemoryStream(bts);
                bm.EndInit();
                image_PersonIcon.Source = bm;
            }
        }

        /// <summary>
        /// Called after the contact was edited: new name, phone and SMS marks, and the picture
        /// read again.
        /// </summary>
        public void EditContact_Contact(string szName, string szPhone, int iUnReadSMSCount, bool bDraftSMS)
        {
            textBlock_Name.Text = szName;
            textBlock_Tel.Text = szPhone;
            UpdateSMSStatus_Contact(iUnReadSMSCount, bDraftSMS);
            LoadPhoto();
        }

        /// <summary>
        /// The unread mark shows the count of unread messages while there is at least one; the
        /// draft mark shows while a draft to this contact is kept.
        /// </summary>
        public void UpdateSMSStatus_Contact(int iUnreadSMS, bool bDraftSMS)
        {
            if (iUnreadSMS > 0)
            {
                image_UnreadSMS.Visibility = Visibility.Visible;
                textBlock_UnreadSMS.Text = iUnreadSMS.ToString();
            }
            else
            {
                image_UnreadSMS.Visibility = Visibility.Hidden;
                textBlock_UnreadSMS.Text = "";
            }

            if (bDraftSMS)
            {
                image_Draft.Visibility = Visibility.Visible;
            }
            else
            {
                image_Draft.Visibility = Visibility.Hidden;
            }
        }

        public bool CheckIfDisplayIcon()
        {
            return bIn_DisplayIcon;
        }

        public bool CheckIfDisplayPhone()
        {
            return bIn_DisplayPhone;
        }

        /// <summary>
        /// A row is 32 px high with neither photo nor phone shown and 58 px otherwise; the group
        /// counts 34 and 60 per row, the list item around the row included.
        /// </summary>
        public void RefreshContactItemLayout(bool bDisplayIcon, bool bDisplayPhone)
        {
            bIn_DisplayIcon = bDisplayIcon;
            bIn_DisplayPhone = bDisplayPhone;

            double dLeft = bDisplayIcon ? 58 : 8;
            double dTop;

            if (!bDisplayIcon && !bDisplayPhone)
            {
                this.Height = 32;
                dTop = 8;
            }
            else
            {
                this.Height = 58;
                dTop = bDisplayPhone ? 10 : 20;
            }

            image_PersonIcon.Visibility = bDisplayIcon ? Visibility.Visible : Visibility.Collapsed;
            textBlock_Tel.Visibility = bDisplayPhone ? Visibility.Visible : Visibility.Collapsed;
            textBlock_Name.Margin = new Thickness(dLeft, dTop, 0, 0);
            textBlock_Tel.Margin = new Thickness(dLeft, 30, 0, 0);
        }

        public void GroupLB_ContactItem_SetVisible(bool bVisible)
        {
            this.Visibility = bVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        public bool GroupLB_ContactItem_GetVisible()
        {
            return this.Visibility == Visibility.Visible;
        }

        public void GroupLB_ContactItem_UnSelect()
        {
            bSelected = false;
            this.Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
        }

        public bool GroupLB_ContactItem_BeSelected()
        {
            return bSelected;
        }

        public string GroupLB_ContactItem_GetGUID()
        {
            return textBlock_GUID.Text;
        }

        private void rectangle_Enpand_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Background = sBGColor;
        }

        private void rectangle_Enpand_MouseLeave(object sender, MouseEventArgs e)
        {
            // A selected row keeps its colour.
            if (!bSelected)
            {
                this.Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            }
        }

        /// <summary>
        /// A click selects this contact alone: the other rows of every group are unselected
        /// through the group list first. Ctrl+click adds the row to the selection or takes it out.
        /// A double click sends an SMS to the contact. The click is not passed on to the list, so
        /// the list's own selection never differs from this one.
        /// </summary>
        private void rectangle_Enpand_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;

            if (e.ClickCount == 2)
            {
                if (mEV_ContactItem_Contact_SendSMSToContact != null)
                {
                    mEV_ContactItem_Contact_SendSMSToContact(textBlock_GUID.Text);
                }
                return;
            }

            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                bSelected = !bSelected;
            }
            else
            {
                if (mEV_ContactItem_Contact_Menu_UnSelectAll != null)
                {
                    mEV_ContactItem_Contact_Menu_UnSelectAll();
                }
                bSelected = true;
            }

            if (bSelected)
            {
                this.Background = sBGColor;
            }
            else
            {
                this.Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            }
        }

        /// <summary>
        /// Fills the move and copy menus before the context menu opens, with the ordinary groups
        /// of the group list other than this row's group; a group that already holds the contact
        /// is left out. A menu with no target is disabled.
        /// </summary>
        private void rectangle_Enpand_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            GroupLB_GroupItem owner = FindOwner<GroupLB_GroupItem>(this);
            GroupListBox groupList = FindOwner<GroupListBox>(owner);

            MenuItem[] menus = { menuItem_MoveTo, menuItem_CopyTo };
            foreach (MenuItem menu in menus)
            {
                if (menu == null)
                {
                    continue;
                }
                menu.Items.Clear();

                if (groupList != null)
                {
                    foreach (GroupLB_GroupItem group in groupList.listBox1.Items)
                    {
                        if (group == owner || group.Check_If_Favorite() || group.Check_If_Unknown() || group.Check_If_All()
                            || group.Check_If_ContactExist(textBlock_GUID.Text))
                        {
                            continue;
                        }

                        MenuItem menuItem_Group = new MenuItem();
                        // A single underscore in a header would be read as an access key.
                        menuItem_Group.Header = group.Check_RealGroupName().Replace("_", "__");
                        menuItem_Group.Tag = group.Check_RealGroupName();
                        if (menu == menuItem_MoveTo)
                        {
                            menuItem_Group.Click += new RoutedEventHandler(GroupLB_Contact_Menu_MoveToGroup);
                        }
                        else
                        {
                            menuItem_Group.Click += new RoutedEventHandler(GroupLB_Contact_Menu_CopyToGroup);
                        }
                        menu.Items.Add(menuItem_Group);
                    }
                }

                menu.IsEnabled = menu.Items.Count > 0;
            }
        }

        /// <summary>
        /// The nearest element of type T above the given one: this row sits in the contact list of
        /// a GroupLB_GroupItem, which sits in the list of a GroupListBox.
        /// </summary>
        private static T FindOwner<T>(DependencyObject node) where T : DependencyObject
        {
            while (node != null && !(node is T))
            {
                DependencyObject parent = LogicalTreeHelper.GetParent(node);
                node = parent != null ? parent : VisualTreeHelper.GetParent(node);
            }
            return node as T;
        }

        private string GetGroupName()
        {
            GroupLB_GroupItem owner = FindOwner<GroupLB_GroupItem>(this);
            return owner != null ? owner.Check_RealGroupName() : "";
        }

        private void GroupLB_Contact_Menu_AddToFavorite(object sender, RoutedEventArgs e)
        {
            if (mEV_ContactItem_Contact_Menu_AddToFavorite != null)
            {
                mEV_ContactItem_Contact_Menu_AddToFavorite(textBlock_GUID.Text);
            }
        }

        private void GroupLB_Contact_Menu_RemoveFromFavorite(object sender, RoutedEventArgs e)
        {
            if (mEV_ContactItem_Contact_Menu_RemoveFromFavorite != null)
            {
                mEV_ContactItem_Contact_Menu_RemoveFromFavorite(textBlock_GUID.Text);
            }
        }

        private void GroupLB_Contact_Menu_Delete(object sender, RoutedEventArgs e)
        {
            if (mEV_ContactItem_Contact_Menu_Delete != null)
            {
                mEV_ContactItem_Contact_Menu_Delete(textBlock_GUID.Text);
            }
        }

        private void GroupLB_Contact_Menu_Edit(object sender, RoutedEventArgs e)
        {
            if (mEV_ContactItem_Contact_Menu_Edit != null)
            {
                mEV_ContactItem_Contact_Menu_Edit(textBlock_GUID.Text, bIn_UnknownGroup);
            }
        }

        private void GroupLB_Contact_Menu_AddToContact(object sender, RoutedEventArgs e)
        {
            if (mEV_ContactItem_Contact_Menu_AddToContact != null)
            {
                mEV_ContactItem_Contact_Menu_AddToContact(textBlock_GUID.Text);
            }
        }

        private void GroupLB_Contact_Menu_RemoveFromGroup(object sender, RoutedEventArgs e)
        {
            if (mEV_ContactItem_Contact_Menu_RemoveFromGroup != null)
            {
                mEV_ContactItem_Contact_Menu_RemoveFromGroup(textBlock_GUID.Text, GetGroupName());
            }
        }

        private void GroupLB_Contact_Menu_MoveToGroup(object sender, RoutedEventArgs e)
        {
            if (mEV_ContactItem_Contact_Menu_MoveToGroup != null)
            {
                mEV_ContactItem_Contact_Menu_MoveToGroup(textBlock_GUID.Text, GetGroupName(), (string)((MenuItem)sender).Tag);
            }
        }

        private void GroupLB_Contact_Menu_CopyToGroup(object sender, RoutedEventArgs e)
        {
            if (mEV_ContactItem_Contact_Menu_CopyToGroup != null)
            {
                mEV_ContactItem_Contact_Menu_CopyToGroup(textBlock_GUID.Text, (string)((MenuItem)sender).Tag);
            }
        }
    }
}
