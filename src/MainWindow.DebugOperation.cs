/*
 * Builds the motor parameter binary from the chip-specific UI pages and sends it to every listed
 * device, and checks whether configured lead-angle ranges stay below 63. ExecuteDebugOpt first
 * calls CreateDebugOrDwnFile, which copies UI values into m_sMotorParamCfg, runs CaclulateParam
 * and writes the binary; only on a zero result does it rebuild the status bar and call the
 * downloader for each device. The mode byte decides both which file is written and which is sent:
 * the MTP-read case uses m_strStopFile, every other case m_strWriteBinFile. The lead-angle checks
 * read m_sMotorParamCfg and return 0 when the computed angle stays below 63 and 1 when it reaches
 * it, except the MV variant, which always returns 0.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

using System.Xml.Serialization;

using Gsou_DLL_2.API;



namespace Prod_FT1128Debugger
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns 0 on success, 1 when CaclulateParam rejects the values, or otherwise whatever
        /// WriteEfuse2Bin returns. byDebugMode is compared against DWNCASE values, and for
        /// DWNC_MTPREAD the binary goes to m_strStopFile instead of m_strWriteBinFile.
        /// </summary>
        private int CreateDebugOrDwnFile(byte byDebugMode)
        {
            string strDebugMode = byDebugMode.ToString();
            OutputDebugString(strDebugMode);
            OutputDebugString("CreateDebugOrDwnFile\r\n");
            // The chip type stored in the config comes from the combo box index, while the page
            // conversion below branches on m_byChipMode; the two are read independently here.
            m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType = (byte)comboBox_ChipSelection.SelectedIndex;
            bool bMatch;
            int nRet;
            bool bFlag;
            string strBinFile;
            // Only the pages of the matching chip mode are converted into m_sMotorParamCfg. A mode
            // that matches none of these five converts nothing and goes on with the config as it
            // stands.
            bMatch = m_byChipMode == (byte)CHIP_SELECT.CS_3206BK;
            if (bMatch) { m_ucFt3206BasicPg.ConverUIToParam(); }
            else
            {
                bMatch = m_byChipMode == (byte)CHIP_SELECT.CS_1128BK;
                if (bMatch)
                {
                    m_ucFt1128Basicpg.ConverUIToParam();
                    m_ucFt1128AdvPg.ConverUIToParam();
                    m_ucFt1128CloseLoopPg.ConverUIToParam();
                }
                else
                {
                    bMatch = m_byChipMode == (byte)CHIP_SELECT.BELBERO_S1;
                    if (bMatch)
                    {
                        m_ucFt1007S1BasicPg.ConverUIToParam();
                    }
                    else
                    {
                        bMatch = m_byChipMode == (byte)CHIP_SELECT.BELBERO_MV;
                        if (bMatch)
                        {
                            m_ucBelbero_MVBasicpg.ConverUIToParam();
                            m_ucBelbero_MVAdvPg.ConverUIToParam();
                            m_ucBelbero_MVCloseLoopPg.ConverUIToParam();
                        }
                        else
                        {
                            bMatch = m_byChipMode == (byte)CHIP_SELECT.FT3107;
                            if (bMatch)
                            {
                                m_ucFt3107Basicpg.ConverUIToParam();
                                m_ucFt3107AdvPg.ConverUIToParam();
                                m_ucFt3107CloseLoopPg.ConverUIToParam();
                            }
                        }
                    }
                }

            }

            // Runs after the page conversion so it sees the current UI values. A false result
            // stops here with 1, and no binary is written.
            bMatch = CaclulateParam(byDebugMode);
            if (!bMatch) { return (1); }

            nRet = 1;


            bFlag = true;
            strBinFile = m_strWriteBinFile;

            // ExecuteDebugOpt sends m_strStopFile to the devices in this same mode, so the file
            // written here and the file sent there must stay in step.
            bMatch = byDebugMode == (byte)DWNCASE.DWNC_MTPREAD;
            if (bMatch) strBinFile = m_strStopFile;

            nRet = WriteEfuse2Bin(bFlag, strBinFile);
            return nRet;
        }

        /// <summary>
        /// Returns one of four results. A nonzero code from CreateDebugOrDwnFile comes back
        /// unchanged. It returns 1 when a device is neither ready nor finished, or the first
        /// nonzero downloader result. Otherwise it returns 0 once every device was sent the file.
        /// Devices earlier in the list keep their download when a later one fails.
        /// </summary>
        private int ExecuteDebugOpt(byte byDebugMode)
        {
            int i32Ret = 1;
            OutputDebugString("ExecuteDebugOpt\r\n");
            i32Ret = CreateDebugOrDwnFile(byDebugMode);
            if (i32Ret != 0) { return (i32Ret); }

            int i32 = 0;
            // The status bar is cleared and rebuilt on each call, so items from a previous run
            // never pile up.
            statusBar1.Items.Clear();


            // Add device
            System.Windows.Controls.TextBlock tbkDev = new System.Windows.Controls.TextBlock();
            tbkDev.Text = "Device:";
            tbkDev.Width = 50;
            tbkDev.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            statusBar1.Items.Add(tbkDev);

            System.Windows.Controls.TextBlock tbkState = new System.Windows.Controls.TextBlock();
            tbkState.Text = "Debugging...";
            tbkState.Width = 80;
            tbkState.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            tbkState.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            statusBar1.Items.Add(tbkState);


            System.Windows.Shapes.Ellipse ctlStatus = new System.Windows.Shapes.Ellipse();

            ctlStatus.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            ctlStatus.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            ctlStatus.Width = 12;
            ctlStatus.Height = 12;
            ctlStatus.Fill = System.Windows.Media.Brushes.YellowGreen;
            statusBar1.Items.Add(ctlStatus);


            System.Windows.Controls.TextBlock tbkElapse = new System.Windows.Controls.TextBlock();
            tbkElapse.Text = "Elaps Time:";
            tbkElapse.Width = 80;
            statusBar1.Items.Add(tbkElapse);

            // Add start time          


            System.Windows.Controls.TextBlock tbkStrTm = new System.Windows.Controls.TextBlock();
            // The elapsed-time text is set once here, and nothing in this method updates it.
            tbkStrTm.Text = "00:00:00";
            tbkStrTm.Width = 80;
            statusBar1.Items.Add(tbkStrTm);

            // add progress bar





            System.Windows.Controls.ProgressBar pbrStatus = new System.Windows.Controls.ProgressBar();
            pbrStatus.Width = 500;
            pbrStatus.Height = 20;
            System.Windows.Duration dur = new System.Windows.Duration(TimeSpan.FromSeconds(1));
            // The animation drives Value to 100 over one second, independent of how long the
            // downloads take.
            System.Windows.Media.Animation.DoubleAnimation doubleanimation = new System.Windows.Media.Animation.DoubleAnimation(100, dur);
            pbrStatus.BeginAnimation(System.Windows.Controls.Primitives.RangeBase.ValueProperty, doubleanimation);
            ToolTip pbrToolTip = new ToolTip();
            pbrToolTip.Content = "Shows the progress of a download.";


            pbrStatus.ToolTip = pbrToolTip;
            statusBar1.Items.Add(pbrStatus);
            i32OptVal = 0;
            for (i32 = 0; i32 < m_DevList.Count; i32++)
            {
                string strDevNode = m_DevList.ElementAt(i32).m_strDevSN;
                // A device that ended a previous task is put back to ready, so repeated runs reuse
                // it. Any state other than ready then stops the whole loop with 1.
                if (m_DevList.ElementAt(i32).DevWorkState == CDevListItemData.WORKER_STATE.WS_ENDEDTASK)
                {
                    m_DevList.ElementAt(i32).DevWorkState = CDevListItemData.WORKER_STATE.WS_READY;
                }
                if (m_DevList.ElementAt(i32).DevWorkState == CDevListItemData.WORKER_STATE.WS_READY)
                {
                    m_dwOkFailFlag = 0;
                    // The file sent must match the one written by CreateDebugOrDwnFile for the
                    // same mode.
                    if (byDebugMode == (byte)DWNCASE.DWNC_MTPREAD)
                    {
                        OutputDebugString("BeginDM4\r\n");
                        i32Ret = DllDebuggerAPI.DLL_GPL32DownloaderDebugIC(strDevNode, m_strStopFile);
                        OutputDebugString("EndDM4\r\n");
                    }
                    else
                    {

                        OutputDebugString("BeginDM03\r\n");
                        i32Ret = DllDebuggerAPI.DLL_GPL32DownloaderDebugIC(strDevNode, m_strWriteBinFile);
                        OutputDebugString("EndDM03\r\n");
                    }


                    // A nonzero downloader result stops the loop and is returned, leaving the
                    // remaining devices untouched.
                    if (i32Ret != 0) { break; }
                    // Both branches leave i32Ret at 0. When bw is busy, the shared step counter is
                    // reset and the thread pauses 10 ms before the counter is set to 1 below.
                    if (!bw.IsBusy) { i32Ret = 0; }
                    else
                    {

                        DllDebuggerAPI._sTotalStepCnt = 0;
                        Thread.Sleep(10);
                        i32Ret = 0;
                    }
                    // the last step

                    if (i32Ret != 0) { break; }
                    DllDebuggerAPI._sTotalStepCnt = 1;
                    DllDebuggerAPI._sTotalStepCnt = 1;
                }
                else
                {
                    return (1);
                }
            }
            return i32Ret;
        }

        /// <summary>
        /// Returns 0 when the lead angle over the full span up to 255 stays below 63. Otherwise,
        /// with current limiting on (byILimitCtrl 1), it repeats the test over the span up to the
        /// current-limit DAC code and returns 0 only if that stays below 63. Example: byIDCMin 55,
        /// byIDCStep 10 and byLAMin 40 give (255-55)/10 = 20 and 20+40 = 60, so 0. byIDCStep must
        /// be nonzero, as the integer division would throw.
        /// </summary>
        int CheckLATotalValidation()
        {
            int nRet = 0;
            byte byIDCStep = m_sMotorParamCfg.m_sLeadAngleCfg.byIDCStep;
            byte byIDCMin = m_sMotorParamCfg.m_sLeadAngleCfg.byIDCMin;
            byte byLAMin = m_sMotorParamCfg.m_sLeadAngleCfg.byLAMin; //min lead angle
            ushort wStep;
            wStep = (ushort)((255 - byIDCMin) / byIDCStep);         //Actual lead angle step
            // The sum is kept as an int, so a large step count plus byLAMin stays above the 63
            // check.
            int byMinLA = wStep + byLAMin;             //Min calculated lead angle
            if (byMinLA < 63)
            {
                nRet = 0;
            }
            else
            {
                byte byILimitCtrl = m_sMotorParamCfg.m_sILimitCfg.byILimitCtrl;
                if (byILimitCtrl == 1)
                {
                    byte byValueSet = m_sMotorParamCfg.m_sILimitCfg.byValueSet;
                    byte byILimitVal = m_sMotorParamCfg.m_sILimitCfg.byInterILimitVal;
                    float fILimitVal = GetValueByIndex(byValueSet, byILimitVal);
                    // The DAC code is the limit value over 0.5, scaled by 256. For example, index
                    // 2 in set 0 gives 0.5, hence 256, and index 0 gives 0.3, hence 153.6.
                    float fILimitDAC = (float)((fILimitVal / 0.5) * 256);

                    // The span now ends at the current-limit DAC code instead of 255. Example:
                    // 153.6 with byIDCMin 55 and byIDCStep 10 gives (153.6-55)/10 truncated to 9.
                    // A DAC code below byIDCMin gives a negative value, which counts as zero
                    // steps.
                    ushort wVal = (ushort)Math.Max(0f, (fILimitDAC - byIDCMin) / byIDCStep);
                    int byMaxLA = wVal + byLAMin;
                    if (byMaxLA < 63)
                    {
                        nRet = 0;
                    }
                    else
                    {
                        nRet = 1;
                    }
                }
                else
                {
                    // With current limiting off, only the 255 span counts, so reaching 63 there
                    // returns 1.
                    nRet = 1;
                }
            }

            return nRet;
        }

        /// <summary>
        /// Maps index 0 to 3 onto one of two tables. byValueSet 0 selects 0.3 to 0.6 in steps of
        /// 0.1, and any other byValueSet selects 0.15 to 0.3 in steps of 0.05. An index above 3
        /// matches no case and keeps the initial 0.3 in both tables.
        /// </summary>
        float GetValueByIndex(byte byValueSet, byte byILimitVal)
        {
            byte byIndex = byILimitVal;
            float fRet = 0.3f;
            if (byValueSet == 0)
            {
                switch (byIndex)
                {
                    case (0):
                        fRet = 0.3f;
                        break;
                    case (1):
                        fRet = 0.4f;
                        break;
                    case (2):
                        fRet = 0.5f;
                        break;
                    case (3):
                        fRet = 0.6f;
                        break;
                }

            }
            else
            {
                switch (byIndex)
                {
                    case (0):
                        fRet = 0.15f;
                        break;
                    case (1):
                        fRet = 0.2f;
                        break;
                    case (2):
                        fRet = 0.25f;
                        break;
                    case (3):
                        fRet = 0.3f;
                        break;
                }
            }
            return fRet;
        }


        /// <summary>
        /// Single-span check for the fixed-enable configuration. The step and minimum angle come
        /// from m_sLeadAngleCfg2, but the minimum IDC code comes from m_sOtherCfg2. It returns 0
        /// when byLAMin plus the step count is below 63, else 1. For example, byIDCMin 15, step 8
        /// and byLAMin 35 give (255-15)/8 = 30 and 30+35 = 65, so 1.
        /// </summary>
        int CheckLAFixedEnValidation()
        {
            int nRet = 0;
            byte byIDCStep = m_sMotorParamCfg.m_sLeadAngleCfg2.byIDCStep;
            byte byIDCMin = m_sMotorParamCfg.m_sOtherCfg2.byIDCMin;
            byte byLAMin = m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMin; //min lead angle
            // Same zero-step rule as CheckLATotalValidation applies here.
            ushort wStep = (ushort)((255 - byIDCMin) / byIDCStep);          //Actual lead angle step             
            int byVal = byLAMin + wStep;                 //Min calculated lead angle
            if (byVal < 63)
            {
                nRet = 0;
            }
            else
            {
                nRet = 1;
            }

            return nRet;
        }

        /// <summary>
        /// Reads no configuration and always returns 0, the below-63 result.
        /// </summary>
        int CheckLAFixedEnValidation_MV()
        {
            int nRet = 0;


            return nRet;
        }
        /// <summary>
        /// Same test as CheckLAFixedEnValidation, but all three inputs come from m_sLeadAngleCfg4
        /// and there is no current-limit span. For example, byIDCMin 0, step 5 and byLAMin 10 give
        /// 51+10 = 61, so 0.
        /// </summary>
        int CheckLAFixedEnValidation_3107()
        {
            int nRet = 0;
            byte byIDCStep = m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCStep;
            byte byIDCMin = m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCMin;
            byte byLAMin = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMin; //min lead angle
            // Same zero-step rule as CheckLATotalValidation applies here.
            ushort wStep = (ushort)((255 - byIDCMin) / byIDCStep);          //Actual lead angle step             
            int byVal = byLAMin + wStep;                 //Min calculated lead angle
            if (byVal < 63)
            {
                nRet = 0;
            }
            else
            {
                nRet = 1;
            }

            return nRet;
        }
    }
}
