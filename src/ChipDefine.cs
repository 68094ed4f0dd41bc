namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Chip codes EfuseTable selects its default fuse table by. CaclulateParam hands the chip mode
    /// 7 to 11 (FT3206, FT1128, FT1007 HV, FT1007 MV, FT3107) to SetCurrentChipMode, so the
    /// members are those codes in that order.
    /// </summary>
    public enum ChipDefine
    {
        ES_FT1116H      = 7,
        ES_FT1138I      = 8,
        ES_FT1128AB2    = 9,
        ES_FT1128DI     = 10,
        ES_FT1138JI     = 11
    }

    /// <summary>
    /// Result codes of EfuseTable's methods.
    /// </summary>
    public enum ERROR_CODE
    {
        ERROR_OK = 0
    }
}
