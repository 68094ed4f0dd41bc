/*
 * Copies the motor parameters held in the nested sub-configurations of m_sMotorParamCfg into the
 * flat fields of commonConfigSetting, choosing which set to copy from the current m_byChipMode.
 * The method first records the chip mode on commonConfigSetting. It then runs one of five
 * branches, one per chip constant on SelectChipDevPage2Window, or none if the mode matches no
 * constant. Each branch writes its own family of destination fields, mostly told apart by a
 * numeric suffix, so settings for several chips can sit side by side in commonConfigSetting. The
 * copy is value for value, with no conversion, range check or failure path, and the method returns
 * true whenever it reaches its end.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


namespace Prod_FT1128Debugger
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Reads m_byChipMode and m_sMotorParamCfg and writes into commonConfigSetting. Fields that
        /// belong to chips other than the current one are left untouched, so they keep whatever
        /// they held before, for example values copied by an earlier call made under a different
        /// chip mode. No branch returns false, so a caller that tests the bool always sees true.
        /// There is no try/catch, so any exception raised while reading or writing a member goes
        /// straight to the caller, and the assignments made before it stay in place.
        /// </summary>
        private bool UpdateUIDataToUserCfg()
        {
            // Runs before any field is copied, so the mode is recorded even when m_byChipMode
            // matches none of the branches below and nothing else gets written.
            commonConfigSetting.SetCurrentChipMode(m_byChipMode);

            // The tests form an else-if chain, so at most one branch runs per call. If two
            // constants ever shared a value, only the earlier branch in this chain would run.
            if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
            {
                // The FT3206 branch writes unsuffixed destination names. Every branch starts with
                // this same m_byChipType copy from m_sMotorParamHwCfg, so this one field is shared
                // by all chips and holds the value from the most recent call that matched a
                // branch.
                commonConfigSetting.m_byChipType = m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType;
                commonConfigSetting.m_byZaiBoFreq = m_sMotorParamCfg.m_sMotorParamHwCfg.byZaiBoFreq;
                commonConfigSetting.m_byHighSpeed = m_sMotorParamCfg.m_sMotorParamHwCfg.byHighSpeed;
                commonConfigSetting.m_byFgRdCfg = m_sMotorParamCfg.m_sMotorParamHwCfg.byFgRdCfg;
                commonConfigSetting.m_byFGMulDiv = m_sMotorParamCfg.m_sMotorParamHwCfg.byFGMulDiv;
                commonConfigSetting.m_byStaticAngle = m_sMotorParamCfg.m_sMotorParamHwCfg.byStaticAngle;

                // These start and detection settings still come from m_sMotorParamHwCfg, the same
                // sub-configuration as the group above.
                commonConfigSetting.m_byStartLiJu = m_sMotorParamCfg.m_sMotorParamHwCfg.byStartLiJu;
                commonConfigSetting.m_byStartCycleSel = m_sMotorParamCfg.m_sMotorParamHwCfg.byStartCycleSel;
                commonConfigSetting.m_byStartAngleNarrow = m_sMotorParamCfg.m_sMotorParamHwCfg.byStartAngleNarrow;
                commonConfigSetting.m_byDualStartEn = m_sMotorParamCfg.m_sMotorParamHwCfg.byDualStartEn;
                commonConfigSetting.m_byRevRotationDet = m_sMotorParamCfg.m_sMotorParamHwCfg.byRevRotationDet;
                commonConfigSetting.m_byStallZcpWindow = m_sMotorParamCfg.m_sMotorParamHwCfg.byStallZcpWindow;
                commonConfigSetting.m_byPwmSampleEn = m_sMotorParamCfg.m_sMotorParamHwCfg.byPwmSampleEn;

                // The rest of this branch reads from m_sFocParamCfg instead, so the whole FT3206
                // set is drawn from exactly two sub-configurations of m_sMotorParamCfg.
                commonConfigSetting.m_byStartFreq = m_sMotorParamCfg.m_sFocParamCfg.byStartFreq;
                commonConfigSetting.m_byLockDetectCycleCnt = m_sMotorParamCfg.m_sFocParamCfg.byLockDetectCycleCnt;
                commonConfigSetting.m_byLockRestartEn = m_sMotorParamCfg.m_sFocParamCfg.byLockRestartEn;
                commonConfigSetting.m_byLockRestartCnt = m_sMotorParamCfg.m_sFocParamCfg.byLockRestartCnt;
                commonConfigSetting.m_byJiaSpeed = m_sMotorParamCfg.m_sFocParamCfg.byJiaSpeed;
                commonConfigSetting.m_byLeadAngle = m_sMotorParamCfg.m_sFocParamCfg.byLeadAngle;
                // m_bySMinMode and m_bySMinDuty differ only in letter case from m_bySminMode and
                // m_bySminDuty, which the FT1128 branch writes. C# identifiers are case-sensitive,
                // so these are separate destination members and the two chips do not overwrite
                // each other.
                commonConfigSetting.m_bySMinMode = m_sMotorParamCfg.m_sFocParamCfg.bySMinMode;
                commonConfigSetting.m_bySMinDuty = m_sMotorParamCfg.m_sFocParamCfg.bySMinDuty;
                commonConfigSetting.m_byUnderVolProtect = m_sMotorParamCfg.m_sFocParamCfg.byUnderVolProtect;
                commonConfigSetting.m_byUnderVolLock = m_sMotorParamCfg.m_sFocParamCfg.byUnderVolLock;
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)
            {
                // The FT1128 branch also writes unsuffixed names, drawn from about a dozen
                // sub-configurations. A destination name usually matches its source member with an
                // "m_" prefix. The exceptions keep it from clashing with fields that other
                // branches fill, and they are noted where they occur.
                commonConfigSetting.m_byChipType = m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType;
                commonConfigSetting.m_byControlMode = m_sMotorParamCfg.m_sModeSetCfg.byControlMode;
                commonConfigSetting.m_byPCF = m_sMotorParamCfg.m_sModeSetCfg.byPCF;
                commonConfigSetting.m_byDriveMode = m_sMotorParamCfg.m_sModeSetCfg.byDriveMode;
                commonConfigSetting.m_bySVPWM = m_sMotorParamCfg.m_sModeSetCfg.bySVPWM;
                commonConfigSetting.m_byGatePwm = m_sMotorParamCfg.m_sModeSetCfg.byGatePwm;

                // All seven speed-control values come from m_sSpeedCtrlSetCfg. The Smin pair lands
                // in the lower-case "Smin" fields, apart from the FT3206 "SMin" fields.
                commonConfigSetting.m_bySpeedCtrlInput = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySpeedCtrlInput;
                commonConfigSetting.m_byVSpeedRangeSet = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byVSpeedRangeSet;
                commonConfigSetting.m_byClockCtrl = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byClockCtrl;
                commonConfigSetting.m_bySkewSet = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySkewSet;
                commonConfigSetting.m_bySminDuty = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminDuty;
                commonConfigSetting.m_bySminMode = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminMode;
                commonConfigSetting.m_byPWMResetEn = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byPWMResetEn;

                // The current-limit group includes the ILimitPin and ILimitPinSet values. Among
                // the other branches, only FT3107 copies these pin values, into its "4"-suffixed
                // fields.
                commonConfigSetting.m_byILimitCtrl = m_sMotorParamCfg.m_sILimitCfg.byILimitCtrl;
                commonConfigSetting.m_byValueSet = m_sMotorParamCfg.m_sILimitCfg.byValueSet;
                commonConfigSetting.m_byInterILimitVal = m_sMotorParamCfg.m_sILimitCfg.byInterILimitVal;
                commonConfigSetting.m_byILimitMode = m_sMotorParamCfg.m_sILimitCfg.byILimitMode;
                commonConfigSetting.m_byILimitSkew = m_sMotorParamCfg.m_sILimitCfg.byILimitSkew;
                commonConfigSetting.m_byILimitPin = m_sMotorParamCfg.m_sILimitCfg.byILimitPin;
                commonConfigSetting.m_byILimitPinSet = m_sMotorParamCfg.m_sILimitCfg.byILimitPinSet;

                // The over-current and under-voltage group. The MV branch copies the same six
                // source names into "3"-suffixed fields. FT3107 uses a differently shaped set
                // (byOPCValue, byOCPRestart, byUVStall) with no delay values.
                commonConfigSetting.m_byOCPEn = m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPEn;
                commonConfigSetting.m_byOCPRestartEn = m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPRestartEn;
                commonConfigSetting.m_byUVEn = m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVEn;
                commonConfigSetting.m_byUVStallEn = m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVStallEn;
                commonConfigSetting.m_byOCPAndUVDelay = m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPAndUVDelay;
                commonConfigSetting.m_byShortDelay = m_sMotorParamCfg.m_sOverCurrProtectCfg.byShortDelay;

                // Pole pairs for FT1128 come from m_sMotroHallParamCfg. MV reads them from
                // m_sMotroHallParamCfg3, FT3107 reads them from m_sOtherCfg4, and the HV branch
                // copies no pole-pair value.
                commonConfigSetting.m_byPolePair = m_sMotorParamCfg.m_sMotroHallParamCfg.byPolePair;
                commonConfigSetting.m_byHallTypeExt = m_sMotorParamCfg.m_sMotroHallParamCfg.byHallTypeExt;
                commonConfigSetting.m_byHallRev = m_sMotorParamCfg.m_sMotroHallParamCfg.byHallRev;
                commonConfigSetting.m_byHallAngle = m_sMotorParamCfg.m_sMotroHallParamCfg.byHallAngle;
                commonConfigSetting.m_byHallType = m_sMotorParamCfg.m_sMotroHallParamCfg.byHallType;
                commonConfigSetting.m_byHallFilter = m_sMotorParamCfg.m_sMotroHallParamCfg.byHallFilter;
                commonConfigSetting.m_byVWSwap = m_sMotorParamCfg.m_sMotroHallParamCfg.byVWSwap;
                commonConfigSetting.m_byHBAndHCSwap = m_sMotorParamCfg.m_sMotroHallParamCfg.byHBAndHCSwap;

                // For FT1128, HallInsenseEn and OutputRotate come from the hall sub-configuration.
                // The MV branch takes its equivalents from m_eSpecialRegCfg3 instead.
                commonConfigSetting.m_byHallInsenseEn = m_sMotorParamCfg.m_sMotroHallParamCfg.byHallInsenseEn;
                commonConfigSetting.m_byOutputRotate = m_sMotorParamCfg.m_sMotroHallParamCfg.byOutputRotate;
                commonConfigSetting.m_byVoltageSet = m_sMotorParamCfg.m_sMotroHallParamCfg.byVoltageSet;
                // From this line through byStartSkewTimes the source switches to m_sRPICfg, even
                // though no blank line separates it from the hall values above.
                commonConfigSetting.m_byRPIExtEn = m_sMotorParamCfg.m_sRPICfg.byRPIExtEn;
                commonConfigSetting.m_byRPIOffsetEn = m_sMotorParamCfg.m_sRPICfg.byRPIOffsetEn;
                commonConfigSetting.m_byRPIDuty = m_sMotorParamCfg.m_sRPICfg.byRPIDuty;
                commonConfigSetting.m_byRPICycle = m_sMotorParamCfg.m_sRPICfg.byRPICycle;
                commonConfigSetting.m_byStartSkew = m_sMotorParamCfg.m_sRPICfg.byStartSkew;
                commonConfigSetting.m_byStartSkewTimes = m_sMotorParamCfg.m_sRPICfg.byStartSkewTimes;

                // The lock and stall group comes from m_sLockCfg. The "En" names match on both
                // sides here, whereas MV and FT3107 read byStallDisable and map it to
                // m_byStallDisableEn3 and m_byStallDisableEn4.
                commonConfigSetting.m_byStallDisableEn = m_sMotorParamCfg.m_sLockCfg.byStallDisableEn;
                commonConfigSetting.m_byStallCycle = m_sMotorParamCfg.m_sLockCfg.byStallCycle;
                commonConfigSetting.m_byStallDelay = m_sMotorParamCfg.m_sLockCfg.byStallDelay;
                commonConfigSetting.m_byStallRebootEn = m_sMotorParamCfg.m_sLockCfg.byStallRebootEn;
                commonConfigSetting.m_byStallRebootMode = m_sMotorParamCfg.m_sLockCfg.byStallRebootMode;

                // The lead-angle minimum and maximum are copied independently, so nothing here
                // checks that byLAMin is not above byLAMax. Whatever pair is in the source arrives
                // unchanged.
                commonConfigSetting.m_byLAFixedEn = m_sMotorParamCfg.m_sLeadAngleCfg.byLAFixedEn;
                commonConfigSetting.m_byLAMin = m_sMotorParamCfg.m_sLeadAngleCfg.byLAMin;
                commonConfigSetting.m_byIDCMin = m_sMotorParamCfg.m_sLeadAngleCfg.byIDCMin;
                commonConfigSetting.m_byLAMax = m_sMotorParamCfg.m_sLeadAngleCfg.byLAMax;
                commonConfigSetting.m_byIDCStep = m_sMotorParamCfg.m_sLeadAngleCfg.byIDCStep;
                // This group's total arrives from fLATotalVal, and the destination name drops the
                // "Val" ending. Its "f" prefix differs from the "by" prefix used by every other
                // value in this branch.
                commonConfigSetting.m_fLATotal = m_sMotorParamCfg.m_sLeadAngleCfg.fLATotalVal;

                // The m_sOtherCfg group covers brake, flow, dead-zone, FG/RD, gain, rectification
                // and voltage-protection settings for FT1128.
                commonConfigSetting.m_byOpGainEn = m_sMotorParamCfg.m_sOtherCfg.byOpGainEn;
                commonConfigSetting.m_byTsdEn = m_sMotorParamCfg.m_sOtherCfg.byTsdEn;
                commonConfigSetting.m_byFREx = m_sMotorParamCfg.m_sOtherCfg.byFREx;
                commonConfigSetting.m_byFRDelSet = m_sMotorParamCfg.m_sOtherCfg.byFRDelSet;
                commonConfigSetting.m_byFRDelay = m_sMotorParamCfg.m_sOtherCfg.byFRDelay;
                commonConfigSetting.m_byCL100Rpm = m_sMotorParamCfg.m_sOtherCfg.byCL100Rpm;
                commonConfigSetting.m_byBrakeSet = m_sMotorParamCfg.m_sOtherCfg.byBrakeSet;
                commonConfigSetting.m_byBrakeSpeed = m_sMotorParamCfg.m_sOtherCfg.byBrakeSpeed;
                commonConfigSetting.m_byFlowSpeed = m_sMotorParamCfg.m_sOtherCfg.byFlowSpeed;
                commonConfigSetting.m_byDeadZone = m_sMotorParamCfg.m_sOtherCfg.byDeadZone;
                commonConfigSetting.m_byFGFlowEn = m_sMotorParamCfg.m_sOtherCfg.byFGFlowEn;
                commonConfigSetting.m_byFG3FlowEn = m_sMotorParamCfg.m_sOtherCfg.byFG3FlowEn;
                // byFGMulDiv is stored in m_byOtherFGMulDiv, not m_byFGMulDiv. The FT3206 branch
                // fills m_byFGMulDiv from the hardware sub-configuration, so the two chips' values
                // stay in separate fields.
                commonConfigSetting.m_byOtherFGMulDiv = m_sMotorParamCfg.m_sOtherCfg.byFGMulDiv;
                commonConfigSetting.m_byRdDelay = m_sMotorParamCfg.m_sOtherCfg.byRdDelay;
                commonConfigSetting.m_byOpGainEn = m_sMotorParamCfg.m_sOtherCfg.byOpGainEn;
                commonConfigSetting.m_bySyncRectEn = m_sMotorParamCfg.m_sOtherCfg.bySyncRectEn;
                commonConfigSetting.m_byVoltageProtect = m_sMotorParamCfg.m_sOtherCfg.byVoltageProtect;
                commonConfigSetting.m_bySminMcuSel = m_sMotorParamCfg.m_sOtherCfg.bySminMcuSel;

                // These thermal values go to "1"-suffixed fields (m_byVThermalDeteEn1,
                // m_byThermalUpdate1, m_byThermalDeteHyst1). The HV branch writes the unsuffixed
                // thermal fields and the MV branch writes "3"-suffixed ones, so none of the three
                // overwrites another.
                commonConfigSetting.m_byFgRdPue = m_sMotorParamCfg.m_sOtherCfg.byFgRdPue;
                commonConfigSetting.m_byVThermalDeteEn1 = m_sMotorParamCfg.m_sOtherCfg.byVThermalDeteEn;
                commonConfigSetting.m_byThermalUpdate1 = m_sMotorParamCfg.m_sOtherCfg.byThermalUpdate;
                commonConfigSetting.m_byThermalDeteHyst1 = m_sMotorParamCfg.m_sOtherCfg.byThermalDeteHyst;

                // The closed-loop group comes from m_sCloseloopCfg. It continues through
                // byClockCoffeSet after a blank line.
                commonConfigSetting.m_byVRange = m_sMotorParamCfg.m_sCloseloopCfg.byVRange;
                commonConfigSetting.m_byVLow = m_sMotorParamCfg.m_sCloseloopCfg.byVLow;
                commonConfigSetting.m_byHysterSel = m_sMotorParamCfg.m_sCloseloopCfg.byHysterSel;

                commonConfigSetting.m_byVLowDuty = m_sMotorParamCfg.m_sCloseloopCfg.byVLowDuty;
                // The closed-loop bySminMode is stored in m_byCloseLoopSminMode, apart from
                // m_bySminMode, which is filled from the speed-control sub-configuration earlier
                // in this branch.
                commonConfigSetting.m_byCloseLoopSminMode = m_sMotorParamCfg.m_sCloseloopCfg.bySminMode;
                commonConfigSetting.m_byKp = m_sMotorParamCfg.m_sCloseloopCfg.byKp;
                commonConfigSetting.m_byKi = m_sMotorParamCfg.m_sCloseloopCfg.byKi;
                commonConfigSetting.m_byPiUpdate = m_sMotorParamCfg.m_sCloseloopCfg.byPiUpdate;
                commonConfigSetting.m_byPiRation = m_sMotorParamCfg.m_sCloseloopCfg.byPiRation;
                commonConfigSetting.m_byClockCoffeSet = m_sMotorParamCfg.m_sCloseloopCfg.byClockCoffeSet;

                // The last three FT1128 values come from m_eSpecialRegCfg, whose name carries an
                // "e" prefix where the other sub-configurations carry "s".
                commonConfigSetting.m_bySminHyster = m_sMotorParamCfg.m_eSpecialRegCfg.bySminHyster;
                commonConfigSetting.m_byLADelayed = m_sMotorParamCfg.m_eSpecialRegCfg.byLADelayed;
                commonConfigSetting.m_byRestartPWM = m_sMotorParamCfg.m_eSpecialRegCfg.byRestartPWM;
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)
            {
                // The HV branch mostly writes "2"-suffixed fields. Besides the shared
                // m_byChipType, it also writes unsuffixed names: m_byExRPIEn, m_byHallTypeExtSel,
                // m_byExtLaFixedEn, m_byVSP and the three thermal fields. Those names appear in no
                // other branch shown here.
                commonConfigSetting.m_byChipType = m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType;
                // For this chip the mode-set sub-configuration also carries the Smin duty and the
                // RPI enable and duty. FT1128 reads its equivalents from its speed-control and RPI
                // sub-configurations.
                commonConfigSetting.m_byPCF2 = m_sMotorParamCfg.m_sModeSetCfg2.byPCF;
                commonConfigSetting.m_byDriveMode2 = m_sMotorParamCfg.m_sModeSetCfg2.byDriveMode;
                commonConfigSetting.m_bySminDuty2 = m_sMotorParamCfg.m_sModeSetCfg2.bySminDuty;
                commonConfigSetting.m_byExRPIEn = m_sMotorParamCfg.m_sModeSetCfg2.byExRPIEn;
                commonConfigSetting.m_byRPIDuty2 = m_sMotorParamCfg.m_sModeSetCfg2.byRPIDuty;

                // The hall group for HV copies no pole-pair or filter value, so m_byPolePair,
                // m_byHallFilter and their suffixed variants are not touched in this branch.
                commonConfigSetting.m_byHallTypeExtSel = m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallTypeExtSel;
                commonConfigSetting.m_byHallRev2 = m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallRev;
                commonConfigSetting.m_byHallAngle2 = m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallAngle;
                commonConfigSetting.m_byHallType2 = m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallType;
                commonConfigSetting.m_byVWSwap2 = m_sMotorParamCfg.m_sMotorHallParamCfg2.byVWSwap;
                commonConfigSetting.m_byHBAndHCSwap2 = m_sMotorParamCfg.m_sMotorHallParamCfg2.byHBAndHCSwap;

                // m_sProtectCfg gathers current-limit, over-current and stall settings into one
                // sub-configuration for this chip. Its byOCPValue is stored in m_byOPCValue2.
                commonConfigSetting.m_byILimitCtrl2 = m_sMotorParamCfg.m_sProtectCfg.byILimitCtrl;
                commonConfigSetting.m_byILimitMode2 = m_sMotorParamCfg.m_sProtectCfg.byILimitMode;
                commonConfigSetting.m_byOCPEn2 = m_sMotorParamCfg.m_sProtectCfg.byOCPEn;
                commonConfigSetting.m_byOPCValue2 = m_sMotorParamCfg.m_sProtectCfg.byOCPValue;
                commonConfigSetting.m_byStallCycle2 = m_sMotorParamCfg.m_sProtectCfg.byStallCycle;
                commonConfigSetting.m_byStallDelay2 = m_sMotorParamCfg.m_sProtectCfg.byStallDelay;

                // Lead-angle settings for HV have no IDCMin value. VSP comes from the
                // byte-prefixed byVSP into m_byVSP, while MV and FT3107 copy an "f"-prefixed fVSP
                // into m_fVSP3 and m_fVSP4.
                commonConfigSetting.m_byExtLaFixedEn = m_sMotorParamCfg.m_sLeadAngleCfg2.byExtLaFixedEn;
                commonConfigSetting.m_byLAFixedEn2 = m_sMotorParamCfg.m_sLeadAngleCfg2.byLAFixedEn;
                commonConfigSetting.m_byLAMin2 = m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMin;
                commonConfigSetting.m_byLAMax2 = m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMax;
                commonConfigSetting.m_byIDCStep2 = m_sMotorParamCfg.m_sLeadAngleCfg2.byIDCStep;
                commonConfigSetting.m_byVSP = m_sMotorParamCfg.m_sLeadAngleCfg2.byVSP;

                // Only two general settings are copied for HV here, followed by the thermal trio
                // from the same m_sOtherCfg2.
                commonConfigSetting.m_byFG3FlowEn2 = m_sMotorParamCfg.m_sOtherCfg2.byFG3FlowEn;
                commonConfigSetting.m_byFREx2 = m_sMotorParamCfg.m_sOtherCfg2.byFREx;

                // These are the unsuffixed thermal fields with a lower-case "t" in Vthermal. The
                // FT1128 branch writes the differently named "1"-suffixed ones.
                commonConfigSetting.m_byVthermalDeteEn = m_sMotorParamCfg.m_sOtherCfg2.byVthermalDeteEn;
                commonConfigSetting.m_byVthermalUpdate = m_sMotorParamCfg.m_sOtherCfg2.byVthermalUpdate;
                commonConfigSetting.m_byThermalDeteHyst = m_sMotorParamCfg.m_sOtherCfg2.byThermalDeteHyst;

                // The special-register values come from m_eSpecialRegCfg2 and keep the same three
                // names as the FT1128 set, with a "2" suffix.
                commonConfigSetting.m_bySminHyster2 = m_sMotorParamCfg.m_eSpecialRegCfg2.bySminHyster;
                commonConfigSetting.m_byLADelayed2 = m_sMotorParamCfg.m_eSpecialRegCfg2.byLADelayed;
                commonConfigSetting.m_byRestartPWM2 = m_sMotorParamCfg.m_eSpecialRegCfg2.byRestartPWM;
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)
            {
                // The MV branch writes "3"-suffixed fields for every value except the shared
                // m_byChipType. For example, with m_byChipMode equal to EFUSE_BELBERO_MV, only
                // m_byChipType and "3"-suffixed members change.
                commonConfigSetting.m_byChipType = m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType;
                // For MV, the mode-set sub-configuration also holds the speed-control input, clock
                // control and speed-range values. Its byClockControl is stored in m_byClockCtrl3.
                commonConfigSetting.m_byControlMode3 = m_sMotorParamCfg.m_sModeSetCfg3.byControlMode;
                commonConfigSetting.m_byPCF3 = m_sMotorParamCfg.m_sModeSetCfg3.byPCF;
                commonConfigSetting.m_byGateMode3 = m_sMotorParamCfg.m_sModeSetCfg3.byGateMode;
                commonConfigSetting.m_byDriveMode3 = m_sMotorParamCfg.m_sModeSetCfg3.byDriveMode;
                commonConfigSetting.m_bySVPWM3 = m_sMotorParamCfg.m_sModeSetCfg3.bySVPWM;
                commonConfigSetting.m_byGatePwm3 = m_sMotorParamCfg.m_sModeSetCfg3.byGatePwm;
                commonConfigSetting.m_bySpeedCtrlInput3 = m_sMotorParamCfg.m_sModeSetCfg3.bySpeedCtrlInput;
                commonConfigSetting.m_byClockCtrl3 = m_sMotorParamCfg.m_sModeSetCfg3.byClockControl;
                commonConfigSetting.m_byVSpeedRangeSet3 = m_sMotorParamCfg.m_sModeSetCfg3.byVSpeedRangeSet;
                
                
                // The hall group for MV includes pole pairs and a filter. Its byPreCharge, copied
                // at the end of the group, is written by no other branch.
                commonConfigSetting.m_byPolePairs3 = m_sMotorParamCfg.m_sMotroHallParamCfg3.byPolePair;
                commonConfigSetting.m_byHallTypeExtSel3 = m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallTypeExtSel;
                commonConfigSetting.m_byHallRev3 = m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallRev;
                commonConfigSetting.m_byHallAngle3 = m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallAngle;
                commonConfigSetting.m_byHallType3 = m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallType;
                commonConfigSetting.m_byHallFilter3 = m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallFilter;
                commonConfigSetting.m_byVWSwap3 = m_sMotorParamCfg.m_sMotroHallParamCfg3.byVWSwap;
                commonConfigSetting.m_byHBAndHCSwap3 = m_sMotorParamCfg.m_sMotroHallParamCfg3.byHBAndHCSwap;
                commonConfigSetting.m_byPreCharge3 = m_sMotorParamCfg.m_sMotroHallParamCfg3.byPreCharge;
                
                // The six over-current and under-voltage values mirror the FT1128 group name for
                // name, with "3" appended.
                commonConfigSetting.m_byOCPEn3 = m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPEn;
                commonConfigSetting.m_byOCPRestartEn3 = m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPRestartEn;
                commonConfigSetting.m_byUVEn3 = m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVEn;
                commonConfigSetting.m_byUVStallEn3 = m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVStallEn;
                commonConfigSetting.m_byOCPAndUVDelay3 = m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPAndUVDelay;
                commonConfigSetting.m_byShortDelay3 = m_sMotorParamCfg.m_sOverCurrProtectCfg3.byShortDelay;
                
                // For MV, the speed-control sub-configuration keeps only skew, hysteresis, Smin
                // and PWM-reset values, since the input, clock and range settings already came
                // from the mode-set group above.
                commonConfigSetting.m_bySkewSet3 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySkewSet;
                commonConfigSetting.m_byHysterSel3 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byHysterSel;
                commonConfigSetting.m_bySminDuty3 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminDuty;
                commonConfigSetting.m_bySminMode3 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminMode;
                commonConfigSetting.m_byPWMResetEn3 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byPWMResetEn;

                // The current-limit group for MV has no pin values, so m_byILimitPin3-style fields
                // are never set here.
                commonConfigSetting.m_byILimitCtrl3 = m_sMotorParamCfg.m_sILimitCfg3.byILimitCtrl;
                commonConfigSetting.m_byValueSet3 = m_sMotorParamCfg.m_sILimitCfg3.byValueSet;
                commonConfigSetting.m_byInterILimitVal3 = m_sMotorParamCfg.m_sILimitCfg3.byInterILimitVal;
                commonConfigSetting.m_byILimitMode3 = m_sMotorParamCfg.m_sILimitCfg3.byILimitMode;
                commonConfigSetting.m_byILimitSkew3 = m_sMotorParamCfg.m_sILimitCfg3.byILimitSkew;
                
                // The RPI group takes byExRPIEn into m_byExRPIEn3, the counterpart of the
                // unsuffixed m_byExRPIEn written by the HV branch.
                commonConfigSetting.m_byExRPIEn3 = m_sMotorParamCfg.m_sRPICfg3.byExRPIEn;
                commonConfigSetting.m_byRPIOffsetEn3 = m_sMotorParamCfg.m_sRPICfg3.byRPIOffsetEn;
                commonConfigSetting.m_byRPIDuty3 = m_sMotorParamCfg.m_sRPICfg3.byRPIDuty;
                commonConfigSetting.m_byRPICycle3 = m_sMotorParamCfg.m_sRPICfg3.byRPICycle;
                commonConfigSetting.m_byStartSkew3 = m_sMotorParamCfg.m_sRPICfg3.byStartSkew;
                commonConfigSetting.m_byStartSkewTimes3 = m_sMotorParamCfg.m_sRPICfg3.byStartSkewTimes;

                // The source member byStallDisable maps to m_byStallDisableEn3, which adds "En" to
                // the name.
                commonConfigSetting.m_byStallDisableEn3 = m_sMotorParamCfg.m_sLockCfg3.byStallDisable;
                commonConfigSetting.m_byStallCycle3 = m_sMotorParamCfg.m_sLockCfg3.byStallCycle;
                commonConfigSetting.m_byStallDelay3 = m_sMotorParamCfg.m_sLockCfg3.byStallDelay;
                commonConfigSetting.m_byStallRebootEn3 = m_sMotorParamCfg.m_sLockCfg3.byStallRebootEn;
                commonConfigSetting.m_byStallRebootMode3 = m_sMotorParamCfg.m_sLockCfg3.byStallRebootMode;

                // The lead-angle group for MV adds byLACtrlByIsense and byExtLAFixedEn and ends
                // with fVSP. fVSP keeps its "f" prefix as m_fVSP3.
                commonConfigSetting.m_byLACtrlByIsense3 = m_sMotorParamCfg.m_sLeadAngleCfg3.byLACtrlByIsense;
                commonConfigSetting.m_byExtLAFixedEn3 = m_sMotorParamCfg.m_sLeadAngleCfg3.byExtLAFixedEn;
                commonConfigSetting.m_byLAFixedEn3 = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAFixedEn;
                commonConfigSetting.m_byLAMin3 = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMin;
                commonConfigSetting.m_byIDCMin3 = m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCMin;
                commonConfigSetting.m_byLAMax3 = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMax;
                commonConfigSetting.m_byIDCStep3 = m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCStep;
                commonConfigSetting.m_fVSP3 = m_sMotorParamCfg.m_sLeadAngleCfg3.fVSP;

                // The general group for MV includes the thermal trio at its end, so all three
                // thermal values come from m_sOtherCfg3 rather than a separate sub-configuration.
                commonConfigSetting.m_byTsdEn3 = m_sMotorParamCfg.m_sOtherCfg3.byTsdEn;
                commonConfigSetting.m_byFREx3 = m_sMotorParamCfg.m_sOtherCfg3.byFREx;
                commonConfigSetting.m_byFRDelSet3 = m_sMotorParamCfg.m_sOtherCfg3.byFRDelSet;
                commonConfigSetting.m_byFRDelay3 = m_sMotorParamCfg.m_sOtherCfg3.byFRDelay;
                commonConfigSetting.m_byCL100Rpm3 = m_sMotorParamCfg.m_sOtherCfg3.byCL100Rpm;
                commonConfigSetting.m_byBrakeSet3 = m_sMotorParamCfg.m_sOtherCfg3.byBrakeSet;
                commonConfigSetting.m_byBrakeSpeed3 = m_sMotorParamCfg.m_sOtherCfg3.byBrakeSpeed;
                commonConfigSetting.m_byFlowSpeed3 = m_sMotorParamCfg.m_sOtherCfg3.byFlowSpeed;
                commonConfigSetting.m_byDeadZone3 = m_sMotorParamCfg.m_sOtherCfg3.byDeadZone;
                commonConfigSetting.m_byFGFlowEn3 = m_sMotorParamCfg.m_sOtherCfg3.byFGFlowEn;
                commonConfigSetting.m_byFG3FlowEn3 = m_sMotorParamCfg.m_sOtherCfg3.byFG3FlowEn;
                // byFGMD is stored in m_byOtherFGMD3, following the "Other" naming that FT1128
                // uses for m_byOtherFGMulDiv.
                commonConfigSetting.m_byOtherFGMD3 = m_sMotorParamCfg.m_sOtherCfg3.byFGMD;
                commonConfigSetting.m_byOpGainEn3 = m_sMotorParamCfg.m_sOtherCfg3.byOpGainEn;
                commonConfigSetting.m_bySyncRectEn3 = m_sMotorParamCfg.m_sOtherCfg3.bySyncRectEn;
                commonConfigSetting.m_byVoltageProtect3 = m_sMotorParamCfg.m_sOtherCfg3.byVoltageProtect;
                commonConfigSetting.m_bySminMcuSel3 = m_sMotorParamCfg.m_sOtherCfg3.bySminMcuSel;
                commonConfigSetting.m_byVThermalDeteEn3 = m_sMotorParamCfg.m_sOtherCfg3.byVThermalDeteEn;
                commonConfigSetting.m_byThermalUpdate3 = m_sMotorParamCfg.m_sOtherCfg3.byThermalUpdate;
                commonConfigSetting.m_byThermalDeteHyst3 = m_sMotorParamCfg.m_sOtherCfg3.byThermalDeteHyst;

                // byCloseLoopHysterSel is stored in m_byCloseLoopHysterSel3, apart from
                // m_byHysterSel3, which is taken from the speed-control sub-configuration.
                commonConfigSetting.m_byVRange3 = m_sMotorParamCfg.m_sCloseloopCfg3.byVRange;
                commonConfigSetting.m_byVLow3 = m_sMotorParamCfg.m_sCloseloopCfg3.byVLow;
                commonConfigSetting.m_byCloseLoopHysterSel3 = m_sMotorParamCfg.m_sCloseloopCfg3.byCloseLoopHysterSel;
                commonConfigSetting.m_byVLowDuty3 = m_sMotorParamCfg.m_sCloseloopCfg3.byVLowDuty;
                commonConfigSetting.m_byCloseLoopSminMode3 = m_sMotorParamCfg.m_sCloseloopCfg3.bySminMode;
                commonConfigSetting.m_byKp3 = m_sMotorParamCfg.m_sCloseloopCfg3.byKp;
                commonConfigSetting.m_byKi3 = m_sMotorParamCfg.m_sCloseloopCfg3.byKi;
                commonConfigSetting.m_byPiUpdate3 = m_sMotorParamCfg.m_sCloseloopCfg3.byPiUpdate;
                commonConfigSetting.m_byPiRation3 = m_sMotorParamCfg.m_sCloseloopCfg3.byPiRation;
                commonConfigSetting.m_byClockCoffeSet3 = m_sMotorParamCfg.m_sCloseloopCfg3.byClockCoffeSet;

                // For MV, the special-register group is the largest source of Hall settings:
                // signal filter, pole-pair offset and its select and disable values, Hall-sense
                // change and enable, and output rotation.
                commonConfigSetting.m_bySminHyster3 = m_sMotorParamCfg.m_eSpecialRegCfg3.bySminHyster;
                commonConfigSetting.m_byLADelayed3 = m_sMotorParamCfg.m_eSpecialRegCfg3.byLADelayed;
                commonConfigSetting.m_byRestartPWM3 = m_sMotorParamCfg.m_eSpecialRegCfg3.byRestartPWM;
                commonConfigSetting.m_byHallSigFil3 = m_sMotorParamCfg.m_eSpecialRegCfg3.byHallSigFil;
                commonConfigSetting.m_byHallPPOffset3 = m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffset;
                commonConfigSetting.m_byHallInsenseChg3 = m_sMotorParamCfg.m_eSpecialRegCfg3.byHallInsenseChg;
                commonConfigSetting.m_byHallPPOffsetSel3 = m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffsetSel;
                commonConfigSetting.m_byHallInsenseEn3 = m_sMotorParamCfg.m_eSpecialRegCfg3.byHallInsenseEn;
                commonConfigSetting.m_byHallPPOffsetDisable3 = m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffsetDisable;
                commonConfigSetting.m_byOutputRotate3 = m_sMotorParamCfg.m_eSpecialRegCfg3.byOutputRotate;
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)
            {
                // The FT3107 branch writes "4"-suffixed fields for every value except the shared
                // m_byChipType.
                commonConfigSetting.m_byChipType = m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType;
                // The mode-set group for FT3107 carries the control and high-speed modes, the
                // SBLDC configuration and slopes, and the ZCP-related options. It ends with
                // byGatePWM in upper case.
                commonConfigSetting.m_byCtrlMode4 = m_sMotorParamCfg.m_sModeSetCfg4.byCtrlMode;
                commonConfigSetting.m_byHSMode4 = m_sMotorParamCfg.m_sModeSetCfg4.byHSMode;
                commonConfigSetting.m_byPCF4 = m_sMotorParamCfg.m_sModeSetCfg4.byPCF;
                commonConfigSetting.m_byDriveMode4 = m_sMotorParamCfg.m_sModeSetCfg4.byDriveMode;
                commonConfigSetting.m_bySBLDCConfig4 = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCConfig;
                commonConfigSetting.m_bySBLDCFSlope4 = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCFSlope;
                commonConfigSetting.m_bySBLDCRSlope4 = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCRSlope;
                commonConfigSetting.m_byPWMChgSBLDC4 = m_sMotorParamCfg.m_sModeSetCfg4.byPWMChgSBLDC;
                commonConfigSetting.m_bySBLDCNarrow4 = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCNarrow;
                commonConfigSetting.m_bySBLDCStart4 = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCStart;
                commonConfigSetting.m_bySineCross4 = m_sMotorParamCfg.m_sModeSetCfg4.bySineCross;
                commonConfigSetting.m_bySingleZCPFreeWheelinge4 = m_sMotorParamCfg.m_sModeSetCfg4.bySingleZCPFreeWheeling;
                commonConfigSetting.m_byEarlyLimit4 = m_sMotorParamCfg.m_sModeSetCfg4.byEarlyLimit;
                commonConfigSetting.m_byPWMWideZCP4 = m_sMotorParamCfg.m_sModeSetCfg4.byPWMWideZCP;
                commonConfigSetting.m_byZCPWindowSynct4 = m_sMotorParamCfg.m_sModeSetCfg4.byZCPWindowSynct;
                commonConfigSetting.m_byGatePWM4 = m_sMotorParamCfg.m_sModeSetCfg4.byGatePWM;

                // The speed-control group takes bySpeedCtrl into m_bySpeedCtrl4. That name is
                // shorter than the m_bySpeedCtrlInput names used by FT1128 and MV.
                commonConfigSetting.m_bySpeedCtrl4 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySpeedCtrl;
                commonConfigSetting.m_byClockCtrl4 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byClockCtrl;
                commonConfigSetting.m_byVSpeedRangeSet4 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byVSpeedRangeSet;
                commonConfigSetting.m_bySkewSet4 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySkewSet;
                commonConfigSetting.m_byHysterSel4 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byHysterSel;
                commonConfigSetting.m_bySminDuty4 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminDuty;
                commonConfigSetting.m_bySminMode4 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminMode;
                commonConfigSetting.m_byPWMResetEn4 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byPWMResetEn;

                // byStallReboot maps to m_byStallReboot4, and byStallDisable maps to
                // m_byStallDisableEn4.
                commonConfigSetting.m_byStallDisableEn4 = m_sMotorParamCfg.m_sLockCfg4.byStallDisable;
                commonConfigSetting.m_byStallCycle4 = m_sMotorParamCfg.m_sLockCfg4.byStallCycle;
                commonConfigSetting.m_byStallDelay4 = m_sMotorParamCfg.m_sLockCfg4.byStallDelay;
                commonConfigSetting.m_byStallReboot4 = m_sMotorParamCfg.m_sLockCfg4.byStallReboot;
                commonConfigSetting.m_byStallRebootMode4 = m_sMotorParamCfg.m_sLockCfg4.byStallRebootMode;

                // The over-current group copies byOPCValue, as the source is named, and has no
                // OCPAndUVDelay or ShortDelay values.
                commonConfigSetting.m_byOCPEn4 = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPEn;
                commonConfigSetting.m_byOPCValue4 = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOPCValue;
                commonConfigSetting.m_byOCPRestart4 = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPRestart;
                commonConfigSetting.m_byUVEn4 = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVEn;
                commonConfigSetting.m_byUVStall4 = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVStall;

                // Along with FT1128, this current-limit group is the only one that carries the pin
                // and pin-set values.
                commonConfigSetting.m_byILimitCtrl4 = m_sMotorParamCfg.m_sILimitCfg4.byILimitCtrl;
                commonConfigSetting.m_byILimitPinSet4 = m_sMotorParamCfg.m_sILimitCfg4.byILimitPinSet;
                commonConfigSetting.m_byILimitPin4 = m_sMotorParamCfg.m_sILimitCfg4.byILimitPin;
                commonConfigSetting.m_byValueSet4 = m_sMotorParamCfg.m_sILimitCfg4.byValueSet;
                commonConfigSetting.m_byInterILimitVal4 = m_sMotorParamCfg.m_sILimitCfg4.byInterILimitVal;
                commonConfigSetting.m_byILimitMode4 = m_sMotorParamCfg.m_sILimitCfg4.byILimitMode;
                commonConfigSetting.m_byILimitSkew4 = m_sMotorParamCfg.m_sILimitCfg4.byILimitSkew;

                // For FT3107, the RPI sub-configuration also holds reverse-rotation detection,
                // flow speed, voltage, open-loop mode, short-brake start, alignment time and RSF.
                // The source member byExRPI4 already carries the "4" suffix.
                commonConfigSetting.m_byRevRotationDet4 = m_sMotorParamCfg.m_sRPICfg4.byRevRotationDet;
                commonConfigSetting.m_byFlowSpeed4 = m_sMotorParamCfg.m_sRPICfg4.byFlowSpeed;
                commonConfigSetting.m_byExRPI4 = m_sMotorParamCfg.m_sRPICfg4.byExRPI4;
                commonConfigSetting.m_byVoltage4 = m_sMotorParamCfg.m_sRPICfg4.byVoltage;
                commonConfigSetting.m_byRPIMode4 = m_sMotorParamCfg.m_sRPICfg4.byRPIMode;
                commonConfigSetting.m_byOpenLoopMode4 = m_sMotorParamCfg.m_sRPICfg4.byOpenLoopMode;
                commonConfigSetting.m_byStartBraShort4 = m_sMotorParamCfg.m_sRPICfg4.byStartBraShort;
                commonConfigSetting.m_byAlignmentTime4 = m_sMotorParamCfg.m_sRPICfg4.byAlignmentTime;
                // The four RPI set values are copied from 4 down to 1. Each is an independent
                // assignment, so their order has no effect on the result.
                commonConfigSetting.m_byRPI4SetValue4 = m_sMotorParamCfg.m_sRPICfg4.byRPI4SetValue;
                commonConfigSetting.m_byRPI3SetValue4 = m_sMotorParamCfg.m_sRPICfg4.byRPI3SetValue;
                commonConfigSetting.m_byRPI2SetValue4 = m_sMotorParamCfg.m_sRPICfg4.byRPI2SetValue;
                commonConfigSetting.m_byRPI1SetValue4 = m_sMotorParamCfg.m_sRPICfg4.byRPI1SetValue;
                commonConfigSetting.m_byRPIOffset4 = m_sMotorParamCfg.m_sRPICfg4.byRPIOffset;
                commonConfigSetting.m_byRPIAlignOffset4 = m_sMotorParamCfg.m_sRPICfg4.byRPIAlignOffset;
                commonConfigSetting.m_byRPICycle4 = m_sMotorParamCfg.m_sRPICfg4.byRPICycle;
                commonConfigSetting.m_byRSF4 = m_sMotorParamCfg.m_sRPICfg4.byRSF;

                // The general group covers thermal shutdown, FR, brake, dead-zone, FG/RD, gain,
                // rectification, internal resistor selection and dual start.
                commonConfigSetting.m_byTSDEn4 = m_sMotorParamCfg.m_sOtherCfg4.byTSDEn;
                commonConfigSetting.m_byFRDelay4 = m_sMotorParamCfg.m_sOtherCfg4.byFRDelay;
                // For FT3107, pole pairs come from m_sOtherCfg4 rather than a hall
                // sub-configuration, because this branch copies no hall group at all.
                commonConfigSetting.m_byPolePairs4 = m_sMotorParamCfg.m_sOtherCfg4.byPolePairs;
                commonConfigSetting.m_byCL100RPM4 = m_sMotorParamCfg.m_sOtherCfg4.byCL100RPM;
                commonConfigSetting.m_byBrakeSet4 = m_sMotorParamCfg.m_sOtherCfg4.byBrakeSet;
                commonConfigSetting.m_byBrakeSpeed4 = m_sMotorParamCfg.m_sOtherCfg4.byBrakeSpeed;
                commonConfigSetting.m_byDeadZone4 = m_sMotorParamCfg.m_sOtherCfg4.byDeadZone;
                commonConfigSetting.m_byFGMD4 = m_sMotorParamCfg.m_sOtherCfg4.byFGMD;
                commonConfigSetting.m_byRDDelay4 = m_sMotorParamCfg.m_sOtherCfg4.byRDDelay;
                commonConfigSetting.m_byFGAfterRDOutput4 = m_sMotorParamCfg.m_sOtherCfg4.byFGAfterRDOutput;
                commonConfigSetting.m_byRDMode4 = m_sMotorParamCfg.m_sOtherCfg4.byRDMode;
                commonConfigSetting.m_byOPGainEn4 = m_sMotorParamCfg.m_sOtherCfg4.byOPGainEn;
                commonConfigSetting.m_bySyncRectEn4 = m_sMotorParamCfg.m_sOtherCfg4.bySyncRectEn;
                commonConfigSetting.m_byFREx4 = m_sMotorParamCfg.m_sOtherCfg4.byFREx;
                commonConfigSetting.m_byIntRSel4 = m_sMotorParamCfg.m_sOtherCfg4.byIntRSel;
                commonConfigSetting.m_byDualStart4 = m_sMotorParamCfg.m_sOtherCfg4.byDualStart;
                commonConfigSetting.m_byFGRDPue4 = m_sMotorParamCfg.m_sOtherCfg4.byFGRDPue;

                // The closed-loop group keeps the same members and hysteresis split as MV, with
                // "4" appended.
                commonConfigSetting.m_byVRange4 = m_sMotorParamCfg.m_sCloseloopCfg4.byVRange;
                commonConfigSetting.m_byVLow4 = m_sMotorParamCfg.m_sCloseloopCfg4.byVLow;
                commonConfigSetting.m_byCloseLoopHysterSel4 = m_sMotorParamCfg.m_sCloseloopCfg4.byCloseLoopHysterSel;
                commonConfigSetting.m_byVLowDuty4 = m_sMotorParamCfg.m_sCloseloopCfg4.byVLowDuty;
                commonConfigSetting.m_byCloseLoopSminMode4 = m_sMotorParamCfg.m_sCloseloopCfg4.bySminMode;
                commonConfigSetting.m_byKp4 = m_sMotorParamCfg.m_sCloseloopCfg4.byKp;
                commonConfigSetting.m_byKi4 = m_sMotorParamCfg.m_sCloseloopCfg4.byKi;
                commonConfigSetting.m_byPiUpdate4 = m_sMotorParamCfg.m_sCloseloopCfg4.byPiUpdate;
                commonConfigSetting.m_byPiRation4 = m_sMotorParamCfg.m_sCloseloopCfg4.byPiRation;
                commonConfigSetting.m_byClockCoffeSet4 = m_sMotorParamCfg.m_sCloseloopCfg4.byClockCoffeSet;

                // The lead-angle group takes byLAFixed into m_byLAFixed4 and ends with fVSP,
                // stored in m_fVSP4.
                commonConfigSetting.m_byLAFixed4 = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAFixed;
                commonConfigSetting.m_byLAMin4 = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMin;
                commonConfigSetting.m_byIDCMin4 = m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCMin;
                commonConfigSetting.m_byLAMax4 = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMax;
                commonConfigSetting.m_byIDCStep4 = m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCStep;
                commonConfigSetting.m_fVSP4 = m_sMotorParamCfg.m_sLeadAngleCfg4.fVSP;
                // The FT3107 branch copies a single value from m_eSpecialRegCfg4, placed directly
                // after the lead-angle values.
                commonConfigSetting.m_bySminHyster4 = m_sMotorParamCfg.m_eSpecialRegCfg4.bySminHyster;
            }
            // Reached after any branch or after none. No path in this method produces false.
            return true;
        }
    }
}
