/*
 * Sets up the main window's configuration at startup: it fills the chip selection list from
 * resources, then either loads the config file path remembered in application settings or falls
 * back to built-in defaults. Whichever path runs, the four special register structures inside
 * m_sMotorParamCfg are first reset by the Init...SpecDefault methods. Which pages are then touched
 * is chosen by m_byChipMode: one page for FT3206 and BELBERO_HV, and three (basic, advanced,
 * closed loop) for the other three modes. On a successful load the file is opened, the pages are
 * cleared, the file is opened again and each page is refreshed from the loaded data. On a failed
 * open, or with no saved path, the pages load their own default config instead.
 */
namespace Prod_FT1128Debugger
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Returns true unless a LoadDefaultConfig call reports otherwise. Within a branch each
        /// call overwrites bFlags, so the result is that of the last page loaded. On a successful
        /// load no call changes bFlags, so it stays true. An m_byChipMode outside the five checked
        /// values loads and updates no page and also leaves the result true.
        /// </summary>
        private bool InitUIConfig()
        {
            // Be default is true
            bool bFlags = true;
            int iRet = 0;

            int i = 0;
            // With i from 0 to 4 the keys are AsicChipType0 through AsicChipType4. FindResource
            // throws if a key is absent, and the cast throws if a resource is not a string. The
            // order of this list gives the indices that are later set from byChipType.
            for (i = 0; i < 5; i++) // Total 5 chip options
            {        
                string strKey = "AsicChipType" + i;

                comboBox_ChipSelection.Items.Add( (string)this.FindResource(strKey) );
            }

            string strCurrPath = Prod_FT1128Debugger.Properties.Settings.Default.CurrentConfig;

            if (strCurrPath.Length > 0)
            {
                // A nonzero result is treated as a failed open. This call has to come before the
                // combo index is set from m_sMotorParamCfg, because that index is taken from the
                // chip type this call loads.
                iRet = OpenSpecifyConfig(strCurrPath);

                if (iRet != 0)
                {
                    // Failed open: the selection goes back to the first entry, all spec structures
                    // are reset and the pages for the current mode load their defaults, as in the
                    // no-path branch.
                    comboBox_ChipSelection.SelectedIndex = 0;

                    // 3. Init Chip Spec default value
                    InitFT1128SpecDefault();
                    InitFT1007HVSpecDefault();
                    InitFT1007MVSpecDefault();
                    InitFT3107SpecDefault();

                    if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206) // FT3206 No Spec, so directly Load Default config
                    {
                        bFlags = m_ucFt3206BasicPg.LoadDefaultConfig();
                    }
                    else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
                    {
                        bFlags = m_ucFt1128Basicpg.LoadDefaultConfig();
                        bFlags = m_ucFt1128AdvPg.LoadDefaultConfig();
                        bFlags = m_ucFt1128CloseLoopPg.LoadDefaultConfig();
                    }
                    else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
                    {
                        bFlags = m_ucFt1007S1BasicPg.LoadDefaultConfig();
                    }
                    else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
                    {
                        bFlags = m_ucBelbero_MVBasicpg.LoadDefaultConfig();
                        bFlags = m_ucBelbero_MVAdvPg.LoadDefaultConfig();
                        bFlags = m_ucBelbero_MVCloseLoopPg.LoadDefaultConfig();
                    }
                    else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
                    {
                        bFlags = m_ucFt3107Basicpg.LoadDefaultConfig();
                        bFlags = m_ucFt3107AdvPg.LoadDefaultConfig();
                        bFlags = m_ucFt3107CloseLoopPg.LoadDefaultConfig();
                    }

                    // Returning here skips the radio button step at the end of the method, so
                    // after a failed open radioButton_AutoMode1 is left as it was.
                    return bFlags;
                }

                // byChipType is used directly as the list index, so it matches an entry only when
                // it is 0 to 4. The selection follows the file's chip type, while the pages below
                // are chosen by m_byChipMode, which is a separate field.
                comboBox_ChipSelection.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType;
                byte byCurrChipType = m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType;

                // All four spec structures are reset, not only the one for the current chip,
                // before the file is read a second time.
                InitFT1128SpecDefault();
                InitFT1007HVSpecDefault();
                InitFT1007MVSpecDefault();
                InitFT3107SpecDefault();

                // 2. Clear UI Content
                if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206) // FT3206
                m_ucFt3206BasicPg.ClearUIContent();
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
                {            
                    m_ucFt1128Basicpg.ClearUIContent();
                    m_ucFt1128AdvPg.ClearUIContent();
                    m_ucFt1128CloseLoopPg.ClearUIContent();
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
                {
                    m_ucFt1007S1BasicPg.ClearUIContent();
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
                {            
                    m_ucBelbero_MVBasicpg.ClearUIContent();
                    m_ucBelbero_MVAdvPg.ClearUIContent();
                    m_ucBelbero_MVCloseLoopPg.ClearUIContent();
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
                {            
                    m_ucFt3107Basicpg.ClearUIContent();
                    m_ucFt3107AdvPg.ClearUIContent();
                    m_ucFt3107CloseLoopPg.ClearUIContent();
                }

                // 1. Open Config ini file 
                iRet = OpenSpecifyConfig( strCurrPath );

                // By this point the file has been opened a second time, after the spec reset and
                // the page clearing, so anything that open writes into m_sMotorParamCfg lands on
                // top of the reset values. Its result is not checked. Each page is then filled
                // first from parameters and then from user config.
                if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
                {
                    m_ucFt3206BasicPg.UpdateParaToUI();
                    m_ucFt3206BasicPg.UpdateUserConfigToUI();
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
                {                    
                    m_ucFt1128Basicpg.UpdateParaToUI();
                    m_ucFt1128AdvPg.UpdateParaToUI();
                    m_ucFt1128CloseLoopPg.UpdateParaToUI();

                    m_ucFt1128Basicpg.UpdateUserConfigToUI();
                    m_ucFt1128AdvPg.UpdateUserConfigToUI();
                    m_ucFt1128CloseLoopPg.UpdateUserConfigToUI();
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
                {
                    m_ucFt1007S1BasicPg.UpdateParaToUI();
                    m_ucFt1007S1BasicPg.UpdateUserConfigToUI();
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
                {
                    m_ucBelbero_MVBasicpg.UpdateParaToUI();
                    m_ucBelbero_MVAdvPg.UpdateParaToUI();
                    m_ucBelbero_MVCloseLoopPg.UpdateParaToUI();

                    m_ucBelbero_MVBasicpg.UpdateUserConfigToUI();
                    m_ucBelbero_MVAdvPg.UpdateUserConfigToUI();
                    m_ucBelbero_MVCloseLoopPg.UpdateUserConfigToUI();
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
                {
                    m_ucFt3107Basicpg.UpdateParaToUI();
                    m_ucFt3107AdvPg.UpdateParaToUI();
                    m_ucFt3107CloseLoopPg.UpdateParaToUI();

                    m_ucFt3107Basicpg.UpdateUserConfigToUI();
                    m_ucFt3107AdvPg.UpdateUserConfigToUI();
                    m_ucFt3107CloseLoopPg.UpdateUserConfigToUI();
                }
            }
            else
            {
                // No remembered path: the same defaults are applied as after a failed open, but
                // here execution goes on to the radio button step.
                comboBox_ChipSelection.SelectedIndex = 0;
                byte byCurrChipType = m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType;

                InitFT1128SpecDefault();
                InitFT1007HVSpecDefault();
                InitFT1007MVSpecDefault();
                InitFT3107SpecDefault();

                if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206) // FT3206 No Spec, so directly Load Default config
                {
                    bFlags = m_ucFt3206BasicPg.LoadDefaultConfig();
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
                {
                    bFlags = m_ucFt1128Basicpg.LoadDefaultConfig();
                    bFlags = m_ucFt1128AdvPg.LoadDefaultConfig();
                    bFlags = m_ucFt1128CloseLoopPg.LoadDefaultConfig();
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
                {
                    bFlags = m_ucFt1007S1BasicPg.LoadDefaultConfig();
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
                {
                    bFlags = m_ucBelbero_MVBasicpg.LoadDefaultConfig();
                    bFlags = m_ucBelbero_MVAdvPg.LoadDefaultConfig();
                    bFlags = m_ucBelbero_MVCloseLoopPg.LoadDefaultConfig();
                }
                else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
                {
                    bFlags = m_ucFt3107Basicpg.LoadDefaultConfig();
                    bFlags = m_ucFt3107AdvPg.LoadDefaultConfig();
                    bFlags = m_ucFt3107CloseLoopPg.LoadDefaultConfig();
                }
            }

            // Reached only after a successful load or from the no-path branch.
            radioButton_AutoMode1.IsChecked = true;

            return bFlags;
        }

        /// <summary>
        /// Writes fixed values into eleven fields of m_eSpecialRegCfg and always returns 0.
        /// InitUIConfig ignores the result.
        /// </summary>
        public int InitFT1128SpecDefault()
        {
            m_sMotorParamCfg.m_eSpecialRegCfg.bySminHyster = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byLADelayed = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byRestartPWM = 1;
            m_sMotorParamCfg.m_eSpecialRegCfg.byHallSigFilEn = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTsdModeSel = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byHallPpOffset = 15;
            m_sMotorParamCfg.m_eSpecialRegCfg.byHallCallNoChgEn = 1;
            m_sMotorParamCfg.m_eSpecialRegCfg.byHallInsenseChgSel = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byHallPpOffsetSel = 1;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTsdValueSel = 3;
            m_sMotorParamCfg.m_eSpecialRegCfg.byHallPpOffsetDisable = 1;

            return 0;
        }

        /// <summary>
        /// Writes into m_eSpecialRegCfg2 the same three values that open the FT1128 set: hysteresis
        /// 0, delay 0 and restart PWM 1. Returns 0.
        /// </summary>
        public int InitFT1007HVSpecDefault()
        {
            m_sMotorParamCfg.m_eSpecialRegCfg2.bySminHyster = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg2.byLADelayed = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg2.byRestartPWM = 1;

            return 0;
        }

        /// <summary>
        /// Writes into m_eSpecialRegCfg3 the same first three values plus seven Hall and output
        /// fields. Its Hall pp offset is set to 12, where the FT1128 structure gets 15. Returns 0.
        /// </summary>
        public int InitFT1007MVSpecDefault()
        {
            m_sMotorParamCfg.m_eSpecialRegCfg3.bySminHyster = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg3.byLADelayed = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg3.byRestartPWM = 1;

            m_sMotorParamCfg.m_eSpecialRegCfg3.byHallSigFil = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffset = 12;
            m_sMotorParamCfg.m_eSpecialRegCfg3.byHallInsenseChg = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffsetSel = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg3.byHallInsenseEn = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffsetDisable = 1;
            m_sMotorParamCfg.m_eSpecialRegCfg3.byOutputRotate = 0;

            return 0;
        }

        /// <summary>
        /// Resets only bySminHyster of m_eSpecialRegCfg4, to 0, and returns 0. Any other fields of
        /// that structure keep whatever they already held.
        /// </summary>
        public int InitFT3107SpecDefault()
        {
            m_sMotorParamCfg.m_eSpecialRegCfg4.bySminHyster = 0;

            return 0;
        }
    }
}
