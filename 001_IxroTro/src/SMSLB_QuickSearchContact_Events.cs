/*
 * Delegates for a quick contact search: height changes and the chosen contact string.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxroTro
{
    public delegate void Event_SMSLB_QuickSearchContact_SizeChanged(int iHeight);
    public delegate void Event_SMSLB_QuickSearchContact_SelectContact(String szContact);
}
