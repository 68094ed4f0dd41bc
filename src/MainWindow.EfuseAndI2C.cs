/*
 * Moves eFuse data between the connected chip, bin files and memory through DllDebuggerAPI, and
 * checksums it so a file image and a chip readout can be compared. btnOpenBinFile and
 * AsicVerifyBtn both load a file into m_byReadEfuseArr through WriteEfuse2Bin(false, ...). Each
 * then takes a CRC16 over a chip-specific length with the first 14 bytes zeroed, storing the
 * result in m_wTgtSrcCrcVal or m_wVerifyCrcVal. Other handlers write a bin file to the chip, enter
 * or exit I2C through a fixed sequence of test-mode steps, log arrays as text tables and dispatch
 * FT3206 debug modes. m_byChipMode selects lengths and file names everywhere. Status bar items are
 * found by index, so the order of the Add calls matters: index 4 is the elapsed-time TextBlock and
 * index 5 is the progress bar.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Threading;
using System.Windows.Threading;
using System.IO;
using System.Windows.Controls.Primitives;
using Prod_FT1128Debugger.Properties;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region  计算配置文件的CRC16校验值
        /// <summary>
        /// Computes a bitwise, MSB-first CRC-16 over the first length bytes of buf, starting from
        /// CRC_SEED and reducing with POLY16. There is no reflection and no final XOR. With length
        /// 0 the loop never runs and CRC_SEED is returned unchanged. A length larger than
        /// buf.Length makes buf[d++] throw IndexOutOfRangeException. length * 8 is computed as int,
        /// so the full UInt16 range fits.
        /// </summary>
        public UInt16 crc16(Byte[] buf, UInt16 length)
        {
            UInt16 crc = CRC_SEED;
            UInt16 t = 0;
            UInt16 temp;
            UInt16 d = 0;

            // Each input byte takes eight iterations, one per bit, and i % 8 == 0 marks the start
            // of the next byte.
            for (int i = 0; i < length * 8; i++)
            {
                // The byte is placed in bits 15..8 of t. t shifts left once per iteration, so bit
                // 15 of t walks through the byte from its most to its least significant bit.
                if ((i % 8) == 0) t = (UInt16)(buf[d++] << 8);
                // temp is taken before either register shifts, so the top-bit test further down
                // sees the pre-shift value of crc ^ t.
                temp = (UInt16)(crc ^ t);
                // The compound shift on a UInt16 is truncated back to 16 bits, so the bit shifted
                // out of bit 15 is dropped.
                crc <<= 1;
                t <<= 1;
                // The top bit of crc ^ t triggers the XOR with the polynomial. Changing the mask
                // changes every checksum that is compared against the chip.
                if ((temp & 0x8000) != 0) crc ^= POLY16;

            }
            // The returned value is the raw register after length * 8 steps, with no
            // post-processing.
            return crc;
        }
        #endregion
        #region  将读取的 Efuse值写入BIN文件
        /// <summary>
        /// Despite its name, this handles both directions. With bWriteFlag true it writes
        /// m_byEfuseArr to strFilePath; with false it reads the file into m_byReadEfuseArr. It
        /// returns 0 on success and 1 on any failure, showing the error text in a message box.
        /// </summary>
        public int WriteEfuse2Bin(bool bWriteFlag, string strFilePath)
        {
            int iRes = 0;
            string path = strFilePath;
            if (bWriteFlag == true)
            {
                try
                {
                    // FileMode.OpenOrCreate does not truncate, so if an existing file is longer
                    // than m_byEfuseArr, its trailing bytes stay after the new data.
                    FileStream fs = new FileStream(path, FileMode.OpenOrCreate);
                    BinaryWriter bw = new BinaryWriter(fs);
                    // A null m_byEfuseArr shows "fail" and returns 1 without writing anything.
                    if (m_byEfuseArr == null)
                    {
                        MessageBox.Show("fail");
                        return 1;
                    }
                    else
                    {
                        bw.Write(m_byEfuseArr);
                    }
                    bw.Close();
                    fs.Close();
                    iRes = 0;
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    iRes = 1;
                }
            }
            else
            {
                try
                {
                    // FileMode.Open requires the file to exist. A missing file throws, is caught
                    // below and yields 1.
                    FileStream fs = new FileStream(path, FileMode.Open);
                    BinaryReader br = new BinaryReader(fs);
                    // buf3 is the field itself, so the bytes land directly in m_byReadEfuseArr,
                    // which btnOpenBinFile and AsicVerifyBtn then checksum.
                    Byte[] buf3 = m_byReadEfuseArr;
                    // The count is the whole file length. If m_byReadEfuseArr is shorter than the
                    // file, Read throws ArgumentException, which is caught and reported as 1.
                    // Array positions past the file's end keep whatever they held before.
                    br.Read(buf3, 0, (int)fs.Length);
                    br.Close();
                    fs.Close();
                    iRes = 0;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    iRes = 1;
                }
            }
            return iRes;
        }
        #endregion
        #region  debug调试中记录已写的Efuse值到文件
        /// <summary>
        /// Dumps m_byEfuseArr as a text table into log\logWriteData.txt. It returns true even when
        /// WriteArrayToTxt fails, because that result is not passed on.
        /// </summary>
        private bool LogWriteDataToTxt()
        {
            bool result = true;
            DllDebuggerAPI.S_PreReg sPreEntryTestMode = new DllDebuggerAPI.S_PreReg();
            sPreEntryTestMode.adwRegAdd = new uint[100];
            sPreEntryTestMode.adwRegVal = new uint[100];
            int iRes = 0;
            string txtPath = "";
            // The path is relative to Environment.CurrentDirectory. If the log folder is absent,
            // FileStream throws inside WriteArrayToTxt, which then returns false.
            txtPath = Environment.CurrentDirectory + @"\log\logWriteData.txt";
            WriteArrayToTxt(m_byEfuseArr, txtPath);
            return result;

        }
        #endregion
        #region  debug调试中记录已读Efuse值到文件
        /// <summary>
        /// Same as LogWriteDataToTxt but for m_byReadEfuseArr, written to logReadEfuse.txt. It also
        /// returns true regardless of the write outcome.
        /// </summary>
        public bool LogReadEfueToTxt()
        {
            bool result = true;
            DllDebuggerAPI.S_PreReg sPreEntryTestMode = new DllDebuggerAPI.S_PreReg();
            sPreEntryTestMode.adwRegAdd = new uint[100];
            sPreEntryTestMode.adwRegVal = new uint[100];
            int iRes = 0;
            string txtPath = "";
            txtPath = Environment.CurrentDirectory + @"\log\logReadEfuse.txt";
            WriteArrayToTxt(m_byReadEfuseArr, txtPath);
            return result;

        }
        #endregion
        #region  将Efuse值写入文本文件中
        /// <summary>
        /// Builds the whole text in memory and then writes it in one go. The text is a title line
        /// naming the chip, a two-line column header, then one "efs[NNN] = 0xHH" line per byte up
        /// to the chip's length. It returns false on a null path or on any exception, including a
        /// buffer shorter than that length.
        /// </summary>
        private bool WriteArrayToTxt(byte[] byEfuseBuf, string path) // true：success; false : fail
        {
            uint i = 0;
            uint length = 0;
            string arrayResult = "";
            string strWLog = "";
            string str1 = "";
            string str2 = "";
            bool bCFGFlag = true;
            if (path == null)
            {
                return false;
            }
            try
            {
                #region    写文件头信息       
                // bCFGFlag was set to true just above, so the header block is always written.
                if (bCFGFlag == true)
                {
                    // A chip mode matching none of the five constants gets no title line, but the
                    // separator and column lines are still added.
                    if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
                        arrayResult += "        SelroTec  FT3206  Debugger    \r\n";
                    else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
                        arrayResult += "        SelroTec  FT1128  Debugger    \r\n";
                    else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
                        arrayResult += "        SelroTec  BELBERO_HV  Debugger    \r\n";
                    else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
                        arrayResult += "        SelroTec  BELBERO_MV  Debugger    \r\n";
                    else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
                        arrayResult += "        SelroTec  FT3107  Debugger    \r\n";

                    arrayResult += "----------------------------------------------------------------\r\n";
                    arrayResult += "      Type      Value";
                    arrayResult += "\r\n";
                    arrayResult += "----------------------------------------------------------------\r\n";
                    bCFGFlag = false;
                }
                #endregion
                // For an unrecognised chip mode the length stays 0, and the file then holds only
                // the header.
                int iEfsLen = 0;
                UInt16 iC16SumEfsLen = 0;
                if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
                {
                    iC16SumEfsLen = SelectChipDevPage2Window.DBG_DATA_LEN_FT3206;  //定长：128byte 发送
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
                {
                    iC16SumEfsLen = 256; //定长：256byte 发送
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV || m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
                {
                    iC16SumEfsLen = SelectChipDevPage2Window.DBG_DATA_LEN_BELBERO; //定长：256byte 发送                
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
                {
                    iC16SumEfsLen = SelectChipDevPage2Window.DBG_DATA_LEN_FT3107; //定长：256byte 发送
                }

                iEfsLen = iC16SumEfsLen;

                #region  写入参数对应值
                for (i = 0; i < iEfsLen; i++)  //写入参数对应值
                {
                    length = i;
                    // byEfuseBuf[i] throws IndexOutOfRangeException if the buffer is shorter than
                    // the chip length; the catch turns that into false.
                    uint ui = byEfuseBuf[i];
                    // The index is cast to byte before formatting, so it prints modulo 256. The
                    // largest length used here is 256, so the indices run 000..255 without
                    // wrapping.
                    Byte b = (byte)length;
                    // D3 zero-pads the index to three digits, for example efs[007].
                    str1 = string.Format("   efs[{0:D3}]", b);
                    b = (byte)ui;
                    // X2 prints two upper-case hex digits. Byte 10 at index 10 produces the line "
                    // efs[010] =  0x0A".
                    str2 = string.Format(" 0x{0:X2}", b);
                    arrayResult += str1;
                    arrayResult += " = ";
                    arrayResult += str2;
                    arrayResult += "\r\n";
                }
                #endregion
                // Removes only the final '\n', so the text ends in a bare '\r'. The separator
                // lines are always present, so the string is never empty and Substring cannot
                // fail.
                arrayResult = arrayResult.Substring(0, arrayResult.Length - 1);
                // FileMode.Create truncates an existing log, so each call replaces the previous
                // dump.
                FileStream fsLog = new FileStream(path, System.IO.FileMode.Create);
                StreamWriter swLog = new StreamWriter(fsLog);
                //开始写入
                swLog.Write(arrayResult);
                //清空缓冲区
                swLog.Flush();
                //关闭流
                swLog.Close();
                fsLog.Close();
                return true;
            }

            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion
        #region  窗体:关闭窗体之前事件
        /// <summary>
        /// Saves the configuration to a fixed file under UserConfigFile whenever the window closes.
        /// e.Cancel is never set, so closing always proceeds.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string strOpenFile = Environment.CurrentDirectory + @"\UserConfigFile\FTSampleConfig.pfd";
            SaveConfigFile(strOpenFile);
        }
        #endregion
        #region  Auto Mode1
        /// <summary>
        /// Acts only when the chip mode is FT3206; for any other chip the click does nothing. The
        /// mode number (1 here, 2 and 3 in the next two handlers) goes into
        /// Settings.Default.CurrentMode. It is then copied to m_byCurrentMode before
        /// InitModeSelection and ExecuteDebugOperation run. btnCreateCodeFile later uses the same
        /// setting as the FT3206 test-mode step.
        /// </summary>
        private void MenuAutoMode1_Click(object sender, RoutedEventArgs e)
        {
            Byte byCurrentMode = 1;
            if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
            {
                if (this.CheckDeviceConnection() != true)
                {
                    return;
                }
                Prod_FT1128Debugger.Properties.Settings.Default.CurrentMode = byCurrentMode;
                m_byCurrentMode = Prod_FT1128Debugger.Properties.Settings.Default.CurrentMode;
                InitModeSelection();
                ExecuteDebugOperation();
            }
        }
        #endregion
        #region  Auto Mode2
        /// <summary>
        /// Same flow as MenuAutoMode1_Click with mode number 2.
        /// </summary>
        private void MenuAutoMode2_Click(object sender, RoutedEventArgs e)
        {
            Byte byCurrentMode = 2;
            if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
            {
                if (this.CheckDeviceConnection() != true)
                {
                    return;
                }
                Prod_FT1128Debugger.Properties.Settings.Default.CurrentMode = byCurrentMode;
                m_byCurrentMode = Prod_FT1128Debugger.Properties.Settings.Default.CurrentMode;
                InitModeSelection();
                ExecuteDebugOperation();
            }

        }
        #endregion
        #region  Manual Mode
        /// <summary>
        /// Same flow as MenuAutoMode1_Click with mode number 3.
        /// </summary>
        private void MenuManualMode_Click(object sender, RoutedEventArgs e)
        {
            Byte byCurrentMode = 3;
            if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
            {
                if (this.CheckDeviceConnection() != true)
                {
                    return;
                }
                Prod_FT1128Debugger.Properties.Settings.Default.CurrentMode = byCurrentMode;
                m_byCurrentMode = Prod_FT1128Debugger.Properties.Settings.Default.CurrentMode;
                InitModeSelection();
                ExecuteDebugOperation();
            }
        }
        #endregion
        #region  Asic Stop
        /// <summary>
        /// Sends the ASIC_STOP step through ExecuteDebugOpt with m_strStopFile pointing at
        /// FTAsicStop.bin. When the result is 0, it shows the time elapsed since dtBeginTime in the
        /// status bar. The stop file is deleted afterwards whatever the result.
        /// </summary>
        private void MenuStop_Click(object sender, RoutedEventArgs e)
        {
            int iDebugState = 0;
            Byte byStopOpFlag = (byte)DllDebuggerAPI.E_DebStep.ASIC_STOP;
            bool bcheckConnectDevice = this.CheckDeviceConnection(); // 连接设备检查
            if (bcheckConnectDevice == false)
            {
                return;
            }
            string strStopFile = Environment.CurrentDirectory + @"\UserConfigFile\FTAsicStop.bin";
            // The path is assigned to the field before ExecuteDebugOpt and deleted right after it.
            m_strStopFile = strStopFile;
            iDebugState = ExecuteDebugOpt(byStopOpFlag);
            if (iDebugState == 0)
            {
                dtEndTime = System.DateTime.Now;
                TimeSpan ts = dtEndTime.Subtract(dtBeginTime);
                // TimeSpan.ToString gives "hh:mm:ss" or "hh:mm:ss.fffffff". Cutting to 11
                // characters keeps two fractional digits, so 00:00:01.2345678 becomes
                // "00:00:01.23". A span of a day or more begins with "d." and is cut at a
                // different point.
                string str = ts.ToString();
                string strTmp;
                if (str.Length > 11)
                    strTmp = str.Substring(0, 11);
                else
                    strTmp = str;

                TextBlock testTextBlock = new TextBlock();
                // The cast requires item 4 to be a TextBlock. entryI2CFailStatusBar, btnWriteClick
                // and AsicVerifyBtn all place the elapsed-time TextBlock at that index; any other
                // type there throws InvalidCastException.
                testTextBlock = (TextBlock)statusBar1.Items.GetItemAt(4);
                testTextBlock.Text = strTmp;
                statusBar1.Items.Refresh();
            }
            // File.Delete does not throw when the file does not exist, so this runs safely even if
            // no stop file was produced.
            System.IO.File.Delete(m_strStopFile);
        }
        #endregion
        /// <summary>
        /// Returns true only when m_DevList holds at least one device. Otherwise it shows a message
        /// and returns false; callers simply return.
        /// </summary>
        public bool CheckDeviceConnection()
        {
            bool result = true;
            if (m_DevList.Count == 0)
            {
                MessageBox.Show("no dvice, please connect");
                result = false;
            }
            return result;
        }
        #region  进入I2C的函数
        /// <summary>
        /// Enters I2C mode. It clears m_byEntryI2CFlag, maps byChipType 0..4 onto the five chip
        /// modes and sends three test-mode steps in order, then classifies the chip through
        /// CheckI2C. A byChipType outside 0..4 leaves m_byChipMode as it was. CheckI2C's return
        /// value is discarded; its result stays in m_byEntryI2CFlag.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            m_byEntryI2CFlag = 0;
            Button sendingButton = sender as Button;
            if (sendingButton == null)
            {
                return;
            }
            bool bcheckConnectDevice = CheckDeviceConnection(); // 连接设备检查
            if (bcheckConnectDevice == false)
            {
                return;
            }
            if (m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType == 0)
                m_byChipMode = SelectChipDevPage2Window.EFUSE_FT3206;
            else if (m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType == 1)
                m_byChipMode = SelectChipDevPage2Window.EFUSE_FT1128;
            else if (m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType == 2)
                m_byChipMode = SelectChipDevPage2Window.EFUSE_BELBERO_HV;
            else if (m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType == 3)
                m_byChipMode = SelectChipDevPage2Window.EFUSE_BELBERO_MV;
            else if (m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType == 4)
                m_byChipMode = SelectChipDevPage2Window.EFUSE_FT3107;
            // The order of steps is CHIP_NONE_MODE, then the chip mode value itself passed as a
            // step, then ENTRY_I2C.
            EntryBypassTestmMode((Byte)DllDebuggerAPI.E_DebStep.CHIP_NONE_MODE);
            EntryBypassTestmMode(m_byChipMode);
            Byte byTestModeStep = (Byte)DllDebuggerAPI.E_DebStep.ENTRY_I2C;
            EntryBypassTestmMode(byTestModeStep);
            CheckI2C(m_byChipMode);
        }
        #endregion
        #region  检查I2C的函数
        /// <summary>
        /// Reads 0x400 bytes from offset 0 into a per-chip bin file, loads that file into
        /// m_byReadEfuseArr and classifies the first 14 bytes. A read failure from the DLL returns
        /// 1 without changing m_byEntryI2CFlag, so that 1 equals flag state 1 in value only.
        /// </summary>
        public Byte CheckI2C(Byte byChipMode)
        {
            string strReadBinFile;
            // Only four modes are tested explicitly; every other value, FT3107 included, uses the
            // Ft3107ReadEfuse.bin path.
            if (byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
                strReadBinFile = Environment.CurrentDirectory + @"\UserConfigFile\Ft3206ReadEfuse.bin";
            else if (byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
                strReadBinFile = Environment.CurrentDirectory + @"\UserConfigFile\Ft1128ReadEfuse.bin";
            else if (byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
                strReadBinFile = Environment.CurrentDirectory + @"\UserConfigFile\Belbero_HVReadEfuse.bin";
            else if (byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
                strReadBinFile = Environment.CurrentDirectory + @"\UserConfigFile\Belbero_MVReadEfuse.bin";
            else
                strReadBinFile = Environment.CurrentDirectory + @"\UserConfigFile\Ft3107ReadEfuse.bin";

            m_strReadBinFile = strReadBinFile;
            int iRes = 0;
            UInt32 dwAddrOffset = 0x0000;
            UInt32 dwAddrLength = 0x400;
            iRes = DllDebuggerAPI.DLL_GPLB32DownloaderReadFlash(m_strReadBinFile, dwAddrOffset, dwAddrLength);

            if (iRes != 0)
            {
                System.Windows.MessageBox.Show("Invalid User File!" + "\r\n");
                return 1;
            }
            Thread.Sleep(10);
            // There is no try block here. A missing file, or a file longer than m_byReadEfuseArr,
            // throws out to the caller.
            FileStream fs = new FileStream(m_strReadBinFile, FileMode.Open);
            BinaryReader br = new BinaryReader(fs);
            Byte[] buf3 = m_byReadEfuseArr;
            br.Read(buf3, 0, (int)fs.Length);
            br.Close();
            fs.Close();
            int iNby;
            iNby = 0;
            int iDTby;
            iDTby = 0;
            // Only bytes 0..13 are counted: iNby counts bytes equal to 0x01 and iDTby counts bytes
            // equal to 0xFF. These are the same 14 bytes that btnOpenBinFile and AsicVerifyBtn
            // zero before checksumming.
            for (int i = 0; i < 14; i++)
            {
                if (buf3[i] == 0x01)
                {
                    iNby++;
                }
                if (buf3[i] == 0xFF)
                {
                    iDTby++;
                }

            }
            // Any 0x01 wins, since iNby can never exceed 14. For example, one 0x01 followed by
            // thirteen 0xFF gives flag 1.
            if ((iNby >= 0x01) && (iNby <= 0x0e))
            {
                m_byEntryI2CFlag = 1;
            }
            else if (iDTby == 0x0e)
            {
                // Reached only when there is no 0x01 and all 14 bytes are 0xFF.
                m_byEntryI2CFlag = 2;
            }
            else if ((iNby == 0) && (iDTby == 0))
            {
                // Every one of the 14 bytes is neither 0x01 nor 0xFF. A mix such as three 0xFF and
                // eleven 0x00 matches no branch, so the flag keeps the value the caller set, which
                // is 0 when coming from button1_Click.
                m_byEntryI2CFlag = 3;
            }
            return m_byEntryI2CFlag;
        }
        #endregion
        #region   进入I2C后状态栏改变的函数
        /// <summary>
        /// Rebuilds the status bar as six items: label, red status text, ellipse, "Elaps Time:"
        /// label, time TextBlock at index 4, and a notice TextBlock at index 5. Index 5 is not a
        /// ProgressBar here; btnWriteClick and AsicVerifyBtn clear and rebuild the bar before
        /// casting that index.
        /// </summary>
        public void entryI2CFailStatusBar(string strText)
        {
            statusBar1.Items.Clear();;
            //状态栏
            TextBlock txtBlock1 = new TextBlock();
            txtBlock1.Text = "Device:";
            txtBlock1.Width = 50;
            txtBlock1.HorizontalAlignment = HorizontalAlignment.Left;
            statusBar1.Items.Add(txtBlock1);
            //状态栏
            TextBlock txtBlock2 = new TextBlock();
            txtBlock2.Text = strText;
            txtBlock2.Width = 200;
            txtBlock2.Foreground = Brushes.Red;
            txtBlock2.HorizontalAlignment = HorizontalAlignment.Left;
            txtBlock2.VerticalAlignment = VerticalAlignment.Stretch;
            statusBar1.Items.Add(txtBlock2);
            //状态栏
            Ellipse ell = new Ellipse();
            ell.HorizontalAlignment = HorizontalAlignment.Right;
            ell.VerticalAlignment = VerticalAlignment.Center;
            ell.Width = 12;
            ell.Height = 12;
            ell.Fill = Brushes.YellowGreen;
            statusBar1.Items.Add(ell);
            //状态栏
            TextBlock txtBlock3 = new TextBlock();
            txtBlock3.Text = "Elaps Time:";
            txtBlock3.Width = 80;
            statusBar1.Items.Add(txtBlock3);
            //状态栏
            TextBlock txtBlock4 = new TextBlock();
            txtBlock4.Text = "00:00:00";
            txtBlock4.Width = 80;
            statusBar1.Items.Add(txtBlock4);
            
            //状态栏
            TextBlock txtBlock5 = new TextBlock();
            txtBlock5.Text = "All rights reserved.@2018 Selmerel Tech.";
            statusBar1.Items.Add(txtBlock5);
        }
        #endregion
        #region   退出I2C的函数
        /// <summary>
        /// Sends the EXIT_I2C step and then clears m_byEntryI2CFlag. Without a device it returns
        /// early, and the flag is left unchanged.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            Button sendingButton = sender as Button;
            if (sendingButton == null)
            {
                return;
            }
            bool bcheckConnectDevice = CheckDeviceConnection(); // 连接设备检查
            if (bcheckConnectDevice == false)
            {
                return;
            }
            Byte byTestModeStep = (Byte)DllDebuggerAPI.E_DebStep.EXIT_I2C;
            EntryBypassTestmMode(byTestModeStep);
            m_byEntryI2CFlag = 0;
        }
        #endregion
        #region  Create Bin File
        /// <summary>
        /// Creates a new code file. When the fixed lead angle is enabled, CheckLATotalValidation
        /// must return 0, and any other code is returned as is. An existing path is refused with 1,
        /// and a failure inside CreateDebugOrDwnFile is also reported as 1.
        /// </summary>
        public int btnCreateCodeFile(string strCodeFile)
        {
            int iRes = 0;
            if (m_sMotorParamCfg.m_sLeadAngleCfg.byLAFixedEn == 1)
            {
                iRes = CheckLATotalValidation();
                if (iRes != 0)
                {
                    MessageBox.Show("Invalid LeadAngle entry, please input a valid LeadAngle.");
                    return iRes;
                }
            }
            string path = strCodeFile;
            if (System.IO.File.Exists(path))
            {
                MessageBox.Show("file already exists.");
                return 1;
            }
            // The path is stored before the file is created, and it stays stored even if creation
            // fails.
            m_strWriteBinFile = strCodeFile;
            // For every chip except FT3206 the step is DWNLOAD_EFUSE. For FT3206 it is the mode
            // number 1..3 chosen in the menu handlers.
            Byte byTestModeStep = (Byte)DllDebuggerAPI.E_DebStep.DWNLOAD_EFUSE;
            if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
                byTestModeStep = Prod_FT1128Debugger.Properties.Settings.Default.CurrentMode;
            iRes = CreateDebugOrDwnFile(byTestModeStep);
            if (iRes != 0)
            {
                MessageBox.Show("create  failed..");
                return 1;
            }
            return iRes;
        }
        #endregion
        #region  打开配置文件
        /// <summary>
        /// Loads a file into m_byReadEfuseArr and stores its CRC16 in m_wTgtSrcCrcVal, using the
        /// same recipe as AsicVerifyBtn so the two values are comparable. A load failure returns
        /// WriteEfuse2Bin's 1; otherwise it always returns 0. iRes is reused below as the loop
        /// index.
        /// </summary>
        public int btnOpenBinFile(string strCodeFile)
        {
            int iRes = 0;
            m_strWriteBinFile = strCodeFile;

            UInt16 wCrc16Val = 0;
            int iRet = 0;
            iRet = WriteEfuse2Bin(false, m_strWriteBinFile);
            if (iRet != 0)
                return iRet;
            Byte[] efs;
            if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
            {
                efs = new Byte[SelectChipDevPage2Window.DBG_DATA_LEN_FT3206];
                for (iRes = 0; iRes < SelectChipDevPage2Window.DBG_DATA_LEN_FT3206; iRes++)
                {
                    // Zeroing bytes 0..13 keeps them out of the checksum, so two images differing
                    // only in those bytes give the same CRC. The same pattern repeats in each chip
                    // branch below.
                    if (iRes >= 14)
                        efs[iRes] = m_byReadEfuseArr[iRes];
                    else
                        efs[iRes] = 0;
                }
                wCrc16Val = crc16(efs, SelectChipDevPage2Window.DBG_DATA_LEN_FT3206);
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
            {
                // FT1128 uses a literal 256 rather than a length constant. If the file is shorter
                // than this, the tail comes from whatever m_byReadEfuseArr held earlier.
                efs = new Byte[256];
                for (iRes = 0; iRes < 256; iRes++)
                {
                    if (iRes >= 14)
                        efs[iRes] = m_byReadEfuseArr[iRes];
                    else
                        efs[iRes] = 0;
                }
                wCrc16Val = crc16(efs, 256);
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
            {
                efs = new Byte[SelectChipDevPage2Window.DBG_DATA_LEN_BELBERO];
                for (iRes = 0; iRes < SelectChipDevPage2Window.DBG_DATA_LEN_BELBERO; iRes++)
                {
                    if (iRes >= 14)
                        efs[iRes] = m_byReadEfuseArr[iRes];
                    else
                        efs[iRes] = 0;
                }
                wCrc16Val = crc16(efs, SelectChipDevPage2Window.DBG_DATA_LEN_BELBERO);
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
            {
                efs = new Byte[SelectChipDevPage2Window.DBG_DATA_LEN_BELBERO];
                for (iRes = 0; iRes < SelectChipDevPage2Window.DBG_DATA_LEN_BELBERO; iRes++)
                {
                    if (iRes >= 14)
                        efs[iRes] = m_byReadEfuseArr[iRes];
                    else
                        efs[iRes] = 0;
                }
                wCrc16Val = crc16(efs, SelectChipDevPage2Window.DBG_DATA_LEN_BELBERO);
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
            {
                efs = new Byte[SelectChipDevPage2Window.DBG_DATA_LEN_FT3107];
                for (iRes = 0; iRes < SelectChipDevPage2Window.DBG_DATA_LEN_FT3107; iRes++)
                {
                    if (iRes >= 14)
                        efs[iRes] = m_byReadEfuseArr[iRes];
                    else
                        efs[iRes] = 0;
                }
                wCrc16Val = crc16(efs, SelectChipDevPage2Window.DBG_DATA_LEN_FT3107);
            }

            // With a chip mode matching no branch, wCrc16Val stays 0 and m_wTgtSrcCrcVal becomes
            // 0.
            m_wTgtSrcCrcVal = wCrc16Val;
            // Settings.Default is only assigned here; no Save call is made in this method.
            Prod_FT1128Debugger.Properties.Settings.Default.strWriteBinFile = m_strWriteBinFile;
            return 0;
        }
        #endregion
        #region   Debug写Efuse的函数
        /// <summary>
        /// Writes a bin file to the chip and animates status bar progress around the call. Returns
        /// 0 on success, 1 for no device or an empty path, and 2 when the DLL write fails.
        /// </summary>
        public int btnWriteClick(string strCodeFilePath)
        {
            int iRes = 0;

            #region  校验设备是否连接
            // This check uses btnDebug.IsEnabled as the connection signal rather than
            // CheckDeviceConnection.
            if (this.btnDebug.IsEnabled == false)
            {
                MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                return 1;
            }
            #endregion
            string strFile = strCodeFilePath;
            if (strFile.Length <= 0)
            {
                MessageBox.Show("Invalid File Path!!" + "\r\n");
                return 1;
            }
            m_strWriteBinFile = strFile;
            #region  状态栏状态初始化
            statusBar1.Items.Clear();
            TextBlock txtBlock1 = new TextBlock();
            txtBlock1.Text = "Device:";
            txtBlock1.Width = 50;
            txtBlock1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            statusBar1.Items.Add(txtBlock1);
            TextBlock txtBlock2 = new TextBlock();
            txtBlock2.Text = "Debugging...";
            txtBlock2.Width = 80;
            txtBlock2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            txtBlock2.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            statusBar1.Items.Add(txtBlock2);
            Ellipse ell = new Ellipse();
            ell.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            ell.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            ell.Width = 12;
            ell.Height = 12;
            ell.Fill = System.Windows.Media.Brushes.YellowGreen;
            statusBar1.Items.Add(ell);
            TextBlock txtBlock3 = new TextBlock();
            txtBlock3.Text = "Elaps Time:";
            txtBlock3.Width = 80;
            statusBar1.Items.Add(txtBlock3);
            TextBlock txtBlock4 = new TextBlock();
            txtBlock4.Text = "00:00:00";
            txtBlock4.Width = 80;
            statusBar1.Items.Add(txtBlock4);
            // The progress bar is the sixth item added, so it sits at index 5, where the later
            // GetItemAt(5) calls find it.
            ProgressBar pb = new ProgressBar();
            pb.Width = 500;
            pb.Height = 20;
            System.Windows.Duration duration1 = new System.Windows.Duration(TimeSpan.FromSeconds(1));
            System.Windows.Media.Animation.DoubleAnimation doubleanimation1 = new System.Windows.Media.Animation.DoubleAnimation(20, duration1);
            pb.BeginAnimation(ProgressBar.ValueProperty, doubleanimation1);
            ToolTip t = new ToolTip();
            t.Content = "writing efs:20%.";
            pb.ToolTip = t;
            statusBar1.Items.Add(pb);
            ProgressBar pb1 = new ProgressBar();
            // GetItemAt(5) returns the same bar just added, so the new ProgressBar created on the
            // line above is discarded. The second BeginAnimation, to 40, replaces the first one,
            // to 20, under WPF's default handoff.
            pb1 = (ProgressBar)statusBar1.Items.GetItemAt(5);
            System.Windows.Duration duration = new System.Windows.Duration(TimeSpan.FromSeconds(1));
            System.Windows.Media.Animation.DoubleAnimation doubleanimation = new System.Windows.Media.Animation.DoubleAnimation(40, duration);
            pb1.BeginAnimation(ProgressBar.ValueProperty, doubleanimation);
            ToolTip t1 = new ToolTip();
            t1.Content = "writing efs:60%";
            pb1.ToolTip = t1;
            statusBar1.Items.Refresh();
            #endregion
            #region  写  用户存储数据
            // dtBeginTime is also read by MenuStop_Click for its elapsed-time display.
            dtBeginTime = System.DateTime.Now;
            UInt32 dwAddrOffset = 0;
            Byte byDataMode = (Byte)DllDebuggerAPI.E_DbgData.EFUSE_DATA;
            // The length is 0x80 (128 bytes) for every chip mode and is kept in m_dwRealDataLen.
            m_dwRealDataLen = 0x80;
            OutputDebugString("BeginWriteEfuse\r\n");
            // Offset 0 and EFUSE_DATA mode are passed along with the file path. A nonzero result
            // shows a message and returns 2 before any timing update.
            iRes = DllDebuggerAPI.DLL_GPLB32DownloaderWriteFlash(m_strWriteBinFile, dwAddrOffset, byDataMode, m_dwRealDataLen);
            OutputDebugString("EndWriteEfuse\r\n");
            if (iRes != 0)
            {
                MessageBox.Show("Debug fail", "Debug Setting", System.Windows.MessageBoxButton.OK);
                return 2;
            }
            Thread.Sleep(10);
            dtEndTime = System.DateTime.Now;
            TimeSpan ts = dtEndTime.Subtract(dtBeginTime);

            string strTmp;
            string str = ts.ToString();
            if (str.Length > 11)
                strTmp = str.Substring(0, 11);
            else
                strTmp = str;

            TextBlock testTextBlock = new TextBlock();
            testTextBlock.Text = strTmp;
            // The local is redirected to the status bar's own time TextBlock at index 4, so only
            // this second assignment shows on screen.
            testTextBlock = (TextBlock)statusBar1.Items.GetItemAt(4);
            testTextBlock.Text = strTmp;
            statusBar1.Items.Refresh();

            ProgressBar pb2 = new ProgressBar();
            pb2 = (ProgressBar)statusBar1.Items.GetItemAt(5);
            System.Windows.Duration duration2 = new System.Windows.Duration(TimeSpan.FromSeconds(1));
            // This animation ends at 100 and replaces the one still running toward 40.
            System.Windows.Media.Animation.DoubleAnimation doubleanimation2 = new System.Windows.Media.Animation.DoubleAnimation(100, duration2);
            pb2.BeginAnimation(ProgressBar.ValueProperty, doubleanimation2);
            ToolTip t2 = new ToolTip();
            t2.Content = "100%, write efuse completely";
            pb2.ToolTip = t2;
            statusBar1.Items.Refresh();
            #endregion
            return iRes;
        }
        #endregion
        #region   Asic读Efuse的函数
        /// <summary>
        /// Reads the chip into strFilePath, shows progress, reloads the file into m_byReadEfuseArr
        /// and stores its CRC16 in m_wVerifyCrcVal for comparison with m_wTgtSrcCrcVal. Returns 0
        /// on success, 1 for no device, an empty path or a failed reload, and 2 for a DLL read
        /// failure.
        /// </summary>
        public int AsicVerifyBtn(string strFilePath)
        {
            int iRes = 0;

            #region  校验设备是否连接
            if (this.btnDebug.IsEnabled == false)
            {
                System.Windows.MessageBox.Show("please connect device...", "Warning", System.Windows.MessageBoxButton.OK,
                    MessageBoxImage.Warning, MessageBoxResult.OK);
                return 1;
            }
            #endregion
            m_strReadBinFile = strFilePath;
            if (m_strReadBinFile.Length <= 0)
            {
                System.Windows.MessageBox.Show("Invalid User File!!" + "\r\n");
                return 1;
            }
            #region  状态栏状态初始化
            statusBar1.Items.Clear();
            TextBlock txtBlock1 = new TextBlock();
            txtBlock1.Text = "Device:";
            txtBlock1.Width = 50;
            txtBlock1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            statusBar1.Items.Add(txtBlock1);

            TextBlock txtBlock2 = new TextBlock();
            txtBlock2.Text = "Debugging...";
            txtBlock2.Width = 80;
            txtBlock2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            txtBlock2.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            statusBar1.Items.Add(txtBlock2);

            Ellipse ell = new Ellipse();
            ell.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            ell.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            ell.Width = 12;
            ell.Height = 12;
            ell.Fill = System.Windows.Media.Brushes.YellowGreen;
            statusBar1.Items.Add(ell);

            TextBlock txtBlock3 = new TextBlock();
            txtBlock3.Text = "Elaps Time:";
            txtBlock3.Width = 80;
            statusBar1.Items.Add(txtBlock3);

            TextBlock txtBlock4 = new TextBlock();
            txtBlock4.Text = "00:00:00";
            txtBlock4.Width = 80;
            statusBar1.Items.Add(txtBlock4);

            ProgressBar pb = new ProgressBar();
            pb.Width = 500;
            pb.Height = 20;
            System.Windows.Duration duration1 = new System.Windows.Duration(TimeSpan.FromSeconds(1));
            System.Windows.Media.Animation.DoubleAnimation doubleanimation1 = new System.Windows.Media.Animation.DoubleAnimation(20, duration1);
            pb.BeginAnimation(ProgressBar.ValueProperty, doubleanimation1);
            ToolTip t = new ToolTip();
            t.Content = "reading efs:20%..";
            pb.ToolTip = t;
            // As in btnWriteClick, the progress bar is item 5 and the time TextBlock is item 4.
            statusBar1.Items.Add(pb);

            #endregion

            dtBeginTime = System.DateTime.Now;
            UInt32 dwAddrOffset = 0x0000;
            // 0x400 bytes (1024) are requested, but only the first chip-length bytes are
            // checksummed. m_byReadEfuseArr must be at least as long as the resulting file, or the
            // reload fails and returns 1.
            UInt32 dwAddrLength = 0x400;
            iRes = DllDebuggerAPI.DLL_GPLB32DownloaderReadFlash(m_strReadBinFile, dwAddrOffset, dwAddrLength);
            if (iRes != 0)
            {
                MessageBox.Show("Read fail", "Read File Setting", System.Windows.MessageBoxButton.OK);
                return 2;
            }
            Thread.Sleep(10);
            dtEndTime = System.DateTime.Now;
            TimeSpan ts = dtEndTime.Subtract(dtBeginTime);

            string strTmp;
            string str = ts.ToString();
            if (str.Length > 11)
                strTmp = str.Substring(0, 11);
            else
                strTmp = str;

            TextBlock testTextBlock = new TextBlock();
            testTextBlock.Text = strTmp;
            testTextBlock = (TextBlock)statusBar1.Items.GetItemAt(4);
            testTextBlock.Text = strTmp;
            statusBar1.Items.Refresh();

            ProgressBar pb1 = new ProgressBar();
            pb1 = (ProgressBar)statusBar1.Items.GetItemAt(5);
            System.Windows.Duration duration = new System.Windows.Duration(TimeSpan.FromSeconds(1));
            System.Windows.Media.Animation.DoubleAnimation doubleanimation = new System.Windows.Media.Animation.DoubleAnimation(100, duration);
            pb1.BeginAnimation(ProgressBar.ValueProperty, doubleanimation);
            ToolTip t1 = new ToolTip();
            t1.Content = "100%, read efuse completely";
            pb1.ToolTip = t1;
            statusBar1.Items.Refresh();
            #region  计算CRC16
            int i = 0;
            UInt16 wCrc16Val = 0;
            // An unrecognised chip mode leaves the length 0, which gives an empty array, and crc16
            // then returns CRC_SEED.
            UInt16 wSumEfsLen = 0;
            iRes = WriteEfuse2Bin(false, m_strReadBinFile);
            if (iRes != 0)
                return iRes;
            if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
            {
                wSumEfsLen = SelectChipDevPage2Window.DBG_DATA_LEN_FT3206;  // ft3206：128
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
            {
                wSumEfsLen = 256;  // ft1128：256
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV || m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
            {
                wSumEfsLen = SelectChipDevPage2Window.DBG_DATA_LEN_BELBERO;  // belbero：256
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
            {
                wSumEfsLen = SelectChipDevPage2Window.DBG_DATA_LEN_FT3107;  // ft3107：256
            }

            Byte[] efs = new Byte[wSumEfsLen];
            for (i = 0; i < wSumEfsLen; i++)
            {
                // Bytes 0..13 are zeroed exactly as in btnOpenBinFile, so a chip whose first 14
                // bytes differ from the file can still match.
                if (i >= 14)
                    efs[i] = m_byReadEfuseArr[i];
                else
                    efs[i] = 0;
            }
            wCrc16Val = crc16(efs, wSumEfsLen);

            // The value is only stored here; no comparison with m_wTgtSrcCrcVal happens in this
            // method.
            m_wVerifyCrcVal = wCrc16Val;  // Asic读Efuse对比
            #endregion
            return 0;
        }
        #endregion
    }
}
