/*
 * Shows a WPF dialog that edits the special register group m_eSpecialRegCfg3 of the caller's
 * m_sSpecialParamCfg through ten combo boxes, storing each box's zero-based item index as a byte
 * field. Window_Loaded fills the boxes from the stored values. Reset clears them and refills them
 * with fixed defaults, and each SelectionChanged handler writes its box back into the config at
 * once. OK copies the whole group into a new S_SpecialRegCfg3, raises PassValuesEvent and closes.
 * A separate efuse path reads flash into a chosen bin file and asks the main window to log it and
 * show a check value.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;//调用dll                
using Microsoft.Win32;
using System.IO;
using System.IO.Ports;
using System.Windows.Threading;
using static Prod_FT1128Debugger.ParamStructureDef;

namespace Prod_FT1128Debugger
{
    public partial class BELBERO_MVSpecialSettingWindow : Window
    {
        /// <summary>
        /// Set in the constructor from the application's main window; used for efuse logging, the
        /// check value and the closed-loop hysteresis flag read in Window_Activated.
        /// </summary>
        public MainWindow mainWindow { get; set; }
        /// <summary>
        /// Raised once by btn_OK_Click and invoked without a null check, so a handler must be
        /// attached before OK is pressed or the call throws.
        /// </summary>
        public event PassValuesHandler PassValuesEvent;
        public delegate void PassValuesHandler(object sender, PassValuesEventArgs e);

        /// <summary>
        /// Must be assigned before the window loads, since LoadUserConfigUI dereferences it. Edits
        /// are written into this object as soon as a selection changes or OK runs, before any event
        /// is raised.
        /// </summary>
        public ParamStructureDef m_sSpecialParamCfg { set; get; }

        public BELBERO_MVSpecialSettingWindow()
        {
            this.InitializeComponent();

            // Insert code required on object creation below this point.
            InitUserControl();

            // The casts need App.Current to be an App and its MainWindow to be a MainWindow,
            // otherwise an InvalidCastException is thrown during construction.
            mainWindow = ((MainWindow)((App)App.Current).MainWindow);
        }

        int InitUserControl()
        {
            return 0;
        }

        /// <summary>
        /// Appends items to each box and then selects the stored byte as the index, so every stored
        /// value must be a valid item position (e.g. bySminHyster 0–3). It does not clear the boxes
        /// first, so calling it twice would duplicate every list.
        /// </summary>
        private int LoadUserConfigUI()
        {
            // Smin Hystr Regulation
            comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel0"));
            comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel1"));
            comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel2"));
            comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel3"));
            // Four items give indices 0–3; the stored byte is used directly as the index with no
            // range check here.
            comboBox_SMIN_HYSTER_SEL.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg3.bySminHyster;

            // Lead Angle Delayed Selection
            comboBox_Lead_Angle_Delayed.Items.Add((string)this.FindResource("LeadAngleDelayed0"));
            comboBox_Lead_Angle_Delayed.Items.Add((string)this.FindResource("LeadAngleDelayed1"));
            comboBox_Lead_Angle_Delayed.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg3.byLADelayed;

            // Restart PWM En
            comboBox_RESTART_PWM_EN.Items.Add((string)this.FindResource("RestartPwm0"));
            comboBox_RESTART_PWM_EN.Items.Add((string)this.FindResource("RestartPwm1"));
            comboBox_RESTART_PWM_EN.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg3.byRestartPWM;

            // Hall Sig Fil En
            comboBox_HALL_SIG_FIL_EN.Items.Add((string)this.FindResource("HallSigFilEn0"));
            comboBox_HALL_SIG_FIL_EN.Items.Add((string)this.FindResource("HallSigFilEn1"));
            comboBox_HALL_SIG_FIL_EN.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallSigFil;

            // Hall PP Offset
            for (int i = 0; i <= 15; i++)
            {
                // Labels run from "1" to "16", but the stored byte is the index 0–15, so the shown
                // label is always one more than the value; e.g. a stored byHallPPOffset of 4 shows
                // "5".
                byte byTemp = (byte)(i + 1);
                string strId = Convert.ToString(byTemp);
                comboBox_HALL_PP_OFFSET.Items.Add(strId);
            }
            comboBox_HALL_PP_OFFSET.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallPPOffset;

            // Hall Insense Change Sel
            comboBox_HALL_INSENSE_CHANGE_SEL.Items.Add((string)this.FindResource("HallInsenseChange0"));
            comboBox_HALL_INSENSE_CHANGE_SEL.Items.Add((string)this.FindResource("HallInsenseChange1"));
            comboBox_HALL_INSENSE_CHANGE_SEL.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallInsenseChg;

            // Hall PP Offset Sel
            comboBox_HALL_PP_OFFSET_SEL.Items.Add((string)this.FindResource("HallPPOffset0"));
            comboBox_HALL_PP_OFFSET_SEL.Items.Add((string)this.FindResource("HallPPOffset1"));
            comboBox_HALL_PP_OFFSET_SEL.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallPPOffsetSel;

            // Hall PP Offset Disable
            comboBox_HALL_PP_OFFSET_DISABLE.Items.Add((string)this.FindResource("HallPPOffsetDisable0"));
            comboBox_HALL_PP_OFFSET_DISABLE.Items.Add((string)this.FindResource("HallPPOffsetDisable1"));
            comboBox_HALL_PP_OFFSET_DISABLE.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallPPOffsetDisable;

            //Hall signal insensitivity enable
            comboBox_HallInsenseEn.Items.Add((string)this.FindResource("HallSigFilEn0"));
            comboBox_HallInsenseEn.Items.Add((string)this.FindResource("HallSigFilEn1"));
            // This box reuses the HallSigFilEn label resources, so both boxes show the same two
            // captions.
            comboBox_HallInsenseEn.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallInsenseEn;

            //Output rotate direction
            comboBox_OutputRotate.Items.Add((string)this.FindResource("OutputRotate0"));
            comboBox_OutputRotate.Items.Add((string)this.FindResource("OutputRotate1"));
            comboBox_OutputRotate.Items.Add((string)this.FindResource("OutputRotate2"));
            comboBox_OutputRotate.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg3.byOutputRotate;

            return 0;
        }

        /// <summary>
        /// Builds the same item lists as LoadUserConfigUI but selects fixed defaults instead of
        /// stored values. It also appends without clearing, so it must follow ClearUIContent, as in
        /// btn_Reset_Click.
        /// </summary>
        public void LoadDefaultUI()
        {
            // Smin Hystr Regulation
            comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel0"));
            comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel1"));
            comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel2"));
            comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel3"));
            comboBox_SMIN_HYSTER_SEL.SelectedIndex = 0;

            // Lead Angle Delayed Selection
            comboBox_Lead_Angle_Delayed.Items.Add((string)this.FindResource("LeadAngleDelayed0"));
            comboBox_Lead_Angle_Delayed.Items.Add((string)this.FindResource("LeadAngleDelayed1"));
            comboBox_Lead_Angle_Delayed.SelectedIndex = 0;

            // Restart PWM En
            comboBox_RESTART_PWM_EN.Items.Add((string)this.FindResource("RestartPwm0"));
            comboBox_RESTART_PWM_EN.Items.Add((string)this.FindResource("RestartPwm1"));
            // The default for restart PWM is the second item (index 1), unlike most boxes, which
            // default to index 0.
            comboBox_RESTART_PWM_EN.SelectedIndex = 1;

            // Hall Sig Fil En
            comboBox_HALL_SIG_FIL_EN.Items.Add((string)this.FindResource("HallSigFilEn0"));
            comboBox_HALL_SIG_FIL_EN.Items.Add((string)this.FindResource("HallSigFilEn1"));
            comboBox_HALL_SIG_FIL_EN.SelectedIndex = 0;

            // Hall PP Offset
            for (int i = 0; i <= 15; i++)
            {
                byte byTemp = (byte)(i + 1);
                string strId = Convert.ToString(byTemp);
                comboBox_HALL_PP_OFFSET.Items.Add(strId);
            }
            // Index 12 selects the label "13", so the default byHallPPOffset value is 12.
            comboBox_HALL_PP_OFFSET.SelectedIndex = 12;

            // Hall Insense Change Sel
            comboBox_HALL_INSENSE_CHANGE_SEL.Items.Add((string)this.FindResource("HallInsenseChange0"));
            comboBox_HALL_INSENSE_CHANGE_SEL.Items.Add((string)this.FindResource("HallInsenseChange1"));
            comboBox_HALL_INSENSE_CHANGE_SEL.SelectedIndex = 0;

            // Hall PP Offset Sel
            comboBox_HALL_PP_OFFSET_SEL.Items.Add((string)this.FindResource("HallPPOffset0"));
            comboBox_HALL_PP_OFFSET_SEL.Items.Add((string)this.FindResource("HallPPOffset1"));
            comboBox_HALL_PP_OFFSET_SEL.SelectedIndex = 0;

            // Hall PP Offset Disable
            comboBox_HALL_PP_OFFSET_DISABLE.Items.Add((string)this.FindResource("HallPPOffsetDisable0"));
            comboBox_HALL_PP_OFFSET_DISABLE.Items.Add((string)this.FindResource("HallPPOffsetDisable1"));
            // Offset disable also defaults to index 1, the second item.
            comboBox_HALL_PP_OFFSET_DISABLE.SelectedIndex = 1;
            
            //Hall signal insensitivity enable
            comboBox_HallInsenseEn.Items.Add((string)this.FindResource("HallSigFilEn0"));
            comboBox_HallInsenseEn.Items.Add((string)this.FindResource("HallSigFilEn1"));
            // With this default of index 0, the rotate-direction box is disabled by
            // comboBox_HallInsenseEn_SelectionChanged whenever that handler runs.
            comboBox_HallInsenseEn.SelectedIndex = 0;

            //Output rotate direction
            comboBox_OutputRotate.Items.Add((string)this.FindResource("OutputRotate0"));
            comboBox_OutputRotate.Items.Add((string)this.FindResource("OutputRotate1"));
            comboBox_OutputRotate.Items.Add((string)this.FindResource("OutputRotate2"));
            comboBox_OutputRotate.SelectedIndex = 0;
        }

        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadUserConfigUI();
        }

        private void btn_Reset_Click(object sender, RoutedEventArgs e)
        {
            // Clearing must come first because both loaders append; without it, one reset would
            // double each list (e.g. eight hysteresis entries instead of four).
            ClearUIContent();

            LoadDefaultUI();
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // 将界面最新内容更新到类
            UpdateUIDataToParam();

            // Copies all 17 fields, not just the ten edited here. byPrechange, byHallCalNoChg,
            // byTsdValue, byPrechangeForce, byDriveMode, byTsdMode and byPinSet have no control in
            // this window and pass through unchanged from m_sSpecialParamCfg.
            S_SpecialRegCfg3 sRegCfg3 = new S_SpecialRegCfg3()
            {
                bySminHyster = m_sSpecialParamCfg.m_eSpecialRegCfg3.bySminHyster,
                byLADelayed = m_sSpecialParamCfg.m_eSpecialRegCfg3.byLADelayed,
                byRestartPWM = m_sSpecialParamCfg.m_eSpecialRegCfg3.byRestartPWM,
                byHallSigFil = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallSigFil,
                byPrechange = m_sSpecialParamCfg.m_eSpecialRegCfg3.byPrechange,
                byHallPPOffset = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallPPOffset,
                byHallCalNoChg = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallCalNoChg,
                byHallInsenseChg = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallInsenseChg,
                byHallPPOffsetSel = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallPPOffsetSel,
                byTsdValue = m_sSpecialParamCfg.m_eSpecialRegCfg3.byTsdValue,
                byPrechangeForce = m_sSpecialParamCfg.m_eSpecialRegCfg3.byPrechangeForce,
                byDriveMode = m_sSpecialParamCfg.m_eSpecialRegCfg3.byDriveMode,
                byHallPPOffsetDisable = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallPPOffsetDisable,
                byTsdMode = m_sSpecialParamCfg.m_eSpecialRegCfg3.byTsdMode,
                byPinSet = m_sSpecialParamCfg.m_eSpecialRegCfg3.byPinSet,
                byHallInsenseEn = m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallInsenseEn,
                byOutputRotate = m_sSpecialParamCfg.m_eSpecialRegCfg3.byOutputRotate
            };

            PassValuesEventArgs args = new PassValuesEventArgs(sRegCfg3);

            // The receiver gets the copy in sRegCfg3, so later edits to m_sSpecialParamCfg do not
            // change what was passed; Close follows only after the handler returns.
            PassValuesEvent(this, args);

            Close();
        }

        // 清空界面的功能设置值
        bool ClearUIContent()
        {
            // Only the item lists are emptied; the stored config bytes are not reset here, so the
            // caller must refill the boxes afterwards. The method always returns true.
            comboBox_SMIN_HYSTER_SEL.Items.Clear();
            comboBox_Lead_Angle_Delayed.Items.Clear();
            comboBox_RESTART_PWM_EN.Items.Clear();
            comboBox_HALL_SIG_FIL_EN.Items.Clear();
            comboBox_HALL_PP_OFFSET.Items.Clear();
            comboBox_HALL_INSENSE_CHANGE_SEL.Items.Clear();
            comboBox_HALL_PP_OFFSET_SEL.Items.Clear();
            comboBox_HALL_PP_OFFSET_DISABLE.Items.Clear();
            comboBox_HallInsenseEn.Items.Clear();
            comboBox_OutputRotate.Items.Clear();

            return true;
        }

        /// <summary>
        /// Repeats what the SelectionChanged handlers do for all ten boxes at once, so OK sends
        /// exactly what the UI shows. A box with no selection has index -1, which the unchecked
        /// byte cast stores as 255.
        /// </summary>
        int UpdateUIDataToParam()
        {
            // Smin Hystr Regulation
            m_sSpecialParamCfg.m_eSpecialRegCfg3.bySminHyster = (byte)comboBox_SMIN_HYSTER_SEL.SelectedIndex;

            // Lead Angle Delayed Selection
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byLADelayed = (byte)comboBox_Lead_Angle_Delayed.SelectedIndex;

            // Restart PWM En
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byRestartPWM = (byte)comboBox_RESTART_PWM_EN.SelectedIndex;

            // Hall Sig Fil En
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallSigFil = (byte)comboBox_HALL_SIG_FIL_EN.SelectedIndex;

            // Hall PP Offset
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallPPOffset = (byte)comboBox_HALL_PP_OFFSET.SelectedIndex;

            // Hall Insense Change Sel
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallInsenseChg = (byte)comboBox_HALL_INSENSE_CHANGE_SEL.SelectedIndex;

            // Hall PP Offset Sel
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallPPOffsetSel = (byte)comboBox_HALL_PP_OFFSET_SEL.SelectedIndex;

            // Hall PP Offset Disable
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallPPOffsetDisable = (byte)comboBox_HALL_PP_OFFSET_DISABLE.SelectedIndex;

            //Hall signal insensitivity enable
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallInsenseEn = (byte)comboBox_HallInsenseEn.SelectedIndex;

            //Output rotate direction
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byOutputRotate = (byte)comboBox_OutputRotate.SelectedIndex;

            return 0;
        }

        /// <summary>
        /// Each handler below mirrors one box into one field immediately, so m_sSpecialParamCfg
        /// tracks the UI while the dialog is open, not only when OK is pressed.
        /// </summary>
        private void comboBox_SMIN_HYSTER_SEL_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg3.bySminHyster = (byte)comboBox_SMIN_HYSTER_SEL.SelectedIndex;
        }

        private void comboBox_Lead_Angle_Delayed_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byLADelayed = (byte)comboBox_Lead_Angle_Delayed.SelectedIndex;
        }

        private void comboBox_RESTART_PWM_EN_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byRestartPWM = (byte)comboBox_RESTART_PWM_EN.SelectedIndex;
        }

        private void comboBox_HALL_SIG_FIL_EN_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallSigFil= (byte)comboBox_HALL_SIG_FIL_EN.SelectedIndex;
        }

        private void comboBox_HALL_PP_OFFSET_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallPPOffset = (byte)comboBox_HALL_PP_OFFSET.SelectedIndex;
        }

        private void comboBox_HALL_INSENSE_CHANGE_SEL_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallInsenseChg = (byte)comboBox_HALL_INSENSE_CHANGE_SEL.SelectedIndex;
        }

        private void comboBox_HALL_PP_OFFSET_SEL_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallPPOffsetSel = (byte)comboBox_HALL_PP_OFFSET_SEL.SelectedIndex;
        }

        private void comboBox_HALL_PP_OFFSET_DISABLE_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallPPOffsetDisable = (byte)comboBox_HALL_PP_OFFSET_DISABLE.SelectedIndex;
        }

        private void comboBox_HallInsenseEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallInsenseEn = (byte)comboBox_HallInsenseEn.SelectedIndex;
            // The rotate-direction box is usable only when this index is 1. Any other index
            // disables it, but byOutputRotate keeps its last value and is still copied on OK.
            if (m_sSpecialParamCfg.m_eSpecialRegCfg3.byHallInsenseEn == 1)
                comboBox_OutputRotate.IsEnabled = true;
            else
                comboBox_OutputRotate.IsEnabled = false;
        }

        private void comboBox_OutputRotate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg3.byOutputRotate = (byte)comboBox_OutputRotate.SelectedIndex;
        }

        // 设置文件目录
        private void btn_OpenEfuse_Click(object sender, RoutedEventArgs e)
        {
            // 打开文件选择窗口
            var dlgfOpen = new SaveFileDialog();
            // A save dialog lets the user name a destination file that need not exist yet; the
            // second pattern "*bin" has no dot, so it matches any name ending in "bin".
            dlgfOpen.Filter = "Bin files(*.Bin,*.bin)|*.Bin;*bin";
            dlgfOpen.FilterIndex = 1;
            dlgfOpen.RestoreDirectory = true;//记忆上次操作目录
            if (dlgfOpen.ShowDialog() == true)
            {
                textBox_ReadEfuse.Text = dlgfOpen.FileName;
            }
        }

        private void btn_ReadEfuse_Click(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            string szFilePath = textBox_ReadEfuse.Text;
            // Only an empty path is rejected here; any other text is passed to the DLL as is.
            if (szFilePath.Length == 0)
            {
                MessageBox.Show("file path is empty, please specify a bin file name to readback");
                return;
            }
            // Every step below runs synchronously on the UI thread, including the DLL read and the
            // sleep, so the window does not respond until the handler returns.
            label_EfuseStatus.Content = "Status1:20%...";
            uint dwAddrStart = 0;
            // Reads 128*8 = 1024 from address 0, a fixed block size that does not depend on any UI
            // setting.
            uint dwLen = (128*8);
            iRet = DllDebuggerAPI.DLL_GPLB32DownloaderReadFlash(szFilePath, dwAddrStart, dwLen);
            // A nonzero return counts as failure and stops before anything is logged, leaving the
            // status label at 20%.
            if (iRet != 0)
            {
                MessageBox.Show("Read fail", "Read File Setting", MessageBoxButton.OK);
                return;
            }
            Thread.Sleep(10);
            label_EfuseStatus.Content = "Status1:50%...";
            
            // log efuse data updated to txt
            iRet = mainWindow.WriteEfuse2Bin(false, szFilePath);
            if (iRet != 0)
            {
                label_EfuseStatus.Content = "Status1:70%...Log efuse fail";
                return;
            }
            // 刷新确认字节是否正确
            mainWindow.CalcCrcVal();
            // m_wTgtSrcVal is read right after CalcCrcVal, so that order must be kept; X4 pads to
            // four uppercase hex digits, e.g. 4660 becomes "0x1234".
            string szCodeCheck = string.Format("0x{0:X4}", mainWindow.m_wTgtSrcVal);
            label_readEfuseAdmin.Content = szCodeCheck;

            label_EfuseStatus.Content = "Status1:100%.Read efuse successfully";

            // 记录读取的efuse到文本文件
            mainWindow.LogReadEfueToTxt();

        }

        private void Window_Activated(object sender, EventArgs e)
        {
            // Checked on every activation, so the hysteresis box follows changes made in the main
            // window's closed-loop settings; it is enabled only when byCloseLoopHysterSel is
            // exactly 1.
            if (mainWindow.m_sMotorParamCfg.m_sCloseloopCfg3.byCloseLoopHysterSel == 1)
                comboBox_SMIN_HYSTER_SEL.IsEnabled = true;
            else
                comboBox_SMIN_HYSTER_SEL.IsEnabled = false;
        }
    }
}
