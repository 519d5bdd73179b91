// Stand-in for the BradeVel editor's base classes: the store of one driver's settings in an open
// project, kept in an INI file ([section] lines and name=value lines).
using System;
using System.Collections;
using System.IO;

namespace BradeVel.BaseClasses.EditDriver
{
	public class DriverAPI
	{
		private string m_strFileName;
		private Hashtable m_Values;
		private Hashtable m_Defaults;
		/// <summary>While true, reading gives the driver's defaults</summary>
		public bool m_bDefault;
		public bool m_bChanged;

		/// <param name="strFileName">Project settings file; it need not exist yet</param>
		/// <param name="strDefaultFileName">The driver's defaults file</param>
		public DriverAPI(string strFileName, string strDefaultFileName)
		{
			m_strFileName = Path.GetFullPath(strFileName);
			m_Values = ReadIni(m_strFileName);
			m_Defaults = ReadIni(strDefaultFileName);
		}

		/// <summary>Folder of the project's settings file</summary>
		public string Folder
		{
			get { return Path.GetDirectoryName(m_strFileName); }
		}

		/// <summary>
		/// "[section],name": the stored value as a string, else the default, else null. Setting
		/// the int -1 keeps the value and only marks the settings changed.
		/// </summary>
		public object this[string strKey]
		{
			get
			{
				if (!m_bDefault && m_Values.ContainsKey(strKey))
					return m_Values[strKey];
				return m_Defaults[strKey];
			}
			set
			{
				if (value is int && (int)value == -1)
				{
					m_bChanged = true;
					return;
				}
				string strValue = value.ToString();
				if (strValue != (string)m_Values[strKey])
				{
					m_Values[strKey] = strValue;
					m_bChanged = true;
				}
			}
		}

		public void Save()
		{
			SortedList sections = new SortedList();
			foreach (DictionaryEntry de in m_Values)
			{
				string strKey = (string)de.Key;
				int iPos = strKey.IndexOf("],");
				string strSection = strKey.Substring(0, iPos + 1);
				if (!sections.ContainsKey(strSection))
					sections[strSection] = new SortedList();
				((SortedList)sections[strSection])[strKey.Substring(iPos + 2)] = de.Value;
			}
			using (StreamWriter sw = new StreamWriter(m_strFileName))
			{
				foreach (DictionaryEntry section in sections)
				{
					sw.WriteLine(section.Key);
					foreach (DictionaryEntry de in (SortedList)section.Value)
						sw.WriteLine("{0}={1}", de.Key, de.Value);
				}
			}
			m_bChanged = false;
		}

		private static Hashtable ReadIni(string strFileName)
		{
			Hashtable values = new Hashtable();
			if (!File.Exists(strFileName))
				return values;
			string strSection = "";
			foreach (string strLine in File.ReadAllLines(strFileName))
			{
				string s = strLine.Trim();
				int iPos = s.IndexOf('=');
				if (s.StartsWith("["))
					strSection = s;
				else if (iPos > 0)
					values[strSection + "," + s.Substring(0, iPos)] = s.Substring(iPos + 1);
			}
			return values;
		}
	}
}
