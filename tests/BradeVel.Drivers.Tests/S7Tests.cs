/*
 * Tests the S7 serial driver's property object through TestHost. Each test writes a node settings
 * file and binds a DriverProperty to it, then builds a group's page with NewGUI and loads it with
 * DoDataExchange(false). It then changes controls, saves with DoDataExchange(true), and reads the
 * stored keys back through the DriverAPI indexer. Summaries, name strings and InQuiry are checked
 * without building pages.
 */
using System;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using BradeVel.Drivers.SIES7SIO;
using Xunit;

namespace BradeVel.Drivers.Tests
{
	public class S7Tests
	{
		/// <summary>
		/// The defaults file is DRIVER + ".ini" beside the test assembly, which TestHost.SettingsIn
		/// passes to DriverAPI.
		/// </summary>
		private const string DRIVER = "BradeVel.Drivers.SIES7SIO";

		/// <summary>
		/// These lines become node.ini, with bracketed sections followed by their key=value lines.
		/// For example, speed=0192 loads as "19200" in the combo, and timeout 10 and retry 5 are
		/// the values that survive out-of-range edits below.
		/// </summary>
		private static readonly string[] OTHER_VALUES = {
			"[sio]", "siotype=4", "speed=0192", "length=2", "parity=4", "stop=2", "flow=4",
			"timeout=10", "retry=5", "txwait=20", "[node]", "EnableBCC=0", "model=1" };

		/// <summary>
		/// Each call makes a new DriverProperty on the same api, so two pages built from one api
		/// edit the same settings. The page is loaded before it is returned so its controls hold
		/// the stored values.
		/// </summary>
		private static T Page<T>(DriverAPI api, string strGroup) where T : BradeVel.BaseClasses.EditDriver.DriverControl
		{
			T page = (T)TestHost.Start<SIES7SIO.DriverProperty>(api).NewGUI(TestHost.ID, strGroup);
			page.DoDataExchange(false);
			return page;
		}

		[Fact]
		public void NewGUI_BuildsThePageOfEachGroup()
		{
			DriverAPI api = TestHost.Settings(DRIVER);
			SIES7SIO.DriverProperty prop = TestHost.Start<SIES7SIO.DriverProperty>(api);

			// The serial and node groups give their own page types. The three device groups share
			// DeviceControl, which keeps the group name and the same DriverAPI. An unknown group
			// gives null.
			Assert.IsType<SIES7SIO.PortSIOControl>(prop.NewGUI(TestHost.ID, "guiportsio"));
			Assert.IsType<MachineSIOControl>(prop.NewGUI(TestHost.ID, "guimachinesio"));
			foreach (string strGroup in new string[] { "guibitdevice", "guiworddevice", "guidsystemdevice" })
			{
				DeviceControl ctl = Assert.IsType<DeviceControl>(prop.NewGUI(TestHost.ID, strGroup));
				Assert.Equal(strGroup, ctl.Group);
				Assert.Same(api, ctl.DriverAPIs);
			}
			Assert.Null(prop.NewGUI(TestHost.ID, "guinothing"));
		}

		[Fact]
		public void SerialPage_LoadsAndSavesTheSioKeys()
		{
			DriverAPI api = TestHost.Settings(DRIVER, OTHER_VALUES);
			SIES7SIO.PortSIOControl page = Page<SIES7SIO.PortSIOControl>(api, "guiportsio");

			ComboBox cbSpeed = (ComboBox)page.ControlGet("cbSpeed");
			Assert.Equal(7, cbSpeed.Items.Count);
			Assert.Equal("19200", cbSpeed.Text);
			// With OTHER_VALUES loaded, rdRS422_4 is checked and rdRS422_2, rdFlowXONXOFF and
			// panel2 come up disabled.
			Assert.True(((RadioButton)page.ControlGet("rdRS422_4")).Checked);
			Assert.False(page.ControlGet("rdRS422_2").Enabled);
			Assert.False(page.ControlGet("rdFlowXONXOFF").Enabled);
			Assert.False(page.ControlGet("panel2").Enabled);
			Button bn = (Button)page.ControlGet("bnDefault");
			// bnDefault sits flush in the page's bottom-right corner.
			Assert.Equal(new System.Drawing.Point(page.Width - bn.Width, page.Height - bn.Height), bn.Location);

			cbSpeed.SelectedIndex = 6;
			((RadioButton)page.ControlGet("rdParityNone")).Checked = true;
			((NumericUpDown)page.ControlGet("udTxWait")).Value = 255;
			// Out of range: timeout 0 and retry 256 are not saved
			((NumericUpDown)page.ControlGet("udTimeout")).Value = 0;
			((NumericUpDown)page.ControlGet("udRetry")).Value = 256;
			// The save returns 0. Speed index 6 is stored as "1152" and parity None as "1", and
			// txwait 255 is kept, while timeout 0 and retry 256 leave 10 and 5.
			Assert.Equal(0u, page.DoDataExchange(true));

			Assert.Equal("1152", api["[sio],speed"]);
			Assert.Equal("1", api["[sio],parity"]);
			Assert.Equal("255", api["[sio],txwait"]);
			Assert.Equal("10", api["[sio],timeout"]);
			Assert.Equal("5", api["[sio],retry"]);
		}

		[Fact]
		public void NodePage_LoadsAndSavesBccAndMnemonics()
		{
			DriverAPI api = TestHost.Settings(DRIVER, OTHER_VALUES);
			MachineSIOControl page = Page<MachineSIOControl>(api, "guimachinesio");

			// Field reads the page's control fields by reflection, since they need not be public.
			// EnableBCC=0 loads unchecked and model=1 loads as German.
			Assert.False(TestHost.Field<CheckBox>(page, "chBCCEnable").Checked);
			Assert.True(TestHost.Field<RadioButton>(page, "rdGermanMnemonics").Checked);

			TestHost.Field<CheckBox>(page, "chBCCEnable").Checked = true;
			TestHost.Field<RadioButton>(page, "rdEnglishMnemonics").Checked = true;
			page.DoDataExchange(true);

			// English mnemonics save as model 0, and any saved change sets m_bChanged.
			Assert.Equal("1", api["[node],EnableBCC"]);
			Assert.Equal("0", api["[node],model"]);
			Assert.True(api.m_bChanged);
		}

		[Fact]
		public void DefaultButton_RestoresTheDefaults()
		{
			DriverAPI api = TestHost.Settings(DRIVER, OTHER_VALUES);
			MachineSIOControl node = Page<MachineSIOControl>(api, "guimachinesio");
			SIES7SIO.PortSIOControl sio = Page<SIES7SIO.PortSIOControl>(api, "guiportsio");

			// Raise calls Control.OnClick so the Default handlers run without a form on screen.
			// Saving afterwards stores the defaults checked below.
			TestHost.Raise(node.bnDefault, "OnClick", EventArgs.Empty);
			TestHost.Raise(sio.ControlGet("bnDefault"), "OnClick", EventArgs.Empty);
			node.DoDataExchange(true);
			sio.DoDataExchange(true);

			Assert.Equal("1", api["[node],EnableBCC"]);
			Assert.Equal("0", api["[node],model"]);
			Assert.Equal("0096", api["[sio],speed"]);
			Assert.Equal("1", api["[sio],siotype"]);
			Assert.Equal("3", api["[sio],timeout"]);
		}

		[Fact]
		public void Summaries_ShowTitledStoredValues()
		{
			SIES7SIO.DriverProperty prop = TestHost.Start<SIES7SIO.DriverProperty>(TestHost.Settings(DRIVER, OTHER_VALUES));

			string strNode = (string)prop.GetPropertySummary(TestHost.ID, "[node,summary]");
			Assert.Contains("Enable BCC: No", strNode);
			Assert.Contains("Mnemonics: German", strNode);
			string strSio = (string)prop.GetPropertySummary(TestHost.ID, "[sio,summary]");
			Assert.Contains("Speed (bps): 19200", strSio);
			Assert.Contains("Parity: Odd", strSio);
			Assert.DoesNotContain("English", strNode);
			// A summary key with no matching section gives null.
			Assert.Null(prop.GetPropertySummary(TestHost.ID, "[device,summary]"));
		}

		[Fact]
		public void NameAndMaker_ComeFromTheStringResources()
		{
			// Name and maker need no SetDriverAPIs call.
			SIES7SIO.DriverProperty prop = new SIES7SIO.DriverProperty();

			Assert.Equal("S7 serial (SIO)", prop.GetPropertyName(TestHost.ID));
			Assert.Equal("Siemens", prop.GetPropertyMakerName(TestHost.ID));
		}

		[Fact]
		public void InQuiry_AnswersForPageGroupsOnly()
		{
			SIES7SIO.DriverProperty prop = TestHost.Start<SIES7SIO.DriverProperty>(TestHost.Settings(DRIVER));

			Assert.Equal(0u, prop.InQuiry(TestHost.ID, "guiportsio"));
			Assert.Equal(0u, prop.InQuiry(TestHost.ID, "guibitdevice"));
			// Page groups answer 0, while a summary key answers 0x80008000.
			Assert.Equal(0x80008000u, prop.InQuiry(TestHost.ID, "[node,summary]"));
		}
	}
}
