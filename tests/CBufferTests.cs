/*
 * Tests CBuffer as a sequential writer and reader whose multi-byte calls take a flag for byte
 * order, and checks that reading past the data gives zero, logs the method and leaves the read
 * pointer.
 */
using System.IO;
using System.Linq;
using DllShare;
using Xunit;

namespace Tests
{
    public class CBufferTests
    {
        [Fact]
        public void ValuesWrittenAreReadBackInBothByteOrders()
        {
            CBuffer Buffer = new CBuffer(40);
            Buffer.SetDataByte(0xAB);
            Buffer.SetDataUShort(0x1234, true);
            Buffer.SetDataUShort(0x1234, false);
            Buffer.SetDataInt(-5, true);
            Buffer.SetDataInt(-5, false);
            Buffer.SetDataUInt(0xDEADBEEF, true);
            Buffer.SetDataUInt(0xDEADBEEF, false);
            Buffer.SetDataString("abc");
            Buffer.SetData(new byte[] { (byte)'d', 0, (byte)'e', 0x0F, 0xA0 });

            // Bytes 1 to 4 hold both ushorts: true writes the low byte first (34 12), false the
            // high byte first (12 34).
            Assert.Equal(new byte[] { 0x34, 0x12, 0x12, 0x34 }, Buffer.GetBuffer().Skip(1).Take(4));
            // Offset 13 is 1+2+2+4+4 bytes in, and the uint shows the same two orders.
            Assert.Equal(new byte[] { 0xEF, 0xBE, 0xAD, 0xDE, 0xDE, 0xAD, 0xBE, 0xEF }, Buffer.GetBuffer().Skip(13).Take(8));
            Assert.Equal(0xAB, Buffer.GetDataByte());
            Assert.Equal(0x1234, Buffer.GetDataUShort(true));
            Assert.Equal(0x1234, Buffer.GetDataUShort(false));
            Assert.Equal(-5, Buffer.GetDataInt(true));
            Assert.Equal(-5, Buffer.GetDataInt(false));
            Assert.Equal(0xDEADBEEF, Buffer.GetDataUInt(true));
            Assert.Equal(0xDEADBEEF, Buffer.GetDataUInt(false));
            Assert.Equal("abc", Buffer.GetNextString(3));
            // GetNextStringX consumes all three bytes but cuts the text at the zero byte, so the
            // hex read starts at 0F.
            Assert.Equal("d", Buffer.GetNextStringX(3));
            Assert.Equal("0F A0 ", Buffer.GetNextHexString(2));
            Assert.Equal(Buffer.GetWritePointer(), Buffer.GetReadPointer());
        }

        [Fact]
        public void ReadPastTheEndGivesZeroAndLogsTheMethod()
        {
            CBuffer Buffer = new CBuffer(3);

            Assert.Equal(0u, Buffer.GetDataUIntE());
            string Log = File.ReadAllLines(CFunction.GetUserAppDataPath() + "\\SystemLog.txt").Last();
            Assert.Contains("CBuffer.GetDataUIntE()", Log);
            Assert.Equal(0, Buffer.GetReadPointer());
        }
    }
}
