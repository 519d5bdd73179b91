// Stand-in for the BradeVel editor's base classes: a configuration page that moves settings
// between the editor's store and its controls.
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	public class DriverControl : UserControl, IDriverControl
	{
		protected DriverAPI m_api;
		private string m_strGroup;
		/// <summary>Key of a setting to the title shown in summaries</summary>
		protected Hashtable m_TitleTbl = new Hashtable();
		/// <summary>True while GetSummary loads the page</summary>
		protected bool m_IsSummary;
		private StringBuilder m_Summary;

		public event EventHandler Closed;

		public DriverAPI DriverAPIs
		{
			get { return m_api; }
			set { m_api = value; }
		}

		public virtual string Group
		{
			get { return m_strGroup; }
			set { m_strGroup = value; }
		}

		public virtual uint DoDataExchange(bool bSave)
		{
			return 0;
		}

		/// <summary>Loads the page in summary mode</summary>
		/// <returns>One line "title: shown value" for each setting</returns>
		public string GetSummary()
		{
			m_Summary = new StringBuilder();
			m_IsSummary = true;
			DoDataExchange(false);
			m_IsSummary = false;
			return m_Summary.ToString();
		}

		public void AddSummary(string strTitle, string strValue)
		{
			m_Summary.AppendFormat("{0}: {1}{2}", strTitle, strValue, Environment.NewLine);
		}

		/// <summary>Reloads the page from the driver's defaults, so that OK stores them</summary>
		public void SetDefaultValue(bool bDefault)
		{
			m_api.m_bDefault = bDefault;
			DoDataExchange(false);
			m_api.m_bDefault = false;
		}

		public void PerformClosed(object sender, EventArgs e)
		{
			if (Closed != null)
				Closed(sender, e);
		}

		public Control ControlGet(string strName)
		{
			return Controls.Find(strName, true)[0];
		}

		public void ControlEnable(string strName, bool bEnable)
		{
			ControlGet(strName).Enabled = bEnable;
		}

		public void ControlShow(string strName, bool bShow)
		{
			ControlGet(strName).Visible = bShow;
		}

		private void AddSummary(string strKey, Control ctl)
		{
			if (m_IsSummary)
				AddSummary((string)m_TitleTbl[strKey], ctl.Text);
		}

		/// <summary>The radio is checked when the stored value is strValue</summary>
		public void DDX_Radio(bool bSave, RadioButton rd, string strKey, string strValue)
		{
			if (bSave)
			{
				if (rd.Checked)
					m_api[strKey] = strValue;
				return;
			}
			rd.Checked = ((string)m_api[strKey] == strValue);
			if (rd.Checked)
				AddSummary(strKey, rd);
		}

		/// <summary>The selected index is the position of the stored value in values</summary>
		public void DDX_Combo(bool bSave, ComboBox cb, string strKey, string[] values)
		{
			if (bSave)
			{
				if (cb.SelectedIndex >= 0)
					m_api[strKey] = values[cb.SelectedIndex];
				return;
			}
			cb.SelectedIndex = Array.IndexOf(values, (string)m_api[strKey]);
			AddSummary(strKey, cb);
		}

		/// <summary>A NumericUpDown by its Value, other controls by their Text</summary>
		public void DDX_Text(bool bSave, Control ctl, string strKey)
		{
			NumericUpDown nu = ctl as NumericUpDown;
			if (bSave)
			{
				m_api[strKey] = (nu != null) ? nu.Value.ToString() : ctl.Text;
				return;
			}
			if (nu != null)
				nu.Value = decimal.Parse((string)m_api[strKey]);
			else
				ctl.Text = (string)m_api[strKey];
			AddSummary(strKey, ctl);
		}

		/// <summary>Stored as "1" (checked) or "0"</summary>
		public void DDX_Check(bool bSave, CheckBox ch, string strKey)
		{
			if (bSave)
			{
				m_api[strKey] = ch.Checked ? "1" : "0";
				return;
			}
			ch.Checked = ((string)m_api[strKey] == "1");
			if (m_IsSummary)
				AddSummary((string)m_TitleTbl[strKey], ch.Checked ? "Yes" : "No");
		}

		public void DDX_Radio(bool bSave, string strName, string strKey, string strValue)
		{
			DDX_Radio(bSave, (RadioButton)ControlGet(strName), strKey, strValue);
		}

		public void DDX_Combo(bool bSave, string strName, string strKey, string[] values)
		{
			DDX_Combo(bSave, (ComboBox)ControlGet(strName), strKey, values);
		}

		public void DDX_Text(bool bSave, string strName, string strKey)
		{
			DDX_Text(bSave, ControlGet(strName), strKey);
		}

		public void DDX_Check(bool bSave, string strName, string strKey)
		{
			DDX_Check(bSave, (CheckBox)ControlGet(strName), strKey);
		}
	}
}
