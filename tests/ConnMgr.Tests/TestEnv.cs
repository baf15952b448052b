using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What every test needs: a fresh machine, reflection on the forms, and answers to their dialogs.</summary>
public static class TestEnv
{
	/// <summary>
	/// Points local application data (the program's stores and the device's state) at a new empty
	/// folder, and starts the device from the given settings XML (the elements inside DeviceState).
	/// Returns the folder.
	/// </summary>
	public static string Fresh(string deviceSettings = "")
	{
		string dir = Path.Combine(Path.GetTempPath(), "connmgr-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
		string settings = Path.Combine(dir, "DeviceSettings.xml");
		File.WriteAllText(settings, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<DeviceState>" + deviceSettings + "</DeviceState>\n");
		Environment.SetEnvironmentVariable("LIBSYNCMGR_SETTINGS", settings);
		return dir;
	}

	const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>Calls a method of the form by name, as its event would.</summary>
	public static object Call(object target, string method, params object[] args)
	{
		try
		{
			return target.GetType().GetMethod(method, All).Invoke(target, args);
		}
		catch (TargetInvocationException e)
		{
			throw e.InnerException;
		}
	}

	/// <summary>A field of the form by name.</summary>
	public static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, All).GetValue(target);
	}

	/// <summary>Calls the handler of a button, as a click would.</summary>
	public static object Click(object form, string handler)
	{
		return Call(form, handler, form, EventArgs.Empty);
	}

	/// <summary>
	/// When a modal form (a dialog) of type T next appears, runs answer on it once (from the message loop's
	/// idle time); answer closes it, for example by a click on its OK handler.
	/// </summary>
	public static void OnDialog<T>(Action<T> answer) where T : Form
	{
		EventHandler idle = null;
		idle = delegate
		{
			foreach (Form f in new List<Form>(GetOpenForms()))
			{
				if (f is T && f.Visible && f.Modal)
				{
					Application.Idle -= idle;
					answer((T)f);
					return;
				}
			}
		};
		Application.Idle += idle;
	}

	static IEnumerable<Form> GetOpenForms()
	{
		foreach (Form f in Application.OpenForms)
		{
			yield return f;
		}
	}
}
