/*
 * A WPF user control that edits the closed-loop section of a motor parameter structure it shares
 * with the main window, and draws a PWM-to-RPM curve with a hover readout. UpdateParaToUI takes
 * the main window's structure, then UpdateUserConfigToUI fills the controls from it;
 * LoadDefaultConfig instead fills them with fixed values and pushes them back through
 * ConverUIToParam. Edit handlers validate a field, write the accepted value into the structure,
 * refresh its derived display box and redraw the curve, which is built from the display boxes'
 * text. m_byIsLoadDefault picks what a rejected entry reverts to: the stored structure value or a
 * resource default. The speed-control section's input and clock settings decide which closed-loop
 * fields are enabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Interaction logic for FT1128CloseLoopUC.xaml
    /// </summary>
    public partial class FT1128CloseLoopUC : UserControl
    {
        #region DllImport
        /// <summary>
        /// Win32 call that sends a string to an attached debugger.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern void OutputDebugString(string message);
        #endregion
        #region Constructors
        /// <summary>
        /// The control must be created once Application.Current.MainWindow already holds a
        /// MainWindow, because the constructor reads it immediately.
        /// </summary>
        public FT1128CloseLoopUC()
        {
            InitializeComponent();

            // This is a hard cast, so it throws InvalidCastException if the application's main
            // window is some other Window type.
            mainWindow                          =    (MainWindow)Application.Current.MainWindow;

            // With 0, a rejected entry falls back to the resource default, because no structure
            // has been loaded into the controls yet.
            m_byIsLoadDefault                   =    0;

            // Drives the PWM/RPM labels that follow the pointer over the curve grid.
            gridCLCurve.MouseMove += new MouseEventHandler(gridCLCurve_MouseMove);  
        }
        #endregion

        #region Add others public methods

        /// <summary>
        /// Empties the four combo boxes so that the fill methods can add their items again without
        /// duplicates. Always returns true.
        /// </summary>
        public bool ClearUIContent()
        {
            comboBox_HysterSel.Items.Clear();
            
            comboBox_CloseLoopMode.Items.Clear();
            
            comboBox_PiRatio.Items.Clear();

            comboBox_ClkCoffSet.Items.Clear();

            return true;
        }

        /// <summary>
        /// Despite the name, no control is touched. It only takes the main window's structure,
        /// which UpdateUserConfigToUI reads next, so this call has to come first.
        /// </summary>
        public int UpdateParaToUI()
        {
            m_sMotorParamCfg        =    mainWindow.m_sMotorParamCfg;

            return 0;
        }

        /// <summary>
        /// Fills every control from m_sMotorParamCfg. It does not clear the combo boxes itself, so
        /// ClearUIContent must run before it, or each call appends another copy of every item.
        /// </summary>
        public bool UpdateUserConfigToUI()
        {
            int byIndex = 0;

            // From now on, failed validation restores the value just loaded from the structure
            // rather than a resource default.
            m_byIsLoadDefault                               =   1;

            // Resets the mode-transition marker that comboBox_CloseLoopMode_SelectionChanged sets
            // to 1 or 2.
            m_sMotorParamCfg.m_sCloseloopCfg.byRunStopChFlag    =   0;

            // byVRange
            string szItemName;

            byte byRangeValue                               =   m_sMotorParamCfg.m_sCloseloopCfg.byVRange;
            byte by100Rpm                                   =   m_sMotorParamCfg.m_sOtherCfg.byCL100Rpm;
            textBox_VRange.Text                              =   byRangeValue.ToString();

            ushort wRangePlus;
            // Shown value = raw × (1 + byCL100Rpm) × 45, e.g. raw 16 with byCL100Rpm 1 gives 16 ×
            // 2 × 45 = 1440. The int product is cut to 16 bits, so it wraps above 65535: raw 255
            // with byCL100Rpm 5 gives 68850, shown as 3314.
            wRangePlus                                      =   (ushort)( byRangeValue * ( 1 + by100Rpm ) * 45);
            textBox_VRange_Display.Text = wRangePlus.ToString();

            // byVLow

            byte byLowValue                                 =   m_sMotorParamCfg.m_sCloseloopCfg.byVLow;
            textBox_VLow.Text                                =   byLowValue.ToString();

            ushort wLowPlus;
            // Same scaling as the range, e.g. raw 4 with byCL100Rpm 1 gives 360.
            wLowPlus                                        =   (ushort)( byLowValue * ( 1 + by100Rpm ) * 45);
            textBox_VLow_Display.Text = wLowPlus.ToString();

            // byVLowDuty

            byte bySminDutyValue                            =   m_sMotorParamCfg.m_sCloseloopCfg.byVLowDuty;
            textBox_VLowDuty.Text                            =   bySminDutyValue.ToString();

            // byHysterSel

            byte byHysterSelValue                           =   m_sMotorParamCfg.m_sCloseloopCfg.byHysterSel;
            comboBox_HysterSel.Items.Add((string)this.FindResource("HysterSel0"));
            comboBox_HysterSel.Items.Add((string)this.FindResource("HysterSel1"));
            // Item 0 and item 1 come from resource strings, so a stored byHysterSel of 0 or 1
            // picks the matching entry.
            comboBox_HysterSel.SelectedIndex                 =   m_sMotorParamCfg.m_sCloseloopCfg.byHysterSel;

            // byCloseLoopMode

            comboBox_CloseLoopMode.Items.Add((string)this.FindResource("CloseloopMode0"));
            comboBox_CloseLoopMode.Items.Add((string)this.FindResource("CloseloopMode1"));
            // The mode combo's index is the stored bySminMode itself.
            comboBox_CloseLoopMode.SelectedIndex             =   m_sMotorParamCfg.m_sCloseloopCfg.bySminMode;

            // KP

            byte byKpValue                                  =   m_sMotorParamCfg.m_sCloseloopCfg.byKp;
            textBox_Kp.Text                                  =   byKpValue.ToString();

            // KI

            byte byKiValue                                  =   m_sMotorParamCfg.m_sCloseloopCfg.byKi;
            textBox_Ki.Text                                  =   byKiValue.ToString();

            // byPiUpdate

            byte byPiUpdateValue                            =   m_sMotorParamCfg.m_sCloseloopCfg.byPiUpdate;
            textBox_PiUpdate.Text                            =   byPiUpdateValue.ToString();

            // byPiUpdateValue

            comboBox_PiRatio.Items.Add((string)this.FindResource("PiRatio0"));
            comboBox_PiRatio.Items.Add((string)this.FindResource("PiRatio1"));
            // Index 0 or 1 maps straight to byPiRation.
            comboBox_PiRatio.SelectedIndex                   =   m_sMotorParamCfg.m_sCloseloopCfg.byPiRation;

            // byClockCoffeSet

            for (byIndex = 0; byIndex < 16; byIndex++)
            {
                // Labels run "1" to "16", so item index i shows i + 1. A stored byClockCoffeSet of
                // 4 appears as "5".
                szItemName = (byIndex + 1).ToString();
                comboBox_ClkCoffSet.Items.Add(szItemName);
            }
            comboBox_ClkCoffSet.SelectedIndex                =   m_sMotorParamCfg.m_sCloseloopCfg.byClockCoffeSet;

            InitStatusReg();

            // Runs last so that the enabled state reflects the speed-control settings in the
            // structure just loaded.
            HandleClockCoffeSetShow();

            return true;
        }

        /// <summary>
        /// Has an empty body, so calling it has no effect.
        /// </summary>
        public void InitStatusReg()
        {
        }
        
        /// <summary>
        /// Rebuilds all controls from hard-coded defaults. It then writes them into the structure
        /// and the main window, refreshes the duty display and sets which fields are enabled.
        /// </summary>
        public bool LoadDefaultConfig()
        {
            int byIndex = 0;

            ClearUIContent();

            string szItemName;

            // Later rejected entries revert to resource defaults, because the structure now holds
            // these literals rather than a loaded configuration.
            m_byIsLoadDefault                                   =   0;

            m_sMotorParamCfg.m_sCloseloopCfg.byRunStopChFlag    =   0;

            // byVRange

            byte byRangeValue = 16;
            // This is fixed at 1 and not read from byCL100Rpm. The defaults therefore always show
            // 16 × 2 × 45 = 1440 and 4 × 2 × 45 = 360, whatever the structure's setting is.
            byte by100Rpm = 1;
            textBox_VRange.Text                             =   byRangeValue.ToString();

            ushort wRangePlus;
            wRangePlus                                      =   (ushort)( byRangeValue * ( 1 + by100Rpm ) * 45);
            textBox_VRange_Display.Text = wRangePlus.ToString();

            // byVLow

            byte byLowValue = 4;
            textBox_VLow.Text                           =   byLowValue.ToString();

            ushort wLowPlus;
            wLowPlus                           =   (ushort)( byLowValue * ( 1 + by100Rpm ) * 45);
            textBox_VLow_Display.Text = wLowPlus.ToString();

            // byVLowDuty

            byte bySminDutyValue = 8;
            textBox_VLowDuty.Text                       =   bySminDutyValue.ToString();
            // 8 × 1.25 + 2 = 12, the same figure DisplaySminDuty writes again below with its
            // offset argument set to 1.
            float fSminDutyDisplay = (float)((float)bySminDutyValue * 1.25 + 2);
            textBox_VLowDuty_Display.Text = fSminDutyDisplay.ToString();

            // byHysterSel

            byte byHysterSelValue = 1;
            comboBox_HysterSel.Items.Add((string)this.FindResource("HysterSel0"));
            comboBox_HysterSel.Items.Add((string)this.FindResource("HysterSel1"));
            // Index 1 matches byHysterSelValue.
            comboBox_HysterSel.SelectedIndex                 =   1;

            // byCloseLoopMode

            byte byCloseloopMode = 1;
            comboBox_CloseLoopMode.Items.Add((string)this.FindResource("CloseloopMode0"));
            comboBox_CloseLoopMode.Items.Add((string)this.FindResource("CloseloopMode1"));
            comboBox_CloseLoopMode.SelectedIndex             =   byCloseloopMode;

            // KP

            byte byKpValue = 48;
            textBox_Kp.Text                              =   byKpValue.ToString();

            // KI

            byte byKiValue = 40;
            textBox_Ki.Text                              =   byKiValue.ToString();

            // byPiUpdate

            byte byPiUpdateValue = 1;
            textBox_PiUpdate.Text                        =   byPiUpdateValue.ToString();

            // byPiUpdateValue

            byte byPiRatio = 0;
            comboBox_PiRatio.Items.Add((string)this.FindResource("PiRatio0"));
            comboBox_PiRatio.Items.Add((string)this.FindResource("PiRatio1"));
            comboBox_PiRatio.SelectedIndex               =   byPiRatio;

            // byClockCoffeSet

            byte byClkCoffSet = 4;
            for (byIndex = 0; byIndex < 16; byIndex++)
            {
                szItemName = (byIndex + 1).ToString();
                comboBox_ClkCoffSet.Items.Add(szItemName);
            }
            // Index 4 shows the item "5".
            comboBox_ClkCoffSet.SelectedIndex                =   byClkCoffSet;

            // Must come after every control has been filled, because it parses the text boxes and
            // reads each SelectedIndex. It must also come before DisplaySminDuty, which reads
            // byVLowDuty from the structure that this call sets.
            ConverUIToParam();

            byte byEfuse149Bit = 1;
            // Argument 1 adds the +2 offset, matching the default hysteresis selection of 1.
            DisplaySminDuty(byEfuse149Bit);

            HandleClockCoffeSetShow();

            return true;
        }

        /// <summary>
        /// Copies every control back into the closed-loop structure. byte.Parse is not guarded
        /// here, so empty or non-numeric text, or a number above 255, throws partway through and
        /// leaves the fields set before it already changed. A combo with no selection (-1) is
        /// stored as 255 by the byte cast.
        /// </summary>
        public bool ConverUIToParam()
        {
            m_sMotorParamCfg.m_sCloseloopCfg.byVRange                   = byte.Parse(textBox_VRange.Text);
            m_sMotorParamCfg.m_sCloseloopCfg.byVLow                     = byte.Parse(textBox_VLow.Text);
            m_sMotorParamCfg.m_sCloseloopCfg.byHysterSel                = (byte)comboBox_HysterSel.SelectedIndex;
            m_sMotorParamCfg.m_sCloseloopCfg.byVLowDuty                 = byte.Parse(textBox_VLowDuty.Text);
            m_sMotorParamCfg.m_sCloseloopCfg.bySminMode                 = (byte)comboBox_CloseLoopMode.SelectedIndex;

            m_sMotorParamCfg.m_sCloseloopCfg.byKp                       = byte.Parse(textBox_Kp.Text);
            m_sMotorParamCfg.m_sCloseloopCfg.byKi                       = byte.Parse(textBox_Ki.Text);

            m_sMotorParamCfg.m_sCloseloopCfg.byPiUpdate                 = byte.Parse(textBox_PiUpdate.Text);
            m_sMotorParamCfg.m_sCloseloopCfg.byPiRation                 = (byte)comboBox_PiRatio.SelectedIndex;

            m_sMotorParamCfg.m_sCloseloopCfg.byClockCoffeSet            = (byte)comboBox_ClkCoffSet.SelectedIndex;

            // Runs only after every field has been written, so the main window never receives a
            // partly updated structure from this method.
            mainWindow.m_sMotorParamCfg = m_sMotorParamCfg;
            
            return true;
        }
        #endregion

        #region Work for other events
        /// <summary>
        /// Records the mode in m_byCurrentMode and always returns 0.
        /// </summary>
        public int SetCurrentMode(byte byMode)
        {
            m_byCurrentMode = byMode;
            return 0;
        }

        /// <summary>
        /// Recomputes both display boxes from the raw text with the current byCL100Rpm, then
        /// redraws. The two Show calls must precede the curve method, because it parses the display
        /// boxes they write. Raw text that is not a valid byte throws in those calls.
        /// </summary>
        public int RefreshCloseLoopUI()
        {
            HandleVRangeShow();

            HandleVLowShow();

            HandleClockCoffeSetShow();
         
            HandleCloseLoopCurveShow1128();

            return 0;
        }

        /// <summary>
        /// Clock-controlled operation is speed-control input 0 with clock control 1. In that case
        /// only the clock coefficient combo is enabled and the voltage, duty, hysteresis and mode
        /// fields are disabled; in every other case the reverse holds. The Kp, Ki, PI update and
        /// ratio controls are not affected.
        /// </summary>
        private int HandleClockCoffeSetShow()
        {
            byte bySpdCtrlInput = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySpeedCtrlInput;
            byte byClockCtrl = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byClockCtrl;
            if ( (bySpdCtrlInput == 0) && (byClockCtrl == 1) )
            {
                comboBox_ClkCoffSet.IsEnabled = true;

                textBox_VRange.IsEnabled = false;
                textBox_VRange_Display.IsEnabled = false;

                textBox_VLow.IsEnabled = false;
                textBox_VLow_Display.IsEnabled = false;

                comboBox_HysterSel.IsEnabled = false;

                textBox_VLowDuty.IsEnabled = false;

                textBox_VLowDuty_Display.IsEnabled = false;

                comboBox_CloseLoopMode.IsEnabled = false;
            }
            else
            {
                comboBox_ClkCoffSet.IsEnabled = false;

                textBox_VRange.IsEnabled = true;
                textBox_VRange_Display.IsEnabled = true;

                textBox_VLow.IsEnabled = true;
                textBox_VLow_Display.IsEnabled = true;

                comboBox_HysterSel.IsEnabled = true;

                textBox_VLowDuty.IsEnabled = true;

                textBox_VLowDuty_Display.IsEnabled = true;

                comboBox_CloseLoopMode.IsEnabled = true;
            }
            return 0;
        }

        /// <summary>
        /// Shown duty = raw byVLowDuty × 1.25, plus 2 only when the argument is exactly 1. For
        /// example, raw 8 gives 10, or 12 with the offset. The raw value is read from the structure
        /// rather than the text box, so callers have to store it first.
        /// </summary>
        private int DisplaySminDuty(byte byEfuse149Bit)
        {
            byte bySminDutyValue        = m_sMotorParamCfg.m_sCloseloopCfg.byVLowDuty;
            float fSminDutyDisplay      = (float)0.0;
            if (byEfuse149Bit == 1)
            {
                fSminDutyDisplay        = (float)((float)bySminDutyValue * 1.25 + 2);
            }
            else
            {
                fSminDutyDisplay        = (float)((float)bySminDutyValue * 1.25);
            }
            textBox_VLowDuty_Display.Text = fSminDutyDisplay.ToString();

            return 0;
            
        }
        #endregion

        #region Common members
        private MainWindow m_mainWindow;
        public MainWindow mainWindow
        {
            get { return m_mainWindow; }
            set { m_mainWindow = value; }
        }

        private ParamStructureDef m_motorParamCfg;
        /// <summary>
        /// Because the code assigns through this property into nested fields, ParamStructureDef is
        /// a reference type. After UpdateParaToUI, this control and the main window therefore refer
        /// to the same object.
        /// </summary>
        public ParamStructureDef m_sMotorParamCfg
        {
            get { return m_motorParamCfg; }
            set { m_motorParamCfg = value; }
        }
        #endregion

        #region Others private members
        /// <summary>
        /// Set to 1 by UpdateUserConfigToUI and to 0 by the constructor and by LoadDefaultConfig.
        /// Every validation path uses it to choose the fallback text.
        /// </summary>
        private byte m_byIsLoadDefault      =   0;

        private byte m_byCurrentMode        =   0;

        #region Event process
        /// <summary>
        /// A combo with no selection reports index -1, which the byte cast turns into 0xff. The
        /// duty refresh is skipped in that case, but the curve still redraws.
        /// </summary>
        private void comboBox_HysterSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sCloseloopCfg.byHysterSel        =   (byte)comboBox_HysterSel.SelectedIndex;

            if (m_sMotorParamCfg.m_sCloseloopCfg.byHysterSel != 0xff)
            {
                // The new hysteresis value stored above decides whether the +2 duty offset
                // applies.
                HandleSminDutyShow();
            }

            HandleCloseLoopCurveShow1128();
        }

        /// <summary>
        /// Tracks the direction of a mode change for the device: 0 to 1 sets byRunStopChFlag to 1,
        /// 1 to 0 sets it to 2, and any other change leaves it at 0.
        /// </summary>
        private void comboBox_CloseLoopMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            byte byTmpClkMode       =   (byte)comboBox_CloseLoopMode.SelectedIndex;

            byte byCurrentClkMode   =   m_sMotorParamCfg.m_sCloseloopCfg.bySminMode;

            m_sMotorParamCfg.m_sCloseloopCfg.byRunStopChFlag    =   0;

            if ( (byCurrentClkMode == (byte)0) && (byTmpClkMode == (byte)1) )
            {
                m_sMotorParamCfg.m_sCloseloopCfg.byRunStopChFlag    =   1;
            }
            if ( (byCurrentClkMode == (byte)1) && (byTmpClkMode == (byte)0) )
            {
                m_sMotorParamCfg.m_sCloseloopCfg.byRunStopChFlag    =   2;
            }

            m_sMotorParamCfg.m_sCloseloopCfg.bySminMode         =   byTmpClkMode;

            // Called after bySminMode is updated, because the curve method picks the run or stop
            // parameter set from the structure.
            HandleCloseLoopCurveShow1128();
        }
        
        /// <summary>
        /// Stores the index only and does not redraw, since the curve does not use the PI ratio.
        /// </summary>
        private void comboBox_PiRatio_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sCloseloopCfg.byPiRation         =   (byte)comboBox_PiRatio.SelectedIndex;
        }

        /// <summary>
        /// Stores the index only and does not redraw.
        /// </summary>
        private void comboBox_ClkCoffSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sCloseloopCfg.byClockCoffeSet    =   (byte)comboBox_ClkCoffSet.SelectedIndex;

        }

        /// <summary>
        /// Reads the key but never inspects it and always returns 0, so the KeyUp handlers change
        /// nothing. Range checks happen on LostFocus.
        /// </summary>
        private int CheckInputNumber(KeyEventArgs e)
        {
            Key keyPeek = e.Key;
            return 0;
        }
        
        /// <summary>
        /// Only Return commits the value. A failed check has already reset the text, so the method
        /// stops before the display or the curve is touched.
        /// </summary>
        private void textBox_VRange_KeyDown(object sender, KeyEventArgs e)
        {
            int iRtn = 0;
            // Start from KEY_RETURN
            if (e.Key == Key.Return)
            {
                // Step 1. Check Value, "Return" for error.
                iRtn        =   0;
                iRtn        =   CheckVRangeValidation();
                if (iRtn != 0)
                {
                    return;
                }

                HandleVRangeShow();

                HandleCloseLoopCurveShow1128();
            }
        }

        /// <summary>
        /// Same commit path as Return, so leaving the box also validates the value.
        /// </summary>
        private void textBox_VRange_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRtn = 0;
            // Step 1. Check Value, "Return" for error.
            iRtn = CheckVRangeValidation();
            if (iRtn != 0)
            {
                return;
            }

            HandleVRangeShow();

            HandleCloseLoopCurveShow1128();
        }

        /// <summary>
        /// Same Return-only commit flow as the range box, applied to the low-speed value.
        /// </summary>
        private void textBox_VLow_KeyDown(object sender, KeyEventArgs e)
        {
            int iRtn = 0;
            // Start from KEY_RETURN
            if (e.Key == Key.Return)
            {
                // Step 1. Check Value, "Return" for error.
                iRtn        =   0;
                iRtn        =   CheckVLowValidation();
                if (iRtn != 0)
                {
                    return;
                }

                HandleVLowShow();

                HandleCloseLoopCurveShow1128();
            }
        }

        /// <summary>
        /// Commits the low-speed value on focus loss through the same checks.
        /// </summary>
        private void textBox_VLow_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRtn = 0;
            // Step 1. Check Value, "Return" for error.
            iRtn = CheckVLowValidation();
            if (iRtn != 0)
            {
                return;
            }

            HandleVLowShow();

            HandleCloseLoopCurveShow1128();
        }

        /// <summary>
        /// Commits the minimum duty on Return, which updates both its display and the curve.
        /// </summary>
        private void textBox_VLowDuty_KeyDown(object sender, KeyEventArgs e)
        {
            int iRtn = 0;
            // Start from KEY_RETURN
            if (e.Key == Key.Return)
            {
                // Step 1. Check Value, "Return" for error.
                iRtn        =   0;
                iRtn        =   CheckSminDutyValidation();
                if (iRtn != 0)
                {
                    return;
                }

                HandleSminDutyShow();

                HandleCloseLoopCurveShow1128();
            }
        }

        /// <summary>
        /// Commits the minimum duty when the box loses focus.
        /// </summary>
        private void textBox_VLowDuty_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRtn = 0;
            // Step 1. Check Value, "Return" for error.
            iRtn = CheckSminDutyValidation();
            if (iRtn != 0)
            {
                return;
            }

            HandleSminDutyShow();

            HandleCloseLoopCurveShow1128();
        }
        

        private void textBox_Kp_KeyUp(object sender, KeyEventArgs e)
        {
            CheckInputNumber(e);
        }
        /// <summary>
        /// Accepts 1 to 63. Text outside 0 to 255 or non-numeric text makes byte.Parse throw, and
        /// the exception is caught with the same message. Kp is not part of the curve, so there is
        /// no redraw.
        /// </summary>
        private void textBox_Kp_LostFocus(object sender, RoutedEventArgs e)
        {
            // check input value
            int iRtn = 0;
         
            byte byKPValue = 0;
            string szCurrentValueInDec = textBox_Kp.Text;
            try
            {
                byKPValue = byte.Parse(szCurrentValueInDec);

                if ((byKPValue < 1) || (63 < byKPValue))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                    iRtn = 1;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                iRtn = 1;
            }

            if (iRtn != 0)
            {
                // Reverts to the loaded byKp when a configuration was loaded, otherwise to the
                // TextBox_KP_Default resource. FindResource throws if that key is missing.
                if (m_byIsLoadDefault == 1)
                    textBox_Kp.Text = m_sMotorParamCfg.m_sCloseloopCfg.byKp.ToString();
                else
                    textBox_Kp.Text = (string)this.FindResource("TextBox_KP_Default");
            }
            else
            {
                m_sMotorParamCfg.m_sCloseloopCfg.byKp       =   byKPValue;
            }
        }


        private void textBox_Ki_KeyUp(object sender, KeyEventArgs e)
        {
            CheckInputNumber(e);
        }
        /// <summary>
        /// Same 1 to 63 rule and fallback as Kp, applied to byKi.
        /// </summary>
        private void textBox_Ki_LostFocus(object sender, RoutedEventArgs e)
        {
            // check input value
            int iRtn = 0;
           
            byte byKIValue = 0;
            string szCurrentValueInDec = textBox_Ki.Text;
            try
            {
                byKIValue = byte.Parse(szCurrentValueInDec);

                if ((byKIValue < 1) || (63 < byKIValue))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                    iRtn = 1;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                iRtn = 1;
            }

            if (iRtn != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_Ki.Text = m_sMotorParamCfg.m_sCloseloopCfg.byKi.ToString();
                else
                    textBox_Ki.Text = (string)this.FindResource("TextBox_KI_Default");
            }
            else
            {
                m_sMotorParamCfg.m_sCloseloopCfg.byKi       =   byKIValue;
            }
        }
        
        private void textBox_PiUpdate_KeyUp(object sender, KeyEventArgs e)
        {
            CheckInputNumber(e);
        }
        /// <summary>
        /// Accepts 1 to 15 and otherwise follows the Kp pattern, with the TextBox_PiUpdate_Default
        /// resource as fallback.
        /// </summary>
        private void textBox_PiUpdate_LostFocus(object sender, RoutedEventArgs e)
        {
            // check input value
            int iRtn = 0;

            byte byPiUpdateValue = 0;
            string szCurrentValueInDec = textBox_PiUpdate.Text;
            try
            {
                byPiUpdateValue = byte.Parse(szCurrentValueInDec);

                if ((byPiUpdateValue < 1) || (15 < byPiUpdateValue))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 15.");
                    iRtn = 1;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 15.");
                iRtn = 1;
            }

            if (iRtn != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_PiUpdate.Text = m_sMotorParamCfg.m_sCloseloopCfg.byPiUpdate.ToString();
                else
                    textBox_PiUpdate.Text = (string)this.FindResource("TextBox_PiUpdate_Default");
            }
            else
            {
                m_sMotorParamCfg.m_sCloseloopCfg.byPiUpdate         =   byPiUpdateValue;
            }
        }

        #endregion
        #region Common process

        /// <summary>
        /// Returns 0 when the text is a whole number from 0 to 255, and 1 otherwise. Parsing as
        /// ushort lets 256 to 65535 reach the range check, while larger or non-numeric text throws
        /// and is caught; both paths show the same message. On failure the text is reset but the
        /// structure keeps its value.
        /// </summary>
        private int CheckVRangeValidation()
        {
            int iRtn = 0;
            string szCurrentValueInDec = textBox_VRange.Text;

            ushort wTmpValue = 0;

            try
            {
                wTmpValue = ushort.Parse(szCurrentValueInDec);

                if ((wTmpValue < 0) || (255 < wTmpValue))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                    iRtn = 1;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                iRtn = 1;
            }

            if (iRtn != 0)
            {
                // The fallback source depends on m_byIsLoadDefault, as in the Kp handler.
                if (m_byIsLoadDefault == 1)
                    textBox_VRange.Text = m_sMotorParamCfg.m_sCloseloopCfg.byVRange.ToString();
                else
                    textBox_VRange.Text = (string)this.FindResource("TextBox_VRange_Default");
            }

            return iRtn;
        }

        /// <summary>
        /// Callers validate the text first, since byte.Parse here is unguarded. Example: raw 20
        /// with byCL100Rpm 2 displays 20 × 3 × 45 = 2700, and the raw 20 is stored as byVRange.
        /// </summary>
        private int HandleVRangeShow()
        {
            byte byVRangeValue      =   byte.Parse(textBox_VRange.Text);
            byte by100Rpm           =   m_sMotorParamCfg.m_sOtherCfg.byCL100Rpm;
            ushort wVRange_Display  = (ushort)( byVRangeValue * (1 + by100Rpm) * 45);
            textBox_VRange_Display.Text = wVRange_Display.ToString();

            m_sMotorParamCfg.m_sCloseloopCfg.byVRange                   =    byVRangeValue;

            return 0;
        }

        /// <summary>
        /// Same 0 to 255 check and reset as CheckVRangeValidation, for the low-speed box.
        /// </summary>
        private int CheckVLowValidation()
        {
            int iRtn = 0;
            string szCurrentValueInDec = textBox_VLow.Text;
            
            ushort wTmpValue = 0;

            try
            {
                wTmpValue = ushort.Parse(szCurrentValueInDec);
                
                if ((wTmpValue < 0) || (255 < wTmpValue))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                    iRtn = 1;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                iRtn = 1;
            }

            if (iRtn != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_VLow.Text = m_sMotorParamCfg.m_sCloseloopCfg.byVLow.ToString();
                else
                    textBox_VLow.Text = (string)this.FindResource("TextBox_VLow_Default");
            }
            
            return iRtn;
        }

        /// <summary>
        /// Same scaling as HandleVRangeShow, e.g. raw 4 with byCL100Rpm 1 displays 360. The raw
        /// value is stored as byVLow.
        /// </summary>
        private int HandleVLowShow()
        {
            byte byVLowValue        =   byte.Parse(textBox_VLow.Text);
            byte by100Rpm           =    m_sMotorParamCfg.m_sOtherCfg.byCL100Rpm;
            ushort wVLow_Display    =   (ushort)( byVLowValue * (1 + by100Rpm) * 45);
            textBox_VLow_Display.Text = wVLow_Display.ToString();
            m_sMotorParamCfg.m_sCloseloopCfg.byVLow                     =    byVLowValue;

            return 0;
        }



        /// <summary>
        /// Accepts 0 to 63. byte.Parse throws above 255 or on non-numeric text, and that path
        /// shares the same message and reset.
        /// </summary>
        private int CheckSminDutyValidation()
        {
            int iRtn = 0;
            string szCurrentValueInDec = textBox_VLowDuty.Text;

            byte byTmpValue = 0;

            try
            {
                byTmpValue = byte.Parse(szCurrentValueInDec);

                if ((byTmpValue < 0) || (63 < byTmpValue))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    iRtn = 1;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                iRtn = 1;
            }

            if (iRtn != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_VLowDuty.Text = m_sMotorParamCfg.m_sCloseloopCfg.byVLowDuty.ToString();
                else
                    textBox_VLowDuty.Text = (string)this.FindResource("TextBox_SminDuty_Default");
            }

            return iRtn;
        }

        /// <summary>
        /// Skips empty text, which would make byte.Parse throw. It stores byVLowDuty before calling
        /// DisplaySminDuty, because that method reads the structure. Hysteresis selection 1 then
        /// adds the offset: raw 10 shows 14.5.
        /// </summary>
        private int HandleSminDutyShow()
        {
            string szTmpStr = textBox_VLowDuty.Text;
            if (szTmpStr.Length > 0)
            {
                byte bySminDutyValue    =   byte.Parse(textBox_VLowDuty.Text);
                byte byHysterSel        =   m_sMotorParamCfg.m_sCloseloopCfg.byHysterSel;
         
                m_sMotorParamCfg.m_sCloseloopCfg.byVLowDuty                 =    bySminDutyValue;

                DisplaySminDuty(byHysterSel);
            }

            return 0;
        }

        #endregion
        #endregion

        #region Closeloop curve drawing mouse event process
        /// <summary>
        /// Replaces the grid's contents with a fresh drawing element on every call. Its inputs are
        /// parsed from the display boxes, so empty or non-numeric display text throws here. The
        /// structure's bySminMode, not the combo, decides the parameter set: mode 1 fills the stop
        /// set and zeroes the run set, and any other value does the reverse.
        /// </summary>
        private int HandleCloseLoopCurveShow1128()
        {
            NormalDrawingElement1128ClsLp normalCurrentCurvew = new NormalDrawingElement1128ClsLp();

            gridCLCurve.Children.Clear();
            gridCLCurve.Children.Add(normalCurrentCurvew);

            ushort wVRange;
            ushort wVLow;
            byte byHysterSel;
            float fSminDutyHyster;
            byte bySminMode;

            wVRange             =   ushort.Parse(textBox_VRange_Display.Text);
            wVLow               =   ushort.Parse(textBox_VLow_Display.Text);
            byHysterSel         =   (byte)(comboBox_HysterSel.SelectedIndex);
            fSminDutyHyster     =   float.Parse(textBox_VLowDuty_Display.Text);
            bySminMode          =   (byte)(comboBox_CloseLoopMode.SelectedIndex);

            ushort wVLowVRange  =   (ushort)(wVLow + wVRange);
            byte bySminDutyHyster    =   (byte)(fSminDutyHyster + byHysterSel);
            float fVLowVRangeMax     =   (float)(wVLowVRange * 1.25);

            if (m_sMotorParamCfg.m_sCloseloopCfg.bySminMode == 1)
            {
                normalCurrentCurvew.wStopVLow = wVLow;
                normalCurrentCurvew.wStopVRange = wVRange;
                normalCurrentCurvew.wStopVLowVRange = wVLowVRange;
                normalCurrentCurvew.fStopSminDutyHyster = fSminDutyHyster;
                normalCurrentCurvew.fStopVLowVRangeMax = fVLowVRangeMax;
                normalCurrentCurvew.bySminMode = bySminMode;

                normalCurrentCurvew.wRunVLow = 0;
                normalCurrentCurvew.wRunVRange = 0;
                normalCurrentCurvew.wRunVLowVRange = 0;
                normalCurrentCurvew.fRunSminDutyHyster = 0;
                normalCurrentCurvew.fRunVLowVRangeMax = 0;
            }
            else
            {
                normalCurrentCurvew.wRunVLow = wVLow;
                normalCurrentCurvew.wRunVRange = wVRange;
                normalCurrentCurvew.wRunVLowVRange = wVLowVRange;
                normalCurrentCurvew.fRunSminDutyHyster = fSminDutyHyster;
                normalCurrentCurvew.fRunVLowVRangeMax = fVLowVRangeMax;
                normalCurrentCurvew.bySminMode = bySminMode;

                normalCurrentCurvew.wStopVLow = 0;
                normalCurrentCurvew.wStopVRange = 0;
                normalCurrentCurvew.wStopVLowVRange = 0;
                normalCurrentCurvew.fStopSminDutyHyster = 0;
                normalCurrentCurvew.fStopVLowVRangeMax = 0;
            }
            return 0;
        }

        /// <summary>
        /// Gives a live readout of PWM and the predicted RPM under the pointer. Only the plot area
        /// counts: x from 60 to 358 and y up to 350.
        /// </summary>
        private void gridCLCurve_MouseMove(object sender, MouseEventArgs e)
        {
            NormalDrawingElement1128ClsLp normalRunCurvew = new NormalDrawingElement1128ClsLp();

            Point pos = e.GetPosition(gridCLCurve);

            double mouseX = pos.X;
            double mouseY = pos.Y;

            if ((mouseX >= 60 && mouseX <= 358) && (mouseY <= 350))
            {
                // Maps x linearly onto 0 to 100 %, e.g. x = 209 gives (149 / 298) × 100 = 50.
                mouseX = (mouseX - 60) / 298 * 100;
                ushort wPwm = (ushort)mouseX;
                ushort wRpm = (ushort)mouseY;

                // Get real SminDuty.
                byte bySminDutyValue = m_sMotorParamCfg.m_sCloseloopCfg.byVLowDuty;
                byte byHysterSel = m_sMotorParamCfg.m_sCloseloopCfg.byHysterSel;
                float fSminDuty = (float)0.0;
                // Same minimum-duty formula as DisplaySminDuty, using the stored hysteresis as the
                // offset switch.
                if (byHysterSel == 1)
                {
                    fSminDuty = (float)((float)bySminDutyValue * 1.25 + 2);
                }
                else
                {
                    fSminDuty = (float)((float)bySminDutyValue * 1.25);
                }
                // Truncation lets the branches below treat PWM ≥ fSminDuty correctly for
                // whole-number PWM. At 14.5 the cut value is 14, so "> 14" is used; at 12.0 it is
                // 12, so ">= 12" is used.
                ushort wSminDuty = (ushort)fSminDuty;
                // End.

                byte byLowValue, byRangeValue;
                // TryParse keeps bad text from throwing on every mouse move. The labels simply
                // keep their previous values.
                if (!byte.TryParse(textBox_VLow.Text, out byLowValue) || !byte.TryParse(textBox_VRange.Text, out byRangeValue))
                {
                    return;
                }
                byte by100Rpm = m_sMotorParamCfg.m_sOtherCfg.byCL100Rpm;
                ushort wLowDisplay = (ushort)(byLowValue * (1 + by100Rpm) * 45);
                ushort wRangePlus = (ushort)(byRangeValue * (1 + by100Rpm) * 45);

                // Mode 1 is read from the combo here. Below the minimum duty it reports 0 RPM,
                // while the other mode holds the low speed.
                if (comboBox_CloseLoopMode.SelectedIndex == 1)
                {
                    if (wSminDuty < fSminDuty)
                    {
                        if (wPwm < 0 || wPwm > wSminDuty)
                        {
                            // Linear ramp from the low speed at minimum duty to low + range at 100
                            // %. For example, low 360, range 1440, minimum 12 and PWM 56 give 360
                            // + 1440 × 44 / 88 = 1080. With byVLowDuty within the checked 0 to 63,
                            // fSminDuty is at most 80.75, so the divisor stays positive.
                            wRpm = (ushort)(wLowDisplay + wRangePlus * (wPwm - fSminDuty) / (100.0 - fSminDuty));
                        }
                        else
                        {
                            wRpm = 0;
                        }
                    }
                    else
                    {
                        if (wPwm < 0 || wPwm >= wSminDuty)
                        {
                            wRpm = (ushort)(wLowDisplay + wRangePlus * (wPwm - fSminDuty) / (100.0 - fSminDuty));
                        }
                        else
                        {
                            wRpm = 0;
                        }
                    }
                }
                else
                {
                    if (wPwm < 0 || wPwm > wSminDuty)
                    {
                        wRpm = (ushort)(wLowDisplay + wRangePlus * (wPwm - fSminDuty) / (100.0 - fSminDuty));
                    }
                    else
                    {
                        // At or below the minimum duty this mode reports the low speed. This
                        // equals the ramp's value at exactly the minimum duty, so the curve has no
                        // step there.
                        wRpm = wLowDisplay;
                    }
                }

                string szPwm, szRpm;
                szPwm = "PWM: " + wPwm.ToString() + " %";
                szRpm = "RPM: " + wRpm.ToString();

                // Labels change only while the pointer is inside the plot area, so they keep the
                // last reading when it leaves.
                labelPWM.Content = szPwm;
                labelRPM.Content = szRpm;
            }
        }
        #endregion
    }
}
