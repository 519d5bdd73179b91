/*
 * Xunit tests for the ROC_ETIP driver. Each builds a settings store through TestHost, opens the
 * node page (MachineLANControl) and sets its controls. It then checks what DoDataExchange(true)
 * writes back into the DriverAPI and into the project's EXT file. The helpers chain: Ext saves an
 * EXT file whose one slot holds a small IOI file made by IOIData, and ReadIOIFile reads slot 4 of
 * such a file back. UseCount reloads the EXT file from disk with a fresh EXTFile, so a test sees
 * the saved count and not one held in memory. Further tests cover IOIFile data types, the tag list
 * and tag dialogs, EXTFile round trips and size limit, and XMLFile settings.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using BradeVel.Drivers.ROC_ETIP;
using Xunit;

namespace BradeVel.Drivers.Tests
{
	public class RocTests
	{
		private const string DRIVER = "BradeVel.Drivers.ROC_ETIP";

		private static MachineLANControl Page(DriverAPI api)
		{
			// Loading right away makes the controls show the stored settings before a test changes
			// them.
			MachineLANControl page = (MachineLANControl)TestHost.Start<ROC_ETIP.DriverProperty>(api).NewGUI(TestHost.ID, "guimachinesio");
			page.DoDataExchange(false);
			return page;
		}

		/// <summary>
		/// A new IOI file holding one tag of a type: reading a file with no tags shows a message.
		/// </summary>
		private static byte[] IOIData(ushort usModel, string strTag, ushort usDataType)
		{
			byte[] data;
			new IOIFile().CreateIOIFile(usModel, "FILE", 1, out data);
			// The appended entry is 24 bytes plus the tag name padded to a multiple of 4: for "T",
			// (1 + 3) / 4 = 1, so 4 bytes and 28 in all.
			byte[] tagged = new byte[data.Length + 24 + 4 * ((strTag.Length + 3) / 4)];
			data.CopyTo(tagged, 0);
			// Tracks the new length, so the value at offset 68 grows by the same 28 bytes as the
			// file.
			BitConverter.GetBytes((uint)(tagged.Length - 72)).CopyTo(tagged, 68);
			BitConverter.GetBytes((ushort)1).CopyTo(tagged, 72);
			// The data type and the name length go 4 and 6 bytes into the appended entry, and the
			// name text 24 bytes in; the bytes between stay zero.
			BitConverter.GetBytes(usDataType).CopyTo(tagged, data.Length + 4);
			BitConverter.GetBytes((ushort)strTag.Length).CopyTo(tagged, data.Length + 6);
			Encoding.ASCII.GetBytes(strTag).CopyTo(tagged, data.Length + 24);
			return tagged;
		}

		/// <summary>The project's EXT file with one slot in use</summary>
		private static EXTFile Ext(DriverAPI api, int Model, string strName, int Counter)
		{
			EXTFile ext = new EXTFile();
			// 1 << 20 is 1,048,576 bytes, far above the size of these small files.
			ext.m_ulMaxEXTFileSize = 1 << 20;
			// Loading first keeps the slots an earlier Ext call saved in the same folder, so two
			// calls give one file with two slots in use; 35 is MODEL_MAX, so no saved slot is
			// dropped.
			ext.LoadEXTFile(api, 35);
			// The count must be above 0, or GetImage leaves the slot out of the saved file.
			ext.SetEXTModelInfo(Model, strName, Counter);
			ext.SetExtFileData(Model, IOIData((ushort)Model, "T", IOIFile.IOI_DATA_TYPE_DINT));
			ext.SaveEXTFile();
			return ext;
		}

		/// <summary>The IOI file of slot 4 in a new project's EXT file, read back</summary>
		private static IOIFile ReadIOIFile(out EXTFile ext)
		{
			// A settings store with no lines, holding slot 4 at use count 1.
			ext = Ext(TestHost.Settings(DRIVER), 4, "tags", 1);
			IOIFile ioi = new IOIFile();
			Assert.True(ioi.Initialize(ext, 4));
			return ioi;
		}

		private static int UseCount(DriverAPI api, int Model)
		{
			// A new instance reads the file from disk, since LoadEXTFile on an instance that has
			// already loaded keeps its memory. A slot that is not in use, or a missing file, gives
			// a count of 0.
			EXTFile ext = new EXTFile();
			ext.LoadEXTFile(api, 35);
			string strName;
			int Counter;
			ext.GetEXTModelInfo(Model, out strName, out Counter);
			return Counter;
		}

		[Fact]
		public void Start_BuildsTheNodePageAndItsSummary()
		{
			DriverAPI api = TestHost.Settings(DRIVER, "[node]", "model=2", "IPAddress=127.0.0.2", "EnableSlot=1", "SlotNumber=3");
			ROC_ETIP.DriverProperty prop = TestHost.Start<ROC_ETIP.DriverProperty>(api);

			MachineLANControl page = Assert.IsType<MachineLANControl>(prop.NewGUI(TestHost.ID, "guimachinesio"));
			Assert.Same(api, page.DriverAPIs);
			Assert.Equal("guimachinesio", page.Group);
			// NewGUI builds a page only for "guimachinesio"; any other group gives null.
			Assert.Null(prop.NewGUI(TestHost.ID, "guiportsio"));
			string strSummary = (string)prop.GetPropertySummary(TestHost.ID, "[node,summary]");
			Assert.Contains("PLC series: Rack controller (slot)", strSummary);
			Assert.Contains("IP address: 127.0.0.2", strSummary);
			Assert.Contains("Slot number: 3", strSummary);
			// GetPropertySummary answers only the key "[node,summary]".
			Assert.Null(prop.GetPropertySummary(TestHost.ID, "[sio,summary]"));
			// The name and maker come from the driver's String resources through GetString.
			Assert.Equal("EtherNet/IP (ETIP)", prop.GetPropertyName(TestHost.ID));
			Assert.Equal("Rockwell Automation", prop.GetPropertyMakerName(TestHost.ID));
		}

		[Fact]
		public void Summary_NamesTheIOIFileOfAUserDefinedNode()
		{
			DriverAPI api = TestHost.Settings(DRIVER, "[node]", "model=6", "IOIFile=LINE2");
			// The second call loads the file the first one saved, so slots 5 and 6 end up side by
			// side.
			Ext(api, 5, "line1", 1);
			Ext(api, 6, "line2", 1);

			string strSummary = (string)TestHost.Start<ROC_ETIP.DriverProperty>(api).GetPropertySummary(TestHost.ID, "[node,summary]");

			Assert.Contains("PLC series: User-defined (IOI file)", strSummary);
			// SetEXTModelInfo stores names in upper case, so "line2" is saved as LINE2 and matches
			// the IOIFile setting.
			Assert.Contains("IOI file: LINE2", strSummary);
			// A summary only loads the page, so the stored model stays "6".
			Assert.Equal("6", api["[node],model"]);
		}

		[Fact]
		public void NodePage_LoadsAndSavesSeriesAddressAndSlot()
		{
			DriverAPI api = TestHost.Settings(DRIVER, "[node]", "model=2", "IPAddress=127.0.0.2", "EnableSlot=1", "SlotNumber=3");
			MachineLANControl page = Page(api);
			ComboBox cbPlcSeries = TestHost.Field<ComboBox>(page, "cbPlcSeries");

			// In this case the combo index equals the stored model, 2.
			Assert.Equal(2, cbPlcSeries.SelectedIndex);
			Assert.Equal("127.0.0.2", TestHost.Field<IPControl>(page, "ipControl").Text);
			Assert.True(TestHost.Field<CheckBox>(page, "chEnableSlot").Checked);
			TestHost.Field<NumericUpDown>(page, "udSlotNumber").Value = 7;
			TestHost.Field<IPControl>(page, "ipControl").Text = "127.0.0.3";
			// The address box takes digits and dots only
			KeyPressEventArgs key = new KeyPressEventArgs('a');
			// The IPControl forwards its inner TextBox's key presses to its own OnKeyPress, so the
			// event is raised on Controls[0].
			TestHost.Raise(TestHost.Field<IPControl>(page, "ipControl").Controls[0], "OnKeyPress", key);
			Assert.True(key.Handled);
			// A result of 0 means the page accepted its values.
			Assert.Equal(0u, page.DoDataExchange(true));
			// DDX_Text stores a NumericUpDown's Value as a string, so 7 is read back as "7".
			Assert.Equal("7", api["[node],SlotNumber"]);
			Assert.Equal("127.0.0.3", api["[node],IPAddress"]);

			// A series without a slot number clears the slot's use
			cbPlcSeries.SelectedIndex = 1;
			page.DoDataExchange(true);
			Assert.Equal("1", api["[node],model"]);
			Assert.Equal("0", api["[node],EnableSlot"]);
			Assert.Equal("", api["[node],IOIFile"]);
		}

		[Fact]
		public void SwitchingSeries_KeepsTheUseCounts()
		{
			// A use count of 2 on slot 5 stands for two nodes sharing the file SHARED.
			DriverAPI nodeA = TestHost.Settings(DRIVER, "[node]", "model=5", "IOIFile=SHARED");
			Ext(nodeA, 5, "shared", 2);
			MachineLANControl pageA = Page(nodeA);
			Assert.Equal("SHARED", TestHost.Field<ComboBox>(pageA, "cbIOIFile").Text);

			// Leaving a file that another node uses releases one use
			TestHost.Field<ComboBox>(pageA, "cbPlcSeries").SelectedIndex = 0;
			Assert.Equal(0u, pageA.DoDataExchange(true));
			Assert.Equal("0", nodeA["[node],model"]);
			// Moving to a built-in series is expected to take the count from 2 to 1.
			Assert.Equal(1, UseCount(nodeA, 5));

			// A second node choosing the file adds one
			DriverAPI nodeB = TestHost.SettingsIn(DRIVER, Path.Combine(nodeA.Folder, "nodeB.ini"), "[node]", "model=0");
			MachineLANControl pageB = Page(nodeB);
			// Here index 4 is expected to save model 5 with the file SHARED, and the count goes
			// from 1 to 2.
			TestHost.Field<ComboBox>(pageB, "cbPlcSeries").SelectedIndex = 4;
			Assert.Equal(0u, pageB.DoDataExchange(true));
			Assert.Equal("5", nodeB["[node],model"]);
			Assert.Equal("SHARED", nodeB["[node],IOIFile"]);
			Assert.Equal(2, UseCount(nodeB, 5));

			// Switching on between built-in series releases the file no more
			DriverAPI nodeC = TestHost.Settings(DRIVER, "[node]", "model=5", "IOIFile=SHARED");
			Ext(nodeC, 5, "shared", 3);
			MachineLANControl pageC = Page(nodeC);
			// The series goes 5, then 0, then 1 before a single save; only the first move leaves
			// the file, so the count falls once, from 3 to 2.
			TestHost.Field<ComboBox>(pageC, "cbPlcSeries").SelectedIndex = 0;
			TestHost.Field<ComboBox>(pageC, "cbPlcSeries").SelectedIndex = 1;
			Assert.Equal(0u, pageC.DoDataExchange(true));
			Assert.Equal(2, UseCount(nodeC, 5));
		}

		[Fact]
		public void DefaultButton_ReleasesTheFileUse()
		{
			DriverAPI api = TestHost.Settings(DRIVER, "[node]", "model=5", "IOIFile=SHARED", "IPAddress=127.0.0.2");
			Ext(api, 5, "shared", 2);
			MachineLANControl page = Page(api);

			// The Default button is expected to reload the defaults, which are series index 0 and
			// address 0.0.0.0. Nothing is stored until the save below, which then releases one use
			// of SHARED: 2 becomes 1.
			TestHost.Raise(page.bnDefault, "OnClick", EventArgs.Empty);

			Assert.Equal(0, TestHost.Field<ComboBox>(page, "cbPlcSeries").SelectedIndex);
			Assert.Equal("0.0.0.0", TestHost.Field<IPControl>(page, "ipControl").Text);
			page.DoDataExchange(true);
			Assert.Equal("0", api["[node],model"]);
			Assert.Equal(1, UseCount(api, 5));
		}

		[Fact]
		public void IOIFile_ReadsAddsAndExpandsDataTypes()
		{
			EXTFile ext;
			IOIFile ioi = ReadIOIFile(out ext);
			// A new IOI file is expected to hold 9 standard data types, at indexes 0 to 8, with
			// TIMER at 5.
			Assert.Equal(9, ioi.m_DataTypeCount);
			string strName;
			Assert.True(ioi.GetDataType(5, out strName));
			Assert.Equal("TIMER", strName);
			Assert.Equal(82u, ioi.m_stDataTypeList[7].m_stSubItems[1].m_ulDimension0);
			Assert.Equal("T", ioi.m_IOIEntryList[0].m_strTagName);

			bool bModified;
			int MyType, Outer;
			// The array is the type name followed by pairs of member name and member type.
			Assert.True(ioi.AddDataType(new string[] { "MyType", "a", "DINT", "b", "TIMER" }, out bModified, out MyType));
			Assert.True(ioi.AddDataType(new string[] { "Outer", "m", "MyType", "n", "INT[4]" }, out bModified, out Outer));
			// The first type added takes index 9, the first one after the standard types.
			Assert.Equal(9, MyType);
			Assert.Equal(2 + 9, ioi.m_stDataTypeList[MyType].m_usTotalNoOfSubItems);
			// The totals nest: Outer's 2 + 11 counts its own two members plus all 11 of MyType's.
			Assert.Equal(2 + 11, ioi.m_stDataTypeList[Outer].m_usTotalNoOfSubItems);
			// The member type "INT[4]" gives member n a first dimension of 4.
			Assert.Equal(4u, ioi.m_stDataTypeList[Outer].m_stSubItems[1].m_ulDimension0);

			IOIEntry tag = ioi.m_IOIEntryList[0];
			// Retyping the tag to Outer makes the expansion list Outer's members.
			tag.m_usDataType = (ushort)Outer;
			IOIEntry[] members = ioi.GetSubItemEntryList(tag);
			Assert.Equal(13, members.Length);
			// The members come depth first: m at layer 1, then MyType's a and b at layer 2, then
			// the first member under b at layer 3.
			Assert.Equal(new string[] { "m", "a", "b", "PRE" }, new string[] { members[0].m_strTagName, members[1].m_strTagName, members[2].m_strTagName, members[3].m_strTagName });
			Assert.Equal(new int[] { 1, 2, 2, 3 }, new int[] { members[0].m_usLayer, members[1].m_usLayer, members[2].m_usLayer, members[3].m_usLayer });
			Assert.Equal(0xffff, members[2].m_usDeviceCode);

			uint ulDim0, ulDim1, ulDim2;
			// Up to three comma-separated dimensions are split off, leaving the base name.
			Assert.Equal("X", ioi.SplitDataType("X[2,3,4]", out ulDim0, out ulDim1, out ulDim2));
			Assert.Equal(new uint[] { 2, 3, 4 }, new uint[] { ulDim0, ulDim1, ulDim2 });
			// A dimension that is no number leaves a name that no data type has
			Assert.Equal("DINT[x]", ioi.SplitDataType("DINT[x]", out ulDim0, out ulDim1, out ulDim2));
			Assert.Equal(0u, ulDim0);

			// The IOIFile that made a file can read one
			IOIFile made = new IOIFile();
			byte[] data;
			made.CreateIOIFile(4, "FILE", 1, out data);
			Assert.True(made.Initialize(ext, 4));
			Assert.Equal(9, made.m_DataTypeCount);
		}

		[Fact]
		public void IOIFile_DeleteDataType_RenumbersTheLaterTypes()
		{
			EXTFile ext;
			IOIFile ioi = ReadIOIFile(out ext);
			bool bModified;
			int Index;
			// The three types take indexes 9, 10 and 11, and the count goes from 9 to 12.
			ioi.AddDataType(new string[] { "Spare", "x", "INT" }, out bModified, out Index);
			ioi.AddDataType(new string[] { "MyType", "a", "DINT" }, out bModified, out Index);
			ioi.AddDataType(new string[] { "Outer", "m", "MyType" }, out bModified, out Index);

			// Index 5 is the standard TIMER type, which cannot be deleted.
			Assert.False(ioi.DeleteDataType(5));
			// Deleting Spare at 9 moves MyType to 9 and Outer to 10, and the count falls from 12
			// to 11. Outer's member that points to MyType is renumbered from 10 to 9.
			Assert.True(ioi.DeleteDataType(9));

			Assert.Equal(11, ioi.m_DataTypeCount);
			Assert.Equal(9, (int)ioi.m_TblDataTypes["MyType"]);
			Assert.Equal(10, (int)ioi.m_TblDataTypes["Outer"]);
			Assert.Equal(9, ioi.m_stDataTypeList[10].m_stSubItems[0].m_usDataType);
			Assert.False(ioi.m_TblDataTypes.ContainsKey("Spare"));
		}

		[Fact]
		public void TagListEditor_SavesStructureTagsWithTheirMembers()
		{
			EXTFile ext;
			IOIFile ioi = ReadIOIFile(out ext);
			bool bModified;
			int MyType;
			ioi.AddDataType(new string[] { "MyType", "a", "DINT", "b", "TIMER" }, out bModified, out MyType);
			IOIEntry tag = ioi.m_IOIEntryList[0];
			tag.m_usDataType = (ushort)MyType;
			ioi.SaveIOIFile(new IOIEntry[] { tag });

			IOIEntryList editor = new IOIEntryList();
			Assert.True(editor.Initialize(ext, new XMLFile(), 4));
			// Pressing OK on the tag list is expected to save the file again and set
			// m_bFileChanged.
			TestHost.Call(editor, "btOK_Click");
			Assert.True(editor.m_bFileChanged);

			IOIFile saved = new IOIFile();
			saved.Initialize(ext, 4);
			// 12 entries are saved: the tag T, MyType's members a and b at layer 1, and 9 entries
			// at layer 2 under b, ending with entries[11].
			Assert.Equal(1 + 2 + 9, saved.m_IOIEntryCount);
			IOIEntry[] entries = saved.m_IOIEntryList;
			Assert.Equal("T", entries[0].m_strTagName);
			Assert.Equal(0xffff, entries[0].m_usDeviceCode);
			Assert.Equal("b", entries[2].m_strTagName);
			Assert.Equal(1, entries[2].m_usLayer);
			Assert.Equal("ER", entries[11].m_strTagName);
			Assert.Equal(2, entries[11].m_usLayer);
			Assert.Equal("MyType", saved.m_stDataTypeList[MyType].m_strName);
		}

		[Fact]
		public void DataType_ExpandsStructureArraysAndKeepsStandardTypes()
		{
			EXTFile ext;
			IOIFile ioi = ReadIOIFile(out ext);
			DataType dlg = new DataType();
			dlg.Initialize(ioi, ioi.m_IOIEntryList);
			// Typing a name that no type has yet makes the dialog define a new type, Pair.
			TestHost.Field<ComboBox>(dlg, "cbDataType").Text = "Pair";
			DataTable members = TestHost.Field<DataTable>(dlg, "m_DataTypeMembersTable");
			members.Rows.Add("c", "COUNTER[2]");
			members.Rows.Add("cx", "DINT");
			members.Rows.Add("f", "BOOL[32]");

			TestHost.Call(dlg, "btOK_Click");

			IOIDataType pair = ioi.m_stDataTypeList[dlg.m_DataTypeIndex];
			Assert.Equal("Pair", pair.m_strName);
			// The array COUNTER[2] is expanded into the members c[0] and c[1], while BOOL[32]
			// stays one member with a first dimension of 32.
			Assert.Equal(new string[] { "c[0]", "c[1]", "cx", "f" }, Array.ConvertAll(pair.m_stSubItems, s => s.m_strName));
			Assert.Equal(32u, pair.m_stSubItems[3].m_ulDimension0);
			// The test expects four direct members plus two groups of seven, one group for each
			// COUNTER element.
			Assert.Equal(4 + 7 + 7, pair.m_usTotalNoOfSubItems);

			// Shown again, the expanded array is one member, and the member after it stays
			DataType view = new DataType();
			view.Initialize(ioi, ioi.m_IOIEntryList);
			TestHost.Call(view, "DataType_Load");
			TestHost.Field<ComboBox>(view, "cbDataType").SelectedIndex = dlg.m_DataTypeIndex;
			DataTable shown = TestHost.Field<DataTable>(view, "m_DataTypeMembersTable");
			// Shown again, the two expanded elements are one row, c COUNTER[2], and cx still
			// follows it.
			Assert.Equal(new string[] { "c COUNTER[2]", "cx DINT", "f BOOL[32]" }, Array.ConvertAll(shown.Select(), r => r["Name"] + " " + r["Data Type"]));

			// A standard type is never deleted
			DataType standard = new DataType();
			standard.Initialize(ioi, ioi.m_IOIEntryList);
			TestHost.Field<ComboBox>(standard, "cbDataType").Text = "TIMER";
			TestHost.Call(standard, "btDelete_Click");
			Assert.False(standard.m_DataTypeDeleted);
			// TIMER is refused, so the count stays at 10: the 9 standard types plus Pair.
			Assert.Equal(10, ioi.m_DataTypeCount);
		}

		private static TagEdit EditTag(int DataType, decimal Dim0, decimal Dim1, decimal Dim2)
		{
			TagEdit dlg = new TagEdit();
			// The index passed to EditTag picks from this list: 2 is DINT, 4 is BOOL and 5 is
			// TIMER.
			dlg.m_strDataTypes = new string[] { "INT", "REAL", "DINT", "SINT", "BOOL", "TIMER" };
			dlg.m_stIOIEntry.m_strTagName = "Tag_1";
			// The dialog is loaded before the fields are set, so what the load puts in the fields
			// does not replace the test's values.
			TestHost.Call(dlg, "TagEdit_Load");
			TestHost.Field<NumericUpDown>(dlg, "udDim0").Value = Dim0;
			TestHost.Field<NumericUpDown>(dlg, "udDim1").Value = Dim1;
			TestHost.Field<NumericUpDown>(dlg, "udDim2").Value = Dim2;
			TestHost.Field<ComboBox>(dlg, "cbDataType").SelectedIndex = DataType;
			TestHost.Call(dlg, "btOK_Click");
			return dlg;
		}

		[Fact]
		public void TagEdit_DimensionRules()
		{
			// A zero dimension clears the later ones
			TagEdit dlg = EditTag(2, 4, 0, 3);
			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			Assert.Equal(new uint[] { 4, 0, 0 }, new uint[] { dlg.m_stIOIEntry.m_ulDimension0, dlg.m_stIOIEntry.m_ulDimension1, dlg.m_stIOIEntry.m_ulDimension2 });
			Assert.Equal("Tag_1", dlg.m_stIOIEntry.m_strTagName);
			Assert.Equal(2, dlg.m_stIOIEntry.m_usDataType);

			// A dimension of 1 is no array
			Assert.Equal(0u, EditTag(5, 1, 0, 0).m_stIOIEntry.m_ulDimension0);

			// Choosing BOOL clears the second and third dimensions
			dlg = EditTag(4, 64, 5, 5);
			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			Assert.Equal(0u, dlg.m_stIOIEntry.m_ulDimension1);

			// More than 2^32 elements are refused
			Assert.NotEqual(DialogResult.OK, EditTag(2, 70000, 70000, 0).DialogResult);
		}

		[Fact]
		public void EXTFile_SavesLoadsAndLimitsTheSize()
		{
			DriverAPI api = TestHost.Settings(DRIVER);
			EXTFile ext = new EXTFile();
			ext.LoadEXTFile(api, 35);
			ext.SetEXTModelInfo(4, "first", 1);
			ext.SetExtFileData(4, new byte[100]);
			ext.SetEXTModelInfo(7, "second", 2);
			ext.SetExtFileData(7, new byte[] { 1, 2, 3 });
			// A slot with a count of 0 is not in use, so GetImage does not save it, and after
			// loading it reports not in use.
			ext.SetEXTModelInfo(5, "unused", 0);
			ext.SaveEXTFile();

			EXTFile loaded = new EXTFile();
			loaded.LoadEXTFile(api, 35);
			string strName;
			int Counter;
			byte[] Data;
			Assert.True(loaded.GetEXTModelInfo(7, out strName, out Counter));
			Assert.Equal("SECOND", strName);
			Assert.Equal(2, Counter);
			loaded.GetExtFileData(7, out Data);
			Assert.Equal(new byte[] { 1, 2, 3 }, Data);
			Assert.False(loaded.GetEXTModelInfo(5, out strName, out Counter));

			// Loaded once: what is in memory is kept
			loaded.SetEXTModelInfo(7, "second", 3);
			// The second LoadEXTFile returns at once because m_strFileName is set, so the count 3
			// set in memory stays.
			loaded.LoadEXTFile(api, 35);
			loaded.GetEXTModelInfo(7, out strName, out Counter);
			Assert.Equal(3, Counter);

			// Changing slot 7's count from 2 to 3 does not change the image length L, so the limit
			// is L + 10. CheckEXTFileSize works out L - 3 + size: with 13 that is L + 10, which
			// fits, and with 14 it is L + 11, which does not.
			loaded.m_ulMaxEXTFileSize = (uint)new FileInfo(Path.Combine(api.Folder, EXTFile.EXT_FILE_NAME)).Length + 10;
			Assert.True(loaded.CheckEXTFileSize(7, 3 + 10));
			Assert.False(loaded.CheckEXTFileSize(7, 3 + 11));

			// Deleting sets the count to 0, which frees the slot.
			loaded.DeleteExtFileData(4);
			Assert.False(loaded.GetEXTModelInfo(4, out strName, out Counter));
		}

		[Fact]
		public void XMLFile_IsReadBesideTheAssembly()
		{
			string strXml = Path.Combine(Path.GetDirectoryName(typeof(XMLFile).Assembly.Location), XMLFile.XML_FILE_NAME);
			try
			{
				// The file is written beside the test's assembly, and the finally block deletes it
				// so that no later test reads it.
				File.WriteAllText(strXml, "<EtherNetIPNativeSettings><MaxTagCount>100</MaxTagCount><MaxEXTFileSize>5</MaxEXTFileSize></EtherNetIPNativeSettings>");
				Assert.Equal(100, new XMLFile().m_MaxTagCount);
				// Also while another program has it open and lets others only read it
				using (new FileStream(strXml, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					Assert.Equal(100, new XMLFile().m_MaxTagCount);
				}
				// MaxEXTFileSize is read as kilobytes, so 5 becomes 5 × 1024 bytes on the page's
				// EXTFile.
				Assert.Equal(5u * 1024, TestHost.Field<EXTFile>(new MachineLANControl(), "m_EXTFile").m_ulMaxEXTFileSize);

				// With these values the test expects the defaults: TAG_COUNT_DEFAULT for a count
				// of 0, and 512 × 1024 bytes for a size of 2000.
				File.WriteAllText(strXml, "<EtherNetIPNativeSettings><MaxTagCount>0</MaxTagCount><MaxEXTFileSize>2000</MaxEXTFileSize></EtherNetIPNativeSettings>");
				XMLFile defaults = new XMLFile();
				Assert.Equal(XMLFile.TAG_COUNT_DEFAULT, defaults.m_MaxTagCount);
				Assert.Equal(512u * 1024, defaults.m_ulMaxEXTFileSize);
			}
			finally
			{
				File.Delete(strXml);
			}
		}
	}
}
