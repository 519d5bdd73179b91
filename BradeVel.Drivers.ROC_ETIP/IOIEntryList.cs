/*
 * Lets the user edit the tag list of one IOI file held in an EXT slot. Initialize reads the file
 * through IOIFile and keeps its layer-0 entries as the editable tag list. Add, Edit and Delete
 * change that list through the TagEdit dialog. Data Type runs the DataType dialog on the same
 * IOIFile and renumbers the tags when a type was deleted. OK expands each tag with its structure
 * members and writes everything back through IOIFile.SaveIOIFile, so Initialize must run before
 * the form is shown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

namespace BradeVel.Drivers.ROC_ETIP
{
	/// <summary>
	/// The tag list editor of one IOI file: tags are edited through TagEdit, structure types
	/// through DataType, and OK saves the IOI file into its EXT slot.
	/// </summary>
	public class IOIEntryList : System.Windows.Forms.Form
	{
		/// <summary>
		/// Becomes true only after OK has saved the IOI file; Cancel leaves it false.
		/// </summary>
		public bool m_bFileChanged;

		private System.Windows.Forms.ListView lvTags;
		private System.Windows.Forms.Button btAdd;
		private System.Windows.Forms.Button btEdit;
		private System.Windows.Forms.Button btDelete;
		private System.Windows.Forms.Button btDataType;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;

		private IOIFile		m_IOIFile;
		private XMLFile		m_XMLSettings;
		// The layer-0 entries, one for each tag
		private ArrayList	m_Tags = new ArrayList();
		private System.Resources.ResourceManager m_rmString;

		public IOIEntryList()
		{
			InitializeComponent();

			string strResource = string.Format("{0}.String", GetType().Namespace);
			m_rmString = new ResourceManager(strResource, Assembly.GetExecutingAssembly());
		}

		/// <summary>
		/// Add, Edit, Delete and Data Type sit at y 8, 38, 68 and 98, while OK and Cancel, at i 4
		/// and 5, go to 224 and 254 at the bottom. Double-clicking a row runs the Edit handler, and
		/// Cancel has no handler, so closing by it saves nothing.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvTags = new System.Windows.Forms.ListView();
			this.btAdd = new System.Windows.Forms.Button();
			this.btEdit = new System.Windows.Forms.Button();
			this.btDelete = new System.Windows.Forms.Button();
			this.btDataType = new System.Windows.Forms.Button();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();

			this.lvTags.SetBounds(8, 8, 330, 300);
			this.lvTags.View = System.Windows.Forms.View.Details;
			this.lvTags.FullRowSelect = true;
			this.lvTags.HideSelection = false;
			this.lvTags.MultiSelect = false;
			this.lvTags.Columns.Add("Tag name", 170, HorizontalAlignment.Left);
			this.lvTags.Columns.Add("Data type", 150, HorizontalAlignment.Left);
			this.lvTags.DoubleClick += new System.EventHandler(this.btEdit_Click);

			Button[] buttons = { btAdd, btEdit, btDelete, btDataType, btOK, btCancel };
			string[] texts = { "Add...", "Edit...", "Delete", "Data Type...", "OK", "Cancel" };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Text = texts[i];
				buttons[i].SetBounds(346, (i < 4) ? 8 + i * 30 : 104 + i * 30, 90, 25);
				this.Controls.Add(buttons[i]);
			}
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
			this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
			this.btDataType.Click += new System.EventHandler(this.btDataType_Click);
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			this.Controls.Add(this.lvTags);
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(444, 316);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "IOI File Tags";
		}

		/// <summary>
		/// Reads the IOI file of an EXT slot; its layer-0 entries become the tag list.
		/// </summary>
		/// <returns>false when the IOI file can not be read</returns>
		public bool Initialize(EXTFile ExtFile, XMLFile Settings, ushort usModel)
		{
			m_XMLSettings = Settings;
			m_IOIFile = new IOIFile();
			// On failure the tag list stays empty and false is returned.
			if (!m_IOIFile.Initialize(ExtFile, usModel))
			{
				return false;
			}
			foreach (IOIEntry stIOIEntry in m_IOIFile.m_IOIEntryList)
			{
				// Entries of deeper layers are structure members, which btOK_Click builds again
				// through GetSubItemEntryList, so only tags are kept here.
				if (stIOIEntry.m_usLayer == 0)
				{
					m_Tags.Add(stIOIEntry);
				}
			}
			RefreshTagList();
			return true;
		}

		private void RefreshTagList()
		{
			lvTags.Items.Clear();
			foreach (IOIEntry stIOIEntry in m_Tags)
			{
				// The data type is shown as DataType shows members: "Type[d0,d1,d2]"
				string strDataType = m_IOIFile.JoinDataType(stIOIEntry.m_usDataType,
					stIOIEntry.m_ulDimension0, stIOIEntry.m_ulDimension1, stIOIEntry.m_ulDimension2);
				lvTags.Items.Add(new ListViewItem(new string[] { stIOIEntry.m_strTagName, strDataType }));
			}
		}

		/// <summary>
		/// Edits a tag in TagEdit; OK adds it at Index, or replaces the tag there.
		/// </summary>
		private void EditTag(IOIEntry stIOIEntry, int Index, bool bAdd)
		{
			TagEdit dlg = new TagEdit();
			// Names are passed in type-list order, so a tag's m_usDataType is an index into
			// m_stDataTypeList, as btOK_Click relies on.
			dlg.m_strDataTypes = new string[m_IOIFile.m_DataTypeCount];
			for (int i = 0; i < m_IOIFile.m_DataTypeCount; i++)
			{
				dlg.m_strDataTypes[i] = m_IOIFile.m_stDataTypeList[i].m_strName;
			}
			dlg.m_stIOIEntry = stIOIEntry;
			// On Cancel the list is left unchanged; on OK the dialog's entry is inserted or
			// replaces the old one.
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				if (bAdd)
				{
					m_Tags.Insert(Index, dlg.m_stIOIEntry);
				}
				else
				{
					m_Tags[Index] = dlg.m_stIOIEntry;
				}
				RefreshTagList();
			}
		}

		private void btAdd_Click(object sender, System.EventArgs e)
		{
			// For example, with m_MaxTagCount 100 and 100 tags listed, the warning is shown and no
			// tag is made.
			if (m_Tags.Count >= m_XMLSettings.m_MaxTagCount)
			{
				MessageBox.Show(this, m_rmString.GetString("IOI_MSG_TOO_MANY_TAGS"), m_rmString.GetString("IOI_TITLE_TOO_MANY_TAGS"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			IOIEntry stIOIEntry = new IOIEntry();
			stIOIEntry.m_strTagName = "";
			stIOIEntry.m_usDataType = IOIFile.IOI_DATA_TYPE_DINT;
			// An index equal to Count appends the new tag, which starts with an empty name and the
			// DINT type.
			EditTag(stIOIEntry, m_Tags.Count, true);
		}

		private void btEdit_Click(object sender, System.EventArgs e)
		{
			if (lvTags.SelectedIndices.Count > 0)
			{
				int Index = lvTags.SelectedIndices[0];
				EditTag((IOIEntry)m_Tags[Index], Index, false);
			}
		}

		private void btDelete_Click(object sender, System.EventArgs e)
		{
			if (lvTags.SelectedIndices.Count > 0)
			{
				m_Tags.RemoveAt(lvTags.SelectedIndices[0]);
				RefreshTagList();
			}
		}

		private void btDataType_Click(object sender, System.EventArgs e)
		{
			DataType dlg = new DataType();
			dlg.Initialize(m_IOIFile, (IOIEntry[])m_Tags.ToArray(typeof(IOIEntry)));
			if (dlg.ShowDialog(this) == DialogResult.OK && dlg.m_DataTypeDeleted)
			{
				// The types after the deleted one moved down one index, as in IOIFile.DeleteDataType
				for (int i = 0; i < m_Tags.Count; i++)
				{
					// For example, deleting type 3 turns a tag of type 5 into type 4, so each tag
					// still points at the same type.
					IOIEntry stIOIEntry = (IOIEntry)m_Tags[i];
					if (stIOIEntry.m_usDataType > dlg.m_DataTypeIndex)
					{
						stIOIEntry.m_usDataType--;
						m_Tags[i] = stIOIEntry;
					}
				}
			}
			// The list is redrawn whatever the dialog returned, so the shown type names follow
			// m_IOIFile.
			RefreshTagList();
		}

		/// <summary>
		/// Saves the tags, each followed by the members of its structure type, into the EXT slot.
		/// When the EXT file would grow too large, the dialog stays open.
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e)
		{
			ArrayList list = new ArrayList();
			foreach (IOIEntry stTag in m_Tags)
			{
				IOIEntry stIOIEntry = stTag;
				// A type with sub-items is a structure, so the tag gets device code 0xffff and is
				// followed by its member entries; plain tags get device code 0.
				if (m_IOIFile.m_stDataTypeList[stIOIEntry.m_usDataType].m_usThisNoOfSubItems != 0)
				{
					stIOIEntry.m_usDeviceCode = 0xffff;
					list.Add(stIOIEntry);
					list.AddRange(m_IOIFile.GetSubItemEntryList(stIOIEntry));
				}
				else
				{
					stIOIEntry.m_usDeviceCode = 0;
					list.Add(stIOIEntry);
				}
			}
			// If saving fails, the form stays open with the tags as edited, so the user can remove
			// some and press OK again.
			if (m_IOIFile.SaveIOIFile((IOIEntry[])list.ToArray(typeof(IOIEntry))))
			{
				m_bFileChanged = true;
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
