using RenbeTo.Tools.HFI_DeviceExplorer;
using Xunit;

namespace HFI.Tests
{
    /// <summary>
    /// The rules the Device Explorer's bus read rests on: length codes and the byte order of the
    /// controller's messages.
    /// </summary>
    public class DeviceExplorerRuleTests
    {
        [Theory]
        [InlineData(0x02, 32, 2)]   // steps of 16 bits
        [InlineData(0x43, 12, 2)]   // steps of 4 bits; 12 and 24 bits take two words
        [InlineData(0x81, 8, 1)]    // steps of 8 bits; 1 to 8 bits take one word
        [InlineData(0xD0, 16, 1)]   // steps of 1 bit
        public void LengthCode_GivesBitsAndUsedWords(int lengthCode, int bits, int words)
        {
            using (AppIoExplorer explorer = new AppIoExplorer())
            {
                Assert.Equal((ushort)bits, Private.Call(explorer, "GetLength", lengthCode, false));
                Assert.Equal((ushort)words, Private.Call(explorer, "GetLength", lengthCode, true));
            }
        }

        [Fact]
        public void Numbers_AreSentAndReadHighByteFirst()
        {
            Assert.Equal(0x830B, AppIoExplorer.ByteToInt32(0x83, 0x0B));
            using (AppIoExplorer explorer = new AppIoExplorer())
            {
                Assert.Equal(new byte[] { 0x00, 0x00, 0x01, 0xF4 }, explorer.Int32ToByteArray(500, 4));
                Assert.Equal(new byte[] { 0x01, 0xF4 }, explorer.Int32ToByteArray(500, 2));
                Assert.Empty(explorer.Int32ToByteArray(500, 5));
            }
        }
    }
}
