/*
 * Shows a motor parameter structure (ParamStructureDef) in a WPF panel of combo boxes and text
 * boxes, keeps that structure in step as the user edits, and writes it back to the main window.
 * UpdateParaToUI first takes the structure from the main window. UpdateUserConfigToUI then fills
 * the lists and boxes from it, while LoadDefaultConfig clears them, fills fixed defaults and calls
 * ConverUIToParam to push them into the structure and on to the main window. Selection handlers
 * store the chosen combo index into the structure and enable or disable dependent controls; text
 * boxes are checked on Enter or on focus loss, restored when input is rejected, and stored with a
 * converted value shown beside them. CalcLATotalVal derives a lead-angle figure from VSP, IDC step
 * and the LA limits, and CheckLAFixedEnValidation bounds how far those settings can push it. The
 * m_byIsLoadDefault flag decides whether rejected input is restored from the structure or from a
 * resource string.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prod_FT1128Debugger
{
    public partial class FT1007S1BasicUC : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Set once in the constructor from Application.Current.MainWindow; UpdateParaToUI and
        /// ConverUIToParam exchange the configuration object through it.
        /// </summary>
        MainWindow m_mainWindow = null;
        /// <summary>
        /// Backing field of m_sMotorParamCfg. It stays null until UpdateParaToUI runs, and the
        /// handlers, converters and checks that read or write the structure throw
        /// NullReferenceException before then.
        /// </summary>
        ParamStructureDef m_paramCfg = null;
        /// <summary>
        /// Set to 1 by UpdateUserConfigToUI and to 0 by LoadDefaultConfig. After a text entry is
        /// rejected, the Check*Validation methods restore the structure's value when it is 1 and a
        /// resource string when it is 0; the LA Min and LA Max focus handlers restore the stored
        /// value either way.
        /// </summary>
        byte m_byIsLoadDefault = 0;
        /// <summary>
        /// Holds the byte last passed to SetCurrentMode.
        /// </summary>
        byte m_byCurrentMode = 0;
        public FT1007S1BasicUC()
        {
            // InitializeComponent has to run first so that the named controls declared in the XAML
            // exist before any other member uses them.
            InitializeComponent();
            // The cast throws InvalidCastException if the application's main window is not a
            // MainWindow. The window's configuration is not fetched here, so m_sMotorParamCfg is
            // still null after construction.
            this.mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            // Until UpdateUserConfigToUI sets this to 1, rejected text entries are replaced by the
            // resource defaults and not by the structure's values.
            m_byIsLoadDefault = 0;

        }


        /// <summary>
        /// main window of the application
        /// </summary>
        public MainWindow mainWindow
        {
            get { return m_mainWindow; }
            set { this.m_mainWindow = value; }
        }

        /// <summary>
        /// motor parameter configuration
        /// </summary>
        public ParamStructureDef m_sMotorParamCfg
        {
            get { return m_paramCfg; }
            set { this.m_paramCfg = value; }
        }

        /// <summary>
        /// Empties only the combo-box item lists; text boxes keep their text. LoadDefaultConfig
        /// calls it first so the lists it refills do not gain a second copy of each entry. An
        /// emptied list reports SelectedIndex -1, which the (byte) casts in the selection handlers
        /// turn into 255. Always returns true.
        /// </summary>
        public bool ClearUIContent()
        {
            //PCF
            this.comboBox_PCF.Items.Clear();

            //DriveMode
            this.comboBox_DriveMode.Items.Clear();

            //ExRPIEn
            this.comboBox_ExRPIEn.Items.Clear();

            //Hall type External input-->HallTypeExtSel
            this.comboBox_HallTypeExtSel.Items.Clear();

            //HallRev
            this.comboBox_HallRev.Items.Clear();

            //HallAngle
            this.comboBox_HallAngle.Items.Clear();

            //HallType
            this.comboBox_HallType.Items.Clear();

            //VW_Swap
            this.comboBox_VW_Swap.Items.Clear();

            //VW_Swap-->HBHCSwap
            this.comboBox_HBHC_Swap.Items.Clear();

            //ILimitCtrl
            this.comboBox_ILimitCtrl.Items.Clear();

            //ILimitMode
            this.comboBox_ILimitMode.Items.Clear();

            //EN-->OCPEn
            this.comboBox_OCPEn.Items.Clear();

            //StallDelay
            this.comboBox_StallDelay.Items.Clear();

            //LdAngle extLA_fixedEn-->EXT_LA_FixedEn
            this.comboBox_EXT_LA_FixedEn.Items.Clear();

            //LdAngle LA_fixedEn-->LAFixedEn
            this.comboBox_LAFixedEn.Items.Clear();

            //Other modules FG3Ex-->FG3FlowEn
            this.comboBox_FG3FlowEn.Items.Clear();

            //FR-->FREx
            this.comboBox_FREx.Items.Clear();

            //Vthermal_Dete_En
            this.comboBox_Vthermal_Dete_En.Items.Clear();

            //VthermalUpdate
            this.comboBox_VthermalUpdate.Items.Clear();

            //THERMAL_DETE_HYST
            this.comboBox_THERMAL_DETE_HYST.Items.Clear();

            return true;
        }


        /// <summary>
        /// Takes the main window's configuration object as this panel's working structure. It must
        /// run before UpdateUserConfigToUI, LoadDefaultConfig or any edit handler, since all of
        /// them dereference the structure. Always returns 0.
        /// </summary>
        public int UpdateParaToUI()
        {
            this.m_sMotorParamCfg = this.mainWindow.m_sMotorParamCfg;

            return 0;
        }



        /// <summary>
        /// Fills every combo list and text box from the working structure and sets the load flag to
        /// 1. Items are appended without clearing, so when refilling, the caller runs
        /// ClearUIContent first or each list ends up with duplicate entries. Each stored byte is
        /// used directly as a list index, so it has to fall in the matching range, for example 0 to
        /// 3 for PCF and 0 to 15 for StallDelay.
        /// </summary>
        public bool UpdateUserConfigToUI()
        {
            int i = 0;

            //Set default value flag

            this.m_byIsLoadDefault = 1;

            //PCF
            for (i = 0; i < 4; i++)
            {
                // Builds the keys PCF0 to PCF3, so the four entries give indices 0 to 3 for byPCF.
                // FindResource throws if a key is missing from the resources.
                string sItemName = "PCF" + i;
                this.comboBox_PCF.Items.Add((string)this.FindResource(sItemName));
            }
            this.comboBox_PCF.SelectedIndex = this.m_sMotorParamCfg.m_sModeSetCfg2.byPCF;

            //DriveMode
            this.comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode0"));
            this.comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode1"));           //2/4 shunt
            // DriveMode has two entries, so only a stored byDriveMode of 0 or 1 selects an item.
            this.comboBox_DriveMode.SelectedIndex = this.m_sMotorParamCfg.m_sModeSetCfg2.byDriveMode;

            //Sminduty, 4bit
            byte byTemp = this.m_sMotorParamCfg.m_sModeSetCfg2.bySminDuty;
            // The raw count goes into the box as typed, and the result box shows it multiplied by
            // 1.25, so a stored 2 reads 2.50.
            textBox_SminDuty.Text = byTemp.ToString();
            //convert percentage
            float fTemp = (float)(byTemp * 1.25);
            string sShow = string.Format("{0:N2}", fTemp);
            textBox_SminDutyResult.Text = sShow;

            ///RPI
            this.comboBox_ExRPIEn.Items.Add((string)this.FindResource("ExRPIEn0"));
            this.comboBox_ExRPIEn.Items.Add((string)this.FindResource("ExRPIEn1"));
            this.comboBox_ExRPIEn.SelectedIndex = this.m_sMotorParamCfg.m_sModeSetCfg2.byExRPIEn;

            //RPI Duty, 8bit
            byte byFractPart = this.m_sMotorParamCfg.m_sModeSetCfg2.byRPIDuty;
            // Kept at 0, so the 21.25 term adds nothing and the display is 1.25 times the stored
            // count: 8 shows 10.00.
            byte byIntPart = 0;
            textBox_RPIDuty.Text = byFractPart.ToString();
            //convert percentage
            fTemp = (float)(1.25 * byFractPart + 21.25 * byIntPart);
            sShow = string.Format("{0:N2}", fTemp);
            textBox_RPIDuty_Display.Text = sShow;

            //Hall type External input-->HallTypeExtSel
            this.comboBox_HallTypeExtSel.Items.Add((string)this.FindResource("ExRPIEn0"));
            // The external Hall selector reuses the ExRPIEn0 and ExRPIEn1 texts for its two
            // states.
            this.comboBox_HallTypeExtSel.Items.Add((string)this.FindResource("ExRPIEn1"));
            this.comboBox_HallTypeExtSel.SelectedIndex = this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallTypeExtSel;

            //HallRev
            this.comboBox_HallRev.Items.Add((string)this.FindResource("HallRev0"));           //0,2,4 interpolation
            this.comboBox_HallRev.Items.Add((string)this.FindResource("HallRev1"));           //30 interpolation
            this.comboBox_HallRev.SelectedIndex = this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallRev;

            //HallAngle
            this.comboBox_HallAngle.Items.Add((string)this.FindResource("HallAngle0"));           //0 degree
            this.comboBox_HallAngle.Items.Add((string)this.FindResource("HallAngle1"));           //30 degree
            this.comboBox_HallAngle.Items.Add((string)this.FindResource("HallAngle2"));           //60/90 degree
            this.comboBox_HallAngle.SelectedIndex = this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallAngle;

            //HallType
            this.comboBox_HallType.Items.Add((string)this.FindResource("HallType0"));           //Digital hall
            this.comboBox_HallType.Items.Add((string)this.FindResource("HallType1"));           //Interpolation
            this.comboBox_HallType.SelectedIndex = this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallType;

            //VW_Swap, 1bit
            this.comboBox_VW_Swap.Items.Add((string)this.FindResource("VW_Swap0"));           //V and W phase not interchange
            this.comboBox_VW_Swap.Items.Add((string)this.FindResource("VW_Swap1"));           //Switch V and W phase
            this.comboBox_VW_Swap.SelectedIndex = this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byVWSwap;

            //HBHC_Swap, 1bit
            this.comboBox_HBHC_Swap.Items.Add((string)this.FindResource("VW_Swap0"));           //Do not switch the HB and HC phase
            // HB/HC swap reuses the two VW_Swap texts; only the stored byte differs from the VW
            // swap list.
            this.comboBox_HBHC_Swap.Items.Add((string)this.FindResource("VW_Swap1"));           //Switch the HB and HC phase
            this.comboBox_HBHC_Swap.SelectedIndex = this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHBAndHCSwap;

            //ILimitCtrl
            this.comboBox_ILimitCtrl.Items.Add((string)this.FindResource("PWMResetEn0"));
            // Index 0 carries the PWMResetEn0 text and index 1 carries PWMResetEn1. The ILimitCtrl
            // handler enables comboBox_ILimitMode only at index 1.
            this.comboBox_ILimitCtrl.Items.Add((string)this.FindResource("PWMResetEn1"));
            this.comboBox_ILimitCtrl.SelectedIndex = this.m_sMotorParamCfg.m_sProtectCfg.byILimitCtrl;

            //ILimitMode
            this.comboBox_ILimitMode.Items.Add((string)this.FindResource("ILimitMode0"));           //Enter the protection state shutdown motor immediately.
            this.comboBox_ILimitMode.Items.Add((string)this.FindResource("ILimitMode1"));           //One-cycle cycle current limit magnetic flux, and shutdown motor.
            this.comboBox_ILimitMode.SelectedIndex = this.m_sMotorParamCfg.m_sProtectCfg.byILimitMode;

            ///EN-->OCPEn
            this.comboBox_OCPEn.Items.Add((string)this.FindResource("PWMResetEn1"));
            // Entries are added in the reverse order of ILimitCtrl: index 0 shows the PWMResetEn1
            // text and index 1 shows PWMResetEn0. byOCPEn is used as that index without remapping.
            this.comboBox_OCPEn.Items.Add((string)this.FindResource("PWMResetEn0"));
            byte byTemp2 = this.m_sMotorParamCfg.m_sProtectCfg.byOCPEn;
            this.comboBox_OCPEn.SelectedIndex = byTemp2;

            //Stall_cycle, 6bit (0~62)
            byte byTemp3 = this.m_sMotorParamCfg.m_sProtectCfg.byStallCycle;
            // The display box shows the count divided by 3 with two decimals, so 12 shows 4.00 and
            // 62 shows 20.67.
            textBox_StallCycle.Text = byTemp3.ToString();
            //convert
            float fTemp3 = (byTemp3 / 3.0f);
            sShow = string.Format("{0:N2}", fTemp3);
            textBox_StallCycle_Display.Text = sShow;

            //StallDelay, 4bit
            for (i = 0; i < 16; i++)
            {
                // Sixteen keys, StallDelay0 to StallDelay15, so every byStallDelay from 0 to 15
                // has a matching entry.
                sShow = "StallDelay" + i;
                this.comboBox_StallDelay.Items.Add((string)this.FindResource(sShow));
            }
            this.comboBox_StallDelay.SelectedIndex = this.m_sMotorParamCfg.m_sProtectCfg.byStallDelay;

            //ExtLaFixedEn-->EXT_LA_FixedEn
            this.comboBox_EXT_LA_FixedEn.Items.Add((string)this.FindResource("ExRPIEn0"));
            // EXT_LA_FixedEn lists ExRPIEn0 first, while LAFixedEn below lists the same two texts
            // in reverse, so the same index shows opposite texts in the two boxes.
            this.comboBox_EXT_LA_FixedEn.Items.Add((string)this.FindResource("ExRPIEn1"));
            this.comboBox_EXT_LA_FixedEn.SelectedIndex = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byExtLaFixedEn;

            //LAFixedEn
            this.comboBox_LAFixedEn.Items.Add((string)this.FindResource("ExRPIEn1"));
            // Index 0 shows ExRPIEn1 and index 1 shows ExRPIEn0. The lead-angle handlers treat
            // byLAFixedEn 1 as the state that enables LA Max, the IDC step boxes and btn_TestLA.
            this.comboBox_LAFixedEn.Items.Add((string)this.FindResource("ExRPIEn0"));
            this.comboBox_LAFixedEn.SelectedIndex = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAFixedEn;

            ///LAMin, 5bit
            byte byLAMin = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMin;
            // LA Min and LA Max are shown as plain numbers, with no converted display beside them.
            textBox_LAMin.Text = byLAMin.ToString();

            ///LAMax, 5bit
            byte byLAMax = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMax;
            textBox_LAMax.Text = byLAMax.ToString();

            //IDCStep, 6bit
            byte byTemp4 = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byIDCStep;
            // Converted as step / 256 × 5 × 1000 with two decimals: a step of 3 shows 58.59 and 63
            // shows 1230.47, plus any digit grouping the current culture adds.
            textBox_IDCStep.Text = byTemp4.ToString();
            //convert
            float fTemp4 = (float)((byTemp4 / 256.0) * 5 * 1000);
            sShow = string.Format("{0:N2}", fTemp4);
            textBox_IDCStep_Display.Text = sShow.ToString();

            //VSP, 4bit
            float byVSP = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byVSP;
            // byVSP is a float and is shown with two decimals. CalcLATotalVal parses this text and
            // not the field, so the text has to be set before that call.
            sShow = string.Format("{0:N2}", byVSP);
            textBox_VSP.Text = sShow;

            //Calc LA  total value
            this.CalcLATotalVal();

            //Haptic function module enable: FG3Ex-->FG3FlowEn
            this.comboBox_FG3FlowEn.Items.Add((string)this.FindResource("FG3FlowEn0"));           //Disable
            this.comboBox_FG3FlowEn.Items.Add((string)this.FindResource("FG3FlowEn1"));           //Enable  
            this.comboBox_FG3FlowEn.SelectedIndex = this.m_sMotorParamCfg.m_sOtherCfg2.byFG3FlowEn;

            //FR-->FREx
            this.comboBox_FREx.Items.Add((string)this.FindResource("OtherFREx0"));           //6mA
            this.comboBox_FREx.Items.Add((string)this.FindResource("OtherFREx1"));           //1mA
            this.comboBox_FREx.SelectedIndex = this.m_sMotorParamCfg.m_sOtherCfg2.byFREx;

            //Vthermal_Dete_En
            this.comboBox_Vthermal_Dete_En.Items.Add((string)this.FindResource("ExRPIEn0"));
            this.comboBox_Vthermal_Dete_En.Items.Add((string)this.FindResource("ExRPIEn1"));
            this.comboBox_Vthermal_Dete_En.SelectedIndex = this.m_sMotorParamCfg.m_sOtherCfg2.byVthermalDeteEn;

            //VthermalUpdate
            for (i = 1; i < 4; i++)
            {
                // Keys start at VthermalUpdate1, so stored index 0 shows the VthermalUpdate1 text
                // and the three entries cover indices 0 to 2.
                string sItemName = "VthermalUpdate" + i;
                this.comboBox_VthermalUpdate.Items.Add((string)this.FindResource(sItemName));
            }
            this.comboBox_VthermalUpdate.SelectedIndex = this.m_sMotorParamCfg.m_sOtherCfg2.byVthermalUpdate;

            //THERMAL_DETE_HYST
            this.comboBox_THERMAL_DETE_HYST.Items.Add((string)this.FindResource("ExRPIEn0"));
            this.comboBox_THERMAL_DETE_HYST.Items.Add((string)this.FindResource("ExRPIEn1"));
            this.comboBox_THERMAL_DETE_HYST.SelectedIndex = this.m_sMotorParamCfg.m_sOtherCfg2.byThermalDeteHyst;


            // Always returns true. The load flag stays at 1, so later rejected entries fall back
            // to the structure's values.
            return true;
        }


        /// <summary>
        /// Resets the panel to fixed defaults: it clears and refills every combo list, writes
        /// default numbers into the text boxes, then copies the whole panel into the structure and
        /// hands it to the main window. UpdateParaToUI must have set the structure beforehand,
        /// since ConverUIToParam writes into it.
        /// </summary>
        public bool LoadDefaultConfig()
        {
            int i = 0;
            // Clearing first stops the refill below from doubling each list.
            this.ClearUIContent();

            //Clear default value flag
            this.m_byIsLoadDefault = 0;

            //PCF
            for (i = 0; i < 4; i++)
            {
                string sItemName = "PCF" + i;
                this.comboBox_PCF.Items.Add((string)this.FindResource(sItemName));
            }
            this.comboBox_PCF.SelectedIndex = 0x1;

            //DriveMode
            this.comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode0"));
            this.comboBox_DriveMode.Items.Add((string)this.FindResource("DriveMode1"));           //2/4 shunt
            this.comboBox_DriveMode.SelectedIndex = 0x01;

            //SminDuty, 4bit 20% /1.25 point
            byte byTemp = 0x02;
            // Default SminDuty count 2, shown as 2 × 1.25 = 2.50.
            textBox_SminDuty.Text = byTemp.ToString();
            //convert percentage
            float fTemp = (float)(byTemp * 1.25);
            string sShow = string.Format("{0:N2}", fTemp);
            textBox_SminDutyResult.Text = sShow;

            ///ExRPIEn
            this.comboBox_ExRPIEn.Items.Add((string)this.FindResource("ExRPIEn0"));
            this.comboBox_ExRPIEn.Items.Add((string)this.FindResource("ExRPIEn1"));
            this.comboBox_ExRPIEn.SelectedIndex = 0;

            //RPI Duty, 8bit 10% /1.25 point
            byte byFractPart = 8;
            byte byIntPart = 0;
            // Default RPI duty count 8, shown as 8 × 1.25 = 10.00.
            textBox_RPIDuty.Text = byFractPart.ToString();
            //convert percentage
            fTemp = (float)(1.25 * byFractPart + 21.25 * byIntPart);
            sShow = string.Format("{0:N2}", fTemp);
            textBox_RPIDuty_Display.Text = sShow;

            //Hall type External input-->HallTypeExtSel
            this.comboBox_HallTypeExtSel.Items.Add((string)this.FindResource("ExRPIEn0"));
            this.comboBox_HallTypeExtSel.Items.Add((string)this.FindResource("ExRPIEn1"));
            this.comboBox_HallTypeExtSel.SelectedIndex = 0;

            //HallRev
            this.comboBox_HallRev.Items.Add((string)this.FindResource("HallRev0"));           //0,2,4 interpolation
            this.comboBox_HallRev.Items.Add((string)this.FindResource("HallRev1"));           //30 interpolation
            this.comboBox_HallRev.SelectedIndex = 0;

            //HallAngle
            this.comboBox_HallAngle.Items.Add((string)this.FindResource("HallAngle0"));           //0 degree
            this.comboBox_HallAngle.Items.Add((string)this.FindResource("HallAngle1"));           //30 degree
            this.comboBox_HallAngle.Items.Add((string)this.FindResource("HallAngle2"));           //60/90 degree
            this.comboBox_HallAngle.SelectedIndex = 0;

            //HallType
            this.comboBox_HallType.Items.Add((string)this.FindResource("HallType0"));           //Digital hall
            this.comboBox_HallType.Items.Add((string)this.FindResource("HallType1"));           //Interpolation
            this.comboBox_HallType.SelectedIndex = 0;

            //VW_Swap
            this.comboBox_VW_Swap.Items.Add((string)this.FindResource("VW_Swap0"));           //V and W phase not interchange
            this.comboBox_VW_Swap.Items.Add((string)this.FindResource("VW_Swap1"));           //Switch V and W phase
            this.comboBox_VW_Swap.SelectedIndex = 0;

            //VW_Swap-->HBHCSwap
            this.comboBox_HBHC_Swap.Items.Add((string)this.FindResource("VW_Swap0"));           //Do not switch the HB and HC phase
            this.comboBox_HBHC_Swap.Items.Add((string)this.FindResource("VW_Swap1"));           //Switch the HB and HC phase
            this.comboBox_HBHC_Swap.SelectedIndex = 0;


            //ILimitCtrl
            this.comboBox_ILimitCtrl.Items.Add((string)this.FindResource("PWMResetEn0"));
            this.comboBox_ILimitCtrl.Items.Add((string)this.FindResource("PWMResetEn1"));
            // ILimitCtrl defaults to index 1, the state in which its handler enables the
            // ILimitMode list.
            this.comboBox_ILimitCtrl.SelectedIndex = 1;

            //ILimitMode
            this.comboBox_ILimitMode.Items.Add((string)this.FindResource("ILimitMode0"));           //Enter the protection state shutdown motor immediately.
            this.comboBox_ILimitMode.Items.Add((string)this.FindResource("ILimitMode1"));           //One-cycle cycle current limit magnetic flux, and shutdown motor.
            this.comboBox_ILimitMode.SelectedIndex = 1;

            //OCPEn
            this.comboBox_OCPEn.Items.Add((string)this.FindResource("PWMResetEn1"));
            this.comboBox_OCPEn.Items.Add((string)this.FindResource("PWMResetEn0"));
            byte byTemp2 = 1;
            // Index 1 of this reversed list is the PWMResetEn0 text, and it is stored as byOCPEn
            // 1.
            this.comboBox_OCPEn.SelectedIndex = byTemp2;

            //Stall_cycle, 6bit (0~62)
            byte byTemp3 = 12;
            // Default stall count 12, shown divided by 3 as 4.00.
            textBox_StallCycle.Text = byTemp3.ToString();
            //convert
            float fTemp3 = (byTemp3 / 1.0f) / 3.0f;
            sShow = string.Format("{0:N2}", fTemp3);
            textBox_StallCycle_Display.Text = sShow;

            //StallDelay, 4bit
            for (i = 0; i < 16; i++)
            {
                sShow = "StallDelay" + i;
                this.comboBox_StallDelay.Items.Add((string)this.FindResource(sShow));
            }
            // StallDelay defaults to index 13, the StallDelay13 text.
            this.comboBox_StallDelay.SelectedIndex = 13;

            //ExtLaFixedEn->EXT_LA_FixedEn
            this.comboBox_EXT_LA_FixedEn.Items.Add((string)this.FindResource("ExRPIEn0"));
            this.comboBox_EXT_LA_FixedEn.Items.Add((string)this.FindResource("ExRPIEn1"));
            this.comboBox_EXT_LA_FixedEn.SelectedIndex = 0;

            //LAFixedEn
            this.comboBox_LAFixedEn.Items.Add((string)this.FindResource("ExRPIEn1"));
            this.comboBox_LAFixedEn.Items.Add((string)this.FindResource("ExRPIEn0"));
            // Index 1 of the reversed LAFixedEn list is the ExRPIEn0 text, and ConverUIToParam
            // stores it as byLAFixedEn 1.
            this.comboBox_LAFixedEn.SelectedIndex = 0x01;

            //LAMin, 5bit
            byte byLAMin = 0x00;
            textBox_LAMin.Text = byLAMin.ToString();

            //LAMax, 5bit
            byte byLAMax = 40;
            // LA Min 0 and LA Max 40 are the lower and upper bounds that CalcLATotalVal applies to
            // the lead angle it shows.
            textBox_LAMax.Text = byLAMax.ToString();

            //IDCStep, 6bit
            byte byTemp4 = 3;
            // Default IDC step 3, shown as 3 / 256 × 5000 = 58.59. The same number is the divisor
            // in CalcLATotalVal and CheckLAFixedEnValidation.
            textBox_IDCStep.Text = byTemp4.ToString();
            //convert
            float fTemp4 = (float)((byTemp4 / 256.0) * 5 * 1000);
            sShow = string.Format("{0:N2}", fTemp4);
            textBox_IDCStep_Display.Text = sShow.ToString();

            //VSP, 4bit
            float byVSP = 0;
            // VSP 0 is shown as 0.00. CalcLATotalVal turns it into fIdc 0, which is below the 89
            // threshold, so the lead angle shown equals LA Min (0).
            sShow = string.Format("{0:N2}", byVSP);
            textBox_VSP.Text = sShow;

            //Haptic function module enable: FG3Ex-->FG3FlowEn
            this.comboBox_FG3FlowEn.Items.Add((string)this.FindResource("FG3FlowEn0"));           //Disable
            this.comboBox_FG3FlowEn.Items.Add((string)this.FindResource("FG3FlowEn1"));           //Enable  
            this.comboBox_FG3FlowEn.SelectedIndex = 0;

            //FR-->FREx
            this.comboBox_FREx.Items.Add((string)this.FindResource("OtherFREx0"));           //6mA
            this.comboBox_FREx.Items.Add((string)this.FindResource("OtherFREx1"));           //1mA
            // FREx defaults to index 1, the OtherFREx1 text.
            this.comboBox_FREx.SelectedIndex = 1;

            //Vthermal_Dete_En
            this.comboBox_Vthermal_Dete_En.Items.Add((string)this.FindResource("ExRPIEn0"));
            this.comboBox_Vthermal_Dete_En.Items.Add((string)this.FindResource("ExRPIEn1"));
            this.comboBox_Vthermal_Dete_En.SelectedIndex = 0;

            //VthermalUpdate
            for (i = 1; i < 4; i++)
            {
                string sItemName = "VthermalUpdate" + i;
                this.comboBox_VthermalUpdate.Items.Add((string)this.FindResource(sItemName));
            }
            // Index 0 here is the VthermalUpdate1 text, because the keys start at 1.
            this.comboBox_VthermalUpdate.SelectedIndex = 0;

            //THERMAL_DETE_HYST
            this.comboBox_THERMAL_DETE_HYST.Items.Add((string)this.FindResource("ExRPIEn0"));
            this.comboBox_THERMAL_DETE_HYST.Items.Add((string)this.FindResource("ExRPIEn1"));
            this.comboBox_THERMAL_DETE_HYST.SelectedIndex = 0;


            //update parameters to structure
            this.ConverUIToParam();
            // CalcLATotalVal reads the IDC step, LA Min and LA Max from the structure, so it has
            // to follow ConverUIToParam. Called earlier, it would use whatever the structure held
            // before the reset.
            this.CalcLATotalVal();

            // Always returns true and leaves the load flag at 0, so rejected entries now restore
            // the resource defaults.
            return true;
        }



        /// <summary>
        /// Conver UI Value To Parameter Structure
        /// </summary>
        /// <returns></returns>
        public bool ConverUIToParam()
        {
            //PCF
            this.m_sMotorParamCfg.m_sModeSetCfg2.byPCF = (byte)this.comboBox_PCF.SelectedIndex;

            //DriveMode
            this.m_sMotorParamCfg.m_sModeSetCfg2.byDriveMode = (byte)this.comboBox_DriveMode.SelectedIndex;

            //SminDuty
            this.m_sMotorParamCfg.m_sModeSetCfg2.bySminDuty = byte.Parse(textBox_SminDuty.Text);

            //ExRPIEn
            this.m_sMotorParamCfg.m_sModeSetCfg2.byExRPIEn = (byte)this.comboBox_ExRPIEn.SelectedIndex;

            //RPI Duty
            this.m_sMotorParamCfg.m_sModeSetCfg2.byRPIDuty = byte.Parse(textBox_RPIDuty.Text);


            //Hall type External input-->HallTypeExtSel
            this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallTypeExtSel = (byte)comboBox_HallTypeExtSel.SelectedIndex;

            //HallRev
            this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallRev = (byte)this.comboBox_HallRev.SelectedIndex;

            //HallAngle
            this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallAngle = (byte)this.comboBox_HallAngle.SelectedIndex;

            //HallType
            this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallType = (byte)this.comboBox_HallType.SelectedIndex;

            //VW_Swap
            this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byVWSwap = (byte)this.comboBox_VW_Swap.SelectedIndex;

            //HB_HC_Swap
            this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHBAndHCSwap = (byte)this.comboBox_HBHC_Swap.SelectedIndex;

            //ILimitCtrl
            this.m_sMotorParamCfg.m_sProtectCfg.byILimitCtrl = (byte)this.comboBox_ILimitCtrl.SelectedIndex;

            //ILimitMode
            this.m_sMotorParamCfg.m_sProtectCfg.byILimitMode = (byte)this.comboBox_ILimitMode.SelectedIndex;

            //OCPEn
            this.m_sMotorParamCfg.m_sProtectCfg.byOCPEn = (byte)this.comboBox_OCPEn.SelectedIndex;

            //Stall_Cycle
            this.m_sMotorParamCfg.m_sProtectCfg.byStallCycle = byte.Parse(textBox_StallCycle.Text);

            //StallDelay
            this.m_sMotorParamCfg.m_sProtectCfg.byStallDelay = (byte)this.comboBox_StallDelay.SelectedIndex;

            //ExtLaFixedEn-->EXT_LA_FixedEn
            byte byExtLaFixedEn = (byte)this.comboBox_EXT_LA_FixedEn.SelectedIndex;
            // Each combo's SelectedIndex is cast to byte, so a list with nothing selected stores
            // 255 in its field.
            this.m_sMotorParamCfg.m_sLeadAngleCfg2.byExtLaFixedEn = byExtLaFixedEn;

            //LAFixedEn
            byte byLAFixedEn = (byte)this.comboBox_LAFixedEn.SelectedIndex;
            this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAFixedEn = byLAFixedEn;

            //LAMIN
            this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMin = byte.Parse(textBox_LAMin.Text);

            //LAMAX
            this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMax = byte.Parse(textBox_LAMax.Text);

            //IDCStep
            this.m_sMotorParamCfg.m_sLeadAngleCfg2.byIDCStep = byte.Parse(textBox_IDCStep.Text);

            //VSP
            this.m_sMotorParamCfg.m_sLeadAngleCfg2.byVSP = float.Parse(textBox_VSP.Text);

            //Other-->FG3Flowen
            this.m_sMotorParamCfg.m_sOtherCfg2.byFG3FlowEn = (byte)this.comboBox_FG3FlowEn.SelectedIndex;

            //FREx
            this.m_sMotorParamCfg.m_sOtherCfg2.byFREx = (byte)this.comboBox_FREx.SelectedIndex;

            //Vthermal_Dete_En
            this.m_sMotorParamCfg.m_sOtherCfg2.byVthermalDeteEn = (byte)this.comboBox_Vthermal_Dete_En.SelectedIndex;

            //VthermalUpdate
            this.m_sMotorParamCfg.m_sOtherCfg2.byVthermalUpdate = (byte)this.comboBox_VthermalUpdate.SelectedIndex;

            //THERMAL_DETE_HYST
            this.m_sMotorParamCfg.m_sOtherCfg2.byThermalDeteHyst = (byte)this.comboBox_THERMAL_DETE_HYST.SelectedIndex;



            //Then save value to param class
            this.mainWindow.m_sMotorParamCfg = this.m_sMotorParamCfg;

            // Reached only when every parse above succeeds. A FormatException or OverflowException
            // from byte.Parse or float.Parse on a text box stops the copy partway: the earlier
            // fields are already written and the main window is not handed the structure.
            return true;
        }

        public int SetCurrentMode(byte byMode)
        {
            this.m_byCurrentMode = byMode;

            return 0;
        }

        /// <summary>
        /// Derives the lead angle shown in textBox_LA. VSP from the text box is scaled to fIdc =
        /// VSP × 256 / 6 and truncated. At or below 89 the result is LA Min; otherwise it is LA Min
        /// plus (wIdc − 89) / IDCStep whole steps, capped at LA Max. Example with step 3, LA Min 0,
        /// LA Max 40: VSP 3.00 gives 128, then (128 − 89) / 3 = 13, so LA shows 13; VSP 6.00 gives
        /// 256, then 167 / 3 = 55, which is capped to 40.
        /// </summary>
        private int CalcLATotalVal()
        {
            byte byIdcStep = (byte)this.m_sMotorParamCfg.m_sLeadAngleCfg2.byIDCStep;
            // The threshold is this constant and not m_sOtherCfg2.byIDCMin, which the
            // EXT_LA_FixedEn handler switches between 89 and 1.
            byte byIdcMin = 89; //8bits
            byte byLAMin = (byte)this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMin;
            byte byLAMax = (byte)this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMax;
            // The VSP value comes from the text box and not from byVSP, so callers set the text
            // first; text that float.Parse cannot read throws here.
            float fVSP = float.Parse(this.textBox_VSP.Text);

            ushort wLA = 0;
            float fIdc = (fVSP * 256.0f) / 6.0f;
            ushort wIdc = 0;
            ushort wTempIdc = 0;
            ushort wTempLA = 0;

            wIdc = (ushort)fIdc;
            if (wIdc <= byIdcMin) wLA = byLAMin;
            else
            {
                wTempIdc = (ushort)(wIdc - byIdcMin);
                // Integer division by the stored IDC step; a step of 0 throws
                // DivideByZeroException.
                wTempLA = (ushort)(wTempIdc / byIdcStep);
                wLA = (ushort)(wTempLA + byLAMin);
                // The cap applies only on this branch. When wIdc is at or below 89 the result is
                // LA Min, even if LA Min is larger than LA Max.
                if (wLA >= byLAMax) wLA = byLAMax;
            }

            this.textBox_LA.Text = wLA.ToString();


            return 0;
        }


        /// <summary>
        /// comboBox_PCF 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_PCF_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs on every selection change, including while the list is cleared or refilled; if
            // it runs on an emptied list, the -1 index is stored as 255.
            this.m_sMotorParamCfg.m_sModeSetCfg2.byPCF = (byte)this.comboBox_PCF.SelectedIndex;
        }


        /// <summary>
        /// comboBox_DriveMode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_DriveMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores the index as byDriveMode; with two entries, a real selection gives 0 or 1.
            this.m_sMotorParamCfg.m_sModeSetCfg2.byDriveMode = (byte)this.comboBox_DriveMode.SelectedIndex;
        }


        /// <summary>
        /// comboBox_ExRPIEn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_ExRPIEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 shows the stored RPI duty count again with its × 1.25 value and enables both
            // RPI boxes. Any other index, including 255 from an empty list, disables them and
            // leaves their text unchanged.
            this.m_sMotorParamCfg.m_sModeSetCfg2.byExRPIEn = (byte)this.comboBox_ExRPIEn.SelectedIndex;

            if (this.m_sMotorParamCfg.m_sModeSetCfg2.byExRPIEn == 0)
            {
                //When interal machine, the RPI can control by internal machine.
                string sShow;

                //RPI Duty, 8bit 10% /1.25 point
                byte byFractPart = this.m_sMotorParamCfg.m_sModeSetCfg2.byRPIDuty;
                byte byIntPart = 0;
                this.textBox_RPIDuty.Text = byFractPart.ToString();

                //convert percentage
                float fShow = (float)(1.25 * byFractPart + 21.25 * byIntPart);
                sShow = string.Format("{0:N2}", fShow);
                this.textBox_RPIDuty_Display.Text = sShow;
                this.textBox_RPIDuty_Display.IsEnabled = true;
                this.textBox_RPIDuty.IsEnabled = true;
            }
            else
            {
                this.textBox_RPIDuty_Display.IsEnabled = false;
                this.textBox_RPIDuty.IsEnabled = false;
            }

        }

        /// <summary>
        /// comboBox_HallTypeExtSel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_HallTypeExtSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only index 0 enables comboBox_HallAngle. With the other selection the angle list is
            // greyed out but byHallAngle keeps its stored value.
            this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallTypeExtSel = (byte)this.comboBox_HallTypeExtSel.SelectedIndex;

            if (this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallTypeExtSel == 0)
            {
                this.comboBox_HallAngle.IsEnabled = true;
            }
            else
            {
                this.comboBox_HallAngle.IsEnabled = false;
            }

            return;
        }


        /// <summary>
        /// comboBox_HallRev
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_HallRev_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores the two-entry index into byHallRev without remapping.
            this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallRev = (byte)this.comboBox_HallRev.SelectedIndex;
        }


        /// <summary>
        /// comboBox_HallAngle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_HallAngle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // byHallAngle takes 0, 1 or 2 from the three-entry list; the list can be changed only
            // while HallTypeExtSel is 0.
            this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallAngle = (byte)this.comboBox_HallAngle.SelectedIndex;
        }


        /// <summary>
        /// comboBox_HallType
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_HallType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores the index as byHallType, 0 or 1 for the two entries.
            this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallType = (byte)this.comboBox_HallType.SelectedIndex;
        }


        /// <summary>
        /// comboBox_VW_Swap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_VW_Swap_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Swap flags are stored as the raw index; the VW and HB/HC lists share the same two
            // texts.
            this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byVWSwap = (byte)this.comboBox_VW_Swap.SelectedIndex;
        }

        /// <summary>
        /// comboBox_HBHC_Swap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_HBHC_Swap_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sMotorHallParamCfg2.byHBAndHCSwap = (byte)this.comboBox_HBHC_Swap.SelectedIndex;
        }

        /// <summary>
        /// comboBox_ILimitCtrl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_ILimitCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only value 1 enables the ILimitMode list. Any other value greys it out without
            // changing byILimitMode.
            this.m_sMotorParamCfg.m_sProtectCfg.byILimitCtrl = (byte)this.comboBox_ILimitCtrl.SelectedIndex;

            if (this.m_sMotorParamCfg.m_sProtectCfg.byILimitCtrl == 1)
            {
                this.comboBox_ILimitMode.IsEnabled = true;
            }
            else
            {
                this.comboBox_ILimitMode.IsEnabled = false;
            }
        }

        /// <summary>
        /// comboBox_ILimitMode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_ILimitMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sProtectCfg.byILimitMode = (byte)this.comboBox_ILimitMode.SelectedIndex;
        }

        /// <summary>
        /// comboBox_OCPEn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_OCPEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The index is stored unchanged, so because the list is reversed, picking the
            // PWMResetEn1 text at index 0 stores byOCPEn 0.
            byte byTemp = (byte)this.comboBox_OCPEn.SelectedIndex;
            this.m_sMotorParamCfg.m_sProtectCfg.byOCPEn = byTemp;
        }


        /// <summary>
        /// comboBox_StallDelay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_StallDelay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Indices 0 to 15 map one to one onto byStallDelay.
            this.m_sMotorParamCfg.m_sProtectCfg.byStallDelay = (byte)this.comboBox_StallDelay.SelectedIndex;
        }


        /// <summary>
        /// comboBox_EXT_LA_FixedEn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_EXT_LA_FixedEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Besides storing the index, this handler sets m_sOtherCfg2.byIDCMin, which
            // CheckLAFixedEnValidation uses: 89 when the index is 0 and 1 otherwise.
            this.m_sMotorParamCfg.m_sLeadAngleCfg2.byExtLaFixedEn = (byte)this.comboBox_EXT_LA_FixedEn.SelectedIndex;

            if (this.m_sMotorParamCfg.m_sLeadAngleCfg2.byExtLaFixedEn == 0)
            {
                // With byIDCMin 89 and a step of 3, the validation step count is (255 − 89) / 3 =
                // 55; with byIDCMin 1 it is 254 / 3 = 84.
                this.m_sMotorParamCfg.m_sOtherCfg2.byIDCMin = 89;
                this.comboBox_LAFixedEn.IsEnabled = true;
                this.textBox_LAMin.IsEnabled = true;
                this.textBox_LA.IsEnabled = true;
                this.textBox_VSP.IsEnabled = true;

                // byLAFixedEn is read from the structure and not from comboBox_LAFixedEn, so it
                // reflects whichever value was stored last.
                if (this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAFixedEn == 1)
                {
                    this.btn_TestLA.IsEnabled = true;
                    this.textBox_LAMax.IsEnabled = true;
                    this.textBox_IDCStep_Display.IsEnabled = true;
                    this.textBox_IDCStep.IsEnabled = true;
                    this.textBox_LA.IsEnabled = true;
                    this.textBox_VSP.IsEnabled = true;
                }
                else if (this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAFixedEn == 0)
                {
                    this.btn_TestLA.IsEnabled = false;
                    this.textBox_LAMax.IsEnabled = false;
                    this.textBox_IDCStep_Display.IsEnabled = false;
                    this.textBox_IDCStep.IsEnabled = false;
                    // textBox_LA and textBox_VSP were enabled just above and are disabled again
                    // here when LAFixedEn is 0.
                    this.textBox_LA.IsEnabled = false;
                    this.textBox_VSP.IsEnabled = false;
                }
            }
            else
            {
                // Any nonzero index, including 255 from an empty list, takes this branch and
                // disables every lead-angle input and the test button.
                this.m_sMotorParamCfg.m_sOtherCfg2.byIDCMin = 1;
                this.btn_TestLA.IsEnabled = false;
                this.comboBox_LAFixedEn.IsEnabled = false;
                this.textBox_LAMin.IsEnabled = false;
                this.textBox_LAMax.IsEnabled = false;
                this.textBox_IDCStep_Display.IsEnabled = false;
                this.textBox_IDCStep.IsEnabled = false;
                this.textBox_LA.IsEnabled = false;
                this.textBox_VSP.IsEnabled = false;
            }
        }


        /// <summary>
        /// comboBox_LAFixedEn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_LAFixedEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An emptied list reports SelectedIndex -1, which casts to 0xFF. The guard skips
            // storing it, so byLAFixedEn keeps its last real value.
            byte byTemp = (byte)this.comboBox_LAFixedEn.SelectedIndex;
            if (byTemp != 0xFF)
            {
                this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAFixedEn = byTemp;

                //when LA mode set "fixed LA mode", the engineer also want to know the LA Min/Max value display is disable.
                if (this.m_sMotorParamCfg.m_sLeadAngleCfg2.byExtLaFixedEn == 0)
                {
                    // Applies the same enable rules as the EXT_LA_FixedEn handler after a
                    // LAFixedEn change, but leaves byIDCMin untouched.
                    this.comboBox_LAFixedEn.IsEnabled = true;
                    this.textBox_LAMin.IsEnabled = true;
                    this.textBox_LA.IsEnabled = true;
                    this.textBox_VSP.IsEnabled = true;

                    if (this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAFixedEn == 1)
                    {
                        this.btn_TestLA.IsEnabled = true;
                        this.textBox_LAMax.IsEnabled = true;
                        this.textBox_IDCStep_Display.IsEnabled = true;
                        this.textBox_IDCStep.IsEnabled = true;
                        this.textBox_LA.IsEnabled = true;
                        this.textBox_VSP.IsEnabled = true;
                    }
                    else if (this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAFixedEn == 0)
                    {
                        this.btn_TestLA.IsEnabled = false;
                        this.textBox_LAMax.IsEnabled = false;
                        this.textBox_IDCStep_Display.IsEnabled = false;
                        this.textBox_IDCStep.IsEnabled = false;
                        this.textBox_LA.IsEnabled = false;
                        this.textBox_VSP.IsEnabled = false;
                    }
                }
                else
                {
                    // When EXT_LA_FixedEn is set, this branch greys out the list itself along with
                    // LA Min, LA, VSP and the test button; LA Max and the IDC step boxes keep
                    // their current state.
                    this.btn_TestLA.IsEnabled = false;
                    this.comboBox_LAFixedEn.IsEnabled = false;
                    this.textBox_LAMin.IsEnabled = false;
                    this.textBox_LA.IsEnabled = false;
                    this.textBox_VSP.IsEnabled = false;
                }
            }
        }


        /// <summary>
        /// comboBox_FG3FlowEn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_FG3FlowEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sOtherCfg2.byFG3FlowEn = (byte)this.comboBox_FG3FlowEn.SelectedIndex;
        }

        /// <summary>
        /// comboBox_FREx
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_FREx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With two entries, byFREx is 0 or 1 when something is selected.
            this.m_sMotorParamCfg.m_sOtherCfg2.byFREx = (byte)this.comboBox_FREx.SelectedIndex;
        }


        /// <summary>
        /// comboBox_Vthermal_Dete_En
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_Vthermal_Dete_En_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sOtherCfg2.byVthermalDeteEn = (byte)this.comboBox_Vthermal_Dete_En.SelectedIndex;

            // Only index 1 enables the VthermalUpdate list; its stored index is left alone while
            // the list is disabled.
            if (this.m_sMotorParamCfg.m_sOtherCfg2.byVthermalDeteEn == 1)
            {
                this.comboBox_VthermalUpdate.IsEnabled = true;
            }
            else
            {
                this.comboBox_VthermalUpdate.IsEnabled = false;
            }
        }

        /// <summary>
        /// comboBox_VthermalUpdate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_VthermalUpdate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Indices 0 to 2 stand for the three entries VthermalUpdate1 to VthermalUpdate3.
            this.m_sMotorParamCfg.m_sOtherCfg2.byVthermalUpdate = (byte)this.comboBox_VthermalUpdate.SelectedIndex;
        }

        /// <summary>
        /// comboBox_THERMAL_DETE_HYST
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_THERMAL_DETE_HYST_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stored as byThermalDeteHyst, 0 or 1 for the two entries.
            this.m_sMotorParamCfg.m_sOtherCfg2.byThermalDeteHyst = (byte)this.comboBox_THERMAL_DETE_HYST.SelectedIndex;
        }


        /// <summary>
        /// When LAFixed is disable, check parameter validation
        /// </summary>
        /// <returns></returns>
        private int CheckLAFixedEnValidation()
        {
            int wRet = 0;
            // The IDC step, IDC minimum and LA Min are read from the structure and not from the
            // text boxes, so values typed but not yet confirmed do not count.
            byte byUserIdcStep = (byte)this.m_sMotorParamCfg.m_sLeadAngleCfg2.byIDCStep;
            byte byIdcMin = this.m_sMotorParamCfg.m_sOtherCfg2.byIDCMin;
            byte byLAMin = (byte)this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMin;

            // Divides by the stored IDCStep, which must be non-zero. The sum is kept as an int,
            // so it does not wrap above 255.
            byte byCount = (byte)((255 - byIdcMin) / byUserIdcStep);
            int byTempLA = byLAMin + byCount;

            // Returns 1 when LA Min plus the number of whole steps from byIDCMin up to 255 is 63
            // or more. Example with LA Min 0 and step 3: a minimum of 89 gives 0 + 55 = 55 and
            // returns 0, while a minimum of 1 gives 84 and returns 1.
            if (byTempLA < 63)
                wRet = 0;
            else
                wRet = 1;

            return wRet;
        }

        /// <summary>
        /// CheckSimnDutyValidation
        /// </summary>
        /// <returns></returns>
        private int CheckSimnDutyValidation()
        {
            int wRet = 0;

            // Accepts 0 to 63. byte.Parse throws on empty text, non-digits or values above 255,
            // and the catch handles all of those the same way as an out-of-range number.
            string sTempValue = this.textBox_SminDuty.Text;
            byte byTempData;
            try
            {
                byTempData = byte.Parse(sTempValue);

                bool b1, b2;
                b1 = (byTempData < 0);
                b2 = (byTempData > 63);
                if ((b1 || b2))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    wRet = 1;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                wRet = 1;
            }


            // On rejection the box is rewritten: with the stored bySminDuty when the load flag is
            // 1, and with the TextBox_SminDuty_Default2 resource string when it is 0. The
            // structure itself is not changed.
            if (wRet != 0)
            {
                if (this.m_byIsLoadDefault == 1)
                    this.textBox_SminDuty.Text = this.m_sMotorParamCfg.m_sModeSetCfg2.bySminDuty.ToString();
                else
                    this.textBox_SminDuty.Text = (string)this.FindResource("TextBox_SminDuty_Default2");
            }

            // Returns 0 when the text is valid and 1 when it was rejected after showing the
            // message.
            return wRet;
        }


        /// <summary>
        /// textBox_SminDuty_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_SminDuty_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers validation; other keys pass through untouched.
            if (e.Key == Key.Return)
            {
                int wRet = 0;
                wRet = this.CheckSimnDutyValidation();
                if (wRet != 0)
                    return;

                // This parse cannot fail, because validation has just parsed the same text. The
                // count is then shown × 1.25 and stored; for example, 8 shows 10.00.
                byte byTemp = byte.Parse(textBox_SminDuty.Text);

                //convert percentage
                float fShow = (float)(byTemp * 1.25);
                string sShow = string.Format("{0:N2}", fShow);
                textBox_SminDutyResult.Text = sShow;

                //save sminduty
                this.m_sMotorParamCfg.m_sModeSetCfg2.bySminDuty = byTemp;

            }

        }

        /// <summary>
        /// textBox_SminDuty_LostFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_SminDuty_LostFocus(object sender, RoutedEventArgs e)
        {
            // Runs the same check and conversion as the Enter path, so leaving the box and
            // pressing Enter lead to the same stored value.
            int wRet = 0;
            wRet = this.CheckSimnDutyValidation();
            if (wRet != 0)
                return;

            byte byTemp = byte.Parse(textBox_SminDuty.Text);

            //convert percentage
            float fShow = (float)(byTemp * 1.25);
            string sShow = string.Format("{0:N2}", fShow);
            textBox_SminDutyResult.Text = sShow;

            //save sminduty
            this.m_sMotorParamCfg.m_sModeSetCfg2.bySminDuty = byTemp;

        }

        /// <summary>
        /// CheckRPIDutyValidation
        /// </summary>
        /// <returns></returns>
        private int CheckRPIDutyValidation()
        {
            int wRet = 0;

            // Accepts 1 to 63. Rejected text restores the stored byRPIDuty when the load flag is
            // 1, or the TextBox_RPIDuty_Default resource string when it is 0.
            string sTempValue = this.textBox_RPIDuty.Text;
            byte byTempdata;
            try
            {
                byTempdata = byte.Parse(sTempValue);
                bool b1, b2;
                b1 = (byTempdata < 1);
                b2 = (byTempdata > 63);
                if ((b1 || b2) == true)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                    wRet = 1;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                wRet = 1;
            }

            if (wRet != 0)
            {
                if (this.m_byIsLoadDefault == 1)
                    this.textBox_RPIDuty.Text = this.m_sMotorParamCfg.m_sModeSetCfg2.byRPIDuty.ToString();
                else
                    this.textBox_RPIDuty.Text = (string)this.FindResource("TextBox_RPIDuty_Default");
            }

            return wRet;
        }


        /// <summary>
        /// HandleRPIDutyShow
        /// </summary>
        /// <returns></returns>
        private int HandleRPIDutyShow()
        {

            byte byIntPart = 0;

            //get textbox value
            string sRPIDuty = this.textBox_RPIDuty.Text;
            if (sRPIDuty.Length > 0)
            {

                // Both callers run CheckRPIDutyValidation first and stop on rejection, so the text
                // here parses to a value from 1 to 63.
                byte byFractPart = byte.Parse(this.textBox_RPIDuty.Text);

                //convert
                float fTemp2 = (float)(1.25 * byFractPart + 21.25 * byIntPart);
                sRPIDuty = string.Format("{0:N2}", fTemp2);
                this.textBox_RPIDuty_Display.Text = sRPIDuty;

                //Save RPIDuty
                this.m_sMotorParamCfg.m_sModeSetCfg2.byRPIDuty = byFractPart;
            }

            return 0;
        }




        /// <summary>
        /// textBox_RPIDuty_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_RPIDuty_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter validates first and only formats and stores a value that the check accepted.
            if (e.Key == Key.Return)
            {
                int wRet = 0;
                wRet = this.CheckRPIDutyValidation();
                if (wRet != 0)
                    return;

                this.HandleRPIDutyShow();
            }
        }

        /// <summary>
        /// textBox_RPIDuty_LostFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_RPIDuty_LostFocus(object sender, RoutedEventArgs e)
        {
            int wRet = 0;
            wRet = this.CheckRPIDutyValidation();
            if (wRet != 0)
                return;

            this.HandleRPIDutyShow();

        }


        /// <summary>
        /// CheckStallCycleValidation
        /// </summary>
        /// <returns></returns>
        private int CheckStallCycleValidation()
        {
            int wRet = 0;

            // Accepts 1 to 62. Rejected text restores the stored byStallCycle when the load flag
            // is 1, or the TextBox_StallCycle_Default2 resource string when it is 0.
            string sTempValue = this.textBox_StallCycle.Text;
            byte byTempdata;
            try
            {
                byTempdata = byte.Parse(sTempValue);
                bool b1, b2;
                b1 = (byTempdata < 1);
                b2 = (byTempdata > 62);
                if ((b1 || b2) == true)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 62.");
                    wRet = 1;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 62.");
                wRet = 1;
            }

            if (wRet != 0)
            {
                if (this.m_byIsLoadDefault == 1)
                    this.textBox_StallCycle.Text = this.m_sMotorParamCfg.m_sProtectCfg.byStallCycle.ToString();
                else
                    this.textBox_StallCycle.Text = (string)this.FindResource("TextBox_StallCycle_Default2");
            }

            return wRet;
        }

        /// <summary>
        /// HandleStallCycleShow
        /// </summary>
        /// <returns></returns>
        private int HandleStallCycleShow()
        {
            string sStall_cycle;
            //get textbox value

            byte byTemp3 = byte.Parse(this.textBox_StallCycle.Text);
            //convert
            float fTemp3 = (float)(byTemp3 / 3.0);
            // Shown as the count divided by 3 with two decimals: 62 shows 20.67 and 1 shows 0.33.
            sStall_cycle = string.Format("{0:N2}", fTemp3);
            this.textBox_StallCycle_Display.Text = sStall_cycle.ToString();

            //Save byStallCycle
            this.m_sMotorParamCfg.m_sProtectCfg.byStallCycle = byTemp3;

            return 0;
        }


        /// <summary>
        /// textBox_StallCycle_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_StallCycle_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter path: check the text, then convert and store it through HandleStallCycleShow.
            if (e.Key == Key.Return)
            {
                int wRet = 0;
                wRet = this.CheckStallCycleValidation();
                if (wRet != 0)
                    return;

                this.HandleStallCycleShow();

            }


        }

        /// <summary>
        /// textBox_StallCycle_LostFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_StallCycle_LostFocus(object sender, RoutedEventArgs e)
        {
            int wRet = 0;
            wRet = this.CheckStallCycleValidation();
            if (wRet != 0)
                return;

            this.HandleStallCycleShow();

        }

        /// <summary>
        /// Does nothing; the LA Min value is checked and stored in textBox_LAMin_LostFocus.
        /// </summary>
        private void textBox_LAMin_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Accepts 0 to 63 and stores the value in byLAMin. A parse failure or out-of-range value
        /// shows the message and puts the stored byLAMin back in the box, whatever the load flag. A
        /// new LA Min does not refresh textBox_LA until CalcLATotalVal next runs.
        /// </summary>
        private void textBox_LAMin_LostFocus(object sender, RoutedEventArgs e)
        {
            int wRet = 0;
            byte byTempData = 0;
            string sTempValue = this.textBox_LAMin.Text;
            try
            {
                byTempData = byte.Parse(sTempValue);


                bool b1, b2;
                b1 = (byTempData < 0);
                b2 = (byTempData > 63);
                if ((b1 || b2))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    wRet = 1;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                wRet = 1;
            }


            if (wRet != 0)
            {
                if (this.m_byIsLoadDefault == 1)
                    this.textBox_LAMin.Text = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMin.ToString();
                else
                    this.textBox_LAMin.Text = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMin.ToString();
            }
            else
                this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMin = byTempData;
        }

        /// <summary>
        /// Does nothing; LA Max is checked and stored in the focus-loss handler.
        /// </summary>
        private void textBox_LAMax_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Same rule as LA Min, applied to byLAMax: 0 to 63 is accepted and stored; anything else
        /// restores the stored byLAMax in the box.
        /// </summary>
        private void textBox_LAMax_LostFocus(object sender, RoutedEventArgs e)
        {
            int wRet = 0;
            byte byTempData = 0;
            string sTempValue = this.textBox_LAMax.Text;
            try
            {
                byTempData = byte.Parse(sTempValue);


                bool b1, b2;
                b1 = (byTempData < 0);
                b2 = (byTempData > 63);
                if ((b1 || b2))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    wRet = 1;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                wRet = 1;
            }


            if (wRet != 0)
            {
                if (this.m_byIsLoadDefault == 1)
                    this.textBox_LAMax.Text = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMax.ToString();
                else
                    this.textBox_LAMax.Text = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMax.ToString();
            }
            else
                this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMax = byTempData;
        }


        /// <summary>
        /// CheckIDCStepValidation
        /// </summary>
        /// <returns></returns>
        private int CheckIDCStepValidation()
        {
            int wRet = 0;

            string sTempValue = this.textBox_IDCStep.Text;
            ushort wTempData;

            try
            {
                // Parsed as ushort, so entries from 64 to 65535 still reach the range message, and
                // the accepted 1 to 63 fit the byte parse in HandleIDCStepShow. Zero is rejected,
                // which keeps the divisor used by CalcLATotalVal and CheckLAFixedEnValidation
                // nonzero when it is set through this box. Rejected text restores the stored
                // byIDCStep when the load flag is 1, or the TextBox_IDCStep_Default resource when
                // it is 0.
                wTempData = ushort.Parse(sTempValue);
                bool b1, b2;
                b1 = (wTempData < 1);
                b2 = (wTempData > 63);
                if ((b1 || b2) == true)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                    wRet = 1;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                wRet = 1;
            }

            if (wRet != 0)
            {
                if (this.m_byIsLoadDefault == 1)
                    this.textBox_IDCStep.Text = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byIDCStep.ToString();
                else
                    this.textBox_IDCStep.Text = (string)this.FindResource("TextBox_IDCStep_Default");
            }

            return wRet;
        }


        /// <summary>
        /// Shows step / 256 × 5000 with two decimals and stores the step. It does not recalculate
        /// textBox_LA, so the lead angle shown changes only on the next VSP entry, reset or reload.
        /// </summary>
        private int HandleIDCStepShow()
        {
            byte byTemp = byte.Parse(this.textBox_IDCStep.Text);
            float fTemp = (float)(byTemp / 256.0 * 5 * 1000);
            string sInfo = string.Format("{0:N2}", fTemp);
            this.textBox_IDCStep_Display.Text = sInfo.ToString();

            //Save byIDCStep
            this.m_sMotorParamCfg.m_sLeadAngleCfg2.byIDCStep = byTemp;

            return 0;
        }

        /// <summary>
        /// textBox_IDCStep_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_IDCStep_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int wRet = 0;
                wRet = this.CheckIDCStepValidation();
                if (wRet != 0)
                    return;

                this.HandleIDCStepShow();
            }

        }

        /// <summary>
        /// textBox_IDCStep_LostFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_IDCStep_LostFocus(object sender, RoutedEventArgs e)
        {
            int wRet = 0;
            wRet = this.CheckIDCStepValidation();
            if (wRet != 0)
                return;

            this.HandleIDCStepShow();
        }


        /// <summary>
        /// CheckVSPValidation
        /// </summary>
        /// <returns></returns>
        private int CheckVSPValidation()
        {
            int wRet = 0;

            // Accepts 0.00 to 6.00 inclusive, parsed as a float in the current culture's format.
            // Rejected text restores the stored byVSP when the load flag is 1, or the
            // TextBox_VSP_Default resource when it is 0.
            string sTempValue = this.textBox_VSP.Text;
            float fTempData;

            try
            {
                fTempData = float.Parse(sTempValue);
                bool b1, b2;
                b1 = (fTempData < 0.00f);
                b2 = (fTempData > 6.00f);
                if ((b1 || b2) == true)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0.00 and 6.00.");
                    wRet = 1;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0.00 and 6.00.");
                wRet = 1;
            }

            if (wRet != 0)
            {
                if (this.m_byIsLoadDefault == 1)
                {
                    string sShow = string.Format("{0:N2}", this.m_sMotorParamCfg.m_sLeadAngleCfg2.byVSP.ToString());
                    this.textBox_VSP.Text = sShow;
                }
                else
                    this.textBox_VSP.Text = (string)this.FindResource("TextBox_VSP_Default");
            }

            return wRet;
        }

        /// <summary>
        /// Recomputes textBox_LA from the VSP text and then stores the VSP value. The IDC step and
        /// LA Min boxes are parsed too, so non-numeric text in either throws FormatException before
        /// the lead angle is recalculated.
        /// </summary>
        private int HandleVSPShow()
        {
            float fTemp = float.Parse(this.textBox_VSP.Text);
            byte byTemp2 = byte.Parse(textBox_IDCStep.Text);
            byte byTemp3 = byte.Parse(this.textBox_LAMin.Text);
            this.CalcLATotalVal();

            //Save value
            this.m_sMotorParamCfg.m_sLeadAngleCfg2.byVSP = fTemp;

            return 0;
        }


        private void textBox_VSP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int wRet = 0;
                // On Enter, the LA range check runs on the stored values whatever the two
                // fixed-mode flags hold, and a failure refuses the VSP entry before VSP itself is
                // checked.
                wRet = this.CheckLAFixedEnValidation();
                if (wRet != 0)
                {
                    MessageBox.Show("Invalid LeadAngle entry, please input a valid LeadAngle.");
                    return;
                }
                wRet = this.CheckVSPValidation();
                if (wRet != 0)
                    return;

                this.HandleVSPShow();
            }

        }

        /// <summary>
        /// textBox_VSP_LostFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_VSP_LostFocus(object sender, RoutedEventArgs e)
        {
            int wRet = 0;
            byte byExLaFixedEn = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byExtLaFixedEn;
            byte byLaFixedEn = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAFixedEn;
            // On focus loss, the LA range check runs only when EXT_LA_FixedEn is 0 and LAFixedEn
            // is 1; in every other mode only the VSP range is checked.
            if (byExLaFixedEn == 0)
            {
                if (byLaFixedEn == 1)
                {
                    wRet = this.CheckLAFixedEnValidation();
                    if (wRet != 0)
                    {
                        MessageBox.Show("Invalid LeadAngle entry, please input a valid LeadAngle.");
                        return;
                    }
                }
            }

            wRet = this.CheckVSPValidation();
            if (wRet != 0)
                return;

            this.HandleVSPShow();
        }

        /// <summary>
        /// Runs the LA range check only when EXT_LA_FixedEn is 0 and LAFixedEn is 1, and shows a
        /// message if it fails. A pass, or any other mode, produces no output.
        /// </summary>
        private void btn_TestLA_Click(object sender, RoutedEventArgs e)
        {
            int wRet = 0;
            byte byExLaFixedEn = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byExtLaFixedEn;
            byte byLaFixedEn = this.m_sMotorParamCfg.m_sLeadAngleCfg2.byLAFixedEn;
            //When LA modle set fixed mode.
            if (byExLaFixedEn == 0)
            {
                if (byLaFixedEn == 1)
                {
                    wRet = this.CheckLAFixedEnValidation();
                    if (wRet != 0)
                    {
                        MessageBox.Show("Invalid LeadAngle entry, please input a valid LeadAngle.");
                    }
                }
            }
        }


    }
}
