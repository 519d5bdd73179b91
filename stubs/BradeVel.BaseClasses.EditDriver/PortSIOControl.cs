// Stand-in for the BradeVel editor's base classes: the editor's standard serial port page.
// Drivers derive from it, narrow its lists and disable or hide what they do not support.
using System.Drawing;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	public class PortSIOControl : DriverControl
	{
		private const int ROW_HEIGHT = 28;
		private int m_Row = 0;

		public PortSIOControl()
		{
			Group = "guiportsio";
			Size = new Size(420, 330);
			AddRadios("siotype", "Interface:", "rdRS232c", "RS-232C", "rdRS422_2", "RS-422 2W", "rdRS422_4", "RS-422 4W");
			((ComboBox)AddRow("speed", "Speed (bps):", new ComboBox(), "cbSpeed")).DropDownStyle = ComboBoxStyle.DropDownList;
			AddRadios("length", "Data length:", "rdLength7", "7 bits", "rdLength8", "8 bits").Name = "panel2";
			AddRadios("parity", "Parity:", "rdParityNone", "None", "rdParityEven", "Even", "rdParityOdd", "Odd");
			AddRadios("stop", "Stop bits:", "rdStop1", "1 bit", "rdStop2", "2 bits");
			AddRadios("flow", "Flow control:", "rdFlowNone", "None", "rdFlowXONXOFF", "XON/XOFF", "rdFlowEr", "ER");
			AddRow("timeout", "Timeout (s):", new NumericUpDown(), "udTimeout");
			AddRow("retry", "Retry:", new NumericUpDown(), "udRetry");
			AddRow("txwait", "TX wait (ms):", new NumericUpDown(), "udTxWait");
			AddRow("station", "Station:", new NumericUpDown(), "udStation");
			foreach (string strName in new string[] { "udTimeout", "udRetry", "udTxWait", "udStation" })
				((NumericUpDown)ControlGet(strName)).Maximum = 999;

			Button bn = new Button();
			bn.Name = "bnDefault";
			bn.Text = "Default";
			bn.Size = new Size(75, 23);
			bn.Click += delegate { SetDefaultValue(true); };
			Controls.Add(bn);
		}

		/// <summary>A title label and a control on the next row; the title is the key's title</summary>
		private Control AddRow(string strKey, string strTitle, Control ctl, string strName)
		{
			Label lb = new Label();
			lb.Name = "lb" + char.ToUpper(strKey[0]) + strKey.Substring(1);
			lb.Text = strTitle;
			lb.SetBounds(8, 8 + m_Row * ROW_HEIGHT + 3, 100, 20);
			ctl.Name = strName;
			ctl.SetBounds(110, 8 + m_Row * ROW_HEIGHT, 300, 22);
			if (ctl is NumericUpDown)
				ctl.Width = 80;
			Controls.Add(lb);
			Controls.Add(ctl);
			m_TitleTbl["[sio]," + strKey] = strTitle.TrimEnd(':');
			m_Row++;
			return ctl;
		}

		/// <summary>A row with one container holding a radio group given as name, text pairs</summary>
		private Panel AddRadios(string strKey, string strTitle, params string[] radios)
		{
			Panel pn = (Panel)AddRow(strKey, strTitle, new Panel(), "pn" + strKey);
			for (int i = 0; i < radios.Length / 2; i++)
			{
				RadioButton rd = new RadioButton();
				rd.Name = radios[i * 2];
				rd.Text = radios[i * 2 + 1];
				rd.SetBounds(i * 100, 0, 98, 22);
				pn.Controls.Add(rd);
			}
			return pn;
		}
	}
}
