/*
 * Plain value type holding a name, a GUID string and an integer iSMS.
 */
using System;
using System.Windows;

namespace IxroTro
{
    public struct _SMS_UnRead
    {
        public String szName;
        public String szGUID;
        public int iSMS; 
    }
}
