using System.Windows;
using System.Windows.Controls;


namespace Prod_FT1128Debugger
{
    /// <summary>
    ///     Device list item with worker
    /// </summary>
    public class CDevListItemData
    {
        /// <summary>
        /// 设备内存访问类型
        /// </summary>
        public enum E_MEMACC
        {
            /// <summary>
            /// Values are fixed codes, so keep each number as it stands when adding or reordering
            /// members.
            /// </summary>
            eMemAcc_AREA_DATA   = 0x01,
            eMemAcc_AREA_IDATA  = 0x02,
            eMemAcc_AREA_XDATA  = 0x03,
            eMemAcc_AREA_SFR    = 0x04,
            eMemAcc_AREA_CODE   = 0x05
        }

        /// <summary>
        /// 设备内存操作类型
        /// </summary>
        public enum E_MEMOPT
        {
            eMemOpt_Unkonwn     = 0x00,
            eMemOpt_PIN_MON = 0x1,
            eMemOpt_TESTER = 0x2,
            eMemOpt_BCFG = 0x13,
            eMemOpt_CCFG = 0x04,
            eMemOpt_BMTP = 0x05,
            eMemOpt_CMTP = 0x06,
            eMemOpt_OnlyPrePrg = 0x27,
            eMemOpt_OnlyChipErase = 0x28,
            eMemOpt_OnlyWrite = 0x85,
            eMemOpt_Addr = 0x30,
            eMemOpt_Data = 0x31,
            eMemOpt_Reset = 0x32,

        }

        /// <summary>
        /// 电机工作状态
        /// </summary>
        public enum MOTOR_STATE
        {
            MS_IDLE = 0x00,
            MS_INITIAL = 0x01,
            MS_ISD = 0x02, 
            MS_START = 0x03,
            MS_RUN = 0x04,
            MS_BRAKE = 0x05,
            MS_ALIGN = 0x06,
            MS_FAULT = 0x07, 
            MS_SLEEP = 0x08,
            MS_IPD = 0x09

        }

        /// <summary>
        /// 电机工作异常状态
        /// </summary>
        public enum FAULT_STATE
        {
            FS_DUZHAN = 0x01,
            FS_LOSSPHASE = 0x02,
            FS_UNDERVOL = 0x04,
            FS_OVERVOL = 0x08,
            FS_OVERTMEP = 0x10,
            FS_OVERCURRENT = 0x20        
        }

        /// <summary>
        /// Work state.
        /// </summary>
        public enum WORKER_STATE
        {
            /// <summary>
            ///     空闲，未准备
            /// </summary>
            WS_IDLE,

            /// <summary>
            ///     已准备，等待工作
            /// </summary>
            WS_READY,

            /// <summary>
            ///     正工作
            /// </summary>
            WS_DOINGTASK,

            /// <summary>
            ///     完成工作
            /// </summary>
            WS_ENDEDTASK,

            /// <summary>
            /// 长时间延时，等待外界异常状态的消除
            /// </summary>
            WS_DOWAIT,
            /// <summary>
            /// 等待确定单颗操作类型
            /// </summary>
            WS_WAITRESETTYPE
        };

                
        /// <summary>
        ///     Initializes a new instance of the <see cref="CDevListItemData" /> class.
        /// </summary>
        public CDevListItemData()
        {

        }

        /// <summary>
        ///     Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public WORKER_STATE DevWorkState
        {
            // Plain pass-through with no validation, so any WORKER_STATE value, including an
            // undefined cast, is accepted.
            get
            {
                return m_WorkerState;
            }

            set
            {
                m_WorkerState = value;
            }
        }

        /// <summary>
        /// 设备号
        /// </summary>
        public string m_strDevSN;
        /// <summary>
        ///    设备任务状态类型
        /// </summary>
        private WORKER_STATE m_WorkerState = WORKER_STATE.WS_IDLE;
    }
}
