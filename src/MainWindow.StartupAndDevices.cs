/*
 * Handles the main window's startup, USB device hot-plug tracking, chip selection and launching a
 * debug run. Window_Loaded sets up the pages and tabs and creates the BackgroundWorker.
 * CompleteWork then writes the elapsed time and result into the status bar. A message hook,
 * attached once the window handle exists, answers device-change messages by re-enumerating through
 * DllDebuggerAPI and calling EnumDevice. EnumDevice keeps arrDeviceSN, arrPortMapInfo and
 * m_DevList in step and turns the debug and I2C buttons on or off. m_byChipMode is set by the chip
 * combo box, and the load-default, tab-enable and bypass paths all branch on it.
 */
using FT3206GUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;


namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        #region Menu Item Event Function


        /// <summary>
        /// Reloads default settings into the pages of the chip currently selected, and each chip
        /// mode has its own set of pages. A chip mode not matched here changes nothing.
        /// </summary>
        void MenuLoadDefault_Click(object sender, RoutedEventArgs e)
        {
            bool bRet = true;
            // The FT3206 and BELBERO_HV pages are cleared before their defaults are loaded. The
            // other chips load defaults over their existing page content.
            if (m_byChipMode == (byte)emGuiMainPrg_Mode.MAIN_MODE_FT3206)
            {
                m_ucFt3206BasicPg.ClearUIContent();
                bRet  = m_ucFt3206BasicPg.LoadDefaultConfig();              
            }
            else if (m_byChipMode == (byte)emGuiMainPrg_Mode.MAIN_MODE_FT1128)
            {
                m_ucFt1128Basicpg.LoadDefaultConfig();
                m_ucFt1128AdvPg.LoadDefaultConfig();
                m_ucFt1128CloseLoopPg.LoadDefaultConfig();
                // When tab 2 is showing, the selection moves back to tab 0. Tab 2 is the one
                // InitTabControlItems disables when the control mode is zero.
                byte byCurTabItemIdx = (byte)tabControl1.SelectedIndex;
                if (byCurTabItemIdx == 2)
                    tabControl1.SelectedIndex = 0;
            }
            else if (m_byChipMode == (byte)emGuiMainPrg_Mode.MAIN_MODE_BELBERO_HV)
            {
                m_ucFt1007S1BasicPg.ClearUIContent();
                m_ucFt1007S1BasicPg.LoadDefaultConfig();
            }
            else if (m_byChipMode == (byte)emGuiMainPrg_Mode.MAIN_MODE_BELBERO_MV)
            {
                m_ucBelbero_MVBasicpg.LoadDefaultConfig();
                m_ucBelbero_MVAdvPg.LoadDefaultConfig();
                m_ucBelbero_MVCloseLoopPg.LoadDefaultConfig();
                // Same tab-2 fallback as the FT1128 branch, because BELBERO_MV has the same
                // conditional tab.
                byte byCurTabItemIdx = (byte)tabControl1.SelectedIndex;
                if (byCurTabItemIdx == 2)
                    tabControl1.SelectedIndex = 0;
            }
            else if (m_byChipMode == (byte)emGuiMainPrg_Mode.MAIN_MODE_FT3107)
            {
                // FT3107 loads its three pages and leaves the tab selection as it is.
                m_ucFt3107Basicpg.LoadDefaultConfig();
                m_ucFt3107AdvPg.LoadDefaultConfig();
                m_ucFt3107CloseLoopPg.LoadDefaultConfig();
            }


        }


        #endregion

        #region DebugOperationRadioButton Event

        void radioBtn_EntryI2CMode_Click(object sender, RoutedEventArgs e)
        {
            // Ignores senders that are not RadioButtons. Value 1 selects ENTRY_I2C in
            // HandleInitI2CMode.
            RadioButton rbChecked = sender as RadioButton;
            if (rbChecked == null) return;
            HandleInitI2CMode(1);
        }

        /// <summary>
        ///  Call deivce API function, to let devcie enter I2C mode.
        /// </summary>
        /// <param name="byInitStata"> 1: enter i2c mode; 2: exit i2c mode</param>
        /// <returns></returns>
        int HandleInitI2CMode(byte byInitStata)
        {
            // Maps 1 to ENTRY_I2C and 2 to EXIT_I2C. Any other value leaves byTestMode at 0, and
            // that 0 is still sent to the device.
            byte byTestMode = 0;
            if (byInitStata == 1)
            {
                byTestMode = (byte)DllDebuggerAPI.E_DebStep.ENTRY_I2C;
            }
            if (byInitStata == 2) //exit
            {
                byTestMode = (byte)DllDebuggerAPI.E_DebStep.EXIT_I2C;
            }
            bool bRet;
            // Returns 1 without talking to the device when CheckDeviceConnection fails. Otherwise
            // it returns 0 whatever EntryBypassTestmMode gets back from the DLL.
            bRet = CheckDeviceConnection();
            if (!bRet) return 1;
            EntryBypassTestmMode(byTestMode);
            return 0;
        }

        /// <summary>
        ///  Call deivce API function, to let devcie exit I2C mode.
        /// </summary>
        /// <returns></returns>
        void radioBtn_ExitI2CMode_Click(object sender, RoutedEventArgs e)
        {
            // Same sender check as the entry handler. Value 2 selects EXIT_I2C.
            RadioButton rbChecked = sender as RadioButton;
            if (rbChecked == null) return;
            HandleInitI2CMode(2);
        }

        /// <summary>
        /// Sends the mode byte to the device whose serial is in the first arrPortMapInfo entry.
        /// With no mapped device it returns 0 and makes no DLL call.
        /// </summary>
        int EntryBypassTestmMode(byte byTestMode)
        {
            int iRet = 0;
            int iCnt = arrPortMapInfo.Count;
            if (iCnt > 0)
            {
                DllDebuggerAPI.S_DevMapInfo x = arrPortMapInfo.ElementAt(0);
                // The serial is held as a fixed-size char array, so trailing NUL padding is
                // trimmed first; for example "AB12\0\0\0" becomes "AB12".
                string sDevSN = new string(x.tszDevSN).TrimEnd('\0');
                iRet = DllDebuggerAPI.DLL_GPL32DownloaderBypassMode(sDevSN, byTestMode);
            }
            return iRet;
        }
        #endregion

        #region ModeSelectRadioButton Event
        private void radioButton_AutoMode1_Checked(object sender, RoutedEventArgs e)
        {
            // Records mode 1 even when the page does not exist yet, so a later SetCurrentMode call
            // can still see the choice.
            m_byCurrentMode = 1;
            // The flag is passed directly to EnableAllControls; the auto modes pass false and
            // manual mode passes true.
            bool bEnable = false;

            // The page may not have been created when this Checked event fires, so the page update
            // is skipped until it exists.
            if (m_ucFt3206BasicPg != null)
            {
                m_ucFt3206BasicPg.SetCurrentMode(m_byCurrentMode);
                m_ucFt3206BasicPg.EnableAllControls(bEnable);
            }
        }

        private void radioButton_AutoMode2_Checked(object sender, RoutedEventArgs e)
        {
            // Auto mode 2 behaves like auto mode 1, apart from the mode number passed to the page.
            m_byCurrentMode = 2;
            bool bEnable = false;

            if (m_ucFt3206BasicPg != null)
            {
                m_ucFt3206BasicPg.SetCurrentMode(m_byCurrentMode);
                m_ucFt3206BasicPg.EnableAllControls(bEnable);
            }
        }

        private void radioButton_ManualMode_Checked(object sender, RoutedEventArgs e)
        {
            // Mode 3 is the only mode that enables the page's controls.
            m_byCurrentMode = 3;
            bool bEnable = true;

            if (m_ucFt3206BasicPg != null)
            {
                m_ucFt3206BasicPg.SetCurrentMode(m_byCurrentMode);
                m_ucFt3206BasicPg.EnableAllControls(bEnable);
            }
        }
        #endregion


        /// <summary>
        ///  Enable/disable TabItem according to chip type.
        /// </summary>
        /// <returns></returns>
        int InitTabControlItems()
        {
            // get TabContorl child items.
            ItemCollection ic = tabControl1.Items;

            // Walks every tab. Tab 1 is enabled for every chip, and the chip-specific rules below
            // are skipped for it.
            for (int i = 0; i < ic.Count; i++)
            {
                if (i == 1)
                {
                    (ic[i] as TabItem).IsEnabled = true;
                    continue;
                }

                # region FT3206
                // FT3206, BELBERO_HV and FT3107 enable every tab. For a chip mode matching no
                // branch, tabs keep whatever state they had.
                if (m_byChipMode == (byte)emGuiMainPrg_Mode.MAIN_MODE_FT3206 || m_byChipMode == (byte)emGuiMainPrg_Mode.MAIN_MODE_BELBERO_HV
                    || m_byChipMode == (byte)emGuiMainPrg_Mode.MAIN_MODE_FT3107)
                {
                    (ic[i] as TabItem).IsEnabled = true;
                }
                #endregion FT3206

                #region FT1128
                else if (m_byChipMode == (byte)emGuiMainPrg_Mode.MAIN_MODE_FT1128)
                {
                    (ic[i] as TabItem).IsEnabled = true;
                    // For FT1128 and BELBERO_MV, tab 2 is available only when the configured
                    // control mode is non-zero; every other tab is enabled.
                    if (m_sMotorParamCfg.m_sModeSetCfg.byControlMode == 0)
                    {
                        // Example with three tabs and byControlMode 0: tabs 0 and 1 end up enabled
                        // and tab 2 disabled. With byControlMode 1 all three are enabled.
                        if (i == 2)
                            (ic[i] as TabItem).IsEnabled = false;
                    }
                    else
                    {
                        if (i == 2)
                            (ic[i] as TabItem).IsEnabled = true;
                    }
                }
                #endregion FT1128

                #region BELBERO_MV

                else if (m_byChipMode == (byte)emGuiMainPrg_Mode.MAIN_MODE_BELBERO_MV)
                {
                    (ic[i] as TabItem).IsEnabled = true;
                    // BELBERO_MV reads the control mode from m_sModeSetCfg3, not from
                    // m_sModeSetCfg as FT1128 does.
                    if (m_sMotorParamCfg.m_sModeSetCfg3.byControlMode == 0)
                    {
                        if (i == 2)
                            (ic[i] as TabItem).IsEnabled = false;
                    }
                    else
                    {
                        if (i == 2)
                            (ic[i] as TabItem).IsEnabled = true;
                    }
                }
                #endregion

            }

            // Always returns 0.
            return 0;
        }

        #region Dispatcher Function
        /// <summary>
        ///  Load UI User config info,and reflesh listview.
        /// </summary>
        /// <returns></returns>
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // InitTabControlItems is called after these init steps, so it sees whatever chip mode
            // and control mode they leave in place.
            InitUserControl();
            InitUIConfig();
            InitModeSelection();

            InitTabControlItems();

            // background work.
            bw = new BackgroundWorker();
            // what to do in the background the long running operation
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            // what to do when progress changed (update the progress bar for example)
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            // what to do when worker completes its task (notify the user)
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CompleteWork);
            // WorkerSupportsCancellation must be true for CancelBackWorker, because
            // BackgroundWorker.CancelAsync throws InvalidOperationException otherwise.
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;

        }

        void CancelBackWorker()
        {
            // CancelAsync only sets CancellationPending, so the worker is not stopped by this
            // call. The step counter and timer are reset right away.
            bw.CancelAsync();
            DllDebuggerAPI._sTotalStepCnt = 0;
            timer.Stop();
        }

        #endregion


        #region BackgroundWork Function

        /// <summary>
        /// Progress reports have no visible effect, because this handler is empty.
        /// </summary>
        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // This event handler is where the time-consuming work is done.
            // Get the BackgroundWorker that raised this event.
            BackgroundWorker worker = sender as BackgroundWorker;

            // Runs on a worker thread. The int stored in e.Result is cast back to int by
            // CompleteWork to choose the success or failure text.
            e.Result = DoBackgroundWork(worker, e);

        }

        private int DoBackgroundWork(
            object sender,
            DoWorkEventArgs e)
        {
            // Returns 0 without any device work, and CompleteWork treats 0 as success.
            int iRet = 0;
            return iRet;
        }
        /// <summary>
        ///  Excute Backgroud work complete event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CompleteWork(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Elapsed time is measured from dtBeginTime, which ExecuteDebugOperation sets.
            // TimeSpan.ToString gives "hh:mm:ss.fffffff", so the first 11 characters keep two
            // decimal places; for example "00:01:23.4567890" becomes "00:01:23.45". A whole-second
            // span such as "00:00:05" is shorter than 11 characters and is used as is.
            dtEndTime = DateTime.Now;
            TimeSpan span = dtEndTime.Subtract(dtBeginTime);
            string strEscapTime = span.ToString();
            string strEscapTimePortion;
            if (strEscapTime.Length > 11)
                strEscapTimePortion = strEscapTime.Substring(0, 11);
            else
                strEscapTimePortion = strEscapTime;

            // Has three outcomes. An error only shows a message box and leaves the status bar
            // alone. A cancelled run shows "Pause..." with a blue LED. A finished run shows
            // "Stop..." with a green LED.
            if (e.Error != null)
            {
                string strErrInfo = String.Format("An error occurred: {0}", e.Error.Message);
                MessageBox.Show(strErrInfo);
            }
            else if (e.Cancelled)
            {
                // The status bar is cleared and rebuilt from new elements in a fixed order: label,
                // state, elapsed-time label, elapsed value, LED, message.
                statusBar1.Items.Clear();

                TextBlock tbLable = new TextBlock();
                tbLable.Text = string.Format("Device:");
                tbLable.Width = 50.0;
                statusBar1.Items.Add(tbLable);

                TextBlock tbLableTitle = new TextBlock();
                tbLableTitle.Text = string.Format("Pause...");
                tbLableTitle.Width = 70.0;
                statusBar1.Items.Add(tbLableTitle);

                TextBlock tbLable2 = new TextBlock();
                tbLable2.Text = string.Format("Elaps Time:");
                tbLable2.Width = 80.0;
                statusBar1.Items.Add(tbLable2);

                TextBlock tbLable3 = new TextBlock();
                tbLable3.Text = strEscapTimePortion;
                tbLable3.Width = 80.0;
                statusBar1.Items.Add(tbLable3);

                // add Led status.
                Ellipse ellStatusLed = new Ellipse();
                ellStatusLed.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                ellStatusLed.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                ellStatusLed.Width = 12;
                ellStatusLed.Height = 12;
                ellStatusLed.Fill = System.Windows.Media.Brushes.Blue;
                da.AutoReverse = false;
                statusBar1.Items.Add(ellStatusLed);
                TextBlock tbLable5 = new TextBlock();
                tbLable5.Text = string.Format("Operation be canceled..");
                statusBar1.Items.Add(tbLable5);


            }
            else
            {
                // Play wheather it failed or success.

                if (0 == (int)e.Result)
                {
                    da.AutoReverse = false;

                    m_dwOkFailFlag = 0x00;
                }
                else
                {
                    m_dwOkFailFlag = 0x01;
                }

                statusBar1.Items.Clear();
                TextBlock tbLable = new TextBlock();
                tbLable.Text = string.Format("Device:");
                tbLable.Width = 50.0;
                tbLable.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                statusBar1.Items.Add(tbLable);

                TextBlock tbLableTitle = new TextBlock();
                tbLableTitle.Text = string.Format("Stop...");
                tbLableTitle.Width = 70.0;
                tbLableTitle.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                tbLableTitle.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                statusBar1.Items.Add(tbLableTitle);

                TextBlock tbLable2 = new TextBlock();
                tbLable2.Text = string.Format("Elaps Time:");
                tbLable2.Width = 80.0;
                statusBar1.Items.Add(tbLable2);

                TextBlock tbLable3 = new TextBlock();
                tbLable3.Text = strEscapTimePortion;
                tbLable3.Width = 80.0;
                statusBar1.Items.Add(tbLable3);

                // add Led status.
                Ellipse ellStatusLed = new Ellipse();
                ellStatusLed.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                ellStatusLed.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                ellStatusLed.Width = 12;
                ellStatusLed.Height = 12;
                ellStatusLed.Fill = System.Windows.Media.Brushes.Green;
                da.AutoReverse = false;
                statusBar1.Items.Add(ellStatusLed);

                TextBlock tbLable5 = new TextBlock();
                // Success shows "Success", and failure shows a single space so the message slot
                // stays in place.
                if (0 == (int)e.Result)
                {
                    tbLable5.Text = string.Format("Success");
                }
                else
                {
                    tbLable5.Text = string.Format(" ");
                }

                statusBar1.Items.Add(tbLable5);


                // Drops the storyboard references once the run has ended.
                if (myStoryboard != null)
                {
                    myStoryboard = null;
                }

                // Remove detaches the storyboard's effect from StatusLed. myStaustStoryboard is
                // then nulled, so it must be assigned again before the next completion reaches
                // this point.
                myStaustStoryboard.Remove(StatusLed);
                myStaustStoryboard = null;

                // Resets the progress bar for the next run.
                progressBar1.Value = 0;

            }
        }


        #endregion

        #region InitDevAndFile

        /// <summary>
        ///  Monitor Windows Message, And according to different device, do corresponding operation.
        /// </summary>
        public void InitControlEvent()
        {
            // SourceInitialized fires once, when the window handle is created, so this must be
            // called before that point for the hook to be attached.
            SourceInitialized += win_SourceInitialized;
        }




        /// <summary>
        ///  Initial Device API 
        /// </summary>
        /// <param name="strConfigFile"></param>
        /// <returns></returns>
        public Boolean InitUserConfig(String strConfigFile)
        {
            try
            {
                // Both paths are built from the process's current directory. strConfigFile is
                // appended as is, so it must start with a backslash, as in
                // "\\conf\\FT3206Debugger.conf".
                string strFrwDLLConfig = Environment.CurrentDirectory + "\\conf\\FT3206Debugger.ini";
                string strMCFilePath = Environment.CurrentDirectory + strConfigFile;

                #region Init Device Setting Info

                bool bRet = false;
                // The DLL is given the INI path, the config path and pfnStatusCallback. A false
                // result returns false at once.
                bRet = DllDebuggerAPI.DLL_GPL32DownloaderInitialize(strFrwDLLConfig, strMCFilePath, pfnStatusCallback);
                if (!bRet) return false;

                // _strCurPath is updated only after the DLL initialized successfully.
                _strCurPath = strConfigFile;
                #endregion
            }
            catch (Exception ex)
            {
                // An exception is reported in two message boxes, and the method then still returns
                // true.
                MessageBox.Show(ex.Message);
                MessageBox.Show("load dll failed.");
            }

            return true;
        }

        #endregion

        void win_SourceInitialized(object sender, EventArgs e)
        {
            // The HwndSource exists only once the window has a Win32 handle, which is why the hook
            // is added from SourceInitialized.
            HwndSource hWndSrc = System.Windows.PresentationSource.FromVisual(this) as HwndSource;
            if (hWndSrc != null)
            {
                // 添加消息处理钩子，关联第一监听事件
                hWndSrc.AddHook(new HwndSourceHook(WndProc));
            }
        }


        /// <summary>
        /// Every window message passes through here, but only WM_DEVICE_CHANGE is acted on. handled
        /// is never set, so all messages continue to normal processing.
        /// </summary>
        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                if (WM_DEVICE_CHANGE == msg)
                {
                    // wParam carries the device-change event type, and it is echoed to the
                    // debugger output.
                    int iFlag = wParam.ToInt32();
                    OutputDebugString(iFlag.ToString());
                    i32Flag = 0;

                    switch (iFlag)
                    {
                        case DBT_DEVICEARRIVAL: // device plug in.
                            // An arrival counts as 1 only when some removable drive is present. A
                            // completed removal gives 2, and other event types leave 0.
                            System.IO.DriveInfo[] dri = System.IO.DriveInfo.GetDrives();
                            //我们将驱动器信息循环出来，从而得到对应驱动器信息                    
                            foreach (System.IO.DriveInfo info in dri)
                            {
                                if (info.DriveType == System.IO.DriveType.Removable)
                                {
                                    i32Flag = 1;
                                    break;
                                }
                            }
                            break;
                        case DBT_DEVICEREMOVECOMPLETE: // device removal complete
                            i32Flag = 2;
                            break;
                    }

                    bool bRet;
                    // If enumeration fails, the message is ignored and EnumDevice is not called.
                    bRet = DllDebuggerAPI.DLL_GPL32DownloaderEnumerateDevices();
                    if (!bRet) return IntPtr.Zero;

                    int iDeviceCnt;
                    iDeviceCnt = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceCount();
                    // The DLL device count overrides the event-based value. EnumDevice therefore
                    // receives 1 when any device is present and 2 when none is.
                    if( iDeviceCnt > 0)
                        i32Flag = 1;
                    else
                        i32Flag = 2;


                    EnumDevice();
                    // i32Flag goes back to 0, so a later direct call to EnumDevice skips both the
                    // change check and the add/remove branches.
                    i32Flag = 0;


                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return IntPtr.Zero;
        }


        /// <summary>
        ///  According to windows message, to update UI listview.
        /// </summary>
        /// <returns></returns>
        public bool EnumDevice()
        {
            bool bRet;

            // Brings arrDeviceSN, arrPortMapInfo (index-aligned with arrDeviceSN) and m_DevList
            // into line with the DLL's device list. i32Flag, set by the caller, chooses the work:
            // 1 adds devices, 2 handles unplugged serials, and 0 only prunes serials when the
            // count dropped.
            bRet = DllDebuggerAPI.DLL_GPL32DownloaderEnumerateDevices();
            if (!bRet) return false;

            int iDeviceCnt;
            iDeviceCnt = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceCount();


            //  copy m_DevList to arrDeviceSN(serial num)
            int iidx = 0;
            int iOldDeviceCnt;
            // The old count is taken before any list changes and is compared with the DLL's new
            // count.
            iOldDeviceCnt = arrDeviceSN.Count();

            // When in enumeration function (before call dll function), the devcie was be pulled out.
            #region
            if (i32Flag != 0)
            {
                // Equal counts mean nothing changed, so the method returns early. Otherwise the
                // direction is recomputed; for example, an old count of 1 and a new count of 2
                // gives 1 (add).
                if (iDeviceCnt == iOldDeviceCnt)
                    return true;
                i32Flag = (iDeviceCnt > iOldDeviceCnt) ? 1 : 2;
            }
            #endregion

            // One buffer is reused for every serial read from the DLL.
            StringBuilder scFrmDevNumber = new StringBuilder();
            scFrmDevNumber.Capacity = 50;

            if (iDeviceCnt < iOldDeviceCnt)
            {

                // Runs when the count dropped. Each known serial that differs from the DLL's
                // serial at this index moves to arrPulloutDeviceSN and is removed from arrDeviceSN
                // and arrPortMapInfo. jIdx counts matches only, so it stays aligned with the
                // shrinking arrPortMapInfo; for example, with ["A","B"] and DLL index 0 = "A", "A"
                // gives jIdx 1 and "B" is removed at port-map index 1.
                for (iidx = 0; iidx < iOldDeviceCnt; iidx++)
                {
                    DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceSerial(iidx, scFrmDevNumber);

                    int jIdx = 0;
                    String stk1;
                    // ToArray takes a snapshot, so arrDeviceSN can be modified inside this loop
                    // without breaking the enumeration.
                    foreach (String itemFrmDllSN in arrDeviceSN.ToArray())
                    {
                        stk1 = itemFrmDllSN;
                        if (stk1.CompareTo(scFrmDevNumber.ToString()) == 0)
                        {
                            jIdx++;
                            continue;
                        }
                        else
                        {
                            arrPulloutDeviceSN.Add(stk1);
                            arrDeviceSN.Remove(stk1);
                            // Hub and port are read before RemoveAt. These single fields hold the
                            // last removed device's values, and PulloutUSBDevice later sends them.
                            m_wHubIndex = arrPortMapInfo.ElementAt(jIdx).wHubIndex;
                            m_wPortIndex = arrPortMapInfo.ElementAt(jIdx).wPortIndex;
                            arrPortMapInfo.RemoveAt(jIdx);
                        }
                    }
                }
            }



            if (i32Flag == 1)
            {
                CDevListItemData DevItem;
                // Walks every DLL index. Example: m_DevList holds one WS_READY entry and the DLL
                // reports 2 devices; index 0 is skipped and only index 1 is added. New entries are
                // added as WS_READY, so a later arrival skips them too.
                for (iidx = 0; iidx < iDeviceCnt; iidx++)
                {
                    // m_DevList is indexed by the DLL device index; existing entries not in
                    // WS_IDLE are skipped and not added again.
                    if (iidx < m_DevList.Count)
                    {
                        DevItem = m_DevList.ElementAt(iidx);
                        if (DevItem.DevWorkState != CDevListItemData.WORKER_STATE.WS_IDLE)
                            continue;
                    }

                    CDevListItemData ListItem = new CDevListItemData();
                    try
                    {
                        // An empty serial aborts the whole enumeration with false, and devices
                        // already added in this call stay in the lists. On an exception, "fail" is
                        // appended to the buffer and the device is still added.
                        DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceSerial(iidx, scFrmDevNumber);
                        if (scFrmDevNumber == null || scFrmDevNumber.Length == 0)
                            return false;
                    }
                    catch (Exception)
                    {
                        scFrmDevNumber.Append("fail");
                    }
                    ListItem.DevWorkState = CDevListItemData.WORKER_STATE.WS_READY;

                    // Add info into Serial Number Array
                    arrDeviceSN.Add(scFrmDevNumber.ToString());

                    ListItem.m_strDevSN = scFrmDevNumber.ToString() ;
                    m_DevList.Add(ListItem);

                    // Get port map information
                    DllDebuggerAPI.S_DevMapInfo x = new DllDebuggerAPI.S_DevMapInfo();
                    // Port info is fetched by the same DLL index and appended right after the
                    // serial, which keeps arrPortMapInfo aligned with arrDeviceSN.
                    bRet = DllDebuggerAPI.DLL_GPDwnLibGetUSBPortInfoByIdx(iidx, ref x);
                    if (!bRet) return false;

                    arrPortMapInfo.Add(x);

                    // init a device at this start index.
                    bRet = PluginUSBDevice(scFrmDevNumber.ToString(), x.wHubIndex, x.wPortIndex);
                    if (!bRet) return false;

                    // status bar.
                    statusBar1.Items.Clear();
                    TextBlock tbLable = new TextBlock();
                    tbLable.Text = string.Format("Device:");
                    tbLable.Width = 50.0;
                    tbLable.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    statusBar1.Items.Add(tbLable);

                    TextBlock tbLableTitle = new TextBlock();
                    tbLableTitle.Text = string.Format("Connected");
                    tbLableTitle.Width = 85.0;
                    tbLableTitle.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    tbLableTitle.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    statusBar1.Items.Add(tbLableTitle);

                    // add Led status.
                    Ellipse ellStatusLed = new Ellipse();
                    ellStatusLed.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    ellStatusLed.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    ellStatusLed.Width = 12;
                    ellStatusLed.Height = 12;
                    ellStatusLed.Fill = System.Windows.Media.Brushes.LightSeaGreen;
                    statusBar1.Items.Add(ellStatusLed);


                    TextBlock tbLable2 = new TextBlock();
                    tbLable2.Text = string.Format("Elaps Time:");
                    tbLable2.Width = 80.0;
                    statusBar1.Items.Add(tbLable2);

                    TextBlock tbLable3 = new TextBlock();
                    tbLable3.Text = "00:00:00";
                    tbLable3.Width = 80.0;
                    statusBar1.Items.Add(tbLable3);


                    TextBlock tbLable5 = new TextBlock();
                    tbLable5.Text = string.Format("All rights reserved.@2018 Selmerel Tech.");
                    statusBar1.Items.Add(tbLable5);

                    btnDebug.IsEnabled = true;

                    btn_EntryI2C.IsEnabled = true;
                    btn_ExitI2C.IsEnabled = true;
                }
            }

            if (i32Flag == 2) // unplug
            {
                // Handles each pulled serial. A matching m_DevList entry that is running a task is
                // waited on in a loop until its state becomes WS_ENDEDTASK, and is then removed
                // without any status-bar change. An entry in any other state is removed and the
                // status bar shows "Disconnected" with a red LED.
                if (arrPulloutDeviceSN.Count > 0)  
                {
                    int iIdx = 0;

                    foreach (string itemSN in arrPulloutDeviceSN)
                    {

                        for (iIdx = 0; iIdx < m_DevList.Count; iIdx++)
                        {
                            string stk = m_DevList.ElementAt(iIdx).m_strDevSN;
                            if (stk.CompareTo(itemSN) == 0)
                            {
                                if (m_DevList.ElementAt(iIdx).DevWorkState == CDevListItemData.WORKER_STATE.WS_DOINGTASK)
                                {
                                    while (m_DevList.ElementAt(iIdx).DevWorkState != CDevListItemData.WORKER_STATE.WS_ENDEDTASK) ;

                                    PulloutUSBDevice(itemSN);
                                    m_DevList.RemoveAt(iIdx);
                                }
                                else
                                {
                                    PulloutUSBDevice(itemSN);
                                    m_DevList.RemoveAt(iIdx);

                                    // Update Listview and board text.
                                    #region  status bar
                                    // status bar.
                                    statusBar1.Items.Clear();
                                    TextBlock tbLable = new TextBlock();
                                    tbLable.Text = string.Format("Device:");
                                    tbLable.Width = 50.0;
                                    statusBar1.Items.Add(tbLable);

                                    TextBlock tbLableTitle = new TextBlock();
                                    tbLableTitle.Text = string.Format("Disconnected");
                                    tbLableTitle.Width = 85.0;
                                    statusBar1.Items.Add(tbLableTitle);

                                    // add Led status.
                                    Ellipse ellStatusLed = new Ellipse();
                                    ellStatusLed.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                                    ellStatusLed.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                                    ellStatusLed.Width = 12;
                                    ellStatusLed.Height = 12;
                                    ellStatusLed.Fill = System.Windows.Media.Brushes.Red;
                                    statusBar1.Items.Add(ellStatusLed);

                                    TextBlock tbLable2 = new TextBlock();
                                    tbLable2.Text = string.Format("Elaps Time:");
                                    tbLable2.Width = 80.0;
                                    statusBar1.Items.Add(tbLable2);

                                    TextBlock tbLable3 = new TextBlock();
                                    tbLable3.Text = "00:00:00";
                                    tbLable3.Width = 80.0;
                                    statusBar1.Items.Add(tbLable3);


                                    TextBlock tbLable5 = new TextBlock();
                                    tbLable5.Text = string.Format("All rights reserved.@2018 Selmerel Tech.");
                                    statusBar1.Items.Add(tbLable5);
                                    #endregion
                                }
                            }
                        }
                    }

                }
                // With flag 2 the debug and I2C controls are disabled and both I2C radios cleared,
                // even when no pulled serial matched an entry.
                btnDebug.IsEnabled = false;

                btn_EntryI2C.IsEnabled = false;
                btn_ExitI2C.IsEnabled = false;
                radioBtn_EntryI2CMode.IsChecked = false;
                radioBtn_ExitI2CMode.IsChecked = false;
            }

            return true;
        }

        private Boolean PluginUSBDevice(String lpszDeviceSN, ushort wHubIndex, ushort wPortIndex)
        {
            bool bRet = false;

            // A failed select returns false before any configuration is loaded.
            bRet = DllDebuggerAPI.DLL_GPL32DownloaderSelectDevice(lpszDeviceSN);
            if (!bRet) return false;

            // The relative config path is joined onto the current directory by InitUserConfig,
            // which also reinitializes the DLL.
            string strMCFilePath = "\\conf\\FT3206Debugger.conf";
            bRet = InitUserConfig(strMCFilePath);
            if (!bRet) return false;

            return bRet;

        }


        private Boolean PulloutUSBDevice(String lpszDeviceSN)
        {
            bool bRet = false;

            // Hub and port come from m_wHubIndex/m_wPortIndex, which the removal loop in
            // EnumDevice filled, not from a lookup by lpszDeviceSN.
            bRet = DllDebuggerAPI.DLL_GPL32DownloadPlugOutDevice(m_wHubIndex, m_wPortIndex, lpszDeviceSN);
            if (!bRet) return false;

            return true;
        }



        /// <summary>
        /// 根据选择的芯片不同，选择当前显示的page pic，以及tab相应的page。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_ChipSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //动态显示芯片对应的page 
            m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType = (byte)comboBox_ChipSelection.SelectedIndex;
            // The combo box index is stored in the chip type and in the application settings
            // object, then read back from the settings. Mapping: 0 FT3206, 1 FT1128, 2 BELBERO_HV,
            // 3 BELBERO_MV, 4 FT3107.
            Prod_FT1128Debugger.Properties.Settings.Default.CurrentChipType = m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType;


            byte byTmp = Prod_FT1128Debugger.Properties.Settings.Default.CurrentChipType;

            // For an index outside 0–4, m_byChipMode keeps its previous value, but the title falls
            // back to "FT3206 EVM GUI" and mode selection is disabled.
            string strWinTitleTip = "FT3206 EVM GUI";
            bool bEnable = false;
            if (byTmp == 0)
            {
                strWinTitleTip = "FT3206 EVM GUI";
                m_byChipMode = (byte)emGuiMainPrg_Mode.MAIN_MODE_FT3206;
                bEnable = true;
            }
            else if (byTmp == 1)
            {
                strWinTitleTip = "FT1128 EVM GUI";
                m_byChipMode = (byte)emGuiMainPrg_Mode.MAIN_MODE_FT1128;
                bEnable = false;
            }
            else if (byTmp == 2)
            {
                strWinTitleTip = "BELBERO_HV EVM GUI";
                m_byChipMode = (byte)emGuiMainPrg_Mode.MAIN_MODE_BELBERO_HV;
                bEnable = false;
            }
            else if (byTmp == 3)
            {
                strWinTitleTip = "BELBERO_MV EVM GUI";
                m_byChipMode = (byte)emGuiMainPrg_Mode.MAIN_MODE_BELBERO_MV;
                bEnable = false;
            }
            else if (byTmp == 4)
            {
                strWinTitleTip = "FT3107 EVM GUI";
                m_byChipMode = (byte)emGuiMainPrg_Mode.MAIN_MODE_FT3107;
                bEnable = false;
            }



            // enable or disable corresponding mode menu item.
            InitTabCtrl(byTmp);
            // Only FT3206 leaves the auto/manual mode selection enabled.
            EnableModeSelection(bEnable);


            // select  last mode.
            #region
            if (m_byChipMode == (byte)emGuiMainPrg_Mode.MAIN_MODE_FT3206)
            {
                // Unchecking and rechecking the radio that is already checked raises its Checked
                // event again. That reapplies the mode and control enabling to the FT3206 page
                // after a chip switch.
                if (radioButton_AutoMode1.IsChecked == true)
                {
                    radioButton_AutoMode1.IsChecked = false;
                    radioButton_AutoMode1.IsChecked = true;
                }
                if (radioButton_AutoMode2.IsChecked == true)
                {
                    radioButton_AutoMode2.IsChecked = false;
                    radioButton_AutoMode2.IsChecked = true;
                }
                if (radioButton_ManualMode.IsChecked == true)
                {
                    radioButton_ManualMode.IsChecked = false;
                    radioButton_ManualMode.IsChecked = true;
                }
            }
            #endregion

            // label2 shows the chip name chosen above.
            label2.Content = strWinTitleTip;

            // btnDebug being enabled stands for a connected device. In that case the chip mode
            // byte is sent through EntryBypassTestmMode.
            if (btnDebug.IsEnabled)
                EntryBypassTestmMode(m_byChipMode);
        }

        int EnableModeSelection(bool bEnable)
        {
            // Each of the three mode radios and the mode menu item gets the same enabled state.
            // The method always returns 0.
            radioButton_AutoMode1.IsEnabled = bEnable;
            radioButton_AutoMode2.IsEnabled = bEnable;
            radioButton_ManualMode.IsEnabled = bEnable;

            menu_Ft3206Mode.IsEnabled = bEnable;

            return 0;
        }

        #region DebugFunction
        private void btnDebug_Click(object sender, RoutedEventArgs e)
        {
            int iRet = 0;

            // m_byEntryI2CFlag chooses the action: 1 runs the debug operation; 2, 3 and 0 only
            // show a failure message and reset the flag to 0. Any other value does nothing.
            if (m_byEntryI2CFlag == 1)
            {
                iRet = ExecuteDebugOperation();
            }
            else if (m_byEntryI2CFlag == 2)
            {
                entryI2CFailStatusBar("Entry I2C Fail,Connection Error！");

                m_byEntryI2CFlag = 0;
            }
            else if (m_byEntryI2CFlag == 3)
            {
                entryI2CFailStatusBar("Entry I2C Fail,Hardware Communication Error！");

                m_byEntryI2CFlag = 0;
            }
            else if (m_byEntryI2CFlag == 0)
            {
                entryI2CFailStatusBar("No Entry I2C！");
                m_byEntryI2CFlag = 0;
            }
        }
        private int ExecuteDebugOperation()
        {
            int iRet = 0;

            // dtBeginTime is the start point CompleteWork uses for the elapsed time.
            dtBeginTime = DateTime.Now;

            OutputDebugString("ExecuteDebugOperation\r\n");
            // The binary file path sits under UserConfigFile in the current directory and is kept
            // in m_strWriteBinFile.
            string strCurPath = System.Environment.CurrentDirectory + "\\UserConfigFile\\FTAsicDebug.bin";

            m_strWriteBinFile = strCurPath;

            // Test mode defaults to 1. Only FT3206 uses the mode stored in the application
            // settings.
            byte byTestMode = 1; // Auto Mode1 
            if (m_byChipMode == (byte)emGuiMainPrg_Mode.MAIN_MODE_FT3206)
            {
                byTestMode = Prod_FT1128Debugger.Properties.Settings.Default.CurrentMode;
            }

            // Excute Debug Operation.
            iRet = ExecuteDebugOpt(byTestMode);

            // A result of 0 sets m_byDebugFlag and writes the result log. A failure does neither.
            if (iRet == 0)
            {
                m_byDebugFlag = 0x01;
            }

            // show current result log info
            if (iRet == 0)
            {
                LogWriteDataToTxt();
            }


            // The binary file is deleted whatever the result. File.Delete does nothing when the
            // file is absent, but throws DirectoryNotFoundException when UserConfigFile does not
            // exist.
            System.IO.File.Delete(m_strWriteBinFile);

            return iRet;
        }
        #endregion
    }
}
