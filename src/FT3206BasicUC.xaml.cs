/*
 * Shows a block of motor parameters in a WPF control and keeps them in step with the parameter
 * object held by the main window. Each setting is shown as a combo box whose selected index is the
 * stored byte code, or as a text box holding a byte from 1 to 255. UpdateParaToUI takes the main
 * window's object first. Then UpdateUserConfigToUI fills the lists from stored codes, or
 * LoadDefaultConfig fills them with defaults and pushes the result back through ConverUIToParam.
 * Selection and focus handlers write each change into the shared object. The current mode and two
 * Disable helpers decide whether the restart-count and under-voltage-lock lists can be edited.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.IO.Ports;
using Prod_FT1128Debugger.Properties;


namespace Prod_FT1128Debugger
{
    /// <summary>
    /// FT3206BasicUC.xaml 的交互逻辑
    /// </summary>
    public partial class FT3206BasicUC : UserControl
    {
        /// <summary>
        /// Backing field for mainWindow, set once in the constructor; ConverUIToParam writes the
        /// edited parameters back through it and UpdateParaToUI reads them from it.
        /// </summary>
        private MainWindow m_mainWindow;

        /// <summary>
        /// m_byIsLoadDefault
        /// 0 - 正在加载默认参数
        /// 1 - 正在加载用户参数
        /// </summary>
        private byte m_byIsLoadDefault = 0;         
        /// <summary>
        /// Backing field for m_sMotorParamCfg. It stays null until UpdateParaToUI or the setter
        /// assigns it, and every handler, fill method and ConverUIToParam dereferences it.
        /// </summary>
        private ParamStructureDef m_paramCfg;
        /// <summary>
        /// Mode value checked by the two Disable helpers, where only 3 lets a dependent list be
        /// enabled. EnableAllControls copies it into the application settings.
        /// </summary>
        private byte m_byCurrentMode = (byte)0;

        /// <summary>
        /// The explicit cast throws InvalidCastException if the application's main window is not a
        /// MainWindow. m_byIsLoadDefault starts at 0, so until user parameters are loaded an
        /// invalid stall window entry falls back to the default text "2".
        /// </summary>
        public FT3206BasicUC()
        {
            InitializeComponent();
            mainWindow = (MainWindow)Application.Current.MainWindow;
            m_byIsLoadDefault = 0;
        }

        /// <summary>
        /// Empties the item lists of all the combo boxes, so a later fill starts from zero items
        /// instead of appending a second copy. The two text boxes keep their text. It always
        /// returns true.
        /// </summary>
        public bool ClearUIContent()
        {
            cmb_ZaiboFreq.Items.Clear();
            cmb_HighSpeedMode.Items.Clear();
            cmb_FgRd.Items.Clear();
            cmb_FgMulDiv.Items.Clear();
            cmb_StartLiJu.Items.Clear();
            cmb_StaticAngle.Items.Clear();
            cmb_TiQianAngle.Items.Clear();

            comboBox_LockDetectCnt.Items.Clear();
            cmb_JiaSpeed.Items.Clear();

            cmb_SMin.Items.Clear();
            cmb_SMinDuty.Items.Clear();

            comboBox_NoRestart.Items.Clear();
            cmb_DuZhuanRestartCnt.Items.Clear();

            comboBox_Uvlo.Items.Clear();
            cmb_UnderVolDuZhuan.Items.Clear();

            cmb_StartCycleSel.Items.Clear();
            cmb_StartAngleNarrow.Items.Clear();
            cmb_DualStartEn.Items.Clear();
            cmb_RevRotationDet.Items.Clear();
            cmb_PwmSampleEn.Items.Clear();

            return true;
        }

        /// <summary>
        /// Takes the main window's parameter object as the one this control reads and edits. It
        /// must run before UpdateUserConfigToUI, LoadDefaultConfig or any handler, because those
        /// dereference it. It always returns 0.
        /// </summary>
        public int UpdateParaToUI()
        {
            m_sMotorParamCfg = mainWindow.m_sMotorParamCfg;
            return 0;
        }

        /// <summary>
        /// Fills every list and selects the index equal to the stored byte code, so item order must
        /// match the code numbering. Unlike LoadDefaultConfig it does not call ClearUIContent, so
        /// the lists must be cleared first or the items are added twice. Setting m_byIsLoadDefault
        /// to 1 makes CheckStallZcpWindowValidation restore the stored value instead of "2".
        /// </summary>
        public bool UpdateUserConfigToUI()
        {
            int i = 0;
            float fiLishuTemp = 0;

            string strTemp;
            
            m_byIsLoadDefault = (byte)1;

            //////////////////////////////////////
            //基本配置区
            //////////////////////////////////////
            for (i = 0; i < 2; i++)
            {
                strTemp = "ZaiBoFreq" + i;
                // Resource keys are built as a prefix plus the index, for example "ZaiBoFreq0" and
                // "ZaiBoFreq1". FindResource throws if a key is missing, and the cast requires the
                // resource to be a string.
                cmb_ZaiboFreq.Items.Add((string)this.FindResource(strTemp));
            }
            cmb_ZaiboFreq.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byZaiBoFreq;

            cmb_HighSpeedMode.Items.Add("< 400Hz");
            cmb_HighSpeedMode.Items.Add("> 400Hz");
            cmb_HighSpeedMode.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byHighSpeed;



            for (i = 0; i < 2; i++)
            {
                strTemp = "FgRd" + i;
                cmb_FgRd.Items.Add((string)this.FindResource(strTemp));
            }
            cmb_FgRd.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byFgRdCfg;

           
            for (i = 0; i < 9; i++)
            {
                strTemp = "FGMulDiv" + i;
                cmb_FgMulDiv.Items.Add((string)this.FindResource(strTemp));
            }
            cmb_FgMulDiv.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byFGMulDiv;

           
            for (i = 0; i < 8; i++)
            {
                strTemp = "StaticAngle" + i;
                cmb_StaticAngle.Items.Add((string)this.FindResource(strTemp));
            }
            cmb_StaticAngle.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byStaticAngle;



            for (i = 0; i < 64; i++)
            {
                // Start torque labels run from 21.25% to 100% in steps of 1.25%. For example,
                // index 0 gives 0.2125*100 = 21.25%, index 4 gives (0.2125+0.05)*100 = 26.25%, and
                // index 63 gives (0.2125+0.7875)*100 = 100%.
                fiLishuTemp = (float)((0.2125 + i * 0.0125) * 100);
                strTemp = fiLishuTemp.ToString() + "%";
                cmb_StartLiJu.Items.Add(strTemp);
            }
            cmb_StartLiJu.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byStartLiJu;

            // The start frequency is shown as its raw decimal byte value, not as a list index.
            textBox_StartFreq.Text = m_sMotorParamCfg.m_sFocParamCfg.byStartFreq.ToString();

           
            for (i = 1; i < 64; i++)
            {
                strTemp = i.ToString();
                // Labels start at "1" while the stored code is the index, so the code is one less
                // than the shown count. For example, code 17 shows "18".
                comboBox_LockDetectCnt.Items.Add(strTemp);
            }
            comboBox_LockDetectCnt.SelectedIndex = m_sMotorParamCfg.m_sFocParamCfg.byLockDetectCycleCnt;


            comboBox_NoRestart.Items.Add((string)this.FindResource("LockStartEn0"));
            comboBox_NoRestart.Items.Add((string)this.FindResource("LockStartEn1"));
            comboBox_NoRestart.SelectedIndex = m_sMotorParamCfg.m_sFocParamCfg.byLockRestartEn;
            // Sets the enabled state of the restart-count list from the loaded code straight away,
            // because comboBox_NoRestart_SelectionChanged runs only if the selection actually
            // changes.
            DisablDuZhanStartCheck1Box((byte)m_sMotorParamCfg.m_sFocParamCfg.byLockRestartEn);


           
            cmb_DuZhuanRestartCnt.Items.Add((string)this.FindResource("LockStartCnt0"));
            cmb_DuZhuanRestartCnt.Items.Add((string)this.FindResource("LockStartCnt1"));
            cmb_DuZhuanRestartCnt.Items.Add((string)this.FindResource("LockStartCnt2"));
            cmb_DuZhuanRestartCnt.Items.Add((string)this.FindResource("LockStartCnt3"));
            cmb_DuZhuanRestartCnt.SelectedIndex = m_sMotorParamCfg.m_sFocParamCfg.byLockRestartCnt;


            for (i = 1; i < 64; i++)
            {
                strTemp = i.ToString();
                cmb_JiaSpeed.Items.Add(strTemp);
            }
            cmb_JiaSpeed.SelectedIndex = m_sMotorParamCfg.m_sFocParamCfg.byJiaSpeed;


            for (i = 0; i < 64; i++)
            {
                // Lead angle labels are index degrees, so code 4 shows "4°".
                strTemp = i.ToString() + "°";
                cmb_TiQianAngle.Items.Add(strTemp);
            }
            cmb_TiQianAngle.SelectedIndex = m_sMotorParamCfg.m_sFocParamCfg.byLeadAngle;


            cmb_SMin.Items.Add((string)this.FindResource("SMinMode0"));
            cmb_SMin.Items.Add((string)this.FindResource("SMinMode1"));
            cmb_SMin.SelectedIndex = m_sMotorParamCfg.m_sFocParamCfg.bySMinMode;


            for (i = 0; i < 16; i++)
            {
                // Minimum duty labels run in 2.5% steps from 0% at index 0 to 37.5% at index 15.
                // For example, code 4 gives 0.025*4*100 = 10%.
                fiLishuTemp = (float)((0.025 * i) * 100);
                strTemp = fiLishuTemp.ToString() + "%";
                cmb_SMinDuty.Items.Add(strTemp);
            }
            cmb_SMinDuty.SelectedIndex = m_sMotorParamCfg.m_sFocParamCfg.bySMinDuty;


            // The resources are added in the opposite order to comboBox_NoRestart ("LockStartEn1"
            // first). This means index 0 here carries the text that index 1 carries in the restart
            // list.
            comboBox_Uvlo.Items.Add((string)this.FindResource("LockStartEn1"));
            comboBox_Uvlo.Items.Add((string)this.FindResource("LockStartEn0"));
            comboBox_Uvlo.SelectedIndex = m_sMotorParamCfg.m_sFocParamCfg.byUnderVolProtect;
            // With code 0 and mode 3 this enables the under-voltage lock list; any other code
            // disables it.
            DisableUnderVolCheck1Box((byte)m_sMotorParamCfg.m_sFocParamCfg.byUnderVolProtect);


            cmb_UnderVolDuZhuan.Items.Add((string)this.FindResource("UnderVolLock0"));
            cmb_UnderVolDuZhuan.Items.Add((string)this.FindResource("UnderVolLock1"));
            cmb_UnderVolDuZhuan.SelectedIndex = m_sMotorParamCfg.m_sFocParamCfg.byUnderVolLock;


            //for normal startup mode
            for (i = 0; i < 4; i++)
            {
                strTemp = (i+1).ToString();
                cmb_StartCycleSel.Items.Add(strTemp);
            }
            // Labels are index+1, so code 0 shows "1" and code 3 shows "4".
            cmb_StartCycleSel.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byStartCycleSel;
            cmb_StartAngleNarrow.Items.Add((string)this.FindResource("StartAngleNarrow0"));
            cmb_StartAngleNarrow.Items.Add((string)this.FindResource("StartAngleNarrow1"));
            cmb_StartAngleNarrow.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byStartAngleNarrow;
            cmb_DualStartEn.Items.Add((string)this.FindResource("DualStartEn0"));
            cmb_DualStartEn.Items.Add((string)this.FindResource("DualStartEn1"));
            cmb_DualStartEn.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byDualStartEn;

            cmb_RevRotationDet.Items.Add((string)this.FindResource("RevRotationDet0"));
            cmb_RevRotationDet.Items.Add((string)this.FindResource("RevRotationDet1"));
            cmb_RevRotationDet.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byRevRotationDet;

            // The stall window is shown as its raw byte value and checked by
            // CheckStallZcpWindowValidation when edited.
            textBox_StallZcpWindow.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.byStallZcpWindow.ToString();

            // Fixed English labels are used, where index 0 means "Disable" and index 1 means
            // "Enable".
            cmb_PwmSampleEn.Items.Add("Disable");
            cmb_PwmSampleEn.Items.Add("Enable");
            cmb_PwmSampleEn.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byPwmSampleEn;

            InitStatusReg();
            return true;
        }

        public void InitStatusReg()
        {
        }

        /// <summary>
        /// Rebuilds all lists with default selections and then copies them into the parameter
        /// object and the main window through ConverUIToParam. For this reason m_sMotorParamCfg
        /// must already be set. It always returns true unless a resource lookup or parse throws.
        /// </summary>
        public bool LoadDefaultConfig()
        {
            int i = 0;
            float fiLishuTemp = 0;

            string strTemp;

            ClearUIContent();

            // Marks defaults as loaded, so invalid stall window input reverts to "2".
            m_byIsLoadDefault = (byte)0;

            //////////////////////////////////////
            //基本配置区
            //////////////////////////////////////
            for (i = 0; i < 2; i++)
            {
                strTemp = "ZaiBoFreq" + i;
                cmb_ZaiboFreq.Items.Add((string)this.FindResource(strTemp));
            }
            cmb_ZaiboFreq.SelectedIndex = 1;

            cmb_HighSpeedMode.Items.Add("< 400Hz");
            cmb_HighSpeedMode.Items.Add("> 400Hz");
            cmb_HighSpeedMode.SelectedIndex = 1;

            for (i = 0; i < 2; i++)
            {
                strTemp = "FgRd" + i;
                cmb_FgRd.Items.Add((string)this.FindResource(strTemp));
            }
            cmb_FgRd.SelectedIndex = 0;

           
            for (i = 0; i < 9; i++)
            {
                strTemp = "FGMulDiv" + i;
                cmb_FgMulDiv.Items.Add((string)this.FindResource(strTemp));
            }
            cmb_FgMulDiv.SelectedIndex = 0;

           
            for (i = 0; i < 8; i++)
            {
                strTemp = "StaticAngle" + i;
                cmb_StaticAngle.Items.Add((string)this.FindResource(strTemp));
            }
            cmb_StaticAngle.SelectedIndex = 4;



            for (i = 0; i < 64; i++)
            {
                fiLishuTemp = (float)((0.2125 + i * 0.0125) * 100);
                strTemp = fiLishuTemp.ToString() + "%";
                cmb_StartLiJu.Items.Add(strTemp);
            }
            // Index 63 selects the last entry, 100%.
            cmb_StartLiJu.SelectedIndex = 63;

            // This resource text is later parsed by byte.Parse in ConverUIToParam, so it must be a
            // decimal integer from 0 to 255.
            textBox_StartFreq.Text = (string)this.FindResource("StartDetectFreq");

           
            for (i = 1; i < 64; i++)
            {
                strTemp = i.ToString();
                comboBox_LockDetectCnt.Items.Add(strTemp);
            }
            // Code 17 shows "18" in the list.
            comboBox_LockDetectCnt.SelectedIndex = 17;


            comboBox_NoRestart.Items.Add((string)this.FindResource("LockStartEn0"));
            comboBox_NoRestart.Items.Add((string)this.FindResource("LockStartEn1"));
            comboBox_NoRestart.SelectedIndex = 0;
            // Code 0 keeps the restart-count list disabled in every mode.
            DisablDuZhanStartCheck1Box(0);


           
            cmb_DuZhuanRestartCnt.Items.Add((string)this.FindResource("LockStartCnt0"));
            cmb_DuZhuanRestartCnt.Items.Add((string)this.FindResource("LockStartCnt1"));
            cmb_DuZhuanRestartCnt.Items.Add((string)this.FindResource("LockStartCnt2"));
            cmb_DuZhuanRestartCnt.Items.Add((string)this.FindResource("LockStartCnt3"));
            cmb_DuZhuanRestartCnt.SelectedIndex = 0;


            for (i = 1; i < 64; i++)
            {
                strTemp = i.ToString();
                cmb_JiaSpeed.Items.Add(strTemp);
            }
            // Code 7 shows "8", because the labels start at 1.
            cmb_JiaSpeed.SelectedIndex = 7;


            for (i = 0; i < 64; i++)
            {
                strTemp = i.ToString() + "°";
                cmb_TiQianAngle.Items.Add(strTemp);
            }
            // Code 4 shows "4°".
            cmb_TiQianAngle.SelectedIndex = 4;


            cmb_SMin.Items.Add((string)this.FindResource("SMinMode0"));
            cmb_SMin.Items.Add((string)this.FindResource("SMinMode1"));
            cmb_SMin.SelectedIndex = 1;


            for (i = 0; i < 16; i++)
            {
                fiLishuTemp = (float)((0.025 * i) * 100);
                strTemp = fiLishuTemp.ToString() + "%";
                cmb_SMinDuty.Items.Add(strTemp);
            }
            // Code 4 shows 10%.
            cmb_SMinDuty.SelectedIndex = 4;


            comboBox_Uvlo.Items.Add((string)this.FindResource("LockStartEn1"));
            comboBox_Uvlo.Items.Add((string)this.FindResource("LockStartEn0"));
            comboBox_Uvlo.SelectedIndex = 1;
            // Code 1 disables the under-voltage lock list in every mode.
            DisableUnderVolCheck1Box(1);


            cmb_UnderVolDuZhuan.Items.Add((string)this.FindResource("UnderVolLock0"));
            cmb_UnderVolDuZhuan.Items.Add((string)this.FindResource("UnderVolLock1"));
            cmb_UnderVolDuZhuan.SelectedIndex = 1;


            //for normal startup mode
            for (i = 0; i < 4; i++)
            {
                strTemp = (i + 1).ToString();
                cmb_StartCycleSel.Items.Add(strTemp);
            }
            cmb_StartCycleSel.SelectedIndex = 0;
            cmb_StartAngleNarrow.Items.Add((string)this.FindResource("StartAngleNarrow0"));
            cmb_StartAngleNarrow.Items.Add((string)this.FindResource("StartAngleNarrow1"));
            cmb_StartAngleNarrow.SelectedIndex = 0;
            cmb_DualStartEn.Items.Add((string)this.FindResource("DualStartEn0"));
            cmb_DualStartEn.Items.Add((string)this.FindResource("DualStartEn1"));
            cmb_DualStartEn.SelectedIndex = 1;

            cmb_RevRotationDet.Items.Add((string)this.FindResource("RevRotationDet0"));
            cmb_RevRotationDet.Items.Add((string)this.FindResource("RevRotationDet1"));
            cmb_RevRotationDet.SelectedIndex = 0;

            // The default "2" is the same text that CheckStallZcpWindowValidation restores when
            // defaults are loaded.
            textBox_StallZcpWindow.Text = "2";

            cmb_PwmSampleEn.Items.Add("Disable");
            cmb_PwmSampleEn.Items.Add("Enable");
            cmb_PwmSampleEn.SelectedIndex = 0;

            // Pushes the freshly chosen defaults into the parameter object and the main window, so
            // both match the screen.
            ConverUIToParam();

            return true;
        }

        /// <summary>
        /// Copies every list index and parsed text box into the parameter object and then hands
        /// that object to the main window. A list with no selection has SelectedIndex -1, which the
        /// unchecked cast stores as 255. It always returns true unless a parse throws.
        /// </summary>
        public bool ConverUIToParam()
        {
            //////////////////////////////////////
            //基本配置区
            //////////////////////////////////////
            m_sMotorParamCfg.m_sMotorParamHwCfg.byZaiBoFreq = (byte)cmb_ZaiboFreq.SelectedIndex;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byHighSpeed= (byte)cmb_HighSpeedMode.SelectedIndex;          
            m_sMotorParamCfg.m_sMotorParamHwCfg.byFgRdCfg = (byte)cmb_FgRd.SelectedIndex;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byFGMulDiv = (byte)cmb_FgMulDiv.SelectedIndex;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byStaticAngle = (byte)cmb_StaticAngle.SelectedIndex;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byStartLiJu = (byte)cmb_StartLiJu.SelectedIndex;
            // byte.Parse throws FormatException or OverflowException for text that is not a
            // decimal from 0 to 255. Nothing here catches that exception.
            m_sMotorParamCfg.m_sFocParamCfg.byStartFreq = byte.Parse(textBox_StartFreq.Text);
            m_sMotorParamCfg.m_sFocParamCfg.byLockDetectCycleCnt = (byte)comboBox_LockDetectCnt.SelectedIndex;
            m_sMotorParamCfg.m_sFocParamCfg.byLockRestartEn = (byte)0;
            m_sMotorParamCfg.m_sFocParamCfg.byLockRestartEn = (byte)comboBox_NoRestart.SelectedIndex;
            m_sMotorParamCfg.m_sFocParamCfg.byLockRestartCnt = (byte)cmb_DuZhuanRestartCnt.SelectedIndex;
            m_sMotorParamCfg.m_sFocParamCfg.byJiaSpeed = (byte)cmb_JiaSpeed.SelectedIndex;
            m_sMotorParamCfg.m_sFocParamCfg.byLeadAngle = (byte)cmb_TiQianAngle.SelectedIndex;
            m_sMotorParamCfg.m_sFocParamCfg.bySMinMode = (byte)cmb_SMin.SelectedIndex;
            m_sMotorParamCfg.m_sFocParamCfg.bySMinDuty = (byte)cmb_SMinDuty.SelectedIndex;
            m_sMotorParamCfg.m_sFocParamCfg.byUnderVolProtect = 1;
            m_sMotorParamCfg.m_sFocParamCfg.byUnderVolProtect = (byte)comboBox_Uvlo.SelectedIndex;
            m_sMotorParamCfg.m_sFocParamCfg.byUnderVolLock = (byte)cmb_UnderVolDuZhuan.SelectedIndex;

            //for normal startup mode
            m_sMotorParamCfg.m_sMotorParamHwCfg.byStartCycleSel = (byte)cmb_StartCycleSel.SelectedIndex;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byStartAngleNarrow = (byte)cmb_StartAngleNarrow.SelectedIndex;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byDualStartEn = (byte)cmb_DualStartEn.SelectedIndex;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byRevRotationDet = (byte)cmb_RevRotationDet.SelectedIndex;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byStallZcpWindow = byte.Parse(textBox_StallZcpWindow.Text);

            m_sMotorParamCfg.m_sMotorParamHwCfg.byPwmSampleEn = (byte)cmb_PwmSampleEn.SelectedIndex;

            // Publishes the edited object as the main window's parameter set.
            mainWindow.m_sMotorParamCfg = m_sMotorParamCfg;

            return true;
        }

        /// <summary>
        /// Only stores the mode. Enabling of dependent lists follows it on the next change or on
        /// EnableAllControls.
        /// </summary>
        public int SetCurrentMode(byte byMode)
        {
            m_byCurrentMode = byMode;
            return 0;
        }

        /// <summary>
        /// Enables the restart-count list only when the mode is 3 and the restart code is 1. Every
        /// other combination disables it. For example, mode 3 with code 0 disables it, and mode 2
        /// with code 1 disables it.
        /// </summary>
        public void DisablDuZhanStartCheck1Box(byte byChecked)
        {
            bool bIsEnable = false;
            if (m_byCurrentMode == 3)
            {
                if (byChecked == 1)
                    bIsEnable = true;
            }
            else
                bIsEnable = false;

            cmb_DuZhuanRestartCnt.IsEnabled = bIsEnable;
            return;
        }

        /// <summary>
        /// Uses the opposite code from the restart helper. In mode 3, code 0 enables the
        /// under-voltage lock list and code 1 disables it, and any other mode disables it.
        /// </summary>
        private void DisableUnderVolCheck1Box(byte byChecked)
        {
            bool bIsEnable = false;
            if (m_byCurrentMode == 3)
            {
                if (byChecked == 1)
                    bIsEnable = false;
                else
                    bIsEnable = true;
            }
            else
                bIsEnable = false;

            cmb_UnderVolDuZhuan.IsEnabled = bIsEnable;
            return;
        }

        /// <summary>
        /// Enables or disables every editable control together and records the current mode in
        /// Settings.Default.CurrentMode. The two dependent lists follow their parent selection
        /// without the mode-3 check used by the Disable helpers. It always returns 0.
        /// </summary>
        public int EnableAllControls(bool bChecked)
        {
            Settings.Default.CurrentMode = m_byCurrentMode;

            cmb_ZaiboFreq.IsEnabled = bChecked;
            cmb_HighSpeedMode.IsEnabled = bChecked;
            cmb_FgRd.IsEnabled = bChecked;
            cmb_FgMulDiv.IsEnabled = bChecked;
            cmb_StartLiJu.IsEnabled = bChecked;
            cmb_StaticAngle.IsEnabled = bChecked;
            cmb_TiQianAngle.IsEnabled = bChecked;
            textBox_StartFreq.IsEnabled = bChecked;
            comboBox_LockDetectCnt.IsEnabled = bChecked;
            cmb_JiaSpeed.IsEnabled = bChecked;
            cmb_SMin.IsEnabled = bChecked;
            cmb_SMinDuty.IsEnabled = bChecked;

            comboBox_NoRestart.IsEnabled = bChecked;

            cmb_StartCycleSel.IsEnabled = bChecked;
            cmb_StartAngleNarrow.IsEnabled = bChecked;
            cmb_DualStartEn.IsEnabled = bChecked;
            cmb_RevRotationDet.IsEnabled = bChecked;
            textBox_StallZcpWindow.IsEnabled = bChecked;
            cmb_PwmSampleEn.IsEnabled = bChecked;

            // When enabling, the restart-count list is switched on only if restart index 1 is
            // selected. Otherwise its enabled state is left as it was.
            if (bChecked)
            {
                if (comboBox_NoRestart.SelectedIndex == 1)
                {
                    cmb_DuZhuanRestartCnt.IsEnabled = true;
                }
            }
            else
            {
                cmb_DuZhuanRestartCnt.IsEnabled = bChecked;
            }

            comboBox_Uvlo.IsEnabled = bChecked;

            // When enabling, under-voltage index 1 disables the lock list and any other index
            // enables it, which matches DisableUnderVolCheck1Box apart from its mode check.
            if (bChecked)
            {
                if (comboBox_Uvlo.SelectedIndex == 1)
                {
                    cmb_UnderVolDuZhuan.IsEnabled = false;
                }
                else
                {
                    cmb_UnderVolDuZhuan.IsEnabled = true;
                }
            }
            else
            {
                cmb_UnderVolDuZhuan.IsEnabled = bChecked;
            }

            return 0;
        }

        /// <summary>
        /// This handler and the similar ones below store the new selected index directly as the
        /// byte code. Clearing a list leaves SelectedIndex at -1, which this cast stores as 255.
        /// </summary>
        private void cmb_ZaiboFreq_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byZaiBoFreq = (byte)cmb_ZaiboFreq.SelectedIndex;
        }

        private void cmb_HighSpeedMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byHighSpeed = (byte)cmb_HighSpeedMode.SelectedIndex;
        }

        private void cmb_FgRd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byFgRdCfg = (byte)cmb_FgRd.SelectedIndex;
        }

        private void cmb_FgMulDiv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byFGMulDiv = (byte)cmb_FgMulDiv.SelectedIndex;
        }

        private void cmb_StartLiJu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byStartLiJu = (byte)cmb_StartLiJu.SelectedIndex;
        }

        private void cmb_StaticAngle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byStaticAngle = (byte)cmb_StaticAngle.SelectedIndex;
        }

        private void cmb_TiQianAngle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.byLeadAngle = (byte)cmb_TiQianAngle.SelectedIndex;
        }

        private void comboBox_LockDetectCnt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.byLockDetectCycleCnt = (byte)comboBox_LockDetectCnt.SelectedIndex;
        }

        private void cmb_JiaSpeed_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.byJiaSpeed = (byte)cmb_JiaSpeed.SelectedIndex;
        }

        private void cmb_SMin_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.bySMinMode = (byte)cmb_SMin.SelectedIndex;
        }

        private void cmb_SMinDuty_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.bySMinDuty = (byte)cmb_SMinDuty.SelectedIndex;
        }

        private void cmb_DuZhuanRestartCnt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.byLockRestartCnt = (byte)cmb_DuZhuanRestartCnt.SelectedIndex;
        }

        private void cmb_UnderVolDuZhuan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.byUnderVolLock = (byte)cmb_UnderVolDuZhuan.SelectedIndex;
        }

        private void textBox_StartFreq_KeyUp(object sender, KeyEventArgs e)
        {
            var key = e.Key;
        }

        /// <summary>
        /// Checks the start frequency when the box loses focus. A valid value is stored, and an
        /// invalid one puts back the last stored value. For example, "12" stores 12, while "0"
        /// shows the message and reverts.
        /// </summary>
        private void textBox_StartFreq_LostFocus(object sender, RoutedEventArgs e)
        {
            int iReturn = 0;
            byte byStartFreq = 0;
            string strText = textBox_StartFreq.Text;

            try
            {
                byStartFreq = byte.Parse(strText);
                // byte.Parse already throws for text above 255, such as "300", or for text that is
                // not a number, and those cases go to the catch. This test therefore rejects only
                // 0.
                if ((byStartFreq < 1)
                    || (byStartFreq > 255))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 255.");
                    iReturn = 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 255.");
                iReturn = 1;
            }

            if (iReturn != 0)
            {
                // Both branches restore the last stored start frequency, whichever parameter set
                // was loaded.
                if (m_byIsLoadDefault == (byte)1)
                    textBox_StartFreq.Text = m_sMotorParamCfg.m_sFocParamCfg.byStartFreq.ToString();
                else
                    textBox_StartFreq.Text = m_sMotorParamCfg.m_sFocParamCfg.byStartFreq.ToString();
            }
            else
                m_sMotorParamCfg.m_sFocParamCfg.byStartFreq = byStartFreq;
        }

        /// <summary>
        /// Stores the restart code and then updates whether the restart-count list may be edited
        /// under the current mode.
        /// </summary>
        private void comboBox_NoRestart_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.byLockRestartEn = (byte)comboBox_NoRestart.SelectedIndex;
            DisablDuZhanStartCheck1Box(m_sMotorParamCfg.m_sFocParamCfg.byLockRestartEn);
        }

        /// <summary>
        /// Stores the under-voltage code and then updates the lock list under the current mode,
        /// using the inverted rule of DisableUnderVolCheck1Box.
        /// </summary>
        private void comboBox_Uvlo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.byUnderVolProtect = (byte)comboBox_Uvlo.SelectedIndex;
            DisableUnderVolCheck1Box(m_sMotorParamCfg.m_sFocParamCfg.byUnderVolProtect);
        }

        /// <summary>
        /// Exposes the main window reference that the constructor sets.
        /// </summary>
        public MainWindow mainWindow
        {
            get { return this.m_mainWindow; }
            set { this.m_mainWindow = value; }
        }

        /// <summary>
        /// Exposes the parameter object that all handlers write to. Setting it replaces the object
        /// edited from then on.
        /// </summary>
        public ParamStructureDef m_sMotorParamCfg
        {
            get { return this.m_paramCfg; }
            set { this.m_paramCfg = value; }
        }

        //for normal startup mode
        private void cmb_StartCycleSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byStartCycleSel = (byte)cmb_StartCycleSel.SelectedIndex;
        }

        private void cmb_StartAngleNarrow_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byStartAngleNarrow = (byte)cmb_StartAngleNarrow.SelectedIndex;
        }

        private void cmb_DualStartEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byDualStartEn = (byte)cmb_DualStartEn.SelectedIndex;
        }

        private void cmb_RevRotationDet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byRevRotationDet = (byte)cmb_RevRotationDet.SelectedIndex;
        }

        /// <summary>
        /// Pressing Return validates the stall window text and stores it only when
        /// CheckStallZcpWindowValidation returns 0. On failure the text has already been reset and
        /// nothing is stored.
        /// </summary>
        private void textBox_StallZcpWindow_KeyDown(object sender, KeyEventArgs e)
        {
            int iReturn;
            if (e.Key == Key.Return)
            {
                iReturn = 0;

                iReturn = CheckStallZcpWindowValidation();
                if (iReturn != 0)
                    return;

                m_sMotorParamCfg.m_sMotorParamHwCfg.byStallZcpWindow = byte.Parse(textBox_StallZcpWindow.Text);
            }
        }

        /// <summary>
        /// Runs the same validation as Return when focus leaves. It stores the value only if the
        /// validation returns 0.
        /// </summary>
        private void textBox_StallZcpWindow_LostFocus(object sender, RoutedEventArgs e)
        {
            int iReturn = 0;
            iReturn=CheckStallZcpWindowValidation();
            if (iReturn != 0)
                return;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byStallZcpWindow = byte.Parse(textBox_StallZcpWindow.Text);
        }

        /// <summary>
        /// Returns 0 for text that parses to a byte from 1 to 255, and returns 1 after showing a
        /// message otherwise. On failure it resets the text: to the stored value after user
        /// parameters were loaded, or to the default "2" after defaults. byte.Parse rejects values
        /// above 255 by throwing, so the range test itself catches only 0.
        /// </summary>
        private int CheckStallZcpWindowValidation()
        {
            int iReturn=0;
            string strText = textBox_StallZcpWindow.Text;
            byte byStallZcpWindow;
            try
            {
                byStallZcpWindow = byte.Parse(strText);
                if ((byStallZcpWindow < 1)
                    || (byStallZcpWindow > 255))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 255.");
                    iReturn = 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 255.");
                iReturn = 1;
            }

            if (iReturn != 0)
            {
                // The restored text is not written back to the parameter object here. Both callers
                // return without storing when the result is nonzero.
                if (m_byIsLoadDefault == (byte)1)
                    textBox_StallZcpWindow.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.byStallZcpWindow.ToString();
                else
                    textBox_StallZcpWindow.Text = "2";
            }

            return iReturn;
        }

        private void cmb_PwmSampleEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byPwmSampleEn = (byte)cmb_PwmSampleEn.SelectedIndex;
        }
    }
}
