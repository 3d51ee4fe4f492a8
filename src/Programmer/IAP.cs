/*
 * Runs a serial firmware upload as a five-step state machine, with one exchange per ActionLoop
 * call: handshake, announce address and size, poll erase, send data chunks, then confirm a byte
 * sum. Each request is built in txBuffer as the device id, 'A', 'P', a step letter, the payload
 * and a checksum. Transfer sends it and AckCheck validates the reply. state and the counters
 * persist between calls, so the caller keeps calling the same instance with the same arguments
 * until IAPE_OK or a negative code. Every failure resets state to 0.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace Programmer;

public class IAP
{
    /// <summary>
    /// For steps C and D, ActionLoop also places the device's percent in bits 8 to 15, so callers
    /// should compare only the low byte against these codes.
    /// </summary>
    public const int IAPA_OK = 1;
    public const int IAPB_OK = 2;
    public const int IAPC_OK = 3;
    public const int IAPD_OK = 4;
    public const int IAPE_OK = 5;

    public const int IAPA_ERR = -1;
    public const int IAPB_ERR = -2;
    public const int IAPC_ERR = -3;
    public const int IAPD_ERR = -4;
    public const int IAPE_ERR = -5;

    private int state = 0;
    private int eraseCounter = 0;
    private int programIndex = 0;
    private byte erasePercent = 0;
    private byte programPercent = 0;

    private byte[] rxBuffer = new byte[1024];
    private byte[] txBuffer = new byte[1024];

    public IAP()
    {

    }

    /// <summary>
    /// Clears stale input and sends txn bytes. It then polls up to times intervals of delay ms
    /// until at least rxn bytes are waiting, and reads all of them into rx. It returns 0 on timeout
    /// or on any port exception.
    /// </summary>
    private int Transfer(ref SerialPort serialPort, byte[] tx, int txn, byte[] rx, int rxn, int delay, int times)
    {
        try
        {
            serialPort.DiscardInBuffer();
            serialPort.Write(tx, 0, txn);

            for (int i = 0; i < times; i++)
            {
                Thread.Sleep(delay);

                if (serialPort.BytesToRead >= rxn)
                {
                    return serialPort.Read(rx, 0, serialPort.BytesToRead);
                }
            }

            return 0;
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// Returns the two's complement of the 8-bit sum, so the frame plus its checksum adds to zero
    /// mod 256. Example: 0x01 0x41 0x50 0x41 sums to 0xD3, which gives 0x2D.
    /// </summary>
    private byte CheckCal(byte[] buffer, int size)
    {
        byte check = 0;

        for (int i = 0; i < size; i++)
        {
            check += buffer[i];
        }

        return (byte)(~check + 0x01);
    }

    /// <summary>
    /// A reply is accepted only if its first size bytes sum to zero mod 256, byte 0 matches the
    /// sent id (any id is accepted when the sent id is 0xff), and bytes 1 to 3 echo 'A', 'P' and
    /// the step letter.
    /// </summary>
    private bool AckCheck(byte[] rx, byte[] tx, int size)
    {
        byte check = 0;
        for (int i = 0; i < size; i++)
        {
            check += rx[i];
        }
        if (check != 0)
        {
            return false;
        }

        if (tx[0] != 0xff && tx[0] != rx[0])
        {
            return false;
        }
        for (int i = 1; i < 4; i++)
        {
            if (rx[i] != tx[i])
            {
                return false;
            }
        }
        return true;
    }

    public int ActionLoop(ref SerialPort serialPort, byte devID, byte[] firmware, int firmwareAddress, int firmwareSize)
    {
        if (state == 0)
        {
            txBuffer[0] = devID;
            txBuffer[1] = (byte)'A';
            txBuffer[2] = (byte)'P';
            txBuffer[3] = (byte)'A';
            txBuffer[4] = CheckCal(txBuffer, 4);

            // Makes up to 50 attempts. Each attempt reopens the port and waits up to 100 ms for a
            // 5-byte echo, and an open failure waits 100 ms instead. The counters are reset only
            // here.
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    serialPort.Close();
                    serialPort.Open();
                }
                catch (Exception)
                {
                    Thread.Sleep(100);
                    continue;
                }

                int rxn = Transfer(ref serialPort, txBuffer, 5, rxBuffer, 5, 10, 10);
                if (rxn >= 5 && AckCheck(rxBuffer, txBuffer, 5))
                {
                    eraseCounter = 0;
                    programIndex = 0;
                    erasePercent = 0;
                    programPercent = 0;
                    state++;
                    return IAPA_OK;
                }
            }

            state = 0;
            return IAPA_ERR;
        }
        else if (state == 1)
        {
            txBuffer[0] = devID;
            txBuffer[1] = (byte)'A';
            txBuffer[2] = (byte)'P';
            txBuffer[3] = (byte)'B';
            txBuffer[4] = (byte)(firmwareAddress);
            txBuffer[5] = (byte)(firmwareAddress >> 8);
            txBuffer[6] = (byte)(firmwareAddress >> 16);
            txBuffer[7] = (byte)(firmwareAddress >> 24);
            txBuffer[8] = (byte)(firmwareSize);
            txBuffer[9] = (byte)(firmwareSize >> 8);
            txBuffer[10] = (byte)(firmwareSize >> 16);
            txBuffer[11] = (byte)(firmwareSize >> 24);
            txBuffer[12] = CheckCal(txBuffer, 12);

            {
                int rxn = Transfer(ref serialPort, txBuffer, 13, rxBuffer, 6, 10, 10);
                if (rxn >= 6 && AckCheck(rxBuffer, txBuffer, 6))
                {
                    if (rxBuffer[4] == 0x00)
                    {
                        state++;
                        return IAPB_OK;
                    }
                }
            }

            state = 0;
            return IAPB_ERR;
        }
        else if (state == 2)// Erase
        {
            txBuffer[0] = devID;
            txBuffer[1] = (byte)'A';
            txBuffer[2] = (byte)'P';
            txBuffer[3] = (byte)'C';
            txBuffer[4] = CheckCal(txBuffer, 4);

            // Each call sends one poll and waits 100 ms, and the 100th call fails the step. A
            // missing or bad reply just repeats the last percent. Percent 100 moves on to
            // programming and 255 fails. Example: 40 percent returns 3 | 40 << 8 = 10243.
            if (++eraseCounter < 100)
            {
                int rxn = Transfer(ref serialPort, txBuffer, 5, rxBuffer, 6, 100, 1);
                if (rxn >= 6 && AckCheck(rxBuffer, txBuffer, 6))
                {
                    erasePercent = rxBuffer[4];
                    if (erasePercent == 100)
                    {
                        state++;
                    }
                    else if (erasePercent == 255)
                    {
                        state = 0;
                        return IAPC_ERR;
                    }
                }
                return IAPC_OK | (erasePercent << 8);
            }

            state = 0;
            return IAPC_ERR;
        }
        else if (state == 3)// Program
        {
            txBuffer[0] = devID;
            txBuffer[1] = (byte)'A';
            txBuffer[2] = (byte)'P';
            txBuffer[3] = (byte)'D';
            if (programIndex < firmwareSize)
            {
                // Each chunk carries at most 512 data bytes after a 6-byte header whose bytes 4
                // and 5 hold the length, followed by a checksum, so size ends up as the data
                // length plus 7. Example: 1300 bytes go out as 512, 512 and 276.
                int size = firmwareSize - programIndex;
                if (size > 512)
                {
                    size = 512;
                }
                txBuffer[4] = (byte)(size);
                txBuffer[5] = (byte)(size >> 8);
                Buffer.BlockCopy(firmware, programIndex, txBuffer, 6, size);
                size += 6;
                txBuffer[size] = CheckCal(txBuffer, size);
                size++;
                int rxn = Transfer(ref serialPort, txBuffer, size, rxBuffer, 6, 10, 100);
                if (rxn >= 6 && AckCheck(rxBuffer, txBuffer, 6))
                {
                    // The index advances only after a valid reply, and a failed chunk ends the
                    // upload. If all bytes have been sent without the device reporting 100, the
                    // next call falls through to IAPD_ERR.
                    programIndex += size - 7;
                    programPercent = rxBuffer[4];
                    if (programPercent == 100)
                    {
                        state++;
                    }
                    else if (programPercent == 255)
                    {
                        state = 0;
                        return IAPD_ERR;
                    }
                    return IAPD_OK | (programPercent << 8);
                }
            }
            state = 0;
            return IAPD_ERR;
        }
        else if (state == 4)// Check
        {
            // The total is a plain 32-bit sum of all firmware bytes, sent little-endian. Byte 4 of
            // the reply must be 0x00.
            int total = 0;

            for (int i = 0; i < firmwareSize; i++)
            {
                total += firmware[i];
            }

            txBuffer[0] = devID;
            txBuffer[1] = (byte)'A';
            txBuffer[2] = (byte)'P';
            txBuffer[3] = (byte)'E';
            txBuffer[4] = (byte)(total);
            txBuffer[5] = (byte)(total >> 8);
            txBuffer[6] = (byte)(total >> 16);
            txBuffer[7] = (byte)(total >> 24);
            txBuffer[8] = CheckCal(txBuffer, 8);

            {
                int rxn = Transfer(ref serialPort, txBuffer, 9, rxBuffer, 6, 10, 10);
                if (rxn >= 6 && AckCheck(rxBuffer, txBuffer, 6))
                {
                    if (rxBuffer[4] == 0x00)
                    {
                        state = 0;
                        return IAPE_OK;
                    }
                }
            }

            state = 0;
            return IAPE_ERR;
        }

        return 0;
    }
}
