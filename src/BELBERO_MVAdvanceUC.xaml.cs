/*
 * Mirrors the RPI, lock, lead-angle and other option groups of a motor parameter object onto combo
 * boxes and text boxes, and writes edits back. UpdateParaToUI takes the object from the main
 * window. UpdateUserConfigToUI then fills the lists from resource strings and selects the stored
 * values. LoadDefaultConfig instead clears the lists, loads built-in defaults and stores them
 * through ConverUIToParam. Selection handlers put the new index straight into the object. Text
 * boxes are checked on Enter or focus loss, restored when invalid, and otherwise stored, often
 * with a derived figure beside them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// BELBERO_MVAdvanceUC.xaml 的交互逻辑
    /// </summary>
    public partial class BELBERO_MVAdvanceUC : UserControl
    {
        #region 私有成员

        /// <summary>
        /// Set to 1 by UpdateUserConfigToUI and to 0 by the constructor and LoadDefaultConfig. The
        /// validation methods read it when they reject an entry: 1 restores the text from the value
        /// held in m_sMotorParamCfg, and 0 restores a resource default such as
        /// TextBox_RPIDuty_Default.
        /// </summary>
        private byte m_byIsLoadDefault = 0;         // 是否通过Load Default加载Register设置
        /// <summary>
        /// Holds the byMode value passed to SetCurrentMode.
        /// </summary>
        private byte m_byCurrentMode = 0;           // 当前模式：0：速度控制，1：闭环控制调试

        #endregion

        #region 公开成员

        /// <summary>
        /// Main window reference taken in the constructor. UpdateParaToUI reads the parameter
        /// object from it, and ConverUIToParam hands the object back to it.
        /// </summary>
        private MainWindow mainWin;
        public MainWindow mainWindow { get { return mainWin; } set { mainWin = value; } }

        /// <summary>
        /// Parameter object that every loader and handler in this control reads and writes.
        /// UpdateParaToUI fills it from the main window.
        /// </summary>
        private ParamStructureDef sMotorParamCfg;
        public ParamStructureDef m_sMotorParamCfg { get { return sMotorParamCfg; } set { sMotorParamCfg = value; } }

        #endregion


        // 初始化Advanced Page
        public BELBERO_MVAdvanceUC()
        {
            InitializeComponent();
            // The as cast leaves mainWindow null when the application's main window is not a
            // MainWindow. UpdateParaToUI and ConverUIToParam both dereference it.
            mainWindow = (Application.Current.MainWindow as MainWindow);
            m_byIsLoadDefault = 0;
        }

        #region 清理Advance界面内容

        /*
        * Function Name：ClearUIContent
        * Description:  清除界面内容
        * Input： 无
        * Return：true: UI界面清理成功 false：UI界面清理较失败
        */
        public bool ClearUIContent()
        {
            // Only the combo box item lists are emptied; text boxes keep their text.
            // UpdateUserConfigToUI appends items without clearing, so running it twice with no
            // ClearUIContent in between leaves each list with repeated entries.
            comboBox_ExRPIEn.Items.Clear();
            comboBox_RPIOffsetEn.Items.Clear();
            comboBox_RPICycle.Items.Clear();
            comboBox_StartSkewTimes.Items.Clear();
            comboBox_StallDisable.Items.Clear();
            comboBox_StallDelay.Items.Clear();
            comboBox_StallRebootEn.Items.Clear();
            comboBox_StallRebootMode.Items.Clear();
            comboBox_LACtrlByIsense.Items.Clear();
            comboBox_ExtLAFixedEn.Items.Clear();
            comboBox_LAFixedEn.Items.Clear();
            comboBox_TSDEn.Items.Clear();
            comboBox_FRDelSet.Items.Clear();
            comboBox_FRDelay.Items.Clear();
            comboBox_CL100RPM.Items.Clear();
            comboBox_BrakeSet.Items.Clear();
            comboBox_DeadZone.Items.Clear();
            comboBox_FGFlowEn.Items.Clear();
            comboBox_FG_MD.Items.Clear();
            comboBox_OPGainEn.Items.Clear();
            comboBox_SyncRectEn.Items.Clear();
            comboBox_VoltageProtect.Items.Clear();
            comboBox_FG3FlowEn.Items.Clear();
            comboBox_FREx.Items.Clear();
            comboBox_SminMCUSel.Items.Clear();
            comboBox_VThermalDeteEn.Items.Clear();
            comboBox_Thermal100Update.Items.Clear();
            comboBox_ThermalDeteHyst.Items.Clear();
            return true;
        }

        #endregion


        #region 共有部分

        /*
        * Function Name：UpdateParaToUI
        * Description:  加载保定值到界面内容
        * Input： 无
        * Return：true: UI界面加载成功 false：UI界面加载失败
        */  
        public int UpdateParaToUI()
        {
            // Takes the main window's parameter object and returns 0 with no other work. Call it
            // before UpdateUserConfigToUI, which reads every value from m_sMotorParamCfg.
            m_sMotorParamCfg = mainWindow.m_sMotorParamCfg;
            return 0;
        }

        /*
        * Function Name：UpdateUserConfigToUI
        * Description:  加载Config到界面内容
        * Input： 无
        * Return：true: UI界面加载成功 false：UI界面加载失败
        */  
        public bool UpdateUserConfigToUI()
        {
            // Fills every list from resource strings and selects each stored value as an index.
            // Each stored index must therefore fall inside its list: 0–1 for the two-entry lists,
            // 0–15 for StallDelay and FRDelay, 0–8 for FG_MD. FindResource throws when a key is
            // absent. Items are appended, not replaced.
            int i;
            
            // From here on, rejected text-box entries are restored from the loaded values instead
            // of from the resource defaults.
            m_byIsLoadDefault = 1;
            // RPI
            comboBox_ExRPIEn.Items.Add(this.FindResource("ExRPIEn0").ToString());
            comboBox_ExRPIEn.Items.Add(this.FindResource("ExRPIEn1").ToString());
            comboBox_ExRPIEn.SelectedIndex = m_sMotorParamCfg.m_sRPICfg3.byExRPIEn;

            comboBox_RPIOffsetEn.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_RPIOffsetEn.Items.Add(this.FindResource("PWMResetEn1").ToString());

            byte byOffset = m_sMotorParamCfg.m_sRPICfg3.byRPIOffsetEn;
            byte byDuty = m_sMotorParamCfg.m_sRPICfg3.byRPIDuty;
            // The duty text is written before comboBox_RPIOffsetEn is selected. When that
            // selection changes, its handler calls HandleRPIDutyShow, which parses this box.
            textBox_RPIDuty.Text = byDuty.ToString();
            // Example: duty 8 with offset 0 gives 8 × 1.25 = 10.00, and duty 63 with offset 1
            // gives 78.75 + 21.25 = 100.00. N2 formats with two decimals and the current culture's
            // separators.
            float fDutyResult = (float)(byDuty * 1.25 + byOffset * 21.25);
            String str = String.Format("{0:N2}", fDutyResult);
            textBox_RPIDutyResult.Text = str;

            comboBox_RPIOffsetEn.SelectedIndex = byOffset;
            // No items are added to comboBox_RPICycle here. RPICycleSelection rebuilds its list
            // for the current M or F mode and reselects the stored index, shifted by one if a mode
            // switch is flagged.
            comboBox_RPICycle.SelectedIndex = m_sMotorParamCfg.m_sRPICfg3.byRPICycle;
            RPICycleSelection();

            byte byStartSkew = m_sMotorParamCfg.m_sRPICfg3.byStartSkew;
            textBox_StartSkew.Text = byStartSkew.ToString();

            // Keys StartSkewTime0 to StartSkewTime7 give eight entries, so byStartSkewTimes is
            // used as an index 0–7.
            for (i = 0; i < 8; i++)
            {
                String strStartSkew = "StartSkewTime" + i;
                comboBox_StartSkewTimes.Items.Add(this.FindResource(strStartSkew).ToString());
            }
            comboBox_StartSkewTimes.SelectedIndex = m_sMotorParamCfg.m_sRPICfg3.byStartSkewTimes;


            // Lock
            comboBox_StallDisable.Items.Add(this.FindResource("StallDisableEn0").ToString());
            comboBox_StallDisable.Items.Add(this.FindResource("StallDisableEn1").ToString());
            comboBox_StallDisable.SelectedIndex = m_sMotorParamCfg.m_sLockCfg3.byStallDisable;

            byte byStallCycle = m_sMotorParamCfg.m_sLockCfg3.byStallCycle;
            textBox_StallCycle.Text = byStallCycle.ToString();
            // Example: a stored cycle of 6 displays 6 / 3.0 = 2.00, and the largest accepted
            // value, 62, displays 20.67.
            float fStallCycle = (float)(byStallCycle / 3.0);
            str = String.Format("{0:N2}", fStallCycle);
            textBox_StallCycleDisplay.Text = str.ToString();

            // Sixteen entries, keys StallDelay0 to StallDelay15.
            for (i = 0; i < 16; i++)
            {
                String strStallDelay = "StallDelay" + i; 
                comboBox_StallDelay.Items.Add(this.FindResource(strStallDelay).ToString());
            }
            comboBox_StallDelay.SelectedIndex = m_sMotorParamCfg.m_sLockCfg3.byStallDelay;

            // Several two-state boxes share the PWMResetEn0 and PWMResetEn1 strings. Only the
            // index is stored, so the shared text has no effect on the parameter object.
            comboBox_StallRebootEn.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_StallRebootEn.Items.Add(this.FindResource("PWMResetEn1").ToString());
            comboBox_StallRebootEn.SelectedIndex = m_sMotorParamCfg.m_sLockCfg3.byStallRebootEn;

            comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn0").ToString());
            comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn1").ToString());
            comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn2").ToString());
            comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn3").ToString());
            comboBox_StallRebootMode.SelectedIndex = m_sMotorParamCfg.m_sLockCfg3.byStallRebootMode;


            // LeadAngle
            byte byLAMin = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMin;
            // All lead-angle text boxes are written before comboBox_LACtrlByIsense is selected.
            // When that selection changes, its handler runs HandleIDCMinShow, HandleIDCStepShow,
            // HandleLATotalShow and CheckLATooltipRange, which parse textBox_IDCMin,
            // textBox_IDCStep and textBox_VSP.
            textBox_LAMin.Text = byLAMin.ToString();

            byte byIDCMin = m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCMin;
            textBox_IDCMin.Text = byIDCMin.ToString();

            byte byLAMax = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMax;
            textBox_LAMax.Text = byLAMax.ToString();

            byte byIDCStep = m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCStep;
            textBox_IDCStep.Text = byIDCStep.ToString();

            float fVSP = m_sMotorParamCfg.m_sLeadAngleCfg3.fVSP;
            String str1 = String.Format("{0:N2}", fVSP);
            textBox_VSP.Text = str1;

            // CalcLATotalVal takes IDCStep, IDCMin, LAMin and LAMax from the parameter object and
            // only VSP from its text box, so the LA figure matches the values just loaded.
            CalcLATotalVal();

            comboBox_LACtrlByIsense.Items.Add(this.FindResource("LACtrlByIsense0").ToString());
            comboBox_LACtrlByIsense.Items.Add(this.FindResource("LACtrlByIsense1").ToString());
            comboBox_LACtrlByIsense.SelectedIndex = m_sMotorParamCfg.m_sLeadAngleCfg3.byLACtrlByIsense;

            comboBox_ExtLAFixedEn.Items.Add(this.FindResource("ExtLAFixedEn0").ToString());
            comboBox_ExtLAFixedEn.Items.Add(this.FindResource("ExtLAFixedEn1").ToString());
            comboBox_ExtLAFixedEn.SelectedIndex = m_sMotorParamCfg.m_sLeadAngleCfg3.byExtLAFixedEn;

            comboBox_LAFixedEn.Items.Add(this.FindResource("OCPEn0").ToString());
            comboBox_LAFixedEn.Items.Add(this.FindResource("OCPEn1").ToString());
            comboBox_LAFixedEn.SelectedIndex = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAFixedEn;


            // Other
            comboBox_TSDEn.Items.Add(this.FindResource("PWMResetEn1").ToString());
            // Unlike most two-entry lists, this one starts with the PWMResetEn1 string, so index 0
            // shows that text. comboBox_OPGainEn is built the same way.
            comboBox_TSDEn.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_TSDEn.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byTsdEn;

            comboBox_FRDelSet.Items.Add(this.FindResource("FRDelSet0").ToString());
            comboBox_FRDelSet.Items.Add(this.FindResource("FRDelSet1").ToString());
            comboBox_FRDelSet.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byFRDelSet;

            // Entries are the numbers 0 to 15, so the shown text equals the stored index.
            for (i = 0; i < 16; i++)
            {
                String strFRDelay = i.ToString();
                comboBox_FRDelay.Items.Add(strFRDelay);
            }
            byte byFRDelay = m_sMotorParamCfg.m_sOtherCfg3.byFRDelay;
            comboBox_FRDelay.SelectedIndex = byFRDelay;

            comboBox_CL100RPM.Items.Add(this.FindResource("CL100Rpm0").ToString());
            comboBox_CL100RPM.Items.Add(this.FindResource("CL100Rpm1").ToString());
            // byCL100Rpm is read before its box is selected because the brake-speed display below
            // needs it.
            byte byCL100Rpm = m_sMotorParamCfg.m_sOtherCfg3.byCL100Rpm;

            comboBox_BrakeSet.Items.Add(this.FindResource("BrakeSet0").ToString());
            comboBox_BrakeSet.Items.Add(this.FindResource("BrakeSet1").ToString());
            comboBox_BrakeSet.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byBrakeSet;

            byte byBrakeSpeed = m_sMotorParamCfg.m_sOtherCfg3.byBrakeSpeed;
            textBox_BrakeSpeed.Text = byBrakeSpeed.ToString();
            // Example: brake speed 4 with CL100Rpm 1 shows 4 × 2 × 50 = 400, and with CL100Rpm 0
            // it shows 200. The largest accepted speed, 254, gives 25400, which fits a ushort.
            ushort val = (ushort)(byBrakeSpeed * (1 + byCL100Rpm) * 50);
            str1 = val.ToString();
            textBox_BrakeSpeedDisplay.Text = str1;
            // Selected only after textBox_BrakeSpeed holds the loaded value, since the CL100RPM
            // handler recomputes the brake display from that box.
            comboBox_CL100RPM.SelectedIndex = byCL100Rpm;

            byte byFlowSpeed = m_sMotorParamCfg.m_sOtherCfg3.byFlowSpeed;
            textBox_FlowSpeed.Text = byFlowSpeed.ToString();
            // Example: flow speed 6 gives 381 / 24.0 = 15.875, shown rounded to two decimals. The
            // divisor is a double, so a stored 0 yields infinity instead of an exception.
            float fval = (float)(3 * 127 / (4.0 * byFlowSpeed));
            str1 = String.Format("{0:N2}", fval);
            textBox_FlowSpeedDisplay.Text = str1;

            comboBox_DeadZone.Items.Add(this.FindResource("DeadZone0").ToString());
            comboBox_DeadZone.Items.Add(this.FindResource("DeadZone1").ToString());
            comboBox_DeadZone.Items.Add(this.FindResource("DeadZone2").ToString());
            comboBox_DeadZone.Items.Add(this.FindResource("DeadZone3").ToString());
            comboBox_DeadZone.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byDeadZone;

            comboBox_FGFlowEn.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_FGFlowEn.Items.Add(this.FindResource("PWMResetEn1").ToString());
            comboBox_FGFlowEn.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byFGFlowEn;

            // Nine entries, keys FGMulDiv0 to FGMulDiv8.
            for (i = 0; i < 9; i++)
            {
                String strFG_MD = "FGMulDiv" + i;
                comboBox_FG_MD.Items.Add(this.FindResource(strFG_MD).ToString());
            }
            comboBox_FG_MD.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byFGMD;

            // Built in the same reversed order as comboBox_TSDEn, so index 1 shows the PWMResetEn0
            // text.
            comboBox_OPGainEn.Items.Add(this.FindResource("PWMResetEn1").ToString());
            comboBox_OPGainEn.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_OPGainEn.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byOpGainEn;

            comboBox_SyncRectEn.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_SyncRectEn.Items.Add(this.FindResource("PWMResetEn1").ToString());
            comboBox_SyncRectEn.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.bySyncRectEn;

            comboBox_VoltageProtect.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_VoltageProtect.Items.Add(this.FindResource("PWMResetEn1").ToString());
            comboBox_VoltageProtect.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byVoltageProtect;

            comboBox_FG3FlowEn.Items.Add(this.FindResource("FG3FlowEn0").ToString());
            comboBox_FG3FlowEn.Items.Add(this.FindResource("FG3FlowEn1").ToString());
            comboBox_FG3FlowEn.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byFG3FlowEn;

            comboBox_FREx.Items.Add(this.FindResource("OtherFREx0").ToString());
            comboBox_FREx.Items.Add(this.FindResource("OtherFREx1").ToString());
            comboBox_FREx.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byFREx;

            comboBox_SminMCUSel.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_SminMCUSel.Items.Add(this.FindResource("PWMResetEn1").ToString());
            comboBox_SminMCUSel.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.bySminMcuSel;

            // comboBox_VThermalDeteEn and comboBox_ThermalDeteHyst both reuse the HallTypeExtSel
            // strings.
            comboBox_VThermalDeteEn.Items.Add(this.FindResource("HallTypeExtSel0").ToString());
            comboBox_VThermalDeteEn.Items.Add(this.FindResource("HallTypeExtSel1").ToString());
            comboBox_VThermalDeteEn.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byVThermalDeteEn;

            // The loop runs from 1 to 3, so keys VthermalUpdate1 to VthermalUpdate3 sit at indexes
            // 0 to 2, and byThermalUpdate is used as an index 0–2.
            for (i = 1; i < 4; i++)
            {
                String strTU = "VthermalUpdate" + i;
                comboBox_Thermal100Update.Items.Add(this.FindResource(strTU).ToString());
            }
            comboBox_Thermal100Update.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byThermalUpdate;

            comboBox_ThermalDeteHyst.Items.Add(this.FindResource("HallTypeExtSel0").ToString());
            comboBox_ThermalDeteHyst.Items.Add(this.FindResource("HallTypeExtSel1").ToString());
            comboBox_ThermalDeteHyst.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg3.byThermalDeteHyst;

            return true;
        }

        /*
        * Function Name：LoadDefaultConfig
        * Description:  加载缺省Config到界面内容
        * Input： 无
        * Return：true: UI界面加载成功 false：UI界面加载失败
        */  
        public bool LoadDefaultConfig()
        {
            // Resets the page to built-in defaults: the lists are rebuilt, each control gets a
            // fixed value, and the closing ConverUIToParam copies the whole page into the
            // parameter object and to the main window. CalcLATotalVal runs after that copy because
            // it reads the IDC and LA limits from the object, not from the boxes.
            int i;

            // Clearing first keeps each list from gaining a second copy of every entry.
            ClearUIContent();

            // With the flag at 0, rejected entries fall back to the TextBox_..._Default resources
            // instead of to loaded values.
            m_byIsLoadDefault = 0;
            // RPI
            comboBox_ExRPIEn.Items.Add(this.FindResource("ExRPIEn0").ToString());
            comboBox_ExRPIEn.Items.Add(this.FindResource("ExRPIEn1").ToString());
            byte byExRPIEn = 0;
            comboBox_ExRPIEn.SelectedIndex = byExRPIEn;

            comboBox_RPIOffsetEn.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_RPIOffsetEn.Items.Add(this.FindResource("PWMResetEn1").ToString());

            byte byOffset = 0;
            comboBox_RPIOffsetEn.SelectedIndex = byOffset;

            // Default duty 8 with offset 0 displays 10.00.
            byte byDuty = 8;
            textBox_RPIDuty.Text = byDuty.ToString();
            float fDutyResult = (float)(byDuty * 1.25 + byOffset * 21.25);
            String str = String.Format("{0:N2}", fDutyResult);
            textBox_RPIDutyResult.Text = str;

            // This 0–30 list is temporary. ConverUIToParam calls RPICycleSelection, which rebuilds
            // the list for the current mode.
            for (i = 0; i < 16; i++)
            {
                String strRPICycle = (i * 2).ToString();
                comboBox_RPICycle.Items.Add(strRPICycle);
            }
            comboBox_RPICycle.SelectedIndex = 0;

            byte byStartSkew = 8;
            textBox_StartSkew.Text = byStartSkew.ToString();

            for (i = 0; i < 8; i++)
            {
                String strStartSkew = "StartSkewTime" + i;
                comboBox_StartSkewTimes.Items.Add(this.FindResource(strStartSkew).ToString());
            }
            // Index 5 of the eight StartSkewTime entries.
            comboBox_StartSkewTimes.SelectedIndex = 5;

            // Lock
            comboBox_StallDisable.Items.Add(this.FindResource("StallDisableEn0").ToString());
            comboBox_StallDisable.Items.Add(this.FindResource("StallDisableEn1").ToString());
            comboBox_StallDisable.SelectedIndex = 0;

            // Default 6 displays 2.00.
            byte byStallCycle = 6;
            textBox_StallCycle.Text = byStallCycle.ToString();
            float fStallCycle = (float)(byStallCycle / 3.0);
            String str1 = String.Format("{0:N2}", fStallCycle);
            textBox_StallCycleDisplay.Text = str1.ToString();

            for (i = 0; i < 16; i++)
            {
                String strStallDelay = "StallDelay" + i; 
                comboBox_StallDelay.Items.Add(this.FindResource(strStallDelay).ToString());
            }
            comboBox_StallDelay.SelectedIndex = 5;

            comboBox_StallRebootEn.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_StallRebootEn.Items.Add(this.FindResource("PWMResetEn1").ToString());
            comboBox_StallRebootEn.SelectedIndex = 0;

            comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn0").ToString());
            comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn1").ToString());
            comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn2").ToString());
            comboBox_StallRebootMode.Items.Add(this.FindResource("StallRebootEn3").ToString());
            comboBox_StallRebootMode.SelectedIndex = 0;


            // LeadAngle
            byte byLAMin = 0;
            // Default curve: LAMin 0, IDCMin 0, LAMax 40, IDCStep 5, VSP 0.00. With VSP 0 the code
            // is 0, which is not above IDCMin, so the final CalcLATotalVal shows LA = LAMin = 0.
            textBox_LAMin.Text = byLAMin.ToString();

            byte byIDCMin = 0;
            textBox_IDCMin.Text = byIDCMin.ToString();

            byte byLAMax = 40;
            textBox_LAMax.Text = byLAMax.ToString();

            byte byIDCStep = 5;
            textBox_IDCStep.Text = byIDCStep.ToString();

            float fVSP = 0.0f;
            String str2 = String.Format("{0:N2}", fVSP);
            textBox_VSP.Text = str2;

            comboBox_LACtrlByIsense.Items.Add(this.FindResource("LACtrlByIsense0").ToString());
            comboBox_LACtrlByIsense.Items.Add(this.FindResource("LACtrlByIsense1").ToString());
            comboBox_LACtrlByIsense.SelectedIndex = 0;

            comboBox_ExtLAFixedEn.Items.Add(this.FindResource("ExtLAFixedEn0").ToString());
            comboBox_ExtLAFixedEn.Items.Add(this.FindResource("ExtLAFixedEn1").ToString());
            comboBox_ExtLAFixedEn.SelectedIndex = 0;

            comboBox_LAFixedEn.Items.Add(this.FindResource("OCPEn0").ToString());
            comboBox_LAFixedEn.Items.Add(this.FindResource("OCPEn1").ToString());
            comboBox_LAFixedEn.SelectedIndex = 0;


            // Other
            comboBox_TSDEn.Items.Add(this.FindResource("PWMResetEn1").ToString());
            comboBox_TSDEn.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_TSDEn.SelectedIndex = 0;

            comboBox_FRDelSet.Items.Add(this.FindResource("FRDelSet0").ToString());
            comboBox_FRDelSet.Items.Add(this.FindResource("FRDelSet1").ToString());
            comboBox_FRDelSet.SelectedIndex = 0;

            for (i = 0; i < 16; i++)
            {
                String strFRDelay = i.ToString();
                comboBox_FRDelay.Items.Add(strFRDelay);
            }
            // Default FRDelay index 1. The display uses the FRDelSet index just selected, which is
            // 0 here, so it shows 1 × 0.67 = 0.67.
            byte byFRDelay = 1;
            comboBox_FRDelay.SelectedIndex = byFRDelay;

            float FRDelay = 0;
            byte byFRDelSet = (byte)(comboBox_FRDelSet.SelectedIndex);
            if (byFRDelSet == 1)
            {
                FRDelay = (float)(byFRDelay * 0.084);
            }
            else
            {
                FRDelay = (float)(byFRDelay * 0.67);
            }
            String str3 = String.Format("{0:N2}", FRDelay);
            textBox_FRDelayDisplay.Text = str3.ToString();

            comboBox_CL100RPM.Items.Add(this.FindResource("CL100Rpm0").ToString());
            comboBox_CL100RPM.Items.Add(this.FindResource("CL100Rpm1").ToString());
            // CL100Rpm defaults to 1 and is selected before the brake text is set. The brake
            // display is recomputed just below from the default speed.
            byte byCL100Rpm = 1;
            comboBox_CL100RPM.SelectedIndex = byCL100Rpm;


            
            comboBox_BrakeSet.Items.Add(this.FindResource("BrakeSet0").ToString());
            comboBox_BrakeSet.Items.Add(this.FindResource("BrakeSet1").ToString());
            comboBox_BrakeSet.SelectedIndex = 0;

            byte byBrakeSpeed = 4;
            textBox_BrakeSpeed.Text = byBrakeSpeed.ToString();
            // Default 4 × (1 + 1) × 50 = 400.
            ushort val = (ushort)(byBrakeSpeed * (1 + byCL100Rpm) * 50);
            String str4 = val.ToString();
            textBox_BrakeSpeedDisplay.Text = str4;

            byte byFlowSpeed = 6;
            textBox_FlowSpeed.Text = byFlowSpeed.ToString();
            // Default 6 gives 381 / 24.0 = 15.875, shown rounded to two decimals.
            float fval = (float)(3 * 127 / (4.0 * byFlowSpeed));
            String str5 = String.Format("{0:N2}", fval);
            textBox_FlowSpeedDisplay.Text = str5;

            comboBox_DeadZone.Items.Add(this.FindResource("DeadZone0").ToString());
            comboBox_DeadZone.Items.Add(this.FindResource("DeadZone1").ToString());
            comboBox_DeadZone.Items.Add(this.FindResource("DeadZone2").ToString());
            comboBox_DeadZone.Items.Add(this.FindResource("DeadZone3").ToString());
            comboBox_DeadZone.SelectedIndex = 0;

            comboBox_FGFlowEn.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_FGFlowEn.Items.Add(this.FindResource("PWMResetEn1").ToString());
            // FGFlowEn, OPGainEn, SyncRectEn and FREx start at index 1; the other boxes in this
            // group start at 0.
            comboBox_FGFlowEn.SelectedIndex = 1;

            for (i = 0; i < 9; i++)
            {
                String strFG_MD = "FGMulDiv" + i;
                comboBox_FG_MD.Items.Add(this.FindResource(strFG_MD).ToString());
            }
            comboBox_FG_MD.SelectedIndex = 0;

            comboBox_OPGainEn.Items.Add(this.FindResource("PWMResetEn1").ToString());
            comboBox_OPGainEn.Items.Add(this.FindResource("PWMResetEn0").ToString());
            // Index 1 here shows the PWMResetEn0 text, because this list is built in reversed
            // order.
            comboBox_OPGainEn.SelectedIndex = 1;

            comboBox_SyncRectEn.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_SyncRectEn.Items.Add(this.FindResource("PWMResetEn1").ToString());
            comboBox_SyncRectEn.SelectedIndex = 1;

            comboBox_VoltageProtect.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_VoltageProtect.Items.Add(this.FindResource("PWMResetEn1").ToString());
            comboBox_VoltageProtect.SelectedIndex = 0;

            comboBox_FG3FlowEn.Items.Add(this.FindResource("FG3FlowEn0").ToString());
            comboBox_FG3FlowEn.Items.Add(this.FindResource("FG3FlowEn1").ToString());
            comboBox_FG3FlowEn.SelectedIndex = 0;

            comboBox_FREx.Items.Add(this.FindResource("OtherFREx0").ToString());
            comboBox_FREx.Items.Add(this.FindResource("OtherFREx1").ToString());
            comboBox_FREx.SelectedIndex = 1;

            comboBox_SminMCUSel.Items.Add(this.FindResource("PWMResetEn0").ToString());
            comboBox_SminMCUSel.Items.Add(this.FindResource("PWMResetEn1").ToString());
            comboBox_SminMCUSel.SelectedIndex = 0;

            comboBox_VThermalDeteEn.Items.Add(this.FindResource("HallTypeExtSel0").ToString());
            comboBox_VThermalDeteEn.Items.Add(this.FindResource("HallTypeExtSel1").ToString());
            comboBox_VThermalDeteEn.SelectedIndex = 0;

            for (i = 1; i < 4; i++)
            {
                String strTU = "VthermalUpdate" + i;
                comboBox_Thermal100Update.Items.Add(this.FindResource(strTU).ToString());
            }
            comboBox_Thermal100Update.SelectedIndex = 0;

            comboBox_ThermalDeteHyst.Items.Add(this.FindResource("HallTypeExtSel0").ToString());
            comboBox_ThermalDeteHyst.Items.Add(this.FindResource("HallTypeExtSel1").ToString());
            comboBox_ThermalDeteHyst.SelectedIndex = 0;

            //UI界面内容更新到结构体
            ConverUIToParam();
            // 更新UI LeadAngle Total
            CalcLATotalVal();
            return true;
        }

        /*
        * Function Name：ConverUIToParam
        * Description:  UI界面内容更新到结构体，便于上位机和下位机进行交互时传送
        * Input： 无
        * Return：true：UI界面转换到结构体完成 false：UI界面转换到结构体失败
        */
        public bool ConverUIToParam()
        {
            // RPI
            m_sMotorParamCfg.m_sRPICfg3.byExRPIEn = (byte)comboBox_ExRPIEn.SelectedIndex;
            // Copies every control into the parameter object and hands the object to the main
            // window. Combo indexes are cast to byte, so an empty selection (-1) is stored as 255.
            // Text boxes go through byte.Parse or float.Parse, which throw on empty or non-numeric
            // text, so every box must already hold accepted text.
            m_sMotorParamCfg.m_sRPICfg3.byRPIOffsetEn = (byte)comboBox_RPIOffsetEn.SelectedIndex;
            m_sMotorParamCfg.m_sRPICfg3.byRPIDuty = byte.Parse(textBox_RPIDuty.Text);
            // Rebuilds the cycle list for the current mode before its index is read, so the stored
            // byRPICycle refers to the list now shown.
            RPICycleSelection();
            m_sMotorParamCfg.m_sRPICfg3.byRPICycle = (byte)comboBox_RPICycle.SelectedIndex;
            m_sMotorParamCfg.m_sRPICfg3.byStartSkew = byte.Parse(textBox_StartSkew.Text);
            m_sMotorParamCfg.m_sRPICfg3.byStartSkewTimes = (byte)comboBox_StartSkewTimes.SelectedIndex;

            // Lock
            m_sMotorParamCfg.m_sLockCfg3.byStallDisable = (byte)comboBox_StallDisable.SelectedIndex;
            m_sMotorParamCfg.m_sLockCfg3.byStallCycle = byte.Parse(textBox_StallCycle.Text);
            m_sMotorParamCfg.m_sLockCfg3.byStallDelay = (byte)comboBox_StallDelay.SelectedIndex;
            m_sMotorParamCfg.m_sLockCfg3.byStallRebootEn = (byte)comboBox_StallRebootEn.SelectedIndex;
            m_sMotorParamCfg.m_sLockCfg3.byStallRebootMode = (byte)comboBox_StallRebootMode.SelectedIndex;


            // LeadAngle
            m_sMotorParamCfg.m_sLeadAngleCfg3.byLACtrlByIsense = (byte)comboBox_LACtrlByIsense.SelectedIndex;
            m_sMotorParamCfg.m_sLeadAngleCfg3.byExtLAFixedEn = (byte)comboBox_ExtLAFixedEn.SelectedIndex;
            m_sMotorParamCfg.m_sLeadAngleCfg3.byLAFixedEn = (byte)comboBox_LAFixedEn.SelectedIndex;
            m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMin = byte.Parse(textBox_LAMin.Text);
            m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCMin = byte.Parse(textBox_IDCMin.Text);
            m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMax = byte.Parse(textBox_LAMax.Text);
            m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCStep = byte.Parse(textBox_IDCStep.Text);
            // float.Parse uses the current culture, the same culture the loaders used when writing
            // the N2 text.
            m_sMotorParamCfg.m_sLeadAngleCfg3.fVSP = float.Parse(textBox_VSP.Text);


            // Other
            m_sMotorParamCfg.m_sOtherCfg3.byTsdEn = (byte)comboBox_TSDEn.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byFRDelSet = (byte)comboBox_FRDelSet.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byFRDelay = (byte)comboBox_FRDelay.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byCL100Rpm = (byte)comboBox_CL100RPM.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byBrakeSet = (byte)comboBox_BrakeSet.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byBrakeSpeed = byte.Parse(textBox_BrakeSpeed.Text);
            m_sMotorParamCfg.m_sOtherCfg3.byFlowSpeed = byte.Parse(textBox_FlowSpeed.Text);
            m_sMotorParamCfg.m_sOtherCfg3.byDeadZone = (byte)comboBox_DeadZone.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byFGFlowEn = (byte)comboBox_FGFlowEn.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byFGMD = (byte)comboBox_FG_MD.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byOpGainEn = (byte)comboBox_OPGainEn.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.bySyncRectEn = (byte)comboBox_SyncRectEn.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byVoltageProtect = (byte)comboBox_VoltageProtect.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byFG3FlowEn = (byte)comboBox_FG3FlowEn.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byFREx = (byte)comboBox_FREx.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.bySminMcuSel = (byte)comboBox_SminMCUSel.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byVThermalDeteEn = (byte)comboBox_VThermalDeteEn.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byThermalUpdate = (byte)comboBox_Thermal100Update.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg3.byThermalDeteHyst = (byte)comboBox_ThermalDeteHyst.SelectedIndex;

            // Hands the edited object back so that the main window holds these values.
            mainWindow.m_sMotorParamCfg = m_sMotorParamCfg;

            return true;
        }

        /*
        * Function Name：SetCurrentMode
        * Description:  设置上位机当前UI界面的调试模式
        * Input byMode： 0：速度控制/力矩控制，  1：闭环控制和开环控制
        * Return：0：设置成功，非0：设置失败
        */
        public int SetCurrentMode(byte byMode)
        {
            // Only records the mode and returns 0; no list or display is refreshed here.
            m_byCurrentMode = byMode;
            return 0;
        }

        // 刷新Advance界面
        public int RefreshAdvanceUI()
        {
            // Rebuilds the RPI cycle list for the mode now stored in the parameter object,
            // applying any pending run/stop shift, and returns 0.
            RPICycleSelection();

            return 0;
        }

        #endregion

        #region RPI

        /*
        * Function Name：RPICycleSelection
        * Description:  区分速度模式和MF模式下RPICycle范围
        * Input： 无
        * Return：无
        */    
        private int RPICycleSelection()
        {
            // Rebuilds comboBox_RPICycle for the active mode and reselects the stored index.
            // bySminMode 1 lists 0, 2, …, 30 (16 entries); any other value lists 2, 4, …, 30 (15
            // entries). The two lists are offset by one entry, so a mode switch flagged in a
            // run/stop flag moves the index to keep the same number selected.
            int i;

            // The index is captured before the list is cleared; this captured value is what gets
            // reselected at the end.
            byte byRPICycle = m_sMotorParamCfg.m_sRPICfg3.byRPICycle;
            comboBox_RPICycle.SelectedIndex = byRPICycle;

            comboBox_RPICycle.Items.Clear();

            // byControlMode 0 takes bySminMode from the speed-control config; any other mode takes
            // it from the closed-loop config. Both run/stop flags are read whatever the mode.
            byte byMode = m_sMotorParamCfg.m_sModeSetCfg3.byControlMode;
            byte byRunStopChFlag1 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byRunStopChFlag;
            byte byRunStopChFlag2 = m_sMotorParamCfg.m_sCloseloopCfg3.byRunStopChFlag;

            byte bySminMode;
            if (byMode == 0)
            {
                bySminMode = m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminMode;
            }
            else
            {
                bySminMode = m_sMotorParamCfg.m_sCloseloopCfg3.bySminMode;
            }

            if (bySminMode == 1)     // M mode
            {
                // Index n shows 2n, for example index 4 shows "8".
                for (i = 0; i < 16; i++)
                {
                    byte byCycle = (byte)(2 * i);
                    String strRPICycle = byCycle.ToString();
                    comboBox_RPICycle.Items.Add(strRPICycle);
                }

                // A run/stop flag of 1 marks a switch into M mode. The index moves up by one so
                // the same cycle value stays selected, for example F index 0 ("2") becomes M index
                // 1 ("2"). Both flags are then cleared so the shift happens only once.
                if (byRunStopChFlag1 == 1 || byRunStopChFlag2 == 1)     // reset index to default
                {
                    byRPICycle += 1;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byRunStopChFlag = 0;
                    m_sMotorParamCfg.m_sCloseloopCfg3.byRunStopChFlag = 0;
                }
            }
            else                    // F mode
            {
                // Index n shows 2(n + 1), for example index 3 shows "8".
                for (i = 1; i < 16; i++)
                {
                    byte byCycle = (byte)(2 * i);
                    String strRPICycle = byCycle.ToString();
                    comboBox_RPICycle.Items.Add(strRPICycle);
                }

                // A flag of 2 marks a switch into F mode. The index drops by one to keep the same
                // number, for example M index 4 ("8") becomes F index 3 ("8"). M index 0 ("0") has
                // no F counterpart and stays at index 0, which shows "2". Both flags are then
                // cleared.
                if (byRunStopChFlag1 == 2 || byRunStopChFlag2 == 2)     // reset index to default
                {
                    if (byRPICycle == 0)
                    {
                        byRPICycle = 0;
                    }
                    else
                    {
                        byRPICycle -= 1;
                    }
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byRunStopChFlag = 0;
                    m_sMotorParamCfg.m_sCloseloopCfg3.byRunStopChFlag = 0;
                }
            }
            // Reselects the captured index, shifted if a switch was flagged, in the rebuilt list.
            comboBox_RPICycle.SelectedIndex = byRPICycle;

            m_sMotorParamCfg.m_sModeSetCfg3.byControlMode = byMode;

            return 0;
        }
        private void comboBox_ExRPIEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // ExRPIEn 0 enables the manual duty box and its result. Any other index disables them,
            // including 255, which is what an empty selection casts to.
            m_sMotorParamCfg.m_sRPICfg3.byExRPIEn = (byte)comboBox_ExRPIEn.SelectedIndex;
            if (m_sMotorParamCfg.m_sRPICfg3.byExRPIEn == 0)
            {
                textBox_RPIDuty.IsEnabled = true;
                textBox_RPIDutyResult.IsEnabled = true;
            }
            else
            {
                textBox_RPIDuty.IsEnabled = false;
                textBox_RPIDutyResult.IsEnabled = false;
            }
        }

        private void comboBox_RPIOffsetEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The offset enters the duty result, so the result is recomputed. Example: duty 8
            // shows 10.00 with offset 0 and 31.25 with offset 1.
            m_sMotorParamCfg.m_sRPICfg3.byRPIOffsetEn = (byte)comboBox_RPIOffsetEn.SelectedIndex;
            HandleRPIDutyShow();
        }

        private void comboBox_RPICycle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The stored index depends on the mode: index 1 means "2" in the M list but "4" in the
            // F list. That is why RPICycleSelection shifts it when the mode flag changes.
            m_sMotorParamCfg.m_sRPICfg3.byRPICycle = (byte)comboBox_RPICycle.SelectedIndex;
        }

        private void comboBox_StartSkewTimes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sRPICfg3.byStartSkewTimes = (byte)comboBox_StartSkewTimes.SelectedIndex;
        }


        /// <summary>
        /// Enter and focus loss run the same check-then-apply pair. CheckRPIDutyValidation reports
        /// a rejected value and restores the text. Only an accepted value reaches
        /// HandleRPIDutyShow, which stores it. StallCycle, IDCMin, IDCStep, BrakeSpeed and
        /// FlowSpeed follow the same pattern.
        /// </summary>
        private void textBox_RPIDuty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int res = CheckRPIDutyValidation();
                if (res != 0)
                {
                    return;
                }
                else
                {
                    HandleRPIDutyShow();
                }
            }
        }

        /// <summary>
        /// Same path as the Enter key, so leaving the box with a rejected value puts the restored
        /// text back.
        /// </summary>
        private void textBox_RPIDuty_LostFocus(object sender, RoutedEventArgs e)
        {
            int res = CheckRPIDutyValidation();
            if (res != 0)
            {
                return;
            }
            else
            {
                HandleRPIDutyShow();
            }
        }

        /*
        * Function Name：CheckRPIDutyValidation
        * Description:  判断RPI Duty合法性，非法则提示用户并恢复之前的合理值
        * Input： 无
        * Return：0：输入合法， 1：输入非法
        */
        private int CheckRPIDutyValidation()
        {
            // Accepts decimal 1–63. Text that byte.Parse rejects (empty, non-numeric, negative,
            // above 255) goes to the catch and gets the same message as an out-of-range byte. On
            // rejection the text is replaced and 1 is returned.
            int iRet = 0;
            String byText = textBox_RPIDuty.Text;

            try
            {
                byte byVal = byte.Parse(byText);
                if (byVal < 1 || byVal > 63)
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
                // After UpdateUserConfigToUI the stored duty returns. After LoadDefaultConfig, or
                // before any load, the TextBox_RPIDuty_Default resource text is used instead.
                if (m_byIsLoadDefault == 1)
                {
                    textBox_RPIDuty.Text = m_sMotorParamCfg.m_sRPICfg3.byRPIDuty.ToString();
                }
                else
                {
                    textBox_RPIDuty.Text = this.FindResource("TextBox_RPIDuty_Default").ToString();
                }
            }
            return iRet;
        }

        /*
        * Function Name：HandleRPIDutyShow
        * Description:  计算RPI duty展示结果
        * Input： 无
        * Return：0：计算成功
        */
        private int HandleRPIDutyShow()
        {
            // Reads the offset from the parameter object and the duty from the box, shows duty ×
            // 1.25 + offset × 21.25, and stores the duty. An empty box is skipped and nothing is
            // stored. Any other text must be a valid byte, since byte.Parse throws otherwise.
            // Example: duty 20 with offset 1 shows 25.00 + 21.25 = 46.25.
            byte byOffset = m_sMotorParamCfg.m_sRPICfg3.byRPIOffsetEn;

            String byText = textBox_RPIDuty.Text;
            if (byText.Length > 0)
            {
                byte byVal = byte.Parse(textBox_RPIDuty.Text);
                var fval = (float)(byVal * 1.25 + byOffset * 21.25);
                string str = String.Format("{0:N2}", fval);
                textBox_RPIDutyResult.Text = str;
                m_sMotorParamCfg.m_sRPICfg3.byRPIDuty = byVal;
            }

            return 0;
        }

        private void textBox_StartSkew_LostFocus(object sender, RoutedEventArgs e)
        {
            // Start skew has no derived display. A value of 1–63 is stored straight into
            // byStartSkew; anything else is reported and the text is reset.
            int iRet = 0;

            // Start Skew
            byte byStartSkew = 0;
            String byText = textBox_StartSkew.Text;
            try
            {
                byStartSkew = byte.Parse(byText);
                if (byStartSkew < 1 || byStartSkew > 63)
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
                // Both branches restore the stored byStartSkew, so the load flag makes no
                // difference here, unlike in CheckRPIDutyValidation.
                if (m_byIsLoadDefault == 1)
                {
                    textBox_StartSkew.Text = m_sMotorParamCfg.m_sRPICfg3.byStartSkew.ToString();
                }
                else
                {
                    textBox_StartSkew.Text = m_sMotorParamCfg.m_sRPICfg3.byStartSkew.ToString();
                }
            }
            else
            {
                m_sMotorParamCfg.m_sRPICfg3.byStartSkew = byStartSkew;
            }
        }

        #endregion

        #region Lock

        private void comboBox_StallDisable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // StallDisable 0 enables the stall-cycle input and its display; any other index
            // disables them. The stored cycle is kept either way.
            m_sMotorParamCfg.m_sLockCfg3.byStallDisable = (byte)comboBox_StallDisable.SelectedIndex;
            if (m_sMotorParamCfg.m_sLockCfg3.byStallDisable == 0)
            {
                textBox_StallCycle.IsEnabled = true;
                textBox_StallCycleDisplay.IsEnabled = true;
            }
            else
            {
                textBox_StallCycle.IsEnabled = false;
                textBox_StallCycleDisplay.IsEnabled = false;
            }

        }

        private void comboBox_StallDelay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sLockCfg3.byStallDelay = (byte)comboBox_StallDelay.SelectedIndex;

        }

        private void comboBox_StallRebootEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The reboot mode list is editable only while StallRebootEn is 1. Its selection is
            // left unchanged when the list is disabled.
            m_sMotorParamCfg.m_sLockCfg3.byStallRebootEn = (byte)comboBox_StallRebootEn.SelectedIndex;
            if (m_sMotorParamCfg.m_sLockCfg3.byStallRebootEn == 1)
            {
                comboBox_StallRebootMode.IsEnabled = true;
            }
            else
            {
                comboBox_StallRebootMode.IsEnabled = false;
            }
        }

        private void comboBox_StallRebootMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sLockCfg3.byStallRebootMode = (byte)comboBox_StallRebootMode.SelectedIndex;
        }

        private void textBox_StallCycle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int res = CheckStallCycleValidation();
                if (res != 0)
                {
                    return;
                }
                else
                {
                    HandleStallCycleShow();
                }
            }
        }

        private void textBox_StallCycle_LostFocus(object sender, RoutedEventArgs e)
        {
            int res = CheckStallCycleValidation();
            if (res != 0)
            {
                return;
            }
            else
            {
                HandleStallCycleShow();
            }
        }

        /*
        * Function Name：CheckStallCycleValidation
        * Description:  计算StallCycle合法性，非法则提示用户并恢复之前的合理值
        * Input： 无
        * Return：0：输入合法， 1：输入非法
        */
        private int CheckStallCycleValidation()
        {
            // Same scheme as CheckRPIDutyValidation with a range of 1–62; the fallback resource is
            // TextBox_StallCycle_Default.
            int iRet = 0;
            String byText = textBox_StallCycle.Text;

            try
            {
                byte byVal = byte.Parse(byText);
                if (byVal < 1 || byVal > 62)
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
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_StallCycle.Text = m_sMotorParamCfg.m_sLockCfg3.byStallCycle.ToString();
                }
                else
                {
                    textBox_StallCycle.Text = this.FindResource("TextBox_StallCycle_Default").ToString();
                }
            }
            return iRet;
        }

        /*
        * Function Name：HandleStallCycleShow
        * Description:  计算StallCycle后处理相关参数UI的刷新
        * Input： 无
        * Return：0： 设置成功
        */
        private int HandleStallCycleShow()
        {
            String str;
            // Example: 9 shows 9 / 3.0 = 3.00 and stores 9 in byStallCycle. byte.Parse expects
            // text that CheckStallCycleValidation has already accepted.
            byte byDisplay = byte.Parse(textBox_StallCycle.Text);
            float fStallCycleDisplay = (float)(byDisplay / 3.0);
            str = String.Format("{0:N2}", fStallCycleDisplay);
            textBox_StallCycleDisplay.Text = str.ToString();
            m_sMotorParamCfg.m_sLockCfg3.byStallCycle = byDisplay;

            return 0;
        }
        #endregion

        #region LeadAngle
        private void comboBox_LACtrlByIsense_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Isense 1 lets the user pick ExtLAFixedEn. Any other value disables it and forces
            // index 0; if that changes the selection, comboBox_ExtLAFixedEn_SelectionChanged and
            // HandleLeadAngleShow run. The IDC displays and LA are then recomputed for the new
            // conversion. The VSP range is rechecked because the allowed range depends on this
            // choice.
            m_sMotorParamCfg.m_sLeadAngleCfg3.byLACtrlByIsense = (byte)comboBox_LACtrlByIsense.SelectedIndex;
            if (m_sMotorParamCfg.m_sLeadAngleCfg3.byLACtrlByIsense == 1)
            {
                comboBox_ExtLAFixedEn.IsEnabled = true;
            }
            else
            {
                comboBox_ExtLAFixedEn.IsEnabled = false;
                comboBox_ExtLAFixedEn.SelectedIndex = 0;
            }
            HandleLeadAngleAllValShow();

            // update Tooltip range
            CheckLATooltipRange();
        }

        private void comboBox_ExtLAFixedEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores the choice, updates which lead-angle inputs are enabled, then fits the VSP
            // text to the range the new combination allows.
            m_sMotorParamCfg.m_sLeadAngleCfg3.byExtLAFixedEn = (byte)comboBox_ExtLAFixedEn.SelectedIndex;
            HandleLeadAngleShow();
            // update Tooltip range

            CheckLATooltipRange();
        }

        private void comboBox_LAFixedEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only enablement and the recomputed values change here. The VSP range is not
            // rechecked, although CheckLATotalValidate takes LAFixedEn into account the next time
            // the box is edited.
            m_sMotorParamCfg.m_sLeadAngleCfg3.byLAFixedEn = (byte)comboBox_LAFixedEn.SelectedIndex;
            HandleLeadAngleShow();
        }

        private void textBox_LAMin_LostFocus(object sender, RoutedEventArgs e)
        {
            // LAMin is checked inline (byte.Parse, then 0–63) and stored directly; both restore
            // branches put back the stored byLAMin. Nothing here recomputes LA, so the new minimum
            // affects the LA figure only when CalcLATotalVal next runs.
            int iRet = 0;

            byte byMin = 0;
            String byText = textBox_LAMin.Text;
            try
            {
                byMin = byte.Parse(byText);
                if (byMin < 0 || byMin > 63)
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
                if (m_byIsLoadDefault == 1)
                {
                    textBox_LAMin.Text = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMin.ToString();
                }
                else
                {
                    textBox_LAMin.Text = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMin.ToString();
                }

            }
            else
            {
                m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMin = byMin;
            }
        }

        private void textBox_IDCMin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int res = CheckIDCMinValidation();
                if (res != 0)
                {
                    return;
                }
                else
                {
                    HandleIDCMinShow();
                }
            }
        }

        private void textBox_IDCMin_LostFocus(object sender, RoutedEventArgs e)
        {
            int res = CheckIDCMinValidation();
            if (res != 0)
            {
                return;
            }
            else
            {
                HandleIDCMinShow();
            }
        }

        //check input validation
        /*
        * Function Name：CheckIDCMinValidation
        * Description:  计算IDCMin合法性，非法则提示用户并恢复之前的合理值
        * Input： 无
        * Return：0：输入合法， 1：输入非法
        */
        private int CheckIDCMinValidation()
        {
            // Every byte from 0 to 255 passes the range test, so only text that byte.Parse rejects
            // (empty, non-numeric, negative, above 255) is reported. The fallback resource is
            // TextBox_IDCMin_Default.
            int iRet = 0;
            String byText = textBox_IDCMin.Text;

            try
            {
                byte byVal = byte.Parse(byText);
                if (byVal < 0 || byVal > 255)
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
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_IDCMin.Text = m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCMin.ToString();
                }
                else
                {
                    textBox_IDCMin.Text = this.FindResource("TextBox_IDCMin_Default").ToString();
                }
            }
            return iRet;
        }

        /*
        * Function Name：HandleIDCMinShow
        * Description:  计算IDCMin后处理相关参数UI的刷新
        * Input： 无
        * Return：0：  设置成功
        */
        private int HandleIDCMinShow()
        {
            // Converts the IDCMin code to the figure shown beside it, using the Isense and OPGain
            // selections, then stores the code. Example for 128: Isense 0 gives 128/256 × 6 =
            // 3.00. Isense 1 gives 2.5, which becomes 0.25 with OPGain index 0 or 2.96 (2.5 /
            // 0.845) with index 1. With no Isense selection the display shows 0.00.
            byte byDisplay = byte.Parse(textBox_IDCMin.Text);
            float val = 0;
            byte byOPGain = (byte)comboBox_OPGainEn.SelectedIndex;
            if (comboBox_LACtrlByIsense.SelectedIndex == 1)
            {
                val = (float)(byDisplay / 256.0 * 5);
                if (byOPGain == 0)
                {
                    val = val / 10;
                }
                else
                {
                    val = (float)(val / 0.845);
                }
            }
            else if (comboBox_LACtrlByIsense.SelectedIndex == 0)
            {
                val = (float)(byDisplay / 256.0 * 6);
            }

            String str;
            str = String.Format("{0:N2}", val);
            textBox_IDCMinDisplay.Text = str;
            m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCMin = byDisplay;
            return 0;
        }

        private void textBox_LAMax_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same inline scheme as LAMin: 0–63, stored straight into byLAMax, restored from the
            // stored value on rejection. CalcLATotalVal and CalcLATotalVal2 both compare their
            // result against byLAMax.
            int iRet = 0;

            byte byMax = 0;
            String byText = textBox_LAMax.Text;
            try
            {
                byMax = byte.Parse(byText);
                if (byMax < 0 || byMax > 63)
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
                if (m_byIsLoadDefault == 1)
                {
                    textBox_LAMax.Text = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMax.ToString();
                }
                else
                {
                    textBox_LAMax.Text = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMax.ToString();
                }

            }
            else
            {
                m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMax = byMax;
            }
        }

        private void textBox_IDCStep_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int res = CheckIDCStepValidation();
                if (res != 0)
                {
                    return;
                }
                else
                {
                    HandleIDCStepShow();
                }
            }
        }

        private void textBox_IDCStep_LostFocus(object sender, RoutedEventArgs e)
        {
            int res = CheckIDCStepValidation();
            if (res != 0)
            {
                return;
            }
            else
            {
                HandleIDCStepShow();
            }
        }

        //check input validation
        /*
        * Function Name：CheckIDCStepValidation
        * Description:  计算IDCStep合法性，非法则提示用户并恢复之前的合理值
        * Input： 无
        * Return：0：输入合法， 1：输入非法
        */
        private int CheckIDCStepValidation()
        {
            // Parsed as ushort, so 256–65535 fail the 1–63 test instead of throwing; the message
            // is the same either way. Rejecting zero keeps the divisor used by CalcLATotalVal
            // non-zero for values entered here.
            int iRet = 0;
            String byText = textBox_IDCStep.Text;

            try
            {
                ushort byVal = ushort.Parse(byText);
                if (byVal < 1 || byVal > 63)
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
                if (m_byIsLoadDefault == 1)
                {
                    textBox_IDCStep.Text = m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCStep.ToString();
                }
                else
                {
                    textBox_IDCStep.Text = this.FindResource("TextBox_IDCStep_Default").ToString();
                }
            }
            return iRet;
        }

        /*
        * Function Name：HandleIDCStepShow
        * Description:  计算IDCStep后处理相关参数UI的刷新
        * Input： 无
        * Return：0： 设置成功
        */
        private int HandleIDCStepShow()
        {
            // Same conversion as HandleIDCMinShow, scaled by 1000. Example for 5: Isense 0 gives
            // 5/256 × 6 × 1000 = 117.19. Isense 1 gives 97.66, which becomes 9.77 with OPGain
            // index 0 or 115.57 with index 1. byte.Parse expects text that CheckIDCStepValidation
            // has already accepted.
            byte byDisplay = byte.Parse(textBox_IDCStep.Text);
            float val = 0;
            byte byOPGain = (byte)comboBox_OPGainEn.SelectedIndex;
            if (comboBox_LACtrlByIsense.SelectedIndex == 1)
            {
                val = (float)(byDisplay / 256.0 * 5 * 1000);
                if (byOPGain == 0)
                {
                    val = val / 10;
                }
                else
                {
                    val = (float)(val / 0.845);
                }
            }
            else if (comboBox_LACtrlByIsense.SelectedIndex == 0)
            {
                val = (float)(byDisplay / 256.0 * 6 * 1000);
            }

            String str;
            str = String.Format("{0:N2}", val);
            textBox_IDCStepDisplay.Text = str;
            m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCStep = byDisplay;

            return 0;
        }

        /// <summary>
        /// VSP goes through two checks. A nonzero result from CheckLATotalValidation gives the
        /// generic message. CheckLATotalValidate then enforces the range for the current lead-angle
        /// mode and restores the text. Only when both return 0 does HandleLATotalShow recompute LA
        /// and store fVSP.
        /// </summary>
        private void textBox_VSP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int res = CheckLATotalValidation();
                if (res != 0)
                {
                    MessageBox.Show("Invalid LeadAngle entry, please input a valid LeadAngle.");
                }
                else
                {
                    res = CheckLATotalValidate();
                    if (res != 0)
                    {
                        return;
                    }
                    else
                    {
                        HandleLATotalShow();
                    }
                }
            }
        }

        /// <summary>
        /// Same two-step chain as the Enter key.
        /// </summary>
        private void textBox_VSP_LostFocus(object sender, RoutedEventArgs e)
        {
            int res = CheckLATotalValidation();
            if (res != 0)
            {
                MessageBox.Show("Invalid LeadAngle entry, please input a valid LeadAngle.");
            }
            else
            {
                res = CheckLATotalValidate();
                if (res != 0)
                {
                    return;
                }
                else
                {
                    HandleLATotalShow();
                }
            }
        }
        //check input validation

        /*
        * Function Name：CheckLATotalValidation
        * Description:  检查LA合法性，非法则提示用户并恢复之前的合理值
        * Input： 无
        * Return：0：输入合法， 1：输入非法
        */
        private int CheckLATotalValidation()
        {
            // Returns 0 as written, so callers always continue to CheckLATotalValidate.
            int iRet = 0;

            return iRet;
        }

        /// <summary>
        /// Looks up a value by byInterILimitVal from the parameter object. With byValueSet 0,
        /// indexes 0–3 map to 0.3, 0.4, 0.5 and 0.6; any other byValueSet gives half of those (0.15
        /// to 0.3). An index outside 0–3 matches no case and returns the initial 0.3. Example:
        /// byInterILimitVal 2 gives 0.5, or 0.25 for a nonzero byValueSet.
        /// </summary>
        private float GetValueByIndex(byte byValueSet)
        {
            byte byILim = m_sMotorParamCfg.m_sILimitCfg3.byInterILimitVal;
            float val = 0.3f;
            if (byValueSet == 0)
            {
                switch (byILim)
                {
                    case 0:
                        val = 0.3f;     // A
                        break;
                    case 1:
                        val = 0.4f;     // A
                        break;
                    case 2:
                        val = 0.5f;     // A
                        break;
                    case 3:
                        val = 0.6f;     // A
                        break;
                }
            }
            else
            {
                switch (byILim)
                {
                    case 0:
                        val = 0.15f;     // A
                        break;
                    case 1:
                        val = 0.2f;     // A
                        break;
                    case 2:
                        val = 0.25f;     // A
                        break;
                    case 3:
                        val = 0.3f;     // A
                        break;
                }
            }

            return val;
        }
        /*
        * Function Name：CheckLATotalValidate
        * Description:  检查用户输入是否在对应Tooltip范围内，非法则提示用户并恢复之前的合理值
        * Input： 无
        * Return：0：输入合法， 1：输入非法
        */
        private int CheckLATotalValidate()
        {
            // Range-checks the VSP text for the current lead-angle mode and sets the matching
            // tooltip. ExtLAFixedEn 0 with LAFixedEn 1 allows 0–6 when Isense is 0. Otherwise, and
            // for ExtLAFixedEn 1 with LAFixedEn 0, the limit is 0–0.5 with OPGain index 0 or 0–5
            // with index 1. All other combinations are not checked and return 0.
            int iRet = 0;
            String byText = textBox_VSP.Text;
            byte byLaCtrlBySense = (byte)comboBox_LACtrlByIsense.SelectedIndex;
            byte byExLAFixedEn = (byte)comboBox_ExtLAFixedEn.SelectedIndex;
            byte byLAFixedEn = (byte)comboBox_LAFixedEn.SelectedIndex;
            byte byOpGainEn = (byte)comboBox_OPGainEn.SelectedIndex;

            if ((byExLAFixedEn == 0) && (byLAFixedEn == 1))
            {
                if (byLaCtrlBySense == 0)  // control by speed
                {
                    try
                    {
                        float val = float.Parse(byText);
                        if (val < 0 || val > 6)
                        {
                            MessageBox.Show("LA invalid value, please input float between 0.00 and 6.00.");
                            iRet = 1;
                        }
                        // The tooltip is set even when the value is out of range, because it
                        // follows the test inside the try block. A parse failure skips it.
                        textBox_VSP.ToolTip = "range:0.00-6.00 floating number";
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("LA invalid value, please input float between 0.00 and 6.00.");
                        iRet = 1;
                    }
                }
                else
                {
                    try
                    {
                        float val = float.Parse(byText);
                        if (byOpGainEn == 0)
                        {
                            if (val < 0 || val > 0.5)
                            {
                                MessageBox.Show("LA invalid value, please input float between 0.00 and 0.50.");
                                iRet = 1;
                            }
                            textBox_VSP.ToolTip = "range:0.00-0.50 floating number";
                        }
                        else
                        {
                            if (val < 0 || val > 5)
                            {
                                MessageBox.Show("LA invalid value, please input float between 0.00 and 5.00.");
                                iRet = 1;
                            }
                            textBox_VSP.ToolTip = "range:0.00-5.00 floating number";
                        }
                    }
                    catch (Exception)
                    {
                        if (byOpGainEn == 0)
                            MessageBox.Show("LA invalid value, please input float between 0.00 and 0.50.");
                        else
                            MessageBox.Show("LA invalid value, please input float between 0.00 and 5.00.");
                        iRet = 1;
                    }
                }
            }
            else if (byExLAFixedEn == 1)
            {
                // With ExtLAFixedEn 1 the Isense choice is not consulted; only OPGain picks the
                // limit.
                if(byLAFixedEn == 0)
                {
                    try
                    {
                        float val = float.Parse(byText);
                        if (byOpGainEn == 0)
                        {
                            if (val < 0 || val > 0.5)
                            {
                                MessageBox.Show("LA invalid value, please input float between 0.00 and 0.50.");
                                iRet = 1;
                            }
                            textBox_VSP.ToolTip = "range:0.00-0.50 floating number";
                        }
                        else
                        {
                            if (val < 0 || val > 5)
                            {
                                MessageBox.Show("LA invalid value, please input float between 0.00 and 5.00.");
                                iRet = 1;
                            }
                            textBox_VSP.ToolTip = "range:0.00-5.00 floating number";
                        }
                    }
                    catch (Exception)
                    {
                        if (byOpGainEn == 0)
                            MessageBox.Show("LA invalid value, please input float between 0.00 and 0.50.");
                        else
                            MessageBox.Show("LA invalid value, please input float between 0.00 and 5.00.");
                        iRet = 1;
                    }
                }
            }

            // Restores either the stored fVSP formatted with two decimals (after
            // UpdateUserConfigToUI) or the TextBox_LeadAngleTotal_Default resource text.
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    String sVSP;
                    sVSP = String.Format("{0:N2}", m_sMotorParamCfg.m_sLeadAngleCfg3.fVSP);
                    textBox_VSP.Text = sVSP;
                }
                else
                {
                    textBox_VSP.Text = this.FindResource("TextBox_LeadAngleTotal_Default").ToString();
                }
            }
            return iRet;
        }

        //  Tooltips range

        /*
        * Function Name：CheckLATooltipRange
        * Description:  检查LA ToolTip范围
        * Input： 无
        * Return：无
        */
        private void CheckLATooltipRange()
        {
            // Fits the VSP box to the current mode: sets the tooltip for the current ExtLAFixedEn,
            // Isense and OPGain combination, and replaces the text with
            // TextBox_LeadAngleTotal_Default when the current value is outside that range. Unlike
            // CheckLATotalValidate, it ignores LAFixedEn and shows no message.
            byte byLaCtrlBySense = (byte)comboBox_LACtrlByIsense.SelectedIndex;
            byte byExLAFixedEn = (byte)comboBox_ExtLAFixedEn.SelectedIndex;
            byte byOpGain = (byte)comboBox_OPGainEn.SelectedIndex;

            String str = textBox_VSP.Text;
            // float.Parse throws when the box does not hold a number in the current culture, so
            // the box must already contain accepted text.
            float fRetVal = float.Parse(str);

            if (byExLAFixedEn == 0 && byLaCtrlBySense == 0)
            {
                if (fRetVal < 0 || fRetVal > 6)
                {
                    textBox_VSP.Text = this.FindResource("TextBox_LeadAngleTotal_Default").ToString();
                }
                textBox_VSP.ToolTip = "range:0.00-6.00 floating number";
            }
            // The three conditions never overlap, so at most one tooltip applies; with
            // ExtLAFixedEn 1, OPGain alone picks the range whatever Isense is. Example:
            // ExtLAFixedEn 0, Isense 1, OPGain 0 and text 2.00 resets the box to the default and
            // sets the 0.00–0.50 tooltip.
            if (((byExLAFixedEn == 0 && byLaCtrlBySense == 1 && byOpGain == 0)) || (byExLAFixedEn == 1 && byOpGain == 0))
            {
                if (fRetVal < 0 || fRetVal > 0.5)
                {
                    textBox_VSP.Text = this.FindResource("TextBox_LeadAngleTotal_Default").ToString();
                }
                textBox_VSP.ToolTip = "range:0.00-0.50 floating number";
            }
            if (((byExLAFixedEn == 0 && byLaCtrlBySense == 1 && byOpGain == 1)) || (byExLAFixedEn == 1 && byOpGain == 1))
            {
                if (fRetVal < 0 || fRetVal > 5)
                {
                    textBox_VSP.Text = this.FindResource("TextBox_LeadAngleTotal_Default").ToString();
                }
                textBox_VSP.ToolTip = "range:0.00-5.00 floating number";
            }
        }

        /*
        * Function Name：HandleLATotalShow
        * Description:  根据结构体计算LA值
        * Input：无
        * Return：0：LA计算成功
        */
        private int HandleLATotalShow()
        {
            //  计算得到textbox_LA 的值
            String str;
            // Parses VSP and recomputes LA with the routine for the current mode: CalcLATotalVal
            // for ExtLAFixedEn 0 with LAFixedEn 1, and CalcLATotalVal2 for ExtLAFixedEn 1. For
            // ExtLAFixedEn 0 with LAFixedEn 0, textBox_LA keeps its previous text. The parsed VSP
            // is stored in every case.
            float fRetVal = float.Parse(textBox_VSP.Text);
            byte byExLAFixedEn = (byte)comboBox_ExtLAFixedEn.SelectedIndex;
            byte byLAFixedEn = (byte)comboBox_LAFixedEn.SelectedIndex;
            if ((byExLAFixedEn == 0) && (byLAFixedEn == 1))
            {
                CalcLATotalVal();
            }
            else if (byExLAFixedEn == 1)
            {
                CalcLATotalVal2();
            }
            m_sMotorParamCfg.m_sLeadAngleCfg3.fVSP = fRetVal;
            return 0;
        }

        /*
        * Function Name：CalcLATotalVal
        * Description:  LA值计算
        * Input：无
        * Return：0：LA计算成功
        */
        private int CalcLATotalVal()
        {
            //  计算得到textbox_LA 的值
            String str;
            // Maps VSP onto the lead-angle curve held in the parameter object. VSP is first scaled
            // to an integer code: × 256/6 for Isense 0, or × 10 × 256/5 (OPGain 0) or × 0.845 ×
            // 256/5 (OPGain 1) for Isense 1. No Isense selection leaves the code at 0. A code at
            // or below IDCMin gives LAMin. Above it, each full IDCStep adds one, capped at LAMax.
            byte byIDCStep = m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCStep;
            byte byIDCMin = m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCMin;
            byte byLAMin = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMin;
            byte byLAMax = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMax;
            var fRetVal = float.Parse(textBox_VSP.Text);

            ushort byLA = 0;
            float IDCx256_VSP = 0;
            byte byOPGain = (byte)comboBox_OPGainEn.SelectedIndex;
            if (comboBox_LACtrlByIsense.SelectedIndex == 0)
            {
                IDCx256_VSP = (float)(fRetVal * (256 / 6.0));
            }
            else if (comboBox_LACtrlByIsense.SelectedIndex == 1)
            {
                if (byOPGain == 0)
                    IDCx256_VSP = (float)(fRetVal * 10 * (256) / 5.0);
                else
                {
                    IDCx256_VSP = (float)(fRetVal * 0.845 * (256) / 5.0);
                }
            }
            // The cast truncates; for example, Isense 1 with OPGain 1 and VSP 2.5 gives 108.16,
            // which becomes 108.
            ushort IDCx256 = (ushort)IDCx256_VSP;

            // A code of IDCMin or less, including the code for VSP 0, gives LA = LAMin.
            if (IDCx256 <= byIDCMin)
            {
                byLA = byLAMin;
            }
            else
            {
                ushort d1value = (ushort)(IDCx256 - byIDCMin);
                // Integer division: IDCStep must be non-zero here, or DivideByZeroException is
                // thrown. CheckIDCStepValidation keeps entered values at 1–63. Example with the
                // defaults: VSP 3.00 at Isense 0 gives code 128, and (128 − 0) / 5 = 25.
                ushort d2value = (ushort)(d1value / byIDCStep);
                byLA = (ushort)(d2value + byLAMin);
                // Example: VSP 6.00 at Isense 0 gives code 256 and 256 / 5 = 51, which the cap
                // turns into LAMax, 40 with the defaults.
                if (byLA >= byLAMax)
                    byLA = byLAMax;
            }
            textBox_LA.Text = byLA.ToString();

            return 0;
        }

        #endregion

        #region F-R

        private void comboBox_TSDEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg3.byTsdEn = (byte)comboBox_TSDEn.SelectedIndex;
        }

        private void comboBox_FRDelSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg3.byFRDelSet = (byte)comboBox_FRDelSet.SelectedIndex;
            // A selection of -1, as when the list has no selection after its items are cleared,
            // casts to 0xff. The display update is skipped then, but 0xff is still stored.
            if (m_sMotorParamCfg.m_sOtherCfg3.byFRDelSet != 0xff)
                HandleShowFRDelay();
        }

        private void comboBox_FRDelay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg3.byFRDelay = (byte)comboBox_FRDelay.SelectedIndex;
            if (m_sMotorParamCfg.m_sOtherCfg3.byFRDelay != 0xff)
                HandleShowFRDelay();
        }

        /*
        * Function Name：HandleShowFRDelay
        * Description:  根据结构体计算FR delay值
        * Input：无
        * Return：0：FR delay计算成功
        */
        private int HandleShowFRDelay()
        {
            // Both inputs come from the parameter object, so the handlers store them before
            // calling this. FRDelSet 1 multiplies by 0.084, any other value by 0.67. Example:
            // FRDelay index 15 shows 1.26 with FRDelSet 1 and 10.05 with FRDelSet 0.
            byte byFRDelay = m_sMotorParamCfg.m_sOtherCfg3.byFRDelay;
            float FRDelay = 0;
            byte byFRDelSet = m_sMotorParamCfg.m_sOtherCfg3.byFRDelSet;
            if (byFRDelSet == 1)
            {
                FRDelay = (float)(byFRDelay * 0.084);
            }
            else
            {
                FRDelay = (float)(byFRDelay * 0.67);
            }
            String str;
            str = String.Format("{0:N2}", FRDelay);
            textBox_FRDelayDisplay.Text = str.ToString();
            return 0;
        }

        #endregion

        #region Other

        private void comboBox_CL100RPM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The brake-speed display depends on CL100Rpm, so it is recomputed from the current
            // brake text on each change.
            m_sMotorParamCfg.m_sOtherCfg3.byCL100Rpm = (byte)comboBox_CL100RPM.SelectedIndex;
            HandleBrakeSpeedShow();
        }

        private void comboBox_BrakeSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg3.byBrakeSet = (byte)comboBox_BrakeSet.SelectedIndex;
            // BrakeSet 1 disables the brake-speed inputs; index 0, or any other value, enables
            // them.
            if (m_sMotorParamCfg.m_sOtherCfg3.byBrakeSet == 1)
            {
                textBox_BrakeSpeed.IsEnabled = false;
                textBox_BrakeSpeedDisplay.IsEnabled = false;
            }
            else
            {
                textBox_BrakeSpeed.IsEnabled = true;
                textBox_BrakeSpeedDisplay.IsEnabled = true;
            }
        }

        private void textBox_BrakeSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int res = CheckBrakeSpeedValidation();
                if (res != 0)
                {
                    return;
                }
                else
                {
                    HandleBrakeSpeedShow();
                }
            }
        }

        private void textBox_BrakeSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            int res = CheckBrakeSpeedValidation();
            if (res != 0)
            {
                return;
            }
            else
            {
                HandleBrakeSpeedShow();
            }
        }

        /*
        * Function Name：CheckBrakeSpeedValidation
        * Description:  计算BrakeSpeed合法性，非法则提示用户并恢复之前的合理值
        * Input： 无
        * Return：0：输入合法， 1：输入非法 
        */
        private int CheckBrakeSpeedValidation()
        {
            // Parsed as ushort, so 255 and 256–65535 reach the 1–254 test and get the message
            // instead of a parse failure. The fallback resource is TextBox_BrakeSpeed_Default.
            int iRet = 0;
            String byText = textBox_BrakeSpeed.Text;

            try
            {
                ushort byVal = ushort.Parse(byText);
                if (byVal < 1 || byVal > 254)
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

            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_BrakeSpeed.Text = m_sMotorParamCfg.m_sOtherCfg3.byBrakeSpeed.ToString();
                }
                else
                {
                    textBox_BrakeSpeed.Text = this.FindResource("TextBox_BrakeSpeed_Default").ToString();
                }
            }

            return iRet;
        }

        /*
        * Function Name：HandleBrakeSpeedShow
        * Description:  计算BrakeSpeed展示值
        * Input： 无
        * Return：0：计算成功
        */
        private int HandleBrakeSpeedShow()
        {
            // Skips an empty box. Otherwise shows speed × (1 + CL100Rpm) × 50 and stores the
            // speed. Example: 254 with CL100Rpm 1 shows 25400. byte.Parse expects the box to hold
            // text that CheckBrakeSpeedValidation has accepted.
            String byText = textBox_BrakeSpeed.Text;
            if (byText.Length > 0)
            {
                byte CL100Rpm = m_sMotorParamCfg.m_sOtherCfg3.byCL100Rpm;
                byte byVal = byte.Parse(textBox_BrakeSpeed.Text);
                byText = ((ushort)(byVal * (1 + CL100Rpm) * 50)).ToString();
                textBox_BrakeSpeedDisplay.Text = byText;
                m_sMotorParamCfg.m_sOtherCfg3.byBrakeSpeed = byVal;
            }

            return 0;
        }

        private void textBox_FlowSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int res = CheckFlowSpeedValidation();
                if (res != 0)
                {
                    return;
                }
                else
                {
                    HandleFlowSpeedShow();
                }
            }
        }

        private void textBox_FlowSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            int res = CheckFlowSpeedValidation();
            if (res != 0)
            {
                return;
            }
            else
            {
                HandleFlowSpeedShow();
            }
        }

        /*
        * Function Name：CheckFlowSpeedValidation
        * Description:  计算FlowSpeed合法性，非法则提示用户并恢复之前的合理值
        * Input： 无
        * Return：0：输入合法， 1：输入非法
        */
        private int CheckFlowSpeedValidation()
        {
            // Same scheme with a range of 1–63; the fallback resource is
            // TextBox_FlowSpeed_Default. The lower bound keeps the divisor in HandleFlowSpeedShow
            // non-zero for entered values.
            int iRet = 0;
            String byText = textBox_FlowSpeed.Text;

            try
            {
                byte byVal = byte.Parse(byText);
                if (byVal < 1 || byVal > 63)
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
                if (m_byIsLoadDefault == 1)
                {
                    textBox_FlowSpeed.Text = m_sMotorParamCfg.m_sOtherCfg3.byFlowSpeed.ToString();
                }
                else
                {
                    textBox_FlowSpeed.Text = this.FindResource("TextBox_FlowSpeed_Default").ToString();
                }
            }
            return iRet;
        }

        /*
        * Function Name：HandleFlowSpeedShow
        * Description:  计算FlowSpeed展示值
        * Input： 无
        * Return：0：计算成功
        */
        private int HandleFlowSpeedShow()
        {
            String str;
            byte byDisplay = byte.Parse(textBox_FlowSpeed.Text);
            // Example: 63 gives 381 / 252.0 = 1.51, and 1 gives 95.25.
            float fFlowSpeedDisplay = (float)(3 * 127 / (4.0 * byDisplay));
            str = String.Format("{0:N2}", fFlowSpeedDisplay);
            textBox_FlowSpeedDisplay.Text = str;
            m_sMotorParamCfg.m_sOtherCfg3.byFlowSpeed = byDisplay;
            return 0;
        }

        private void comboBox_DeadZone_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg3.byDeadZone = (byte)comboBox_DeadZone.SelectedIndex;
        }

        private void comboBox_FGFlowEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // FGFlowEn 0 enables the FG_MD list and disables FG3FlowEn; any other index swaps
            // them. Neither dependent selection is changed.
            m_sMotorParamCfg.m_sOtherCfg3.byFGFlowEn = (byte)comboBox_FGFlowEn.SelectedIndex;
            if(m_sMotorParamCfg.m_sOtherCfg3.byFGFlowEn == 0)
            {
                comboBox_FG_MD.IsEnabled = true;
                comboBox_FG3FlowEn.IsEnabled = false;
            }
            else
            {
                comboBox_FG_MD.IsEnabled = false;
                comboBox_FG3FlowEn.IsEnabled = true;
            }
        }

        private void comboBox_FG_MD_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg3.byFGMD = (byte)comboBox_FG_MD.SelectedIndex;
        }

        private void comboBox_OPGainEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // OPGain changes the Isense conversions, so both IDC displays, the LA figure and the
            // VSP range are refreshed. The value stored is the index, even though this list shows
            // its two strings in reversed order.
            m_sMotorParamCfg.m_sOtherCfg3.byOpGainEn = (byte)comboBox_OPGainEn.SelectedIndex;

            HandleIDCMinShow();
            HandleIDCStepShow();
            HandleLATotalShow();

            // update Tooltip range
            CheckLATooltipRange();
        }

        #endregion

        #region Other2

        private void comboBox_SyncRectEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores the index only, as do the VoltageProtect, FG3FlowEn, FREx, SminMCUSel,
            // Thermal100Update and ThermalDeteHyst handlers below.
            m_sMotorParamCfg.m_sOtherCfg3.bySyncRectEn = (byte)comboBox_SyncRectEn.SelectedIndex;
        }


        private void comboBox_VoltageProtect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg3.byVoltageProtect = (byte)comboBox_VoltageProtect.SelectedIndex;
        }

        private void comboBox_FG3FlowEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg3.byFG3FlowEn = (byte)comboBox_FG3FlowEn.SelectedIndex;
        }

        private void comboBox_FREx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg3.byFREx = (byte)comboBox_FREx.SelectedIndex;
        }

        private void comboBox_SminMCUSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg3.bySminMcuSel = (byte)comboBox_SminMCUSel.SelectedIndex;
        }

        private void comboBox_VThermalDeteEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Thermal detection 1 enables the update-rate and hysteresis lists; any other index
            // disables them without changing their selections.
            m_sMotorParamCfg.m_sOtherCfg3.byVThermalDeteEn = (byte)comboBox_VThermalDeteEn.SelectedIndex;
            if (m_sMotorParamCfg.m_sOtherCfg3.byVThermalDeteEn == 1)
            {
                comboBox_Thermal100Update.IsEnabled = true;
                comboBox_ThermalDeteHyst.IsEnabled = true;
            }
            else
            {
                comboBox_Thermal100Update.IsEnabled = false;
                comboBox_ThermalDeteHyst.IsEnabled = false;
            }
        }

        private void comboBox_Thermal100Update_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg3.byThermalUpdate = (byte)comboBox_Thermal100Update.SelectedIndex;
        }

        private void comboBox_ThermalDeteHyst_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg3.byThermalDeteHyst = (byte)comboBox_ThermalDeteHyst.SelectedIndex;
        }

        #endregion

        // Test LA button
        private void btn_TestLA_Click(object sender, RoutedEventArgs e)
        {
            // Runs only CheckLATotalValidation and shows the message on a nonzero result; it
            // neither recomputes LA nor stores anything.
            int res = CheckLATotalValidation();
            if (res != 0)
            {
                MessageBox.Show("Invalid LeadAngle entry, please input a valid LeadAngle.");
            }
        }

        private void HandleLeadAngleShow()
        {
            // Sets which lead-angle inputs can be edited. With ExtLAFixedEn 0, LAFixedEn and LAMin
            // stay editable, and the IDC, LAMax, VSP and LA boxes follow LAFixedEn: 1 enables them
            // and recomputes the displays. Any other ExtLAFixedEn disables every curve input
            // except VSP and LA, then recomputes.
            if (m_sMotorParamCfg.m_sLeadAngleCfg3.byExtLAFixedEn == 0)
            {
                comboBox_LAFixedEn.IsEnabled = true;
                textBox_LAMin.IsEnabled = true;
                if(m_sMotorParamCfg.m_sLeadAngleCfg3.byLAFixedEn == 1)
                {
                    textBox_IDCMin.IsEnabled = true;
                    textBox_IDCMinDisplay.IsEnabled = true;
                    textBox_LAMax.IsEnabled = true;
                    textBox_IDCStep.IsEnabled = true;
                    textBox_IDCStepDisplay.IsEnabled = true;
                    textBox_VSP.IsEnabled = true;
                    textBox_LA.IsEnabled = true;
                    HandleLeadAngleAllValShow();
                }
                else
                {
                    textBox_IDCMin.IsEnabled = false;
                    textBox_IDCMinDisplay.IsEnabled = false;
                    textBox_LAMax.IsEnabled = false;
                    textBox_IDCStep.IsEnabled = false;
                    textBox_IDCStepDisplay.IsEnabled = false;
                    textBox_VSP.IsEnabled = false;
                    textBox_LA.IsEnabled = false;
                }
                
            }
            else
            {
                comboBox_LAFixedEn.IsEnabled = false;
                textBox_LAMin.IsEnabled = false;
                textBox_IDCMin.IsEnabled = false;
                textBox_IDCMinDisplay.IsEnabled = false;
                textBox_LAMax.IsEnabled = false;
                textBox_IDCStep.IsEnabled = false;
                textBox_IDCStepDisplay.IsEnabled = false;
                textBox_VSP.IsEnabled = true;
                textBox_LA.IsEnabled = true;
                HandleLeadAngleAllValShow();
            }
        }

        /*
        * Function Name：CalcLATotalVal2
        * Description:  LA 计算
        * Input：无
        * Return：0：LA计算成功
        */
        private int CalcLATotalVal2()
        {
            String str;
            // Fixed curve used for ExtLAFixedEn 1. IDCMin 1, IDCStep 5 and LAMin 0 are constants,
            // and only LAMax comes from the parameter object.
            byte byIDCStep = 5;
            byte byIDCMin = 1;
            byte byLAMin = 0;
            byte byLAMax = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMax;
            var fRetVal = float.Parse(textBox_VSP.Text);

            ushort byLA = 0;
            float IDCx256_VSP = 0;
            byte byOPGain = (byte)comboBox_OPGainEn.SelectedIndex;
            // VSP is scaled by OPGain alone (× 10 × 256/5 or × 0.845 × 256/5), whatever Isense is
            // set to. Example: VSP 0.20 with OPGain 0 gives 102.4, truncated to 102, then (102 −
            // 1) / 5 = 20.
            if (byOPGain == 0)
                IDCx256_VSP = (float)(fRetVal * 10 * (256) / 5.0);
            else
            {
                IDCx256_VSP = (float)(fRetVal * 0.845 * (256) / 5.0);
            }
            ushort IDCx256 = (ushort)IDCx256_VSP;

            // A code of 1 or less gives LA 0.
            if (IDCx256 <= byIDCMin)
            {
                byLA = byLAMin;
            }
            else
            {
                ushort d1value = (ushort)(IDCx256 - byIDCMin);
                ushort d2value = (ushort)(d1value / byIDCStep);
                byLA = (ushort)(d2value + byLAMin);
                // Results at or above byLAMax are shown as the constant 51.
                if (byLA >= byLAMax)
                    byLA = 51;
            }
            textBox_LA.Text = byLA.ToString();
            // The tooltip is set to the 0.00–5.00 text each time LA is computed this way.
            textBox_VSP.ToolTip = "range:0.00-5.00 floating number";
            return 0;
        }
        /*
        * Function Name：HandleLeadAngleAllValShow
        * Description:  计算IDCMin,IDCStep和LA总值
        * Input： 无
        * Return：0：计算成功
        */
        private void HandleLeadAngleAllValShow()
        {
            // Refreshes both IDC displays and the LA figure, storing IDCMin, IDCStep and fVSP
            // along the way. Each step parses its own text box, so all three boxes must hold
            // numbers.
            HandleIDCMinShow();
            HandleIDCStepShow();
            HandleLATotalShow();
        }
    }
}
