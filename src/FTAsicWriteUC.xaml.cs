/*
 * Lets the operator pick or generate a bin code file, write it to the chip's efuse through the
 * main window, read the efuse back, and show PASS or FAIL with running counts. Each handler
 * gathers input from the form and passes it to MainWindow methods, which set the CRC values and
 * the I2C entry flag that this control reads afterwards. Writing runs btnWriteClick, then
 * HandleVerifyFlow, then compares CRCs. The Verify button runs HandleVerifyFlow and then
 * CheckVerify, whose CheckFore14Byte reads the flash again into a per-chip read-back file.
 * m_byChipMode decides which file names are used.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using System.IO.Ports;
using System.IO;
using Microsoft.Win32;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Interaction logic for FTAsicWriteUC.xaml
    /// </summary>
    public partial class FTAsicWriteUC : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Selected chip mode, compared against the SelectChipDevPage2Window constants to choose
        /// the generated file prefix and the read-back file name.
        /// </summary>
        private byte m_byChipMode;
        private byte m_byCurrentMode = 0;
        /// <summary>
        /// Local copy of mainWindow.m_byEntryI2CFlag. The branches below treat 0 as no I2C entry, 1
        /// as entered, 2 as a connection error and 3 as a hardware communication error.
        /// </summary>
        private byte m_byI2CFlag; 
        //to count the pass ,fail and total value
        private UInt32 m_dwPassCnt = 0;
        private UInt32 m_dwFailCnt = 0;
        private UInt32 m_dwTotalCnt = 0;

        private ushort m_wTgtSrcVal = 0;
        /// <summary>
        /// Read-back CRC taken from mainWindow.m_wVerifyCrcVal before CheckVerify compares it.
        /// </summary>
        private ushort m_wVerifyVal = 0;

        public FTAsicWriteUC()
        {
            InitializeComponent();
            // The cast throws InvalidCastException if the application's main window is not a
            // MainWindow, and every handler here depends on this reference.
            mainWindow = (MainWindow)Application.Current.MainWindow;
            // Default chip mode, used until SetCurrentBodyType stores another one.
            m_byChipMode = SelectChipDevPage2Window.EFUSE_FT3206;
            InitUserCtrl();
        }

        private MainWindow m_mainWindow;
        public MainWindow mainWindow
        {
            get { return this.m_mainWindow; }
            set { this.m_mainWindow = value; }
        }
        private ParamStructureDef m_paramCfg;
        public ParamStructureDef m_sMotorParamCfg
        {
            get { return this.m_paramCfg; }
            set { this.m_paramCfg = value; }
        }

        /*Used for interface initialization*/
        private int InitUserCtrl()
        {
            textBox_CodeFile.Text = "";
            textBox_TotalCnt.Text = "0";
            textBox_PassedCnt.Text = "0";
            textBox_FailedCnt.Text = "0";
            checkBox_EnableWritingMode.IsChecked = false;
            // Passing false starts the control with the write and verify buttons and the count
            // boxes disabled.
            InitDownloadHShow((bool)checkBox_EnableWritingMode.IsChecked);

            ushort wData = 0x0000;
            // X4 pads to four hex digits, so 0 shows as "0x0000". CompreCrcVal parses label_Crc
            // back as base 16, so this "0x" plus hex form must be kept.
            string strText = string.Format("0x{0:X4}", wData);
            label_Crc.Content = strText;
            return 0;

        }

        // Initialization of interface button 
        private int InitDownloadHShow(bool bChecked)
        {
            
            btn_WriteEfuse.IsEnabled = bChecked ;
            btn_Verify.IsEnabled = bChecked;

            textBox_TotalCnt.IsEnabled = bChecked;
            textBox_PassedCnt.IsEnabled = bChecked;
            textBox_FailedCnt.IsEnabled = bChecked;

            // Counters restart at zero whenever the writing mode is toggled, because this method
            // also runs from the checkbox handler.
            m_dwPassCnt = 0;
            m_dwFailCnt = 0;
            m_dwTotalCnt = 0;

            return 0;
            
        }


        // set the current chip type
        public int SetCurrentBodyType(byte byBodyIdx)
        {
            // Only stores the mode; the method returns 0 for every input, including values that
            // match none of the constants.
            m_byChipMode = byBodyIdx;
            byte byIdx = 0;

            if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
            {
                byIdx = SelectChipDevPage2Window.EFUSE_FT3206;
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
            {
                byIdx = SelectChipDevPage2Window.EFUSE_FT1128;
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
            {
                byIdx = SelectChipDevPage2Window.EFUSE_BELBERO_HV;
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
            {
                byIdx = SelectChipDevPage2Window.EFUSE_BELBERO_MV;
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
            {
                byIdx = SelectChipDevPage2Window.EFUSE_FT3107;
            }

            return 0;
            
        }


        /// <summary>
        /// enable writing mode
        /// </summary>
        private void checkBox_EnableWritingMode_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool; a null (indeterminate) state is ignored so the cast
            // below cannot throw.
            if (checkBox_EnableWritingMode.IsChecked == null)
                return;

            bool ebw = (bool)(checkBox_EnableWritingMode.IsChecked);         
            InitDownloadHShow(ebw);
            
        }

        /// <summary>
        /// choose binfile 
        /// </summary>
        private void btnOpenBinFile_Click(object sender, RoutedEventArgs e)
        {
            int iret = 0;
            int TimeOut = 0;

            OpenFileDialog fileDialog = new OpenFileDialog();
            // Starts in the saved folder setting when one exists, otherwise in the UserConfigFile
            // folder under the current directory.
            if (Prod_FT1128Debugger.Properties.Settings.Default.strWriteBinFile.Length > 0)
                fileDialog.InitialDirectory = Prod_FT1128Debugger.Properties.Settings.Default.strWriteBinFile;
            else
                fileDialog.InitialDirectory = System.Environment.CurrentDirectory + "\\UserConfigFile";
            fileDialog.Filter = "Bin files(*.Bin,*.bin)|*.Bin;*bin|All files (*.*)|*.*";

            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = true;

            // ShowDialog returns bool?, so only an explicit true (OK) loads the file; cancel or
            // null leaves the path box unchanged.
            if (fileDialog.ShowDialog() == true)
            {
                textBox_CodeFile.Text = fileDialog.FileName;
                iret = mainWindow.btnOpenBinFile(fileDialog.FileName);
            }

            // Runs even when the dialog is cancelled, so the label shows whatever source CRC the
            // main window currently holds.
            string strText = string.Format("0x{0:X4}", mainWindow.m_wTgtSrcCrcVal);
            label_Crc.Content = strText;
        }


        /// <summary>
        /// generate bin file 
        /// </summary>
        private void btn_GenCodeFile_Click(object sender, RoutedEventArgs e)
        {
            int iret = 0;
            // Timestamp in the pattern yyyyMMdd_HHmmss makes each generated file name unique to
            // the second.
            string strData = string.Format("{0:yyyyMMdd_HHmmss}", DateTime.Now);

            // Prefixes the timestamp with the chip name in the UserConfigFile folder. If no
            // constant matches, strData stays the bare timestamp and is used as a relative file
            // name.
            if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
            {
                strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\FT3206_"+ strData + ".bin";
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
            {
                   strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\FT1128_" + strData + ".bin";

            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
            {
            strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\BELBERO_HV_" + strData + ".bin";

            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
            {
            strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\BELBERO_MV_" + strData + ".bin";

            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
            {
                strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\FT3107" + strData + ".bin";
            }

            // A nonzero result aborts before the path box and CRC label change, so they still
            // describe the previous file.
            iret = mainWindow.btnCreateCodeFile(strData);

            if (iret != 0)
            {
                MessageBox.Show("create bin file failed..");
                return;
            }
            textBox_CodeFile.Text = strData;

            // The source CRC shown here is what CompreCrcVal later compares the read-back CRC
            // against.
            string strText = string.Format("0x{0:X4}", mainWindow.m_wTgtSrcCrcVal);
            label_Crc.Content = strText;


        }

        /// <summary>
        /// write button
        /// </summary>
        private void btn_WriteEfuse_Click(object sender, RoutedEventArgs e)
        {
            int iret = 0;
            // The flag is copied before the write and verify calls run, so the branches below act
            // on its value at click time.
            m_byI2CFlag = mainWindow.m_byEntryI2CFlag;

            string path = textBox_CodeFile.Text;
            if (path.Length == 0)
            {
                MessageBox.Show("code file is empty, please generate or open first.");
                return;
            }

            string file = textBox_CodeFile.Text;
            // A nonzero write result returns at once, with no verify, no count change and no flag
            // reset.
            iret = mainWindow.btnWriteClick(file);
            if (iret != 0)
            {
                return;
            }

            // Reads the efuse back after writing; failure shows a message and leaves the counters
            // untouched.
            iret = HandleVerifyFlow();
            if (iret != 0)
            {
                MessageBox.Show("verify efuse fail");
                return;
            }

            // Pass and fail counts change only when I2C was entered. The other flag values just
            // report status and zero the target CRC label.
            if (m_byI2CFlag == 0x01)	//if successfully entry I2C
            {
                UInt16 wCrcVal = mainWindow.m_wVerifyCrcVal;
                // Compares the read-back CRC with the source CRC shown in label_Crc and colours
                // the status ellipse.
                iret = CompreCrcVal(wCrcVal);
                if (iret != 0)
                {
                    m_dwFailCnt++;
                    textBox_FailedCnt.Text = m_dwFailCnt.ToString();
                }
                else
                {
                    m_dwPassCnt++;
                    textBox_PassedCnt.Text = m_dwPassCnt.ToString();
                }
                // Total is rebuilt from the two counters rather than incremented, e.g. 5 passes
                // and 2 fails give 7.
                m_dwTotalCnt = m_dwPassCnt + m_dwFailCnt;
                textBox_TotalCnt.Text = m_dwTotalCnt.ToString();
            }
            else if (m_byI2CFlag == 0x02)	//connection error
            {
                // Shows the error in the main window status bar and shows the target CRC as
                // 0x0000, since no valid read-back exists.
                mainWindow.entryI2CFailStatusBar("Entry I2C Fail,Connection Error！");
                UInt16 wtempCrcVal = 0;
                String cptempCrcVal = string.Format("0x{0:X4}", wtempCrcVal);
                label_TargetCrc.Content = cptempCrcVal;
                mainWindow.m_byEntryI2CFlag = 0;

            }
            else if (m_byI2CFlag == 0x03)	//hardware communication error
            {
                mainWindow.entryI2CFailStatusBar("Entry I2C Fail,Hardware Communication Error！");                
                UInt16 wtempCrcVal = 0;
                String cptempCrcVal = string.Format("0x{0:X4}", wtempCrcVal);
                label_TargetCrc.Content = cptempCrcVal;
                mainWindow.m_byEntryI2CFlag = 0;
            }
            
            else if (m_byI2CFlag == 0x0)
            {
                mainWindow.entryI2CFailStatusBar("No Entry I2C！");
                UInt16 wtempCrcVal = 0;
                String cptempCrcVal = string.Format("0x{0:X4}", wtempCrcVal);
                label_TargetCrc.Content = cptempCrcVal;
                mainWindow.m_byEntryI2CFlag = 0;
            }



            
            // Clears the main window's flag for every outcome that reaches here, including flag
            // values not handled above, so the next write starts from 0.
            mainWindow.m_byEntryI2CFlag = 0;
        }

        /// <summary>
        /// Verify button
        /// </summary>
        private void btn_Verify_Click(object sender, RoutedEventArgs e)
        {
            int iret = 0;
            string path = textBox_CodeFile.Text;
            if (path.Length == 0)
            {
                MessageBox.Show("code file is empty, please generate or open first.");
                return;
            }

            // A nonzero result returns silently, skipping CheckVerify and leaving the status
            // display unchanged.
            iret = HandleVerifyFlow();

            if (iret != 0)
            {
                return;
            }

            m_wVerifyVal = mainWindow.m_wVerifyCrcVal;
            CheckVerify();
        }

        //read back the efuse data for verification
        public int HandleVerifyFlow()
        {
            // Picks the per-chip read-back file, asks the main window to verify into it, and
            // returns that call's result.
            int iret = 0;
            string strData;

            // Any mode not matched explicitly falls through to the Ft3107ReadEfuse.bin name.
            if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
            {
                strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\Ft3206ReadEfuse.bin";
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
            {
                strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\Ft1128ReadEfuse.bin";
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
            {
                strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\Belbero_HVReadEfuse.bin";
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
            {
                strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\Belbero_MVReadEfuse.bin";
            }
            else
                strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\Ft3107ReadEfuse.bin";

            if (strData.Length <= 0)
            {
                MessageBox.Show("Invalid User File!!\r\n");
                return 1;
            }

            // A nonzero result is returned at once and the read-back file is not deleted.
            iret = mainWindow.AsicVerifyBtn(strData);
            if (iret != 0)
                return iret;

            // Removes the temporary read-back file only after a successful verify.
            File.Delete(strData);
            return iret;
        }

        /// <summary>
        /// check Crc value 
        /// </summary>
        private int CompreCrcVal(UInt16 wCrcVal)
        {
            int iret = 0;

            // Convert.ToUInt16 with base 16 accepts the "0x" prefix, e.g. "0x1A2B" becomes 6699.
            // Text that is not hex would throw FormatException here.
            string str_bw = label_Crc.Content.ToString();
            UInt16 wtempCrcVal = Convert.ToUInt16(str_bw, 16);

            if (wtempCrcVal == wCrcVal)
            {
                // Equal CRCs turn the ellipse green and return 0; any mismatch turns it red and
                // returns 1.
                Color myc = System.Windows.Media.Color.FromRgb(0, 255, 0);
                Brush brush = new SolidColorBrush(myc);
                ellipse_Verify.Fill = brush;
                label_VerifyStatus.Content = "PASS";	
                iret = 0;
            }
            else
            {
                ellipse_Verify.Fill = System.Windows.Media.Brushes.Red;
                label_VerifyStatus.Content = "FAIL";
                iret = 1;
            }

            // The target CRC label always shows the read-back value, whether the comparison passed
            // or failed.
            string strText = string.Format("0x{0:X4}", wCrcVal);
            label_TargetCrc.Content = strText;

            return iret;
        }

        //change verify status under different device status
        public void CheckVerify()
        {
            // Reads the flag again from the main window because the Verify button path never
            // copies it.
            m_byI2CFlag = mainWindow.m_byEntryI2CFlag;
            int iret = 0;
            // Runs before the flag is checked, so the flash is read into the read-back file even
            // when I2C was not entered.
            byte byRet = CheckFore14Byte();

            UInt16	wtempCrcVal = 0;
            String cptempCrcVal = string.Format("0x{0:X4}", wtempCrcVal);
            m_wVerifyVal = mainWindow.m_wVerifyCrcVal;
            if (m_byI2CFlag == 0x0)
            {
                mainWindow.entryI2CFailStatusBar("No Entry I2C！");
                label_TargetCrc.Content = cptempCrcVal;
                mainWindow.m_byEntryI2CFlag = 0;
            }
            else if (m_byI2CFlag == 0x01)	//if successfully entry I2C
            {
                // With I2C entered, only a first-14-byte classification of 0x01 leads to a CRC
                // comparison. In this branch the main window's flag is not cleared.
                if (byRet == 0x01)
                {
                    iret = CompreCrcVal(m_wVerifyVal);
                    if (iret != 0)
                    {
                        MessageBox.Show("verify efuse fail");
                        return;
                    }
                    else
                    {
            
                        return;
                    }
                }
                else if (byRet == 0x02)
                {
                    mainWindow.entryI2CFailStatusBar("Entry I2C Fail,Connection Error！");
                    label_TargetCrc.Content = cptempCrcVal;
                    return;
                }
                else if (byRet == 0x03)
                {
                    mainWindow.entryI2CFailStatusBar("Entry I2C Fail,Hardware Communication Error！");
                    label_TargetCrc.Content = cptempCrcVal;
                    return;
                }
                else if (byRet == 0x0)
                {
                    mainWindow.entryI2CFailStatusBar("No Entry I2C！");
                    label_TargetCrc.Content = cptempCrcVal;
                }
            }
            else if (m_byI2CFlag == 0x02)	//connection error
            {
                mainWindow.entryI2CFailStatusBar("Entry I2C Fail,Connection Error！");
                label_TargetCrc.Content = cptempCrcVal;
                mainWindow.m_byEntryI2CFlag = 0;
                return;
            }
            else if (m_byI2CFlag == 0x03)	//hardware communication error
            {
                mainWindow.entryI2CFailStatusBar("Entry I2C Fail,Hardware Communication Error！");
                label_TargetCrc.Content = cptempCrcVal;
                mainWindow.m_byEntryI2CFlag = 0;
                return;
            }
        }
        //Classify the first 14 bytes read back from the efuse

        public byte CheckFore14Byte()
        {
            // Reads 0x400 bytes of flash from address 0 into the per-chip read-back file through
            // the DLL, loads that file, and classifies its first 14 bytes.
            byte byRet = 0x00;
            string strData;

            if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
            {
                     strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\Ft3206ReadEfuse.bin";

            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
            {
                strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\Ft1128ReadEfuse.bin";

            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
            {
                strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\Belbero_HVReadEfuse.bin";

            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
            {
                strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\Belbero_MVReadEfuse.bin";

            }
            else
                strData = System.Environment.CurrentDirectory + "\\UserConfigFile\\Ft3107ReadEfuse.bin";


            int iret = 0;
            UInt32 iAddr, iLen;
            iAddr = 0;
            // 0x400 is 1024 bytes, which matches the buffer size below.
            iLen = 0x400;

            // A nonzero DLL result shows a message and returns 0x01, the same code as the
            // classification for a byte equal to 0x01.
            iret = DllDebuggerAPI.DLL_GPLB32DownloaderReadFlash(strData, iAddr, iLen);
            if (iret != 0)
            {
                MessageBox.Show("Invalid User File!\r\n");
                return 0x01;
            }

            // Short pause after the DLL call and before the file it wrote is opened.
            Thread.Sleep(10);
            //	open file 
            FileStream fs = new FileStream(strData, FileMode.Open);
            BinaryReader binReader = new BinaryReader(fs);
            byte[] pData = new byte[0x400];

            // Reads fs.Length bytes into the 1024-byte buffer; bytes past the end of a shorter
            // file stay 0.
            binReader.Read(pData, 0, (int)fs.Length);

            binReader.Close();
            fs.Close();


            int icountOne = 0;
            int icountZero = 0;

            int iIndex = 0;
            // Only the first 14 bytes are examined; icountOne counts bytes equal to 0x01 and
            // icountZero counts bytes equal to 0xFF.
            for (iIndex = 0; iIndex < 14; iIndex++)
            {

                if (pData[iIndex] == 0x01) //statistics count of 0x01  
                    icountOne += 1;

                if (pData[iIndex] == 0xFF)	//statistics count of 0xFF  
                    icountZero += 1;


            }

            // Any 0x01 wins first. For example, one 0x01 and thirteen 0xFF gives 0x01, and
            // fourteen 0xFF gives 0x02.
            if ((icountOne >= 1) && (icountOne <= 14)) // one of the first 14byte is one
            {
                byRet = 0x01;
            }
            else if (icountZero == 14)	// 14 bytes are all 0xFF
            {
                byRet = 0x02;
            }
            else
            {
                // Returns 0x03 only when no byte is 0x01 or 0xFF. A mix such as three 0xFF and
                // eleven 0x00 matches nothing and leaves byRet at 0x00.
                if ((icountOne == 0) && (icountZero == 0)) //none of the 14 bytes is 0x01 or 0xFF
                {

                    byRet = 0x03;
                }
            }
            return byRet;
        }
    }

}
