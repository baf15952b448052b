/*
 * Delegates for an on/off button: a 3G/Wi-Fi toggle and size changes.
 */
using System;
using System.Windows;

namespace IxroTro
{
    public delegate void Event_OnOffButton_Set3GWiFi(Boolean bSetEnabled);
    public delegate void Event_OnOffButton_SizeChanged(int iSize);
}
