/*
 * Shows and edits the structure data types of an IOIFile in a modal dialog, with a combo box of
 * type names and a grid of member name/type rows. Initialize must be called before the form loads,
 * since the Load handler fills the combo from the file and every handler reads it. Choosing a type
 * merges its indexed sub items into one row per member. OK flattens the rows into a type name
 * followed by name/type pairs, expands arrays of non-basic types into indexed pairs and passes the
 * result to AddDataType. Delete refuses a type still referenced by another type or by an entry,
 * and the outcome reaches the caller through the public flag and index fields.
 */
namespace BradeVel.Drivers.ROC_ETIP
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	
	/// <summary>
	///	DataType のサマリの説明です。
	/// </summary>
	public class DataType : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbDataTypeName;
		private System.Windows.Forms.DataGrid dgDataTypeMembers;
		private System.Windows.Forms.Label lbMembersList;
		private System.Windows.Forms.ComboBox cbDataType;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Button btOK;
		// 表示する IOIFile の管理情報
		private IOIFile m_IOIFile;
		private System.Windows.Forms.Button btPasteMembers;
		/// <summary>
		/// Backing store of the grid, with string columns "Name" and "Data Type"; its row order is
		/// the member order that btOK_Click writes out.
		/// </summary>
		private System.Data.DataTable m_DataTypeMembersTable;
		// このフォームで表示する構造体データのメンバーリストが更新されたらtrue
		public bool m_DataTypeModified;
		// このフォームで表示している構造体データの添え字
		public int m_DataTypeIndex;
		// このフォームで表示している構造体データが削除されたときはtrue
		public bool m_DataTypeDeleted;
		/// <summary>
		/// Private copy of the caller's entry array, compared by data type index to tell whether a
		/// type is in use before it is redefined or deleted.
		/// </summary>
		private IOIEntry[] m_IOIEntryList;
		private System.Windows.Forms.Button btDelete;
		/// <summary>
		/// Source of the localized error and confirmation texts shown in message boxes.
		/// </summary>
		private System.Resources.ResourceManager m_rmString;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The table's columns are built before InitializeComponent so the grid can be bound to the
		/// table as soon as the controls exist.
		/// </summary>
		public DataType()
		{
			// DataGrid の DataTable の定義
			m_DataTypeMembersTable = new System.Data.DataTable("m_DataTypeMembersTable");
			System.Data.DataColumn StructureMemberColumn = new System.Data.DataColumn("Name", System.Type.GetType("System.String"));
			System.Data.DataColumn DataTypeColumn = new System.Data.DataColumn("Data Type", System.Type.GetType("System.String"));
			m_DataTypeMembersTable.Columns.Add(StructureMemberColumn);
			m_DataTypeMembersTable.Columns.Add(DataTypeColumn);

			//
			// Windows Form デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Binding with an empty member binds the table itself, so grid edits and pasted rows
			// land in the same rows that btOK_Click reads.
			this.dgDataTypeMembers.SetDataBinding(m_DataTypeMembersTable, "");
			// Both flags start false, so a cancelled dialog reports no change and no deletion.
			m_DataTypeModified = false;
			m_DataTypeDeleted = false;

			// The string resources are looked up under "<namespace>.String" in this assembly.
			string strStringFileName = string.Format("{0}.String", this.GetType().Namespace);
			m_rmString = new System.Resources.ResourceManager(strStringFileName, System.Reflection.Assembly.GetExecutingAssembly()); 
		}

		/// <summary>
		/// Must run before the form is shown, because DataType_Load and every handler dereference
		/// m_IOIFile; a null IOIEntryList throws when its Length is read.
		/// </summary>
		public void Initialize(IOIFile IOIFileInstance, IOIEntry[] IOIEntryList)
		{
			m_IOIFile = IOIFileInstance;
			// Only the array is copied; the entries themselves are shared with the caller.
			m_IOIEntryList = new IOIEntry[IOIEntryList.Length];
			IOIEntryList.CopyTo(m_IOIEntryList, 0);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataType));
			this.lbDataTypeName = new System.Windows.Forms.Label();
			this.dgDataTypeMembers = new System.Windows.Forms.DataGrid();
			this.lbMembersList = new System.Windows.Forms.Label();
			this.cbDataType = new System.Windows.Forms.ComboBox();
			this.btCancel = new System.Windows.Forms.Button();
			this.btOK = new System.Windows.Forms.Button();
			this.btPasteMembers = new System.Windows.Forms.Button();
			this.btDelete = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgDataTypeMembers)).BeginInit();
			this.SuspendLayout();
			// 
			// lbDataTypeName
			// 
			this.lbDataTypeName.AccessibleDescription = resources.GetString("lbDataTypeName.AccessibleDescription");
			this.lbDataTypeName.AccessibleName = resources.GetString("lbDataTypeName.AccessibleName");
			this.lbDataTypeName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDataTypeName.Anchor")));
			this.lbDataTypeName.AutoSize = ((bool)(resources.GetObject("lbDataTypeName.AutoSize")));
			this.lbDataTypeName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDataTypeName.Dock")));
			this.lbDataTypeName.Enabled = ((bool)(resources.GetObject("lbDataTypeName.Enabled")));
			this.lbDataTypeName.Font = ((System.Drawing.Font)(resources.GetObject("lbDataTypeName.Font")));
			this.lbDataTypeName.Image = ((System.Drawing.Image)(resources.GetObject("lbDataTypeName.Image")));
			this.lbDataTypeName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDataTypeName.ImageAlign")));
			this.lbDataTypeName.ImageIndex = ((int)(resources.GetObject("lbDataTypeName.ImageIndex")));
			this.lbDataTypeName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDataTypeName.ImeMode")));
			this.lbDataTypeName.Location = ((System.Drawing.Point)(resources.GetObject("lbDataTypeName.Location")));
			this.lbDataTypeName.Name = "lbDataTypeName";
			this.lbDataTypeName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDataTypeName.RightToLeft")));
			this.lbDataTypeName.Size = ((System.Drawing.Size)(resources.GetObject("lbDataTypeName.Size")));
			this.lbDataTypeName.TabIndex = ((int)(resources.GetObject("lbDataTypeName.TabIndex")));
			this.lbDataTypeName.Text = resources.GetString("lbDataTypeName.Text");
			this.lbDataTypeName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDataTypeName.TextAlign")));
			this.lbDataTypeName.Visible = ((bool)(resources.GetObject("lbDataTypeName.Visible")));
			// 
			// dgDataTypeMembers
			// 
			this.dgDataTypeMembers.AccessibleDescription = resources.GetString("dgDataTypeMembers.AccessibleDescription");
			this.dgDataTypeMembers.AccessibleName = resources.GetString("dgDataTypeMembers.AccessibleName");
			this.dgDataTypeMembers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dgDataTypeMembers.Anchor")));
			this.dgDataTypeMembers.BackgroundColor = System.Drawing.SystemColors.ControlDark;
			this.dgDataTypeMembers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dgDataTypeMembers.BackgroundImage")));
			this.dgDataTypeMembers.CaptionFont = ((System.Drawing.Font)(resources.GetObject("dgDataTypeMembers.CaptionFont")));
			this.dgDataTypeMembers.CaptionText = resources.GetString("dgDataTypeMembers.CaptionText");
			this.dgDataTypeMembers.CaptionVisible = false;
			this.dgDataTypeMembers.DataMember = "";
			this.dgDataTypeMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dgDataTypeMembers.Dock")));
			this.dgDataTypeMembers.Enabled = ((bool)(resources.GetObject("dgDataTypeMembers.Enabled")));
			this.dgDataTypeMembers.Font = ((System.Drawing.Font)(resources.GetObject("dgDataTypeMembers.Font")));
			this.dgDataTypeMembers.GridLineColor = System.Drawing.SystemColors.ControlDark;
			this.dgDataTypeMembers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgDataTypeMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dgDataTypeMembers.ImeMode")));
			this.dgDataTypeMembers.Location = ((System.Drawing.Point)(resources.GetObject("dgDataTypeMembers.Location")));
			this.dgDataTypeMembers.Name = "dgDataTypeMembers";
			this.dgDataTypeMembers.PreferredColumnWidth = 130;
			this.dgDataTypeMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dgDataTypeMembers.RightToLeft")));
			this.dgDataTypeMembers.Size = ((System.Drawing.Size)(resources.GetObject("dgDataTypeMembers.Size")));
			this.dgDataTypeMembers.TabIndex = ((int)(resources.GetObject("dgDataTypeMembers.TabIndex")));
			this.dgDataTypeMembers.Visible = ((bool)(resources.GetObject("dgDataTypeMembers.Visible")));
			// 
			// lbMembersList
			// 
			this.lbMembersList.AccessibleDescription = resources.GetString("lbMembersList.AccessibleDescription");
			this.lbMembersList.AccessibleName = resources.GetString("lbMembersList.AccessibleName");
			this.lbMembersList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMembersList.Anchor")));
			this.lbMembersList.AutoSize = ((bool)(resources.GetObject("lbMembersList.AutoSize")));
			this.lbMembersList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMembersList.Dock")));
			this.lbMembersList.Enabled = ((bool)(resources.GetObject("lbMembersList.Enabled")));
			this.lbMembersList.Font = ((System.Drawing.Font)(resources.GetObject("lbMembersList.Font")));
			this.lbMembersList.Image = ((System.Drawing.Image)(resources.GetObject("lbMembersList.Image")));
			this.lbMembersList.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMembersList.ImageAlign")));
			this.lbMembersList.ImageIndex = ((int)(resources.GetObject("lbMembersList.ImageIndex")));
			this.lbMembersList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMembersList.ImeMode")));
			this.lbMembersList.Location = ((System.Drawing.Point)(resources.GetObject("lbMembersList.Location")));
			this.lbMembersList.Name = "lbMembersList";
			this.lbMembersList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMembersList.RightToLeft")));
			this.lbMembersList.Size = ((System.Drawing.Size)(resources.GetObject("lbMembersList.Size")));
			this.lbMembersList.TabIndex = ((int)(resources.GetObject("lbMembersList.TabIndex")));
			this.lbMembersList.Text = resources.GetString("lbMembersList.Text");
			this.lbMembersList.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMembersList.TextAlign")));
			this.lbMembersList.Visible = ((bool)(resources.GetObject("lbMembersList.Visible")));
			// 
			// cbDataType
			// 
			this.cbDataType.AccessibleDescription = resources.GetString("cbDataType.AccessibleDescription");
			this.cbDataType.AccessibleName = resources.GetString("cbDataType.AccessibleName");
			this.cbDataType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbDataType.Anchor")));
			this.cbDataType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbDataType.BackgroundImage")));
			this.cbDataType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbDataType.Dock")));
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
			this.cbDataType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbDataType_KeyPress);
			this.cbDataType.SelectedIndexChanged += new System.EventHandler(this.cbDataType_SelectedIndexChanged);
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
			// btPasteMembers
			// 
			this.btPasteMembers.AccessibleDescription = resources.GetString("btPasteMembers.AccessibleDescription");
			this.btPasteMembers.AccessibleName = resources.GetString("btPasteMembers.AccessibleName");
			this.btPasteMembers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btPasteMembers.Anchor")));
			this.btPasteMembers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btPasteMembers.BackgroundImage")));
			this.btPasteMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btPasteMembers.Dock")));
			this.btPasteMembers.Enabled = ((bool)(resources.GetObject("btPasteMembers.Enabled")));
			this.btPasteMembers.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btPasteMembers.FlatStyle")));
			this.btPasteMembers.Font = ((System.Drawing.Font)(resources.GetObject("btPasteMembers.Font")));
			this.btPasteMembers.Image = ((System.Drawing.Image)(resources.GetObject("btPasteMembers.Image")));
			this.btPasteMembers.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btPasteMembers.ImageAlign")));
			this.btPasteMembers.ImageIndex = ((int)(resources.GetObject("btPasteMembers.ImageIndex")));
			this.btPasteMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btPasteMembers.ImeMode")));
			this.btPasteMembers.Location = ((System.Drawing.Point)(resources.GetObject("btPasteMembers.Location")));
			this.btPasteMembers.Name = "btPasteMembers";
			this.btPasteMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btPasteMembers.RightToLeft")));
			this.btPasteMembers.Size = ((System.Drawing.Size)(resources.GetObject("btPasteMembers.Size")));
			this.btPasteMembers.TabIndex = ((int)(resources.GetObject("btPasteMembers.TabIndex")));
			this.btPasteMembers.Text = resources.GetString("btPasteMembers.Text");
			this.btPasteMembers.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btPasteMembers.TextAlign")));
			this.btPasteMembers.Visible = ((bool)(resources.GetObject("btPasteMembers.Visible")));
			this.btPasteMembers.Click += new System.EventHandler(this.btPasteMembers_Click);
			// 
			// btDelete
			// 
			this.btDelete.AccessibleDescription = resources.GetString("btDelete.AccessibleDescription");
			this.btDelete.AccessibleName = resources.GetString("btDelete.AccessibleName");
			this.btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btDelete.Anchor")));
			this.btDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btDelete.BackgroundImage")));
			this.btDelete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btDelete.Dock")));
			this.btDelete.Enabled = ((bool)(resources.GetObject("btDelete.Enabled")));
			this.btDelete.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btDelete.FlatStyle")));
			this.btDelete.Font = ((System.Drawing.Font)(resources.GetObject("btDelete.Font")));
			this.btDelete.Image = ((System.Drawing.Image)(resources.GetObject("btDelete.Image")));
			this.btDelete.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btDelete.ImageAlign")));
			this.btDelete.ImageIndex = ((int)(resources.GetObject("btDelete.ImageIndex")));
			this.btDelete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btDelete.ImeMode")));
			this.btDelete.Location = ((System.Drawing.Point)(resources.GetObject("btDelete.Location")));
			this.btDelete.Name = "btDelete";
			this.btDelete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btDelete.RightToLeft")));
			this.btDelete.Size = ((System.Drawing.Size)(resources.GetObject("btDelete.Size")));
			this.btDelete.TabIndex = ((int)(resources.GetObject("btDelete.TabIndex")));
			this.btDelete.Text = resources.GetString("btDelete.Text");
			this.btDelete.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btDelete.TextAlign")));
			this.btDelete.Visible = ((bool)(resources.GetObject("btDelete.Visible")));
			this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
			// 
			// DataType
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.btDelete);
			this.Controls.Add(this.btPasteMembers);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.cbDataType);
			this.Controls.Add(this.lbMembersList);
			this.Controls.Add(this.dgDataTypeMembers);
			this.Controls.Add(this.lbDataTypeName);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DataType";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.DataType_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgDataTypeMembers)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Example: typing 'A', '7', '_' or ':' passes, as does Backspace because it is a control
		/// character; '-', '.' or a space is dropped.
		/// </summary>
		private void cbDataType_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 制御文字、英数と「_」と「:」以外の文字が入力されたときはハンドルする（不正な文字入力として処理する）
			if (!char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_' && e.KeyChar != ':')
			{
				// Marking the key handled drops the character, so only letters, digits, '_', ':'
				// and control keys reach the text.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Items are added from index 0 up to m_DataTypeCount - 1 and then one empty item, so with
		/// three types the empty entry sits at index 3.
		/// </summary>
		private void DataType_Load(object sender, System.EventArgs e)
		{
			for (int i = 0; i < m_IOIFile.m_DataTypeCount; i++)
			{
				// Items are added in list order, so SelectedIndex doubles as the data type index
				// elsewhere.
				this.cbDataType.Items.Add(m_IOIFile.m_stDataTypeList[i].m_strName);
			}
			// ユーザー定義DataTypeの登録のためにカラのアイテムを登録する
			this.cbDataType.Items.Add("");
		}

		private void cbDataType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rows and grid state are reset on every selection, so no members of the previous type
			// remain.
			this.m_DataTypeMembersTable.Clear();
			this.dgDataTypeMembers.Enabled = true;
			this.dgDataTypeMembers.BackColor = System.Drawing.Color.White;
			dgDataTypeMembers.AlternatingBackColor = System.Drawing.Color.White;
			// " "のときはカウントしない
			if (this.cbDataType.SelectedIndex >= m_IOIFile.m_stDataTypeList.Length)
			{
				// The empty item added last in DataType_Load leaves the grid empty and editable so
				// a new type can be entered.
				return;
			}
			// 構造体のメンバーの数だけ繰り返し
			for (int i = 0; i < m_IOIFile.m_stDataTypeList[this.cbDataType.SelectedIndex].m_stSubItems.Length; i++)
			{
				// i : 構造体メンバーのSubItems内での添え字（配列のときは配列の最後の要素まで進める）
				IOISubItem StructureMember = GetStructureMember(m_IOIFile.m_stDataTypeList[this.cbDataType.SelectedIndex].m_stSubItems, i, out i);

				// 要素を展開し構造体メンバーのテーブルを作る
				DataRow StructureMemberRow = m_DataTypeMembersTable.NewRow();
				// GetStructureMember has already stripped the "[n]" suffix and counted the
				// elements, so sub items a[0]..a[3] of type T become a single row "a" whose type
				// text JoinDataType builds from T and Dimension0 4.
				StructureMemberRow["Name"] = StructureMember.m_strName;
				// m_usDataType is an index into m_stDataTypeList.
				StructureMemberRow["Data Type"] = m_IOIFile.JoinDataType(StructureMember.m_usDataType,
					StructureMember.m_ulDimension0, StructureMember.m_ulDimension1, StructureMember.m_ulDimension2);
				m_DataTypeMembersTable.Rows.Add(StructureMemberRow);

				// 標準型（LOGIX,INTEGER,PLCDate,MESSAGE,BIT_ARRAY）選択時
				if (this.cbDataType.SelectedIndex < m_IOIFile.m_StandardDataTypesCount)
				{
					// Standard types are shown greyed out and cannot be edited; this runs once per
					// member, so a standard type with no members stays editable.
					this.dgDataTypeMembers.Enabled = false;
					this.dgDataTypeMembers.BackColor = System.Drawing.SystemColors.Control;
					dgDataTypeMembers.AlternatingBackColor = System.Drawing.SystemColors.Control;
				}
				else
				{
					this.dgDataTypeMembers.Enabled = true;
					this.dgDataTypeMembers.BackColor = System.Drawing.Color.White;
					dgDataTypeMembers.AlternatingBackColor = System.Drawing.Color.White;
				}
			}
		}

		/// <summary>
		/// Rebuilds the whole type definition from the grid on each click. Nothing is saved unless
		/// AddDataType returns true, and on every early return the dialog stays open.
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e)
		{
			// DataGridで設定した構造体メンバーの個数
			int n = m_DataTypeMembersTable.Rows.Count;
			// OPC専用データ型、或いは、ユーザー定義構造体データ型の要素を格納する配列をテーブル内容の個数で初期化
			string[] strStructureElements = new string[1 + n * 2];
			// Layout is [0]=type name, then one name/type pair per row. For example, n=2 gives
			// length 5: name, member0, type0, member1, type1.
			strStructureElements[0] = cbDataType.Text;
			// Example: rows ("x","DINT") and ("y","INT") with combo text "T" give
			// {"T","x","DINT","y","INT"}.
			for (int i = 0; i < n; i++)
			{
				strStructureElements[i * 2 + 1] = m_DataTypeMembersTable.Rows[i]["Name"].ToString();
				strStructureElements[i * 2 + 2] = m_DataTypeMembersTable.Rows[i]["Data Type"].ToString();
			}

			// 標準型（LOGIX,INTEGER,PLCDate,MESSAGE,BIT_ARRAY）選択時はOKボタンは受け付けない
			if (this.cbDataType.SelectedIndex >= 0 && this.cbDataType.SelectedIndex < m_IOIFile.m_StandardDataTypesCount)
			{
				// The array is built before this check, but standard types never reach
				// AddDataType.
				return;
			}

			// 登録済み構造体データ型が存在するか調べる
			bool bExistSameStructure = false;
			// Read only when bExistSameStructure is true, so its starting value of 0 never stands
			// for a match.
			int iRegistedIndex = 0;
			for (int i = 0; i < m_IOIFile.m_DataTypeCount; i++)
			{
				// String == is ordinal and case-sensitive, so "myType" and "MyType" count as
				// different types.
				if (strStructureElements[0] == m_IOIFile.m_stDataTypeList[i].m_strName)
				{
					bExistSameStructure = true;
					iRegistedIndex = i;
					break;
				}
			}
			// データ型がすでに登録されていても、使われていなければ問題なし
			if (bExistSameStructure == true)
			{
                // データ型が使われているかチェック
                for (int j = 0; j < m_IOIEntryList.Length; j++)
                {
                    // Entries refer to a data type by its list index, so matching on
                    // iRegistedIndex finds users of the type with the same name.
                    if (m_IOIEntryList[j].m_usDataType == iRegistedIndex)
                    {
                        string MSG_01 = m_rmString.GetString("IOI_MSG_STRUCTURE_USED");
                        string title_01 = m_rmString.GetString("IOI_TITLE_STRUCTURE_ERROR");

                        MessageBox.Show(MSG_01, title_01);

                        // Nothing has been changed yet; the type can be redefined only after no
                        // entry refers to its index.
                        return;
                    }
                }
			}

			// Subitemデータ型に配列が存在したら、要素を展開し配列を作る
			// iExpandedDimension0Count : 配列要素を展開したときに増えたstrStructureElementsの要素数
			int iExpandedDimension0Count = 0;
			// Loops over the n original rows while the array grows. iExpandedDimension0Count
			// shifts each later row, so the pair for row i starts at index
			// (iExpandedDimension0Count + i) * 2 + 1.
			for (int i=0; i<n; i++)
			{
				// 配列要素はすべて basic型 もしくは 登録済み型である
				uint Dimension0Size;	// 配列の要素数, 1ならば配列ではない
				uint Dimension1Size;
				uint Dimension2Size;
				// Only a non-basic type with more than one element is expanded; a basic array such
				// as "DINT[8]" stays one pair with its dimension text unchanged.
				string sDataType = m_IOIFile.SplitDataType(m_DataTypeMembersTable.Rows[i]["Data Type"].ToString(), out Dimension0Size, out Dimension1Size, out Dimension2Size);
				// Subitemデータ型が 構造体、もしくは、配列(0次元目のみ有効) Dimension0Size>1 ならば
				if (!IsBasicDataType(sDataType) && Dimension0Size > 1)
				{
					// strExpandedStructureElements : 配列要素を展開したデータ型を格納する配列
					string[] strExpandedStructureElements = new string[strStructureElements.Length + 2 * (Dimension0Size - 1)];
					// Copying everything first keeps the earlier pairs; the loops below overwrite
					// this member's slot and the tail.
					strStructureElements.CopyTo(strExpandedStructureElements, 0);
					// テーブルに登録されているデータ型に配列が存在したら、配列の要素数だけ繰り返し
					int j;
					for (j = 0; j < Dimension0Size; j++)
					{
						// 配列をAryName[n]の形に展開して格納
						strExpandedStructureElements[(iExpandedDimension0Count + i + j) * 2 + 1] = m_DataTypeMembersTable.Rows[i]["Name"].ToString() + "[" + j + "]";
						// Each element gets the bare base type, so member "a" of type "X[3]"
						// becomes a[0], a[1] and a[2], each typed "X".
						strExpandedStructureElements[(iExpandedDimension0Count + i + j) * 2 + 2] = sDataType;
					}
					j--;
					// After the loop j is one past the last element, so it is stepped back; i1 is
					// then the first slot after the last expanded pair. Example: n=3, member i=1
					// of type X[4], nothing expanded yet: the old length is 7 and the new length
					// is 7+2*3=13. The pairs are written at indices 3..10, i1=(1+3)*2+3=11 and
					// i2=13-11=2, so old indices 5..6 (member 2) move to 11..12.
					int i1 = ((iExpandedDimension0Count + i + j) * 2) + 2 + 1;
					int i2 = strExpandedStructureElements.Length - i1;
					for (int k = 0; k < i2; k++)
					{
						// The tail is read from the end of the old array, so the rows after this
						// member keep their order.
						strExpandedStructureElements[i1 + k] = strStructureElements[(strStructureElements.Length - i2) + k];
					}
					// Later iterations index into the grown array, which is why the shift count is
					// updated next.
					strStructureElements = strExpandedStructureElements;
					// 展開によって増えた要素数を保存
					iExpandedDimension0Count += (int)Dimension0Size - 1;
				}
			}

			// Add DataType Editing
			if (m_IOIFile.AddDataType(strStructureElements, out m_DataTypeModified, out m_DataTypeIndex) == true)
			{
				// The caller reads m_DataTypeModified and m_DataTypeIndex, set by AddDataType,
				// after an OK result.
				base.DialogResult = DialogResult.OK;
				// Reached only when AddDataType succeeds; a false result keeps the dialog open
				// with the grid as entered.
				base.Close();
			}
		}

		private void btPasteMembers_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.IDataObject ClipboardData = Clipboard.GetDataObject();
			string strClipboardData;
			// Without text on the clipboard the table is left as it was.
			if (ClipboardData.GetDataPresent(System.Windows.Forms.DataFormats.Text) == true)
			{
				strClipboardData = ClipboardData.GetData(System.Windows.Forms.DataFormats.Text).ToString();

				// クリップボードのデータをテーブルに貼り付ける
				string[] lines = strClipboardData.Split(new char[]{'\n'});
				int iLineCount = lines.Length;
				string[] fields;
				DataRow row;
				// Pasting replaces all current rows, even when the clipboard holds no usable line.
				m_DataTypeMembersTable.Clear();
				for (int i=0; i<iLineCount; i++)
				{
					// Example: the line "Speed\tDINT[4]\r" gives Name "Speed" and Data Type
					// "DINT[4]". A line "Speed" alone, or the empty last line after a final
					// newline, adds no row.
					fields = lines[i].Split(new char[]{'\t'});
					// Lines without a tab are skipped; fields after the second are ignored. Lines
					// are split on '\n' only, so a trailing '\r' is trimmed from the type field.
					if (fields.Length > 1)	// タブで2つ以上に分かれたら、表に変換できるデータと見なす
					{
						row = m_DataTypeMembersTable.NewRow();
						// Name
						row["Name"] = fields[0].Trim();
						// Data Type
						row["Data Type"] = fields[1].TrimEnd(new char[]{'\n','\r','\t'});
						m_DataTypeMembersTable.Rows.Add(row);
					}
				}
			}
		}

		// 基本データ型（BIT, SINT, INT, DINT, LINT）ならtrue
		private bool IsBasicDataType(string strDataType)
		{
			// Unregistered names count as not basic, so in btOK_Click an unknown type name with a
			// dimension above 1 is still expanded.
			if (!m_IOIFile.m_TblDataTypes.ContainsKey(strDataType))
			{
				return false;
			}
			// The stored value is cast to int and compared with eDataType members; any type
			// outside the five listed cases is not basic.
			switch ((int)m_IOIFile.m_TblDataTypes[strDataType])
			{
				case (int)eDataType.BIT:
				case (int)eDataType.SINT:
				case (int)eDataType.INT:
				case (int)eDataType.DINT:
				case (int)eDataType.LINT:
					return true;

				default:
					return false;
			}
		}

		// 配列データ型を配列のメンバー毎に展開
		// 例: Structure Name = AryData  Member Name = AryData[0] ～ [4]  Structure Data Type = AryType[4]
		private IOISubItem GetStructureMember(IOISubItem[] stIOISubItems, int inIndex, out int outIndex)
		{
			// With no '[' in the name, the member is returned unchanged and outIndex equals
			// inIndex.
			outIndex = inIndex;
			IOISubItem stMember = stIOISubItems[inIndex];

			// Only the first '[' counts, so "a[0][1]" has the base name "a".
			int iLeftBracketPos = stMember.m_strName.IndexOf('[');
			// 配列のとき
			if (iLeftBracketPos != -1)
			{
				// 配列の名前末尾の「[」「]」を削除
				stMember.m_strName = stMember.m_strName.Substring(0, iLeftBracketPos);
				// 配列の要素数
				while ((outIndex + 1 < stIOISubItems.Length) && 
					(0 == string.Compare(stMember.m_strName + "[", 0, stIOISubItems[outIndex + 1].m_strName, 0, iLeftBracketPos + 1)))
				{
					// Compare checks iLeftBracketPos + 1 characters, the base name plus '['.
					// Example: base "ab" checks "ab[" against the next name, so "ab[1]" matches
					// and "abc[0]" does not.
					outIndex++;
				}
				// Consecutive sub items whose names are the base name followed by '[' are merged
				// into one member. outIndex is left on the last of them so the caller's
				// loop skips the rest. Example: a[0]..a[4] gives Dimension0 5.
				stMember.m_ulDimension0 = (uint)(outIndex - inIndex + 1);
			}

			return stMember;
		}

		// 「削除」ボタンが押された
		private void btDelete_Click(object sender, System.EventArgs e)
		{
			// 指定されている構造体データ型の添え字
			if (!m_IOIFile.m_TblDataTypes.ContainsKey(cbDataType.Text))
			{
				// Names that are not registered have nothing to delete.
				return;
			}
			// The name table gives the type's list index, the same value that sub items and
			// entries are compared against below.
			int iRegistedIndex = (int)m_IOIFile.m_TblDataTypes[cbDataType.Text];

			// 標準型は削除できない
			if (iRegistedIndex < m_IOIFile.m_StandardDataTypesCount)
			{
				// Standard types are ignored without a message.
				return;
			}

			// この構造体データ型が別で使われていたら削除できない
			// データ型が使われているかチェック
			int i, j;
			// Every type definition is scanned, including the one being deleted, so a type whose
			// own member refers to it cannot be deleted either.
			for (i = 0; i < m_IOIFile.m_DataTypeCount; i++)
			{
				// Only the first m_usThisNoOfSubItems sub items of each type are checked for a
				// reference to this type.
				for (j = 0; j < m_IOIFile.m_stDataTypeList[i].m_usThisNoOfSubItems; j++)
				{
					if (m_IOIFile.m_stDataTypeList[i].m_stSubItems[j].m_usDataType == iRegistedIndex)
					{
						string MSG_01 = m_rmString.GetString("IOI_MSG_STRUCTURE_DELETE_NG");
						string title_01 = m_rmString.GetString("IOI_TITLE_STRUCTURE_ERROR");

						MessageBox.Show(MSG_01, title_01);
						// The first reference found ends the check, and no deletion happens.
						return;
					}
				}
			}

			// データ型が使われているかチェック（本来、構造体はこのifを抜けるはずがないが、一応ここを通しておく）
			for (i = 0; i < m_IOIEntryList.Length; i++)
			{
				// Entries are checked only after all type definitions pass.
				if (m_IOIEntryList[i].m_usDataType == iRegistedIndex)
				{
					string MSG_01 = m_rmString.GetString("IOI_MSG_STRUCTURE_DELETE_NG");
					string title_01 = m_rmString.GetString("IOI_TITLE_STRUCTURE_ERROR");

					//『このデータ型が使われているので削除できません。』
					MessageBox.Show(MSG_01, title_01);

					return;
				}
			}

			// 削除の確認
			string strMessage = m_rmString.GetString("IOI_MSG_DELETE_STRUCTURE") + this.cbDataType.Text + ".";
			// Passing this form as owner keeps the confirmation box in front of the dialog.
			DialogResult dres = MessageBox.Show(this, strMessage , m_rmString.GetString("IOI_TITLE_DELETE_STRUCTURE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			// YesNo allows only two answers, so anything other than No goes on to delete.
			if (dres == DialogResult.No)
			{
				return;
			}

			// 削除されたDataTypeをこのクラスに持たせる
			if (m_IOIFile.DeleteDataType(iRegistedIndex) == true)
			{
				// The caller reads m_DataTypeIndex and m_DataTypeDeleted after the dialog closes
				// to learn which type was removed.
				m_DataTypeIndex = iRegistedIndex;
				// m_DataTypeIndex holds the index the type had before deletion.
				m_DataTypeDeleted = true;

				base.DialogResult = DialogResult.OK;	// IOI_ThisDialogの「Change This」クリック時にDialogResult.OKにしているので合せておく
				// If DeleteDataType returns false, the dialog stays open and neither field
				// changes.
				base.Close();
			}
		}


	}
}
