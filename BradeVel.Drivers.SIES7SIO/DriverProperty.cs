using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace BradeVel.Drivers.SIES7SIO
{
	/// <summary>
	/// The properties of S7 SIO
	/// </summary>
	public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DriverProperty()
		{
		}

		/// <summary>
		/// Get configure GUI
		/// </summary>
		/// <param name="DriverID">ID of driver</param>
		/// <param name="Group">Group of configure GUI. i.e. [port],[nodename]</param>
		/// <returns>Object of PortControl, MachineControl etc.</returns>
		public override BradeVel.BaseClasses.EditDriver.IDriverControl NewGUI( uint DriverID, string Group)
		{
			BradeVel.BaseClasses.EditDriver.IDriverControl ctl = null;

			// Group strings must match those passed by GetPropertySummary and set in each page's
			// constructor. The three device groups share one DeviceControl class.
			if( Group == "guiportsio")
				ctl = new PortSIOControl();
			else if( Group == "guimachinesio")
				ctl = new MachineSIOControl();
			else if( Group == "guibitdevice")
				ctl = new DeviceControl();
			else if( Group == "guiworddevice")
				ctl = new DeviceControl();
			else if( Group == "guidsystemdevice")
				ctl = new DeviceControl();

			// An unknown group returns null here, before the casts below. Every page created above
			// must derive from DriverControl, or the casts throw.
			if( ctl == null)
				return null;

			((BradeVel.BaseClasses.EditDriver.DriverControl)ctl).DriverAPIs = this.DriverAPIs( DriverID);
			((BradeVel.BaseClasses.EditDriver.DriverControl)ctl).Group = Group;

			return ctl;
		}

		/// <summary>
		/// Get inquiry
		/// </summary>
		/// <param name="DriverID">ID of this driver</param>
		/// <param name="Key">Key to search</param>
		/// <returns>S_OK(0) when this driver has property of specified Key else E_FAIL(0x80008000)</returns>
		public override uint InQuiry( uint DriverID, string Key)
		{
			return base.InQuiry( DriverID, Key);
		}

		/// <summary>
		/// Get the summary of specified property
		/// </summary>
		/// <param name="DriverID">ID of this driver</param>
		/// <param name="strKey">Key of summary field</param>
		/// <returns>The summary or NULL when no property named Key</returns>
		public override object GetPropertySummary( uint DriverID, string strKey)
		{
			BradeVel.BaseClasses.EditDriver.DriverControl ctl = null;

			switch( strKey)
			{
				case "[node,summary]":
					// A summary is read from a freshly built page of the matching group rather
					// than from one the user has open.
					ctl = this.NewGUI( DriverID, "guimachinesio") as BradeVel.BaseClasses.EditDriver.DriverControl;
					break;
				case "[sio,summary]":
					ctl = this.NewGUI( DriverID, "guiportsio") as BradeVel.BaseClasses.EditDriver.DriverControl;
					break;
				default:
					break;
			}

			// Any key other than the two above gives null.
			if( ctl == null)
				return null;

			return ctl.GetSummary();
		}

		public override object GetPropertyName(uint DriverID)
		{
			// The resource base name comes from the runtime type's namespace, for example
			// "BradeVel.Drivers.SIES7SIO.String". Renaming the namespace, or subclassing from
			// another one, changes where the name is looked up.
			string strRes = string.Format("{0}.String", this.GetType().Namespace);
			ResourceManager resManager = new ResourceManager(strRes, Assembly.GetExecutingAssembly());

			return resManager.GetString("Name");
		}

		public override object GetPropertyMakerName(uint DriverID)
		{
			string strRes = string.Format("{0}.String", this.GetType().Namespace);
			ResourceManager resManager = new ResourceManager(strRes, Assembly.GetExecutingAssembly());

			return resManager.GetString("MakerName");
		}
	}
}
