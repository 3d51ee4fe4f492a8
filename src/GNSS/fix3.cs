/*
 * Unpacks a fixed 63-byte little-endian record into the public msg struct at hard-coded offsets.
 * Each decode call overwrites every field of msg and keeps no other state. Signed fields narrower
 * than their C# type are sign-extended by shifting, and unsigned 24-bit fields are zero-extended.
 */
using System;

namespace GNSS;

internal class Fix3
{
    public struct Msg
    {
        public UInt64 gps_time_usec;
        public Int64 longitude_deg_1e8;
        public Int64 latitude_deg_1e8;
        public Int32 height_msl_mm;
        public Int32 velN_mm_s;
        public Int32 velE_mm_s;
        public Int32 velD_mm_s;
        public Int16 heading_deg_100;
        public UInt16 heading_acc_deg_100;
        public UInt32 posAccN_mm;
        public UInt32 posAccE_mm;
        public UInt32 posAccD_mm;
        public UInt32 velAccN_mm_s;
        public UInt32 velAccE_mm_s;
        public UInt32 velAccD_mm_s;
        public UInt16 pdop;
        public UInt16 vdop;
        public UInt16 hdop;
        public byte sats_used;
        public byte fix_type;
    }
    public Msg msg;

    /// <summary>
    /// buffer must hold at least 63 bytes (offsets 0 to 62). A shorter array throws
    /// IndexOutOfRangeException partway through and leaves msg partly updated.
    /// </summary>
    public void decode(byte[] buffer)
    {
        msg.gps_time_usec = (UInt64)buffer[0] + ((UInt64)buffer[1] << 8) + ((UInt64)buffer[2] << 16) + ((UInt64)buffer[3] << 24) + ((UInt64)buffer[4] << 32) + ((UInt64)buffer[5] << 40) + ((UInt64)buffer[6] << 48) + ((UInt64)buffer[7] << 56);

        // Five bytes form a 40-bit two's-complement value. The sum is shifted left 24 so bit 39
        // lands in bit 63, and the arithmetic right shift on Int64 copies the sign back down.
        // Example: bytes FF FF FF FF FF give -1.
        msg.longitude_deg_1e8 = (Int64)((UInt64)buffer[8] + ((UInt64)buffer[9] << 8) + ((UInt64)buffer[10] << 16) + ((UInt64)buffer[11] << 24) + ((UInt64)buffer[12] << 32) << 24) >> 24;
        msg.latitude_deg_1e8 = (Int64)((UInt64)buffer[13] + ((UInt64)buffer[14] << 8) + ((UInt64)buffer[15] << 16) + ((UInt64)buffer[16] << 24) + ((UInt64)buffer[17] << 32) << 24) >> 24;

        // Same trick for 24 bits. Bytes FF FF FF become 0xFFFFFF00 after the left shift, which is
        // -256 as Int32, and -256 >> 8 gives -1.
        msg.height_msl_mm = (Int32)((UInt32)buffer[18] + ((UInt32)buffer[19] << 8) + ((UInt32)buffer[20] << 16) << 8) >> 8;
        msg.velN_mm_s = (Int32)((UInt32)buffer[21] + ((UInt32)buffer[22] << 8) + ((UInt32)buffer[23] << 16) + ((UInt32)buffer[24] << 24));
        msg.velE_mm_s = (Int32)((UInt32)buffer[25] + ((UInt32)buffer[26] << 8) + ((UInt32)buffer[27] << 16) + ((UInt32)buffer[28] << 24));
        msg.velD_mm_s = (Int32)((UInt32)buffer[29] + ((UInt32)buffer[30] << 8) + ((UInt32)buffer[31] << 16) + ((UInt32)buffer[32] << 24));

        // The int sum is truncated to 16 bits, so bytes FF FF give -1.
        msg.heading_deg_100 = (Int16)(buffer[33] + (buffer[34] << 8));
        msg.heading_acc_deg_100 = (UInt16)(buffer[35] + (buffer[36] << 8));

        msg.posAccN_mm = (UInt32)buffer[37] + ((UInt32)buffer[38] << 8) + ((UInt32)buffer[39] << 16);
        msg.posAccE_mm = (UInt32)buffer[40] + ((UInt32)buffer[41] << 8) + ((UInt32)buffer[42] << 16);
        msg.posAccD_mm = (UInt32)buffer[43] + ((UInt32)buffer[44] << 8) + ((UInt32)buffer[45] << 16);
        msg.velAccN_mm_s = (UInt32)buffer[46] + ((UInt32)buffer[47] << 8) + ((UInt32)buffer[48] << 16);
        msg.velAccE_mm_s = (UInt32)buffer[49] + ((UInt32)buffer[50] << 8) + ((UInt32)buffer[51] << 16);
        msg.velAccD_mm_s = (UInt32)buffer[52] + ((UInt32)buffer[53] << 8) + ((UInt32)buffer[54] << 16);
        msg.pdop = (UInt16)(buffer[55] + (buffer[56] << 8));
        msg.vdop = (UInt16)(buffer[57] + (buffer[58] << 8));
        msg.hdop = (UInt16)(buffer[59] + (buffer[60] << 8));
        msg.sats_used = buffer[61];
        msg.fix_type = buffer[62];
    }
}
