/*
 * Edits the settings of one LAN node and exchanges them with m_api in DoDataExchange: series, IP
 * address, slot enable and number, and, for series entries past the fourth, a user-defined IOI
 * file. DoDataExchange reads when bSave is false and writes when it is true. User-defined files
 * live in the shared m_EXTFile as numbered slots, each with a name and a count of the nodes using
 * it, and cbIOIFile lists the named slots in slot order. m_CurrentModel, m_CurrentCounter and
 * m_CurrentIOIFileName describe the file this node holds, while m_NewModel holds the choice made
 * in the UI; the series, reset, New and Leave handlers move counts between them and offer to
 * delete a file whose last user leaves it. A read must come before a save, because the read loads
 * m_EXTFile and sets the current model that the save compares against, and the save writes
 * m_EXTFile back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.ROC_ETIP
{
	public class MachineLANControl : BradeVel.BaseClasses.EditDriver.DriverControl
	{
		/// <summary>
		/// Longest IOI file name accepted by both the New button and the save check; a 32-character
		/// name passes and a 33-character one fails.
		/// </summary>
		public const int EDIT_EXT_FILE_NAME_MAX	= 32;
		public System.Windows.Forms.Button	bnDefault;
		private BradeVel.BaseClasses.EditDriver.IPControl ipControl;
		private System.Windows.Forms.Label			lbIPAddress;

		private System.Windows.Forms.NumericUpDown	udSlotNumber;
		private System.Windows.Forms.Label			lbSlotNumber;
		private System.Windows.Forms.Label			lbChangeSeriesWarning;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ComboBox		cbPlcSeries;
		private System.Windows.Forms.Label			lbSeries;
		private System.Windows.Forms.CheckBox		chEnableSlot;
		private System.Windows.Forms.ComboBox		cbIOIFile;
		private System.Windows.Forms.Label			lbIOIFile;
		private System.Windows.Forms.Button btIOIFileNew;
		private System.Windows.Forms.Button btIOIFileEdit;
		private System.ComponentModel.IContainer components = null;

		private System.Resources.ResourceManager	m_rmString;
		private EXTFile m_EXTFile;
		private XMLFile	m_XMLSettings;
		/// <summary>
		/// Model this node holds as of the last load or commit: 0 to 3 are built-in, and 4 and
		/// above index a slot in m_EXTFile.
		/// </summary>
		private int		m_CurrentModel			= 0;
		/// <summary>
		/// Model picked in the UI but not yet committed; on save, DDX_IOIFileList moves the use
		/// count only when this differs from m_CurrentModel.
		/// </summary>
		private int		m_NewModel				= 0;
		/// <summary>
		/// Use count of the current file as stored in m_EXTFile, including this node, so 1 means no
		/// other node uses it.
		/// </summary>
		private int		m_CurrentCounter		= 0;
		private string	m_CurrentIOIFileName	= null;
		/// <summary>
		/// Set when a file's entries were confirmed in the editor, so that the next save marks the
		/// node changed.
		/// </summary>
		private bool	m_bRefreshIOIFile		= false;
		/// <summary>
		/// True from CreateNewIOIFile until the next save, while the new slot's count already
		/// includes this node.
		/// </summary>
		private bool	m_bNewIOIFile			= false;
		

		public MachineLANControl()
		{
			InitializeComponent();

			// Goes through the overriding setter, which fills the file list only if m_api is
			// already set.
			Group = "guimachinesio";

			// Maps each m_api key to the label shown for it; EnableSlot and SlotNumber share the
			// slot label.
			m_TitleTbl["[node],model"]		= lbSeries.Text;
			m_TitleTbl["[node],IPAddress"]	= lbIPAddress.Text;
			m_TitleTbl["[node],EnableSlot"]	= lbSlotNumber.Text;
			m_TitleTbl["[node],SlotNumber"]	= lbSlotNumber.Text;
			m_TitleTbl["[node],IOIFile"]		= lbIOIFile.Text;

			// The IOI_ message strings shown by the handlers below are read from the "String"
			// resources in this control's namespace.
			String	strResource	= GetType().Namespace + ".String";
			m_rmString = new ResourceManager(strResource, System.Reflection.Assembly.GetExecutingAssembly());

			m_XMLSettings = new XMLFile();
			m_EXTFile     = new EXTFile();
			// Copied before any load so that m_EXTFile uses the size limit read from the XML
			// settings.
			m_EXTFile.m_ulMaxEXTFileSize = m_XMLSettings.m_ulMaxEXTFileSize;
			ipControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipControl_KeyPress);

		}

		 protected override void Dispose (bool disposing) {
			 // Taken before base.Dispose, which sets IsDisposed, so the notification below can
			 // still be decided after disposal.
			 bool bNotify = disposing && !IsDisposed;
			 if (disposing && components != null)
			 {
				components.Dispose();
			 }
			 base.Dispose (disposing);

			 // Raised once, after base disposal, and never from the finalizer, so handlers must
			 // not touch this control's child controls.
			 if (bNotify)
				 PerformClosed(this, new EventArgs());
		 }
	

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MachineLANControl));
			this.bnDefault = new System.Windows.Forms.Button();
			this.udSlotNumber = new System.Windows.Forms.NumericUpDown();
			this.lbSlotNumber = new System.Windows.Forms.Label();
			this.lbIPAddress = new System.Windows.Forms.Label();
			this.ipControl = new BradeVel.BaseClasses.EditDriver.IPControl();
			this.lbChangeSeriesWarning = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.cbPlcSeries = new System.Windows.Forms.ComboBox();
			this.lbSeries = new System.Windows.Forms.Label();
			this.chEnableSlot = new System.Windows.Forms.CheckBox();
			this.btIOIFileNew = new System.Windows.Forms.Button();
			this.btIOIFileEdit = new System.Windows.Forms.Button();
			this.cbIOIFile = new System.Windows.Forms.ComboBox();
			this.lbIOIFile = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.udSlotNumber)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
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
			// udSlotNumber
			// 
			this.udSlotNumber.AccessibleDescription = resources.GetString("udSlotNumber.AccessibleDescription");
			this.udSlotNumber.AccessibleName = resources.GetString("udSlotNumber.AccessibleName");
			this.udSlotNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udSlotNumber.Anchor")));
			this.udSlotNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udSlotNumber.Dock")));
			this.udSlotNumber.Enabled = ((bool)(resources.GetObject("udSlotNumber.Enabled")));
			this.udSlotNumber.Font = ((System.Drawing.Font)(resources.GetObject("udSlotNumber.Font")));
			this.udSlotNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udSlotNumber.ImeMode")));
			this.udSlotNumber.Location = ((System.Drawing.Point)(resources.GetObject("udSlotNumber.Location")));
			this.udSlotNumber.Maximum = new System.Decimal(new int[] {
																		 20,
																		 0,
																		 0,
																		 0});
			this.udSlotNumber.Name = "udSlotNumber";
			this.udSlotNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udSlotNumber.RightToLeft")));
			this.udSlotNumber.Size = ((System.Drawing.Size)(resources.GetObject("udSlotNumber.Size")));
			this.udSlotNumber.TabIndex = ((int)(resources.GetObject("udSlotNumber.TabIndex")));
			this.udSlotNumber.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udSlotNumber.TextAlign")));
			this.udSlotNumber.ThousandsSeparator = ((bool)(resources.GetObject("udSlotNumber.ThousandsSeparator")));
			this.udSlotNumber.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udSlotNumber.UpDownAlign")));
			this.udSlotNumber.Visible = ((bool)(resources.GetObject("udSlotNumber.Visible")));
			// 
			// lbSlotNumber
			// 
			this.lbSlotNumber.AccessibleDescription = resources.GetString("lbSlotNumber.AccessibleDescription");
			this.lbSlotNumber.AccessibleName = resources.GetString("lbSlotNumber.AccessibleName");
			this.lbSlotNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbSlotNumber.Anchor")));
			this.lbSlotNumber.AutoSize = ((bool)(resources.GetObject("lbSlotNumber.AutoSize")));
			this.lbSlotNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbSlotNumber.Dock")));
			this.lbSlotNumber.Enabled = ((bool)(resources.GetObject("lbSlotNumber.Enabled")));
			this.lbSlotNumber.Font = ((System.Drawing.Font)(resources.GetObject("lbSlotNumber.Font")));
			this.lbSlotNumber.Image = ((System.Drawing.Image)(resources.GetObject("lbSlotNumber.Image")));
			this.lbSlotNumber.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSlotNumber.ImageAlign")));
			this.lbSlotNumber.ImageIndex = ((int)(resources.GetObject("lbSlotNumber.ImageIndex")));
			this.lbSlotNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbSlotNumber.ImeMode")));
			this.lbSlotNumber.Location = ((System.Drawing.Point)(resources.GetObject("lbSlotNumber.Location")));
			this.lbSlotNumber.Name = "lbSlotNumber";
			this.lbSlotNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbSlotNumber.RightToLeft")));
			this.lbSlotNumber.Size = ((System.Drawing.Size)(resources.GetObject("lbSlotNumber.Size")));
			this.lbSlotNumber.TabIndex = ((int)(resources.GetObject("lbSlotNumber.TabIndex")));
			this.lbSlotNumber.Text = resources.GetString("lbSlotNumber.Text");
			this.lbSlotNumber.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSlotNumber.TextAlign")));
			this.lbSlotNumber.Visible = ((bool)(resources.GetObject("lbSlotNumber.Visible")));
			// 
			// lbIPAddress
			// 
			this.lbIPAddress.AccessibleDescription = resources.GetString("lbIPAddress.AccessibleDescription");
			this.lbIPAddress.AccessibleName = resources.GetString("lbIPAddress.AccessibleName");
			this.lbIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbIPAddress.Anchor")));
			this.lbIPAddress.AutoSize = ((bool)(resources.GetObject("lbIPAddress.AutoSize")));
			this.lbIPAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbIPAddress.Dock")));
			this.lbIPAddress.Enabled = ((bool)(resources.GetObject("lbIPAddress.Enabled")));
			this.lbIPAddress.Font = ((System.Drawing.Font)(resources.GetObject("lbIPAddress.Font")));
			this.lbIPAddress.Image = ((System.Drawing.Image)(resources.GetObject("lbIPAddress.Image")));
			this.lbIPAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbIPAddress.ImageAlign")));
			this.lbIPAddress.ImageIndex = ((int)(resources.GetObject("lbIPAddress.ImageIndex")));
			this.lbIPAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbIPAddress.ImeMode")));
			this.lbIPAddress.Location = ((System.Drawing.Point)(resources.GetObject("lbIPAddress.Location")));
			this.lbIPAddress.Name = "lbIPAddress";
			this.lbIPAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbIPAddress.RightToLeft")));
			this.lbIPAddress.Size = ((System.Drawing.Size)(resources.GetObject("lbIPAddress.Size")));
			this.lbIPAddress.TabIndex = ((int)(resources.GetObject("lbIPAddress.TabIndex")));
			this.lbIPAddress.Text = resources.GetString("lbIPAddress.Text");
			this.lbIPAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbIPAddress.TextAlign")));
			this.lbIPAddress.Visible = ((bool)(resources.GetObject("lbIPAddress.Visible")));
			// 
			// ipControl
			// 
			this.ipControl.AccessibleDescription = resources.GetString("ipControl.AccessibleDescription");
			this.ipControl.AccessibleName = resources.GetString("ipControl.AccessibleName");
			this.ipControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ipControl.Anchor")));
			this.ipControl.AutoScroll = ((bool)(resources.GetObject("ipControl.AutoScroll")));
			this.ipControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ipControl.AutoScrollMargin")));
			this.ipControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ipControl.AutoScrollMinSize")));
			this.ipControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipControl.BackgroundImage")));
			this.ipControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ipControl.Dock")));
			this.ipControl.Enabled = ((bool)(resources.GetObject("ipControl.Enabled")));
			this.ipControl.Font = ((System.Drawing.Font)(resources.GetObject("ipControl.Font")));
			this.ipControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ipControl.ImeMode")));
			this.ipControl.Location = ((System.Drawing.Point)(resources.GetObject("ipControl.Location")));
			this.ipControl.Name = "ipControl";
			this.ipControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ipControl.RightToLeft")));
			this.ipControl.Size = ((System.Drawing.Size)(resources.GetObject("ipControl.Size")));
			this.ipControl.TabIndex = ((int)(resources.GetObject("ipControl.TabIndex")));
			this.ipControl.Visible = ((bool)(resources.GetObject("ipControl.Visible")));
			// 
			// lbChangeSeriesWarning
			// 
			this.lbChangeSeriesWarning.AccessibleDescription = resources.GetString("lbChangeSeriesWarning.AccessibleDescription");
			this.lbChangeSeriesWarning.AccessibleName = resources.GetString("lbChangeSeriesWarning.AccessibleName");
			this.lbChangeSeriesWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbChangeSeriesWarning.Anchor")));
			this.lbChangeSeriesWarning.AutoSize = ((bool)(resources.GetObject("lbChangeSeriesWarning.AutoSize")));
			this.lbChangeSeriesWarning.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbChangeSeriesWarning.Dock")));
			this.lbChangeSeriesWarning.Enabled = ((bool)(resources.GetObject("lbChangeSeriesWarning.Enabled")));
			this.lbChangeSeriesWarning.Font = ((System.Drawing.Font)(resources.GetObject("lbChangeSeriesWarning.Font")));
			this.lbChangeSeriesWarning.Image = ((System.Drawing.Image)(resources.GetObject("lbChangeSeriesWarning.Image")));
			this.lbChangeSeriesWarning.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbChangeSeriesWarning.ImageAlign")));
			this.lbChangeSeriesWarning.ImageIndex = ((int)(resources.GetObject("lbChangeSeriesWarning.ImageIndex")));
			this.lbChangeSeriesWarning.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbChangeSeriesWarning.ImeMode")));
			this.lbChangeSeriesWarning.Location = ((System.Drawing.Point)(resources.GetObject("lbChangeSeriesWarning.Location")));
			this.lbChangeSeriesWarning.Name = "lbChangeSeriesWarning";
			this.lbChangeSeriesWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbChangeSeriesWarning.RightToLeft")));
			this.lbChangeSeriesWarning.Size = ((System.Drawing.Size)(resources.GetObject("lbChangeSeriesWarning.Size")));
			this.lbChangeSeriesWarning.TabIndex = ((int)(resources.GetObject("lbChangeSeriesWarning.TabIndex")));
			this.lbChangeSeriesWarning.Text = resources.GetString("lbChangeSeriesWarning.Text");
			this.lbChangeSeriesWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbChangeSeriesWarning.TextAlign")));
			this.lbChangeSeriesWarning.Visible = ((bool)(resources.GetObject("lbChangeSeriesWarning.Visible")));
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = resources.GetString("panel2.AccessibleDescription");
			this.panel2.AccessibleName = resources.GetString("panel2.AccessibleName");
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel2.Anchor")));
			this.panel2.AutoScroll = ((bool)(resources.GetObject("panel2.AutoScroll")));
			this.panel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMargin")));
			this.panel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMinSize")));
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.cbPlcSeries);
			this.panel2.Controls.Add(this.lbSeries);
			this.panel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel2.Dock")));
			this.panel2.Enabled = ((bool)(resources.GetObject("panel2.Enabled")));
			this.panel2.Font = ((System.Drawing.Font)(resources.GetObject("panel2.Font")));
			this.panel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel2.ImeMode")));
			this.panel2.Location = ((System.Drawing.Point)(resources.GetObject("panel2.Location")));
			this.panel2.Name = "panel2";
			this.panel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel2.RightToLeft")));
			this.panel2.Size = ((System.Drawing.Size)(resources.GetObject("panel2.Size")));
			this.panel2.TabIndex = ((int)(resources.GetObject("panel2.TabIndex")));
			this.panel2.Text = resources.GetString("panel2.Text");
			this.panel2.Visible = ((bool)(resources.GetObject("panel2.Visible")));
			// 
			// cbPlcSeries
			// 
			this.cbPlcSeries.AccessibleDescription = resources.GetString("cbPlcSeries.AccessibleDescription");
			this.cbPlcSeries.AccessibleName = resources.GetString("cbPlcSeries.AccessibleName");
			this.cbPlcSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbPlcSeries.Anchor")));
			this.cbPlcSeries.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbPlcSeries.BackgroundImage")));
			this.cbPlcSeries.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbPlcSeries.Dock")));
			this.cbPlcSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPlcSeries.Enabled = ((bool)(resources.GetObject("cbPlcSeries.Enabled")));
			this.cbPlcSeries.Font = ((System.Drawing.Font)(resources.GetObject("cbPlcSeries.Font")));
			this.cbPlcSeries.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbPlcSeries.ImeMode")));
			this.cbPlcSeries.IntegralHeight = ((bool)(resources.GetObject("cbPlcSeries.IntegralHeight")));
			this.cbPlcSeries.ItemHeight = ((int)(resources.GetObject("cbPlcSeries.ItemHeight")));
			this.cbPlcSeries.Items.AddRange(new object[] {
															 resources.GetString("cbPlcSeries.Items"),
															 resources.GetString("cbPlcSeries.Items1"),
															 resources.GetString("cbPlcSeries.Items2"),
															 resources.GetString("cbPlcSeries.Items3"),
															 resources.GetString("cbPlcSeries.Items4")});
			this.cbPlcSeries.Location = ((System.Drawing.Point)(resources.GetObject("cbPlcSeries.Location")));
			this.cbPlcSeries.MaxDropDownItems = ((int)(resources.GetObject("cbPlcSeries.MaxDropDownItems")));
			this.cbPlcSeries.MaxLength = ((int)(resources.GetObject("cbPlcSeries.MaxLength")));
			this.cbPlcSeries.Name = "cbPlcSeries";
			this.cbPlcSeries.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbPlcSeries.RightToLeft")));
			this.cbPlcSeries.Size = ((System.Drawing.Size)(resources.GetObject("cbPlcSeries.Size")));
			this.cbPlcSeries.TabIndex = ((int)(resources.GetObject("cbPlcSeries.TabIndex")));
			this.cbPlcSeries.Text = resources.GetString("cbPlcSeries.Text");
			this.cbPlcSeries.Visible = ((bool)(resources.GetObject("cbPlcSeries.Visible")));
			this.cbPlcSeries.SelectedIndexChanged += new System.EventHandler(this.cbPlcSeries_SelectedIndexChanged);
			// 
			// lbSeries
			// 
			this.lbSeries.AccessibleDescription = resources.GetString("lbSeries.AccessibleDescription");
			this.lbSeries.AccessibleName = resources.GetString("lbSeries.AccessibleName");
			this.lbSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbSeries.Anchor")));
			this.lbSeries.AutoSize = ((bool)(resources.GetObject("lbSeries.AutoSize")));
			this.lbSeries.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbSeries.Dock")));
			this.lbSeries.Enabled = ((bool)(resources.GetObject("lbSeries.Enabled")));
			this.lbSeries.Font = ((System.Drawing.Font)(resources.GetObject("lbSeries.Font")));
			this.lbSeries.Image = ((System.Drawing.Image)(resources.GetObject("lbSeries.Image")));
			this.lbSeries.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSeries.ImageAlign")));
			this.lbSeries.ImageIndex = ((int)(resources.GetObject("lbSeries.ImageIndex")));
			this.lbSeries.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbSeries.ImeMode")));
			this.lbSeries.Location = ((System.Drawing.Point)(resources.GetObject("lbSeries.Location")));
			this.lbSeries.Name = "lbSeries";
			this.lbSeries.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbSeries.RightToLeft")));
			this.lbSeries.Size = ((System.Drawing.Size)(resources.GetObject("lbSeries.Size")));
			this.lbSeries.TabIndex = ((int)(resources.GetObject("lbSeries.TabIndex")));
			this.lbSeries.Text = resources.GetString("lbSeries.Text");
			this.lbSeries.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSeries.TextAlign")));
			this.lbSeries.Visible = ((bool)(resources.GetObject("lbSeries.Visible")));
			// 
			// chEnableSlot
			// 
			this.chEnableSlot.AccessibleDescription = resources.GetString("chEnableSlot.AccessibleDescription");
			this.chEnableSlot.AccessibleName = resources.GetString("chEnableSlot.AccessibleName");
			this.chEnableSlot.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chEnableSlot.Anchor")));
			this.chEnableSlot.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chEnableSlot.Appearance")));
			this.chEnableSlot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chEnableSlot.BackgroundImage")));
			this.chEnableSlot.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chEnableSlot.CheckAlign")));
			this.chEnableSlot.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chEnableSlot.Dock")));
			this.chEnableSlot.Enabled = ((bool)(resources.GetObject("chEnableSlot.Enabled")));
			this.chEnableSlot.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chEnableSlot.FlatStyle")));
			this.chEnableSlot.Font = ((System.Drawing.Font)(resources.GetObject("chEnableSlot.Font")));
			this.chEnableSlot.Image = ((System.Drawing.Image)(resources.GetObject("chEnableSlot.Image")));
			this.chEnableSlot.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chEnableSlot.ImageAlign")));
			this.chEnableSlot.ImageIndex = ((int)(resources.GetObject("chEnableSlot.ImageIndex")));
			this.chEnableSlot.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chEnableSlot.ImeMode")));
			this.chEnableSlot.Location = ((System.Drawing.Point)(resources.GetObject("chEnableSlot.Location")));
			this.chEnableSlot.Name = "chEnableSlot";
			this.chEnableSlot.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chEnableSlot.RightToLeft")));
			this.chEnableSlot.Size = ((System.Drawing.Size)(resources.GetObject("chEnableSlot.Size")));
			this.chEnableSlot.TabIndex = ((int)(resources.GetObject("chEnableSlot.TabIndex")));
			this.chEnableSlot.Text = resources.GetString("chEnableSlot.Text");
			this.chEnableSlot.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chEnableSlot.TextAlign")));
			this.chEnableSlot.Visible = ((bool)(resources.GetObject("chEnableSlot.Visible")));
			this.chEnableSlot.CheckedChanged += new System.EventHandler(this.chEnableSlot_CheckedChanged);
			// 
			// btIOIFileNew
			// 
			this.btIOIFileNew.AccessibleDescription = resources.GetString("btIOIFileNew.AccessibleDescription");
			this.btIOIFileNew.AccessibleName = resources.GetString("btIOIFileNew.AccessibleName");
			this.btIOIFileNew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btIOIFileNew.Anchor")));
			this.btIOIFileNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btIOIFileNew.BackgroundImage")));
			this.btIOIFileNew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btIOIFileNew.Dock")));
			this.btIOIFileNew.Enabled = ((bool)(resources.GetObject("btIOIFileNew.Enabled")));
			this.btIOIFileNew.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btIOIFileNew.FlatStyle")));
			this.btIOIFileNew.Font = ((System.Drawing.Font)(resources.GetObject("btIOIFileNew.Font")));
			this.btIOIFileNew.Image = ((System.Drawing.Image)(resources.GetObject("btIOIFileNew.Image")));
			this.btIOIFileNew.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btIOIFileNew.ImageAlign")));
			this.btIOIFileNew.ImageIndex = ((int)(resources.GetObject("btIOIFileNew.ImageIndex")));
			this.btIOIFileNew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btIOIFileNew.ImeMode")));
			this.btIOIFileNew.Location = ((System.Drawing.Point)(resources.GetObject("btIOIFileNew.Location")));
			this.btIOIFileNew.Name = "btIOIFileNew";
			this.btIOIFileNew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btIOIFileNew.RightToLeft")));
			this.btIOIFileNew.Size = ((System.Drawing.Size)(resources.GetObject("btIOIFileNew.Size")));
			this.btIOIFileNew.TabIndex = ((int)(resources.GetObject("btIOIFileNew.TabIndex")));
			this.btIOIFileNew.Text = resources.GetString("btIOIFileNew.Text");
			this.btIOIFileNew.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btIOIFileNew.TextAlign")));
			this.btIOIFileNew.Visible = ((bool)(resources.GetObject("btIOIFileNew.Visible")));
			this.btIOIFileNew.Click += new System.EventHandler(this.btIOIFileNew_Click);
			// 
			// btIOIFileEdit
			// 
			this.btIOIFileEdit.AccessibleDescription = resources.GetString("btIOIFileEdit.AccessibleDescription");
			this.btIOIFileEdit.AccessibleName = resources.GetString("btIOIFileEdit.AccessibleName");
			this.btIOIFileEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btIOIFileEdit.Anchor")));
			this.btIOIFileEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btIOIFileEdit.BackgroundImage")));
			this.btIOIFileEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btIOIFileEdit.Dock")));
			this.btIOIFileEdit.Enabled = ((bool)(resources.GetObject("btIOIFileEdit.Enabled")));
			this.btIOIFileEdit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btIOIFileEdit.FlatStyle")));
			this.btIOIFileEdit.Font = ((System.Drawing.Font)(resources.GetObject("btIOIFileEdit.Font")));
			this.btIOIFileEdit.Image = ((System.Drawing.Image)(resources.GetObject("btIOIFileEdit.Image")));
			this.btIOIFileEdit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btIOIFileEdit.ImageAlign")));
			this.btIOIFileEdit.ImageIndex = ((int)(resources.GetObject("btIOIFileEdit.ImageIndex")));
			this.btIOIFileEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btIOIFileEdit.ImeMode")));
			this.btIOIFileEdit.Location = ((System.Drawing.Point)(resources.GetObject("btIOIFileEdit.Location")));
			this.btIOIFileEdit.Name = "btIOIFileEdit";
			this.btIOIFileEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btIOIFileEdit.RightToLeft")));
			this.btIOIFileEdit.Size = ((System.Drawing.Size)(resources.GetObject("btIOIFileEdit.Size")));
			this.btIOIFileEdit.TabIndex = ((int)(resources.GetObject("btIOIFileEdit.TabIndex")));
			this.btIOIFileEdit.Text = resources.GetString("btIOIFileEdit.Text");
			this.btIOIFileEdit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btIOIFileEdit.TextAlign")));
			this.btIOIFileEdit.Visible = ((bool)(resources.GetObject("btIOIFileEdit.Visible")));
			this.btIOIFileEdit.Click += new System.EventHandler(this.btIOIFileEdit_Click);
			// 
			// cbIOIFile
			// 
			this.cbIOIFile.AccessibleDescription = resources.GetString("cbIOIFile.AccessibleDescription");
			this.cbIOIFile.AccessibleName = resources.GetString("cbIOIFile.AccessibleName");
			this.cbIOIFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbIOIFile.Anchor")));
			this.cbIOIFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbIOIFile.BackgroundImage")));
			this.cbIOIFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbIOIFile.Dock")));
			this.cbIOIFile.Enabled = ((bool)(resources.GetObject("cbIOIFile.Enabled")));
			this.cbIOIFile.Font = ((System.Drawing.Font)(resources.GetObject("cbIOIFile.Font")));
			this.cbIOIFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbIOIFile.ImeMode")));
			this.cbIOIFile.IntegralHeight = ((bool)(resources.GetObject("cbIOIFile.IntegralHeight")));
			this.cbIOIFile.ItemHeight = ((int)(resources.GetObject("cbIOIFile.ItemHeight")));
			this.cbIOIFile.Location = ((System.Drawing.Point)(resources.GetObject("cbIOIFile.Location")));
			this.cbIOIFile.MaxDropDownItems = ((int)(resources.GetObject("cbIOIFile.MaxDropDownItems")));
			this.cbIOIFile.MaxLength = ((int)(resources.GetObject("cbIOIFile.MaxLength")));
			this.cbIOIFile.Name = "cbIOIFile";
			this.cbIOIFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbIOIFile.RightToLeft")));
			this.cbIOIFile.Size = ((System.Drawing.Size)(resources.GetObject("cbIOIFile.Size")));
			this.cbIOIFile.TabIndex = ((int)(resources.GetObject("cbIOIFile.TabIndex")));
			this.cbIOIFile.Text = resources.GetString("cbIOIFile.Text");
			this.cbIOIFile.Visible = ((bool)(resources.GetObject("cbIOIFile.Visible")));
			this.cbIOIFile.Leave += new System.EventHandler(this.cbIOIFile_Leave);
			// 
			// lbIOIFile
			// 
			this.lbIOIFile.AccessibleDescription = resources.GetString("lbIOIFile.AccessibleDescription");
			this.lbIOIFile.AccessibleName = resources.GetString("lbIOIFile.AccessibleName");
			this.lbIOIFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbIOIFile.Anchor")));
			this.lbIOIFile.AutoSize = ((bool)(resources.GetObject("lbIOIFile.AutoSize")));
			this.lbIOIFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbIOIFile.Dock")));
			this.lbIOIFile.Enabled = ((bool)(resources.GetObject("lbIOIFile.Enabled")));
			this.lbIOIFile.Font = ((System.Drawing.Font)(resources.GetObject("lbIOIFile.Font")));
			this.lbIOIFile.Image = ((System.Drawing.Image)(resources.GetObject("lbIOIFile.Image")));
			this.lbIOIFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbIOIFile.ImageAlign")));
			this.lbIOIFile.ImageIndex = ((int)(resources.GetObject("lbIOIFile.ImageIndex")));
			this.lbIOIFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbIOIFile.ImeMode")));
			this.lbIOIFile.Location = ((System.Drawing.Point)(resources.GetObject("lbIOIFile.Location")));
			this.lbIOIFile.Name = "lbIOIFile";
			this.lbIOIFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbIOIFile.RightToLeft")));
			this.lbIOIFile.Size = ((System.Drawing.Size)(resources.GetObject("lbIOIFile.Size")));
			this.lbIOIFile.TabIndex = ((int)(resources.GetObject("lbIOIFile.TabIndex")));
			this.lbIOIFile.Text = resources.GetString("lbIOIFile.Text");
			this.lbIOIFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbIOIFile.TextAlign")));
			this.lbIOIFile.Visible = ((bool)(resources.GetObject("lbIOIFile.Visible")));
			// 
			// MachineLANControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.chEnableSlot);
			this.Controls.Add(this.lbChangeSeriesWarning);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.ipControl);
			this.Controls.Add(this.udSlotNumber);
			this.Controls.Add(this.lbSlotNumber);
			this.Controls.Add(this.lbIPAddress);
			this.Controls.Add(this.bnDefault);
			this.Controls.Add(this.lbIOIFile);
			this.Controls.Add(this.cbIOIFile);
			this.Controls.Add(this.btIOIFileEdit);
			this.Controls.Add(this.btIOIFileNew);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "MachineLANControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			((System.ComponentModel.ISupportInitialize)(this.udSlotNumber)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public override string Group
		{
			get
			{
				return base.Group;
			}
			set
			{
				// The file list needs m_api, so it is only filled once the API is set.
				if (m_api != null)
				{
					LoadIOIFileList();
				}

				base.Group = value;
			}
		}


		/// <summary>
		/// Returns 0 on success and 0xFFFFFFFF when DDX_IOIFileList rejects the file choice, in
		/// which case nothing after that call is saved.
		/// </summary>
		public override uint DoDataExchange(bool bSave)
		{
			if (bSave)
			{
				// Built-in models clear the file reference; user-defined models save the model and
				// file name through DDX_IOIFileList, and a failure there cancels the save.
				if (cbPlcSeries.SelectedIndex < 4)
				{
					// Combo positions 0 to 3 are written as the model strings "0" to "3".
					DDX_Combo(bSave, cbPlcSeries, "[node],model", new string[] { "0", "1", "2", "3" });
					m_api["[node],IOIFile"] = "";
				}
				else
				{
					if (DDX_IOIFileList(bSave) != 0)
					{
						return 0xFFFFFFFF;
					}
					DDX_Text(bSave, cbIOIFile, "[node],IOIFile");
				}
				// Runs after DDX_IOIFileList so that changed use counts and deleted files reach
				// the saved file.
				m_EXTFile.SaveEXTFile();
			}
			else
			{
				// Loads the shared definition file before the model is read, because the slot
				// lookups below read from it.
				m_EXTFile.LoadEXTFile(m_api, EXTFile.MODEL_MAX);
				string	strMdl = (string)m_api["[node],model"];
				// The stored model must be an integer string; both fields start equal, so a save
				// without a new choice moves no counts.
				m_CurrentModel = Int32.Parse(strMdl);
				m_NewModel     = m_CurrentModel;
				if (m_CurrentModel < 4)
				{
					DDX_Combo(bSave, cbPlcSeries, "[node],model", new string[] { "0", "1", "2", "3" });
				}
				else
				{
					// For a user-defined model this selects the series entry at position 4 and the
					// file whose slot matches the model.
					DDX_IOIFileList(bSave);
				}
			}

			DDX_Text(bSave, ipControl, "[node],IPAddress");

			// Runs after the series combo is set, so the stored EnableSlot value replaces the
			// check that cbPlcSeries_SelectedIndexChanged puts on.
			DDX_Check(bSave, chEnableSlot,"[node],EnableSlot");

			// Check if we are clearing or saving to driver, we need to check the control values
			if (!bSave || ((udSlotNumber.Value >= 0) && (udSlotNumber.Value <= 20)))
			{
				DDX_Text(bSave, udSlotNumber, "[node],SlotNumber");
			}

			return 0;
		}

		private void bnDefault_Click(object sender, System.EventArgs e)
		{
			// Going back to defaults releases this node's use of its user-defined file; the last
			// user is asked to delete it, and a refusal cancels the reset.
			if (m_CurrentModel >= 4)
			{
				// A count of 1 means this node is the file's only user, so the file is offered for
				// deletion.
				if (m_CurrentCounter == 1)
				{
					if (!DeleteIOIFile(m_CurrentModel, m_CurrentIOIFileName))
					{
						return;
					}
				}
				if (m_CurrentCounter > 0)
				{
					m_CurrentCounter--;
				}
				// Writes the lowered count back even when the file was just deleted.
				SetEXTModelInfo(m_CurrentModel, m_CurrentIOIFileName, m_CurrentCounter);
				// The node uses no file from here on; the reload sets the model
				m_CurrentCounter = 0;
			}
			SetDefaultValue(true);
		}

		private void ipControl_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Lets through digits, the dot and backspace only.
			if ((e.KeyChar < (char)0x30 || e.KeyChar > (char)0x39) && e.KeyChar != 0x2e && e.KeyChar != 0x08)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Index 2 shows the slot controls without the file controls; index 4, the user-defined
		/// entry, shows both and fills the file list; the other built-in entries hide and clear the
		/// slot controls.
		/// </summary>
		private void cbPlcSeries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Leaving a user-defined model for a built-in one (index 0 to 3) releases the file use
			// in the same way; a refused deletion puts the selection back on the user-defined
			// entry.
			if (cbPlcSeries.SelectedIndex < 4 && m_CurrentModel >= 4)
			{
				if (m_CurrentCounter == 1)
				{
					if (!DeleteIOIFile(m_CurrentModel, m_CurrentIOIFileName))
					{
						// Setting index 4 re-enters this handler; there the index is 4, so the
						// release block is skipped.
						cbPlcSeries.SelectedIndex = 4;
						return;
					}
				}
				if (m_CurrentCounter > 0)
				{
					m_CurrentCounter--;
				}
				SetEXTModelInfo(m_CurrentModel, m_CurrentIOIFileName, m_CurrentCounter);
				// The node uses no file from here on, so it is released only once
				m_CurrentModel   = cbPlcSeries.SelectedIndex;
				m_CurrentCounter = 0;
			}

			if (cbPlcSeries.SelectedIndex == 2)
			{
				chEnableSlot.Visible = true;
				udSlotNumber.Visible = true;
				lbSlotNumber.Visible = true;
				chEnableSlot.Enabled = true;
				chEnableSlot.Checked = true;
				if (chEnableSlot.Checked)
				{
					udSlotNumber.Enabled = true;
				}
				else
				{
					udSlotNumber.Enabled = false;
				}
				lbIOIFile.Visible = false;
				cbIOIFile.Visible = false;
				cbIOIFile.Enabled = false;
				btIOIFileNew.Visible = false;
				btIOIFileNew.Enabled = false;
				btIOIFileEdit.Visible = false;
				btIOIFileEdit.Enabled = false;
			}
			else if (cbPlcSeries.SelectedIndex >= 4 && cbPlcSeries.SelectedIndex < 36)
			{
				chEnableSlot.Visible = true;
				udSlotNumber.Visible = true;
				lbSlotNumber.Visible = true;
				chEnableSlot.Enabled = true;
				chEnableSlot.Checked = true;
				if (chEnableSlot.Checked)
				{
					udSlotNumber.Enabled = true;
				}
				else
				{
					udSlotNumber.Enabled = false;
				}
				lbIOIFile.Visible = true;
				cbIOIFile.Visible = true;
				cbIOIFile.Enabled = true;
				btIOIFileNew.Visible = true;
				btIOIFileNew.Enabled = true;
				btIOIFileEdit.Visible = true;
				btIOIFileEdit.Enabled = true;

				// Refilled here so the list reflects files added or deleted since the last load.
				LoadIOIFileList();
				if (cbIOIFile.Items.Count == 0)
				{
					// No file exists yet, so the user is sent to type a name into the combo.
					MessageBox.Show(FindForm(), m_rmString.GetString("IOI_MSG_NO_IOI_FILE"), m_rmString.GetString("IOI_TITLE_NO_IOI_FILE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					cbIOIFile.Focus();
				}
				else
				{
					// Coming from a built-in model, the first file is preselected and m_NewModel
					// is set to the slot holding it.
					if (m_NewModel < 4)
					{
						// For example, with files in slots 4 and 7 and the first listed name
						// stored in slot 4, m_NewModel becomes 4.
						cbIOIFile.SelectedIndex = 0;
						string	IOIFileName;
						int		Counter;
						for (int no = 4; no < 36; no++)
						{
							GetEXTModelInfo(no, out IOIFileName, out Counter);
							if (IOIFileName == cbIOIFile.Text)
							{
								m_NewModel = no;
								break;
							}
						}
					}
				}
			}
			else
			{
				// Unchecked as well as hidden, so the value exchanged for EnableSlot on save is
				// off.
				chEnableSlot.Checked = false;
				chEnableSlot.Enabled = false;
				udSlotNumber.Enabled = false;
				chEnableSlot.Visible = false;
				udSlotNumber.Visible = false;
				lbSlotNumber.Visible = false;
				lbIOIFile.Visible = false;
				cbIOIFile.Visible = false;
				cbIOIFile.Enabled = false;
				btIOIFileNew.Visible = false;
				btIOIFileNew.Enabled = false;
				btIOIFileEdit.Visible = false;
				btIOIFileEdit.Enabled = false;
			}
		}

		private void chEnableSlot_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chEnableSlot.Checked)
			{
				udSlotNumber.Enabled = true;
			}
			else
			{
				udSlotNumber.Enabled = false;
			}
		}

		/// <summary>
		/// Claims a slot through CreateNewIOIFile, stores a fresh file for it in m_EXTFile, then
		/// opens the entry editor on that slot; the new name is the text typed into the combo.
		/// </summary>
		private void btIOIFileNew_Click(object sender, System.EventArgs e)
		{
			// A name is rejected when it has leading or trailing blanks, is empty, or is longer
			// than EDIT_EXT_FILE_NAME_MAX (32) characters.
			if (0 != String.Compare(cbIOIFile.Text, cbIOIFile.Text.Trim()) ||
				0 == cbIOIFile.Text.Length ||
				cbIOIFile.Text.Length > EDIT_EXT_FILE_NAME_MAX)
			{
				MessageBox.Show(FindForm(), m_rmString.GetString("IOI_MSG_FILE_NAME_TOO_LONG"), m_rmString.GetString("IOI_TITLE_FILE_NAME_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			bool	bFindFileList = false;

			// Compared exactly and case-sensitively against the listed names.
			int		Count = cbIOIFile.Items.Count;
			for (int no = 0; no < Count; no++)
			{
				if (cbIOIFile.Text == cbIOIFile.Items[no].ToString())
				{
					bFindFileList = true;
					break;
				}
			}

			// Names must be unique among the existing files.
			if (bFindFileList)
			{
				MessageBox.Show(FindForm(), m_rmString.GetString("IOI_MSG_FILE_NAME_EXISTS"), m_rmString.GetString("IOI_TITLE_FILE_NAME_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			int		Model;

			if (CreateNewIOIFile(out Model))
			{
				m_NewModel = Model;
				IOIFile	IOIFile = new IOIFile();
				byte[]	IOIFileData;
				// Builds the initial file bytes from the slot number and the typed name.
				IOIFile.CreateIOIFile((ushort)Model, cbIOIFile.Text, 1, out IOIFileData);
				m_EXTFile.SetExtFileData(Model, IOIFileData);

				IOIEntryList	IOIEntryList = new IOIEntryList();

				if (IOIEntryList.Initialize(m_EXTFile, m_XMLSettings, (ushort)Model))
				{
					DialogResult	dlgResult = IOIEntryList.ShowDialog(this);
					if (dlgResult == DialogResult.Cancel)
					{
						// Cancelling the entry editor undoes the creation: the count is cleared,
						// the combo entry and file data are dropped, and the previous model is
						// kept.
						SetEXTModelInfo(Model, cbIOIFile.Text, 0);
						m_CurrentCounter = 0;
						// Removes the entry that CreateNewIOIFile selected after reloading the
						// list.
						cbIOIFile.Items.RemoveAt(cbIOIFile.SelectedIndex);
						m_EXTFile.DeleteExtFileData(Model);
						cbIOIFile.Text = "";
						m_NewModel = m_CurrentModel;
					}
					else
					{
						// Marks the edit so that the save flags the node as changed.
						m_bRefreshIOIFile = true;
					}
				}
				else
				{
					// The editor could not be set up, so the claimed slot and its data are dropped
					// as on cancel.
					SetEXTModelInfo(Model, cbIOIFile.Text, 0);
					cbIOIFile.Items.RemoveAt(cbIOIFile.SelectedIndex);
					m_EXTFile.DeleteExtFileData(Model);
				}
			}
		}

		/// <summary>
		/// Returns true when the slot holds a file, which the loops in this class use to tell used
		/// slots from free ones.
		/// </summary>
		private bool GetEXTModelInfo(int Model, out string IOIFileName, out int Counter)
		{
			IOIFileName = null;
			Counter     = 0;

			return m_EXTFile.GetEXTModelInfo(Model, out IOIFileName, out Counter);
		}

		/// <summary>
		/// Writes a slot's name and count; callers pass 0 to undo a slot claimed by
		/// CreateNewIOIFile.
		/// </summary>
		private bool SetEXTModelInfo(int Model, string IOIFileName, int Counter)
		{
			return m_EXTFile.SetEXTModelInfo(Model, IOIFileName, Counter);
		}

		/// <summary>
		/// Models 4 to 35 are user-defined slots, each holding a file name and a use count. sModel
		/// maps combo position to model number in slot order, e.g. files in slots 4 and 7 give
		/// {"4","7"}, so it only lines up with cbIOIFile when the combo was filled by
		/// LoadIOIFileList in the same slot order.
		/// </summary>
		private uint DDX_IOIFileList(bool bSave)
		{
			string	IOIFileName;
			int		Counter;

			int		index = 0;
			// Forces the series combo onto the user-defined entry, which also fires
			// cbPlcSeries_SelectedIndexChanged.
			cbPlcSeries.SelectedIndex	= 4;
			// sModel gets one model string per combo entry.
			int		ComboCount			= cbIOIFile.Items.Count;

			if (ComboCount == 0)
			{
				MessageBox.Show(FindForm(), m_rmString.GetString("IOI_MSG_FILE_NAME_TOO_LONG"), m_rmString.GetString("IOI_TITLE_FILE_NAME_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				cbIOIFile.Focus();
				return 0xFFFFFFFF;
			}

			string[]	sModel = new string[ComboCount];

			// Stops once every combo entry has a model, so sModel is never overrun; any entries
			// left unmatched stay null.
			for (int no = 4; no < 36; no++)
			{
				if (GetEXTModelInfo(no, out IOIFileName, out Counter))
				{
					sModel[index++] = no.ToString();
				}
				if (index == ComboCount)
				{
					break;
				}
			}

			// In summary mode the model is set to "4" for a moment so the series combo shows the
			// user-defined entry, then the stored value is put back.
			if (m_IsSummary)
			{
				string	orgModel = m_api["[node],model"].ToString();
				m_api["[node],model"] = "4";
				DDX_Combo(bSave, cbPlcSeries, "[node],model",
					new string[] { "0", "1", "2", "3", "4" });
				m_api["[node],model"] = orgModel;
				// A model missing from sModel gives -1, which leaves no file selected.
				cbIOIFile.SelectedIndex = Array.IndexOf(sModel, orgModel);
				AddSummary(lbIOIFile.Text, cbIOIFile.Text);
			}
			else
			{
				// For example, with sModel {"4","7"}, loading model "7" selects entry 1, and
				// saving entry 1 writes "7".
				DDX_Combo(bSave, cbIOIFile, "[node],model", sModel);
			}

			string	FileName;

			if (bSave)
			{
				if (0 != String.Compare(cbIOIFile.Text, cbIOIFile.Text.Trim()) ||
					0 == cbIOIFile.Text.Length ||
					cbIOIFile.Text.Length > EDIT_EXT_FILE_NAME_MAX)
				{
					MessageBox.Show(FindForm(), m_rmString.GetString("IOI_MSG_FILE_NAME_TOO_LONG"), m_rmString.GetString("IOI_TITLE_FILE_NAME_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					cbIOIFile.Focus();
					return 0xFFFFFFFF;
				}

				// Switching files releases one use of the old file and adds one to the new; when
				// the old count reaches 0 the file is removed after confirmation.
				if (m_NewModel != m_CurrentModel)
				{
					// Positive only when the node held a file, so a node coming from a built-in
					// model goes straight to counting the new file.
					if (m_CurrentCounter > 0)
					{
						m_CurrentCounter--;
						if (m_CurrentCounter == 0)
						{
							// confirmation
							string		message;
							DialogResult result;
							message = m_rmString.GetString("IOI_MSG_DELETE_FILE") + m_CurrentIOIFileName;
							result  = MessageBox.Show(FindForm(), message, m_rmString.GetString("IOI_TITLE_DELETE_FILE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
							if (result == DialogResult.No)
							{
								// Reselects the old file and writes its model back before
								// cancelling the save.
								cbIOIFile.SelectedItem = m_CurrentIOIFileName;
								DDX_Combo(bSave, cbIOIFile, "[node],model", sModel);
								// Undoes the decrement above so the count is unchanged when the
								// user keeps the file.
								m_CurrentCounter++;
								cbIOIFile.Focus();
								return 0xFFFFFFFF;
							}

							m_EXTFile.DeleteExtFileData(m_CurrentModel);
						}
						SetEXTModelInfo(m_CurrentModel, m_CurrentIOIFileName, m_CurrentCounter);
						// Reloaded because the old file may have just been deleted.
						LoadIOIFileList();
					}

					GetEXTModelInfo(m_NewModel, out FileName, out Counter);
					// A file just made by CreateNewIOIFile already counts this use, so it is only
					// counted again when its stored count is still 0.
					if ((!m_bNewIOIFile) || (Counter == 0))
					{
						// For example, moving from slot 4 with count 2 to slot 7 with count 1
						// leaves slot 4 at 1 and slot 7 at 2.
						Counter++;
					}
					cbIOIFile.SelectedItem = FileName;
					SetEXTModelInfo(m_NewModel, FileName, Counter);

					// The new file becomes the current one, so a second save without a new choice
					// moves nothing.
					m_CurrentModel       = m_NewModel;
					m_CurrentCounter     = Counter;
					m_CurrentIOIFileName = FileName;
				}
				else if (m_bNewIOIFile == false)
				{
					if (m_bRefreshIOIFile)
					{
						// Setting the model to -1 marks the node as changed so an edited file is
						// saved even though the model number stays the same.
						m_api["[node],model"] = -1;
						m_bRefreshIOIFile = false;
					}
				}
				// The use of a file made by CreateNewIOIFile is counted by now
				m_bNewIOIFile = false;
			}
			else
			{
				// Reads the current slot's name and count so later handlers know whether this node
				// is the last user.
				GetEXTModelInfo(m_CurrentModel, out m_CurrentIOIFileName, out m_CurrentCounter);
			}

			return 0;
		}

		/// <summary>
		/// Lists names in rising slot order from 4 to 35 and skips free slots; the name-to-slot
		/// lookups in this class rely on that order.
		/// </summary>
		private void LoadIOIFileList()
		{
			cbIOIFile.Items.Clear();
			string	IOIFileName;
			int		Counter;

			for (int no = 4; no < 36; no++)
			{
				if (GetEXTModelInfo(no, out IOIFileName, out Counter))
				{
					cbIOIFile.Items.Add(IOIFileName);
				}
			}
		}

		/// <summary>
		/// Runs when focus leaves the file combo. A name already in the list selects its slot; a
		/// new name is treated like the New button.
		/// </summary>
		private void cbIOIFile_Leave(object sender, System.EventArgs e)
		{
			// An empty combo is left alone, so moving focus away does not start file creation.
			if (cbIOIFile.Text == "")
			{
				return;
			}

			bool	bFindFileList = false;

			int		Count = cbIOIFile.Items.Count;
			for (int no = 0; no < Count; no++)
			{
				if (cbIOIFile.Text == cbIOIFile.Items[no].ToString())
				{
					bFindFileList = true;
					break;
				}
			}

			if (bFindFileList)
			{
				string	IOIFileName;
				int		Counter;
				// Finds the slot whose stored name matches; the first match wins.
				for (int no = 4; no < 36; no++)
				{
					GetEXTModelInfo(no, out IOIFileName, out Counter);
					if (IOIFileName == cbIOIFile.Text)
					{
						m_NewModel = no;
						// From here the chosen file's use is counted on saving, as for any file
						m_bNewIOIFile = false;
						break;
					}
				}
			}
			else
			{
				// Runs the same checks and prompts as pressing New.
				btIOIFileNew_Click(this, e);
			}
		}

		/// <summary>
		/// Takes the first free slot from 4 to 35. Before claiming it, releases one use of the
		/// current file, and deletes it when this node was its only user. Returns false if the user
		/// declines, refuses the deletion, or all 32 slots are taken.
		/// </summary>
		private bool CreateNewIOIFile(out int Model)
		{
			Model = 0;
			bool	bError = false;

			string	IOIFileName;
			int		Counter;
			for (int no = 4; no < 36; no++)
			{
				// Only the first free slot is used; later free slots are not looked at.
				if (!GetEXTModelInfo(no, out IOIFileName, out Counter))
				{
					bError = true;

					DialogResult	dlgResult = MessageBox.Show(FindForm(), m_rmString.GetString("IOI_MSG_CREATE_FILE"), m_rmString.GetString("IOI_TITLE_CREATE_FILE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if (dlgResult == DialogResult.Yes)
					{
						// Only a node holding a user-defined file has a use to release.
						if (m_CurrentModel >= 4)
						{
							if (m_CurrentCounter == 1)
							{
								if (!DeleteIOIFile(m_CurrentModel, m_CurrentIOIFileName))
								{
									cbIOIFile.SelectedItem = m_CurrentIOIFileName;
									return (false);
								}
							}
							if (m_CurrentCounter > 0)
							{
								m_CurrentCounter--;
							}
							SetEXTModelInfo(m_CurrentModel, m_CurrentIOIFileName, m_CurrentCounter);
						}

						// The new file starts with the use by this node; Counter is the value read
						// back for the free slot.
						SetEXTModelInfo(no, cbIOIFile.Text, Counter + 1);
						IOIFileName = cbIOIFile.Text;
						LoadIOIFileList();
						// Selects the upper-case form of the typed name, so the list is expected
						// to hold names in upper case.
						cbIOIFile.SelectedItem = IOIFileName.ToUpper();

						Model					= no;
						m_CurrentModel			= Model;
						m_CurrentCounter		= Counter + 1;
						m_CurrentIOIFileName	= cbIOIFile.Text;
						m_bNewIOIFile			= true;
						return (true);
					}

					// Declining falls back to the first listed file, if there is one.
					if (cbIOIFile.Items.Count > 0)
					{
						cbIOIFile.SelectedIndex = 0;
					}

					return (false);
				}
			}

			// bError stays false only when every slot from 4 to 35 is in use.
			if (!bError)
			{
				// Every slot is taken, so the first listed file is selected instead.
				MessageBox.Show(FindForm(), m_rmString.GetString("IOI_MSG_TOO_MANY_FILES"), m_rmString.GetString("IOI_TITLE_TOO_MANY_FILES"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				cbIOIFile.SelectedIndex = 0;

				return (false);
			}

			return (false);
		}

		/// <summary>
		/// Opens the editor on m_NewModel, the file picked in the combo, even before that choice is
		/// saved.
		/// </summary>
		private void btIOIFileEdit_Click(object sender, System.EventArgs e)
		{
			IOIEntryList	IOIEntryList = new IOIEntryList();

			if (IOIEntryList.Initialize(m_EXTFile, m_XMLSettings, (ushort)m_NewModel))
			{
				DialogResult	dlgResult = IOIEntryList.ShowDialog(this);
				if (dlgResult == DialogResult.OK && IOIEntryList.m_bFileChanged)
				{
					// Only a confirmed change is flagged; cancelling, or confirming without
					// changes, leaves the node as it is.
					m_bRefreshIOIFile = true;
				}
			}
		}

		/// <summary>
		/// Asks before removing a file; on No nothing changes and false is returned, so callers
		/// keep the current model and counter as they were.
		/// </summary>
		private bool DeleteIOIFile(int Model, string IOIFileName)
		{
			string	message;
			DialogResult result;
			message = m_rmString.GetString("IOI_MSG_DELETE_FILE") + IOIFileName;
			result  = MessageBox.Show(FindForm(), message, m_rmString.GetString("IOI_TITLE_DELETE_FILE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (result == DialogResult.No)
			{
				return (false);
			}

			// Drops the file data only; callers write the lowered count with SetEXTModelInfo
			// afterwards.
			m_EXTFile.DeleteExtFileData(Model);
			// Clears the text only when it shows the deleted name, so a different typed name
			// stays.
			if (cbIOIFile.Text == IOIFileName)
			{
				cbIOIFile.Text = "";
			}
			cbIOIFile.Items.Remove(IOIFileName);

			return (true);
		}

	}
}
