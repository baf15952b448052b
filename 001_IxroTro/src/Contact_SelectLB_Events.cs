/*
 * Delegate that reports whether a contact in a selection list is selected.
 */
using System;

namespace IxroTro
{
    public delegate void Event_Contact_SelectLB_ContactSelected(Boolean bSelected);
}
