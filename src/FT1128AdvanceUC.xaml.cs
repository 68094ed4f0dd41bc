/*
 * Edits a motor parameter object through a WPF user control. Combo boxes take their entries from
 * string resources and their selected index from byte codes in the object's sub-structures, while
 * text boxes show raw codes beside derived display values. UpdateParaToUI fetches the object from
 * the main window, then ClearUIContent and UpdateUserConfigToUI rebuild the screen from it;
 * LoadDefaultConfig fills hard-coded defaults and hands the result back through ConverUIToParam.
 * Selection handlers write indices straight into the object and enable or disable dependent
 * controls. Text boxes are validated on Enter or focus loss, restored on rejection, then stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// FT1128AdvanceUC.xaml 的交互逻辑
    /// </summary>
    public partial class FT1128AdvanceUC : UserControl
    {
        /// <summary>
        /// Main window taken from Application.Current in the constructor. UpdateParaToUI reads the
        /// parameter object from it, and ConverUIToParam assigns the edited object back to it.
        /// </summary>
        private MainWindow m_mainWindow;
        public MainWindow mainWindow
        {
            get { return m_mainWindow; }
            set { m_mainWindow = value; }
        }

        /// <summary>
        /// Parameter object that the selection handlers, display helpers and validators read and
        /// write. It stays unset until UpdateParaToUI runs, so that call has to come before
        /// UpdateUserConfigToUI, LoadDefaultConfig or any handler.
        /// </summary>
        private ParamStructureDef m_paramCfg;
        public ParamStructureDef m_sMotorParamCfg
        {
            get { return m_paramCfg; }
            set { m_paramCfg = value; }
        }
        /// <summary>
        /// Set to 1 by UpdateUserConfigToUI and to 0 by the constructor and LoadDefaultConfig.
        /// CheckRPIDutyValidation and the similar checks read it when they reject input: 1 puts
        /// back the value held in m_sMotorParamCfg, 0 puts back a default string from the
        /// resources.
        /// </summary>
        byte m_byIsLoadDefault = 0x00;
        byte m_byCurrentMode = 0x00;

        public FT1128AdvanceUC()
        {
            InitializeComponent();
            // The cast throws InvalidCastException if the application's main window is not a
            // MainWindow, so this control assumes it is hosted by that window.
            this.mainWindow = (MainWindow)Application.Current.MainWindow;
            //默认为非重新加载状态
            m_byIsLoadDefault = 0x00;
        }

        /// <summary>
        /// Empties the entry lists that UpdateUserConfigToUI and LoadDefaultConfig refill; both
        /// only append, so skipping this would repeat entries. Emptying a list drops its selection
        /// to -1, and a selection handler that casts that -1 to byte gets 0xFF. Text boxes keep
        /// their text. The return value is true in all cases.
        /// </summary>
        public bool ClearUIContent()
        {
            this.comboBox_RPIExtEn.Items.Clear();
            this.comboBox_OffsetEn.Items.Clear();
            this.comboBox_RPICycle.Items.Clear();
            this.comboBox_StartSkewTimes.Items.Clear();

            this.comboBox_StallDisableEn.Items.Clear();
            this.comboBox_StallDelay.Items.Clear();
            this.comboBox_StallRebootEn.Items.Clear();
            this.comboBox_StallRebootMode.Items.Clear();

            this.comboBox_LAFixedEn.Items.Clear();
            this.comboBox_OPGainEn.Items.Clear();

            //1128 added
            this.comboBox_TsdEn.Items.Clear();
            this.comboBox_FREx.Items.Clear();
            this.comboBox_FRDelSet.Items.Clear();
            this.comboBox_FRDelay.Items.Clear();
            this.comboBox_Cl100RPM.Items.Clear();
            this.comboBox_BrakeSet.Items.Clear();
            this.comboBox_DeadZone.Items.Clear();

            this.comboBox_FGFlowEn.Items.Clear();
            this.comboBox_FG3FlowEn.Items.Clear();
            this.comboBox_FGMD.Items.Clear();

            this.comboBox_SyncRectEn.Items.Clear();
            this.comboBox_VoltageProtect.Items.Clear();
            this.comboBox_SminMcuSet.Items.Clear();
            this.comboBox_FgRdPue.Items.Clear();

            this.comboBox_VThermalDeteEn.Items.Clear();
            this.comboBox_Thermal100Update.Items.Clear();
            this.comboBox_ThermalDeteHyst.Items.Clear();

            //1128 added end

            return true;
        }

        public int UpdateParaToUI()
        {
            // Only the reference is fetched here; nothing on screen changes until
            // UpdateUserConfigToUI runs. The return value is 0 in all cases.
            m_sMotorParamCfg = this.mainWindow.m_sMotorParamCfg;
            return 0;
        }

        /// <summary>
        /// Appends entries to the combo boxes, selects the index stored for each, and writes raw
        /// codes and derived values into the text boxes. It does not clear the lists, so
        /// ClearUIContent must come first. Several selections made here raise handlers that
        /// recompute a display from a text box, which is why those text boxes are filled before the
        /// matching SelectedIndex is set.
        /// </summary>
        public bool UpdateUserConfigToUI()
        {
            int i = 0;
            m_byIsLoadDefault = 0x01;

            this.comboBox_RPIExtEn.Items.Add(this.FindResource("RPIExtEn0") as string);
            this.comboBox_RPIExtEn.Items.Add(this.FindResource("RPIExtEn1") as string);
            string strHex;
            byte RPIExtEn = m_sMotorParamCfg.m_sRPICfg.byRPIExtEn;
            // The stored byte is used directly as the list index, so the order in which the
            // resources are added defines what each code means: index 0 is the first entry added.
            this.comboBox_RPIExtEn.SelectedIndex = RPIExtEn;

            this.comboBox_OffsetEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_OffsetEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            byte byRPIOffsetEn = m_sMotorParamCfg.m_sRPICfg.byRPIOffsetEn;

            byte byRPIDuty = m_sMotorParamCfg.m_sRPICfg.byRPIDuty;
            textBox_RPIDuty.Text = byRPIDuty.ToString();
            // The duty display is 1.25 × duty, plus 21.25 when the offset flag is 1. Example: duty
            // 8 with offset 0 gives 10.00; with offset 1 it gives 31.25.
            float fTemp = (float)(1.25 * byRPIDuty + 21.25 * byRPIOffsetEn);
            strHex = string.Format("{0:N2}", fTemp);
            textBox_RPIDuty_Display.Text = strHex;

            // This comes after textBox_RPIDuty is filled because
            // comboBox_OffsetEn_SelectionChanged calls HandleRPIDutyShow, which reads that text
            // box; filling it first makes that recompute use the stored duty.
            this.comboBox_OffsetEn.SelectedIndex = byRPIOffsetEn;

            // After ClearUIContent this list is empty. RPICycleSelection below rebuilds it as the
            // FG or RD list chosen by bySminMode and then reapplies the stored index.
            this.comboBox_RPICycle.SelectedIndex = (int)m_sMotorParamCfg.m_sRPICfg.byRPICycle;
            RPICycleSelection();

            byte byStartSkew = m_sMotorParamCfg.m_sRPICfg.byStartSkew;
            textBox_StartSkew.Text = byStartSkew.ToString();
            // The eight entries come from resources StartSkewTime0 to StartSkewTime7, and
            // byStartSkewTimes is the index into them.
            for (i = 0; i < 8; i++)
            {
                strHex = "StartSkewTime" + i;
                this.comboBox_StartSkewTimes.Items.Add(this.FindResource(strHex) as string);
            }
            this.comboBox_StartSkewTimes.SelectedIndex = (int)m_sMotorParamCfg.m_sRPICfg.byStartSkewTimes;


            this.comboBox_StallDisableEn.Items.Add(this.FindResource("StallDisableEn0") as string);
            this.comboBox_StallDisableEn.Items.Add(this.FindResource("StallDisableEn1") as string);
            this.comboBox_StallDisableEn.SelectedIndex = (int)m_sMotorParamCfg.m_sLockCfg.byStallDisableEn;

            // The sixteen entries come from resources StallDelay0 to StallDelay15, indexed by
            // byStallDelay.
            for (i = 0; i < 16; i++)
            {
                strHex = "StallDelay" + i;
                this.comboBox_StallDelay.Items.Add(this.FindResource(strHex) as string);
            }
            this.comboBox_StallDelay.SelectedIndex = (int)m_sMotorParamCfg.m_sLockCfg.byStallDelay;

            // The reboot-enable list reuses the PWMResetEn strings with entry 0 first. Index 1
            // enables comboBox_StallRebootMode in the reboot-enable selection handler.
            this.comboBox_StallRebootEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_StallRebootEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_StallRebootEn.SelectedIndex = (int)m_sMotorParamCfg.m_sLockCfg.byStallRebootEn;

            this.comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn0") as string);
            this.comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn1") as string);
            this.comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn2") as string);
            this.comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn3") as string);
            this.comboBox_StallRebootMode.SelectedIndex = (int)m_sMotorParamCfg.m_sLockCfg.byStallRebootMode;

            // The LAFixedEn list puts PWMResetEn1 first, so code 0 shows that string and code 1
            // shows PWMResetEn0. OPGainEn and TsdEn below use the same reversed order.
            this.comboBox_LAFixedEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_LAFixedEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_LAFixedEn.SelectedIndex = (int)m_sMotorParamCfg.m_sLeadAngleCfg.byLAFixedEn;

            byte byLAMin = m_sMotorParamCfg.m_sLeadAngleCfg.byLAMin;
            textBox_LAMin.Text = byLAMin.ToString();

            byte byIDCMin = m_sMotorParamCfg.m_sLeadAngleCfg.byIDCMin;
            textBox_IDCMin.Text = byIDCMin.ToString();
            // HandleIDCMinShow parses textBox_IDCMin, writes the scaled display and stores the
            // byte back. After ClearUIContent, comboBox_OPGainEn has no selection yet at this
            // point. Setting its index further down runs the OPGainEn handler, which redoes this
            // display with the final gain choice.
            HandleIDCMinShow();

            byte byLAMax = m_sMotorParamCfg.m_sLeadAngleCfg.byLAMax;
            // textBox_IDCMax holds byLAMax, the upper cap that CalcLATotalVal applies to the
            // computed angle.
            textBox_IDCMax.Text = byLAMax.ToString();

            byte byIDCStep = m_sMotorParamCfg.m_sLeadAngleCfg.byIDCStep;
            textBox_IDCStep.Text = byIDCStep.ToString();
            // HandleIDCStepShow parses textBox_IDCStep, shows the scaled value and stores the step
            // back into byIDCStep.
            HandleIDCStepShow();

            float fLATotalVal = m_sMotorParamCfg.m_sLeadAngleCfg.fLATotalVal;
            strHex = string.Format("{0:N2}", fLATotalVal);
            // Shown with two decimals, so 0.2 appears as 0.20. CalcLATotalVal parses this text
            // back, so it must be set before that call.
            textBox_LATotal.Text = strHex;
            // The angle display is computed here only when byLAFixedEn is 1.
            if ((m_sMotorParamCfg.m_sLeadAngleCfg.byLAFixedEn) == 0x01)
                CalcLATotalVal();

            this.comboBox_OPGainEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_OPGainEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            // Selecting the stored gain raises comboBox_OPGainEn_SelectionChanged. That handler
            // redoes the IDC min and step displays, and it resets textBox_LATotal to its resource
            // default if the stored total lies outside the range allowed for this gain.
            this.comboBox_OPGainEn.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byOpGainEn;

            //1128 added
            this.comboBox_TsdEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_TsdEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_TsdEn.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byTsdEn;

            this.comboBox_FREx.Items.Add(this.FindResource("OtherFREx0") as string);
            this.comboBox_FREx.Items.Add(this.FindResource("OtherFREx1") as string);
            this.comboBox_FREx.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byFREx;

            this.comboBox_FRDelSet.Items.Add(this.FindResource("FRDelSet0") as string);
            this.comboBox_FRDelSet.Items.Add(this.FindResource("FRDelSet1") as string);
            this.comboBox_FRDelSet.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byFRDelSet;

            // FR delay entries are the numbers 0 to 15 as text, so the selected index equals the
            // delay code.
            for (i = 0; i < 16; i++)
            {
                strHex = i.ToString();
                this.comboBox_FRDelay.Items.Add(strHex);
            }
            byte byFRDelay = m_sMotorParamCfg.m_sOtherCfg.byFRDelay;
            this.comboBox_FRDelay.SelectedIndex = byFRDelay;

            this.comboBox_Cl100RPM.Items.Add(this.FindResource("CL100Rpm0") as string);
            this.comboBox_Cl100RPM.Items.Add(this.FindResource("CL100Rpm1") as string);
            // byCL100Rpm is read here but selected only after textBox_BrakeSpeed is filled.
            // comboBox_Cl100RPM_SelectionChanged calls HandleBrakeSpeedShow, which parses that
            // text box.
            byte byCL100Rpm = m_sMotorParamCfg.m_sOtherCfg.byCL100Rpm;

            this.comboBox_BrakeSet.Items.Add(this.FindResource("BrakeSet0") as string);
            this.comboBox_BrakeSet.Items.Add(this.FindResource("BrakeSet1") as string);
            this.comboBox_BrakeSet.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byBrakeSet;

            // BrakeSpeed
            byte byBrakeSpeed = m_sMotorParamCfg.m_sOtherCfg.byBrakeSpeed;
            textBox_BrakeSpeed.Text = byBrakeSpeed.ToString();

            // The brake display is code × (1 + CL100Rpm) × 50. Example: code 4 gives 200 with
            // CL100Rpm 0 and 400 with CL100Rpm 1. The largest accepted code, 254, gives 25400,
            // which fits in a ushort.
            ushort iTempBrakeSpeed = (ushort)(byBrakeSpeed * (1 + byCL100Rpm) * 50);
            strHex = iTempBrakeSpeed.ToString();
            textBox_BrakeSpeed_Display.Text = strHex;
            this.comboBox_Cl100RPM.SelectedIndex = byCL100Rpm;

            // FlowSpeed UI
            byte byFlowSpeed = m_sMotorParamCfg.m_sOtherCfg.byFlowSpeed;
            textBox_FlowSpeed.Text = byFlowSpeed.ToString();

            // The flow display is 381 / (4 × code), computed in double arithmetic. Example: code 6
            // gives 381 / 24 = 15.875, shown to two decimals. A stored code of 0 divides by zero
            // in floating point, which yields infinity rather than an exception.
            float fFlSpeedDisplay = (float)(381 / (4.0 * byFlowSpeed));
            strHex = string.Format("{0:N2}", fFlSpeedDisplay);
            textBox_FlowSpeed_Display.Text = strHex;

            this.comboBox_DeadZone.Items.Add(this.FindResource("DeadZone0") as string);
            this.comboBox_DeadZone.Items.Add(this.FindResource("DeadZone1") as string);
            this.comboBox_DeadZone.Items.Add(this.FindResource("DeadZone2") as string);
            this.comboBox_DeadZone.Items.Add(this.FindResource("DeadZone3") as string);
            this.comboBox_DeadZone.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byDeadZone;


            this.comboBox_FGFlowEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_FGFlowEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_FGFlowEn.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byFGFlowEn;

            this.comboBox_FG3FlowEn.Items.Add(this.FindResource("FG3FlowEn0") as string);
            this.comboBox_FG3FlowEn.Items.Add(this.FindResource("FG3FlowEn1") as string);
            this.comboBox_FG3FlowEn.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byFG3FlowEn;

            // The nine entries come from resources FGMulDiv0 to FGMulDiv8, indexed by byFGMulDiv.
            for (i = 0; i < 9; i++)
            {
                strHex = "FGMulDiv" + i;
                this.comboBox_FGMD.Items.Add(this.FindResource(strHex) as string);
            }
            this.comboBox_FGMD.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byFGMulDiv;

            byte byRdDelay = m_sMotorParamCfg.m_sOtherCfg.byRdDelay;
            textBox_RDDelay.Text = byRdDelay.ToString();
            // The RD display is half the code: code 2 shows 1.00 and code 63 shows 31.50.
            float fRDDelayDisplay = (float)(byRdDelay / 2.0);
            strHex = string.Format("{0:N2}", fRDDelayDisplay);
            textBox_RDDelay_Display.Text = strHex;

            this.comboBox_SyncRectEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_SyncRectEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_SyncRectEn.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.bySyncRectEn;

            this.comboBox_VoltageProtect.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_VoltageProtect.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_VoltageProtect.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byVoltageProtect;

            this.comboBox_SminMcuSet.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_SminMcuSet.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_SminMcuSet.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.bySminMcuSel;

            this.comboBox_FgRdPue.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_FgRdPue.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_FgRdPue.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byFgRdPue;

            // The two thermal lists reuse the HallTypeExtSel strings. Index 1 of VThermalDeteEn
            // enables the update and hysteresis combo boxes through its selection handler.
            this.comboBox_VThermalDeteEn.Items.Add(this.FindResource("HallTypeExtSel0") as string);
            this.comboBox_VThermalDeteEn.Items.Add(this.FindResource("HallTypeExtSel1") as string);
            this.comboBox_VThermalDeteEn.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byVThermalDeteEn;

            // Entries start at resource VthermalUpdate1, so byThermalUpdate 0 selects
            // VthermalUpdate1 and byThermalUpdate 2 selects VthermalUpdate3.
            for (i = 1; i < 4; i++)
            {
                strHex = "VthermalUpdate" + i;
                this.comboBox_Thermal100Update.Items.Add(this.FindResource(strHex) as string);
            }
            this.comboBox_Thermal100Update.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byThermalUpdate;

            this.comboBox_ThermalDeteHyst.Items.Add(this.FindResource("HallTypeExtSel0") as string);
            this.comboBox_ThermalDeteHyst.Items.Add(this.FindResource("HallTypeExtSel1") as string);
            this.comboBox_ThermalDeteHyst.SelectedIndex = (int)m_sMotorParamCfg.m_sOtherCfg.byThermalDeteHyst;



            //1128 added end


            //Init Status Display
            InitStatusReg();

            return true;
        }
        public void InitStatusReg()
        {
        }

        /// <summary>
        /// Rebuilds the screen from fixed defaults instead of the stored object. It clears and
        /// refills the lists, selects default indices and sets default codes, then ConverUIToParam
        /// writes the whole screen into m_sMotorParamCfg and hands it to the main window. The
        /// selection handlers raised along the way write into m_sMotorParamCfg, so UpdateParaToUI
        /// must already have set it.
        /// </summary>
        public bool LoadDefaultConfig()
        {
            int i = 0;
            ClearUIContent();

            m_byIsLoadDefault = 0x00;

            this.comboBox_RPIExtEn.Items.Add(this.FindResource("RPIExtEn0") as string);
            this.comboBox_RPIExtEn.Items.Add(this.FindResource("RPIExtEn1") as string);

            string strHex;
            byte RPIExtEn = 0x00;
            this.comboBox_RPIExtEn.SelectedIndex = RPIExtEn;

            this.comboBox_OffsetEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_OffsetEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            byte byRPIOffsetEn = 0x00;
            this.comboBox_OffsetEn.SelectedIndex = byRPIOffsetEn;

            byte byRPIDuty = 0x08;
            textBox_RPIDuty.Text = byRPIDuty.ToString();
            // The default duty 8 with offset 0 displays 1.25 × 8 = 10.00.
            float fTemp = (float)(1.25 * byRPIDuty + 21.25 * byRPIOffsetEn);
            strHex = string.Format("{0:N2}", fTemp);
            textBox_RPIDuty_Display.Text = strHex;

            // This builds the 16-entry FG-style list 0, 2, …, 30. ConverUIToParam at the end calls
            // RPICycleSelection, which rebuilds the list for the mode actually configured.
            for (i = 0; i < 16; i++)
            {
                strHex = (2 * i).ToString();
                this.comboBox_RPICycle.Items.Add(strHex);
            }
            this.comboBox_RPICycle.SelectedIndex = 0x00;

            byte byStartSkew = 0x08;
            textBox_StartSkew.Text = byStartSkew.ToString();
            for (i = 0; i < 8; i++)
            {
                strHex = "StartSkewTime" + i;
                this.comboBox_StartSkewTimes.Items.Add(this.FindResource(strHex) as string);
            }
            // Index 5 selects resource StartSkewTime5.
            this.comboBox_StartSkewTimes.SelectedIndex = 0x05;

            this.comboBox_StallDisableEn.Items.Add(this.FindResource("StallDisableEn0") as string);
            this.comboBox_StallDisableEn.Items.Add(this.FindResource("StallDisableEn1") as string);
            this.comboBox_StallDisableEn.SelectedIndex = 0x00;

            byte byStallCycle = 0x09;
            textBox_StallCycle.Text = byStallCycle.ToString();
            // The default stall code 9 displays 9 / 3 = 3.00. UpdateUserConfigToUI does not set
            // this text box; the StallDisableEn handler refills it from the stored value when its
            // index is other than 1.
            float fStallCycleDisplay = (float)(byStallCycle / 3.0);
            strHex = string.Format("{0:N2}", fStallCycleDisplay);
            textBox_StallCycle_Display.Text = strHex.ToString();

            for (i = 0; i < 16; i++)
            {
                strHex = "StallDelay" + i;
                this.comboBox_StallDelay.Items.Add(this.FindResource(strHex) as string);
            }
            this.comboBox_StallDelay.SelectedIndex = 0x05;

            this.comboBox_StallRebootEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_StallRebootEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_StallRebootEn.SelectedIndex = 0x00;

            this.comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn0") as string);
            this.comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn1") as string);
            this.comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn2") as string);
            this.comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn3") as string);
            this.comboBox_StallRebootMode.SelectedIndex = 0x00;

            this.comboBox_LAFixedEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_LAFixedEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            // Index 0 is the first entry, PWMResetEn1. Through the LAFixedEn handler, this leaves
            // the IDC and LA total boxes disabled.
            this.comboBox_LAFixedEn.SelectedIndex = 0x00;

            byte byLAMin = 0x00;
            textBox_LAMin.Text = byLAMin.ToString();

            byte byIDCMin = 0x00;
            textBox_IDCMin.Text = byIDCMin.ToString();
            // textBox_IDCMin is filled first because HandleIDCMinShow parses it. That call also
            // stores 0 as byIDCMin.
            HandleIDCMinShow();

            // The default LA cap is 0x28, that is 40.
            byte byLAMax = 0x28;
            textBox_IDCMax.Text = byLAMax.ToString();

            byte byIDCStep = 0x05;
            textBox_IDCStep.Text = byIDCStep.ToString();
            // Stores 5 as byIDCStep. The gain list is still empty here, so the display takes the
            // 0.845 branch and shows 115.57. The default gain index 1 chosen below takes the same
            // branch, so the value does not change.
            HandleIDCStepShow();

            float fLATotalVal = 0x00;
            strHex = string.Format("{0:N2}", fLATotalVal);
            strHex = Convert.ToDouble(fLATotalVal).ToString("0.00");
            strHex = fLATotalVal.ToString("0.00");
            textBox_LATotal.Text = strHex;
            // The code from 0.00 is 0, which is at or below any byIDCMin, so the angle display
            // becomes the byLAMin already held in m_sMotorParamCfg. textBox_LAMin is not stored
            // until ConverUIToParam runs.
            CalcLATotalVal();

            this.comboBox_OPGainEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_OPGainEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            // Index 1 is the second entry, PWMResetEn0, because of the reversed order. This gain
            // index also sets the LA total range to 0.00–5.00.
            this.comboBox_OPGainEn.SelectedIndex = 0x01;

            //1128 added
            this.comboBox_TsdEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_TsdEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            // Index 1 selects PWMResetEn0, the second entry in the reversed TsdEn list.
            this.comboBox_TsdEn.SelectedIndex = 0x01;

            this.comboBox_FREx.Items.Add(this.FindResource("OtherFREx0") as string);
            this.comboBox_FREx.Items.Add(this.FindResource("OtherFREx1") as string);
            this.comboBox_FREx.SelectedIndex = 0x01;

            this.comboBox_FRDelSet.Items.Add(this.FindResource("FRDelSet0") as string);
            this.comboBox_FRDelSet.Items.Add(this.FindResource("FRDelSet1") as string);
            this.comboBox_FRDelSet.SelectedIndex = 0x00;

            for (i = 0; i < 16; i++)
            {
                strHex = i.ToString();
                this.comboBox_FRDelay.Items.Add(strHex);
            }
            byte byFRDelay = 0x01;
            this.comboBox_FRDelay.SelectedIndex = byFRDelay;
            float fFRDelay = 0x00;
            // The display uses the FRDelSet index chosen above. Index 0 uses code × 0.670, so the
            // default code 1 shows 0.67; index 1 would use code × 0.084.
            byte byFRDelSel = (byte)this.comboBox_FRDelSet.SelectedIndex;
            if (byFRDelSel == 0x01)
                fFRDelay = (float)(byFRDelay * 0.084);
            else
                fFRDelay = (float)(byFRDelay * 0.670);
            strHex = string.Format("{0:N2}", fFRDelay);
            textBox_FRDelay_Display.Text = strHex.ToString();

            this.comboBox_Cl100RPM.Items.Add(this.FindResource("CL100Rpm0") as string);
            this.comboBox_Cl100RPM.Items.Add(this.FindResource("CL100Rpm1") as string);
            byte byCL100Rpm = 0x01;
            this.comboBox_Cl100RPM.SelectedIndex = byCL100Rpm;

            this.comboBox_BrakeSet.Items.Add(this.FindResource("BrakeSet0") as string);
            this.comboBox_BrakeSet.Items.Add(this.FindResource("BrakeSet1") as string);
            this.comboBox_BrakeSet.SelectedIndex = 0x00;

            byte byBrakeSpeed = 0x04;
            textBox_BrakeSpeed.Text = byBrakeSpeed.ToString();
            // With the default CL100Rpm of 1 the brake display is doubled: 4 × 2 × 50 = 400.
            ushort iTempBrakeSpeed = (UInt16)(byBrakeSpeed * (1 + byCL100Rpm) * 50);
            strHex = iTempBrakeSpeed.ToString();
            textBox_BrakeSpeed_Display.Text = strHex;

            byte byFlowSpeed = 0x06;
            textBox_FlowSpeed.Text = byFlowSpeed.ToString();
            // The default flow code 6 displays 381 / 24 = 15.875, formatted with two decimals.
            float fFlSpeedDisplay = (float)(381 / (4.0 * byFlowSpeed));
            strHex = string.Format("{0:N2}", fFlSpeedDisplay);
            textBox_FlowSpeed_Display.Text = strHex;

            this.comboBox_DeadZone.Items.Add(this.FindResource("DeadZone0") as string);
            this.comboBox_DeadZone.Items.Add(this.FindResource("DeadZone1") as string);
            this.comboBox_DeadZone.Items.Add(this.FindResource("DeadZone2") as string);
            this.comboBox_DeadZone.Items.Add(this.FindResource("DeadZone3") as string);
            this.comboBox_DeadZone.SelectedIndex = 0x00;


            this.comboBox_FGFlowEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_FGFlowEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            // The default index 1 leaves FG3FlowEn enabled and FGMD disabled through the FGFlowEn
            // handler.
            this.comboBox_FGFlowEn.SelectedIndex = 0x01;

            this.comboBox_FG3FlowEn.Items.Add(this.FindResource("FG3FlowEn0") as string);
            this.comboBox_FG3FlowEn.Items.Add(this.FindResource("FG3FlowEn1") as string);
            this.comboBox_FG3FlowEn.SelectedIndex = 0x00;

            for (i = 0; i < 9; i++)
            {
                strHex = "FGMulDiv" + i;
                this.comboBox_FGMD.Items.Add(this.FindResource(strHex) as string);
            }
            this.comboBox_FGMD.SelectedIndex = 0x00;

            byte byRdDelay = 0x02;
            textBox_RDDelay.Text = byRdDelay.ToString();
            // The default RD code 2 displays 2 / 2 = 1.00.
            float fRDDelayDisplay = (float)(byRdDelay / 2.0);
            strHex = string.Format("{0:N2}", fRDDelayDisplay);
            textBox_RDDelay_Display.Text = strHex;

            this.comboBox_SyncRectEn.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_SyncRectEn.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_SyncRectEn.SelectedIndex = 0x01;

            this.comboBox_VoltageProtect.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_VoltageProtect.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_VoltageProtect.SelectedIndex = 0x00;

            this.comboBox_SminMcuSet.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_SminMcuSet.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_SminMcuSet.SelectedIndex = 0x00;

            this.comboBox_FgRdPue.Items.Add(this.FindResource("PWMResetEn0") as string);
            this.comboBox_FgRdPue.Items.Add(this.FindResource("PWMResetEn1") as string);
            this.comboBox_FgRdPue.SelectedIndex = 0x00;

            this.comboBox_VThermalDeteEn.Items.Add(this.FindResource("HallTypeExtSel0") as string);
            this.comboBox_VThermalDeteEn.Items.Add(this.FindResource("HallTypeExtSel1") as string);
            this.comboBox_VThermalDeteEn.SelectedIndex = 0x00;

            for (i = 1; i < 4; i++)
            {
                strHex = "VthermalUpdate" + i;
                this.comboBox_Thermal100Update.Items.Add(this.FindResource(strHex) as string);
            }
            this.comboBox_Thermal100Update.SelectedIndex = 0x00;

            this.comboBox_ThermalDeteHyst.Items.Add(this.FindResource("HallTypeExtSel0") as string);
            this.comboBox_ThermalDeteHyst.Items.Add(this.FindResource("HallTypeExtSel1") as string);
            this.comboBox_ThermalDeteHyst.SelectedIndex = 0x00;

            //1128 added end

            ConverUIToParam();

            // ConverUIToParam has already written the screen into m_sMotorParamCfg, so this reads
            // the LAFixedEn default chosen above. That default is index 0, so the recalculation is
            // skipped.
            if ((m_sMotorParamCfg.m_sLeadAngleCfg.byLAFixedEn) == 0x01)
                CalcLATotalVal();

            return true;
        }

        /// <summary>
        /// Converts the LA total text into an angle code and shows it in textBox_LATotal_Display.
        /// The text is scaled by 512 (10 × 256 / 5) when the OPGainEn index is 0 and by 43.264
        /// (0.845 × 256 / 5) otherwise, then truncated. Codes up to IDCMin map to LAMin; above
        /// that, the angle is LAMin plus whole IDCStep steps past IDCMin, capped at LAMax. The
        /// limits come from m_sMotorParamCfg, not from the text boxes, so the handlers that store
        /// them must run first.
        /// </summary>
        private int CalcLATotalVal()
        {
            string strTemp;
            byte byIDCStep = m_sMotorParamCfg.m_sLeadAngleCfg.byIDCStep;
            byte byIDCMin = m_sMotorParamCfg.m_sLeadAngleCfg.byIDCMin;
            byte byLAMin = m_sMotorParamCfg.m_sLeadAngleCfg.byLAMin;
            byte byLAMax = m_sMotorParamCfg.m_sLeadAngleCfg.byLAMax;
            // float.Parse throws on empty or non-numeric text, so the text box has to hold a
            // number whenever this runs.
            float fLatermChange = float.Parse(textBox_LATotal.Text);

            UInt16 iLATotalAngle = 0;

            byte byOPGainEn = (byte)(this.comboBox_OPGainEn.SelectedIndex);

            float fILimitVol = 0.0f;
            // Example: 0.20 with index 0 gives 102.4; 2.00 with index 1 gives 86.528.
            if (byOPGainEn == 0x00)
                fILimitVol = (float)(fLatermChange * 10.0 * 256 / 5.0);
            else
            {
                fILimitVol = (float)(fLatermChange * 0.845 * 256 / 5.0);
            }

            // Keeps the tooltip's range in step with the gain index used for this conversion.
            LATotalToolTip(byOPGainEn);

            // The float-to-UInt16 cast drops the fraction, so 102.4 becomes 102 and 86.528 becomes
            // 86.
            UInt16 iTemp = (UInt16)(fILimitVol);

            // Example: with IDCMin 0, step 5 and LAMin 0, code 102 gives (102 − 0) / 5 = 20, so
            // the angle is 20 unless LAMax is lower. A code at or below IDCMin returns LAMin
            // directly.
            if (iTemp <= byIDCMin)
                iLATotalAngle = byLAMin;
            else
            {
                UInt16 iTempIDCStep = (UInt16)(iTemp - byIDCMin);
                // This is integer division, so partial steps do not count: codes 100 to 104 all
                // give 20 with a step of 5. A step of 0 would throw DivideByZeroException;
                // CheckIDCStepValidation keeps edited steps between 1 and 63.
                UInt16 iLATempVal = (UInt16)(iTempIDCStep / (byIDCStep));
                iLATotalAngle = (UInt16)(iLATempVal + byLAMin);
                // Example: LAMax 40 turns a computed 47 into 40.
                if (iLATotalAngle >= byLAMax)
                    iLATotalAngle = byLAMax;
            }

            textBox_LATotal_Display.Text = iLATotalAngle.ToString();

            return 0;
        }

        /// <summary>
        /// Matches the range that CheckLATotalValidate enforces for the same index: 0 allows up to
        /// 0.50 and any other index up to 5.00.
        /// </summary>
        public void LATotalToolTip(byte byOPGainEn)
        {
            if (byOPGainEn == 0x00)
                textBox_LATotal.ToolTip = "range:0.00-0.50 floating number";
            else
                textBox_LATotal.ToolTip = "range:0.00-5.00 floating number";
        }

        /// <summary>
        /// Returns 0 when the angle that CalcLATotalVal would compute for code 255, before the
        /// LAMax cap, stays below 63, and returns 1 otherwise. That estimate is (255 − IDCMin) /
        /// IDCStep + LAMin. Example: IDCMin 0 and step 5 give 51, so the result is 0; step 4 gives
        /// 63, which falls through to the second test. Only stored fields are read, not the text
        /// box.
        /// </summary>
        private int CheckLATotalValidation()
        {
            int iRange = 0;
            byte byIDCStep = m_sMotorParamCfg.m_sLeadAngleCfg.byIDCStep;
            byte byIDCMin = m_sMotorParamCfg.m_sLeadAngleCfg.byIDCMin;
            byte byLAMin = m_sMotorParamCfg.m_sLeadAngleCfg.byLAMin;
            UInt16 iTemp = (UInt16)((255 - byIDCMin) / (byIDCStep));
            // The sum is kept as an int, so a very large LAMin stays at or above 0x3F.
            int byLATotalRange = iTemp + byLAMin;

            if (byLATotalRange < 0x3F)
                iRange = 0;
            else
            {
                byte byILimitCtrl = m_sMotorParamCfg.m_sILimitCfg.byILimitCtrl;
                byte byILimitPin = m_sMotorParamCfg.m_sILimitCfg.byILimitPin;
                byte byOPGainEn = m_sMotorParamCfg.m_sOtherCfg.byOpGainEn;
                // The second test runs only when ILimitCtrl and ILimitPin are both 1 and the
                // stored OpGainEn is 0. It then replaces 255 with a code derived from the
                // current-limit value. Otherwise, an estimate of 63 or more returns 1.
                if (byILimitCtrl == 0x01 && byILimitPin == 0x01 && byOPGainEn == 0x00)
                {
                    byte byValueSet = m_sMotorParamCfg.m_sILimitCfg.byValueSet;
                    byte byILimitIndex = m_sMotorParamCfg.m_sILimitCfg.byInterILimitVal;
                    float Temp = GetValueByIndex(byValueSet);
                    // Scales the limit value by 256 / 0.5: 0.3 gives 153.6, 0.6 gives 307.2 and
                    // 0.15 gives 76.8.
                    float ITemp1 = (float)(Temp / 0.5 * 256);
                    // Example: with the 153.6 above, IDCMin 0 and step 5, the result is 30. Added
                    // to LAMin 0, that is under 63, so the result is 0.
                    // A code below IDCMin counts as zero steps.
                    UInt16 ITemp = (UInt16)Math.Max(0f, (ITemp1 - byIDCMin) / (byIDCStep));
                    int byLATotalRangeTemp = ITemp + byLAMin;
                    // Example: value 0.6, IDCMin 0, step 4 and LAMin 0 give 307.2 / 4 = 76.8,
                    // truncated to 76; that reaches 63, so the result is 1. With value 0.3 the
                    // same settings give 38, so the result is 0.
                    if (byLATotalRangeTemp < 0x3F)
                        iRange = 0;
                    else
                        iRange = 1;
                }
                else
                    iRange = 1;
            }

            return iRange;
        }

        /// <summary>
        /// Looks up a value from byInterILimitVal in m_sMotorParamCfg, using one of two four-entry
        /// tables chosen by byValueSet. A byValueSet of 0 selects 0.3, 0.4, 0.5 or 0.6; any other
        /// value selects 0.15, 0.2, 0.25 or 0.3. An index above 3 leaves the initial 0.3 in place.
        /// </summary>
        private float GetValueByIndex(byte byValueSet)
        {
            byte byILimitIndex = m_sMotorParamCfg.m_sILimitCfg.byInterILimitVal;
            float Temp = 0.3f;
            if (byValueSet == 0x00)
            {
                switch (byILimitIndex)
                {
                    case 0x00:
                        Temp = 0.3f;
                        break;
                    case 0x01:
                        Temp = 0.4f;
                        break;
                    case 0x02:
                        Temp = 0.5f;
                        break;
                    case 0x03:
                        Temp = 0.6f;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (byILimitIndex)
                {
                    case 0x00:
                        Temp = 0.15f;
                        break;
                    case 0x01:
                        Temp = 0.2f;
                        break;
                    case 0x02:
                        Temp = 0.25f;
                        break;
                    case 0x03:
                        Temp = 0.3f;
                        break;
                    default:
                        break;
                }
            }
            return Temp;
        }

        /// <summary>
        /// Writes the current screen into m_sMotorParamCfg, then assigns that object to the main
        /// window. Combo boxes contribute their SelectedIndex cast to byte, so an empty selection
        /// becomes 0xFF. Text boxes go through byte.Parse or float.Parse; empty, non-numeric or
        /// out-of-range text throws before the main window is updated, and the fields written up to
        /// that point stay changed.
        /// </summary>
        public bool ConverUIToParam()
        {
            m_sMotorParamCfg.m_sRPICfg.byRPIExtEn = (byte)(this.comboBox_RPIExtEn.SelectedIndex);
            m_sMotorParamCfg.m_sRPICfg.byRPIOffsetEn = (byte)(this.comboBox_OffsetEn.SelectedIndex);
            m_sMotorParamCfg.m_sRPICfg.byRPIDuty = byte.Parse(textBox_RPIDuty.Text);
            // RPICycleSelection runs before the cycle index is read, so the list matches the
            // current FG or RD mode and any pending index shift has been applied.
            RPICycleSelection();
            m_sMotorParamCfg.m_sRPICfg.byRPICycle = (byte)(this.comboBox_RPICycle.SelectedIndex);
            m_sMotorParamCfg.m_sRPICfg.byStartSkew = byte.Parse(textBox_StartSkew.Text);
            m_sMotorParamCfg.m_sRPICfg.byStartSkewTimes = (byte)(this.comboBox_StartSkewTimes.SelectedIndex);

            m_sMotorParamCfg.m_sLockCfg.byStallDisableEn = (byte)(this.comboBox_StallDisableEn.SelectedIndex);
            m_sMotorParamCfg.m_sLockCfg.byStallCycle = byte.Parse(textBox_StallCycle.Text);
            m_sMotorParamCfg.m_sLockCfg.byStallDelay = (byte)(this.comboBox_StallDelay.SelectedIndex);
            m_sMotorParamCfg.m_sLockCfg.byStallRebootEn = (byte)(this.comboBox_StallRebootEn.SelectedIndex);
            m_sMotorParamCfg.m_sLockCfg.byStallRebootMode = (byte)(this.comboBox_StallRebootMode.SelectedIndex);

            m_sMotorParamCfg.m_sLeadAngleCfg.byLAFixedEn = (byte)(this.comboBox_LAFixedEn.SelectedIndex);
            m_sMotorParamCfg.m_sLeadAngleCfg.byLAMin = byte.Parse(textBox_LAMin.Text);
            m_sMotorParamCfg.m_sLeadAngleCfg.byIDCMin = byte.Parse(textBox_IDCMin.Text);
            m_sMotorParamCfg.m_sLeadAngleCfg.byLAMax = byte.Parse(textBox_IDCMax.Text);
            m_sMotorParamCfg.m_sLeadAngleCfg.byIDCStep = byte.Parse(textBox_IDCStep.Text);
            m_sMotorParamCfg.m_sLeadAngleCfg.fLATotalVal = float.Parse(textBox_LATotal.Text);

            m_sMotorParamCfg.m_sOtherCfg.byOpGainEn = (byte)(this.comboBox_OPGainEn.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byTsdEn = (byte)(this.comboBox_TsdEn.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byFREx = (byte)(this.comboBox_FREx.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byFRDelSet = (byte)(this.comboBox_FRDelSet.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byFRDelay = (byte)(this.comboBox_FRDelay.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byCL100Rpm = (byte)(this.comboBox_Cl100RPM.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byBrakeSet = (byte)(this.comboBox_BrakeSet.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byBrakeSpeed = byte.Parse(textBox_BrakeSpeed.Text);
            m_sMotorParamCfg.m_sOtherCfg.byFlowSpeed = byte.Parse(textBox_FlowSpeed.Text);
            m_sMotorParamCfg.m_sOtherCfg.byDeadZone = (byte)(this.comboBox_DeadZone.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byFGFlowEn = (byte)(this.comboBox_FGFlowEn.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byFG3FlowEn = (byte)(this.comboBox_FG3FlowEn.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byFGMulDiv = (byte)(this.comboBox_FGMD.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byRdDelay = byte.Parse(textBox_RDDelay.Text);
            m_sMotorParamCfg.m_sOtherCfg.byOpGainEn = (byte)(this.comboBox_OPGainEn.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.bySyncRectEn = (byte)(this.comboBox_SyncRectEn.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byVoltageProtect = (byte)(this.comboBox_VoltageProtect.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.bySminMcuSel = (byte)(this.comboBox_SminMcuSet.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byFgRdPue = (byte)(this.comboBox_FgRdPue.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byVThermalDeteEn = (byte)(this.comboBox_VThermalDeteEn.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byThermalUpdate = (byte)(this.comboBox_Thermal100Update.SelectedIndex);
            m_sMotorParamCfg.m_sOtherCfg.byThermalDeteHyst = (byte)(this.comboBox_ThermalDeteHyst.SelectedIndex);

            this.mainWindow.m_sMotorParamCfg = m_sMotorParamCfg;
            return true;
        }

        public int SetCurrentMode(byte byMode)
        {
            m_byCurrentMode = byMode;
            return 0;
        }

        public int RefreshAdvanceUI()
        {
            // Refreshes only the RPI cycle list, through RPICycleSelection, from the mode settings
            // held in m_sMotorParamCfg.
            RPICycleSelection();
            return 0;
        }

        /// <summary>
        /// Rebuilds comboBox_RPICycle and reselects the stored cycle index. bySminMode comes from
        /// the speed-control settings when byControlMode is 0 and from the closed-loop settings
        /// otherwise. A value of 1 builds the FG list 0, 2, …, 30 (16 entries); any other value
        /// builds the RD list 2, 4, …, 30 (15 entries). A pending RunStopChFlag shifts the index so
        /// the same number stays selected, and both flags are cleared so the shift happens once.
        /// </summary>
        private int RPICycleSelection()
        {
            // The stored index is read before Items.Clear. Clearing drops the selection, and
            // comboBox_RPICycle_SelectionChanged writes SelectedIndex back into byRPICycle, so
            // reading it afterwards could return 0xFF.
            byte byRPICycle = m_sMotorParamCfg.m_sRPICfg.byRPICycle;
            this.comboBox_RPICycle.SelectedIndex = byRPICycle;
            this.comboBox_RPICycle.Items.Clear();
            byte byMod = m_sMotorParamCfg.m_sModeSetCfg.byControlMode;
            byte bySpdCmdSel = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byRunStopChFlag;
            byte byCloopCmdSel = m_sMotorParamCfg.m_sCloseloopCfg.byRunStopChFlag;
            byte bySmin;
            if (byMod == 0x00)
                bySmin = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminMode;
            else
                bySmin = m_sMotorParamCfg.m_sCloseloopCfg.bySminMode;

            if (bySmin == 0x01) //Fg mode
            {
                for (int i = 0; i < 16; i++)
                {
                    byte byRPICycleVal = (byte)(2 * i);
                    string strHex = byRPICycleVal.ToString();
                    this.comboBox_RPICycle.Items.Add(strHex);
                }
                // A RunStopChFlag of 1 marks a switch into FG mode. The index is moved up by one
                // because the FG list has an extra "0" entry at the front. Example: RD index 3
                // ("8") becomes FG index 4 ("8").
                if ((bySpdCmdSel == 0x01) || (byCloopCmdSel == 0x01))
                {
                    byRPICycle = (byte)(byRPICycle + 1);
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byRunStopChFlag = 0x00;
                    m_sMotorParamCfg.m_sCloseloopCfg.byRunStopChFlag = 0x00;
                }
            }
            else  //RD mode
            {
                for (int i = 1; i < 16; i++)
                {
                    byte byRPICycleVal = (byte)(2 * i);
                    string strHex = byRPICycleVal.ToString();
                    this.comboBox_RPICycle.Items.Add(strHex);
                }

                // A flag of 2 marks a switch into RD mode and moves the index down by one, because
                // the RD list lacks the leading 0. Example: FG index 4 ("8") becomes RD index 3
                // ("8"). FG index 0 ("0") has no RD match; it stays at index 0, which shows "2".
                if ((bySpdCmdSel == 0x02) || (byCloopCmdSel == 0x02))
                {
                    if (byRPICycle == 0x00)
                        byRPICycle = 0x00;
                    else
                        byRPICycle--;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byRunStopChFlag = 0x00;
                    m_sMotorParamCfg.m_sCloseloopCfg.byRunStopChFlag = 0x00;
                }
            }
            this.comboBox_RPICycle.SelectedIndex = byRPICycle;
            m_sMotorParamCfg.m_sModeSetCfg.byControlMode = byMod;
            return 0;
        }
        /// <summary>
        /// Stores the offset flag and refreshes the duty display, which adds 21.25 when the flag is
        /// 1. A selection of -1, as after ClearUIContent, casts to 0xFF and skips the refresh.
        /// </summary>
        private void comboBox_OffsetEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sRPICfg.byRPIOffsetEn = (byte)(this.comboBox_OffsetEn.SelectedIndex);
            if (m_sMotorParamCfg.m_sRPICfg.byRPIOffsetEn != 0xff)
                HandleRPIDutyShow();
        }

        /// <summary>
        /// Keeps byRPICycle equal to the list index; RPICycleSelection converts between FG and RD
        /// indexing when the list is rebuilt.
        /// </summary>
        private void comboBox_RPICycle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sRPICfg.byRPICycle = (byte)(this.comboBox_RPICycle.SelectedIndex);
        }

        private void comboBox_StartSkewTimes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sRPICfg.byStartSkewTimes = (byte)(this.comboBox_StartSkewTimes.SelectedIndex);
        }

        /// <summary>
        /// Code 1 enables the IDC limit and step boxes, the LA total boxes and btn_TestLA. Any
        /// other code, including 0xFF from an empty list, disables them. Because the list is
        /// reversed, code 1 is the second entry, PWMResetEn0.
        /// </summary>
        private void comboBox_LAFixedEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sLeadAngleCfg.byLAFixedEn = (byte)(this.comboBox_LAFixedEn.SelectedIndex);
            if (m_sMotorParamCfg.m_sLeadAngleCfg.byLAFixedEn == 0x01)
            {
                this.textBox_IDCMin.IsEnabled = true;
                this.textBox_IDCMax.IsEnabled = true;
                this.textBox_IDCStep.IsEnabled = true;
                this.textBox_IDCMin_Display.IsEnabled = true;
                this.textBox_IDCStep_Display.IsEnabled = true;
                this.btn_TestLA.IsEnabled = true;
                this.textBox_LATotal.IsEnabled = true;
                this.textBox_LATotal_Display.IsEnabled = true;
            }
            else
            {
                this.textBox_IDCMin.IsEnabled = false;
                this.textBox_IDCMax.IsEnabled = false;
                this.textBox_IDCStep.IsEnabled = false;
                this.textBox_IDCMin_Display.IsEnabled = false;
                this.textBox_IDCStep_Display.IsEnabled = false;
                this.btn_TestLA.IsEnabled = false;
                this.textBox_LATotal.IsEnabled = false;
                this.textBox_LATotal_Display.IsEnabled = false;
            }
        }

        /// <summary>
        /// Code 1 disables the stall-cycle boxes. Otherwise the text box is refilled from the
        /// stored byStallCycle and its display is recomputed as code / 3 (9 shows 3.00) before both
        /// boxes are enabled.
        /// </summary>
        private void comboBox_StallDisableEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sLockCfg.byStallDisableEn = (byte)(this.comboBox_StallDisableEn.SelectedIndex);
            if (m_sMotorParamCfg.m_sLockCfg.byStallDisableEn == 0x01)
            {
                this.textBox_StallCycle.IsEnabled = false;
                this.textBox_StallCycle_Display.IsEnabled = false;
            }
            else
            {
                string strHex;
                byte byStallCycle = m_sMotorParamCfg.m_sLockCfg.byStallCycle;
                textBox_StallCycle.Text = byStallCycle.ToString();
                float fStallCycleDisplay = (float)(byStallCycle / 3.0);
                strHex = string.Format("{0:N2}", fStallCycleDisplay);
                textBox_StallCycle_Display.Text = strHex.ToString();
                this.textBox_StallCycle.IsEnabled = true;
                this.textBox_StallCycle_Display.IsEnabled = true;
            }
        }

        private void comboBox_StallDelay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sLockCfg.byStallDelay = (byte)(this.comboBox_StallDelay.SelectedIndex);
        }

        /// <summary>
        /// Code 1 enables the reboot-mode combo box; other codes disable it and leave
        /// byStallRebootMode as it is.
        /// </summary>
        private void comboBox_StallRebootEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sLockCfg.byStallRebootEn = (byte)(this.comboBox_StallRebootEn.SelectedIndex);
            if (m_sMotorParamCfg.m_sLockCfg.byStallRebootEn == 0x01)
                this.comboBox_StallRebootMode.IsEnabled = true;
            else
                this.comboBox_StallRebootMode.IsEnabled = false;
        }

        private void comboBox_StallRebootMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sLockCfg.byStallRebootMode = (byte)(this.comboBox_StallRebootMode.SelectedIndex);
        }
        //1128 added start
        private void comboBox_TsdEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byTsdEn = (byte)(this.comboBox_TsdEn.SelectedIndex);
        }

        private void comboBox_FREx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byFREx = (byte)(this.comboBox_FREx.SelectedIndex);
        }

        /// <summary>
        /// Changes which multiplier HandleShowFRDelay uses, so the delay display is recomputed. An
        /// empty list (0xFF) skips the recompute.
        /// </summary>
        private void comboBox_FRDelSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byFRDelSet = (byte)(this.comboBox_FRDelSet.SelectedIndex);
            if (m_sMotorParamCfg.m_sOtherCfg.byFRDelSet!= 0xff)
                HandleShowFRDelay();
        }

        /// <summary>
        /// The index is the delay code itself because the list holds 0 to 15. The display is
        /// recomputed unless the list has no selection.
        /// </summary>
        private void comboBox_FRDelay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byFRDelay = (byte)(this.comboBox_FRDelay.SelectedIndex);
            if (m_sMotorParamCfg.m_sOtherCfg.byFRDelay != 0xff)
                HandleShowFRDelay();
        }

        /// <summary>
        /// CL100Rpm switches the brake multiplier between × 1 and × 2, so HandleBrakeSpeedShow
        /// recomputes the display from textBox_BrakeSpeed.
        /// </summary>
        private void comboBox_Cl100RPM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byCL100Rpm = (byte)(this.comboBox_Cl100RPM.SelectedIndex);
            if (m_sMotorParamCfg.m_sOtherCfg.byCL100Rpm != 0xff)
                HandleBrakeSpeedShow();
        }

        /// <summary>
        /// Code 1 disables the brake-speed boxes; byBrakeSpeed itself is not changed.
        /// </summary>
        private void comboBox_BrakeSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byBrakeSet = (byte)(this.comboBox_BrakeSet.SelectedIndex);
            if (m_sMotorParamCfg.m_sOtherCfg.byBrakeSet == 0x01)
            {
                this.textBox_BrakeSpeed.IsEnabled = false;
                this.textBox_BrakeSpeed_Display.IsEnabled = false;
            }
            else
            {
                this.textBox_BrakeSpeed.IsEnabled = true;
                this.textBox_BrakeSpeed_Display.IsEnabled = true;
            }
        }

        private void comboBox_DeadZone_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byDeadZone = (byte)(this.comboBox_DeadZone.SelectedIndex);
        }

        /// <summary>
        /// Code 1 enables comboBox_FG3FlowEn and disables comboBox_FGMD; other codes do the
        /// reverse, so only one of the two can be edited at a time.
        /// </summary>
        private void comboBox_FGFlowEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byFGFlowEn = (byte)(this.comboBox_FGFlowEn.SelectedIndex);
            if (m_sMotorParamCfg.m_sOtherCfg.byFGFlowEn == 0x01)
            {
                this.comboBox_FG3FlowEn.IsEnabled = true;
                this.comboBox_FGMD.IsEnabled = false;
            }
            else
            {
                this.comboBox_FG3FlowEn.IsEnabled = false;
                this.comboBox_FGMD.IsEnabled = true;
            }
        }

        private void comboBox_FG3FlowEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byFG3FlowEn = (byte)(this.comboBox_FG3FlowEn.SelectedIndex);
        }

        private void comboBox_FGMD_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byFGMulDiv = (byte)(this.comboBox_FGMD.SelectedIndex);
        }

        /// <summary>
        /// The gain index changes the scaling in HandleIDCMinShow, HandleIDCStepShow and
        /// CalcLATotalVal, and it also changes the allowed LA total range. CheckLATooltipRange runs
        /// before HandleLATotalShow so that text outside the new range is reset before
        /// CalcLATotalVal parses and converts it. Example: switching to index 0 with 2.00 in the
        /// box resets it, because 2.00 exceeds 0.50.
        /// </summary>
        private void comboBox_OPGainEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byOpGainEn = (byte)(this.comboBox_OPGainEn.SelectedIndex);

            HandleIDCMinShow();
            HandleIDCStepShow();
            CheckLATooltipRange();
            HandleLATotalShow();

        }

        private void comboBox_SyncRectEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.bySyncRectEn = (byte)(this.comboBox_SyncRectEn.SelectedIndex);
        }

        private void comboBox_VoltageProtect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byVoltageProtect = (byte)(this.comboBox_VoltageProtect.SelectedIndex);
        }

        private void comboBox_SminMcuSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.bySminMcuSel = (byte)(this.comboBox_SminMcuSet.SelectedIndex);
        }

        private void comboBox_FgRdPue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byFgRdPue = (byte)(this.comboBox_FgRdPue.SelectedIndex);
        }

        /// <summary>
        /// Code 1 enables comboBox_Thermal100Update and comboBox_ThermalDeteHyst; other codes
        /// disable both.
        /// </summary>
        private void comboBox_VThermalDeteEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byVThermalDeteEn = (byte)(this.comboBox_VThermalDeteEn.SelectedIndex);
            if (m_sMotorParamCfg.m_sOtherCfg.byVThermalDeteEn == 0x01)
            {
                this.comboBox_Thermal100Update.IsEnabled = true;
                this.comboBox_ThermalDeteHyst.IsEnabled = true;
            }
            else
            {
                this.comboBox_Thermal100Update.IsEnabled = false;
                this.comboBox_ThermalDeteHyst.IsEnabled = false;
            }
        }

        private void comboBox_Thermal100Update_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byThermalUpdate = (byte)(this.comboBox_Thermal100Update.SelectedIndex);
        }

        private void comboBox_ThermalDeteHyst_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg.byThermalDeteHyst = (byte)(this.comboBox_ThermalDeteHyst.SelectedIndex);
        }

        /// <summary>
        /// Uses the stored values: the display is code × 0.084 when FRDelSet is 1 and code × 0.670
        /// otherwise. Example: code 15 shows 1.26 in the first case and 10.05 in the second.
        /// </summary>
        private int HandleShowFRDelay()
        {
            byte byFRDelay = m_sMotorParamCfg.m_sOtherCfg.byFRDelay;
            float fFRDelay = 0x00;
            byte byFRDelSel = m_sMotorParamCfg.m_sOtherCfg.byFRDelSet;
            if (byFRDelSel == 0x01)
                fFRDelay = (float)(byFRDelay * 0.084);
            else
                fFRDelay = (float)(byFRDelay * 0.670);
            string strTemp = string.Format("{0:N2}", fFRDelay);
            textBox_FRDelay_Display.Text = strTemp.ToString();

            return 0;
        }

        /// <summary>
        /// Returns 0 when textBox_RPIDuty parses as a byte from 1 to 63. Otherwise it shows a
        /// message, restores the text and returns 1. Empty, non-numeric or above-255 text throws in
        /// byte.Parse and reaches the catch, which shows the same message.
        /// </summary>
        private int CheckRPIDutyValidation()
        {
            int iRet = 0;
            string strTemp = textBox_RPIDuty.Text;
            byte byTemp;
            try
            {
                byTemp = byte.Parse(strTemp);
                if (byTemp < 0x01 || byTemp > 0x3F)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                iRet = 1;
            }

            //Warn user input an invalid value.
            if (iRet != 0)
            {
                //M509 firmware will update this value, so UI also need update.
                if (m_byIsLoadDefault == 0x01)
                    textBox_RPIDuty.Text = (m_sMotorParamCfg.m_sRPICfg.byRPIDuty).ToString();
                else
                    textBox_RPIDuty.Text = this.FindResource("TextBox_RPIDuty_Default") as string;
            }

            return iRet;
        }


        /// <summary>
        /// Runs the same check as textBox_RPIDuty_KeyDown does on Enter. The display and the stored
        /// duty change only when the input is accepted.
        /// </summary>
        private void textBox_RPIDuty_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            iRet = CheckRPIDutyValidation();
            if (iRet != 0)
                return;
            HandleRPIDutyShow();
        }

 
        /// <summary>
        /// Recomputes the duty display as 1.25 × duty + 21.25 × the stored offset flag and stores
        /// the duty; empty text is skipped. Example: duty 63 with offset 1 shows 100.00. The offset
        /// comes from m_sMotorParamCfg, not from the combo box.
        /// </summary>
        private int HandleRPIDutyShow()
        {
            byte byOffSetEn = m_sMotorParamCfg.m_sRPICfg.byRPIOffsetEn;
            string strTemp = textBox_RPIDuty.Text;
            if (strTemp.Length > 0)
            {
                byte iDuty = byte.Parse(textBox_RPIDuty.Text);
                float fTemp = (float)(1.25 * iDuty + 21.25 * byOffSetEn);
                strTemp = string.Format("{0:N2}", fTemp);
                textBox_RPIDuty_Display.Text = strTemp;
                m_sMotorParamCfg.m_sRPICfg.byRPIDuty = iDuty;
            }
            return 0;
        }


        private void textBox_RPIDuty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                int iRet = 0;
                iRet = CheckRPIDutyValidation();
                if (iRet != 0)
                    return;

                //Handle specific data.
                HandleRPIDutyShow();
            }
        }

        private int CheckInputNumber(KeyEventArgs e)
        {
            Key key = e.Key;
            return 0;
        }
        private void textBox_StartSkew_KeyUp(object sender, KeyEventArgs e)
        {
            CheckInputNumber(e);
        }

        /// <summary>
        /// Accepts a byte from 1 to 63 and stores it directly, without a display value. On
        /// rejection the text goes back to the stored byStartSkew, whatever m_byIsLoadDefault
        /// holds.
        /// </summary>
        private void textBox_StartSkew_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            byte byTemSkew = 0;
            string strTemp = textBox_StartSkew.Text;
            try
            {
                byTemSkew = byte.Parse(strTemp);
                if (byTemSkew < 0x01 || byTemSkew > 0x3F)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                iRet = 1;
            }

            if (iRet != 0)
            {
                //M509 firmware will update this value, so UI also need update.
                if (m_byIsLoadDefault == 0x01)
                    textBox_StartSkew.Text = (m_sMotorParamCfg.m_sRPICfg.byStartSkew).ToString();
                else
                    textBox_StartSkew.Text = (m_sMotorParamCfg.m_sRPICfg.byStartSkew).ToString();
            }
            else
                m_sMotorParamCfg.m_sRPICfg.byStartSkew = byTemSkew;
        }

        private void textBox_LAMin_KeyUp(object sender, KeyEventArgs e)
        {
            CheckInputNumber(e);
        }

        /// <summary>
        /// Parse failures and values above 63 are rejected, and the text is restored from the
        /// stored byLAMin. An accepted value is stored without recomputing the angle display.
        /// </summary>
        private void textBox_LAMin_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            byte byLATemp = 0;
            string strTemp = textBox_LAMin.Text;
            try
            {
                byLATemp = byte.Parse(strTemp);
                if (byLATemp < 0x00 || byLATemp > 0x3F)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                iRet = 1;
            }

            if (iRet != 0)
            {
                //M509 firmware will update this value, so UI also need update.
                if (m_byIsLoadDefault == 0x01)
                    textBox_LAMin.Text = (m_sMotorParamCfg.m_sLeadAngleCfg.byLAMin).ToString();
                else
                    textBox_LAMin.Text = (m_sMotorParamCfg.m_sLeadAngleCfg.byLAMin).ToString();
            }
            else
                m_sMotorParamCfg.m_sLeadAngleCfg.byLAMin = byLATemp;
        }

        private void textBox_IDCMax_KeyUp(object sender, KeyEventArgs e)
        {
            CheckInputNumber(e);
        }

        /// <summary>
        /// Despite the box name, the value goes into byLAMax, the cap used by CalcLATotalVal. The
        /// range is 0 to 63, and a rejected entry restores the stored byLAMax.
        /// </summary>
        private void textBox_IDCMax_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            byte byIDCTemp = 0;
            string strTemp = textBox_IDCMax.Text;
            try
            {
                byIDCTemp = byte.Parse(strTemp);
                if (byIDCTemp < 0x00 || byIDCTemp > 0x3F)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                iRet = 1;
            }

            if (iRet != 0)
            {
                //M509 firmware will update this value, so UI also need update.
                if (m_byIsLoadDefault == 0x01)
                    textBox_IDCMax.Text = (m_sMotorParamCfg.m_sLeadAngleCfg.byLAMax).ToString();
                else
                    textBox_IDCMax.Text = (m_sMotorParamCfg.m_sLeadAngleCfg.byLAMax).ToString();
            }
            else
                m_sMotorParamCfg.m_sLeadAngleCfg.byLAMax = byIDCTemp;
        }

        /// <summary>
        /// byte.Parse throws for anything outside 0 to 255, so the catch supplies the message for
        /// those cases. On failure the text returns to the stored byIDCMin, or to
        /// TextBox_IDCMin_Default when m_byIsLoadDefault is 0.
        /// </summary>
        private int CheckIDCMinValidation()
        {
            int iRet = 0;
            string strTemp = textBox_IDCMin.Text;
            byte byTemp;
            try
            {
                byTemp = byte.Parse(strTemp);
                if (byTemp < 0x00 || byTemp > 0xFF)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                    iRet = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                iRet = 1;
            }

            //Warn user input an invalid value.
            if (iRet != 0)
            {
                //M509 firmware will update this value, so UI also need update.
                if (m_byIsLoadDefault == 0x01)
                    textBox_IDCMin.Text = (m_sMotorParamCfg.m_sLeadAngleCfg.byIDCMin).ToString();
                else
                    textBox_IDCMin.Text = this.FindResource("TextBox_IDCMin_Default") as string;
            }

            return iRet;
        }

        private void textBox_IDCMin_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            iRet = CheckIDCMinValidation();
            if (iRet != 0)
                return;
            HandleIDCMinShow();
        }

        /// <summary>
        /// The display is code / 256 × 5, then divided by 10 when comboBox_OPGainEn's index is 0
        /// and by 0.845 otherwise, including -1 on an empty list. Example: code 51 gives 0.996,
        /// shown as 0.10 or 1.18. This is the inverse of CalcLATotalVal's scaling, so 0.0996 × 512
        /// returns about 51. The parsed code is stored as byIDCMin.
        /// </summary>
        private int HandleIDCMinShow()
        {
            string strTemp;
            byte byIDCMin = byte.Parse(textBox_IDCMin.Text);
            float fTemp = (float)((byIDCMin / 256.0) * 5.0);
            byte byOPGainEn = (byte)(this.comboBox_OPGainEn.SelectedIndex);
            if (byOPGainEn == 0x00)
                fTemp = (float)(fTemp / 10.0);
            else
            {
                fTemp = (float)(fTemp / 0.845);
            }
            strTemp = string.Format("{0:N2}", fTemp);
            textBox_IDCMin_Display.Text = strTemp;
            m_sMotorParamCfg.m_sLeadAngleCfg.byIDCMin = byIDCMin;

            return 0;
        }

        private void textBox_IDCMin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                int iRet = 0;
                iRet = CheckIDCMinValidation();
                if (iRet != 0)
                    return;
                HandleIDCMinShow();
            }
        }

        private void textBox_IDCStep_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                int iRet = 0;
                iRet = CheckIDCStepValidation();
                if (iRet != 0)
                    return;
                HandleIDCStepShow();
            }
        }

        private void textBox_IDCStep_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            iRet = CheckIDCStepValidation();
            if (iRet != 0)
                return;
            HandleIDCStepShow();
        }

        private void textBox_StallCycle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                int iRet = 0;
                iRet = CheckStallCycleValidation();
                if (iRet != 0)
                    return;
                HandleStallCycleShow();
            }
        }

        private void textBox_StallCycle_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            iRet = CheckStallCycleValidation();
            if (iRet != 0)
                return;
            HandleStallCycleShow();
        }

        private void textBox_BrakeSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                int iRet = 0;
                iRet = CheckBrakeSpeedValidation();
                if (iRet != 0)
                    return;
                HandleBrakeSpeedShow();
            }
        }

        private void textBox_BrakeSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            iRet = CheckBrakeSpeedValidation();
            if (iRet != 0)
                return;
            HandleBrakeSpeedShow();
        }


        private void textBox_FlowSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                int iRet = 0;
                iRet = CheckFlowSpeedValidation();
                if (iRet != 0)
                    return;
                HandleFlowSpeedShow();
            }
        }

        private void textBox_FlowSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            iRet = CheckFlowSpeedValidation();
            if (iRet != 0)
                return;
            HandleFlowSpeedShow();
        }

        private void textBox_RDDelay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                int iRet = 0;
                iRet = CheckRDDelayValidation();
                if (iRet != 0)
                    return;
                HandleRDDelayShow();
            }
        }

        private void textBox_RDDelay_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            iRet = CheckRDDelayValidation();
            if (iRet != 0)
                return;
            HandleRDDelayShow();
        }

        /// <summary>
        /// Parses as ushort so that numbers up to 65535 reach the range check instead of an
        /// overflow exception; both paths show the same message. Accepting only 1 to 63 keeps
        /// HandleIDCStepShow's byte.Parse in range and keeps CalcLATotalVal's divisor above zero.
        /// </summary>
        private int CheckIDCStepValidation()
        {
            int iRet = 0;
            string strTemp = textBox_IDCStep.Text;
            UInt16 byTemp;
            try
            {
                byTemp = ushort.Parse(strTemp);
                if (byTemp < 0x01 || byTemp > 0x3F)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                iRet = 1;
            }

            //Warn user input an invalid value.
            if (iRet != 0)
            {
                //M509 firmware will update this value, so UI also need update.
                if (m_byIsLoadDefault == 0x01)
                    textBox_IDCStep.Text = (m_sMotorParamCfg.m_sLeadAngleCfg.byIDCStep).ToString();
                else
                    textBox_IDCStep.Text = this.FindResource("TextBox_IDCStep_Default") as string;
            }

            return iRet;
        }

        /// <summary>
        /// The display is step / 256 × 5 × 1000, divided by 10 for gain index 0 or by 0.845
        /// otherwise. Example: the default step 5 gives 97.656, shown as 9.77 or 115.57. The step
        /// is stored as byIDCStep.
        /// </summary>
        private int HandleIDCStepShow()
        {
            string strTemp;
            byte byIDCStep = byte.Parse(textBox_IDCStep.Text);
            float fTemp = (float)((byIDCStep / 256.0) * 5.0 * 1000.0);
            byte byOPGainEn = (byte)(this.comboBox_OPGainEn.SelectedIndex);
            if (byOPGainEn == 0x00)
                fTemp = (float)(fTemp / 10.0);
            else
            {
                fTemp = (float)(fTemp / 0.845);
            }
            strTemp = string.Format("{0:N2}", fTemp);
            textBox_IDCStep_Display.Text = strTemp;
            m_sMotorParamCfg.m_sLeadAngleCfg.byIDCStep = byIDCStep;

            return 0;
        }

        /// <summary>
        /// Accepts 1 to 62. A rejected entry is restored from the stored byStallCycle or from
        /// TextBox_StallCycle_Default.
        /// </summary>
        private int CheckStallCycleValidation()
        {
            int iRet = 0;
            string strTemp = textBox_StallCycle.Text;
            byte byTemp;
            try
            {
                byTemp = byte.Parse(strTemp);
                if (byTemp < 0x01 || byTemp > 0x3E)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 62.");
                    iRet = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 62.");
                iRet = 1;
            }

            //Warn user input an invalid value.
            if (iRet != 0)
            {
                //M509 firmware will update this value, so UI also need update.
                if (m_byIsLoadDefault == 0x01)
                    textBox_StallCycle.Text = (m_sMotorParamCfg.m_sLockCfg.byStallCycle).ToString();
                else
                    textBox_StallCycle.Text = this.FindResource("TextBox_StallCycle_Default") as string;
            }

            return iRet;
        }

        /// <summary>
        /// The display is the code divided by 3, so 62 shows 20.67. The code is stored as
        /// byStallCycle.
        /// </summary>
        private int HandleStallCycleShow()
        {
            string strTemp;
            byte byStallCycle = byte.Parse(textBox_StallCycle.Text);
            float fTemp = (float)(byStallCycle / 3.0);
            strTemp = string.Format("{0:N2}", fTemp);
            textBox_StallCycle_Display.Text = strTemp.ToString();
            m_sMotorParamCfg.m_sLockCfg.byStallCycle = byStallCycle;

            return 0;
        }

        /// <summary>
        /// Parses as ushort and accepts 1 to 254. The cap keeps the later byte.Parse in
        /// HandleBrakeSpeedShow from overflowing.
        /// </summary>
        private int CheckBrakeSpeedValidation()
        {
            int iRet = 0;
            string strTemp = textBox_BrakeSpeed.Text;
            UInt16 byTemp;
            try
            {
                byTemp = ushort.Parse(strTemp);
                if (byTemp < 0x01 || byTemp > 0xFE)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 254.");
                    iRet = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 254.");
                iRet = 1;
            }

            //Warn user input an invalid value.
            if (iRet != 0)
            {
                //M509 firmware will update this value, so UI also need update.
                if (m_byIsLoadDefault == 0x01)
                    textBox_BrakeSpeed.Text = (m_sMotorParamCfg.m_sOtherCfg.byBrakeSpeed).ToString();
                else
                    textBox_BrakeSpeed.Text = this.FindResource("TextBox_BrakeSpeed_Default") as string;
            }

            return iRet;
        }

        /// <summary>
        /// Skips empty text. Otherwise it stores the code and shows code × (1 + CL100Rpm) × 50
        /// using the stored CL100Rpm; for example, 254 with CL100Rpm 1 gives 25400.
        /// </summary>
        private int HandleBrakeSpeedShow()
        {
            string strTemp = textBox_BrakeSpeed.Text;
            if (strTemp.Length > 0)
            {
                byte byCL100Rpm = m_sMotorParamCfg.m_sOtherCfg.byCL100Rpm;
                byte iBrakeSpeed = byte.Parse(textBox_BrakeSpeed.Text);
                strTemp = ((UInt16)(iBrakeSpeed * (1 + byCL100Rpm) * 50)).ToString();
                textBox_BrakeSpeed_Display.Text = strTemp;
                m_sMotorParamCfg.m_sOtherCfg.byBrakeSpeed = iBrakeSpeed;
            }
            return 0;
        }

        /// <summary>
        /// The lower bound of 1 keeps the 4 × code divisor in HandleFlowSpeedShow above zero.
        /// </summary>
        private int CheckFlowSpeedValidation()
        {
            int iRet = 0;
            string strTemp = textBox_FlowSpeed.Text;
            byte byTemp;
            try
            {
                byTemp = byte.Parse(strTemp);
                if (byTemp < 0x01 || byTemp > 0x3F)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                iRet = 1;
            }

            //Warn user input an invalid value.
            if (iRet != 0)
            {
                //M509 firmware will update this value, so UI also need update.
                if (m_byIsLoadDefault == 0x01)
                    textBox_FlowSpeed.Text = (m_sMotorParamCfg.m_sOtherCfg.byFlowSpeed).ToString();
                else
                    textBox_FlowSpeed.Text = this.FindResource("TextBox_FlowSpeed_Default") as string;
            }

            return iRet;
        }

        private int HandleFlowSpeedShow()
        {
            string strTemp;
            byte byFlowSpeed = byte.Parse(textBox_FlowSpeed.Text);

            // Example: code 1 shows 381 / 4 = 95.25 and code 63 shows 381 / 252 = 1.51.
            float fFlSpeedDisplay = (float)(381 / (4.0 * byFlowSpeed));
            strTemp = string.Format("{0:N2}", fFlSpeedDisplay);
            textBox_FlowSpeed_Display.Text = strTemp;
            m_sMotorParamCfg.m_sOtherCfg.byFlowSpeed = byFlowSpeed;
            return 0;
        }

        /// <summary>
        /// Accepts 0 to 63. Parse failures and larger values are rejected and the text is restored.
        /// </summary>
        private int CheckRDDelayValidation()
        {
            int iRet = 0;
            string strTemp = textBox_RDDelay.Text;
            byte byTemp;
            try
            {
                byTemp = byte.Parse(strTemp);
                if (byTemp < 0x00 || byTemp > 0x3F)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                iRet = 1;
            }

            //Warn user input an invalid value.
            if (iRet != 0)
            {
                //M509 firmware will update this value, so UI also need update.
                if (m_byIsLoadDefault == 0x01)
                    textBox_RDDelay.Text = (m_sMotorParamCfg.m_sOtherCfg.byRdDelay).ToString();
                else
                    textBox_RDDelay.Text = this.FindResource("TextBox_RDDelay_Default") as string;
            }

            return iRet;
        }

        private int HandleRDDelayShow()
        {
            string strTemp;
            byte byRdDelay = byte.Parse(textBox_RDDelay.Text);

            // Halves the code for display, so 63 shows 31.50, and stores the code as byRdDelay.
            float fRDDelayDisplay = (float)(byRdDelay / 2.0);
            strTemp = string.Format("{0:N2}", fRDDelayDisplay);
            textBox_RDDelay_Display.Text = strTemp;
            m_sMotorParamCfg.m_sOtherCfg.byRdDelay = byRdDelay;

            return 0;
        }

        /// <summary>
        /// Two checks run in order. CheckLATotalValidation tests the stored lead-angle limits and
        /// only reports a failure, leaving the text as it is; CheckLATotalValidate tests the text
        /// and restores it when rejected. HandleLATotalShow converts and stores the value only when
        /// both pass.
        /// </summary>
        private void textBox_LATotal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                int iRet = 0;
                iRet = CheckLATotalValidation();
                if (iRet != 0)
                {
                    MessageBox.Show("Invalid LeadAngle entry, please input a valid LeadAngle.");
                    return;
                }

                iRet = CheckLATotalValidate();
                if (iRet != 0)
                    return;

                HandleLATotalShow();
            }
        }

        private void textBox_LATotal_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            iRet = CheckLATotalValidation();
            if (iRet != 0)
            {
                MessageBox.Show("Invalid LeadAngle entry, please input a valid LeadAngle.");
                return;
            }

            iRet = CheckLATotalValidate();
            if (iRet != 0)
                return;

            HandleLATotalShow();
        }

        /// <summary>
        /// The range depends on comboBox_OPGainEn: index 0 allows 0.00 to 0.50, any other index
        /// 0.00 to 5.00. A parse error puts the exception message in front of the range text. On
        /// rejection the text becomes the stored fLATotalVal with two decimals when
        /// m_byIsLoadDefault is 1, and TextBox_LeadAngleTotal_Default otherwise.
        /// </summary>
        private int CheckLATotalValidate()
        {
            int iRet = 0;
            string strTemp = textBox_LATotal.Text;
            float fTemp;
            byte byOPGainEn;
            try
            {
                fTemp = float.Parse(strTemp);
                byOPGainEn = (byte)(this.comboBox_OPGainEn.SelectedIndex);
                if (byOPGainEn == 0x00)
                {
                    if (fTemp < 0.00 || fTemp > 0.50)
                    {
                        MessageBox.Show("LA Total invalid value, please input float between 0.00 and 0.50.");
                        iRet = 1;
                    }
                }
                else
                {
                    if (fTemp < 0.00 || fTemp > 5.00)
                    {
                        MessageBox.Show("LA Total invalid value, please input float between 0.00 and 5.00.");
                        iRet = 1;
                    }
                }
            }
            catch (Exception e)
            {
                byOPGainEn = (byte)(this.comboBox_OPGainEn.SelectedIndex);
                if (byOPGainEn == 0x00)
                    MessageBox.Show(e.Message + "LA Total invalid value, please input float between 0.00 and 0.50.");
                else
                    MessageBox.Show(e.Message + "LA Total invalid value, please input float between 0.00 and 5.00.");

                iRet = 1;
            }

            //M509 firmware will update this value, so UI also need update.
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 0x01)
                {
                    string strTemp1;
                    strTemp1 = string.Format("{0:N2}", m_sMotorParamCfg.m_sLeadAngleCfg.fLATotalVal);
                    textBox_LATotal.Text = strTemp1;
                }
                else
                    textBox_LATotal.Text = this.FindResource("TextBox_LeadAngleTotal_Default") as string;
            }

            return iRet;
        }

        /// <summary>
        /// Resets out-of-range text to TextBox_LeadAngleTotal_Default for the new gain index and
        /// updates the tooltip, without showing a message. Only indices 0 and 1 are handled; for
        /// 0xFF neither branch runs. float.Parse throws if the text is not a number.
        /// </summary>
        private void CheckLATooltipRange()
        {
            byte byOPGainEn = (byte)(this.comboBox_OPGainEn.SelectedIndex);
            string strTemp;
            float fTemp;
            strTemp = textBox_LATotal.Text;
            fTemp = float.Parse(strTemp);
            if (byOPGainEn == 0x00)
            {
                if (fTemp < 0.0 || fTemp > 0.50)
                {
                    textBox_LATotal.Text = this.FindResource("TextBox_LeadAngleTotal_Default") as string;
                }
                textBox_LATotal.ToolTip = "range:0.00-0.50 floating number";
            }

            if (byOPGainEn == 0x01)
            {
                if (fTemp < 0.0 || fTemp > 5.0)
                {
                    textBox_LATotal.Text = this.FindResource("TextBox_LeadAngleTotal_Default") as string;
                }
                textBox_LATotal.ToolTip = "range:0.00-5.00 floating number";
            }
        }

        /// <summary>
        /// Parses the text, refreshes the angle display through CalcLATotalVal and stores the
        /// number as fLATotalVal. Non-numeric text throws at the first parse, before anything is
        /// stored.
        /// </summary>
        private int HandleLATotalShow()
        {
            string strTemp;
            float fTemp = float.Parse(textBox_LATotal.Text);
            CalcLATotalVal();
            m_sMotorParamCfg.m_sLeadAngleCfg.fLATotalVal = fTemp;

            return 0;
        }

        /// <summary>
        /// Runs only the stored-limit check from CheckLATotalValidation and reports a failure.
        /// Passing the check has no further effect in this method.
        /// </summary>
        private void btn_TestLA_Click(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            iRet = CheckLATotalValidation();
            if (iRet != 0)
            {
                MessageBox.Show("Invalid LeadAngle entry, please input a valid LeadAngle.");
                return;
            }
        }

        /// <summary>
        /// Code 1 disables the duty text box and its display, and other codes enable them. 0xFF
        /// from an empty list leaves them as they are.
        /// </summary>
        private void comboBox_RPIExtEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sRPICfg.byRPIExtEn = (byte)(this.comboBox_RPIExtEn.SelectedIndex);
            byte RPIExtEn = m_sMotorParamCfg.m_sRPICfg.byRPIExtEn;
            if (RPIExtEn != 0xff)
            {

                bool bRet = true;
                if (RPIExtEn == 0x01)
                    bRet = false;

                HandleRPIExtEnShow(bRet);
            }
        }

        private int HandleRPIExtEnShow(bool bRet)
        {
            textBox_RPIDuty.IsEnabled = bRet;
            textBox_RPIDuty_Display.IsEnabled = bRet;

            return 0;
        }


    }
}
