/*
 * Binds a block of motor driver settings held in a ParamStructureDef to the combo boxes and text
 * boxes of a WPF user control, and keeps the two in step. UpdateParaToUI takes the configuration
 * from the main window, ClearUIContent empties the lists, and UpdateUserConfigToUI then fills each
 * list from resource strings and selects the stored index. LoadDefaultConfig fills the same lists
 * with fixed default indices and finishes by calling ConverUIToParam, which copies every selection
 * back and hands the result to the main window. Between those calls, each selection or text
 * handler writes its own field straight into m_sMotorParamCfg and enables or disables dependent
 * controls, so a combo box's stored field is its SelectedIndex as a byte. Two text fields are
 * checked against a numeric range before they are stored.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// FT3107BasicUC.xaml 的交互逻辑
    /// </summary>
    public partial class FT3107BasicUC : UserControl
    {
        /// <summary>
        /// Main application window, set in the constructor; UpdateParaToUI reads its configuration
        /// and ConverUIToParam assigns this control's configuration back to it.
        /// </summary>
        public MainWindow mainWindow
        {
            get;
            set;
        }
        /// <summary>
        /// Working configuration this control edits. It holds nothing from the main window until
        /// UpdateParaToUI assigns it, so that call has to come before UpdateUserConfigToUI,
        /// LoadDefaultConfig or any handler that reads or writes its fields.
        /// </summary>
        public ParamStructureDef m_sMotorParamCfg
        {
            get;
            set;
        }

        /// <summary>
        /// Set to 1 by UpdateUserConfigToUI and to 0 by construction and LoadDefaultConfig. The two
        /// text validators use it to decide what goes back into a rejected box: the stored field
        /// value when 1, a default resource string when 0.
        /// </summary>
        byte m_byIsLoadDefault = 0;
        /// <summary>
        /// Written only by SetCurrentMode.
        /// </summary>
        byte m_byCurrentMode = 0;

        public FT3107BasicUC()
        {
            // Must run first so the named controls declared in the markup exist before the rest of
            // the class touches them.
            this.InitializeComponent();
            // The cast throws InvalidCastException if the application's main window is of another
            // type.
            mainWindow = (MainWindow)Application.Current.MainWindow;
            m_byIsLoadDefault = 0;
        }

        /// <summary>
        /// Empties the item list of every combo box this control fills. UpdateUserConfigToUI only
        /// appends items, so it needs this call first, or each load would add a second copy of
        /// every entry. Text boxes are left as they are. Always returns true.
        /// </summary>
        public bool ClearUIContent()
        {
            //clear all combobox

            comboBox_CtrlMode.Items.Clear();
            comboBox_HSMode.Items.Clear();
            comboBox_PCF.Items.Clear();
            comboBox_DriveMode.Items.Clear();
            comboBox_SBLDC_Config.Items.Clear();
            comboBox_SBLDC_F_Slope.Items.Clear();
            comboBox_SBLDC_R_Slope.Items.Clear();
            comboBox_PWM_Chg_SBLDC.Items.Clear();
            comboBox_SBLDC_Narrow.Items.Clear();
            comboBox_SBLDC_Start.Items.Clear();
            comboBox_Sine_Cross.Items.Clear();
            comboBox_Single_ZCP_FreeWheeling.Items.Clear();
            comboBox_Early_Limit.Items.Clear();
            comboBox_PWM_Wide_ZCP.Items.Clear();
            comboBox_ZCP_Window_Synct.Items.Clear();
            comboBox_Gate_PWM.Items.Clear();
            comboBox_SpeedCtrl.Items.Clear();
            comboBox_ClockCtrl.Items.Clear();
            comboBox_VSpeed_Range_Set.Items.Clear();
            comboBox_SkewSet.Items.Clear();
            comboBox_HysterSel.Items.Clear();
            comboBox_SminMode.Items.Clear();
            comboBox_PWM_Reset.Items.Clear();
            comboBox_StallDisable.Items.Clear();
           
            comboBox_StallDelay.Items.Clear();
            comboBox_StallReboot.Items.Clear();
            comboBox_StallRebootMode.Items.Clear();

            comboBox_OCPEn.Items.Clear();
            comboBox_OCPRestart.Items.Clear();
            comboBox_UVEn.Items.Clear();
            comboBox_UVStall.Items.Clear();

            comboBox_ILimitCtrl.Items.Clear();
            comboBox_ILimitPinSet.Items.Clear();
            comboBox_ValueSet.Items.Clear();

            // comboBox_ILimitValue is also cleared and refilled on its own by
            // InterILimitValueSelection.
            comboBox_ILimitValue.Items.Clear();
            comboBox_ILimitMode.Items.Clear();
            comboBox_ILimitSkew.Items.Clear();
            comboBox_ILimitPin.Items.Clear();
            return true;
        }

        /// <summary>
        /// Takes the main window's current configuration into m_sMotorParamCfg. Nothing on screen
        /// changes until UpdateUserConfigToUI runs afterwards. Always returns 0.
        /// </summary>
        public int UpdateParaToUI()
        {
            m_sMotorParamCfg = mainWindow.m_sMotorParamCfg;

            return 0;
        }

        /// <summary>
        /// Fills every combo box with its entries and selects the index stored in m_sMotorParamCfg,
        /// then writes the two numeric fields into their text boxes. It appends without clearing,
        /// so ClearUIContent must run before it, and it reads m_sMotorParamCfg, so UpdateParaToUI
        /// must run before that. Always returns true.
        /// </summary>
        public bool UpdateUserConfigToUI()
        {
            int i = 0;

            // Starts the load with no run/stop change recorded; comboBox_SminMode_SelectionChanged
            // sets this flag only when the Smin mode moves between 0 and 1.
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byRunStopChFlag = 0;

            // From here on, a rejected entry in the SminDuty or StallCycle box is restored from
            // the stored value instead of from a default resource.
            m_byIsLoadDefault = 1;

            // Two entries, so byCtrlMode is 0 or 1. comboBox_CtrlMode_SelectionChanged treats 1 as
            // the mode that disables the hysteresis and Smin controls.
            comboBox_CtrlMode.Items.Add((string)this.FindResource("ControlMode0"));
            comboBox_CtrlMode.Items.Add((string)this.FindResource("ControlMode1"));

            // Each stored byte below is used directly as a list position, so the order in which
            // items are added decides what every stored value means.
            comboBox_CtrlMode.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.byCtrlMode;

            byte m = (byte)comboBox_CtrlMode.SelectedIndex;


            //comboBox_HSMode
            comboBox_HSMode.Items.Add((string)this.FindResource("HSMode0"));
            comboBox_HSMode.Items.Add((string)this.FindResource("HSMode1"));

            comboBox_HSMode.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.byHSMode;

            //comboBox_PCF
            for (i = 0; i < 4; i++)
            {
                // Builds the resource keys PCF0 to PCF3, giving four entries for indices 0 to 3.
                string str = "PCF" + i;

                comboBox_PCF.Items.Add((string)this.FindResource(str));
            }


            comboBox_PCF.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.byPCF;

            //comboBox_DriveMode
            comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode000"));
            comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode001"));
            comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode010"));
            comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode011"));
            comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode100"));

            // Five entries, indices 0 to 4; comboBox_DriveMode_SelectionChanged gives index 1 and
            // index 4 their own sets of enabled controls.
            comboBox_DriveMode.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.byDriveMode;

            //comboBox_SBLDC_Config
            comboBox_SBLDC_Config.Items.Add((string)this.FindResource("SBLDC_Config0"));
            comboBox_SBLDC_Config.Items.Add((string)this.FindResource("SBLDC_Config1"));

            comboBox_SBLDC_Config.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCConfig;

            //comboBox_SBLDC_F_Slope
            for (i = 0; i < 8; i++)
            {
                // Entries are the digits 0 to 7, so the stored slope equals the number shown.
                string str = i.ToString();
                comboBox_SBLDC_F_Slope.Items.Add(str);
            }
            comboBox_SBLDC_F_Slope.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCFSlope;


            //comboBox_SBLDC_R_Slope
            for (i = 0; i < 8; i++)
            {
                string str = i.ToString();
                comboBox_SBLDC_R_Slope.Items.Add(str);
            }

            comboBox_SBLDC_R_Slope.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCRSlope;

            //comboBox_PWM_Chg_SBLDC
            comboBox_PWM_Chg_SBLDC.Items.Add((string)this.FindResource("HSMode0"));
            comboBox_PWM_Chg_SBLDC.Items.Add((string)this.FindResource("HSMode1"));

            comboBox_PWM_Chg_SBLDC.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.byPWMChgSBLDC;

            //comboBox_SBLDC_Narrow
            comboBox_SBLDC_Narrow.Items.Add((string)this.FindResource("HSMode0"));
            comboBox_SBLDC_Narrow.Items.Add((string)this.FindResource("HSMode1"));

            comboBox_SBLDC_Narrow.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCNarrow;

            //comboBox_SBLDC_Start
            comboBox_SBLDC_Start.Items.Add((string)this.FindResource("SBLDC_Start0"));
            comboBox_SBLDC_Start.Items.Add((string)this.FindResource("SBLDC_Start1"));

            comboBox_SBLDC_Start.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCStart;

            //comboBox_Sine_Cross
            comboBox_Sine_Cross.Items.Add((string)this.FindResource("Sine_Cross0"));
            comboBox_Sine_Cross.Items.Add((string)this.FindResource("Sine_Cross1"));

            comboBox_Sine_Cross.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.bySineCross;

            //comboBox_Single_ZCP_FreeWheeling
            for (i = 0; i < 8; i++)
            {
                // Eight resource keys, SingleZCPFreeWheeling0 to SingleZCPFreeWheeling7.
                string str = "SingleZCPFreeWheeling" + i;

                comboBox_Single_ZCP_FreeWheeling.Items.Add((string)this.FindResource(str));
            }


            comboBox_Single_ZCP_FreeWheeling.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.bySingleZCPFreeWheeling;

            //comboBox_Early_Limit
            comboBox_Early_Limit.Items.Add((string)this.FindResource("HSMode0"));
            comboBox_Early_Limit.Items.Add((string)this.FindResource("HSMode1"));

            comboBox_Early_Limit.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.byEarlyLimit;

            //comboBox_PWM_Wide_ZCP
            comboBox_PWM_Wide_ZCP.Items.Add((string)this.FindResource("HSMode0"));
            comboBox_PWM_Wide_ZCP.Items.Add((string)this.FindResource("HSMode1"));
            comboBox_PWM_Wide_ZCP.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.byPWMWideZCP;

            //comboBox_ZCP_Window_Synct
            comboBox_ZCP_Window_Synct.Items.Add((string)this.FindResource("ZCP_Window_Synct0"));
            comboBox_ZCP_Window_Synct.Items.Add((string)this.FindResource("ZCP_Window_Synct1"));

            comboBox_ZCP_Window_Synct.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.byZCPWindowSynct;

            // comboBox_Gate_PWM
            comboBox_Gate_PWM.Items.Add((string)this.FindResource("GatePWM0"));
            // Three entries, indices 0 to 2.
            comboBox_Gate_PWM.Items.Add((string)this.FindResource("GatePWM1"));
            comboBox_Gate_PWM.Items.Add((string)this.FindResource("GatePWM2"));

            comboBox_Gate_PWM.SelectedIndex = m_sMotorParamCfg.m_sModeSetCfg4.byGatePWM;

            //comboBox_SkewSet
            for (i = 1; i < 64; i++)
            {
                // Entries run from 1 to 63, one more than their index.
                string str = i.ToString();
                comboBox_SkewSet.Items.Add(str);
            }


            // The stored byte is the index, one less than the number shown: a stored bySkewSet of
            // 7 selects the entry showing 8.
            comboBox_SkewSet.SelectedIndex = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySkewSet;

            //comboBox_HysterSel
            comboBox_HysterSel.Items.Add((string)this.FindResource("HysterSel0"));
            comboBox_HysterSel.Items.Add((string)this.FindResource("HysterSel1"));

            comboBox_HysterSel.SelectedIndex = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byHysterSel;

            //textBox_Sminduty
            byte m_byTempSmin = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminDuty;
            // bySminDuty is shown raw here and scaled by 1.25 in the display box: a stored 8 shows
            // 8 and 10, and the largest accepted value 63 shows 63 and 78.75.
            textBox_SminDuty.Text = m_byTempSmin.ToString();

            // The product is computed as a double and narrowed to float before being turned into
            // text.
            float m_floatTemp = (float)(m_byTempSmin * 1.25);
            textBox_SminDuty_Display.Text = m_floatTemp.ToString();

            //comboBox_SminMode
            comboBox_SminMode.Items.Add((string)this.FindResource("SminMode0"));
            comboBox_SminMode.Items.Add((string)this.FindResource("SminMode1"));

            comboBox_SminMode.SelectedIndex = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminMode;

            //comboBox_PWM_Reset
            comboBox_PWM_Reset.Items.Add((string)this.FindResource("PWMResetEn0"));
            comboBox_PWM_Reset.Items.Add((string)this.FindResource("PWMResetEn1"));

            comboBox_PWM_Reset.SelectedIndex = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byPWMResetEn;

            //comboBox_SpeedCtrl
            comboBox_SpeedCtrl.Items.Add((string)this.FindResource("SpeedCtrlInput0"));
            comboBox_SpeedCtrl.Items.Add((string)this.FindResource("SpeedCtrlInput1"));

            comboBox_SpeedCtrl.SelectedIndex = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySpeedCtrl;

            //comboBox_ClockCtrl
            comboBox_ClockCtrl.Items.Add((string)this.FindResource("HallTypeExtSel0"));
            comboBox_ClockCtrl.Items.Add((string)this.FindResource("HallTypeExtSel1"));

            comboBox_ClockCtrl.SelectedIndex = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byClockCtrl;

            //comboBox_VSpeed_Range_Set
            comboBox_VSpeed_Range_Set.Items.Add((string)this.FindResource("VSpeedRangeSet0"));
            comboBox_VSpeed_Range_Set.Items.Add((string)this.FindResource("VSpeedRangeSet1"));

            comboBox_VSpeed_Range_Set.SelectedIndex = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byVSpeedRangeSet;

            //comboBox_StallDisable
            comboBox_StallDisable.Items.Add((string)this.FindResource("StallDisableEn0"));
            comboBox_StallDisable.Items.Add((string)this.FindResource("StallDisableEn1"));

            comboBox_StallDisable.SelectedIndex = m_sMotorParamCfg.m_sLockCfg4.byStallDisable;

            //comboBox_StallCycle
            byte m_byTempStallCycle = m_sMotorParamCfg.m_sLockCfg4.byStallCycle;
            // byStallCycle is shown as a plain number; textBox_StallCycle_LostFocus accepts only 1
            // to 31 when it is edited.
            textBox_StallCycle.Text = m_byTempStallCycle.ToString();

            //comboBox_StallDelay
            for (i = 0; i < 16; i++)
            {
                // Sixteen resource keys, StallDelay0 to StallDelay15.
                string str = "StallDelay" + i;
                comboBox_StallDelay.Items.Add((string)this.FindResource(str));
            }

            comboBox_StallDelay.SelectedIndex = m_sMotorParamCfg.m_sLockCfg4.byStallDelay;


            //comboBox_StallReboot
            comboBox_StallReboot.Items.Add((string)this.FindResource("PWMResetEn0"));
            comboBox_StallReboot.Items.Add((string)this.FindResource("PWMResetEn1"));

            comboBox_StallReboot.SelectedIndex = m_sMotorParamCfg.m_sLockCfg4.byStallReboot;

            //comboBox_StallRebootMode
            comboBox_StallRebootMode.Items.Add((string)this.FindResource("StallRebootEn0"));
            comboBox_StallRebootMode.Items.Add((string)this.FindResource("StallRebootEn1"));
            comboBox_StallRebootMode.Items.Add((string)this.FindResource("StallRebootEn2"));
            comboBox_StallRebootMode.Items.Add((string)this.FindResource("StallRebootEn3"));


            comboBox_StallRebootMode.SelectedIndex = m_sMotorParamCfg.m_sLockCfg4.byStallRebootMode;

            //comboBox_OCPEn
            comboBox_OCPEn.Items.Add((string)this.FindResource("OCPEn0"));
            comboBox_OCPEn.Items.Add((string)this.FindResource("OCPEn1"));
            byte m_byTempOVINT3_OCPEn = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPEn;
            comboBox_OCPEn.SelectedIndex = m_byTempOVINT3_OCPEn;

            //comboBox_OCPRestart
            comboBox_OCPRestart.Items.Add((string)this.FindResource("PWMResetEn1"));
            comboBox_OCPRestart.Items.Add((string)this.FindResource("PWMResetEn0"));

            comboBox_OCPRestart.SelectedIndex = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPRestart;

            //comboBox_UVEn
            comboBox_UVEn.Items.Add((string)this.FindResource("PWMResetEn1"));
            comboBox_UVEn.Items.Add((string)this.FindResource("PWMResetEn0"));

            comboBox_UVEn.SelectedIndex = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVEn;

            //comboBox_UVStall
            comboBox_UVStall.Items.Add((string)this.FindResource("UVStallEn0"));
            comboBox_UVStall.Items.Add((string)this.FindResource("UVStallEn1"));

            comboBox_UVStall.SelectedIndex = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVStall;

            //comboBox_ILimitCtrl
            comboBox_ILimitCtrl.Items.Add((string)this.FindResource("PWMResetEn0"));
            comboBox_ILimitCtrl.Items.Add((string)this.FindResource("PWMResetEn1"));

            comboBox_ILimitCtrl.SelectedIndex = m_sMotorParamCfg.m_sILimitCfg4.byILimitCtrl;

            //comboBox_ILimitPinSet
            comboBox_ILimitPinSet.Items.Add((string)this.FindResource("ILimitPinSet0"));
            comboBox_ILimitPinSet.Items.Add((string)this.FindResource("ILimitPinSet1"));

            comboBox_ILimitPinSet.SelectedIndex = m_sMotorParamCfg.m_sILimitCfg4.byILimitPinSet;

            // byILimitPin together with byILimitCtrl decides whether comboBox_ILimitValue is
            // enabled.
            comboBox_ILimitPin.Items.Add((string)this.FindResource("ILimitPinSel0"));
            comboBox_ILimitPin.Items.Add((string)this.FindResource("ILimitPinSel1"));

            comboBox_ILimitPin.SelectedIndex = m_sMotorParamCfg.m_sILimitCfg4.byILimitPin;

            //comboBox_ValueSet
            comboBox_ValueSet.Items.Add((string)this.FindResource("ILimitValueSet0"));
            comboBox_ValueSet.Items.Add((string)this.FindResource("ILimitValueSet1"));
            byte m_byILimitValSet = m_sMotorParamCfg.m_sILimitCfg4.byValueSet;
            // This selection has to come before comboBox_ILimitValue's:
            // comboBox_ValueSet_SelectionChanged calls InterILimitValueSelection, the only place
            // in this class that gives comboBox_ILimitValue its entries.
            comboBox_ValueSet.SelectedIndex = m_byILimitValSet;

            // No items are added to comboBox_ILimitValue in this method, so this selection relies
            // on the list built by InterILimitValueSelection, which also reselects
            // byInterILimitVal itself.
            comboBox_ILimitValue.SelectedIndex = m_sMotorParamCfg.m_sILimitCfg4.byInterILimitVal;

            //comboBox_ILimitMode
            comboBox_ILimitMode.Items.Add((string)this.FindResource("ILimitMode0"));
            comboBox_ILimitMode.Items.Add((string)this.FindResource("ILimitMode1"));

            comboBox_ILimitMode.SelectedIndex = m_sMotorParamCfg.m_sILimitCfg4.byILimitMode;

            //comboBox_ILimitSkew
            comboBox_ILimitSkew.Items.Add((string)this.FindResource("ILimitSkew0"));
            comboBox_ILimitSkew.Items.Add((string)this.FindResource("ILimitSkew1"));

            comboBox_ILimitSkew.SelectedIndex = m_sMotorParamCfg.m_sILimitCfg4.byILimitSkew;

            return true;
        }

        /// <summary>
        /// Resets the control to fixed default choices. It clears every list, refills each with the
        /// same entries UpdateUserConfigToUI uses, selects hard-coded indices instead of stored
        /// ones, and then calls ConverUIToParam so the defaults land in both m_sMotorParamCfg and
        /// the main window's configuration. It writes into m_sMotorParamCfg, so UpdateParaToUI must
        /// still have run first. Always returns true.
        /// </summary>
        public bool LoadDefaultConfig()
        {
            int i = 0;

            // Clearing here means this method can be called again without duplicating entries.
            ClearUIContent();

            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byRunStopChFlag = 0;

            // 0 means a rejected SminDuty or StallCycle entry will be replaced by the default
            // resource text and not by the stored value.
            m_byIsLoadDefault = 0;

            comboBox_CtrlMode.Items.Add((string)this.FindResource("ControlMode0"));
            comboBox_CtrlMode.Items.Add((string)this.FindResource("ControlMode1"));

            comboBox_CtrlMode.SelectedIndex = 0;

            //comboBox_HSMode
            comboBox_HSMode.Items.Add((string)this.FindResource("HSMode0"));
            comboBox_HSMode.Items.Add((string)this.FindResource("HSMode1"));

            comboBox_HSMode.SelectedIndex = 0;

            //comboBox_PCF
            for (i = 0; i < 4; i++)
            {
                string str = "PCF" + i;

                comboBox_PCF.Items.Add((string)this.FindResource(str));
            }


            // Default PCF is the second entry, PCF1.
            comboBox_PCF.SelectedIndex = 1;

            //comboBox_DriveMode
            comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode000"));
            comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode001"));
            comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode010"));
            comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode011"));
            comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode100"));

            comboBox_DriveMode.SelectedIndex = 0;

            //comboBox_SBLDC_Config
            comboBox_SBLDC_Config.Items.Add((string)this.FindResource("SBLDC_Config0"));
            comboBox_SBLDC_Config.Items.Add((string)this.FindResource("SBLDC_Config1"));

            comboBox_SBLDC_Config.SelectedIndex = 0;

            //comboBox_SBLDC_F_Slope
            for (i = 0; i < 8; i++)
            {
                string str = i.ToString();
                comboBox_SBLDC_F_Slope.Items.Add(str);
            }

            // Default slope index 3 shows as 3, since these entries are the digits 0 to 7.
            comboBox_SBLDC_F_Slope.SelectedIndex = 3;


            //comboBox_SBLDC_R_Slope
            for (i = 0; i < 8; i++)
            {
                string str = i.ToString();
                comboBox_SBLDC_R_Slope.Items.Add(str);
            }

            comboBox_SBLDC_R_Slope.SelectedIndex = 3;

            //comboBox_PWM_Chg_SBLDC
            comboBox_PWM_Chg_SBLDC.Items.Add((string)this.FindResource("HSMode0"));
            comboBox_PWM_Chg_SBLDC.Items.Add((string)this.FindResource("HSMode1"));

            comboBox_PWM_Chg_SBLDC.SelectedIndex = 0;

            //comboBox_SBLDC_Narrow
            comboBox_SBLDC_Narrow.Items.Add((string)this.FindResource("HSMode0"));
            comboBox_SBLDC_Narrow.Items.Add((string)this.FindResource("HSMode1"));

            comboBox_SBLDC_Narrow.SelectedIndex = 0;

            //comboBox_SBLDC_Start
            comboBox_SBLDC_Start.Items.Add((string)this.FindResource("SBLDC_Start0"));
            comboBox_SBLDC_Start.Items.Add((string)this.FindResource("SBLDC_Start1"));

            comboBox_SBLDC_Start.SelectedIndex = 0;

            //comboBox_Sine_Cross
            comboBox_Sine_Cross.Items.Add((string)this.FindResource("Sine_Cross0"));
            comboBox_Sine_Cross.Items.Add((string)this.FindResource("Sine_Cross1"));

            comboBox_Sine_Cross.SelectedIndex = 0;

            //comboBox_Single_ZCP_FreeWheeling
            for (i = 0; i < 8; i++)
            {
                string str = "SingleZCPFreeWheeling" + i;

                comboBox_Single_ZCP_FreeWheeling.Items.Add((string)this.FindResource(str));
            }


            // Default index 4 is the fifth entry, SingleZCPFreeWheeling4.
            comboBox_Single_ZCP_FreeWheeling.SelectedIndex = 4;

            //comboBox_Early_Limit
            comboBox_Early_Limit.Items.Add((string)this.FindResource("HSMode0"));
            comboBox_Early_Limit.Items.Add((string)this.FindResource("HSMode1"));

            comboBox_Early_Limit.SelectedIndex = 0;

            //comboBox_PWM_Wide_ZCP
            comboBox_PWM_Wide_ZCP.Items.Add((string)this.FindResource("HSMode0"));
            comboBox_PWM_Wide_ZCP.Items.Add((string)this.FindResource("HSMode1"));
            comboBox_PWM_Wide_ZCP.SelectedIndex = 0;

            //comboBox_ZCP_Window_Synct
            comboBox_ZCP_Window_Synct.Items.Add((string)this.FindResource("ZCP_Window_Synct0"));
            comboBox_ZCP_Window_Synct.Items.Add((string)this.FindResource("ZCP_Window_Synct1"));

            // Default is the second entry, ZCP_Window_Synct1.
            comboBox_ZCP_Window_Synct.SelectedIndex = 1;

            // comboBox_Gate_PWM
            comboBox_Gate_PWM.Items.Add((string)this.FindResource("GatePWM0"));
            comboBox_Gate_PWM.Items.Add((string)this.FindResource("GatePWM1"));
            comboBox_Gate_PWM.Items.Add((string)this.FindResource("GatePWM2"));

            // Default is the third entry, GatePWM2.
            comboBox_Gate_PWM.SelectedIndex = 2;

            //comboBox_SkewSet
            for (i = 1; i < 64; i++)
            {
                string str = i.ToString();
                comboBox_SkewSet.Items.Add(str);
            }


            // Index 7 shows 8, because SkewSet entries start at 1.
            comboBox_SkewSet.SelectedIndex = 7;

            //comboBox_HysterSel
            comboBox_HysterSel.Items.Add((string)this.FindResource("HysterSel0"));
            comboBox_HysterSel.Items.Add((string)this.FindResource("HysterSel1"));

            comboBox_HysterSel.SelectedIndex = 1;

            //textBox_Sminduty
            byte m_byTempSmin = 8;
            textBox_SminDuty.Text = m_byTempSmin.ToString();

            float m_floatTemp = (float)(m_byTempSmin * 1.25);
            textBox_SminDuty_Display.Text = m_floatTemp.ToString();

            //comboBox_SminMode
            comboBox_SminMode.Items.Add((string)this.FindResource("SminMode0"));
            comboBox_SminMode.Items.Add((string)this.FindResource("SminMode1"));

            comboBox_SminMode.SelectedIndex = 1;

            //comboBox_PWM_Reset
            comboBox_PWM_Reset.Items.Add((string)this.FindResource("PWMResetEn0"));
            comboBox_PWM_Reset.Items.Add((string)this.FindResource("PWMResetEn1"));

            comboBox_PWM_Reset.SelectedIndex = 1;
            //comboBox_SpeedCtrl
            comboBox_SpeedCtrl.Items.Add((string)this.FindResource("SpeedCtrlInput0"));
            comboBox_SpeedCtrl.Items.Add((string)this.FindResource("SpeedCtrlInput1"));

            comboBox_SpeedCtrl.SelectedIndex = 0;

            //comboBox_ClockCtrl
            comboBox_ClockCtrl.Items.Add((string)this.FindResource("HallTypeExtSel0"));
            comboBox_ClockCtrl.Items.Add((string)this.FindResource("HallTypeExtSel1"));

            comboBox_ClockCtrl.SelectedIndex = 0;

            //comboBox_VSpeed_Range_Set
            comboBox_VSpeed_Range_Set.Items.Add((string)this.FindResource("VSpeedRangeSet0"));
            comboBox_VSpeed_Range_Set.Items.Add((string)this.FindResource("VSpeedRangeSet1"));

            comboBox_VSpeed_Range_Set.SelectedIndex = 0;

            //comboBox_StallDisable
            comboBox_StallDisable.Items.Add((string)this.FindResource("StallDisableEn0"));
            comboBox_StallDisable.Items.Add((string)this.FindResource("StallDisableEn1"));

            comboBox_StallDisable.SelectedIndex = 0;

            //comboBox_StallCycle
            byte m_byTempStallCycle = 6;
            textBox_StallCycle.Text = m_byTempStallCycle.ToString();

            //comboBox_StallDelay
            for (i = 0; i < 16; i++)
            {
                string str = "StallDelay" + i;
                comboBox_StallDelay.Items.Add((string)this.FindResource(str));
            }

            // Default is the sixth entry, StallDelay5.
            comboBox_StallDelay.SelectedIndex = 5;


            //comboBox_StallReboot
            comboBox_StallReboot.Items.Add((string)this.FindResource("PWMResetEn0"));
            comboBox_StallReboot.Items.Add((string)this.FindResource("PWMResetEn1"));

            comboBox_StallReboot.SelectedIndex = 0;

            //comboBox_StallRebootMode
            comboBox_StallRebootMode.Items.Add((string)this.FindResource("StallRebootEn0"));
            comboBox_StallRebootMode.Items.Add((string)this.FindResource("StallRebootEn1"));
            comboBox_StallRebootMode.Items.Add((string)this.FindResource("StallRebootEn2"));
            comboBox_StallRebootMode.Items.Add((string)this.FindResource("StallRebootEn3"));


            comboBox_StallRebootMode.SelectedIndex = 0;

            //comboBox_OCPEn
            comboBox_OCPEn.Items.Add((string)this.FindResource("OCPEn0"));
            comboBox_OCPEn.Items.Add((string)this.FindResource("OCPEn1"));
            // Default OCPEn index 1 is the OCPEn1 entry; with it, comboBox_OCPEn_SelectionChanged
            // disables the OCP value box and restart list.
            byte m_byTempOVINT3_OCPEn = 1;
            comboBox_OCPEn.SelectedIndex = m_byTempOVINT3_OCPEn;

            //comboBox_OCPRestart
            comboBox_OCPRestart.Items.Add((string)this.FindResource("PWMResetEn1"));
            comboBox_OCPRestart.Items.Add((string)this.FindResource("PWMResetEn0"));

            // Index 0 of comboBox_OCPRestart is the PWMResetEn1 entry because of its reversed
            // order.
            comboBox_OCPRestart.SelectedIndex = 0;
            //comboBox_UVEn
            comboBox_UVEn.Items.Add((string)this.FindResource("PWMResetEn1"));
            comboBox_UVEn.Items.Add((string)this.FindResource("PWMResetEn0"));

            // Index 1 of comboBox_UVEn is the PWMResetEn0 entry; with index 1,
            // comboBox_UVEn_SelectionChanged disables comboBox_UVStall.
            comboBox_UVEn.SelectedIndex = 1;

            //comboBox_UVStall
            comboBox_UVStall.Items.Add((string)this.FindResource("UVStallEn0"));
            comboBox_UVStall.Items.Add((string)this.FindResource("UVStallEn1"));

            comboBox_UVStall.SelectedIndex = 0;

            //comboBox_ILimitCtrl
            comboBox_ILimitCtrl.Items.Add((string)this.FindResource("PWMResetEn0"));
            comboBox_ILimitCtrl.Items.Add((string)this.FindResource("PWMResetEn1"));

            // ILimitCtrl 1 together with ILimitPin 1 below is the one combination that enables
            // comboBox_ILimitValue.
            comboBox_ILimitCtrl.SelectedIndex = 1;

            //comboBox_ILimitPinSet
            comboBox_ILimitPinSet.Items.Add((string)this.FindResource("ILimitPinSet0"));
            comboBox_ILimitPinSet.Items.Add((string)this.FindResource("ILimitPinSet1"));

            comboBox_ILimitPinSet.SelectedIndex = 0;

            comboBox_ILimitPin.Items.Add((string)this.FindResource("ILimitPinSel0"));
            comboBox_ILimitPin.Items.Add((string)this.FindResource("ILimitPinSel1"));

            comboBox_ILimitPin.SelectedIndex = 1;

            //comboBox_ValueSet
            comboBox_ValueSet.Items.Add((string)this.FindResource("ILimitValueSet0"));
            comboBox_ValueSet.Items.Add((string)this.FindResource("ILimitValueSet1"));
            byte byValueSet = 0;
            // Must come before the next line, since the InterILimitValueSelection call in
            // comboBox_ValueSet_SelectionChanged is what fills comboBox_ILimitValue with the four
            // InterILimitValue0xx entries for value set 0.
            comboBox_ValueSet.SelectedIndex = byValueSet;

            // Index 2 is the third entry of whichever list InterILimitValueSelection built; under
            // value set 0 that is InterILimitValue010.
            comboBox_ILimitValue.SelectedIndex = 2;

            //comboBox_ILimitMode
            comboBox_ILimitMode.Items.Add((string)this.FindResource("ILimitMode0"));
            comboBox_ILimitMode.Items.Add((string)this.FindResource("ILimitMode1"));

            comboBox_ILimitMode.SelectedIndex = 1;

            //comboBox_ILimitSkew
            comboBox_ILimitSkew.Items.Add((string)this.FindResource("ILimitSkew0"));
            comboBox_ILimitSkew.Items.Add((string)this.FindResource("ILimitSkew1"));

            comboBox_ILimitSkew.SelectedIndex = 0;

            // Copies all defaults into m_sMotorParamCfg and on to the main window. This needs both
            // text boxes to hold the numbers set above, because ConverUIToParam reads them with
            // byte.Parse.
            ConverUIToParam();

            return true;
        }

        /// <summary>
        /// Copies the selection index of every combo box and the parsed contents of the two text
        /// boxes into m_sMotorParamCfg, then assigns m_sMotorParamCfg to the main window's
        /// property. byte.Parse throws FormatException or OverflowException if either text box
        /// holds anything other than a whole number from 0 to 255, and nothing here catches it.
        /// byRunStopChFlag is not touched. Always returns true.
        /// </summary>
        public bool ConverUIToParam()
        {
            m_sMotorParamCfg.m_sModeSetCfg4.byCtrlMode = (byte)comboBox_CtrlMode.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.byHSMode = (byte)comboBox_HSMode.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.byPCF = (byte)comboBox_PCF.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.byDriveMode = (byte)comboBox_DriveMode.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCConfig = (byte)comboBox_SBLDC_Config.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCFSlope = (byte)comboBox_SBLDC_F_Slope.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCRSlope = (byte)comboBox_SBLDC_R_Slope.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.byPWMChgSBLDC = (byte)comboBox_PWM_Chg_SBLDC.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCNarrow = (byte)comboBox_SBLDC_Narrow.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCStart = (byte)comboBox_SBLDC_Start.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.bySineCross = (byte)comboBox_Sine_Cross.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.bySingleZCPFreeWheeling = (byte)comboBox_Single_ZCP_FreeWheeling.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.byEarlyLimit = (byte)comboBox_Early_Limit.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.byPWMWideZCP = (byte)comboBox_PWM_Wide_ZCP.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.byZCPWindowSynct = (byte)comboBox_ZCP_Window_Synct.SelectedIndex;
            m_sMotorParamCfg.m_sModeSetCfg4.byGatePWM = (byte)comboBox_Gate_PWM.SelectedIndex;
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySpeedCtrl = (byte)comboBox_SpeedCtrl.SelectedIndex;
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byClockCtrl = (byte)comboBox_ClockCtrl.SelectedIndex;
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byVSpeedRangeSet = (byte)comboBox_VSpeed_Range_Set.SelectedIndex;
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySkewSet = (byte)comboBox_SkewSet.SelectedIndex;
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byHysterSel = (byte)comboBox_HysterSel.SelectedIndex;
            // Read from the text, not from the field, so whatever the box shows at this moment is
            // what gets stored, even if Return or focus loss has not yet run the range check.
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminDuty = byte.Parse(this.textBox_SminDuty.Text);
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminMode = (byte)comboBox_SminMode.SelectedIndex;
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byPWMResetEn = (byte)comboBox_PWM_Reset.SelectedIndex;
            m_sMotorParamCfg.m_sLockCfg4.byStallDisable = (byte)comboBox_StallDisable.SelectedIndex;
            // Same for the stall cycle: the box's current text is parsed and stored.
            m_sMotorParamCfg.m_sLockCfg4.byStallCycle = byte.Parse(this.textBox_StallCycle.Text);
            m_sMotorParamCfg.m_sLockCfg4.byStallDelay = (byte)comboBox_StallDelay.SelectedIndex;
            m_sMotorParamCfg.m_sLockCfg4.byStallReboot = (byte)comboBox_StallReboot.SelectedIndex;
            m_sMotorParamCfg.m_sLockCfg4.byStallRebootMode = (byte)comboBox_StallRebootMode.SelectedIndex;
            m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPEn = (byte)comboBox_OCPEn.SelectedIndex;
            m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPRestart = (byte)comboBox_OCPRestart.SelectedIndex;
            m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVEn = (byte)comboBox_UVEn.SelectedIndex;
            m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVStall = (byte)comboBox_UVStall.SelectedIndex;
            m_sMotorParamCfg.m_sILimitCfg4.byILimitCtrl = (byte)comboBox_ILimitCtrl.SelectedIndex;
            m_sMotorParamCfg.m_sILimitCfg4.byILimitPinSet = (byte)comboBox_ILimitPinSet.SelectedIndex;
            m_sMotorParamCfg.m_sILimitCfg4.byILimitPin = (byte)comboBox_ILimitPin.SelectedIndex;
            m_sMotorParamCfg.m_sILimitCfg4.byValueSet = (byte)comboBox_ValueSet.SelectedIndex;
            m_sMotorParamCfg.m_sILimitCfg4.byInterILimitVal = (byte)comboBox_ILimitValue.SelectedIndex;
            m_sMotorParamCfg.m_sILimitCfg4.byILimitMode = (byte)comboBox_ILimitMode.SelectedIndex;
            m_sMotorParamCfg.m_sILimitCfg4.byILimitSkew = (byte)comboBox_ILimitSkew.SelectedIndex;

            // Hands the configuration back to the main window, the reverse of the assignment in
            // UpdateParaToUI.
            mainWindow.m_sMotorParamCfg = m_sMotorParamCfg;

            return true;
        }

        /// <summary>
        /// Records byMode in m_byCurrentMode and returns 0 in every case.
        /// </summary>
        public int SetCurrentMode(byte byMode)
        {
            m_byCurrentMode = byMode;
            return 0;
        }


        /// <summary>
        /// Stores the new control mode and enforces the rule that control mode 1 disables the
        /// hysteresis and Smin controls. comboBox_ClockCtrl is enabled only when the control mode
        /// is 1 and the stored speed control input is 0, the same rule
        /// comboBox_SpeedCtrl_SelectionChanged applies from the other side, so a change to either
        /// list leaves it consistent.
        /// </summary>
        private void comboBox_CtrlMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.byCtrlMode = (byte)comboBox_CtrlMode.SelectedIndex;

            byte byTempCtrlMode = m_sMotorParamCfg.m_sModeSetCfg4.byCtrlMode;
            // Read from the stored field, not the combo box, so the rule still works while
            // comboBox_SpeedCtrl is empty during a load.
            byte byTempSpeedCtrlInput = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySpeedCtrl;

            if (byTempCtrlMode == 0x01)
            {
                comboBox_HysterSel.IsEnabled = false;
                textBox_SminDuty.IsEnabled = false;
                textBox_SminDuty_Display.IsEnabled = false;
                comboBox_SminMode.IsEnabled = false;

                if (byTempSpeedCtrlInput == 0x00)
                {
                    comboBox_ClockCtrl.IsEnabled = true;
                }
                else
                    comboBox_ClockCtrl.IsEnabled = false;
            }
            else
            {
                // Leaving mode 1 re-enables the Smin controls and rewrites both Smin text boxes
                // from the stored bySminDuty, which discards any text not yet accepted.
                comboBox_HysterSel.IsEnabled = true;
                textBox_SminDuty.IsEnabled = true;
                textBox_SminDuty_Display.IsEnabled = true;
                byte m_byTempSmin = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminDuty;
                textBox_SminDuty.Text = m_byTempSmin.ToString();

                // For example, a stored 20 shows 25 in the display box.
                float m_floatTemp = (float)(m_byTempSmin * 1.25);
                textBox_SminDuty_Display.Text = m_floatTemp.ToString();

                comboBox_SminMode.IsEnabled = true;
                comboBox_ClockCtrl.IsEnabled = false;

            }
        }


        /// <summary>
        /// Like most handlers below, this only stores the new index as a byte in its field, with no
        /// effect on other controls.
        /// </summary>
        private void comboBox_HSMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.byHSMode = (byte)comboBox_HSMode.SelectedIndex;
        }

        private void comboBox_PCF_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.byPCF = (byte)comboBox_PCF.SelectedIndex;
        }

        /// <summary>
        /// Stores the drive mode and enables only the controls that belong to it. Index 1 enables
        /// the SBLDC configuration, PWM change and narrow lists and leaves the slopes to the SBLDC
        /// configuration; index 4 enables the start, sine cross, single ZCP free-wheeling, early
        /// limit, wide ZCP and ZCP window lists; every other index, including 0, 2 and 3, disables
        /// all of them. Disabled controls keep their selections and stored values.
        /// </summary>
        private void comboBox_DriveMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.byDriveMode = (byte)comboBox_DriveMode.SelectedIndex;

            byte byTempDrive = m_sMotorParamCfg.m_sModeSetCfg4.byDriveMode;
            // Read from the stored field so the slope rule here matches
            // comboBox_SBLDC_Config_SelectionChanged.
            byte byTempConfig = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCConfig;



            if (byTempDrive == 0x01)
            {
                comboBox_SBLDC_Config.IsEnabled = true;
                comboBox_PWM_Chg_SBLDC.IsEnabled = true;
                comboBox_SBLDC_Narrow.IsEnabled = true;

                comboBox_SBLDC_Start.IsEnabled = false;
                comboBox_Sine_Cross.IsEnabled = false;
                comboBox_Single_ZCP_FreeWheeling.IsEnabled = false;
                comboBox_Early_Limit.IsEnabled = false;
                comboBox_PWM_Wide_ZCP.IsEnabled = false;
                comboBox_ZCP_Window_Synct.IsEnabled = false;

                // Slopes need both drive mode 1 and SBLDC configuration 1; for drive mode 1 with
                // configuration 0 they stay disabled.
                if (byTempConfig == 0x01)
                {
                    comboBox_SBLDC_F_Slope.IsEnabled = true;
                    comboBox_SBLDC_R_Slope.IsEnabled = true;
                }
                else
                {
                    comboBox_SBLDC_F_Slope.IsEnabled = false;
                    comboBox_SBLDC_R_Slope.IsEnabled = false;
                }
            }
            else if (byTempDrive == 0x04)
            {
                comboBox_SBLDC_Config.IsEnabled = false;
                comboBox_PWM_Chg_SBLDC.IsEnabled = false;
                comboBox_SBLDC_Narrow.IsEnabled = false;
                comboBox_SBLDC_F_Slope.IsEnabled = false;
                comboBox_SBLDC_R_Slope.IsEnabled = false;

                comboBox_SBLDC_Start.IsEnabled = true;
                comboBox_Sine_Cross.IsEnabled = true;
                comboBox_Single_ZCP_FreeWheeling.IsEnabled = true;
                comboBox_Early_Limit.IsEnabled = true;
                comboBox_PWM_Wide_ZCP.IsEnabled = true;
                comboBox_ZCP_Window_Synct.IsEnabled = true;
            }
            else
            {
                comboBox_SBLDC_Config.IsEnabled = false;
                comboBox_PWM_Chg_SBLDC.IsEnabled = false;
                comboBox_SBLDC_Narrow.IsEnabled = false;
                comboBox_SBLDC_F_Slope.IsEnabled = false;
                comboBox_SBLDC_R_Slope.IsEnabled = false;

                comboBox_SBLDC_Start.IsEnabled = false;
                comboBox_Sine_Cross.IsEnabled = false;
                comboBox_Single_ZCP_FreeWheeling.IsEnabled = false;
                comboBox_Early_Limit.IsEnabled = false;
                comboBox_PWM_Wide_ZCP.IsEnabled = false;
                comboBox_ZCP_Window_Synct.IsEnabled = false;

            }

        }

        /// <summary>
        /// Applies the same slope rule as comboBox_DriveMode_SelectionChanged: slopes are enabled
        /// only when the configuration is 1 and the stored drive mode is 1, so under drive mode 4 a
        /// configuration of 1 still leaves them disabled.
        /// </summary>
        private void comboBox_SBLDC_Config_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCConfig = (byte)comboBox_SBLDC_Config.SelectedIndex;
            byte m_byCtrlDriveMode = m_sMotorParamCfg.m_sModeSetCfg4.byDriveMode;
            byte m_byEn = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCConfig;


            if ((m_byEn == 0x01) && (m_byCtrlDriveMode == 0x01))
            {
                comboBox_SBLDC_F_Slope.IsEnabled = true;
                comboBox_SBLDC_R_Slope.IsEnabled = true;
            }
            else
            {
                comboBox_SBLDC_F_Slope.IsEnabled = false;
                comboBox_SBLDC_R_Slope.IsEnabled = false;
            }
        }

        /// <summary>
        /// Slope index is stored as is, 0 to 7, equal to the digit shown.
        /// </summary>
        private void comboBox_SBLDC_F_Slope_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCFSlope = (byte)comboBox_SBLDC_F_Slope.SelectedIndex;
        }

        private void comboBox_SBLDC_R_Slope_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCRSlope = (byte)comboBox_SBLDC_R_Slope.SelectedIndex;
        }

        private void comboBox_PWM_Chg_SBLDC_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.byPWMChgSBLDC = (byte)comboBox_PWM_Chg_SBLDC.SelectedIndex;
        }

        private void comboBox_SBLDC_Narrow_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCNarrow = (byte)comboBox_SBLDC_Narrow.SelectedIndex;
        }

        private void comboBox_SBLDC_Start_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCStart = (byte)comboBox_SBLDC_Start.SelectedIndex;
        }

        private void comboBox_Sine_Cross_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.bySineCross = (byte)comboBox_Sine_Cross.SelectedIndex;
        }

        private void comboBox_Single_ZCP_FreeWheelinge_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.bySingleZCPFreeWheeling = (byte)comboBox_Single_ZCP_FreeWheeling.SelectedIndex;
        }

        private void comboBox_Early_Limit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.byEarlyLimit = (byte)comboBox_Early_Limit.SelectedIndex;
        }

        private void comboBox_PWM_Wide_ZCP_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.byPWMWideZCP = (byte)comboBox_PWM_Wide_ZCP.SelectedIndex;
        }

        private void comboBox_ZCP_Window_Synct_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.byZCPWindowSynct = (byte)comboBox_ZCP_Window_Synct.SelectedIndex;
        }

        private void comboBox_Gate_PWM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sModeSetCfg4.byGatePWM = (byte)comboBox_Gate_PWM.SelectedIndex;
        }

        /// <summary>
        /// Stores the speed control input. Input 0 disables comboBox_VSpeed_Range_Set and enables
        /// comboBox_ClockCtrl only in control mode 1; any other input enables the range list and
        /// disables comboBox_ClockCtrl.
        /// </summary>
        private void comboBox_SpeedCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySpeedCtrl = (byte)comboBox_SpeedCtrl.SelectedIndex;

            byte byTempSpeedCtrlInput = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySpeedCtrl;
            byte byTempCtrlModeSet = m_sMotorParamCfg.m_sModeSetCfg4.byCtrlMode;

            if (byTempSpeedCtrlInput == 0x00)
            {
                comboBox_VSpeed_Range_Set.IsEnabled = false;

                if (byTempCtrlModeSet == 0x01)
                    comboBox_ClockCtrl.IsEnabled = true;
                else
                    comboBox_ClockCtrl.IsEnabled = false;
            }
            else
            {
                comboBox_VSpeed_Range_Set.IsEnabled = true;
                comboBox_ClockCtrl.IsEnabled = false;
            }
        }

        private void comboBox_ClockCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byClockCtrl = (byte)comboBox_ClockCtrl.SelectedIndex;
        }

        private void comboBox_VSpeed_Range_Set_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byVSpeedRangeSet = (byte)comboBox_VSpeed_Range_Set.SelectedIndex;
        }

        /// <summary>
        /// Stores the list index, which is one less than the number shown.
        /// </summary>
        private void comboBox_SkewSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySkewSet = (byte)comboBox_SkewSet.SelectedIndex;
        }

        private void comboBox_HysterSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byHysterSel = (byte)comboBox_HysterSel.SelectedIndex;
        }

        /// <summary>
        /// Records a transition of the Smin mode in byRunStopChFlag before storing the new mode: 0
        /// to 1 sets the flag to 1, 1 to 0 sets it to 2, and anything else, including reselecting
        /// the same mode, leaves it 0. The old mode has to be read before the field is overwritten,
        /// which is why the store comes last. For example, a stored 0 and a new selection of 1 give
        /// flag 1 and bySminMode 1.
        /// </summary>
        private void comboBox_SminMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            byte byNewSminMode = (byte)comboBox_SminMode.SelectedIndex;
            byte byOldSminMode = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminMode;
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byRunStopChFlag = 0;

            if ((byOldSminMode == 0x00) && (byNewSminMode == 0x01))
                m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byRunStopChFlag = 1;
            else if ((byOldSminMode == 0x01) && (byNewSminMode == 0x00))
                m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byRunStopChFlag = 2;
            
            byOldSminMode = byNewSminMode;
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminMode = byOldSminMode;
        }

        private void comboBox_PWM_Reset_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byPWMResetEn = (byte)comboBox_PWM_Reset.SelectedIndex;
        }

        /// <summary>
        /// textBox_StallCycle is editable only while stall disable is index 0.
        /// </summary>
        private void comboBox_StallDisable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sLockCfg4.byStallDisable = (byte)comboBox_StallDisable.SelectedIndex;

            if (m_sMotorParamCfg.m_sLockCfg4.byStallDisable == 0x00)
                textBox_StallCycle.IsEnabled = true;
            else
                textBox_StallCycle.IsEnabled = false;
        }

        private void comboBox_StallDelay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sLockCfg4.byStallDelay = (byte)comboBox_StallDelay.SelectedIndex;
        }

        /// <summary>
        /// comboBox_StallRebootMode is enabled only while stall reboot is index 1.
        /// </summary>
        private void comboBox_StallReboot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sLockCfg4.byStallReboot = (byte)comboBox_StallReboot.SelectedIndex;

            if (m_sMotorParamCfg.m_sLockCfg4.byStallReboot == 0x01)
                comboBox_StallRebootMode.IsEnabled = true;
            else
                comboBox_StallRebootMode.IsEnabled = false;
        }

        private void comboBox_StallRebootMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sLockCfg4.byStallRebootMode = (byte)comboBox_StallRebootMode.SelectedIndex;
        }

        /// <summary>
        /// Index 0 enables the OCP value box and the restart list and refreshes the box text from
        /// byValueSet: OCPValue0 for value set 0, OCPValue1 for any other value. Any other index
        /// disables both and leaves the text unchanged.
        /// </summary>
        private void comboBox_OCPEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPEn = (byte)comboBox_OCPEn.SelectedIndex;

            byte byTempOCPEn = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPEn;
            // byValueSet belongs to the current limit block but also chooses the OCP value text.
            byte byTempOCPValue = m_sMotorParamCfg.m_sILimitCfg4.byValueSet;


            if (byTempOCPEn == 0x00)
            {
                textBox_OCPValue.IsEnabled = true;
                comboBox_OCPRestart.IsEnabled = true;

                if (byTempOCPValue == 0x00)
                    textBox_OCPValue.Text = (string)this.FindResource("OCPValue0");
                else
                    textBox_OCPValue.Text = (string)this.FindResource("OCPValue1");
            }
            else
            {
                textBox_OCPValue.IsEnabled = false;
                comboBox_OCPRestart.IsEnabled = false;
            }
        }

        private void comboBox_OCPRestart_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPRestart = (byte)comboBox_OCPRestart.SelectedIndex;
        }

        /// <summary>
        /// comboBox_UVStall is enabled only for index 0, which because of the reversed entries is
        /// the PWMResetEn1 text.
        /// </summary>
        private void comboBox_UVEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVEn = (byte)comboBox_UVEn.SelectedIndex;

            if (m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVEn == 0x00)
                comboBox_UVStall.IsEnabled = true;
            else
                comboBox_UVStall.IsEnabled = false;
        }

        private void comboBox_UVStall_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVStall = (byte)comboBox_UVStall.SelectedIndex;
        }

        /// <summary>
        /// Index 1 enables the mode and skew lists, and enables comboBox_ILimitValue only if the
        /// stored byILimitPin is also 1; any other index disables all three.
        /// comboBox_ILimitPin_SelectionChanged applies the same two-field rule to
        /// comboBox_ILimitValue.
        /// </summary>
        private void comboBox_ILimitCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sILimitCfg4.byILimitCtrl = (byte)comboBox_ILimitCtrl.SelectedIndex;

            byte byTempILimitCtrl = m_sMotorParamCfg.m_sILimitCfg4.byILimitCtrl;
            byte byTempILimitPin = m_sMotorParamCfg.m_sILimitCfg4.byILimitPin;

            if (byTempILimitCtrl == 0x01)
            {
                comboBox_ILimitMode.IsEnabled = true;
                comboBox_ILimitSkew.IsEnabled = true;

                if (byTempILimitPin == 0x01)
                    comboBox_ILimitValue.IsEnabled = true;
                else
                    comboBox_ILimitValue.IsEnabled = false;
            }
            else
            {
                comboBox_ILimitMode.IsEnabled = false;
                comboBox_ILimitSkew.IsEnabled = false;
                comboBox_ILimitValue.IsEnabled = false;
            }
        }

        private void comboBox_ILimitPinSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sILimitCfg4.byILimitPinSet = (byte)comboBox_ILimitPinSet.SelectedIndex;
        }

        /// <summary>
        /// comboBox_ILimitValue is enabled only when both byILimitCtrl and byILimitPin are 1.
        /// </summary>
        private void comboBox_ILimitPin_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sILimitCfg4.byILimitPin = (byte)comboBox_ILimitPin.SelectedIndex;

            byte byTempILimitCtrl = m_sMotorParamCfg.m_sILimitCfg4.byILimitCtrl;
            byte byTempILimitPin = m_sMotorParamCfg.m_sILimitCfg4.byILimitPin;

            if ((byTempILimitCtrl == 0x01) && (byTempILimitPin == 0x01))
            {
                comboBox_ILimitValue.IsEnabled = true;
            }
            else
            {
                comboBox_ILimitValue.IsEnabled = false;
            }
        }

        /// <summary>
        /// Stores the value set, rebuilds the internal current limit list for it, and sets the OCP
        /// value text to OCPValue0 for 0 and OCPValue1 otherwise. Unlike
        /// comboBox_OCPEn_SelectionChanged, this updates the text whether or not the OCP value box
        /// is enabled.
        /// </summary>
        private void comboBox_ValueSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sILimitCfg4.byValueSet = (byte)comboBox_ValueSet.SelectedIndex;
            byte m_byTempOCPValueSet = m_sMotorParamCfg.m_sILimitCfg4.byValueSet;
            // Must come after the store above, because InterILimitValueSelection reads byValueSet
            // to decide which four entries to load.
            InterILimitValueSelection();

            if (m_byTempOCPValueSet == 0x00)
                textBox_OCPValue.Text = (string)this.FindResource("OCPValue0");
            else
                textBox_OCPValue.Text = (string)this.FindResource("OCPValue1");

        }

        /// <summary>
        /// Stores the position within the current four-entry list; the same index names a different
        /// entry once InterILimitValueSelection swaps the list.
        /// </summary>
        private void comboBox_ILimitValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sILimitCfg4.byInterILimitVal = (byte)comboBox_ILimitValue.SelectedIndex;
        }

        private void comboBox_ILimitMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sILimitCfg4.byILimitMode = (byte)comboBox_ILimitMode.SelectedIndex;
        }

        private void comboBox_ILimitSkew_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sILimitCfg4.byILimitSkew = (byte)comboBox_ILimitSkew.SelectedIndex;
        }

        /// <summary>
        /// Replaces the entries of comboBox_ILimitValue with the four InterILimitValue0xx texts for
        /// value set 0, or the four 1xx texts for any other value set, then reselects the
        /// previously stored byInterILimitVal so the same position stays chosen in the new list.
        /// For example, index 2 selects InterILimitValue010 under set 0 and InterILimitValue110
        /// under set 1. Always returns 0.
        /// </summary>
        private int InterILimitValueSelection()
        {
            // Saved before Clear because clearing drops the selection, and
            // comboBox_ILimitValue_SelectionChanged writes the selected index into this same
            // field.
            byte m_byTempILimitValue = m_sMotorParamCfg.m_sILimitCfg4.byInterILimitVal;
            byte m_byTempValueSet = m_sMotorParamCfg.m_sILimitCfg4.byValueSet;

            comboBox_ILimitValue.Items.Clear();

            if (m_byTempValueSet == 0x00)
            {
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue000"));
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue001"));
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue010"));
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue011"));
            }
            else
            {
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue100"));
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue101"));
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue110"));
                comboBox_ILimitValue.Items.Add((string)this.FindResource("InterILimitValue111"));
            }

            // Puts the saved value back in case a selection change during Clear or Add overwrote
            // it.
            m_sMotorParamCfg.m_sILimitCfg4.byInterILimitVal = m_byTempILimitValue;
            comboBox_ILimitValue.SelectedIndex = m_sMotorParamCfg.m_sILimitCfg4.byInterILimitVal;

            return 0;

        }


        /// <summary>
        /// Accepts a Smin duty typed into the box when Return is pressed. Only a number from 0 to
        /// 63 updates the scaled display and bySminDuty; on a rejected entry
        /// CheckSminDutyValidation has already shown a message and reset the text, and nothing is
        /// stored.
        /// </summary>
        private void textBox_SminDuty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int iRet = 0;
                iRet = CheckSminDutyValidation();
                if (iRet != 0)
                    return;

                // The check has just parsed this same text successfully, so this parse does not
                // fail.
                byte m_byTempSmin = byte.Parse(textBox_SminDuty.Text);

                float m_floatTemp = (float)(m_byTempSmin * 1.25);
                textBox_SminDuty_Display.Text = m_floatTemp.ToString();

                m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminDuty = m_byTempSmin;
            }
        }

        /// <summary>
        /// Same acceptance as the Return key path, so leaving the box also commits a valid entry.
        /// </summary>
        private void textBox_SminDuty_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            iRet = CheckSminDutyValidation();
            if (iRet != 0)
                return;

            byte m_byTempSmin = byte.Parse(textBox_SminDuty.Text);

            float m_floatTemp = (float)(m_byTempSmin * 1.25);
            textBox_SminDuty_Display.Text = m_floatTemp.ToString();

            m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminDuty = m_byTempSmin;
        }

        /// <summary>
        /// Returns 0 when the text parses as a byte no larger than 63, otherwise shows a message
        /// and returns 1. byte.Parse throws for empty, non-numeric, negative or above-255 text,
        /// which the catch turns into the same message; 64 to 255 parse and fail the range test.
        /// After a rejection the text is reset to the stored bySminDuty when m_byIsLoadDefault is
        /// 1, or to the TextBox_SminDuty_Default resource otherwise.
        /// </summary>
        private int CheckSminDutyValidation()
        {
            int iRet = 0;
            string str = textBox_SminDuty.Text;

            try
            {
                byte btTemp = byte.Parse(str);

                if ((btTemp < 0) || (btTemp > 63))
                {
                    MessageBox.Show("invalid value,please input dacimal integer butween 0 and 63.");
                    iRet = 1;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("invalid value,please input dacimal integer butween 0 and 63.");
                iRet = 1;
            }

            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 0x01)
                    textBox_SminDuty.Text = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminDuty.ToString();
                else
                    textBox_SminDuty.Text = (string)this.FindResource("TextBox_SminDuty_Default");
            }
            return iRet;
        }

        /// <summary>
        /// Checks the stall cycle against 1 to 31 with the same parse-and-range steps and resets
        /// rejected text by the same m_byIsLoadDefault rule, using the TextBox_StallCycle_Default3
        /// resource. It then stores the box's text into byStallCycle in every case, so after a
        /// rejection the reset value is what gets stored. For example, typing 40 shows the message,
        /// and with m_byIsLoadDefault 1 both box and field return to the previously stored cycle.
        /// </summary>
        private void textBox_StallCycle_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            string str = textBox_StallCycle.Text;

            try
            {
                byte btTemp = byte.Parse(str);

                // 0 and 32 to 255 parse but fail here; unlike the Smin duty check, 0 is rejected.
                if ((btTemp < 1) || (btTemp > 31))
                {
                    MessageBox.Show("invalid value,please input decimal integer between 1 and 31.");
                    iRet = 1;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("invalid value,please input decimal integer between 1 and 31.");
                iRet = 1;
            }

            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 0x01)
                    textBox_StallCycle.Text = m_sMotorParamCfg.m_sLockCfg4.byStallCycle.ToString();
                else
                    textBox_StallCycle.Text = (string)this.FindResource("TextBox_StallCycle_Default3");
            }

            // Runs on both paths, after any reset, so byStallCycle always follows what the box
            // ends up showing.
            m_sMotorParamCfg.m_sLockCfg4.byStallCycle = byte.Parse(this.textBox_StallCycle.Text);
        }







    }
}
