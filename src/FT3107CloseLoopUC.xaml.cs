/*
 * Edits the closed-loop and lead-angle parts of a motor parameter configuration through a WPF user
 * control, keeping text boxes, combo boxes, derived display boxes and the configuration object in
 * step. UpdateParaToUI first takes the configuration from the main window. UpdateUserConfigToUI
 * then fills the controls from it, while LoadDefaultConfig clears the lists, fills fixed values
 * and pushes them into the configuration through ConverUIToParam. After that, each edited box is
 * validated on Enter or when it loses focus: bad text brings up a message and is replaced from the
 * configuration or from a resource default, chosen by m_byIsLoadDefault, while good text is stored
 * and its derived display, the LA result or the closed-loop curve is recomputed. Nearly every
 * handler reads m_sMotorParamCfg, so the configuration must be assigned before any control event
 * can run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Interaction logic for FT3107CloseLoopUC.xaml
    /// </summary>
    public partial class FT3107CloseLoopUC : UserControl
    {
        #region public variable
        /// <summary>
        /// Taken from Application.Current.MainWindow in the constructor; the configuration is read
        /// from it in UpdateParaToUI and assigned back to it at the end of ConverUIToParam.
        /// </summary>
        public MainWindow mainWindow { get; set; }
        /// <summary>
        /// The configuration every handler reads and writes; it is unset until UpdateParaToUI
        /// assigns it from the main window, so no control event should fire before that call.
        /// </summary>
        public ParamStructureDef m_sMotorParamCfg { get; set; }
        #endregion

        #region global variable
        /// <summary>
        /// Chooses where a rejected entry is restored from: 1 after UpdateUserConfigToUI, so the
        /// box gets the stored configuration value back; 0 after construction or LoadDefaultConfig,
        /// so most boxes fall back to a default string from the resources.
        /// </summary>
        byte m_byIsLoadDefault = 0;
        byte m_byCurrentMode = 0;
        #endregion

        #region public function
        //public constructed function
        public FT3107CloseLoopUC()
        {
            // Must run first: it creates the named controls that the rest of the class reads and
            // writes.
            InitializeComponent();
            // The cast assumes the application's main window is a MainWindow; a main window of any
            // other type makes the constructor throw.
            this.mainWindow = (MainWindow)Application.Current.MainWindow;
            // Starts in the default-load state until UpdateUserConfigToUI sets it to 1.
            m_byIsLoadDefault = 0;
        }//end constructed function
        #endregion

		#region close loop parameter's event function
        /// <summary>
        /// Stores the HysterSel choice as an index, refreshes the Smin duty display, whose +2
        /// offset depends on that index, and then redraws the curve.
        /// </summary>
        private void comboBox_HysterSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
			m_sMotorParamCfg.m_sCloseloopCfg4.byCloseLoopHysterSel = (byte)comboBox_HysterSel.SelectedIndex;
			// An empty list leaves SelectedIndex at -1, which the byte cast above turns into 0xFF,
			// so the duty display is only recalculated for a real selection.
			if (m_sMotorParamCfg.m_sCloseloopCfg4.byCloseLoopHysterSel != 0xFF)
				HandleSminDutyShow();
            HandleCloseLoopCurveShow();
        }

        private void comboBox_CloseLoopMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            byte byNewCloseLoopMode = (byte)comboBox_CloseLoopMode.SelectedIndex;
            // The previous mode has to be read before the new one is stored at the end, because
            // the flag logic below compares the two.
            byte byOldCloseLoopMode = m_sMotorParamCfg.m_sCloseloopCfg4.bySminMode;

            // byRunStopChFlag records the direction of the last mode change: 1 for 0 to 1, 2 for 1
            // to 0, and 0 for anything else, including reselecting the stored mode, which is what
            // happens when the load methods set SelectedIndex to the stored value.
            m_sMotorParamCfg.m_sCloseloopCfg4.byRunStopChFlag = 0;
            if ((byOldCloseLoopMode == 0) && (byNewCloseLoopMode == 1))
                m_sMotorParamCfg.m_sCloseloopCfg4.byRunStopChFlag = 1;
            if ((byOldCloseLoopMode == 1) && (byNewCloseLoopMode == 0))
                m_sMotorParamCfg.m_sCloseloopCfg4.byRunStopChFlag = 2;
            byOldCloseLoopMode = byNewCloseLoopMode;
            // Stored only after the flag is decided; HandleCloseLoopCurveShow reads it next to
            // choose between the stop and run fields of the curve.
            m_sMotorParamCfg.m_sCloseloopCfg4.bySminMode = byOldCloseLoopMode;
            HandleCloseLoopCurveShow();
        }

        private void comboBox_PiRatio_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combo index is stored directly; the load methods add the items in list order, so
            // index 0 is the first entry.
            m_sMotorParamCfg.m_sCloseloopCfg4.byPiRation = (byte)comboBox_PiRatio.SelectedIndex;
        }

        private void comboBox_ClkCoffSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Items show 1 to 16, so the stored index is the shown number minus one; selecting "5"
            // stores 4.
            m_sMotorParamCfg.m_sCloseloopCfg4.byClockCoffeSet = (byte)comboBox_ClkCoffSet.SelectedIndex;
        }
        #endregion

		#region lead angle parameter's event function
        private void comboBox_LAFixed_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sLeadAngleCfg4.byLAFixed = (byte)comboBox_LAFixed.SelectedIndex;

            // Index 1 enables the test button and the IDC min and step boxes. Any other index,
            // including the 0xFF that an emptied list produces, disables them.
            if (m_sMotorParamCfg.m_sLeadAngleCfg4.byLAFixed == 1)
            {
                btn_TestLA.IsEnabled = true;
                textBox_IDCMin.IsEnabled = true;
                textBox_IDCMin_Display.IsEnabled = true;
                textBox_IDCStep.IsEnabled = true;
                textBox_IDCStep_Display.IsEnabled = true;
            }
            else
            {
                btn_TestLA.IsEnabled = false;
                textBox_IDCMin.IsEnabled = false;
                textBox_IDCMin_Display.IsEnabled = false;
                textBox_IDCStep.IsEnabled = false;
                textBox_IDCStep_Display.IsEnabled = false;
            }

            // The enabled state of the LA max box also depends on byLAFixed, so it is refreshed
            // after the new value is stored.
            LAMaxShow();
        }

        private int CheckInputNumber(System.Windows.Input.KeyEventArgs e)
        {
            System.Windows.Input.Key key = e.Key;

            return 0;
        }

        /// <summary>
        /// Enter and losing focus run the same sequence: validate, store and show the speed value,
        /// then redraw the curve, which parses the display box that was just written.
        /// </summary>
        private void textBox_VRange_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                int iRet = 0;

                iRet = CheckVRangeValidation();
                // A failed check has already shown a message and rewritten the box, so nothing is
                // stored or redrawn.
                if (iRet != 0)
                    return;
                HandleVRangeShow();
                HandleCloseLoopCurveShow();
            }
        }//End Function

        private void textBox_VRange_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;

            iRet = CheckVRangeValidation();
            if (iRet != 0)
                return;
            HandleVRangeShow();
            HandleCloseLoopCurveShow();
        }//End Function

        /// <summary>
        /// Same sequence as the VRange handlers. The curve redraw must follow HandleVLowShow
        /// because it parses textBox_VLow_Display.
        /// </summary>
        private void textBox_VLow_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                int iRet = 0;

                iRet = CheckVLowValidation();
                if (iRet != 0)
                    return;
                HandleVLowShow();
                HandleCloseLoopCurveShow();
            }
        }//End Function

        private void textBox_VLow_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;

            iRet = CheckVLowValidation();
            if (iRet != 0)
                return;
            HandleVLowShow();
            HandleCloseLoopCurveShow();
        }//End Function

        /// <summary>
        /// Validation rewrites the box on failure, so the early return leaves the stored byVLowDuty
        /// and its display as they were.
        /// </summary>
        private void textBox_VLowDuty_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                int iRet = 0;

                iRet = CheckSminDutyValidation();
                if (iRet != 0)
                    return;
                HandleSminDutyShow();
                HandleCloseLoopCurveShow();
            }
        }//End Function

        private void textBox_VLowDuty_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;

            iRet = CheckSminDutyValidation();
            if (iRet != 0)
                return;
            HandleSminDutyShow();
            HandleCloseLoopCurveShow();
        }//End Function

        private void textBox_Kp_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            CheckInputNumber(e);
        }

        /// <summary>
        /// Accepts a whole number from 1 to 63 and stores it as byKp. Nothing else is derived from
        /// this box, so there is no display step and no redraw.
        /// </summary>
        private void textBox_Kp_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            byte byVal = 0;
            string text = textBox_Kp.Text;
            try
            {
                // Text that is empty, is not digits or is above 255 throws inside byte.Parse and
                // lands in the catch, which shows the same message as the range check.
                byVal = byte.Parse(text);
                if ((byVal >= 1) && (byVal <= 63))
                {
                }
                else
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                iRet = 1;
            }
            if (iRet != 0)
            {
                // On rejection the box gets the stored byKp back after a user-config load, or the
                // KP resource default after a default load; the configuration is left unchanged
                // either way.
                if (m_byIsLoadDefault == 1)
                    textBox_Kp.Text = m_sMotorParamCfg.m_sCloseloopCfg4.byKp.ToString();
                else
                    textBox_Kp.Text = (string)FindResource("textBox_KP_Default");
            }
            else
                m_sMotorParamCfg.m_sCloseloopCfg4.byKp = byVal;
        }

        private void textBox_Ki_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            CheckInputNumber(e);
        }

        /// <summary>
        /// Same rules as the Kp box, storing 1 to 63 into byKi and restoring from byKi or the KI
        /// resource default.
        /// </summary>
        private void textBox_Ki_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            byte byVal = 0;
            string text = textBox_Ki.Text;
            try
            {
                byVal = byte.Parse(text);
                if ((byVal >= 1) && (byVal <= 63))
                {
                }
                else
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 63.");
                iRet = 1;
            }
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_Ki.Text = m_sMotorParamCfg.m_sCloseloopCfg4.byKi.ToString();
                else
                    textBox_Ki.Text = (string)FindResource("textBox_KI_Default");
            }
            else
                m_sMotorParamCfg.m_sCloseloopCfg4.byKi = byVal;
        }

        private void textBox_PiUpdate_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            CheckInputNumber(e);
        }

        /// <summary>
        /// Uses a narrower range, 1 to 15. Rejected text is restored the same way as for Kp and Ki,
        /// from byPiUpdate or its resource default.
        /// </summary>
        private void textBox_PiUpdate_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            byte byVal = 0;
            string text = textBox_PiUpdate.Text;
            try
            {
                byVal = byte.Parse(text);
                if ((byVal >= 1) && (byVal <= 15))
                {
                }
                else
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 15.");
                    iRet = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 15.");
                iRet = 1;
            }
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_PiUpdate.Text = m_sMotorParamCfg.m_sCloseloopCfg4.byPiUpdate.ToString();
                else
                    textBox_PiUpdate.Text = (string)FindResource("TextBox_PiUpdate_Default");
            }
            else
                m_sMotorParamCfg.m_sCloseloopCfg4.byPiUpdate = byVal;
        }
        #endregion

        #region close loop range setting
        /// <summary>
        /// Parses as ushort, so values from 256 to 65535 reach the range check instead of the
        /// catch; both paths give the same message. Returns 0 on success, or 1 on rejection after
        /// rewriting the box.
        /// </summary>
        private int CheckVRangeValidation()
        {
            int iRet = 0;
            string text = textBox_VRange.Text;
            try
            {
                ushort wVal = ushort.Parse(text);
                if ((wVal >= 1) && (wVal <= 255))
                {
                }
                else
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 255.");
                    iRet = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 255.");
                iRet = 1;
            }
            if (iRet != 0)
            {
                // Restoring keeps the box parseable as a byte, which HandleVRangeShow and the
                // curve code depend on because they parse without a try.
                if (m_byIsLoadDefault == 1)
                    textBox_VRange.Text = m_sMotorParamCfg.m_sCloseloopCfg4.byVRange.ToString();
                else
                    textBox_VRange.Text = (string)FindResource("TextBox_VRange_Default");
            }

            return iRet;
        }//End Function

        /// <summary>
        /// Converts the accepted VRange step count to the speed shown beside it as value * (1 +
        /// byCL100RPM) * 50. For example, 16 gives 800 with byCL100RPM 0 and 1600 with byCL100RPM
        /// 1. The step count is then stored in byVRange.
        /// </summary>
        private int HandleVRangeShow()
        {
            string text;
            // byte.Parse has no try here, so the box must hold 0 to 255; after
            // CheckVRangeValidation passes it holds 1 to 255.
            byte byVal = byte.Parse(textBox_VRange.Text);
            byte byCL100RPM = m_sMotorParamCfg.m_sOtherCfg4.byCL100RPM;
            ushort wVal = (ushort)(byVal * (1 + byCL100RPM) * 50);
            textBox_VRange_Display.Text = wVal.ToString();
            m_sMotorParamCfg.m_sCloseloopCfg4.byVRange = byVal;
            return 0;
        }//End Function

        /// <summary>
        /// Same parse, range and message as CheckVRangeValidation, restoring from byVLow or the
        /// VLow resource default.
        /// </summary>
        private int CheckVLowValidation()
        {
            int iRet = 0;
            string text = textBox_VLow.Text;

            try
            {
                ushort byVal = ushort.Parse(text);
                if ((byVal >= 1) && (byVal <= 255))
                {
                }
                else
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 255.");
                    iRet = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 255.");
                iRet = 1;
            }
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_VLow.Text = m_sMotorParamCfg.m_sCloseloopCfg4.byVLow.ToString();
                else
                    textBox_VLow.Text = (string)FindResource("TextBox_VLow_Default");
            }

            return iRet;
        }//End Function

        /// <summary>
        /// Same conversion as HandleVRangeShow; the default 4 with byCL100RPM 1 gives 400. The
        /// result goes to textBox_VLow_Display and the step count to byVLow.
        /// </summary>
        private int HandleVLowShow()
        {
            string text;
            byte byVal = byte.Parse(textBox_VLow.Text);
            byte byCL100RPM = m_sMotorParamCfg.m_sOtherCfg4.byCL100RPM;
            ushort wVal = (ushort)(byVal * (1 + byCL100RPM) * 50);
            textBox_VLow_Display.Text = wVal.ToString();
            m_sMotorParamCfg.m_sCloseloopCfg4.byVLow = byVal;
            return 0;
        }//End Function

        /// <summary>
        /// Accepts 0 to 63. A rejected entry is restored from byVLowDuty or the Smin duty resource
        /// default.
        /// </summary>
        private int CheckSminDutyValidation()
        {
            int iRet = 0;
            string text = textBox_VLowDuty.Text;
            try
            {
                byte bVal = byte.Parse(text);
                if ((bVal >= 0) && (bVal <= 63))
                {
                }
                else
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                iRet = 1;
            }
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_VLowDuty.Text = m_sMotorParamCfg.m_sCloseloopCfg4.byVLowDuty.ToString();
                else
                    textBox_VLowDuty.Text = (string)FindResource("TextBox_SminDuty_Default");
            }

            return iRet;
        }//End Function

        /// <summary>
        /// Stores the duty step from the box and shows its percentage through DisplaySminDuty,
        /// using the HysterSel value already in the configuration. An empty box is skipped, so the
        /// stored value and the display keep their last state.
        /// </summary>
        private int HandleSminDutyShow()
        {
            string text = textBox_VLowDuty.Text;

            if (text.Length > 0)
            {
                byte byVal = byte.Parse(textBox_VLowDuty.Text);
                byte byCloseLoopHysterSel = m_sMotorParamCfg.m_sCloseloopCfg4.byCloseLoopHysterSel;
                m_sMotorParamCfg.m_sCloseloopCfg4.byVLowDuty = byVal;
                DisplaySminDuty(byCloseLoopHysterSel);
            }
            return 0;
        }//End Function

        /// <summary>
        /// The parameter is the stored HysterSel index. When it is 1 the shown value is step * 1.25
        /// + 2, otherwise step * 1.25. Step 8 shows 12 with index 1 and 10 with index 0, and the
        /// largest accepted step, 63, shows 80.75 or 78.75.
        /// </summary>
        private int DisplaySminDuty(byte byEfuse149Bit)
        {
            // Reads byVLowDuty from the configuration, not from the box, so callers must store the
            // step first, as HandleSminDutyShow does.
            byte byVal = m_sMotorParamCfg.m_sCloseloopCfg4.byVLowDuty;
            float fSminDuty = 0;

            if (byEfuse149Bit == 1)
            {
                fSminDuty = (float)(byVal * 1.25 + 2);
            }
            else
            {
                fSminDuty = (float)(byVal * 1.25);
            }
            textBox_VLowDuty_Display.Text = fSminDuty.ToString();
            return 0;
        }//End Function
        #endregion

        #region lead angle setting
        /// <summary>
        /// Enables textBox_LAMax only when byLAFixed is 1 and byDriveMode is not 4. With byLAFixed
        /// 1 and drive mode 4 the box is locked and its text is forced to 40; byLAMax itself is not
        /// changed here and only follows when the box is read again, as ConverUIToParam does. With
        /// any other byLAFixed the box is disabled and keeps its text.
        /// </summary>
        private int LAMaxShow()
        {
            byte byLAFixed = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAFixed;
            byte byDriveMode = m_sMotorParamCfg.m_sModeSetCfg4.byDriveMode;

            if (byLAFixed == 1)
            {
                if ((byDriveMode != 4))
                {
                    textBox_LAMax.IsEnabled = true;
                }
                else
                {
                    textBox_LAMax.IsEnabled = false;

                    byte byValue = 40;
                    textBox_LAMax.Text = byValue.ToString();
                }
            }
            else
                textBox_LAMax.IsEnabled = false;
            return 0;
        }//End Function
        #endregion

        /// <summary>
        /// Empties the five combo boxes so the load methods can append their items again without
        /// stacking duplicates. An emptied combo reports SelectedIndex -1, which the selection
        /// handlers' byte casts turn into 0xFF if they run. Text boxes keep their contents.
        /// </summary>
        public bool ClearUIContent()
        {
            this.comboBox_HysterSel.Items.Clear();
            this.comboBox_CloseLoopMode.Items.Clear();
            this.comboBox_PiRatio.Items.Clear();
            this.comboBox_ClkCoffSet.Items.Clear();
            this.comboBox_LAFixed.Items.Clear();

            return true;
        }//End Function

        /// <summary>
        /// Must run before any method that reads m_sMotorParamCfg, since it is the step that
        /// assigns the configuration from the main window.
        /// </summary>
        public int UpdateParaToUI()
        {
            this.m_sMotorParamCfg = mainWindow.m_sMotorParamCfg;
            
            return 0;
        }

        /// <summary>
        /// Fills every control from the stored configuration and sets m_byIsLoadDefault to 1, so
        /// later rejected entries are restored from the stored values. Combo items are appended
        /// rather than replaced, so ClearUIContent is what keeps repeated loads from adding
        /// duplicate entries.
        /// </summary>
        public bool UpdateUserConfigToUI()
        {
            int iloop = 0;

            m_byIsLoadDefault = 1;
            // Reset before the mode combo is set. Selecting the stored mode leaves the old and new
            // modes equal in the selection handler, so the flag stays 0 after a load.
            m_sMotorParamCfg.m_sCloseloopCfg4.byRunStopChFlag = 0;

            string strVal;

            //update the control UI to the parameter configuration's value!!
            #region close loop range setting initialization
            byte byVal = m_sMotorParamCfg.m_sCloseloopCfg4.byVRange;
            byte byCL100RPM = m_sMotorParamCfg.m_sOtherCfg4.byCL100RPM;
            // The text and display boxes are written before any combo SelectedIndex is set,
            // because a selection change runs HandleCloseLoopCurveShow, which parses these display
            // boxes.
            this.textBox_VRange.Text = byVal.ToString();

            // Same speed conversion as HandleVRangeShow, using the stored byCL100RPM.
            ushort wVal = (ushort)(byVal * (1 + byCL100RPM) * 50);
            this.textBox_VRange_Display.Text = wVal.ToString();

            byVal = m_sMotorParamCfg.m_sCloseloopCfg4.byVLow;
            this.textBox_VLow.Text = byVal.ToString();

            wVal = (ushort)(byVal * (1 + byCL100RPM) * 50);
            this.textBox_VLow_Display.Text = wVal.ToString();

            byVal = m_sMotorParamCfg.m_sCloseloopCfg4.byVLowDuty;
            this.textBox_VLowDuty.Text = byVal.ToString();

            //=======================================================
            byte byEfuse149Bit = m_sMotorParamCfg.m_sCloseloopCfg4.byCloseLoopHysterSel;
            // Shows the duty from the stored step and HysterSel value before the HysterSel combo
            // is filled, so the display does not depend on that combo's handler running.
            DisplaySminDuty(byEfuse149Bit);

            this.comboBox_HysterSel.Items.Add((string)FindResource("HysterSel0"));
            this.comboBox_HysterSel.Items.Add((string)FindResource("HysterSel1"));
            this.comboBox_HysterSel.SelectedIndex = m_sMotorParamCfg.m_sCloseloopCfg4.byCloseLoopHysterSel;
            //=======================================================

            //=======================================================
            this.comboBox_CloseLoopMode.Items.Add((string)FindResource("CloseloopMode0"));
            this.comboBox_CloseLoopMode.Items.Add((string)FindResource("CloseloopMode1"));
            this.comboBox_CloseLoopMode.SelectedIndex = m_sMotorParamCfg.m_sCloseloopCfg4.bySminMode;
            //=======================================================
            #endregion

            #region PI parameter initialization
            byVal = m_sMotorParamCfg.m_sCloseloopCfg4.byKp;
            this.textBox_Kp.Text = byVal.ToString();

            byVal = m_sMotorParamCfg.m_sCloseloopCfg4.byKi;
            this.textBox_Ki.Text = byVal.ToString();

            byVal = m_sMotorParamCfg.m_sCloseloopCfg4.byPiUpdate;
            this.textBox_PiUpdate.Text = byVal.ToString();

            this.comboBox_PiRatio.Items.Add((string)FindResource("PiRatio0"));
            this.comboBox_PiRatio.Items.Add((string)FindResource("PiRatio1"));
            this.comboBox_PiRatio.SelectedIndex = m_sMotorParamCfg.m_sCloseloopCfg4.byPiRation;

            //=======================================================
            iloop = 0;
            // Builds the list "1" to "16". The stored byClockCoffeSet is used as the index, so a
            // stored 4 selects "5".
            for (iloop = 0; iloop < 16; iloop++)
            {
                strVal = (iloop + 1).ToString();
                comboBox_ClkCoffSet.Items.Add(strVal);
            }
            this.comboBox_ClkCoffSet.SelectedIndex = m_sMotorParamCfg.m_sCloseloopCfg4.byClockCoffeSet;
            //=======================================================
            #endregion

            #region lead angle initialization
            //LA Fixed Setting
            this.comboBox_LAFixed.Items.Add((string)FindResource("LAFixed0"));
            this.comboBox_LAFixed.Items.Add((string)FindResource("LAFixed1"));
            this.comboBox_LAFixed.SelectedIndex = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAFixed;

            //LA Min Setting
            byVal = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMin;
            this.textBox_LAMin.Text = byVal.ToString();

            //IDC Min Setting
            byVal = m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCMin;
            this.textBox_IDCMin.Text = byVal.ToString();

            // The IDC min display is step / 256 * 5 / 0.845, formatted with two decimals; a stored
            // 0 shows "0.00".
            float fVal = (float)((byVal / 256.0) * 5);
            fVal = (float)(fVal / 0.845);
            strVal = string.Format("{0:N2}", fVal);

            this.textBox_IDCMin_Display.Text = strVal;

            //LA Max Setting
            byVal = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMax;
            this.textBox_LAMax.Text = byVal.ToString();

            //IDC Step Setting
            byVal = m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCStep;
            this.textBox_IDCStep.Text = byVal.ToString();

            // The IDC step display uses the same formula scaled by 1000, so a stored 5 shows
            // 97.65625 / 0.845, about 115.57.
            fVal = (float)((byVal / 256.0) * 5 * 1000);
            fVal = (float)(fVal / 0.845);
            strVal = string.Format("{0:N2}", fVal);

            this.textBox_IDCStep_Display.Text = strVal;

            //VSP Setting
            fVal = m_sMotorParamCfg.m_sLeadAngleCfg4.fVSP;
            // VSP is kept as a float and shown with two decimals. CalcLATotalVal reads it back
            // from this box, so the box must be written before that call.
            strVal = string.Format("{0:N2}", fVal);

            this.textBox_VSP.Text = strVal;
            #endregion

            //=======================================================
            CalcLATotalVal();
            InitStatusReg();

            // Sets which close-loop and PI controls are editable for the current control mode
            // after all values are in place.
            HandleClockCoffeSetShow();

            return true;
        }//End Function

        public void InitStatusReg()
        {
        }

        /// <summary>
        /// Fills the controls with fixed default values, writes them all into the configuration
        /// through ConverUIToParam and sets m_byIsLoadDefault to 0, so later rejected entries fall
        /// back to resource defaults. It clears the combo lists first, so it can be called
        /// repeatedly.
        /// </summary>
        public bool LoadDefaultConfig()
        {
            int iloop = 0;
            
            ClearUIContent();

            m_byIsLoadDefault = 0;
            m_sMotorParamCfg.m_sCloseloopCfg4.byRunStopChFlag = 0;

            string strVal;

            #region close loop range setting initialization
            byte byVal = 16;
            // A local byCL100RPM of 1 is used for the displays instead of the stored one: VRange
            // 16 shows 16 * 2 * 50 = 1600, and VLow 4 shows 400.
            byte byCL100RPM = 1;
            this.textBox_VRange.Text = byVal.ToString();

            ushort wVal = (ushort)(byVal * (1 + byCL100RPM) * 50);
            this.textBox_VRange_Display.Text = wVal.ToString();

            byVal = 4;
            this.textBox_VLow.Text = byVal.ToString();

            wVal = (ushort)(byVal * (1 + byCL100RPM) * 50);
            this.textBox_VLow_Display.Text = wVal.ToString();

            byVal = 8;
            this.textBox_VLowDuty.Text = byVal.ToString();

            float fVal = 0;
            // Duty step 8 is shown in the +2 form, 12, which matches HysterSel index 1 selected
            // below.
            fVal = (float)(byVal * 1.25 + 2);
            this.textBox_VLowDuty_Display.Text = fVal.ToString();

            //=======================================================
            this.comboBox_HysterSel.Items.Add((string)FindResource("HysterSel0"));
            this.comboBox_HysterSel.Items.Add((string)FindResource("HysterSel1"));
            this.comboBox_HysterSel.SelectedIndex = 1;
            //=======================================================

            //=======================================================
            this.comboBox_CloseLoopMode.Items.Add((string)FindResource("CloseloopMode0"));
            this.comboBox_CloseLoopMode.Items.Add((string)FindResource("CloseloopMode1"));
            // Default mode index 1. With the values above, HandleCloseLoopCurveShow fills the stop
            // fields with 1600 and 400, a sum of 2000 and a maximum of 2500.
            this.comboBox_CloseLoopMode.SelectedIndex = 1;
            //=======================================================
            #endregion

            #region PI parameter initialization
            byVal = 48;
            this.textBox_Kp.Text = byVal.ToString();

            byVal = 40;
            this.textBox_Ki.Text = byVal.ToString();

            byVal = 1;
            this.textBox_PiUpdate.Text = byVal.ToString();

            this.comboBox_PiRatio.Items.Add((string)FindResource("PiRatio0"));
            this.comboBox_PiRatio.Items.Add((string)FindResource("PiRatio1"));
            this.comboBox_PiRatio.SelectedIndex = 0;

            //=======================================================
            iloop = 0;
            for (iloop = 0; iloop < 16; iloop++)
            {
                strVal = (iloop + 1).ToString();
                comboBox_ClkCoffSet.Items.Add(strVal);
            }
            // Index 4 selects the item "5".
            this.comboBox_ClkCoffSet.SelectedIndex = 4;
            //=======================================================
            #endregion

            #region lead angle initialization
            //LA Fixed Setting
            this.comboBox_LAFixed.Items.Add((string)FindResource("LAFixed0"));
            this.comboBox_LAFixed.Items.Add((string)FindResource("LAFixed1"));
            // If this changes the selection, comboBox_LAFixed_SelectionChanged stores byLAFixed 0,
            // disables the IDC boxes and the test button, and runs LAMaxShow.
            this.comboBox_LAFixed.SelectedIndex = 0;

            //LA Min Setting
            byVal = 0;
            this.textBox_LAMin.Text = byVal.ToString();

            //IDC Min Setting
            byVal = 0;
            this.textBox_IDCMin.Text = byVal.ToString();

            fVal = (float)((byVal / 256.0) * 5);
            fVal = (float)(fVal / 0.845);
            strVal = string.Format("{0:N2}", fVal);

            this.textBox_IDCMin_Display.Text = strVal;

            //LA Max Setting
            byVal = 16;
            this.textBox_LAMax.Text = byVal.ToString();

            //IDC Step Setting
            byVal = 5;
            this.textBox_IDCStep.Text = byVal.ToString();

            // IDC step 5 shows about 115.57, using the same formula as UpdateUserConfigToUI.
            fVal = (float)((byVal / 256.0) * 5 * 1000);
            fVal = (float)(fVal / 0.845);
            strVal = string.Format("{0:N2}", fVal);

            this.textBox_IDCStep_Display.Text = strVal;

            //VSP Setting
            fVal = 0;
            strVal = string.Format("{0:N2}", fVal);

            this.textBox_VSP.Text = strVal;
            #endregion

            //=======================================================
            CalcLATotalVal();

            // Copies every control into the configuration and assigns it back to the main window,
            // so the defaults become the working values.
            ConverUIToParam();

            //=======================================================
            byte byEfuse149Bit = 1;
            // Redraws the duty display in the +2 form, matching HysterSel index 1.
            DisplaySminDuty(byEfuse149Bit);

            HandleClockCoffeSetShow();
            return true;
        }//End Function

        /// <summary>
        /// Reads every control into the configuration in one pass and assigns the result to
        /// mainWindow.m_sMotorParamCfg. The parses have no try, so every box must hold valid text
        /// or the call throws part-way, after earlier fields have already been written. A combo
        /// with no selection is stored as 0xFF.
        /// </summary>
        public bool ConverUIToParam()
        {
            m_sMotorParamCfg.m_sCloseloopCfg4.byVRange = byte.Parse(textBox_VRange.Text);
            m_sMotorParamCfg.m_sCloseloopCfg4.byVLow = byte.Parse(textBox_VLow.Text);
            m_sMotorParamCfg.m_sCloseloopCfg4.byCloseLoopHysterSel = (byte)comboBox_HysterSel.SelectedIndex;
            m_sMotorParamCfg.m_sCloseloopCfg4.byVLowDuty = byte.Parse(textBox_VLowDuty.Text);
            m_sMotorParamCfg.m_sCloseloopCfg4.bySminMode = (byte)comboBox_CloseLoopMode.SelectedIndex;

            m_sMotorParamCfg.m_sCloseloopCfg4.byKp = byte.Parse(textBox_Kp.Text);
            m_sMotorParamCfg.m_sCloseloopCfg4.byKi = byte.Parse(textBox_Ki.Text);
            m_sMotorParamCfg.m_sCloseloopCfg4.byPiUpdate = byte.Parse(textBox_PiUpdate.Text);
            m_sMotorParamCfg.m_sCloseloopCfg4.byPiRation = (byte)comboBox_PiRatio.SelectedIndex;

            m_sMotorParamCfg.m_sCloseloopCfg4.byClockCoffeSet = (byte)comboBox_ClkCoffSet.SelectedIndex;

            m_sMotorParamCfg.m_sLeadAngleCfg4.byLAFixed = (byte)comboBox_LAFixed.SelectedIndex;
            m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMin = byte.Parse(textBox_LAMin.Text);
            m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCMin = byte.Parse(textBox_IDCMin.Text);
            m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMax = byte.Parse(textBox_LAMax.Text);
            m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCStep = byte.Parse(textBox_IDCStep.Text);
            m_sMotorParamCfg.m_sLeadAngleCfg4.fVSP = float.Parse(textBox_VSP.Text);

            mainWindow.m_sMotorParamCfg = m_sMotorParamCfg;

            return true;
        }//End Function

        public int SetCurrentMode(byte byMode)
        {
            m_byCurrentMode = byMode;
            return 0;
        }

        /// <summary>
        /// Recomputes every derived display, the enable states, the curve and the LA result from
        /// the current box text and configuration, picking up shared fields such as byCL100RPM,
        /// byOPGainEn, byDriveMode and byCtrlMode. The VRange and VLow displays come before the
        /// curve because the curve parses them. The IDC min and step are stored before
        /// HandleVSPShow because CalcLATotalVal reads them from the configuration.
        /// </summary>
        public int RefreshCloseLoopUI()
        {
            HandleVRangeShow();
            HandleVLowShow();
            HandleClockCoffeSetShow();
            LAMaxShow();
            HandleCloseLoopCurveShow();
            HandleIDCMinShow();
            HandleIDCStepShow();
            HandleVSPShow();
            // Runs last and may replace out-of-range VSP text with the resource default, for
            // instance when byOPGainEn is 0 while the box still holds 2.00.
            CheckLATooltipRange();
            return 0;
        }//End Function

        /// <summary>
        /// Sets which controls are editable from byCtrlMode, bySpeedCtrl and byClockCtrl. Control
        /// mode 0 disables the whole close-loop and PI groups. Any other mode enables the PI boxes,
        /// then enables either ClkCoffSet alone, when bySpeedCtrl is 0 and byClockCtrl is 1, or the
        /// VRange, VLow, duty, HysterSel and mode controls, never both at once. Lead-angle controls
        /// are not changed here.
        /// </summary>
        private int HandleClockCoffeSetShow()
        {
            byte byCtrlMode = m_sMotorParamCfg.m_sModeSetCfg4.byCtrlMode;
            byte bySpeedCtrl = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySpeedCtrl;
            byte byClockCtrl = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byClockCtrl;

            if (byCtrlMode == 0)
            {
                textBox_VRange.IsEnabled = false;
                textBox_VRange_Display.IsEnabled = false;
                textBox_VLow.IsEnabled = false;
                textBox_VLow_Display.IsEnabled = false;
                comboBox_HysterSel.IsEnabled = false;
                textBox_VLowDuty.IsEnabled = false;
                textBox_VLowDuty_Display.IsEnabled = false;
                comboBox_CloseLoopMode.IsEnabled = false;

                textBox_Kp.IsEnabled = false;
                textBox_Ki.IsEnabled = false;
                textBox_PiUpdate.IsEnabled = false;
                comboBox_PiRatio.IsEnabled = false;
                comboBox_ClkCoffSet.IsEnabled = false;
            }
            else
            {
                textBox_Kp.IsEnabled = true;
                textBox_Ki.IsEnabled = true;
                textBox_PiUpdate.IsEnabled = true;
                comboBox_PiRatio.IsEnabled = true;

                if ((bySpeedCtrl == 0) && (byClockCtrl == 1))
                {
                    textBox_VRange.IsEnabled = false;
                    textBox_VRange_Display.IsEnabled = false;
                    textBox_VLow.IsEnabled = false;
                    textBox_VLow_Display.IsEnabled = false;
                    comboBox_HysterSel.IsEnabled = false;
                    textBox_VLowDuty.IsEnabled = false;
                    textBox_VLowDuty_Display.IsEnabled = false;
                    comboBox_CloseLoopMode.IsEnabled = false;

                    comboBox_ClkCoffSet.IsEnabled = true;
                }
                else
                {
                    textBox_VRange.IsEnabled = true;
                    textBox_VRange_Display.IsEnabled = true;
                    textBox_VLow.IsEnabled = true;
                    textBox_VLow_Display.IsEnabled = true;
                    comboBox_HysterSel.IsEnabled = true;
                    textBox_VLowDuty.IsEnabled = true;
                    textBox_VLowDuty_Display.IsEnabled = true;
                    comboBox_CloseLoopMode.IsEnabled = true;

                    comboBox_ClkCoffSet.IsEnabled = false;
                }
            }
            return 0;
        }

		#region lead angle 
        /// <summary>
        /// Checks that the LA count reached at the top of the IDC range stays below 63, using (255
        /// - byIDCMin) / byIDCStep + byLAMin. With IDCMin 0, step 5 and LAMin 0 the count is 51,
        /// which passes; step 4 gives 63, which fails unless the current-limit path below brings
        /// the count under 63. Returns 0 to pass and 1 to fail.
        /// </summary>
        private int CheckLATotalValidation()
        {
            int iRet = 0;
            byte byIDCMin = this.m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCMin;
            byte byIDCStep = this.m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCStep;
            byte byLAMin = this.m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMin;

            // Integer division by byIDCStep, so a stored step of 0 would throw;
            // CheckIDCStepValidation admits only 1 to 63 for typed values.
            ushort wStepVal = (ushort)((255 - byIDCMin) / byIDCStep);

            ushort byDegreeVal = (ushort)(wStepVal + byLAMin);
            if (byDegreeVal < 63)
                iRet = 0;
            else
            {
                byte byILimitCtrl = this.m_sMotorParamCfg.m_sILimitCfg4.byILimitCtrl;
                byte byILimitPin = this.m_sMotorParamCfg.m_sILimitCfg4.byILimitPin;
                byte byOPGainEn = this.m_sMotorParamCfg.m_sOtherCfg4.byOPGainEn;
                //iLimit check
                if ((byILimitCtrl == 1) && (byILimitPin == 1) && (byOPGainEn == 0))
                {
                    // When the current limit is on through the pin and byOPGainEn is 0, the top of
                    // the range comes from the limit value instead of 255, as value / 0.5 * 256.
                    // For example 0.30 gives 153.6, so with IDCMin 0, step 4 and LAMin 0 the count
                    // is 153 / 4 = 38, which passes.
                    byte byValueSet = this.m_sMotorParamCfg.m_sILimitCfg4.byValueSet;
                    float fValue = GetValueByIndex(byValueSet);

                    float fTempValue = (float)((fValue / 0.5) * 256);
                    ushort wTotalStep = (ushort)(fTempValue - byIDCMin);
                    ushort wTempVal = (ushort)(wTotalStep / byIDCStep);
                    ushort byTotalVal = (ushort)(wTempVal + byLAMin);

                    if (byTotalVal < 63)
                        iRet = 0;
                    else
                        iRet = 1;
                }
                else
                    iRet = 1;
            }

            return iRet;
        }

        /// <summary>
        /// Works out the LA value shown in textBox_LA. The VSP text is turned into a count
        /// comparable with byIDCMin: VSP * 10 * 256 / 5 when byOPGainEn is 0, VSP * 0.845 * 256 / 5
        /// otherwise. At or below byIDCMin the result is byLAMin; above it the result is (count -
        /// byIDCMin) / byIDCStep + byLAMin, capped at byLAMax.
        /// </summary>
        private int CalcLATotalVal()
        {
            string text;

            byte byIDCMin = this.m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCMin;
            byte byIDCStep = this.m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCStep;
            byte byLAMin = this.m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMin;
            byte byLAMax = this.m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMax;
            // VSP is read from the box, not from fVSP, so the result follows the text being
            // edited; the box must parse as a float or this throws.
            float fVSP = float.Parse(textBox_VSP.Text);

            ushort wMaxVal;

            float fTemp;
            byte byOPGainEn = this.m_sMotorParamCfg.m_sOtherCfg4.byOPGainEn;

            ushort wFixedLeadAngle = 0;
            if (byOPGainEn == 0)
                fTemp = (float)((fVSP * 10) * (256 / (5.0)));
            else
            {
                fTemp = (float)((fVSP * 0.845) * (256 / (5.0)));
            }
            // The cast truncates toward zero; VSP 0.25 with byOPGainEn 0 gives 0.25 * 10 * 51.2 =
            // 128.
            wFixedLeadAngle = (ushort)fTemp;

            if (wFixedLeadAngle <= byIDCMin) 
            {
                wMaxVal = byLAMin;
            }
            else
            {
                wMaxVal = (ushort)((wFixedLeadAngle - byIDCMin));
                // With IDCMin 0, step 5 and LAMin 0, the count 128 gives 25, which the cap below
                // lowers to 16 when byLAMax is 16, the default.
                wMaxVal /= byIDCStep;
                wMaxVal += byLAMin;

                if (wMaxVal > byLAMax)
                    wMaxVal = byLAMax;
            }

            this.textBox_LA.Text = wMaxVal.ToString();

            return 0;
        }

        /// <summary>
        /// Runs only the range check on the stored lead-angle fields and reports a failure; nothing
        /// is stored or changed.
        /// </summary>
        private void btn_TestLA_Click(object sender, RoutedEventArgs e)
        {
            int iRet = 0;

            iRet = CheckLATotalValidation();

            if (iRet != 0)
            {
                MessageBox.Show("Invalid LeadAngle entry,please input a valid LeadAngle.");
            }
        }

        /// <summary>
        /// Maps byInterILimitVal 0 to 3 onto 0.30, 0.40, 0.50 or 0.60 when byValueSet is 0, and
        /// onto half those, 0.15 to 0.30, for any other byValueSet. An index outside 0 to 3 leaves
        /// the starting 0.3.
        /// </summary>
        private float GetValueByIndex(byte byValueSet)
        {
            byte byILimitVal = this.m_sMotorParamCfg.m_sILimitCfg4.byInterILimitVal;
            float fValue = 0.3f;

            if (byValueSet == 0)
            {
                switch (byILimitVal) 
                {
                    case 0:
                        fValue = 0.30f;
                        break;
                    case 1:
                        fValue = 0.40f;
                        break;
                    case 2:
                        fValue = 0.50f;
                        break;
                    case 3:
                        fValue = 0.60f;
                        break;
                }
            }
            else
            {
                switch (byILimitVal)
                {
                    case 0:
                        fValue = 0.15f;
                        break;
                    case 1:
                        fValue = 0.20f;
                        break;
                    case 2:
                        fValue = 0.25f;
                        break;
                    case 3:
                        fValue = 0.30f;
                        break;
                }
            }

            return fValue;
        }

        //LA MIN
        //IDC MIN
        //LA Max
        //IDC Step
        //LA Fixed
        private void textBox_LAMin_LostFocus(object sender, RoutedEventArgs e)
        {
            // Accepts 0 to 63 and stores it as byLAMin. A rejected entry is restored from the
            // stored byLAMin in both load states. The LA result box is not recalculated here.
            int iRet = 0;
            byte byVal = 0;
            string text = textBox_LAMin.Text;
            try
            {
                byVal = byte.Parse(text);
                if (byVal >= 0 && byVal <= 63)
                {
                }
                else
                {
                    MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                iRet = 1;
            }
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_LAMin.Text = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMin.ToString();
                else
                    textBox_LAMin.Text = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMin.ToString();
            }
            else
                m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMin = byVal;
        }//End Function

        /// <summary>
        /// Enter and losing focus both validate first and only then convert and store; the IDC
        /// boxes trigger no curve redraw.
        /// </summary>
        private void textBox_IDCMin_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                int iRet = 0;

                iRet = CheckIDCMInValidation();
                if (iRet != 0)
                    return;
                HandleIDCMinShow();
            }
        }//End Function

        private void textBox_IDCMin_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;

            iRet = CheckIDCMInValidation();
            if (iRet != 0)
                return;
            HandleIDCMinShow();
        }//End Function
        

        /// <summary>
        /// Every byte value passes the range test, so only text that is empty, non-numeric or above
        /// 255 is rejected, through the catch. Restoration uses byIDCMin or its resource default.
        /// </summary>
        private int CheckIDCMInValidation()
        {
            int iRet = 0;
            string text = textBox_IDCMin.Text;
            try
            {
                byte byVal = byte.Parse(text);
                if ((byVal >= 0) && (byVal <= 255))
                {
                }
                else
                {
                    MessageBox.Show("invalid value,please input decimal integer between 0 and 255.");
                    iRet = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value,please input decimal integer between 0 and 255.");
                iRet = 1;
            }
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_IDCMin.Text = m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCMin.ToString();
                else
                    textBox_IDCMin.Text = (string)FindResource("TextBox_IDCMin_Default");
            }

            return iRet;
        }//End Function

        /// <summary>
        /// The display is step / 256 * 5, then divided by 10 when byOPGainEn is 0 or by 0.845
        /// otherwise, shown with two decimals. For example 128 gives 2.5, then 0.25 or about 2.96.
        /// The step is then stored in byIDCMin, which CalcLATotalVal and CheckLATotalValidation
        /// read.
        /// </summary>
        private int HandleIDCMinShow()
        {
            string text;
            byte byVal = byte.Parse(textBox_IDCMin.Text);
            float fTempVal = (float)((byVal / 256.0) * 5);

            byte byOPGainEn = m_sMotorParamCfg.m_sOtherCfg4.byOPGainEn;
            if (byOPGainEn == 0)
                fTempVal /= 10;
            else
            {
                fTempVal = (float)(fTempVal / 0.845);
            }

            text = string.Format("{0:N2}", fTempVal);
            textBox_IDCMin_Display.Text = text;

            m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCMin = byVal;

            return 0;
        }//End Function


        //LA_MAX
        private void textBox_LAMax_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same rules as the LA min box, storing 0 to 63 in byLAMax, which caps
            // CalcLATotalVal's result; the LA result box is not recalculated here.
            int iRet = 0;
            byte byVal = 0;
            string text = textBox_LAMax.Text;
            try
            {
                byVal = byte.Parse(text);
                if (byVal >= 0 && byVal <= 63)
                {
                }
                else
                {
                    MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value,please input decimal integer between 0 and 63.");
                iRet = 1;
            }
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_LAMax.Text = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMax.ToString();
                else
                    textBox_LAMax.Text = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMax.ToString();
            }
            else
                m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMax = byVal;
        }//End Function


        // Step

        private void textBox_IDCStep_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Same validate-then-show sequence as the IDC min box.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                int iRet = 0;

                iRet = CheckIDCStepValidation();
                if (iRet != 0)
                    return;
                HandleIDCStepShow();
            }
        }//End Function

        private void textBox_IDCStep_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;

            iRet = CheckIDCStepValidation();
            if (iRet != 0)
                return;
            HandleIDCStepShow();
        }//End Function


        /// <summary>
        /// Accepts 1 to 63; the lower bound keeps byIDCStep usable as a divisor in CalcLATotalVal
        /// and CheckLATotalValidation.
        /// </summary>
        private int CheckIDCStepValidation()
        {
            int iRet = 0;
            string text = textBox_IDCStep.Text;
            try
            {
                byte byVal = byte.Parse(text);
                if ((byVal >= 1) && (byVal <= 63))
                {
                }
                else
                {
                    MessageBox.Show("invalid value,please input decimal integer between 1 and 63.");
                    iRet = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value,please input decimal integer between 1 and 63.");
                iRet = 1;
            }
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_IDCStep.Text = m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCStep.ToString();
                else
                    textBox_IDCStep.Text = (string)FindResource("TextBox_IDCStep_Default");
            }

            return iRet;
        }//End Function

        /// <summary>
        /// The display is step / 256 * 5 * 1000, divided by 10 when byOPGainEn is 0 or by 0.845
        /// otherwise. For example 5 gives 97.65625, then about 9.77 or 115.57. The step is stored
        /// in byIDCStep afterwards.
        /// </summary>
        private int HandleIDCStepShow()
        {
            string text;
            byte byVal = byte.Parse(textBox_IDCStep.Text);
            float fTempVal = (float)((byVal / 256.0) * 5 * 1000);

            byte byOPGainEn = m_sMotorParamCfg.m_sOtherCfg4.byOPGainEn;
            if (byOPGainEn == 0)
                fTempVal /= 10;
            else
            {
                fTempVal = (float)(fTempVal / 0.845);
            }

            text = string.Format("{0:N2}", fTempVal);
            textBox_IDCStep_Display.Text = text;

            m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCStep = byVal;

            return 0;
        }//End Function


        //LA_TOTAL

        private void textBox_VSP_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The stored lead-angle range is checked before the VSP text itself. If that check
            // fails, the typed VSP is neither validated nor stored, and the box keeps the typed
            // text.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                int iRet = 0;

                iRet = CheckLATotalValidation();
                if (iRet != 0)
                {
                    MessageBox.Show("Invalid LeadAngle entry, please input a valid LeadAngle.");
                    return;
                }

                iRet = CheckVSPValidation();
                if (iRet != 0)
                    return;
                HandleVSPShow();
            }
        }//End Function

        private void textBox_VSP_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;

            iRet = CheckLATotalValidation();
            if (iRet != 0)
            {
                MessageBox.Show("Invalid LeadAngle entry, please input a valid LeadAngle.");
                return;
            }

            iRet = CheckVSPValidation();
            if (iRet != 0)
                return;
            HandleVSPShow();
        }//End Function

        /// <summary>
        /// The allowed range depends on byOPGainEn: 0 to 0.5 when it is 0, and 0 to 5 otherwise.
        /// The tooltip is set to match whenever the text parses. A rejected entry is restored from
        /// fVSP with two decimals after a user-config load, or from the resource default otherwise.
        /// </summary>
        private int CheckVSPValidation()
        {
            int iRet = 0;
            string text = textBox_VSP.Text;
            float fVal;
            byte byOPGainEn;

            try
            {
                fVal = float.Parse(text);

                byOPGainEn = m_sMotorParamCfg.m_sOtherCfg4.byOPGainEn;
                if (byOPGainEn == 0)
                {

                    if ((fVal >= 0) && (fVal <= 0.5))
                    {
                    }
                    else
                    {
                        MessageBox.Show("invalid value, please input float between 0.00 and 0.50.");
                        iRet = 1;
                    }
                    textBox_VSP.ToolTip = "range:0.00-0.50 floating number";
                }
                else
                {
                    if ((fVal >= 0.0) && (fVal <= 5.0))
                    {
                    }
                    else
                    {
                        MessageBox.Show("invalid value, please input float between 0.00 and 5.00.");
                        iRet = 1;
                    }
                    textBox_VSP.ToolTip = "range:0.00-5.00 floating number";
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value, please input float between 0.00 and 0.50.");
                iRet = 1;
            }
            if (iRet != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    string strVal = string.Format("{0:N2}", m_sMotorParamCfg.m_sLeadAngleCfg4.fVSP);
                    textBox_VSP.Text = strVal;
                }
                else
                    textBox_VSP.Text = (string)FindResource("TextBox_LeadAngleTotal_Default");
            }

            return iRet;
        }//End Function

        /// <summary>
        /// Unlike CheckVSPValidation, this replaces out-of-range text with the resource default
        /// without a message, and it tests byOPGainEn for 0 and 1 separately, so any other value
        /// changes neither the text nor the tooltip. float.Parse has no try here, so the box must
        /// hold parseable text.
        /// </summary>
        private void CheckLATooltipRange()
        {
            byte byOPGainEn = m_sMotorParamCfg.m_sOtherCfg4.byOPGainEn;
            string text = textBox_VSP.Text;
            float fVal = float.Parse(text);
            if (byOPGainEn == 0)
            {
                if ((fVal >= 0) && (fVal <= 0.5))
                {
                }
                else
                {
                    textBox_VSP.Text = (string)FindResource("TextBox_LeadAngleTotal_Default");
                }
                textBox_VSP.ToolTip = "range:0.00-0.50 floating number";
            }

            if (byOPGainEn == 1)
            {
                if ((fVal >= 0.0) && (fVal <= 5.0))
                {
                }
                else
                {
                    textBox_VSP.Text = (string)FindResource("TextBox_LeadAngleTotal_Default");
                }
                textBox_VSP.ToolTip = "range:0.00-5.00 floating number";
            }
        }

        /// <summary>
        /// CalcLATotalVal runs before fVSP is stored, which works because it reads the box rather
        /// than the configuration.
        /// </summary>
        private int HandleVSPShow()
        {
            string text;
            float fVal = float.Parse(textBox_VSP.Text);

            CalcLATotalVal();
            m_sMotorParamCfg.m_sLeadAngleCfg4.fVSP = fVal;
            return 0;
        }//End Function
        #endregion

        #region close loop curve generate function
        /// <summary>
        /// Builds a new curve element on each call. The speeds come from the two display boxes and
        /// the duty percentage from its display box, so those boxes must hold numbers. Mode 1 fills
        /// the stop fields and zeroes the run fields, and any other mode does the reverse. Both
        /// branches use the sum of the two speeds and that sum * 1.25, for example 400 + 1600 =
        /// 2000 and 2500.
        /// </summary>
        private int HandleCloseLoopCurveShow()
        {
            if (m_sMotorParamCfg.m_sCloseloopCfg4.bySminMode == 1)
            {
                NormalDrawingElement gParentDrawingElement = new NormalDrawingElement();
                // Clearing first leaves the new element as the grid's only child.
                gridCLCurve.Children.Clear();
                gridCLCurve.Children.Add(gParentDrawingElement);

                ushort wStopVRange = ushort.Parse(textBox_VRange_Display.Text);
                ushort wStopVlow = ushort.Parse(textBox_VLow_Display.Text);
                byte byStopSminDutyInx = (byte)comboBox_HysterSel.SelectedIndex;
                float fStopSminDuty = float.Parse(textBox_VLowDuty_Display.Text);
                byte byCloseLoopModeInx = (byte)comboBox_CloseLoopMode.SelectedIndex;


                ushort wStopVlowVRange = (ushort)(wStopVlow + wStopVRange);
                byte byFinalValue = (byte)(fStopSminDuty + byStopSminDutyInx);
                float fFinalStopVRange = (float)(wStopVlowVRange * 1.25);

                gParentDrawingElement.wStopVlow = wStopVlow;
                gParentDrawingElement.wStopVRange = wStopVRange;
                gParentDrawingElement.wStopVlowVRange = wStopVlowVRange;
                gParentDrawingElement.fStopSminDutyHyster = fStopSminDuty;
                gParentDrawingElement.fStopVLowVRangeMax = fFinalStopVRange;
                gParentDrawingElement.bySminMode = byCloseLoopModeInx;

                gParentDrawingElement.wRunVlow = 0;
                gParentDrawingElement.wRunVRange = 0;
                gParentDrawingElement.wRunVlowVRange = 0;
                gParentDrawingElement.fRunSminDutyHyster = 0;
                gParentDrawingElement.fRunVLowVRangeMax = 0;
            }
            else
            {
                NormalDrawingElement gParentDrawingElement = new NormalDrawingElement();
                gridCLCurve.Children.Clear();
                gridCLCurve.Children.Add(gParentDrawingElement);

                ushort wStopVRange = ushort.Parse(textBox_VRange_Display.Text);
                ushort wStopVlow = ushort.Parse(textBox_VLow_Display.Text);
                byte byStopSminDutyInx = (byte)comboBox_HysterSel.SelectedIndex;
                float fStopSminDuty = float.Parse(textBox_VLowDuty_Display.Text);
                byte byCloseLoopModeInx = (byte)comboBox_CloseLoopMode.SelectedIndex;


                ushort wStopVlowVRange = (ushort)(wStopVlow + wStopVRange);
                byte byFinalValue = (byte)(fStopSminDuty + byStopSminDutyInx);
                float fFinalStopVRange = (float)(wStopVlowVRange * 1.25);

                gParentDrawingElement.wRunVlow = wStopVlow;
                gParentDrawingElement.wRunVRange = wStopVRange;
                gParentDrawingElement.wRunVlowVRange = wStopVlowVRange;
                gParentDrawingElement.fRunSminDutyHyster = fStopSminDuty;
                gParentDrawingElement.bySminMode = byCloseLoopModeInx;
                gParentDrawingElement.fRunVLowVRangeMax = fFinalStopVRange;

                gParentDrawingElement.wStopVlow = 0;
                gParentDrawingElement.wStopVRange = 0;
                gParentDrawingElement.wStopVlowVRange = 0;
                gParentDrawingElement.fStopSminDutyHyster = 0;
                gParentDrawingElement.fStopVLowVRangeMax = 0;
            }
            return 0;
        }//End Function

        /// <summary>
        /// Shows the PWM percentage and speed under the pointer while byCtrlMode is 1. An x
        /// position from 60 to 358 with y at most 300 maps to 0 to 100 %; x 209 gives 50. The duty
        /// threshold uses the same step * 1.25 (+2) form as DisplaySminDuty, and the two speeds use
        /// the VRange and VLow conversion applied to the raw boxes.
        /// </summary>
        private void gridCLCurve_MouseMove(object sender, MouseEventArgs e)
        {
            NormalDrawingElement1128ClsLp gParentDrawingElement = new NormalDrawingElement1128ClsLp();
            Point p1 = e.GetPosition(gridCLCurve);
            double xPos = p1.X;
            double yPos = p1.Y;

            byte byCtrlMode = m_sMotorParamCfg.m_sModeSetCfg4.byCtrlMode;

            if (byCtrlMode == 1)
            {
                if ((xPos >= 60) && (xPos <= 358) && (yPos <= 300))
                {
                    xPos = (xPos - 60) / 298 * 100;
                    ushort wXPos = (ushort)xPos;
                    ushort wYPos = (ushort)yPos;

                    byte byCloseLoopHysterSel = m_sMotorParamCfg.m_sCloseloopCfg4.byCloseLoopHysterSel;

                    byte byVLowDuty = m_sMotorParamCfg.m_sCloseloopCfg4.byVLowDuty;
                    float fTempUpBound = 0;

                    if (byCloseLoopHysterSel == 1)
                    {
                        fTempUpBound = (float)(byVLowDuty * 1.25 + 2);
                    }
                    else
                    {
                        fTempUpBound = (float)(byVLowDuty * 1.25);
                    }

                    // The truncated threshold equals fTempUpBound only when the threshold is a
                    // whole number; the branch below uses this to choose <= or < for the flat
                    // part.
                    ushort wUpBound = (ushort)fTempUpBound;

                    // Reads the raw Set boxes, not the stored config, so the readout follows
                    // whatever text is currently typed. A box that is empty or not a 0..255
                    // number leaves the labels as they are.
                    byte byTempLower, byTempUpper;
                    if (!byte.TryParse(textBox_VLow.Text, out byTempLower) || !byte.TryParse(textBox_VRange.Text, out byTempUpper))
                    {
                        return;
                    }
                    byte byCL100RPM = m_sMotorParamCfg.m_sOtherCfg4.byCL100RPM;
                    ushort wLower = (ushort)(byTempLower * (1 + byCL100RPM) * 50);
                    ushort wUpper = (ushort)(byTempUpper * (1 + byCL100RPM) * 50);
                    


                    // Mode index 1: below the threshold the speed is 0. Above it, the speed rises
                    // from the VLow speed by VRange speed * (x - threshold) / (100 - threshold).
                    // With VLow 400, VRange 1600 and threshold 12, 56 % gives 400 + 1600 * 44 / 88
                    // = 1200.
                    if (comboBox_CloseLoopMode.SelectedIndex == 1)
                    {
                        if (wUpBound >= fTempUpBound)
                        {
                            if ((wXPos >= 0) && (wXPos <= wUpBound))
                                wYPos = 0;
                            else
                                wYPos = (ushort)(wLower + wUpper * (wXPos - fTempUpBound) / (100 - fTempUpBound));
                        }
                        else
                        {
                            if ((wXPos >= 0) && (wXPos < wUpBound))
                                wYPos = 0;
                            else
                                wYPos = (ushort)(wLower + wUpper * (wXPos - fTempUpBound) / (100 - fTempUpBound));
                        }
                    }
                    else
                    {
                        // Other modes hold the VLow speed up to the threshold instead of 0, then
                        // follow the same line.
                        if ((wXPos >= 0) && (wXPos <= wUpBound))
                            wYPos = wLower;
                        else
                            wYPos = (ushort)(wLower + wUpper * (wXPos - fTempUpBound) / (100 - fTempUpBound));
                    }

                    // Outside the plot area or in another control mode the labels are not updated,
                    // so they keep the last reading.
                    this.labelPWM.Content = "PWM: " + wXPos.ToString() + " %";
                    this.labelRPM.Content = "RPM: " + wYPos.ToString();


                }
            }
        }
        #endregion
    }
}
