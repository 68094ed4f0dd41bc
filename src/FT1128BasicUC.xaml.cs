/*
 * Provides a WPF page for editing a motor parameter configuration: mode settings, speed control,
 * current limit, over-current and undervoltage protection, and hall sensor options. UpdateParaToUI
 * takes the configuration from mainWindow into m_sMotorParamCfg. UpdateUserConfigToUI then fills
 * each option box from localized resources and selects the entry whose index equals the stored
 * byte. LoadDefaultConfig instead clears and refills the boxes with fixed selections, then
 * ConverUIToParam copies every selection back into the configuration and onto mainWindow. The
 * SelectionChanged, LostFocus and KeyDown handlers write single values into m_sMotorParamCfg as
 * the user edits, and switch dependent boxes on or off. m_byIsLoadDefault records which fill path
 * ran last, and that decides how a rejected smin duty entry is restored.
 */
namespace Prod_FT1128Debugger {
	/// <summary>
	/// FT1128BasicUC.xaml 的交互逻辑
	/// </summary>
	public partial class FT1128BasicUC : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// Set to 1 by UpdateUserConfigToUI and to 0 by the constructor and LoadDefaultConfig.
		/// CheckSimnDutyValidation reads it to choose whether a rejected smin duty is restored from
		/// the stored configuration or from a resource default.
		/// </summary>
		private byte m_byIsLoadDefault = 0;
		/// <summary>
		/// Written only by SetCurrentMode, which stores whatever byte the caller passes.
		/// </summary>
		private byte m_byCurrentMode = 0;

		/// <summary>
		/// Builds the XAML content and then looks up the hosting main window. Any later method that
		/// reaches the configuration depends on that lookup.
		/// </summary>
		public FT1128BasicUC()
		{
			InitializeComponent();
			// The cast throws InvalidCastException if the application's main window is not a
			// MainWindow. If no main window exists yet, mainWindow is null and later accesses to
			// it fail.
			mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
			m_byIsLoadDefault = 0;
		}

		/// <summary>
		/// Empties the item lists of the option boxes so that the fill methods, which only append,
		/// do not duplicate entries. Clearing a list also drops its selection, which raises
		/// SelectionChanged on any attached handler. Text boxes keep their contents. Always returns
		/// true.
		/// </summary>
		public bool ClearUIContent()
		{
			comboBox_CtrlMode.Items.Clear();
			comboBox_PCF.Items.Clear();
			comboBox_DriveMode.Items.Clear();
			comboBox_SVPWM.Items.Clear();
			comboBox_GatePwm.Items.Clear();
			comboBox_SpeedCtrlMode.Items.Clear();
			comboBox_VSpeedRangeSet.Items.Clear();
			comboBox_ClockCtrl.Items.Clear();
			comboBox_SminMode.Items.Clear();
			comboBox_PwmResetEn.Items.Clear();
			comboBox_ILimitCtrl.Items.Clear();
			comboBox_ValueSet.Items.Clear();
			// comboBox_ILimitValue is refilled only by DisplayILimitValue, not by either fill
			// method.
			comboBox_ILimitValue.Items.Clear();
			comboBox_ILimitMode.Items.Clear();
			comboBox_ILimitSkew.Items.Clear();
			comboBox_ILimitPin.Items.Clear();
			comboBox_ILimitPinSet.Items.Clear();
			comboBox_OcpEn.Items.Clear();
			comboBox_OcpRestart.Items.Clear();
			comboBox_UVEn.Items.Clear();
			comboBox_UVStallEn.Items.Clear();
			comboBox_OCP_UV_Delay.Items.Clear();
			comboBox_ShortDelay.Items.Clear();
			comboBox_PolePair.Items.Clear();
			comboBox_HallTypeExt.Items.Clear();
			comboBox_HallRev.Items.Clear();
			comboBox_HallAngle.Items.Clear();
			comboBox_HallType.Items.Clear();
			comboBox_HallFilter.Items.Clear();
			comboBox_VW_Swap.Items.Clear();
			comboBox_HBHC_Swap.Items.Clear();
			comboBox_HallInsenseEn.Items.Clear();
			comboBox_OutputRotate.Items.Clear();
			comboBox_VoltageSet.Items.Clear();

			return true;
		}

		/// <summary>
		/// Must run before UpdateUserConfigToUI, ConverUIToParam and the handlers, because all of
		/// them read or write m_sMotorParamCfg. Always returns 0.
		/// </summary>
		public int UpdateParaToUI()
		{
			m_sMotorParamCfg = mainWindow.m_sMotorParamCfg;
			return 0;
		}

		/// <summary>
		/// Fills every option box with localized strings and selects each box's entry by the stored
		/// byte used as an index. For example, a byPCF of 2 selects the third PCF entry. The method
		/// only appends items, so the lists must be cleared with ClearUIContent beforehand or the
		/// entries repeat. FindResource throws if a key is missing. Returns true.
		/// </summary>
		public bool UpdateUserConfigToUI()
		{
			int i;
			string strTemp;
			byte byTemp;
			m_byIsLoadDefault = 1;
            // Reset before any selection is set. While the lists are filled, setting SminMode to
            // the stored bySminMode makes an attached SminMode handler compare two equal values,
            // so the flag stays 0 and only later user changes set it.
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byRunStopChFlag = 0;

			// Set control mode combobox
			comboBox_CtrlMode.Items.Add((string)this.FindResource("ControlMode0"));
			comboBox_CtrlMode.Items.Add((string)this.FindResource("ControlMode1"));
			comboBox_CtrlMode.SelectedIndex = (int)m_sMotorParamCfg.m_sModeSetCfg.byControlMode;
			// Read back from the box rather than from the configuration, so it matches the entry
			// actually selected.
			byte byCtrlMode = (byte)comboBox_CtrlMode.SelectedIndex;

			// Set PCF combobox
			for (i = 0; i < 4; i++)
			{
				// The keys PCF0 to PCF3 give four entries, and stored values 0 to 3 map to them
				// one to one.
				strTemp = "PCF" + i;
				comboBox_PCF.Items.Add((string)this.FindResource(strTemp));
			}
			comboBox_PCF.SelectedIndex = (int)m_sMotorParamCfg.m_sModeSetCfg.byPCF;

			// Set drive mode combobox
			for (i = 0; i < 5; i++)
			{
				// The keys DriveMode0 to DriveMode4 give five entries, so stored values 0 to 4 are
				// the valid indices.
				strTemp = "DriveMode" + i;
				comboBox_DriveMode.Items.Add((string)this.FindResource(strTemp));
			}
			comboBox_DriveMode.SelectedIndex = (int)m_sMotorParamCfg.m_sModeSetCfg.byDriveMode;

			// Set SVPWM combobox
			comboBox_SVPWM.Items.Add((string)this.FindResource("SVPWM0"));
			comboBox_SVPWM.Items.Add((string)this.FindResource("SVPWM1"));
			comboBox_SVPWM.SelectedIndex = (int)m_sMotorParamCfg.m_sModeSetCfg.bySVPWM;

			// Set Gate PWM combobox
			comboBox_GatePwm.Items.Add((string)this.FindResource("GatePWM0"));
			comboBox_GatePwm.Items.Add((string)this.FindResource("GatePWM1"));
			comboBox_GatePwm.Items.Add((string)this.FindResource("GatePWM2"));
			comboBox_GatePwm.SelectedIndex = (int)m_sMotorParamCfg.m_sModeSetCfg.byGatePwm;

			// Set speed control mode combobox
			comboBox_SpeedCtrlMode.Items.Add((string)this.FindResource("SpeedCtrlInput0"));
			comboBox_SpeedCtrlMode.Items.Add((string)this.FindResource("SpeedCtrlInput1"));
			comboBox_SpeedCtrlMode.SelectedIndex = (int)m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySpeedCtrlInput;

			// Set VSpeed range set combobox
			comboBox_VSpeedRangeSet.Items.Add((string)this.FindResource("VSpeedRangeSet0"));
			comboBox_VSpeedRangeSet.Items.Add((string)this.FindResource("VSpeedRangeSet1"));
			comboBox_VSpeedRangeSet.SelectedIndex = (int)m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byVSpeedRangeSet;

			// Set clock ctrl combobox
			comboBox_ClockCtrl.Items.Add((string)this.FindResource("PWMResetEn0"));
			// ClockCtrl reuses the PWMResetEn0 and PWMResetEn1 labels, as do the other on/off
			// boxes in this order.
			comboBox_ClockCtrl.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_ClockCtrl.SelectedIndex = (int)m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byClockCtrl;

			// Set skew set
			byTemp = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySkewSet;
			// Shown as a decimal number. The LostFocus handler later accepts only 1 to 63 in this
			// box.
			textBox_SkewSet.Text = byTemp.ToString();

			// Set smin mode tips
			if (0 == byCtrlMode)
				m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byEfsSminEn = 1;

			// Set PWM reset enable combobox
			comboBox_PwmResetEn.Items.Add((string)this.FindResource("PWMResetEn0"));
			// textBox_SimnDuty is not written here. DisplaySimDuty fills it when the CtrlMode
			// handler runs with mode 0.
			comboBox_PwmResetEn.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_PwmResetEn.SelectedIndex = (int)m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byPWMResetEn;

			// Set smin mode combobox
			comboBox_SminMode.Items.Add((string)this.FindResource("SminMode0"));
			comboBox_SminMode.Items.Add((string)this.FindResource("SminMode1"));
			comboBox_SminMode.SelectedIndex = (int)m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminMode;

			// Set interior ILimitctrl combobox
			comboBox_ILimitCtrl.Items.Add((string)this.FindResource("PWMResetEn0"));
			comboBox_ILimitCtrl.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_ILimitCtrl.SelectedIndex = (int)m_sMotorParamCfg.m_sILimitCfg.byILimitCtrl;

			// Set setValue combobox
			comboBox_ValueSet.Items.Add((string)this.FindResource("ILimitValueSet0"));
			comboBox_ValueSet.Items.Add((string)this.FindResource("ILimitValueSet1"));
			byte byValueSet = m_sMotorParamCfg.m_sILimitCfg.byValueSet;
			// Setting this selection lets an attached ValueSet handler rebuild
			// comboBox_ILimitValue through DisplayILimitValue. This method adds no ILimitValue
			// items itself.
			comboBox_ValueSet.SelectedIndex = (int)byValueSet;
            
			// Set interior I limit mode combobox
			comboBox_ILimitMode.Items.Add((string)this.FindResource("ILimitMode0"));
			comboBox_ILimitMode.Items.Add((string)this.FindResource("ILimitMode1"));
			comboBox_ILimitMode.SelectedIndex = (int)m_sMotorParamCfg.m_sILimitCfg.byILimitMode;

			// Set interior ILimit skew enable combobox
			comboBox_ILimitSkew.Items.Add((string)this.FindResource("ILimitSkew0"));
			comboBox_ILimitSkew.Items.Add((string)this.FindResource("ILimitSkew1"));
			comboBox_ILimitSkew.SelectedIndex = (int)m_sMotorParamCfg.m_sILimitCfg.byILimitSkew;

			// Set interior ILimit enable combobox
			comboBox_ILimitPin.Items.Add((string)this.FindResource("ILimitPin_0"));
			comboBox_ILimitPin.Items.Add((string)this.FindResource("ILimitPin_1"));
			comboBox_ILimitPin.SelectedIndex = (int)m_sMotorParamCfg.m_sILimitCfg.byILimitPin;


			// Set interior ILimit polarity combobox
			comboBox_ILimitPinSet.Items.Add((string)this.FindResource("ILimitPinSet0"));
			comboBox_ILimitPinSet.Items.Add((string)this.FindResource("ILimitPinSet1"));
			comboBox_ILimitPinSet.SelectedIndex = (int)m_sMotorParamCfg.m_sILimitCfg.byILimitPinSet;

			// Set OCP Enable combobox
			comboBox_OcpEn.Items.Add((string)this.FindResource("PWMResetEn1"));
			// The OCP enable, OCP restart and UV enable boxes list PWMResetEn1 before PWMResetEn0,
			// the reverse of the other on/off boxes. Index 0 therefore shows the PWMResetEn1
			// label. DisplayOCPValue and the UV handler treat index 0 as the case that turns
			// dependent boxes on.
			comboBox_OcpEn.Items.Add((string)this.FindResource("PWMResetEn0"));
			byte byOCPEn =m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPEn;
			// byOCPEn is used as an index into the reversed two-entry list above.
			comboBox_OcpEn.SelectedIndex = (int)byOCPEn;

			// Set OCPRestart Enable combobox
			comboBox_OcpRestart.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_OcpRestart.Items.Add((string)this.FindResource("PWMResetEn0"));
			comboBox_OcpRestart.SelectedIndex = (int)m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPRestartEn;

			// Set UV Enable combobox
			comboBox_UVEn.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_UVEn.Items.Add((string)this.FindResource("PWMResetEn0"));
			comboBox_UVEn.SelectedIndex = (int)m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVEn;

			// Set UVStall Enable combobox
			comboBox_UVStallEn.Items.Add((string)this.FindResource("UVStallEn0"));
			comboBox_UVStallEn.Items.Add((string)this.FindResource("UVStallEn1"));
			// UVStallEn uses its own labels in ascending order, unlike the UV enable box just
			// above it.
			comboBox_UVStallEn.SelectedIndex = (int)m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVStallEn;

			// Set OCP AND UV delay combobox
			comboBox_OCP_UV_Delay.Items.Add((string)this.FindResource("UVStallDelay0"));
			comboBox_OCP_UV_Delay.Items.Add((string)this.FindResource("UVStallDelay1"));
			comboBox_OCP_UV_Delay.SelectedIndex = (int)m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPAndUVDelay;

			// Set short circult time
			comboBox_ShortDelay.Items.Add((string)this.FindResource("OCPTime0"));
			comboBox_ShortDelay.Items.Add((string)this.FindResource("OCPTime1"));
			comboBox_ShortDelay.Items.Add((string)this.FindResource("OCPTime2"));
			comboBox_ShortDelay.Items.Add((string)this.FindResource("OCPTime3"));
			// Four entries, OCPTime0 to OCPTime3, so byShortDelay is valid from 0 to 3.
			comboBox_ShortDelay.SelectedIndex = (int)m_sMotorParamCfg.m_sOverCurrProtectCfg.byShortDelay;
			
			// Set pole pair
			for (i = 0; i < 16; i++)
			{
				// Entries read "1" to "16", but the stored value is the index. A byPolePair of 1
				// therefore shows "2".
				strTemp = (i+1).ToString();
				comboBox_PolePair.Items.Add(strTemp);
			}
			comboBox_PolePair.SelectedIndex = (int)m_sMotorParamCfg.m_sMotroHallParamCfg.byPolePair;

			// Set Extend hall option
			comboBox_HallTypeExt.Items.Add("Disable");
			// Fixed English labels rather than resources. Index 0 ("Disable") is the value that
			// enables the mask angle box in the HallTypeExt handler.
			comboBox_HallTypeExt.Items.Add("Enable");
			comboBox_HallTypeExt.SelectedIndex = (int)m_sMotorParamCfg.m_sMotroHallParamCfg.byHallTypeExt;

			// Set hall rev
			comboBox_HallRev.Items.Add((string)this.FindResource("HallRev0"));
			comboBox_HallRev.Items.Add((string)this.FindResource("HallRev1"));
			comboBox_HallRev.SelectedIndex = (int)m_sMotorParamCfg.m_sMotroHallParamCfg.byHallRev;

			// Set mask angle
			comboBox_HallAngle.Items.Add((string)this.FindResource("HallAngle0"));
			comboBox_HallAngle.Items.Add((string)this.FindResource("HallAngle1"));
			comboBox_HallAngle.Items.Add((string)this.FindResource("HallAngle2"));
			comboBox_HallAngle.SelectedIndex = (int)m_sMotorParamCfg.m_sMotroHallParamCfg.byHallAngle;

			// Set hall type
			comboBox_HallType.Items.Add((string)this.FindResource("HallType0"));
			comboBox_HallType.Items.Add((string)this.FindResource("HallType1"));
			comboBox_HallType.SelectedIndex = (int)m_sMotorParamCfg.m_sMotroHallParamCfg.byHallType;


			// Set filter option
			comboBox_HallFilter.Items.Add((string)this.FindResource("HallFilter0"));
			comboBox_HallFilter.Items.Add((string)this.FindResource("HallFilter1"));
			comboBox_HallFilter.SelectedIndex = (int)m_sMotorParamCfg.m_sMotroHallParamCfg.byHallFilter;

			// Set switch V,W option
			comboBox_VW_Swap.Items.Add((string)this.FindResource("VW_Swap0"));
			comboBox_VW_Swap.Items.Add((string)this.FindResource("VW_Swap1"));
			comboBox_VW_Swap.SelectedIndex = (int)m_sMotorParamCfg.m_sMotroHallParamCfg.byVWSwap;

			// Set HBHC Swap
			comboBox_HBHC_Swap.Items.Add((string)this.FindResource("VW_Swap0"));
			comboBox_HBHC_Swap.Items.Add((string)this.FindResource("VW_Swap1"));
			comboBox_HBHC_Swap.SelectedIndex = (int)m_sMotorParamCfg.m_sMotroHallParamCfg.byHBAndHCSwap;

			// Set hall insense enable
			comboBox_HallInsenseEn.Items.Add((string)this.FindResource("PWMResetEn0"));
			comboBox_HallInsenseEn.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_HallInsenseEn.SelectedIndex = (int)m_sMotorParamCfg.m_sMotroHallParamCfg.byHallInsenseEn;

			// Set output rotate option
			comboBox_OutputRotate.Items.Add((string)this.FindResource("OutputRotate0"));
			comboBox_OutputRotate.Items.Add((string)this.FindResource("OutputRotate1"));
			comboBox_OutputRotate.Items.Add((string)this.FindResource("OutputRotate2"));
			// Three entries, so byOutputRotate indices 0 to 2 are the ones that select an entry.
			comboBox_OutputRotate.SelectedIndex = (int)m_sMotorParamCfg.m_sMotroHallParamCfg.byOutputRotate;

			// Set Vdd voltage set
			comboBox_VoltageSet.Items.Add((string)this.FindResource("VolageSet0"));
			comboBox_VoltageSet.Items.Add((string)this.FindResource("VolageSet1"));
			comboBox_VoltageSet.Items.Add((string)this.FindResource("VolageSet2"));
			comboBox_VoltageSet.SelectedIndex = (int)m_sMotorParamCfg.m_sMotroHallParamCfg.byVoltageSet;

			// Called last, once every list is filled and selected.
			InitStatusReg();
			return true;
		}

		public void InitStatusReg()
		{
		}


		/// <summary>
		/// Resets the page to built-in defaults. It clears the lists, refills them with the same
		/// resource keys as UpdateUserConfigToUI, selects fixed indices and writes fixed numbers
		/// into the text boxes. ConverUIToParam then pushes all of this into m_sMotorParamCfg and
		/// mainWindow. Clearing m_byIsLoadDefault makes a later rejected smin duty revert to the
		/// resource default. Returns true.
		/// </summary>
		public bool LoadDefaultConfig()
		{
			// Must come first because every list below is only appended to. Without it, a second
			// call would double each list.
			ClearUIContent();
			int i;
			string strTemp;		
			m_byIsLoadDefault = 0;
			// Cleared before the selections are set, so filling the SminMode list does not leave a
			// pending change flag.
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byRunStopChFlag = 0;

			// Set control mode combobox
			comboBox_CtrlMode.Items.Add((string)this.FindResource("ControlMode0"));
			comboBox_CtrlMode.Items.Add((string)this.FindResource("ControlMode1"));
			comboBox_CtrlMode.SelectedIndex = 0;

			// Set PCF combobox
			for(i=0; i<4; i++)
			{
				strTemp = "PCF" + i;
				comboBox_PCF.Items.Add((string)this.FindResource(strTemp));
			}
			comboBox_PCF.SelectedIndex = 1;

			// Set drive mode combobox
			for (i = 0; i < 5; i++)
			{
				strTemp = "DriveMode" + i;
				comboBox_DriveMode.Items.Add((string)this.FindResource(strTemp));
			}
			comboBox_DriveMode.SelectedIndex = 0;

			// Set SVPWM combobox
			comboBox_SVPWM.Items.Add((string)this.FindResource("SVPWM0"));
			comboBox_SVPWM.Items.Add((string)this.FindResource("SVPWM1"));
			comboBox_SVPWM.SelectedIndex = 1;

			// Set Gate PWM combobox
			comboBox_GatePwm.Items.Add((string)this.FindResource("GatePWM0"));
			comboBox_GatePwm.Items.Add((string)this.FindResource("GatePWM1"));
			comboBox_GatePwm.Items.Add((string)this.FindResource("GatePWM2"));
			comboBox_GatePwm.SelectedIndex = 2;

			// Set speed control mode combobox
			comboBox_SpeedCtrlMode.Items.Add((string)this.FindResource("SpeedCtrlInput0"));
			comboBox_SpeedCtrlMode.Items.Add((string)this.FindResource("SpeedCtrlInput1"));
			comboBox_SpeedCtrlMode.SelectedIndex = 0;

			// Set VSpeed range set combobox
			comboBox_VSpeedRangeSet.Items.Add((string)this.FindResource("VSpeedRangeSet0"));
			comboBox_VSpeedRangeSet.Items.Add((string)this.FindResource("VSpeedRangeSet1"));
			comboBox_VSpeedRangeSet.SelectedIndex = 0;

			// Set clock ctrl combobox
			comboBox_ClockCtrl.Items.Add((string)this.FindResource("PWMResetEn0"));
			comboBox_ClockCtrl.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_ClockCtrl.SelectedIndex = 0;

			// Set skew set
			byte bySkewSet = 0x10;
			textBox_SkewSet.Text = bySkewSet.ToString();

			// Set smin duty
			byte bySminDuty = 0x08;
			textBox_SimnDuty.Text = bySminDuty.ToString();
			float fResult = (float)(bySminDuty*1.25);
			textBox_SminDutyResult.Text = fResult.ToString();

			// Set PWM reset enable combobox
			comboBox_PwmResetEn.Items.Add((string)this.FindResource("PWMResetEn0"));
			comboBox_PwmResetEn.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_PwmResetEn.SelectedIndex = 1;

			// Set smin mode combobox
			comboBox_SminMode.Items.Add((string)this.FindResource("SminMode0"));
			comboBox_SminMode.Items.Add((string)this.FindResource("SminMode1"));
			comboBox_SminMode.SelectedIndex = 1;

			// Set interior ILimitctrl combobox
			comboBox_ILimitCtrl.Items.Add((string)this.FindResource("PWMResetEn0"));
			comboBox_ILimitCtrl.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_ILimitCtrl.SelectedIndex = 1;
			
			// Set setValue combobox
			comboBox_ValueSet.Items.Add((string)this.FindResource("ILimitValueSet0"));
			comboBox_ValueSet.Items.Add((string)this.FindResource("ILimitValueSet1"));
			byte byValueSet = 0;
			comboBox_ValueSet.SelectedIndex = (int)byValueSet;
			// Index 3 picks the fourth of the four entries that DisplayILimitValue adds when an
			// attached ValueSet handler reacts to the selection just made. With value set 0, that
			// is the InterILimitValue011 entry.
			comboBox_ILimitValue.SelectedIndex = 3;
			
			// Set interior I limit mode combobox
			comboBox_ILimitMode.Items.Add((string)this.FindResource("ILimitMode0"));
			comboBox_ILimitMode.Items.Add((string)this.FindResource("ILimitMode1"));
			comboBox_ILimitMode.SelectedIndex = 1;

			// Set interior ILimit skew enable combobox
			comboBox_ILimitSkew.Items.Add((string)this.FindResource("ILimitSkew0"));
			comboBox_ILimitSkew.Items.Add((string)this.FindResource("ILimitSkew1"));
			comboBox_ILimitSkew.SelectedIndex = 0;

			// Set interior ILimit enable combobox
			comboBox_ILimitPin.Items.Add((string)this.FindResource("ILimitPin_0"));
			comboBox_ILimitPin.Items.Add((string)this.FindResource("ILimitPin_1"));
			comboBox_ILimitPin.SelectedIndex = 1;
			
			// Set interior ILimit polarity combobox
			comboBox_ILimitPinSet.Items.Add((string)this.FindResource("ILimitPinSet0"));
			comboBox_ILimitPinSet.Items.Add((string)this.FindResource("ILimitPinSet1"));
			comboBox_ILimitPinSet.SelectedIndex = 0;

			// Set OCP Enable combobox
			comboBox_OcpEn.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_OcpEn.Items.Add((string)this.FindResource("PWMResetEn0"));
			// 1 selects the second entry, PWMResetEn0, because this box lists PWMResetEn1 first.
			byte byOCPEn = 1;
			comboBox_OcpEn.SelectedIndex = (int)byOCPEn;
			// The OCP value box starts disabled. The OcpEn handler, through DisplayOCPValue,
			// switches it later.
			textBox_OCPValue_Display.IsEnabled = false;
			// With byOCPEn fixed at 1 this branch does not run; the display instead follows
			// DisplayOCPValue when the OCP selection changes.
			if(0 == byOCPEn)
			{
				textBox_OCPValue_Display.IsEnabled = true;
				if(0 == byValueSet)
					textBox_OCPValue_Display.Text = (string)this.FindResource("OCPValue0");
				else
					textBox_OCPValue_Display.Text = (string)this.FindResource("OCPValue1");
			}

			// Set OCPRestart Enable combobox
			comboBox_OcpRestart.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_OcpRestart.Items.Add((string)this.FindResource("PWMResetEn0"));
			// Index 0 shows PWMResetEn1, because this box uses the reversed order.
			comboBox_OcpRestart.SelectedIndex = 0;

			// Set UV Enable combobox
			comboBox_UVEn.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_UVEn.Items.Add((string)this.FindResource("PWMResetEn0"));
			comboBox_UVEn.SelectedIndex = 0;

			// Set UVStall Enable combobox
			comboBox_UVStallEn.Items.Add((string)this.FindResource("UVStallEn0"));
			comboBox_UVStallEn.Items.Add((string)this.FindResource("UVStallEn1"));
			comboBox_UVStallEn.SelectedIndex = 0;

			// Set OCP AND UV delay combobox
			comboBox_OCP_UV_Delay.Items.Add((string)this.FindResource("UVStallDelay0"));
			comboBox_OCP_UV_Delay.Items.Add((string)this.FindResource("UVStallDelay1"));
			comboBox_OCP_UV_Delay.SelectedIndex = 1;

			// Set short circult time
			comboBox_ShortDelay.Items.Add((string)this.FindResource("OCPTime0"));
			comboBox_ShortDelay.Items.Add((string)this.FindResource("OCPTime1"));
			comboBox_ShortDelay.Items.Add((string)this.FindResource("OCPTime2"));
			comboBox_ShortDelay.Items.Add((string)this.FindResource("OCPTime3"));
			// Index 2 selects the OCPTime2 entry of the four.
			comboBox_ShortDelay.SelectedIndex = 2;
			
			// Set pole pair
			for (i = 0; i < 16; i++)
			{
				strTemp = (i+1).ToString();
				comboBox_PolePair.Items.Add(strTemp);
			}
			// Index 1 shows the "2" entry of the pole pair list.
			comboBox_PolePair.SelectedIndex = 1;

			// Set Extend hall option
			comboBox_HallTypeExt.Items.Add("Disable");
			comboBox_HallTypeExt.Items.Add("Enable");
			comboBox_HallTypeExt.SelectedIndex = 0;

			// Set hall rev
			comboBox_HallRev.Items.Add((string)this.FindResource("HallRev0"));
			comboBox_HallRev.Items.Add((string)this.FindResource("HallRev1"));
			comboBox_HallRev.SelectedIndex = 1;

			// Set mask angle
			comboBox_HallAngle.Items.Add((string)this.FindResource("HallAngle0"));
			comboBox_HallAngle.Items.Add((string)this.FindResource("HallAngle1"));
			comboBox_HallAngle.Items.Add((string)this.FindResource("HallAngle2"));
			comboBox_HallAngle.SelectedIndex = 0;

			// Set hall type
			comboBox_HallType.Items.Add((string)this.FindResource("HallType0"));
			comboBox_HallType.Items.Add((string)this.FindResource("HallType1"));
			comboBox_HallType.SelectedIndex = 0;

			// Set filter option
			comboBox_HallFilter.Items.Add((string)this.FindResource("HallFilter0"));
			comboBox_HallFilter.Items.Add((string)this.FindResource("HallFilter1"));
			comboBox_HallFilter.SelectedIndex = 1;

			// Set switch V,W option
			comboBox_VW_Swap.Items.Add((string)this.FindResource("VW_Swap0"));
			comboBox_VW_Swap.Items.Add((string)this.FindResource("VW_Swap1"));
			comboBox_VW_Swap.SelectedIndex = 0;

			// Set HBHC Swap
			comboBox_HBHC_Swap.Items.Add((string)this.FindResource("VW_Swap0"));
			comboBox_HBHC_Swap.Items.Add((string)this.FindResource("VW_Swap1"));
			comboBox_HBHC_Swap.SelectedIndex = 0;

			// Set hall insense enable
			comboBox_HallInsenseEn.Items.Add((string)this.FindResource("PWMResetEn0"));
			comboBox_HallInsenseEn.Items.Add((string)this.FindResource("PWMResetEn1"));
			comboBox_HallInsenseEn.SelectedIndex = 0;

			// Set output rotate option
			comboBox_OutputRotate.Items.Add((string)this.FindResource("OutputRotate0"));
			comboBox_OutputRotate.Items.Add((string)this.FindResource("OutputRotate1"));
			comboBox_OutputRotate.Items.Add((string)this.FindResource("OutputRotate2"));
			comboBox_OutputRotate.SelectedIndex = 0;

			// Set Vdd voltage set
			comboBox_VoltageSet.Items.Add((string)this.FindResource("VolageSet0"));
			comboBox_VoltageSet.Items.Add((string)this.FindResource("VolageSet1"));
			comboBox_VoltageSet.Items.Add((string)this.FindResource("VolageSet2"));
			comboBox_VoltageSet.SelectedIndex = 0;

			// Writes the default selections back, so m_sMotorParamCfg and mainWindow match what is
			// shown. It parses the two text boxes just set to 16 and 8.
			ConverUIToParam();
			return true;
		}

		/// <summary>
		/// Copies each selection index, plus the skew and smin duty text, into m_sMotorParamCfg,
		/// then stores the result on mainWindow. A box with no selection has SelectedIndex -1,
		/// which the byte cast turns into 255 unless overflow checking is on. Returns true.
		/// </summary>
		public bool ConverUIToParam()
		{
			// Update mode set parameter
			m_sMotorParamCfg.m_sModeSetCfg.byControlMode = (byte)comboBox_CtrlMode.SelectedIndex;
			m_sMotorParamCfg.m_sModeSetCfg.byPCF = (byte)comboBox_PCF.SelectedIndex;
			m_sMotorParamCfg.m_sModeSetCfg.byDriveMode = (byte)comboBox_DriveMode.SelectedIndex;
			m_sMotorParamCfg.m_sModeSetCfg.bySVPWM = (byte)comboBox_SVPWM.SelectedIndex;
			m_sMotorParamCfg.m_sModeSetCfg.byGatePwm = (byte)comboBox_GatePwm.SelectedIndex;
			// Read after the write above, so the smin rule below uses the mode just taken from the
			// box.
			byte byCtrlMode = m_sMotorParamCfg.m_sModeSetCfg.byControlMode;

			// Update speed control set parameter
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySpeedCtrlInput = (byte)comboBox_SpeedCtrlMode.SelectedIndex;
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byVSpeedRangeSet = (byte)comboBox_VSpeedRangeSet.SelectedIndex;
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byClockCtrl = (byte)comboBox_ClockCtrl.SelectedIndex;
			// byte.Parse throws FormatException or OverflowException for text that is not a whole
			// number from 0 to 255. The 1 to 63 range is checked only in the LostFocus handler.
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySkewSet = byte.Parse(textBox_SkewSet.Text);
			// Same rule as in UpdateUserConfigToUI: mode index 0 sets byEfsSminEn to 1, and other
			// modes leave it unchanged.
			if (0 == byCtrlMode)
				m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byEfsSminEn = 1;

			// Parsed the same way as the skew value, so invalid text throws here as well.
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminDuty = byte.Parse(textBox_SimnDuty.Text);
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminMode = (byte)comboBox_SminMode.SelectedIndex;
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byPWMResetEn = (byte)comboBox_PwmResetEn.SelectedIndex;

			// Update I limit set parameter
			m_sMotorParamCfg.m_sILimitCfg.byILimitCtrl = (byte)comboBox_ILimitCtrl.SelectedIndex;
			m_sMotorParamCfg.m_sILimitCfg.byValueSet = (byte)comboBox_ValueSet.SelectedIndex;
			// The index refers to whichever four-entry set DisplayILimitValue last loaded for the
			// current value set.
			m_sMotorParamCfg.m_sILimitCfg.byInterILimitVal = (byte)comboBox_ILimitValue.SelectedIndex;
			m_sMotorParamCfg.m_sILimitCfg.byILimitMode = (byte)comboBox_ILimitMode.SelectedIndex;
			m_sMotorParamCfg.m_sILimitCfg.byILimitSkew = (byte)comboBox_ILimitSkew.SelectedIndex;
			m_sMotorParamCfg.m_sILimitCfg.byILimitPin = (byte)comboBox_ILimitPin.SelectedIndex;
			m_sMotorParamCfg.m_sILimitCfg.byILimitPinSet = (byte)comboBox_ILimitPinSet.SelectedIndex;

			// Update OCP UV protect parameter

			m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPEn = (byte)comboBox_OcpEn.SelectedIndex;
			m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPRestartEn = (byte)comboBox_OcpRestart.SelectedIndex;
			m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVEn = (byte)comboBox_UVEn.SelectedIndex;
			m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVStallEn = (byte)comboBox_UVStallEn.SelectedIndex;
			m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPAndUVDelay = (byte)comboBox_OCP_UV_Delay.SelectedIndex;
			m_sMotorParamCfg.m_sOverCurrProtectCfg.byShortDelay = (byte)comboBox_ShortDelay.SelectedIndex;
		
			// Update Motor hall parameter
			m_sMotorParamCfg.m_sMotroHallParamCfg.byPolePair = (byte)comboBox_PolePair.SelectedIndex;
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHallRev = (byte)comboBox_HallRev.SelectedIndex;
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHallAngle = (byte)comboBox_HallAngle.SelectedIndex;
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHallType = (byte)comboBox_HallType.SelectedIndex;
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHallFilter = (byte)comboBox_HallFilter.SelectedIndex;
			m_sMotorParamCfg.m_sMotroHallParamCfg.byVWSwap = (byte)comboBox_VW_Swap.SelectedIndex;
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHBAndHCSwap = (byte)comboBox_HBHC_Swap.SelectedIndex;
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHallInsenseEn = (byte)comboBox_HallInsenseEn.SelectedIndex;
			m_sMotorParamCfg.m_sMotroHallParamCfg.byOutputRotate = (byte)comboBox_OutputRotate.SelectedIndex;
			m_sMotorParamCfg.m_sMotroHallParamCfg.byVoltageSet = (byte)comboBox_VoltageSet.SelectedIndex;

			// Makes the converted configuration the one mainWindow holds.
			mainWindow.m_sMotorParamCfg = m_sMotorParamCfg;

			return true;
		}

		/// <summary>
		/// Stores byMode in m_byCurrentMode and returns 0.
		/// </summary>
		public int SetCurrentMode(byte byMode)
		{
			m_byCurrentMode = byMode;
			return 0;
		}


		/// <summary>
		/// With control mode 0, enables the smin duty boxes and the SminMode box, and refreshes
		/// both texts from the stored bySminDuty. For example, 20 shows "20" and "25". Any other
		/// mode disables the three boxes and leaves their text unchanged. Always returns 0.
		/// </summary>
		private int DisplaySimDuty(byte byCtrlMode)
		{
			if (0 == byCtrlMode)
			{
				textBox_SimnDuty.IsEnabled = true;
				textBox_SminDutyResult.IsEnabled = true;
				byte bySminDuty = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminDuty;
				textBox_SimnDuty.Text = bySminDuty.ToString();
				// Computed in double and narrowed to float, so a value of 63 gives 78.75.
				float fDutyResult = (float)(bySminDuty * 1.25);
				textBox_SminDutyResult.Text = fDutyResult.ToString();
				comboBox_SminMode.IsEnabled = true;
			}
			else
			{
				textBox_SimnDuty.IsEnabled = false;
				textBox_SminDutyResult.IsEnabled = false;
				comboBox_SminMode.IsEnabled = false;
			}
			return 0;
		}

		/// <summary>
		/// Because the OCP enable list is reversed, byOCPEn 0 enables the OCP value box and the
		/// restart box. The text then shows OCPValue1 when byValueSet is 1, and OCPValue0 for any
		/// other value. Any nonzero byOCPEn disables both boxes and keeps their text. Always
		/// returns 0.
		/// </summary>
		private int DisplayOCPValue(byte byOCPEn)
		{
			byte byValueSet = m_sMotorParamCfg.m_sILimitCfg.byValueSet;	//I Limit value set
			if (0 == byOCPEn)
			{
				textBox_OCPValue_Display.IsEnabled = true;

				comboBox_OcpRestart.IsEnabled = true;
				if (1 == byValueSet)
				{
					textBox_OCPValue_Display.Text = (string)this.FindResource("OCPValue1");
				}
				else
				{
					textBox_OCPValue_Display.Text = (string)this.FindResource("OCPValue0");
				}
			}
			else
			{
				textBox_OCPValue_Display.IsEnabled = false;
				comboBox_OcpRestart.IsEnabled = false;
			}
			return 0;
		}
        /// <summary>
        /// Rebuilds comboBox_ILimitValue. A byValueSet of 0 loads the four InterILimitValue0xx
        /// entries and the OCPValue0 text. Any other value loads the four InterILimitValue1xx
        /// entries and the OCPValue1 text. The previously stored index is then reselected, so a
        /// stored 2 selects the third entry of whichever set is now shown. Always returns 0.
        /// </summary>
        private int DisplayILimitValue(byte byValueSet)
        {
            // Saved before clearing because Clear drops the selection. An attached ILimitValue
            // handler would then store the byte cast of -1 in byInterILimitVal, and without this
            // copy the old choice would be lost.
            byte byInterILimitVal = m_sMotorParamCfg.m_sILimitCfg.byInterILimitVal;
            // Set interior I limit value combobox first clear then add item
            comboBox_ILimitValue.Items.Clear();
            if (0 == byValueSet)
            {
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue000"));
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue001"));
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue010"));
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue011"));
                // The OCP value text follows the value set even while that box is disabled, so it
                // is already correct when DisplayOCPValue enables it.
                textBox_OCPValue_Display.Text = (string)this.FindResource("OCPValue0");
            }
            else
            {
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue100"));
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue101"));
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue110"));
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue111"));
                textBox_OCPValue_Display.Text = (string)this.FindResource("OCPValue1");
            }
            // Restores the value saved before the clear, undoing anything the ILimitValue handler
            // wrote while the list was rebuilt.
            m_sMotorParamCfg.m_sILimitCfg.byInterILimitVal = byInterILimitVal;
            comboBox_ILimitValue.SelectedIndex = (int)m_sMotorParamCfg.m_sILimitCfg.byInterILimitVal;
            return 0;
        }

        /// <summary>
        /// Assigned in the constructor. It is the source and destination of the shared
        /// configuration and supplies the tab control used by the CtrlMode handler.
        /// </summary>
        public MainWindow mainWindow
		{
			get;
			set;
		}

		/// <summary>
		/// The working configuration that every handler edits. UpdateParaToUI sets it, and
		/// ConverUIToParam hands it back to mainWindow.
		/// </summary>
		public ParamStructureDef m_sMotorParamCfg
		{
			get;
			set;
		}

		/// <summary>
		/// Stores the control mode and shows or hides the smin duty controls through
		/// DisplaySimDuty. It enables ClockCtrl only when the mode is 1 and the speed input is 0,
		/// and turns the main window's third tab off for mode 0 and on otherwise.
		/// </summary>
		private void comboBox_CtrlMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sModeSetCfg.byControlMode = (byte)comboBox_CtrlMode.SelectedIndex;
			byte byCtrlMode = m_sMotorParamCfg.m_sModeSetCfg.byControlMode;
			DisplaySimDuty(byCtrlMode);
			// The same ClockCtrl rule is applied by the SpeedCtrlMode handler, so the box stays
			// consistent whichever of the two boxes changes.
			if(1 == byCtrlMode && 0 == m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySpeedCtrlInput)
				comboBox_ClockCtrl.IsEnabled = true;
			else
				comboBox_ClockCtrl.IsEnabled = false;

			// Get control tab item
			System.Windows.Controls.ItemCollection items;
			items = mainWindow.tabControl1.Items;
			// The tab is left as it is while the tab control has no items.
			if (items.Count > 0)
			{
				if (0 == byCtrlMode)
				{
					(items[2] as System.Windows.Controls.TabItem).IsEnabled = false;
				}
				else
				{
					(items[2] as System.Windows.Controls.TabItem).IsEnabled = true;
				}
			}
		}
		/// <summary>
		/// The handlers that only store a value copy SelectedIndex into the matching configuration
		/// field. The others also switch dependent boxes on or off.
		/// </summary>
		private void comboBox_PCF_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sModeSetCfg.byPCF = (byte)comboBox_PCF.SelectedIndex;
		}
		private void comboBox_DriveMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sModeSetCfg.byDriveMode = (byte)comboBox_DriveMode.SelectedIndex;
			// The SVPWM box is enabled only for drive mode 1 and disabled for every other drive
			// mode.
			if(1 == m_sMotorParamCfg.m_sModeSetCfg.byDriveMode)
				comboBox_SVPWM.IsEnabled = true;
			else
				comboBox_SVPWM.IsEnabled = false;
		}
		private void comboBox_SVPWM_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sModeSetCfg.bySVPWM= (byte)comboBox_SVPWM.SelectedIndex;
		}
		private void comboBox_GatePwm_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sModeSetCfg.byGatePwm = (byte)comboBox_GatePwm.SelectedIndex;
		}
		/// <summary>
		/// Input 1 enables the VSpeed range box and disables ClockCtrl. Any other input disables
		/// the range box and enables ClockCtrl only in control mode 1. Together with the CtrlMode
		/// handler, this keeps ClockCtrl enabled only for mode 1 with input 0.
		/// </summary>
		private void comboBox_SpeedCtrlMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySpeedCtrlInput = (byte)comboBox_SpeedCtrlMode.SelectedIndex;
			if(1 == m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySpeedCtrlInput)
			{
				comboBox_VSpeedRangeSet.IsEnabled = true;
				comboBox_ClockCtrl.IsEnabled = false;
			}
			else
			{
				comboBox_VSpeedRangeSet.IsEnabled = false;

				if (1 == m_sMotorParamCfg.m_sModeSetCfg.byControlMode)
					comboBox_ClockCtrl.IsEnabled = true;
				else
					comboBox_ClockCtrl.IsEnabled = false;
			}
		}
		private void comboBox_VSpeedRangeSet_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byVSpeedRangeSet = (byte)comboBox_VSpeedRangeSet.SelectedIndex;
		}
		private void comboBox_ClockCtrl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byClockCtrl = (byte)comboBox_ClockCtrl.SelectedIndex;
		}
		
		/// <summary>
		/// Records the direction of an SminMode change in byRunStopChFlag before storing the new
		/// mode. A change from 0 to 1 gives 1, a change from 1 to 0 gives 2, and anything else,
		/// including reselecting the same mode, gives 0.
		/// </summary>
		private void comboBox_SminMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			byte bySminMode = (byte)comboBox_SminMode.SelectedIndex;
			byte bySminModeInterior = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminMode;
			// Cleared first, so a change that matches neither direction leaves 0 rather than an
			// older flag.
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byRunStopChFlag = 0;
			// The stored value must still hold the previous mode at this point. It is overwritten
			// only after the comparison.
			if(0 == bySminModeInterior && 1 == bySminMode)
				m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byRunStopChFlag = 1;
			else if(1 == bySminModeInterior && 0 == bySminMode)
				m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byRunStopChFlag = 2;
			bySminModeInterior = bySminMode;
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminMode = bySminModeInterior;
		}
		private void comboBox_PwmResetEn_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byPWMResetEn = (byte)comboBox_PwmResetEn.SelectedIndex;
		}

		/// <summary>
		/// A control value of 1 enables the ILimit mode and skew boxes, and any other value
		/// disables them. ILimitValue is enabled only when both pin and control are 1, the same
		/// rule the ILimit pin handler applies.
		/// </summary>
		private void comboBox_ILimitCtrl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sILimitCfg.byILimitCtrl = (byte)comboBox_ILimitCtrl.SelectedIndex;
			byte byILimitCtrl = m_sMotorParamCfg.m_sILimitCfg.byILimitCtrl;		//I Limit control
			if (1 == byILimitCtrl)
			{
				comboBox_ILimitMode.IsEnabled = true;
				comboBox_ILimitSkew.IsEnabled = true;
			}
			else
			{
				comboBox_ILimitMode.IsEnabled = false;
				comboBox_ILimitSkew.IsEnabled = false;
            }
			if (1 == m_sMotorParamCfg.m_sILimitCfg.byILimitPin && 1 == m_sMotorParamCfg.m_sILimitCfg.byILimitCtrl)
				comboBox_ILimitValue.IsEnabled = true;
			else
				comboBox_ILimitValue.IsEnabled = false;
		}

		/// <summary>
		/// Stores the value set and rebuilds the ILimitValue list and the OCP value text to match
		/// it.
		/// </summary>
		private void comboBox_ValueSet_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sILimitCfg.byValueSet = (byte)comboBox_ValueSet.SelectedIndex;
            byte byValueSet = m_sMotorParamCfg.m_sILimitCfg.byValueSet; //I Limit value set
            DisplayILimitValue(byValueSet);
		}
		private void comboBox_ILimitValue_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sILimitCfg.byInterILimitVal= (byte)comboBox_ILimitValue.SelectedIndex;
		}
		private void comboBox_ILimitMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sILimitCfg.byILimitMode= (byte)comboBox_ILimitMode.SelectedIndex;
		}
		private void comboBox_ILimitSkew_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sILimitCfg.byILimitSkew= (byte)comboBox_ILimitSkew.SelectedIndex;
		}
		private void comboBox_ILimitPinSet_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sILimitCfg.byILimitPinSet = (byte)comboBox_ILimitPinSet.SelectedIndex;
		}
		/// <summary>
		/// Stores the OCP enable index and lets DisplayOCPValue switch the OCP value and restart
		/// boxes.
		/// </summary>
		private void comboBox_OcpEn_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPEn = (byte)comboBox_OcpEn.SelectedIndex;
			// Disable or enable OCP value
			DisplayOCPValue(m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPEn);
		}
		private void comboBox_OcpRestart_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPRestartEn = (byte)comboBox_OcpRestart.SelectedIndex;
		}
		/// <summary>
		/// With the reversed list, index 0 enables the UVStallEn box and index 1 disables it.
		/// </summary>
		private void comboBox_UVEn_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVEn = (byte)comboBox_UVEn.SelectedIndex;
			if(0 == m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVEn)
				comboBox_UVStallEn.IsEnabled = true;
			else
				comboBox_UVStallEn.IsEnabled = false;
		}
		private void comboBox_UVStallEn_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVStallEn = (byte)comboBox_UVStallEn.SelectedIndex;
		}
		/// <summary>
		/// Delay index 1 enables the short delay box, and any other index disables it.
		/// </summary>
		private void comboBox_OCP_UV_Delay_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPAndUVDelay = (byte)comboBox_OCP_UV_Delay.SelectedIndex;
			if(1 == m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPAndUVDelay)
				comboBox_ShortDelay.IsEnabled = true;
			else
				comboBox_ShortDelay.IsEnabled = false;
		}
		private void comboBox_ShortDelay_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sOverCurrProtectCfg.byShortDelay = (byte)comboBox_ShortDelay.SelectedIndex;
		}

		private void comboBox_PolePair_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sMotroHallParamCfg.byPolePair = (byte)comboBox_PolePair.SelectedIndex;
		}
		/// <summary>
		/// Index 0 ("Disable") enables the mask angle box, and index 1 disables it.
		/// </summary>
		private void comboBox_HallTypeExt_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHallTypeExt = (byte)comboBox_HallTypeExt.SelectedIndex;
			if(0 == m_sMotorParamCfg.m_sMotroHallParamCfg.byHallTypeExt)
			{
				comboBox_HallAngle.IsEnabled = true;
			}
			else
			{
				comboBox_HallAngle.IsEnabled = false;
			}
		}
		private void comboBox_HallRev_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHallRev = (byte)comboBox_HallRev.SelectedIndex;
		}
		private void comboBox_HallAngle_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHallAngle= (byte)comboBox_HallAngle.SelectedIndex;
		}
		/// <summary>
		/// Hall type 1 enables the hall filter box, and any other type disables it.
		/// </summary>
		private void comboBox_HallType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHallType = (byte)comboBox_HallType.SelectedIndex;
			if(1 == m_sMotorParamCfg.m_sMotroHallParamCfg.byHallType)
				comboBox_HallFilter.IsEnabled = true;
			else
				comboBox_HallFilter.IsEnabled = false;
		}
		private void comboBox_HallFilter_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHallFilter= (byte)comboBox_HallFilter.SelectedIndex;
		}
		private void comboBox_VW_Swap_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sMotroHallParamCfg.byVWSwap = (byte)comboBox_VW_Swap.SelectedIndex;
		}
		private void comboBox_HBHC_Swap_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHBAndHCSwap = (byte)comboBox_HBHC_Swap.SelectedIndex;
		}
		/// <summary>
		/// Only an index of 1 enables the output rotate box.
		/// </summary>
		private void comboBox_HallInsenseEn_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sMotroHallParamCfg.byHallInsenseEn = (byte)comboBox_HallInsenseEn.SelectedIndex;
			if(1 == m_sMotorParamCfg.m_sMotroHallParamCfg.byHallInsenseEn)
				comboBox_OutputRotate.IsEnabled = true;
			else
				comboBox_OutputRotate.IsEnabled = false;
		}
		private void comboBox_OutputRotate_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sMotroHallParamCfg.byOutputRotate= (byte)comboBox_OutputRotate.SelectedIndex;
		}

		/// <summary>
		/// Uses the same two-condition rule as the ILimitCtrl handler, so ILimitValue depends on
		/// both boxes whichever one changes.
		/// </summary>
		private void comboBox_ILimit_Pin_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sILimitCfg.byILimitPin= (byte)comboBox_ILimitPin.SelectedIndex;
			if((1 == m_sMotorParamCfg.m_sILimitCfg.byILimitPin) && ( 1 == m_sMotorParamCfg.m_sILimitCfg.byILimitCtrl))
				comboBox_ILimitValue.IsEnabled = true;
			else
				comboBox_ILimitValue.IsEnabled = false;
		}
		private void comboBox_Voltage_Set_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			m_sMotorParamCfg.m_sMotroHallParamCfg.byVoltageSet= (byte)comboBox_VoltageSet.SelectedIndex;
		}

		private void textBox_SkewSet_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
		{
			System.Windows.Input.Key key = e.Key;

		}
		/// <summary>
		/// Accepts only whole numbers from 1 to 63. byte.Parse throws on non-numbers and on values
		/// above 255, and the range check rejects 0 and 64 to 255. A rejected entry shows a message
		/// and puts back the last accepted bySkewSet, while an accepted one is stored. For example,
		/// "70" parses but is out of range, so the box returns to the stored value.
		/// </summary>
		private void textBox_SkewSet_LostFocus(object sender, System.Windows.RoutedEventArgs e)
		{
			// Check input value validation
			int i =0;
			byte bySkewSetInput = 0;
			string strInput = textBox_SkewSet.Text;
			try
			{
				bySkewSetInput = byte.Parse(strInput);
				// A byte cannot be below 0, so this test rejects exactly 0 and the values from 64
				// to 255.
				if (bySkewSetInput < 0x1 || bySkewSetInput > 0x3F)
				{
					System.Windows.MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
					i = 1;
				}
			}
			catch (System.Exception)
			{
				System.Windows.MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
				i = 1;
			}
			// A nonzero i means the entry was rejected, so the stored value is not touched.
			if (0 != i)
			{
				if (1 == m_byIsLoadDefault)
					textBox_SkewSet.Text = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySkewSet.ToString();
				else
					textBox_SkewSet.Text = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySkewSet.ToString();
			}
			else
			{
				m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySkewSet = bySkewSetInput;
			}
		}
		/// <summary>
		/// Returns 0 when the text is a whole number from 0 to 63, and 1 otherwise. On rejection it
		/// shows a message and resets the text: to the stored bySminDuty when m_byIsLoadDefault is
		/// 1, or else to the TextBox_SminDuty_Default resource. It never writes bySminDuty; callers
		/// store the value only when it returns 0.
		/// </summary>
		private int CheckSimnDutyValidation()
		{
			int nReturn = 0;
			string strInput = textBox_SimnDuty.Text;
			byte bySimnDuty;
			try
			{
				bySimnDuty = byte.Parse(strInput);
				if (bySimnDuty < 0x0 || bySimnDuty > 0x3F)
				{
					System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
					nReturn = 1;
				}
			}
			catch (System.Exception)
			{
				System.Windows.MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
				nReturn = 1;
			}
			if (0 != nReturn)
			{
				if (1 == m_byIsLoadDefault)
				{
					byte bySmimnDutyDefault = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminDuty;
					textBox_SimnDuty.Text = bySmimnDutyDefault.ToString();
				}
				else
				{
					// After LoadDefaultConfig, a rejected entry is reset to the resource default
					// text rather than to the stored duty.
					textBox_SimnDuty.Text = (string)this.FindResource("TextBox_SminDuty_Default");
				}
			}
			return nReturn;
		}
		/// <summary>
		/// Validates the duty text when focus leaves the box. On success it stores the byte and
		/// shows it scaled by 1.25, so "40" yields 50. On failure the box has already been reset by
		/// the check, and the stored duty and result text stay as they were.
		/// </summary>
		private void textBox_SimnDuty_LostFocus(object sender, System.Windows.RoutedEventArgs e)
		{
			int nFlag = 0;
			nFlag = CheckSimnDutyValidation();
			if (0 != nFlag)
			{
				return;
			}
			// Check input value validation
			byte byTempValue = byte.Parse(textBox_SimnDuty.Text);
			float fDutyResult = (float)(byTempValue * 1.25);
			textBox_SminDutyResult.Text = fDutyResult.ToString();
			m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminDuty = byTempValue;
		}
		/// <summary>
		/// Runs the same validation and store as LostFocus when Enter is pressed, so the value
		/// takes effect without leaving the box. Other keys are ignored.
		/// </summary>
		private void textBox_SimnDuty_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if (e.Key == System.Windows.Input.Key.Return)
			{
				int nFlag = 0;
				nFlag = CheckSimnDutyValidation();
				if (0 != nFlag)
				{
					return;
				}
				string strInput = textBox_SimnDuty.Text;
				// As in LostFocus, the text has already passed validation, so this parse yields a
				// byte from 0 to 63.
				byte byTempValue = byte.Parse(strInput);
				float fDutyResult = (float)(byTempValue * 1.25);
				textBox_SminDutyResult.Text = fDutyResult.ToString();
				m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminDuty = byTempValue;
			}
		}
	}

}
