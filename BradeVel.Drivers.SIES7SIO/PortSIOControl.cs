/*
 * Adapts the inherited serial-port panel to this driver. The constructor disables 2-wire RS422,
 * XON/XOFF, panel2 and the length label, and hides the station controls. It also replaces the baud
 * list with seven rates and moves the Default button to the bottom-right corner. DoDataExchange
 * binds the base controls by name to "[sio],…" keys. The three numeric fields are saved only when
 * in range, but are always loaded.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.SIES7SIO
{
	/// <summary>
	/// SIO configure GUI for Siemens
	/// </summary>
	public class PortSIOControl : BradeVel.BaseClasses.EditDriver.PortSIOControl
	{
		#region  Designer implementation
		private System.ComponentModel.IContainer components = null;

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public PortSIOControl() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			//delet some control
			this.ControlEnable("rdRS422_2", false);
			// Disabled here, yet still bound to "[sio],flow" value "2" in DoDataExchange.
			this.ControlEnable("rdFlowXONXOFF", false);

			ComboBox cb = (ComboBox)ControlGet("cbSpeed");
			cb.Items.Clear();
			// The stored codes in DoDataExchange follow this same order, so "9600", the third item
			// here, pairs with "0096", the third code there.
			cb.Items.AddRange(new object[] { "2400", "4800", "9600", "19200", "38400", "57600", "115200" });

			//下讓純設定為非 Enable 能夠效果好一點
			this.ControlEnable("panel2", false);
			//S7不能修改資料長度(固定為８)
			this.ControlEnable("lbLength", false);
			//delet some control, S7 不能修改Station number
			this.ControlShow("lbStation", false);
			// The station controls are hidden and DoDataExchange never binds them.
			this.ControlShow("udStation", false);

			Button bn = (Button)ControlGet("bnDefault");
			// Anchors the button to the bottom-right corner. For example, a 400x300 panel with a
			// 75x23 button gives (325, 277).
			Point pt = new Point(this.Size.Width - bn.Size.Width, this.Size.Height - bn.Size.Height);
			bn.Location = pt;
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PortSIOControl));
			//
			// PortSIOControl
			//
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PortSIOControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

		}
		#endregion

		#endregion
		#region Inherited

		/// <summary>
		/// Data exchange for dialog box
		/// </summary>
		/// <param name="bSave"> Indicate whether Save data or get from this(true) </param>
		/// <returns> S_OK: 0: Success  E_FAIL: 0x80008000 Fail </returns>
		public override uint  DoDataExchange(bool bSave)
		{
			// The siotype values are 1, 2 and 4, and the length, parity, stop and flow groups
			// below follow the same pattern.
			this.DDX_Radio(bSave, "rdRS232c", string.Format("[sio],{0}", "siotype"), "1");
			this.DDX_Radio(bSave, "rdRS422_2", string.Format("[sio],{0}", "siotype"), "2");
			this.DDX_Radio(bSave, "rdRS422_4", string.Format("[sio],{0}", "siotype"), "4");
			this.DDX_Combo(bSave, "cbSpeed", string.Format("[sio],{0}", "speed"),
				new string[]{"0024", "0048", "0096", "0192", "0384", "0576", "1152"});
			this.DDX_Radio(bSave, "rdLength7", string.Format("[sio],{0}", "length"), "1");
			this.DDX_Radio(bSave, "rdLength8", string.Format("[sio],{0}", "length"), "2");
			this.DDX_Radio(bSave, "rdParityNone", string.Format("[sio],{0}", "parity"), "1");
			this.DDX_Radio(bSave, "rdParityEven", string.Format("[sio],{0}", "parity"), "2");
			this.DDX_Radio(bSave, "rdParityOdd", string.Format("[sio],{0}", "parity"), "4");
			this.DDX_Radio(bSave, "rdStop1", string.Format("[sio],{0}", "stop"), "1");
			this.DDX_Radio(bSave, "rdStop2", string.Format("[sio],{0}", "stop"), "2");
			this.DDX_Radio(bSave, "rdFlowNone", string.Format("[sio],{0}", "flow"), "1");
			this.DDX_Radio(bSave, "rdFlowXONXOFF", string.Format("[sio],{0}", "flow"), "2");
			this.DDX_Radio(bSave, "rdFlowEr", string.Format("[sio],{0}", "flow"), "4");
			NumericUpDown nu = (NumericUpDown)this.ControlGet("udTimeout");
			// && binds tighter than ||, so loading always runs, while saving runs only for 1 to
			// 127. A value of 0 on save means DDX_Text is not called for timeout.
			if(!bSave || nu.Value>=1 && nu.Value<=127)
			{
				this.DDX_Text(bSave, "udTimeout", string.Format("[sio],{0}", "timeout"));
			}
			nu = (NumericUpDown)this.ControlGet("udRetry");
			// The retry count is saved only for values from 0 to 255.
			if(!bSave || nu.Value>=0 && nu.Value<=255)
			{
				this.DDX_Text(bSave, "udRetry", string.Format("[sio],{0}", "retry"));
			}
			nu = (NumericUpDown)this.ControlGet("udTxWait");
			// The same 0 to 255 check applies to txwait.
			if(!bSave || nu.Value>=0 && nu.Value<=255)
			{
				this.DDX_Text(bSave, "udTxWait", string.Format("[sio],{0}", "txwait"));
			}
			// Returns 0 even when a field was skipped for being out of range.
			return 0;
		}

		#endregion
	}
}
