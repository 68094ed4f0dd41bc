/*
 * Fills every byte of an EfuseTable buffer with a marker, sets a chip mode, runs Init2Defualt1,
 * then checks which bytes changed. For modes 7 to 11, the first 128 or 256 bytes must hold single
 * bits that match the spot checks, and the rest must keep the marker. For modes 0 and 12, every
 * byte must keep it.
 */
using Xunit;

namespace Prod_FT1128Debugger.Tests
{
    public class EfuseTableTests
    {
        /// <summary>
        /// 0xAA is neither 0 nor 1, so any byte still holding it was left untouched.
        /// </summary>
        private const byte Marker = 0xAA;

        private static EfuseTable FilledWithMarker(byte byChipMode)
        {
            EfuseTable table = new EfuseTable();
            for (int i = 0; i < EfuseTable.MAX_BUF_SIZE; i++)
                table.m_byEfuseBuf[i] = Marker;
            table.SetCurrentChipMode(byChipMode);
            return table;
        }

        [Theory]
        // chip mode, table length, then a few telling entries of that family's table
        [InlineData(7, 128, new[] { 0, 123, 127 }, new byte[] { 0, 1, 0 })]
        [InlineData(8, 256, new[] { 16, 249, 250 }, new byte[] { 1, 1, 0 })]
        [InlineData(9, 256, new[] { 0, 18, 252 }, new byte[] { 0, 1, 1 })]
        [InlineData(10, 256, new[] { 17, 18, 29 }, new byte[] { 0, 1, 1 })]
        [InlineData(11, 256, new[] { 244, 252, 254 }, new byte[] { 1, 1, 1 })]
        public void Init2Defualt1_FillsTheFamilyTableAndLeavesTheRest(byte byChipMode, int nTableLen, int[] anIndex, byte[] abyExpected)
        {
            EfuseTable table = FilledWithMarker(byChipMode);

            Assert.Equal((int)ERROR_CODE.ERROR_OK, table.Init2Defualt1());

            for (int i = 0; i < anIndex.Length; i++)
                Assert.Equal(abyExpected[i], table.m_byEfuseBuf[anIndex[i]]);
            for (int i = 0; i < nTableLen; i++)
                Assert.True(table.m_byEfuseBuf[i] <= 1, "entry " + i + " is not a single bit");
            // Bytes from the table length up to MAX_BUF_SIZE must be untouched; for mode 7 that is
            // everything from 128 on.
            for (int i = nTableLen; i < EfuseTable.MAX_BUF_SIZE; i++)
                Assert.Equal(Marker, table.m_byEfuseBuf[i]);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(12)]
        public void Init2Defualt1_LeavesTheBufferAloneForAnUnknownMode(byte byChipMode)
        {
            EfuseTable table = FilledWithMarker(byChipMode);

            // An unknown mode still returns ERROR_OK rather than an error code.
            Assert.Equal((int)ERROR_CODE.ERROR_OK, table.Init2Defualt1());

            Assert.All(table.m_byEfuseBuf, b => Assert.Equal(Marker, b));
        }
    }
}
