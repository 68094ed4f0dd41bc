/*
 * Edits a motor controller's special register settings through a WPF dialog of combo boxes, and
 * can read back a block of device data into a bin file. Each box's selected index is stored as a
 * byte field of m_sSpecialParamCfg.m_eSpecialRegCfg. On load the boxes are filled and set from
 * those fields, each selection change writes its index back, and Reset refills them with fixed
 * defaults. OK copies every index into the config, raises PassValuesEvent carrying three of the
 * fields, then closes. m_sSpecialParamCfg must be assigned before the window loads, because
 * loading and every handler dereference it.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// FT1128SpecialSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FT1128SpecialSettingWindow : Window
    {
        /// <summary>
        /// Raised by the OK button with the chosen values; subscribers run before the window
        /// closes.
        /// </summary>
        public event PassValuesHandler PassValuesEvent;
        public delegate void PassValuesHandler(object sender, PassValuesEventArgs e);

        /// <summary>
        /// Set in the constructor; the efuse read-back path calls its file, CRC and logging methods
        /// and reads its m_wTgtSrcVal field.
        /// </summary>
        public MainWindow mainWindow { set; get; }
        /// <summary>
        /// Config whose m_eSpecialRegCfg byte fields are shown and edited by the combo boxes; it is
        /// shared with whoever assigned it, so edits land in that same object.
        /// </summary>
        public ParamStructureDef m_sSpecialParamCfg { set; get; }
        public string m_stringReadBinFile;
        public FT1128SpecialSettingWindow()
        {
            InitializeComponent();
            InitUserControl();
            // The cast throws InvalidCastException if the application's main window is not a
            // MainWindow.
            mainWindow = (MainWindow)App.Current.MainWindow;
        }
        /// <summary>
        /// Returns 0 and changes no state.
        /// </summary>
        private int InitUserControl()
        {
            return 0;
        }
        /// <summary>
        /// Fills each combo box with its choices and selects the item whose index equals the stored
        /// config byte, so a stored value n shows the n-th item (counting from 0). Items are
        /// appended, not replaced, so a second call without ClearUIContent would list every choice
        /// twice. Returns 0.
        /// </summary>
        private int LoadUserConfigUI()//2020-12-2为原来的设置增加的UI，并且在读用户配置的时候需要设置配置
        { //下拉框改变后写入m_sSpecialParamCfg.m_eSpecialRegCfg.bySminHyster即可
            //Front power ON time Options
            this.comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel0")); 
            this.comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel1"));
            this.comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel2"));
            this.comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel3"));
            // The four items come from window resources SminHysterSel0 to SminHysterSel3, in that
            // order, so stored bytes 0 to 3 pick them.
            this.comboBox_SMIN_HYSTER_SEL.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.bySminHyster;
            //Lead angle Delayed
            this.comboBox_Lead_Angle_Delayed.Items.Add((string)this.FindResource("LeadAngleDelayed0"));
            this.comboBox_Lead_Angle_Delayed.Items.Add((string)this.FindResource("LeadAngleDelayed1"));
            this.comboBox_Lead_Angle_Delayed.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byLADelayed;
            //Restart PWM  Options
            this.comboBox_RESTART_PWM_EN.Items.Add((string)this.FindResource("RestartPwm0"));
            this.comboBox_RESTART_PWM_EN.Items.Add((string)this.FindResource("RestartPwm1"));
            this.comboBox_RESTART_PWM_EN.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byRestartPWM;

            //Hall Sinal Filter
            this.cmbBox_HallSigFilEn.Items.Add("Disable");
            this.cmbBox_HallSigFilEn.Items.Add("Enable");
            // Two-item boxes such as this one map 0 to the first text and 1 to the second.
            this.cmbBox_HallSigFilEn.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byHallSigFilEn;
            //TSD Mode Select
            this.cmbBox_TsdModeSel.Items.Add("Normal");
            this.cmbBox_TsdModeSel.Items.Add("Special");
            this.cmbBox_TsdModeSel.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byTsdModeSel;
            //Hall PP Offset
            for (int i = 0; i < 16; i++)
                this.cmbBox_HallPpOffset.Items.Add((i + 1).ToString());

            // Items show the index plus one, so a stored byte of 0 shows "1" and 15 shows "16";
            // the stored value is always one less than the displayed number.
            this.cmbBox_HallPpOffset.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byHallPpOffset;
            //Call No Change En
            this.cmbBox_HallCallNoChgEn.Items.Add("Disable");
            this.cmbBox_HallCallNoChgEn.Items.Add("Enable");
            this.cmbBox_HallCallNoChgEn.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byHallCallNoChgEn;
            //HALL Inseition Change Sel
            this.cmbBox_HallInsenseChgSel.Items.Add("5 Cycle");
            this.cmbBox_HallInsenseChgSel.Items.Add("+ Cycle");
            this.cmbBox_HallInsenseChgSel.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byHallInsenseChgSel;
            //HALL PP OFFSET SEL
            this.cmbBox_HallPpOffsetSel.Items.Add("minimum");
            this.cmbBox_HallPpOffsetSel.Items.Add("maximum");
            this.cmbBox_HallPpOffsetSel.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byHallPpOffsetSel;
            //TSD VALUE SEL
            for (int i = 0; i < 4; i++)
                this.cmbBox_TsdValueSel.Items.Add((i + 1).ToString());

            // Same offset as the Hall PP offset box: stored 0 to 3 display "1" to "4".
            this.cmbBox_TsdValueSel.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byTsdValueSel;
            //HALL PP OFFSET DISENABLE
            this.cmbBox_HallPpOffsetDisable.Items.Add("Manual");
            this.cmbBox_HallPpOffsetDisable.Items.Add("Auto");
            this.cmbBox_HallPpOffsetDisable.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byHallPpOffsetDisable;
            //PRE CHARGE EN
            this.cmbBox_PreChargeEn.Items.Add("Normal");
            this.cmbBox_PreChargeEn.Items.Add("Enable");
            this.cmbBox_PreChargeEn.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg.byPreChargeEn;

            return 0;
        }
        /// <summary>
        /// Adds the same choices as LoadUserConfigUI but selects fixed default indices instead of
        /// the stored config values. It appends, so the boxes must be emptied first, as
        /// btn_Reset_Click does.
        /// </summary>
        private void LoadDefaultUI()
        {
            //Front power ON time Options
            this.comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel0"));
            this.comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel1"));
            this.comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel2"));
            this.comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel3"));
            this.comboBox_SMIN_HYSTER_SEL.SelectedIndex = 0;
            //Lead angle Delayed
            this.comboBox_Lead_Angle_Delayed.Items.Add((string)this.FindResource("LeadAngleDelayed0"));
            this.comboBox_Lead_Angle_Delayed.Items.Add((string)this.FindResource("LeadAngleDelayed1"));
            this.comboBox_Lead_Angle_Delayed.SelectedIndex = 0;
            //Restart PWM  Options
            this.comboBox_RESTART_PWM_EN.Items.Add((string)this.FindResource("RestartPwm0"));
            this.comboBox_RESTART_PWM_EN.Items.Add((string)this.FindResource("RestartPwm1"));
            // Restart PWM defaults to its second item, RestartPwm1, not the first.
            this.comboBox_RESTART_PWM_EN.SelectedIndex = 1;

            //Hall Sinal Filter
            this.cmbBox_HallSigFilEn.Items.Add("Disable");
            this.cmbBox_HallSigFilEn.Items.Add("Enable");
            this.cmbBox_HallSigFilEn.SelectedIndex = 0;
            //TSD Mode Select
            this.cmbBox_TsdModeSel.Items.Add("Normal");
            this.cmbBox_TsdModeSel.Items.Add("Special");
            this.cmbBox_TsdModeSel.SelectedIndex = 0;
            //Hall PP Offset
            for (int i = 0; i < 16; i++)
                this.cmbBox_HallPpOffset.Items.Add((i + 1).ToString());

            // Index 15 is the last of the sixteen items, displayed as "16".
            this.cmbBox_HallPpOffset.SelectedIndex = 15;
            //Call No Change En
            this.cmbBox_HallCallNoChgEn.Items.Add("Disable");
            this.cmbBox_HallCallNoChgEn.Items.Add("Enable");
            this.cmbBox_HallCallNoChgEn.SelectedIndex = 1;
            //HALL Inseition Change Sel
            this.cmbBox_HallInsenseChgSel.Items.Add("5 Cycle");
            this.cmbBox_HallInsenseChgSel.Items.Add("+ Cycle");
            this.cmbBox_HallInsenseChgSel.SelectedIndex =0;
            //HALL PP OFFSET SEL
            this.cmbBox_HallPpOffsetSel.Items.Add("minimum");
            this.cmbBox_HallPpOffsetSel.Items.Add("maximum");
            this.cmbBox_HallPpOffsetSel.SelectedIndex = 1;
            //TSD VALUE SEL
            for (int i = 0; i < 4; i++)
                this.cmbBox_TsdValueSel.Items.Add((i + 1).ToString());

            // Index 3 is the last of the four items, displayed as "4".
            this.cmbBox_TsdValueSel.SelectedIndex = 3;
            //HALL PP OFFSET DISENABLE
            this.cmbBox_HallPpOffsetDisable.Items.Add("Manual");
            this.cmbBox_HallPpOffsetDisable.Items.Add("Auto");
            this.cmbBox_HallPpOffsetDisable.SelectedIndex = 1;
            //PRE CHARGE EN
            this.cmbBox_PreChargeEn.Items.Add("Normal");
            this.cmbBox_PreChargeEn.Items.Add("Enable");
            this.cmbBox_PreChargeEn.SelectedIndex = 0;



        }
        /// <summary>
        /// Populates the controls from the stored config once the window has loaded, which requires
        /// m_sSpecialParamCfg to be set by then.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadUserConfigUI();
        }

        /// <summary>
        /// Empties all twelve combo boxes so the next fill starts from no items; always returns
        /// true.
        /// </summary>
        private bool ClearUIContent()
        {
            this.comboBox_SMIN_HYSTER_SEL.Items.Clear();
            this.comboBox_Lead_Angle_Delayed.Items.Clear();
            this.comboBox_RESTART_PWM_EN.Items.Clear();

            this.cmbBox_HallSigFilEn.Items.Clear();
            this.cmbBox_TsdModeSel.Items.Clear();
            this.cmbBox_HallPpOffset.Items.Clear();
            this.cmbBox_HallCallNoChgEn.Items.Clear();
            this.cmbBox_HallInsenseChgSel.Items.Clear();
            this.cmbBox_HallPpOffsetSel.Items.Clear();
            this.cmbBox_TsdValueSel.Items.Clear();
            this.cmbBox_HallPpOffsetDisable.Items.Clear();
            this.cmbBox_PreChargeEn.Items.Clear();
            return true;
        }
    

        /// <summary>
        /// Copies every box's selected index into its config byte in one pass, mirroring what the
        /// twelve SelectionChanged handlers do one field at a time. A box with no selection has
        /// index -1, which the unchecked byte cast turns into 255. Returns 0.
        /// </summary>
        private int UpdateUIDataToParam()
        {

            m_sSpecialParamCfg.m_eSpecialRegCfg.bySminHyster = (byte)this.comboBox_SMIN_HYSTER_SEL.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byLADelayed = (byte)this.comboBox_Lead_Angle_Delayed.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byRestartPWM = (byte)this.comboBox_RESTART_PWM_EN.SelectedIndex;

            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallSigFilEn = (byte)this.cmbBox_HallSigFilEn.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byTsdModeSel = (byte)this.cmbBox_TsdModeSel.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallPpOffset = (byte)this.cmbBox_HallPpOffset.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallCallNoChgEn = (byte)this.cmbBox_HallCallNoChgEn.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallInsenseChgSel = (byte)this.cmbBox_HallInsenseChgSel.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallPpOffsetSel = (byte)this.cmbBox_HallPpOffsetSel.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byTsdValueSel = (byte)this.cmbBox_TsdValueSel.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallPpOffsetDisable = (byte)this.cmbBox_HallPpOffsetDisable.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg.byPreChargeEn = (byte)this.cmbBox_PreChargeEn.SelectedIndex;
            return 0;
        }


        private void btn_Reset_Click(object sender, RoutedEventArgs e)
        {
            // Clearing first keeps LoadDefaultUI from adding a second copy of every choice.
            ClearUIContent();
            LoadDefaultUI();
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // Syncing first makes the values packed into the event match what the controls show.
            UpdateUIDataToParam();
            // The event carries only bySminHyster, byLADelayed and byRestartPWM in a new
            // S_SpecialRegCfg; the other nine fields are left in m_sSpecialParamCfg and are not
            // put in the args.
            PassValuesEventArgs args = new PassValuesEventArgs(new ParamStructureDef.S_SpecialRegCfg() { bySminHyster = m_sSpecialParamCfg.m_eSpecialRegCfg.bySminHyster, byLADelayed = this.m_sSpecialParamCfg.m_eSpecialRegCfg.byLADelayed, byRestartPWM = this.m_sSpecialParamCfg.m_eSpecialRegCfg.byRestartPWM });
                                // Subscribers run here, on the UI thread, before the window
                                // closes.
                                PassValuesEvent(this, args);
                                this.Close();
        }

        /// <summary>
        /// Each SelectionChanged handler below keeps one config byte equal to its box's current
        /// selected index as the user changes it, with the same -1 to 255 cast as
        /// UpdateUIDataToParam.
        /// </summary>
        private void comboBox_SMIN_HYSTER_SEL_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.bySminHyster =(byte) this.comboBox_SMIN_HYSTER_SEL.SelectedIndex;
        }

        private void comboBox_Lead_Angle_Delayed_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byLADelayed = (byte)this.comboBox_Lead_Angle_Delayed.SelectedIndex;
        }

        private void comboBox_RESTART_PWM_EN_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byRestartPWM = (byte)this.comboBox_RESTART_PWM_EN.SelectedIndex;
        }



        private void cmbBox_HallSigFilEn_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallSigFilEn = (byte)this.cmbBox_HallSigFilEn.SelectedIndex;
        }

        private void cmbBox_TsdModeSel_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byTsdModeSel = (byte)this.cmbBox_TsdModeSel.SelectedIndex;
        }

        private void cmbBox_HallPpOffset_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallPpOffset = (byte)this.cmbBox_HallPpOffset.SelectedIndex;
        }

        private void cmbBox_HallCallNoChgEn_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallCallNoChgEn = (byte)this.cmbBox_HallCallNoChgEn.SelectedIndex;
        }

        private void cmbBox_HallInsenseChgSel_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallInsenseChgSel = (byte)this.cmbBox_HallInsenseChgSel.SelectedIndex;
        }

        private void cmbBox_HallPpOffsetSel_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallPpOffsetSel = (byte)this.cmbBox_HallPpOffsetSel.SelectedIndex;
        }

        private void cmbBox_TsdValueSel_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byTsdValueSel = (byte)this.cmbBox_TsdValueSel.SelectedIndex;
        }

        private void cmbBox_HallPpOffsetDisable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byHallPpOffsetDisable = (byte)this.cmbBox_HallPpOffsetDisable.SelectedIndex;
        }

        private void cmbBox_PreChargeEn_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg.byPreChargeEn = (byte)this.cmbBox_PreChargeEn.SelectedIndex;
        }
        /// <summary>
        /// Chooses the output path for the read-back with a save dialog, so a file that does not
        /// yet exist can be named; the path is only put in the text box and nothing is read here.
        /// </summary>
        private void btn_OpenEfuse_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Bin files(*.Bin,*.bin)|*.Bin;*bin";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            // ShowDialog returns a nullable bool, so comparing to true treats both cancel (false)
            // and null as no choice.
            if (saveFileDialog.ShowDialog() == true)
            {
                this.textBox_ReadEfuse.Text = saveFileDialog.FileName;
            }
        }
        /// <summary>
        /// Reads device data into the file named in the text box, then has mainWindow log it and
        /// compute a CRC, updating the status label at each stage. It stops at the first nonzero
        /// result and leaves the label at the last stage reached.
        /// </summary>
        private void btn_ReadEfuse_Click(object sender, RoutedEventArgs e)
        {
            int i = 0;
            string strfilepath;
            strfilepath = textBox_ReadEfuse.Text;
            // An empty path is rejected before any device access.
            if (strfilepath.Length == 0)
            {
                MessageBox.Show("file path is empty, please specify a bin file name to readback");
                return;
            }
            this.label_EfuseStatus.Content = "Status1:20%...";
            uint addr = 0;
            uint size = 1024;
            // Asks the DLL to write size 1024 starting at address 0 into the file; a nonzero
            // result counts as failure and stops here.
            i = DllDebuggerAPI.DLL_GPLB32DownloaderReadFlash(strfilepath, addr, size);

            if (i != 0)
            {
                MessageBox.Show("Read fail", "Read File Setting", MessageBoxButton.OK);
                    return;

            }

            System.Threading.Thread.Sleep(10);

            this.label_EfuseStatus.Content = "Status1:50%...";

            // Passes false and the same path; a nonzero result stops the sequence with a failure
            // message in the status label.
            i = mainWindow.WriteEfuse2Bin(false, strfilepath);
            if (i != 0){
                this.label_EfuseStatus.Content = "Status1:70%...Log efuse fail";
                  
                return;
            }
            
            this.label_EfuseStatus.Content = "Status1:70%...";
            mainWindow.CalcCrcVal();
            // Formats the value as 0x followed by at least four uppercase hex digits, so 0x1A2B
            // shows as "0x1A2B" and 0x00FF as "0x00FF".
            string str=string.Format("0x{0:X4}",mainWindow.m_wTgtSrcVal);
            this.label_readEfuseAdmin.Content = str;
            
            this.label_EfuseStatus.Content = "Status1:100%.Read efuse successfully";
            // Logging runs only after every earlier step has succeeded.
            mainWindow.LogReadEfueToTxt();
            
        }//读永久区数据

    }
}
