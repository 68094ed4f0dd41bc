/*
 * Puts a fixed-password gate in front of the chip-specific special settings windows. The
 * constructor takes the application's main window and focuses the password box. The OK button and
 * the Enter key both run HandleOK, which checks the password and then chooses one of four settings
 * dialogs by the main window's chip mode. It hands that dialog the main window's motor parameter
 * config and subscribes ReceiveValues. ReceiveValues copies the edited register fields back into
 * that shared config.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prod_FT1128Debugger
{
	/// <summary>
	/// Interaction logic for LoginWindow.xaml
	/// </summary>
	public partial class LoginWindow : Window
	{
		public LoginWindow()
		{
         // This must run first, because it creates passwordBox_Super, which the focus calls below
         // use.
         this.InitializeComponent();
         //调用MainWindow
         this.mainWindow = (MainWindow)Application.Current.MainWindow;

         //设置默认光标在密码框内
         FocusManager.SetFocusedElement(this, passwordBox_Super);

         // Selecting all before focusing means a user's first keystroke replaces any text already
         // in the box.
         passwordBox_Super.SelectAll();
         passwordBox_Super.Focus();
		}

      //按键"确认"
		private void btn_OK_Click(object sender, RoutedEventArgs e)
		{
         //判定密码
         this.HandleOK();
		}

      /// <summary>
      /// 判定密码
      /// </summary>
      private int HandleOK()
      {
         // The result codes are 0 when the password matched (even if no chip mode matched), 1 for
         // a wrong password and 2 for empty input.
         int iReturnVal = 0;

         // The trimmed text is written back into the box, so "  abc " is compared as "abc". Input
         // of only spaces becomes empty and takes the length-zero branch.
         passwordBox_Super.Password = passwordBox_Super.Password.Trim();

         //设置超级用户密码对话框
         const string defaultSuperPwd = "fT3dc10";

         //判定密码是否正确
         if(passwordBox_Super.Password.Length > 0)
         {
            if(passwordBox_Super.Password == defaultSuperPwd)
            {
               // If the chip mode matches none of the four branches, nothing opens, the login
               // window stays visible and 0 is returned.
               if(mainWindow.m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
               {
                  //弹出FT1128特殊功能配置窗口
                  FT1128SpecialSettingWindow specialSetting = new FT1128SpecialSettingWindow();
                  //传KeyWord给Forms2
                  specialSetting.m_sSpecialParamCfg = mainWindow.m_sMotorParamCfg;
                  // ReceiveValues runs each time the dialog raises PassValuesEvent, which can
                  // happen while ShowDialog is still blocking below.
                  specialSetting.PassValuesEvent += this.ReceiveValues;
                  //新窗口设置成模态窗口，即在关闭之前，原始窗口一直无法响应
                  this.Visibility = Visibility.Hidden;
                  // ShowDialog blocks until the settings dialog closes, and only then is the
                  // hidden login window closed.
                  specialSetting.ShowDialog();
                  this.Close();
               }
               else if(mainWindow.m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
               {
                  //弹出FT1007S1特殊功能配置窗口
                  FT1007S1SpecialSettingWindow specialSetting = new FT1007S1SpecialSettingWindow();
                  //传KeyWord给Forms2
                  specialSetting.m_sSpecialParamCfg = mainWindow.m_sMotorParamCfg;
                  // Same wiring as the FT1128 branch, so edits from this dialog reach the shared
                  // config through the same handler.
                  specialSetting.PassValuesEvent += this.ReceiveValues;
                  //新窗口设置成模态窗口，即在关闭之前，原始窗口一直无法响应
                  this.Visibility = Visibility.Hidden;
                  specialSetting.ShowDialog();
                  this.Close();
               }
               else if(mainWindow.m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
               {
                  //弹出FT1007_MV特殊功能配置窗口
                  BELBERO_MVSpecialSettingWindow specialSetting = new BELBERO_MVSpecialSettingWindow();
                  //传KeyWord给Forms2
                  specialSetting.m_sSpecialParamCfg = mainWindow.m_sMotorParamCfg;
                  // Same wiring again, so ReceiveValues must cover the register groups used by
                  // this dialog too.
                  specialSetting.PassValuesEvent += this.ReceiveValues;
                  //新窗口设置成模态窗口，即在关闭之前，原始窗口一直无法响应
                  this.Visibility = Visibility.Hidden;
                  specialSetting.ShowDialog();
                  this.Close();
               }
               else if(mainWindow.m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
               {
                  //弹出FT3107特殊功能配置窗口
                  FT3107SpecialSettingWindow specialSetting = new FT3107SpecialSettingWindow();
                  //传KeyWord给Forms2
                  specialSetting.m_sSpecialParamCfg = mainWindow.m_sMotorParamCfg;
                  // Same wiring for the FT3107 dialog.
                  specialSetting.PassValuesEvent += this.ReceiveValues;
                  //新窗口设置成模态窗口，即在关闭之前，原始窗口一直无法响应
                  this.Visibility = Visibility.Hidden;
                  specialSetting.ShowDialog();
                  this.Close();
               }
            }
            else//密码错
            {
               // A wrong password clears the box so the user retypes it from scratch, and the
               // window stays open.
               MessageBox.Show("密码错，请输入正确的密码！");
               passwordBox_Super.Password = "";
               iReturnVal = 1;
            }
         }
         else
         {
            // The box is already empty after trimming, so there is nothing to clear here.
            MessageBox.Show("输入的字符串长度不能为空！");
            iReturnVal = 2;
         }

         // Both callers ignore this value, so it has no effect on the window's behaviour.
         return iReturnVal;
      }

      //接收特殊功能界面数据
      private void ReceiveValues(object sender, PassValuesEventArgs e)
      {
         // Fields are copied one by one, so any field not listed here keeps its old value in the
         // main window's config. A field added to a register group must also be added here to be
         // saved.
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.bySminHyster = e.SpecialParamCfg3.bySminHyster;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.bySminHyster = e.SpecialParamCfg3.bySminHyster;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byLADelayed = e.SpecialParamCfg3.byLADelayed;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byRestartPWM = e.SpecialParamCfg3.byRestartPWM;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byHallSigFil = e.SpecialParamCfg3.byHallSigFil;

         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byPrechange = e.SpecialParamCfg3.byPrechange;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffset = e.SpecialParamCfg3.byHallPPOffset;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byHallCalNoChg = e.SpecialParamCfg3.byHallCalNoChg;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byHallInsenseChg = e.SpecialParamCfg3.byHallInsenseChg;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffsetSel = e.SpecialParamCfg3.byHallPPOffsetSel;

         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byTsdValue = e.SpecialParamCfg3.byTsdValue;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byPrechangeForce = e.SpecialParamCfg3.byPrechangeForce;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byDriveMode = e.SpecialParamCfg3.byDriveMode;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffsetDisable = e.SpecialParamCfg3.byHallPPOffsetDisable;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byTsdMode = e.SpecialParamCfg3.byTsdMode;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg3.byPinSet = e.SpecialParamCfg3.byPinSet;

         // Values from the fourth register group are copied the same way.
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.bySminHyster = e.SpecialParamCfg4.bySminHyster;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.byPWMSample = e.SpecialParamCfg4.byPWMSample;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.byTSDValue = e.SpecialParamCfg4.byTSDValue;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.byPinSet = e.SpecialParamCfg4.byPinSet;

         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.byHelicopterMode = e.SpecialParamCfg4.byHelicopterMode;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.bySminMCU = e.SpecialParamCfg4.bySminMCU;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.bySTFil = e.SpecialParamCfg4.bySTFil;

         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.byStartCycle = e.SpecialParamCfg4.byStartCycle;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.byPWMChgStall = e.SpecialParamCfg4.byPWMChgStall;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.byPWMChgStallCnt = e.SpecialParamCfg4.byPWMChgStallCnt;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.byStartStepFilMode = e.SpecialParamCfg4.byStartStepFilMode;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.byabNormalStall = e.SpecialParamCfg4.byabNormalStall;

         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.byStallSens = e.SpecialParamCfg4.byStallSens;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg4.byStallZCPWindow = e.SpecialParamCfg4.byStallZCPWindow;

         // Only three fields of the first group are copied back.
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.bySminHyster = e.SpecialParamCfg.bySminHyster;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byLADelayed = e.SpecialParamCfg.byLADelayed;
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg.byRestartPWM = e.SpecialParamCfg.byRestartPWM;

         // Only one field of the second group is copied back.
         mainWindow.m_sMotorParamCfg.m_eSpecialRegCfg2.bySminHyster = e.SpecialParamCfg2.bySminHyster;
      }

      //退出
      private void btn_Cancel_Click(object sender, RoutedEventArgs e)
      {
         // Cancel closes the window without opening a dialog, so the shared config is left as it
         // was.
         this.Close();
      }

      private void ShowModalDialog(bool bShow)
      {
      }

      /// <summary>
      /// Set once in the constructor and read by HandleOK and ReceiveValues. The setter is public,
      /// so outside code can also point it at another window.
      /// </summary>
      public MainWindow mainWindow
      {
         get;
         set;
      }

      /// <summary>
      /// Enter runs the same check as the OK button. Any other key is ignored here and goes on to
      /// normal typing in the box.
      /// </summary>
      private void passwordBox_Super_KeyDown(object sender, KeyEventArgs e)
      {
         //按下ENTER键
         if(e.Key == Key.Enter)
         {
            //判定密码
            this.HandleOK();
         }
      }
   }
}
