/*
 * Builds and checks frames made of two header bytes, little-endian id, addr and len words, a
 * 16-bit checksum and an optional payload. Packet writes a frame into a caller buffer and Parse
 * reads one back. Both go through the shared msg struct, whose data array holds up to 1000 payload
 * bytes, so msg reflects the last frame handled. Bit 15 of len flags a payload, and the checksum
 * is the wrapping 16-bit sum of bytes 0 to 7 plus the payload.
 */
using System;

namespace Protocol;

internal class uLink
{
    public struct uLinkMsg
    {
        public byte head1;
        public byte head2;
        public ushort id;
        public ushort addr;
        public ushort len;
        public ushort check;
        public byte[] data;
    }

    public uLinkMsg msg;

    /// <summary>
    /// These are the header bytes Parse expects and the defaults used by the Packet overloads
    /// without heads.
    /// </summary>
    private byte _head1;
    private byte _head2;

    public uLink()
    {
        _head1 = 250;
        _head2 = 170;

        msg.head1 = 250;
        msg.head2 = 170;
        msg.id = 0x0000;
        msg.addr = 0x0000;
        msg.len = 0;
        msg.check = 0;
        msg.data = new byte[1000];
    }

    public uLink(byte head1, byte head2)
    {
        _head1 = head1;
        _head2 = head2;

        msg.head1 = head1;
        msg.head2 = head2;
        msg.id = 0x0000;
        msg.addr = 0x0000;
        msg.len = 0;
        msg.check = 0;
        msg.data = new byte[1000];
    }

    /// <summary>
    /// With data, len bytes are copied and bit 15 is set in the len field. Without data, the header
    /// keeps len as given, but no payload is written or summed. Example: heads 250 and 170, id
    /// 0x0102, addr 0 and data {5, 6} with len 2 give a len field of 0x8002 and a check of
    /// 420+3+130+11 = 564 = 0x0234, and the method returns 12.
    /// </summary>
    public int Packet(byte[] buffer, byte head1, byte head2, UInt16 id, UInt16 addr, UInt16 len, byte[] data)
    {
        msg.head1 = head1;
        msg.head2 = head2;
        msg.id = id;
        msg.addr = addr;
        msg.len = len;

        if(data != null)
        {
            Buffer.BlockCopy(data, 0, msg.data, 0, msg.len);
            msg.len |= 0x8000;
        }
        else
        {
            len = 0;
        }

        msg.check = (UInt16)(msg.head1 + msg.head2);
        msg.check += (UInt16)((byte)msg.id + (byte)(msg.id >> 8));
        msg.check += (UInt16)((byte)msg.addr + (byte)(msg.addr >> 8));
        msg.check += (UInt16)((byte)msg.len + (byte)(msg.len >> 8));

        for (int i = 0; i < len; i++)
        {
            msg.check += msg.data[i];
        }

        buffer[0] = msg.head1;
        buffer[1] = msg.head2;
        buffer[2] = (byte)msg.id;
        buffer[3] = (byte)(msg.id >> 8);
        buffer[4] = (byte)msg.addr;
        buffer[5] = (byte)(msg.addr >> 8);
        buffer[6] = (byte)msg.len;
        buffer[7] = (byte)(msg.len >> 8);
        buffer[8] = (byte)msg.check;
        buffer[9] = (byte)(msg.check >> 8);
        Buffer.BlockCopy(msg.data, 0, buffer, 10, len);

        return len + 10;
    }

    public int Packet(byte[] buffer, byte head1, byte head2, UInt16 id, UInt16 addr, UInt16 len)
    {
        return Packet(buffer, head1, head2, id, addr, len, null);
    }

    public int Packet(byte[] buffer, UInt16 id, UInt16 addr, UInt16 len, byte[] data)
    {
        return Packet(buffer, _head1, _head2, id, addr, len, data);
    }

    public int Packet(byte[] buffer, UInt16 id, UInt16 addr, UInt16 len)
    {
        return Packet(buffer, _head1, _head2, id, addr, len, null);
    }

    /// <summary>
    /// Returns false on input shorter than 10 bytes, a wrong header, a payload larger than msg.data
    /// or than the bytes received, or a checksum mismatch. msg is overwritten as far as parsing
    /// got, even when it fails.
    /// </summary>
    public bool Parse(byte[] buffer, int number)
    {
        if (number < 10)// Error: data length
        {
            return false;
        }

        {
            msg.head1 = buffer[0];
            msg.head2 = buffer[1];

            if (msg.head1 != _head1 || msg.head2 != _head2)// Error: data head
            {
                return false;
            }

            msg.id = (UInt16)(buffer[2] + (buffer[3] << 8));
            msg.addr = (UInt16)(buffer[4] + (buffer[5] << 8));
            msg.len = (UInt16)(buffer[6] + (buffer[7] << 8));
            msg.check = (UInt16)(buffer[8] + (buffer[9] << 8));

            UInt16 check = (UInt16)(buffer[0] + buffer[1] + buffer[2] + buffer[3] + buffer[4] + buffer[5] + buffer[6] + buffer[7]);

            if (((msg.len) & 0x8000) != 0)
            {
                msg.len &= 0x7fff;

                if (msg.len > msg.data.Length)// Error: data length
                {
                    return false;
                }

                if (number < (msg.len + 10))
                {
                    return false;
                }

                Buffer.BlockCopy(buffer, 10, msg.data, 0, msg.len);

                for (int i = 0; i < msg.len; i++)
                {
                    check += msg.data[i];
                }
            }

            if (check != msg.check)// Error: data check
            {
                return false;
            }

            return true;
        }
    }
}
