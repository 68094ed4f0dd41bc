/*
 * Reads efuse data from an FT3206 device into a file under the working directory, shows progress
 * and elapsed time in a rebuilt status bar, and computes a CRC over the read bytes. It also
 * refreshes each tab's page when the user switches tabs, choosing the page by chip mode and tab
 * index. A second CRC routine stores its result in m_wTgtSrcVal, and a Ctrl+F+T key chord opens a
 * login dialog. All of this runs on the UI thread, so the blocking device read and the dialog
 * freeze the window until they return.
 */
using System;
using System.Threading;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Windows.Threading;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        private void MenuEfuseRead_Click(object sender, RoutedEventArgs e)
        {
            // The read target is a fixed path under the process working directory, so the
            // UserConfigFile folder is resolved against wherever the program was started.
            string readEfuseLogFile = System.Environment.CurrentDirectory + "\\UserConfigFile\\Ft3206ReadEfuse.bin";

            // The handler does nothing unless the FT3206 mode is selected.
            if (m_byChipMode==SelectChipDevPage2Window.EFUSE_FT3206)
            {
                m_strReadBinFile = readEfuseLogFile;
                int iRet = 0;
                if (m_strReadBinFile.Length <= 0)
                {
                    MessageBox.Show("Invalid User File!!\r\n");
                    return;
                }

                // The status bar is rebuilt on each read. The order of the Add calls matters:
                // later code fetches index 4 as the elapsed-time text and index 5 as the progress
                // bar.
                statusBar1.Items.Clear();
                TextBlock tbsbiDevPar = new TextBlock();
                tbsbiDevPar.Text = "Device:";

                tbsbiDevPar.Width = 50;
                tbsbiDevPar.HorizontalAlignment = HorizontalAlignment.Left;
                statusBar1.Items.Add(tbsbiDevPar);

                TextBlock tbsbiDevType = new TextBlock();
                tbsbiDevType.Text = "Debugging...";
                tbsbiDevType.Width = 80;
                tbsbiDevType.HorizontalAlignment = HorizontalAlignment.Left;
                tbsbiDevType.VerticalAlignment = VerticalAlignment.Stretch;
                statusBar1.Items.Add(tbsbiDevType);

                Ellipse stbsbiStatusLed = new Ellipse();
                stbsbiStatusLed.HorizontalAlignment = HorizontalAlignment.Right;
                stbsbiStatusLed.VerticalAlignment = VerticalAlignment.Center;
                stbsbiStatusLed.Width = 12;
                stbsbiStatusLed.Height = 12;
                stbsbiStatusLed.Fill = Brushes.YellowGreen;
                statusBar1.Items.Add(stbsbiStatusLed);

                TextBlock tbsbiByte = new TextBlock();
                tbsbiByte.Text = "Elaps Time:";
                tbsbiByte.Width = 80;
                statusBar1.Items.Add(tbsbiByte);

                TextBlock tbsbiTotalByte = new TextBlock();
                tbsbiTotalByte.Text = "00:00:00";

                tbsbiTotalByte.Width = 80;
                statusBar1.Items.Add(tbsbiTotalByte);

                ProgressBar tbsbiprogressBar = new ProgressBar();
                tbsbiprogressBar.Width = 500;
                tbsbiprogressBar.Height = 20;
                // The bar animates to 20 over one second before the read starts. Because the read
                // blocks the UI thread, the animation may not visibly advance until the read
                // returns.
                Duration duration = new Duration(TimeSpan.FromSeconds(1));
                DoubleAnimation doubleanimation = new DoubleAnimation(20, duration);
                tbsbiprogressBar.BeginAnimation(ProgressBar.ValueProperty, doubleanimation);
                ToolTip tooltip = new ToolTip();
                tooltip.Content = "reading efs:20%..";
                tbsbiprogressBar.ToolTip = tooltip;
                statusBar1.Items.Add(tbsbiprogressBar);

                dtBeginTime = System.DateTime.Now;
                uint OffSet = 0;
                uint Size = 1024;
                // Reads 1024 bytes starting at offset 0 into m_strReadBinFile.
                iRet = DllDebuggerAPI.DLL_GPLB32DownloaderReadFlash(m_strReadBinFile, OffSet, Size);
                
                // Any nonzero return is treated as failure. The handler returns at this point, so
                // the bar is left at its 20% tooltip and the elapsed time keeps showing 00:00:00.
                if (iRet != 0)
                {
                    MessageBox.Show("Read fail", "Read File Setting", MessageBoxButton.OK);
                    return;
                }
                Thread.Sleep(10);
                dtEndTime = System.DateTime.Now;
                TimeSpan UseTimeSpan = dtEndTime.Subtract(dtBeginTime);

                string strUseTimes = UseTimeSpan.ToString();

                string strUseTime;
                // TimeSpan text has the form hh:mm:ss.fffffff. Keeping the first 11 characters
                // trims it to hundredths, so "00:00:01.2345678" becomes "00:00:01.23". A
                // whole-second span has no fraction, is only 8 characters long, and is used
                // unchanged.
                if (strUseTimes.Length >= 11)
                    strUseTime = strUseTimes.Substring(0, 11);
                else
                    strUseTime = strUseTimes;

                TextBlock tbsbiTotalByte1 = new TextBlock();
                tbsbiTotalByte1.Text = strUseTime;
                // Replaces the new TextBlock with the existing status bar item at index 4, so the
                // text shown in the bar is updated.
                tbsbiTotalByte1 = (TextBlock)statusBar1.Items.GetItemAt(4);
                tbsbiTotalByte1.Text = strUseTime;
                statusBar1.Items.Refresh();

                ProgressBar tbsbiprogressBar1 = new ProgressBar();
                // Index 5 is the progress bar added above, and it is now animated to 100.
                tbsbiprogressBar1 = (ProgressBar)statusBar1.Items.GetItemAt(5);
                Duration duration1 = new Duration(TimeSpan.FromSeconds(1));
                DoubleAnimation doubleanimation1 = new DoubleAnimation(100, duration1);
                tbsbiprogressBar1.BeginAnimation(ProgressBar.ValueProperty, doubleanimation1);
                ToolTip tooltip1 = new ToolTip();
                tooltip1.Content = "100%, read efuse completely";
                tbsbiprogressBar1.ToolTip = tooltip1;
                statusBar1.Items.Refresh();



                //生成efuse信息

                int iCtl = 0;
                ushort wSrcCrc = 0;
                ushort wEfuseSize = 0;

                // This call runs before the loop below reads m_byReadEfuseArr.
                WriteEfuse2Bin(false, m_strReadBinFile);
                // The size depends on the mode. If neither mode matches, wEfuseSize stays 0, the
                // array is empty and the loop does not run.
                if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
                {
                    wEfuseSize = SelectChipDevPage2Window.DBG_DATA_LEN_FT3206;
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
                {
                    wEfuseSize = 256;
                }
                byte[] sbyEfuseArray = new byte[wEfuseSize];
                // Iterations 0 to 13 zero the first slots. Each later byte iCtl is then moved down
                // to slot iCtl-14, overwriting those zeros. With a size of 256, slots 0 to 241 end
                // up holding read bytes 14 to 255, and slots 242 to 255 keep their default zero.
                for (iCtl = 0; iCtl < wEfuseSize; iCtl++)
                {
                    if (iCtl >13)
                    {
                        sbyEfuseArray[iCtl - 14] = m_byReadEfuseArr[iCtl];
                    }
                    else
                    {
                        sbyEfuseArray[iCtl] = 0;
                    }
                    
                }
                wSrcCrc = crc16(sbyEfuseArray, wEfuseSize);

                LogReadEfueToTxt();

            }
        }

        private void tabControl1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged also bubbles up from selectors inside the tab pages, such as lists
            // and combo boxes. Only events raised by the TabControl itself switch pages. All
            // others are marked handled so they stop here.
            if (e.Source.GetType() == typeof(TabControl))  //满足这个条件才进行show和隐藏；原因是TabControl也继承父类 Selector 的 SelectionChanged 事件
            {
                int iTabIndex;
                iTabIndex = tabControl1.SelectedIndex;
                // SelectedIndex is cast to byte, so an index of -1 (no selection) becomes 255,
                // which matches no branch.
                InitTabControl((byte)iTabIndex);
                
            }
            else
            {
                e.Handled = true;
            }
        }

        private int InitTabControl(byte byTabIndex)
        {
            int iRet = 0;
            // m_byTabIndex is reset to 0 first and set to 1 or 2 only when an advance or
            // closed-loop page is refreshed. Every other tab leaves it at 0.
            m_byTabIndex = 0;
            // FT3206 and BELBERO_HV have their ASIC write page on tab 1. The other three modes
            // have it on tab 3, after their advance and closed-loop pages.
            if ((m_byChipMode==SelectChipDevPage2Window.EFUSE_FT3206)|| (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV))
            {
                if (byTabIndex == 1)
                {
                    m_ucAsicWritePg.SetCurrentBodyType(m_byChipMode);
                }
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
            {
                if (byTabIndex == 1)
                {
                    m_ucFt1128AdvPg.RefreshAdvanceUI();
                    m_byTabIndex = 1;
                }
                if (byTabIndex == 2)
                {
                    m_ucFt1128CloseLoopPg.RefreshCloseLoopUI();
                    m_byTabIndex = 2;
                }
                if (byTabIndex == 3)
                {
                    m_ucAsicWritePg.SetCurrentBodyType(m_byChipMode);
                }
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
            {
                if (byTabIndex == 1)
                {
                    m_ucBelbero_MVAdvPg.RefreshAdvanceUI();
                    m_byTabIndex = 1;
                }
                if (byTabIndex == 2)
                {
                    m_ucBelbero_MVCloseLoopPg.RefreshCloseLoopUI();
                    m_byTabIndex = 2;
                }
                if (byTabIndex == 3)
                {
                    m_ucAsicWritePg.SetCurrentBodyType(m_byChipMode);
                }
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
            {
                if (byTabIndex == 1)
                {
                    m_ucFt3107AdvPg.RefreshAdvanceUI();
                    m_byTabIndex = 1;
                }
                if (byTabIndex == 2)
                {
                    m_ucFt3107CloseLoopPg.RefreshCloseLoopUI();
                    m_byTabIndex = 2;
                }
                if (byTabIndex == 3)
                {
                    m_ucAsicWritePg.SetCurrentBodyType(m_byChipMode);
                }
            }

            // The result is always 0.
            return iRet;
        }
        public int HandleVerifyFlow()
        {
            int iRet = 0;
            return iRet;
        }

        public int CalcCrcVal()
        {
            ushort wEfuseSize = 256;
            ushort wSrcCrc = 0;
            byte[] sbyEfuseArray = new byte[wEfuseSize];
            int iCtl;
            // Starting at 14 leaves slots 0 to 13 at their default zero. Unlike the menu handler,
            // each byte keeps its own position here instead of shifting down by 14.
            // m_byReadEfuseArr must hold at least 256 bytes.
            for (iCtl = 14; iCtl < wEfuseSize; iCtl++)
            {
                if (iCtl > 13)
                {
                    sbyEfuseArray[iCtl] = m_byReadEfuseArr[iCtl];
                }
                else
                {
                    sbyEfuseArray[iCtl] = 0;
                }
                

            }
            wSrcCrc = crc16(sbyEfuseArray, wEfuseSize);

            // The CRC is kept in m_wTgtSrcVal, and the method itself returns 0.
            m_wTgtSrcVal = wSrcCrc;

            return 0;
        }

        private int Byte2Bit(ushort wBitNum, byte[] byDataBuf)
        {
            int iRet = 0;


            return iRet;
        }
        public int LogEfuse2Bin(string strUserFilePath)
        {
            int iRet = 0;


            return iRet;
        }

        //20181126，adding the shortcut key to see the set DLL check password page.
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // In FT3206 mode the shortcut is ignored.
            if (m_byChipMode==SelectChipDevPage2Window.EFUSE_FT3206)
            {
                return;
            }
            // The method checks the live state of all three keys rather than e.Key, so the chord
            // opens the dialog no matter which of the three keys was pressed last.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.F) && Keyboard.IsKeyDown(Key.T))
            {
                LoginWindow lwindow = new LoginWindow();
                // ShowDialog blocks until the login window closes, and Close is then called on it.
                lwindow.ShowDialog();
                lwindow.Close();
            }
        }

    }
}
