/*
 * Loads a motor-parameter configuration file into the window's m_sMotorParamCfg record by reading
 * the same file twice. The first read takes only the chip type, which is mapped to a chip mode
 * stored in m_byChipMode. That mode then selects one of five loader methods on
 * commonConfigSetting. The selected loader fills commonConfigSetting with that chip's settings,
 * and those values are then copied, field by field, into the sub-groups of m_sMotorParamCfg that
 * belong to that chip. The first nonzero status from either read is returned at once, and zero is
 * returned otherwise. Groups that belong to the other chip modes are never written, so they keep
 * whatever an earlier load left in them.
 */
using System.Windows;
using System.Windows.Controls;
using System.IO.Ports;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 用于打开专用配置文件的函数
        /*-----------------------------------------------
         *             从文件加载指定配置信息
         * filename:配置文件名(需含路径名)及扩展名，示例:
         *          C:\\config_ft1019_mp004.cfg
         *-----------------------------------------------*/
        public int OpenSpecifyConfig(string filename)
        {
            // Holds the status of the most recent load step. Each check below treats 0 as success
            // and any other value as an error code that is passed back to the caller unchanged.
            int iRtnVal = 0;  //parameter loading return value
            // The chip type is read on its own before anything else, because the loader to call
            // and the commonConfigSetting members it fills depend on it. The result lands in
            // commonConfigSetting.m_byChipType.
            iRtnVal = commonConfigSetting.GetChipTypeFromFile(filename); //Load chip type first

            // A failed chip-type read ends the load here, before any field of m_sMotorParamCfg has
            // been written.
            if (iRtnVal != 0)
            {
                // Even on failure the chip mode is set, to EFUSE_FT3206, the same mode that chip
                // type 0 selects below. This leaves the window in a known mode rather than the
                // mode an earlier file chose.
                m_byChipMode = SelectChipDevPage2Window.EFUSE_FT3206;
                // The error code from GetChipTypeFromFile goes back to the caller as is; none of
                // the full loaders run.
                return iRtnVal;
            }

            /* judge chip type */
            m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType = commonConfigSetting.m_byChipType;
            // byChipType was stored just above, before any range test, so even an unrecognised
            // type is recorded. Values 0 to 4 each pick one mode; for example, a file with chip
            // type 2 sets EFUSE_BELBERO_HV, which leads to LoadFT1007S1Config below. Any other
            // value matches no test, so m_byChipMode keeps what it held before this call. The
            // branch that runs next then follows that earlier mode, or no branch runs and 0 is
            // returned with only byChipType changed.
            if (m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType == 0)
                m_byChipMode = SelectChipDevPage2Window.EFUSE_FT3206; //FT1019
            else if (m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType == 1) //FT1128
                m_byChipMode = SelectChipDevPage2Window.EFUSE_FT1128;
            else if (m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType == 2) //FT1007S1
                m_byChipMode = SelectChipDevPage2Window.EFUSE_BELBERO_HV;
            else if (m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType == 3) //BELBERO_MV
                m_byChipMode = SelectChipDevPage2Window.EFUSE_BELBERO_MV;
            else if (m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType == 4) //FT3107
                m_byChipMode = SelectChipDevPage2Window.EFUSE_FT3107;

            // Every branch below has the same shape. It runs the chip's full loader on the same
            // file and returns that loader's code if it is nonzero. Otherwise it copies the loaded
            // values out of commonConfigSetting. This first branch serves chip type 0 and fills
            // only m_sMotorParamHwCfg and m_sFocParamCfg.
            if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)  //FT1019 Global Variables Initial
            {
                // LoadConfig reads the file again, this time for every field this chip mode uses,
                // and leaves the values in commonConfigSetting members of matching names.
                iRtnVal = commonConfigSetting.LoadConfig(filename);
                // On a nonzero result, byChipType is the only field of m_sMotorParamCfg changed by
                // this call. The record then pairs the new chip type with settings from whatever
                // was loaded before.
                if (iRtnVal != 0)
                    return iRtnVal;
                else
                {
                    // The chip type is copied a second time after the full load, so the stored
                    // value is whatever LoadConfig left in m_byChipType rather than only the value
                    // from the first read.
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType = commonConfigSetting.m_byChipType;
                    // The hardware fields are copied one to one from the commonConfigSetting
                    // members of the same base name. File values reach m_sMotorParamCfg only
                    // through these assignments, so a field added to the loader also needs a
                    // matching line here.
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byZaiBoFreq = commonConfigSetting.m_byZaiBoFreq;
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byHighSpeed = commonConfigSetting.m_byHighSpeed;
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byFgRdCfg = commonConfigSetting.m_byFgRdCfg;
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byFGMulDiv = commonConfigSetting.m_byFGMulDiv;
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byStaticAngle = commonConfigSetting.m_byStaticAngle;
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byStartLiJu = commonConfigSetting.m_byStartLiJu;
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byStartCycleSel = commonConfigSetting.m_byStartCycleSel;
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byStartAngleNarrow = commonConfigSetting.m_byStartAngleNarrow;
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byDualStartEn = commonConfigSetting.m_byDualStartEn;
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byRevRotationDet = commonConfigSetting.m_byRevRotationDet;
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byStallZcpWindow = commonConfigSetting.m_byStallZcpWindow;
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byPwmSampleEn = commonConfigSetting.m_byPwmSampleEn;

                    // The rest of this chip's values go into m_sFocParamCfg. For this mode the
                    // minimum-speed settings bySMinMode and bySMinDuty live in this group, not in
                    // a separate speed-control group as in the other modes.
                    m_sMotorParamCfg.m_sFocParamCfg.byStartFreq = commonConfigSetting.m_byStartFreq;
                    m_sMotorParamCfg.m_sFocParamCfg.byLockDetectCycleCnt = commonConfigSetting.m_byLockDetectCycleCnt;
                    m_sMotorParamCfg.m_sFocParamCfg.byLockRestartEn = commonConfigSetting.m_byLockRestartEn;
                    m_sMotorParamCfg.m_sFocParamCfg.byLockRestartCnt = commonConfigSetting.m_byLockRestartCnt;
                    m_sMotorParamCfg.m_sFocParamCfg.byJiaSpeed = commonConfigSetting.m_byJiaSpeed;
                    m_sMotorParamCfg.m_sFocParamCfg.byLeadAngle = commonConfigSetting.m_byLeadAngle;
                    m_sMotorParamCfg.m_sFocParamCfg.bySMinMode = commonConfigSetting.m_bySMinMode;
                    m_sMotorParamCfg.m_sFocParamCfg.bySMinDuty = commonConfigSetting.m_bySMinDuty;
                    m_sMotorParamCfg.m_sFocParamCfg.byUnderVolProtect = commonConfigSetting.m_byUnderVolProtect;
                    m_sMotorParamCfg.m_sFocParamCfg.byUnderVolLock = commonConfigSetting.m_byUnderVolLock;
                }
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128) //FT1128 Global Variables Initial
            {
                // Chip type 1 uses LoadFT1128Config, which fills a much larger set of
                // commonConfigSetting members. Those members are spread over the unsuffixed groups
                // below.
                iRtnVal = commonConfigSetting.LoadFT1128Config(filename);
                // A failed load returns here, leaving every group for this chip as it was before
                // the call.
                if (iRtnVal != 0)
                    return iRtnVal;
                else
                {
                    // In the hardware group only byChipType is written for this mode. The other
                    // m_sMotorParamHwCfg fields keep the values from an earlier load of chip type
                    // 0.
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType = commonConfigSetting.m_byChipType;

                    // The unsuffixed groups (m_sModeSetCfg, m_sSpeedCtrlSetCfg and the rest) are
                    // the ones this mode uses. Groups ending in 2, 3 and 4 belong to the other
                    // modes and are not touched here.
                    m_sMotorParamCfg.m_sModeSetCfg.byControlMode = commonConfigSetting.m_byControlMode;
                    m_sMotorParamCfg.m_sModeSetCfg.byPCF = commonConfigSetting.m_byPCF;
                    m_sMotorParamCfg.m_sModeSetCfg.byDriveMode = commonConfigSetting.m_byDriveMode;
                    m_sMotorParamCfg.m_sModeSetCfg.bySVPWM = commonConfigSetting.m_bySVPWM;
                    m_sMotorParamCfg.m_sModeSetCfg.byGatePwm = commonConfigSetting.m_byGatePwm;

                    // bySminDuty and bySminMode here are read from m_bySminDuty and m_bySminMode.
                    // These are different members from m_bySMinDuty and m_bySMinMode, which feed
                    // m_sFocParamCfg for chip type 0; the names differ only in letter case.
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySpeedCtrlInput = commonConfigSetting.m_bySpeedCtrlInput;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byVSpeedRangeSet = commonConfigSetting.m_byVSpeedRangeSet;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byClockCtrl = commonConfigSetting.m_byClockCtrl;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySkewSet = commonConfigSetting.m_bySkewSet;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byEfsSminEn = commonConfigSetting.m_byEfsSminEn;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminDuty = commonConfigSetting.m_bySminDuty;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminMode = commonConfigSetting.m_bySminMode;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byPWMResetEn = commonConfigSetting.m_byPWMResetEn;

                    // All seven current-limit values are copied without any range check at this
                    // point. Any limit on their values has to be enforced by the loader or by the
                    // code that later uses them.
                    m_sMotorParamCfg.m_sILimitCfg.byILimitCtrl = commonConfigSetting.m_byILimitCtrl;
                    m_sMotorParamCfg.m_sILimitCfg.byValueSet = commonConfigSetting.m_byValueSet;
                    m_sMotorParamCfg.m_sILimitCfg.byInterILimitVal = commonConfigSetting.m_byInterILimitVal;
                    m_sMotorParamCfg.m_sILimitCfg.byILimitMode = commonConfigSetting.m_byILimitMode;
                    m_sMotorParamCfg.m_sILimitCfg.byILimitSkew = commonConfigSetting.m_byILimitSkew;
                    m_sMotorParamCfg.m_sILimitCfg.byILimitPin = commonConfigSetting.m_byILimitPin;
                    m_sMotorParamCfg.m_sILimitCfg.byILimitPinSet = commonConfigSetting.m_byILimitPinSet;

                    m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPEn = commonConfigSetting.m_byOCPEn;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPRestartEn = commonConfigSetting.m_byOPCValue;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPRestartEn = commonConfigSetting.m_byOCPRestartEn;
                    // The undervoltage settings are kept in the same m_sOverCurrProtectCfg group
                    // as the over-current settings, next to the shared delay fields.
                    m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVEn = commonConfigSetting.m_byUVEn;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVStallEn = commonConfigSetting.m_byUVStallEn;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPAndUVDelay = commonConfigSetting.m_byOCPAndUVDelay;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg.byShortDelay = commonConfigSetting.m_byShortDelay;

                    // For this mode the pole-pair count sits in m_sMotroHallParamCfg. Chip type 4
                    // keeps its count in m_sOtherCfg4 instead, so code that reads pole pairs has
                    // to look in the group that matches the current mode.
                    m_sMotorParamCfg.m_sMotroHallParamCfg.byPolePair = commonConfigSetting.m_byPolePair;
                    m_sMotorParamCfg.m_sMotroHallParamCfg.byHallTypeExt = commonConfigSetting.m_byHallTypeExt;
                    m_sMotorParamCfg.m_sMotroHallParamCfg.byHallRev = commonConfigSetting.m_byHallRev;
                    m_sMotorParamCfg.m_sMotroHallParamCfg.byHallAngle = commonConfigSetting.m_byHallAngle;
                    m_sMotorParamCfg.m_sMotroHallParamCfg.byHallType = commonConfigSetting.m_byHallType;
                    m_sMotorParamCfg.m_sMotroHallParamCfg.byHallFilter = commonConfigSetting.m_byHallFilter;
                    m_sMotorParamCfg.m_sMotroHallParamCfg.byVWSwap = commonConfigSetting.m_byVWSwap;
                    m_sMotorParamCfg.m_sMotroHallParamCfg.byHBAndHCSwap = commonConfigSetting.m_byHBAndHCSwap;
                    // byHallInsenseEn and byOutputRotate are in the Hall group for this mode. Chip
                    // type 3 keeps its equivalents in m_eSpecialRegCfg3 instead.
                    m_sMotorParamCfg.m_sMotroHallParamCfg.byHallInsenseEn = commonConfigSetting.m_byHallInsenseEn;
                    m_sMotorParamCfg.m_sMotroHallParamCfg.byOutputRotate = commonConfigSetting.m_byOutputRotate;
                    m_sMotorParamCfg.m_sMotroHallParamCfg.byVoltageSet = commonConfigSetting.m_byVoltageSet;

                    // The m_sRPICfg values (enables, duty, cycle, skew and skew count) are copied
                    // as raw bytes with no conversion or scaling.
                    m_sMotorParamCfg.m_sRPICfg.byRPIExtEn = commonConfigSetting.m_byRPIExtEn;
                    m_sMotorParamCfg.m_sRPICfg.byRPIOffsetEn = commonConfigSetting.m_byRPIOffsetEn;
                    m_sMotorParamCfg.m_sRPICfg.byRPIDuty = commonConfigSetting.m_byRPIDuty;
                    m_sMotorParamCfg.m_sRPICfg.byRPICycle = commonConfigSetting.m_byRPICycle;
                    m_sMotorParamCfg.m_sRPICfg.byStartSkew = commonConfigSetting.m_byStartSkew;
                    m_sMotorParamCfg.m_sRPICfg.byStartSkewTimes = commonConfigSetting.m_byStartSkewTimes;

                    // Each stall setting maps to a commonConfigSetting member of the same base
                    // name, so the five lines here pair up directly.
                    m_sMotorParamCfg.m_sLockCfg.byStallDisableEn = commonConfigSetting.m_byStallDisableEn;
                    m_sMotorParamCfg.m_sLockCfg.byStallCycle = commonConfigSetting.m_byStallCycle;
                    m_sMotorParamCfg.m_sLockCfg.byStallDelay = commonConfigSetting.m_byStallDelay;
                    m_sMotorParamCfg.m_sLockCfg.byStallRebootEn = commonConfigSetting.m_byStallRebootEn;
                    m_sMotorParamCfg.m_sLockCfg.byStallRebootMode = commonConfigSetting.m_byStallRebootMode;

                    m_sMotorParamCfg.m_sLeadAngleCfg.byLAFixedEn = commonConfigSetting.m_byLAFixedEn;
                    m_sMotorParamCfg.m_sLeadAngleCfg.byLAMin = commonConfigSetting.m_byLAMin;
                    m_sMotorParamCfg.m_sLeadAngleCfg.byIDCMin = commonConfigSetting.m_byIDCMin;
                    m_sMotorParamCfg.m_sLeadAngleCfg.byLAMax = commonConfigSetting.m_byLAMax;
                    m_sMotorParamCfg.m_sLeadAngleCfg.byIDCStep = commonConfigSetting.m_byIDCStep;
                    // fLATotalVal is the only floating-point field in this group. It comes from
                    // m_fLATotal, whose name lacks the Val ending, and is copied as is, with no
                    // rounding to a byte.
                    m_sMotorParamCfg.m_sLeadAngleCfg.fLATotalVal = commonConfigSetting.m_fLATotal;

                    // m_sOtherCfg collects the remaining switches and values for this mode,
                    // including FG, FR, brake, thermal and pull-up settings.
                    m_sMotorParamCfg.m_sOtherCfg.byOpGainEn = commonConfigSetting.m_byOpGainEn;
                    m_sMotorParamCfg.m_sOtherCfg.byTsdEn = commonConfigSetting.m_byTsdEn;
                    m_sMotorParamCfg.m_sOtherCfg.byFREx = commonConfigSetting.m_byFREx;
                    m_sMotorParamCfg.m_sOtherCfg.byFRDelSet = commonConfigSetting.m_byFRDelSet;
                    m_sMotorParamCfg.m_sOtherCfg.byFRDelay = commonConfigSetting.m_byFRDelay;
                    m_sMotorParamCfg.m_sOtherCfg.byCL100Rpm = commonConfigSetting.m_byCL100Rpm;
                    m_sMotorParamCfg.m_sOtherCfg.byBrakeSet = commonConfigSetting.m_byBrakeSet;
                    m_sMotorParamCfg.m_sOtherCfg.byBrakeSpeed = commonConfigSetting.m_byBrakeSpeed;
                    m_sMotorParamCfg.m_sOtherCfg.byFlowSpeed = commonConfigSetting.m_byFlowSpeed;
                    m_sMotorParamCfg.m_sOtherCfg.byDeadZone = commonConfigSetting.m_byDeadZone;
                    m_sMotorParamCfg.m_sOtherCfg.byFGFlowEn = commonConfigSetting.m_byFGFlowEn;
                    m_sMotorParamCfg.m_sOtherCfg.byFG3FlowEn = commonConfigSetting.m_byFG3FlowEn;
                    // byFGMulDiv here is taken from m_byOtherFGMulDiv, not from m_byFGMulDiv,
                    // which feeds the hardware group for chip type 0. The two sources are separate
                    // and should not be swapped.
                    m_sMotorParamCfg.m_sOtherCfg.byFGMulDiv = commonConfigSetting.m_byOtherFGMulDiv;
                    m_sMotorParamCfg.m_sOtherCfg.byRdDelay = commonConfigSetting.m_byRdDelay;
                    m_sMotorParamCfg.m_sOtherCfg.bySyncRectEn = commonConfigSetting.m_bySyncRectEn;
                    m_sMotorParamCfg.m_sOtherCfg.byVoltageProtect = commonConfigSetting.m_byVoltageProtect;
                    m_sMotorParamCfg.m_sOtherCfg.bySminMcuSel = commonConfigSetting.m_bySminMcuSel;
                    m_sMotorParamCfg.m_sOtherCfg.byFgRdPue = commonConfigSetting.m_byFgRdPue;
                    // The three thermal fields read members ending in 1, such as
                    // m_byVThermalDeteEn1. These are different from the unsuffixed
                    // m_byVthermalDeteEn, m_byVthermalUpdate and m_byThermalDeteHyst that the chip
                    // type 2 branch reads.
                    m_sMotorParamCfg.m_sOtherCfg.byVThermalDeteEn = commonConfigSetting.m_byVThermalDeteEn1;
                    m_sMotorParamCfg.m_sOtherCfg.byThermalUpdate = commonConfigSetting.m_byThermalUpdate1;
                    m_sMotorParamCfg.m_sOtherCfg.byThermalDeteHyst = commonConfigSetting.m_byThermalDeteHyst1;

                    // The closed-loop group holds the low-voltage range fields and the byKp, byKi,
                    // byPiUpdate and byPiRation settings. Each is a single byte copied unchanged.
                    m_sMotorParamCfg.m_sCloseloopCfg.byVRange = commonConfigSetting.m_byVRange;
                    m_sMotorParamCfg.m_sCloseloopCfg.byVLow = commonConfigSetting.m_byVLow;
                    m_sMotorParamCfg.m_sCloseloopCfg.byHysterSel = commonConfigSetting.m_byHysterSel;
                    m_sMotorParamCfg.m_sCloseloopCfg.byVLowDuty = commonConfigSetting.m_byVLowDuty;
                    // bySminMode in the closed-loop group comes from m_byCloseLoopSminMode. That
                    // member is separate from m_bySminMode, which was copied into
                    // m_sSpeedCtrlSetCfg above, so the two modes can hold different values.
                    m_sMotorParamCfg.m_sCloseloopCfg.bySminMode = commonConfigSetting.m_byCloseLoopSminMode;
                    m_sMotorParamCfg.m_sCloseloopCfg.byKp = commonConfigSetting.m_byKp;
                    m_sMotorParamCfg.m_sCloseloopCfg.byKi = commonConfigSetting.m_byKi;
                    m_sMotorParamCfg.m_sCloseloopCfg.byPiUpdate = commonConfigSetting.m_byPiUpdate;
                    m_sMotorParamCfg.m_sCloseloopCfg.byPiRation = commonConfigSetting.m_byPiRation;
                    m_sMotorParamCfg.m_sCloseloopCfg.byClockCoffeSet = commonConfigSetting.m_byClockCoffeSet;


                    // For this mode the special-register group gets three values. Chip type 3
                    // fills a version of this group that has seven more Hall-related fields.
                    m_sMotorParamCfg.m_eSpecialRegCfg.bySminHyster = commonConfigSetting.m_bySminHyster;
                    m_sMotorParamCfg.m_eSpecialRegCfg.byLADelayed = commonConfigSetting.m_byLADelayed;
                    m_sMotorParamCfg.m_eSpecialRegCfg.byRestartPWM = commonConfigSetting.m_byRestartPWM;
                }
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV) //FT1007S1 Global Variables Initial
            {
                // Chip type 2 uses LoadFT1007S1Config. Most of the members it fills end in 2 and
                // are copied into groups whose names also end in 2.
                iRtnVal = commonConfigSetting.LoadFT1007S1Config(filename);
                if (iRtnVal != 0)
                    return iRtnVal;
                else
                {
                    // As in every branch, the chip type is refreshed from commonConfigSetting
                    // after the full load succeeds.
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType = commonConfigSetting.m_byChipType;

                    // In this mode m_sModeSetCfg2 also holds the minimum duty and the RPI enable
                    // and duty. Other modes keep those in separate speed-control or RPI groups.
                    m_sMotorParamCfg.m_sModeSetCfg2.byPCF = commonConfigSetting.m_byPCF2;
                    m_sMotorParamCfg.m_sModeSetCfg2.byDriveMode = commonConfigSetting.m_byDriveMode2;
                    m_sMotorParamCfg.m_sModeSetCfg2.bySminDuty = commonConfigSetting.m_bySminDuty2;
                    m_sMotorParamCfg.m_sModeSetCfg2.byExRPIEn = commonConfigSetting.m_byExRPIEn;
                    m_sMotorParamCfg.m_sModeSetCfg2.byRPIDuty = commonConfigSetting.m_byRPIDuty2;

                    // Several source members in this branch lack the 2 ending, such as
                    // m_byHallTypeExtSel, m_byExRPIEn, m_byExtLaFixedEn, m_byVSP and the thermal
                    // members. Searching by suffix alone will miss them.
                    m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallTypeExtSel = commonConfigSetting.m_byHallTypeExtSel;
                    m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallRev = commonConfigSetting.m_byHallRev2;
                    m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallAngle = commonConfigSetting.m_byHallAngle2;
                    m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallType = commonConfigSetting.m_byHallType2;
                    m_sMotorParamCfg.m_sMotorHallParamCfg2.byVWSwap = commonConfigSetting.m_byVWSwap2;
                    m_sMotorParamCfg.m_sMotorHallParamCfg2.byHBAndHCSwap = commonConfigSetting.m_byHBAndHCSwap2;

                    // m_sProtectCfg combines current-limit, over-current and stall fields that
                    // chip type 1 spreads over three separate groups.
                    m_sMotorParamCfg.m_sProtectCfg.byILimitCtrl = commonConfigSetting.m_byILimitCtrl2;
                    m_sMotorParamCfg.m_sProtectCfg.byILimitMode = commonConfigSetting.m_byILimitMode2;
                    m_sMotorParamCfg.m_sProtectCfg.byOCPEn = commonConfigSetting.m_byOCPEn2;
                    m_sMotorParamCfg.m_sProtectCfg.byOCPValue = commonConfigSetting.m_byOPCValue2;
                    m_sMotorParamCfg.m_sProtectCfg.byStallCycle = commonConfigSetting.m_byStallCycle2;
                    m_sMotorParamCfg.m_sProtectCfg.byStallDelay = commonConfigSetting.m_byStallDelay2;

                    // The lead-angle group for this mode adds byExtLaFixedEn and has no
                    // minimum-current field.
                    m_sMotorParamCfg.m_sLeadAngleCfg2.byExtLaFixedEn = commonConfigSetting.m_byExtLaFixedEn;
                    m_sMotorParamCfg.m_sLeadAngleCfg2.byLAFixedEn = commonConfigSetting.m_byLAFixedEn2;
                    m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMin = commonConfigSetting.m_byLAMin2;
                    m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMax = commonConfigSetting.m_byLAMax2;
                    m_sMotorParamCfg.m_sLeadAngleCfg2.byIDCStep = commonConfigSetting.m_byIDCStep2;
                    // byVSP here is a byte taken from m_byVSP. Chip types 3 and 4 instead store a
                    // floating-point fVSP in their lead-angle groups.
                    m_sMotorParamCfg.m_sLeadAngleCfg2.byVSP = commonConfigSetting.m_byVSP;
                    
                    // This mode's other-settings group holds only five values: the FG3 flow and FR
                    // switches and the three thermal settings.
                    m_sMotorParamCfg.m_sOtherCfg2.byFG3FlowEn = commonConfigSetting.m_byFG3FlowEn2;
                    m_sMotorParamCfg.m_sOtherCfg2.byFREx = commonConfigSetting.m_byFREx2;
                    m_sMotorParamCfg.m_sOtherCfg2.byVthermalDeteEn = commonConfigSetting.m_byVthermalDeteEn;
                    m_sMotorParamCfg.m_sOtherCfg2.byVthermalUpdate = commonConfigSetting.m_byVthermalUpdate;
                    m_sMotorParamCfg.m_sOtherCfg2.byThermalDeteHyst = commonConfigSetting.m_byThermalDeteHyst;
                    
                    // The special-register group for this mode has the same three fields as chip
                    // type 1, filled from members ending in 2.
                    m_sMotorParamCfg.m_eSpecialRegCfg2.bySminHyster = commonConfigSetting.m_bySminHyster2;
                    m_sMotorParamCfg.m_eSpecialRegCfg2.byLADelayed = commonConfigSetting.m_byLADelayed2;
                    m_sMotorParamCfg.m_eSpecialRegCfg2.byRestartPWM = commonConfigSetting.m_byRestartPWM2; 



                }
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV) //BELBERO_MV Global Variables Initial
            {
                // Chip type 3 uses LoadBELBERO_MVConfig. Its members end in 3 and go into groups
                // ending in 3.
                iRtnVal = commonConfigSetting.LoadBELBERO_MVConfig(filename);
                if (iRtnVal != 0)
                    return iRtnVal;
                else
                {
                    // The chip type is written again from commonConfigSetting once the full load
                    // has succeeded.
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType = commonConfigSetting.m_byChipType;

                    // For this mode, m_sModeSetCfg3 also receives the speed-control input, range
                    // and clock fields that follow. The remaining speed-control settings go to
                    // m_sSpeedCtrlSetCfg3.
                    m_sMotorParamCfg.m_sModeSetCfg3.byControlMode = commonConfigSetting.m_byControlMode3;
                    m_sMotorParamCfg.m_sModeSetCfg3.byPCF = commonConfigSetting.m_byPCF3;
                    m_sMotorParamCfg.m_sModeSetCfg3.byGateMode = commonConfigSetting.m_byGateMode3;
                    m_sMotorParamCfg.m_sModeSetCfg3.byDriveMode = commonConfigSetting.m_byDriveMode3;
                    m_sMotorParamCfg.m_sModeSetCfg3.bySVPWM = commonConfigSetting.m_bySVPWM3;
                    m_sMotorParamCfg.m_sModeSetCfg3.byGatePwm = commonConfigSetting.m_byGatePwm3;

                    m_sMotorParamCfg.m_sModeSetCfg3.bySpeedCtrlInput = commonConfigSetting.m_bySpeedCtrlInput3;
                    m_sMotorParamCfg.m_sModeSetCfg3.byVSpeedRangeSet = commonConfigSetting.m_byVSpeedRangeSet3;
                    // The target field byClockControl and the source m_byClockCtrl3 have different
                    // names, so a search for one name will not find the other.
                    m_sMotorParamCfg.m_sModeSetCfg3.byClockControl = commonConfigSetting.m_byClockCtrl3;

                    // The pole-pair count is read from m_byPolePairs3, which has a plural name,
                    // into byPolePair. byPreCharge appears only in this mode's Hall group.
                    m_sMotorParamCfg.m_sMotroHallParamCfg3.byPolePair = commonConfigSetting.m_byPolePairs3;
                    m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallTypeExtSel = commonConfigSetting.m_byHallTypeExtSel3;
                    m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallRev = commonConfigSetting.m_byHallRev3;
                    m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallAngle = commonConfigSetting.m_byHallAngle3;
                    m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallType = commonConfigSetting.m_byHallType3;
                    m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallFilter = commonConfigSetting.m_byHallFilter3;
                    m_sMotorParamCfg.m_sMotroHallParamCfg3.byVWSwap = commonConfigSetting.m_byVWSwap3;
                    m_sMotorParamCfg.m_sMotroHallParamCfg3.byHBAndHCSwap = commonConfigSetting.m_byHBAndHCSwap3;
                    m_sMotorParamCfg.m_sMotroHallParamCfg3.byPreCharge = commonConfigSetting.m_byPreCharge3;

                    // The over-current group for this mode has no single over-current value of the
                    // kind chip type 2 keeps in m_sProtectCfg; instead it holds byOPCValue next to
                    // the restart, undervoltage and delay fields.
                    m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPEn = commonConfigSetting.m_byOCPEn3;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOPCValue = commonConfigSetting.m_byOPCValue3;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPRestartEn = commonConfigSetting.m_byOCPRestartEn3;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVEn = commonConfigSetting.m_byUVEn3;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVStallEn = commonConfigSetting.m_byUVStallEn3;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPAndUVDelay = commonConfigSetting.m_byOCPAndUVDelay3;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg3.byShortDelay = commonConfigSetting.m_byShortDelay3;

                    // byHysterSel for this mode is stored in m_sSpeedCtrlSetCfg3. The closed-loop
                    // group below uses a separate byCloseLoopHysterSel.
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySkewSet = commonConfigSetting.m_bySkewSet3;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byHysterSel = commonConfigSetting.m_byHysterSel3;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminDuty = commonConfigSetting.m_bySminDuty3;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminMode = commonConfigSetting.m_bySminMode3;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byPWMResetEn = commonConfigSetting.m_byPWMResetEn3;

                    // The current-limit group for this mode has five fields and no pin settings,
                    // unlike chip types 1 and 4.
                    m_sMotorParamCfg.m_sILimitCfg3.byILimitCtrl = commonConfigSetting.m_byILimitCtrl3;
                    m_sMotorParamCfg.m_sILimitCfg3.byValueSet = commonConfigSetting.m_byValueSet3;
                    m_sMotorParamCfg.m_sILimitCfg3.byInterILimitVal = commonConfigSetting.m_byInterILimitVal3;
                    m_sMotorParamCfg.m_sILimitCfg3.byILimitMode = commonConfigSetting.m_byILimitMode3;
                    m_sMotorParamCfg.m_sILimitCfg3.byILimitSkew = commonConfigSetting.m_byILimitSkew3; 

                    // The RPI group copies the external enable, offset enable, duty, cycle and
                    // start-skew values one to one.
                    m_sMotorParamCfg.m_sRPICfg3.byExRPIEn = commonConfigSetting.m_byExRPIEn3;
                    m_sMotorParamCfg.m_sRPICfg3.byRPIOffsetEn = commonConfigSetting.m_byRPIOffsetEn3;
                    m_sMotorParamCfg.m_sRPICfg3.byRPIDuty = commonConfigSetting.m_byRPIDuty3;
                    m_sMotorParamCfg.m_sRPICfg3.byRPICycle = commonConfigSetting.m_byRPICycle3;
                    m_sMotorParamCfg.m_sRPICfg3.byStartSkew = commonConfigSetting.m_byStartSkew3;
                    m_sMotorParamCfg.m_sRPICfg3.byStartSkewTimes = commonConfigSetting.m_byStartSkewTimes3;

                    // byStallDisable takes m_byStallDisableEn3; the target name lacks the En that
                    // the source carries.
                    m_sMotorParamCfg.m_sLockCfg3.byStallDisable = commonConfigSetting.m_byStallDisableEn3;
                    m_sMotorParamCfg.m_sLockCfg3.byStallCycle = commonConfigSetting.m_byStallCycle3;
                    m_sMotorParamCfg.m_sLockCfg3.byStallDelay = commonConfigSetting.m_byStallDelay3;
                    m_sMotorParamCfg.m_sLockCfg3.byStallRebootEn = commonConfigSetting.m_byStallRebootEn3;
                    m_sMotorParamCfg.m_sLockCfg3.byStallRebootMode = commonConfigSetting.m_byStallRebootMode3;

                    // This lead-angle group adds byLACtrlByIsense and byExtLAFixedEn on top of the
                    // minimum, maximum and step fields used by chip type 1.
                    m_sMotorParamCfg.m_sLeadAngleCfg3.byLACtrlByIsense = commonConfigSetting.m_byLACtrlByIsense3;
                    m_sMotorParamCfg.m_sLeadAngleCfg3.byExtLAFixedEn = commonConfigSetting.m_byExtLAFixedEn3;
                    m_sMotorParamCfg.m_sLeadAngleCfg3.byLAFixedEn = commonConfigSetting.m_byLAFixedEn3;
                    m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMin = commonConfigSetting.m_byLAMin3;
                    m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCMin = commonConfigSetting.m_byIDCMin3;
                    m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMax = commonConfigSetting.m_byLAMax3;
                    m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCStep = commonConfigSetting.m_byIDCStep3;
                    // fVSP is a floating-point value copied unchanged from m_fVSP3.
                    m_sMotorParamCfg.m_sLeadAngleCfg3.fVSP = commonConfigSetting.m_fVSP3;

                    // This mode's other-settings group mirrors chip type 1's m_sOtherCfg, without
                    // the RD delay and FG-RD pull-up fields.
                    m_sMotorParamCfg.m_sOtherCfg3.byTsdEn = commonConfigSetting.m_byTsdEn3;
                    m_sMotorParamCfg.m_sOtherCfg3.byFREx = commonConfigSetting.m_byFREx3;
                    m_sMotorParamCfg.m_sOtherCfg3.byFRDelSet = commonConfigSetting.m_byFRDelSet3;
                    m_sMotorParamCfg.m_sOtherCfg3.byFRDelay = commonConfigSetting.m_byFRDelay3;
                    m_sMotorParamCfg.m_sOtherCfg3.byCL100Rpm = commonConfigSetting.m_byCL100Rpm3;
                    m_sMotorParamCfg.m_sOtherCfg3.byBrakeSet = commonConfigSetting.m_byBrakeSet3;
                    m_sMotorParamCfg.m_sOtherCfg3.byBrakeSpeed = commonConfigSetting.m_byBrakeSpeed3;
                    m_sMotorParamCfg.m_sOtherCfg3.byFlowSpeed = commonConfigSetting.m_byFlowSpeed3;
                    m_sMotorParamCfg.m_sOtherCfg3.byDeadZone = commonConfigSetting.m_byDeadZone3;
                    m_sMotorParamCfg.m_sOtherCfg3.byFGFlowEn = commonConfigSetting.m_byFGFlowEn3;
                    m_sMotorParamCfg.m_sOtherCfg3.byFG3FlowEn = commonConfigSetting.m_byFG3FlowEn3;
                    // byFGMD is read from m_byOtherFGMD3, which plays the same role as
                    // m_byOtherFGMulDiv for chip type 1.
                    m_sMotorParamCfg.m_sOtherCfg3.byFGMD = commonConfigSetting.m_byOtherFGMD3;
                    m_sMotorParamCfg.m_sOtherCfg3.byOpGainEn = commonConfigSetting.m_byOpGainEn3;
                    m_sMotorParamCfg.m_sOtherCfg3.bySyncRectEn = commonConfigSetting.m_bySyncRectEn3;
                    m_sMotorParamCfg.m_sOtherCfg3.byVoltageProtect = commonConfigSetting.m_byVoltageProtect3;
                    m_sMotorParamCfg.m_sOtherCfg3.bySminMcuSel = commonConfigSetting.m_bySminMcuSel3;
                    m_sMotorParamCfg.m_sOtherCfg3.byVThermalDeteEn = commonConfigSetting.m_byVThermalDeteEn3;
                    m_sMotorParamCfg.m_sOtherCfg3.byThermalUpdate = commonConfigSetting.m_byThermalUpdate3;
                    m_sMotorParamCfg.m_sOtherCfg3.byThermalDeteHyst = commonConfigSetting.m_byThermalDeteHyst3;


                    // The closed-loop fields match chip type 1, except that the hysteresis field
                    // is named byCloseLoopHysterSel here.
                    m_sMotorParamCfg.m_sCloseloopCfg3.byVRange = commonConfigSetting.m_byVRange3;
                    m_sMotorParamCfg.m_sCloseloopCfg3.byVLow = commonConfigSetting.m_byVLow3;
                    m_sMotorParamCfg.m_sCloseloopCfg3.byCloseLoopHysterSel = commonConfigSetting.m_byCloseLoopHysterSel3;
                    m_sMotorParamCfg.m_sCloseloopCfg3.byVLowDuty = commonConfigSetting.m_byVLowDuty3;
                    m_sMotorParamCfg.m_sCloseloopCfg3.bySminMode = commonConfigSetting.m_byCloseLoopSminMode3;
                    m_sMotorParamCfg.m_sCloseloopCfg3.byKp = commonConfigSetting.m_byKp3;
                    m_sMotorParamCfg.m_sCloseloopCfg3.byKi = commonConfigSetting.m_byKi3;
                    m_sMotorParamCfg.m_sCloseloopCfg3.byPiUpdate = commonConfigSetting.m_byPiUpdate3;
                    m_sMotorParamCfg.m_sCloseloopCfg3.byPiRation = commonConfigSetting.m_byPiRation3;
                    m_sMotorParamCfg.m_sCloseloopCfg3.byClockCoffeSet = commonConfigSetting.m_byClockCoffeSet3;
                    
                    // The special-register group for this mode starts with the same three fields
                    // as the other modes.
                    m_sMotorParamCfg.m_eSpecialRegCfg3.bySminHyster = commonConfigSetting.m_bySminHyster3;
                    m_sMotorParamCfg.m_eSpecialRegCfg3.byLADelayed = commonConfigSetting.m_byLADelayed3;
                    m_sMotorParamCfg.m_eSpecialRegCfg3.byRestartPWM = commonConfigSetting.m_byRestartPWM3;
                    // The next seven fields are Hall-related and exist only for this mode. They
                    // include byHallInsenseEn and byOutputRotate, which chip type 1 keeps in its
                    // Hall group.
                    m_sMotorParamCfg.m_eSpecialRegCfg3.byHallSigFil = commonConfigSetting.m_byHallSigFil3;
                    m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffset = commonConfigSetting.m_byHallPPOffset3;
                    m_sMotorParamCfg.m_eSpecialRegCfg3.byHallInsenseChg = commonConfigSetting.m_byHallInsenseChg3;
                    m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffsetSel = commonConfigSetting.m_byHallPPOffsetSel3;
                    m_sMotorParamCfg.m_eSpecialRegCfg3.byHallInsenseEn = commonConfigSetting.m_byHallInsenseEn3;
                    m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffsetDisable = commonConfigSetting.m_byHallPPOffsetDisable3;
                    m_sMotorParamCfg.m_eSpecialRegCfg3.byOutputRotate = commonConfigSetting.m_byOutputRotate3;

                }
            }
            else if (m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107) //FT3107 Global Variables Initial
            {
                // Chip type 4 uses LoadFT3107Config. Its members end in 4 and go into groups
                // ending in 4.
                iRtnVal = commonConfigSetting.LoadFT3107Config(filename);
                if (iRtnVal != 0)
                    return iRtnVal;
                else
                {
                    // The chip type is written again only after the full load has reported
                    // success.
                    m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType = commonConfigSetting.m_byChipType;

                    // m_sModeSetCfg4 takes the control mode, the HS mode and PCF, followed by the
                    // drive-mode, SBLDC, ZCP and gate options below.
                    m_sMotorParamCfg.m_sModeSetCfg4.byCtrlMode = commonConfigSetting.m_byCtrlMode4;
                    m_sMotorParamCfg.m_sModeSetCfg4.byHSMode = commonConfigSetting.m_byHSMode4;
                    m_sMotorParamCfg.m_sModeSetCfg4.byPCF = commonConfigSetting.m_byPCF4;

                    m_sMotorParamCfg.m_sModeSetCfg4.byDriveMode = commonConfigSetting.m_byDriveMode4;
                    m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCConfig = commonConfigSetting.m_bySBLDCConfig4; 
                    m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCFSlope = commonConfigSetting.m_bySBLDCFSlope4;
                    m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCRSlope = commonConfigSetting.m_bySBLDCRSlope4;
                    m_sMotorParamCfg.m_sModeSetCfg4.byPWMChgSBLDC = commonConfigSetting.m_byPWMChgSBLDC4;
                    m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCNarrow = commonConfigSetting.m_bySBLDCNarrow4;
                    m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCStart = commonConfigSetting.m_bySBLDCStart4;
                    m_sMotorParamCfg.m_sModeSetCfg4.bySineCross = commonConfigSetting.m_bySineCross4;
                    // The source member m_bySingleZCPFreeWheelinge4 is spelled differently from
                    // its target bySingleZCPFreeWheeling, so a name-based search for one will not
                    // find the other.
                    m_sMotorParamCfg.m_sModeSetCfg4.bySingleZCPFreeWheeling = commonConfigSetting.m_bySingleZCPFreeWheelinge4;
                    m_sMotorParamCfg.m_sModeSetCfg4.byEarlyLimit = commonConfigSetting.m_byEarlyLimit4;
                    m_sMotorParamCfg.m_sModeSetCfg4.byPWMWideZCP = commonConfigSetting.m_byPWMWideZCP4;
                    m_sMotorParamCfg.m_sModeSetCfg4.byZCPWindowSynct = commonConfigSetting.m_byZCPWindowSynct4;
                    m_sMotorParamCfg.m_sModeSetCfg4.byGatePWM = commonConfigSetting.m_byGatePWM4;
                    
                    // The speed-control input for this mode is a single bySpeedCtrl field, read
                    // from m_bySpeedCtrl4.
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySpeedCtrl = commonConfigSetting.m_bySpeedCtrl4;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byClockCtrl = commonConfigSetting.m_byClockCtrl4;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byVSpeedRangeSet = commonConfigSetting.m_byVSpeedRangeSet4;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySkewSet = commonConfigSetting.m_bySkewSet4;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byHysterSel = commonConfigSetting.m_byHysterSel4;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminDuty = commonConfigSetting.m_bySminDuty4;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminMode = commonConfigSetting.m_bySminMode4;
                    m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byPWMResetEn = commonConfigSetting.m_byPWMResetEn4;

                    // The stall fields here are named byStallDisable and byStallReboot, without
                    // En, while their sources are m_byStallDisableEn4 and m_byStallReboot4.
                    m_sMotorParamCfg.m_sLockCfg4.byStallDisable = commonConfigSetting.m_byStallDisableEn4;
                    m_sMotorParamCfg.m_sLockCfg4.byStallCycle = commonConfigSetting.m_byStallCycle4;
                    m_sMotorParamCfg.m_sLockCfg4.byStallDelay = commonConfigSetting.m_byStallDelay4;
                    m_sMotorParamCfg.m_sLockCfg4.byStallReboot = commonConfigSetting.m_byStallReboot4;
                    m_sMotorParamCfg.m_sLockCfg4.byStallRebootMode = commonConfigSetting.m_byStallRebootMode4;
                   
                    // The over-current group for this mode has no delay fields; it holds only the
                    // enables, the value and the restart and undervoltage-stall switches.
                    m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPEn = commonConfigSetting.m_byOCPEn4;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOPCValue = commonConfigSetting.m_byOPCValue4;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPRestart = commonConfigSetting.m_byOCPRestart4;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVEn = commonConfigSetting.m_byUVEn4;
                    m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVStall = commonConfigSetting.m_byUVStall4;

                    // All seven current-limit fields are copied, including the pin selection and
                    // pin setting that chip type 3 does not have.
                    m_sMotorParamCfg.m_sILimitCfg4.byILimitCtrl = commonConfigSetting.m_byILimitCtrl4;
                    m_sMotorParamCfg.m_sILimitCfg4.byILimitPinSet = commonConfigSetting.m_byILimitPinSet4;
                    m_sMotorParamCfg.m_sILimitCfg4.byILimitPin = commonConfigSetting.m_byILimitPin4;
                    m_sMotorParamCfg.m_sILimitCfg4.byValueSet = commonConfigSetting.m_byValueSet4;
                    m_sMotorParamCfg.m_sILimitCfg4.byInterILimitVal = commonConfigSetting.m_byInterILimitVal4;
                    m_sMotorParamCfg.m_sILimitCfg4.byILimitMode = commonConfigSetting.m_byILimitMode4;
                    m_sMotorParamCfg.m_sILimitCfg4.byILimitSkew = commonConfigSetting.m_byILimitSkew4; 

                    // m_sRPICfg4 is the largest group in this branch, with sixteen fields. It
                    // includes reverse-rotation detection, flow speed, voltage and the start,
                    // alignment and offset settings.
                    m_sMotorParamCfg.m_sRPICfg4.byRevRotationDet = commonConfigSetting.m_byRevRotationDet4;
                    m_sMotorParamCfg.m_sRPICfg4.byFlowSpeed = commonConfigSetting.m_byFlowSpeed4;
                    m_sMotorParamCfg.m_sRPICfg4.byExRPI4 = commonConfigSetting.m_byExRPI4;
                    m_sMotorParamCfg.m_sRPICfg4.byVoltage = commonConfigSetting.m_byVoltage4;
                    m_sMotorParamCfg.m_sRPICfg4.byRPIMode = commonConfigSetting.m_byRPIMode4;
                    m_sMotorParamCfg.m_sRPICfg4.byOpenLoopMode = commonConfigSetting.m_byOpenLoopMode4;
                    m_sMotorParamCfg.m_sRPICfg4.byStartBraShort = commonConfigSetting.m_byStartBraShort4;
                    m_sMotorParamCfg.m_sRPICfg4.byAlignmentTime = commonConfigSetting.m_byAlignmentTime4;
                    // The four numbered set values are copied from 4 down to 1. Each is an
                    // independent assignment, so their order has no effect.
                    m_sMotorParamCfg.m_sRPICfg4.byRPI4SetValue = commonConfigSetting.m_byRPI4SetValue4;
                    m_sMotorParamCfg.m_sRPICfg4.byRPI3SetValue = commonConfigSetting.m_byRPI3SetValue4;
                    m_sMotorParamCfg.m_sRPICfg4.byRPI2SetValue = commonConfigSetting.m_byRPI2SetValue4;
                    m_sMotorParamCfg.m_sRPICfg4.byRPI1SetValue = commonConfigSetting.m_byRPI1SetValue4;
                    m_sMotorParamCfg.m_sRPICfg4.byRPIOffset = commonConfigSetting.m_byRPIOffset4;
                    m_sMotorParamCfg.m_sRPICfg4.byRPIAlignOffset = commonConfigSetting.m_byRPIAlignOffset4;
                    m_sMotorParamCfg.m_sRPICfg4.byRPICycle = commonConfigSetting.m_byRPICycle4;
                    m_sMotorParamCfg.m_sRPICfg4.byRSF = commonConfigSetting.m_byRSF4;

                    // For this mode the pole-pair count is kept in m_sOtherCfg4, together with the
                    // RD, FG, FR and dual-start settings.
                    m_sMotorParamCfg.m_sOtherCfg4.byTSDEn = commonConfigSetting.m_byTSDEn4;
                    m_sMotorParamCfg.m_sOtherCfg4.byFRDelay = commonConfigSetting.m_byFRDelay4;
                    m_sMotorParamCfg.m_sOtherCfg4.byPolePairs = commonConfigSetting.m_byPolePairs4;
                    m_sMotorParamCfg.m_sOtherCfg4.byCL100RPM = commonConfigSetting.m_byCL100RPM4;
                    m_sMotorParamCfg.m_sOtherCfg4.byBrakeSet = commonConfigSetting.m_byBrakeSet4;
                    m_sMotorParamCfg.m_sOtherCfg4.byBrakeSpeed = commonConfigSetting.m_byBrakeSpeed4;
                    m_sMotorParamCfg.m_sOtherCfg4.byDeadZone = commonConfigSetting.m_byDeadZone4;
                    m_sMotorParamCfg.m_sOtherCfg4.byFGMD = commonConfigSetting.m_byFGMD4;
                    m_sMotorParamCfg.m_sOtherCfg4.byRDDelay = commonConfigSetting.m_byRDDelay4;
                    m_sMotorParamCfg.m_sOtherCfg4.byFGAfterRDOutput = commonConfigSetting.m_byFGAfterRDOutput4;
                    m_sMotorParamCfg.m_sOtherCfg4.byRDMode = commonConfigSetting.m_byRDMode4;
                    m_sMotorParamCfg.m_sOtherCfg4.byOPGainEn = commonConfigSetting.m_byOPGainEn4;
                    m_sMotorParamCfg.m_sOtherCfg4.bySyncRectEn = commonConfigSetting.m_bySyncRectEn4;
                    m_sMotorParamCfg.m_sOtherCfg4.byFREx = commonConfigSetting.m_byFREx4;
                    m_sMotorParamCfg.m_sOtherCfg4.byIntRSel = commonConfigSetting.m_byIntRSel4;
                    m_sMotorParamCfg.m_sOtherCfg4.byDualStart = commonConfigSetting.m_byDualStart4;
                    m_sMotorParamCfg.m_sOtherCfg4.byFGRDPue = commonConfigSetting.m_byFGRDPue4;

                    // The closed-loop fields match those of chip type 3 and are filled from
                    // members ending in 4.
                    m_sMotorParamCfg.m_sCloseloopCfg4.byVRange = commonConfigSetting.m_byVRange4;
                    m_sMotorParamCfg.m_sCloseloopCfg4.byVLow = commonConfigSetting.m_byVLow4;
                    m_sMotorParamCfg.m_sCloseloopCfg4.byCloseLoopHysterSel = commonConfigSetting.m_byCloseLoopHysterSel4;
                    m_sMotorParamCfg.m_sCloseloopCfg4.byVLowDuty = commonConfigSetting.m_byVLowDuty4;
                    m_sMotorParamCfg.m_sCloseloopCfg4.bySminMode = commonConfigSetting.m_byCloseLoopSminMode4;
                    m_sMotorParamCfg.m_sCloseloopCfg4.byKp = commonConfigSetting.m_byKp4;
                    m_sMotorParamCfg.m_sCloseloopCfg4.byKi = commonConfigSetting.m_byKi4;
                    m_sMotorParamCfg.m_sCloseloopCfg4.byPiUpdate = commonConfigSetting.m_byPiUpdate4;
                    m_sMotorParamCfg.m_sCloseloopCfg4.byPiRation = commonConfigSetting.m_byPiRation4;
                    m_sMotorParamCfg.m_sCloseloopCfg4.byClockCoffeSet = commonConfigSetting.m_byClockCoffeSet4;
                    
                    // The fixed lead-angle flag is named byLAFixed for this mode and is read from
                    // m_byLAFixed4.
                    m_sMotorParamCfg.m_sLeadAngleCfg4.byLAFixed = commonConfigSetting.m_byLAFixed4;
                    m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMin = commonConfigSetting.m_byLAMin4;
                    m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCMin = commonConfigSetting.m_byIDCMin4;
                    m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMax = commonConfigSetting.m_byLAMax4;
                    m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCStep = commonConfigSetting.m_byIDCStep4;

                    // fVSP is a floating-point value taken unchanged from m_fVSP4, matching the
                    // field used by chip type 3.
                    m_sMotorParamCfg.m_sLeadAngleCfg4.fVSP = commonConfigSetting.m_fVSP4;
                    
                    // The special-register group for this mode receives a single value,
                    // bySminHyster.
                    m_sMotorParamCfg.m_eSpecialRegCfg4.bySminHyster = commonConfigSetting.m_bySminHyster4;
                }
            }
            // The value here is always 0. Every nonzero code from the chip-type read or from a
            // loader has already been returned, and if no branch matched, the 0 from the first
            // read is kept.
            return iRtnVal;
        }
        #endregion
    }
}
