/*
 * Callbacks for an unread-SMS panel: clicks on a favorite contact by GUID, on unknown senders or
 * on all, closing the panel, and height changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxroTro
{
    public delegate void Event_SMSLB_UnreadSMSPanel_ClickFavorites( String szContactGUID );
    public delegate void Event_SMSLB_UnreadSMSPanel_ClickUnknown();
    public delegate void Event_SMSLB_UnreadSMSPanel_ClickAll();
    public delegate void Event_SMSLB_UnreadSMSPanel_Close();
    public delegate void Event_SMSLB_UnreadSMSPanel_SizeChanged(int iHeight);
}
