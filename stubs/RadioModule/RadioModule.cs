// Stand-in for the radio link module, a device these machines lack. It serves one end of a
// pseudo-terminal pair made by socat, whose other end the tool opens as its serial port, and
// does the module's work: the register table with RLink READ, WRITE and USER frames, the
// firmware update frames of Programmer.IAP, and terminal data on the channel that register 22
// selects, which it prints and echoes back.
// Usage: mono RadioModule.exe DEVICE [FOLDER]; FOLDER (default: here) holds the save file
// module.sav and each received image, named by its address as flash=08004000.bin.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using RegistersX;

namespace RadioModule;

public static class Program
{
    const byte ID = 0x01;

    static readonly Registers reg = new Registers();
    static string folder;
    static Stream port;
    static readonly BlockingCollection<byte[]> chunks = new BlockingCollection<byte[]>();
    static readonly List<byte> pending = new List<byte>();

    static int firmwareAddress;
    static byte[] image = new byte[0];
    static int received;
    static int erasePercent;

    public static void Main(string[] args)
    {
        folder = args.Length > 1 ? args[1] : ".";
        Defaults();
        string save = Path.Combine(folder, "module.sav");
        if (File.Exists(save))
        {
            byte[] saved = File.ReadAllBytes(save);
            Buffer.BlockCopy(saved, 0, reg.regTable, 0, Math.Min(saved.Length, Registers.NVD_REG_NUMBER * 2));
        }
        // Mono compiles each method on its first call, which takes longer than the 30 ms that the
        // tool waits for a reply: a read and a write of register 0 that change nothing go through
        // first.
        port = Stream.Null;
        foreach (byte cmd in new[] { Registers.RLINK_CMD_READ, Registers.RLINK_CMD_WRITE })
        {
            var frame = new byte[8];
            chunks.Add(frame.Take(reg.RLinkPack(frame, cmd, 0, 1)).ToArray());
            Receive();
        }
        var input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
        port = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
        new Thread(() =>
        {
            var buffer = new byte[4096];
            int n;
            while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                chunks.Add(buffer.Take(n).ToArray());
            }
            Environment.Exit(0);
        }) { IsBackground = true }.Start();
        while (true)
        {
            Receive();
        }
    }

    static void Receive()
    {
        // A frame that is still short waits a little for the rest; what does not become one is
        // terminal data.
        if (chunks.TryTake(out byte[] chunk, pending.Count > 0 ? 100 : -1))
        {
            pending.AddRange(chunk);
        }
        else
        {
            Terminal(pending.ToArray());
            pending.Clear();
        }
        int n;
        while (pending.Count > 0 && (n = FrameLength(pending)) != 0)
        {
            if (n < 0)
            {
                Terminal(pending.ToArray());
                pending.Clear();
                break;
            }
            byte[] frame = pending.Take(n).ToArray();
            pending.RemoveRange(0, n);
            if (frame[0] == Registers.RLINK_HEAD1)
            {
                RLinkFrame(frame);
            }
            else
            {
                IapFrame(frame);
            }
        }
    }

    static void Defaults()
    {
        reg.SetAll(0);
        reg.Reg16Write(Registers.REG_MAGIC_ID, 0x5AA5);
        reg.Reg32Write(Registers.REG_DEVICE_SN, 0x20260001);
        reg.Reg16Write(Registers.REG_PARAM_RADIO_FREQ, 2450);
        reg.Reg16Write(Registers.REG_PARAM_RADIO_POWER, 10);
        reg.Reg16Write(Registers.REG_PARAM_RADIO_BRBW, 2);
        Buffer.BlockCopy(Encoding.ASCII.GetBytes("abcdefghijklmn"), 0, reg.regTable, Registers.REG_PARAM_ENCRYPT_KEY * 2, 14);
        reg.Reg16Write(Registers.REG_PARAM_RELAY_NUM, 1);
        reg.Reg16Write(Registers.REG_PARAM_PORT1_BPS, 4);
        reg.Reg16Write(Registers.REG_PARAM_PORT2_BPS, 4);
    }

    /// <summary>
    /// The length of the frame at the start of data, 0 while it may still become one, or -1 when
    /// it is terminal data.
    /// </summary>
    static int FrameLength(List<byte> data)
    {
        int count = data.Count;
        int length;
        if (data[0] == Registers.RLINK_HEAD1 && (count < 2 || data[1] == Registers.RLINK_HEAD2))
        {
            // Bit 7 of the opc's high byte is the command's data bit 0x20.
            length = count < 6 ? 6 : 6 + ((data[3] & 0x80) != 0 ? data[4] * 2 : 0);
        }
        else if ((count > 1 && data[1] != 'A') || (count > 2 && data[2] != 'P') || (count > 3 && (data[3] < 'A' || data[3] > 'E')))
        {
            return -1;
        }
        else
        {
            length = count < 4 ? 4 : (char)data[3] switch
            {
                'A' or 'C' => 5,
                'B' => 13,
                'D' => count < 6 ? 6 : 7 + data[4] + (data[5] << 8),
                _ => 9,
            };
        }
        return count < length ? 0 : length;
    }

    static void RLinkFrame(byte[] frame)
    {
        var rl = new Registers.RLink();
        if (!reg.RLinkParse(ref rl, frame, frame.Length))
        {
            return;
        }
        var tx = new byte[6 + 2 * 256];
        int n;
        if (rl.cmd() == Registers.RLINK_CMD_USER)
        {
            if (rl.address() == Registers.USER_CMD_PARAM_SAVE)
            {
                var saved = new byte[Registers.NVD_REG_NUMBER * 2];
                Buffer.BlockCopy(reg.regTable, 0, saved, 0, saved.Length);
                File.WriteAllBytes(Path.Combine(folder, "module.sav"), saved);
            }
            else if (rl.address() == Registers.USER_CMD_PARAM_RESET)
            {
                Defaults();
            }
            n = reg.RLinkPack(tx, Registers.RLINK_CMD_ACK_OK, rl.address(), 0);
        }
        else if (rl.address() + rl.number > Registers.REG_NUMBER)
        {
            n = reg.RLinkPack(tx, Registers.RLINK_CMD_ACK_AER, rl.address(), rl.number);
        }
        else if (rl.cmd() == Registers.RLINK_CMD_READ)
        {
            n = reg.RLinkPack(tx, Registers.RLINK_CMD_ACK_READ, rl.address(), rl.number);
        }
        else if (rl.cmd() == Registers.RLINK_CMD_WRITE)
        {
            Array.Copy(rl.data, 0, reg.regTable, rl.address(), rl.number);
            n = reg.RLinkPack(tx, Registers.RLINK_CMD_ACK_OK, rl.address(), rl.number);
        }
        else
        {
            return;
        }
        Send(tx, n);
    }

    static void IapFrame(byte[] frame)
    {
        if (frame.Sum(b => b) % 256 != 0)
        {
            return;
        }
        int status = 0;
        switch ((char)frame[3])
        {
            case 'A':
                status = -1;
                break;
            case 'B':
                firmwareAddress = BitConverter.ToInt32(frame, 4);
                int size = BitConverter.ToInt32(frame, 8);
                image = new byte[Math.Max(size, 0)];
                received = 0;
                erasePercent = 0;
                status = size > 0 ? 0 : 1;
                break;
            case 'C':
                // The erase takes a few polls.
                erasePercent = Math.Min(erasePercent + 25, 100);
                status = erasePercent;
                break;
            case 'D':
                int length = frame.Length - 7;
                if (received + length > image.Length)
                {
                    status = 255;
                    break;
                }
                Buffer.BlockCopy(frame, 6, image, received, length);
                received += length;
                status = received * 100 / image.Length;
                break;
            case 'E':
                byte[] flashed = image.Take(received).ToArray();
                status = BitConverter.ToInt32(frame, 4) == flashed.Sum(b => b) ? 0 : 1;
                if (status == 0)
                {
                    File.WriteAllBytes(Path.Combine(folder, "flash=" + firmwareAddress.ToString("X8") + ".bin"), flashed);
                }
                break;
        }
        var reply = new List<byte> { ID, (byte)'A', (byte)'P', frame[3] };
        if (status >= 0)
        {
            reply.Add((byte)status);
        }
        reply.Add((byte)-reply.Sum(b => b));
        Send(reply.ToArray(), reply.Count);
    }

    static void Terminal(byte[] data)
    {
        Console.WriteLine("UART" + (reg.Reg16Read(Registers.REG_CTRL) & Registers.CTRL_DBG_PORT) + ": " + Encoding.ASCII.GetString(data));
        Send(data, data.Length);
    }

    static void Send(byte[] data, int count)
    {
        port.Write(data, 0, count);
        port.Flush();
    }
}
