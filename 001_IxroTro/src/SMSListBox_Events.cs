/*
 * Delegates carry SMS row actions up two levels. The SMSItem set is raised by each message row,
 * and the ListBox set is raised by the list control that relays those rows. Delete passes the SIM
 * flag, SIM index, source-database number, timestamp and contact. Lock and UnLock pass only the
 * source database and timestamp. Delete_Silent and Reload_After_DeleteAll serve the bulk delete of
 * a conversation.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxroTro
{
    public delegate void Event_SMSLB_SMSItem_Forward( String szContect );
    public delegate void Event_SMSLB_SMSItem_ReSend( String szTimeStamp );
    public delegate void Event_SMSLB_SMSItem_Delete( Boolean bInSIM, int iIndex, int iSMS_Src_DB, String szTimeStamp, String szContect );
    public delegate void Event_SMSLB_SMSItem_DeleteAll();
    public delegate void Event_SMSLB_SMSItem_Lock( int iSMS_Src_DB, String szTimeStamp );
    public delegate void Event_SMSLB_SMSItem_UnLock( int iSMS_Src_DB, String szTimeStamp );

    public delegate void Event_SMSLB_ListBox_Forward(String szContect);
    public delegate void Event_SMSLB_ListBox_ReSend(String szContect);
    public delegate void Event_SMSLB_ListBox_Delete(Boolean bInSIM, int iIndex, int iSMS_Src_DB, String szTimeStamp, String szContect);
    public delegate void Event_SMSLB_ListBox_DeleteAll();
    public delegate void Event_SMSLB_ListBox_Lock(int iSMS_Src_DB, String szTimeStamp);
    public delegate void Event_SMSLB_ListBox_UnLock(int iSMS_Src_DB, String szTimeStamp);
    public delegate void Event_SMSLB_ListBox_Delete_Silent(Boolean bInSIM, int iIndex, int iSMS_Src_DB, String szTimeStamp, String szContect);
    public delegate void Event_SMSLB_ListBox_Reload_After_DeleteAll();
}
