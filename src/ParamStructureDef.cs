/*
 * Declares forty configuration groups, each a struct of byte register values split into a first
 * set and numbered sets 2 to 4, and holds one public field per group; the four lead-angle groups
 * add one float each. The class has no methods and no checks: a new instance is all zeros, and any
 * value from 0 to 255 stays as written. Groups are value types, so a caller either edits a nested
 * field through the instance or copies a group out and writes it back. Same-named bytes in
 * different groups are separate storage and nothing here keeps them in step.
 */
namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Holds the motor parameter configuration shared by the pages, windows and script parser.
    /// Each member is a plain struct of register settings; nearly all values are bytes.
    /// One instance is shared by reference, so a page writes straight into the fields.
    /// </summary>
    public class ParamStructureDef
    {
        // Motor hardware parameters: chip type, carrier frequency, start-up and FG/RD settings.
        public struct S_MotorParamHwCfg
        {
            /// <summary>
            /// Thirteen bytes, each 0 to 255 with no range check here; whatever a page stores is
            /// kept as is, even a value no option exists for.
            /// </summary>
            public byte byChipType;
            public byte byDualStartEn;
            /// <summary>
            /// A byte of the same name sits in S_OtherCfg; the two are separate storage, and
            /// writing one leaves the other unchanged.
            /// </summary>
            public byte byFGMulDiv;
            public byte byFgRdCfg;
            public byte byHighSpeed;
            public byte byPwmSampleEn;
            public byte byRevRotationDet;
            /// <summary>
            /// Spelled with a lowercase cp here, while S_SpecialRegCfg4 has byStallZCPWindow; C#
            /// names are case-sensitive, so these are distinct members.
            /// </summary>
            public byte byStallZcpWindow;
            public byte byStartAngleNarrow;
            public byte byStartCycleSel;
            public byte byStartLiJu;
            public byte byStaticAngle;
            public byte byZaiBoFreq;
        }

        // FOC parameters: start frequency, minimum duty, lead angle, lock detection and under-voltage handling.
        public struct S_FocParamCfg
        {
            public byte byJiaSpeed;
            public byte byLeadAngle;
            public byte byLockDetectCycleCnt;
            public byte byLockRestartCnt;
            public byte byLockRestartEn;
            /// <summary>
            /// Capitalised bySMinDuty here but bySminDuty in S_SpeedCtrlSetCfg; being
            /// case-sensitive, they are two different bytes, and using the wrong spelling will not
            /// compile.
            /// </summary>
            public byte bySMinDuty;
            /// <summary>
            /// bySminMode also exists in S_SpeedCtrlSetCfg and S_CloseloopCfg, so set 1 alone holds
            /// three separate bytes of this name.
            /// </summary>
            public byte bySMinMode;
            public byte byStartFreq;
            public byte byUnderVolLock;
            public byte byUnderVolProtect;
        }

        // Mode settings: control mode, drive mode, gate PWM, PCF and SVPWM.
        public struct S_ModeSetCfg
        {
            /// <summary>
            /// Like every byte here, starts at 0 when the instance is created and stays there until
            /// a caller assigns it.
            /// </summary>
            public byte byControlMode;
            public byte byDriveMode;
            public byte byGatePwm;
            public byte byPCF;
            public byte bySVPWM;
        }

        // Speed control settings: input, clock, skew, minimum duty and run/stop.
        public struct S_SpeedCtrlSetCfg
        {
            public byte byClockCtrl;
            public byte byEfsSminEn;
            public byte byPWMResetEn;
            /// <summary>
            /// The same flag name appears in S_CloseloopCfg; keeping the two in agreement is up to
            /// whoever writes them.
            /// </summary>
            public byte byRunStopChFlag;
            public byte bySkewSet;
            public byte bySminDuty;
            public byte bySminMode;
            public byte bySpeedCtrlInput;
            public byte byVSpeedRangeSet;
        }

        // Current limit settings.
        public struct S_ILimitCfg
        {
            /// <summary>
            /// Assigning the whole group replaces all seven bytes: p.m_sILimitCfg = new S_ILimitCfg
            /// { byILimitMode = 1 } leaves byILimitMode at 1 and resets the other six to 0.
            /// </summary>
            public byte byILimitCtrl;
            public byte byILimitMode;
            public byte byILimitPin;
            public byte byILimitPinSet;
            public byte byILimitSkew;
            public byte byInterILimitVal;
            public byte byValueSet;
        }

        // Over-current, short-circuit and under-voltage protection settings.
        public struct S_OverCurrProtectCfg
        {
            /// <summary>
            /// These bytes live in a struct, so a copy of the group taken before an edit does not
            /// see that edit; read the field from the instance again afterwards.
            /// </summary>
            public byte byOCPAndUVDelay;
            public byte byOCPEn;
            public byte byOCPRestartEn;
            public byte byShortDelay;
            public byte byUVEn;
            public byte byUVStallEn;
        }

        // Hall sensor and motor pole settings.
        public struct S_MotroHallParamCfg
        {
            /// <summary>
            /// byHallInsenseEn and byOutputRotate below reappear in S_SpecialRegCfg3 as separate
            /// bytes; set-1 and set-3 values never share storage.
            /// </summary>
            public byte byHBAndHCSwap;
            public byte byHallAngle;
            public byte byHallFilter;
            public byte byHallInsenseEn;
            public byte byHallRev;
            public byte byHallType;
            public byte byHallTypeExt;
            public byte byOutputRotate;
            /// <summary>
            /// byPolePair here and in set 3, byPolePairs in S_OtherCfg4; each spelling is its own
            /// member.
            /// </summary>
            public byte byPolePair;
            public byte byVWSwap;
            public byte byVoltageSet;
        }

        // RPI (start-up pulse) settings.
        public struct S_RPICfg
        {
            public byte byRPICycle;
            /// <summary>
            /// byRPIDuty also exists in S_ModeSetCfg2 and S_RPICfg3, each one independent of this.
            /// </summary>
            public byte byRPIDuty;
            public byte byRPIExtEn;
            public byte byRPIOffsetEn;
            public byte byStartSkew;
            public byte byStartSkewTimes;
        }

        // Stall (lock) detection and restart settings.
        public struct S_LockCfg
        {
            public byte byStallCycle;
            public byte byStallDelay;
            /// <summary>
            /// Sets 3 and 4 name this flag byStallDisable without the En suffix; code handling
            /// several sets must use each struct's own name.
            /// </summary>
            public byte byStallDisableEn;
            public byte byStallRebootEn;
            public byte byStallRebootMode;
        }

        // Lead angle settings; fLATotalVal is a real value.
        public struct S_LeadAngleCfg
        {
            /// <summary>
            /// Set 2 keeps its byIDCMin in S_OtherCfg2 rather than in S_LeadAngleCfg2, so set-2
            /// lead-angle code has to reach into that group.
            /// </summary>
            public byte byIDCMin;
            public byte byIDCStep;
            public byte byLAFixedEn;
            public byte byLAMax;
            public byte byLAMin;
            /// <summary>
            /// The only non-byte field of set 1: a float keeps about seven significant digits, so a
            /// value such as 0.1 is stored approximately and an exact comparison with a literal can
            /// fail.
            /// </summary>
            public float fLATotalVal;
        }

        // Other settings: brake, dead zone, FG output, FR, thermal and TSD.
        public struct S_OtherCfg
        {
            /// <summary>
            /// With 21 bytes the largest group of set 1; besides byFGMulDiv, byFlowSpeed reappears
            /// as separate bytes in S_OtherCfg3 and S_RPICfg4.
            /// </summary>
            public byte byBrakeSet;
            public byte byBrakeSpeed;
            public byte byCL100Rpm;
            public byte byDeadZone;
            public byte byFG3FlowEn;
            public byte byFGFlowEn;
            public byte byFGMulDiv;
            public byte byFRDelSet;
            public byte byFRDelay;
            public byte byFREx;
            public byte byFgRdPue;
            public byte byFlowSpeed;
            public byte byOpGainEn;
            public byte byRdDelay;
            public byte bySminMcuSel;
            public byte bySyncRectEn;
            public byte byThermalDeteHyst;
            public byte byThermalUpdate;
            public byte byTsdEn;
            public byte byVThermalDeteEn;
            public byte byVoltageProtect;
        }

        // Closed-loop PI control settings.
        public struct S_CloseloopCfg
        {
            public byte byClockCoffeSet;
            /// <summary>
            /// Sets 3 and 4 name this byte byCloseLoopHysterSel, and they also carry a separate
            /// byHysterSel in their speed-control groups.
            /// </summary>
            public byte byHysterSel;
            public byte byKi;
            public byte byKp;
            public byte byPiRation;
            public byte byPiUpdate;
            public byte byRunStopChFlag;
            public byte bySminMode;
            public byte byVLow;
            public byte byVLowDuty;
            public byte byVRange;
        }

        // Special register settings edited in the special-setting window.
        public struct S_SpecialRegCfg
        {
            public byte byHallCallNoChgEn;
            public byte byHallInsenseChgSel;
            public byte byHallPpOffset;
            public byte byHallPpOffsetDisable;
            public byte byHallPpOffsetSel;
            public byte byHallSigFilEn;
            /// <summary>
            /// byLADelayed, byRestartPWM and bySminHyster also exist in S_SpecialRegCfg2, the group
            /// FT1007S1SpecialSettingWindow edits; its changes leave these three untouched.
            /// </summary>
            public byte byLADelayed;
            public byte byPreChargeEn;
            public byte byRestartPWM;
            public byte bySminHyster;
            public byte byTsdModeSel;
            public byte byTsdValueSel;
        }

        // Mode settings, set 2.
        public struct S_ModeSetCfg2
        {
            /// <summary>
            /// Set 2 has no speed-control, current-limit or RPI group of its own: byRPIDuty and
            /// byExRPIEn live here, and current-limit bytes in S_ProtectCfg.
            /// </summary>
            public byte byDriveMode;
            public byte byExRPIEn;
            public byte byPCF;
            public byte byRPIDuty;
            public byte bySminDuty;
        }

        // Hall sensor settings, set 2.
        public struct S_MotorHallParamCfg2
        {
            /// <summary>
            /// This type is spelled S_MotorHallParamCfg2, while sets 1 and 3 use
            /// S_MotroHallParamCfg; each must be written as it stands.
            /// </summary>
            public byte byHBAndHCSwap;
            public byte byHallAngle;
            public byte byHallRev;
            public byte byHallType;
            public byte byHallTypeExtSel;
            public byte byVWSwap;
        }

        // Current limit, over-current and stall protection settings, set 2.
        public struct S_ProtectCfg
        {
            public byte byILimitCtrl;
            public byte byILimitMode;
            public byte byOCPEn;
            /// <summary>
            /// Spelled byOCPValue here but byOPCValue in sets 3 and 4, so a search for one spelling
            /// misses the other.
            /// </summary>
            public byte byOCPValue;
            public byte byStallCycle;
            public byte byStallDelay;
        }

        // Lead angle settings, set 2; byVSP is a real value despite its prefix.
        public struct S_LeadAngleCfg2
        {
            /// <summary>
            /// byExtLaFixedEn here and byExtLAFixedEn in set 3 differ in case, so they are
            /// different identifiers.
            /// </summary>
            public byte byExtLaFixedEn;
            public byte byIDCStep;
            public byte byLAFixedEn;
            public byte byLAMax;
            public byte byLAMin;
            public float byVSP;
        }

        // Other settings, set 2: FG, FR and thermal.
        public struct S_OtherCfg2
        {
            public byte byFG3FlowEn;
            public byte byFREx;
            public byte byIDCMin;
            public byte byThermalDeteHyst;
            /// <summary>
            /// byVthermalDeteEn and byVthermalUpdate use a lowercase t, unlike byVThermalDeteEn in
            /// S_OtherCfg and S_OtherCfg3.
            /// </summary>
            public byte byVthermalDeteEn;
            public byte byVthermalUpdate;
        }

        // Special register settings, set 2.
        public struct S_SpecialRegCfg2
        {
            /// <summary>
            /// FT1007S1SpecialSettingWindow selects combo entries by these values and stores the
            /// chosen index back: bySminHyster has four entries (0 to 3), byLADelayed and
            /// byRestartPWM two each (0 or 1). A new instance holds 0, which shows the first entry
            /// of each list.
            /// </summary>
            public byte byLADelayed;
            public byte byRestartPWM;
            public byte bySminHyster;
        }

        // Mode settings, set 3.
        public struct S_ModeSetCfg3
        {
            /// <summary>
            /// Set 3 keeps byClockControl, bySpeedCtrlInput and byVSpeedRangeSet in its mode group,
            /// while set 1 keeps byClockCtrl, bySpeedCtrlInput and byVSpeedRangeSet in
            /// S_SpeedCtrlSetCfg.
            /// </summary>
            public byte byClockControl;
            public byte byControlMode;
            public byte byDriveMode;
            public byte byGateMode;
            public byte byGatePwm;
            public byte byPCF;
            public byte bySVPWM;
            public byte bySpeedCtrlInput;
            public byte byVSpeedRangeSet;
        }

        // Speed control settings, set 3.
        public struct S_SpeedCtrlSetCfg3
        {
            public byte byHysterSel;
            public byte byPWMResetEn;
            public byte byRunStopChFlag;
            public byte bySkewSet;
            public byte bySminDuty;
            public byte bySminMode;
        }

        // Current limit settings, set 3.
        public struct S_ILimitCfg3
        {
            /// <summary>
            /// Unlike the current-limit groups of sets 1 and 4, this one has no byILimitPin or
            /// byILimitPinSet field.
            /// </summary>
            public byte byILimitCtrl;
            public byte byILimitMode;
            public byte byILimitSkew;
            public byte byInterILimitVal;
            public byte byValueSet;
        }

        // Over-current and under-voltage protection settings, set 3.
        public struct S_OverCurrProtectCfg3
        {
            /// <summary>
            /// byOCPAndUVDelay and byShortDelay appear here as in set 1, but set 4's protection
            /// group has neither.
            /// </summary>
            public byte byOCPAndUVDelay;
            public byte byOCPEn;
            public byte byOCPRestartEn;
            public byte byOPCValue;
            public byte byShortDelay;
            public byte byUVEn;
            public byte byUVStallEn;
        }

        // Hall sensor and motor pole settings, set 3.
        public struct S_MotroHallParamCfg3
        {
            public byte byHBAndHCSwap;
            public byte byHallAngle;
            public byte byHallFilter;
            public byte byHallRev;
            public byte byHallType;
            public byte byHallTypeExtSel;
            public byte byPolePair;
            /// <summary>
            /// byPreCharge here, byPrechange and byPrechangeForce in S_SpecialRegCfg3 and
            /// byPreChargeEn in S_SpecialRegCfg are four separate bytes, with nothing in this class
            /// linking them.
            /// </summary>
            public byte byPreCharge;
            public byte byVWSwap;
        }

        // RPI (start-up pulse) settings, set 3.
        public struct S_RPICfg3
        {
            public byte byExRPIEn;
            public byte byRPICycle;
            public byte byRPIDuty;
            public byte byRPIOffsetEn;
            public byte byStartSkew;
            public byte byStartSkewTimes;
        }

        // Stall (lock) settings, set 3.
        public struct S_LockCfg3
        {
            public byte byStallCycle;
            public byte byStallDelay;
            public byte byStallDisable;
            public byte byStallRebootEn;
            public byte byStallRebootMode;
        }

        // Lead angle settings, set 3; fVSP is a real value.
        public struct S_LeadAngleCfg3
        {
            public byte byExtLAFixedEn;
            public byte byIDCMin;
            public byte byIDCStep;
            public byte byLACtrlByIsense;
            public byte byLAFixedEn;
            public byte byLAMax;
            public byte byLAMin;
            /// <summary>
            /// Named fVSP here and in set 4 but byVSP in set 2; all three are floats, yet code
            /// shared across the sets cannot use one member name.
            /// </summary>
            public float fVSP;
        }

        // Other settings, set 3: brake, dead zone, FG output, FR, thermal and TSD.
        public struct S_OtherCfg3
        {
            /// <summary>
            /// Uses byFGMD where set 1 has byFGMulDiv, and lacks the byFgRdPue and byRdDelay that
            /// set 1 has and set 4 spells byFGRDPue and byRDDelay.
            /// </summary>
            public byte byBrakeSet;
            public byte byBrakeSpeed;
            public byte byCL100Rpm;
            public byte byDeadZone;
            public byte byFG3FlowEn;
            public byte byFGFlowEn;
            public byte byFGMD;
            public byte byFRDelSet;
            public byte byFRDelay;
            public byte byFREx;
            public byte byFlowSpeed;
            public byte byOpGainEn;
            public byte bySminMcuSel;
            public byte bySyncRectEn;
            public byte byThermalDeteHyst;
            public byte byThermalUpdate;
            public byte byTsdEn;
            public byte byVThermalDeteEn;
            public byte byVoltageProtect;
        }

        // Closed-loop PI control settings, set 3.
        public struct S_CloseloopCfg3
        {
            /// <summary>
            /// Field for field the same eleven names as S_CloseloopCfg4, but a different type, so
            /// one group cannot be assigned to the other; copying between the sets goes member by
            /// member.
            /// </summary>
            public byte byClockCoffeSet;
            public byte byCloseLoopHysterSel;
            public byte byKi;
            public byte byKp;
            public byte byPiRation;
            public byte byPiUpdate;
            public byte byRunStopChFlag;
            public byte bySminMode;
            public byte byVLow;
            public byte byVLowDuty;
            public byte byVRange;
        }

        // Special register settings, set 3, edited in the special-setting window.
        public struct S_SpecialRegCfg3
        {
            /// <summary>
            /// With 17 bytes the largest special group; byDriveMode here is separate from
            /// byDriveMode in S_ModeSetCfg3, so writing one does not change the other.
            /// </summary>
            public byte byDriveMode;
            public byte byHallCalNoChg;
            public byte byHallInsenseChg;
            public byte byHallInsenseEn;
            public byte byHallPPOffset;
            public byte byHallPPOffsetDisable;
            public byte byHallPPOffsetSel;
            public byte byHallSigFil;
            public byte byLADelayed;
            public byte byOutputRotate;
            public byte byPinSet;
            public byte byPrechange;
            public byte byPrechangeForce;
            public byte byRestartPWM;
            public byte bySminHyster;
            public byte byTsdMode;
            public byte byTsdValue;
        }

        // Mode settings, set 4, including the SBLDC and ZCP options.
        public struct S_ModeSetCfg4
        {
            /// <summary>
            /// Sixteen bytes, the widest mode group; it names its bytes byCtrlMode and byGatePWM
            /// where sets 1 and 3 use byControlMode and byGatePwm.
            /// </summary>
            public byte byCtrlMode;
            public byte byDriveMode;
            public byte byEarlyLimit;
            public byte byGatePWM;
            public byte byHSMode;
            public byte byPCF;
            public byte byPWMChgSBLDC;
            public byte byPWMWideZCP;
            public byte bySBLDCConfig;
            public byte bySBLDCFSlope;
            public byte bySBLDCNarrow;
            public byte bySBLDCRSlope;
            public byte bySBLDCStart;
            public byte bySineCross;
            public byte bySingleZCPFreeWheeling;
            public byte byZCPWindowSynct;
        }

        // Speed control settings, set 4.
        public struct S_SpeedCtrlSetCfg4
        {
            /// <summary>
            /// Like set 1 it carries byClockCtrl, but names its speed-control byte bySpeedCtrl
            /// rather than bySpeedCtrlInput.
            /// </summary>
            public byte byClockCtrl;
            public byte byHysterSel;
            public byte byPWMResetEn;
            public byte byRunStopChFlag;
            public byte bySkewSet;
            public byte bySminDuty;
            public byte bySminMode;
            public byte bySpeedCtrl;
            public byte byVSpeedRangeSet;
        }

        // Current limit settings, set 4.
        public struct S_ILimitCfg4
        {
            /// <summary>
            /// Same seven names as S_ILimitCfg yet a separate type, so set-1 and set-4 values can
            /// only be copied field by field.
            /// </summary>
            public byte byILimitCtrl;
            public byte byILimitMode;
            public byte byILimitPin;
            public byte byILimitPinSet;
            public byte byILimitSkew;
            public byte byInterILimitVal;
            public byte byValueSet;
        }

        // Over-current and under-voltage protection settings, set 4.
        public struct S_OverCurrProtectCfg4
        {
            public byte byOCPEn;
            public byte byOCPRestart;
            public byte byOPCValue;
            public byte byUVEn;
            public byte byUVStall;
        }

        // RPI, alignment and open-loop start-up settings, set 4.
        public struct S_RPICfg4
        {
            /// <summary>
            /// Sixteen bytes, including byFlowSpeed and byRevRotationDet, which set 1 keeps in
            /// S_OtherCfg and S_MotorParamHwCfg respectively.
            /// </summary>
            public byte byAlignmentTime;
            public byte byExRPI4;
            public byte byFlowSpeed;
            public byte byOpenLoopMode;
            public byte byRPI1SetValue;
            public byte byRPI2SetValue;
            public byte byRPI3SetValue;
            public byte byRPI4SetValue;
            public byte byRPIAlignOffset;
            public byte byRPICycle;
            public byte byRPIMode;
            public byte byRPIOffset;
            public byte byRSF;
            public byte byRevRotationDet;
            public byte byStartBraShort;
            public byte byVoltage;
        }

        // Stall (lock) settings, set 4.
        public struct S_LockCfg4
        {
            public byte byStallCycle;
            public byte byStallDelay;
            public byte byStallDisable;
            /// <summary>
            /// byStallReboot here, byStallRebootEn in sets 1 and 3.
            /// </summary>
            public byte byStallReboot;
            public byte byStallRebootMode;
        }

        // Lead angle settings, set 4; fVSP is a real value.
        public struct S_LeadAngleCfg4
        {
            public byte byIDCMin;
            public byte byIDCStep;
            /// <summary>
            /// byLAFixed carries no En suffix, and this group has no external fixed-lead-angle byte
            /// as sets 2 and 3 do.
            /// </summary>
            public byte byLAFixed;
            public byte byLAMax;
            public byte byLAMin;
            public float fVSP;
        }

        // Other settings, set 4: brake, dead zone, FG/RD output, FR and TSD.
        public struct S_OtherCfg4
        {
            public byte byBrakeSet;
            public byte byBrakeSpeed;
            public byte byCL100RPM;
            public byte byDeadZone;
            /// <summary>
            /// Set 1 keeps its dual-start byte as byDualStartEn in S_MotorParamHwCfg, and its
            /// pole-pair byte in its hall group.
            /// </summary>
            public byte byDualStart;
            public byte byFGAfterRDOutput;
            public byte byFGMD;
            public byte byFGRDPue;
            public byte byFRDelay;
            public byte byFREx;
            public byte byIntRSel;
            public byte byOPGainEn;
            public byte byPolePairs;
            public byte byRDDelay;
            public byte byRDMode;
            public byte bySyncRectEn;
            public byte byTSDEn;
        }

        // Closed-loop PI control settings, set 4.
        public struct S_CloseloopCfg4
        {
            public byte byClockCoffeSet;
            public byte byCloseLoopHysterSel;
            public byte byKi;
            public byte byKp;
            public byte byPiRation;
            public byte byPiUpdate;
            public byte byRunStopChFlag;
            public byte bySminMode;
            public byte byVLow;
            public byte byVLowDuty;
            public byte byVRange;
        }

        // Special register settings, set 4, edited in the special-setting window.
        public struct S_SpecialRegCfg4
        {
            public byte byHelicopterMode;
            public byte byPWMChgStall;
            public byte byPWMChgStallCnt;
            public byte byPWMSample;
            public byte byPinSet;
            public byte bySTFil;
            public byte bySminHyster;
            public byte bySminMCU;
            public byte byStallSens;
            public byte byStallZCPWindow;
            public byte byStartCycle;
            public byte byStartStepFilMode;
            public byte byTSDValue;
            /// <summary>
            /// Spelled with a lowercase a after the prefix; like every name in these structs it has
            /// to be used exactly as written.
            /// </summary>
            public byte byabNormalStall;
        }

        // One field per configuration group; a page writes into them directly.
        public S_MotorParamHwCfg m_sMotorParamHwCfg;
        /// <summary>
        /// Each group is a public field, not a property, so p.m_sFocParamCfg.byLeadAngle = 5
        /// changes the instance in place; through a property the same statement would not compile,
        /// since it would modify a returned copy.
        /// </summary>
        public S_FocParamCfg m_sFocParamCfg;
        public S_ModeSetCfg m_sModeSetCfg;
        public S_SpeedCtrlSetCfg m_sSpeedCtrlSetCfg;
        public S_ILimitCfg m_sILimitCfg;
        public S_OverCurrProtectCfg m_sOverCurrProtectCfg;
        public S_MotroHallParamCfg m_sMotroHallParamCfg;
        public S_RPICfg m_sRPICfg;
        /// <summary>
        /// Reading a group into a local copies it: after var g = p.m_sLockCfg; g.byStallCycle = 2;
        /// the instance still holds the old value until p.m_sLockCfg = g is written back.
        /// </summary>
        public S_LockCfg m_sLockCfg;
        public S_LeadAngleCfg m_sLeadAngleCfg;
        public S_OtherCfg m_sOtherCfg;
        public S_CloseloopCfg m_sCloseloopCfg;
        /// <summary>
        /// The four special-register groups carry the m_e prefix rather than m_s; code has to use
        /// those names as they stand.
        /// </summary>
        public S_SpecialRegCfg m_eSpecialRegCfg;
        public S_ModeSetCfg2 m_sModeSetCfg2;
        public S_MotorHallParamCfg2 m_sMotorHallParamCfg2;
        public S_ProtectCfg m_sProtectCfg;
        public S_LeadAngleCfg2 m_sLeadAngleCfg2;
        public S_OtherCfg2 m_sOtherCfg2;
        /// <summary>
        /// Read by FT1007S1SpecialSettingWindow in Window_Loaded and written there when OK is
        /// clicked.
        /// </summary>
        public S_SpecialRegCfg2 m_eSpecialRegCfg2;
        public S_ModeSetCfg3 m_sModeSetCfg3;
        public S_SpeedCtrlSetCfg3 m_sSpeedCtrlSetCfg3;
        public S_ILimitCfg3 m_sILimitCfg3;
        public S_OverCurrProtectCfg3 m_sOverCurrProtectCfg3;
        public S_MotroHallParamCfg3 m_sMotroHallParamCfg3;
        public S_RPICfg3 m_sRPICfg3;
        public S_LockCfg3 m_sLockCfg3;
        public S_LeadAngleCfg3 m_sLeadAngleCfg3;
        public S_OtherCfg3 m_sOtherCfg3;
        public S_CloseloopCfg3 m_sCloseloopCfg3;
        public S_SpecialRegCfg3 m_eSpecialRegCfg3;
        public S_ModeSetCfg4 m_sModeSetCfg4;
        public S_SpeedCtrlSetCfg4 m_sSpeedCtrlSetCfg4;
        public S_ILimitCfg4 m_sILimitCfg4;
        public S_OverCurrProtectCfg4 m_sOverCurrProtectCfg4;
        public S_RPICfg4 m_sRPICfg4;
        public S_LockCfg4 m_sLockCfg4;
        public S_LeadAngleCfg4 m_sLeadAngleCfg4;
        public S_OtherCfg4 m_sOtherCfg4;
        public S_CloseloopCfg4 m_sCloseloopCfg4;
        /// <summary>
        /// Last of the forty groups; like the others it has no initializer, so every byte and float
        /// starts at zero with the instance.
        /// </summary>
        public S_SpecialRegCfg4 m_eSpecialRegCfg4;
    }
}
