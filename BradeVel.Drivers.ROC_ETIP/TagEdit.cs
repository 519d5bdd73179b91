/*
 * A modal dialog for editing one tag entry: on load it fills the data-type list from
 * m_strDataTypes and copies the name, three dimensions and type index from m_stIOIEntry into the
 * controls. OK validates the name, normalises and checks the dimensions, writes them back into
 * m_stIOIEntry and closes with DialogResult.OK. Callers must set both public fields before showing
 * the form. The key filter and the data-type handler constrain input as it is entered.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

namespace BradeVel.Drivers.ROC_ETIP
{
	public class TagEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox tbTagName;
		private System.Windows.Forms.Label lbTagName;
		private System.Windows.Forms.Label lbDataType;
		private System.Windows.Forms.ComboBox cbDataType;
		private System.Windows.Forms.GroupBox gbArray;
		private System.Windows.Forms.NumericUpDown udDim0;
		private System.Windows.Forms.NumericUpDown udDim1;
		private System.Windows.Forms.NumericUpDown udDim2;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;

		public IOIEntry m_stIOIEntry;
		public string [] m_strDataTypes;

		private System.Resources.ResourceManager m_rmString;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TagEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The resource base name is the namespace plus ".String"; it supplies only the warning
            // texts shown by btOK_Click.
            string strResource = string.Format("{0}.String", GetType().Namespace);
            m_rmString = new ResourceManager(strResource, Assembly.GetExecutingAssembly());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TagEdit));
            this.tbTagName = new System.Windows.Forms.TextBox();
            this.lbTagName = new System.Windows.Forms.Label();
            this.lbDataType = new System.Windows.Forms.Label();
            this.cbDataType = new System.Windows.Forms.ComboBox();
            this.gbArray = new System.Windows.Forms.GroupBox();
            this.udDim2 = new System.Windows.Forms.NumericUpDown();
            this.udDim1 = new System.Windows.Forms.NumericUpDown();
            this.udDim0 = new System.Windows.Forms.NumericUpDown();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.gbArray.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDim2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDim1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDim0)).BeginInit();
            this.SuspendLayout();
            // 
            // tbTagName
            // 
            this.tbTagName.AccessibleDescription = resources.GetString("tbTagName.AccessibleDescription");
            this.tbTagName.AccessibleName = resources.GetString("tbTagName.AccessibleName");
            this.tbTagName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbTagName.Anchor")));
            this.tbTagName.AutoSize = ((bool)(resources.GetObject("tbTagName.AutoSize")));
            this.tbTagName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbTagName.BackgroundImage")));
            this.tbTagName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbTagName.Dock")));
            this.tbTagName.Enabled = ((bool)(resources.GetObject("tbTagName.Enabled")));
            this.tbTagName.Font = ((System.Drawing.Font)(resources.GetObject("tbTagName.Font")));
            this.tbTagName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbTagName.ImeMode")));
            this.tbTagName.Location = ((System.Drawing.Point)(resources.GetObject("tbTagName.Location")));
            this.tbTagName.MaxLength = ((int)(resources.GetObject("tbTagName.MaxLength")));
            this.tbTagName.Multiline = ((bool)(resources.GetObject("tbTagName.Multiline")));
            this.tbTagName.Name = "tbTagName";
            this.tbTagName.PasswordChar = ((char)(resources.GetObject("tbTagName.PasswordChar")));
            this.tbTagName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbTagName.RightToLeft")));
            this.tbTagName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbTagName.ScrollBars")));
            this.tbTagName.Size = ((System.Drawing.Size)(resources.GetObject("tbTagName.Size")));
            this.tbTagName.TabIndex = ((int)(resources.GetObject("tbTagName.TabIndex")));
            this.tbTagName.Text = resources.GetString("tbTagName.Text");
            this.tbTagName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbTagName.TextAlign")));
            this.tbTagName.Visible = ((bool)(resources.GetObject("tbTagName.Visible")));
            this.tbTagName.WordWrap = ((bool)(resources.GetObject("tbTagName.WordWrap")));
            this.tbTagName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbTagName_KeyPress);
            this.tbTagName.TextChanged += new System.EventHandler(this.tbTagName_TextChanged);
            // 
            // lbTagName
            // 
            this.lbTagName.AccessibleDescription = resources.GetString("lbTagName.AccessibleDescription");
            this.lbTagName.AccessibleName = resources.GetString("lbTagName.AccessibleName");
            this.lbTagName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbTagName.Anchor")));
            this.lbTagName.AutoSize = ((bool)(resources.GetObject("lbTagName.AutoSize")));
            this.lbTagName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbTagName.Dock")));
            this.lbTagName.Enabled = ((bool)(resources.GetObject("lbTagName.Enabled")));
            this.lbTagName.Font = ((System.Drawing.Font)(resources.GetObject("lbTagName.Font")));
            this.lbTagName.Image = ((System.Drawing.Image)(resources.GetObject("lbTagName.Image")));
            this.lbTagName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTagName.ImageAlign")));
            this.lbTagName.ImageIndex = ((int)(resources.GetObject("lbTagName.ImageIndex")));
            this.lbTagName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbTagName.ImeMode")));
            this.lbTagName.Location = ((System.Drawing.Point)(resources.GetObject("lbTagName.Location")));
            this.lbTagName.Name = "lbTagName";
            this.lbTagName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbTagName.RightToLeft")));
            this.lbTagName.Size = ((System.Drawing.Size)(resources.GetObject("lbTagName.Size")));
            this.lbTagName.TabIndex = ((int)(resources.GetObject("lbTagName.TabIndex")));
            this.lbTagName.Text = resources.GetString("lbTagName.Text");
            this.lbTagName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTagName.TextAlign")));
            this.lbTagName.Visible = ((bool)(resources.GetObject("lbTagName.Visible")));
            // 
            // lbDataType
            // 
            this.lbDataType.AccessibleDescription = resources.GetString("lbDataType.AccessibleDescription");
            this.lbDataType.AccessibleName = resources.GetString("lbDataType.AccessibleName");
            this.lbDataType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDataType.Anchor")));
            this.lbDataType.AutoSize = ((bool)(resources.GetObject("lbDataType.AutoSize")));
            this.lbDataType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDataType.Dock")));
            this.lbDataType.Enabled = ((bool)(resources.GetObject("lbDataType.Enabled")));
            this.lbDataType.Font = ((System.Drawing.Font)(resources.GetObject("lbDataType.Font")));
            this.lbDataType.Image = ((System.Drawing.Image)(resources.GetObject("lbDataType.Image")));
            this.lbDataType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDataType.ImageAlign")));
            this.lbDataType.ImageIndex = ((int)(resources.GetObject("lbDataType.ImageIndex")));
            this.lbDataType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDataType.ImeMode")));
            this.lbDataType.Location = ((System.Drawing.Point)(resources.GetObject("lbDataType.Location")));
            this.lbDataType.Name = "lbDataType";
            this.lbDataType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDataType.RightToLeft")));
            this.lbDataType.Size = ((System.Drawing.Size)(resources.GetObject("lbDataType.Size")));
            this.lbDataType.TabIndex = ((int)(resources.GetObject("lbDataType.TabIndex")));
            this.lbDataType.Text = resources.GetString("lbDataType.Text");
            this.lbDataType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDataType.TextAlign")));
            this.lbDataType.Visible = ((bool)(resources.GetObject("lbDataType.Visible")));
            // 
            // cbDataType
            // 
            this.cbDataType.AccessibleDescription = resources.GetString("cbDataType.AccessibleDescription");
            this.cbDataType.AccessibleName = resources.GetString("cbDataType.AccessibleName");
            this.cbDataType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbDataType.Anchor")));
            this.cbDataType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbDataType.BackgroundImage")));
            this.cbDataType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbDataType.Dock")));
            this.cbDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataType.Enabled = ((bool)(resources.GetObject("cbDataType.Enabled")));
            this.cbDataType.Font = ((System.Drawing.Font)(resources.GetObject("cbDataType.Font")));
            this.cbDataType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbDataType.ImeMode")));
            this.cbDataType.IntegralHeight = ((bool)(resources.GetObject("cbDataType.IntegralHeight")));
            this.cbDataType.ItemHeight = ((int)(resources.GetObject("cbDataType.ItemHeight")));
            this.cbDataType.Location = ((System.Drawing.Point)(resources.GetObject("cbDataType.Location")));
            this.cbDataType.MaxDropDownItems = ((int)(resources.GetObject("cbDataType.MaxDropDownItems")));
            this.cbDataType.MaxLength = ((int)(resources.GetObject("cbDataType.MaxLength")));
            this.cbDataType.Name = "cbDataType";
            this.cbDataType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbDataType.RightToLeft")));
            this.cbDataType.Size = ((System.Drawing.Size)(resources.GetObject("cbDataType.Size")));
            this.cbDataType.TabIndex = ((int)(resources.GetObject("cbDataType.TabIndex")));
            this.cbDataType.Text = resources.GetString("cbDataType.Text");
            this.cbDataType.Visible = ((bool)(resources.GetObject("cbDataType.Visible")));
            this.cbDataType.SelectedIndexChanged += new System.EventHandler(this.cbDataType_SelectedIndexChanged);
            // 
            // gbArray
            // 
            this.gbArray.AccessibleDescription = resources.GetString("gbArray.AccessibleDescription");
            this.gbArray.AccessibleName = resources.GetString("gbArray.AccessibleName");
            this.gbArray.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbArray.Anchor")));
            this.gbArray.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbArray.BackgroundImage")));
            this.gbArray.Controls.Add(this.udDim2);
            this.gbArray.Controls.Add(this.udDim1);
            this.gbArray.Controls.Add(this.udDim0);
            this.gbArray.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbArray.Dock")));
            this.gbArray.Enabled = ((bool)(resources.GetObject("gbArray.Enabled")));
            this.gbArray.Font = ((System.Drawing.Font)(resources.GetObject("gbArray.Font")));
            this.gbArray.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbArray.ImeMode")));
            this.gbArray.Location = ((System.Drawing.Point)(resources.GetObject("gbArray.Location")));
            this.gbArray.Name = "gbArray";
            this.gbArray.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbArray.RightToLeft")));
            this.gbArray.Size = ((System.Drawing.Size)(resources.GetObject("gbArray.Size")));
            this.gbArray.TabIndex = ((int)(resources.GetObject("gbArray.TabIndex")));
            this.gbArray.TabStop = false;
            this.gbArray.Text = resources.GetString("gbArray.Text");
            this.gbArray.Visible = ((bool)(resources.GetObject("gbArray.Visible")));
            // 
            // udDim2
            // 
            this.udDim2.AccessibleDescription = resources.GetString("udDim2.AccessibleDescription");
            this.udDim2.AccessibleName = resources.GetString("udDim2.AccessibleName");
            this.udDim2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udDim2.Anchor")));
            this.udDim2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udDim2.Dock")));
            this.udDim2.Enabled = ((bool)(resources.GetObject("udDim2.Enabled")));
            this.udDim2.Font = ((System.Drawing.Font)(resources.GetObject("udDim2.Font")));
            this.udDim2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udDim2.ImeMode")));
            this.udDim2.Location = ((System.Drawing.Point)(resources.GetObject("udDim2.Location")));
            this.udDim2.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.udDim2.Name = "udDim2";
            this.udDim2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udDim2.RightToLeft")));
            this.udDim2.Size = ((System.Drawing.Size)(resources.GetObject("udDim2.Size")));
            this.udDim2.TabIndex = ((int)(resources.GetObject("udDim2.TabIndex")));
            this.udDim2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udDim2.TextAlign")));
            this.udDim2.ThousandsSeparator = ((bool)(resources.GetObject("udDim2.ThousandsSeparator")));
            this.udDim2.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udDim2.UpDownAlign")));
            this.udDim2.Visible = ((bool)(resources.GetObject("udDim2.Visible")));
            // 
            // udDim1
            // 
            this.udDim1.AccessibleDescription = resources.GetString("udDim1.AccessibleDescription");
            this.udDim1.AccessibleName = resources.GetString("udDim1.AccessibleName");
            this.udDim1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udDim1.Anchor")));
            this.udDim1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udDim1.Dock")));
            this.udDim1.Enabled = ((bool)(resources.GetObject("udDim1.Enabled")));
            this.udDim1.Font = ((System.Drawing.Font)(resources.GetObject("udDim1.Font")));
            this.udDim1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udDim1.ImeMode")));
            this.udDim1.Location = ((System.Drawing.Point)(resources.GetObject("udDim1.Location")));
            this.udDim1.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.udDim1.Name = "udDim1";
            this.udDim1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udDim1.RightToLeft")));
            this.udDim1.Size = ((System.Drawing.Size)(resources.GetObject("udDim1.Size")));
            this.udDim1.TabIndex = ((int)(resources.GetObject("udDim1.TabIndex")));
            this.udDim1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udDim1.TextAlign")));
            this.udDim1.ThousandsSeparator = ((bool)(resources.GetObject("udDim1.ThousandsSeparator")));
            this.udDim1.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udDim1.UpDownAlign")));
            this.udDim1.Visible = ((bool)(resources.GetObject("udDim1.Visible")));
            // 
            // udDim0
            // 
            this.udDim0.AccessibleDescription = resources.GetString("udDim0.AccessibleDescription");
            this.udDim0.AccessibleName = resources.GetString("udDim0.AccessibleName");
            this.udDim0.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udDim0.Anchor")));
            this.udDim0.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udDim0.Dock")));
            this.udDim0.Enabled = ((bool)(resources.GetObject("udDim0.Enabled")));
            this.udDim0.Font = ((System.Drawing.Font)(resources.GetObject("udDim0.Font")));
            this.udDim0.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udDim0.ImeMode")));
            this.udDim0.Location = ((System.Drawing.Point)(resources.GetObject("udDim0.Location")));
            this.udDim0.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.udDim0.Name = "udDim0";
            this.udDim0.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udDim0.RightToLeft")));
            this.udDim0.Size = ((System.Drawing.Size)(resources.GetObject("udDim0.Size")));
            this.udDim0.TabIndex = ((int)(resources.GetObject("udDim0.TabIndex")));
            this.udDim0.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udDim0.TextAlign")));
            this.udDim0.ThousandsSeparator = ((bool)(resources.GetObject("udDim0.ThousandsSeparator")));
            this.udDim0.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udDim0.UpDownAlign")));
            this.udDim0.Visible = ((bool)(resources.GetObject("udDim0.Visible")));
            // 
            // btOK
            // 
            this.btOK.AccessibleDescription = resources.GetString("btOK.AccessibleDescription");
            this.btOK.AccessibleName = resources.GetString("btOK.AccessibleName");
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btOK.Anchor")));
            this.btOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btOK.BackgroundImage")));
            this.btOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btOK.Dock")));
            this.btOK.Enabled = ((bool)(resources.GetObject("btOK.Enabled")));
            this.btOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btOK.FlatStyle")));
            this.btOK.Font = ((System.Drawing.Font)(resources.GetObject("btOK.Font")));
            this.btOK.Image = ((System.Drawing.Image)(resources.GetObject("btOK.Image")));
            this.btOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btOK.ImageAlign")));
            this.btOK.ImageIndex = ((int)(resources.GetObject("btOK.ImageIndex")));
            this.btOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btOK.ImeMode")));
            this.btOK.Location = ((System.Drawing.Point)(resources.GetObject("btOK.Location")));
            this.btOK.Name = "btOK";
            this.btOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btOK.RightToLeft")));
            this.btOK.Size = ((System.Drawing.Size)(resources.GetObject("btOK.Size")));
            this.btOK.TabIndex = ((int)(resources.GetObject("btOK.TabIndex")));
            this.btOK.Text = resources.GetString("btOK.Text");
            this.btOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btOK.TextAlign")));
            this.btOK.Visible = ((bool)(resources.GetObject("btOK.Visible")));
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.AccessibleDescription = resources.GetString("btCancel.AccessibleDescription");
            this.btCancel.AccessibleName = resources.GetString("btCancel.AccessibleName");
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btCancel.Anchor")));
            this.btCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btCancel.BackgroundImage")));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btCancel.Dock")));
            this.btCancel.Enabled = ((bool)(resources.GetObject("btCancel.Enabled")));
            this.btCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btCancel.FlatStyle")));
            this.btCancel.Font = ((System.Drawing.Font)(resources.GetObject("btCancel.Font")));
            this.btCancel.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Image")));
            this.btCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btCancel.ImageAlign")));
            this.btCancel.ImageIndex = ((int)(resources.GetObject("btCancel.ImageIndex")));
            this.btCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btCancel.ImeMode")));
            this.btCancel.Location = ((System.Drawing.Point)(resources.GetObject("btCancel.Location")));
            this.btCancel.Name = "btCancel";
            this.btCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btCancel.RightToLeft")));
            this.btCancel.Size = ((System.Drawing.Size)(resources.GetObject("btCancel.Size")));
            this.btCancel.TabIndex = ((int)(resources.GetObject("btCancel.TabIndex")));
            this.btCancel.Text = resources.GetString("btCancel.Text");
            this.btCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btCancel.TextAlign")));
            this.btCancel.Visible = ((bool)(resources.GetObject("btCancel.Visible")));
            // 
            // TagEdit
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.btCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.gbArray);
            this.Controls.Add(this.cbDataType);
            this.Controls.Add(this.lbDataType);
            this.Controls.Add(this.lbTagName);
            this.Controls.Add(this.tbTagName);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "TagEdit";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.TagEdit_Load);
            this.gbArray.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udDim2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDim1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDim0)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void tbTagName_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void btOK_Click(object sender, System.EventArgs e)
		{
            // With the name box disabled, OK behaves like Cancel and leaves m_stIOIEntry
            // untouched.
            if(!tbTagName.Enabled)
            {
                this.DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

			bool IllegalChar = false;
			char [] achTagName = tbTagName.Text.ToCharArray();
            foreach(char c in achTagName) 
			{
                // This check is stricter than the key filter: only ASCII letters, ASCII digits,
                // '_' and ':' pass, so pasted text or non-ASCII letters are rejected here.
                if (!IsAsciiLetter(c) && !IsAsciiDigit(c) && c != '_' && c != ':')
                {
					IllegalChar = true;
				}
			}
            // The Length == 0 test comes first, so achTagName[0] is only read for non-empty names.
            if (achTagName.Length == 0 || IllegalChar || char.IsNumber(achTagName[0]) || achTagName[0] == ':' || achTagName.Length > 40) {
                MessageBox.Show(this, m_rmString.GetString("IOI_MSG_ILLEGAL_TAG_NAME"), m_rmString.GetString("IOI_TITLE_ILLEGAL_TAG_NAME"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tbTagName.Focus();
				return;
			}
			// The name is stored before the dimension checks, so a later early return still leaves
			// the new name in m_stIOIEntry.
			m_stIOIEntry.m_strTagName = tbTagName.Text;

			// 0 and 1 both mean "no dimension", so an extent of 1 becomes 0, and the control shows
			// that too.
			if (udDim0.Value < 2) udDim0.Value = 0;
			if (udDim1.Value < 2) udDim1.Value = 0;
			if (udDim2.Value < 2) udDim2.Value = 0;
			m_stIOIEntry.m_ulDimension0 = (uint)udDim0.Value;
			m_stIOIEntry.m_ulDimension1 = (uint)udDim1.Value;
			m_stIOIEntry.m_ulDimension2 = (uint)udDim2.Value;

            // The stored type is the position in m_strDataTypes; with no selection, -1 wraps to
            // 65535.
            m_stIOIEntry.m_usDataType = (ushort)cbDataType.SelectedIndex;

			if (cbDataType.Text == "BOOL") {
				// BOOL allows only a first dimension that is a multiple of 32: 0 and 64 pass, 40
				// fails.
				if (udDim1.Value != 0 || udDim2.Value != 0 || (udDim0.Value % 32) != 0) {
					MessageBox.Show(this, m_rmString.GetString("IOI_MSG_ILLEGAL_TAG_DIMENSION"), m_rmString.GetString("IOI_TITLE_ILLEGAL_TAG_DIMENSION"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					udDim0.Focus();
					return;
				}
			}

			// A zero dimension clears every later one, e.g. 5,0,7 becomes 5,0,0, so the nonzero
			// dimensions counted below are contiguous from Dim0.
			if (m_stIOIEntry.m_ulDimension0 == 0) {
				m_stIOIEntry.m_ulDimension1 = 0;
				m_stIOIEntry.m_ulDimension2 = 0;
			} else if (m_stIOIEntry.m_ulDimension1 == 0) {
				m_stIOIEntry.m_ulDimension2 = 0;
			}

			int i = 0;
			ulong ulTotalArrayLength = 0;
			if (m_stIOIEntry.m_ulDimension0 != 0) {
				i++;
			}
			if (m_stIOIEntry.m_ulDimension1 != 0) {
				i++;
			}
			if (m_stIOIEntry.m_ulDimension2 != 0) {
				i++;
			}
			if (i != 0) {
				switch (i) {
				case 1:
					ulTotalArrayLength = m_stIOIEntry.m_ulDimension0;
					break;
				case 2:
					ulTotalArrayLength = (ulong)m_stIOIEntry.m_ulDimension0 * m_stIOIEntry.m_ulDimension1;
					break;
				case 3:
					ulTotalArrayLength = (ulong)m_stIOIEntry.m_ulDimension0 * m_stIOIEntry.m_ulDimension1 * m_stIOIEntry.m_ulDimension2;
					break;
				}
				// The total must satisfy total - 1 < 2^32, so a total of up to 2^32 passes. For
				// example, 65536×65536 passes and 65536×65537 fails. A failure keeps the dialog
				// open without a message.
				if (((ulTotalArrayLength - 1) >> 32) != 0) {
					udDim0.Focus();
					return;
				}
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		private void TagEdit_Load(object sender, System.EventArgs e)
		{
		    cbDataType.Items.Clear();
		    foreach (string s in m_strDataTypes) {
		        cbDataType.Items.Add(s);
		    }
			tbTagName.Text = m_stIOIEntry.m_strTagName;
			// NumericUpDown.Value rejects values above Maximum (2147483647), so stored dimensions
			// must not exceed that.
			udDim0.Value = m_stIOIEntry.m_ulDimension0;
			udDim1.Value = m_stIOIEntry.m_ulDimension1;
			udDim2.Value = m_stIOIEntry.m_ulDimension2;

			if (cbDataType.Text == "BOOL") {
				udDim1.Enabled = false;
				udDim2.Enabled = false;
			} else {
				udDim1.Enabled = true;
				udDim2.Enabled = true;
			}

            // Setting the index raises SelectedIndexChanged, which zeroes and disables Dim1 and
            // Dim2 when the type is BOOL.
            cbDataType.SelectedIndex = m_stIOIEntry.m_usDataType;

        }

		/// <summary>
		/// Marking the key handled discards it. Backspace and other control keys, Unicode letters
		/// or digits, '_' and ':' get through.
		/// </summary>
		private void tbTagName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//character is a control key
			//character is a number or letter (alphanumeric)
			//character is an underscore
			if (!Char.IsControl(e.KeyChar) 
				&& !Char.IsLetterOrDigit(e.KeyChar)
				&& e.KeyChar != '_'
                && e.KeyChar != ':') {
               e.Handled = true;
			}
		}

		private void cbDataType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// BOOL arrays are one-dimensional, so the second and third extents are forced to zero
			// and locked.
			if (cbDataType.Text == "BOOL") {
				udDim1.Value = 0;
				udDim1.Enabled = false;
				udDim2.Value = 0;
				udDim2.Enabled = false;
			} else {
				udDim1.Enabled = true;
				udDim2.Enabled = true;
			}
		}

        /// <summary>
        /// ASCII-only, unlike Char.IsLetterOrDigit in the key filter.
        /// </summary>
        private bool IsAsciiLetter(char c)
        {
            return (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z');
        }

        private bool IsAsciiDigit(char c)
        {
            return c >= '0' && c <= '9';
        }
	}
}
