/*
 * Shows one SMS conversation as rows in listBox_SMS: an optional placeholder string, a contact
 * header bar, and one SMSLB_SMSItem per message. The constructor stores the brand and the
 * localized menu texts, and CreateSMSItem hands them to every row it builds. Each row's events are
 * wired to private forwarders, which re-raise them through this control's public events.
 * DeleteAllSMS expects the header at index 0 and message rows after it. It reports each unlocked
 * message through a silent-delete event and then raises a single reload event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IxroTro
{
    public partial class SMSListBox : UserControl
    {
        #region Events
        /// <summary>
        /// Outward events for the host. Six of them mirror the per-row events relayed below;
        /// Delete_Silent and Reload_After_DeleteAll are raised only by DeleteAllSMS.
        /// </summary>
        public event Event_SMSLB_ListBox_Forward mEV_SMSLB_ListBox_Forward;
        public event Event_SMSLB_ListBox_ReSend mEV_SMSLB_ListBox_ReSend;
        public event Event_SMSLB_ListBox_Delete mEV_SMSLB_ListBox_Delete;
        public event Event_SMSLB_ListBox_DeleteAll mEV_SMSLB_ListBox_DeleteAll;
        public event Event_SMSLB_ListBox_Lock mEV_SMSLB_ListBox_Lock;
        public event Event_SMSLB_ListBox_UnLock mEV_SMSLB_ListBox_UnLock;
        public event Event_SMSLB_ListBox_Delete_Silent mEV_SMSLB_ListBox_Delete_Silent;
        public event Event_SMSLB_ListBox_Reload_After_DeleteAll mEV_SMSLB_ListBox_Reload_After_DeleteAll;
        #endregion

        #region UI Resource
        /// <summary>
        /// Brand code passed to the contact bar, where it picks the background colour.
        /// </summary>
        private int iIn_Brand;

        private string szConversationWith;
        /// <summary>
        /// Localized texts, passed into every SMSLB_SMSItem that CreateSMSItem builds.
        /// </summary>
        private string szMUI_Me;
        private string szMUI_Forward;
        private string szMUI_ReSend;
        private string szMUI_CopyMessageText;
        private string szMUI_Delete;
        private string szMUI_DeleteAllSMS;
        private string szMUI_Lock;
        private string szMUI_UnLock;
        #endregion

        public SMSListBox(int iBrand, string szIn_ConversationWith, string sz_IN_MUI_Me, string sz_IN_MUI_Forward, string sz_IN_MUI_ReSend,
            string sz_IN_MUI_CopyMessageText, string sz_IN_MUI_Delete, string sz_IN_MUI_DeleteAllSMS, string sz_IN_MUI_Lock, string sz_IN_MUI_UnLock)
        {
            InitializeComponent();
            iIn_Brand = iBrand;
            szConversationWith = szIn_ConversationWith;
            szMUI_Me = sz_IN_MUI_Me;
            szMUI_Forward = sz_IN_MUI_Forward;
            szMUI_ReSend = sz_IN_MUI_ReSend;
            szMUI_CopyMessageText = sz_IN_MUI_CopyMessageText;
            szMUI_Delete = sz_IN_MUI_Delete;
            szMUI_DeleteAllSMS = sz_IN_MUI_DeleteAllSMS;
            szMUI_Lock = sz_IN_MUI_Lock;
            szMUI_UnLock = sz_IN_MUI_UnLock;
        }

        public void ShowInitializing(string szInitializing)
        {
            // Adds a bare string row. DeleteAllSMS casts every row after index 0 to SMSLB_SMSItem,
            // so this row has to be cleared before messages are loaded.
            listBox_SMS.Items.Add(szInitializing);
        }

        /**
        * 在會話視窗清除訊息
        **/
        public void ClearAllSMSItems()
        {
            // Removes every row, the header included. AddConversationBar must then run before any
            // messages if DeleteAllSMS is to find the header at index 0.
            listBox_SMS.Items.Clear();
        }

        /**
        * 在會話視窗強制focus在最新訊息上
        **/
        public void FocusOnLatest()
        {
            if( listBox_SMS.Items.Count > 0 )
            {
                // The guard covers the empty list, where Count - 1 would be -1. With 5 rows, it
                // scrolls to the row at index 4.
                listBox_SMS.ScrollIntoView(listBox_SMS.Items.GetItemAt(listBox_SMS.Items.Count - 1));
            }
        }

        /**
        * 在會話視窗添加連絡人選項
        * @param String 要顯示的連絡人名稱
        **/
        public void AddConversationBar(string szTargetName)
        {
            // Header row. DeleteAllSMS skips index 0 because it expects this bar to have been
            // added first.
            SMSLB_ContactInfo item = new SMSLB_ContactInfo(iIn_Brand, szConversationWith, szTargetName);
            listBox_SMS.Items.Add(item);
        }

        /**
        * 在會話視窗添加SMSItem選項
        **/
        public void CreateSMSItem(
            string szTargetName,
            string szTargetPhone,
            string szTime,
            string szTimeStamp,
            string szSMS,
            int smsStatus,
            int iSMS_Src_DB,
            int iSMS_Icon_Type,
            int iIndex)
        {
            // Each row gets its own message fields plus the stored texts. Its six events are wired
            // to the forwarders below before it is appended, so newer rows appear below older
            // ones.
            SMSLB_SMSItem item = new SMSLB_SMSItem(szTargetName, szTargetPhone, szTime, szTimeStamp,
                szSMS, smsStatus, iSMS_Src_DB, iSMS_Icon_Type, iIndex,
                szMUI_Me, szMUI_Forward, szMUI_ReSend, szMUI_CopyMessageText, szMUI_Delete,
                szMUI_DeleteAllSMS, szMUI_Lock, szMUI_UnLock);
            item.mEV_SMSLB_SMSItem_Forward += new Event_SMSLB_SMSItem_Forward(item_EV_SMSLB_ListBox_Forward);
            item.mEV_SMSLB_SMSItem_ReSend += new Event_SMSLB_SMSItem_ReSend(item_EV_SMSLB_ListBox_ReSend);
            item.mEV_SMSLB_SMSItem_Delete += new Event_SMSLB_SMSItem_Delete(item_EV_SMSLB_ListBox_Delete);
            item.mEV_SMSLB_SMSItem_DeleteAll += new Event_SMSLB_SMSItem_DeleteAll(item_EV_SMSLB_ListBox_DeleteAll);
            item.mEV_SMSLB_SMSItem_Lock += new Event_SMSLB_SMSItem_Lock(item_EV_SMSLB_ListBox_Lock);
            item.mEV_SMSLB_SMSItem_UnLock += new Event_SMSLB_SMSItem_UnLock(item_EV_SMSLB_ListBox_UnLock);
            listBox_SMS.Items.Add(item);
        }

        #region Item Events
        /// <summary>
        /// Each forwarder re-raises a row event through this control's matching event with the same
        /// arguments. It does nothing when nothing is subscribed.
        /// </summary>
        private void item_EV_SMSLB_ListBox_Forward(string szContect)
        {
            if( null != mEV_SMSLB_ListBox_Forward )
            {
                mEV_SMSLB_ListBox_Forward(szContect);
            }
        }

        private void item_EV_SMSLB_ListBox_ReSend(string szContect)
        {
            if(null != mEV_SMSLB_ListBox_ReSend)
            {
                mEV_SMSLB_ListBox_ReSend(szContect);
            }
        }

        private void item_EV_SMSLB_ListBox_Delete(bool bInSIM, int iIndex, int iSMS_Src_DB, string szTimeStamp, string szContect)
        {
            if(null != mEV_SMSLB_ListBox_Delete)
            {
                mEV_SMSLB_ListBox_Delete(bInSIM, iIndex, iSMS_Src_DB, szTimeStamp, szContect);
            }
        }

        private void item_EV_SMSLB_ListBox_DeleteAll()
        {
             if(null != mEV_SMSLB_ListBox_DeleteAll)
             {
                 mEV_SMSLB_ListBox_DeleteAll();
             }
        }

        private void item_EV_SMSLB_ListBox_Lock(int iSMS_Src_DB, string szTimeStamp)
        {
            if(null != mEV_SMSLB_ListBox_Lock)
            {
                mEV_SMSLB_ListBox_Lock(iSMS_Src_DB, szTimeStamp);
            }
        }

        private void item_EV_SMSLB_ListBox_UnLock(int iSMS_Src_DB, string szTimeStamp)
        {
            if(null != mEV_SMSLB_ListBox_UnLock)
            {
                mEV_SMSLB_ListBox_UnLock(iSMS_Src_DB, szTimeStamp);
            }
        }

        // 刪除整段聯絡人的簡訊
        public void DeleteAllSMS()
        {
            // With no Delete_Silent subscriber, nothing happens, not even the reload event.
            if(null != mEV_SMSLB_ListBox_Delete_Silent)
            {
                // 第一個Item是Contact Info，所以不加入
                int iTotal = listBox_SMS.Items.Count;
                // The count is read once. The loop leaves the list unchanged and only raises
                // events. With 4 rows, indexes 1 to 3 are visited.
                for(int i = 1; i < iTotal; i++)
                {
                    SMSLB_SMSItem now = (SMSLB_SMSItem)(listBox_SMS.Items.GetItemAt(i));
                    // Locked messages are skipped and are not reported for deletion. The second
                    // null check repeats the outer one.
                    if( !now.Get_SMS_BeLocked() && null != mEV_SMSLB_ListBox_Delete_Silent)
                    {
                        // Reports the SIM flag, SIM index, source database, timestamp and contact
                        // of each unlocked message.
                        mEV_SMSLB_ListBox_Delete_Silent(now.Get_SMS_BeSIM(), now.Get_SMS_SIM_Index(), now.Get_SMS_Src_DB(), now.Get_SMS_TimeStamp(), now.Get_SMS_Contact());
                    }
                }

                // Raised once, after every silent delete has been sent.
                if(null != mEV_SMSLB_ListBox_Reload_After_DeleteAll)
                {
                    mEV_SMSLB_ListBox_Reload_After_DeleteAll();
                }
            }
        }
        #endregion

    }
}
