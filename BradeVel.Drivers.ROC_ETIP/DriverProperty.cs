using System;
using System.Resources;
using System.Reflection;

namespace BradeVel.Drivers.ROC_ETIP
{
	/// <summary>
	/// The properties of ROC_ETIP
	/// </summary>
	public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
	{
		/// <summary>
		/// Get configure GUI
		/// </summary>
		/// <param name="DriverID">ID of driver</param>
		/// <param name="Group">Group of configure GUI</param>
		/// <returns>MachineLANControl for "guimachinesio", else null</returns>
		public override BradeVel.BaseClasses.EditDriver.IDriverControl NewGUI( uint DriverID, string Group)
		{
			if( Group != "guimachinesio")
				return null;

			MachineLANControl ctl = new MachineLANControl();
			ctl.DriverAPIs = this.DriverAPIs( DriverID);
			ctl.Group = Group;

			return ctl;
		}

		/// <summary>
		/// Get the summary of specified property
		/// </summary>
		/// <param name="DriverID">ID of this driver</param>
		/// <param name="strKey">Key of summary field</param>
		/// <returns>The summary or NULL when no property named Key</returns>
		public override object GetPropertySummary( uint DriverID, string strKey)
		{
			if( strKey != "[node,summary]")
				return null;

			return ((MachineLANControl)this.NewGUI( DriverID, "guimachinesio")).GetSummary();
		}

		public override object GetPropertyName(uint DriverID)
		{
			return this.GetString("Name");
		}

		public override object GetPropertyMakerName(uint DriverID)
		{
			return this.GetString("MakerName");
		}

		/// <summary>
		/// Read a text of the driver's String resources ("BradeVel.Drivers.ROC_ETIP.String")
		/// </summary>
		private string GetString(string strName)
		{
			string strRes = string.Format("{0}.String", this.GetType().Namespace);
			ResourceManager resManager = new ResourceManager(strRes, Assembly.GetExecutingAssembly());

			return resManager.GetString(strName);
		}
	}
}
