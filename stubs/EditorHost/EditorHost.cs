// Stand-in for the BradeVel editor: the short host that loads a driver, registers its settings
// and opens one of its pages, or prints a summary.
// Usage: mono EditorHost.exe <driver.dll> <group> <settings.ini>
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.EditorHost
{
	public class EditorHost
	{
		private const uint DRIVER_ID = 1;

		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length != 3)
			{
				Console.WriteLine("Usage: EditorHost.exe <driver.dll> <group> <settings.ini>");
				return 2;
			}
			Assembly asm = Assembly.LoadFrom(args[0]);
			DriverProperty prop = null;
			foreach (Type t in asm.GetTypes())
			{
				if (t.IsSubclassOf(typeof(DriverProperty)))
					prop = (DriverProperty)Activator.CreateInstance(t);
			}
			string strDefaults = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), asm.GetName().Name + ".ini");
			DriverAPI api = new DriverAPI(args[2], strDefaults);
			prop.SetDriverAPIs(DRIVER_ID, api);

			Console.WriteLine("Name: {0}", prop.GetPropertyName(DRIVER_ID));
			Console.WriteLine("Maker: {0}", prop.GetPropertyMakerName(DRIVER_ID));
			Console.WriteLine("InQuiry({0}): 0x{1:X}", args[1], prop.InQuiry(DRIVER_ID, args[1]));

			if (args[1].EndsWith(",summary]"))
			{
				object summary = prop.GetPropertySummary(DRIVER_ID, args[1]);
				Console.WriteLine(summary != null ? summary : "The driver has no page " + args[1]);
				return summary != null ? 0 : 1;
			}
			DriverControl ctl = prop.NewGUI(DRIVER_ID, args[1]) as DriverControl;
			if (ctl == null)
			{
				Console.WriteLine("The driver has no page " + args[1]);
				return 1;
			}
			ctl.DoDataExchange(false);

			Form form = new Form();
			form.Text = args[1] + " - " + args[2];
			form.StartPosition = FormStartPosition.CenterScreen;
			form.ClientSize = new System.Drawing.Size(Math.Max(ctl.Width, 200) + 16, ctl.Height + 56);
			ctl.Location = new System.Drawing.Point(8, 8);
			Button btOK = new Button();
			btOK.Text = "OK";
			btOK.SetBounds(form.ClientSize.Width - 170, ctl.Bottom + 16, 75, 23);
			Button btCancel = new Button();
			btCancel.Text = "Cancel";
			btCancel.SetBounds(form.ClientSize.Width - 83, ctl.Bottom + 16, 75, 23);
			btCancel.DialogResult = DialogResult.Cancel;
			btOK.Click += delegate
			{
				if (ctl.DoDataExchange(true) != 0)
					return;
				if (api.m_bChanged)
				{
					api.Save();
					Console.WriteLine("Saved " + Path.GetFullPath(args[2]));
				}
				form.Close();
			};
			form.Controls.Add(ctl);
			form.Controls.Add(btOK);
			form.Controls.Add(btCancel);
			form.CancelButton = btCancel;
			form.ShowDialog();
			return 0;
		}
	}
}
