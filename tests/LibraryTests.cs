/*
 * Checks the packing and decoding code of Registers, uLink and Fix3 in memory, with no port or
 * module. It covers the RLink frame bytes with their check and the frames a parse refuses, and the
 * word order of 32- and 64-bit registers. It also covers a uLink round trip and Fix3's signed
 * fields.
 */
using System;
using System.Linq;
using GNSS;
using Protocol;
using RegistersX;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void RLinkReadPacksHeaderWithByteSum()
    {
        var buffer = new byte[16];
        // The last byte is the low byte of the sum of the first five: 0xFA+0xAA+0x04+0x0C+0x01 =
        // 0x1B5, giving 0xB5.
        int n = new Registers().RLinkPack(buffer, Registers.RLINK_CMD_READ, 4, 1);
        Assert.Equal(new byte[] { 0xFA, 0xAA, 0x04, 0x0C, 0x01, 0xB5 }, buffer.Take(n));
    }

    [Fact]
    public void RLinkWriteCarriesWordsLowByteFirstAndParsesBack()
    {
        var reg = new Registers();
        reg.regTable[7] = 0x1234;
        reg.regTable[8] = 0xABCD;
        var buffer = new byte[16];
        // Two words add four bytes to the six of the header, so n is 10, and each word is stored
        // low byte first from byte 6.
        int n = reg.RLinkPack(buffer, Registers.RLINK_CMD_WRITE, 7, 2);
        Assert.Equal(10, n);
        Assert.Equal(new byte[] { 0x34, 0x12, 0xCD, 0xAB }, buffer.Skip(6).Take(4));

        var frame = new Registers.RLink();
        // A separate Registers parses the frame, so the words it returns come from the frame and
        // not from a shared table.
        Assert.True(new Registers().RLinkParse(ref frame, buffer, n));
        Assert.Equal(Registers.RLINK_CMD_WRITE, frame.cmd());
        Assert.Equal(7, frame.address());
        Assert.Equal(new ushort[] { 0x1234, 0xABCD }, frame.data.Take(2));
    }

    [Fact]
    public void RLinkParseRefusesBadCheckHeadOrLength()
    {
        var reg = new Registers();
        var frame = new Registers.RLink();
        var good = new byte[16];
        int n = reg.RLinkPack(good, Registers.RLINK_CMD_WRITE, 3, 2);

        var badCheck = (byte[])good.Clone();
        // Flipping a bit of the first data word makes the frame fail, so the check covers the data
        // as well as the header.
        badCheck[7] ^= 1;
        Assert.False(reg.RLinkParse(ref frame, badCheck, n));

        var badHead = (byte[])good.Clone();
        // The head byte goes from 0xAA to 0xAB and byte 5 is raised by one too, keeping the byte
        // sum as it was, so only the head can cause the refusal.
        badHead[1] = 0xAB;
        badHead[5]++;
        Assert.False(reg.RLinkParse(ref frame, badHead, n));

        // A length one short of the frame, and one short of the six-byte header, are both refused.
        Assert.False(reg.RLinkParse(ref frame, good, n - 1));
        Assert.False(reg.RLinkParse(ref frame, good, 5));
    }

    [Fact]
    public void WideRegistersKeepTheLowWordFirst()
    {
        var reg = new Registers();
        // A 32-bit write at register 1 fills registers 1 and 2, low word first; the 64-bit write
        // below fills four registers the same way.
        reg.Reg32Write(1, 0x12345678);
        Assert.Equal(new ushort[] { 0x5678, 0x1234 }, reg.regTable.Skip(1).Take(2));
        Assert.Equal(0x12345678u, reg.Reg32Read(1));

        reg.Reg64Write(10, 0x1122334455667788);
        Assert.Equal(new ushort[] { 0x7788, 0x5566, 0x3344, 0x1122 }, reg.regTable.Skip(10).Take(4));
        Assert.Equal(0x1122334455667788ul, reg.Reg64Read(10));
    }

    [Fact]
    public void ULinkPacketParsesBackAndRefusesAChangedByte()
    {
        var buffer = new byte[64];
        var data = new byte[] { 1, 2, 3, 250 };
        // Four data bytes give 14, so the packet adds ten bytes around the data.
        int n = new uLink().Packet(buffer, 0x0102, 0x0304, (ushort)data.Length, data);
        Assert.Equal(14, n);

        var rx = new uLink();
        Assert.True(rx.Parse(buffer, n));
        Assert.Equal(0x0102, rx.msg.id);
        Assert.Equal(0x0304, rx.msg.addr);
        Assert.Equal(4, rx.msg.len);
        Assert.Equal(data, rx.msg.data.Take(4));

        // Changing one byte after packing makes a fresh parse fail.
        buffer[11]++;
        Assert.False(new uLink().Parse(buffer, n));
    }

    [Fact]
    public void Fix3DecodesSignedFields()
    {
        // The 63 bytes cover every field read here; Put writes the low size bytes of a value,
        // least significant first.
        var b = new byte[63];
        void Put(int at, long value, int size)
        {
            for (int i = 0; i < size; i++) b[at + i] = (byte)(value >> (8 * i));
        }
        Put(0, 1234567890123, 8);
        // -12345678901 fits in five bytes, and decoding it as negative shows the field is
        // sign-extended from its top bit; 3012345678 at offset 13 has that bit clear and stays
        // positive.
        Put(8, -12345678901, 5);
        Put(13, 3012345678, 5);
        Put(18, -4567, 3);
        Put(21, -250, 4);
        Put(33, -9000, 2);
        // 0xABCDEF has its top bit set, but this field decodes as unsigned, so it comes back as
        // 0xABCDEF.
        Put(37, 0xABCDEF, 3);
        Put(59, 120, 2);
        b[61] = 17;
        b[62] = 3;

        var fix = new Fix3();
        fix.decode(b);
        Assert.Equal(1234567890123ul, fix.msg.gps_time_usec);
        Assert.Equal(-12345678901, fix.msg.longitude_deg_1e8);
        Assert.Equal(3012345678, fix.msg.latitude_deg_1e8);
        Assert.Equal(-4567, fix.msg.height_msl_mm);
        Assert.Equal(-250, fix.msg.velN_mm_s);
        Assert.Equal(-9000, fix.msg.heading_deg_100);
        Assert.Equal(0xABCDEFu, fix.msg.posAccN_mm);
        Assert.Equal(120, fix.msg.hdop);
        Assert.Equal(17, fix.msg.sats_used);
        Assert.Equal(3, fix.msg.fix_type);
    }
}
