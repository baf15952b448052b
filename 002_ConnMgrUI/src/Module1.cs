/*
 * Holds the state the windows share: mode and connection flags, and a single device object created
 * the first time it is asked for. It also holds the Windows API imports and the helpers that keep
 * managed data behind unmanaged pointers. A NativeStringBuffer owns an HGlobal copy of a string.
 * Each list handle is an HGlobal block holding a GCHandle to a managed list. Callers create a
 * handle with New*List, read it with the Get* helpers, and must end with Delete*List, which frees
 * both the GCHandle and the block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ConnMgrUI;
using Std;

/// <summary>
/// The program's native-style module: global flags shared by the windows, the unmanaged list
/// handles and the Windows API calls the windows make. Further parts live in Module1.*.cs.
/// </summary>
public static unsafe partial class Module1
{
	public static uint dwModeSelection;
	public static uint CdmaIsp;
	public static int iCurrentConnectStatus;
	public static bool bSoftAPSupported;
	public static bool bSIMSMSReady;

	/// <summary>
	/// Stays null until Device is first read, then keeps that one instance.
	/// </summary>
	static LibSyncMgrLib.SyncMgr device;

	/// <summary>The modem behind the service library; one per process.</summary>
	public static LibSyncMgrLib.SyncMgr Device
	{
		get
		{
			if (device == null)
			{
				device = new LibSyncMgrLib.SyncMgr();
			}
			return device;
		}
	}

	[DllImport("kernel32.dll")]
	public static extern void Sleep(uint dwMilliseconds);

	[DllImport("user32.dll")]
	public static extern int SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

	[DllImport("user32.dll")]
	public static extern int GetSystemMenu(int hWnd, int bRevert);

	[DllImport("user32.dll")]
	public static extern int EnableMenuItem(int hMenu, uint uIDEnableItem, uint uEnable);

	/// <summary>Copies the NUL-terminated string s into os, replacing what os held.</summary>
	public static void AssignNativeString(NativeStringBuffer* os, char* s)
	{
		// Frees the old copy first so that assigning again does not leak.
		if (os->chars != IntPtr.Zero)
		{
			Marshal.FreeHGlobal(os->chars);
			os->chars = IntPtr.Zero;
			os->length = 0;
		}
		string szText = (s == null) ? "" : new string(s);
		// The copy ends in a NUL, and length counts the characters without it: "abc" takes 8
		// bytes, with length 3.
		os->chars = Marshal.StringToHGlobalUni(szText);
		os->length = szText.Length;
	}

	public static char* GetNativeStringChars(NativeStringBuffer* os)
	{
		if (os->chars == IntPtr.Zero)
		{
			// An empty buffer is given an allocated "", so the pointer returned is never null.
			AssignNativeString(os, null);
		}
		return (char*)os->chars.ToPointer();
	}

	public static string GetNativeString(NativeStringBuffer* os)
	{
		return new string(GetNativeStringChars(os));
	}

	internal static void AssignNativeFrame(NativeFrame* target, NativeFrame* source)
	{
		*target = *source;
	}

	internal static void AssignNativeSlot(NativeSlot* target, NativeSlot* source)
	{
		*target = *source;
	}

	static IntPtr Hold(object list)
	{
		// The GCHandle keeps the list alive while only unmanaged memory refers to it, because the
		// collector does not scan HGlobal blocks.
		return GCHandle.ToIntPtr(GCHandle.Alloc(list));
	}

	static T Held<T>(IntPtr p) where T : class
	{
		// A zero handle reads as null. A handle to a different list type makes the cast throw.
		return p == IntPtr.Zero ? null : (T)GCHandle.FromIntPtr(p).Target;
	}

	static void Release(ref IntPtr p)
	{
		if (p != IntPtr.Zero)
		{
			// The field is zeroed after Free, so releasing twice does nothing.
			GCHandle.FromIntPtr(p).Free();
			p = IntPtr.Zero;
		}
	}

	public static ContactListHandle* NewContactList(List<PCStore.Contact> contacts)
	{
		// AllocHGlobal memory is not zeroed, so list is set before the handle is returned.
		ContactListHandle* h = (ContactListHandle*)Marshal.AllocHGlobal(sizeof(ContactListHandle));
		h->list = Hold(contacts);
		return h;
	}

	public static List<PCStore.Contact> GetContacts(ContactListHandle* h)
	{
		return h == null ? null : Held<List<PCStore.Contact>>(h->list);
	}

	public static void ClearContactList(ContactListHandle* h)
	{
		if (h != null)
		{
			Release(ref h->list);
		}
	}

	public static void DeleteContactList(ContactListHandle* h, uint flags)
	{
		ClearContactList(h);
		Marshal.FreeHGlobal((IntPtr)h);
	}

	public static SmsHandle* NewSmsList(List<PCStore.Sms> messages)
	{
		SmsHandle* h = (SmsHandle*)Marshal.AllocHGlobal(sizeof(SmsHandle));
		h->list = Hold(messages);
		return h;
	}

	public static List<PCStore.Sms> GetSmsList(SmsHandle* h)
	{
		return h == null ? null : Held<List<PCStore.Sms>>(h->list);
	}

	public static void ClearSmsList(SmsHandle* h)
	{
		if (h != null)
		{
			Release(ref h->list);
		}
	}

	public static void DeleteSmsList(SmsHandle* h, uint flags)
	{
		ClearSmsList(h);
		Marshal.FreeHGlobal((IntPtr)h);
	}

	/// <summary>A group list: each name is kept in an unmanaged NativeStringBuffer for GetGroupAt.</summary>
	public static GroupListHandle* NewGroupList(List<string> names)
	{
		List<IntPtr> buffers = new List<IntPtr>();
		foreach (string szName in names)
		{
			// Each name gets its own struct and character copy, and ClearGroupList frees both.
			NativeStringBuffer* b = (NativeStringBuffer*)Marshal.AllocHGlobal(sizeof(NativeStringBuffer));
			b->chars = Marshal.StringToHGlobalUni(szName);
			b->length = szName.Length;
			buffers.Add((IntPtr)b);
		}
		GroupListHandle* h = (GroupListHandle*)Marshal.AllocHGlobal(sizeof(GroupListHandle));
		h->list = Hold(buffers);
		return h;
	}

	public static int GetGroupCount(GroupListHandle* h)
	{
		List<IntPtr> buffers = h == null ? null : Held<List<IntPtr>>(h->list);
		return buffers == null ? 0 : buffers.Count;
	}

	public static NativeStringBuffer* GetGroupAt(GroupListHandle* h, uint index)
	{
		// Nothing is checked here: a null handle or an index at or past the count throws.
		return (NativeStringBuffer*)Held<List<IntPtr>>(h->list)[(int)index];
	}

	public static void ClearGroupList(GroupListHandle* h)
	{
		List<IntPtr> buffers = h == null ? null : Held<List<IntPtr>>(h->list);
		if (buffers == null)
		{
			return;
		}
		foreach (IntPtr p in buffers)
		{
			// The characters are freed before the struct, because their pointer is read from it.
			Marshal.FreeHGlobal(((NativeStringBuffer*)p)->chars);
			Marshal.FreeHGlobal(p);
		}
		// The GCHandle is freed last, which lets the list of pointers be collected.
		Release(ref h->list);
	}

	public static void DeleteGroupList(GroupListHandle* h, uint flags)
	{
		ClearGroupList(h);
		Marshal.FreeHGlobal((IntPtr)h);
	}
}
