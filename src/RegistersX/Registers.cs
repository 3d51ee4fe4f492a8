/*
 * Mirrors a device's table of 16-bit registers and packs or parses the short frames used to read
 * and write it. Wider values span consecutive registers with the low word first, which the Reg32
 * and Reg64 helpers assume. RLinkPack takes write payloads straight from regTable. RLinkParse puts
 * received words into an RLink without touching regTable, leaving any copy to the caller.
 */
using System;

namespace RegistersX;

public class Registers
{
    /// <summary>
    /// opc packs a 6-bit command above a 10-bit start register, number counts the 16-bit data
    /// words, and check is the 8-bit sum of the header and data bytes.
    /// </summary>
    public class RLink
    {
        public byte head1;
        public byte head2;
        public ushort opc;
        public byte number;
        public byte check;

        public byte cmd()
        {
            return (byte)(opc >> 10);
        }

        public ushort address()
        {
            return (ushort)(opc & 0x3ff);
        }

        public ushort[] data = new ushort[256];
    }

    public const UInt16 NVD_REG_START = 0;

    public const UInt16 REG_MAGIC_ID = (NVD_REG_START + 0);
    public const UInt16 REG_DEVICE_SN = (NVD_REG_START + 1);

    /// <summary>
    /// From the index gaps, REG_DEVICE_SN spans registers 1 and 2, and REG_PARAM_ENCRYPT_KEY spans
    /// registers 7 to 15.
    /// </summary>
    public const UInt16 NVD_PARAM_START = 3;

    public const UInt16 REG_PARAM_CFG = (NVD_PARAM_START + 0);
    public const UInt16 REG_PARAM_RADIO_FREQ = (NVD_PARAM_START + 1);
    public const UInt16 REG_PARAM_RADIO_POWER = (NVD_PARAM_START + 2);
    public const UInt16 REG_PARAM_RADIO_BRBW = (NVD_PARAM_START + 3);
    public const UInt16 REG_PARAM_ENCRYPT_KEY = (NVD_PARAM_START + 4);
    public const UInt16 REG_PARAM_RELAY_NUM = (NVD_PARAM_START + 13);
    public const UInt16 REG_PARAM_RELAY_ID = (NVD_PARAM_START + 14);
    public const UInt16 REG_PARAM_PORT1_BPS = (NVD_PARAM_START + 15);
    public const UInt16 REG_PARAM_PORT2_BPS = (NVD_PARAM_START + 16);
    public const UInt16 REG_PARAM_REV1 = (NVD_PARAM_START + 17);
    public const UInt16 REG_PARAM_REV2 = (NVD_PARAM_START + 18);

    public const UInt16 NVD_PARAM_END = (NVD_PARAM_START + 18);

    public const UInt16 NVD_REG_END = NVD_PARAM_END;

    /// <summary>
    /// These resolve to 22 non-volatile registers (0 to 21) and 25 registers in total, with CTRL,
    /// STAT and RSSI at 22, 23 and 24.
    /// </summary>
    public const UInt16 REG_CTRL = (NVD_REG_END + 1);
    public const UInt16 REG_STAT = (NVD_REG_END + 2);
    public const UInt16 REG_DATA_RADIO_RSSI = (NVD_REG_END + 3);
    public const UInt16 NVD_REG_NUMBER = (NVD_REG_END + 1);
    public const UInt16 REG_NUMBER = (NVD_REG_END + 4);

    public const UInt16 USER_CMD_SYSTEM_RESET = 0;
    public const UInt16 USER_CMD_PARAM_RESET = 1;
    public const UInt16 USER_CMD_PARAM_SAVE = 2;

    /// <summary>
    /// CFG_DEV_MODE masks a two-bit field. CTRL_DBG_PORT masks a three-bit field whose values are
    /// the CTRL_DBG_PORT_ constants.
    /// </summary>
    public const UInt16 CFG_DEV_MODE = 0x03;
    public const UInt16 CFG_SBUS1_EN = 0x04;
    public const UInt16 CFG_SBUS2_EN = 0x08;

    public const UInt16 CTRL_DBG_PORT = 0x0007;
    public const UInt16 CTRL_TRANS_TEST = 0x08;
    public const UInt16 CTRL_RSSI_EN = 0x10;

    public const UInt16 CTRL_DBG_PORT_NONE = 0b000;
    public const UInt16 CTRL_DBG_PORT_1 = 0b001;
    public const UInt16 CTRL_DBG_PORT_2 = 0b010;
    public const UInt16 CTRL_DBG_PORT_CFG = 0b011;

    public UInt16[] regTable;

    public void SetAll(UInt16 val)
    {
        for (int i = 0; i < REG_NUMBER; i++)
        {
            regTable[i] = val;
        }
    }

    public UInt16 Reg16Read(int addr)
    {
        return regTable[addr];
    }

    /// <summary>
    /// The low word is at addr and the high word at addr + 1. Example: registers 0x5678 and 0x1234
    /// read as 0x12345678. addr + 1 must be below REG_NUMBER.
    /// </summary>
    public UInt32 Reg32Read(int addr)
    {
        return ((uint)regTable[addr + 1] << 16) + (regTable[addr]);
    }

    public UInt64 Reg64Read(int addr)
    {
        return ((UInt64)regTable[addr + 3] << 48) + ((UInt64)regTable[addr + 2] << 32) + ((UInt64)regTable[addr + 1] << 16) + regTable[addr];
    }

    public void Reg16Write(int addr, UInt16 data)
    {
        regTable[addr] = data;
    }

    public void Reg32Write(int addr, UInt32 data)
    {
        regTable[addr] = (UInt16)data;
        regTable[addr + 1] = (UInt16)(data >> 16);
    }

    public void Reg64Write(int addr, UInt64 data)
    {
        regTable[addr] = (UInt16)data;
        regTable[addr + 1] = (UInt16)(data >> 16);
        regTable[addr + 2] = (UInt16)(data >> 32);
        regTable[addr + 3] = (UInt16)(data >> 48);
    }

    public const byte RLINK_HEAD1 = 0xFA;
    public const byte RLINK_HEAD2 = 0xAA;
    /// <summary>
    /// Bit 5 of a command marks a frame that carries data words, which is true here for WRITE and
    /// ACK_READ. The other commands send only the 6-byte header.
    /// </summary>
    public const byte RLINK_CMD_REV = 0x00;
    public const byte RLINK_CMD_USER = 0x01;
    public const byte RLINK_CMD_WRITE = 0b00100010;
    public const byte RLINK_CMD_READ = 0b00000011;
    public const byte RLINK_CMD_ACK_OK = 0b00000100;
    public const byte RLINK_CMD_ACK_ERR = 0b00000101;
    public const byte RLINK_CMD_ACK_AER = 0b00000110;
    public const byte RLINK_CMD_ACK_READ = 0b00100111;

    public Registers()
    {
        regTable = new UInt16[REG_NUMBER];
    }

    /// <summary>
    /// The frame length is 6 plus two bytes per word for data-carrying commands. Example: a READ of
    /// 1 word at register 22 gives opc 0x0C16 and check 0xFA+0xAA+0x16+0x0C+0x01 = 0xC7, for 6
    /// bytes. addr + number must not exceed REG_NUMBER when data comes from regTable.
    /// </summary>
    public int RLinkPack(ref RLink rl, byte cmd, UInt16 addr, byte number)
    {
        rl.head1 = RLINK_HEAD1;
        rl.head2 = RLINK_HEAD2;
        rl.opc = (ushort)((cmd << 10) | (addr & 0x3ff));
        rl.number = number;

        rl.check = (byte)(rl.head1 + rl.head2 + (byte)(rl.opc) + (byte)((rl.opc) >> 8) + number);
        int txn = 6;

        if ((cmd & 0b00100000) != 0)
        {
            for (int i = 0; i < rl.number; i++)
            {
                rl.data[i] = regTable[addr + i];
                rl.check = (byte)(rl.check + (byte)rl.data[i]);
                rl.check = (byte)(rl.check + (byte)(rl.data[i] >> 8));
            }
            txn = txn + (number * 2);
        }

        return txn;
    }

    /// <summary>
    /// buffer must hold the returned length. Data words follow the header, low byte first.
    /// </summary>
    public int RLinkPack(byte[] buffer, byte cmd, UInt16 addr, byte number)
    {
        RLink rl = new RLink();

        int txn = RLinkPack(ref rl, cmd, addr, number);

        buffer[0] = rl.head1;
        buffer[1] = rl.head2;
        buffer[2] = (byte)rl.opc;
        buffer[3] = (byte)(rl.opc >> 8);
        buffer[4] = rl.number;
        buffer[5] = rl.check;

        if (txn > 6)
        {
            for (int i = 0; i < rl.number; i++)
            {
                int k = i * 2 + 6;
                buffer[k] = (byte)rl.data[i];
                buffer[k + 1] = (byte)(rl.data[i] >> 8);
            }
        }

        return txn;
    }

    /// <summary>
    /// The full frame length is checked before the header bytes and checksum, so a truncated
    /// payload is rejected. rl is filled even when false is returned.
    /// </summary>
    public bool RLinkParse(ref RLink rl, byte[] buffer, int number)
    {
        int rxn = 6;

        if (number < 6)// Error: data length
        {
            return false;
        }

        rl.head1 = buffer[0];
        rl.head2 = buffer[1];
        rl.opc = (UInt16)(buffer[2] + (buffer[3] << 8));
        rl.number = buffer[4];
        rl.check = buffer[5];

        if (((rl.opc >> 10) & (0b100000)) != 0)
        {
            rxn = rxn + (rl.number * 2);
        }

        if (number < rxn)// Error: data length
        {
            return false;
        }

        if (rl.head1 != RLINK_HEAD1 || rl.head2 != RLINK_HEAD2)// Error: data head
        {
            return false;
        }

        byte check = (byte)(buffer[0] + buffer[1] + buffer[2] + buffer[3] + buffer[4]);

        if (rxn > 6)
        {
            for (int i = 0; i < rl.number; i++)
            {
                int k = i * 2 + 6;
                rl.data[i] = (UInt16)(buffer[k] + (buffer[k + 1] << 8));
                check = (byte)(check + buffer[k]);
                check = (byte)(check + buffer[k + 1]);
            }
        }

        return (check == rl.check); // Error: data check
    }
}
