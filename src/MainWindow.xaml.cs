/*
 * Main WPF window of a chip debugging and download tool: it keeps device and port state, 1024-byte
 * eFuse buffers, CRC constants and one cached settings page per chip family, and rebuilds its tab
 * control for the selected chip body. The constructor builds the XAML controls, zeroes the
 * buffers, disables the debug and I2C buttons, enumerates devices and prepares a 200 ms timer
 * without starting it. InitUserControl clears the mode radio buttons, reloads the saved mode from
 * application settings and picks the eFuse write file for the current chip mode. InitModeSelection
 * mirrors that saved mode into the radio buttons, for the FT3206 chip only. InitTabCtrl creates
 * each chip's pages on first use, reuses them afterwards, hands each one m_sMotorParamCfg, and
 * ends every layout with a Download tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml;
using System.Windows.Media.Animation;
using System.Windows.Documents;
using Microsoft.Win32;
using System.Runtime.InteropServices.ComTypes;
using Prod_FT1128Debugger;
using Prod_FT1128Debugger.Properties;


namespace Prod_FT1128Debugger
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Win32 call that sends a string to an attached debugger's output; CharSet.Auto marshals
		/// it as Unicode on NT-based Windows.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern void OutputDebugString(string message);

		private FileScriptParser m_commonConfigSetting;

		/// <summary>
		/// These values match the Windows WM_DEVICECHANGE message (0x0219) and its wParam event
		/// codes for a device arriving (0x8000) and being fully removed (0x8004).
		/// </summary>
		public const int WM_DEVICE_CHANGE = 0x0219;
		private const int DBT_DEVICEARRIVAL = 0x8000;
		private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
		private XmlDocument document = null;

		/// <summary>
		/// Parameters of a 16-bit CRC: start value 0xFFFF and generator polynomial 0x1021, which is
		/// x^16 + x^12 + x^5 + 1, the CCITT polynomial.
		/// </summary>
		public const ushort CRC_SEED = 0xFFFF;
		public const ushort POLY16 = 0x1021;
		public BackgroundWorker bw = null;
		/// <summary>
		/// Each buffer holds exactly 1024 bytes. InitEfuseBuffer loops to a hard-coded 1024, so a
		/// change to the size here must also change those loops.
		/// </summary>
		public byte[] m_byEfuseArr = new byte[1024];
		public byte[] m_byReadEfuseArr = new byte[1024];
		private System.Windows.Media.Animation.Storyboard myStoryboard;
        private System.Windows.Media.Animation.Storyboard myStaustStoryboard;
        /// <summary>
        /// Created in the constructor with a 200 ms interval but not started there; ticks arrive on
        /// the UI thread because it is a DispatcherTimer.
        /// </summary>
        private DispatcherTimer timer;
        private DateTime dtBeginTime, dtEndTime;

        private List<string> arrDeviceSN = new List<string>();
        private List<string> arrPulloutDeviceSN = new List<string>();
        /// <summary>
        /// Public so other windows and pages can read the device list directly.
        /// </summary>
        public List<CDevListItemData> m_DevList = new List<CDevListItemData>();

        private ushort m_wHubIndex = 0;		//current Hubindex
		private ushort m_wPortIndex = 0;	//current PortIndex
		private uint m_dwOkFailFlag = 0;

		public byte m_byChipMode = SelectChipDevPage2Window.EFUSE_FT3206;		//3206
		public byte m_byEntryI2CFlag = 0;	//Privately define Debugger mode （0：normal I2C Mode 1：I2C Download Mode）
		private List<DllDebuggerAPI.S_DevMapInfo> arrPortMapInfo = new List<DllDebuggerAPI.S_DevMapInfo>();

		/// <summary>
		/// Pages are created lazily by InitTabCtrl and kept in these fields, so switching chip
		/// bodies and back reuses the same page instances instead of building new ones.
		/// </summary>
		private FT3206BasicUC m_ucFt3206BasicPg = null;
		private FT1128BasicUC m_ucFt1128Basicpg = null;				//1128 basic page
		private FT1128AdvanceUC m_ucFt1128AdvPg = null;				//1128 advanced page
		private FT1128CloseLoopUC m_ucFt1128CloseLoopPg = null;		//1128 closeloop page
		private FTAsicWriteUC m_ucAsicWritePg = null;

		private FT1007S1BasicUC m_ucFt1007S1BasicPg = null;			//1007 S1 basic page
		private BELBERO_MVBasicUC m_ucBelbero_MVBasicpg = null;		//1007 MV basic page
		private BELBERO_MVAdvanceUC m_ucBelbero_MVAdvPg = null;		//1007 MV advanced page
		private BELBERO_MVCloseLoopUC m_ucBelbero_MVCloseLoopPg = null;	//1007 MV closeloop page

		private FT3107BasicUC m_ucFt3107Basicpg = null;			//3107 basic page
		private FT3107AdvanceUC m_ucFt3107AdvPg = null;				//3107 advanced page
		private FT3107CloseLoopUC m_ucFt3107CloseLoopPg = null;		//3107 closeloop page

		/// <summary>
		/// The same field is handed to every settings page and to the download page each time
		/// InitTabCtrl runs, so a page that is reused always gets the current value of this field.
		/// </summary>
		public ParamStructureDef m_sMotorParamCfg = new ParamStructureDef();
		public byte[] m_byREfuseArr = new byte[1024];
		public byte[] m_byAdminREfuseBitArr = new byte[1024];
		EfuseTable m_sEfuseObj = new EfuseTable();
		DllDebuggerAPI.S_PreReg sPreReg = new DllDebuggerAPI.S_PreReg();
		private byte m_byCurrentMode = 0;			//0：standard mode 1：auto mode1 2：auto mode2 3：manual mode
		/// <summary>
		/// Keeping the callback delegate in a field keeps it reachable for the lifetime of the
		/// window, which matters if it is passed to native code that calls it later.
		/// </summary>
		DllDebuggerAPI.PFN_GPL32DownloaderCallback pfnStatusCallback = new DllDebuggerAPI.PFN_GPL32DownloaderCallback(DllDebuggerAPI._DeviceStatusCallback);
		int i32Flag = 0;
		private byte m_byDebugFlag = 0;
		private byte m_byTabIndex = 0;

		public MainWindow()
		{
			// InitializeComponent must run first: the named controls used by InitControlEvent and
			// the button lines below only exist after the XAML is loaded.
			this.InitializeComponent();
			InitControlEvent();
            m_wHubIndex = 0;
            m_wPortIndex = 0;
			m_byCurrentMode = 0;
			m_byChipMode = SelectChipDevPage2Window.EFUSE_FT3206;		//default 3206
			InitEfuseBuffer();

			// Debug and I2C entry/exit stay disabled from start-up.
			btnDebug.IsEnabled = false;
			btn_EntryI2C.IsEnabled = false;
			btn_ExitI2C.IsEnabled = false;

			commonConfigSetting = new FileScriptParser();
			i32Flag = 1;
			// Device enumeration runs once during construction, after the parser and flag are set
			// up.
			EnumDevice();

			timer = new DispatcherTimer();
			timer.Interval = TimeSpan.FromMilliseconds(200);
			// The handler is attached but the timer is not started here, so no ticks occur until
			// something calls Start.
			timer.Tick += new EventHandler(timer_Tick);

			m_byEntryI2CFlag = 0;		//default is normal I2C mode
		}

		/// <summary>
		/// Zeroes m_byEfuseArr, m_byReadEfuseArr and m_byREfuseArr byte by byte; res is never
		/// changed, so the method always returns 0.
		/// </summary>
		private int InitEfuseBuffer()
		{
			int i = 0;
			int res = 0;

            for (i = 0; i < 1024; i++)
            {
                m_byEfuseArr[i] = (byte)0;
            }
            for (i = 0; i < 1024; i++)
            {
                m_byReadEfuseArr[i] = (byte)0;
            }
            for (i = 0; i < 1024; i++)
            {
                m_byREfuseArr[i] = (byte)0;
            }

            return res;
		}

		/// <summary>
		/// Only acts when the chip is FT3206; modes 1, 2 and 3 each check exactly one of the three
		/// mode radio buttons. Mode 0 or any other value leaves the buttons untouched, so they keep
		/// whatever state they had.
		/// </summary>
		private void InitModeSelection()
		{
			if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)		//3206
			{
				if (m_byCurrentMode == 1)
				{
					radioButton_AutoMode1.IsChecked = true;
					radioButton_AutoMode2.IsChecked = false;
					radioButton_ManualMode.IsChecked = false;
				}
				else if (m_byCurrentMode == 2)
				{
					radioButton_AutoMode1.IsChecked = false;
					radioButton_AutoMode2.IsChecked = true;
					radioButton_ManualMode.IsChecked = false;
				}
				else if (m_byCurrentMode == 3)
				{
					radioButton_AutoMode1.IsChecked = false;
					radioButton_AutoMode2.IsChecked = false;
					radioButton_ManualMode.IsChecked = true;
				}
			}
		}

		/// <summary>
		/// Call before InitModeSelection, since this clears all five radio buttons and loads
		/// m_byCurrentMode from Settings.Default.CurrentMode, which InitModeSelection then reads.
		/// </summary>
		public void InitUserControl()
		{
			radioBtn_EntryI2CMode.IsChecked = false;
			radioBtn_ExitI2CMode.IsChecked = false;

			radioButton_AutoMode1.IsChecked = false;
			radioButton_AutoMode2.IsChecked = false;
			radioButton_ManualMode.IsChecked = false;

			m_byCurrentMode = (byte)Settings.Default.CurrentMode;

			// Each chip mode has its own write file under UserConfigFile, resolved against
			// Environment.CurrentDirectory, the process working directory, which need not be the
			// executable's folder. A chip mode outside these five leaves m_strWriteBinFile
			// unchanged.
			if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)		//3206
			{
				m_strWriteBinFile = Environment.CurrentDirectory + "\\UserConfigFile\\Ft3206WriteEfuse.bin";
			}
			else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)		//1128
			{
				m_strWriteBinFile = Environment.CurrentDirectory + "\\UserConfigFile\\Ft1128WriteEfuse.bin";
			}
			else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)		//1007 HV
			{
				m_strWriteBinFile = Environment.CurrentDirectory + "\\UserConfigFile\\Belbero_HVWriteEfuse.bin";
			}
			else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)	//1007 MV
			{
				m_strWriteBinFile = Environment.CurrentDirectory + "\\UserConfigFile\\Belbero_MVWriteEfuse.bin";
			}
			else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)	//3107
			{
				m_strWriteBinFile = Environment.CurrentDirectory + "\\UserConfigFile\\Ft3107WriteEfuse.bin";
			}
		}

		/// <summary>
		/// Rebuilds the tab control for one chip body: 0 gives Setting1 and Download, 2 gives
		/// Setting1 and Download, and 1, 3 and 4 give Setting1, Setting2, CloseLoop and Download.
		/// Any other index leaves the control empty. LoadDefaultConfig runs only when a page is
		/// first created, so a reused page keeps its edited values. The method always returns 0.
		/// </summary>
		private int InitTabCtrl(byte byBodySelectionIdx)
		{
			bool ret = false;
			// Removing the old tabs first keeps the previous chip's pages from staying visible
			// next to the new ones.
			tabControl1.Items.Clear();

			if (byBodySelectionIdx == 0)     //ft3206C10
			{
				if (m_ucFt3206BasicPg == null)
				{
					m_ucFt3206BasicPg = new FT3206BasicUC();
					m_ucFt3206BasicPg.m_sMotorParamCfg = m_sMotorParamCfg;
					ret = m_ucFt3206BasicPg.LoadDefaultConfig();
				}
				else
				{
					m_ucFt3206BasicPg.m_sMotorParamCfg = m_sMotorParamCfg;
				}

				TabItem tbItem1 = new TabItem();
				tbItem1.Header = "Setting1";

				// A WPF element can have only one logical parent. A reused page is still the
				// content of the TabItem from the previous rebuild, so that holder's content is
				// cleared before the page goes into the new TabItem; without this, assigning
				// Content would throw InvalidOperationException.
				DependencyObject parent = m_ucFt3206BasicPg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem1.Content = m_ucFt3206BasicPg;
				tabControl1.Items.Add(tbItem1);

				// The Download page is shared by every chip body and is created only once.
				if (m_ucAsicWritePg == null)
				{
					m_ucAsicWritePg = new FTAsicWriteUC();
					m_ucAsicWritePg.m_sMotorParamCfg = m_sMotorParamCfg;
				}
				else
				{
					m_ucAsicWritePg.m_sMotorParamCfg = m_sMotorParamCfg;
				}

				// This branch also passes the current chip mode to the download page before
				// showing it.
				m_ucAsicWritePg.SetCurrentBodyType(m_byChipMode);
				TabItem tbItem5 = new TabItem();
				tbItem5.Header = "Download";

				parent = m_ucAsicWritePg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem5.Content = m_ucAsicWritePg;
				tabControl1.Items.Add(tbItem5);
			}
			else if (byBodySelectionIdx == 1)    //ft1128
			{
				if (m_ucFt1128Basicpg == null)
				{
					m_ucFt1128Basicpg = new FT1128BasicUC();
					m_ucFt1128Basicpg.m_sMotorParamCfg = m_sMotorParamCfg;
					ret = m_ucFt1128Basicpg.LoadDefaultConfig();
				}
				else
				{
					m_ucFt1128Basicpg.m_sMotorParamCfg = m_sMotorParamCfg;
				}

				TabItem tbItem1 = new TabItem();
				tbItem1.Header = "  Setting1  ";

				DependencyObject parent = m_ucFt1128Basicpg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem1.Content = m_ucFt1128Basicpg;
				tabControl1.Items.Add(tbItem1);


				if (m_ucFt1128AdvPg == null)
				{
					m_ucFt1128AdvPg = new FT1128AdvanceUC();
					m_ucFt1128AdvPg.m_sMotorParamCfg = m_sMotorParamCfg;
					ret = m_ucFt1128AdvPg.LoadDefaultConfig();
				}
				else
				{
					m_ucFt1128AdvPg.m_sMotorParamCfg = m_sMotorParamCfg;
				}

				TabItem tbItem2 = new TabItem();
				tbItem2.Header = "Setting2";

				parent = m_ucFt1128AdvPg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem2.Content = m_ucFt1128AdvPg;
				tabControl1.Items.Add(tbItem2);

				if (m_ucFt1128CloseLoopPg == null)
				{
					m_ucFt1128CloseLoopPg = new FT1128CloseLoopUC();
					m_ucFt1128CloseLoopPg.m_sMotorParamCfg = m_sMotorParamCfg;
					ret = m_ucFt1128CloseLoopPg.LoadDefaultConfig();
				}
				else
				{
					m_ucFt1128CloseLoopPg.m_sMotorParamCfg = m_sMotorParamCfg;
				}

				TabItem tbItem3 = new TabItem();
				tbItem3.Header = "CloseLoop";

				parent = m_ucFt1128CloseLoopPg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem3.Content = m_ucFt1128CloseLoopPg;
				tabControl1.Items.Add(tbItem3);

				// Same shared Download page as in the other branches, detached from its previous
				// tab in the same way.
				if (m_ucAsicWritePg == null)
				{
					m_ucAsicWritePg = new FTAsicWriteUC();
					m_ucAsicWritePg.m_sMotorParamCfg = m_sMotorParamCfg;
				}
				else
				{
					m_ucAsicWritePg.m_sMotorParamCfg = m_sMotorParamCfg;
				}
				TabItem tbItem5 = new TabItem();
				tbItem5.Header = "Download";

				parent = m_ucAsicWritePg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem5.Content = m_ucAsicWritePg;
				tabControl1.Items.Add(tbItem5);
			}
			else if (byBodySelectionIdx == 2)    //belbero_s1 
			{
				if (m_ucFt1007S1BasicPg == null)
				{
					m_ucFt1007S1BasicPg = new FT1007S1BasicUC();
					m_ucFt1007S1BasicPg.m_sMotorParamCfg = m_sMotorParamCfg;
					ret = m_ucFt1007S1BasicPg.LoadDefaultConfig();
				}
				else
				{
					m_ucFt1007S1BasicPg.m_sMotorParamCfg = m_sMotorParamCfg;
				}

				TabItem tbItem1 = new TabItem();
				tbItem1.Header = "  Setting1  ";

				DependencyObject parent = m_ucFt1007S1BasicPg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem1.Content = m_ucFt1007S1BasicPg;
				tabControl1.Items.Add(tbItem1);

				if (m_ucAsicWritePg == null)
				{
					m_ucAsicWritePg = new FTAsicWriteUC();
					m_ucAsicWritePg.m_sMotorParamCfg = m_sMotorParamCfg;
				}
				else
				{
					m_ucAsicWritePg.m_sMotorParamCfg = m_sMotorParamCfg;
				}
				// This branch also passes the current chip mode to the download page, as the
				// FT3206 branch does.
				m_ucAsicWritePg.SetCurrentBodyType(m_byChipMode);
				TabItem tbItem4 = new TabItem();
				tbItem4.Header = "Download";

				parent = m_ucAsicWritePg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem4.Content = m_ucAsicWritePg;
				tabControl1.Items.Add(tbItem4);
			}
			else if (byBodySelectionIdx == 3)    //belbero_mv
			{
				if (m_ucBelbero_MVBasicpg == null)
				{
					m_ucBelbero_MVBasicpg = new BELBERO_MVBasicUC();
					m_ucBelbero_MVBasicpg.m_sMotorParamCfg = m_sMotorParamCfg;
					ret = m_ucBelbero_MVBasicpg.LoadDefaultConfig();
				}
				else
				{
					m_ucBelbero_MVBasicpg.m_sMotorParamCfg = m_sMotorParamCfg;
				}

				TabItem tbItem1 = new TabItem();
				tbItem1.Header = "  Setting1  ";

				DependencyObject parent = m_ucBelbero_MVBasicpg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem1.Content = m_ucBelbero_MVBasicpg;
				tabControl1.Items.Add(tbItem1);

				if (m_ucBelbero_MVAdvPg == null)
				{
					m_ucBelbero_MVAdvPg = new BELBERO_MVAdvanceUC();
					m_ucBelbero_MVAdvPg.m_sMotorParamCfg = m_sMotorParamCfg;
					ret = m_ucBelbero_MVAdvPg.LoadDefaultConfig();
				}
				else
				{
					m_ucBelbero_MVAdvPg.m_sMotorParamCfg = m_sMotorParamCfg;
				}

				TabItem tbItem2 = new TabItem();
				tbItem2.Header = "Setting2";

				parent = m_ucBelbero_MVAdvPg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem2.Content = m_ucBelbero_MVAdvPg;
				tabControl1.Items.Add(tbItem2);

				if (m_ucBelbero_MVCloseLoopPg == null)
				{
					m_ucBelbero_MVCloseLoopPg = new BELBERO_MVCloseLoopUC();
					m_ucBelbero_MVCloseLoopPg.m_sMotorParamCfg = m_sMotorParamCfg;
					ret = m_ucBelbero_MVCloseLoopPg.LoadDefaultConfig();
				}
				else
				{
					m_ucBelbero_MVCloseLoopPg.m_sMotorParamCfg = m_sMotorParamCfg;
				}

				TabItem tbItem3 = new TabItem();
				tbItem3.Header = "CloseLoop";

				parent = m_ucBelbero_MVCloseLoopPg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem3.Content = m_ucBelbero_MVCloseLoopPg;
				tabControl1.Items.Add(tbItem3);

				if (m_ucAsicWritePg == null)
				{
					m_ucAsicWritePg = new FTAsicWriteUC();
					m_ucAsicWritePg.m_sMotorParamCfg = m_sMotorParamCfg;
				}
				else
				{
					m_ucAsicWritePg.m_sMotorParamCfg = m_sMotorParamCfg;
				}
				TabItem tbItem5 = new TabItem();
				tbItem5.Header = "Download";

				parent = m_ucAsicWritePg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem5.Content = m_ucAsicWritePg;
				tabControl1.Items.Add(tbItem5);
			}
			else if (byBodySelectionIdx == 4)    //ft3107
			{
				if (m_ucFt3107Basicpg == null)
				{
					m_ucFt3107Basicpg = new FT3107BasicUC();
					m_ucFt3107Basicpg.m_sMotorParamCfg = m_sMotorParamCfg;
					ret = m_ucFt3107Basicpg.LoadDefaultConfig();
				}
				else
				{
					m_ucFt3107Basicpg.m_sMotorParamCfg = m_sMotorParamCfg;
				}

				TabItem tbItem1 = new TabItem();
				tbItem1.Header = "  Setting1  ";

				DependencyObject parent = m_ucFt3107Basicpg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem1.Content = m_ucFt3107Basicpg;
				tabControl1.Items.Add(tbItem1);


				if (m_ucFt3107AdvPg == null)
				{
					m_ucFt3107AdvPg = new FT3107AdvanceUC();
					m_ucFt3107AdvPg.m_sMotorParamCfg = m_sMotorParamCfg;
					ret = m_ucFt3107AdvPg.LoadDefaultConfig();
				}
				else
				{
					m_ucFt3107AdvPg.m_sMotorParamCfg = m_sMotorParamCfg;
				}

				TabItem tbItem2 = new TabItem();
				tbItem2.Header = "Setting2";

				parent = m_ucFt3107AdvPg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem2.Content = m_ucFt3107AdvPg;
				tabControl1.Items.Add(tbItem2);

				if (m_ucFt3107CloseLoopPg == null)
				{
					m_ucFt3107CloseLoopPg = new FT3107CloseLoopUC();
					m_ucFt3107CloseLoopPg.m_sMotorParamCfg = m_sMotorParamCfg;
					ret = m_ucFt3107CloseLoopPg.LoadDefaultConfig();
				}
				else
				{
					m_ucFt3107CloseLoopPg.m_sMotorParamCfg = m_sMotorParamCfg;
				}

				TabItem tbItem3 = new TabItem();
				tbItem3.Header = "CloseLoop";

				parent = m_ucFt3107CloseLoopPg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem3.Content = m_ucFt3107CloseLoopPg;
				tabControl1.Items.Add(tbItem3);

				if (m_ucAsicWritePg == null)
				{
					m_ucAsicWritePg = new FTAsicWriteUC();
					m_ucAsicWritePg.m_sMotorParamCfg = m_sMotorParamCfg;
				}
				else
				{
					m_ucAsicWritePg.m_sMotorParamCfg = m_sMotorParamCfg;
				}
				TabItem tbItem5 = new TabItem();
				tbItem5.Header = "Download";

				parent = m_ucAsicWritePg.Parent;
				if (parent != null) parent.SetValue(ContentPresenter.ContentProperty, null);

				tbItem5.Content = m_ucAsicWritePg;
				tabControl1.Items.Add(tbItem5);
			}

			// Runs after all tabs for the selected body are in place, including when an unknown
			// index left the control empty.
			InitTabControlItems();

			return 0;
		}
		private void timer_Tick(object sender, EventArgs e)
		{
			if (DllDebuggerAPI._sTotalStepCnt > 0)
			{
			}
		}

		public int i32OptVal = 0;
		DoubleAnimation da;
		private string _strCurPath;
		private string m_strStopFile;
		private string m_strDebugFile;
		private string m_strReadBinFile;
		private string m_strWriteBinFile;
		/// <summary>
		/// These four values are ushort, the same 16-bit width as CRC_SEED and POLY16, and start at
		/// 0.
		/// </summary>
		public ushort m_wTgtSrcCrcVal = 0;
		public ushort m_wVerifyCrcVal = 0;
		private UInt32 m_dwRealDataLen = 0;
		public ushort m_wTgtSrcVal = 0;
	}
}
