/*
 * Edits the closed-loop settings in the main window's motor parameter set: voltage range, low
 * voltage, slope duty and hysteresis, sync mode, PI gains, PI update period, PI ratio and clock
 * coefficient. UpdateParaToUI takes the parameter object from the main window.
 * UpdateUserConfigToUI or LoadDefaultConfig then fills the boxes, and ConverUIToParam parses every
 * box back and hands the object to the main window. Between those calls, selection, Enter-key and
 * lost-focus handlers check single fields, write them straight into m_sMotorParamCfg, refresh the
 * derived RPM and duty displays, and rebuild the curve element in gridCLCurve. Raw voltage values
 * are shown beside a display value of raw × (1 + byCL100Rpm) × 45, and the mouse handler reads a
 * PWM/RPM pair off the plotted area.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// BELBERO_MVCloseLoopUC.xaml 的交互逻辑
    /// </summary>
    public partial class BELBERO_MVCloseLoopUC : UserControl
    {
        /// <summary>
        /// Main window whose m_sMotorParamCfg is read by UpdateParaToUI and replaced by
        /// ConverUIToParam; it is set once in the constructor through the mainWindow property.
        /// </summary>
        private MainWindow _mainWindow;
        /// <summary>
        /// Backing field of m_sMotorParamCfg. Every fill, refresh and event method dereferences it,
        /// so UpdateParaToUI has to run before any of them.
        /// </summary>
        private ParamStructureDef _motorParaCfg;

        /// <summary>
        /// Decides what a failed field check restores. A value of 1, set by UpdateUserConfigToUI,
        /// puts back the value kept in m_sMotorParamCfg. A value of 0, from construction or
        /// LoadDefaultConfig, puts back the matching default string from the XAML resources.
        /// </summary>
        private byte m_byIsLoadDefault = 0;
        /// <summary>
        /// Holds the mode passed to SetCurrentMode.
        /// </summary>
        private byte m_byCurrentMode = 0;

        public BELBERO_MVCloseLoopUC()
        {
            InitializeComponent();

            // The direct cast throws if the application's main window is of a type other than
            // MainWindow.
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            m_byIsLoadDefault = 0;
        }

        #region "public - function"

        // Clear UI Content
        public bool ClearUIContent()
        {
            // The fill methods only append items, so the four combo boxes must be emptied before
            // another fill or their lists would repeat. LoadDefaultConfig calls this itself, but
            // UpdateUserConfigToUI does not. Clearing also drops each SelectedIndex to -1, which
            // the selection handlers see as 255.
            comboBox_HysterSel.Items.Clear();
            comboBox_CloseLoopMode.Items.Clear();
            comboBox_PiRatio.Items.Clear();
            comboBox_ClkCoffSet.Items.Clear();
            return true;
        }

        #region "Function for m_sMotorParamCfg"

        // Update Motor Configuration(Short Brake) to USB Debugger UI
        public int UpdateParaToUI()
        {
            // Must run before UpdateUserConfigToUI, LoadDefaultConfig, RefreshCloseLoopUI or any
            // handler, since all of them read fields through m_sMotorParamCfg.
            m_sMotorParamCfg = mainWindow.m_sMotorParamCfg;
            return 0;
        }
        
        #endregion "Function for m_sMotorParamCfg"

        #region "(6346) Function for m_sUserOption"

        // Update User Configuration to USB Debugger UI
        public bool UpdateUserConfigToUI()
        {
            // Fills every box from the stored configuration. The combo boxes are appended to, not
            // rebuilt, so ClearUIContent is expected to run first. Setting the flag to 1 makes
            // later failed checks restore these stored values.
            int i = 0;

            // Add(2014-12-13) Check if in Load Default
            m_byIsLoadDefault = 1;
            // 1.0.4.10 should reset!
            m_sMotorParamCfg.m_sCloseloopCfg3.byRunStopChFlag = 0;

            string nString;

            // Display values use raw × (1 + byCL100Rpm) × 45. For example, byVRange 16 with
            // byCL100Rpm 1 gives 16 × 2 × 45 = 1440.
            byte byVRange = m_sMotorParamCfg.m_sCloseloopCfg3.byVRange;
            byte by100Rpm = m_sMotorParamCfg.m_sOtherCfg3.byCL100Rpm;
            textBox_VRange.Text = byVRange.ToString();
            // The product is computed as int and cast to ushort. When byCL100Rpm is above 4, a raw
            // 255 exceeds 65535 (255 × 6 × 45 = 68850), and in the default unchecked context the
            // cast keeps only the low 16 bits.
            ushort nVRangeDisplay = (ushort)(byVRange * (1 + by100Rpm) * 45);
            textBox_VRange_Display.Text = nVRangeDisplay.ToString();

            byte byVLow = m_sMotorParamCfg.m_sCloseloopCfg3.byVLow;
            textBox_VLow.Text = byVLow.ToString();
            ushort nVLowDisplay = (ushort)(byVLow * (1 + by100Rpm) * 45);
            textBox_VLow_Display.Text = nVLowDisplay.ToString();

            byte byVLowDuty = m_sMotorParamCfg.m_sCloseloopCfg3.byVLowDuty;
            // The duty display box is not written here; DisplaySminDuty, reached through
            // HandleSminDutyShow, fills it from the stored duty.
            textBox_VLowDuty.Text = byVLowDuty.ToString();

            byte byCL_Hyster_Sel = m_sMotorParamCfg.m_sCloseloopCfg3.byCloseLoopHysterSel;

            comboBox_HysterSel.Items.Add((String)this.FindResource("HysterSel0"));
            comboBox_HysterSel.Items.Add((String)this.FindResource("HysterSel1"));
            // A stored value of 0 or 1 picks one of the two resource strings just added.
            comboBox_HysterSel.SelectedIndex = (int)m_sMotorParamCfg.m_sCloseloopCfg3.byCloseLoopHysterSel;

            comboBox_CloseLoopMode.Items.Add((String)this.FindResource("CloseloopMode0"));
            comboBox_CloseLoopMode.Items.Add((String)this.FindResource("CloseloopMode1"));
            comboBox_CloseLoopMode.SelectedIndex = (int)m_sMotorParamCfg.m_sCloseloopCfg3.bySminMode;

            byte byKp = m_sMotorParamCfg.m_sCloseloopCfg3.byKp;
            textBox_Kp.Text = byKp.ToString();
            byte byKi = m_sMotorParamCfg.m_sCloseloopCfg3.byKi;
            textBox_Ki.Text = byKi.ToString();

            byte byPiUpdate = m_sMotorParamCfg.m_sCloseloopCfg3.byPiUpdate;
            textBox_PiUpdate.Text = byPiUpdate.ToString();

            comboBox_PiRatio.Items.Add((String)this.FindResource("PiRatio0"));
            comboBox_PiRatio.Items.Add((String)this.FindResource("PiRatio1"));
            // The stored byte is used directly as the item index, so 0 and 1 are the values that
            // match the two entries.
            comboBox_PiRatio.SelectedIndex = m_sMotorParamCfg.m_sCloseloopCfg3.byPiRation;

            // Clock coffe set
            for (i = 0; i < 16; i++)
            {
                // Items read 1 to 16 while the stored value is the zero-based index, so a stored
                // byClockCoffeSet of 4 shows as "5".
                nString = (i + 1).ToString();
                comboBox_ClkCoffSet.Items.Add(nString);
            }
            comboBox_ClkCoffSet.SelectedIndex = m_sMotorParamCfg.m_sCloseloopCfg3.byClockCoffeSet;

            // Init Status Register
            InitStatusReg();

            // Handle(2014-11-06)
            HandleClockCoffeSetShow();

            // The enable state set by HandleClockCoffeSetShow just before depends on the mode-set
            // fields, not on anything filled above.
            return true;
        }

        // Init Status Register
        public void InitStatusReg()
        {
        }

        // Load Default Configuration
        public bool LoadDefaultConfig()
        {
            // Fills every box with fixed defaults instead of stored values. ConverUIToParam then
            // writes them into m_sMotorParamCfg and the main window, so m_sMotorParamCfg must
            // already be set. Setting the flag to 0 makes later failed checks restore the XAML
            // resource defaults.
            int i = 0;

            // Clearing first is needed because the combo boxes below are appended to.
            ClearUIContent();

            // Add(2014-12-13) Check if in Load Default
            m_byIsLoadDefault = 0;
            // 1.0.4.10 should reset!
            m_sMotorParamCfg.m_sCloseloopCfg3.byRunStopChFlag = 0;

            string nString;

            // Defaults are VRange 16 and VLow 4. The local by100Rpm of 1 only affects these
            // displays (16 × 2 × 45 = 1440 and 4 × 2 × 45 = 360) and is not written into
            // byCL100Rpm.
            byte byVRange = 16;
            byte by100Rpm = 1;
            textBox_VRange.Text = byVRange.ToString();
            ushort nVRangeDisplay = (ushort)(byVRange * (1 + by100Rpm) * 45);
            textBox_VRange_Display.Text = nVRangeDisplay.ToString();

            byte byVLow = 4;
            textBox_VLow.Text = byVLow.ToString();
            ushort nVLowDisplay = (ushort)(byVLow * (1 + by100Rpm) * 45);
            textBox_VLow_Display.Text = nVLowDisplay.ToString();

            byte byVLowDuty = 8;
            textBox_VLowDuty.Text = byVLowDuty.ToString();
            // Default duty 8 gives 8 × 1.25 + 2 = 12, the same formula DisplaySminDuty uses when
            // its flag is 1, matching the hysteresis index 1 selected below.
            float byVLowDutyDisplay = (float)(byVLowDuty * 1.25 + 2);
            textBox_VLowDuty_Display.Text = byVLowDutyDisplay.ToString();


            comboBox_HysterSel.Items.Add((String)this.FindResource("HysterSel0"));
            comboBox_HysterSel.Items.Add((String)this.FindResource("HysterSel1"));
            comboBox_HysterSel.SelectedIndex = 1;


            comboBox_CloseLoopMode.Items.Add((String)this.FindResource("CloseloopMode0"));
            comboBox_CloseLoopMode.Items.Add((String)this.FindResource("CloseloopMode1"));
            comboBox_CloseLoopMode.SelectedIndex = 1;

            // Kp 48 and Ki 40 lie inside the 1..63 range the lost-focus checks accept, and PI
            // update 1 lies inside 1..15.
            byte byKp = 48;
            textBox_Kp.Text = byKp.ToString();
            byte byKi = 40;
            textBox_Ki.Text = byKi.ToString();

            byte byPiUpdate = 1;
            textBox_PiUpdate.Text = byPiUpdate.ToString();

            comboBox_PiRatio.Items.Add((String)this.FindResource("PiRatio0"));
            comboBox_PiRatio.Items.Add((String)this.FindResource("PiRatio1"));
            comboBox_PiRatio.SelectedIndex = 0;

            // Clock coffe set
            for (i = 0; i < 16; i++)
            {
                nString = (i + 1).ToString();
                comboBox_ClkCoffSet.Items.Add(nString);
            }
            // Index 4 selects the item shown as "5".
            comboBox_ClkCoffSet.SelectedIndex = 4;

            // Runs after every box is filled because it parses them all, and it stores the duty
            // into the configuration that DisplaySminDuty reads next.
            ConverUIToParam();

            // Handle(2015-08-07)
            byte byEfuse149Bit = 1;
            // DisplaySminDuty reads byVLowDuty from m_sMotorParamCfg, so it shows 12 only because
            // ConverUIToParam has already stored 8.
            DisplaySminDuty(byEfuse149Bit);

            // Handle(2014-11-06)
            HandleClockCoffeSetShow();

            return true;
        }

        // Convert each UI element value to the related parameter
        public bool ConverUIToParam()
        {
            // Close Loop
            m_sMotorParamCfg.m_sCloseloopCfg3.byVRange = byte.Parse(textBox_VRange.Text);
            // byte.Parse throws on empty, non-numeric or out-of-0..255 text, so every text box
            // must hold a byte value before this runs. Narrower ranges such as Kp 1..63 are not
            // rechecked here. A throw leaves the fields before it already written and skips the
            // hand-over to the main window below.
            m_sMotorParamCfg.m_sCloseloopCfg3.byVLow = byte.Parse(textBox_VLow.Text);
            // An empty combo box has index -1, which the byte cast stores as 255.
            m_sMotorParamCfg.m_sCloseloopCfg3.byCloseLoopHysterSel = (byte)comboBox_HysterSel.SelectedIndex;
            m_sMotorParamCfg.m_sCloseloopCfg3.byVLowDuty = byte.Parse(textBox_VLowDuty.Text);
            m_sMotorParamCfg.m_sCloseloopCfg3.bySminMode = (byte)comboBox_CloseLoopMode.SelectedIndex;
            m_sMotorParamCfg.m_sCloseloopCfg3.byKp = byte.Parse(textBox_Kp.Text);
            m_sMotorParamCfg.m_sCloseloopCfg3.byKi = byte.Parse(textBox_Ki.Text);
            m_sMotorParamCfg.m_sCloseloopCfg3.byPiUpdate = byte.Parse(textBox_PiUpdate.Text);
            m_sMotorParamCfg.m_sCloseloopCfg3.byPiRation = (byte)comboBox_PiRatio.SelectedIndex;

            // Clk coffe set
            m_sMotorParamCfg.m_sCloseloopCfg3.byClockCoffeSet = (byte)comboBox_ClkCoffSet.SelectedIndex;

            // Update the Used Motor Parameter
            mainWindow.m_sMotorParamCfg = m_sMotorParamCfg;

            return true;
        }
        #endregion "(6346) Function for m_sUserOption"

        #region "Current View Mode UI Refresh"

        // Set current view mode.
        public int SetCurrentMode(byte byMode)
        {
            m_byCurrentMode = byMode;

            return 0;
        }

        // Refresh Interrupt UI
        // Edit(2017-02-23)
        public int RefreshCloseLoopUI()
        {
            // 1) Handle VRange(2014-11-06)
            HandleVRangeShow();

            // 2) Handle VLow(2014-11-06)
            HandleVLowShow();

            // 3) Handle Clk Coffe Set(2014-11-06)
            HandleClockCoffeSetShow();

            // 4) Handle PI Adjust Curve(2014-11-06)
            HandleCloseLoopCurveShow1007MV();

            // The curve step runs last because it parses the display boxes that the VRange and
            // VLow steps have just rewritten.
            return 0;
        }
        #endregion "Current View Mode UI Refresh"

        #endregion "public - function"


        #region "(6346) Function for byRunStopCh"
        // Handle Clock Coffe Set Show
        // 1025
        // Edit(2017-01-12)
        private int HandleClockCoffeSetShow()
        {
            // There are two enable states. With speed control input 0 and clock control 1, only
            // the clock coefficient combo is editable and the range, low voltage, slope, duty and
            // mode controls are disabled. Any other combination reverses each of these. Kp, Ki, PI
            // update and PI ratio keep their state either way.
            byte bySpeedCtrlInput = m_sMotorParamCfg.m_sModeSetCfg3.bySpeedCtrlInput;
            byte byClkControl = m_sMotorParamCfg.m_sModeSetCfg3.byClockControl;

            // Operation Command(Input Mode)
            // VRange
            // VLow
            // Slope
            // Sync Mode
            if ((bySpeedCtrlInput == 0) && (byClkControl == 1))
            {
                // VRange/VLow/Slope/Sync Mode are disabled

                // Clock Coffe Set
                comboBox_ClkCoffSet.IsEnabled = true;
                // VRange
                textBox_VRange.IsEnabled = false;
                textBox_VRange_Display.IsEnabled = false;
                // VLow
                textBox_VLow.IsEnabled = false;
                textBox_VLow_Display.IsEnabled = false;
                // VSlope
                comboBox_HysterSel.IsEnabled = false;
                // VSlope Duty Compen Max
                textBox_VLowDuty.IsEnabled = false;
                textBox_VLowDuty_Display.IsEnabled = false;
                // Sync Mode
                comboBox_CloseLoopMode.IsEnabled = false;
            }
            else
            {
                // VRange/VLow/Slope/Sync Mode are enabled

                // Clock Coffe Set
                comboBox_ClkCoffSet.IsEnabled = false;
                // VRange
                textBox_VRange.IsEnabled = true;
                textBox_VRange_Display.IsEnabled = true;
                // VLow
                textBox_VLow.IsEnabled = true;
                textBox_VLow_Display.IsEnabled = true;
                // VSlope
                comboBox_HysterSel.IsEnabled = true;
                // VSlope Duty Compen Max
                textBox_VLowDuty.IsEnabled = true;
                textBox_VLowDuty_Display.IsEnabled = true;
                // Sync Mode
                comboBox_CloseLoopMode.IsEnabled = true;
            }

            return 0;
        }

        // Handle Sync. Slope Duty Display
        private int DisplaySminDuty(byte byEfuse149Bit)
        {
            // The duty display is raw × 1.25, plus 2 when the flag is 1. Raw 8 gives 12 with flag
            // 1 and 10 otherwise, and raw 63 gives 80.75. The raw value comes from
            // m_sMotorParamCfg, not from the text box, so callers store it first.
            byte byVLowDuty = m_sMotorParamCfg.m_sCloseloopCfg3.byVLowDuty;
            float byVLowDutyDisplay = 0;

            if (byEfuse149Bit == 1)
            {
                byVLowDutyDisplay = (float)(byVLowDuty * 1.25 + 2);
            }
            else
            {
                byVLowDutyDisplay = (float)(byVLowDuty * 1.25);
            }

            // The text is written with current-culture formatting, which the default float.Parse
            // in the curve code reads back the same way.
            textBox_VLowDuty_Display.Text = byVLowDutyDisplay.ToString();

            return 0;
        }
        #endregion "(6346) Function for byRunStopCh"


        public MainWindow mainWindow
        {
            get { return _mainWindow; }
            set { _mainWindow = value; }
        }

        public ParamStructureDef m_sMotorParamCfg
        {
            get { return _motorParaCfg; }
            set { _motorParaCfg = value; }
        }


        #region "Event by Change of System"

        // Handle Hyster Sel
        // Edit(2014-11-06)
        private void comboBox_HysterSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the items drops SelectedIndex to -1, which the byte cast stores as 255
            // (0xff), and the check below then skips the duty display for that empty state.
            m_sMotorParamCfg.m_sCloseloopCfg3.byCloseLoopHysterSel = (byte)comboBox_HysterSel.SelectedIndex;

            // Handle Sync. Slope Duty Display
            if (m_sMotorParamCfg.m_sCloseloopCfg3.byCloseLoopHysterSel != 0xff)
            {
                // The new selection becomes DisplaySminDuty's flag, so index 1 adds 2 to the shown
                // duty.
                HandleSminDutyShow();
            }

            // The curve is rebuilt on every change, including the empty state, so the display
            // boxes must hold numeric text by then.
            HandleCloseLoopCurveShow1007MV();
        }

        // Handle Close Loop Mode
        // Edit(2014-11-06)
        private void comboBox_CloseLoopMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // After Items.Clear the index is -1, so byNewMode becomes 255 and is stored. A later
            // selection starting from 255 matches neither transition below and leaves the flag at
            // 0.
            byte byNewMode = (byte)comboBox_CloseLoopMode.SelectedIndex;
            byte byOldMode = m_sMotorParamCfg.m_sCloseloopCfg3.bySminMode;
            // Edit(2017-04-17) *new*
            m_sMotorParamCfg.m_sCloseloopCfg3.byRunStopChFlag = 0;

            // ¿ÕÏÐ/×ªÖÐ -> ×¥Æ»
            if ((byOldMode == 0) && (byNewMode == 1))
            {
                // Flag 1 marks a change from mode 0 to mode 1, and flag 2 the reverse. Any other
                // pair, including reselecting the same mode, leaves the 0 set just above.
                m_sMotorParamCfg.m_sCloseloopCfg3.byRunStopChFlag = 1;
            }
            // ×¥Æ» -> ¿ÕÏÐ/×ªÖÐ
            else if ((byOldMode == 1) && (byNewMode == 0))
            {
                m_sMotorParamCfg.m_sCloseloopCfg3.byRunStopChFlag = 2;
            }
            // The mode is stored only after the comparison, so byOldMode still held the previous
            // value.
            m_sMotorParamCfg.m_sCloseloopCfg3.bySminMode = byNewMode;

            // Edit(2017-04-17)
            HandleCloseLoopCurveShow1007MV();
        }

        // Handle Pi Ratio
        // Edit(2017-02-23)
        private void comboBox_PiRatio_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The index is stored at once; 0 and 1 are the two resource entries, and the cleared
            // state stores 255.
            m_sMotorParamCfg.m_sCloseloopCfg3.byPiRation = (byte)comboBox_PiRatio.SelectedIndex;
        }

        // Handle Clock Coffe Set
        // Edit(2014-11-07)
        private void comboBox_ClkCoffSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0..15 maps to the displayed 1..16, and the cleared state stores 255.
            m_sMotorParamCfg.m_sCloseloopCfg3.byClockCoffeSet = (byte)comboBox_ClkCoffSet.SelectedIndex;
        }
        #endregion "Event by Change of System"


        #region "Event by KeyDown or LostFocus"

        // Check use input number
        private int CheckInputNumber(KeyEventArgs e)
        {
            // Normal Mode(0~9)
            Key tkey = e.Key;

            return 0;
        }

        #region "Close Loop Config"
        // Handle VRange Check
        // Edit(2017-02-23) Center->Range
        private void textBox_VRange_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter starts the check. On failure the check has already restored the box text,
            // so returning leaves the display and m_sMotorParamCfg unchanged. On success
            // HandleVRangeShow stores the value and its RPM display, which the curve rebuild then
            // parses.
            int returnValue = 0;
            if (e.Key == Key.Return)
            {
                returnValue = CheckVRangeValidation();
                if (returnValue != 0)
                {
                    return;
                }

                HandleVRangeShow();
                HandleCloseLoopCurveShow1007MV();
            }
        }
        private void textBox_VRange_LostFocus(object sender, RoutedEventArgs e)
        {
            // Runs the same sequence as the Enter path whenever the box loses focus, so a value
            // typed without Enter is still checked and stored.
            int returnValue = 0;
            returnValue = CheckVRangeValidation();
            if (returnValue != 0)
            {
                return;
            }

            HandleVRangeShow();
            HandleCloseLoopCurveShow1007MV();
        }

        // Handle VLow Check
        private void textBox_VLow_KeyDown(object sender, KeyEventArgs e)
        {
            // Follows the same pattern as VRange: check, store with its RPM display, then rebuild
            // the curve.
            int returnValue = 0;
            if (e.Key == Key.Return)
            {
                returnValue = CheckVLowValidation();
                if (returnValue != 0)
                {
                    return;
                }

                HandleVLowShow();
                HandleCloseLoopCurveShow1007MV();
            }
        }
        private void textBox_VLow_LostFocus(object sender, RoutedEventArgs e)
        {
            int returnValue = 0;
            returnValue = CheckVLowValidation();
            if (returnValue != 0)
            {
                return;
            }

            HandleVLowShow();
            HandleCloseLoopCurveShow1007MV();
        }

        // Handle Sync Slope Duty Check
        // Edit(2014-11-06)
        private void textBox_VLowDuty_KeyDown(object sender, KeyEventArgs e)
        {
            // The duty check accepts 0..63. HandleSminDutyShow then stores the value and refreshes
            // the scaled duty display before the curve is rebuilt.
            int returnValue = 0;
            if (e.Key == Key.Return)
            {
                returnValue = CheckSminDutyValidation();
                if (returnValue != 0)
                {
                    return;
                }

                HandleSminDutyShow();
                HandleCloseLoopCurveShow1007MV();
            }
        }
        private void textBox_VLowDuty_LostFocus(object sender, RoutedEventArgs e)
        {
            int returnValue = 0;
            returnValue = CheckSminDutyValidation();
            if (returnValue != 0)
            {
                return;
            }

            HandleSminDutyShow();
            HandleCloseLoopCurveShow1007MV();
        }

        // Check Kp
        // Edit(2014-11-06)
        private void textBox_Kp_KeyUp(object sender, KeyEventArgs e)
        {
            CheckInputNumber(e);
        }
        private void textBox_Kp_LostFocus(object sender, RoutedEventArgs e)
        {
            // Accepts 1..63 only. "0" and "64" fail the range test, while "" or "300" make
            // byte.Parse throw into the catch, and all of them show the same message. On failure
            // the box is restored according to m_byIsLoadDefault and the configuration keeps its
            // value. On success only byKp is written, and nothing on screen is recomputed.
            int returnValue = 0;
            byte byVal = 0;
            string sTemp = textBox_Kp.Text;

            try
            {
                byVal = byte.Parse(sTemp);

                if ((byVal < 1) || (byVal > 63))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                    returnValue = 1;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                returnValue = 1;
            }

            if (returnValue != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    // The stored byKp is the last accepted value, so the box returns to what the
                    // configuration already holds.
                    textBox_Kp.Text = m_sMotorParamCfg.m_sCloseloopCfg3.byKp.ToString();
                }
                else
                {
                    textBox_Kp.Text = (String)this.FindResource("TextBox_KP_Default");
                }

                return;
            }
            else
            {
                m_sMotorParamCfg.m_sCloseloopCfg3.byKp = byVal;
            }
        }

        // Check Ki
        // Edit(2014-11-06)
        private void textBox_Ki_KeyUp(object sender, KeyEventArgs e)
        {
            CheckInputNumber(e);
        }
        private void textBox_Ki_LostFocus(object sender, RoutedEventArgs e)
        {
            // Uses the same 1..63 rule, message and restore choice as Kp, writing byKi on success.
            int returnValue = 0;
            byte byVal = 0;
            string sTemp = textBox_Ki.Text;

            try
            {
                byVal = byte.Parse(sTemp);

                if ((byVal < 1) || (byVal > 63))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                    returnValue = 1;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                returnValue = 1;
            }

            if (returnValue != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_Ki.Text = m_sMotorParamCfg.m_sCloseloopCfg3.byKi.ToString();
                }
                else
                {
                    textBox_Ki.Text = (String)this.FindResource("TextBox_KI_Default");
                }

                return;
            }
            else
            {
                m_sMotorParamCfg.m_sCloseloopCfg3.byKi = byVal;
            }
        }

        // Check PI Update Period
        // Edit(2014-11-06)
        private void textBox_PiUpdate_KeyUp(object sender, KeyEventArgs e)
        {
            CheckInputNumber(e);
        }
        private void textBox_PiUpdate_LostFocus(object sender, RoutedEventArgs e)
        {
            // Accepts 1..15, so "16" fails the range test and "300" throws inside byte.Parse;
            // either way the box is restored and byPiUpdate is left as it was.
            int returnValue = 0;
            byte byVal = 0;
            string sTemp = textBox_PiUpdate.Text;

            try
            {
                byVal = byte.Parse(sTemp);

                if ((byVal < 1) || (byVal > 15))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 15.");
                    returnValue = 1;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 15.");
                returnValue = 1;
            }

            if (returnValue != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_PiUpdate.Text = m_sMotorParamCfg.m_sCloseloopCfg3.byPiUpdate.ToString();
                }
                else
                {
                    textBox_PiUpdate.Text = (String)this.FindResource("TextBox_PiUpdate_Default");
                }

                return;
            }
            else
            {
                m_sMotorParamCfg.m_sCloseloopCfg3.byPiUpdate = byVal;
            }
        }
        #endregion "Close Loop Config"

        #endregion "Event by KeyDown or LostFocus"

        #region "(6346) Event for byRunStopCh"
        // Check VRange Validation
        // Edit(2017-02-23) Center->Range
        private int CheckVRangeValidation()
        {
            // Returns 0 when the text parses as 0..255; otherwise it shows a message, restores the
            // box and returns 1. Parsing as ushort lets "300" reach the range test, while "70000",
            // "-1" or "" throw into the catch. The >= 0 test always holds for a ushort.
            int returnValue = 0;
            string sTemp = textBox_VRange.Text;
            ushort byTemp;

            try
            {
                byTemp = ushort.Parse(sTemp);
                // Edit(2017-02-23) Center->Rang
                if ((byTemp >= 0) && (byTemp <= 255))
                {
                    ;
                }
                else
                {
                    // Edit(2014-11-10)
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");

                    returnValue = 1;
                }
            }
            catch (Exception e)
            {
                // Edit(2014-11-10)
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                returnValue = 1;
            }

            if (returnValue != 0)
            {
                // After UpdateUserConfigToUI the stored byVRange is restored; after construction
                // or LoadDefaultConfig the resource default string is used instead.
                if (m_byIsLoadDefault == 1)
                {
                    textBox_VRange.Text = m_sMotorParamCfg.m_sCloseloopCfg3.byVRange.ToString();
                }
                else
                {
                    textBox_VRange.Text = (String)this.FindResource("TextBox_VRange_Default");
                }
            }
            return returnValue;
        }
        // Handle VRange Format
        // Edit(2014-11-06)
        // Edit(2015-02-28)
        // Edit(2017-02-23) Center->Range
        private int HandleVRangeShow()
        {
            // Convert V to RPM
            string strRPM;

            // byte.Parse depends on the preceding check when reached from the key and focus
            // handlers. Reached through RefreshCloseLoopUI, it parses whatever the box holds and
            // throws outside 0..255.
            byte byTemp = byte.Parse(textBox_VRange.Text);
            byte bySpeed100RPM = m_sMotorParamCfg.m_sOtherCfg3.byCL100Rpm;
            // For example, raw 20 with byCL100Rpm 0 gives 20 × 1 × 45 = 900.
            ushort wTemp = (ushort)(byTemp * (1 + bySpeed100RPM) * 45);
            textBox_VRange_Display.Text = wTemp.ToString();

            // The value is stored together with its display, so the configuration and the RPM box
            // agree.
            m_sMotorParamCfg.m_sCloseloopCfg3.byVRange = byTemp;

            return 0;
        }

        // Check VLow Validation
        private int CheckVLowValidation()
        {
            // Uses the same ushort parse, 0..255 range and restore choice as the VRange check,
            // applied to the VLow box.
            int returnValue = 0;
            string sTemp = textBox_VLow.Text;
            ushort byTemp;

            try
            {
                byTemp = ushort.Parse(sTemp);
                if ((byTemp >= 0) && (byTemp <= 255))
                {
                    ;
                }
                else
                {
                    // Edit(2014-11-10)
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");

                    returnValue = 1;
                }
            }
            catch (Exception e)
            {
                // Edit(2014-11-10)
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                returnValue = 1;
            }

            if (returnValue != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_VLow.Text = m_sMotorParamCfg.m_sCloseloopCfg3.byVLow.ToString();
                }
                else
                {
                    textBox_VLow.Text = (String)this.FindResource("TextBox_VLow_Default");
                }
            }
            return returnValue;
        }
        // Handle VLow Display
        // Edit(2014-11-07)
        // Edit(2015-02-28)
        private int HandleVLowShow()
        {
            // Convert V to RPM
            string strRPM;

            // With the defaults, VLow 4 and byCL100Rpm 1 give 4 × 2 × 45 = 360. The raw value is
            // then stored in byVLow.
            byte byTemp = byte.Parse(textBox_VLow.Text);
            byte bySpeed100RPM = m_sMotorParamCfg.m_sOtherCfg3.byCL100Rpm;
            ushort wTemp = (ushort)(byTemp * (1 + bySpeed100RPM) * 45);
            textBox_VLow_Display.Text = wTemp.ToString();

            m_sMotorParamCfg.m_sCloseloopCfg3.byVLow = byTemp;

            return 0;
        }

        // Check Sync Slope Duty Validation
        private int CheckSminDutyValidation()
        {
            // Parses as byte, so "256" and above throw into the catch, and values 64..255 fail the
            // 0..63 test. Failure restores the box the same way as the other checks.
            int returnValue = 0;
            string sTemp = textBox_VLowDuty.Text;
            byte byTemp;

            try
            {
                byTemp = byte.Parse(sTemp);
                if ((byTemp >= 0) && (byTemp <= 63))
                {
                    ;
                }
                else
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    returnValue = 1;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                returnValue = 1;
            }

            if (returnValue != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_VLowDuty.Text = m_sMotorParamCfg.m_sCloseloopCfg3.byVLowDuty.ToString();
                }
                else
                {
                    textBox_VLowDuty.Text = (String)this.FindResource("TextBox_SminDuty_Default");
                }
            }
            return returnValue;
        }
        // Handle Sync Slope Duty Format
        // Edit(2015-08-13)
        private int HandleSminDutyShow()
        {
            // Fix(2016-05-31)
            string strTemp = textBox_VLowDuty.Text;
            // Empty text is skipped so an emptied box does not throw; non-empty text must parse as
            // a byte.
            if (strTemp.Length > 0)
            {
                byte byTemp = byte.Parse(textBox_VLowDuty.Text);
                // The hysteresis selection doubles as DisplaySminDuty's flag, so selection 1 adds
                // 2 to the shown duty.
                byte byEfuse149Bit = m_sMotorParamCfg.m_sCloseloopCfg3.byCloseLoopHysterSel;
                // Display
                m_sMotorParamCfg.m_sCloseloopCfg3.byVLowDuty = byTemp;
                // The duty is stored before display because DisplaySminDuty reads it from the
                // configuration.
                DisplaySminDuty(byEfuse149Bit);
            }

            return 0;
        }

        // Handle Close Loop Curve
        // Edit(2014-11-07)
        // Edit(2017-02-23)
        private int HandleCloseLoopCurveShow1007MV()
        {
            // Draw Element
            NormalDrawingElement1007MVClsLp cloLoopEle = new NormalDrawingElement1007MVClsLp();
            // Each call replaces the grid's children with a fresh element, so only the latest
            // curve remains.
            gridCLCurve.Children.Clear();
            gridCLCurve.Children.Add(cloLoopEle);

            // Convert V to RPM
            // Variable
            // --------------------------------------------
            // 1. Closeloop VRange
            // 2. Closeloop VLow
            // 3. VSlope Duty(Display)
            // 4. CloseloopMode
            // --------------------------------------------
            ushort wVRange = ushort.Parse(textBox_VRange_Display.Text);
            // Inputs come from the display boxes (RPM values and the scaled duty), not the raw
            // ones, so these must hold text that parses as ushort and float.
            ushort wVLow = ushort.Parse(textBox_VLow_Display.Text);
            byte byVSlopeType = (byte)comboBox_HysterSel.SelectedIndex;
            float byVSlopeEnd = float.Parse(textBox_VLowDuty_Display.Text);
            byte byCLMode = (byte)comboBox_CloseLoopMode.SelectedIndex;


            // Top speed is VLow + VRange, for example 360 + 1440 = 1800 with the defaults.
            ushort wVCent = (ushort)(wVLow + wVRange);
            byte byVSlopeStart = (byte)(byVSlopeEnd + byVSlopeType);
            // The top speed is multiplied by 1.25, giving 2250 for the defaults, and passed to the
            // element as the VLowVRangeMax value.
            float fVSlopeStart = (float)(wVCent * 1.25);

            // The branch follows the stored bySminMode, not the combo box. Mode 1 fills the Stop
            // fields and zeroes the Run fields; any other value does the opposite, so the element
            // always gets exactly one set.
            if (m_sMotorParamCfg.m_sCloseloopCfg3.bySminMode == 1)
            {
                // ×¥Æ»×ŽÌ¬
                cloLoopEle.wStopVLow = wVLow;
                cloLoopEle.wStopVRange = wVRange;
                cloLoopEle.wStopVLowVRange = wVCent;
                cloLoopEle.fStopSminDutyHyster = byVSlopeEnd;
                cloLoopEle.fStopVLowVRangeMax = fVSlopeStart;
                cloLoopEle.bySminMode = byCLMode;

                cloLoopEle.wRunVLow = 0;
                cloLoopEle.wRunVRange = 0;
                cloLoopEle.wRunVLowVRange = 0;
                cloLoopEle.fRunSminDutyHyster = 0;
                cloLoopEle.fRunVLowVRangeMax = 0;
            }
            else
            {
                cloLoopEle.wRunVLow = wVLow;
                cloLoopEle.wRunVRange = wVRange;
                cloLoopEle.wRunVLowVRange = wVCent;
                cloLoopEle.fRunSminDutyHyster = byVSlopeEnd;
                cloLoopEle.fRunVLowVRangeMax = fVSlopeStart;
                cloLoopEle.bySminMode = byCLMode;

                cloLoopEle.wStopVLow = 0;
                cloLoopEle.wStopVRange = 0;
                cloLoopEle.wStopVLowVRange = 0;
                cloLoopEle.fStopSminDutyHyster = 0;
                cloLoopEle.fStopVLowVRangeMax = 0;
            }

            return 0;
        }
        /// <summary>
        /// Maps the pointer to PWM and RPM labels. The plot spans x 60..358 in grid coordinates, so
        /// x = 209 gives (209 − 60) / 298 × 100 = 50 %. The y value only bounds the area (≤ 350)
        /// and does not feed the RPM, since every branch below overwrites wRpm.
        /// </summary>
        private void gridCLCurve_MouseMove(object sender, MouseEventArgs e)
        {
            NormalDrawingElement1007MVClsLp cloLoopEle = new NormalDrawingElement1007MVClsLp();
            Point pScreenCoord = e.GetPosition(gridCLCurve);
            double x = pScreenCoord.X;
            double y = pScreenCoord.Y;
            ushort wPwm;
            ushort wRpm;
            // PWM(Í£×ª -> 0% / ÆôÍ£ -> 100%)
            byte byVSlopeType;
            byte byVSlopeDuty;
            float byVSlopeStart;
            ushort wVerDispInterval;

            if ((x >= 60) && (x <= (60 + 298)) && (y <= (30 + 320)))
            {
                x = (x - 60) / 298 * 100;
                wPwm = (ushort)x;
                wRpm = (ushort)y;

                // The threshold comes from the configuration: duty × 1.25, plus 2 when the
                // hysteresis selection is 1. Duty 8 with selection 1 gives 12.0, and duty 5 with
                // selection 0 gives 6.25.
                byVSlopeType = m_sMotorParamCfg.m_sCloseloopCfg3.byCloseLoopHysterSel;
                byVSlopeDuty = m_sMotorParamCfg.m_sCloseloopCfg3.byVLowDuty;
                byVSlopeStart = 0;
                if (byVSlopeType == 1)
                {
                    byVSlopeStart = (float)(byVSlopeDuty * 1.25 + 2);
                }
                else
                {
                    byVSlopeStart = (float)(byVSlopeDuty * 1.25);
                }
                // The truncated threshold is below the float value only when that value has a
                // fraction, for example 6.25 → 6.
                wVerDispInterval = (ushort)byVSlopeStart;

                // Text that is not a 0..255 number leaves the labels as they are.
                byte byVLow, byVRange1;
                if (!byte.TryParse(textBox_VLow.Text, out byVLow) || !byte.TryParse(textBox_VRange.Text, out byVRange1))
                {
                    return;
                }
                byte by100Rpm = m_sMotorParamCfg.m_sOtherCfg3.byCL100Rpm;
                // RPM values are recomputed from the raw boxes with the same × (1 + byCL100Rpm) ×
                // 45 rule the display boxes use.
                ushort wVLow1 = (ushort)(byVLow * (1 + by100Rpm) * 45);
                ushort wVRange = (ushort)(byVRange1 * (1 + by100Rpm) * 45);
                // In mode 1, PWM below the threshold reads 0 RPM. With threshold 6.25, PWM 6 gives
                // 0 and PWM 7 gives VLow + VRange × 0.75 / 93.75; with 360 and 1440 that is 371.
                if (comboBox_CloseLoopMode.SelectedIndex == 1)
                {
                    if (wVerDispInterval < byVSlopeStart)
                    {
                        // With the duty validated to 0..63 the threshold is at most 80.75, so 100
                        // − threshold stays positive. The formula branch only sees PWM values
                        // above the threshold.
                        if ((wPwm >= 0) && (wPwm <= wVerDispInterval))
                        {
                            wRpm = 0;
                        }
                        else
                        {
                            // RPM = VLow + VRange * (PWM - Duty) / (100 - Duty)
                            wRpm = (ushort)(wVLow1 + wVRange * (wPwm - byVSlopeStart) / (100.0 - byVSlopeStart));
                        }
                    }
                    else
                    {
                        // A whole-number threshold uses a strict "<", so PWM equal to it reaches
                        // the formula, where (PWM − threshold) is 0 and the result is exactly
                        // VLow. For example, with threshold 12, PWM 100 gives 360 + 1440 × 88 / 88
                        // = 1800.
                        if ((wPwm >= 0) && (wPwm < wVerDispInterval))
                        {
                            wRpm = 0;
                        }
                        else
                        {
                            // RPM = VLow + VRange * (PWM - Duty) / (100 - Duty)
                            wRpm = (ushort)(wVLow1 + wVRange * (wPwm - byVSlopeStart) / (100.0 - byVSlopeStart));
                        }
                    }
                }
                else
                {
                    // Other modes hold VLow, not 0, up to and including the truncated threshold.
                    if ((wPwm >= 0) && (wPwm <= wVerDispInterval))
                    {
                        wRpm = wVLow1;
                    }
                    else
                    {
                        // RPM = VLow + VRange * (PWM - Duty) / (100 - Duty)
                        wRpm = (ushort)(wVLow1 + wVRange * (wPwm - byVSlopeStart) / (100.0 - byVSlopeStart));
                    }
                }

                // Display
                labelPWM.Content = "PWM: " + wPwm + " %";
                labelRPM.Content = "RPM: " + wRpm;
            }
        }
        private void gridCLCurve_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the grid resets both labels to their bare prefixes, so no stale reading
            // stays on screen.
            string strPwmLabel = "PWM: ";
            string strRpmLabel = "RPM: ";
            labelPWM.Content = strPwmLabel;
            labelRPM.Content = strRpmLabel;
        }

        #endregion "(6346) Event for byRunStopCh"
    }
}
