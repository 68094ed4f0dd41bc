// Chip-code names MainWindow compares the chip mode (7 to 11: FT3206, FT1128, FT1007 HV,
// FT1007 MV, FT3107) and the debug case against, each in the namespace its only user imports.
namespace Gsou_DLL_2.API
{
    public enum CHIP_SELECT
    {
        CS_3206BK   = 7,
        CS_1128BK   = 8,
        BELBERO_S1  = 9,
        BELBERO_MV  = 10,
        FT3107      = 11
    }

    public enum DWNCASE
    {
        DWNC_MTPREAD = 4
    }
}

namespace FT3206GUI
{
    public enum emGuiMainPrg_Mode
    {
        MAIN_MODE_FT3206        = 7,
        MAIN_MODE_FT1128        = 8,
        MAIN_MODE_BELBERO_HV    = 9,
        MAIN_MODE_BELBERO_MV    = 10,
        MAIN_MODE_FT3107        = 11
    }
}

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Efuse chip codes and the debug image length of each family.
    /// </summary>
    public static class SelectChipDevPage2Window
    {
        public const byte EFUSE_FT3206          = 7;
        public const byte EFUSE_FT1128          = 8;
        public const byte EFUSE_BELBERO_HV      = 9;
        public const byte EFUSE_BELBERO_MV      = 10;
        public const byte EFUSE_FT3107          = 11;

        public const ushort DBG_DATA_LEN_FT3206     = 128;
        public const ushort DBG_DATA_LEN_BELBERO    = 256;
        public const ushort DBG_DATA_LEN_FT3107     = 256;
    }
}
