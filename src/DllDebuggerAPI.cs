using System.Runtime.InteropServices;
using System.Text;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Wrapper of the USB debugger adapter's native DLL (GPL32Downloader.dll, which must sit beside
    /// the exe on Windows): device enumeration, plug-out, bypass test modes, debug, and efuse
    /// read and write.
    /// </summary>
    public class DllDebuggerAPI
    {
        private const string DLL_NAME = "GPL32Downloader.dll";

        /// <summary>
        /// Hub and port of one enumerated device, filled by DLL_GPDwnLibGetUSBPortInfoByIdx.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct S_DevMapInfo
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] tszDevSN;
            public ushort wHubIndex;
            public ushort wPortIndex;
        }

        /// <summary>
        /// Register addresses and values sent before a test mode.
        /// </summary>
        public struct S_PreReg
        {
            public uint[] adwRegAdd;
            public uint[] adwRegVal;
        }

        /// <summary>
        /// Steps handed to DLL_GPL32DownloaderBypassMode and CreateDebugOrDwnFile. ENTRY_I2C and
        /// EXIT_I2C are the test modes 4 and 5 HandleInitI2CMode sends; ASIC_STOP is the MTP-read
        /// debug case (DWNCASE.DWNC_MTPREAD), which debugs with the stop file.
        /// </summary>
        public enum E_DebStep
        {
            CHIP_NONE_MODE  = 0,
            DWNLOAD_EFUSE   = 3,
            ENTRY_I2C       = 4,
            ASIC_STOP       = 4,
            EXIT_I2C        = 5
        }

        /// <summary>
        /// Data kinds DLL_GPLB32DownloaderWriteFlash writes.
        /// </summary>
        public enum E_DbgData
        {
            EFUSE_DATA      = 1
        }

        /// <summary>
        /// Status callback the DLL calls while a device works through its steps.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PFN_GPL32DownloaderCallback(int iStepCnt, int iStatus);

        /// <summary>
        /// Steps the device reported through the status callback.
        /// </summary>
        public static int _sTotalStepCnt = 0;

        public static void _DeviceStatusCallback(int iStepCnt, int iStatus)
        {
            _sTotalStepCnt = iStepCnt;
        }

        [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
        public static extern bool DLL_GPL32DownloaderInitialize(string strIniFile, string strMCFile, PFN_GPL32DownloaderCallback pfnCallback);

        [DllImport(DLL_NAME)]
        public static extern bool DLL_GPL32DownloaderEnumerateDevices();

        [DllImport(DLL_NAME)]
        public static extern int DLL_GPL32DownloaderGetDeviceCount();

        [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
        public static extern int DLL_GPL32DownloaderGetDeviceSerial(int iIdx, StringBuilder sbDevSN);

        [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
        public static extern bool DLL_GPDwnLibGetUSBPortInfoByIdx(int iIdx, ref S_DevMapInfo sDevMapInfo);

        [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
        public static extern bool DLL_GPL32DownloaderSelectDevice(string strDevSN);

        [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
        public static extern bool DLL_GPL32DownloadPlugOutDevice(ushort wHubIndex, ushort wPortIndex, string strDevSN);

        [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
        public static extern int DLL_GPL32DownloaderBypassMode(string strDevSN, byte byTestMode);

        [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
        public static extern int DLL_GPL32DownloaderDebugIC(string strDevSN, string strBinFile);

        [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
        public static extern int DLL_GPLB32DownloaderReadFlash(string strFile, uint dwOffset, uint dwLen);

        [DllImport(DLL_NAME, CharSet = CharSet.Unicode)]
        public static extern int DLL_GPLB32DownloaderWriteFlash(string strFile, uint dwOffset, byte byDataMode, uint dwLen);
    }
}
