/*
 * Dialog that edits the three set-2 special register bytes of a shared ParamStructureDef. On load
 * it fills three combo boxes from string resources and selects, by index, the value each byte
 * already holds. On OK it stores each selected index back into the shared object, raises
 * PassValuesEvent with a copy of the three values and closes.
 */
using System.Windows;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// FT1007S1SpecialSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FT1007S1SpecialSettingWindow : Window
    {
        /// <summary>
        /// Raised once per OK click; it is called directly, so a handler must be attached before OK
        /// is pressed.
        /// </summary>
        public event PassValuesHandler PassValuesEvent;
        public delegate void PassValuesHandler(object sender, PassValuesEventArgs e);

        /// <summary>
        /// Must be assigned before the window loads; each combo's SelectedIndex is the register
        /// value of m_eSpecialRegCfg2.
        /// </summary>
        public ParamStructureDef m_sSpecialParamCfg { set; get; }

        public FT1007S1SpecialSettingWindow()
        {
            // Only builds the XAML controls; the combos are filled later in Window_Loaded, after
            // the caller has had the chance to assign m_sSpecialParamCfg.
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Front power ON time Options
            this.comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel0"));
            this.comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel1"));
            this.comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel2"));
            this.comboBox_SMIN_HYSTER_SEL.Items.Add((string)this.FindResource("SminHysterSel3"));
            // Set only after all four items exist so the index has an entry to select; a stored
            // value of 2 selects the SminHysterSel2 text.
            this.comboBox_SMIN_HYSTER_SEL.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg2.bySminHyster;
            //Lead angle Delayed
            this.comboBox_Lead_Angle_Delayed.Items.Add((string)this.FindResource("LeadAngleDelayed0"));
            this.comboBox_Lead_Angle_Delayed.Items.Add((string)this.FindResource("LeadAngleDelayed1"));
            this.comboBox_Lead_Angle_Delayed.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg2.byLADelayed;
            //Restart PWM  Options
            this.comboBox_RESTART_PWM_EN.Items.Add((string)this.FindResource("RestartPwm0"));
            this.comboBox_RESTART_PWM_EN.Items.Add((string)this.FindResource("RestartPwm1"));
            this.comboBox_RESTART_PWM_EN.SelectedIndex = m_sSpecialParamCfg.m_eSpecialRegCfg2.byRestartPWM;
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // Writes go straight into the caller's object, because the property returns a class
            // reference and m_eSpecialRegCfg2 is a field rather than a copied property value.
            m_sSpecialParamCfg.m_eSpecialRegCfg2.bySminHyster = (byte)this.comboBox_SMIN_HYSTER_SEL.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg2.byLADelayed = (byte)this.comboBox_Lead_Angle_Delayed.SelectedIndex;
            m_sSpecialParamCfg.m_eSpecialRegCfg2.byRestartPWM = (byte)this.comboBox_RESTART_PWM_EN.SelectedIndex;
            PassValuesEventArgs args = new PassValuesEventArgs(new ParamStructureDef.S_SpecialRegCfg2() { bySminHyster = m_sSpecialParamCfg.m_eSpecialRegCfg2.bySminHyster, byLADelayed = m_sSpecialParamCfg.m_eSpecialRegCfg2.byLADelayed, byRestartPWM = m_sSpecialParamCfg.m_eSpecialRegCfg2.byRestartPWM });
            PassValuesEvent(this, args);
            this.Close();
        }
    }
}
