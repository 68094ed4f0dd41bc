/*
 * A WPF dialog that edits the Smin hysteresis choice inside the special register configuration and
 * hands the whole configuration back to its caller, and it also reads efuse data back into a bin
 * file. On load, the combo box is filled from resources and its selection is taken from
 * m_sSpecialParamCfg, so that property must be assigned before the window is shown. Each selection
 * change writes the index back into the configuration. OK raises PassValuesEvent with the values
 * and then closes. The efuse readback picks a path, reads flash into it, then runs the main
 * window's efuse, CRC and logging steps in that order.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Interaction logic for FT3107SpecialSettingWindow.xaml
    /// </summary>
    public partial class FT3107SpecialSettingWindow : Window
    {
        /// <summary>
        /// Raised only by the OK button, carrying a newly built register-4 structure.
        /// </summary>
        public event PassValuesHandler PassValuesEvent;
        public delegate void PassValuesHandler(Object sender, PassValuesEventArgs e);
        DateTime dtBeginTime;
        DateTime dtEndTime;
        /// <summary>
        /// Stays null until the caller assigns it, and the load, selection and OK handlers all
        /// dereference it.
        /// </summary>
        ParamStructureDef _sSpecialParamCfg = null;
        public ParamStructureDef m_sSpecialParamCfg
        {
            get { return _sSpecialParamCfg; }
            set { _sSpecialParamCfg = value; }
        }
        MainWindow  _mainWindow = null;

        public MainWindow mainWindow
        {
            get { return _mainWindow; }
            set { _mainWindow = value; }
        }
        public FT3107SpecialSettingWindow()
        {
            InitializeComponent();
            // The application's main window is needed for the efuse steps, which call
            // WriteEfuse2Bin, CalcCrcVal and the text logging on it.
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow; 
        }

        private int InitUserControl()
        {
            return 0;
        }

        private int LoadUserConfigUI()
        {
            // Combo index equals the stored byte, so a bySminHyster of 2 selects the
            // SminHysterSel2 entry; the resources must be added in this order for that to hold.
            comboBox_SminHyster.Items.Add( (String)this.FindResource("SminHysterSel0"));
            comboBox_SminHyster.Items.Add((String)this.FindResource("SminHysterSel1"));
            comboBox_SminHyster.Items.Add((String)this.FindResource("SminHysterSel2"));
            comboBox_SminHyster.Items.Add((String)this.FindResource("SminHysterSel3"));
            // Setting the index also raises SelectionChanged, which writes the same value back.
            comboBox_SminHyster.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg4.bySminHyster;

             return 0;
        }
        public void LoadDefaultUI()
        {
            // Items are appended, not replaced, so callers clear the list first, as Reset does.
            comboBox_SminHyster.Items.Add((String)this.FindResource("SminHysterSel0"));
            comboBox_SminHyster.Items.Add((String)this.FindResource("SminHysterSel1"));
            comboBox_SminHyster.Items.Add((String)this.FindResource("SminHysterSel2"));
            comboBox_SminHyster.Items.Add((String)this.FindResource("SminHysterSel3"));
            // Through SelectionChanged this stores 0 in the configuration at once, before OK is
            // pressed.
            comboBox_SminHyster.SelectedIndex = 0;

        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadUserConfigUI();
        }

        private bool ClearUIContent()
        {
            comboBox_SminHyster.Items.Clear();
            return true;
        }
        private int UpdateUIDataToParam()
        {
            // Repeats the selection handler's write so the configuration is current before OK
            // builds its event data.
            m_sSpecialParamCfg.m_eSpecialRegCfg4.bySminHyster = (Byte)comboBox_SminHyster.SelectedIndex;
            return 0;
        }

        private void comboBox_SminHyster_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sSpecialParamCfg.m_eSpecialRegCfg4.bySminHyster = (Byte)comboBox_SminHyster.SelectedIndex;
        }

        private void btn_Reset_Click(object sender, RoutedEventArgs e)
        {
            ClearUIContent();
            LoadDefaultUI();
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            UpdateUIDataToParam();
            // Each of the fourteen fields is assigned into a new structure; only bySminHyster is
            // edited in this window, and the other fields pass through with their current values.
            PassValuesEventArgs mArgs = new PassValuesEventArgs(new ParamStructureDef.S_SpecialRegCfg4{ bySminHyster = this.m_sSpecialParamCfg.m_eSpecialRegCfg4.bySminHyster,          
                                                                                                             byPWMSample = this.m_sSpecialParamCfg.m_eSpecialRegCfg4.byPWMSample,
                                                                                                             byTSDValue= this.m_sSpecialParamCfg.m_eSpecialRegCfg4.byTSDValue,
            byPinSet=this.m_sSpecialParamCfg.m_eSpecialRegCfg4.byPinSet,
            byHelicopterMode = this.m_sSpecialParamCfg.m_eSpecialRegCfg4.byHelicopterMode,
            bySminMCU = this.m_sSpecialParamCfg.m_eSpecialRegCfg4.bySminMCU,
            bySTFil = this.m_sSpecialParamCfg.m_eSpecialRegCfg4.bySTFil,
            byStartCycle = this.m_sSpecialParamCfg.m_eSpecialRegCfg4.byStartCycle,
            byPWMChgStall = this.m_sSpecialParamCfg.m_eSpecialRegCfg4.byPWMChgStall,
            byPWMChgStallCnt = this.m_sSpecialParamCfg.m_eSpecialRegCfg4.byPWMChgStallCnt,
            byStartStepFilMode = this.m_sSpecialParamCfg.m_eSpecialRegCfg4.byStartStepFilMode,
            byabNormalStall = this.m_sSpecialParamCfg.m_eSpecialRegCfg4.byabNormalStall,
            byStallSens = this.m_sSpecialParamCfg.m_eSpecialRegCfg4.byStallSens,
            byStallZCPWindow = this.m_sSpecialParamCfg.m_eSpecialRegCfg4.byStallZCPWindow
            });
            PassValuesEvent(this,mArgs);
            // The event is raised before closing, so handlers run while the window is still open.
            this.Close();
            return;
        }

        private void btn_OpenEfuse_Click(object sender, RoutedEventArgs e)
        {
            // A save dialog is used only to pick a target file name; nothing is written here.
            Microsoft.Win32.SaveFileDialog saveFileDialog1 = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog1.Filter = "Bin files(*.Bin,*.bin)|*.Bin;*bin";
            saveFileDialog1.FilterIndex = 1;
            //设置打开文件对话框URL记忆
            saveFileDialog1.RestoreDirectory = true;
            if (saveFileDialog1.ShowDialog() == true)
            {
                textBox_ReadEfuse.Text = saveFileDialog1.FileName;
            }
        }

        private void btn_ReadEfuse_Click(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            string szFilePath = textBox_ReadEfuse.Text;
            // An empty path stops the readback before any flash access.
            if (szFilePath.Length == 0)
            {
                MessageBox.Show("file path is empty, please specify a bin file name to readback");
                return;
            }
            label_EfuseStatus.Content = "Status1:20%...";
            // Reads 1024 bytes from address 0 into the file.
            iRet = DllDebuggerAPI.DLL_GPLB32DownloaderReadFlash(szFilePath, 0, 1024);
            // A nonzero return means the read failed; the status label stays at 20%.
            if (iRet != 0)
            {
                MessageBox.Show("Read fail", "Read File Setting", MessageBoxButton.OK);
                return;
            }
            System.Threading.Thread.Sleep(10);
            label_EfuseStatus.Content = "Status1:50%...";

            // The same path is handed to the main window with false as the first argument, and a
            // nonzero result stops before the CRC step.
            iRet = mainWindow.WriteEfuse2Bin(false, szFilePath);
            if (iRet != 0)
            {
                label_EfuseStatus.Content = "Status1:70%...Log efuse fail";
                return;
            }
            mainWindow.CalcCrcVal();
            // Shown as four upper-case hex digits, so a value of 6699 appears as 0x1A2B.
            label_readEfuseAdmin.Content = string.Format("0x{0:X4}", mainWindow.m_wTgtSrcVal);

            label_EfuseStatus.Content = "Status1:100%.Read efuse successfully";
            // Logging runs only after every earlier step has succeeded.
            mainWindow.LogReadEfueToTxt();
        }
    }
}
