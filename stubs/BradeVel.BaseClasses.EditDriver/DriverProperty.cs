// Stand-in for the BradeVel editor's base classes: the class the editor calls in a driver.
using System.Collections;

namespace BradeVel.BaseClasses.EditDriver
{
	public class DriverProperty
	{
		public const uint S_OK = 0;
		public const uint E_FAIL = 0x80008000;
		private Hashtable m_APIs = new Hashtable();

		/// <summary>The host registers the settings of a driver ID</summary>
		public void SetDriverAPIs(uint DriverID, DriverAPI api)
		{
			m_APIs[DriverID] = api;
		}

		public DriverAPI DriverAPIs(uint DriverID)
		{
			return (DriverAPI)m_APIs[DriverID];
		}

		public virtual IDriverControl NewGUI(uint DriverID, string Group)
		{
			return null;
		}

		/// <returns>S_OK when NewGUI builds a page for Key, else E_FAIL</returns>
		public virtual uint InQuiry(uint DriverID, string Key)
		{
			DriverControl ctl = NewGUI(DriverID, Key) as DriverControl;
			if (ctl == null)
				return E_FAIL;
			ctl.Dispose();
			return S_OK;
		}

		public virtual object GetPropertySummary(uint DriverID, string strKey)
		{
			return null;
		}

		public virtual object GetPropertyName(uint DriverID)
		{
			return null;
		}

		public virtual object GetPropertyMakerName(uint DriverID)
		{
			return null;
		}
	}
}
