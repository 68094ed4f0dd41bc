/*
 * Binds a WPF panel of combo boxes and text boxes to the motor parameter structure it shares with
 * MainWindow. Two loaders fill each combo box with localized resource strings.
 * UpdateUserConfigToUI selects items from the stored values, and LoadDefaultConfig selects fixed
 * defaults and then calls ConverUIToParam to copy every selection back. Each setting is stored as
 * its combo box's selected index, so the order in which items are added defines the encoding.
 * Selection and text handlers write each edit into the structure as it happens and enable or
 * disable dependent controls. ConverUIToParam is the step that hands the structure back to the
 * main window.
 */
namespace Prod_FT1128Debugger
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// BELBERO_MVBasicUC.xaml 的交互逻辑
    /// </summary>
    public partial class BELBERO_MVBasicUC : UserControl
    {
        /// <summary>
        /// Owning main window, assigned in the constructor; the control-mode handler reads it
        /// directly to reach the owner's tab control.
        /// </summary>
        private MainWindow m_oOwner;
        /// <summary>
        /// Working copy of the motor configuration that every loader and handler below reads or
        /// writes; it is filled from the main window and handed back to it by ConverUIToParam.
        /// </summary>
        private ParamStructureDef m_sParamCfg;

        /// <summary>
        /// Set to 1 by UpdateUserConfigToUI and to 0 by the constructor and LoadDefaultConfig;
        /// CheckSimnDutyValidation uses it to choose what to put back into the duty box after
        /// rejected input.
        /// </summary>
        private byte m_byIsLoadDefault = 0;
        /// <summary>
        /// Holds the value passed to SetCurrentMode.
        /// </summary>
        private byte m_byCurrentMode = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="BELBERO_MVBasicUC"/> class.
        /// </summary>
        public BELBERO_MVBasicUC()
        {
            // Builds the XAML-declared controls, so every comboBox_ and textBox_ field used below
            // exists from here on.
            this.InitializeComponent();
            // The cast requires the application's main window to be a MainWindow; any other window
            // type makes this line throw.
            this.mainWindow = (MainWindow)Application.Current.MainWindow;

            // Starting at 0 means that, until UpdateUserConfigToUI has run, a rejected
            // minimum-duty entry is reset to the resource default rather than to a stored value.
            this.m_byIsLoadDefault = 0;
        }   // end of BELBERO_MVBasicUC(...);

        /// <summary>
        /// Gets or sets the main window.
        /// </summary>
        public MainWindow mainWindow
        {
            get => this.m_oOwner;
            set => this.m_oOwner = value;
        }   // end of MainWindow;

        /// <summary>
        /// Gets or sets the m_sMotorParamCfg.
        /// </summary>      
        public ParamStructureDef m_sMotorParamCfg
        {
            get => this.m_sParamCfg;
            set => this.m_sParamCfg = value;
        }   // end of m_sMotorParamCfg;

        /// <summary>
        /// function of Clear UI Controls
        /// </summary>
        public bool ClearUIContent()
        {
            // Empties every combo box list so that a loader can add items again without
            // duplicating them; text boxes are left unchanged.
            this.comboBox_CtrlMode.Items.Clear();
            this.comboBox_PCF.Items.Clear();
            this.comboBox_GATEMODE.Items.Clear();
            this.comboBox_DriveMode.Items.Clear();
            this.comboBox_SVPWM.Items.Clear();
            this.comboBox_GatePwm.Items.Clear();
            this.comboBox_SpeedCtrlInput.Items.Clear();
            this.comboBox_ClockControl.Items.Clear();
            this.comboBox_VSpeedRangeSet.Items.Clear();

            this.comboBox_PolePairs.Items.Clear();
            this.comboBox_HallTypeExtSel.Items.Clear();
            this.comboBox_HallRev.Items.Clear();
            this.comboBox_HallAngle.Items.Clear();
            this.comboBox_HallType.Items.Clear();
            this.comboBox_HallFilter.Items.Clear();
            this.comboBox_VWSwap.Items.Clear();
            this.comboBox_HBHCSwap.Items.Clear();
            this.comboBox_PreCharge.Items.Clear();

            this.comboBox_OCPEn.Items.Clear();
            this.comboBox_OCPRestartEn.Items.Clear();
            this.comboBox_UVEn.Items.Clear();
            this.comboBox_UVStallEn.Items.Clear();
            this.comboBox_OcpUVDelay.Items.Clear();
            this.comboBox_ShortDelay.Items.Clear();

            this.comboBox_SkewSet.Items.Clear();
            this.comboBox_HysterSel.Items.Clear();
            this.comboBox_SminMode.Items.Clear();
            this.comboBox_PWMResetEn.Items.Clear();

            this.comboBox_ILimitCtrl.Items.Clear();
            this.comboBox_ValueSet.Items.Clear();
            // This list is rebuilt only by DisplayILimitValue, because its items depend on the
            // value-set choice; neither loader adds items to it.
            this.comboBox_ILimitValue.Items.Clear();
            this.comboBox_ILimitMode.Items.Clear();
            this.comboBox_ILimitSkew.Items.Clear();

            // Always returns true.
            return true;
        }   // end fo ClearUIContent();

        /// <summary>
        /// function of Update Param To UI Controls
        /// </summary>
        public int UpdateParaToUI()
        {
            // get parameter from main UI
            this.m_sMotorParamCfg = this.mainWindow.m_sMotorParamCfg;

            // No control is touched here; the refreshed values reach the screen only when
            // UpdateUserConfigToUI runs afterwards. Always returns 0.
            return 0;
        }   // end of UpdateParaToUI();

        /// <summary>
        /// function of update user config to UI
        /// </summary>
        /// <returns></returns>
        public bool UpdateUserConfigToUI()
        {
            // define variables
            string strCBContent;
            // Appends items and selects the one whose index equals the stored byte. Nothing is
            // cleared first, so ClearUIContent must run before this or every list holds two
            // copies. UpdateParaToUI should run first so that m_sMotorParamCfg reflects the main
            // window. Setting the flag to 1 makes later rejected duty input revert to the stored
            // value.
            int i             = 0;

            // set load default flag
            this.m_byIsLoadDefault = 1;

            // init to run
            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byRunStopChFlag = 0;

            // combox control mode
            this.comboBox_CtrlMode.Items.Add(this.FindResource("ControlMode0"));
            this.comboBox_CtrlMode.Items.Add(this.FindResource("ControlMode1"));
            // The stored byte is used directly as the index: 0 selects the ControlMode0 text and 1
            // selects ControlMode1.
            this.comboBox_CtrlMode.SelectedIndex = this.m_sMotorParamCfg.m_sModeSetCfg3.byControlMode;
            byte byCtrlMode = (byte)this.comboBox_CtrlMode.SelectedIndex;

            // The loop builds the keys PCF0 to PCF3, giving four items, so byPCF must be 0 to 3.
            for (i = 0; i < 4; i++)
            {
                strCBContent = "PCF" + i.ToString();
                this.comboBox_PCF.Items.Add(this.FindResource(strCBContent));
            }
            this.comboBox_PCF.SelectedIndex = this.m_sMotorParamCfg.m_sModeSetCfg3.byPCF;

            // The keys GATEMODE0 to GATEMODE2 give three items, so byGateMode covers 0 to 2.
            for (i = 0; i < 3; i++)
            {
                strCBContent = "GATEMODE" + i.ToString();
                this.comboBox_GATEMODE.Items.Add(this.FindResource(strCBContent));
            }
            this.comboBox_GATEMODE.SelectedIndex = this.m_sMotorParamCfg.m_sModeSetCfg3.byGateMode;

            // Five items are added in the order 000, 100, 001, 010, 011. byDriveMode is the
            // position in this order, not the digits in the key, so a stored 1 selects the
            // DriveMode100 text.
            this.comboBox_DriveMode.Items.Add(this.FindResource("DriveMode000"));
            this.comboBox_DriveMode.Items.Add(this.FindResource("DriveMode100"));
            this.comboBox_DriveMode.Items.Add(this.FindResource("DriveMode001"));
            this.comboBox_DriveMode.Items.Add(this.FindResource("DriveMode010"));
            this.comboBox_DriveMode.Items.Add(this.FindResource("DriveMode011"));
            // The drive-mode selection also decides whether the SVPWM list is enabled, as set in
            // comboBox_DriveMode_SelectionChanged.
            this.comboBox_DriveMode.SelectedIndex = this.m_sMotorParamCfg.m_sModeSetCfg3.byDriveMode;

            this.comboBox_SVPWM.Items.Add(this.FindResource("SVPWM0"));
            this.comboBox_SVPWM.Items.Add(this.FindResource("SVPWM1"));
            this.comboBox_SVPWM.SelectedIndex = this.m_sMotorParamCfg.m_sModeSetCfg3.bySVPWM;

            this.comboBox_GatePwm.Items.Add(this.FindResource("GatePWM0"));
            // The second item uses the GatePWM2 text, but the stored byGatePwm is still just 0 or
            // 1.
            this.comboBox_GatePwm.Items.Add(this.FindResource("GatePWM2"));
            this.comboBox_GatePwm.SelectedIndex = this.m_sMotorParamCfg.m_sModeSetCfg3.byGatePwm;

            this.comboBox_SpeedCtrlInput.Items.Add(this.FindResource("SpeedCtrlInput0"));
            this.comboBox_SpeedCtrlInput.Items.Add(this.FindResource("SpeedCtrlInput1"));
            byte bySpeedCtrlInput = (byte)this.m_sMotorParamCfg.m_sModeSetCfg3.bySpeedCtrlInput;
            this.comboBox_SpeedCtrlInput.SelectedIndex = bySpeedCtrlInput;

            // The clock-control list reuses the two HallTypeExtSel strings as its item texts.
            this.comboBox_ClockControl.Items.Add(this.FindResource("HallTypeExtSel0"));
            this.comboBox_ClockControl.Items.Add(this.FindResource("HallTypeExtSel1"));
            this.comboBox_ClockControl.SelectedIndex = this.m_sMotorParamCfg.m_sModeSetCfg3.byClockControl;

            this.comboBox_VSpeedRangeSet.Items.Add(this.FindResource("VSpeedRangeSet0"));
            this.comboBox_VSpeedRangeSet.Items.Add(this.FindResource("VSpeedRangeSet1"));
            this.comboBox_VSpeedRangeSet.SelectedIndex = this.m_sMotorParamCfg.m_sModeSetCfg3.byVSpeedRangeSet;

            // Sixteen items show 1 to 16, so byPolePair stores the pair count minus one: a stored
            // 3 selects the item showing 4.
            for (i = 0; i < 0x10; i++)
            {
                strCBContent = (i + 1).ToString();
                this.comboBox_PolePairs.Items.Add(strCBContent);
            }
            // A byPolePair of 15 is the last valid index (showing 16).
            this.comboBox_PolePairs.SelectedIndex = this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byPolePair;

            this.comboBox_HallTypeExtSel.Items.Add(this.FindResource("HallTypeExtSel0"));
            this.comboBox_HallTypeExtSel.Items.Add(this.FindResource("HallTypeExtSel1"));
            this.comboBox_HallTypeExtSel.SelectedIndex = this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallTypeExtSel;

            this.comboBox_HallRev.Items.Add(this.FindResource("HallRev0"));
            this.comboBox_HallRev.Items.Add(this.FindResource("HallRev1"));
            this.comboBox_HallRev.SelectedIndex = this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallRev;
            this.comboBox_HallAngle.Items.Add(this.FindResource("HallAngle0"));
            this.comboBox_HallAngle.Items.Add(this.FindResource("HallAngle1"));
            this.comboBox_HallAngle.Items.Add(this.FindResource("HallAngle2"));
            this.comboBox_HallAngle.SelectedIndex = this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallAngle;
            this.comboBox_HallType.Items.Add(this.FindResource("HallType0"));
            this.comboBox_HallType.Items.Add(this.FindResource("HallType1"));
            this.comboBox_HallType.SelectedIndex = this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallType;

            this.comboBox_HallFilter.Items.Add(this.FindResource("HallFilter0"));
            this.comboBox_HallFilter.Items.Add(this.FindResource("HallFilter1"));
            this.comboBox_HallFilter.SelectedIndex = (byte)this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallFilter;
            this.comboBox_VWSwap.Items.Add(this.FindResource("VW_Swap0"));
            this.comboBox_VWSwap.Items.Add(this.FindResource("VW_Swap1"));
            this.comboBox_VWSwap.SelectedIndex = this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byVWSwap;
            // The HB/HC swap list reuses the VW_Swap strings for its two items.
            this.comboBox_HBHCSwap.Items.Add(this.FindResource("VW_Swap0"));
            this.comboBox_HBHCSwap.Items.Add(this.FindResource("VW_Swap1"));
            this.comboBox_HBHCSwap.SelectedIndex = this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHBAndHCSwap;

            this.comboBox_PreCharge.Items.Add(this.FindResource("PreCharge0"));
            this.comboBox_PreCharge.Items.Add(this.FindResource("PreCharge1"));
            this.comboBox_PreCharge.SelectedIndex = this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byPreCharge;

            this.comboBox_OCPEn.Items.Add(this.FindResource("OCPEn0"));
            this.comboBox_OCPEn.Items.Add(this.FindResource("OCPEn1"));
            byte byValueSet;
            byte byValue;
            byValue = this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPEn;
            this.comboBox_OCPEn.SelectedIndex = byValue;
            byValueSet = this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOPCValue;
            // Here the OCP value box shows the raw byOPCValue number. DisplayOCPValue and
            // DisplayILimitValue instead fill it with the OCPValue0 or OCPValue1 resource text.
            this.textBox_OCPValue.Text = byValueSet.ToString();

            // Items go in as PWMResetEn1 then PWMResetEn0, so a stored 0 selects the PWMResetEn1
            // text; the UV enable list below uses the same reversed order.
            this.comboBox_OCPRestartEn.Items.Add(this.FindResource("PWMResetEn1"));
            this.comboBox_OCPRestartEn.Items.Add(this.FindResource("PWMResetEn0"));
            this.comboBox_OCPRestartEn.SelectedIndex = this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPRestartEn;

            this.comboBox_UVEn.Items.Add(this.FindResource("PWMResetEn1"));
            this.comboBox_UVEn.Items.Add(this.FindResource("PWMResetEn0"));
            this.comboBox_UVEn.SelectedIndex = this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVEn;

            this.comboBox_UVStallEn.Items.Add(this.FindResource("UVStallEn0"));
            this.comboBox_UVStallEn.Items.Add(this.FindResource("UVStallEn1"));
            this.comboBox_UVStallEn.SelectedIndex = this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVStallEn;

            this.comboBox_OcpUVDelay.Items.Add(this.FindResource("UVStallDelay0"));
            this.comboBox_OcpUVDelay.Items.Add(this.FindResource("UVStallDelay1"));
            this.comboBox_OcpUVDelay.SelectedIndex = (byte)this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPAndUVDelay;

            this.comboBox_ShortDelay.Items.Add(this.FindResource("OCPTime0"));
            this.comboBox_ShortDelay.Items.Add(this.FindResource("OCPTime1"));
            this.comboBox_ShortDelay.Items.Add(this.FindResource("OCPTime2"));
            this.comboBox_ShortDelay.Items.Add(this.FindResource("OCPTime3"));
            this.comboBox_ShortDelay.SelectedIndex = this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byShortDelay;

            // Counting from 1 below 0x40 gives 63 items showing 1 to 63. bySkewSet is therefore
            // the shown value minus one: a stored 15 selects the item 16.
            for (i = 1; i < 0x40; i++)
            {
                strCBContent = i.ToString();
                this.comboBox_SkewSet.Items.Add(strCBContent);
            }
            byte bySSkewSetIndex = this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySkewSet;
            // Valid stored skew indices run 0 to 62.
            this.comboBox_SkewSet.SelectedIndex = bySSkewSetIndex;

            this.comboBox_HysterSel.Items.Add(this.FindResource("HysterSel0"));
            this.comboBox_HysterSel.Items.Add(this.FindResource("HysterSel1"));
            this.comboBox_HysterSel.SelectedIndex = this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byHysterSel;

            byte bySDuty = this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminDuty;
            this.textBox_SminDuty.Text = bySDuty.ToString();
            // The result box shows the duty times 1.25. For example, a stored 8 shows 10 and the
            // maximum 63 shows 78.75.
            float fResult = (float)(bySDuty * 1.25);
            this.textBox_SminDutyResult.Text = fResult.ToString();

            this.comboBox_SminMode.Items.Add(this.FindResource("SminMode0"));
            this.comboBox_SminMode.Items.Add(this.FindResource("SminMode1"));
            this.comboBox_SminMode.SelectedIndex = this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminMode;

            this.comboBox_PWMResetEn.Items.Add(this.FindResource("PWMResetEn0"));
            this.comboBox_PWMResetEn.Items.Add(this.FindResource("PWMResetEn1"));
            this.comboBox_PWMResetEn.SelectedIndex = this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byPWMResetEn;

            // The I-limit control list uses the PWMResetEn strings in normal order, unlike the OCP
            // restart and UV enable lists above.
            this.comboBox_ILimitCtrl.Items.Add(this.FindResource("PWMResetEn0"));
            this.comboBox_ILimitCtrl.Items.Add(this.FindResource("PWMResetEn1"));
            this.comboBox_ILimitCtrl.SelectedIndex = this.m_sMotorParamCfg.m_sILimitCfg3.byILimitCtrl;

            this.comboBox_ValueSet.Items.Add(this.FindResource("ILimitValueSet0"));
            this.comboBox_ValueSet.Items.Add(this.FindResource("ILimitValueSet1"));
            byValueSet = this.m_sMotorParamCfg.m_sILimitCfg3.byValueSet;
            // The I-limit value list is not filled here. DisplayILimitValue builds it for the
            // chosen value set, and comboBox_ValueSet_SelectionChanged calls that method.
            this.comboBox_ValueSet.SelectedIndex = byValueSet;

            this.comboBox_ILimitMode.Items.Add(this.FindResource("ILimitMode0"));
            this.comboBox_ILimitMode.Items.Add(this.FindResource("ILimitMode1"));
            this.comboBox_ILimitMode.SelectedIndex = this.m_sMotorParamCfg.m_sILimitCfg3.byILimitMode;

            this.comboBox_ILimitSkew.Items.Add(this.FindResource("ILimitSkew0"));
            this.comboBox_ILimitSkew.Items.Add(this.FindResource("ILimitSkew1"));
            this.comboBox_ILimitSkew.SelectedIndex = this.m_sMotorParamCfg.m_sILimitCfg3.byILimitSkew;
            // Always returns true.
            return true;
        }   // end of UpdateUserConfigToUI();

        /// <summary>
        /// function of Load Default Configurations
        /// </summary>
        public bool LoadDefaultConfig()
        {
            // define variables
            string strCBContent;
            // Rebuilds every list, selects fixed default indices, and finally pushes them into the
            // structure and the main window through ConverUIToParam. Clearing first lets this run
            // repeatedly without duplicating items. The flag goes back to 0, so a rejected duty
            // entry later resets to the resource default.
            int i = 0;

            // clear UI firstly
            this.ClearUIContent();

            // set load default flag
            this.m_byIsLoadDefault = 0;

            // init to run
            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byRunStopChFlag = 0;

            // combox control mode
            this.comboBox_CtrlMode.Items.Add(this.FindResource("ControlMode0"));
            this.comboBox_CtrlMode.Items.Add(this.FindResource("ControlMode1"));
            // Defaults are positions in the lists built here, in the same item order that
            // UpdateUserConfigToUI uses, so the resulting bytes mean the same thing in both paths.
            this.comboBox_CtrlMode.SelectedIndex = 0;

            for (i = 0; i < 4; i++)
            {
                strCBContent = "PCF" + i.ToString();
                this.comboBox_PCF.Items.Add(this.FindResource(strCBContent));
            }
            // The default carrier frequency is the second item, PCF1.
            this.comboBox_PCF.SelectedIndex = 1;

            for (i = 0; i < 3; i++)
            {
                strCBContent = "GATEMODE" + i.ToString();
                this.comboBox_GATEMODE.Items.Add(this.FindResource(strCBContent));
            }
            this.comboBox_GATEMODE.SelectedIndex = 0;

            this.comboBox_DriveMode.Items.Add(this.FindResource("DriveMode000"));
            this.comboBox_DriveMode.Items.Add(this.FindResource("DriveMode100"));
            this.comboBox_DriveMode.Items.Add(this.FindResource("DriveMode001"));
            this.comboBox_DriveMode.Items.Add(this.FindResource("DriveMode010"));
            this.comboBox_DriveMode.Items.Add(this.FindResource("DriveMode011"));
            // Index 1 is DriveMode100, the second item in the add order, which is also the only
            // drive mode that enables the SVPWM list.
            this.comboBox_DriveMode.SelectedIndex = 1;

            this.comboBox_SVPWM.Items.Add(this.FindResource("SVPWM0"));
            this.comboBox_SVPWM.Items.Add(this.FindResource("SVPWM1"));
            this.comboBox_SVPWM.SelectedIndex = 1;

            this.comboBox_GatePwm.Items.Add(this.FindResource("GatePWM0"));
            this.comboBox_GatePwm.Items.Add(this.FindResource("GatePWM2"));
            this.comboBox_GatePwm.SelectedIndex = 1;

            this.comboBox_SpeedCtrlInput.Items.Add(this.FindResource("SpeedCtrlInput0"));
            this.comboBox_SpeedCtrlInput.Items.Add(this.FindResource("SpeedCtrlInput1"));
            this.comboBox_SpeedCtrlInput.SelectedIndex = 0;

            this.comboBox_ClockControl.Items.Add(this.FindResource("HallTypeExtSel0"));
            this.comboBox_ClockControl.Items.Add(this.FindResource("HallTypeExtSel1"));
            this.comboBox_ClockControl.SelectedIndex = 0;

            this.comboBox_VSpeedRangeSet.Items.Add(this.FindResource("VSpeedRangeSet0"));
            this.comboBox_VSpeedRangeSet.Items.Add(this.FindResource("VSpeedRangeSet1"));
            this.comboBox_VSpeedRangeSet.SelectedIndex = 0;

            for (i = 0; i < 0x10; i++)
            {
                strCBContent = (i + 1).ToString();
                this.comboBox_PolePairs.Items.Add(strCBContent);
            }
            // Index 3 shows the text 4, so the default is four pole pairs and byPolePair becomes
            // 3.
            this.comboBox_PolePairs.SelectedIndex = 3;

            this.comboBox_HallTypeExtSel.Items.Add(this.FindResource("HallTypeExtSel0"));
            this.comboBox_HallTypeExtSel.Items.Add(this.FindResource("HallTypeExtSel1"));
            // The default extension select of 1 is the value for which
            // comboBox_HallTypeExtSel_SelectionChanged disables the Hall angle list.
            this.comboBox_HallTypeExtSel.SelectedIndex = 1;

            this.comboBox_HallRev.Items.Add(this.FindResource("HallRev0"));
            this.comboBox_HallRev.Items.Add(this.FindResource("HallRev1"));
            this.comboBox_HallRev.SelectedIndex = 1;

            this.comboBox_HallAngle.Items.Add(this.FindResource("HallAngle0"));
            this.comboBox_HallAngle.Items.Add(this.FindResource("HallAngle1"));
            this.comboBox_HallAngle.Items.Add(this.FindResource("HallAngle2"));
            this.comboBox_HallAngle.SelectedIndex = 0;

            this.comboBox_HallType.Items.Add(this.FindResource("HallType0"));
            this.comboBox_HallType.Items.Add(this.FindResource("HallType1"));
            this.comboBox_HallType.SelectedIndex = 1;

            this.comboBox_HallFilter.Items.Add(this.FindResource("HallFilter0"));
            this.comboBox_HallFilter.Items.Add(this.FindResource("HallFilter1"));
            this.comboBox_HallFilter.SelectedIndex = 1;

            this.comboBox_VWSwap.Items.Add(this.FindResource("VW_Swap0"));
            this.comboBox_VWSwap.Items.Add(this.FindResource("VW_Swap1"));
            this.comboBox_VWSwap.SelectedIndex = 0;

            this.comboBox_HBHCSwap.Items.Add(this.FindResource("VW_Swap0"));
            this.comboBox_HBHCSwap.Items.Add(this.FindResource("VW_Swap1"));
            this.comboBox_HBHCSwap.SelectedIndex = 0;

            this.comboBox_PreCharge.Items.Add(this.FindResource("PreCharge0"));
            this.comboBox_PreCharge.Items.Add(this.FindResource("PreCharge1"));
            this.comboBox_PreCharge.SelectedIndex = 0;

            this.comboBox_OCPEn.Items.Add(this.FindResource("OCPEn0"));
            this.comboBox_OCPEn.Items.Add(this.FindResource("OCPEn1"));
            byte byValue = 0x01;
            // OCP enable defaults to index 1, the OCPEn1 text; DisplayOCPValue disables the OCP
            // value box and restart list for any nonzero index.
            this.comboBox_OCPEn.SelectedIndex = byValue;
            byte byValueSet = 0;
            if (byValue == 0)
            {
                this.textBox_OCPValue.IsEnabled = true;
                if (byValueSet == 1)
                    this.textBox_OCPValue.Text = (string)this.FindResource("OCPValue1");
                else
                    this.textBox_OCPValue.Text = (string)this.FindResource("OCPValue0");
            }

            this.comboBox_OCPRestartEn.Items.Add(this.FindResource("PWMResetEn1"));
            this.comboBox_OCPRestartEn.Items.Add(this.FindResource("PWMResetEn0"));
            // Index 0 shows the PWMResetEn1 text, because this list adds its items in reversed
            // order.
            this.comboBox_OCPRestartEn.SelectedIndex = 0;

            this.comboBox_UVEn.Items.Add(this.FindResource("PWMResetEn1"));
            this.comboBox_UVEn.Items.Add(this.FindResource("PWMResetEn0"));
            // UV enable defaults to index 1, the PWMResetEn0 text. For that index
            // comboBox_UVEn_SelectionChanged disables the UV stall list.
            this.comboBox_UVEn.SelectedIndex = 1;

            this.comboBox_UVStallEn.Items.Add(this.FindResource("UVStallEn0"));
            this.comboBox_UVStallEn.Items.Add(this.FindResource("UVStallEn1"));
            this.comboBox_UVStallEn.SelectedIndex = 0;

            this.comboBox_OcpUVDelay.Items.Add(this.FindResource("UVStallDelay0"));
            this.comboBox_OcpUVDelay.Items.Add(this.FindResource("UVStallDelay1"));
            this.comboBox_OcpUVDelay.SelectedIndex = 1;

            this.comboBox_ShortDelay.Items.Add(this.FindResource("OCPTime0"));
            this.comboBox_ShortDelay.Items.Add(this.FindResource("OCPTime1"));
            this.comboBox_ShortDelay.Items.Add(this.FindResource("OCPTime2"));
            this.comboBox_ShortDelay.Items.Add(this.FindResource("OCPTime3"));
            // Selects the third of the four delay items, OCPTime2.
            this.comboBox_ShortDelay.SelectedIndex = 2;

            for (i = 1; i < 0x40; i++)
            {
                strCBContent = i.ToString();
                this.comboBox_SkewSet.Items.Add(strCBContent);
            }
            // Index 15 shows 16, because the skew list starts at 1.
            this.comboBox_SkewSet.SelectedIndex = 15;

            this.comboBox_HysterSel.Items.Add(this.FindResource("HysterSel0"));
            this.comboBox_HysterSel.Items.Add(this.FindResource("HysterSel1"));
            this.comboBox_HysterSel.SelectedIndex = 1;

            // The default minimum duty is 8, which the result box shows as 10 (8 × 1.25). It lies
            // inside the 0 to 63 range that CheckSimnDutyValidation accepts.
            byte bySDuty = 8;
            this.textBox_SminDuty.Text = bySDuty.ToString();
            float fResult = (float)(bySDuty * 1.25);
            this.textBox_SminDutyResult.Text = fResult.ToString();

            this.comboBox_SminMode.Items.Add(this.FindResource("SminMode0"));
            this.comboBox_SminMode.Items.Add(this.FindResource("SminMode1"));
            this.comboBox_SminMode.SelectedIndex = 1;

            this.comboBox_PWMResetEn.Items.Add(this.FindResource("PWMResetEn0"));
            this.comboBox_PWMResetEn.Items.Add(this.FindResource("PWMResetEn1"));
            this.comboBox_PWMResetEn.SelectedIndex = 1;

            this.comboBox_ILimitCtrl.Items.Add(this.FindResource("PWMResetEn0"));
            this.comboBox_ILimitCtrl.Items.Add(this.FindResource("PWMResetEn1"));
            this.comboBox_ILimitCtrl.SelectedIndex = 1;

            this.comboBox_ValueSet.Items.Add(this.FindResource("ILimitValueSet0"));
            this.comboBox_ValueSet.Items.Add(this.FindResource("ILimitValueSet1"));
            byValueSet = 0x00;
            // Value set 0 selects the InterILimitValue000 to 011 group in DisplayILimitValue and
            // the OCPValue0 text.
            this.comboBox_ValueSet.SelectedIndex = byValueSet;

            // Index 3 is the last of the four items DisplayILimitValue adds for either group.
            this.comboBox_ILimitValue.SelectedIndex = 3;

            this.comboBox_ILimitMode.Items.Add(this.FindResource("ILimitMode0"));
            this.comboBox_ILimitMode.Items.Add(this.FindResource("ILimitMode1"));
            this.comboBox_ILimitMode.SelectedIndex = 1;

            this.comboBox_ILimitSkew.Items.Add(this.FindResource("ILimitSkew0"));
            this.comboBox_ILimitSkew.Items.Add(this.FindResource("ILimitSkew1"));
            this.comboBox_ILimitSkew.SelectedIndex = 0;

            //convert ui to param
            this.ConverUIToParam();

            // Always returns true; by this point ConverUIToParam has already handed the defaults
            // to the main window.
            return true;
        }   // end of LoadDefaultConfig();

        /// <summary>
        /// function of converter UI To Param
        /// </summary>
        /// <returns></returns>
        public bool ConverUIToParam()
        {
            // AR1.	Control mode
            this.m_sMotorParamCfg.m_sModeSetCfg3.byControlMode = (byte)this.comboBox_CtrlMode.SelectedIndex;

            // PWM carrier wave frequency
            this.m_sMotorParamCfg.m_sModeSetCfg3.byPCF = (byte)this.comboBox_PCF.SelectedIndex;

            // gate signal mode
            this.m_sMotorParamCfg.m_sModeSetCfg3.byGateMode = (byte)this.comboBox_GATEMODE.SelectedIndex;

            // drive mode
            this.m_sMotorParamCfg.m_sModeSetCfg3.byDriveMode = (byte)this.comboBox_DriveMode.SelectedIndex;

            // SVPWM function
            this.m_sMotorParamCfg.m_sModeSetCfg3.bySVPWM = (byte)this.comboBox_SVPWM.SelectedIndex;

            // switch frequency
            this.m_sMotorParamCfg.m_sModeSetCfg3.byGatePwm = (byte)this.comboBox_GatePwm.SelectedIndex;

            // speed command input
            this.m_sMotorParamCfg.m_sModeSetCfg3.bySpeedCtrlInput = (byte)this.comboBox_SpeedCtrlInput.SelectedIndex;

            // Clock Control
            this.m_sMotorParamCfg.m_sModeSetCfg3.byClockControl = (byte)this.comboBox_ClockControl.SelectedIndex;

            // Voltage Speed Range Set 
            this.m_sMotorParamCfg.m_sModeSetCfg3.byVSpeedRangeSet = (byte)this.comboBox_VSpeedRangeSet.SelectedIndex;

            // AR2.	Pole pairs
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byPolePair = (byte)this.comboBox_PolePairs.SelectedIndex;

            // Hall mode DeltaAngle Config
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallTypeExtSel = (byte)this.comboBox_HallTypeExtSel.SelectedIndex;

            // Hall Reverse
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallRev = (byte)this.comboBox_HallRev.SelectedIndex;

            // Hall Interval deflection angle
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallAngle = (byte)this.comboBox_HallAngle.SelectedIndex;

            // Hall driver type
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallType = (byte)this.comboBox_HallType.SelectedIndex;

            // Hall filter
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallFilter = (byte)this.comboBox_HallFilter.SelectedIndex;
            // VW SWAP
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byVWSwap = (byte)this.comboBox_VWSwap.SelectedIndex;

            // HBAndHCSwap
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHBAndHCSwap = (byte)this.comboBox_HBHCSwap.SelectedIndex;

            // PreCharge
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byPreCharge = (byte)this.comboBox_PreCharge.SelectedIndex;

            // AR3.	OCP conrtol
            // OCP enable
            this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPEn = (byte)this.comboBox_OCPEn.SelectedIndex;

            // OCP restart enable
            this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPRestartEn = (byte)this.comboBox_OCPRestartEn.SelectedIndex;

            // UV enable
            this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVEn = (byte)this.comboBox_UVEn.SelectedIndex;

            // UV Stall Enable
            this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVStallEn = (byte)this.comboBox_UVStallEn.SelectedIndex;

            // OCP and UV Delay
            this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPAndUVDelay = (byte)this.comboBox_OcpUVDelay.SelectedIndex;

            // Short Delay
            this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byShortDelay = (byte)this.comboBox_ShortDelay.SelectedIndex;

            // AR4.Speed control setting
            //Skew Set
            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySkewSet = (byte)this.comboBox_SkewSet.SelectedIndex;

            // Hyster Sel
            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byHysterSel = (byte)this.comboBox_HysterSel.SelectedIndex;

            // Simn Duty
            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminDuty = byte.Parse(this.textBox_SminDuty.Text);

            // Sim Mode
            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminMode = (byte)this.comboBox_SminMode.SelectedIndex;

            // PWM reset enable
            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byPWMResetEn = (byte)this.comboBox_PWMResetEn.SelectedIndex;

            // AR5.	I limit setting
            // ILimit ctrl
            this.m_sMotorParamCfg.m_sILimitCfg3.byILimitCtrl = (byte)this.comboBox_ILimitCtrl.SelectedIndex;

            // value set
            this.m_sMotorParamCfg.m_sILimitCfg3.byValueSet = (byte)this.comboBox_ValueSet.SelectedIndex;

            // Inter I limit value
            this.m_sMotorParamCfg.m_sILimitCfg3.byInterILimitVal = (byte)this.comboBox_ILimitValue.SelectedIndex;

            // ILimit mode
            this.m_sMotorParamCfg.m_sILimitCfg3.byILimitMode = (byte)this.comboBox_ILimitMode.SelectedIndex;

            // ILimi t Skew
            this.m_sMotorParamCfg.m_sILimitCfg3.byILimitSkew = (byte)this.comboBox_ILimitSkew.SelectedIndex;

            // update global struct in main UI
            this.mainWindow.m_sMotorParamCfg = this.m_sMotorParamCfg;

            // Every field is read straight from SelectedIndex. A list with no selection gives -1,
            // which the byte cast turns into 255 in an unchecked context. byte.Parse throws on
            // duty text that is not a whole number from 0 to 255, and that exception leaves the
            // method before the main window is updated. Always returns true.
            return true;
        }   // end of ConverUIToParam();

        /// <summary>
        /// function of Set Current Mode
        /// </summary>
        /// <param name="byMode"></param>
        public int SetCurrentMode(byte byMode)
        {
            // Only stores the mode; always returns 0.
            this.m_byCurrentMode = byMode;
            return 0;
        }   // end of SetCurrentMode(...)

        /// <summary>
        /// function of Display Sim Duty
        /// </summary>
        /// <param name="byCtrlMode"></param>
        private int DisplaySimDuty(byte byCtrlMode)
        {
            // Mode 0 enables the hysteresis, minimum-duty and minimum-mode controls and reloads
            // both duty boxes from the structure. Any other mode disables those controls and
            // leaves their text as it was.
            if (byCtrlMode == 0)
            {
                this.comboBox_HysterSel.IsEnabled = true;
                this.textBox_SminDuty.IsEnabled = true;
                this.textBox_SminDutyResult.IsEnabled = true;
                byte bySDuty = this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminDuty;
                this.textBox_SminDuty.Text = bySDuty.ToString();
                float fResult = (float)(bySDuty * 1.25);
                this.textBox_SminDutyResult.Text = fResult.ToString();
                this.comboBox_SminMode.IsEnabled = true;
            }
            else
            {
                this.comboBox_HysterSel.IsEnabled = false;
                this.textBox_SminDuty.IsEnabled = false;
                this.textBox_SminDutyResult.IsEnabled = false;
                this.comboBox_SminMode.IsEnabled = false;
            }

            // Always returns 0.
            return 0;
        }   // end of DisplaySimDuty(...);
    
        /// <summary>
        /// function of Display OCP value
        /// </summary>
        /// <param name="byOCPEn"></param>
        /// <returns></returns>
        private int DisplayOCPValue(byte byOCPEn)
        {
            // Which OCP text is shown depends on the I-limit value set, not on any over-current
            // field.
            byte byValueSet = this.m_sMotorParamCfg.m_sILimitCfg3.byValueSet;
            // Index 0 enables the value box and the restart list and shows OCPValue1 when the
            // value set is 1, otherwise OCPValue0. Any other index disables both controls.
            if (byOCPEn == 0)
            {
                this.textBox_OCPValue.IsEnabled = true;
                this.comboBox_OCPRestartEn.IsEnabled = true;
                if (byValueSet == 1)
                {
                    this.textBox_OCPValue.Text = (string)this.FindResource("OCPValue1");
                }
                else
                {
                    this.textBox_OCPValue.Text = (string)this.FindResource("OCPValue0");
                }

            }
            else
            {
                this.textBox_OCPValue.IsEnabled = false;
                this.comboBox_OCPRestartEn.IsEnabled = false;
            }

            return 0;
        }   // end of DisplayOCPValue(...)

        /// <summary>
        /// function of Display I limit
        /// </summary>
        /// <param name="byValueSet"></param>
        /// <returns></returns>
        private int DisplayILimitValue(byte byValueSet)
        {
            // The stored index is read before Items.Clear and written back after the refill. This
            // way, no selection handling that happens while the list is emptied and rebuilt can
            // leave byInterILimitVal changed.
            byte byValue = this.m_sMotorParamCfg.m_sILimitCfg3.byInterILimitVal;
            this.comboBox_ILimitValue.Items.Clear();
            // Value set 0 offers the 000 to 011 entries and the OCPValue0 text; any other value
            // offers 100 to 111 and OCPValue1. Both groups have four items, so a saved index of 0
            // to 3 stays valid when the group switches.
            if (byValueSet == 0)
            {
                this.comboBox_ILimitValue.Items.Add(this.FindResource("InterILimitValue000"));
                this.comboBox_ILimitValue.Items.Add(this.FindResource("InterILimitValue001"));
                this.comboBox_ILimitValue.Items.Add(this.FindResource("InterILimitValue010"));
                this.comboBox_ILimitValue.Items.Add(this.FindResource("InterILimitValue011"));
                this.textBox_OCPValue.Text = (string)this.FindResource("OCPValue0");
            }
            else
            {
                this.comboBox_ILimitValue.Items.Add(this.FindResource("InterILimitValue100"));
                this.comboBox_ILimitValue.Items.Add(this.FindResource("InterILimitValue101"));
                this.comboBox_ILimitValue.Items.Add(this.FindResource("InterILimitValue110"));
                this.comboBox_ILimitValue.Items.Add(this.FindResource("InterILimitValue111"));
                this.textBox_OCPValue.Text = (string)this.FindResource("OCPValue1");
            }

            this.m_sMotorParamCfg.m_sILimitCfg3.byInterILimitVal = byValue;
            // Reselects the saved position in the new group; for example, a saved 2 moves from
            // InterILimitValue010 to InterILimitValue110 when the value set changes from 0 to 1.
            this.comboBox_ILimitValue.SelectedIndex = this.m_sMotorParamCfg.m_sILimitCfg3.byInterILimitVal;

            // Always returns 0.
            return 0;
        }   // end of DisplayILimitValue(...)

        /// <summary>
        /// function of Selection Changed Events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_CtrlMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // AR1.	Control mode
            this.m_sMotorParamCfg.m_sModeSetCfg3.byControlMode = (byte)this.comboBox_CtrlMode.SelectedIndex;
            // The new mode is stored before anything else so that DisplaySimDuty and the checks
            // below work from the updated structure.
            byte byCtrlMode = this.m_sMotorParamCfg.m_sModeSetCfg3.byControlMode;

            // Sim Duty
            this.DisplaySimDuty(byCtrlMode);

            // Control Mode : Sensored/Sensorless  
            if (byCtrlMode == 1 && this.m_sMotorParamCfg.m_sModeSetCfg3.bySpeedCtrlInput == 0)
            {
                // Clock control is enabled only for control mode 1 with speed input 0.
                // comboBox_SpeedCtrlInput_SelectionChanged applies the same rule when the speed
                // input changes.
                this.comboBox_ClockControl.IsEnabled = true;
            }
            else
                this.comboBox_ClockControl.IsEnabled = false;

            // Reaches the owner's tab control through m_oOwner. The third tab (index 2) is enabled
            // for control mode 1 and disabled for mode 0, and nothing is done while the tab list
            // is empty.
            ItemCollection items = this.m_oOwner.tabControl1.Items;
            if (items.Count > 0)
            {
                if (byCtrlMode == 0)
                {
                    (items[2] as TabItem).IsEnabled = false;
                }
                else
                {
                    (items[2] as TabItem).IsEnabled = true;
                }
            }
        }   // end of comboBox_CtrlMode_SelectionChanged(...)

        /// <summary>
        /// This and most of the handlers that follow copy their list's new index into the matching
        /// structure field as the user changes it, so the structure stays current without
        /// ConverUIToParam.
        /// </summary>
        private void comboBox_PCF_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sModeSetCfg3.byPCF = (byte)this.comboBox_PCF.SelectedIndex;
        }   // end of comboBox_PCF_SelectionChanged(...)

        private void comboBox_GATEMODE_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sModeSetCfg3.byGateMode = (byte)this.comboBox_GATEMODE.SelectedIndex;
        }   // end of comboBox_GATEMODE_SelectionChanged(...)

        private void comboBox_DriveMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sModeSetCfg3.byDriveMode = (byte)this.comboBox_DriveMode.SelectedIndex;
            // The SVPWM list can be changed only while drive mode index 1 (the DriveMode100 item)
            // is selected.
            if (this.m_sMotorParamCfg.m_sModeSetCfg3.byDriveMode == 1)
                this.comboBox_SVPWM.IsEnabled = true;
            else
                this.comboBox_SVPWM.IsEnabled = false;
        }   // end of comboBox_DriveMode_SelectionChanged(...)

        private void comboBox_SVPWM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sModeSetCfg3.bySVPWM = (byte)this.comboBox_SVPWM.SelectedIndex;
        }   // end of comboBox_SVPWM_SelectionChanged(...)

        private void comboBox_GatePwm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sModeSetCfg3.byGatePwm = (byte)this.comboBox_GatePwm.SelectedIndex;
        }   // end of comboBox_GatePwm_SelectionChanged(...)

        private void comboBox_SpeedCtrlInput_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sModeSetCfg3.bySpeedCtrlInput = (byte)this.comboBox_SpeedCtrlInput.SelectedIndex;
            // Speed input 1 enables the voltage speed range and disables clock control. Input 0
            // disables the range and enables clock control only when the control mode is 1.
            if (this.m_sMotorParamCfg.m_sModeSetCfg3.bySpeedCtrlInput == 1)
            {
                this.comboBox_VSpeedRangeSet.IsEnabled = true;
                this.comboBox_ClockControl.IsEnabled = false;
            }
            else
            {
                this.comboBox_VSpeedRangeSet.IsEnabled = false;
                if (this.m_sMotorParamCfg.m_sModeSetCfg3.byControlMode == 1)
                    this.comboBox_ClockControl.IsEnabled = true;
                else
                    this.comboBox_ClockControl.IsEnabled = false;
            }
        }   // end of comboBox_SpeedCtrlInput_SelectionChanged(...)

        private void comboBox_ClockControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sModeSetCfg3.byClockControl = (byte)this.comboBox_ClockControl.SelectedIndex;
        }   // end of comboBox_ClockControl_SelectionChanged(...)

        private void comboBox_VSpeedRangeSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sModeSetCfg3.byVSpeedRangeSet = (byte)this.comboBox_VSpeedRangeSet.SelectedIndex;
        }   // end of comboBox_VSpeedRangeSet_SelectionChanged(...)

        private void comboBox_PolePairs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byPolePair = (byte)this.comboBox_PolePairs.SelectedIndex;
        }   // end of comboBox_PolePairs_SelectionChanged(...)

        private void comboBox_HallTypeExtSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallTypeExtSel = (byte)this.comboBox_HallTypeExtSel.SelectedIndex;

            // The Hall angle list can be changed only while the extension select is index 0.
            if (this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallTypeExtSel == 0)
            {
                this.comboBox_HallAngle.IsEnabled = true;
            }
            else
            {
                this.comboBox_HallAngle.IsEnabled = false;
            }
        }   // end of comboBox_HallTypeExtSel_SelectionChanged(...)

        private void comboBox_HallRev_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallRev = (byte)this.comboBox_HallRev.SelectedIndex;
        }   // end of comboBox_HallRev_SelectionChanged(...)

        private void comboBox_HallAngle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallAngle = (byte)this.comboBox_HallAngle.SelectedIndex;
        }   // end of comboBox_HallAngle_SelectionChanged(...)

        private void comboBox_HallType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallType = (byte)this.comboBox_HallType.SelectedIndex;
            // The Hall filter list can be changed only for Hall type index 1.
            if (this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallType == 1)
            {
                this.comboBox_HallFilter.IsEnabled = true;
            }
            else
            {
                this.comboBox_HallFilter.IsEnabled = false;
            }
        }   // end of comboBox_HallType_SelectionChanged(...)

        private void comboBox_HallFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallFilter = (byte)this.comboBox_HallFilter.SelectedIndex;
        }   // end of comboBox_HallFilter_SelectionChanged(...)

        private void comboBox_VWSwap_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byVWSwap = (byte)this.comboBox_VWSwap.SelectedIndex;
        }   // end of comboBox_VWSwap_SelectionChanged(...)


        private void comboBox_HBHCSwap_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byHBAndHCSwap = (byte)this.comboBox_HBHCSwap.SelectedIndex;
        }   // end of comboBox_HBHCSwap_SelectionChanged(...)

        private void comboBox_OCPEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPEn = (byte)this.comboBox_OCPEn.SelectedIndex;
            // Passes the new index to DisplayOCPValue, which enables or disables the OCP value box
            // and restart list and may rewrite the box's text.
            this.DisplayOCPValue(this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPEn);
        }   // end of comboBox_OCPEn_SelectionChanged(...)

        private void comboBox_OCPRestartEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPRestartEn = (byte)this.comboBox_OCPRestartEn.SelectedIndex;
        }   // end of comboBox_OCPRestartEn_SelectionChanged(...)

        private void comboBox_UVEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVEn = (byte)this.comboBox_UVEn.SelectedIndex;
            // The UV stall list can be changed only while UV enable is index 0, which in this
            // reversed list shows the PWMResetEn1 text.
            if (this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVEn == 0)
            {
                this.comboBox_UVStallEn.IsEnabled = true;
            }
            else
            {
                this.comboBox_UVStallEn.IsEnabled = false;
            }
        }   // end of comboBox_UVEn_SelectionChanged(...)

        private void comboBox_UVStallEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVStallEn = (byte)this.comboBox_UVStallEn.SelectedIndex;
        }   // end of comboBox_UVStallEn_SelectionChanged(...)

        private void comboBox_OcpUVDelay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPAndUVDelay = (byte)this.comboBox_OcpUVDelay.SelectedIndex;
        }   // end of comboBox_OcpUVDelay_SelectionChanged(...)

        private void comboBox_ShortDelay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sOverCurrProtectCfg3.byShortDelay = (byte)this.comboBox_ShortDelay.SelectedIndex;
        }   // end of comboBox_ShortDelay_SelectionChanged(...)

        private void comboBox_SkewSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySkewSet = (byte)this.comboBox_SkewSet.SelectedIndex;
        }   // end of comboBox_SkewSet_SelectionChanged(...)

        private void comboBox_HysterSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byHysterSel = (byte)this.comboBox_HysterSel.SelectedIndex;
        }   // end of comboBox_HysterSel_SelectionChanged(...)

        private void comboBox_SminMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The flag becomes 1 when the stored mode is 0 and the selection is 1, 2 when the
            // stored mode is 1 and the selection is 0, and stays 0 when nothing changed.
            byte byNew = (byte)this.comboBox_SminMode.SelectedIndex;
            // The stored mode has to be read before it is overwritten, which is why the store is
            // the last step. The flag is cleared first so that a previous transition does not
            // linger.
            byte byOld = this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminMode;
            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byRunStopChFlag = 0;
            if (byOld == 0 && byNew == 1)
                this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byRunStopChFlag = 1;
            else if (byOld == 1 && byNew == 0)
                this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byRunStopChFlag = 2;

            byOld = byNew;
            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminMode = byOld;            
        }   // end of comboBox_SminMode_SelectionChanged(...)

        private void comboBox_PWMResetEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byPWMResetEn = (byte)this.comboBox_PWMResetEn.SelectedIndex;
        }   // end of comboBox_PWMResetEn_SelectionChanged(...)

        private void comboBox_ILimitCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sILimitCfg3.byILimitCtrl = (byte)this.comboBox_ILimitCtrl.SelectedIndex;
            // I-limit index 1 enables the value, mode and skew lists; index 0 disables all three.
            if (this.m_sMotorParamCfg.m_sILimitCfg3.byILimitCtrl == 1)
            {
                this.comboBox_ILimitValue.IsEnabled = true;
                this.comboBox_ILimitMode.IsEnabled = true;
                this.comboBox_ILimitSkew.IsEnabled = true;
            }
            else
            {
                this.comboBox_ILimitValue.IsEnabled = false;
                this.comboBox_ILimitMode.IsEnabled = false;
                this.comboBox_ILimitSkew.IsEnabled = false;
            }
        }   // end of comboBox_ILimitCtrl_SelectionChanged(...)

        private void comboBox_ValueSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sILimitCfg3.byValueSet = (byte)this.comboBox_ValueSet.SelectedIndex;
            byte byValueSet = this.m_sMotorParamCfg.m_sILimitCfg3.byValueSet;
            // Rebuilds the I-limit value list for the new group, keeps the saved position, and
            // updates the OCP value text to match.
            this.DisplayILimitValue(byValueSet);
        }   // end of comboBox_ValueSet_SelectionChanged(...)

        private void comboBox_ILimitValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // DisplayILimitValue restores this field after rebuilding the list, so a value written
            // here during that rebuild does not last.
            this.m_sMotorParamCfg.m_sILimitCfg3.byInterILimitVal = (byte)this.comboBox_ILimitValue.SelectedIndex;
        }   // end of comboBox_ILimitValue_SelectionChanged(...)

        private void comboBox_ILimitMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sILimitCfg3.byILimitMode = (byte)this.comboBox_ILimitMode.SelectedIndex;
        }   // end of comboBox_ILimitMode_SelectionChanged(...)

        private void comboBox_ILimitSkew_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sILimitCfg3.byILimitSkew = (byte)this.comboBox_ILimitSkew.SelectedIndex;
        }   // end of comboBox_ILimitSkew_SelectionChanged(...)

        private void textBox_SminDuty_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only the Return key commits the typed duty; every other key is left for the text box
            // to handle normally.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                int iFlag = 0;
                // On bad input the validator has already shown a message and reset the box, so the
                // method returns without touching the structure.
                iFlag = this.CheckSimnDutyValidation();
                if (iFlag != 0)
                    return;

                string strValue = this.textBox_SminDuty.Text;
                // Parsing cannot fail here, because CheckSimnDutyValidation has just parsed the
                // same text and returned 0.
                byte bySDuty = byte.Parse(strValue);
                // For example, an entry of 20 shows 25 in the result box.
                float fResult = (float)(bySDuty * 1.25);
                this.textBox_SminDutyResult.Text = fResult.ToString();

                this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminDuty = bySDuty;
            }
        }   // end of textBox_SminDuty_KeyDown(...)

        private void textBox_SminDuty_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the box runs the same check and update as pressing Return, so a typed value
            // is committed even if the key is never pressed.
            int iFlag = 0;
            iFlag = this.CheckSimnDutyValidation();
            if (iFlag != 0)
                return;

            byte bySDuty = byte.Parse(this.textBox_SminDuty.Text);
            float fResult = (float)(bySDuty * 1.25);
            this.textBox_SminDutyResult.Text = fResult.ToString();

            this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminDuty = bySDuty;
        }   // textBox_SminDuty_LostFocus(...)

        /// <summary>
        /// fucntion of Check Sim Duty Validation
        /// </summary>
        /// <returns></returns>
        private int CheckSimnDutyValidation()
        {
            // Returns 0 when the text parses as a byte from 0 to 0x3F (63), otherwise 1. Empty or
            // non-numeric text and numbers above 255 make byte.Parse throw and end up in the
            // catch. Values from 64 to 255 parse but fail the range test. Both paths show the same
            // message box.
            int iFlag = 0;
            string strValue = this.textBox_SminDuty.Text;
            try
            {
                byte bySDuty = byte.Parse(strValue);
                if (bySDuty < 0 || bySDuty > 0x3F)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    iFlag = 1;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                iFlag = 1;
            }

            if (iFlag != 0)
            {
                // After a failure the box is reset: to the stored bySminDuty when the flag is 1,
                // otherwise to the TextBox_SminDuty_Default resource. For example, typing 70 after
                // loading user settings with a stored 8 shows the message and puts 8 back.
                if (this.m_byIsLoadDefault == 1)
                    this.textBox_SminDuty.Text = this.m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminDuty.ToString();
                else
                    this.textBox_SminDuty.Text = (string)this.FindResource("TextBox_SminDuty_Default");
            }

            return iFlag;
        }   // end of CheckSimnDutyValidation();

        /// <summary>
        /// Stores the precharge selection in the Hall parameter group, which is also where both
        /// loaders and ConverUIToParam read and write it.
        /// </summary>
        private void comboBox_PreCharge_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sMotroHallParamCfg3.byPreCharge = (byte)this.comboBox_PreCharge.SelectedIndex;
        }   // end of comboBox_PreCharge_SelectionChanged(...)
    }   // end of class BELBERO_MVBasicUC

}   // end of namespace Prod_FT1128Debugger
