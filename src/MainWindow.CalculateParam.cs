/*
 * Builds the efuse image that the debugger programs into a motor-driver chip. One partial
 * MainWindow method turns the settings held in m_sMotorParamCfg into the byte array m_byEfuseArr,
 * for whichever of five chips m_byChipMode names. For a full build, each chip branch gets its
 * default image from m_sEfuseObj by calling SetCurrentChipMode, then Init2Defualt1, then copying
 * 512 bytes. It then splits each user setting into bits and stores them one bit per array element
 * at fixed offsets. Every branch ends by writing a six-character ASCII tag, a 16-bit crc16 value,
 * an info-area length and a boot version into offsets 512-525, and by keeping the CRC in
 * m_wTgtSrcCrcVal. Some offsets are read back later in the same branch, so the order of the writes
 * matters.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns false in four cases: byDebugMode is zero, Init2Defualt1 reports a nonzero code,
        /// a lead-angle validation fails (after a message box), or an FT3206 count wraps to zero.
        /// Otherwise it returns true. Mode 4 only clears the direction bit of the image already in
        /// m_byEfuseArr. FT3206 also has modes 1 and 2, which set one or two flags after
        /// InitEfuseBuffer. Any other nonzero mode builds the full image from chip defaults plus
        /// the user settings. A chip mode that matches none of the five branches leaves the array
        /// untouched and still returns true.
        /// </summary>
        private bool CaclulateParam(byte byDebugMode)
        {
            int nRet = 0x00;
            int nIdx = 0x00;
            string strMsg;
            // Scratch bytes shared by many fields; a value only matters until its next assignment.
            // The exception is byTmp9. In the FT1128, MV and FT3107 branches it holds the selected
            // smin mode until the RPI cycle step reads it. In the HV branch it holds the LA
            // minimum instead.
            byte byTmp, byTmp1, byTmp2, byTmp3, byTmp4, byTmp5, byTmp6, byTmp7, byTmp9, byTmp10;
            // Receives the crc16 result for the current image; the zero assigned just before each
            // call is replaced at once.
            ushort wCRCVal;

            // Control mode and drive mode are kept in locals because later steps in the same
            // branch test them again. The control mode picks between speed-control and close-loop
            // sources. In FT3107 the drive mode decides which fields fill offsets 81-89 and
            // whether LA max is written.
            byte byCtrlModeSel, byDriveModeSel;
            // Speed-control input selection. Besides being stored at offset 119, it is tested
            // together with offset 226 to choose between the clock coefficient and the V-low value
            // for offsets 166-173.
            byte bySpeedCtrlSel;
            // Lead-angle fixed flag. In the HV branch it is the external fixed-mode switch; in the
            // MV else-path and in FT3107 it is the ordinary LA fixed enable.
            byte by_Main_LA_Fixed;

            // A zero debug mode is rejected before anything is logged or written, so m_byEfuseArr
            // keeps its previous contents.
            if ( 0x00 == byDebugMode )
            {
                return ( false );
            }
            // Sends the chip mode number plus CR LF to OutputDebugString, which shows which branch
            // is about to run.
            strMsg = "cp:" + m_byChipMode.ToString() + "\r\n";
            OutputDebugString( strMsg );

            // FT3206 branch with four paths: modes 1 and 2 start from InitEfuseBuffer and set only
            // one or two flags, without loading chip defaults. Mode 4 edits the image already
            // present, and every other nonzero mode builds the full image.
            if ( SelectChipDevPage2Window.EFUSE_FT3206 == m_byChipMode )
            {
                if ( byDebugMode == 0x01 )
                {
                    // Mode 1 sets only the direction flag at offset 119, on top of whatever
                    // InitEfuseBuffer leaves in the array.
                    InitEfuseBuffer();

                    m_byEfuseArr[ 119 ] = 0x01;//DIR[0]
                }
                else if ( byDebugMode == 0x02 )
                {
                    // Mode 2 is mode 1 plus the VCOM detect enable at offset 68.
                    InitEfuseBuffer();

                    m_byEfuseArr[ 119 ] = 0x01;//DIR[0]
                    m_byEfuseArr[ 68 ] = 0x01;//VCOM_DET_EN[0]
                }
                else if ( byDebugMode == 0x04 )
                {
                    // Mode 4 does not call InitEfuseBuffer, so the current contents of
                    // m_byEfuseArr are kept and only the direction flag is cleared. The header and
                    // CRC written below are then recomputed over that image.
                    m_byEfuseArr[ 119 ] = 0x00;//DIR[0]
                }
                else
                {
                    // Full build: InitEfuseBuffer, then chip defaults from m_sEfuseObj, then each
                    // user setting overwrites its own offsets.
                    InitEfuseBuffer();
                    // The chip mode is set on m_sEfuseObj before Init2Defualt1, so the defaults it
                    // fills into m_byEfuseBuf belong to the selected chip.
                    m_sEfuseObj.SetCurrentChipMode( m_byChipMode );
                    nRet = m_sEfuseObj.Init2Defualt1( );
                    // Any nonzero code from Init2Defualt1 aborts with false. At that point
                    // InitEfuseBuffer has run but no defaults have been copied, and the header is
                    // left as it was.
                    if ( 0x00 != nRet )
                    {
                        return ( false );
                    }

                    // Copies 0x200 = 512 default bytes into offsets 0-511; the header area from
                    // 512 up is filled separately below. m_byEfuseArr must therefore hold at least
                    // 526 entries and m_byEfuseBuf at least 512.
                    for ( nIdx = 0x00; nIdx < 0x200; nIdx++ )
                    {
                        m_byEfuseArr[ nIdx ] = m_sEfuseObj.m_byEfuseBuf[ nIdx ];
                    }

                    // From here each setting goes to fixed offsets, mostly one bit per element
                    // (value 0 or 1). Single-flag settings are copied as given, so they are
                    // expected to be 0 or 1 already.
                    m_byEfuseArr[ 119 ] = 0x01;//DIR[0]
                    m_byEfuseArr[ 68 ] = 0x01;//VCOM_DET_EN[0]
                    m_byEfuseArr[ 120 ] = 0x01;//ICOM_DET_EN[0]
                    // ZB_Freq and HighSpeed are stored as whole bytes, one element each, rather
                    // than split into bits.
                    m_byEfuseArr[ 60 ] = m_sMotorParamCfg.m_sMotorParamHwCfg.byZaiBoFreq;//ZB_Freq[3:0] Zaibo
                    m_byEfuseArr[ 59 ] = m_sMotorParamCfg.m_sMotorParamHwCfg.byHighSpeed;//HighSpeed[4:0]  Setting Of Generating Motor PWM Duty & FG: Frequency
                    m_byEfuseArr[ 14 ] = m_sMotorParamCfg.m_sMotorParamHwCfg.byFgRdCfg;//FGM[0]  FG Setting: Read/FG Input
                    // FG multiply/divide index: values above 6 are moved up by one, so code 7 is
                    // never produced. Example: index 7 becomes 8 (binary 1000), so offset 54 = 1
                    // and offsets 53, 52 and 51 = 0. Only the low four bits are copied, so a
                    // result of 16 or more loses its upper bits.
                    byTmp = m_sMotorParamCfg.m_sMotorParamHwCfg.byFGMulDiv;
                    if ( byTmp > 0x06 )
                    {
                        byTmp += 0x01;
                    }
                    m_byEfuseArr[ 54 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//FGSEL[3]
                    m_byEfuseArr[ 53 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//FGSEL[2]
                    m_byEfuseArr[ 52 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//FGSEL[1] FG Frequency of Mapping
                    m_byEfuseArr[ 51 ] = (byte)( ( byTmp & 0x01 ) >> 0x00 );//FGSEL[0]
                    // The three static-angle bits are not contiguous: bit 2 goes to offset 21,
                    // bits 1 and 0 to offsets 86 and 85. Example: value 5 (binary 101) gives
                    // offset 21 = 1, offset 86 = 0 and offset 85 = 1.
                    byTmp = m_sMotorParamCfg.m_sMotorParamHwCfg.byStaticAngle;
                    m_byEfuseArr[ 21 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//Stat_Angle[2]
                    m_byEfuseArr[ 86 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//Stat_Angle[1]  Static Angle
                    m_byEfuseArr[ 85 ] = (byte)( ( byTmp & 0x01 ) >> 0x00 );//Stat_Angle[0]
                    // Start_ZL uses six bits at offsets 24-29, bit 0 lowest; bits 6 and 7 of the
                    // setting are not copied.
                    byTmp = m_sMotorParamCfg.m_sMotorParamHwCfg.byStartLiJu;
                    m_byEfuseArr[ 29 ] = (byte)( ( byTmp & 0x20 ) >> 0x05 );//Start_ZL[5]
                    m_byEfuseArr[ 28 ] = (byte)( ( byTmp & 0x10 ) >> 0x04 );//Start_ZL[4]
                    m_byEfuseArr[ 27 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//Start_ZL[3]
                    m_byEfuseArr[ 26 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//Start_ZL[2]
                    m_byEfuseArr[ 25 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//Start_ZL[1]
                    m_byEfuseArr[ 24 ] = (byte)( ( byTmp & 0x01 ) >> 0x00 );//Start_ZL[0]   Starting Angle Seperation
                    // Start_RPM takes all eight bits of the FOC start frequency, at offsets 75-82
                    // with bit 7 at offset 82.
                    byTmp = m_sMotorParamCfg.m_sFocParamCfg.byStartFreq;
                    m_byEfuseArr[ 82 ] = (byte)( ( byTmp & 0x80 ) >> 0x07 );//Start_RPM[7]
                    m_byEfuseArr[ 81 ] = (byte)( ( byTmp & 0x40 ) >> 0x06 );//Start_RPM[6]
                    m_byEfuseArr[ 80 ] = (byte)( ( byTmp & 0x20 ) >> 0x05 );//Start_RPM[5]
                    m_byEfuseArr[ 79 ] = (byte)( ( byTmp & 0x10 ) >> 0x04 );//Start_RPM[4]
                    m_byEfuseArr[ 78 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//Start_RPM[3]
                    m_byEfuseArr[ 77 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//Start_RPM[2]
                    m_byEfuseArr[ 76 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//Start_RPM[1]  RPM Per Setp
                    m_byEfuseArr[ 75 ] = (byte)( ( byTmp & 0x01 ) >> 0x00 );//Start_RPM[0]
                    // The lock-detect count is stored as the setting plus one. The sum is cast to
                    // byte, so a setting of 0xFF wraps to zero and the method returns false before
                    // writing it. Example: setting 9 becomes 10 (binary 001010), which sets
                    // offsets 33 and 31 and clears the other four. Only six bits are copied, so a
                    // setting of 63 becomes 64 and writes all zeros.
                    byTmp1 = (byte)( m_sMotorParamCfg.m_sFocParamCfg.byLockDetectCycleCnt + 0x01 );
                    if ( 0x00 == byTmp1 )
                    {
                        return ( false );
                    }
                    m_byEfuseArr[ 35 ] = (byte)( ( byTmp1 & 0x20 ) >> 0x05 );//Locktst_Num[5]
                    m_byEfuseArr[ 34 ] = (byte)( ( byTmp1 & 0x10 ) >> 0x04 );//Locktst_Num[4]
                    m_byEfuseArr[ 33 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );//Locktst_Num[3]
                    m_byEfuseArr[ 32 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//Locktst_Num[2]
                    m_byEfuseArr[ 31 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//Locktst_Num[1]  Motor Lock Detecting time
                    m_byEfuseArr[ 30 ] = (byte)( ( byTmp1 & 0x01 ) >> 0x00 );//Locktst_Num[0]
                    // Lock restart enable is a single flag. The restart count that follows fills
                    // the two locktst_con bits at offsets 50 and 49.
                    m_byEfuseArr[ 48 ] = m_sMotorParamCfg.m_sFocParamCfg.byLockRestartEn;//Lock_Restart
                    byTmp2 = m_sMotorParamCfg.m_sFocParamCfg.byLockRestartCnt;//locktst_con[1:0]=2'b10
                    m_byEfuseArr[ 50 ] = (byte)( ( byTmp2 & 0x02 ) >> 0x01 );//locktst_con[1]
                    m_byEfuseArr[ 49 ] = (byte)( ( byTmp2 & 0x01 ) >> 0x00 );//locktst_con[0]
                    // Acceleration is also stored as the setting plus one, with the same wrap
                    // check: 0xFF becomes zero and aborts with false. Example: setting 0 becomes
                    // 1, so only offset 36 is set among offsets 36-41.
                    byTmp1 = (byte)( m_sMotorParamCfg.m_sFocParamCfg.byJiaSpeed + 0x01 );
                    if ( 0x00 == byTmp1 )
                    {
                        return ( false );
                    }
                    m_byEfuseArr[ 41 ] = (byte)( ( byTmp1 & 0x20 ) >> 0x05 );//Accelrate[5]
                    m_byEfuseArr[ 40 ] = (byte)( ( byTmp1 & 0x10 ) >> 0x04 );//Accelrate[4]
                    m_byEfuseArr[ 39 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );//Accelrate[3]
                    m_byEfuseArr[ 38 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//Accelrate[2]
                    m_byEfuseArr[ 37 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//Accelrate[1]  Acceleration Ratio
                    m_byEfuseArr[ 36 ] = (byte)( ( byTmp1 & 0x01 ) >> 0x00 );//Accelrate[0]
                    // The start lead angle fills six bits at offsets 42-47, with bit 5 at offset
                    // 47.
                    byTmp = m_sMotorParamCfg.m_sFocParamCfg.byLeadAngle;
                    m_byEfuseArr[ 47 ] = (byte)( ( byTmp & 0x20 ) >> 0x05 );//LeadAngle[5]
                    m_byEfuseArr[ 46 ] = (byte)( ( byTmp & 0x10 ) >> 0x04 );//LeadAngle[4]
                    m_byEfuseArr[ 45 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//LeadAngle[3]
                    m_byEfuseArr[ 44 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//LeadAngle[2]
                    m_byEfuseArr[ 43 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//LeadAngle[1]
                    m_byEfuseArr[ 42 ] = (byte)( ( byTmp & 0x01 ) >> 0x00 );//LeadAngle[0] Lead Angle When Motor Start
                    // smin mode is a single flag at offset 121. The smin duty that follows uses
                    // four bits at offsets 55-58.
                    m_byEfuseArr[ 121 ] = m_sMotorParamCfg.m_sFocParamCfg.bySMinMode;//smin_mode[0]
                    byTmp1 = m_sMotorParamCfg.m_sFocParamCfg.bySMinDuty;
                    m_byEfuseArr[ 58 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );//smin_duty[3]
                    m_byEfuseArr[ 57 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//smin_duty[2]
                    m_byEfuseArr[ 56 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//smin_duty[1]  smin Duty check
                    m_byEfuseArr[ 55 ] = (byte)( ( byTmp1 & 0x01 ) >> 0x00 );//smin_duty[0]
                    // Under-voltage protect and under-voltage lock are single flags at offsets 70
                    // and 127.
                    m_byEfuseArr[ 70 ] = m_sMotorParamCfg.m_sFocParamCfg.byUnderVolProtect;//UV_3107[1]
                    m_byEfuseArr[ 127 ] = m_sMotorParamCfg.m_sFocParamCfg.byUnderVolLock;//UVlock[0]
                    // Start cycle selection is split: bit 1 goes to offset 110 and bit 0 to offset
                    // 61. Example: value 2 gives offset 110 = 1 and offset 61 = 0.
                    byTmp3 = m_sMotorParamCfg.m_sMotorParamHwCfg.byStartCycleSel;
                    m_byEfuseArr[ 110 ] = (byte)( ( byTmp3 & 0x02 ) >> 0x01 );//start_cycle_sel[1]
                    m_byEfuseArr[ 61 ] = (byte)( ( byTmp3 & 0x01 ) >> 0x00 );//start_cycle_sel[0]
                    // Start angle narrow, dual start and reverse rotation detection are single
                    // flags copied as given.
                    m_byEfuseArr[ 102 ] = m_sMotorParamCfg.m_sMotorParamHwCfg.byStartAngleNarrow;//Startup_Setting_drag[0]:StartAngleNarrow
                    m_byEfuseArr[ 123 ] = m_sMotorParamCfg.m_sMotorParamHwCfg.byDualStartEn;//Dual_Start[0]
                    m_byEfuseArr[ 64 ] = m_sMotorParamCfg.m_sMotorParamHwCfg.byRevRotationDet;//Direction_Detection[0]  Reverse Rotation Detection
                    // The stall zero-cross window is eight bits, Sup0-Sup7 at offsets 92-99, with
                    // bit 7 at offset 99.
                    byTmp6 = m_sMotorParamCfg.m_sMotorParamHwCfg.byStallZcpWindow;
                    m_byEfuseArr[ 99 ] = (byte)( ( byTmp6 & 0x80 ) >> 0x07 );//Sup7
                    m_byEfuseArr[ 98 ] = (byte)( ( byTmp6 & 0x40 ) >> 0x06 );//Sup6
                    m_byEfuseArr[ 97 ] = (byte)( ( byTmp6 & 0x20 ) >> 0x05 );//Sup5
                    m_byEfuseArr[ 96 ] = (byte)( ( byTmp6 & 0x10 ) >> 0x04 );//Sup4
                    m_byEfuseArr[ 95 ] = (byte)( ( byTmp6 & 0x08 ) >> 0x03 );//"Sup3"
                    m_byEfuseArr[ 94 ] = (byte)( ( byTmp6 & 0x04 ) >> 0x02 );//"Sup2"
                    m_byEfuseArr[ 93 ] = (byte)( ( byTmp6 & 0x02 ) >> 0x01 );//Sup1
                    m_byEfuseArr[ 92 ] = (byte)( ( byTmp6 & 0x01 ) >> 0x00 );//Sup0 Backemf_window: starting zero-cross detection
                    // PWM sampling enable is the last user setting of the full FT3206 build; the
                    // header that follows is written for every FT3206 mode.
                    m_byEfuseArr[ 122 ] = m_sMotorParamCfg.m_sMotorParamHwCfg.byPwmSampleEn;//pwm_sample_sel[0]  Enable of PWM Sampling Curr When Starting
                }

                /*
                 *  HeaderAddr  [511:0]
                 *  Setting Check
                 */
                m_byEfuseArr[ 512 ] = (byte)'F';
                // With the F written just above, offsets 512-517 receive the ASCII tag F T 3 2 0
                // 6. This happens on every FT3206 path, including modes 1, 2 and 4.
                m_byEfuseArr[ 513 ] = (byte)'T';
                m_byEfuseArr[ 514 ] = (byte)'3';
                m_byEfuseArr[ 515 ] = (byte)'2';
                m_byEfuseArr[ 516 ] = (byte)'0';
                m_byEfuseArr[ 517 ] = (byte)'6';

                wCRCVal = 0x00;
                // The CRC covers the first DBG_DATA_LEN_FT3206 bytes of m_byEfuseArr. It is
                // computed after the tag is written, so that length alone decides whether the tag
                // is included.
                wCRCVal = crc16( m_byEfuseArr, SelectChipDevPage2Window.DBG_DATA_LEN_FT3206 );
                // The CRC is stored low byte first. Example: a CRC of 0x1234 puts 0x34 at offset
                // 518 and 0x12 at offset 519. Offsets 520 and 521 are not written by this method.
                m_byEfuseArr[ 518 ] = (byte)( wCRCVal & 0x00FF );//CRC
                m_byEfuseArr[ 519 ] = (byte)( ( wCRCVal & 0xFF00 ) >> 0x08 );

                // FT3206 writes 0x80 at offset 522 and 0 at offset 523. Read low byte first, like
                // the CRC, that is 0x0080 = 128; the other chips write 0x0100 = 256.
                m_byEfuseArr[ 522 ] = 0x80;//M3107 Info Area Length[15:0]
                m_byEfuseArr[ 523 ] = 0x00;
                // Both boot version bytes are zero for every chip.
                m_byEfuseArr[ 524 ] = 0x00;//Boot Version
                m_byEfuseArr[ 525 ] = 0x00;

                // The CRC just stored in the header is also kept in m_wTgtSrcCrcVal. It is
                // assigned last, so the field only changes when the branch reaches its end.
                m_wTgtSrcCrcVal = wCRCVal;
            }
            else if ( SelectChipDevPage2Window.EFUSE_FT1128 == m_byChipMode )
            {
                // FT1128 branch. Only mode 4 is special here; modes 1, 2 and every other nonzero
                // value take the full build.
                if ( byDebugMode == 0x04 )//read the src efuse
                {
                    // Mode 4 clears only the direction flag, which on this chip is at offset 247
                    // rather than 119, and leaves the rest of the current image alone.
                    m_byEfuseArr[ 247 ] = 0x00;//DIR[0]
                }
                else
                {
                    // The full build starts the same way as FT3206: InitEfuseBuffer, select the
                    // chip on m_sEfuseObj, then load its defaults.
                    InitEfuseBuffer();
                    m_sEfuseObj.SetCurrentChipMode( m_byChipMode );
                    nRet = m_sEfuseObj.Init2Defualt1( );
                    if ( 0x00 != nRet )
                    {
                        // A failed default load returns false before any default reaches
                        // m_byEfuseArr.
                        return ( false );
                    }

                    // With LA fixed mode on, CheckLATotalValidation runs before any default is
                    // copied into m_byEfuseArr. On failure the user sees a message and the method
                    // returns false, leaving the array as InitEfuseBuffer left it.
                    if ( 0x01 == m_sMotorParamCfg.m_sLeadAngleCfg.byLAFixedEn )
                    {
                        nRet = CheckLATotalValidation( );
                        if ( 0x00 != nRet )
                        {
                            MessageBox.Show( "Invalid LeadAngle entry, please input a valid LeadAngle." );
                            return ( false );
                        }
                    }

                    // Copies the 512 default bytes; every setting below overwrites only its own
                    // offsets, so offsets not named here keep the chip defaults.
                    for ( nIdx = 0x00; nIdx < 0x200; nIdx++ )
                    {
                        m_byEfuseArr[ nIdx ] = m_sEfuseObj.m_byEfuseBuf[ nIdx ];
                    }
                    //ModeSet
                    byCtrlModeSel = m_sMotorParamCfg.m_sModeSetCfg.byControlMode;
                    // The control mode is stored as one flag and kept in byCtrlModeSel. A value of
                    // 0 selects the speed-control sources for hysteresis, smin duty and smin mode
                    // below; any other value selects the close-loop sources.
                    m_byEfuseArr[ 159 ] = byCtrlModeSel;//Speed_Control_Control_Mode[0]
                    // PFC enable has two bits: bit 1 goes to offset 221 and bit 0 to offset 220.
                    // Example: 3 sets both, and 2 sets only offset 221.
                    m_byEfuseArr[ 221 ] = (byte)( ( m_sMotorParamCfg.m_sModeSetCfg.byPCF & 0x02 ) >> 1 );//PFC_En[1]
                    m_byEfuseArr[ 220 ] = (byte)( m_sMotorParamCfg.m_sModeSetCfg.byPCF & 0x01 );//PFC_En[0]
                    // The drive mode index is remapped before storing: 1 and 4 swap places and
                    // other values pass through. Example: index 1 becomes 4 (binary 100), so
                    // offset 73 = 1 and offsets 72 and 71 = 0.
                    byDriveModeSel = m_sMotorParamCfg.m_sModeSetCfg.byDriveMode;//Driver_Mode[2:0]
                    if ( 0x01 == byDriveModeSel )
                    {
                        byDriveModeSel = 0x04;//Driver_Mode=100 Sinewave Starting And Running
                    }
                    else if ( 0x04 == byDriveModeSel )
                    {
                        byDriveModeSel = 0x01;//Driver_Mode=001 Sine Wave Start, Ultra Low Speed Operation, post For 120 Degree Synchronous Rectification
                    }
                    m_byEfuseArr[ 73 ] = (byte)( ( byDriveModeSel & 0x04 ) >> 0x02 );//Driver_Mode
                    m_byEfuseArr[ 72 ] = (byte)( ( byDriveModeSel & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 71 ] = (byte)( byDriveModeSel & 0x01 );
                    // SVPWM enable is a single flag. The gate PWM setting after it fills two bits
                    // at offsets 229 and 228.
                    m_byEfuseArr[ 216 ] = m_sMotorParamCfg.m_sModeSetCfg.bySVPWM;//svpwm_en[0]
                    m_byEfuseArr[ 229 ] = (byte)( ( m_sMotorParamCfg.m_sModeSetCfg.byGatePwm & 0x02 ) >> 1 );//GatePwm[1]
                    m_byEfuseArr[ 228 ] = (byte)( m_sMotorParamCfg.m_sModeSetCfg.byGatePwm & 0x01 );//GatePwm[0]

                    // bySpeedCtrlSel holds the speed-control input. Offset 226 depends on it
                    // and on the control mode, and the V-range / clock block further down reads
                    // offset 226 back.
                    bySpeedCtrlSel = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySpeedCtrlInput;
                    // The speed-control input is stored as a whole byte at offset 119, not split
                    // into bits.
                    m_byEfuseArr[ 119 ] = bySpeedCtrlSel;//Speed_Control[1:0]
                    // Offset 226 is set in this order. Control mode 0 forces it to 0; otherwise
                    // input 0 copies the clock-control flag. The later check for input 1 overrides
                    // both and copies the V speed range. Example: control mode 1 with input 2
                    // matches none of these, so offset 226 keeps its default from m_sEfuseObj.
                    if ( 0x00 == byCtrlModeSel )
                    {
                        m_byEfuseArr[ 226 ] = 0x00;//Speed_Control_Loop_Hm[0]   Synchronous Rectification
                    }
                    else if ( 0x00 == bySpeedCtrlSel )
                    {
                        m_byEfuseArr[ 226 ] = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byClockCtrl;//Speed_Control_Clock[0]
                    }

                    // Input 1 wins over the control-mode rule above, even when the control mode is
                    // 0.
                    if ( 0x01 == bySpeedCtrlSel )
                    {
                        m_byEfuseArr[ 226 ] = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byVSpeedRangeSet;//Speed_Control_Sine
                    }

                    // Skew uses six bits at offsets 120-125 and is stored as entered; the MV and
                    // FT3107 branches add one first.
                    byTmp3 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySkewSet;
                    m_byEfuseArr[ 125 ] = (byte)( ( byTmp3 & 0x20 ) >> 0x05 );//Speed_control_skew[5]
                    m_byEfuseArr[ 124 ] = (byte)( ( byTmp3 & 0x10 ) >> 0x04 );//Speed_control_skew[4]
                    m_byEfuseArr[ 123 ] = (byte)( ( byTmp3 & 0x08 ) >> 0x03 );//Speed_control_skew[3]
                    m_byEfuseArr[ 122 ] = (byte)( ( byTmp3 & 0x04 ) >> 0x02 );//Speed_control_skew[2]
                    m_byEfuseArr[ 121 ] = (byte)( ( byTmp3 & 0x02 ) >> 0x01 );//Speed_control_skew[1]
                    m_byEfuseArr[ 120 ] = (byte)( byTmp3 & 0x01 );//Speed_control_skew[0]

                    // Offset 149 takes its hysteresis flag from the speed-control settings in
                    // control mode 0 and from the close-loop settings otherwise.
                    if ( 0x00 == byCtrlModeSel )
                    {
                        m_byEfuseArr[ 149 ] = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byEfsSminEn;//SmindHistersis/efs
                    }
                    else
                    {
                        m_byEfuseArr[ 149 ] = m_sMotorParamCfg.m_sCloseloopCfg.byHysterSel;//SpeedControlHistersis
                    }

                    // The minimum duty uses the same source choice and is stored as six bits at
                    // offsets 151-156, with bit 5 at offset 156. Example: 33 (binary 100001) sets
                    // offsets 156 and 151 only.
                    byTmp10 = 0x00;
                    if ( 0x00 == byCtrlModeSel )
                    {
                        byTmp10 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminDuty;
                    }
                    else
                    {
                        byTmp10 = m_sMotorParamCfg.m_sCloseloopCfg.byVLowDuty;
                    }
                    m_byEfuseArr[ 156 ] = (byte)( ( byTmp10 & 0x20 ) >> 0x05 );//sMinDuty[5]
                    m_byEfuseArr[ 155 ] = (byte)( ( byTmp10 & 0x10 ) >> 0x04 );//sMinDuty[4]
                    m_byEfuseArr[ 154 ] = (byte)( ( byTmp10 & 0x08 ) >> 0x03 );//sMinDuty[3]
                    m_byEfuseArr[ 153 ] = (byte)( ( byTmp10 & 0x04 ) >> 0x02 );//sMinDuty[2]
                    m_byEfuseArr[ 152 ] = (byte)( ( byTmp10 & 0x02 ) >> 0x01 );//sMinDuty[1]
                    m_byEfuseArr[ 151 ] = (byte)( byTmp10 & 0x01 );//sMinDuty[0] MaxDuty
                    // byTmp9 keeps the selected smin mode after it is stored at offset 150. The
                    // RPI cycle step further down adds one to the cycle when this value is 0, so
                    // the two steps must stay in this order.
                    byTmp9 = 0x00;
                    if ( 0x00 == byCtrlModeSel )
                    {
                        byTmp9 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.bySminMode;
                    }
                    else
                    {
                        byTmp9 = m_sMotorParamCfg.m_sCloseloopCfg.bySminMode;
                    }
                    m_byEfuseArr[ 150 ] = byTmp9;//SminMode

                    // PWM reset enable is a single flag at offset 235.
                    m_byEfuseArr[ 235 ] = m_sMotorParamCfg.m_sSpeedCtrlSetCfg.byPWMResetEn;//pwm_clr_en[0]

                    // Current limit enable, value set, mode, skew, pin output and pin position are
                    // single flags. The internal limit value is two bits at offsets 252 and 251.
                    m_byEfuseArr[ 74 ] = m_sMotorParamCfg.m_sILimitCfg.byILimitCtrl;//Cur_Limit_en[0]
                    m_byEfuseArr[ 250 ] = m_sMotorParamCfg.m_sILimitCfg.byValueSet;//Cur_Limit_set[0]
                    m_byEfuseArr[ 252 ] = (byte)( ( m_sMotorParamCfg.m_sILimitCfg.byInterILimitVal & 0x02 ) >> 1 );//I_Limit_const[1]
                    m_byEfuseArr[ 251 ] = (byte)( m_sMotorParamCfg.m_sILimitCfg.byInterILimitVal & 0x01 );//I_Limit_const[0]
                    m_byEfuseArr[ 230 ] = m_sMotorParamCfg.m_sILimitCfg.byILimitMode;//Cur_Limit_Mode[0]
                    m_byEfuseArr[ 90 ] = m_sMotorParamCfg.m_sILimitCfg.byILimitSkew;//Cur_Limit_skew[0]
                    m_byEfuseArr[ 249 ] = m_sMotorParamCfg.m_sILimitCfg.byILimitPin;//Cur_Limit_Pout[0]
                    m_byEfuseArr[ 248 ] = m_sMotorParamCfg.m_sILimitCfg.byILimitPinSet;//Cur_Limit_POS[0]

                    // The over-current and under-voltage flags are copied as given. The
                    // short-circuit delay after them takes two bits at offsets 83 and 82.
                    m_byEfuseArr[ 202 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPEn;//Overcurt_EN[0]
                    m_byEfuseArr[ 231 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPRestartEn;//Overcurt_set[0]
                    m_byEfuseArr[ 233 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVEn;//Undvol_set[0]
                    m_byEfuseArr[ 234 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg.byUVStallEn;//Undvol_r_en[0]
                    m_byEfuseArr[ 81 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg.byOCPAndUVDelay;//ovp_und_delay[0]
                    m_byEfuseArr[ 83 ] = (byte)( ( m_sMotorParamCfg.m_sOverCurrProtectCfg.byShortDelay & 0x02 ) >> 1 );//Short_TST[1]
                    m_byEfuseArr[ 82 ] = (byte)( ( m_sMotorParamCfg.m_sOverCurrProtectCfg.byShortDelay & 0x01 ) >> 0x00 );//Short_TST[0]
                    // Pole pairs fill four bits at offsets 160-163, with bit 3 at offset 163;
                    // higher bits are dropped.
                    byTmp = m_sMotorParamCfg.m_sMotroHallParamCfg.byPolePair;
                    m_byEfuseArr[ 163 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//Hall_Num[3]
                    m_byEfuseArr[ 162 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//Hall_Num[2]
                    m_byEfuseArr[ 161 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//Hall_Num[1]
                    m_byEfuseArr[ 160 ] = (byte)( byTmp & 0x01 );//Hall_Num[0]  Number Of Hall Signals Per Cycle
                    m_byEfuseArr[ 84 ] = m_sMotorParamCfg.m_sMotroHallParamCfg.byHallTypeExt;//ext_src[0]  Choose Chip Innerelf Or The External Hall
                    m_byEfuseArr[ 237 ] = m_sMotorParamCfg.m_sMotroHallParamCfg.byHallRev;//Hline_Hm[0]  Internal Hall signal inverts configuration
                    // Hall angle indices 0 and 1 pass through, index 2 is stored as code 3, and
                    // only two bits are kept. Example: index 2 becomes 3, which sets both offset
                    // 239 and offset 238.
                    byTmp = m_sMotorParamCfg.m_sMotroHallParamCfg.byHallAngle;
                    if ( 2 == byTmp )
                    {
                        byTmp = 3;
                    }
                    m_byEfuseArr[ 239 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//Hall_Hm[1]
                    m_byEfuseArr[ 238 ] = (byte)( byTmp & 0x01 );//Hall_Hm[0] 0-30°  1-60°  2-90°  3-120°  Internal electrical angles between signals

                    // Hall type, Hall filter, VW swap and HB/HC swap are single flags at offsets
                    // 85, 86, 243 and 242.
                    m_byEfuseArr[ 85 ] = m_sMotorParamCfg.m_sMotroHallParamCfg.byHallType;//Hi3_Hm[0] Hall_state[2:0] External RSHall sensor type

                    m_byEfuseArr[ 86 ] = m_sMotorParamCfg.m_sMotroHallParamCfg.byHallFilter;//Hall_filter[0]
                    m_byEfuseArr[ 243 ] = m_sMotorParamCfg.m_sMotroHallParamCfg.byVWSwap;//VW_SWAP[0]  VW Swap
                    m_byEfuseArr[ 242 ] = m_sMotorParamCfg.m_sMotroHallParamCfg.byHBAndHCSwap;//BC_SWAP[0]  HB,HC Swap

                    // Hall insense edge detection enable is a single flag at offset 240.
                    m_byEfuseArr[ 240 ] = m_sMotorParamCfg.m_sMotroHallParamCfg.byHallInsenseEn;//Ht_delete[0]  Hall Insense Edge Change Detection Enable

                    // Output rotate 0 is stored as 3, and values 1-3 pass through. Only two bits
                    // are kept, at offsets 94 and 93, so an entry of 0 ends up with both set.
                    byTmp = m_sMotorParamCfg.m_sMotroHallParamCfg.byOutputRotate;
                    if ( 0x00 == byTmp )
                    {
                        byTmp = 0x03;
                    }
                    m_byEfuseArr[ 94 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//zcp_speed[1]
                    m_byEfuseArr[ 93 ] = (byte)( byTmp & 0x01 );//zcp_speed[0]
                    // The Hall voltage selection is stored as the setting plus one, in two bits at
                    // offsets 17 and 16. Example: 0 becomes 1 (offset 16 only) and 2 becomes 3
                    // (both). An entry of 3 becomes 4, whose two low bits are both 0.
                    byTmp2 = (byte)( m_sMotorParamCfg.m_sMotroHallParamCfg.byVoltageSet + 0x01 );
                    m_byEfuseArr[ 17 ] = (byte)( ( byTmp2 & 0x02 ) >> 0x01 );//ICO_Hall_Sel[1]
                    m_byEfuseArr[ 16 ] = (byte)( byTmp2 & 0x01 );//ICO_Hall_Sel[0]  Hall Sensor Drive Current

                    // External RPI and RPI offset enable are single flags at offsets 255 and 40.
                    // The RPI duty that follows is six bits at offsets 41-46.
                    m_byEfuseArr[ 255 ] = m_sMotorParamCfg.m_sRPICfg.byRPIExtEn;//Ext_RPI[0]
                    m_byEfuseArr[ 40 ] = m_sMotorParamCfg.m_sRPICfg.byRPIOffsetEn;//Offset_RPM[0] Zero Point Offset
                    byTmp1 = m_sMotorParamCfg.m_sRPICfg.byRPIDuty;
                    m_byEfuseArr[ 46 ] = (byte)( ( byTmp1 & 0x20 ) >> 0x05 );//Duty[5]
                    m_byEfuseArr[ 45 ] = (byte)( ( byTmp1 & 0x10 ) >> 0x04 );//Duty[4]
                    m_byEfuseArr[ 44 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );//Duty[3]
                    m_byEfuseArr[ 43 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//Duty[2]
                    m_byEfuseArr[ 42 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//Duty[1]
                    m_byEfuseArr[ 41 ] = (byte)( byTmp1 & 0x01 );//Duty[0]  Zero Point Offset Duty

                    // The RPI cycle is four bits at offsets 65-68, plus one when the smin mode
                    // kept in byTmp9 is 0. Example: cycle 5 with smin mode 0 becomes 6 (binary
                    // 0110), which sets offsets 67 and 66. With smin mode 1 it stays 5 and sets
                    // offsets 67 and 65.
                    byTmp1 = m_sMotorParamCfg.m_sRPICfg.byRPICycle;
                    if ( 0x00 == byTmp9 )
                    {
                        byTmp1 += 0x01;
                    }
                    m_byEfuseArr[ 68 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );//Rpm_en_cycle[3]
                    m_byEfuseArr[ 67 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//Rpm_en_cycle[2]
                    m_byEfuseArr[ 66 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//Rpm_en_cycle[1]
                    m_byEfuseArr[ 65 ] = (byte)( byTmp1 & 0x01 );//Rpm_en_cycle[0]

                    // Start skew is six bits at offsets 21-26. The skew-times value after it uses
                    // three bits at offsets 29-31.
                    byTmp1 = m_sMotorParamCfg.m_sRPICfg.byStartSkew;
                    m_byEfuseArr[ 26 ] = (byte)( ( byTmp1 & 0x20 ) >> 0x05 );//Startmid_skew[5]
                    m_byEfuseArr[ 25 ] = (byte)( ( byTmp1 & 0x10 ) >> 0x04 );//Startmid_skew[4]
                    m_byEfuseArr[ 24 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );//Startmid_skew[3]
                    m_byEfuseArr[ 23 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//Startmid_skew[2]
                    m_byEfuseArr[ 22 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//Startmid_skew[1]
                    m_byEfuseArr[ 21 ] = (byte)( byTmp1 & 0x01 );//Startmid_skew[0]

                    byTmp1 = m_sMotorParamCfg.m_sRPICfg.byStartSkewTimes;

                    m_byEfuseArr[ 31 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//Startmid_Num[2]
                    m_byEfuseArr[ 30 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//Startmid_Num[1]
                    m_byEfuseArr[ 29 ] = (byte)( byTmp1 & 0x01 );//Startmid_Num[0]

                    // Stall cycle is six bits at offsets 104-109. When stall detection is disabled
                    // the value is forced to 0x3F, so all six offsets become 1 whatever cycle was
                    // entered.
                    byTmp1 = m_sMotorParamCfg.m_sLockCfg.byStallCycle;
                    if ( 0x01 == m_sMotorParamCfg.m_sLockCfg.byStallDisableEn )
                    {
                        byTmp1 = 0x3F;//6bit
                    }
                    m_byEfuseArr[ 109 ] = (byte)( ( byTmp1 & 0x20 ) >> 0x05 );//protect_cycle[5]
                    m_byEfuseArr[ 108 ] = (byte)( ( byTmp1 & 0x10 ) >> 0x04 );
                    m_byEfuseArr[ 107 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );
                    m_byEfuseArr[ 106 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//protect_cycle[2]
                    m_byEfuseArr[ 105 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 104 ] = (byte)( byTmp1 & 0x01 );//protect_cycle[0]Stall Detection Cycle
                    // Stall delay is four bits at offsets 113-116. Reboot enable is a flag at
                    // offset 110, and reboot mode is two bits at offsets 112 and 111.
                    byTmp1 = m_sMotorParamCfg.m_sLockCfg.byStallDelay;//4bit
                    m_byEfuseArr[ 116 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );
                    m_byEfuseArr[ 115 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );
                    m_byEfuseArr[ 114 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 113 ] = (byte)( byTmp1 & 0x01 );//protect_clr_cycle[3:0]Check Cycle
                    m_byEfuseArr[ 110 ] = m_sMotorParamCfg.m_sLockCfg.byStallRebootEn;//protect_restart_en[0]
                    byTmp3 = m_sMotorParamCfg.m_sLockCfg.byStallRebootMode;
                    m_byEfuseArr[ 112 ] = (byte)( ( byTmp3 & 0x02 ) >> 0x01 );//protect_restart_mode[1]
                    m_byEfuseArr[ 111 ] = (byte)( byTmp3 & 0x01 );//theeemode_rstarc[0]Stall Detection Reboot Mode

                    //LeadAngle
                    m_byEfuseArr[ 128 ] = m_sMotorParamCfg.m_sLeadAngleCfg.byLAFixedEn;//Smdp_Cr[0]LA Fixed Mode Enable
                    // The LA fixed flag written just above goes to offset 128, and LA min follows
                    // as six bits at offsets 129-134. With fixed mode on, these entries already
                    // passed CheckLATotalValidation at the start of the build.
                    byTmp = m_sMotorParamCfg.m_sLeadAngleCfg.byLAMin;
                    m_byEfuseArr[ 134 ] = (byte)( ( byTmp & 0x20 ) >> 0x05 );//Smdp_DCNT[5]
                    m_byEfuseArr[ 133 ] = (byte)( ( byTmp & 0x10 ) >> 0x04 );//Smdp_CRC[4]
                    m_byEfuseArr[ 132 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//Smdp_DUT[3]
                    m_byEfuseArr[ 131 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//Smld_MNT[2]
                    m_byEfuseArr[ 130 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//Smld_GLT[1]
                    m_byEfuseArr[ 129 ] = (byte)( byTmp & 0x01 );//Smld_GLT[0]LAMin
                    // IDC minimum uses all eight bits at offsets 141-148. LA max (offsets 96-101)
                    // and IDC step (offsets 135-140) use six bits each.
                    byTmp4 = m_sMotorParamCfg.m_sLeadAngleCfg.byIDCMin;
                    m_byEfuseArr[ 148 ] = (byte)( ( byTmp4 & 0x80 ) >> 0x07 );//LAIDC_Amin[7]
                    m_byEfuseArr[ 147 ] = (byte)( ( byTmp4 & 0x40 ) >> 0x06 );//LAIDC_Amin[6]
                    m_byEfuseArr[ 146 ] = (byte)( ( byTmp4 & 0x20 ) >> 0x05 );//LAIDC_Amin[5]
                    m_byEfuseArr[ 145 ] = (byte)( ( byTmp4 & 0x10 ) >> 0x04 );//LAIDC_Amin[4]
                    m_byEfuseArr[ 144 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );//LAIDC_Amin[3]
                    m_byEfuseArr[ 143 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//LAIDC_Amin[2]
                    m_byEfuseArr[ 142 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );//LAIDC_Amin[1]
                    m_byEfuseArr[ 141 ] = (byte)( byTmp4 & 0x01 );//LAIDC_Amin[0]LaIDc Minimum Current
                    byTmp = m_sMotorParamCfg.m_sLeadAngleCfg.byLAMax;
                    m_byEfuseArr[ 101 ] = (byte)( ( byTmp & 0x20 ) >> 0x05 );//LA_CRC[5]
                    m_byEfuseArr[ 100 ] = (byte)( ( byTmp & 0x10 ) >> 0x04 );//LA_CRC[4]
                    m_byEfuseArr[ 99 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//LA_CRC[3]
                    m_byEfuseArr[ 98 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//LA_CRC[2]
                    m_byEfuseArr[ 97 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//LA_CRC[1]
                    m_byEfuseArr[ 96 ] = (byte)( byTmp & 0x01 );//LA_CRC[0]LAMax
                    byTmp4 = m_sMotorParamCfg.m_sLeadAngleCfg.byIDCStep;
                    m_byEfuseArr[ 140 ] = (byte)( ( byTmp4 & 0x20 ) >> 0x05 );//ICO_LA_step[5]
                    m_byEfuseArr[ 139 ] = (byte)( ( byTmp4 & 0x10 ) >> 0x04 );//ICO_LA_step[4]
                    m_byEfuseArr[ 138 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );//ICO_LA_step[3]
                    m_byEfuseArr[ 137 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//ICO_LA_step[2]
                    m_byEfuseArr[ 136 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );//ICO_LA_step[1]
                    m_byEfuseArr[ 135 ] = (byte)( byTmp4 & 0x01 );//ICO_LA_step[0]LaIDc Step Size

                    //OtherSet
                    m_byEfuseArr[ 118 ] = m_sMotorParamCfg.m_sOtherCfg.byOpGainEn;//Op_gain[1:0]

                    // Op gain, written just above, is a whole byte at offset 118. TSD enable,
                    // FR_Ex and FR delay set are single flags at offsets 232, 203 and 61.
                    m_byEfuseArr[ 232 ] = m_sMotorParamCfg.m_sOtherCfg.byTsdEn;//tsd_en[0]
                    m_byEfuseArr[ 203 ] = m_sMotorParamCfg.m_sOtherCfg.byFREx;//FR_Ex[0] Free Wheeling Current Attenuation
                    m_byEfuseArr[ 61 ] = m_sMotorParamCfg.m_sOtherCfg.byFRDelSet;//fr_current_set[0]
                    // FR delay is four bits at offsets 204-207.
                    byTmp10 = m_sMotorParamCfg.m_sOtherCfg.byFRDelay;
                    m_byEfuseArr[ 207 ] = (byte)( ( byTmp10 & 0x08 ) >> 0x03 );//fr_current_del[3] CL_100Rpm
                    m_byEfuseArr[ 206 ] = (byte)( ( byTmp10 & 0x04 ) >> 0x02 );//FR_Current_Del[2]
                    m_byEfuseArr[ 205 ] = (byte)( ( byTmp10 & 0x02 ) >> 0x01 );//FR_Current_Del[1]
                    m_byEfuseArr[ 204 ] = (byte)( byTmp10 & 0x01 );//FR_Current_Del[0]

                    // CL_100RPM is an eight-bit field stored as one whole byte at offset 164, not
                    // split into bits.
                    byTmp10 = m_sMotorParamCfg.m_sOtherCfg.byCL100Rpm;
                    m_byEfuseArr[ 164 ] = byTmp10;//CL_100RPM[7:0]

                    // Brake speed is eight bits at offsets 208-215. When the brake setting is 1
                    // the value is forced to 0xFF, so all eight offsets become 1.
                    byTmp7 = m_sMotorParamCfg.m_sOtherCfg.byBrakeSpeed;
                    if ( 0x01 == m_sMotorParamCfg.m_sOtherCfg.byBrakeSet )
                    {
                        byTmp7 = 0xFF;
                    }
                    m_byEfuseArr[ 215 ] = (byte)( ( byTmp7 & 0x80 ) >> 0x07 );//Brake_SPEED[7]
                    m_byEfuseArr[ 214 ] = (byte)( ( byTmp7 & 0x40 ) >> 0x06 );//Brake_SPEED[6]
                    m_byEfuseArr[ 213 ] = (byte)( ( byTmp7 & 0x20 ) >> 0x05 );//Brake_SPEED[5]
                    m_byEfuseArr[ 212 ] = (byte)( ( byTmp7 & 0x10 ) >> 0x04 );//Brake_SPEED[4]
                    m_byEfuseArr[ 211 ] = (byte)( ( byTmp7 & 0x08 ) >> 0x03 );//Brake_SPEED[3]
                    m_byEfuseArr[ 210 ] = (byte)( ( byTmp7 & 0x04 ) >> 0x02 );//Brake_SPEED[2]
                    m_byEfuseArr[ 209 ] = (byte)( ( byTmp7 & 0x02 ) >> 0x01 );//Brake_SPEED[1]
                    m_byEfuseArr[ 208 ] = (byte)( byTmp7 & 0x01 );//Brake_SPEED[0]

                    // Start flow speed is six bits at offsets 47-52.
                    byTmp3 = m_sMotorParamCfg.m_sOtherCfg.byFlowSpeed;
                    m_byEfuseArr[ 52 ] = (byte)( ( byTmp3 & 0x20 ) >> 0x05 );//Start_flow_SPEED[5]
                    m_byEfuseArr[ 51 ] = (byte)( ( byTmp3 & 0x10 ) >> 0x04 );//Start_flow_SPEED[4]
                    m_byEfuseArr[ 50 ] = (byte)( ( byTmp3 & 0x08 ) >> 0x03 );//Start_flow_SPEED[3]
                    m_byEfuseArr[ 49 ] = (byte)( ( byTmp3 & 0x04 ) >> 0x02 );//Start_flow_SPEED[2]
                    m_byEfuseArr[ 48 ] = (byte)( ( byTmp3 & 0x02 ) >> 0x01 );//Start_flow_SPEED[1]
                    m_byEfuseArr[ 47 ] = (byte)( byTmp3 & 0x01 );//Start_flow_SPEED[0]

                    // PWM dead zone is two bits at offsets 219 and 218.
                    byTmp3 = m_sMotorParamCfg.m_sOtherCfg.byDeadZone;
                    m_byEfuseArr[ 219 ] = (byte)( ( byTmp3 & 0x02 ) >> 0x01 );//PWM_deadzone[1]
                    m_byEfuseArr[ 218 ] = (byte)( byTmp3 & 0x01 );//PWM_deadzone[0]

                    // The FG flow and FG3 flow enables are single flags at offsets 244 and 126.
                    m_byEfuseArr[ 244 ] = m_sMotorParamCfg.m_sOtherCfg.byFGFlowEn;//VCC_RAMP[0]

                    m_byEfuseArr[ 126 ] = m_sMotorParamCfg.m_sOtherCfg.byFG3FlowEn;//low_Temp[0]

                    // FG multiply/divide indices 7 and 8 are moved up by one, and other values
                    // pass through. Four bits then go to offsets 222-225. Example: 7 becomes 8
                    // (binary 1000), so only offset 225 is set.
                    byTmp10 = m_sMotorParamCfg.m_sOtherCfg.byFGMulDiv;//FG_MULTI[1:0]
                    if ( ( 0x07 == byTmp10 ) || ( 0x08 == byTmp10 ) )
                    {
                        byTmp10 += 0x01;
                    }
                    m_byEfuseArr[ 225 ] = (byte)( ( byTmp10 & 0x08 ) >> 0x03 );//FG_Add[3]
                    m_byEfuseArr[ 224 ] = (byte)( ( byTmp10 & 0x04 ) >> 0x02 );//FG_Add[2]
                    m_byEfuseArr[ 223 ] = (byte)( ( byTmp10 & 0x02 ) >> 0x01 );//FG_Add[1]
                    m_byEfuseArr[ 222 ] = (byte)( byTmp10 & 0x01 );//FG_Add[0]

                    // RD delay is six bits at offsets 75-80.
                    byTmp5 = m_sMotorParamCfg.m_sOtherCfg.byRdDelay;
                    m_byEfuseArr[ 80 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//RD_delay[5]
                    m_byEfuseArr[ 79 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//RD_delay[4]
                    m_byEfuseArr[ 78 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//RD_delay[3]
                    m_byEfuseArr[ 77 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//RD_delay[2]
                    m_byEfuseArr[ 76 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//RD_delay[1]
                    m_byEfuseArr[ 75 ] = (byte)( byTmp5 & 0x01 );//RD_delay[0]

                    // Sync rectification, voltage protect, smin MCU select and FG/RD pull-up
                    // enable are single flags at offsets 127, 103, 199 and 254.
                    m_byEfuseArr[ 127 ] = m_sMotorParamCfg.m_sOtherCfg.bySyncRectEn;//120C_OPENLOOP

                    m_byEfuseArr[ 103 ] = m_sMotorParamCfg.m_sOtherCfg.byVoltageProtect;//Voltage_Protect[0]

                    m_byEfuseArr[ 199 ] = m_sMotorParamCfg.m_sOtherCfg.bySminMcuSel;//UDD_Valve_CLK_Hm[0]

                    m_byEfuseArr[ 254 ] = m_sMotorParamCfg.m_sOtherCfg.byFgRdPue;//FG_RD_pue[0]

                    m_byEfuseArr[ 102 ] = m_sMotorParamCfg.m_sOtherCfg.byVThermalDeteEn;//VTH_Detect[0]
                    // Thermal update is stored as the setting plus one, in two bits at offsets 89
                    // and 88. As with the Hall voltage, an entry of 3 becomes 4 and both bits end
                    // up 0.
                    byTmp10 = m_sMotorParamCfg.m_sOtherCfg.byThermalUpdate;
                    byTmp10 += 0x01;
                    m_byEfuseArr[ 89 ] = (byte)( ( byTmp10 & 0x02 ) >> 0x01 );//VTH_Speed[1]
                    m_byEfuseArr[ 88 ] = (byte)( byTmp10 & 0x01 );//VTH_Speed[0]
                    // The thermal hysteresis flag is stored at offset 60.
                    m_byEfuseArr[ 60 ] = m_sMotorParamCfg.m_sOtherCfg.byThermalDeteHyst;//FG_Div[0]  FG Division System Of Thermal Sensing

                    // V range is eight bits at offsets 174-181.
                    byTmp5 = m_sMotorParamCfg.m_sCloseloopCfg.byVRange;
                    m_byEfuseArr[ 181 ] = (byte)( ( byTmp5 & 0x80 ) >> 0x07 );//e2p_Hu_test[7]
                    m_byEfuseArr[ 180 ] = (byte)( ( byTmp5 & 0x40 ) >> 0x06 );//e2p_Hu_test[6]
                    m_byEfuseArr[ 179 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//e2p_Hu_test[5]
                    m_byEfuseArr[ 178 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//e2p_Hu_test[4]
                    m_byEfuseArr[ 177 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//e2p_Hu_test[3]
                    m_byEfuseArr[ 176 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//e2p_Hu_test[2]
                    m_byEfuseArr[ 175 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//e2p_Hu_test[1]
                    m_byEfuseArr[ 174 ] = (byte)( byTmp5 & 0x01 );//e2p_Hu_test[0]

                    // Both V low and the clock coefficient are read here, and offset 226 decides
                    // which is written. It was set by the speed-control step above. Only with
                    // input 0 and offset 226 equal to 1 does the four-bit clock coefficient go to
                    // offsets 166-169, leaving 170-173 at their defaults. Otherwise all eight bits
                    // of V low fill offsets 166-173.
                    byTmp6 = m_sMotorParamCfg.m_sCloseloopCfg.byVLow;
                    byTmp7 = m_sMotorParamCfg.m_sCloseloopCfg.byClockCoffeSet;
                    if ( ( 0x00 == bySpeedCtrlSel ) && ( 0x01 == m_byEfuseArr[ 226 ] ) )
                    {
                        m_byEfuseArr[ 169 ] = (byte)( ( byTmp7 & 0x08 ) >> 0x03 );
                        m_byEfuseArr[ 168 ] = (byte)( ( byTmp7 & 0x04 ) >> 0x02 );
                        m_byEfuseArr[ 167 ] = (byte)( ( byTmp7 & 0x02 ) >> 0x01 );
                        m_byEfuseArr[ 166 ] = (byte)( byTmp7 & 0x01 );
                    }
                    else
                    {
                        m_byEfuseArr[ 173 ] = (byte)( ( byTmp6 & 0x80 ) >> 0x07 );//e2p_Hu_low[7]
                        m_byEfuseArr[ 172 ] = (byte)( ( byTmp6 & 0x40 ) >> 0x06 );//e2p_Hu_low[6]
                        m_byEfuseArr[ 171 ] = (byte)( ( byTmp6 & 0x20 ) >> 0x05 );//e2p_Hu_low[5]
                        m_byEfuseArr[ 170 ] = (byte)( ( byTmp6 & 0x10 ) >> 0x04 );//e2p_Hu_low[4]
                        m_byEfuseArr[ 169 ] = (byte)( ( byTmp6 & 0x08 ) >> 0x03 );//e2p_Hu_low[3]
                        m_byEfuseArr[ 168 ] = (byte)( ( byTmp6 & 0x04 ) >> 0x02 );//e2p_Hu_low[2]
                        m_byEfuseArr[ 167 ] = (byte)( ( byTmp6 & 0x02 ) >> 0x01 );//e2p_Hu_low[1]
                        m_byEfuseArr[ 166 ] = (byte)( byTmp6 & 0x01 );//e2p_Hu_low[0]
                    }
                    // Kp is six bits at offsets 182-187.
                    byTmp5 = m_sMotorParamCfg.m_sCloseloopCfg.byKp;
                    m_byEfuseArr[ 187 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//e2p_Hu_Kp[5]
                    m_byEfuseArr[ 186 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//e2p_Hu_Kp[4]
                    m_byEfuseArr[ 185 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//e2p_Hu_Kp[3]
                    m_byEfuseArr[ 184 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//e2p_Hu_Kp[2]
                    m_byEfuseArr[ 183 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//e2p_Hu_Kp[1]
                    m_byEfuseArr[ 182 ] = (byte)( byTmp5 & 0x01 );//e2p_Hu_Kp[0]

                    // Ki is six bits at offsets 188-193.
                    byTmp5 = m_sMotorParamCfg.m_sCloseloopCfg.byKi;
                    m_byEfuseArr[ 193 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//e2p_Hu_Ki[5]
                    m_byEfuseArr[ 192 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//e2p_Hu_Ki[4]
                    m_byEfuseArr[ 191 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//e2p_Hu_Ki[3]
                    m_byEfuseArr[ 190 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//e2p_Hu_Ki[2]
                    m_byEfuseArr[ 189 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//e2p_Hu_Ki[1]
                    m_byEfuseArr[ 188 ] = (byte)( byTmp5 & 0x01 );//e2p_Hu_Ki[0]

                    // PI update is four bits at offsets 194-197; the PI ratio after it is a flag
                    // at offset 198.
                    byTmp5 = m_sMotorParamCfg.m_sCloseloopCfg.byPiUpdate;
                    m_byEfuseArr[ 197 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//PI_Speed[3]
                    m_byEfuseArr[ 196 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//PI_Speed[2]
                    m_byEfuseArr[ 195 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//PI_Speed[1]
                    m_byEfuseArr[ 194 ] = (byte)( byTmp5 & 0x01 );//PI_Speed[0]

                    m_byEfuseArr[ 198 ] = m_sMotorParamCfg.m_sCloseloopCfg.byPiRation;//PI_Ratio[0]
                    // Special-register smin hysteresis is two bits at offsets 158 and 157.
                    byTmp5 = m_sMotorParamCfg.m_eSpecialRegCfg.bySminHyster;
                    m_byEfuseArr[ 158 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//smin_Hister[1]
                    m_byEfuseArr[ 157 ] = (byte)( byTmp5 & 0x01 );//smin_Hister[0]

                    // LA delay, PWM restart, Hall filter reverse enable and TSD mode select are
                    // single flags at offsets 200, 227, 241 and 87.
                    m_byEfuseArr[ 200 ] = m_sMotorParamCfg.m_eSpecialRegCfg.byLADelayed;//ICO_Delay[0] Delay Of Adjusting LeadAngle
                    m_byEfuseArr[ 227 ] = m_sMotorParamCfg.m_eSpecialRegCfg.byRestartPWM;//pwm_restart[0]
                    m_byEfuseArr[ 241 ] = m_sMotorParamCfg.m_eSpecialRegCfg.byHallSigFilEn;//Hall_Filter_rev_en[0]
                    m_byEfuseArr[ 87 ] = m_sMotorParamCfg.m_eSpecialRegCfg.byTsdModeSel;//THCtrlMODE[0]
                    // The Hall pole-pair offset is four bits at offsets 33-36. The no-change,
                    // insense-change and offset-select flags around it go to offsets 32, 28 and
                    // 27.
                    byTmp5 = m_sMotorParamCfg.m_eSpecialRegCfg.byHallPpOffset;
                    m_byEfuseArr[ 36 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//Angle_BIAS[3]
                    m_byEfuseArr[ 35 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//Angle_BIAS[2]
                    m_byEfuseArr[ 34 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//Angle_BIAS[1]
                    m_byEfuseArr[ 33 ] = (byte)( byTmp5 & 0x01 );//Angle_BIAS[0]
                    m_byEfuseArr[ 32 ] = m_sMotorParamCfg.m_eSpecialRegCfg.byHallCallNoChgEn;//Angle_BIAS_en[0]
                    m_byEfuseArr[ 28 ] = m_sMotorParamCfg.m_eSpecialRegCfg.byHallInsenseChgSel;//Hall_No_Change_en[0]
                    m_byEfuseArr[ 27 ] = m_sMotorParamCfg.m_eSpecialRegCfg.byHallPpOffsetSel;//Angle_BIAS_sel[0]
                    // TSD value select is two bits: bit 1 goes to offset 19 and bit 0 to offset
                    // 18.
                    m_byEfuseArr[ 19 ] = ( byte )( ( m_sMotorParamCfg.m_eSpecialRegCfg.byTsdValueSel & 0x02 ) >> 1 );//Hall_V_COMP[1]
                    m_byEfuseArr[ 18 ] = ( byte )( m_sMotorParamCfg.m_eSpecialRegCfg.byTsdValueSel & 0x01 );
                    m_byEfuseArr[ 39 ] = m_sMotorParamCfg.m_eSpecialRegCfg.byHallPpOffsetDisable;//angle_bias_disable[0]
                    // Pre-charge enable at offset 165 is the last user setting of the FT1128
                    // build.
                    m_byEfuseArr[ 165 ] = m_sMotorParamCfg.m_eSpecialRegCfg.byPreChargeEn;
                }

                /*
                 * HeaderAddr[511:0]   Setting Check
                 */
                m_byEfuseArr[ 512 ] = (byte)'F';
                // With the F just above, offsets 512-517 receive the ASCII tag F T 1 1 2 8, on
                // both the mode 4 path and the full path.
                m_byEfuseArr[ 513 ] = (byte)'T';
                m_byEfuseArr[ 514 ] = (byte)'1';
                m_byEfuseArr[ 515 ] = (byte)'1';
                m_byEfuseArr[ 516 ] = (byte)'2';
                m_byEfuseArr[ 517 ] = (byte)'8';

                wCRCVal = 0x00;
                // FT1128 uses a literal length of 0x100 = 256 bytes, so the CRC covers offsets
                // 0-255 only, not the tag above.
                wCRCVal = crc16( m_byEfuseArr, 0x100 );
                // Low byte of the CRC first, then the high byte at offset 519.
                m_byEfuseArr[ 518 ] = (byte)( wCRCVal & 0x00FF );//CRC
                m_byEfuseArr[ 519 ] = (byte)( ( wCRCVal & 0xFF00 ) >> 0x08 );

                // 0 at offset 522 and 1 at offset 523, which read low byte first is 0x0100 = 256.
                m_byEfuseArr[ 522 ] = 0x00;//M3106 Info Area Length[15:0]
                m_byEfuseArr[ 523 ] = 0x01;
                m_byEfuseArr[ 524 ] = 0x00;//Boot Version
                m_byEfuseArr[ 525 ] = 0x00;

                // The CRC is kept in m_wTgtSrcCrcVal only when the branch reaches this point.
                m_wTgtSrcCrcVal = wCRCVal;
            }
            else if ( SelectChipDevPage2Window.EFUSE_BELBERO_HV == m_byChipMode )
            {
                // HV branch. Mode 4 clears offset 247 only. Other nonzero modes load the defaults
                // and write a smaller set of settings taken from the structures ending in Cfg2.
                if ( byDebugMode == 0x04 )//read the src efuse
                {
                    m_byEfuseArr[ 247 ] = 0x00;//DIR[0]
                }
                else
                {
                    // The same init, chip select and default load as the other chips.
                    InitEfuseBuffer();
                    m_sEfuseObj.SetCurrentChipMode( m_byChipMode );
                    nRet = m_sEfuseObj.Init2Defualt1( );
                    if ( 0x00 != nRet )
                    {
                        return ( false );
                    }

                    // Copies the 512 default bytes before the HV settings overwrite their offsets.
                    for ( nIdx = 0x00; nIdx < 0x200; nIdx++ )
                    {
                        m_byEfuseArr[ nIdx ] = m_sEfuseObj.m_byEfuseBuf[ nIdx ];
                    }

                    // PFC enable, two bits as on FT1128, but read from m_sModeSetCfg2.
                    m_byEfuseArr[ 221 ] = (byte)( ( m_sMotorParamCfg.m_sModeSetCfg2.byPCF & 0x02 ) >> 1 );//PFC_En[1]
                    m_byEfuseArr[ 220 ] = (byte)( m_sMotorParamCfg.m_sModeSetCfg2.byPCF & 0x01 );//PFC_En[0]
                    // The HV drive mode is stored as a whole byte at offset 73, without remapping.
                    // Offsets 72 and 71 keep their defaults.
                    m_byEfuseArr[ 73 ] = m_sMotorParamCfg.m_sModeSetCfg2.byDriveMode;
                    // Smin duty is six bits at offsets 151-156.
                    byTmp5 = m_sMotorParamCfg.m_sModeSetCfg2.bySminDuty;
                    m_byEfuseArr[ 156 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//"smIN_DUTY[5]"
                    m_byEfuseArr[ 155 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//smIN_DUTY[4]
                    m_byEfuseArr[ 154 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//smIN_DUTY[3]
                    m_byEfuseArr[ 153 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//smIN_DUTY[2]
                    m_byEfuseArr[ 152 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//smIN_DUTY[1]
                    m_byEfuseArr[ 151 ] = (byte)( byTmp5 & 0x01 );//smIN_DUTY[0] MaxDuty
                    // The external RPI flag goes to offset 255; the RPI duty is six bits at
                    // offsets 41-46.
                    m_byEfuseArr[ 255 ] = m_sMotorParamCfg.m_sModeSetCfg2.byExRPIEn;//get_rpm[0]
                    byTmp5 = m_sMotorParamCfg.m_sModeSetCfg2.byRPIDuty;
                    m_byEfuseArr[ 46 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//rpm_duty[5]
                    m_byEfuseArr[ 45 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//rpm_duty[4]
                    m_byEfuseArr[ 44 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//rpm_duty[3]
                    m_byEfuseArr[ 43 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//rpm_duty[2]
                    m_byEfuseArr[ 42 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//rpm_duty[1]
                    m_byEfuseArr[ 41 ] = (byte)( byTmp5 & 0x01 );//rpm_duty[0] Zero Currpoint Offset Duty

                    // Hall source, reverse, type and swap flags are copied as given. The Hall
                    // angle uses the same 2-to-3 remap as FT1128.
                    m_byEfuseArr[ 84 ] = m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallTypeExtSel;//ext_src[0]
                    m_byEfuseArr[ 237 ] = m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallRev;//Hline_Hm[0]
                    byTmp = m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallAngle;
                    if ( 2 == byTmp )
                    {
                        byTmp = 3;
                    }
                    m_byEfuseArr[ 239 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//Hall_Hm[1]
                    m_byEfuseArr[ 238 ] = (byte)( byTmp & 0x01 );//Hall_Hm[0] 0-30°  1-60°  2-90°  3-120°  Internal Elec Angles Between Sinals
                    m_byEfuseArr[ 85 ] = m_sMotorParamCfg.m_sMotorHallParamCfg2.byHallType;//Hi3_Hm[0] Hall_state[2:0] External RSHall Sensor Type
                    m_byEfuseArr[ 243 ] = m_sMotorParamCfg.m_sMotorHallParamCfg2.byVWSwap;//VW_SWAP[0] A And B Switch
                    m_byEfuseArr[ 242 ] = m_sMotorParamCfg.m_sMotorHallParamCfg2.byHBAndHCSwap;//BC_SWAP[0]

                    // Current limit enable, current limit mode and OCP enable are the only
                    // protection flags written for HV.
                    m_byEfuseArr[ 74 ] = m_sMotorParamCfg.m_sProtectCfg.byILimitCtrl;//Cur_Limit_en[0]
                    m_byEfuseArr[ 230 ] = m_sMotorParamCfg.m_sProtectCfg.byILimitMode;//Cur_Limit_Mode[0]
                    m_byEfuseArr[ 202 ] = m_sMotorParamCfg.m_sProtectCfg.byOCPEn;//Overcurt_EN[0]

                    // Stall cycle fills six bits at offsets 104-109. HV has no stall-disable
                    // override, so the entered value is used as is.
                    byTmp5 = m_sMotorParamCfg.m_sProtectCfg.byStallCycle;//5bit
                    m_byEfuseArr[ 109 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//protect_cycle[5]
                    m_byEfuseArr[ 108 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );
                    m_byEfuseArr[ 107 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );
                    m_byEfuseArr[ 106 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//protect_cycle[2]
                    m_byEfuseArr[ 105 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 104 ] = (byte)( byTmp5 & 0x01 );//protect_cycle[0]Stall Detection Cycle
                    // Stall delay is four bits at offsets 113-116.
                    byTmp5 = m_sMotorParamCfg.m_sProtectCfg.byStallDelay;//4bit
                    m_byEfuseArr[ 116 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );
                    m_byEfuseArr[ 115 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );
                    m_byEfuseArr[ 114 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 113 ] = (byte)( byTmp5 & 0x01 );//protect_clr_cycle[3:0]Check Cycle

                    // The four temps are reset and then reloaded from m_sLeadAngleCfg2: byTmp9
                    // holds LA min, byTmp1 LA max, byTmp2 IDC step and byTmp3 the LA fixed enable.
                    byTmp9 = 0x00;
                    byTmp1 = 0x00;
                    byTmp2 = 0x00;
                    byTmp3 = 0x00;
                    // The external LA fixed switch is stored at offset 254. It decides below
                    // whether the entered lead-angle values or fixed constants are written.
                    by_Main_LA_Fixed = m_sMotorParamCfg.m_sLeadAngleCfg2.byExtLaFixedEn;
                    m_byEfuseArr[ 254 ] = by_Main_LA_Fixed;
                    byTmp9 = m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMin;
                    byTmp1 = m_sMotorParamCfg.m_sLeadAngleCfg2.byLAMax;
                    byTmp2 = m_sMotorParamCfg.m_sLeadAngleCfg2.byIDCStep;
                    byTmp3 = m_sMotorParamCfg.m_sLeadAngleCfg2.byLAFixedEn;
                    // On HV the IDC minimum is not read from the configuration. It starts at the
                    // constant 0x59 (binary 01011001), which later sets offsets 147, 145, 144 and
                    // 141.
                    byTmp4 = 0x59;
                    // With the external switch on, the entered values are replaced: offset 201 is
                    // cleared, fixed mode is forced on, LA min becomes 0, LA max 0x33 (binary
                    // 110011), IDC step 5 and IDC min 1. The MV branch writes the same bit
                    // patterns as literals.
                    if ( 0x01 == by_Main_LA_Fixed )
                    {
                        m_byEfuseArr[ 201 ] = 0x00;
                        byTmp3 = 0x01;
                        byTmp9 = 0x00;
                        byTmp1 = 0x33;
                        byTmp2 = 0x05;
                        byTmp4 = 0x01;
                    }
                    // Offset 128 gets the effective fixed flag. The three six-bit fields follow at
                    // offsets 129-134, 96-101 and 135-140.
                    m_byEfuseArr[ 128 ] = byTmp3;
                    m_byEfuseArr[ 134 ] = (byte)( ( byTmp9 & 0x20 ) >> 0x05 );//Smdp_DCNT[5]
                    m_byEfuseArr[ 133 ] = (byte)( ( byTmp9 & 0x10 ) >> 0x04 );//Smdp_CRC[4]
                    m_byEfuseArr[ 132 ] = (byte)( ( byTmp9 & 0x08 ) >> 0x03 );//Smdp_DUT[3]
                    m_byEfuseArr[ 131 ] = (byte)( ( byTmp9 & 0x04 ) >> 0x02 );//Smld_MNT[2]
                    m_byEfuseArr[ 130 ] = (byte)( ( byTmp9 & 0x02 ) >> 0x01 );//Smld_GLT[1]
                    m_byEfuseArr[ 129 ] = (byte)( byTmp9 & 0x01 );//Smld_GLT[0]LA Min
                    m_byEfuseArr[ 101 ] = (byte)( ( byTmp1 & 0x20 ) >> 0x05 );//LA_CRC[5]
                    m_byEfuseArr[ 100 ] = (byte)( ( byTmp1 & 0x10 ) >> 0x04 );//LA_CRC[4]
                    m_byEfuseArr[ 99 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );//LA_CRC[3]
                    m_byEfuseArr[ 98 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//LA_CRC[2]
                    m_byEfuseArr[ 97 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//LA_CRC[1]
                    m_byEfuseArr[ 96 ] = (byte)( byTmp1 & 0x01 );//LA_CRC[0]LA Max
                    m_byEfuseArr[ 140 ] = (byte)( ( byTmp2 & 0x20 ) >> 0x05 );//"ICO_LA_step[5]"
                    m_byEfuseArr[ 139 ] = (byte)( ( byTmp2 & 0x10 ) >> 0x04 );//ICO_LA_step[4]
                    m_byEfuseArr[ 138 ] = (byte)( ( byTmp2 & 0x08 ) >> 0x03 );//ICO_LA_step[3]
                    m_byEfuseArr[ 137 ] = (byte)( ( byTmp2 & 0x04 ) >> 0x02 );//ICO_LA_step[2]
                    m_byEfuseArr[ 136 ] = (byte)( ( byTmp2 & 0x02 ) >> 0x01 );//ICO_LA_step[1]
                    m_byEfuseArr[ 135 ] = (byte)( byTmp2 & 0x01 );//ICO_LA_step[0]La Step Size

                    // Validation runs only when the external switch is off and fixed mode was
                    // requested. It runs after offsets 96-101 and 128-140 already hold the entered
                    // values, so a failure returns false with those offsets changed.
                    if ( ( 0x00 == by_Main_LA_Fixed ) && ( 0x01 == byTmp3 ) )
                    {
                        nRet = CheckLAFixedEnValidation( );
                        if ( 0x00 != nRet )
                        {
                            // Returning here skips the header, so offsets 512-525 and
                            // m_wTgtSrcCrcVal keep their earlier values.
                            MessageBox.Show( "Invalid LeadAngle entry, please input a valid LeadAngle." );
                            return ( false );
                        }
                    }

                    // FG3 flow, FR_Ex and thermal detect are single flags from m_sOtherCfg2.
                    m_byEfuseArr[ 126 ] = m_sMotorParamCfg.m_sOtherCfg2.byFG3FlowEn;//low_Temp[0]
                    m_byEfuseArr[ 203 ] = m_sMotorParamCfg.m_sOtherCfg2.byFREx;//FR_Ex[0]
                    m_byEfuseArr[ 102 ] = m_sMotorParamCfg.m_sOtherCfg2.byVthermalDeteEn;//VTH_Detect[0]
                    // Thermal update plus one, in two bits at offsets 89 and 88, as on FT1128.
                    byTmp10 = m_sMotorParamCfg.m_sOtherCfg2.byVthermalUpdate;
                    byTmp10 += 0x01;
                    m_byEfuseArr[ 89 ] = (byte)( ( byTmp10 & 0x02 ) >> 0x01 );//VTH_Speed[1]
                    m_byEfuseArr[ 88 ] = (byte)( byTmp10 & 0x01 );//VTH_Speed[0]
                    // The thermal hysteresis flag goes to offset 60.
                    m_byEfuseArr[ 60 ] = m_sMotorParamCfg.m_sOtherCfg2.byThermalDeteHyst;//FG_Div[0]  The FG Is Divided By The Sensing Wave Sense

                    // The IDC minimum in byTmp4 (0x59 or 1) goes to offsets 141-148 here, after
                    // the other settings. byTmp4 has not changed since the external-switch check.
                    m_byEfuseArr[ 148 ] = (byte)( ( byTmp4 & 0x80 ) >> 0x07 );//LAIDC_Amin[7]
                    m_byEfuseArr[ 147 ] = (byte)( ( byTmp4 & 0x40 ) >> 0x06 );//LAIDC_Amin[6]
                    m_byEfuseArr[ 146 ] = (byte)( ( byTmp4 & 0x20 ) >> 0x05 );//LAIDC_Amin[5]
                    m_byEfuseArr[ 145 ] = (byte)( ( byTmp4 & 0x10 ) >> 0x04 );//LAIDC_Amin[4]
                    m_byEfuseArr[ 144 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );//LAIDC_Amin[3]
                    m_byEfuseArr[ 143 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//LAIDC_Amin[2]
                    m_byEfuseArr[ 142 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );//LAIDC_Amin[1]
                    m_byEfuseArr[ 141 ] = (byte)( byTmp4 & 0x01 );//LAIDC_Amin[0]IDC Minimum Current

                    // Special-register smin hysteresis is two bits at offsets 158 and 157,
                    // followed by the LA delay and PWM restart flags.
                    byTmp5 = m_sMotorParamCfg.m_eSpecialRegCfg2.bySminHyster;
                    m_byEfuseArr[ 158 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//smITH_Hister[1]
                    m_byEfuseArr[ 157 ] = (byte)( byTmp5 & 0x01 );//smin_Hister[0]
                    m_byEfuseArr[ 200 ] = m_sMotorParamCfg.m_eSpecialRegCfg2.byLADelayed;//ICO_Delay[0]
                    m_byEfuseArr[ 227 ] = m_sMotorParamCfg.m_eSpecialRegCfg2.byRestartPWM;//pwm_restart[0]
                }

                /*
                 * HeaderAddr  [511:0]Setting Check
                 */
                m_byEfuseArr[ 512 ] = (byte)'F';
                // With the F just above, offsets 512-517 receive the ASCII tag F T 1 0 0 7.
                m_byEfuseArr[ 513 ] = (byte)'T';
                m_byEfuseArr[ 514 ] = (byte)'1';
                m_byEfuseArr[ 515 ] = (byte)'0';
                m_byEfuseArr[ 516 ] = (byte)'0';
                m_byEfuseArr[ 517 ] = (byte)'7';

                wCRCVal = 0x00;
                // The CRC length is DBG_DATA_LEN_BELBERO, the same constant the MV branch uses.
                wCRCVal = crc16( m_byEfuseArr, SelectChipDevPage2Window.DBG_DATA_LEN_BELBERO );
                m_byEfuseArr[ 518 ] = (byte)( wCRCVal & 0x00FF );//CRC
                m_byEfuseArr[ 519 ] = (byte)( ( wCRCVal & 0xFF00 ) >> 0x08 );

                // Info-area length 0x0100 = 256, as on FT1128.
                m_byEfuseArr[ 522 ] = 0x00;//Info Area Length[15:0]
                m_byEfuseArr[ 523 ] = 0x01;
                m_byEfuseArr[ 524 ] = 0x00;//Boot Version
                m_byEfuseArr[ 525 ] = 0x00;

                // As in every branch, the CRC is kept only after the header has been completed.
                m_wTgtSrcCrcVal = wCRCVal;
            }
            else if ( SelectChipDevPage2Window.EFUSE_BELBERO_MV == m_byChipMode )
            {
                // MV branch. Mode 4 clears offset 247 only. Other nonzero modes load the defaults
                // and write the settings from the structures ending in Cfg3.
                if ( byDebugMode == 0x04 )//read the src efuse
                {
                    m_byEfuseArr[ 247 ] = 0x00;//DIR[0]
                }
                else
                {
                    // The same init, chip select and default load sequence as the other chips.
                    InitEfuseBuffer();
                    m_sEfuseObj.SetCurrentChipMode( m_byChipMode );
                    nRet = m_sEfuseObj.Init2Defualt1( );
                    if ( 0x00 != nRet )
                    {
                        return ( false );
                    }

                    // Copies the 512 default bytes before the MV settings overwrite their offsets.
                    for ( nIdx = 0x00; nIdx < 0x200; nIdx++ )
                    {
                        m_byEfuseArr[ nIdx ] = m_sEfuseObj.m_byEfuseBuf[ nIdx ];
                    }

                    //ModeSet3
                    byCtrlModeSel = m_sMotorParamCfg.m_sModeSetCfg3.byControlMode;
                    // The control mode goes to offset 159 and is kept for the source choices
                    // below.
                    m_byEfuseArr[ 159 ] = byCtrlModeSel;//Speed_Control Control_Mode[0]

                    // PFC enable is two bits at offsets 221 and 220.
                    m_byEfuseArr[ 221 ] = (byte)( ( m_sMotorParamCfg.m_sModeSetCfg3.byPCF & 0x02 ) >> 1 );//PFC_En[1]
                    m_byEfuseArr[ 220 ] = (byte)( m_sMotorParamCfg.m_sModeSetCfg3.byPCF & 0x01 );//PFC_En[0]

                    // Gate mode index 2 is stored as 3, in two bits at offsets 70 and 69. Example:
                    // 2 becomes 3 and sets both; 1 sets only offset 69.
                    byTmp6 = m_sMotorParamCfg.m_sModeSetCfg3.byGateMode;
                    if ( 0x02 == byTmp6 )
                    {
                        byTmp6 += 0x01;
                    }
                    m_byEfuseArr[ 70 ] = (byte)( ( byTmp6 & 0x02 ) >> 0x01 );//Gate_mode[1]
                    m_byEfuseArr[ 69 ] = (byte)( byTmp6 & 0x01 );//Gate_mode[0]

                    // The MV drive mode remap differs from FT1128. Index 1 becomes 4, and indices
                    // 2, 3 and 4 move down by one to 1, 2 and 3. 0 and values above 4 pass
                    // through. Example: index 3 becomes 2 (binary 010), so only offset 72 is set.
                    byDriveModeSel = m_sMotorParamCfg.m_sModeSetCfg3.byDriveMode;//Driver_Mode[2:0]
                    if ( 0x01 == byDriveModeSel )
                    {
                        byDriveModeSel = 0x04;//Driver_Mode=100 Sinewave Starting And Running
                    }
                    else if ( ( 0x02 == byDriveModeSel ) || ( 0x03 == byDriveModeSel ) || ( 0x04 == byDriveModeSel ) )
                    {
                        byDriveModeSel -= 0x01;//Driver_Mode=001 Sine Wave Start, Ultra Low Speed Operation, post For 120 Degree Synchronous Rectification
                    }
                    m_byEfuseArr[ 73 ] = (byte)( ( byDriveModeSel & 0x04 ) >> 0x02 );//Driver_Mode
                    m_byEfuseArr[ 72 ] = (byte)( ( byDriveModeSel & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 71 ] = (byte)( byDriveModeSel & 0x01 );

                    // SVPWM enable is a single flag at offset 216.
                    m_byEfuseArr[ 216 ] = m_sMotorParamCfg.m_sModeSetCfg3.bySVPWM;//svpwm_en[0]

                    // Gate PWM index 1 is stored as 2. With two bits at offsets 229 and 228, index
                    // 1 therefore sets only offset 229.
                    byTmp3 = m_sMotorParamCfg.m_sModeSetCfg3.byGatePwm;
                    if ( 0x01 == byTmp3 )
                    {
                        byTmp3 += 0x01;
                    }
                    m_byEfuseArr[ 229 ] = (byte)( ( byTmp3 & 0x02 ) >> 0x01 );//GatePwm[1]
                    m_byEfuseArr[ 228 ] = (byte)( byTmp3 & 0x01 );//GatePwm[0]

                    // Here input 0 is checked first. With control mode 1, offset 226 copies the
                    // clock-control flag; with any other control mode it is 0. Any nonzero input
                    // copies the V speed range. So offset 226 is written on every full MV build.
                    bySpeedCtrlSel = m_sMotorParamCfg.m_sModeSetCfg3.bySpeedCtrlInput;
                    m_byEfuseArr[ 119 ] = bySpeedCtrlSel;//Speed_Control[1:0]
                    if ( 0x00 == bySpeedCtrlSel )
                    {
                        if ( 0x01 == byCtrlModeSel )
                        {
                            m_byEfuseArr[ 226 ] = m_sMotorParamCfg.m_sModeSetCfg3.byClockControl;//Speed_Control_Clock[0]
                        }
                        else
                        {
                            m_byEfuseArr[ 226 ] = 0x00;//Speed_Control_Loop_Hm[0] Synchronous Rectification
                        }
                    }
                    else
                    {
                        m_byEfuseArr[ 226 ] = m_sMotorParamCfg.m_sModeSetCfg3.byVSpeedRangeSet;//Speed_Control_Sine
                    }

                    // Skew is stored as the setting plus one, in six bits at offsets 120-125.
                    // Example: 4 becomes 5 (binary 000101), which sets offsets 122 and 120.
                    byTmp3 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySkewSet;
                    byTmp3 += 0x01;
                    m_byEfuseArr[ 125 ] = (byte)( ( byTmp3 & 0x20 ) >> 0x05 );//Speed_control_skew[5]
                    m_byEfuseArr[ 124 ] = (byte)( ( byTmp3 & 0x10 ) >> 0x04 );//Speed_control_skew[4]
                    m_byEfuseArr[ 123 ] = (byte)( ( byTmp3 & 0x08 ) >> 0x03 );//Speed_control_skew[3]
                    m_byEfuseArr[ 122 ] = (byte)( ( byTmp3 & 0x04 ) >> 0x02 );//Speed_control_skew[2]
                    m_byEfuseArr[ 121 ] = (byte)( ( byTmp3 & 0x02 ) >> 0x01 );//Speed_control_skew[1]
                    m_byEfuseArr[ 120 ] = (byte)( byTmp3 & 0x01 );//Speed_control_skew[0]    

                    // Hysteresis, smin duty and smin mode take the speed-control values in control
                    // mode 0 and the close-loop values otherwise.
                    if ( 0x00 == byCtrlModeSel )
                    {
                        m_byEfuseArr[ 149 ] = m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byHysterSel;//SpeedConlHistersis
                    }
                    else
                    {
                        m_byEfuseArr[ 149 ] = m_sMotorParamCfg.m_sCloseloopCfg3.byCloseLoopHysterSel;//SpeedConlHistersis
                    }

                    // Smin duty is six bits at offsets 151-156, with bit 5 at offset 156.
                    byTmp2 = 0x00;
                    if ( 0x00 == byCtrlModeSel )
                    {
                        byTmp2 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminDuty;
                    }
                    else
                    {
                        byTmp2 = m_sMotorParamCfg.m_sCloseloopCfg3.byVLowDuty;
                    }
                    m_byEfuseArr[ 156 ] = (byte)( ( byTmp2 & 0x20 ) >> 0x05 );//sMIN_DUTY[5]
                    m_byEfuseArr[ 155 ] = (byte)( ( byTmp2 & 0x10 ) >> 0x04 );//sMIN_DUTY[4]
                    m_byEfuseArr[ 154 ] = (byte)( ( byTmp2 & 0x08 ) >> 0x03 );//sMIN_DUTY[3]
                    m_byEfuseArr[ 153 ] = (byte)( ( byTmp2 & 0x04 ) >> 0x02 );//sMIN_DUTY[2]
                    m_byEfuseArr[ 152 ] = (byte)( ( byTmp2 & 0x02 ) >> 0x01 );//sMIN_DUTY[1]
                    m_byEfuseArr[ 151 ] = (byte)( byTmp2 & 0x01 );//sMIN_DUTY[0] MaxDuty
                    // byTmp9 again keeps the smin mode for the RPI cycle step further down.
                    byTmp9 = 0x00;
                    if ( 0x00 == byCtrlModeSel )
                    {
                        byTmp9 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.bySminMode;
                    }
                    else
                    {
                        byTmp9 = m_sMotorParamCfg.m_sCloseloopCfg3.bySminMode;
                    }
                    m_byEfuseArr[ 150 ] = byTmp9;//SminMode
                    // PWM reset enable is a single flag at offset 235.
                    m_byEfuseArr[ 235 ] = m_sMotorParamCfg.m_sSpeedCtrlSetCfg3.byPWMResetEn;//pwm_clr_en[0]

                    // Current limit flags come from m_sILimitCfg3. Pin output and pin position are
                    // not written on MV, so offsets 248 and 249 keep their defaults.
                    m_byEfuseArr[ 74 ] = m_sMotorParamCfg.m_sILimitCfg3.byILimitCtrl;//Cur_Limit_en[0]
                    m_byEfuseArr[ 250 ] = m_sMotorParamCfg.m_sILimitCfg3.byValueSet;//Cur_Limit_set[0]
                    m_byEfuseArr[ 252 ] = (byte)( ( m_sMotorParamCfg.m_sILimitCfg3.byInterILimitVal & 0x02 ) >> 0x01 );//I_Limit_const[1]
                    m_byEfuseArr[ 251 ] = (byte)( m_sMotorParamCfg.m_sILimitCfg3.byInterILimitVal & 0x01 );//I_Limit_const[0]
                    m_byEfuseArr[ 230 ] = m_sMotorParamCfg.m_sILimitCfg3.byILimitMode;//Cur_Limit_Mode[0]
                    m_byEfuseArr[ 90 ] = m_sMotorParamCfg.m_sILimitCfg3.byILimitSkew;//Cur_Limit_skew[0] Zero Cross Point Delay Window

                    // OCP and UV flags plus the two-bit short delay at offsets 83 and 82, as on
                    // FT1128.
                    m_byEfuseArr[ 202 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPEn;//Overcurt_EN[0]
                    m_byEfuseArr[ 231 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPRestartEn;//Overcurt_set[0]
                    m_byEfuseArr[ 233 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVEn;//Undvol_set[0]
                    m_byEfuseArr[ 234 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg3.byUVStallEn;//Undvol_r_en[0]
                    m_byEfuseArr[ 81 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg3.byOCPAndUVDelay;//ovp_und_delay[0]
                    m_byEfuseArr[ 83 ] = (byte)( ( m_sMotorParamCfg.m_sOverCurrProtectCfg3.byShortDelay & 0x02 ) >> 1 );//Short_TST[1]
                    m_byEfuseArr[ 82 ] = (byte)( m_sMotorParamCfg.m_sOverCurrProtectCfg3.byShortDelay & 0x01 );//Short_TST[0]

                    // Pole pairs fill four bits at offsets 160-163.
                    byTmp = m_sMotorParamCfg.m_sMotroHallParamCfg3.byPolePair;
                    m_byEfuseArr[ 163 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//Hall_Num[3]
                    m_byEfuseArr[ 162 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//Hall_Num[2]
                    m_byEfuseArr[ 161 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//Hall_Num[1]
                    m_byEfuseArr[ 160 ] = (byte)( byTmp & 0x01 );//Hall_Num[0]  Number Of Hall Signals Per Cycle

                    // Hall source and Hall reverse are single flags at offsets 84 and 237.
                    m_byEfuseArr[ 84 ] = m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallTypeExtSel;//ext_src[0]  Choose Chip Innerelf Or The External Hall
                    m_byEfuseArr[ 237 ] = m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallRev;//Hline_Hm[0]  Internal Hall signal inverts configuration
                    // The same 2-to-3 Hall angle remap, in two bits at offsets 239 and 238.
                    byTmp = m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallAngle;
                    if ( 2 == byTmp )
                    {
                        byTmp = 3;
                    }
                    m_byEfuseArr[ 239 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//Hall_Hm[1]
                    m_byEfuseArr[ 238 ] = (byte)( byTmp & 0x01 );//Hall_Hm[0] 0-30°  1-60°  2-90°  3-120°  Internal electrical angles between signals
                    // Hall type, filter and both swap flags go to offsets 85, 86, 243 and 242.
                    m_byEfuseArr[ 85 ] = m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallType;//Hi3_Hm[0] Hall_state[2:0] External RSHall sensor type
                    m_byEfuseArr[ 86 ] = m_sMotorParamCfg.m_sMotroHallParamCfg3.byHallFilter;//Hall_filter[0]
                    m_byEfuseArr[ 243 ] = m_sMotorParamCfg.m_sMotroHallParamCfg3.byVWSwap;//VW_SWAP[0] Vw Swap
                    m_byEfuseArr[ 242 ] = m_sMotorParamCfg.m_sMotroHallParamCfg3.byHBAndHCSwap;//BC_SWAP[0] Hb,Hc Swap

                    // On MV the pre-charge enable comes from the Hall configuration and is stored
                    // at offset 165.
                    m_byEfuseArr[ 165 ] = m_sMotorParamCfg.m_sMotroHallParamCfg3.byPreCharge;//PreCharge_En[0]

                    // External RPI and RPI offset enable are single flags at offsets 255 and 40.
                    m_byEfuseArr[ 255 ] = m_sMotorParamCfg.m_sRPICfg3.byExRPIEn;//Ext_RPI[0]
                    m_byEfuseArr[ 40 ] = m_sMotorParamCfg.m_sRPICfg3.byRPIOffsetEn;//Offset_RPM[0] Zero Point Offset
                    // RPI duty is six bits at offsets 41-46.
                    byTmp4 = m_sMotorParamCfg.m_sRPICfg3.byRPIDuty;
                    m_byEfuseArr[ 46 ] = (byte)( ( byTmp4 & 0x20 ) >> 0x05 );//Duty[5]
                    m_byEfuseArr[ 45 ] = (byte)( ( byTmp4 & 0x10 ) >> 0x04 );//Duty[4]
                    m_byEfuseArr[ 44 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );//"Duty[3]"
                    m_byEfuseArr[ 43 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//Duty[2]
                    m_byEfuseArr[ 42 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );//"Duty[1]"
                    m_byEfuseArr[ 41 ] = (byte)( byTmp4 & 0x01 );//"Duty[0]"  Zero Point Offset Duty

                    // The RPI cycle gets one added when the smin mode in byTmp9 is 0, and is
                    // written as four bits at offsets 65-68.
                    byTmp4 = m_sMotorParamCfg.m_sRPICfg3.byRPICycle;
                    if ( 0x00 == byTmp9 )
                    {
                        byTmp4 += 0x01;
                    }
                    m_byEfuseArr[ 68 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );//rpm_en_cycle[3]
                    m_byEfuseArr[ 67 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );
                    m_byEfuseArr[ 66 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 65 ] = (byte)( byTmp4 & 0x01 );//"rpm_en_cycle[0]"

                    // Start skew is six bits at offsets 21-26, and the skew-times value three bits
                    // at offsets 29-31.
                    byTmp4 = m_sMotorParamCfg.m_sRPICfg3.byStartSkew;
                    m_byEfuseArr[ 26 ] = (byte)( ( byTmp4 & 0x20 ) >> 0x05 );//Startmid_skew[5]
                    m_byEfuseArr[ 25 ] = (byte)( ( byTmp4 & 0x10 ) >> 0x04 );//Startmid_skew[4]
                    m_byEfuseArr[ 24 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );//Startmid_skew[3]
                    m_byEfuseArr[ 23 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//Startmid_skew[2]
                    m_byEfuseArr[ 22 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );//Startmid_skew[1]
                    m_byEfuseArr[ 21 ] = (byte)( byTmp4 & 0x01 );//Startmid_skew[0]

                    byTmp4 = m_sMotorParamCfg.m_sRPICfg3.byStartSkewTimes;//3bit
                    m_byEfuseArr[ 31 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//Startmid_Num[2]
                    m_byEfuseArr[ 30 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );//Startmid_Num[1]
                    m_byEfuseArr[ 29 ] = (byte)( byTmp4 & 0x01 );//Startmid_Num[0]

                    // Stall cycle with the same disable override: a stall-disable value of 1
                    // forces 0x3F, setting offsets 104-109 all to 1.
                    byTmp4 = m_sMotorParamCfg.m_sLockCfg3.byStallCycle;//6bit
                    if ( 0x01 == m_sMotorParamCfg.m_sLockCfg3.byStallDisable )
                    {
                        byTmp4 = 0x3F;//6bit
                    }
                    m_byEfuseArr[ 109 ] = (byte)( ( byTmp4 & 0x20 ) >> 0x05 );//protect_cycle[5]
                    m_byEfuseArr[ 108 ] = (byte)( ( byTmp4 & 0x10 ) >> 0x04 );
                    m_byEfuseArr[ 107 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );
                    m_byEfuseArr[ 106 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//protect_cycle[2]
                    m_byEfuseArr[ 105 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 104 ] = (byte)( byTmp4 & 0x01 );//protect_cycle[0]Stall Detection Cycle

                    // Stall delay is four bits at offsets 113-116, followed by the reboot enable
                    // flag and the two-bit reboot mode.
                    byTmp4 = m_sMotorParamCfg.m_sLockCfg3.byStallDelay;//4bit
                    m_byEfuseArr[ 116 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );
                    m_byEfuseArr[ 115 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );
                    m_byEfuseArr[ 114 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 113 ] = (byte)( byTmp4 & 0x01 );//protect_clr_cycle[3:0]Check Cycle
                    m_byEfuseArr[ 110 ] = m_sMotorParamCfg.m_sLockCfg3.byStallRebootEn;//protect_restart_en[0]
                    byTmp = m_sMotorParamCfg.m_sLockCfg3.byStallRebootMode;
                    m_byEfuseArr[ 112 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//protect_restart_mode[1]
                    m_byEfuseArr[ 111 ] = (byte)( byTmp & 0x01 );//theeemode_rstarc[0]Stall Detection Reboot Mode

                    // On MV offset 254 holds the LA-controlled-by-Isense flag, where HV stores its
                    // external fixed switch.
                    m_byEfuseArr[ 254 ] = m_sMotorParamCfg.m_sLeadAngleCfg3.byLACtrlByIsense;//Isense_Control

                    //LaRegister
                    if ( 0x01 == m_sMotorParamCfg.m_sLeadAngleCfg3.byExtLAFixedEn )
                    {
                        // External fixed mode writes constant bits instead of the entered values:
                        // LA min 0, IDC min 1, LA max 110011 (0x33) and IDC step 000101 (5). These
                        // are the same patterns the HV branch builds from constants. No validation
                        // runs on this path.
                        m_byEfuseArr[ 128 ] = 0x01;//Smdp_Cr[0]
                        m_byEfuseArr[ 134 ] = 0x00;//Smdp_DCNT[5]
                        m_byEfuseArr[ 133 ] = 0x00;//Smdp_CRC[4]
                        m_byEfuseArr[ 132 ] = 0x00;//Smdp_DUT[3]
                        m_byEfuseArr[ 131 ] = 0x00;//Smld_MNT[2]
                        m_byEfuseArr[ 130 ] = 0x00;//Smld_GLT[1]
                        m_byEfuseArr[ 129 ] = 0x00;//Smld_GLT[0]LA Min
                        m_byEfuseArr[ 148 ] = 0x00;//LAIDC_Amin[7]
                        m_byEfuseArr[ 147 ] = 0x00;//LAIDC_Amin[6]
                        m_byEfuseArr[ 146 ] = 0x00;//LAIDC_Amin[5]
                        m_byEfuseArr[ 145 ] = 0x00;//LAIDC_Amin[4]
                        m_byEfuseArr[ 144 ] = 0x00;//LAIDC_Amin[3]
                        m_byEfuseArr[ 143 ] = 0x00;//LAIDC_Amin[2]
                        m_byEfuseArr[ 142 ] = 0x00;//LAIDC_Amin[1]
                        m_byEfuseArr[ 141 ] = 0x01;//LAIDC_Amin[0]IDC Min
                        m_byEfuseArr[ 101 ] = 0x01;//LA_CRC[5]
                        m_byEfuseArr[ 100 ] = 0x01;//LA_CRC[4]
                        m_byEfuseArr[ 99 ] = 0x00;//LA_CRC[3]
                        m_byEfuseArr[ 98 ] = 0x00;//LA_CRC[2]
                        m_byEfuseArr[ 97 ] = 0x01;//LA_CRC[1]
                        m_byEfuseArr[ 96 ] = 0x01;//LA_CRC[0]LA Max
                        m_byEfuseArr[ 140 ] = 0x00;//ICO_LA_step[5]
                        m_byEfuseArr[ 139 ] = 0x00;//ICO_LA_step[4]
                        m_byEfuseArr[ 138 ] = 0x00;//ICO_LA_step[3]
                        m_byEfuseArr[ 137 ] = 0x01;//ICO_LA_step[2]
                        m_byEfuseArr[ 136 ] = 0x00;//ICO_LA_step[1]
                        m_byEfuseArr[ 135 ] = 0x01;//ICO_LA_step[0]La Step Size
                    }
                    else
                    {
                        // Otherwise the entered LA fixed enable goes to offset 128.
                        by_Main_LA_Fixed = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAFixedEn;
                        m_byEfuseArr[ 128 ] = by_Main_LA_Fixed;//Smdp_Cr
                        // When fixed mode is requested, CheckLAFixedEnValidation_MV runs before LA
                        // min, IDC min, LA max and IDC step are written. A failure returns false
                        // after offset 128 and all earlier settings are already written.
                        if ( 0x01 == by_Main_LA_Fixed )
                        {
                            //DataValidationCheck
                            nRet = CheckLAFixedEnValidation_MV( );
                            if ( 0x00 != nRet )
                            {
                                MessageBox.Show( "Invalid LeadAngle entry, please input a valid LeadAngle." );
                                return ( false );
                            }
                        }
                        // LA min is six bits at offsets 129-134, IDC min eight bits at 141-148, LA
                        // max six bits at 96-101 and IDC step six bits at 135-140.
                        byTmp = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMin;
                        m_byEfuseArr[ 134 ] = (byte)( ( byTmp & 0x20 ) >> 0x05 );//Smdp_DCNT[5]
                        m_byEfuseArr[ 133 ] = (byte)( ( byTmp & 0x10 ) >> 0x04 );//Smdp_CRC[4]
                        m_byEfuseArr[ 132 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//Smdp_DUT[3]
                        m_byEfuseArr[ 131 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//Smld_MNT[2]
                        m_byEfuseArr[ 130 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//Smld_GLT[1]
                        m_byEfuseArr[ 129 ] = (byte)( byTmp & 0x01 );//Smld_GLT[0]LA Min

                        byTmp4 = m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCMin;
                        m_byEfuseArr[ 148 ] = (byte)( ( byTmp4 & 0x80 ) >> 0x07 );//LAIDC_Amin[7]
                        m_byEfuseArr[ 147 ] = (byte)( ( byTmp4 & 0x40 ) >> 0x06 );//LAIDC_Amin[6]
                        m_byEfuseArr[ 146 ] = (byte)( ( byTmp4 & 0x20 ) >> 0x05 );//LAIDC_Amin[5]
                        m_byEfuseArr[ 145 ] = (byte)( ( byTmp4 & 0x10 ) >> 0x04 );//LAIDC_Amin[4]
                        m_byEfuseArr[ 144 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );//LAIDC_Amin[3]
                        m_byEfuseArr[ 143 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//LAIDC_Amin[2]
                        m_byEfuseArr[ 142 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );//LAIDC_Amin[1]
                        m_byEfuseArr[ 141 ] = (byte)( byTmp4 & 0x01 );//LAIDC_Amin[0]IDC Minimum Current

                        byTmp = m_sMotorParamCfg.m_sLeadAngleCfg3.byLAMax;
                        m_byEfuseArr[ 101 ] = (byte)( ( byTmp & 0x20 ) >> 0x05 );//LA_CRC[5]
                        m_byEfuseArr[ 100 ] = (byte)( ( byTmp & 0x10 ) >> 0x04 );//LA_CRC[4]
                        m_byEfuseArr[ 99 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//LA_CRC[3]
                        m_byEfuseArr[ 98 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//LA_CRC[2]
                        m_byEfuseArr[ 97 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//LA_CRC[1]
                        m_byEfuseArr[ 96 ] = (byte)( byTmp & 0x01 );//LA_CRC[0]LA Max

                        byTmp4 = m_sMotorParamCfg.m_sLeadAngleCfg3.byIDCStep;
                        m_byEfuseArr[ 140 ] = (byte)( ( byTmp4 & 0x20 ) >> 0x05 );//ICO_LA_step[5]
                        m_byEfuseArr[ 139 ] = (byte)( ( byTmp4 & 0x10 ) >> 0x04 );//ICO_LA_step[4]
                        m_byEfuseArr[ 138 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );//ICO_LA_step[3]
                        m_byEfuseArr[ 137 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//ICO_LA_step[2]
                        m_byEfuseArr[ 136 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );//ICO_LA_step[1]
                        m_byEfuseArr[ 135 ] = (byte)( byTmp4 & 0x01 );//ICO_LA_step[0]La Step Size
                    }

                    //OthreSet3
                    m_byEfuseArr[ 232 ] = m_sMotorParamCfg.m_sOtherCfg3.byTsdEn;//tsd_en[0]
                    // TSD enable at offset 232 and FR delay set at offset 61 are single flags. FR
                    // delay is four bits at offsets 204-207.
                    m_byEfuseArr[ 61 ] = m_sMotorParamCfg.m_sOtherCfg3.byFRDelSet;//fr_current_set[0] Guide Distance Between Accident Points
                    byTmp1 = m_sMotorParamCfg.m_sOtherCfg3.byFRDelay;
                    m_byEfuseArr[ 207 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );//fr_current_del[3] CL_100Rpm
                    m_byEfuseArr[ 206 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//FR_Current_Del[2]
                    m_byEfuseArr[ 205 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//FR_Current_Del[1]
                    m_byEfuseArr[ 204 ] = (byte)( byTmp1 & 0x01 );//FR_Current_Del[0]

                    // CL_100RPM is stored as a whole byte at offset 164.
                    byTmp1 = m_sMotorParamCfg.m_sOtherCfg3.byCL100Rpm;
                    m_byEfuseArr[ 164 ] = byTmp1;//CL_100RPM[7:0]

                    // Brake speed is eight bits at offsets 208-215, forced to 0xFF when the brake
                    // setting is 1.
                    byTmp7 = m_sMotorParamCfg.m_sOtherCfg3.byBrakeSpeed;
                    if ( 0x01 == m_sMotorParamCfg.m_sOtherCfg3.byBrakeSet )
                    {
                        byTmp7 = 0xFF;
                    }
                    m_byEfuseArr[ 215 ] = (byte)( ( byTmp7 & 0x80 ) >> 0x07 );//Brake_SPEED[7]
                    m_byEfuseArr[ 214 ] = (byte)( ( byTmp7 & 0x40 ) >> 0x06 );//Brake_SPEED[6]
                    m_byEfuseArr[ 213 ] = (byte)( ( byTmp7 & 0x20 ) >> 0x05 );//Brake_SPEED[5]
                    m_byEfuseArr[ 212 ] = (byte)( ( byTmp7 & 0x10 ) >> 0x04 );//Brake_SPEED[4]
                    m_byEfuseArr[ 211 ] = (byte)( ( byTmp7 & 0x08 ) >> 0x03 );//Brake_SPEED[3]
                    m_byEfuseArr[ 210 ] = (byte)( ( byTmp7 & 0x04 ) >> 0x02 );//Brake_SPEED[2]
                    m_byEfuseArr[ 209 ] = (byte)( ( byTmp7 & 0x02 ) >> 0x01 );//Brake_SPEED[1]
                    m_byEfuseArr[ 208 ] = (byte)( byTmp7 & 0x01 );//Brake_SPEED[0]

                    // Start flow speed is six bits at offsets 47-52.
                    byTmp3 = m_sMotorParamCfg.m_sOtherCfg3.byFlowSpeed;
                    m_byEfuseArr[ 52 ] = (byte)( ( byTmp3 & 0x20 ) >> 0x05 );//Start_flow_SPEED[5]
                    m_byEfuseArr[ 51 ] = (byte)( ( byTmp3 & 0x10 ) >> 0x04 );//Start_flow_SPEED[4]
                    m_byEfuseArr[ 50 ] = (byte)( ( byTmp3 & 0x08 ) >> 0x03 );//Start_flow_SPEED[3]
                    m_byEfuseArr[ 49 ] = (byte)( ( byTmp3 & 0x04 ) >> 0x02 );//Start_flow_SPEED[2]
                    m_byEfuseArr[ 48 ] = (byte)( ( byTmp3 & 0x02 ) >> 0x01 );//Start_flow_SPEED[1]
                    m_byEfuseArr[ 47 ] = (byte)( byTmp3 & 0x01 );//Start_flow_SPEED[0]

                    // PWM dead zone is two bits at offsets 219 and 218.
                    byTmp3 = m_sMotorParamCfg.m_sOtherCfg3.byDeadZone;
                    m_byEfuseArr[ 219 ] = (byte)( ( byTmp3 & 0x02 ) >> 0x01 );//PWM_deadzone[1]
                    m_byEfuseArr[ 218 ] = (byte)( byTmp3 & 0x01 );//PWM_deadzone[0]

                    // FG flow enable is a single flag at offset 244.
                    m_byEfuseArr[ 244 ] = m_sMotorParamCfg.m_sOtherCfg3.byFGFlowEn;//VCC_RAMP[0]

                    // FG multiply/divide indices 7 and 8 are moved up by one before the four bits
                    // are written to offsets 222-225.
                    byTmp1 = m_sMotorParamCfg.m_sOtherCfg3.byFGMD;
                    if ( ( 0x07 == byTmp1 ) || ( 0x08 == byTmp1 ) )
                    {
                        byTmp1 += 0x01;
                    }
                    m_byEfuseArr[ 225 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );//FG_Add[3]
                    m_byEfuseArr[ 224 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//FG_Add[2]
                    m_byEfuseArr[ 223 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//FG_Add[1]
                    m_byEfuseArr[ 222 ] = (byte)( byTmp1 & 0x01 );//FG_Add[0]

                    // Op gain is a whole byte at offset 118. Single flags follow for sync
                    // rectification, voltage protect, FG3 flow, FR_Ex and smin MCU select.
                    m_byEfuseArr[ 118 ] = m_sMotorParamCfg.m_sOtherCfg3.byOpGainEn;//Op_gain[1:0]

                    m_byEfuseArr[ 127 ] = m_sMotorParamCfg.m_sOtherCfg3.bySyncRectEn;//120C_OPENLOOP

                    m_byEfuseArr[ 103 ] = m_sMotorParamCfg.m_sOtherCfg3.byVoltageProtect;//Voltage_Protect[0]

                    m_byEfuseArr[ 126 ] = m_sMotorParamCfg.m_sOtherCfg3.byFG3FlowEn;//low_Temp[0]

                    m_byEfuseArr[ 203 ] = m_sMotorParamCfg.m_sOtherCfg3.byFREx;//FR_Ex[0]

                    m_byEfuseArr[ 199 ] = m_sMotorParamCfg.m_sOtherCfg3.bySminMcuSel;//UDD_Valve_CLK_Hm Sel

                    m_byEfuseArr[ 102 ] = m_sMotorParamCfg.m_sOtherCfg3.byVThermalDeteEn;//VTH_Detect[0]
                    // Thermal update plus one, in two bits at offsets 89 and 88; an entry of 3
                    // leaves both at 0.
                    byTmp7 = m_sMotorParamCfg.m_sOtherCfg3.byThermalUpdate;
                    byTmp7 += 0x01;
                    m_byEfuseArr[ 89 ] = (byte)( ( byTmp7 & 0x02 ) >> 0x01 );//VTH_Speed[1]
                    m_byEfuseArr[ 88 ] = (byte)( byTmp7 & 0x01 );//VTH_Speed[0]
                    // The thermal hysteresis flag goes to offset 60.
                    m_byEfuseArr[ 60 ] = m_sMotorParamCfg.m_sOtherCfg3.byThermalDeteHyst;//FG_Div[0]  FG Division System Of Thermal Sensing

                    // V range is eight bits at offsets 174-181.
                    byTmp5 = m_sMotorParamCfg.m_sCloseloopCfg3.byVRange;
                    m_byEfuseArr[ 181 ] = (byte)( ( byTmp5 & 0x80 ) >> 0x07 );//e2p_Hu_test[7]
                    m_byEfuseArr[ 180 ] = (byte)( ( byTmp5 & 0x40 ) >> 0x06 );//e2p_Hu_test[6]
                    m_byEfuseArr[ 179 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//e2p_Hu_test[5]
                    m_byEfuseArr[ 178 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//e2p_Hu_test[4]
                    m_byEfuseArr[ 177 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//e2p_Hu_test[3]
                    m_byEfuseArr[ 176 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//e2p_Hu_test[2]
                    m_byEfuseArr[ 175 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//e2p_Hu_test[1]
                    m_byEfuseArr[ 174 ] = (byte)( byTmp5 & 0x01 );//e2p_Hu_test[0]

                    // The same choice as FT1128: the clock coefficient fills four bits at 166-169
                    // only when the input is 0 and offset 226 is 1; otherwise V low fills all
                    // eight bits at 166-173. On MV, offset 226 is 1 under input 0 only when both
                    // control mode and clock control are 1.
                    byTmp6 = m_sMotorParamCfg.m_sCloseloopCfg3.byVLow;
                    byTmp1 = m_sMotorParamCfg.m_sCloseloopCfg3.byClockCoffeSet;
                    if ( ( 0x00 == bySpeedCtrlSel ) && ( 0x01 == m_byEfuseArr[ 226 ] ) )
                    {
                        m_byEfuseArr[ 169 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );
                        m_byEfuseArr[ 168 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );
                        m_byEfuseArr[ 167 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );
                        m_byEfuseArr[ 166 ] = (byte)( byTmp1 & 0x01 );
                    }
                    else
                    {
                        m_byEfuseArr[ 173 ] = (byte)( ( byTmp6 & 0x80 ) >> 0x07 );//e2p_Hu_low[7]
                        m_byEfuseArr[ 172 ] = (byte)( ( byTmp6 & 0x40 ) >> 0x06 );//e2p_Hu_low[6]
                        m_byEfuseArr[ 171 ] = (byte)( ( byTmp6 & 0x20 ) >> 0x05 );//e2p_Hu_low[5]
                        m_byEfuseArr[ 170 ] = (byte)( ( byTmp6 & 0x10 ) >> 0x04 );//e2p_Hu_low[4]
                        m_byEfuseArr[ 169 ] = (byte)( ( byTmp6 & 0x08 ) >> 0x03 );//e2p_Hu_low[3]
                        m_byEfuseArr[ 168 ] = (byte)( ( byTmp6 & 0x04 ) >> 0x02 );//e2p_Hu_low[2]
                        m_byEfuseArr[ 167 ] = (byte)( ( byTmp6 & 0x02 ) >> 0x01 );//e2p_Hu_low[1]
                        m_byEfuseArr[ 166 ] = (byte)( byTmp6 & 0x01 );//e2p_Hu_low[0]
                    }
                    // Kp is six bits at offsets 182-187.
                    byTmp5 = m_sMotorParamCfg.m_sCloseloopCfg3.byKp;
                    m_byEfuseArr[ 187 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//e2p_Hu_Kp[5]
                    m_byEfuseArr[ 186 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//e2p_Hu_Kp[4]
                    m_byEfuseArr[ 185 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//e2p_Hu_Kp[3]
                    m_byEfuseArr[ 184 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//e2p_Hu_Kp[2]
                    m_byEfuseArr[ 183 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//e2p_Hu_Kp[1]
                    m_byEfuseArr[ 182 ] = (byte)( byTmp5 & 0x01 );//e2p_Hu_Kp[0]

                    // Ki is six bits at offsets 188-193.
                    byTmp5 = m_sMotorParamCfg.m_sCloseloopCfg3.byKi;
                    m_byEfuseArr[ 193 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//e2p_Hu_Ki[5]
                    m_byEfuseArr[ 192 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//e2p_Hu_Ki[4]
                    m_byEfuseArr[ 191 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//e2p_Hu_Ki[3]
                    m_byEfuseArr[ 190 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//e2p_Hu_Ki[2]
                    m_byEfuseArr[ 189 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//e2p_Hu_Ki[1]
                    m_byEfuseArr[ 188 ] = (byte)( byTmp5 & 0x01 );//e2p_Hu_Ki[0]

                    // PI update is four bits at offsets 194-197, and the PI ratio a flag at offset
                    // 198.
                    byTmp5 = m_sMotorParamCfg.m_sCloseloopCfg3.byPiUpdate;
                    m_byEfuseArr[ 197 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//PI_Speed[3]
                    m_byEfuseArr[ 196 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//PI_Speed[2]
                    m_byEfuseArr[ 195 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//PI_Speed[1]
                    m_byEfuseArr[ 194 ] = (byte)( byTmp5 & 0x01 );//PI_Speed[0]

                    m_byEfuseArr[ 198 ] = m_sMotorParamCfg.m_sCloseloopCfg3.byPiRation;//PI_Ratio[0]
                    // Smin hysteresis is two bits at offsets 158 and 157, followed by the LA
                    // delay, PWM restart and Hall filter flags.
                    byTmp5 = m_sMotorParamCfg.m_eSpecialRegCfg3.bySminHyster;
                    m_byEfuseArr[ 158 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//smin_Hister[1]
                    m_byEfuseArr[ 157 ] = (byte)( byTmp5 & 0x01 );//smin_Hister[0]

                    m_byEfuseArr[ 200 ] = m_sMotorParamCfg.m_eSpecialRegCfg3.byLADelayed;//ICO_Delay[0] Delay Of Adjusting LeadAngle
                    m_byEfuseArr[ 227 ] = m_sMotorParamCfg.m_eSpecialRegCfg3.byRestartPWM;//pwm_restart[0]
                    m_byEfuseArr[ 241 ] = m_sMotorParamCfg.m_eSpecialRegCfg3.byHallSigFil;//Hall_Filter_rev_en[0]
                    // The Hall pole-pair offset is four bits at offsets 33-36. The no-change,
                    // select and disable flags go to offsets 28, 27 and 39; offset 32 is not
                    // written on MV.
                    byTmp5 = m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffset;
                    m_byEfuseArr[ 36 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//Angle_BIAS[3]
                    m_byEfuseArr[ 35 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//Angle_BIAS[2]
                    m_byEfuseArr[ 34 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//Angle_BIAS[1]
                    m_byEfuseArr[ 33 ] = (byte)( byTmp5 & 0x01 );//Angle_BIAS[0]
                    m_byEfuseArr[ 28 ] = m_sMotorParamCfg.m_eSpecialRegCfg3.byHallInsenseChg;//Hall_No_Change_en[0]
                    m_byEfuseArr[ 27 ] = m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffsetSel;//Angle_BIAS_sel[0]
                    m_byEfuseArr[ 39 ] = m_sMotorParamCfg.m_eSpecialRegCfg3.byHallPPOffsetDisable;//angle_bias_disable[0]

                    // Hall insense edge detection enable is a single flag at offset 240.
                    m_byEfuseArr[ 240 ] = m_sMotorParamCfg.m_eSpecialRegCfg3.byHallInsenseEn;//Ht_delete[0] Hallsensor edge click detection
                    // Output rotate is written as entered, in two bits at offsets 94 and 93,
                    // without the 0-to-3 remap FT1128 applies.
                    byTmp7 = m_sMotorParamCfg.m_eSpecialRegCfg3.byOutputRotate;
                    m_byEfuseArr[ 94 ] = (byte)( ( byTmp7 & 0x02 ) >> 0x01 );//zcp_speed[1]
                    m_byEfuseArr[ 93 ] = (byte)( byTmp7 & 0x01 );//zcp_speed[0]
                }

                /*
                 * HeaderAddr  [511:0]Setting Check
                 */
                m_byEfuseArr[ 512 ] = (byte)'F';
                // With the F just above, offsets 512-517 receive the ASCII tag F T 1 0 0 8.
                m_byEfuseArr[ 513 ] = (byte)'T';
                m_byEfuseArr[ 514 ] = (byte)'1';
                m_byEfuseArr[ 515 ] = (byte)'0';
                m_byEfuseArr[ 516 ] = (byte)'0';
                m_byEfuseArr[ 517 ] = (byte)'8';

                wCRCVal = 0x00;
                // The CRC uses the same DBG_DATA_LEN_BELBERO length as the HV branch.
                wCRCVal = crc16( m_byEfuseArr, SelectChipDevPage2Window.DBG_DATA_LEN_BELBERO );
                m_byEfuseArr[ 518 ] = (byte)( wCRCVal & 0x00FF );//CRC
                m_byEfuseArr[ 519 ] = (byte)( ( wCRCVal & 0xFF00 ) >> 0x08 );

                // Info-area length 0x0100 = 256.
                m_byEfuseArr[ 522 ] = 0x00;//M3108 Info Area length[15:0]
                m_byEfuseArr[ 523 ] = 0x01;
                m_byEfuseArr[ 524 ] = 0x00;//Boot Version
                m_byEfuseArr[ 525 ] = 0x00;

                // The CRC is kept for MV, as in every branch, once the header is complete.
                m_wTgtSrcCrcVal = wCRCVal;
            }
            else if ( SelectChipDevPage2Window.EFUSE_FT3107 == m_byChipMode )
            {
                // FT3107 branch. Mode 4 clears offset 247 only; other nonzero modes load the
                // defaults and write the settings from the structures ending in Cfg4.
                if ( byDebugMode == 0x04 )//read the src efuse
                {
                    m_byEfuseArr[ 247 ] = 0x00;//DIR[0]
                }
                else
                {
                    // The same init, chip select and default load as the other chips.
                    InitEfuseBuffer();
                    m_sEfuseObj.SetCurrentChipMode( m_byChipMode );
                    nRet = m_sEfuseObj.Init2Defualt1( );
                    if ( 0x00 != nRet )
                    {
                        return ( false );
                    }

                    // Copies the 512 default bytes before the FT3107 settings overwrite their
                    // offsets.
                    for ( nIdx = 0x00; nIdx < 0x200; nIdx++ )
                    {
                        m_byEfuseArr[ nIdx ] = m_sEfuseObj.m_byEfuseBuf[ nIdx ];
                    }
                    //ModeSet
                    byCtrlModeSel = m_sMotorParamCfg.m_sModeSetCfg4.byCtrlMode;
                    // The control mode goes to offset 159 and is kept for the source choices
                    // below.
                    m_byEfuseArr[ 159 ] = byCtrlModeSel;//Speed_Control Control_Mode[0]
                    // The HS mode flag goes to offset 227.
                    m_byEfuseArr[ 227 ] = m_sMotorParamCfg.m_sModeSetCfg4.byHSMode;//HS_Mode[0]

                    // PFC enable is two bits at offsets 221 and 220.
                    m_byEfuseArr[ 221 ] = (byte)( ( m_sMotorParamCfg.m_sModeSetCfg4.byPCF & 0x02 ) >> 1 );//PFC_En[1]
                    m_byEfuseArr[ 220 ] = (byte)( m_sMotorParamCfg.m_sModeSetCfg4.byPCF & 0x01 );//PFC_En[0]

                    // The FT3107 drive mode is written as entered, in three bits at offsets 71-73,
                    // with no remap. It also decides which fields fill offsets 81 and 83-89 just
                    // below.
                    byDriveModeSel = m_sMotorParamCfg.m_sModeSetCfg4.byDriveMode;//Driver_Mode[2:0]
                    m_byEfuseArr[ 73 ] = (byte)( ( byDriveModeSel & 0x04 ) >> 0x02 );//Driver_Mode
                    m_byEfuseArr[ 72 ] = (byte)( ( byDriveModeSel & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 71 ] = (byte)( byDriveModeSel & 0x01 );

                    // Drive mode 1 fills offsets 81 and 83-89 with the SBLDC settings. Drive mode
                    // 4 fills the same offsets with the start, sine-cross, free-wheeling and ZCP
                    // window settings. Any other drive mode leaves them at their defaults.
                    if ( 0x01 == byDriveModeSel )
                    {
                        m_byEfuseArr[ 91 ] = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCConfig;//SBLDC_mode[0]

                        // SBLDC F slope is three bits at offsets 84-86, and R slope three bits at
                        // offsets 87-89.
                        byTmp = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCFSlope;//SBLDC_FSlope[2:0]
                        m_byEfuseArr[ 86 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//SBLDC_FSlope[2]
                        m_byEfuseArr[ 85 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//SBLDC_FSlope[1]
                        m_byEfuseArr[ 84 ] = (byte)( byTmp & 0x01 );//SBLDC_FSlope[0]

                        byTmp1 = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCRSlope;//SBLDC_RSlope[2:0]
                        m_byEfuseArr[ 89 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//SBLDC_RSlope[2]
                        m_byEfuseArr[ 88 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//SBLDC_RSlope[1]
                        m_byEfuseArr[ 87 ] = (byte)( byTmp1 & 0x01 );//SBLDC_RSlope[0]

                        // The SBLDC PWM change flag goes to offset 81 and the narrow flag to
                        // offset 83.
                        m_byEfuseArr[ 81 ] = m_sMotorParamCfg.m_sModeSetCfg4.byPWMChgSBLDC;//pwm_sel_sblds[0]
                        m_byEfuseArr[ 83 ] = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCNarrow;//SBLDC_ISEN_ENDLY[0]
                    }
                    else if ( 0x04 == byDriveModeSel )
                    {
                        // Drive mode 4 reuses offsets 81 and 83 for the start and sine-cross
                        // flags.
                        m_byEfuseArr[ 81 ] = m_sMotorParamCfg.m_sModeSetCfg4.bySBLDCStart;//SBLDC_START_VOL[0]
                        m_byEfuseArr[ 83 ] = m_sMotorParamCfg.m_sModeSetCfg4.bySineCross;//IS_sinew[0]

                        // The zero-cross free-wheeling count is three bits at offsets 84-86. The
                        // three flags after it occupy offsets 87, 88 and 89.
                        byTmp = m_sMotorParamCfg.m_sModeSetCfg4.bySingleZCPFreeWheeling;
                        m_byEfuseArr[ 86 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//zcp_free_brake_en_cnt[2]
                        m_byEfuseArr[ 85 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );
                        m_byEfuseArr[ 84 ] = (byte)( byTmp & 0x01 );

                        m_byEfuseArr[ 87 ] = m_sMotorParamCfg.m_sModeSetCfg4.byEarlyLimit;//Speedlmt_Aheadm[0]
                        m_byEfuseArr[ 88 ] = m_sMotorParamCfg.m_sModeSetCfg4.byPWMWideZCP;//ZCPWindow_MAX[0]
                        m_byEfuseArr[ 89 ] = m_sMotorParamCfg.m_sModeSetCfg4.byZCPWindowSynct;//ZCPWindow_SynCT[0]
                    }

                    // Gate PWM is two bits at offsets 229 and 228, written without the MV remap.
                    m_byEfuseArr[ 229 ] = (byte)( ( m_sMotorParamCfg.m_sModeSetCfg4.byGatePWM & 0x02 ) >> 1 );//GatePwm[1]
                    m_byEfuseArr[ 228 ] = (byte)( m_sMotorParamCfg.m_sModeSetCfg4.byGatePWM & 0x01 );//GatePwm[0]

                    // The speed-control input and offset 226 follow the same rule as MV: input 0
                    // with control mode 1 copies clock control, input 0 otherwise gives 0, and any
                    // nonzero input copies the V speed range.
                    bySpeedCtrlSel = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySpeedCtrl;
                    m_byEfuseArr[ 119 ] = bySpeedCtrlSel;//Speed_Control[1:0]
                    if ( 0x00 == bySpeedCtrlSel )
                    {
                        if ( 0x01 == byCtrlModeSel )
                        {
                            m_byEfuseArr[ 226 ] = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byClockCtrl;//Speed_Control_Clock[0]
                        }
                        else
                        {
                            m_byEfuseArr[ 226 ] = 0x00;//Speed_Control_Loop_Hm[0] Synchronous Rect
                        }
                    }
                    else
                    {
                        m_byEfuseArr[ 226 ] = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byVSpeedRangeSet;//Speed_Control_Sine
                    }

                    // Skew is stored as the setting plus one, in six bits at offsets 120-125.
                    byTmp3 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySkewSet;
                    byTmp3 += 0x01;
                    m_byEfuseArr[ 125 ] = (byte)( ( byTmp3 & 0x20 ) >> 0x05 );//Speed_control_skew[5]
                    m_byEfuseArr[ 124 ] = (byte)( ( byTmp3 & 0x10 ) >> 0x04 );//Speed_control_skew[4]
                    m_byEfuseArr[ 123 ] = (byte)( ( byTmp3 & 0x08 ) >> 0x03 );//Speed_control_skew[3]
                    m_byEfuseArr[ 122 ] = (byte)( ( byTmp3 & 0x04 ) >> 0x02 );//Speed_control_skew[2]
                    m_byEfuseArr[ 121 ] = (byte)( ( byTmp3 & 0x02 ) >> 0x01 );//Speed_control_skew[1]
                    m_byEfuseArr[ 120 ] = (byte)( byTmp3 & 0x01 );//Speed_control_skew[0]

                    // Hysteresis uses the speed-control value in control mode 0 and the close-loop
                    // value otherwise.
                    if ( 0x00 == byCtrlModeSel )
                    {
                        m_byEfuseArr[ 149 ] = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byHysterSel;//SpeedConlHistersis
                    }
                    else
                    {
                        m_byEfuseArr[ 149 ] = m_sMotorParamCfg.m_sCloseloopCfg4.byCloseLoopHysterSel;//SpeedConlHistersis
                    }

                    // Smin duty uses the same source choice, in six bits at offsets 151-156.
                    byTmp2 = 0x00;
                    if ( 0x00 == byCtrlModeSel )
                    {
                        byTmp2 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminDuty;
                    }
                    else
                    {
                        byTmp2 = m_sMotorParamCfg.m_sCloseloopCfg4.byVLowDuty;
                    }
                    m_byEfuseArr[ 156 ] = (byte)( ( byTmp2 & 0x20 ) >> 0x05 );//sMIN_DUTY[5]
                    m_byEfuseArr[ 155 ] = (byte)( ( byTmp2 & 0x10 ) >> 0x04 );//sMIN_DUTY[4]
                    m_byEfuseArr[ 154 ] = (byte)( ( byTmp2 & 0x08 ) >> 0x03 );//sMIN_DUTY[3]
                    m_byEfuseArr[ 153 ] = (byte)( ( byTmp2 & 0x04 ) >> 0x02 );//sMIN_DUTY[2]
                    m_byEfuseArr[ 152 ] = (byte)( ( byTmp2 & 0x02 ) >> 0x01 );//sMIN_DUTY[1]
                    m_byEfuseArr[ 151 ] = (byte)( byTmp2 & 0x01 );//sMIN_DUTY[0] MaxDuty
                    // byTmp9 keeps the smin mode for the RPI cycle step further down.
                    byTmp9 = 0x00;
                    if ( 0x00 == byCtrlModeSel )
                    {
                        byTmp9 = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.bySminMode;
                    }
                    else
                    {
                        byTmp9 = m_sMotorParamCfg.m_sCloseloopCfg4.bySminMode;
                    }
                    m_byEfuseArr[ 150 ] = byTmp9;//SminMode

                    // PWM reset enable is a single flag at offset 235.
                    m_byEfuseArr[ 235 ] = m_sMotorParamCfg.m_sSpeedCtrlSetCfg4.byPWMResetEn;//pwm_clr_en[0]

                    // Stall cycle is six bits at offsets 104-109, forced to 0x3F when stall is
                    // disabled.
                    byTmp6 = m_sMotorParamCfg.m_sLockCfg4.byStallCycle;
                    if ( 0x01 == m_sMotorParamCfg.m_sLockCfg4.byStallDisable )
                    {
                        byTmp6 = 0x3F;
                    }
                    m_byEfuseArr[ 109 ] = (byte)( ( byTmp6 & 0x20 ) >> 0x05 );//protect_cycle[5]
                    m_byEfuseArr[ 108 ] = (byte)( ( byTmp6 & 0x10 ) >> 0x04 );
                    m_byEfuseArr[ 107 ] = (byte)( ( byTmp6 & 0x08 ) >> 0x03 );
                    m_byEfuseArr[ 106 ] = (byte)( ( byTmp6 & 0x04 ) >> 0x02 );//protect_cycle[2]
                    m_byEfuseArr[ 105 ] = (byte)( ( byTmp6 & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 104 ] = (byte)( byTmp6 & 0x01 );//protect_cycle[0]Stall Detection Cycle
                    // Stall delay is four bits at offsets 113-116.
                    byTmp6 = m_sMotorParamCfg.m_sLockCfg4.byStallDelay;
                    m_byEfuseArr[ 116 ] = (byte)( ( byTmp6 & 0x08 ) >> 0x03 );
                    m_byEfuseArr[ 115 ] = (byte)( ( byTmp6 & 0x04 ) >> 0x02 );
                    m_byEfuseArr[ 114 ] = (byte)( ( byTmp6 & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 113 ] = (byte)( byTmp6 & 0x01 );//protect_clr_cycle[3:0]Check Cycle
                    // Stall reboot enable goes to offset 110, and the two reboot-mode bits to
                    // offsets 112 and 111.
                    m_byEfuseArr[ 110 ] = m_sMotorParamCfg.m_sLockCfg4.byStallReboot;//protect_restart_en[0]
                    m_byEfuseArr[ 112 ] = (byte)( ( m_sMotorParamCfg.m_sLockCfg4.byStallRebootMode & 0x02 ) >> 0x01 );//protect_restart_mode[1]
                    m_byEfuseArr[ 111 ] = (byte)( ( m_sMotorParamCfg.m_sLockCfg4.byStallRebootMode ) & 0x01 );//"theeemode_rstarc[0]"Stall Detection Reboot Mode

                    // Only four OCP/UV flags are written on FT3107; offsets 81 and 83 belong to
                    // the drive-mode fields here.
                    m_byEfuseArr[ 202 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPEn;//Overcurt_EN[0]
                    m_byEfuseArr[ 231 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byOCPRestart;//Overcurt_set[0]
                    m_byEfuseArr[ 233 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVEn;//Undvol_set[0]
                    m_byEfuseArr[ 234 ] = m_sMotorParamCfg.m_sOverCurrProtectCfg4.byUVStall;//Undvol_r_en[0]

                    // Current limit flags, including pin position and pin output at offsets 248
                    // and 249, plus the two-bit internal limit value at offsets 252 and 251.
                    m_byEfuseArr[ 74 ] = m_sMotorParamCfg.m_sILimitCfg4.byILimitCtrl;//Cur_Limit_en[0]
                    m_byEfuseArr[ 248 ] = m_sMotorParamCfg.m_sILimitCfg4.byILimitPinSet;//Cur_Limit_POS[0]
                    m_byEfuseArr[ 249 ] = m_sMotorParamCfg.m_sILimitCfg4.byILimitPin;//Cur_Limit_Pout[0]
                    m_byEfuseArr[ 250 ] = m_sMotorParamCfg.m_sILimitCfg4.byValueSet;//Cur_Limit_set[0]
                    m_byEfuseArr[ 252 ] = (byte)( ( m_sMotorParamCfg.m_sILimitCfg4.byInterILimitVal & 0x02 ) >> 0x01 );//I_Limit_const[1]
                    m_byEfuseArr[ 251 ] = (byte)( m_sMotorParamCfg.m_sILimitCfg4.byInterILimitVal & 0x01 );//I_Limit_const[0]
                    m_byEfuseArr[ 230 ] = m_sMotorParamCfg.m_sILimitCfg4.byILimitMode;//Cur_Limit_Mode[0]
                    m_byEfuseArr[ 90 ] = m_sMotorParamCfg.m_sILimitCfg4.byILimitSkew;//Cur_Limit_skew[0] Zero Cross Point Delay Window

                    // The reverse rotation detect flag goes to offset 20.
                    m_byEfuseArr[ 20 ] = m_sMotorParamCfg.m_sRPICfg4.byRevRotationDet;//RPM_Sen[0]
                    // On FT3107 the flow speed is stored as a whole byte at offset 165.
                    m_byEfuseArr[ 165 ] = m_sMotorParamCfg.m_sRPICfg4.byFlowSpeed;//Start_flow_SPEED [7]
                    // The external RPI flag goes to offset 255.
                    m_byEfuseArr[ 255 ] = m_sMotorParamCfg.m_sRPICfg4.byExRPI4;//ext_rpm_time  Blanking Time For Stop Detection

                    // The voltage selection is stored as the setting plus one, in two bits at
                    // offsets 17 and 16; an entry of 3 becomes 4 and leaves both at 0.
                    byTmp = m_sMotorParamCfg.m_sRPICfg4.byVoltage;
                    byTmp += 0x01;
                    m_byEfuseArr[ 17 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//ICO_Hall_Sel[1]
                    m_byEfuseArr[ 16 ] = (byte)( byTmp & 0x01 );//ICO_Hall_Sel[0]

                    // RPI mode is two bits at offsets 38 and 37.
                    byTmp1 = m_sMotorParamCfg.m_sRPICfg4.byRPIMode;
                    m_byEfuseArr[ 38 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//RPI_SET[1]
                    m_byEfuseArr[ 37 ] = (byte)( byTmp1 & 0x01 );//RPI_SET[0]

                    // Open-loop mode is three bits at offsets 32-34.
                    byTmp1 = m_sMotorParamCfg.m_sRPICfg4.byOpenLoopMode;
                    m_byEfuseArr[ 34 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//Open_loop[2]
                    m_byEfuseArr[ 33 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//Open_loop[1]
                    m_byEfuseArr[ 32 ] = (byte)( byTmp1 & 0x01 );//Open_loop[0]
                    // The start brake short flag goes to offset 237.
                    m_byEfuseArr[ 237 ] = m_sMotorParamCfg.m_sRPICfg4.byStartBraShort;//INIT_BRAKE_TIMEextend

                    // Alignment time is three bits at offsets 29-31.
                    byTmp1 = m_sMotorParamCfg.m_sRPICfg4.byAlignmentTime;
                    m_byEfuseArr[ 31 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//init_time[2]
                    m_byEfuseArr[ 30 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//init_time[1]
                    m_byEfuseArr[ 29 ] = (byte)( byTmp1 & 0x01 );//init_time[0]

                    // The RPI offset flag goes to offset 40.
                    m_byEfuseArr[ 40 ] = m_sMotorParamCfg.m_sRPICfg4.byRPIOffset;//Offset_RPM[0] Zero Point Offset

                    // Four RPI set values of six bits each fill consecutive blocks: value 4 at
                    // 41-46, value 3 at 47-52, value 2 at 53-58 and value 1 at 59-64. Example:
                    // value 1 = 32 (binary 100000) sets only offset 64 within its block.
                    byTmp4 = m_sMotorParamCfg.m_sRPICfg4.byRPI4SetValue;
                    m_byEfuseArr[ 46 ] = (byte)( ( byTmp4 & 0x20 ) >> 0x05 );//"Duty4[5]"
                    m_byEfuseArr[ 45 ] = (byte)( ( byTmp4 & 0x10 ) >> 0x04 );//Duty4[4]
                    m_byEfuseArr[ 44 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );//Duty4[3]
                    m_byEfuseArr[ 43 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//"Duty4[2]"
                    m_byEfuseArr[ 42 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );//Duty4[1]
                    m_byEfuseArr[ 41 ] = (byte)( byTmp4 & 0x01 );//"Duty4[0]"RPI_Offset_Duty

                    byTmp5 = m_sMotorParamCfg.m_sRPICfg4.byRPI3SetValue;
                    m_byEfuseArr[ 52 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//"Duty3[5]"
                    m_byEfuseArr[ 51 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//Duty3[4]
                    m_byEfuseArr[ 50 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//"Duty3[3]"
                    m_byEfuseArr[ 49 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//Duty3[2]
                    m_byEfuseArr[ 48 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//"Duty3[1]"
                    m_byEfuseArr[ 47 ] = (byte)( byTmp5 & 0x01 );//DutyCycle3[0]

                    byTmp6 = m_sMotorParamCfg.m_sRPICfg4.byRPI2SetValue;
                    m_byEfuseArr[ 58 ] = (byte)( ( byTmp6 & 0x20 ) >> 0x05 );//Duty2[5]
                    m_byEfuseArr[ 57 ] = (byte)( ( byTmp6 & 0x10 ) >> 0x04 );//"Duty2[4]"
                    m_byEfuseArr[ 56 ] = (byte)( ( byTmp6 & 0x08 ) >> 0x03 );//Duty2[3]
                    m_byEfuseArr[ 55 ] = (byte)( ( byTmp6 & 0x04 ) >> 0x02 );//Duty2[2]
                    m_byEfuseArr[ 54 ] = (byte)( ( byTmp6 & 0x02 ) >> 0x01 );//Duty2[1]
                    m_byEfuseArr[ 53 ] = (byte)( byTmp6 & 0x01 );//DutyCycle2[0]

                    byTmp7 = m_sMotorParamCfg.m_sRPICfg4.byRPI1SetValue;
                    m_byEfuseArr[ 64 ] = (byte)( ( byTmp7 & 0x20 ) >> 0x05 );//Duty1[5]
                    m_byEfuseArr[ 63 ] = (byte)( ( byTmp7 & 0x10 ) >> 0x04 );//Duty1[4]
                    m_byEfuseArr[ 62 ] = (byte)( ( byTmp7 & 0x08 ) >> 0x03 );//Duty1[3]
                    m_byEfuseArr[ 61 ] = (byte)( ( byTmp7 & 0x04 ) >> 0x02 );//Duty1[2]
                    m_byEfuseArr[ 60 ] = (byte)( ( byTmp7 & 0x02 ) >> 0x01 );//Duty1[1]
                    m_byEfuseArr[ 59 ] = (byte)( byTmp7 & 0x01 );//DutyCycle1[0]

                    // The alignment offset is five bits at offsets 238-242, with bit 4 at offset
                    // 242.
                    byTmp6 = m_sMotorParamCfg.m_sRPICfg4.byRPIAlignOffset;
                    m_byEfuseArr[ 242 ] = (byte)( ( byTmp6 & 0x10 ) >> 0x04 );//rpm_init_off[4]
                    m_byEfuseArr[ 241 ] = (byte)( ( byTmp6 & 0x08 ) >> 0x03 );//rpm_init_off[3]
                    m_byEfuseArr[ 240 ] = (byte)( ( byTmp6 & 0x04 ) >> 0x02 );//rpm_init_off[2]
                    m_byEfuseArr[ 239 ] = (byte)( ( byTmp6 & 0x02 ) >> 0x01 );//INIT_DUTY[1]
                    m_byEfuseArr[ 238 ] = (byte)( byTmp6 & 0x01 );//INIT_DUTY[0] Zero Point Offset Dut

                    // The RPI cycle gets one added when the smin mode in byTmp9 is 0, and is
                    // written as four bits at offsets 65-68.
                    byTmp1 = m_sMotorParamCfg.m_sRPICfg4.byRPICycle;
                    if ( 0x00 == byTmp9 )
                    {
                        byTmp1 += 0x01;
                    }
                    m_byEfuseArr[ 68 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );//rpm_en_cycle[3]
                    m_byEfuseArr[ 67 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );
                    m_byEfuseArr[ 66 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );
                    m_byEfuseArr[ 65 ] = (byte)( byTmp1 & 0x01 );//rpm_en_cycle[0]

                    // RSF is eight bits at offsets 21-28, with bit 7 at offset 28.
                    byTmp4 = m_sMotorParamCfg.m_sRPICfg4.byRSF;
                    m_byEfuseArr[ 28 ] = (byte)( ( byTmp4 & 0x80 ) >> 0x07 );//"RPI_SF[7]"
                    m_byEfuseArr[ 27 ] = (byte)( ( byTmp4 & 0x40 ) >> 0x06 );//"RPI_SF[6]"
                    m_byEfuseArr[ 26 ] = (byte)( ( byTmp4 & 0x20 ) >> 0x05 );//RPI_SF[5]
                    m_byEfuseArr[ 25 ] = (byte)( ( byTmp4 & 0x10 ) >> 0x04 );//RPI_SF[4]
                    m_byEfuseArr[ 24 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );//RPI_SF[3]
                    m_byEfuseArr[ 23 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//RPI_SF[2]
                    m_byEfuseArr[ 22 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );//RPI_SF[1]
                    m_byEfuseArr[ 21 ] = (byte)( byTmp4 & 0x01 );//RPI_SF[0] Start Backforce RPM

                    // TSD enable is a single flag at offset 232.
                    m_byEfuseArr[ 232 ] = m_sMotorParamCfg.m_sOtherCfg4.byTSDEn;//tsd_en[0]

                    // FR delay is four bits at offsets 204-207.
                    byTmp6 = m_sMotorParamCfg.m_sOtherCfg4.byFRDelay;
                    m_byEfuseArr[ 207 ] = (byte)( ( byTmp6 & 0x08 ) >> 0x03 );//fr_current_del[3] CL_100Rpm
                    m_byEfuseArr[ 206 ] = (byte)( ( byTmp6 & 0x04 ) >> 0x02 );//FR_Current_Del[2]
                    m_byEfuseArr[ 205 ] = (byte)( ( byTmp6 & 0x02 ) >> 0x01 );//FR_Current_Del[1]
                    m_byEfuseArr[ 204 ] = (byte)( byTmp6 & 0x01 );//FR_Current_Del[0]

                    // On FT3107 pole pairs come from m_sOtherCfg4 and fill four bits at offsets
                    // 160-163.
                    byTmp = m_sMotorParamCfg.m_sOtherCfg4.byPolePairs;
                    m_byEfuseArr[ 163 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//Pole_Number[3]
                    m_byEfuseArr[ 162 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//Pole_Number[2]
                    m_byEfuseArr[ 161 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//Pole_Number[1]
                    m_byEfuseArr[ 160 ] = (byte)( byTmp & 0x01 );//Pole_Number[0]

                    // CL_100RPM is a whole byte at offset 164. Brake speed follows, forced to 0xFF
                    // when the brake setting is 1.
                    m_byEfuseArr[ 164 ] = m_sMotorParamCfg.m_sOtherCfg4.byCL100RPM;//CL_100RPM[7:0]
                    byTmp7 = m_sMotorParamCfg.m_sOtherCfg4.byBrakeSpeed;
                    if ( 0x01 == m_sMotorParamCfg.m_sOtherCfg4.byBrakeSet )
                    {
                        byTmp7 = 0xFF;
                    }
                    m_byEfuseArr[ 215 ] = (byte)( ( byTmp7 & 0x80 ) >> 0x07 );//Brake_SPEED[7]
                    m_byEfuseArr[ 214 ] = (byte)( ( byTmp7 & 0x40 ) >> 0x06 );//Brake_SPEED[6]
                    m_byEfuseArr[ 213 ] = (byte)( ( byTmp7 & 0x20 ) >> 0x05 );//Brake_SPEED[5]
                    m_byEfuseArr[ 212 ] = (byte)( ( byTmp7 & 0x10 ) >> 0x04 );//Brake_SPEED[4]
                    m_byEfuseArr[ 211 ] = (byte)( ( byTmp7 & 0x08 ) >> 0x03 );//Brake_SPEED[3]
                    m_byEfuseArr[ 210 ] = (byte)( ( byTmp7 & 0x04 ) >> 0x02 );//Brake_SPEED[2]
                    m_byEfuseArr[ 209 ] = (byte)( ( byTmp7 & 0x02 ) >> 0x01 );//Brake_SPEED[1]
                    m_byEfuseArr[ 208 ] = (byte)( byTmp7 & 0x01 );//Brake_SPEED[0]

                    // PWM dead zone is two bits at offsets 219 and 218.
                    byTmp3 = m_sMotorParamCfg.m_sOtherCfg4.byDeadZone;
                    m_byEfuseArr[ 219 ] = (byte)( ( byTmp3 & 0x02 ) >> 0x01 );//PWM_deadzone[1]
                    m_byEfuseArr[ 218 ] = (byte)( byTmp3 & 0x01 );//PWM_deadzone[0]

                    // FG multiply/divide indices 7 and 8 are moved up by one before the four bits
                    // go to offsets 222-225.
                    byTmp1 = m_sMotorParamCfg.m_sOtherCfg4.byFGMD;
                    if ( ( 0x07 == byTmp1 ) || ( 0x08 == byTmp1 ) )
                    {
                        byTmp1 += 0x01;
                    }
                    m_byEfuseArr[ 225 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );//FG_Add[3]
                    m_byEfuseArr[ 224 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );//FG_Add[2]
                    m_byEfuseArr[ 223 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );//FG_Add[1]
                    m_byEfuseArr[ 222 ] = (byte)( byTmp1 & 0x01 );//FG_Add[0]

                    // RD delay is six bits at offsets 75-80.
                    byTmp5 = m_sMotorParamCfg.m_sOtherCfg4.byRDDelay;
                    m_byEfuseArr[ 80 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//RD_delay[5]
                    m_byEfuseArr[ 79 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//RD_delay[4]
                    m_byEfuseArr[ 78 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//RD_delay[3]
                    m_byEfuseArr[ 77 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//RD_delay[2]
                    m_byEfuseArr[ 76 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//RD_delay[1]
                    m_byEfuseArr[ 75 ] = (byte)( byTmp5 & 0x01 );//RD_delay[0]

                    // Single flags: FG after RD output at 69, RD mode at 244, sync rectification
                    // at 127, FR_Ex at 203, internal resistor select at 253, dual start at 243 and
                    // FG/RD pull-up at 254. Op gain at 118 is copied as a whole byte.
                    m_byEfuseArr[ 69 ] = m_sMotorParamCfg.m_sOtherCfg4.byFGAfterRDOutput;//FGAFTER_TMPOUTm[0]
                    m_byEfuseArr[ 244 ] = m_sMotorParamCfg.m_sOtherCfg4.byRDMode;//Thermal_FG_Mode[0]
                    m_byEfuseArr[ 118 ] = m_sMotorParamCfg.m_sOtherCfg4.byOPGainEn;//Op_gain[1:0]
                    m_byEfuseArr[ 127 ] = m_sMotorParamCfg.m_sOtherCfg4.bySyncRectEn;//120C_OPENLOOP
                    m_byEfuseArr[ 203 ] = m_sMotorParamCfg.m_sOtherCfg4.byFREx;//FR_Ex[0]
                    m_byEfuseArr[ 253 ] = m_sMotorParamCfg.m_sOtherCfg4.byIntRSel;//res_sel[0] Int_Resistance_Select
                    m_byEfuseArr[ 243 ] = m_sMotorParamCfg.m_sOtherCfg4.byDualStart;//Start_Detection[0]
                    m_byEfuseArr[ 254 ] = m_sMotorParamCfg.m_sOtherCfg4.byFGRDPue;//FG_RD_pue[0]No Tube Pull-Up Resistor

                    // V range is eight bits at offsets 174-181.
                    byTmp5 = m_sMotorParamCfg.m_sCloseloopCfg4.byVRange;
                    m_byEfuseArr[ 181 ] = (byte)( ( byTmp5 & 0x80 ) >> 0x07 );//e2p_Hu_test[7]
                    m_byEfuseArr[ 180 ] = (byte)( ( byTmp5 & 0x40 ) >> 0x06 );//e2p_Hu_test[6]
                    m_byEfuseArr[ 179 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//e2p_Hu_test[5]
                    m_byEfuseArr[ 178 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//e2p_Hu_test[4]
                    m_byEfuseArr[ 177 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//e2p_Hu_test[3]
                    m_byEfuseArr[ 176 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//e2p_Hu_test[2]
                    m_byEfuseArr[ 175 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//e2p_Hu_test[1]
                    m_byEfuseArr[ 174 ] = (byte)( byTmp5 & 0x01 );//e2p_Hu_test[0]

                    // Clock coefficient or V low for offsets 166-173, chosen from the input and
                    // offset 226 exactly as in the MV branch.
                    byTmp6 = m_sMotorParamCfg.m_sCloseloopCfg4.byVLow;
                    byTmp1 = m_sMotorParamCfg.m_sCloseloopCfg4.byClockCoffeSet;
                    if ( ( 0x00 == bySpeedCtrlSel ) && ( 0x01 == m_byEfuseArr[ 226 ] ) )
                    {
                        m_byEfuseArr[ 169 ] = (byte)( ( byTmp1 & 0x08 ) >> 0x03 );
                        m_byEfuseArr[ 168 ] = (byte)( ( byTmp1 & 0x04 ) >> 0x02 );
                        m_byEfuseArr[ 167 ] = (byte)( ( byTmp1 & 0x02 ) >> 0x01 );
                        m_byEfuseArr[ 166 ] = (byte)( byTmp1 & 0x01 );
                    }
                    else
                    {
                        m_byEfuseArr[ 173 ] = (byte)( ( byTmp6 & 0x80 ) >> 0x07 );//e2p_Hu_low[7]
                        m_byEfuseArr[ 172 ] = (byte)( ( byTmp6 & 0x40 ) >> 0x06 );//e2p_Hu_low[6]
                        m_byEfuseArr[ 171 ] = (byte)( ( byTmp6 & 0x20 ) >> 0x05 );//e2p_Hu_low[5]
                        m_byEfuseArr[ 170 ] = (byte)( ( byTmp6 & 0x10 ) >> 0x04 );//e2p_Hu_low[4]
                        m_byEfuseArr[ 169 ] = (byte)( ( byTmp6 & 0x08 ) >> 0x03 );//e2p_Hu_low[3]
                        m_byEfuseArr[ 168 ] = (byte)( ( byTmp6 & 0x04 ) >> 0x02 );//e2p_Hu_low[2]
                        m_byEfuseArr[ 167 ] = (byte)( ( byTmp6 & 0x02 ) >> 0x01 );//e2p_Hu_low[1]
                        m_byEfuseArr[ 166 ] = (byte)( byTmp6 & 0x01 );//e2p_Hu_low[0]
                    }
                    // Kp is six bits at offsets 182-187.
                    byTmp5 = m_sMotorParamCfg.m_sCloseloopCfg4.byKp;
                    m_byEfuseArr[ 187 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//e2p_Hu_Kp[5]
                    m_byEfuseArr[ 186 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//e2p_Hu_Kp[4]
                    m_byEfuseArr[ 185 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//e2p_Hu_Kp[3]
                    m_byEfuseArr[ 184 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//e2p_Hu_Kp[2]
                    m_byEfuseArr[ 183 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//e2p_Hu_Kp[1]
                    m_byEfuseArr[ 182 ] = (byte)( byTmp5 & 0x01 );//e2p_Hu_Kp[0]

                    // Ki is six bits at offsets 188-193.
                    byTmp5 = m_sMotorParamCfg.m_sCloseloopCfg4.byKi;
                    m_byEfuseArr[ 193 ] = (byte)( ( byTmp5 & 0x20 ) >> 0x05 );//e2p_Hu_Ki[5]
                    m_byEfuseArr[ 192 ] = (byte)( ( byTmp5 & 0x10 ) >> 0x04 );//e2p_Hu_Ki[4]
                    m_byEfuseArr[ 191 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//e2p_Hu_Ki[3]
                    m_byEfuseArr[ 190 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//e2p_Hu_Ki[2]
                    m_byEfuseArr[ 189 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//e2p_Hu_Ki[1]
                    m_byEfuseArr[ 188 ] = (byte)( byTmp5 & 0x01 );//e2p_Hu_Ki[0]

                    // PI update is four bits at offsets 194-197.
                    byTmp5 = m_sMotorParamCfg.m_sCloseloopCfg4.byPiUpdate;
                    m_byEfuseArr[ 197 ] = (byte)( ( byTmp5 & 0x08 ) >> 0x03 );//PI_Speed[3]
                    m_byEfuseArr[ 196 ] = (byte)( ( byTmp5 & 0x04 ) >> 0x02 );//PI_Speed[2]
                    m_byEfuseArr[ 195 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//PI_Speed[1]
                    m_byEfuseArr[ 194 ] = (byte)( byTmp5 & 0x01 );//PI_Speed[0]

                    // The PI ratio flag goes to offset 198.
                    m_byEfuseArr[ 198 ] = m_sMotorParamCfg.m_sCloseloopCfg4.byPiRation;//PI_Ratio[0]

                    //LaRegister
                    by_Main_LA_Fixed = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAFixed;
                    // The LA fixed flag goes to offset 128. When it is set,
                    // CheckLAFixedEnValidation_3107 runs before LA min and the other lead-angle
                    // fields are written.
                    m_byEfuseArr[ 128 ] = by_Main_LA_Fixed;//Smdp_Cr[0]
                    if ( 0x01 == by_Main_LA_Fixed )
                    {
                        //DataValid
                        nRet = CheckLAFixedEnValidation_3107( );
                        // A failed check shows a message and returns false; the header and
                        // m_wTgtSrcCrcVal are then not updated.
                        if ( 0x00 != nRet )
                        {
                            MessageBox.Show( "Invalid LeadAngle entry, please input a valid LeadAngle." );
                            return ( false );
                        }
                    }

                    // LA min is six bits at offsets 129-134.
                    byTmp = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMin;
                    m_byEfuseArr[ 134 ] = (byte)( ( byTmp & 0x20 ) >> 0x05 );//Smdp_DCNT[5]
                    m_byEfuseArr[ 133 ] = (byte)( ( byTmp & 0x10 ) >> 0x04 );//Smdp_CRC[4]
                    m_byEfuseArr[ 132 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//Smdp_DUT[3]
                    m_byEfuseArr[ 131 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//Smld_MNT[2]
                    m_byEfuseArr[ 130 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//Smld_GLT[1]
                    m_byEfuseArr[ 129 ] = (byte)( byTmp & 0x01 );//Smld_GLT[0]LA Min

                    // IDC minimum is eight bits at offsets 141-148.
                    byTmp4 = m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCMin;
                    m_byEfuseArr[ 148 ] = (byte)( ( byTmp4 & 0x80 ) >> 0x07 );//LAIDC_Amin[7]
                    m_byEfuseArr[ 147 ] = (byte)( ( byTmp4 & 0x40 ) >> 0x06 );//LAIDC_Amin[6]
                    m_byEfuseArr[ 146 ] = (byte)( ( byTmp4 & 0x20 ) >> 0x05 );//LAIDC_Amin[5]
                    m_byEfuseArr[ 145 ] = (byte)( ( byTmp4 & 0x10 ) >> 0x04 );//LAIDC_Amin[4]
                    m_byEfuseArr[ 144 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );//LAIDC_Amin[3]
                    m_byEfuseArr[ 143 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//LAIDC_Amin[2]
                    m_byEfuseArr[ 142 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );//LAIDC_Amin[1]
                    m_byEfuseArr[ 141 ] = (byte)( byTmp4 & 0x01 );//LAIDC_Amin[0]IDC Minimum Current

                    // LA max is always read but only written in fixed mode with a drive mode other
                    // than 4; otherwise offsets 96-101 keep their defaults. Example: fixed mode
                    // with drive mode 1 writes it, and drive mode 4 skips it.
                    byTmp = m_sMotorParamCfg.m_sLeadAngleCfg4.byLAMax;
                    if ( ( 0x01 == by_Main_LA_Fixed ) && ( 0x04 != byDriveModeSel ) )
                    {
                        m_byEfuseArr[ 101 ] = (byte)( ( byTmp & 0x20 ) >> 0x05 );//LA_CRC[5]
                        m_byEfuseArr[ 100 ] = (byte)( ( byTmp & 0x10 ) >> 0x04 );//LA_CRC[4]
                        m_byEfuseArr[ 99 ] = (byte)( ( byTmp & 0x08 ) >> 0x03 );//LA_CRC[3]
                        m_byEfuseArr[ 98 ] = (byte)( ( byTmp & 0x04 ) >> 0x02 );//LA_CRC[2]
                        m_byEfuseArr[ 97 ] = (byte)( ( byTmp & 0x02 ) >> 0x01 );//LA_CRC[1]
                        m_byEfuseArr[ 96 ] = (byte)( byTmp & 0x01 );//LA_CRC[0]LA Max
                    }

                    // IDC step is six bits at offsets 135-140.
                    byTmp4 = m_sMotorParamCfg.m_sLeadAngleCfg4.byIDCStep;
                    m_byEfuseArr[ 140 ] = (byte)( ( byTmp4 & 0x20 ) >> 0x05 );//ICO_LA_step[5]
                    m_byEfuseArr[ 139 ] = (byte)( ( byTmp4 & 0x10 ) >> 0x04 );//ICO_LA_step[4]
                    m_byEfuseArr[ 138 ] = (byte)( ( byTmp4 & 0x08 ) >> 0x03 );//ICO_LA_step[3]
                    m_byEfuseArr[ 137 ] = (byte)( ( byTmp4 & 0x04 ) >> 0x02 );//ICO_LA_step[2]
                    m_byEfuseArr[ 136 ] = (byte)( ( byTmp4 & 0x02 ) >> 0x01 );//ICO_LA_step[1]
                    m_byEfuseArr[ 135 ] = (byte)( byTmp4 & 0x01 );//ICO_LA_step[0]La Step Size

                    // Smin hysteresis, two bits at offsets 158 and 157, is the last user setting
                    // of the FT3107 build.
                    byTmp5 = m_sMotorParamCfg.m_eSpecialRegCfg4.bySminHyster;
                    m_byEfuseArr[ 158 ] = (byte)( ( byTmp5 & 0x02 ) >> 0x01 );//smIN_HISTER[1]
                    m_byEfuseArr[ 157 ] = (byte)( byTmp5 & 0x01 );//smIN_HISTER[0]
                }

                /*
                 * HeaderAddr  [511:0]Setting Check
                 */
                m_byEfuseArr[ 512 ] = (byte)'F';
                // With the F just above, offsets 512-517 receive the ASCII tag F T 3 1 0 7.
                m_byEfuseArr[ 513 ] = (byte)'T';
                m_byEfuseArr[ 514 ] = (byte)'3';
                m_byEfuseArr[ 515 ] = (byte)'1';
                m_byEfuseArr[ 516 ] = (byte)'0';
                m_byEfuseArr[ 517 ] = (byte)'7';

                wCRCVal = 0x00;
                // The CRC covers the first DBG_DATA_LEN_FT3107 bytes and is stored low byte first.
                wCRCVal = crc16( m_byEfuseArr, SelectChipDevPage2Window.DBG_DATA_LEN_FT3107 );
                m_byEfuseArr[ 518 ] = (byte)( wCRCVal & 0x00FF );//CRC
                m_byEfuseArr[ 519 ] = (byte)( ( wCRCVal & 0xFF00 ) >> 0x08 );

                // Info-area length 0x0100 = 256; the boot version is zero.
                m_byEfuseArr[ 522 ] = 0x00;//M3107 Info Area Length[15:0]
                m_byEfuseArr[ 523 ] = 0x01;
                m_byEfuseArr[ 524 ] = 0x00;//Boot Version
                m_byEfuseArr[ 525 ] = 0x00;

                // The CRC is kept once the FT3107 header is complete.
                m_wTgtSrcCrcVal = wCRCVal;
            }

            // Reached after any of the five chip branches completes. It is also reached when
            // m_byChipMode matches none of them, in which case nothing was written.
            return ( true );
        }
    }
}
