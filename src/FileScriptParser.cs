/*
 * Holds chip configuration settings as byte and float properties grouped into five sets, and moves
 * each set between those properties and a flat XML file whose UserConfig root has one child
 * element per setting. Each Load method parses the file, reads ChipTypeSel, and rejects the file
 * through JudgeCurrentChipMode unless it matches m_byCurrentChipMode. It then fills its set
 * through ReadXMLByteValue and, for floats, ReadXMLFloatValue, and a Check...RootsExist helper or
 * inline tests supply defaults for absent elements. The matching Save method rebuilds the document
 * with the WriteXML helpers and overwrites the file. SetCurrentChipMode or GetChipTypeFromFile
 * must set the expected chip type first, or the constructor's 7 applies.
 */
using Prod_FT1128Debugger;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using Microsoft.Win32;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// One instance carries all five sets at once. Loading one set leaves the other sets'
    /// properties as they were, so values from an earlier load of another set stay in memory. The
    /// shared exceptions are m_byChipType, which every Load method overwrites, and m_byLogEn, which
    /// both LoadConfig and LoadFT1128Config read from the LogEn element. The instance also keeps
    /// the expected chip type and the path of the last file loaded or saved.
    /// </summary>
    class FileScriptParser
    {
		/// <summary>
		/// Sets the starting state: expected chip type 7, log flag 0 and three mode values. The
		/// byte and float settings keep their default of 0 until a Load method fills them, so a
		/// Save called before any load writes zeros, ChipTypeSel included.
		/// </summary>
		public FileScriptParser()
        {
            // Needs a running WPF application whose main window is a MainWindow. Any other window
            // type makes the cast throw InvalidCastException. A null Application.Current, or a
            // null main window reaching the m_sMotorParamCfg read below, throws
            // NullReferenceException.
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            // These three starting values are assigned here and nowhere else in this class; only
            // outside code can change them through their public setters.
            m_MapMode = 1;
            m_CPIMode = 1;
            m_MouseID = 0;
            // LoadConfig and LoadFT1128Config overwrite this from the LogEn element with no
            // presence test. A file without LogEn therefore also yields 0, so the starting value
            // and a missing element agree.
            m_byLogEn = 0;//default 0
            // The expected chip type stays 7 until SetCurrentChipMode or GetChipTypeFromFile
            // replaces it. Every Load method returns 1 for a file whose ChipTypeSel differs from
            // it.
            m_byCurrentChipMode = 7;
            // Takes the main window's m_sMotorParamCfg once, at construction. No other method of
            // this class reads or writes this property, and a later change to mainWindow does not
            // refresh it.
            m_sMotorParamCfg = mainWindow.m_sMotorParamCfg;
        }

        

        /// <summary>
        /// The chip type a file must declare to pass the check in the Load methods. Unlike
        /// m_byChipType, which mirrors the last file read, this changes only in the constructor,
        /// SetCurrentChipMode and GetChipTypeFromFile. A rejected load therefore leaves it as it
        /// was, so retrying another file of the wrong type is rejected again.
        /// </summary>
        private byte m_byCurrentChipMode;
        /// <summary>
        /// Every Load method and GetChipTypeFromFile set this from ChipTypeSel before any check, so
        /// a rejected file still leaves its chip type here. Every Save method writes it back
        /// unchanged as the first element, ChipTypeSel.
        /// </summary>
        public byte m_byChipType { get; set; }
        /// <summary>
        /// Properties from here through m_byUnderVolLock form the set that LoadConfig reads and
        /// SaveConfig writes. Each maps to the element named like the property without the m_by
        /// prefix, except m_byFgRdCfg, which is stored as FgRd.
        /// </summary>
        public byte m_byZaiBoFreq { get; set; }
        public byte m_byHighSpeed { get; set; }
        public byte m_byFgRdCfg { get; set; }
        public byte m_byFGMulDiv { get; set; }
        public byte m_byStaticAngle { get; set; }
        public byte m_byStartLiJu { get; set; }
        /// <summary>
        /// These five get a default from CheckFT3206RootsExist when the file lacks their element:
        /// 0, 0, 1, 0 and 2 in declaration order. Any other property of this set falls back to 0
        /// through ReadXMLByteValue.
        /// </summary>
        public byte m_byStartCycleSel { get; set; }
        public byte m_byStartAngleNarrow { get; set; }
        public byte m_byDualStartEn { get; set; }
        public byte m_byRevRotationDet { get; set; }
        public byte m_byStallZcpWindow { get; set; }
        public byte m_byPwmSampleEn { get; set; }
        public byte m_byStartFreq { get; set; }
        public byte m_byLockDetectCycleCnt { get; set; }
        public byte m_byLockRestartEn { get; set; }
        public byte m_byLockRestartCnt { get; set; }
        public byte m_byJiaSpeed { get; set; }
        public byte m_byLeadAngle { get; set; }
        /// <summary>
        /// Distinct from m_bySminMode further down. This one maps to SMinMode in LoadConfig's set,
        /// and that one maps to SminMode in the FT1128 set. XML names are case-sensitive, so
        /// neither element is ever read into the other property; the same holds for m_bySMinDuty
        /// and m_bySminDuty.
        /// </summary>
        public byte m_bySMinMode { get; set; }
        public byte m_bySMinDuty { get; set; }
        public byte m_byUnderVolProtect { get; set; }
        public byte m_byUnderVolLock { get; set; }
        /// <summary>
        /// Properties from m_byControlMode through m_byRestartPWM form the FT1128 set of
        /// LoadFT1128Config and SaveFT1128Config. Most map to the element named like the property
        /// without its prefix. The exceptions are m_byILimitPinSet (PinSet), m_byHallTypeExt
        /// (HallTypeExtSel), m_byClockCoffeSet (ClkCoffeSet) and the three thermal properties
        /// ending in 1, whose elements drop the 1. A rename must change the Load and Save pair
        /// together.
        /// </summary>
        public byte m_byControlMode { get; set; }
        public byte m_byPCF { get; set; }
        public byte m_byDriveMode { get; set; }
        public byte m_bySVPWM { get; set; }
        public byte m_byGatePwm { get; set; }
        public byte m_bySpeedCtrlInput { get; set; }
        public byte m_byVSpeedRangeSet { get; set; }
        public byte m_byClockCtrl { get; set; }
        public byte m_bySkewSet { get; set; }
        public byte m_byEfsSminEn { get; set; }
        public byte m_bySminDuty { get; set; }
        public byte m_bySminMode { get; set; }
        public byte m_byPWMResetEn { get; set; }
        public byte m_byILimitCtrl { get; set; }
        public byte m_byValueSet { get; set; }
        public byte m_byInterILimitVal { get; set; }
        public byte m_byILimitMode { get; set; }
        public byte m_byILimitSkew { get; set; }
        public byte m_byILimitPin { get; set; }
        public byte m_byILimitPinSet { get; set; }
        public byte m_byOCPEn { get; set; }
        public byte m_byOPCValue { get; set; }
        public byte m_byOCPRestartEn { get; set; }
        public byte m_byUVEn { get; set; }
        public byte m_byUVStallEn { get; set; }
        public byte m_byOCPAndUVDelay { get; set; }
        public byte m_byShortDelay { get; set; }
        public byte m_byPolePair { get; set; }
        public byte m_byHallTypeExt { get; set; }
        public byte m_byHallRev { get; set; }
        public byte m_byHallAngle { get; set; }
        public byte m_byHallType { get; set; }
        public byte m_byHallFilter { get; set; }
        public byte m_byVWSwap { get; set; }
        public byte m_byHBAndHCSwap { get; set; }
        public byte m_byHallInsenseEn { get; set; }
        public byte m_byOutputRotate { get; set; }
        public byte m_byVoltageSet { get; set; }
        public byte m_byRPIExtEn { get; set; }
        public byte m_byRPIOffsetEn { get; set; }
        public byte m_byRPIDuty { get; set; }
        public byte m_byRPICycle { get; set; }
        public byte m_byStartSkew { get; set; }
        public byte m_byStartSkewTimes { get; set; }
        public byte m_byStallDisableEn { get; set; }
        public byte m_byStallCycle { get; set; }
        public byte m_byStallDelay { get; set; }
        public byte m_byStallRebootEn { get; set; }
        public byte m_byStallRebootMode { get; set; }
        public byte m_byLAFixedEn { get; set; }
        public byte m_byLAMin { get; set; }
        public byte m_byIDCMin { get; set; }
        public byte m_byLAMax { get; set; }
        public byte m_byIDCStep { get; set; }
        /// <summary>
        /// The one float in the FT1128 set. It is read with ReadXMLFloatValue and written with
        /// WriteXMLFloatValue, so its text follows the current culture's number format in both
        /// directions and keeps its fractional part.
        /// </summary>
        public float m_fLATotal { get; set; }
        public byte m_byOpGainEn { get; set; }
        public byte m_byTsdEn { get; set; }
        public byte m_byFREx { get; set; }
        public byte m_byFRDelSet { get; set; }
        public byte m_byFRDelay { get; set; }
        public byte m_byCL100Rpm { get; set; }
        public byte m_byBrakeSet { get; set; }
        public byte m_byBrakeSpeed { get; set; }
        public byte m_byFlowSpeed { get; set; }
        public byte m_byDeadZone { get; set; }
        public byte m_byFGFlowEn { get; set; }
        public byte m_byFG3FlowEn { get; set; }
        public byte m_byOtherFGMulDiv { get; set; }
        public byte m_byRdDelay { get; set; }
        public byte m_bySyncRectEn { get; set; }
        public byte m_byVoltageProtect { get; set; }
        public byte m_bySminMcuSel { get; set; }
        public byte m_byFgRdPue { get; set; }
        public byte m_byVThermalDeteEn1 { get; set; }
        public byte m_byThermalUpdate1 { get; set; }
        public byte m_byThermalDeteHyst1 { get; set; }
        public byte m_byVRange { get; set; }
        public byte m_byVLow { get; set; }
        public byte m_byHysterSel { get; set; }
        public byte m_byVLowDuty { get; set; }
        public byte m_byCloseLoopSminMode { get; set; }
        public byte m_byKp { get; set; }
        public byte m_byKi { get; set; }
        public byte m_byPiUpdate { get; set; }
        public byte m_byPiRation { get; set; }
        public byte m_byClockCoffeSet { get; set; }
        public byte m_bySminHyster { get; set; }
        public byte m_byLADelayed { get; set; }
        public byte m_byRestartPWM { get; set; }

        /// <summary>
        /// Properties from m_byPCF2 through m_byRestartPWM2 form the FT1007S1 set. Several of its
        /// element names carry no 2: HallTypeExtSel, ExRPIEn, ExtLaFixedEn, VSP, VthermalDeteEn,
        /// VthermalUpdate and ThermalDeteHyst. HallTypeExtSel and ThermalDeteHyst are also element
        /// names in the FT1128 set, but each set reads them into its own property.
        /// </summary>
        public byte m_byPCF2 { get; set; }
        public byte m_byDriveMode2 { get; set; }
        public byte m_bySminDuty2 { get; set; }
        public byte m_byExRPIEn { get; set; }
        public byte m_byRPIDuty2 { get; set; }
        public byte m_byHallTypeExtSel { get; set; }
        public byte m_byHallRev2 { get; set; }
        public byte m_byHallAngle2 { get; set; }
        public byte m_byHallType2 { get; set; }
        public byte m_byVWSwap2 { get; set; }
        public byte m_byHBAndHCSwap2 { get; set; }
        public byte m_byILimitCtrl2 { get; set; }
        public byte m_byILimitMode2 { get; set; }
        public byte m_byOCPEn2 { get; set; }
        public byte m_byOPCValue2 { get; set; }
        public byte m_byStallCycle2 { get; set; }
        public byte m_byStallDelay2 { get; set; }
        public byte m_byExtLaFixedEn { get; set; }
        public byte m_byLAFixedEn2 { get; set; }
        public byte m_byLAMin2 { get; set; }
        public byte m_byLAMax2 { get; set; }
        public byte m_byIDCStep2 { get; set; }
        /// <summary>
        /// A float despite the m_by prefix. It is read from the VSP element with ReadXMLFloatValue
        /// and saved through the float overload of WriteXMLIntValue, which writes the same text as
        /// WriteXMLFloatValue.
        /// </summary>
        public float m_byVSP { get; set; }
        public byte m_byFG3FlowEn2 { get; set; }
        public byte m_byFREx2 { get; set; }
        public byte m_byVthermalDeteEn { get; set; }
        public byte m_byVthermalUpdate { get; set; }
        public byte m_byThermalDeteHyst { get; set; }
        public byte m_bySminHyster2 { get; set; }
        public byte m_byLADelayed2 { get; set; }
        public byte m_byRestartPWM2 { get; set; }

        /// <summary>
        /// Properties declared from here through m_byOutputRotate3 belong to the BELBERO_MV set.
        /// Their elements drop the m_by or m_f prefix and keep the 3. The two that differ further
        /// are m_byOtherFGMD3, stored as OtherFGMulDiv3, and m_byClockCoffeSet3, stored as
        /// ClkCoffeSet3.
        /// </summary>
        public byte m_byControlMode3 { get; set; }
        public byte m_byPCF3 { get; set; }
        public byte m_byDriveMode3 { get; set; }
        public byte m_bySVPWM3 { get; set; }
        public byte m_byGateMode3 { get; set; }
        public byte m_byGatePwm3 { get; set; }
        public byte m_bySpeedCtrlInput3 { get; set; }
        public byte m_byVSpeedRangeSet3 { get; set; }
        public byte m_byClockCtrl3 { get; set; }
        public byte m_bySkewSet3 { get; set; }
        public byte m_byHysterSel3 { get; set; }
        public byte m_byEfsSminEn3 { get; set; }
        public byte m_bySminDuty3 { get; set; }
        public byte m_bySminMode3 { get; set; }
        public byte m_byPWMResetEn3 { get; set; }
        public byte m_byILimitCtrl3 { get; set; }
        public byte m_byValueSet3 { get; set; }
        public byte m_byInterILimitVal3 { get; set; }
        public byte m_byILimitMode3 { get; set; }
        public byte m_byILimitSkew3 { get; set; }
        public byte m_byOCPEn3 { get; set; }
        public byte m_byOPCValue3 { get; set; }
        public byte m_byOCPRestartEn3 { get; set; }
        public byte m_byUVEn3 { get; set; }
        public byte m_byUVStallEn3 { get; set; }
        public byte m_byOCPAndUVDelay3 { get; set; }
        public byte m_byShortDelay3 { get; set; }
        public byte m_byPolePairs3 { get; set; }
        public byte m_byHallTypeExtSel3 { get; set; }
        public byte m_byHallRev3 { get; set; }
        public byte m_byHallAngle3 { get; set; }
        public byte m_byHallType3 { get; set; }
        public byte m_byHallFilter3 { get; set; }
        public byte m_byVWSwap3 { get; set; }
        public byte m_byHBAndHCSwap3 { get; set; }
        public byte m_byPreCharge3 { get; set; }
        public byte m_byExRPIEn3 { get; set; }
        public byte m_byRPIOffsetEn3 { get; set; }
        public byte m_byRPIDuty3 { get; set; }
        public byte m_byRPICycle3 { get; set; }
        public byte m_byStartSkew3 { get; set; }
        public byte m_byStartSkewTimes3 { get; set; }
        public byte m_byStallDisableEn3 { get; set; }
        public byte m_byStallCycle3 { get; set; }
        public byte m_byStallDelay3 { get; set; }
        public byte m_byStallRebootEn3 { get; set; }
        public byte m_byStallRebootMode3 { get; set; }
        public byte m_byLACtrlByIsense3 { get; set; }
        public byte m_byExtLAFixedEn3 { get; set; }
        public byte m_byLAFixedEn3 { get; set; }
        public byte m_byLAMin3 { get; set; }
        public byte m_byIDCMin3 { get; set; }
        public byte m_byLAMax3 { get; set; }
        public byte m_byIDCStep3 { get; set; }
        /// <summary>
        /// Read from and written to the VSP3 element.
        /// </summary>
        public float m_fVSP3 { get; set; }
        public byte m_byTsdEn3 { get; set; }
        public byte m_byFREx3 { get; set; }
        public byte m_byFRDelSet3 { get; set; }
        public byte m_byFRDelay3 { get; set; }
        public byte m_byCL100Rpm3 { get; set; }
        public byte m_byBrakeSet3 { get; set; }
        public byte m_byBrakeSpeed3 { get; set; }
        public byte m_byFlowSpeed3 { get; set; }
        public byte m_byDeadZone3 { get; set; }
        public byte m_byFGFlowEn3 { get; set; }
        public byte m_byFG3FlowEn3 { get; set; }
        public byte m_byOtherFGMD3 { get; set; }
        public byte m_byOpGainEn3 { get; set; }
        public byte m_bySyncRectEn3 { get; set; }
        public byte m_byVoltageProtect3 { get; set; }
        public byte m_bySminMcuSel3 { get; set; }
        public byte m_byVThermalDeteEn3 { get; set; }
        public byte m_byThermalUpdate3 { get; set; }
        public byte m_byThermalDeteHyst3 { get; set; }
        public byte m_byVRange3 { get; set; }
        public byte m_byVLow3 { get; set; }
        public byte m_byCloseLoopHysterSel3 { get; set; }
        public byte m_byVLowDuty3 { get; set; }
        public byte m_byCloseLoopSminMode3 { get; set; }
        public byte m_byKp3 { get; set; }
        public byte m_byKi3 { get; set; }
        public byte m_byPiUpdate3 { get; set; }
        public byte m_byPiRation3 { get; set; }
        public byte m_byClockCoffeSet3 { get; set; }
        public byte m_bySminHyster3 { get; set; }
        public byte m_byLADelayed3 { get; set; }
        public byte m_byRestartPWM3 { get; set; }
        /// <summary>
        /// These seven come from CheckFT1007MVRootsExist rather than from the main read list. Each
        /// has its own default when its element is missing: 0, 12, 0, 0, 0, 1 and 0 in declaration
        /// order.
        /// </summary>
        public byte m_byHallSigFil3 { get; set; }
        public byte m_byHallPPOffset3 { get; set; }
        public byte m_byHallInsenseChg3 { get; set; }
        public byte m_byHallPPOffsetSel3 { get; set; }
        public byte m_byHallInsenseEn3 { get; set; }
        public byte m_byHallPPOffsetDisable3 { get; set; }
        public byte m_byOutputRotate3 { get; set; }

        /// <summary>
        /// Properties from m_byCtrlMode4 through m_bySminHyster4 form the FT3107 set of
        /// LoadFT3107Config and SaveFT3107Config. Elements drop the prefix and keep the 4, except
        /// m_byLAFixed4, stored as LAFixedEn4, and m_byClockCoffeSet4, stored as ClkCoffeSet4.
        /// </summary>
        public byte m_byCtrlMode4 { get; set; }
        public byte m_byHSMode4 { get; set; }
        public byte m_byPCF4 { get; set; }
        public byte m_byDriveMode4 { get; set; }
        public byte m_bySBLDCConfig4 { get; set; }
        public byte m_bySBLDCFSlope4 { get; set; }
        public byte m_bySBLDCRSlope4 { get; set; }
        public byte m_byPWMChgSBLDC4 { get; set; }
        public byte m_bySBLDCNarrow4 { get; set; }
        public byte m_bySBLDCStart4 { get; set; }
        public byte m_bySineCross4 { get; set; }
        public byte m_bySingleZCPFreeWheelinge4 { get; set; }
        public byte m_byEarlyLimit4 { get; set; }
        public byte m_byPWMWideZCP4 { get; set; }
        public byte m_byZCPWindowSynct4 { get; set; }
        public byte m_byGatePWM4 { get; set; }
        public byte m_bySpeedCtrl4 { get; set; }
        public byte m_byClockCtrl4 { get; set; }
        public byte m_byVSpeedRangeSet4 { get; set; }
        public byte m_bySkewSet4 { get; set; }
        public byte m_byHysterSel4 { get; set; }
        public byte m_bySminDuty4 { get; set; }
        public byte m_bySminMode4 { get; set; }
        public byte m_byPWMResetEn4 { get; set; }
        public byte m_byStallDisableEn4 { get; set; }
        public byte m_byStallCycle4 { get; set; }
        public byte m_byStallDelay4 { get; set; }
        public byte m_byStallReboot4 { get; set; }
        public byte m_byStallRebootMode4 { get; set; }
        public byte m_byOCPEn4 { get; set; }
        public byte m_byOPCValue4 { get; set; }
        public byte m_byOCPRestart4 { get; set; }
        public byte m_byUVEn4 { get; set; }
        public byte m_byUVStall4 { get; set; }
        public byte m_byILimitCtrl4 { get; set; }
        public byte m_byILimitPinSet4 { get; set; }
        public byte m_byILimitPin4 { get; set; }
        public byte m_byValueSet4 { get; set; }
        public byte m_byInterILimitVal4 { get; set; }
        public byte m_byILimitMode4 { get; set; }
        public byte m_byILimitSkew4 { get; set; }
        public byte m_byRevRotationDet4 { get; set; }
        public byte m_byFlowSpeed4 { get; set; }
        public byte m_byExRPI4 { get; set; }
        public byte m_byVoltage4 { get; set; }
        public byte m_byRPIMode4 { get; set; }
        public byte m_byOpenLoopMode4 { get; set; }
        public byte m_byStartBraShort4 { get; set; }
        public byte m_byAlignmentTime4 { get; set; }
        public byte m_byRPI4SetValue4 { get; set; }
        public byte m_byRPI3SetValue4 { get; set; }
        public byte m_byRPI2SetValue4 { get; set; }
        public byte m_byRPI1SetValue4 { get; set; }
        public byte m_byRPIOffset4 { get; set; }
        public byte m_byRPIAlignOffset4 { get; set; }
        public byte m_byRPICycle4 { get; set; }
        public byte m_byRSF4 { get; set; }
        public byte m_byTSDEn4 { get; set; }
        public byte m_byFRDelay4 { get; set; }
        public byte m_byPolePairs4 { get; set; }
        public byte m_byCL100RPM4 { get; set; }
        public byte m_byBrakeSet4 { get; set; }
        public byte m_byBrakeSpeed4 { get; set; }
        public byte m_byDeadZone4 { get; set; }
        public byte m_byFGMD4 { get; set; }
        public byte m_byRDDelay4 { get; set; }
        public byte m_byFGAfterRDOutput4 { get; set; }
        public byte m_byRDMode4 { get; set; }
        public byte m_byOPGainEn4 { get; set; }
        public byte m_bySyncRectEn4 { get; set; }
        public byte m_byFREx4 { get; set; }
        public byte m_byIntRSel4 { get; set; }
        public byte m_byDualStart4 { get; set; }
        public byte m_byFGRDPue4 { get; set; }
        public byte m_byVRange4 { get; set; }
        public byte m_byVLow4 { get; set; }
        public byte m_byCloseLoopHysterSel4 { get; set; }
        public byte m_byVLowDuty4 { get; set; }
        public byte m_byCloseLoopSminMode4 { get; set; }
        public byte m_byKp4 { get; set; }
        public byte m_byKi4 { get; set; }
        public byte m_byPiUpdate4 { get; set; }
        public byte m_byPiRation4 { get; set; }
        public byte m_byClockCoffeSet4 { get; set; }
        public byte m_byLAFixed4 { get; set; }
        public byte m_byLAMin4 { get; set; }
        public byte m_byIDCMin4 { get; set; }
        public byte m_byLAMax4 { get; set; }
        public byte m_byIDCStep4 { get; set; }
        /// <summary>
        /// Parsed and written as culture-formatted text, like the other float settings. A missing
        /// VSP4 element gives 0, but an empty one throws during the load.
        /// </summary>
        public float m_fVSP4 { get; set; }
        public byte m_bySminHyster4 { get; set; }
        /// <summary>
        /// One log flag per set: m_byLogEn serves both LoadConfig's set and the FT1128 set, and
        /// m_byLogEn2, 3 and 4 serve the other three. Each is read from LogEn, LogEn2, LogEn3 or
        /// LogEn4 with no presence test, so a missing element gives 0.
        /// </summary>
        public byte m_byLogEn { get; set; }
        public byte m_byLogEn2 { get; set; }
        public byte m_byLogEn3 { get; set; }
        public byte m_byLogEn4 { get; set; }

        /// <summary>
        /// Sets the chip type that later Load calls must find in ChipTypeSel. No range check is
        /// made, so any byte is accepted, and the result is 0 in every case.
        /// </summary>
        public int SetCurrentChipMode(byte byChipMode)
        {
            m_byCurrentChipMode = byChipMode;
            return 0;
        }

        /// <summary>
        /// Returns 1 when the file's chip type differs from the expected one and 0 when they match,
        /// and the Load methods pass this straight back as their result. For example, with the
        /// constructor's 7 still in place, a file declaring 3 yields 1. A file lacking ChipTypeSel
        /// reads as 0 and is rejected unless 0 was set as the expected type.
        /// </summary>
        private int JudgeCurrentChipMode(byte byReadChipType)
        {
            if( byReadChipType != m_byCurrentChipMode)
            {            
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Loads LoadConfig's set. It returns 0 on success, 1 after a message box when the chip
        /// type does not match, and 1 after a warning box for any exception. On an exception,
        /// properties assigned before the failing element keep their new values and the rest keep
        /// their old ones, so a failed load can leave the set mixed between two files.
        /// </summary>
        public int LoadConfig(string strConfigFile)
        {
            int result = 0;
            XmlDocument doc = new XmlDocument();
            // A null XmlResolver keeps the parser from fetching external resources, such as a DTD
            // or external entities, that the file refers to.
            doc.XmlResolver = null;
            try
            {

                // Load throws for a missing file, an unreadable path or malformed XML, and the
                // catch below turns each case into a warning and a result of 1.
                doc.Load(strConfigFile);
                // The path is recorded before any check. m_ConfigFile therefore names this file
                // even when the chip check rejects it or a later read throws.
                m_ConfigFile = strConfigFile;
                // SelectSingleNode returns null when nothing matches, and casting null to
                // XmlElement stays null. A missing ChipTypeSel therefore gives 0, while
                // non-numeric text throws FormatException into the catch.
                m_byChipType = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ChipTypeSel"));

                // The rejection happens inside the try, so the return skips every remaining read
                // and the catch. The properties of the set keep their previous values, while
                // m_ConfigFile and m_byChipType already hold the rejected file's values.
                result = JudgeCurrentChipMode(m_byChipType);
                if (0 != result)
                {
                    MessageBox.Show("please open config file with correct body type.");
                    return result;
                }
                // From here each read stands alone. An absent element yields 0, empty text yields
                // 0 through strToInt, and numbers are cast to byte without a range check, so 256
                // becomes 0 in the default unchecked context.
                m_byZaiBoFreq = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ZaiBoFreq"));
                m_byHighSpeed = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HighSpeed"));
                m_byFgRdCfg = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FgRd"));
                m_byFGMulDiv = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FGMulDiv"));
                m_byStaticAngle = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StaticAngle"));
                m_byStartLiJu = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StartLiJu"));
                
                m_byStartFreq = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StartFreq"));
                m_byLockDetectCycleCnt = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LockDetectCycleCnt"));
                m_byLockRestartEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LockRestartEn"));
                m_byLockRestartCnt = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LockRestartCnt"));
                m_byJiaSpeed = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/JiaSpeed"));
                m_byLeadAngle = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LeadAngle"));
                m_bySMinMode = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SMinMode"));
                m_bySMinDuty = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SMinDuty"));
                m_byUnderVolProtect = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/UnderVolProtect"));
                m_byUnderVolLock = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/UnderVolLock"));
                // These five are read like the others, so an absent element first becomes 0 here.
                // CheckFT3206RootsExist below then replaces that 0 with the element's own default
                // where it differs.
                m_byStartCycleSel = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StartCycleSel"));
                m_byStartAngleNarrow = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StartAngleNarrow"));
                m_byDualStartEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/DualStartEn"));
                m_byRevRotationDet = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RevRotationDet"));
                m_byStallZcpWindow = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallZcpWindow"));
                m_byPwmSampleEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PwmSampleEn"));
                // This must come after the five reads above, or those reads would overwrite the
                // defaults it sets. It parses the file a second time from disk instead of reusing
                // doc. If that parse throws, the exception reaches this method's catch with LogEn
                // still unread.
                CheckFT3206RootsExist(strConfigFile);
                m_byLogEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LogEn"));

            }
            catch (Exception e)
            {
                // Shows the exception text followed by the notice. This method sets no defaults
                // itself; it only reports 1 to its caller.
                MessageBox.Show(e.Message + "App will load default config.", "Exception Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// For each of five elements, this tests presence only and assigns the default when the
        /// element is absent. A present element keeps whatever the caller already read, since this
        /// method reads no values, so running it before those reads would leave no lasting effect.
        /// Because it is public and has no catch, a caller outside LoadConfig gets the load
        /// exception directly.
        /// </summary>
        public void CheckFT3206RootsExist(string strConfigFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(strConfigFile);
            //check switch
            
            bool bGetRoot = (doc.SelectSingleNode("/UserConfig/StartCycleSel") == null) ? false : true;
            // bGetRoot is true when the element exists, and only a false result changes the
            // property. StartCycleSel therefore defaults to 0.
            if (!bGetRoot) m_byStartCycleSel = 0;
            bGetRoot = (doc.SelectSingleNode("/UserConfig/StartAngleNarrow") == null) ? false : true;
            if (!bGetRoot) m_byStartAngleNarrow = 0;
            bGetRoot = (doc.SelectSingleNode("/UserConfig/DualStartEn") == null) ? false : true;
            // DualStartEn defaults to 1, unlike the 0 that ReadXMLByteValue gives for a missing
            // element. Without this line, an older file would load with the setting off.
            if (!bGetRoot) m_byDualStartEn = 1;
            bGetRoot = (doc.SelectSingleNode("/UserConfig/RevRotationDet") == null) ? false : true;
            if (!bGetRoot) m_byRevRotationDet = 0;
            bGetRoot = (doc.SelectSingleNode("/UserConfig/StallZcpWindow") == null) ? false : true;
            // Worked case: a file lacking StallZcpWindow leaves m_byStallZcpWindow at 0 after
            // LoadConfig's read, and this line sets it to 2. SaveConfig then writes 2, so the next
            // load reads 2 directly.
            if (!bGetRoot) m_byStallZcpWindow = 2;

        }

        /// <summary>
        /// Reads only ChipTypeSel and makes it the expected chip type, so a Load method called next
        /// on the same file passes JudgeCurrentChipMode. It returns 0, or 1 without any message on
        /// failure. A file without ChipTypeSel sets both chip values to 0. Non-numeric text throws
        /// before either assignment, leaving both unchanged while m_ConfigFile already names the
        /// new file.
        /// </summary>
        public int GetChipTypeFromFile(string strConfigFile)
        {         
            int result = 0;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            
            try
            {
              
                doc.Load(strConfigFile);
                m_ConfigFile = strConfigFile;
                m_byChipType = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ChipTypeSel"));        

                // This is the step that lets the following Load call succeed for this file.
                // Without it, the check compares against whatever type was set earlier.
                m_byCurrentChipMode = m_byChipType;                
            }
            catch (Exception)
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Loads the FT1128 set with the same chip check, message boxes and return values as
        /// LoadConfig. Defaults for absent elements come from two places: inline tests for
        /// SminHyster, LADelayed and RestartPWM, and CheckFT1128RootsExist for four more. Every
        /// other absent element becomes 0.
        /// </summary>
        public int LoadFT1128Config(string strConfigFile)
        {
            int result = 0;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {

                doc.Load(strConfigFile);
                m_ConfigFile = strConfigFile;
                m_byChipType = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ChipTypeSel"));

                result = JudgeCurrentChipMode(m_byChipType);
                if (0 != result )
                {
                    MessageBox.Show("please open config file with correct body type.");
                    return result;
                }
                // Reads run in the order of this element list, not in declaration order. The order
                // only decides which properties are already updated when an exception stops the
                // list part-way.
                m_byControlMode = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ControlMode"));
                m_byPCF = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PCF"));
                m_byDriveMode = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/DriveMode"));
                m_bySVPWM = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SVPWM"));
                m_byGatePwm = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/GatePwm"));
                m_bySpeedCtrlInput = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SpeedCtrlInput"));
                m_byVSpeedRangeSet = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VSpeedRangeSet"));
                m_byClockCtrl = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ClockCtrl"));
                m_bySkewSet = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SkewSet"));
                m_byEfsSminEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/EfsSminEn"));
                m_bySminDuty = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminDuty"));
                m_bySminMode = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminMode"));
                m_byPWMResetEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PWMResetEn"));
                m_byILimitCtrl = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitCtrl"));
                m_byValueSet = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ValueSet"));
                m_byInterILimitVal = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/InterILimitVal"));
                m_byILimitMode = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitMode"));
                m_byILimitSkew = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitSkew"));
                // ILimitPin and PinSet are read here without a presence test, so absent ones first
                // become 0. CheckFT1128RootsExist later sets ILimitPin to 1 and leaves PinSet at
                // 0.
                m_byILimitPin = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitPin"));
                m_byILimitPinSet = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PinSet"));
                m_byOCPEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OCPEn"));
                m_byOPCValue = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OPCValue"));
                m_byOCPRestartEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OCPRestartEn"));
                m_byUVEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/UVEn"));
                m_byUVStallEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/UVStallEn"));
                m_byOCPAndUVDelay = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OCPAndUVDelay"));
                m_byShortDelay = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ShortDelay"));
                m_byPolePair = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PolePair"));
                m_byHallTypeExt = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallTypeExtSel"));
                m_byHallRev = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallRev"));
                m_byHallAngle = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallAngle"));
                m_byHallType = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallType"));
                m_byHallFilter = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallFilter"));
                m_byVWSwap = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VWSwap"));
                m_byHBAndHCSwap = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HBAndHCSwap"));
                m_byHallInsenseEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallInsenseEn"));
                m_byOutputRotate = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OutputRotate"));
                m_byVoltageSet = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VoltageSet"));
                m_byRPIExtEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPIExtEn"));
                m_byRPIOffsetEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPIOffsetEn"));
                m_byRPIDuty = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPIDuty"));
                m_byRPICycle = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPICycle"));
                m_byStartSkew = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StartSkew"));
                m_byStartSkewTimes = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StartSkewTimes"));
                m_byStallDisableEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallDisableEn"));
                m_byStallCycle = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallCycle"));
                m_byStallDelay = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallDelay"));
                m_byStallRebootEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallRebootEn"));
                m_byStallRebootMode = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallRebootMode"));
                m_byLAFixedEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LAFixedEn"));
                m_byLAMin = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LAMin"));
                m_byIDCMin = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/IDCMin"));
                m_byLAMax = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LAMax"));
                m_byIDCStep = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/IDCStep"));
                m_fLATotal = ReadXMLFloatValue((XmlElement)doc.SelectSingleNode("/UserConfig/LATotal"));
                m_byOpGainEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OpGainEn"));
                m_byTsdEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/TsdEn"));
                m_byFREx = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FREx"));
                m_byFRDelSet = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FRDelSet"));
                m_byFRDelay = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FRDelay"));
                m_byCL100Rpm = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/CL100Rpm"));
                m_byBrakeSet = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/BrakeSet"));
                m_byBrakeSpeed = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/BrakeSpeed"));
                m_byFlowSpeed = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FlowSpeed"));
                m_byDeadZone = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/DeadZone"));
                m_byFGFlowEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FGFlowEn"));
                m_byFG3FlowEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FG3FlowEn"));
                m_byOtherFGMulDiv = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OtherFGMulDiv"));
                m_byRdDelay = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RdDelay"));
                m_bySyncRectEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SyncRectEn"));
                m_byVoltageProtect = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VoltageProtect"));
                m_bySminMcuSel = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminMcuSel"));
                m_byFgRdPue = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FgRdPue"));
                // The three thermal elements here have no 1 in their names, though the properties
                // do. In the FT1007S1 set, the element ThermalDeteHyst feeds a different property,
                // m_byThermalDeteHyst.
                m_byVThermalDeteEn1 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VThermalDeteEn"));
                m_byThermalUpdate1 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ThermalUpdate"));
                m_byThermalDeteHyst1 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ThermalDeteHyst"));
                m_byVRange = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VRange"));
                m_byVLow = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VLow"));
                m_byHysterSel = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HysterSel"));
                m_byVLowDuty = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VLowDuty"));
                m_byCloseLoopSminMode = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/CloseLoopSminMode"));
                m_byKp = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/Kp"));
                m_byKi = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/Ki"));
                m_byPiUpdate = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PiUpdate"));
                m_byPiRation = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PiRation"));
                m_byClockCoffeSet = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ClkCoffeSet"));

                // These three settings may be missing from older files, so each is read only if
                // its element exists. The defaults are 0, 0 and 1.
                if(doc.SelectSingleNode("/UserConfig/SminHyster") != null)
                    m_bySminHyster = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminHyster"));
                else
                    m_bySminHyster = 0;
                if (doc.SelectSingleNode("/UserConfig/LADelayed") != null)
                    m_byLADelayed = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LADelayed"));
                else
                    m_byLADelayed = 0;
                if (doc.SelectSingleNode("/UserConfig/RestartPWM") != null)
                    m_byRestartPWM = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RestartPWM"));
                else
                    m_byRestartPWM = 1;

                // Runs after the unconditional reads of PinSet, ILimitPin, VoltageSet and
                // OpGainEn. Its defaults for missing elements, 0, 1, 0 and 1, then replace the
                // zeros those reads produced, and present elements keep their values.
                CheckFT1128RootsExist(strConfigFile);
                // LogEn is shared with LoadConfig's set, so loading either set overwrites the flag
                // the other one loaded.
                m_byLogEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LogEn"));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "App will load default config.", "Exception Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                result = 1;
            }
            return result;

        }

        /// <summary>
        /// Like CheckFT3206RootsExist, this reads no values, so present elements keep what the
        /// caller read. It loads the file again by path, so the path must still be readable when it
        /// runs. It has no catch, and load errors pass to the caller.
        /// </summary>
        public void CheckFT1128RootsExist(string strConfigFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(strConfigFile);
            //check switch
            bool bGetRoot = (doc.SelectSingleNode("/UserConfig/PinSet") == null) ? false : true;
            if (!bGetRoot) m_byILimitPinSet = 0;
            bGetRoot = (doc.SelectSingleNode("/UserConfig/ILimitPin") == null) ? false : true;
            if (!bGetRoot) m_byILimitPin = 1;
            bGetRoot = (doc.SelectSingleNode("/UserConfig/VoltageSet") == null) ? false : true;
            if (!bGetRoot) m_byVoltageSet = 0;
            bGetRoot = (doc.SelectSingleNode("/UserConfig/OpGainEn") == null) ? false : true;
            if (!bGetRoot) m_byOpGainEn = 1;     
        }

        /// <summary>
        /// Loads the FT1007S1 set with the same chip check, message boxes and return values as
        /// LoadConfig. There is no Check helper, so its only non-zero default is RestartPWM2's 1
        /// below. It reads LogEn2 and never touches m_byLogEn.
        /// </summary>
        public int LoadFT1007S1Config(string strConfigFile)
        {
            int result = 0;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {

                doc.Load(strConfigFile);
                m_ConfigFile = strConfigFile;
                m_byChipType = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ChipTypeSel"));

                result = JudgeCurrentChipMode(m_byChipType);
                if (0 != result)
                {
                    MessageBox.Show("please open config file with correct body type.");
                    return result;
                }
                m_byPCF2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PCF2"));
                m_byDriveMode2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/DriveMode2"));
                m_bySminDuty2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminDuty2"));
                m_byExRPIEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ExRPIEn"));
                m_byRPIDuty2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPIDuty2"));
                // HallTypeExtSel is also the element that the FT1128 set reads into
                // m_byHallTypeExt. Here it goes to m_byHallTypeExtSel, and the two properties are
                // independent.
                m_byHallTypeExtSel = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallTypeExtSel"));
                m_byHallRev2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallRev2"));
                m_byHallAngle2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallAngle2"));
                m_byHallType2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallType2"));
                m_byVWSwap2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VWSwap2"));
                m_byHBAndHCSwap2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HBAndHCSwap2"));
                m_byILimitCtrl2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitCtrl2"));
                m_byILimitMode2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitMode2"));
                m_byOCPEn2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OCPEn2"));
                m_byOPCValue2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OPCValue2"));
                m_byStallCycle2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallCycle2"));
                m_byStallDelay2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallDelay2"));
                m_byExtLaFixedEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ExtLaFixedEn"));
                m_byLAFixedEn2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LAFixedEn2"));
                m_byLAMin2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LAMin2"));
                m_byLAMax2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LAMax2"));
                m_byIDCStep2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/IDCStep2"));
                // VSP is parsed as a double in the current culture and narrowed to float. A
                // missing element gives 0, while an empty one throws FormatException into the
                // catch.
                m_byVSP = ReadXMLFloatValue((XmlElement)doc.SelectSingleNode("/UserConfig/VSP"));//float
                m_byFG3FlowEn2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FG3FlowEn2"));
                m_byFREx2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FREx2"));
                m_byVthermalDeteEn = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VthermalDeteEn"));
                m_byVthermalUpdate = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VthermalUpdate"));
                // ThermalDeteHyst goes to m_byThermalDeteHyst here, not to m_byThermalDeteHyst1 as
                // in the FT1128 set.
                m_byThermalDeteHyst = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ThermalDeteHyst"));

                // These elements are optional, with defaults of 0, 0 and 1.
                if (doc.SelectSingleNode("/UserConfig/SminHyster2") != null)
                    m_bySminHyster2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminHyster2"));
                else
                    m_bySminHyster2 = 0;
                if (doc.SelectSingleNode("/UserConfig/LADelayed2") != null)
                    m_byLADelayed2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LADelayed2"));
                else
                    m_byLADelayed2 = 0;
                if (doc.SelectSingleNode("/UserConfig/RestartPWM2") != null)
                    m_byRestartPWM2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RestartPWM2"));
                else
                    m_byRestartPWM2 = 1;

                // LogEn2 has no presence test, so a file without it sets the flag to 0. It is read
                // last, so any exception earlier in the list leaves the previous flag in place.
                m_byLogEn2 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LogEn2"));

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "App will load default config.", "Exception Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Loads the BELBERO_MV set, the properties ending in 3. The return rules are the same as
        /// for the other Load methods.
        /// </summary>
        public int LoadBELBERO_MVConfig(string strConfigFile)
        {
            int result = 0;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {

                doc.Load(strConfigFile);
                m_ConfigFile = strConfigFile;
                m_byChipType = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ChipTypeSel"));

                // Same rejection rules as the other Load methods. The BELBERO_MV properties,
                // including the seven from CheckFT1007MVRootsExist, keep their old values when the
                // file is refused.
                result = JudgeCurrentChipMode(m_byChipType);
                if (0 != result)
                {
                    MessageBox.Show("please open config file with correct body type.");
                    return result;
                }
                // Apart from SminHyster3, LADelayed3, RestartPWM3 and the seven read by
                // CheckFT1007MVRootsExist, each element here is read without a presence test, so
                // any missing one becomes 0.
                m_byControlMode3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ControlMode3"));
                m_byPCF3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PCF3"));
                m_byGateMode3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/GateMode3"));
                m_byDriveMode3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/DriveMode3"));
                m_bySVPWM3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SVPWM3"));
                m_byGatePwm3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/GatePwm3"));
                m_bySpeedCtrlInput3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SpeedCtrlInput3"));
                m_byVSpeedRangeSet3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VSpeedRangeSet3"));
                m_byClockCtrl3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ClockCtrl3"));
                m_bySkewSet3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SkewSet3"));
                m_byHysterSel3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HysterSel3"));
                m_bySminDuty3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminDuty3"));
                m_bySminMode3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminMode3"));
                m_byPWMResetEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PWMResetEn3"));
                m_byILimitCtrl3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitCtrl3"));
                m_byValueSet3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ValueSet3"));
                m_byInterILimitVal3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/InterILimitVal3"));
                m_byILimitMode3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitMode3"));
                m_byILimitSkew3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitSkew3"));
                m_byOCPEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OCPEn3"));
                m_byOPCValue3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OPCValue3"));
                m_byOCPRestartEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OCPRestartEn3"));
                m_byUVEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/UVEn3"));
                m_byUVStallEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/UVStallEn3"));
                m_byOCPAndUVDelay3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OCPAndUVDelay3"));
                m_byShortDelay3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ShortDelay3"));
                m_byPolePairs3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PolePairs3"));
                m_byHallTypeExtSel3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallTypeExtSel3"));
                m_byHallRev3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallRev3"));
                m_byHallAngle3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallAngle3"));
                m_byHallType3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallType3"));
                m_byHallFilter3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallFilter3"));
                m_byVWSwap3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VWSwap3"));
                m_byHBAndHCSwap3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HBAndHCSwap3"));
                m_byPreCharge3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PreCharge3"));
                m_byExRPIEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ExRPIEn3"));
                m_byRPIOffsetEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPIOffsetEn3"));
                m_byRPIDuty3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPIDuty3"));
                m_byRPICycle3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPICycle3"));
                m_byStartSkew3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StartSkew3"));
                m_byStartSkewTimes3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StartSkewTimes3"));
                m_byStallDisableEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallDisableEn3"));
                m_byStallCycle3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallCycle3"));
                m_byStallDelay3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallDelay3"));
                m_byStallRebootEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallRebootEn3"));
                m_byStallRebootMode3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallRebootMode3"));
                m_byLACtrlByIsense3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LACtrlByIsense3"));
                m_byExtLAFixedEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ExtLAFixedEn3"));
                m_byLAFixedEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LAFixedEn3"));
                m_byLAMin3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LAMin3"));
                m_byIDCMin3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/IDCMin3"));
                m_byLAMax3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LAMax3"));
                m_byIDCStep3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/IDCStep3"));
                // Follows the float rules of ReadXMLFloatValue: a missing VSP3 gives 0, and an
                // empty one throws into the catch.
                m_fVSP3 = ReadXMLFloatValue((XmlElement)doc.SelectSingleNode("/UserConfig/VSP3"));//float
                m_byTsdEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/TsdEn3"));
                m_byFREx3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FREx3"));
                m_byFRDelSet3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FRDelSet3"));
                m_byFRDelay3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FRDelay3"));
                m_byCL100Rpm3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/CL100Rpm3"));
                m_byBrakeSet3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/BrakeSet3"));
                m_byBrakeSpeed3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/BrakeSpeed3"));
                m_byFlowSpeed3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FlowSpeed3"));
                m_byDeadZone3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/DeadZone3"));
                m_byFGFlowEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FGFlowEn3"));
                m_byFG3FlowEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FG3FlowEn3"));
                // The element is OtherFGMulDiv3 though the property is m_byOtherFGMD3.
                // SaveBELBERO_MVConfig writes the same element name, so a load after a save
                // round-trips.
                m_byOtherFGMD3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OtherFGMulDiv3"));
                m_byOpGainEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OpGainEn3"));
                m_bySyncRectEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SyncRectEn3"));
                m_byVoltageProtect3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VoltageProtect3"));
                m_bySminMcuSel3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminMcuSel3"));
                m_byVThermalDeteEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VThermalDeteEn3"));
                m_byThermalUpdate3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ThermalUpdate3"));
                m_byThermalDeteHyst3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ThermalDeteHyst3"));
                m_byVRange3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VRange3"));
                m_byVLow3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VLow3"));
                m_byCloseLoopHysterSel3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/CloseLoopHysterSel3"));
                m_byVLowDuty3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VLowDuty3"));
                m_byCloseLoopSminMode3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/CloseLoopSminMode3"));
                m_byKp3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/Kp3"));
                m_byKi3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/Ki3"));
                m_byPiUpdate3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PiUpdate3"));
                m_byPiRation3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PiRation3"));
                m_byClockCoffeSet3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ClkCoffeSet3"));
                // LogEn3 is read before the optional elements here. If a later read throws, the
                // flag has already changed while the optional elements and the seven Hall and
                // output settings have not.
                m_byLogEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LogEn3"));

                // These elements are optional, with defaults of 0, 0 and 1.
                if (doc.SelectSingleNode("/UserConfig/SminHyster3") != null)
                    m_bySminHyster3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminHyster3"));
                else
                    m_bySminHyster3 = 0;
                if (doc.SelectSingleNode("/UserConfig/LADelayed3") != null)
                    m_byLADelayed3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LADelayed3"));
                else
                    m_byLADelayed3 = 0;

                if (doc.SelectSingleNode("/UserConfig/RestartPWM3") != null)
                    m_byRestartPWM3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RestartPWM3"));
                else
                    m_byRestartPWM3 = 1;

                // This reads seven more Hall and output settings, each defaulting when its element
                // is missing.
                CheckFT1007MVRootsExist(strConfigFile);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "App will load default config.", "Exception Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                result = 1;
            }
            return result;

        }

        /// <summary>
        /// Unlike the other two Check methods, this one reads each value itself when its element is
        /// present and sets the default otherwise, so it does not depend on earlier reads. It
        /// parses the file again from the path. An exception from that parse or from a malformed
        /// value reaches LoadBELBERO_MVConfig's catch after the earlier 3-suffixed reads have been
        /// applied.
        /// </summary>
        public void CheckFT1007MVRootsExist(string strConfigFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(strConfigFile);
            // Each block tests presence with one SelectSingleNode call and, when the element is
            // present, selects it again for the read. Empty text in a present element still gives
            // 0 through strToInt.
            bool bGetRoot = (doc.SelectSingleNode("/UserConfig/HallSigFil3") == null) ? false : true;
            if (!bGetRoot) m_byHallSigFil3 = 0;
            else
                m_byHallSigFil3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallSigFil3"));

            bGetRoot = (doc.SelectSingleNode("/UserConfig/HallPPOffset3") == null) ? false : true;
            // HallPPOffset3 is the one default here that is neither 0 nor 1: a file without the
            // element gets 12.
            if (!bGetRoot) m_byHallPPOffset3 = 12;
            else
                m_byHallPPOffset3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallPPOffset3"));

            bGetRoot = (doc.SelectSingleNode("/UserConfig/HallInsenseChg3") == null) ? false : true;
            if (!bGetRoot) m_byHallInsenseChg3 = 0;
            else
                m_byHallInsenseChg3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallInsenseChg3"));

            bGetRoot = (doc.SelectSingleNode("/UserConfig/HallPPOffsetSel3") == null) ? false : true;
            if (!bGetRoot) m_byHallPPOffsetSel3 = 0;
            else
                m_byHallPPOffsetSel3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallPPOffsetSel3"));

            bGetRoot = (doc.SelectSingleNode("/UserConfig/HallPPOffsetDisable3") == null) ? false : true;
            // HallPPOffsetDisable3 defaults to 1, so a file lacking it loads with this setting on,
            // while the other six default to 0.
            if (!bGetRoot) m_byHallPPOffsetDisable3 = 1;
            else
                m_byHallPPOffsetDisable3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallPPOffsetDisable3"));

            bGetRoot = (doc.SelectSingleNode("/UserConfig/HallInsenseEn3") == null) ? false : true;
            if (!bGetRoot) m_byHallInsenseEn3 = 0;
            else
                m_byHallInsenseEn3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HallInsenseEn3"));

            bGetRoot = (doc.SelectSingleNode("/UserConfig/OutputRotate3") == null) ? false : true;
            if (!bGetRoot) m_byOutputRotate3 = 0;
            else
                m_byOutputRotate3 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OutputRotate3"));
                                  
        }

        /// <summary>
        /// Loads the FT3107 set with the same chip check, message boxes and return values as
        /// LoadConfig. Apart from SminHyster4, each element is read without a presence test, so any
        /// missing one becomes 0 with no other default.
        /// </summary>
        public int LoadFT3107Config(string strConfigFile)
        {
            int result = 0;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {

                doc.Load(strConfigFile);
                m_ConfigFile = strConfigFile;
                m_byChipType = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ChipTypeSel"));
                result = JudgeCurrentChipMode(m_byChipType);
                if (0 != result)
                {
                    MessageBox.Show("please open config file with correct body type.");
                    return result;
                }
                m_byCtrlMode4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/CtrlMode4"));
                m_byHSMode4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HSMode4"));
                m_byPCF4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PCF4"));
                m_byDriveMode4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/DriveMode4"));
                m_bySBLDCConfig4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SBLDCConfig4"));
                m_bySBLDCFSlope4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SBLDCFSlope4"));
                m_bySBLDCRSlope4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SBLDCRSlope4"));
                m_byPWMChgSBLDC4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PWMChgSBLDC4"));
                m_bySBLDCNarrow4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SBLDCNarrow4"));
                m_bySBLDCStart4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SBLDCStart4"));
                m_bySineCross4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SineCross4"));
                m_bySingleZCPFreeWheelinge4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SingleZCPFreeWheelinge4"));
                m_byEarlyLimit4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/EarlyLimit4"));
                m_byPWMWideZCP4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PWMWideZCP4"));
                m_byZCPWindowSynct4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ZCPWindowSynct4"));
                m_byGatePWM4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/GatePWM4"));
                m_bySpeedCtrl4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SpeedCtrl4"));
                m_byClockCtrl4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ClockCtrl4"));
                m_byVSpeedRangeSet4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VSpeedRangeSet4"));
                m_bySkewSet4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SkewSet4"));
                m_byHysterSel4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/HysterSel4"));
                m_bySminDuty4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminDuty4"));
                m_bySminMode4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminMode4"));
                m_byPWMResetEn4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PWMResetEn4"));
                m_byStallDisableEn4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallDisableEn4"));
                m_byStallCycle4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallCycle4"));
                m_byStallDelay4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallDelay4"));
                m_byStallReboot4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallReboot4"));
                m_byStallRebootMode4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StallRebootMode4"));
                m_byOCPEn4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OCPEn4"));
                m_byOPCValue4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OPCValue4"));
                m_byOCPRestart4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OCPRestart4"));
                m_byUVEn4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/UVEn4"));
                m_byUVStall4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/UVStall4"));
                m_byILimitCtrl4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitCtrl4"));
                m_byILimitPinSet4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitPinSet4"));
                m_byILimitPin4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitPin4"));
                m_byValueSet4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ValueSet4"));
                m_byInterILimitVal4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/InterILimitVal4"));
                m_byILimitMode4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitMode4"));
                m_byILimitSkew4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ILimitSkew4"));
                m_byRevRotationDet4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RevRotationDet4"));
                m_byFlowSpeed4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FlowSpeed4"));
                m_byExRPI4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ExRPI4"));
                m_byVoltage4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/Voltage4"));
                m_byRPIMode4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPIMode4"));
                m_byOpenLoopMode4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OpenLoopMode4"));
                m_byStartBraShort4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/StartBraShort4"));
                m_byAlignmentTime4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/AlignmentTime4"));
                m_byRPI4SetValue4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPI4SetValue4"));
                m_byRPI3SetValue4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPI3SetValue4"));
                m_byRPI2SetValue4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPI2SetValue4"));
                m_byRPI1SetValue4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPI1SetValue4"));
                m_byRPIOffset4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPIOffset4"));
                m_byRPIAlignOffset4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPIAlignOffset4"));
                m_byRPICycle4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RPICycle4"));
                m_byRSF4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RSF4"));
                m_byTSDEn4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/TSDEn4"));
                m_byFRDelay4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FRDelay4"));
                m_byPolePairs4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PolePairs4"));
                m_byCL100RPM4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/CL100RPM4"));
                m_byBrakeSet4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/BrakeSet4"));
                m_byBrakeSpeed4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/BrakeSpeed4"));
                m_byDeadZone4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/DeadZone4"));
                m_byFGMD4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FGMD4"));
                m_byRDDelay4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RDDelay4"));
                m_byFGAfterRDOutput4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FGAfterRDOutput4"));
                m_byRDMode4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/RDMode4"));
                m_byOPGainEn4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/OPGainEn4"));
                m_bySyncRectEn4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SyncRectEn4"));
                m_byFREx4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FREx4"));
                m_byIntRSel4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/IntRSel4"));
                m_byDualStart4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/DualStart4"));
                m_byFGRDPue4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/FGRDPue4"));
                m_byVRange4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VRange4"));
                m_byVLow4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VLow4"));
                m_byCloseLoopHysterSel4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/CloseLoopHysterSel4"));
                m_byVLowDuty4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/VLowDuty4"));
                m_byCloseLoopSminMode4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/CloseLoopSminMode4"));
                m_byKp4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/Kp4"));
                m_byKi4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/Ki4"));
                m_byPiUpdate4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PiUpdate4"));
                m_byPiRation4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/PiRation4"));
                m_byClockCoffeSet4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/ClkCoffeSet4"));
                // The element LAFixedEn4 feeds m_byLAFixed4, and SaveFT3107Config writes that
                // property back under the same element name.
                m_byLAFixed4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LAFixedEn4"));                
                m_byLAMin4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LAMin4"));
                m_byIDCMin4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/IDCMin4"));
                m_byLAMax4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LAMax4"));
                m_byIDCStep4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/IDCStep4"));
                m_fVSP4 = ReadXMLFloatValue((XmlElement)doc.SelectSingleNode("/UserConfig/VSP4"));//float
                
                // Only SminHyster4 is optional here, with a default of 0.
                if (doc.SelectSingleNode("/UserConfig/SminHyster4") != null)
                    m_bySminHyster4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/SminHyster4"));
                else
                    m_bySminHyster4 = 0;
                // LogEn4 is read last and without a presence test, so a missing element sets the
                // flag to 0.
                m_byLogEn4 = ReadXMLByteValue((XmlElement)doc.SelectSingleNode("/UserConfig/LogEn4"));
                
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "App will load default config.", "Exception Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                result = 1;
            }
            return result;
        }
    
        /// <summary>
        /// Appends to root a new child element named strKeyName whose text is the decimal form of
        /// the value. Byte properties select this int overload, since int is the better conversion
        /// target than float, and the value is widened, so 200 is written as 200. Elements appear
        /// in the file in call order, and loading finds them by name, so order does not affect
        /// reading.
        /// </summary>
        public void WriteXMLIntValue(XmlDocument doc, XmlElement root, string strKeyName, int iValue)
        {
            XmlElement element = doc.CreateElement(strKeyName);
            element.InnerText = iValue.ToString();
            root.AppendChild(element);
        }
        /// <summary>
        /// An overload with the same name that writes a float with ToString in the current culture.
        /// SaveFT1007S1Config's call for VSP lands here and produces the same text as
        /// WriteXMLFloatValue would.
        /// </summary>
        public void WriteXMLIntValue(XmlDocument doc, XmlElement root, string strKeyName, float fValue)
        {
            XmlElement element = doc.CreateElement(strKeyName);
            element.InnerText = fValue.ToString();
            root.AppendChild(element);
        }
        /// <summary>
        /// Used for LATotal, VSP3 and VSP4. ToString follows the current culture, so 1.5 becomes
        /// 1,5 under a culture with a comma separator. ReadXMLFloatValue parses with the same
        /// culture, so a value round-trips when the culture is the same at save and load.
        /// </summary>
        public void WriteXMLFloatValue(XmlDocument doc, XmlElement root, string strKeyName, float fValue)
        {
            XmlElement element = doc.CreateElement(strKeyName);
            element.InnerText = fValue.ToString();
            root.AppendChild(element);
        }
        /// <summary>
        /// Sets strValue as the element text, and markup characters such as &lt; and &amp; are
        /// escaped when the document is saved. ReadXMLStringValue returns the same text on reading.
        /// </summary>
        public void WriteXMLStringValue(XmlDocument doc, XmlElement root, string strKeyName, string strValue)
        {
            XmlElement element = doc.CreateElement(strKeyName);
            element.InnerText = strValue;
            root.AppendChild(element);
        }

        /// <summary>
        /// Writes LoadConfig's set to strCfgFileName in a document built from scratch: the
        /// UserConfig root, then one element per property in the order below. It returns 0, or 1
        /// for any exception, with no message shown. m_ConfigFile changes to the new path before
        /// anything can fail, so a failed save still leaves it pointing at the target.
        /// </summary>
        public int SaveConfig(string strCfgFileName)
        {
            int result = 0;
            XmlDocument doc = new XmlDocument();
            try
            {
                XmlElement root = null;

                m_ConfigFile = strCfgFileName;

                doc.RemoveAll();
                root = doc.CreateElement("UserConfig");
                
                // ChipTypeSel takes m_byChipType, the type last read from a file, not
                // m_byCurrentChipMode. Saving before any load writes 0.
                WriteXMLIntValue(doc, root, "ChipTypeSel", m_byChipType);
                WriteXMLIntValue(doc, root, "ZaiBoFreq", m_byZaiBoFreq);
                WriteXMLIntValue(doc, root, "HighSpeed", m_byHighSpeed);
                WriteXMLIntValue(doc, root, "FgRd", m_byFgRdCfg);
                WriteXMLIntValue(doc, root, "FGMulDiv", m_byFGMulDiv);                
                WriteXMLIntValue(doc, root, "StaticAngle", m_byStaticAngle);
                WriteXMLIntValue(doc, root, "StartLiJu", m_byStartLiJu);
                WriteXMLIntValue(doc, root, "StartFreq", m_byStartFreq);
                WriteXMLIntValue(doc, root, "LockDetectCycleCnt", m_byLockDetectCycleCnt);
                WriteXMLIntValue(doc, root, "LockRestartEn", m_byLockRestartEn);
                WriteXMLIntValue(doc, root, "LockRestartCnt", m_byLockRestartCnt);
                WriteXMLIntValue(doc, root, "JiaSpeed", m_byJiaSpeed);
                WriteXMLIntValue(doc, root, "LeadAngle", m_byLeadAngle);
                WriteXMLIntValue(doc, root, "SMinMode", m_bySMinMode);
                WriteXMLIntValue(doc, root, "SMinDuty", m_bySMinDuty);
                WriteXMLIntValue(doc, root, "UnderVolProtect", m_byUnderVolProtect);
                WriteXMLIntValue(doc, root, "UnderVolLock", m_byUnderVolLock);
                // The five settings that LoadConfig can default are always written, so a file
                // saved here needs none of those defaults on its next load.
                WriteXMLIntValue(doc, root, "StartCycleSel", m_byStartCycleSel);
                WriteXMLIntValue(doc, root, "StartAngleNarrow", m_byStartAngleNarrow);
                WriteXMLIntValue(doc, root, "DualStartEn", m_byDualStartEn);
                WriteXMLIntValue(doc, root, "RevRotationDet", m_byRevRotationDet);
                WriteXMLIntValue(doc, root, "StallZcpWindow", m_byStallZcpWindow);
                WriteXMLIntValue(doc, root, "PwmSampleEn", m_byPwmSampleEn);
                WriteXMLIntValue(doc, root, "LogEn", m_byLogEn);

                // The root joins the document only after its children are appended, and Save then
                // writes the whole tree.
                doc.AppendChild(root);
                // Save replaces an existing file and throws for an invalid or unwritable path. The
                // bare catch below turns that into 1.
                doc.Save(m_ConfigFile);
            }
            catch
            {
                // Unlike the Load methods, this shows no message box, so callers must check the
                // return value to learn that the save failed.
                result = 1;
            }
            return result;
        }


        /// <summary>
        /// Writes the FT1128 set, every element LoadFT1128Config reads.
        /// </summary>
        public int SaveFT1128Config(string strCfgFileName)
        {
            int result = 0;
            XmlDocument doc = new XmlDocument();
            try
            {
                XmlElement root = null;

                m_ConfigFile = strCfgFileName;

                // Same build-then-save steps as SaveConfig, with the same 0 or 1 result and no
                // message on failure.
                doc.RemoveAll();
                root = doc.CreateElement("UserConfig");

                WriteXMLIntValue(doc, root, "ChipTypeSel", m_byChipType);
                WriteXMLIntValue(doc, root, "ControlMode", m_byControlMode);
                WriteXMLIntValue(doc, root, "PCF", m_byPCF);
                WriteXMLIntValue(doc, root, "DriveMode", m_byDriveMode);
                WriteXMLIntValue(doc, root, "SVPWM", m_bySVPWM);
                WriteXMLIntValue(doc, root, "GatePwm", m_byGatePwm);
                WriteXMLIntValue(doc, root, "SpeedCtrlInput", m_bySpeedCtrlInput);
                WriteXMLIntValue(doc, root, "VSpeedRangeSet", m_byVSpeedRangeSet);
                WriteXMLIntValue(doc, root, "ClockCtrl", m_byClockCtrl);
                WriteXMLIntValue(doc, root, "SkewSet", m_bySkewSet);
                WriteXMLIntValue(doc, root, "EfsSminEn", m_byEfsSminEn);
                WriteXMLIntValue(doc, root, "SminDuty", m_bySminDuty);
                WriteXMLIntValue(doc, root, "SminMode", m_bySminMode);
                WriteXMLIntValue(doc, root, "PWMResetEn", m_byPWMResetEn);
                WriteXMLIntValue(doc, root, "ILimitCtrl", m_byILimitCtrl);
                WriteXMLIntValue(doc, root, "ValueSet", m_byValueSet);
                WriteXMLIntValue(doc, root, "InterILimitVal", m_byInterILimitVal);
                WriteXMLIntValue(doc, root, "ILimitMode", m_byILimitMode);
                WriteXMLIntValue(doc, root, "ILimitSkew", m_byILimitSkew);
                // ILimitPin holds m_byILimitPin and PinSet holds m_byILimitPinSet, the same pairs
                // LoadFT1128Config reads. Both are always written, so CheckFT1128RootsExist finds
                // them on the next load.
                WriteXMLIntValue(doc, root, "ILimitPin", m_byILimitPin);
                WriteXMLIntValue(doc, root, "PinSet", m_byILimitPinSet);
                WriteXMLIntValue(doc, root, "OCPEn", m_byOCPEn);
                WriteXMLIntValue(doc, root, "OPCValue", m_byOPCValue);
                WriteXMLIntValue(doc, root, "OCPRestartEn", m_byOCPRestartEn);
                WriteXMLIntValue(doc, root, "UVEn", m_byUVEn);
                WriteXMLIntValue(doc, root, "UVStallEn", m_byUVStallEn);
                WriteXMLIntValue(doc, root, "OCPAndUVDelay", m_byOCPAndUVDelay);
                WriteXMLIntValue(doc, root, "ShortDelay", m_byShortDelay);
                WriteXMLIntValue(doc, root, "PolePair", m_byPolePair);
                // HallTypeExtSel carries m_byHallTypeExt here. The FT1007S1 save writes the same
                // element name from m_byHallTypeExtSel.
                WriteXMLIntValue(doc, root, "HallTypeExtSel", m_byHallTypeExt);
                WriteXMLIntValue(doc, root, "HallRev", m_byHallRev);
                WriteXMLIntValue(doc, root, "HallAngle", m_byHallAngle);
                WriteXMLIntValue(doc, root, "HallType", m_byHallType);
                WriteXMLIntValue(doc, root, "HallFilter", m_byHallFilter);
                WriteXMLIntValue(doc, root, "VWSwap", m_byVWSwap);
                WriteXMLIntValue(doc, root, "HBAndHCSwap", m_byHBAndHCSwap);
                WriteXMLIntValue(doc, root, "HallInsenseEn", m_byHallInsenseEn);
                WriteXMLIntValue(doc, root, "OutputRotate", m_byOutputRotate);
                WriteXMLIntValue(doc, root, "VoltageSet", m_byVoltageSet);
                WriteXMLIntValue(doc, root, "RPIExtEn", m_byRPIExtEn);
                WriteXMLIntValue(doc, root, "RPIOffsetEn", m_byRPIOffsetEn);
                WriteXMLIntValue(doc, root, "RPIDuty", m_byRPIDuty);
                WriteXMLIntValue(doc, root, "RPICycle", m_byRPICycle);
                WriteXMLIntValue(doc, root, "StartSkew", m_byStartSkew);
                WriteXMLIntValue(doc, root, "StartSkewTimes", m_byStartSkewTimes);
                WriteXMLIntValue(doc, root, "StallDisableEn", m_byStallDisableEn);
                WriteXMLIntValue(doc, root, "StallCycle", m_byStallCycle);
                WriteXMLIntValue(doc, root, "StallDelay", m_byStallDelay);
                WriteXMLIntValue(doc, root, "StallRebootEn", m_byStallRebootEn);
                WriteXMLIntValue(doc, root, "StallRebootMode", m_byStallRebootMode);
                WriteXMLIntValue(doc, root, "LAFixedEn", m_byLAFixedEn);
                WriteXMLIntValue(doc, root, "LAMin", m_byLAMin);
                WriteXMLIntValue(doc, root, "IDCMin", m_byIDCMin);
                WriteXMLIntValue(doc, root, "LAMax", m_byLAMax);
                WriteXMLIntValue(doc, root, "IDCStep", m_byIDCStep);
                // LATotal uses the float writer, so its fractional part survives, in the current
                // culture's format.
                WriteXMLFloatValue(doc, root, "LATotal", m_fLATotal);
                WriteXMLIntValue(doc, root, "OpGainEn", m_byOpGainEn);
                WriteXMLIntValue(doc, root, "TsdEn", m_byTsdEn);
                WriteXMLIntValue(doc, root, "FREx", m_byFREx);
                WriteXMLIntValue(doc, root, "FRDelSet", m_byFRDelSet);
                WriteXMLIntValue(doc, root, "FRDelay", m_byFRDelay);
                WriteXMLIntValue(doc, root, "CL100Rpm", m_byCL100Rpm);
                WriteXMLIntValue(doc, root, "BrakeSet", m_byBrakeSet);
                WriteXMLIntValue(doc, root, "BrakeSpeed", m_byBrakeSpeed);
                WriteXMLIntValue(doc, root, "FlowSpeed", m_byFlowSpeed);
                WriteXMLIntValue(doc, root, "DeadZone", m_byDeadZone);
                WriteXMLIntValue(doc, root, "FGFlowEn", m_byFGFlowEn);
                WriteXMLIntValue(doc, root, "FG3FlowEn", m_byFG3FlowEn);
                WriteXMLIntValue(doc, root, "OtherFGMulDiv", m_byOtherFGMulDiv);
                WriteXMLIntValue(doc, root, "RdDelay", m_byRdDelay);
                WriteXMLIntValue(doc, root, "SyncRectEn", m_bySyncRectEn);
                WriteXMLIntValue(doc, root, "VoltageProtect", m_byVoltageProtect);
                WriteXMLIntValue(doc, root, "SminMcuSel", m_bySminMcuSel);
                WriteXMLIntValue(doc, root, "FgRdPue", m_byFgRdPue);
                // The thermal properties ending in 1 are written under names without the 1,
                // matching what LoadFT1128Config reads.
                WriteXMLIntValue(doc, root, "VThermalDeteEn", m_byVThermalDeteEn1);
                WriteXMLIntValue(doc, root, "ThermalUpdate", m_byThermalUpdate1);
                WriteXMLIntValue(doc, root, "ThermalDeteHyst", m_byThermalDeteHyst1);
                WriteXMLIntValue(doc, root, "VRange", m_byVRange);
                WriteXMLIntValue(doc, root, "VLow", m_byVLow);
                WriteXMLIntValue(doc, root, "HysterSel", m_byHysterSel);
                WriteXMLIntValue(doc, root, "VLowDuty", m_byVLowDuty);
                WriteXMLIntValue(doc, root, "CloseLoopSminMode", m_byCloseLoopSminMode);
                WriteXMLIntValue(doc, root, "Kp", m_byKp);
                WriteXMLIntValue(doc, root, "Ki", m_byKi);
                WriteXMLIntValue(doc, root, "PiUpdate", m_byPiUpdate);
                WriteXMLIntValue(doc, root, "PiRation", m_byPiRation);
                WriteXMLIntValue(doc, root, "ClkCoffeSet", m_byClockCoffeSet);
                // LogEn and the three optional elements are written last. Because they are always
                // written, the defaults in LoadFT1128Config apply only to files that lack them.
                WriteXMLIntValue(doc, root, "LogEn", m_byLogEn);
                WriteXMLIntValue(doc, root, "SminHyster", m_bySminHyster);
                WriteXMLIntValue(doc, root, "LADelayed", m_byLADelayed);
                WriteXMLIntValue(doc, root, "RestartPWM", m_byRestartPWM);

                doc.AppendChild(root);
                doc.Save(m_ConfigFile);
            }
            catch
            {
                result = 1;
            }
            return result;
        }


        /// <summary>
        /// Writes the FT1007S1 set, the optional elements SminHyster2, LADelayed2 and RestartPWM2
        /// included.
        /// </summary>
        public int SaveFT1007S1Config(string strCfgFileName)
        {
            int result = 0;
            XmlDocument doc = new XmlDocument();
            try
            {
                XmlElement root = null;

                m_ConfigFile = strCfgFileName;

                // Same build-then-save steps as SaveConfig, with the same 0 or 1 result and no
                // message on failure.
                doc.RemoveAll();
                root = doc.CreateElement("UserConfig");

                WriteXMLIntValue(doc, root, "ChipTypeSel", m_byChipType);
                WriteXMLIntValue(doc, root, "PCF2", m_byPCF2);
                WriteXMLIntValue(doc, root, "DriveMode2", m_byDriveMode2);
                WriteXMLIntValue(doc, root, "SminDuty2", m_bySminDuty2);
                WriteXMLIntValue(doc, root, "ExRPIEn", m_byExRPIEn);
                WriteXMLIntValue(doc, root, "RPIDuty2", m_byRPIDuty2);
                WriteXMLIntValue(doc, root, "HallTypeExtSel", m_byHallTypeExtSel);
                WriteXMLIntValue(doc, root, "HallRev2", m_byHallRev2);
                WriteXMLIntValue(doc, root, "HallAngle2", m_byHallAngle2);
                WriteXMLIntValue(doc, root, "HallType2", m_byHallType2);
                WriteXMLIntValue(doc, root, "VWSwap2", m_byVWSwap2);
                WriteXMLIntValue(doc, root, "HBAndHCSwap2", m_byHBAndHCSwap2);
                WriteXMLIntValue(doc, root, "ILimitCtrl2", m_byILimitCtrl2);
                WriteXMLIntValue(doc, root, "ILimitMode2", m_byILimitMode2);
                WriteXMLIntValue(doc, root, "OCPEn2", m_byOCPEn2);
                WriteXMLIntValue(doc, root, "OPCValue2", m_byOPCValue2);
                WriteXMLIntValue(doc, root, "StallCycle2", m_byStallCycle2);
                WriteXMLIntValue(doc, root, "StallDelay2", m_byStallDelay2);
                WriteXMLIntValue(doc, root, "ExtLaFixedEn", m_byExtLaFixedEn);
                WriteXMLIntValue(doc, root, "LAFixedEn2", m_byLAFixedEn2);
                WriteXMLIntValue(doc, root, "LAMin2", m_byLAMin2);
                WriteXMLIntValue(doc, root, "LAMax2", m_byLAMax2);
                WriteXMLIntValue(doc, root, "IDCStep2", m_byIDCStep2);
                // m_byVSP is a float, so this call resolves to the float overload of
                // WriteXMLIntValue and keeps the fractional part; the int overload cannot take a
                // float without a cast.
                WriteXMLIntValue(doc, root, "VSP", m_byVSP);
                WriteXMLIntValue(doc, root, "FG3FlowEn2", m_byFG3FlowEn2);
                WriteXMLIntValue(doc, root, "FREx2", m_byFREx2);
                WriteXMLIntValue(doc, root, "VthermalDeteEn", m_byVthermalDeteEn);
                WriteXMLIntValue(doc, root, "VthermalUpdate", m_byVthermalUpdate);
                WriteXMLIntValue(doc, root, "ThermalDeteHyst", m_byThermalDeteHyst);
                // LogEn2 is written before the three optional elements. Reading finds each by
                // name, so this order has no effect on loading.
                WriteXMLIntValue(doc, root, "LogEn2", m_byLogEn2);
                WriteXMLIntValue(doc, root, "SminHyster2", m_bySminHyster2);
                WriteXMLIntValue(doc, root, "LADelayed2", m_byLADelayed2);
                WriteXMLIntValue(doc, root, "RestartPWM2", m_byRestartPWM2);
                
                doc.AppendChild(root);
                doc.Save(m_ConfigFile);
            }
            catch
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Writes the BELBERO_MV set, VSP3, the optional elements and the seven Hall and output
        /// settings read by CheckFT1007MVRootsExist included.
        /// </summary>
        public int SaveBELBERO_MVConfig(string strCfgFileName)
        {
            int result = 0;
            XmlDocument doc = new XmlDocument();
            try
            {
                XmlElement root = null;

                m_ConfigFile = strCfgFileName;

                // Same build-then-save steps as SaveConfig, with the same 0 or 1 result and no
                // message on failure.
                doc.RemoveAll();
                root = doc.CreateElement("UserConfig");

                WriteXMLIntValue(doc, root, "ChipTypeSel", m_byChipType);
                WriteXMLIntValue(doc, root, "ControlMode3", m_byControlMode3);
                WriteXMLIntValue(doc, root, "PCF3", m_byPCF3);
                WriteXMLIntValue(doc, root, "GateMode3", m_byGateMode3);
                WriteXMLIntValue(doc, root, "DriveMode3", m_byDriveMode3);
                WriteXMLIntValue(doc, root, "SVPWM3", m_bySVPWM3);
                WriteXMLIntValue(doc, root, "GatePwm3", m_byGatePwm3);
                WriteXMLIntValue(doc, root, "SpeedCtrlInput3", m_bySpeedCtrlInput3);
                WriteXMLIntValue(doc, root, "VSpeedRangeSet3", m_byVSpeedRangeSet3);
                WriteXMLIntValue(doc, root, "ClockCtrl3", m_byClockCtrl3);
                WriteXMLIntValue(doc, root, "SkewSet3", m_bySkewSet3);
                WriteXMLIntValue(doc, root, "HysterSel3", m_byHysterSel3);
                WriteXMLIntValue(doc, root, "SminDuty3", m_bySminDuty3);
                WriteXMLIntValue(doc, root, "SminMode3", m_bySminMode3);
                WriteXMLIntValue(doc, root, "PWMResetEn3", m_byPWMResetEn3);
                WriteXMLIntValue(doc, root, "ILimitCtrl3", m_byILimitCtrl3);
                WriteXMLIntValue(doc, root, "ValueSet3", m_byValueSet3);
                WriteXMLIntValue(doc, root, "InterILimitVal3", m_byInterILimitVal3);
                WriteXMLIntValue(doc, root, "ILimitMode3", m_byILimitMode3);
                WriteXMLIntValue(doc, root, "ILimitSkew3", m_byILimitSkew3);
                WriteXMLIntValue(doc, root, "OCPEn3", m_byOCPEn3);
                WriteXMLIntValue(doc, root, "OPCValue3", m_byOPCValue3);
                WriteXMLIntValue(doc, root, "OCPRestartEn3", m_byOCPRestartEn3);
                WriteXMLIntValue(doc, root, "UVEn3", m_byUVEn3);
                WriteXMLIntValue(doc, root, "UVStallEn3", m_byUVStallEn3);
                WriteXMLIntValue(doc, root, "OCPAndUVDelay3", m_byOCPAndUVDelay3);
                WriteXMLIntValue(doc, root, "ShortDelay3", m_byShortDelay3);
                WriteXMLIntValue(doc, root, "PolePairs3", m_byPolePairs3);
                WriteXMLIntValue(doc, root, "HallTypeExtSel3", m_byHallTypeExtSel3);
                WriteXMLIntValue(doc, root, "HallRev3", m_byHallRev3);
                WriteXMLIntValue(doc, root, "HallAngle3", m_byHallAngle3);
                WriteXMLIntValue(doc, root, "HallType3", m_byHallType3);
                WriteXMLIntValue(doc, root, "HallFilter3", m_byHallFilter3);
                WriteXMLIntValue(doc, root, "VWSwap3", m_byVWSwap3);
                WriteXMLIntValue(doc, root, "HBAndHCSwap3", m_byHBAndHCSwap3);
                WriteXMLIntValue(doc, root, "PreCharge3", m_byPreCharge3);
                WriteXMLIntValue(doc, root, "ExRPIEn3", m_byExRPIEn3);
                WriteXMLIntValue(doc, root, "RPIOffsetEn3", m_byRPIOffsetEn3);
                WriteXMLIntValue(doc, root, "RPIDuty3", m_byRPIDuty3);
                WriteXMLIntValue(doc, root, "RPICycle3", m_byRPICycle3);
                WriteXMLIntValue(doc, root, "StartSkew3", m_byStartSkew3);
                WriteXMLIntValue(doc, root, "StartSkewTimes3", m_byStartSkewTimes3);
                WriteXMLIntValue(doc, root, "StallDisableEn3", m_byStallDisableEn3);
                WriteXMLIntValue(doc, root, "StallCycle3", m_byStallCycle3);
                WriteXMLIntValue(doc, root, "StallDelay3", m_byStallDelay3);
                WriteXMLIntValue(doc, root, "StallRebootEn3", m_byStallRebootEn3);
                WriteXMLIntValue(doc, root, "StallRebootMode3", m_byStallRebootMode3);
                WriteXMLIntValue(doc, root, "LACtrlByIsense3", m_byLACtrlByIsense3);
                WriteXMLIntValue(doc, root, "ExtLAFixedEn3", m_byExtLAFixedEn3);
                WriteXMLIntValue(doc, root, "LAFixedEn3", m_byLAFixedEn3);
                WriteXMLIntValue(doc, root, "LAMin3", m_byLAMin3);
                WriteXMLIntValue(doc, root, "IDCMin3", m_byIDCMin3);
                WriteXMLIntValue(doc, root, "LAMax3", m_byLAMax3);
                WriteXMLIntValue(doc, root, "IDCStep3", m_byIDCStep3);
                // VSP3 uses the float writer, matching the ReadXMLFloatValue call in
                // LoadBELBERO_MVConfig.
                WriteXMLFloatValue(doc, root, "VSP3", m_fVSP3);
                WriteXMLIntValue(doc, root, "TsdEn3", m_byTsdEn3);
                WriteXMLIntValue(doc, root, "FREx3", m_byFREx3);
                WriteXMLIntValue(doc, root, "FRDelSet3", m_byFRDelSet3);
                WriteXMLIntValue(doc, root, "FRDelay3", m_byFRDelay3);
                WriteXMLIntValue(doc, root, "CL100Rpm3", m_byCL100Rpm3);
                WriteXMLIntValue(doc, root, "BrakeSet3", m_byBrakeSet3);
                WriteXMLIntValue(doc, root, "BrakeSpeed3", m_byBrakeSpeed3);
                WriteXMLIntValue(doc, root, "FlowSpeed3", m_byFlowSpeed3);
                WriteXMLIntValue(doc, root, "DeadZone3", m_byDeadZone3);
                WriteXMLIntValue(doc, root, "FGFlowEn3", m_byFGFlowEn3);
                WriteXMLIntValue(doc, root, "FG3FlowEn3", m_byFG3FlowEn3);
                // The element is named OtherFGMulDiv3 although the property is m_byOtherFGMD3, the
                // pair LoadBELBERO_MVConfig expects.
                WriteXMLIntValue(doc, root, "OtherFGMulDiv3", m_byOtherFGMD3);
                WriteXMLIntValue(doc, root, "OpGainEn3", m_byOpGainEn3);
                WriteXMLIntValue(doc, root, "SyncRectEn3", m_bySyncRectEn3);
                WriteXMLIntValue(doc, root, "VoltageProtect3", m_byVoltageProtect3);
                WriteXMLIntValue(doc, root, "SminMcuSel3", m_bySminMcuSel3);
                WriteXMLIntValue(doc, root, "VThermalDeteEn3", m_byVThermalDeteEn3);
                WriteXMLIntValue(doc, root, "ThermalUpdate3", m_byThermalUpdate3);
                WriteXMLIntValue(doc, root, "ThermalDeteHyst3", m_byThermalDeteHyst3);
                WriteXMLIntValue(doc, root, "VRange3", m_byVRange3);
                WriteXMLIntValue(doc, root, "VLow3", m_byVLow3);
                WriteXMLIntValue(doc, root, "CloseLoopHysterSel3", m_byCloseLoopHysterSel3);
                WriteXMLIntValue(doc, root, "VLowDuty3", m_byVLowDuty3);
                WriteXMLIntValue(doc, root, "CloseLoopSminMode3", m_byCloseLoopSminMode3);
                WriteXMLIntValue(doc, root, "Kp3", m_byKp3);
                WriteXMLIntValue(doc, root, "Ki3", m_byKi3);
                WriteXMLIntValue(doc, root, "PiUpdate3", m_byPiUpdate3);
                WriteXMLIntValue(doc, root, "PiRation3", m_byPiRation3);
                WriteXMLIntValue(doc, root, "ClkCoffeSet3", m_byClockCoffeSet3);
                WriteXMLIntValue(doc, root, "LogEn3", m_byLogEn3);
                WriteXMLIntValue(doc, root, "SminHyster3", m_bySminHyster3);
                WriteXMLIntValue(doc, root, "LADelayed3", m_byLADelayed3);
                WriteXMLIntValue(doc, root, "RestartPWM3", m_byRestartPWM3);
                // The seven settings from CheckFT1007MVRootsExist are written last. A file saved
                // here therefore carries all seven, and the next load reads them instead of taking
                // defaults.
                WriteXMLIntValue(doc, root, "HallSigFil3", m_byHallSigFil3);
                WriteXMLIntValue(doc, root, "HallPPOffset3", m_byHallPPOffset3);
                WriteXMLIntValue(doc, root, "HallInsenseChg3", m_byHallInsenseChg3);
                WriteXMLIntValue(doc, root, "HallPPOffsetSel3", m_byHallPPOffsetSel3);
                WriteXMLIntValue(doc, root, "HallInsenseEn3", m_byHallInsenseEn3);
                WriteXMLIntValue(doc, root, "HallPPOffsetDisable3", m_byHallPPOffsetDisable3);
                WriteXMLIntValue(doc, root, "OutputRotate3", m_byOutputRotate3);

                doc.AppendChild(root);
                doc.Save(m_ConfigFile);
            }
            catch
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Writes the FT3107 set, SminHyster4 included.
        /// </summary>
        public int SaveFT3107Config(string strCfgFileName)
        {
            int result = 0;
            XmlDocument doc = new XmlDocument();
            try
            {
                XmlElement root = null;

                m_ConfigFile = strCfgFileName;

                // Same build-then-save steps as SaveConfig, with the same 0 or 1 result and no
                // message on failure.
                doc.RemoveAll();
                root = doc.CreateElement("UserConfig");

                WriteXMLIntValue(doc, root, "ChipTypeSel", m_byChipType);
                WriteXMLIntValue(doc, root, "CtrlMode4", m_byCtrlMode4);
                WriteXMLIntValue(doc, root, "HSMode4", m_byHSMode4);
                WriteXMLIntValue(doc, root, "PCF4", m_byPCF4);
                WriteXMLIntValue(doc, root, "DriveMode4", m_byDriveMode4);
                WriteXMLIntValue(doc, root, "SBLDCConfig4", m_bySBLDCConfig4);
                WriteXMLIntValue(doc, root, "SBLDCFSlope4", m_bySBLDCFSlope4);
                WriteXMLIntValue(doc, root, "SBLDCRSlope4", m_bySBLDCRSlope4);
                WriteXMLIntValue(doc, root, "PWMChgSBLDC4", m_byPWMChgSBLDC4);
                WriteXMLIntValue(doc, root, "SBLDCNarrow4", m_bySBLDCNarrow4);
                WriteXMLIntValue(doc, root, "SBLDCStart4", m_bySBLDCStart4);
                WriteXMLIntValue(doc, root, "SineCross4", m_bySineCross4);
                WriteXMLIntValue(doc, root, "SingleZCPFreeWheelinge4", m_bySingleZCPFreeWheelinge4);
                WriteXMLIntValue(doc, root, "EarlyLimit4", m_byEarlyLimit4);
                WriteXMLIntValue(doc, root, "PWMWideZCP4", m_byPWMWideZCP4);
                WriteXMLIntValue(doc, root, "ZCPWindowSynct4", m_byZCPWindowSynct4);
                WriteXMLIntValue(doc, root, "GatePWM4", m_byGatePWM4);
                WriteXMLIntValue(doc, root, "SpeedCtrl4", m_bySpeedCtrl4);
                WriteXMLIntValue(doc, root, "ClockCtrl4", m_byClockCtrl4);
                WriteXMLIntValue(doc, root, "VSpeedRangeSet4", m_byVSpeedRangeSet4);
                WriteXMLIntValue(doc, root, "SkewSet4", m_bySkewSet4);
                WriteXMLIntValue(doc, root, "HysterSel4", m_byHysterSel4);
                WriteXMLIntValue(doc, root, "SminDuty4", m_bySminDuty4);
                WriteXMLIntValue(doc, root, "SminMode4", m_bySminMode4);
                WriteXMLIntValue(doc, root, "PWMResetEn4", m_byPWMResetEn4);
                WriteXMLIntValue(doc, root, "StallDisableEn4", m_byStallDisableEn4);
                WriteXMLIntValue(doc, root, "StallCycle4", m_byStallCycle4);
                WriteXMLIntValue(doc, root, "StallDelay4", m_byStallDelay4);
                WriteXMLIntValue(doc, root, "StallReboot4", m_byStallReboot4);
                WriteXMLIntValue(doc, root, "StallRebootMode4", m_byStallRebootMode4);
                WriteXMLIntValue(doc, root, "OCPEn4", m_byOCPEn4);
                WriteXMLIntValue(doc, root, "OPCValue4", m_byOPCValue4);
                WriteXMLIntValue(doc, root, "OCPRestart4", m_byOCPRestart4);
                WriteXMLIntValue(doc, root, "UVEn4", m_byUVEn4);
                WriteXMLIntValue(doc, root, "UVStall4", m_byUVStall4);
                WriteXMLIntValue(doc, root, "ILimitCtrl4", m_byILimitCtrl4);
                WriteXMLIntValue(doc, root, "ILimitPinSet4", m_byILimitPinSet4);
                WriteXMLIntValue(doc, root, "ILimitPin4", m_byILimitPin4);
                WriteXMLIntValue(doc, root, "ValueSet4", m_byValueSet4);
                WriteXMLIntValue(doc, root, "InterILimitVal4", m_byInterILimitVal4);
                WriteXMLIntValue(doc, root, "ILimitMode4", m_byILimitMode4);
                WriteXMLIntValue(doc, root, "ILimitSkew4", m_byILimitSkew4);
                WriteXMLIntValue(doc, root, "RevRotationDet4", m_byRevRotationDet4);
                WriteXMLIntValue(doc, root, "FlowSpeed4", m_byFlowSpeed4);
                WriteXMLIntValue(doc, root, "ExRPI4", m_byExRPI4);
                WriteXMLIntValue(doc, root, "Voltage4", m_byVoltage4);
                WriteXMLIntValue(doc, root, "RPIMode4", m_byRPIMode4);
                WriteXMLIntValue(doc, root, "OpenLoopMode4", m_byOpenLoopMode4);
                WriteXMLIntValue(doc, root, "StartBraShort4", m_byStartBraShort4);
                WriteXMLIntValue(doc, root, "AlignmentTime4", m_byAlignmentTime4);
                WriteXMLIntValue(doc, root, "RPI4SetValue4", m_byRPI4SetValue4);
                WriteXMLIntValue(doc, root, "RPI3SetValue4", m_byRPI3SetValue4);
                WriteXMLIntValue(doc, root, "RPI2SetValue4", m_byRPI2SetValue4);
                WriteXMLIntValue(doc, root, "RPI1SetValue4", m_byRPI1SetValue4);
                WriteXMLIntValue(doc, root, "RPIOffset4", m_byRPIOffset4);
                WriteXMLIntValue(doc, root, "RPIAlignOffset4", m_byRPIAlignOffset4);
                WriteXMLIntValue(doc, root, "RPICycle4", m_byRPICycle4);
                WriteXMLIntValue(doc, root, "RSF4", m_byRSF4);
                WriteXMLIntValue(doc, root, "TSDEn4", m_byTSDEn4);
                WriteXMLIntValue(doc, root, "FRDelay4", m_byFRDelay4);
                WriteXMLIntValue(doc, root, "PolePairs4", m_byPolePairs4);
                WriteXMLIntValue(doc, root, "CL100RPM4", m_byCL100RPM4);
                WriteXMLIntValue(doc, root, "BrakeSet4", m_byBrakeSet4);
                WriteXMLIntValue(doc, root, "BrakeSpeed4", m_byBrakeSpeed4);
                WriteXMLIntValue(doc, root, "DeadZone4", m_byDeadZone4);
                WriteXMLIntValue(doc, root, "FGMD4", m_byFGMD4);
                WriteXMLIntValue(doc, root, "RDDelay4", m_byRDDelay4);
                WriteXMLIntValue(doc, root, "FGAfterRDOutput4", m_byFGAfterRDOutput4);
                WriteXMLIntValue(doc, root, "RDMode4", m_byRDMode4);
                WriteXMLIntValue(doc, root, "OPGainEn4", m_byOPGainEn4);
                WriteXMLIntValue(doc, root, "SyncRectEn4", m_bySyncRectEn4);
                WriteXMLIntValue(doc, root, "FREx4", m_byFREx4);
                WriteXMLIntValue(doc, root, "IntRSel4", m_byIntRSel4);
                WriteXMLIntValue(doc, root, "DualStart4", m_byDualStart4);
                WriteXMLIntValue(doc, root, "FGRDPue4", m_byFGRDPue4);
                WriteXMLIntValue(doc, root, "VRange4", m_byVRange4);
                WriteXMLIntValue(doc, root, "VLow4", m_byVLow4);
                WriteXMLIntValue(doc, root, "CloseLoopHysterSel4", m_byCloseLoopHysterSel4);
                WriteXMLIntValue(doc, root, "VLowDuty4", m_byVLowDuty4);
                WriteXMLIntValue(doc, root, "CloseLoopSminMode4", m_byCloseLoopSminMode4);
                WriteXMLIntValue(doc, root, "Kp4", m_byKp4);
                WriteXMLIntValue(doc, root, "Ki4", m_byKi4);
                WriteXMLIntValue(doc, root, "PiUpdate4", m_byPiUpdate4);
                WriteXMLIntValue(doc, root, "PiRation4", m_byPiRation4);
                WriteXMLIntValue(doc, root, "ClkCoffeSet4", m_byClockCoffeSet4);
                // m_byLAFixed4 is stored under LAFixedEn4, the name LoadFT3107Config reads.
                WriteXMLIntValue(doc, root, "LAFixedEn4", m_byLAFixed4);
                WriteXMLIntValue(doc, root, "LAMin4", m_byLAMin4);
                WriteXMLIntValue(doc, root, "IDCMin4", m_byIDCMin4);
                WriteXMLIntValue(doc, root, "LAMax4", m_byLAMax4);
                WriteXMLIntValue(doc, root, "IDCStep4", m_byIDCStep4);
                // VSP4 uses the float writer, so its fractional part survives in the current
                // culture's format.
                WriteXMLFloatValue(doc, root, "VSP4", m_fVSP4);
                WriteXMLIntValue(doc, root, "LogEn4", m_byLogEn4);
                // SminHyster4 is always written, so the default of 0 in LoadFT3107Config applies
                // only to files that lack the element.
                WriteXMLIntValue(doc, root, "SminHyster4", m_bySminHyster4);
                
                doc.AppendChild(root);
                doc.Save(m_ConfigFile);
            }
            catch
            {
                result = 1;
            }
            return result;
        }

       
        /// <summary>
        /// Returns 0 for an empty string and otherwise the result of Int32.Parse. Parse follows the
        /// current culture, accepts surrounding whitespace and a leading sign, throws
        /// FormatException for text such as 1.5 or 0x10, and throws OverflowException beyond the
        /// int range. A null string throws NullReferenceException at the Length test.
        /// </summary>
        public int strToInt(string strVal)
        {
            if (strVal.Length <= 0)
                return 0;
            else
                return Int32.Parse(strVal);
        }

        public float ReadXMLFloatValue(XmlElement root)
        {
            float result = 0;

            if (root != null)
            {
                result = (float)Convert.ToDouble(root.InnerText);
            }

            return result;
        }

        /// <summary>
        /// A null root gives 0, so a missing element and one whose text is 0 look the same here.
        /// The Load methods therefore test presence themselves wherever the default is not 0. Text
        /// goes through strToInt, and the int is cast to byte without a range check; in the default
        /// unchecked context, 300 becomes 44 and -1 becomes 255.
        /// </summary>
        public byte ReadXMLByteValue(XmlElement root)
        {
            byte result = 0;
            int iValue = 0;
            if (root != null)
            {
                iValue = strToInt(root.InnerText);
            }
            result = (byte)iValue;
            return result;
        }

        /// <summary>
        /// Works like ReadXMLByteValue but narrows to ushort, so 0 to 65535 pass unchanged and,
        /// unchecked, 70000 becomes 4464. Null or empty input gives 0.
        /// </summary>
        public ushort ReadXMLWordValue(XmlElement root)
        {
            ushort result = 0;
            int iValue = 0;
            if (root != null)
            {
                iValue = strToInt(root.InnerText);
            }
            result = (ushort)(iValue);

            return result;
        }

        /// <summary>
        /// Returns the element's InnerText, which joins the text of all its descendants, or an
        /// empty string for a null element. No trimming is done, so surrounding whitespace is kept.
        /// </summary>
        public string ReadXMLStringValue(XmlElement root)
        {
            string result = "";

            if (root != null)
            {
                result = root.InnerText;
            }
            return result;
        }

        /// <summary>
        /// The path last given to a Load method, a Save method or GetChipTypeFromFile. Each sets it
        /// before touching the file, so it names the last attempted file even when that attempt
        /// failed.
        /// </summary>
        public string m_ConfigFile { get; set; }

        public int m_MapMode { get; set; }
        public uint m_CPIMode { get; set; }
        public uint m_MouseID { get; set; }

        /// <summary>
        /// Set once in the constructor from the application's main window. Replacing it through the
        /// setter does not update m_sMotorParamCfg, which was copied from the original window.
        /// </summary>
        public MainWindow mainWindow { get; set; }

        public ParamStructureDef m_sMotorParamCfg { get; set; }
    }
}
