using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;

// The pages share files beside the assemblies (defaults, ROC_ETIP.xml): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BradeVel.Drivers.Tests
{
	/// <summary>Joins a driver to its settings as the editor does, and reaches into pages</summary>
	public static class TestHost
	{
		public const uint ID = 1;

		/// <summary>A fresh project folder holding one node's settings file with these lines</summary>
		public static DriverAPI Settings(string strDriver, params string[] lines)
		{
			string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(strFolder);
			return SettingsIn(strDriver, Path.Combine(strFolder, "node.ini"), lines);
		}

		public static DriverAPI SettingsIn(string strDriver, string strFileName, params string[] lines)
		{
			File.WriteAllLines(strFileName, lines);
			return new DriverAPI(strFileName, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strDriver + ".ini"));
		}

		public static T Start<T>(DriverAPI api) where T : DriverProperty, new()
		{
			T prop = new T();
			prop.SetDriverAPIs(ID, api);
			return prop;
		}

		public static T Field<T>(object obj, string strName)
		{
			return (T)obj.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);
		}

		/// <summary>Runs an event handler of a page or dialog that is not on screen</summary>
		public static void Call(object obj, string strHandler)
		{
			obj.GetType().GetMethod(strHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, new object[] { obj, EventArgs.Empty });
		}

		/// <summary>Raises an event of a control, e.g. Raise(bn, "OnClick", EventArgs.Empty)</summary>
		public static void Raise(Control ctl, string strOnEvent, EventArgs e)
		{
			typeof(Control).GetMethod(strOnEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ctl, new object[] { e });
		}
	}
}
