/*
 * Edits two groups of motor settings, an RPI group and an "other" group, held in the shared
 * m_sMotorParamCfg structure and shown as combo boxes and text boxes. Settings come in one of two
 * ways. UpdateParaToUI followed by UpdateUserConfigToUI copies the main window's settings and
 * selects the stored indices. LoadDefaultConfig instead rebuilds every list with preset selections
 * and pushes the result back through ConverUIToParam. After that, the SelectionChanged handlers
 * write each new combo index straight into the structure, while numeric text boxes are checked on
 * Enter or focus loss, reverted when invalid, and used to recompute readouts such as delay times,
 * brake speed, RPI duty values and voltage bands. ConverUIToParam copies every control back into
 * the structure and hands it to the main window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Interaction logic for FT3107AdvanceUC.xaml
    /// </summary>
    public partial class FT3107AdvanceUC : UserControl
    {
        FT3107CloseLoopUC m_ucFt3107CloseLoopPg = new FT3107CloseLoopUC();
        /// <summary>
        /// Chooses what an invalid text entry reverts to. The value is 1 after
        /// UpdateUserConfigToUI, so the stored setting is put back. It is 0 from construction and
        /// after LoadDefaultConfig, so a default string from the resources is used instead.
        /// </summary>
        byte m_byIsLoadDefault = 0;
        byte m_byCurrentMode = 0; //0:standby 1:running 2:programming
        
        public FT3107AdvanceUC()
        {
            InitializeComponent();
            // The application's main window is cast to MainWindow, so a host whose main window is
            // another type makes this constructor throw InvalidCastException.
            mainWindow = (MainWindow)Application.Current.MainWindow;
            // Starts in the defaults state, so validation failures revert to resource strings
            // until UpdateUserConfigToUI has run.
            m_byIsLoadDefault = 0;
        }

        /// <summary>
        /// Window that supplies the settings in UpdateParaToUI and receives them back in
        /// ConverUIToParam.
        /// </summary>
        public MainWindow mainWindow
        {
            get;
            set;
        }

        /// <summary>
        /// Working copy of the motor settings that the fill methods, the handlers and the readout
        /// helpers read and write. UpdateUserConfigToUI and every handler read fields of it, so
        /// UpdateParaToUI is meant to run before them.
        /// </summary>
        public ParamStructureDef m_sMotorParamCfg
        {
            get;
            set;
        }

        /// <summary>
        /// Empties the item lists of all 25 combo boxes so the fill methods can add items again
        /// without duplicates. Removing the selected item can raise SelectionChanged with
        /// SelectedIndex -1, and the handlers then store (byte)(-1), which is 255, until a fill
        /// method selects a valid index again.
        /// </summary>
        public bool ClearUIContent()
        {  
            comboBox_RevRotationDet.Items.Clear();
            comboBox_FlowSpeed.Items.Clear();
            comboBox_ExRPI4.Items.Clear();
            comboBox_Voltage.Items.Clear();
            comboBox_RPIMode.Items.Clear();
            comboBox_OpenLoopMode.Items.Clear();
            comboBox_StartBraShort.Items.Clear();
            comboBox_AlignmentTime.Items.Clear();
            comboBox_RPIOffset.Items.Clear();
            comboBox_RPICycle.Items.Clear();
            comboBox_TSDEn.Items.Clear();
            comboBox_FRDelay.Items.Clear();
            comboBox_PolePairs.Items.Clear(); 
            comboBox_CL100RPM.Items.Clear();
            comboBox_BrakeSet.Items.Clear();
            comboBox_DeadZone.Items.Clear();
            comboBox_FG_MD.Items.Clear();
            comboBox_RDMode.Items.Clear();
            comboBox_FG_After_RD_Output.Items.Clear();
            comboBox_OPGainEn.Items.Clear();
            comboBox_SyncRectEn.Items.Clear();
            comboBox_FREx.Items.Clear();
            comboBox_Int_R_Sel.Items.Clear();
            comboBox_DualStart.Items.Clear(); 
            comboBox_FG_RD_Pue.Items.Clear();

            return true;
        }

        public int UpdateParaToUI()
        {
            // Takes the main window's settings as this page's working copy; UpdateUserConfigToUI
            // reads from it, so this call comes first. Always returns 0.
            m_sMotorParamCfg = mainWindow.m_sMotorParamCfg;

            return 0;
        }
       
        /// <summary>
        /// Fills each list and selects the index stored in the settings, then fills the numeric
        /// boxes and their readouts. Items are appended without clearing the lists first, so any
        /// entries still present stay in front of the new ones; ClearUIContent empties them. Each
        /// SelectedIndex assignment raises that combo's handler when the index changes, which
        /// writes the same value back and, for some combos, recomputes dependent readouts, so the
        /// order of steps below matters. Always returns true.
        /// </summary>
        public bool UpdateUserConfigToUI()
        {
            int i = 0;
            string str = null;

            // From here on, invalid input reverts to the stored values instead of to resource
            // defaults.
            m_byIsLoadDefault = 1;
          
            //ini RevRotationDet
            comboBox_RevRotationDet.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_RevRotationDet.Items.Add(this.FindResource("RevRotationDet1") as string);
            // A handler runs only when the index actually changes, so selecting the index that is
            // already shown writes nothing and refreshes no readout.
            comboBox_RevRotationDet.SelectedIndex = m_sMotorParamCfg.m_sRPICfg4.byRevRotationDet;            
            //ini FlowSpeed
            comboBox_FlowSpeed.Items.Add(this.FindResource("FlowSpeed0") as string);
            comboBox_FlowSpeed.Items.Add(this.FindResource("FlowSpeed1") as string);
            comboBox_FlowSpeed.SelectedIndex = m_sMotorParamCfg.m_sRPICfg4.byFlowSpeed;
            //ini ExRPI4
            comboBox_ExRPI4.Items.Add(this.FindResource("RevRotationDet1") as string);
            // ExRPI4 lists the two strings in the reverse order from RevRotationDet, so index 0
            // shows the "RevRotationDet1" text. RPIOffset, FG after RD output, SyncRectEn,
            // Int_R_Sel, DualStart and FG_RD_Pue use the same reversed order, and in every case
            // the stored value is the index, not the text.
            comboBox_ExRPI4.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_ExRPI4.SelectedIndex = m_sMotorParamCfg.m_sRPICfg4.byExRPI4;   
            //ini RPI4 SetValue
            byte byValue = m_sMotorParamCfg.m_sRPICfg4.byRPI4SetValue;
            // Each set-value box must hold a number before its HandleRPIxShow call, because that
            // method parses the box with byte.Parse and writes the result back as the set value.
            // The same holds for the three rows below.
            textBox_RPI4_SetValue.Text = byValue.ToString();
            HandleRPI4Show();

            //ini RPI3 SetValue
            byValue = m_sMotorParamCfg.m_sRPICfg4.byRPI3SetValue;
            textBox_RPI3_SetValue.Text = byValue.ToString();
            HandleRPI3Show();

            //ini RPI2 SetValue
            byValue = m_sMotorParamCfg.m_sRPICfg4.byRPI2SetValue;
            textBox_RPI2_SetValue.Text = byValue.ToString();
            HandleRPI2Show();

            //ini RPI1 SetValue
            byValue = m_sMotorParamCfg.m_sRPICfg4.byRPI1SetValue;
            textBox_RPI1_SetValue.Text = byValue.ToString();
            HandleRPI1Show();

            //ini RPIMode
            for (i = 0; i < 4; i++)
            {
                str = "RPIMode" + i;
                comboBox_RPIMode.Items.Add(this.FindResource(str) as string);
            }
            // Selecting the mode runs comboBox_RPIMode_SelectionChanged, which parses all four
            // set-value boxes filled above. In modes 0 and 1, HandleRPITableShow first writes "0"
            // into the RPI3 and RPI2 boxes, and into RPI1 in mode 1. The HandleRPIxShow calls that
            // follow then store those zeros as the set values.
            comboBox_RPIMode.SelectedIndex = m_sMotorParamCfg.m_sRPICfg4.byRPIMode;
            //Voltage
            comboBox_Voltage.Items.Add(this.FindResource("Voltage0") as string);
            comboBox_Voltage.Items.Add(this.FindResource("Voltage1") as string);
            comboBox_Voltage.Items.Add(this.FindResource("Voltage2") as string);
            // When this changes the index, comboBox_Voltage_SelectionChanged recomputes the four
            // voltage-range readouts from the new voltage index and the current RPI mode.
            comboBox_Voltage.SelectedIndex = m_sMotorParamCfg.m_sRPICfg4.byVoltage;            
            //ini Openloopmode
            for (i = 0; i < 8; i++)
            {
                str = "OpenLoopMode" + i;
                comboBox_OpenLoopMode.Items.Add(this.FindResource(str) as string);
            }
            comboBox_OpenLoopMode.SelectedIndex = m_sMotorParamCfg.m_sRPICfg4.byOpenLoopMode;           
            //ini startBraShort
            comboBox_StartBraShort.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_StartBraShort.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_StartBraShort.SelectedIndex = m_sMotorParamCfg.m_sRPICfg4.byStartBraShort;
            //ini AlignmentTime
            comboBox_AlignmentTime.SelectedIndex = m_sMotorParamCfg.m_sRPICfg4.byAlignmentTime;
            // No items are added for AlignmentTime here. AlignmentTimeSelection reads
            // byAlignmentTime from the settings, rebuilds the list for the current HS mode and
            // selects that index, so the assignment just above does not decide the final
            // selection.
            AlignmentTimeSelection();

            //ini RPI Offset
            comboBox_RPIOffset.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_RPIOffset.Items.Add(this.FindResource("RevRotationDet0") as string);
            // Changing the RPI offset index raises its handler, which recomputes all four RPI rows
            // with the offset term.
            comboBox_RPIOffset.SelectedIndex = m_sMotorParamCfg.m_sRPICfg4.byRPIOffset;
            //ini RPI Align offset
            byValue = m_sMotorParamCfg.m_sRPICfg4.byRPIAlignOffset;            
            textBox_RPIAlignOffset.Text = byValue.ToString();
            // CalcRPIAlignOffsetValue reads byRPIAlignOffset from the settings, not from the box.
            // The readout is the value times 1.25, so 8 shows 10.00.
            CalcRPIAlignOffsetValue();
            //ini RPI cycle
            comboBox_RPICycle.SelectedIndex = m_sMotorParamCfg.m_sRPICfg4.byRPICycle;
            // As with alignment time, RPICycleSelection builds the cycle list from the stored
            // index and the current Smin mode. A pending run/stop change flag may move that index
            // by one.
            RPICycleSelection();
            //ini RSF
            byValue = m_sMotorParamCfg.m_sRPICfg4.byRSF;
            textBox_RSF.Text = byValue.ToString();
            //ini TSD En
            comboBox_TSDEn.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_TSDEn.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_TSDEn.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.byTSDEn;
            //ini FRDelay
            for (i = 0; i < 16; i++)
            {
                str = i.ToString();
                // Items are "0" to "15", so the index equals the shown FR delay step.
                comboBox_FRDelay.Items.Add(str);
            }
            byte byIndex = m_sMotorParamCfg.m_sOtherCfg4.byFRDelay;
            comboBox_FRDelay.SelectedIndex = byIndex;

            //calculate FR Delay time
            float fTime = 0.0f;
            // The FR delay readout is step × 0.67 with two decimals: step 3 gives 2.01 and step 15
            // gives 10.05.
            fTime = (float)(byIndex * 0.67);
            str = string.Format("{0:N2}", fTime);
            textBox_FRDelayDisplay.Text = str.ToString();

            //ini PolePairs
            for (i = 0; i < 16; i++)
            {
                str = (i+1).ToString();
                // Items are "1" to "16", so the stored index is one less than the pole-pair count
                // shown; index 1 shows 2.
                comboBox_PolePairs.Items.Add(str);
            }
            comboBox_PolePairs.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.byPolePairs;

            //ini CL100RPM
            comboBox_CL100RPM.Items.Add(this.FindResource("CL100Rpm0") as string);
            comboBox_CL100RPM.Items.Add(this.FindResource("CL100Rpm1") as string);
            // The CL100RPM index is read now but selected only after the brake-speed box is
            // filled. Its handler calls HandleBrakeSpeedShow, which parses that box and stores it
            // as byBrakeSpeed. Selecting earlier could therefore store leftover box text as the
            // brake speed before byBrakeSpeed is read below.
            byte byCL100RPM = m_sMotorParamCfg.m_sOtherCfg4.byCL100RPM;

            //ini BrakeSet
            comboBox_BrakeSet.Items.Add(this.FindResource("BrakeSet0") as string);
            comboBox_BrakeSet.Items.Add(this.FindResource("BrakeSet1") as string);
            comboBox_BrakeSet.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.byBrakeSet;
            //ini Brake Speed set value
            byte byBrakeSpeed = m_sMotorParamCfg.m_sOtherCfg4.byBrakeSpeed;            
            textBox_BrakeSpeed.Text = byBrakeSpeed.ToString();
            //ini Brake Speed display value
            ushort usBrakeSpeedDisplay = (ushort)(byBrakeSpeed * (1 + byCL100RPM) * 50);
            // The brake-speed readout is speed × (1 + CL100RPM index) × 50. Speed 4 with index 1
            // gives 4 × 2 × 50 = 400, and speed 255 with index 1 gives 25500, which still fits a
            // ushort.
            textBox_BrakeSpeedDisplay.Text = usBrakeSpeedDisplay.ToString();
            comboBox_CL100RPM.SelectedIndex = byCL100RPM;
            //ini DeadZone
            for (i = 0; i < 4; i++)
            {
                str = "DeadZone" + i;
                comboBox_DeadZone.Items.Add(this.FindResource(str) as string);
            }
            comboBox_DeadZone.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.byDeadZone;
         
            //ini FG MD
            for (i = 0; i < 9; i++)
            {
                str = "FGMulDiv" + i;
                comboBox_FG_MD.Items.Add(this.FindResource(str) as string);
            }
            comboBox_FG_MD.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.byFGMD;    

            //ini RDDelay
            textBox_RDDelay.Text = m_sMotorParamCfg.m_sOtherCfg4.byRDDelay.ToString();
            //ini RDDelayDisplay
            float fRDDelay = 0.0f;
            // The RD delay readout is the stored value halved with two decimals, so 5 shows 2.50.
            fRDDelay = (float)(m_sMotorParamCfg.m_sOtherCfg4.byRDDelay / 2.0);
            textBox_RDDelayDisplay.Text = string.Format("{0:N2}", fRDDelay);
            //ini FG after RD Output
            comboBox_FG_After_RD_Output.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_FG_After_RD_Output.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_FG_After_RD_Output.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.byFGAfterRDOutput;
            //ini RDMode
            comboBox_RDMode.Items.Add(this.FindResource("RPIMode0") as string);
            comboBox_RDMode.Items.Add(this.FindResource("RPIMode1") as string);
            // RDMode reuses the first two RPIMode strings as its two entries.
            comboBox_RDMode.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.byRDMode;

            //ini OverPower Gain En
            comboBox_OPGainEn.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_OPGainEn.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_OPGainEn.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.byOPGainEn;
            //ini NotSyncRect En
            comboBox_SyncRectEn.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_SyncRectEn.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_SyncRectEn.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.bySyncRectEn;
            //ini FREx
            comboBox_FREx.Items.Add(this.FindResource("OtherFREx0") as string);
            comboBox_FREx.Items.Add(this.FindResource("OtherFREx1") as string);
            comboBox_FREx.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.byFREx;
            //ini Int_R_Sel
            comboBox_Int_R_Sel.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_Int_R_Sel.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_Int_R_Sel.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.byIntRSel;
            //ini Dual Start
            comboBox_DualStart.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_DualStart.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_DualStart.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.byDualStart;
            //ini Est RD Pue
            comboBox_FG_RD_Pue.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_FG_RD_Pue.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_FG_RD_Pue.SelectedIndex = m_sMotorParamCfg.m_sOtherCfg4.byFGRDPue;

            return true;
        }

        /// <summary>
        /// Rebuilds every list from empty, selects fixed preset indices, fills the numeric boxes
        /// with preset numbers, and finally copies everything into the settings with
        /// ConverUIToParam so the main window receives the presets. Setting m_byIsLoadDefault to 0
        /// makes later invalid entries revert to resource defaults rather than stored values.
        /// Always returns true.
        /// </summary>
        public bool LoadDefaultConfig()
        {
            int i = 0;
            string str = null;

            ClearUIContent();   
            m_byIsLoadDefault = 0;

            //preset param           
            //ini RevRotationDet
            comboBox_RevRotationDet.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_RevRotationDet.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_RevRotationDet.SelectedIndex = 0;
            //ini FlowSpeed
            comboBox_FlowSpeed.Items.Add(this.FindResource("FlowSpeed0") as string);
            comboBox_FlowSpeed.Items.Add(this.FindResource("FlowSpeed1") as string);
            comboBox_FlowSpeed.SelectedIndex = 0;
            //ini ExRPI4
            comboBox_ExRPI4.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_ExRPI4.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_ExRPI4.SelectedIndex = 0;
            //ini RPI4 SetValue
            byte byValue = 16;
            textBox_RPI4_SetValue.Text = byValue.ToString();
            //ini RPI3 SetValue
            byValue = 0;
            textBox_RPI3_SetValue.Text = byValue.ToString();
            //ini RPI2 SetValue
            byValue = 0;
            textBox_RPI2_SetValue.Text = byValue.ToString();
            //ini RPI1 SetValue
            byValue = 0;
            textBox_RPI1_SetValue.Text = byValue.ToString();
            //ini RPIMode
            for (i = 0; i < 4; i++)
            {
                str = "RPIMode" + i;
                comboBox_RPIMode.Items.Add(this.FindResource(str) as string);
            }
            // Default mode 1 makes its handler blank and zero the RPI3, RPI2 and RPI1 rows and
            // enable the alignment-offset boxes.
            comboBox_RPIMode.SelectedIndex = 1;
            //ini Voltage
            comboBox_Voltage.Items.Add(this.FindResource("Voltage0") as string);
            comboBox_Voltage.Items.Add(this.FindResource("Voltage1") as string);
            comboBox_Voltage.Items.Add(this.FindResource("Voltage2") as string);
            comboBox_Voltage.SelectedIndex = 1;
            //ini Openloopmode
            for (i = 0; i < 8; i++)
            {
                str = "OpenLoopMode" + i;
                comboBox_OpenLoopMode.Items.Add(this.FindResource(str) as string);
            }
            comboBox_OpenLoopMode.SelectedIndex = 0;
            //ini startBraShort
            comboBox_StartBraShort.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_StartBraShort.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_StartBraShort.SelectedIndex = 0;
            //ini AlignmentTime
            for (i = 0; i < 8; i++)
            {
                str = "AlignmentTime" + i;
                comboBox_AlignmentTime.Items.Add(this.FindResource(str) as string);
            }
            // This list always uses the resource texts. ConverUIToParam at the end does not
            // rebuild it, so the computed HS-mode times appear only after AlignmentTimeSelection
            // or RefreshAdvanceUI.
            comboBox_AlignmentTime.SelectedIndex = 3;
            //ini RPI Offset
            comboBox_RPIOffset.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_RPIOffset.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_RPIOffset.SelectedIndex = 0;
            //ini RPI Align offset
            byValue = 0;            
            textBox_RPIAlignOffset.Text = byValue.ToString();
            CalcRPIAlignOffsetValue();
            //ini RPI Cycle
            byValue = 0;
            // The preset cycle list is 0, 2, …, 30, and index 1 (value 2) is selected.
            // ConverUIToParam later runs RPICycleSelection, which keeps index 1 unless a run/stop
            // change flag shifts it, but rebuilds the list for the Smin mode. The value shown is
            // then 2 in increase mode and 4 in decrease mode.
            for (i = 0; i < 16; i++)
            {
                byValue = (byte)(2 * i);
                str = byValue.ToString();
                comboBox_RPICycle.Items.Add(str);
            }
            comboBox_RPICycle.SelectedIndex = 1;
            //ini RSF
            byValue = 68;            
            textBox_RSF.Text = byValue.ToString();
            //ini TSD En
            comboBox_TSDEn.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_TSDEn.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_TSDEn.SelectedIndex = 0;
            //ini FRDelay
            for (i = 0; i < 16; i++)
            {
                str = i.ToString();
                comboBox_FRDelay.Items.Add(str);
            }
            // Preset FR delay step 1, shown as 0.67.
            byte byIndex = 1;
            comboBox_FRDelay.SelectedIndex = byIndex;

            float fTime = 0.0f;
            fTime = (float)(byIndex * 0.67);
            str = string.Format("{0:N2}", fTime);                      
            textBox_FRDelayDisplay.Text = str.ToString();
            //ini PolePairs
            for (i = 0; i < 16; i++)
            {
                str = (i+1).ToString();
                comboBox_PolePairs.Items.Add(str);
            }
            // Index 1 is the "2" entry.
            comboBox_PolePairs.SelectedIndex = 1;
            //ini CL100RPM
            comboBox_CL100RPM.Items.Add(this.FindResource("CL100Rpm0") as string);
            comboBox_CL100RPM.Items.Add(this.FindResource("CL100Rpm1") as string);
            // Preset index 1 is selected before the brake-speed box is set. Its handler parses
            // whatever that box holds at this moment. ConverUIToParam at the end reads the box
            // again after it has been set to 4.
            byte byCL100RPM = 1;            
            comboBox_CL100RPM.SelectedIndex = byCL100RPM;
            //ini BrakeSet
            comboBox_BrakeSet.Items.Add(this.FindResource("BrakeSet0") as string);
            comboBox_BrakeSet.Items.Add(this.FindResource("BrakeSet1") as string);
            comboBox_BrakeSet.SelectedIndex = 0;
            //ini Brake Speed
            byte byBrakeSpeed = 4;           
            textBox_BrakeSpeed.Text = byBrakeSpeed.ToString();
            // 4 × (1 + 1) × 50 = 400.
            ushort usBrakeSpeedDisplay = (ushort)(byBrakeSpeed * (1 + byCL100RPM) * 50);
            textBox_BrakeSpeedDisplay.Text = usBrakeSpeedDisplay.ToString();
            //ini DeadZone
            for (i = 0; i < 4; i++)
            {
                str = "DeadZone" + i;
                comboBox_DeadZone.Items.Add(this.FindResource(str) as string);
            }
            comboBox_DeadZone.SelectedIndex = 0;
            //ini FG MD
            for (i = 0; i < 9; i++)
            {
                str = "FGMulDiv" + i;
                comboBox_FG_MD.Items.Add(this.FindResource(str) as string);
            }
            comboBox_FG_MD.SelectedIndex = 0;
            //ini RDDelay
            byValue = 2;          
            textBox_RDDelay.Text = byValue.ToString();
            //ini RDDelayDisplay
            float fRDDelay = 0.0f;
            // Preset 2 halves to 1.00.
            fRDDelay = (float)(byValue / 2.0);            
            textBox_RDDelayDisplay.Text = string.Format("{0:N2}", fRDDelay);
            //ini FG after RD Output
            comboBox_FG_After_RD_Output.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_FG_After_RD_Output.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_FG_After_RD_Output.SelectedIndex = 0;
            //ini RDMode
            comboBox_RDMode.Items.Add(this.FindResource("RPIMode0") as string);
            comboBox_RDMode.Items.Add(this.FindResource("RPIMode1") as string);
            comboBox_RDMode.SelectedIndex = 1;
            //ini OverPower Gain En
            comboBox_OPGainEn.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_OPGainEn.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_OPGainEn.SelectedIndex = 0;
            //ini NotSyncRect En
            comboBox_SyncRectEn.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_SyncRectEn.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_SyncRectEn.SelectedIndex = 1;
            //ini FREx
            comboBox_FREx.Items.Add(this.FindResource("OtherFREx0") as string);
            comboBox_FREx.Items.Add(this.FindResource("OtherFREx1") as string);
            comboBox_FREx.SelectedIndex = 1;
            //ini Int_R_Sel
            comboBox_Int_R_Sel.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_Int_R_Sel.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_Int_R_Sel.SelectedIndex = 0;
            //ini Dual Start
            comboBox_DualStart.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_DualStart.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_DualStart.SelectedIndex = 0;
            //ini Est RD Pue
            comboBox_FG_RD_Pue.Items.Add(this.FindResource("RevRotationDet1") as string);
            comboBox_FG_RD_Pue.Items.Add(this.FindResource("RevRotationDet0") as string);
            comboBox_FG_RD_Pue.SelectedIndex = 1;

            // Copies every preset from the controls into the settings and hands them to the main
            // window. This also rebuilds the RPI cycle list through RPICycleSelection.
            ConverUIToParam();

            return true;
        }


        //----Params transform----------------// 

        public bool ConverUIToParam()
        {
            // Each combo's SelectedIndex is cast to byte, so an unselected combo (-1) stores 255.
            // The numeric boxes go through byte.Parse with no try block, so empty, non-numeric or
            // above-255 text throws out of this method before the main window is assigned. Range
            // checks such as 0–63 are not repeated here.
            m_sMotorParamCfg.m_sRPICfg4.byRevRotationDet = (byte)comboBox_RevRotationDet.SelectedIndex;
            m_sMotorParamCfg.m_sRPICfg4.byFlowSpeed = (byte)comboBox_FlowSpeed.SelectedIndex;
            m_sMotorParamCfg.m_sRPICfg4.byExRPI4 = (byte)comboBox_ExRPI4.SelectedIndex;

            m_sMotorParamCfg.m_sRPICfg4.byVoltage = (byte)comboBox_Voltage.SelectedIndex;
            m_sMotorParamCfg.m_sRPICfg4.byRPIMode = (byte)comboBox_RPIMode.SelectedIndex;
            m_sMotorParamCfg.m_sRPICfg4.byOpenLoopMode = (byte)comboBox_OpenLoopMode.SelectedIndex;
            m_sMotorParamCfg.m_sRPICfg4.byStartBraShort = (byte)comboBox_StartBraShort.SelectedIndex;
            // The alignment index is stored as it is. Whether it stands for a resource text or a
            // computed time depends on the HS mode used by AlignmentTimeSelection.
            m_sMotorParamCfg.m_sRPICfg4.byAlignmentTime = (byte)comboBox_AlignmentTime.SelectedIndex;
            byte byRPI4SetValue = byte.Parse(textBox_RPI4_SetValue.Text);
            m_sMotorParamCfg.m_sRPICfg4.byRPI4SetValue = byRPI4SetValue;
            byte byRPI3SetValue = byte.Parse(textBox_RPI3_SetValue.Text);
            m_sMotorParamCfg.m_sRPICfg4.byRPI3SetValue = byRPI3SetValue;
            byte byRPI2SetValue = byte.Parse(textBox_RPI2_SetValue.Text);
            m_sMotorParamCfg.m_sRPICfg4.byRPI2SetValue = byRPI2SetValue;
            byte byRPI1SetValue = byte.Parse(textBox_RPI1_SetValue.Text);
            m_sMotorParamCfg.m_sRPICfg4.byRPI1SetValue = byRPI1SetValue;
            m_sMotorParamCfg.m_sRPICfg4.byRPIOffset = (byte)comboBox_RPIOffset.SelectedIndex;
            byte byRPIAlignOffset = byte.Parse(textBox_RPIAlignOffset.Text);
            m_sMotorParamCfg.m_sRPICfg4.byRPIAlignOffset = byRPIAlignOffset;
            // RPICycleSelection runs before the cycle index is read. This way the list matches the
            // current control and Smin mode, and any pending run/stop change flag has already
            // shifted the index and been cleared.
            RPICycleSelection();
            m_sMotorParamCfg.m_sRPICfg4.byRPICycle = (byte)comboBox_RPICycle.SelectedIndex;
            byte byRSF = byte.Parse(textBox_RSF.Text);
            m_sMotorParamCfg.m_sRPICfg4.byRSF = byRSF;

            m_sMotorParamCfg.m_sOtherCfg4.byTSDEn = (byte)comboBox_TSDEn.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg4.byFRDelay = (byte)comboBox_FRDelay.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg4.byPolePairs = (byte)comboBox_PolePairs.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg4.byCL100RPM = (byte)comboBox_CL100RPM.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg4.byBrakeSet = (byte)comboBox_BrakeSet.SelectedIndex;
            byte byBrakeSpeed = byte.Parse(textBox_BrakeSpeed.Text);
            m_sMotorParamCfg.m_sOtherCfg4.byBrakeSpeed = byBrakeSpeed;
            m_sMotorParamCfg.m_sOtherCfg4.byDeadZone = (byte)comboBox_DeadZone.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg4.byFGMD = (byte)comboBox_FG_MD.SelectedIndex;
            byte byRDDelay = byte.Parse(textBox_RDDelay.Text);
            m_sMotorParamCfg.m_sOtherCfg4.byRDDelay = byRDDelay;
            m_sMotorParamCfg.m_sOtherCfg4.byFGAfterRDOutput = (byte)comboBox_FG_After_RD_Output.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg4.byRDMode = (byte)comboBox_RDMode.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg4.byOPGainEn = (byte)comboBox_OPGainEn.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg4.bySyncRectEn = (byte)comboBox_SyncRectEn.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg4.byFREx = (byte)comboBox_FREx.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg4.byIntRSel = (byte)comboBox_Int_R_Sel.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg4.byDualStart = (byte)comboBox_DualStart.SelectedIndex;
            m_sMotorParamCfg.m_sOtherCfg4.byFGRDPue = (byte)comboBox_FG_RD_Pue.SelectedIndex;

            // The main window is assigned only after every control has been read, so a parse
            // failure above leaves this assignment undone.
            mainWindow.m_sMotorParamCfg = m_sMotorParamCfg;

            return true;
        }

        public int SetCurrentMode(byte byMode)
        {
            m_byCurrentMode = byMode;

            return 0;
        }



        //----UI event handle--------// 

        private void comboBox_RevRotationDet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Like the other plain handlers below, this writes the new index straight into the
            // settings. While a list is being cleared the index is -1, so 255 is stored until a
            // fill method selects again.
            m_sMotorParamCfg.m_sRPICfg4.byRevRotationDet = (byte)comboBox_RevRotationDet.SelectedIndex;
        }

        private void comboBox_FlowSpeed_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sRPICfg4.byFlowSpeed = (byte)comboBox_FlowSpeed.SelectedIndex;
        }

        private void comboBox_ExRPI4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sRPICfg4.byExRPI4 = (byte)comboBox_ExRPI4.SelectedIndex;
        }

        private void comboBox_Voltage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The voltage index feeds every voltage-range formula, so all four range readouts are
            // recomputed. The duty readouts do not depend on it and are left alone.
            m_sMotorParamCfg.m_sRPICfg4.byVoltage = (byte)comboBox_Voltage.SelectedIndex;
            HandleRPI4VoltageRangeShow();
            HandleRPI3VoltageRangeShow();
            HandleRPI2VoltageRangeShow();
            HandleRPI1VoltageRangeShow();
        }

        private void comboBox_RPIMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The order matters. The table cells are enabled or disabled first, which also zeroes
            // the unused set values in modes 0 and 1. Ranges are computed next and duties last, so
            // the Show methods parse and store the zeros just written.
            m_sMotorParamCfg.m_sRPICfg4.byRPIMode = (byte)comboBox_RPIMode.SelectedIndex;
            HandleRPITableShow();
            HandleRPI4VoltageRangeShow();
            HandleRPI3VoltageRangeShow();
            HandleRPI2VoltageRangeShow();
            HandleRPI1VoltageRangeShow();
            HandleRPI4Show();
            HandleRPI3Show();
            HandleRPI2Show();
            HandleRPI1Show();
            //enable/disable AlignmentOffset UI control 
            if (m_sMotorParamCfg.m_sRPICfg4.byRPIMode == 1
                || m_sMotorParamCfg.m_sRPICfg4.byRPIMode == 2)
            {
                // The alignment offset is editable only in modes 1 and 2, the only modes whose
                // duty calculations subtract it.
                textBox_RPIAlignOffset.IsEnabled = true;
                textBox_RPIAlignOffsetDisplay.IsEnabled = true;
            }
            else
            {
                textBox_RPIAlignOffset.IsEnabled = false;
                textBox_RPIAlignOffsetDisplay.IsEnabled = false;
            }
        }

        private void comboBox_OpenLoopMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sRPICfg4.byOpenLoopMode = (byte)comboBox_OpenLoopMode.SelectedIndex;
        }

        private void comboBox_StartBraShort_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sRPICfg4.byStartBraShort = (byte)comboBox_StartBraShort.SelectedIndex;
        }

        private void comboBox_AlignmentTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the index is stored. The list contents come from AlignmentTimeSelection, so the
            // same index shows a different time in HS mode.
            m_sMotorParamCfg.m_sRPICfg4.byAlignmentTime = (byte)comboBox_AlignmentTime.SelectedIndex;
        }

        private void comboBox_RPIOffset_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sRPICfg4.byRPIOffset = (byte)comboBox_RPIOffset.SelectedIndex;
            // The RPI offset adds 21.25 through CalcRPIDuty, so all four rows are recomputed. Only
            // the RPI4 row in modes 0–2 and the RPI1 row in mode 0 actually use this setting.
            HandleRPI4Show();
            HandleRPI3Show();
            HandleRPI2Show();
            HandleRPI1Show();
        }

        private void comboBox_RPICycle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The stored value is the index, not the cycle value. In the increase list the value
            // is 2 × index; in the decrease list it is 2 × (index + 1).
            m_sMotorParamCfg.m_sRPICfg4.byRPICycle = (byte)comboBox_RPICycle.SelectedIndex;
        }

        private void comboBox_TSDEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.byTSDEn = (byte)comboBox_TSDEn.SelectedIndex;
        }


        private void comboBox_FRDelay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //calculate and show the value in textbox
            m_sMotorParamCfg.m_sOtherCfg4.byFRDelay = (byte)comboBox_FRDelay.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, for example while ClearUIContent
            // empties the list, and the byte cast turns it into 0xFF. The readout is skipped in
            // that case, but 0xFF is still stored.
            if (m_sMotorParamCfg.m_sOtherCfg4.byFRDelay != 0xff)
            {
                HandleFRDelayShow();
            }
        }
     
        private void comboBox_PolePairs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.byPolePairs = (byte)comboBox_PolePairs.SelectedIndex;
        }
        
        private void comboBox_CL100RPM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The brake readout scales with (1 + CL100RPM index), so it is recomputed from the
            // current brake-speed box. HandleBrakeSpeedShow also stores that box's value as
            // byBrakeSpeed.
            m_sMotorParamCfg.m_sOtherCfg4.byCL100RPM = (byte)comboBox_CL100RPM.SelectedIndex;
            //recalculate and show brake speed 
            HandleBrakeSpeedShow();
        }
        
        private void comboBox_BrakeSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.byBrakeSet = (byte)comboBox_BrakeSet.SelectedIndex;
            //enable/disable brake speed control
            if (m_sMotorParamCfg.m_sOtherCfg4.byBrakeSet == 1)
            {
                // BrakeSet index 1 disables both brake-speed boxes, and index 0 enables them. The
                // stored byBrakeSpeed is kept either way.
                textBox_BrakeSpeed.IsEnabled = false;
                textBox_BrakeSpeedDisplay.IsEnabled = false;
            }
            else
            {
                textBox_BrakeSpeed.IsEnabled = true;
                textBox_BrakeSpeedDisplay.IsEnabled = true;
            }

        }

        private void comboBox_DeadZone_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.byDeadZone = (byte)comboBox_DeadZone.SelectedIndex;
        }


        private void comboBox_FG_MD_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.byFGMD = (byte)comboBox_FG_MD.SelectedIndex;
        }

        private void comboBox_FG_After_RD_Output_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.byFGAfterRDOutput = (byte)comboBox_FG_After_RD_Output.SelectedIndex;
        }

        private void comboBox_RDMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.byRDMode = (byte)comboBox_RDMode.SelectedIndex;
        }

        private void comboBox_OPGainEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.byOPGainEn = (byte)comboBox_OPGainEn.SelectedIndex;
        }

        private void comboBox_SyncRectEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.bySyncRectEn = (byte)comboBox_SyncRectEn.SelectedIndex;
        }

        private void comboBox_FREx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.byFREx = (byte)comboBox_FREx.SelectedIndex;
        }

        private void comboBox_Int_R_Sel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.byIntRSel = (byte)comboBox_Int_R_Sel.SelectedIndex;
        }

        private void comboBox_DualStart_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.byDualStart = (byte)comboBox_DualStart.SelectedIndex;
        }

        private void comboBox_FG_RD_Pue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOtherCfg4.byFGRDPue = (byte)comboBox_FG_RD_Pue.SelectedIndex;
        }

        //--------------------------------------------------//
        private int HandleFRDelayShow()
        {
            // Uses the same formula as the fill methods: step × 0.67, so 1 shows 0.67 and 15 shows
            // 10.05.
            byte byFRDelay = m_sMotorParamCfg.m_sOtherCfg4.byFRDelay;
            //calculate and show the value in textbox
            float fTime = 0.0f;
            fTime = (float)(byFRDelay * 0.67);
            string str = string.Format("{0:N2}", fTime);
            textBox_FRDelayDisplay.Text = str.ToString();

            return 0;
        }

        /// <summary>
        /// Refresh UI control of Advanc Param Page,such as  
        /// cycle and alignment time
        /// </summary>
        /// <returns></returns>
        public int RefreshAdvanceUI()
        {
            // Call this after the HS mode, the control mode, the Smin mode or a run/stop change
            // flag has changed. Those settings decide the contents of these two lists, and no
            // handler on this page rebuilds the lists for them.
            AlignmentTimeSelection();
            RPICycleSelection();

            return 0;
        }

        /// <summary>
        /// Rebuilds the alignment-time list for the HS mode and reselects the stored index. With
        /// byHSMode 0 the eight entries are resource texts. Otherwise entry i is 0.042 + 0.08 × i
        /// seconds with three decimals, so index 0 shows 0.042s, index 3 shows 0.282s and index 7
        /// shows 0.602s. Switching HS mode keeps the index and changes the time shown.
        /// </summary>
        private int AlignmentTimeSelection()
        {
            int i = 0;
            string str = null;
            // The stored index is copied to a local first, because clearing the list can raise
            // SelectionChanged, whose handler would overwrite byAlignmentTime with 255.
            byte byAlignmentTime = m_sMotorParamCfg.m_sRPICfg4.byAlignmentTime;
            comboBox_AlignmentTime.SelectedIndex = byAlignmentTime;
            //clean all the item in list
            comboBox_AlignmentTime.Items.Clear();
            
            //get now Mode 
            byte byHSMode = m_sMotorParamCfg.m_sModeSetCfg4.byHSMode; 

            if (byHSMode == 0)//normal mode
            {
                //re-fill alignmentTime
                for (i = 0; i < 8; i++)
                {
                    str = "AlignmentTime" + i;
                    comboBox_AlignmentTime.Items.Add(this.FindResource(str) as string);
                }
            }
            else//2*mode
            {
                float fTime = 0.0f;
                for (i = 0; i < 8; i++)
                {
                    fTime = (float)(0.042 + 0.08 * i);
                    str = string.Format("{0:N3}", fTime);
                    str = str + "s";
                    comboBox_AlignmentTime.Items.Add(str);                    
                }
            }
            //将HS模式写入内存
            m_sMotorParamCfg.m_sModeSetCfg4.byHSMode = byHSMode;

            // The final selection comes from the local copy, and the handler writes it back as
            // byAlignmentTime.
            comboBox_AlignmentTime.SelectedIndex = byAlignmentTime;

            return 0;
        }
        private int CalcRPIAlignOffsetValue()
        {
            byte byRPIAlignOffset = m_sMotorParamCfg.m_sRPICfg4.byRPIAlignOffset;
            //calculate and show the value in textbox
            float fTime = 0.0f;
            fTime = (float)(byRPIAlignOffset * 1.25);
            string str = string.Format("{0:N2}", fTime);
            textBox_RPIAlignOffsetDisplay.Text = str;

            return 0;
        }

        /// <summary>
        /// Rebuilds the RPI cycle list for the current Smin mode and reselects the stored index.
        /// The index is shifted by one when a run/stop change flag reports a switch between the
        /// increase and decrease lists. Always returns 0.
        /// </summary>
        private int RPICycleSelection()
        {
            int i = 0;
            string str = null;
            byte byRPICycle = m_sMotorParamCfg.m_sRPICfg4.byRPICycle; 
            // As with the alignment list, the index is held in a local before the clear, so the
            // handler's 255 during the clear does not lose it.
            comboBox_RPICycle.SelectedIndex = byRPICycle;
            comboBox_RPICycle.Items.Clear();
            // Control mode 0 takes the Smin mode from the speed-control settings, and any other
            // value takes it from the close-loop settings. Run/stop change flags are read from
            // both structures, and either one triggers the shift.
            byte byNowCtrlMode = m_sMotorParamCfg.m_sModeSetCfg4.byCtrlMode;
            byte byRunStopChFlag1 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byRunStopChFlag;
            byte byRunStopChFlag2 = m_sMotorParamCfg.m_sCloseloopCfg4.byRunStopChFlag;
            byte bySminMode;
            if (byNowCtrlMode == 0)//speed control
            {
                bySminMode = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminMode;
            }
            else//close loop control
            {
                bySminMode = m_sMotorParamCfg.m_sCloseloopCfg4.bySminMode;
            }

            // Smin mode 1 builds 16 items 0, 2, …, 30, where value = 2 × index. Any other Smin
            // value builds 15 items 2, 4, …, 30, where value = 2 × (index + 1).
            byte byResult = 0;
            string strResult =null;
            if (bySminMode == 1)//inrease mode
            {
                byResult = 0;
                strResult = null;
                for (i = 0; i < 16; i++)
                {
                    byResult = (byte)(2 * i);
                    strResult = byResult.ToString();
                    comboBox_RPICycle.Items.Add(strResult);     
                }
                // Flag value 1 marks a switch into increase mode. The same cycle value now sits
                // one index higher, so the index is shifted up by one. Example: 6 was index 2 in
                // the decrease list and is index 3 here.
                if ((byRunStopChFlag1 == 1) || (byRunStopChFlag2 == 1))
                {
                    // Both flags are then cleared, so a later call does not shift the index a
                    // second time for the same switch.
                    byRPICycle = (byte)(byRPICycle + 1);

                    //clean the flag
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byRunStopChFlag = 0;
                    m_sMotorParamCfg.m_sCloseloopCfg4.byRunStopChFlag = 0;
                }                      
            }
            else//decrease mode
            {
                byResult = 0;
                strResult = null;
                for (i = 1; i < 16; i++)
                {
                    byResult = (byte)(2 * i);
                    strResult = byResult.ToString();
                    comboBox_RPICycle.Items.Add(strResult);
                }
                // Flag 2 marks a switch into decrease mode, where the same value sits one index
                // lower: 6 is index 3 in the increase list and index 2 here. Value 0 has no entry
                // in this list, so index 0 stays 0 and shows 2.
                if ((byRunStopChFlag1 == 2) || (byRunStopChFlag2 == 2))
                {
                    if (byRPICycle == 0) byRPICycle = 0;
                    else byRPICycle = (byte)(byRPICycle - 1);
                    //clean the flag
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byRunStopChFlag = 0;
                    m_sMotorParamCfg.m_sCloseloopCfg4.byRunStopChFlag = 0;
                }   
            }
            // Selecting the final index raises the handler, which stores it as byRPICycle.
            comboBox_RPICycle.SelectedIndex = byRPICycle;
            
            //将控制模式写入内存
            m_sMotorParamCfg.m_sModeSetCfg4.byCtrlMode = byNowCtrlMode;

            return 0;
        }

        /// <summary>
        /// On Enter the entry is validated, then the offset readout and the stored value are
        /// updated. All four RPI rows are then recomputed, because their alignment duties subtract
        /// the offset. An invalid entry stops after the revert.
        /// </summary>
        private void textBox_RPIAlignOffset_KeyDown(object sender, KeyEventArgs e)
        {
            //press key-'ENTER'
            if (e.Key == Key.Enter)
            {
                int iResult = 0;
                //validate if the input time is valid
                iResult = CheckRPIAlignmentOffsetValidation();
                if (iResult != 0) return;
                //show RPI Align offset time               
                HandleRPIAlignOffsetShow();
                HandleRPI4Show();
                HandleRPI3Show();
                HandleRPI2Show();
                HandleRPI1Show();
            }            
        }

        /// <summary>
        /// On focus loss only the offset readout and the stored value are updated. The RPI rows
        /// keep their previous duties until Enter is pressed or another change recomputes them.
        /// </summary>
        private void textBox_RPIAlignOffset_LostFocus(object sender, RoutedEventArgs e)
        {
            int iResult = 0;
            //validate if the input time is valid
            iResult = CheckRPIAlignmentOffsetValidation();
            if (iResult != 0) return;
            //show RPI Align offset time
            HandleRPIAlignOffsetShow();
        }

        /// <summary>
        /// Accepts 0–31. byte.Parse throws for empty, non-numeric or above-255 text, and the catch
        /// treats that as invalid too. On failure a message box appears and the box reverts, to the
        /// stored byRPIAlignOffset after UpdateUserConfigToUI or to a resource default otherwise.
        /// Returns 0 when valid and 1 when not; a revert changes only the text.
        /// </summary>
        private int CheckRPIAlignmentOffsetValidation()
        {
            int result = 0;
            
            string str = textBox_RPIAlignOffset.Text;
            byte byValue = 0;
            //validation check,0~31          
            try
            {                
                byValue = byte.Parse(str);
                if (byValue < 0 || byValue > 31)
                {
                    MessageBox.Show("invalid value,please input decimal integer between 0 and 31.");
                    result = 1;

                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value,please input decimal integer between 0 and 31.");
                result = 1;
            }

            if (result != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_RPIAlignOffset.Text = m_sMotorParamCfg.m_sRPICfg4.byRPIAlignOffset.ToString();
                else
                    textBox_RPIAlignOffset.Text = this.FindResource("textBox_RPIAlignOffset_Default") as string;
            }

            return result;
        }

        private int HandleRPIAlignOffsetShow()
        {
            string str;
            string strTemp = textBox_RPIAlignOffset.Text;
            // The box is parsed again here. Both callers run this only after the check returned 0,
            // so the text is a valid byte.
            byte byValue = byte.Parse(strTemp);

            //calculate and show RPI align offset value in textbox
            float fTime = 0.0f;            
            // The readout is offset × 1.25, so the largest accepted value, 31, shows 38.75.
            fTime = (float)(byValue * 1.25);
            str = string.Format("{0:N2}", fTime);
            textBox_RPIAlignOffsetDisplay.Text = str;
            //将RPIAlignOffset值写入内存
            m_sMotorParamCfg.m_sRPICfg4.byRPIAlignOffset = byValue;

            return 0;

        }

        //textBox_RSF_LostFocus
        private void textBox_RSF_LostFocus(object sender, RoutedEventArgs e)
        {
            // RSF accepts 1–255; 0 or unparsable text triggers the message box and a revert.
            // Unlike the other boxes, whatever text remains after the check, typed or reverted, is
            // parsed and stored as byRSF.
            int result = 0;
            string strTemp = textBox_RSF.Text;
            byte byValue = 0;
            //validation check,1~255
            try
            {
                byValue = byte.Parse(strTemp);
                if (byValue < 1 || byValue > 255)
                {
                    MessageBox.Show("invalid value,please input decimal integer between 1 and 255.");
                    result = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value,please input decimal integer between 1 and 255.");
                result = 1;
            }
            if (result != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_RSF.Text = m_sMotorParamCfg.m_sRPICfg4.byRSF.ToString();
                else
                    textBox_RSF.Text = this.FindResource("textBox_RSF_Default") as string;
            }

            //将RSF值写入内存
            m_sMotorParamCfg.m_sRPICfg4.byRSF = byte.Parse(textBox_RSF.Text);
        }

        /// <summary>
        /// On Enter, an invalid brake speed stops after the revert. A valid one updates the readout
        /// and the stored byBrakeSpeed.
        /// </summary>
        private void textBox_BrakeSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            //press key-'ENTER'
            if (e.Key == Key.Enter)
            {
                int iResult = 0;
                //validate if the input time is valid
                iResult = CheckBrakeSpeedValidation();
                if (iResult != 0) return;
                //show brake speed               
                HandleBrakeSpeedShow();
            }            
        }

        /// <summary>
        /// Focus loss does the same as Enter: validate, then recompute the readout and store the
        /// value.
        /// </summary>
        private void textBox_BrakeSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            int iResult = 0;
            //validate if the input time is valid
            iResult = CheckBrakeSpeedValidation();
            if (iResult != 0) return;
            //show brake speed
            HandleBrakeSpeedShow();
        }

        /// <summary>
        /// Accepts 1–254. It uses the same failure handling as the other checks: a message box, a
        /// revert to the stored value or to a resource default depending on m_byIsLoadDefault, and
        /// a return value of 1.
        /// </summary>
        private int CheckBrakeSpeedValidation()
        {
            int result = 0;
            
            string str = textBox_BrakeSpeed.Text;
            byte byValue = 0;
            //validation check,1~254           
            try
            {                
                byValue = byte.Parse(str);
                if (byValue < 1 || byValue > 254)
                {
                    MessageBox.Show("invalid value,please input decimal integer between 1 and 254.");
                    result = 1;

                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value,please input decimal integer between 1 and 254.");
                result = 1;
            }

            if (result != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_BrakeSpeed.Text = m_sMotorParamCfg.m_sOtherCfg4.byBrakeSpeed.ToString();
                else
                    textBox_BrakeSpeed.Text = this.FindResource("TextBox_BrakeSpeed_Default") as string;
            }

            return result;
        }

        private int HandleBrakeSpeedShow()
        {            
            int result = 0;
            //show
            string str = textBox_BrakeSpeed.Text;
            // Empty text is skipped, so nothing is stored or recomputed for it. Non-empty text
            // that is not a byte still throws in byte.Parse.
            if (str.Length > 0)
            {
                // Reads the stored CL100RPM index, so the CL100RPM handler writes byCL100RPM
                // before calling this, which it does.
                byte byCL100RPM = m_sMotorParamCfg.m_sOtherCfg4.byCL100RPM;
                byte byValue = byte.Parse(str);

                //calculate and show BrakeSpeedDisplay value in textbox
                ushort usTime = 0;
                usTime = (ushort)(byValue * (1 + byCL100RPM) * 50);               
                textBox_BrakeSpeedDisplay.Text = usTime.ToString();
                //将BrakeSpeed值写入内存
                m_sMotorParamCfg.m_sOtherCfg4.byBrakeSpeed = byValue;
            }
            return result;
            
        }

        //--- textBox_RDDelay
        private void textBox_RDDelay_KeyDown(object sender, KeyEventArgs e)
        {
            //press key-'ENTER'
            if (e.Key == Key.Enter)
            {
                // On Enter an invalid entry stops after the revert. A valid one updates the halved
                // readout and stores byRDDelay.
                int iResult = 0;
                //validate if the input time is valid
                iResult = CheckRDDelayValidation();
                if (iResult != 0) return;
                //show RDDelay time, from n to n/2 
                HandleRDDelayShow();
            }            
        }

        /// <summary>
        /// Focus loss does the same as Enter.
        /// </summary>
        private void textBox_RDDelay_LostFocus(object sender, RoutedEventArgs e)
        {
            int iResult = 0;
            //validate if the input time is valid
            iResult = CheckRDDelayValidation();
            if (iResult != 0) return;
            //show RDDelay time, from n to n/2 
            HandleRDDelayShow();
        }

        /// <summary>
        /// Accepts 0–63, with the same message box and revert source as the other checks.
        /// </summary>
        private int CheckRDDelayValidation()
        {
            int result = 0;
            
            string str = textBox_RDDelay.Text;
            byte byValue = 0;
            //validation check,0~63            
            try
            {
                
                byValue = byte.Parse(str);
                if (byValue < 0 || byValue > 63)
                {
                    MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                    result = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                result = 1;
            }

            if (result != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_RDDelay.Text = m_sMotorParamCfg.m_sOtherCfg4.byRDDelay.ToString();
                else
                    textBox_RDDelay.Text = this.FindResource("TextBox_RDDelay_Default") as string;
            }

            return result;
        }

        private int HandleRDDelayShow()
        {
            int result = 0;
            //show RDDelay time, from n to n/2 
            string str;
            string strTemp = textBox_RDDelay.Text;
            byte byValue = byte.Parse(strTemp);
            //calculate and show RDDelay value in textbox
            float fTime = 0.0f;            
            // The largest accepted value, 63, shows 31.50.
            fTime = (float)(byValue / 2.0);
            str = string.Format("{0:N2}", fTime);
            textBox_RDDelayDisplay.Text = str;
            //write to memory
            m_sMotorParamCfg.m_sOtherCfg4.byRDDelay = byValue;
            return result;

        }

        /// <summary>
        /// Sets which cells of the four-row RPI table are enabled for the RPI mode and blanks cells
        /// the mode does not use. Modes 0 and 1 also write "0" into the set-value boxes of rows
        /// they disable, and the caller's later HandleRPIxShow calls store those zeros. Mode 2
        /// enables every cell and changes no text. Mode 3 and any other value take the last branch.
        /// </summary>
        private int HandleRPITableShow()
        {
            int result = 0;
            int iRPI = 0;
            byte byRPIMode = m_sMotorParamCfg.m_sRPICfg4.byRPIMode;
            //RPI Mode:OpenLoopMode0
            if (byRPIMode == 0)
            {
                // Mode 0 shows a rotating duty on RPI4 and an alignment duty on RPI1. RPI3 and
                // RPI2 are disabled and set to 0.
                textBox_RPI4_VoltageRange.IsEnabled = true;
                textBox_RPI4_AlignmentRPI.IsEnabled = false;
                textBox_RPI4_RotatingRPI.IsEnabled = true;

                textBox_RPI3_VoltageRange.IsEnabled = false;
                textBox_RPI3_AlignmentRPI.IsEnabled = false;
                textBox_RPI3_RotatingRPI.IsEnabled = false;

                textBox_RPI2_VoltageRange.IsEnabled = false;
                textBox_RPI2_AlignmentRPI.IsEnabled = false;
                textBox_RPI2_RotatingRPI.IsEnabled = false;

                textBox_RPI1_VoltageRange.IsEnabled = true;
                textBox_RPI1_AlignmentRPI.IsEnabled = true;
                textBox_RPI1_RotatingRPI.IsEnabled = false;

                textBox_RPI3_SetValue.IsEnabled = false;
                textBox_RPI2_SetValue.IsEnabled = false;
                textBox_RPI1_SetValue.IsEnabled = true;

                textBox_RPI4_AlignmentRPI.Text = string.Empty;                

                textBox_RPI3_SetValue.Text = iRPI.ToString();
                textBox_RPI3_VoltageRange.Text = string.Empty;
                textBox_RPI3_AlignmentRPI.Text = string.Empty;
                textBox_RPI3_RotatingRPI.Text = string.Empty;

                textBox_RPI2_SetValue.Text = iRPI.ToString();
                textBox_RPI2_VoltageRange.Text = string.Empty;
                textBox_RPI2_AlignmentRPI.Text = string.Empty;
                textBox_RPI2_RotatingRPI.Text = string.Empty;

                textBox_RPI1_RotatingRPI.Text = string.Empty;               
            }
            //RPI Mode:OpenLoopMode1
            else if (byRPIMode == 1)
            {
                // Mode 1 uses only the RPI4 row, with both its alignment and rotating duties. The
                // other three rows are disabled and set to 0.
                textBox_RPI4_VoltageRange.IsEnabled = true;
                textBox_RPI4_AlignmentRPI.IsEnabled = true;
                textBox_RPI4_RotatingRPI.IsEnabled = true;

                textBox_RPI3_VoltageRange.IsEnabled = false;
                textBox_RPI3_AlignmentRPI.IsEnabled = false;
                textBox_RPI3_RotatingRPI.IsEnabled = false;

                textBox_RPI2_VoltageRange.IsEnabled = false;
                textBox_RPI2_AlignmentRPI.IsEnabled = false;
                textBox_RPI2_RotatingRPI.IsEnabled = false;

                textBox_RPI1_VoltageRange.IsEnabled = false;
                textBox_RPI1_AlignmentRPI.IsEnabled = false;
                textBox_RPI1_RotatingRPI.IsEnabled = false;

                textBox_RPI3_SetValue.IsEnabled = false;
                textBox_RPI2_SetValue.IsEnabled = false;
                textBox_RPI1_SetValue.IsEnabled = false;

                textBox_RPI3_SetValue.Text = iRPI.ToString();
                textBox_RPI3_VoltageRange.Text = string.Empty;
                textBox_RPI3_AlignmentRPI.Text = string.Empty;
                textBox_RPI3_RotatingRPI.Text = string.Empty;

                textBox_RPI2_SetValue.Text = iRPI.ToString();
                textBox_RPI2_VoltageRange.Text = string.Empty;
                textBox_RPI2_AlignmentRPI.Text = string.Empty;
                textBox_RPI2_RotatingRPI.Text = string.Empty;

                textBox_RPI1_SetValue.Text = iRPI.ToString();
                textBox_RPI1_VoltageRange.Text = string.Empty;
                textBox_RPI1_AlignmentRPI.Text = string.Empty;
                textBox_RPI1_RotatingRPI.Text = string.Empty;                
            }
            //RPI Mode:OpenLoopMode2
            else if (byRPIMode == 2)
            {
                // Mode 2 uses all four rows with both duties, one row per voltage band computed in
                // the HandleRPIxVoltageRangeShow methods.
                textBox_RPI4_VoltageRange.IsEnabled = true;
                textBox_RPI4_AlignmentRPI.IsEnabled = true;
                textBox_RPI4_RotatingRPI.IsEnabled = true;

                textBox_RPI3_VoltageRange.IsEnabled = true;
                textBox_RPI3_AlignmentRPI.IsEnabled = true;
                textBox_RPI3_RotatingRPI.IsEnabled = true;

                textBox_RPI2_VoltageRange.IsEnabled = true;
                textBox_RPI2_AlignmentRPI.IsEnabled = true;
                textBox_RPI2_RotatingRPI.IsEnabled = true;

                textBox_RPI1_VoltageRange.IsEnabled = true;
                textBox_RPI1_AlignmentRPI.IsEnabled = true;
                textBox_RPI1_RotatingRPI.IsEnabled = true;

                textBox_RPI3_SetValue.IsEnabled = true;
                textBox_RPI2_SetValue.IsEnabled = true;
                textBox_RPI1_SetValue.IsEnabled = true;
            }
            //RPI Mode:OpenLoopMode3
            else
            {
                // Mode 3 alternates between rows: RPI4 and RPI2 show rotating duties, and RPI3 and
                // RPI1 show alignment duties. The unused cell in each row is blanked.
                textBox_RPI4_VoltageRange.IsEnabled = true;
                textBox_RPI4_AlignmentRPI.IsEnabled = false;
                textBox_RPI4_RotatingRPI.IsEnabled = true;

                textBox_RPI3_VoltageRange.IsEnabled = true;
                textBox_RPI3_AlignmentRPI.IsEnabled = true;
                textBox_RPI3_RotatingRPI.IsEnabled = false;

                textBox_RPI2_VoltageRange.IsEnabled = true;
                textBox_RPI2_AlignmentRPI.IsEnabled = false;
                textBox_RPI2_RotatingRPI.IsEnabled = true;

                textBox_RPI1_VoltageRange.IsEnabled = true;
                textBox_RPI1_AlignmentRPI.IsEnabled = true;
                textBox_RPI1_RotatingRPI.IsEnabled = false;

                textBox_RPI3_SetValue.IsEnabled = true;
                textBox_RPI2_SetValue.IsEnabled = true;
                textBox_RPI1_SetValue.IsEnabled = true;

                textBox_RPI4_AlignmentRPI.Text = string.Empty;
                textBox_RPI3_RotatingRPI.Text = string.Empty;
                textBox_RPI2_AlignmentRPI.Text = string.Empty;
                textBox_RPI1_RotatingRPI.Text = string.Empty;
            }
            
            return result;
        }

        /// <summary>
        /// Duty = 1.25 × (n − align offset) + 21.25 × offset flag, rounded to two decimals by
        /// formatting with N2 and parsing back. Set value 16 with no offsets gives 20, or 41.25
        /// with the flag at 1. The maximum, 63 with the flag at 1, gives 100. Set value 10 with
        /// align offset 12 gives −2.5, which callers show as 0 in alignment readouts.
        /// </summary>
        private float CalcRPIDuty(byte byRPIN, byte byRPIAlignOffset, byte byRPIOffsetEn)
        {
            float fTime = 0.0f;

            // Subtracting two bytes yields an int, so the difference can go negative instead of
            // wrapping around.
            float fRPIN = (byRPIN - byRPIAlignOffset);

            float fTmp = (float)(1.25 * fRPIN);

            // The flag is a multiplier, so any value other than 0 or 1 scales the 21.25 term.
            fTime = (float)(fTmp + 21.25*byRPIOffsetEn);

            string str = string.Format("{0:N2}", fTime);
            fTime = float.Parse(str);

            return fTime;
        }
        ///RPI-4
        private void textBox_RPI4_SetValue_KeyDown(object sender, KeyEventArgs e)
        {
            //press key-'ENTER'
            if (e.Key == Key.Enter)
            {
                // On Enter, an invalid entry returns after CheckRPI4Validation has reverted the
                // box, so the range, the duties and the stored set value stay unchanged. A valid
                // one refreshes the range, then the duties, and stores the value.
                int iResult = 0;
                //validate if the input time is valid
                iResult = CheckRPI4Validation();
                if (iResult != 0) return;
                //handle RPI4 voltage range show
                HandleRPI4VoltageRangeShow();
                //show RPI4               
                HandleRPI4Show();
            }            
        }

        /// <summary>
        /// Focus loss runs the same sequence as Enter.
        /// </summary>
        private void textBox_RPI4_SetValue_LostFocus(object sender, RoutedEventArgs e)
        {
            int iResult = 0;
            //validate if the input time is valid
            iResult = CheckRPI4Validation();
            if (iResult != 0) return;
            //handle RPI4 voltage range show
            HandleRPI4VoltageRangeShow();
            //show RPI4
            HandleRPI4Show();
        }

        /// <summary>
        /// Set values accept 0–63. A failure shows a message box and reverts the box, to the stored
        /// byRPI4SetValue after UpdateUserConfigToUI or to a resource default otherwise. Returns 1
        /// on failure and 0 otherwise.
        /// </summary>
        private int CheckRPI4Validation()
        {
            int result = 0;
            
            string str = textBox_RPI4_SetValue.Text;
            byte byValue = 0;
            //validation check,0~63           
            try
            {                             
                byValue = byte.Parse(str);
                if (byValue < 0 || byValue > 63)
                {
                    MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                    result = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                result = 1;

            }

            if (result != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_RPI4_SetValue.Text = m_sMotorParamCfg.m_sRPICfg4.byRPI4SetValue.ToString();
                }
                else
                {
                    textBox_RPI4_SetValue.Text = this.FindResource("textBox_RPI4SetValue_Default") as string;
                }
            }

            return result;
        }

        /// <summary>
        /// In modes 0 and 1 the RPI4 range shows "ALL". Modes 2 and 3 show a lower bound factor ×
        /// k, where k is 12 × (2 − voltage index) for index 0 or 1 and 5 (2 × 2.5) for index 2.
        /// Mode 2 uses factor 1.09, giving 26.16, 13.08 or 5.45 V; mode 3 uses 0.86, giving 20.64,
        /// 10.32 or 4.3 V. Any other mode leaves the text unchanged.
        /// </summary>
        private int HandleRPI4VoltageRangeShow()
        {
            int result = 0;
            //show RPI4 voltage range
            string str = null;

            byte byRPIMode = m_sMotorParamCfg.m_sRPICfg4.byRPIMode;
            byte byVoltage = m_sMotorParamCfg.m_sRPICfg4.byVoltage;
            //RPI Mode:OpenLoopMode0
            if (byRPIMode == 0)
            {
                str = "ALL";                
                textBox_RPI4_VoltageRange.Text = str;
                
            }

            //RPI Mode:OpenLoopMode1
            if (byRPIMode == 1)
            {
                str = "ALL";                                
                textBox_RPI4_VoltageRange.Text = str;

            }

            //RPI Mode:OpenLoopMode2
            if (byRPIMode == 2)
            {
                float fVoltage = 0.0f;
                // For voltage index 2 this first formula gives 0, and the branch below replaces
                // it.
                fVoltage = (float)(1.09 * (2 - byVoltage) * 12);
                str = "Above " + fVoltage + "V";
                textBox_RPI4_VoltageRange.Text = str;

                if(byVoltage == 2)
                {
                    fVoltage = (float)(1.09 * byVoltage * 2.5);
                    str = "Above " + fVoltage + "V";
                    textBox_RPI4_VoltageRange.Text = str;
                }
            }

            //RPI Mode:OpenLoopMode3
            if (byRPIMode == 3)
            {
                float fVoltage = 0.0f;
                fVoltage = (float)(0.86 * (2 - byVoltage) * 12);
                str = "Above " + fVoltage + "V";
                textBox_RPI4_VoltageRange.Text = str;

                if (byVoltage == 2)
                {
                    fVoltage = (float)(0.86 * byVoltage * 2.5);
                    str = "Above " + fVoltage + "V";
                    textBox_RPI4_VoltageRange.Text = str;
                }
            }

            return 0;
        }

        /// <summary>
        /// RPI4 duties depend on the mode. Mode 0 shows the rotating duty with the RPI offset flag.
        /// Modes 1 and 2 show the alignment duty (the align offset subtracted, shown as 0 when not
        /// positive) and the rotating duty, both with the flag. Mode 3 shows the rotating duty with
        /// no offset. The parsed set value is stored in every mode. byte.Parse throws on invalid
        /// box text, so callers validate or fill the box first.
        /// </summary>
        private int HandleRPI4Show()
        {
            //store
            byte byRPIMode = m_sMotorParamCfg.m_sRPICfg4.byRPIMode;
            byte byRPIOffset = m_sMotorParamCfg.m_sRPICfg4.byRPIOffset;
            byte byRPIAlignOffset = m_sMotorParamCfg.m_sRPICfg4.byRPIAlignOffset;
            //show
            string str = textBox_RPI4_SetValue.Text;
            byte byValue = byte.Parse(str);
            ///Alignment RPI
            float fAlignment = 0.0f;
            ///Rotating RPI
            float fRotating = 0.0f;
            //calculate and show 
            int temp = 0;
            //RPI Mode:OpenLoopMode0
            if (byRPIMode == 0)
            {               
                //calculate and show Rotating RPI value in textbox
                fRotating = CalcRPIDuty(byValue, 0, byRPIOffset);
                textBox_RPI4_RotatingRPI.Text = fRotating.ToString();
            }

            //RPI Mode:OpenLoopMode1
            if (byRPIMode == 1)
            {                
                // Set value 16, align offset 4 and RPI offset index 1 give an alignment duty of
                // 1.25 × 12 + 21.25 = 36.25 and a rotating duty of 41.25.
                fAlignment = CalcRPIDuty(byValue, byRPIAlignOffset, byRPIOffset);
                fRotating = CalcRPIDuty(byValue, 0, byRPIOffset);

                //calculate and show Alignment RPI value in textbox
                if (fAlignment > 0.0f) textBox_RPI4_AlignmentRPI.Text = (fAlignment).ToString();
                else textBox_RPI4_AlignmentRPI.Text = temp.ToString();

                //calculate and show Rotating RPI value in textbox
                textBox_RPI4_RotatingRPI.Text = (fRotating).ToString();
            }

            //RPI Mode:OpenLoopMode2
            if (byRPIMode == 2)
            {                
                fAlignment = CalcRPIDuty(byValue, byRPIAlignOffset, byRPIOffset);
                fRotating = CalcRPIDuty(byValue, 0, byRPIOffset);

                //calculate and show Alignment RPI value in textbox
                if (fAlignment > 0.0f) textBox_RPI4_AlignmentRPI.Text = (fAlignment).ToString();
                else textBox_RPI4_AlignmentRPI.Text = temp.ToString();

                //calculate and show Rotating RPI value in textbox
                textBox_RPI4_RotatingRPI.Text = (fRotating).ToString();
            }

            //RPI Mode:OpenLoopMode3
            if (byRPIMode == 3)
            {
              
                // Mode 3 passes 0 for the flag, so the RPI offset setting has no effect on RPI4
                // here.
                fRotating = CalcRPIDuty(byValue, 0, 0);

                //calculate and show Rotating RPI value in textbox
                textBox_RPI4_RotatingRPI.Text = (fRotating).ToString();                
            }
            //RPI4
            m_sMotorParamCfg.m_sRPICfg4.byRPI4SetValue = byValue;

            return 0;
        }

        ///RPI-3
        private void textBox_RPI3_SetValue_KeyDown(object sender, KeyEventArgs e)
        {
            //press key-'ENTER'
            if (e.Key == Key.Enter)
            {
                // Validates, then refreshes the RPI3 range and duties and stores the value. An
                // invalid entry stops after the revert.
                int iResult = 0;
                //validate if the input time is valid
                iResult = CheckRPI3Validation();
                if (iResult != 0) return;
                //handle RPI3 voltage range show
                HandleRPI3VoltageRangeShow();
                //show RPI3               
                HandleRPI3Show();
            }
            
        }

        private void textBox_RPI3_SetValue_LostFocus(object sender, RoutedEventArgs e)
        {
            int iResult = 0;
            //validate if the input time is valid
            iResult = CheckRPI3Validation();
            if (iResult != 0) return;
            //handle RPI3 voltage range show
            HandleRPI3VoltageRangeShow();
            //show RPI3
            HandleRPI3Show();
        }

        /// <summary>
        /// Same 0–63 rule and revert source as the RPI4 check, applied to the RPI3 box and
        /// byRPI3SetValue.
        /// </summary>
        private int CheckRPI3Validation()
        {
            int result = 0;
            
            string str = textBox_RPI3_SetValue.Text;
            byte byValue = 0;
            //validation check,0~63          
            try
            {
                byValue = byte.Parse(str);
                if (byValue < 0 || byValue > 63)
                {
                    MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                    result = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                result = 1;
            }

            if (result != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_RPI3_SetValue.Text = m_sMotorParamCfg.m_sRPICfg4.byRPI3SetValue.ToString();
                }
                else
                {
                    textBox_RPI3_SetValue.Text = this.FindResource("textBox_RPI3SetValue_Default") as string;
                }
            }

            return result;
        }

        /// <summary>
        /// The RPI3 range is written only in modes 2 and 3; modes 0 and 1 leave the text that
        /// HandleRPITableShow cleared. Mode 2 shows the band 0.86k–1.09k, so voltage index 1 gives
        /// "10.32V - 13.08V", just below RPI4's "Above 13.08V". Mode 3 shows "Above 0.86k", the
        /// same text as RPI4.
        /// </summary>
        private int HandleRPI3VoltageRangeShow()
        {
            int result = 0;
            //show RPI3 voltage range
            string str = null;

            byte byRPIMode = m_sMotorParamCfg.m_sRPICfg4.byRPIMode;
            byte byVoltage = m_sMotorParamCfg.m_sRPICfg4.byVoltage;
            //RPI Mode:OpenLoopMode0
            if (byRPIMode == 0)
            {
                
            }

            //RPI Mode:OpenLoopMode1
            if (byRPIMode == 1)
            {
                
            }

            //RPI Mode:OpenLoopMode2
            if (byRPIMode == 2)
            {
                float fMinVoltage = 0.0f;
                float fMaxVoltage = 0.0f;

                fMinVoltage = (float)(0.86 * (2 - byVoltage) * 12);
                fMaxVoltage = (float)(1.09 * (2 - byVoltage) * 12);
                str = fMinVoltage + "V - " + fMaxVoltage + "V";
                textBox_RPI3_VoltageRange.Text = str;

                if (byVoltage == 2)
                {
                    fMinVoltage = (float)(0.86 * byVoltage * 2.5);
                    fMaxVoltage = (float)(1.09 * byVoltage * 2.5);
                    str = fMinVoltage + "V - " + fMaxVoltage + "V";
                    textBox_RPI3_VoltageRange.Text = str;                 
                }
            }

            //RPI Mode:OpenLoopMode3
            if (byRPIMode == 3)
            {   
                float fVoltage = 0.0f;
                fVoltage = (float)(0.86 * (2 - byVoltage) * 12);
                str = "Above " + fVoltage + "V";
                textBox_RPI3_VoltageRange.Text = str;

                if (byVoltage == 2)
                {
                    fVoltage = (float)(0.86 * byVoltage * 2.5);
                    str = "Above " + fVoltage + "V";
                    textBox_RPI3_VoltageRange.Text = str; 
                }                
            }

            
            return result;
        }

        /// <summary>
        /// RPI3 ignores the RPI offset setting. In mode 2 the alignment duty subtracts the align
        /// offset and the rotating duty does not, and neither adds 21.25. Mode 3 puts the plain
        /// 1.25 × n into the alignment box. Modes 0 and 1 compute nothing but still store the
        /// parsed set value, which HandleRPITableShow has set to 0.
        /// </summary>
        private int HandleRPI3Show()
        {
            int result = 0;
            //store
            byte byRPIMode = m_sMotorParamCfg.m_sRPICfg4.byRPIMode;
            byte byVoltage = m_sMotorParamCfg.m_sRPICfg4.byVoltage;
            byte byRPIOffset = m_sMotorParamCfg.m_sRPICfg4.byRPIOffset;
            byte byRPIAlignOffset = m_sMotorParamCfg.m_sRPICfg4.byRPIAlignOffset;
            //show
            string str = textBox_RPI3_SetValue.Text;
            byte byValue = byte.Parse(str);
            ///Alignment RPI
            float fAlignmentRPI = 0.0f;
            ///Rotating RPI
            float fRotatingRPI = 0.0f;
            int temp = 0;
            //RPI Mode:OpenLoopMode0
            if (byRPIMode == 0)
            {

            }

            //RPI Mode:OpenLoopMode1
            if (byRPIMode == 1)
            {

            }

            //RPI Mode:OpenLoopMode2
            if (byRPIMode == 2)
            {                                
                //calculate and show Alignment RPI value in textbox
                fAlignmentRPI = CalcRPIDuty(byValue, byRPIAlignOffset, 0);
                fRotatingRPI = CalcRPIDuty(byValue, 0, 0);
                if (fAlignmentRPI > 0.0f) textBox_RPI3_AlignmentRPI.Text = (fAlignmentRPI).ToString();
                else textBox_RPI3_AlignmentRPI.Text = temp.ToString();
                textBox_RPI3_RotatingRPI.Text = (fRotatingRPI).ToString();               
            }

            //RPI Mode:OpenLoopMode3
            if (byRPIMode == 3)
            {
                //calculate and show Alignment RPI value in textbox
                fAlignmentRPI = CalcRPIDuty(byValue, 0, 0);
                if (fAlignmentRPI > 0.0f) textBox_RPI3_AlignmentRPI.Text = (fAlignmentRPI).ToString();
                else textBox_RPI3_AlignmentRPI.Text = temp.ToString();
            }

            //RPI3
            m_sMotorParamCfg.m_sRPICfg4.byRPI3SetValue = byValue;

            return result;
        }

        ///RPI-2
        private void textBox_RPI2_SetValue_KeyDown(object sender, KeyEventArgs e)
        {
            //press key-'ENTER'
            if (e.Key == Key.Enter)
            {
                // Validates, then refreshes the RPI2 range and duties and stores the value. An
                // invalid entry stops after the revert.
                int iResult = 0;
                //validate if the input time is valid
                iResult = CheckRPI2Validation();
                if (iResult != 0) return;
                //handle RPI2 voltage range show
                HandleRPI2VoltageRangeShow();
                //show RPI2               
                HandleRPI2Show();
            }            
        }

        private void textBox_RPI2_SetValue_LostFocus(object sender, RoutedEventArgs e)
        {
            int iResult = 0;
            //validate if the input time is valid
            iResult = CheckRPI2Validation();
            if (iResult != 0) return;
            //handle RPI2 voltage range show
            HandleRPI2VoltageRangeShow();
            //show RPI2
            HandleRPI2Show();
        }

        /// <summary>
        /// Same 0–63 rule and revert source as the RPI4 check, applied to the RPI2 box and
        /// byRPI2SetValue.
        /// </summary>
        private int CheckRPI2Validation()
        {
            int result = 0;
            
            string str = textBox_RPI2_SetValue.Text;
            byte byValue = 0;

            //validation check,0~63            
            try
            {
                byValue = byte.Parse(str);
                if (byValue < 0 || byValue > 63)
                {
                    MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                    result = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                result = 1;
            }

            if (result != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_RPI2_SetValue.Text = m_sMotorParamCfg.m_sRPICfg4.byRPI2SetValue.ToString();
                }
                else
                {
                    textBox_RPI2_SetValue.Text = this.FindResource("textBox_RPI2SetValue_Default") as string;
                }
            }

            return result;
        }

        /// <summary>
        /// In mode 2 the RPI2 range shows the band 0.625k–0.86k: voltage index 1 gives "7.5V -
        /// 10.32V" and index 2 gives "3.125V - 4.3V". Mode 3 shows "Under 0.86k", the counterpart
        /// of RPI3's "Above". Modes 0 and 1 write nothing.
        /// </summary>
        private int HandleRPI2VoltageRangeShow()
        {
            int result = 0;
            //show RPI2 voltage range
            string str = null;

            byte byRPIMode = m_sMotorParamCfg.m_sRPICfg4.byRPIMode;
            byte byVoltage = m_sMotorParamCfg.m_sRPICfg4.byVoltage;
                                    
            //RPI Mode:OpenLoopMode0
            if (byRPIMode == 0)
            {
                
            }

            //RPI Mode:OpenLoopMode1
            if (byRPIMode == 1)
            {
                
            }

            //RPI Mode:OpenLoopMode2
            if (byRPIMode == 2)
            {
                float fMinVoltage = 0.0f;
                float fMaxVoltage = 0.0f;

                fMinVoltage = (float)(0.625 * (2 - byVoltage) * 12);
                fMaxVoltage = (float)(0.86 * (2 - byVoltage) * 12);
                str = fMinVoltage + "V - " + fMaxVoltage + "V";
                textBox_RPI2_VoltageRange.Text = str;

                if (byVoltage == 2)
                {
                    fMinVoltage = (float)(0.625 * byVoltage * 2.5);
                    fMaxVoltage = (float)(0.86 * byVoltage * 2.5);
                    str = fMinVoltage + "V - " + fMaxVoltage + "V";
                    textBox_RPI2_VoltageRange.Text = str;                  
                }
            }

            //RPI Mode:OpenLoopMode3
            if (byRPIMode == 3)
            {
                float fVoltage = 0.0f;
                fVoltage = (float)(0.86 * (2 - byVoltage) * 12);
                str = "Under " + fVoltage + "V";
                textBox_RPI2_VoltageRange.Text = str;

                if (byVoltage == 2)
                {
                    fVoltage = (float)(0.86 * byVoltage * 2.5);
                    str = "Under " + fVoltage + "V";
                    textBox_RPI2_VoltageRange.Text = str; 
                }
                    
            }
            
            return 0;
        }

        /// <summary>
        /// In mode 2 RPI2 follows the same rules as RPI3. In mode 3 its rotating duty always adds
        /// 21.25 whatever the RPI offset setting, so set value 8 gives 31.25. Modes 0 and 1 only
        /// store the set value.
        /// </summary>
        private int HandleRPI2Show()
        {
            int result = 0;
            //store
            byte byRPIMode = m_sMotorParamCfg.m_sRPICfg4.byRPIMode;
            byte byVoltage = m_sMotorParamCfg.m_sRPICfg4.byVoltage;
            byte byRPIOffset = m_sMotorParamCfg.m_sRPICfg4.byRPIOffset;
            byte byRPIAlignOffset = m_sMotorParamCfg.m_sRPICfg4.byRPIAlignOffset;
            //show
            string str = textBox_RPI2_SetValue.Text;
            byte byValue = byte.Parse(str);
            ///Alignment RPI
            float fAlignmentRPI = 0.0f;
            ///Rotating RPI
            float fRotatingRPI = 0.0f;
            int temp = 0;
            //RPI Mode:OpenLoopMode0
            if (byRPIMode == 0)
            {

            }

            //RPI Mode:OpenLoopMode1
            if (byRPIMode == 1)
            {

            }

            //RPI Mode:OpenLoopMode2
            if (byRPIMode == 2)
            {               
                //calculate and show Alignment RPI value in textbox
                fAlignmentRPI = CalcRPIDuty(byValue, byRPIAlignOffset, 0);
                fRotatingRPI = CalcRPIDuty(byValue, 0, 0);
                if (fAlignmentRPI > 0.0f) textBox_RPI2_AlignmentRPI.Text = (fAlignmentRPI).ToString();
                else textBox_RPI2_AlignmentRPI.Text = temp.ToString();
                textBox_RPI2_RotatingRPI.Text = (fRotatingRPI).ToString();
                
            }
            //RPI Mode:OpenLoopMode3
            if (byRPIMode == 3)
            {
                //calculate and show Rotating RPI value in textbox
                fRotatingRPI = CalcRPIDuty(byValue, 0, 1);
                textBox_RPI2_RotatingRPI.Text = (fRotatingRPI).ToString();                
            }

            //RPI2
            m_sMotorParamCfg.m_sRPICfg4.byRPI2SetValue = byValue;

            return result;
        }

        //RPI-1
        private void textBox_RPI1_SetValue_KeyDown(object sender, KeyEventArgs e)
        {
            //press key-'ENTER'
            if (e.Key == Key.Enter)
            {
                // Validates, then refreshes the RPI1 range and duties and stores the value. An
                // invalid entry stops after the revert.
                int iResult = 0;
                //validate if the input time is valid
                iResult = CheckRPI1Validation();
                if (iResult != 0) return;
                //handle RPI1 voltage range show
                HandleRPI1VoltageRangeShow();
                //show RPI1               
                HandleRPI1Show();
            }
            
        }

        private void textBox_RPI1_SetValue_LostFocus(object sender, RoutedEventArgs e)
        {
            int iResult = 0;
            //validate if the input time is valid
            iResult = CheckRPI1Validation();
            if (iResult != 0) return;
            //handle RPI1 voltage range show
            HandleRPI1VoltageRangeShow();
            //show RPI1
            HandleRPI1Show();
        }

        /// <summary>
        /// Same 0–63 rule and revert source as the RPI4 check, applied to the RPI1 box and
        /// byRPI1SetValue.
        /// </summary>
        private int CheckRPI1Validation()
        {
            int result = 0;
            
            string str = textBox_RPI1_SetValue.Text;
            byte byValue = 0;
            //validation check,0~63             
            try
            {
                
                byValue = byte.Parse(str);
                if (byValue < 0 || byValue > 63)
                {
                    MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                    result = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                result = 1;
            }

            if (result != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_RPI1_SetValue.Text = m_sMotorParamCfg.m_sRPICfg4.byRPI1SetValue.ToString();
                }
                else
                {
                    textBox_RPI1_SetValue.Text = this.FindResource("textBox_RPI1SetValue_Default") as string;
                }
            }

            return result;
        }

        /// <summary>
        /// The RPI1 range shows "ALL" in mode 0. Mode 2 shows "Under 0.625k", which is 15, 7.5 or
        /// 3.125 V for voltage index 0, 1 or 2, the lowest of the four mode-2 bands. Mode 3 shows
        /// "Under 0.86k". Mode 1 leaves the text that HandleRPITableShow cleared.
        /// </summary>
        private int HandleRPI1VoltageRangeShow()
        {
            int result = 0;
            //show RPI1 voltage range
            string str = null;

            byte byRPIMode = m_sMotorParamCfg.m_sRPICfg4.byRPIMode;
            byte byVoltage = m_sMotorParamCfg.m_sRPICfg4.byVoltage;
            //RPI Mode:OpenLoopMode0
            if (byRPIMode == 0)
            {
                str = "ALL";                
                textBox_RPI1_VoltageRange.Text = str;
            }

            //RPI Mode:OpenLoopMode1
            if (byRPIMode == 1)
            {
                
            }

            //RPI Mode:OpenLoopMode2
            if (byRPIMode == 2)
            {
                float fVoltage = 0.0f;
                fVoltage = (float)(0.625 * (2 - byVoltage) * 12);
                str = "Under " + fVoltage + "V";
                textBox_RPI1_VoltageRange.Text = str;

                if (byVoltage == 2)
                {
                    fVoltage = (float)(0.625 * byVoltage * 2.5);
                    str = "Under " + fVoltage + "V";
                    textBox_RPI1_VoltageRange.Text = str; 
                }
                    
            }

            //RPI Mode:OpenLoopMode3
            if (byRPIMode == 3)
            {
                float fVoltage = 0.0f;
                fVoltage = (float)(0.86 * (2 - byVoltage) * 12);
                str = "Under " + fVoltage + "V";
                textBox_RPI1_VoltageRange.Text = str;

                if(byVoltage == 2)
                {
                    fVoltage = (float)(0.86 * byVoltage * 2.5);
                    str = "Under " + fVoltage + "V";
                    textBox_RPI1_VoltageRange.Text = str; 
                }
                    
            }
            
            return 0;
        }

        /// <summary>
        /// RPI1 duties depend on the mode. Mode 0 shows the alignment duty with the RPI offset
        /// setting. Mode 2 adds a fixed 21.25 to both duties, and the alignment duty also subtracts
        /// the align offset. Mode 3 shows an alignment duty of 1.25 × n + 21.25. Mode 1 computes
        /// nothing, but the parsed value, 0 after HandleRPITableShow, is still stored.
        /// </summary>
        private int HandleRPI1Show()
        {
            int result = 0;
            //store
            byte byRPIMode = m_sMotorParamCfg.m_sRPICfg4.byRPIMode;
            byte byVoltage = m_sMotorParamCfg.m_sRPICfg4.byVoltage;
            byte byRPIOffset = m_sMotorParamCfg.m_sRPICfg4.byRPIOffset;
            byte byRPIAlignOffset = m_sMotorParamCfg.m_sRPICfg4.byRPIAlignOffset;
            //show
            string str = textBox_RPI1_SetValue.Text;
            byte byValue = byte.Parse(str);
            ///Alignment RPI
            float fAlignmentRPI = 0.0f;
            ///Rotating RPI
            float fRotatingRPI = 0.0f;
            int temp = 0;
            //RPI Mode:OpenLoopMode0
            if (byRPIMode == 0)
            {
                //calculate and show Alignment RPI value in textbox
                fAlignmentRPI = CalcRPIDuty(byValue, 0, byRPIOffset);
                // Alignment readouts are clamped to 0 for display only; the stored set value is
                // not affected. Rotating readouts need no clamp, because they use an align offset
                // of 0 and stay at or above 0.
                if (fAlignmentRPI > 0.0f) textBox_RPI1_AlignmentRPI.Text = (fAlignmentRPI).ToString();
                else textBox_RPI1_AlignmentRPI.Text = temp.ToString();                
            }

            //RPI Mode:OpenLoopMode1
            if (byRPIMode == 1)
            {

                
            }

            //RPI Mode:OpenLoopMode2
            if (byRPIMode == 2)
            {
                //calculate and show Alignment RPI value in textbox
                fAlignmentRPI = CalcRPIDuty(byValue, byRPIAlignOffset, 1);
                fRotatingRPI = CalcRPIDuty(byValue, 0, 1);
                if (fAlignmentRPI > 0.0f) textBox_RPI1_AlignmentRPI.Text = (fAlignmentRPI).ToString();
                else textBox_RPI1_AlignmentRPI.Text = temp.ToString();
                textBox_RPI1_RotatingRPI.Text = (fRotatingRPI).ToString();  
            }

            //RPI Mode:OpenLoopMode3
            if (byRPIMode == 3)
            {
                //calculate and show Alignment RPI value in textbox
                fAlignmentRPI = CalcRPIDuty(byValue, 0, 1);
                if (fAlignmentRPI > 0.0f) textBox_RPI1_AlignmentRPI.Text = (fAlignmentRPI).ToString();
                else textBox_RPI1_AlignmentRPI.Text = temp.ToString();

            }

            //RPI1
            m_sMotorParamCfg.m_sRPICfg4.byRPI1SetValue = byValue;

            return result;
        }
    }
}
