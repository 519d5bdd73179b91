/*
 * A settings panel for the [node] section with one check box and a two-way radio choice, each
 * bound to a "[node],…" key. The constructor builds the controls from resources, then records
 * their captions in m_TitleTbl under the same keys that DoDataExchange later passes to the base
 * DDX helpers with the bSave direction. The Default button hands off to the base SetDefaultValue,
 * and Dispose raises the closed notification after base cleanup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.SIES7SIO
{
	/// <summary>
	/// MachineControl is dialog component for [node] section
	/// </summary>
	public class MachineSIOControl : BradeVel.BaseClasses.EditDriver.DriverControl
	{
		#region 	Designer implementation
		public System.Windows.Forms.Button bnDefault;
		private System.Windows.Forms.CheckBox chBCCEnable;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rdEnglishMnemonics;
		private System.Windows.Forms.Label lbMnemonics;
		private System.Windows.Forms.RadioButton rdGermanMnemonics;

		private System.ComponentModel.Container components = null;

		#region 	Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public MachineSIOControl() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// NewGUI in DriverProperty assigns this same group string after construction.
			Group = "guimachinesio";

			// These title keys must match the DDX keys below character for character, or the
			// caption is recorded under a key that is never exchanged.
			this.m_TitleTbl[string.Format("[node],{0}", "model")] = lbMnemonics.Text;
			this.m_TitleTbl[string.Format("[node],{0}", "EnableBCC")] = this.chBCCEnable.Text;
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Captured before base.Dispose runs, since IsDisposed would read true afterwards and
			// the notification would be lost.
			bool bNotify = disposing && !IsDisposed;
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			// The closed notification runs once, on the first Dispose call with disposing true
			// (never from the finalizer), and after base cleanup.
			base.Dispose( disposing );
			// Notify closed event handler
			if (bNotify)
				this.PerformClosed( this, new System.EventArgs());
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MachineSIOControl));
			this.chBCCEnable = new System.Windows.Forms.CheckBox();
			this.bnDefault = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rdEnglishMnemonics = new System.Windows.Forms.RadioButton();
			this.lbMnemonics = new System.Windows.Forms.Label();
			this.rdGermanMnemonics = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			// chBCCEnable
			//
			this.chBCCEnable.AccessibleDescription = resources.GetString("chBCCEnable.AccessibleDescription");
			this.chBCCEnable.AccessibleName = resources.GetString("chBCCEnable.AccessibleName");
			this.chBCCEnable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chBCCEnable.Anchor")));
			this.chBCCEnable.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chBCCEnable.Appearance")));
			this.chBCCEnable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chBCCEnable.BackgroundImage")));
			this.chBCCEnable.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chBCCEnable.CheckAlign")));
			this.chBCCEnable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chBCCEnable.Dock")));
			this.chBCCEnable.Enabled = ((bool)(resources.GetObject("chBCCEnable.Enabled")));
			this.chBCCEnable.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chBCCEnable.FlatStyle")));
			this.chBCCEnable.Font = ((System.Drawing.Font)(resources.GetObject("chBCCEnable.Font")));
			this.chBCCEnable.Image = ((System.Drawing.Image)(resources.GetObject("chBCCEnable.Image")));
			this.chBCCEnable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chBCCEnable.ImageAlign")));
			this.chBCCEnable.ImageIndex = ((int)(resources.GetObject("chBCCEnable.ImageIndex")));
			this.chBCCEnable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chBCCEnable.ImeMode")));
			this.chBCCEnable.Location = ((System.Drawing.Point)(resources.GetObject("chBCCEnable.Location")));
			this.chBCCEnable.Name = "chBCCEnable";
			this.chBCCEnable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chBCCEnable.RightToLeft")));
			this.chBCCEnable.Size = ((System.Drawing.Size)(resources.GetObject("chBCCEnable.Size")));
			this.chBCCEnable.TabIndex = ((int)(resources.GetObject("chBCCEnable.TabIndex")));
			this.chBCCEnable.Text = resources.GetString("chBCCEnable.Text");
			this.chBCCEnable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chBCCEnable.TextAlign")));
			this.chBCCEnable.Visible = ((bool)(resources.GetObject("chBCCEnable.Visible")));
			//
			// bnDefault
			//
			this.bnDefault.AccessibleDescription = resources.GetString("bnDefault.AccessibleDescription");
			this.bnDefault.AccessibleName = resources.GetString("bnDefault.AccessibleName");
			this.bnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnDefault.Anchor")));
			this.bnDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnDefault.BackgroundImage")));
			this.bnDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnDefault.Dock")));
			this.bnDefault.Enabled = ((bool)(resources.GetObject("bnDefault.Enabled")));
			this.bnDefault.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnDefault.FlatStyle")));
			this.bnDefault.Font = ((System.Drawing.Font)(resources.GetObject("bnDefault.Font")));
			this.bnDefault.Image = ((System.Drawing.Image)(resources.GetObject("bnDefault.Image")));
			this.bnDefault.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnDefault.ImageAlign")));
			this.bnDefault.ImageIndex = ((int)(resources.GetObject("bnDefault.ImageIndex")));
			this.bnDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnDefault.ImeMode")));
			this.bnDefault.Location = ((System.Drawing.Point)(resources.GetObject("bnDefault.Location")));
			this.bnDefault.Name = "bnDefault";
			this.bnDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnDefault.RightToLeft")));
			this.bnDefault.Size = ((System.Drawing.Size)(resources.GetObject("bnDefault.Size")));
			this.bnDefault.TabIndex = ((int)(resources.GetObject("bnDefault.TabIndex")));
			this.bnDefault.Text = resources.GetString("bnDefault.Text");
			this.bnDefault.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnDefault.TextAlign")));
			this.bnDefault.Visible = ((bool)(resources.GetObject("bnDefault.Visible")));
			this.bnDefault.Click += new System.EventHandler(this.bnDefault_Click);
			//
			// panel1
			//
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.Add(this.rdEnglishMnemonics);
			this.panel1.Controls.Add(this.lbMnemonics);
			this.panel1.Controls.Add(this.rdGermanMnemonics);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			//
			// rdEnglishMnemonics
			//
			this.rdEnglishMnemonics.AccessibleDescription = resources.GetString("rdEnglishMnemonics.AccessibleDescription");
			this.rdEnglishMnemonics.AccessibleName = resources.GetString("rdEnglishMnemonics.AccessibleName");
			this.rdEnglishMnemonics.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdEnglishMnemonics.Anchor")));
			this.rdEnglishMnemonics.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdEnglishMnemonics.Appearance")));
			this.rdEnglishMnemonics.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdEnglishMnemonics.BackgroundImage")));
			this.rdEnglishMnemonics.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdEnglishMnemonics.CheckAlign")));
			this.rdEnglishMnemonics.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdEnglishMnemonics.Dock")));
			this.rdEnglishMnemonics.Enabled = ((bool)(resources.GetObject("rdEnglishMnemonics.Enabled")));
			this.rdEnglishMnemonics.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdEnglishMnemonics.FlatStyle")));
			this.rdEnglishMnemonics.Font = ((System.Drawing.Font)(resources.GetObject("rdEnglishMnemonics.Font")));
			this.rdEnglishMnemonics.Image = ((System.Drawing.Image)(resources.GetObject("rdEnglishMnemonics.Image")));
			this.rdEnglishMnemonics.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdEnglishMnemonics.ImageAlign")));
			this.rdEnglishMnemonics.ImageIndex = ((int)(resources.GetObject("rdEnglishMnemonics.ImageIndex")));
			this.rdEnglishMnemonics.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdEnglishMnemonics.ImeMode")));
			this.rdEnglishMnemonics.Location = ((System.Drawing.Point)(resources.GetObject("rdEnglishMnemonics.Location")));
			this.rdEnglishMnemonics.Name = "rdEnglishMnemonics";
			this.rdEnglishMnemonics.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdEnglishMnemonics.RightToLeft")));
			this.rdEnglishMnemonics.Size = ((System.Drawing.Size)(resources.GetObject("rdEnglishMnemonics.Size")));
			this.rdEnglishMnemonics.TabIndex = ((int)(resources.GetObject("rdEnglishMnemonics.TabIndex")));
			this.rdEnglishMnemonics.Text = resources.GetString("rdEnglishMnemonics.Text");
			this.rdEnglishMnemonics.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdEnglishMnemonics.TextAlign")));
			this.rdEnglishMnemonics.Visible = ((bool)(resources.GetObject("rdEnglishMnemonics.Visible")));
			//
			// lbMnemonics
			//
			this.lbMnemonics.AccessibleDescription = resources.GetString("lbMnemonics.AccessibleDescription");
			this.lbMnemonics.AccessibleName = resources.GetString("lbMnemonics.AccessibleName");
			this.lbMnemonics.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMnemonics.Anchor")));
			this.lbMnemonics.AutoSize = ((bool)(resources.GetObject("lbMnemonics.AutoSize")));
			this.lbMnemonics.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMnemonics.Dock")));
			this.lbMnemonics.Enabled = ((bool)(resources.GetObject("lbMnemonics.Enabled")));
			this.lbMnemonics.Font = ((System.Drawing.Font)(resources.GetObject("lbMnemonics.Font")));
			this.lbMnemonics.Image = ((System.Drawing.Image)(resources.GetObject("lbMnemonics.Image")));
			this.lbMnemonics.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMnemonics.ImageAlign")));
			this.lbMnemonics.ImageIndex = ((int)(resources.GetObject("lbMnemonics.ImageIndex")));
			this.lbMnemonics.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMnemonics.ImeMode")));
			this.lbMnemonics.Location = ((System.Drawing.Point)(resources.GetObject("lbMnemonics.Location")));
			this.lbMnemonics.Name = "lbMnemonics";
			this.lbMnemonics.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMnemonics.RightToLeft")));
			this.lbMnemonics.Size = ((System.Drawing.Size)(resources.GetObject("lbMnemonics.Size")));
			this.lbMnemonics.TabIndex = ((int)(resources.GetObject("lbMnemonics.TabIndex")));
			this.lbMnemonics.Text = resources.GetString("lbMnemonics.Text");
			this.lbMnemonics.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMnemonics.TextAlign")));
			this.lbMnemonics.Visible = ((bool)(resources.GetObject("lbMnemonics.Visible")));
			//
			// rdGermanMnemonics
			//
			this.rdGermanMnemonics.AccessibleDescription = resources.GetString("rdGermanMnemonics.AccessibleDescription");
			this.rdGermanMnemonics.AccessibleName = resources.GetString("rdGermanMnemonics.AccessibleName");
			this.rdGermanMnemonics.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdGermanMnemonics.Anchor")));
			this.rdGermanMnemonics.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdGermanMnemonics.Appearance")));
			this.rdGermanMnemonics.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdGermanMnemonics.BackgroundImage")));
			this.rdGermanMnemonics.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdGermanMnemonics.CheckAlign")));
			this.rdGermanMnemonics.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdGermanMnemonics.Dock")));
			this.rdGermanMnemonics.Enabled = ((bool)(resources.GetObject("rdGermanMnemonics.Enabled")));
			this.rdGermanMnemonics.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdGermanMnemonics.FlatStyle")));
			this.rdGermanMnemonics.Font = ((System.Drawing.Font)(resources.GetObject("rdGermanMnemonics.Font")));
			this.rdGermanMnemonics.Image = ((System.Drawing.Image)(resources.GetObject("rdGermanMnemonics.Image")));
			this.rdGermanMnemonics.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdGermanMnemonics.ImageAlign")));
			this.rdGermanMnemonics.ImageIndex = ((int)(resources.GetObject("rdGermanMnemonics.ImageIndex")));
			this.rdGermanMnemonics.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdGermanMnemonics.ImeMode")));
			this.rdGermanMnemonics.Location = ((System.Drawing.Point)(resources.GetObject("rdGermanMnemonics.Location")));
			this.rdGermanMnemonics.Name = "rdGermanMnemonics";
			this.rdGermanMnemonics.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdGermanMnemonics.RightToLeft")));
			this.rdGermanMnemonics.Size = ((System.Drawing.Size)(resources.GetObject("rdGermanMnemonics.Size")));
			this.rdGermanMnemonics.TabIndex = ((int)(resources.GetObject("rdGermanMnemonics.TabIndex")));
			this.rdGermanMnemonics.Text = resources.GetString("rdGermanMnemonics.Text");
			this.rdGermanMnemonics.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdGermanMnemonics.TextAlign")));
			this.rdGermanMnemonics.Visible = ((bool)(resources.GetObject("rdGermanMnemonics.Visible")));
			//
			// MachineSIOControl
			//
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.chBCCEnable);
			this.Controls.Add(this.bnDefault);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "MachineSIOControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		/// <summary>
		/// Data exchange for dialog box
		/// </summary>
		/// <param name="bSave"> Indicate whether Save data or get from this(true) </param>
		/// <returns> S_OK: 0: Success  E_FAIL: 0x80008000 Fail </returns>
		public override uint  DoDataExchange(bool bSave)
		{
			this.DDX_Check(bSave, this.chBCCEnable, string.Format("[node],{0}", "EnableBCC"));
			// Both radios share the "model" key: rdEnglishMnemonics stands for "0" and
			// rdGermanMnemonics for "1".
			this.DDX_Radio(bSave, this.rdEnglishMnemonics, string.Format("[node],{0}", "model"), "0");
			this.DDX_Radio(bSave, this.rdGermanMnemonics, string.Format("[node],{0}", "model"), "1");

			// Returns 0 whatever the helpers did.
			return 0;
		}

		private void bnDefault_Click(object sender, System.EventArgs e)
		{
			// Passes true to the base SetDefaultValue.
			this.SetDefaultValue(true);
		}

	}
}
