/*
 * Drives one device over a single serial port: it opens the port at a fixed rate and then polls it
 * on a 50 ms timer. While no firmware upgrade is running, each tick reads the parameter registers
 * once into `reg.regTable` and shows them in the controls, then prints any other incoming bytes to
 * the receive box of the selected tab. Editing a control stores the new value in `reg.regTable`
 * and writes that one register back through an RLink request/response made by `Transfer`. The
 * write is skipped while `paramUpdateLock` is set during a read. Choosing a firmware file sets
 * `iapStart`, after which every tick hands the port to `iap.ActionLoop` and shows its progress
 * until it reports an error or success. `rxBuffer`, `txBuffer` and the register table are shared
 * by all these paths, and all of them run on the UI thread.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RegistersX;
using static Programmer.IAP;
using static RegistersX.Registers;

namespace IAPTool
{
    public partial class Form1 : Form
    {
        //关闭Boxbox弹窗
        public const int WM_CLOSE = 0x0010;

        /// <summary>
        /// Shared by RLink replies, terminal reads in the timer, and the key decode in
        /// `RLinkParamRead`. It can use `BUFFER_SIZE` before that constant's declaration because C#
        /// constants do not depend on declaration order.
        /// </summary>
        private byte[] rxBuffer = new byte[BUFFER_SIZE];
        /// <summary>
        /// Holds each packed RLink request before `Transfer` sends it.
        /// </summary>
        private byte[] txBuffer = new byte[1024];

        //寄存器表
        Registers reg = new Registers();
        //寄存器表更新标志
        bool paramUpdated = false;
        //串口接收缓冲大小
        private const int BUFFER_SIZE = 1024;

        //固件升级对象
        Programmer.IAP iap = new Programmer.IAP();
        //固件升级参数初始化
        int firmwareAddress = 0;
        /// <summary>
        /// Set by `buttonIAP_Click` from the chosen file and passed unchanged to `iap.ActionLoop`
        /// on every tick while `iapStart` is set.
        /// </summary>
        int firmwareSize = 0;
        byte[] firmware = null;
        //固件升级启动标志
        bool iapStart = false;
        /// <summary>
        /// Set while `RLinkParamRead` fills the controls; every change handler checks it so that
        /// filling does not write values back.
        /// </summary>
        bool paramUpdateLock = false;


        //查找窗口
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        //windows消息
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Counts 50 ms ticks while the port is closed; at 20 ticks, about once a second, the port
        /// list is refreshed.
        /// </summary>
        int counter = 0;

        /// <summary>
        /// `InitializeComponent` must run first because `SerialPortInit` fills `cbxSerialPort`,
        /// which it creates.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            SerialPortInit();
            timer1.Interval = 50;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Creates a new timer on each call; it fires once after 500 ms and then stops itself in
        /// its tick handler.
        /// </summary>
        private void StartMessageBoxKiller()
        {
            System.Windows.Forms.Timer messageBoxKillTimer = new System.Windows.Forms.Timer();
            messageBoxKillTimer.Interval = 500; // 设置定时器的间隔，单位为毫秒
            messageBoxKillTimer.Tick += MessageBoxKillTimer_Tick;
            messageBoxKillTimer.Start();
        }

        /// <summary>
        /// Looks for any top-level window captioned "提示" and posts `WM_CLOSE` to it. The timer is
        /// stopped whether or not a window was found, so only one attempt is made.
        /// </summary>
        private void MessageBoxKillTimer_Tick(object sender, EventArgs e)
        {

            // 查找消息框窗口并获取句柄
            IntPtr hWnd = FindWindow(null, "提示");

            // 如果找到窗口句柄，则关闭消息框
            if (hWnd != IntPtr.Zero)
            {
                PostMessage(hWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            }
            // 关闭定时器
            ((System.Windows.Forms.Timer)sender).Stop();
        }

        /// <summary>
        /// The killer timer must be started before `MessageBox.Show`, because `Show` blocks until
        /// the box closes. The modal loop still dispatches timer ticks, so the box closes itself
        /// after about half a second.
        /// </summary>
        private void MessageBoxShow(string str)
        {
            // 弹出窗口自动关闭
            StartMessageBoxKiller();
            System.Windows.Forms.MessageBox.Show(str, "提示");
        }

        /// <summary>
        /// Passes every message unchanged to the base form.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        /// <summary>
        /// The 500 ms timeouts bound each blocking `Read` and `Write` on the port. The first port
        /// found is preselected so that Open works without a choice.
        /// </summary>
        public void SerialPortInit()
        {
            serialPort.ReadTimeout = 500;
            serialPort.WriteTimeout = 500;
            string[] availablePorts = SerialPort.GetPortNames();

            foreach (string port in availablePorts)
            {
                cbxSerialPort.Items.Add(port);
            }

            if (cbxSerialPort.Items.Count > 0)
            {
                cbxSerialPort.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Closing the port and clearing `paramUpdated` makes the timer read the parameters again
        /// after the next successful open. Any exception here is swallowed, so a failed refresh
        /// leaves the list as it was.
        /// </summary>
        public void SerialPortReset()
        {
            try
            {
                paramUpdated = false;
                serialPort.Close();
                buttonSerialControl.Text = "打开";
                buttonSerialControl.BackColor = Color.DarkRed;
                //通过比较字符是否相同来检测串口热插拔
                string items = "";
                string ports;
                foreach (object i in cbxSerialPort.Items)
                {
                    items += i.ToString();
                }
                ports = "";
                string[] ss = SerialPort.GetPortNames();
                foreach (string i in ss)
                {
                    ports += i;
                }
                if (items != ports)
                {
                    string selectedString = "";
                    if (cbxSerialPort.SelectedItem != null)
                    {
                        selectedString = cbxSerialPort.SelectedItem.ToString();
                    }
                    cbxSerialPort.Items.Clear();
                    // Reset to -1 so the check after the loop can tell whether the previous choice
                    // still exists; if it does not, the first port is chosen.
                    cbxSerialPort.SelectedIndex = -1;
                    for (int i = 0; i < ss.Length; i++)
                    {
                        cbxSerialPort.Items.Add(ss[i]);
                        if (ss[i] == selectedString)
                        {
                            cbxSerialPort.SelectedIndex = i;
                        }
                    }
                    if ((ss.Length > 0) && (cbxSerialPort.SelectedIndex == -1))
                    {
                        cbxSerialPort.SelectedIndex = 0;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens at a fixed 460800 baud, 8 data bits, no parity, 1 stop bit. If no port is
        /// selected, `SelectedItem` is null and `ToString` throws; this lands in the catch like a
        /// failed `Open`.
        /// </summary>
        private void buttonSerialControl_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)
            {
                try
                {
                    serialPort.PortName = cbxSerialPort.SelectedItem.ToString();
                    serialPort.BaudRate = 460800;
                    serialPort.DataBits = 8;
                    serialPort.Parity = Parity.None;
                    serialPort.StopBits = StopBits.One;
                    serialPort.Open();
                    buttonSerialControl.Text = "关闭";
                    buttonSerialControl.BackColor = Color.Green;
                }
                catch
                {

                    SerialPortReset();
                    System.Windows.Forms.MessageBox.Show("打开失败");
                }
            }
            else
            {
                SerialPortReset();
            }
        }



        /// <summary>
        /// Drops stale input first so that the reply starts at index 0 of `rx`. It sends `txn`
        /// bytes, sleeps `delay` ms on the UI thread, and reads only if at least `rxn` bytes have
        /// arrived by then. It returns the count read, or 0 for a short reply or any exception, and
        /// the parser is then given that 0.
        /// </summary>
        private int Transfer(byte[] tx, int txn, int delay, byte[] rx, int rxn)
        {
            try
            {
                serialPort.DiscardInBuffer();
                serialPort.Write(tx, 0, txn);
                Thread.Sleep(delay);
                if (serialPort.BytesToRead >= rxn)
                {
                    return serialPort.Read(rx, 0, rxn);
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }


        //Registers rw
        private bool RLinkRegistersWrite(ushort address, int number)
        {
            RLink frame = new RLink();
            // Only the address and register count are passed, so callers store the new values in
            // `reg.regTable` before calling this.
            int n = reg.RLinkPack(txBuffer, RLINK_CMD_WRITE, address, (byte)number);
            // A write is answered by a 6-byte acknowledgement within 30 ms, and only
            // `RLINK_CMD_ACK_OK` counts as success.
            int rn = Transfer(txBuffer, n, 30, rxBuffer, 6);
            if (reg.RLinkParse(ref frame, rxBuffer, rn))
            {
                if (frame.cmd() == RLINK_CMD_ACK_OK)
                {
                    return true;
                }
            }
            return false;
        }

        private bool RLinkRegistersRead(ushort address, int number)
        {
            RLink frame = new RLink();
            int n = reg.RLinkPack(txBuffer, RLINK_CMD_READ, address, (byte)number);
            // The expected reply is two bytes per register plus six more; for example, 1 register
            // gives 8 bytes and 9 registers give 24.
            int rn = Transfer(txBuffer, n, 30, rxBuffer, number * 2 + 6);
            if (reg.RLinkParse(ref frame, rxBuffer, rn))
            {
                if (frame.cmd() == RLINK_CMD_ACK_READ)
                {
                    for (int i = 0; i < frame.number; i++)
                    {
                        // The target slot comes from the address carried in the reply frame, not
                        // from the `address` argument.
                        int index = frame.address() + i;
                        reg.regTable[index] = frame.data[i];
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// In Hex mode each byte becomes two upper-case digits and a space; for example, 0x0A
        /// becomes "0A ". Text goes to the receive box of tab 0 or tab 1. On any other tab, such as
        /// the configuration tab, it is dropped. With auto line break set, a newline comes before
        /// every chunk, meaning whatever one timer read delivered.
        /// </summary>
        private void PrintRxText(byte[] buffer, int length)
        {
            string txt = "";

            if (radioButtonRxHEX.Checked)
            {
                for (int i = 0; i < length; i++)
                {
                    txt += buffer[i].ToString("X2") + " ";
                }
            }
            else
            {
                txt += Encoding.ASCII.GetString(buffer, 0, length);
            }
            if (tabControl1.SelectedIndex == 0)
            {
                if (checkBoxNewLine.Checked)
                {
                    richTextBoxRx0.AppendText("\n");
                }
                richTextBoxRx0.AppendText(txt);
                richTextBoxRx0.ScrollToCaret();
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                if (checkBoxNewLine.Checked)
                {
                    richTextBoxRx1.AppendText("\n");
                }
                richTextBoxRx1.AppendText(txt);
                richTextBoxRx1.ScrollToCaret();
            }
        }


        private void IAP_Handle()
        {
            // Advances the upgrade by one step per tick. Error codes are compared against the
            // whole result before it is split.
            int res = iap.ActionLoop(ref serialPort, 255, firmware, firmwareAddress, firmwareSize);
            //升级错误处理
            if (res == IAPA_ERR || res == IAPB_ERR)
            {
                labelIAP.Text = "握手失败";
                labelIAP.ForeColor = Color.Red;
                iapStart = false;
                buttonIAP.Enabled = true;
            }
            else if (res == IAPC_ERR)
            {
                labelIAP.Text = "擦除失败";
                labelIAP.ForeColor = Color.Red;
                iapStart = false;
                buttonIAP.Enabled = true;
            }
            else if (res == IAPD_ERR)
            {
                labelIAP.Text = "编程错误";
                labelIAP.ForeColor = Color.Red;
                iapStart = false;
                buttonIAP.Enabled = true;
            }
            else if (res == IAPE_ERR)
            {
                labelIAP.Text = "固件校验错误";
                labelIAP.ForeColor = Color.Red;
                iapStart = false;
                buttonIAP.Enabled = true;
            }
            // The bits above the low byte carry a percentage. For example, a result of `(50 << 8)
            // | IAPD_OK` splits into `process` = 50 and shows "编程:50%".
            int process = res >> 8;
            res &= 0xff;
            //升级过程
            if (res == IAPA_OK || res == IAPB_OK)
            {
                labelIAP.Text = "握手成功";
                labelIAP.ForeColor = Color.Black;
            }
            else if (res == IAPC_OK)
            {

                labelIAP.Text = "擦除:" + process.ToString() + "%";
                labelIAP.ForeColor = Color.Black;
            }
            else if (res == IAPD_OK)
            {

                labelIAP.Text = "编程:" + process.ToString() + "%";
                labelIAP.ForeColor = Color.Black;
            }
            else if (res == IAPE_OK)
            {
                labelIAP.Text = "升级成功";
                labelIAP.ForeColor = Color.Green;
                // Clearing `iapStart` on success or on any error returns the next ticks to
                // parameter polling and terminal display.
                iapStart = false;
                buttonIAP.Enabled = true;
            }
        }

        private void RLinkParamRead()
        {

            try
            {
                // One request fetches the whole block of `NVD_REG_NUMBER` registers from
                // `NVD_REG_START`. On failure nothing is changed and `paramUpdated` stays false,
                // so the timer tries again.
                if (RLinkRegistersRead(NVD_REG_START, NVD_REG_NUMBER))
                {
                    // The lock is held while the controls are filled, so their change handlers do
                    // not write each value back to the device. An exception thrown while filling
                    // ends the read in the catch below as the last lines here do, so the lock is
                    // released and the timer does not read again over later edits.
                    paramUpdateLock = true;

                    int sctrl = reg.regTable[REG_PARAM_CFG];
                    uint sn = reg.Reg32Read(REG_DEVICE_SN);
                    labelDevSN.Text = sn.ToString("X8");
                    int mode = sctrl & CFG_DEV_MODE;


                    // A mode of 0 selects master and 1 selects slave; any other value is shown as
                    // relay. Only relay mode enables the relay ID choice, and relay mode disables
                    // the relay count.
                    if (mode == 0)
                    {
                        radioButtonModeMaster.Checked = true;
                        comboBoxRelayID.Enabled = false;
                        comboBoxRelayNum.Enabled = true;
                    }
                    else if (mode == 1)
                    {
                        radioButtonModeSlave.Checked = true;
                        comboBoxRelayID.Enabled = false;
                        comboBoxRelayNum.Enabled = true;
                    }
                    else
                    {
                        radioButtonModeRelay.Checked = true;
                        comboBoxRelayID.Enabled = true;
                        comboBoxRelayNum.Enabled = false;
                    }
                    comboBoxRadioBitRates.SelectedIndex = reg.regTable[REG_PARAM_RADIO_BRBW];
                    textBoxRadioFreq.Text = reg.regTable[REG_PARAM_RADIO_FREQ].ToString();
                    // The power is shown as a signed 16-bit value, and the write path parses it
                    // the same way.
                    textBoxRadioPower.Text = ((short)reg.regTable[REG_PARAM_RADIO_POWER]).ToString();
                    // Copies 18 bytes starting at byte 14 of the table, which is the same span
                    // that `textBoxEncryptKey_KeyPress` fills.
                    Buffer.BlockCopy(reg.regTable, 14, rxBuffer, 0, 18);
                    // The key ends at the first zero byte in `rxBuffer`. If none is found,
                    // `IndexOf` returns -1, `GetString` throws, and the catch ends the read.
                    textBoxEncryptKey.Text = Encoding.ASCII.GetString(rxBuffer, 0, Array.IndexOf(rxBuffer, (byte)0));
                    // Register values become indices directly. A value beyond a list's item count
                    // throws, so the controls after it keep their old state.
                    comboBoxRelayNum.SelectedIndex = reg.regTable[REG_PARAM_RELAY_NUM];
                    comboBoxRelayID.SelectedIndex = reg.regTable[REG_PARAM_RELAY_ID];
                    comboBoxPort1BPS.SelectedIndex = reg.regTable[REG_PARAM_PORT1_BPS];
                    comboBoxPort2BPS.SelectedIndex = reg.regTable[REG_PARAM_PORT2_BPS];
                    checkBoxSBUS1.Checked = ((sctrl & CFG_SBUS1_EN) != 0);
                    checkBoxSBUS2.Checked = ((sctrl & CFG_SBUS2_EN) != 0);

                    paramUpdateLock = false;
                    // Stops the timer from reading again until `SerialPortReset` clears the flag.
                    paramUpdated = true;
                }
            }
            catch
            {
                paramUpdateLock = false;
                paramUpdated = true;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)
            {
                // 20 ticks of 50 ms is one second between port-list refreshes while the port is
                // closed.
                if (++counter == 20)
                {
                    counter = 0;
                    SerialPortReset();
                }
            }
            else
            {
                try
                {
                    // While upgrading, the upgrade owns the port for the whole tick, and received
                    // bytes are not drained here.
                    if (iapStart)
                    {
                        IAP_Handle();
                    }
                    else
                    {
                        if (!paramUpdated)
                        {
                            // This tests the cached value of `REG_CTRL`, not a fresh read, so the
                            // automatic read only happens after the debug port field has been set
                            // to the configuration value.
                            if ((reg.Reg16Read(REG_CTRL) & CTRL_DBG_PORT) == CTRL_DBG_PORT_CFG)
                            {
                                RLinkParamRead();
                            }
                        }
                        // Drains the input in chunks of at most `BUFFER_SIZE`. For example, 2500
                        // pending bytes are handled as 1024, 1024 and 452 if nothing more arrives.
                        while (serialPort.BytesToRead > 0)
                        {
                            int l = serialPort.BytesToRead;
                            if (l > BUFFER_SIZE)
                            {
                                l = BUFFER_SIZE;
                            }
                            // The count returned by `Read` is not used, and `l` bytes are printed.
                            serialPort.Read(rxBuffer, 0, l);
                            PrintRxText(rxBuffer, l);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reads `REG_CTRL`, replaces the debug port field with the tab index plus one (tab 0 gives
        /// 1, tab 2 gives 3), and writes it back. If the first read fails, nothing is changed.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //当切换串口时，更改本地设备
            if (RLinkRegistersRead(REG_CTRL, 1))
            {
                int sctrl = reg.Reg16Read(REG_CTRL);
                sctrl &= ~CTRL_DBG_PORT;
                // The value is ORed in without shifting, so it lands in the low bits of the
                // cleared field.
                sctrl |= tabControl1.SelectedIndex + 1;
                reg.Reg16Write(REG_CTRL, (ushort)sctrl);
                RLinkRegistersWrite(REG_CTRL, 1);
                //切换成功后读取参数
                if ((reg.Reg16Read(REG_CTRL) & CTRL_DBG_PORT) == CTRL_DBG_PORT_CFG)
                {
                    RLinkParamRead();
                }
            }
        }

        private void buttonParamRead_Click(object sender, EventArgs e)
        {
            RLinkParamRead();
        }

        private void buttonParamSave_Click(object sender, EventArgs e)
        {

            RLink frame = new RLink();
            // The user save command gets 300 ms instead of the 30 ms used by register writes
            // before the 6-byte acknowledgement is read.
            int n = reg.RLinkPack(txBuffer, RLINK_CMD_USER, USER_CMD_PARAM_SAVE, 0);
            int rn = Transfer(txBuffer, n, 300, rxBuffer, 6);
            if (reg.RLinkParse(ref frame, rxBuffer, rn))
            {
                if (frame.cmd() == RLINK_CMD_ACK_OK)
                {
                    MessageBoxShow("参数保存成功！");
                    return;
                }
            }
            MessageBoxShow("参数保存失败");

        }

        /// <summary>
        /// On the configuration tab the text stays empty, so nothing is sent. Exceptions, such as a
        /// non-hex digit, are swallowed, and in Hex mode nothing is sent in that case.
        /// </summary>
        private void richTextBoxTxSend()
        {
            try
            {
                string text = "";
                if (tabControl1.SelectedIndex == 0)
                {
                    text = richTextBoxTx0.Text;
                }
                else if (tabControl1.SelectedIndex == 1)
                {
                    text = richTextBoxTx1.Text;
                }
                if (text == "")
                {
                    return;
                }
                if (radioButtonTxHEX.Checked)
                {
                    text = text.Replace(" ", "");
                    // An odd trailing digit is dropped. For example, "A1 B2 C" becomes "A1B2C", so
                    // `n` is 4 and the bytes A1 and B2 are sent.
                    int n = (text.Length / 2) * 2;
                    byte[] buffer = new byte[n / 2];
                    for (int i = 0; i < n; i += 2)
                    {
                        buffer[i / 2] = Convert.ToByte(text.Substring(i, 2), 16);
                    }
                    serialPort.Write(buffer, 0, buffer.Length);
                }
                else
                {
                    byte[] buffer;
                    // Newlines become carriage return plus line feed before ASCII encoding.
                    text = text.Replace("\n", "\r\n");
                    buffer = Encoding.ASCII.GetBytes(text);
                    serialPort.Write(buffer, 0, buffer.Length);
                }
            }
            catch
            {
            }
        }
        private void buttonSend_Click(object sender, EventArgs e)
        {
            // `tabControl1.Click` also uses this handler, so this check keeps clicks on tab
            // headers from sending anything.
            if (sender == button0Send || sender == button1Send)
            {
                richTextBoxTxSend();
            }
        }

        private void richTextBoxTx1_TextChanged(object sender, EventArgs e)
        {
            // Sets the font back after every edit, so pasted formatted text is still shown in
            // Consolas.
            richTextBoxTx1.Font = new Font("Consolas", 10.8F);
        }

        private void richTextBoxTx0_TextChanged(object sender, EventArgs e)
        {
            richTextBoxTx0.Font = new Font("Consolas", 10.8F);
        }

        private void richTextBoxRx0_DoubleClick(object sender, EventArgs e)
        {
            // Asks for confirmation before clearing the received text.
            DialogResult result = System.Windows.Forms.MessageBox.Show("是否清除显示", "确认信息", MessageBoxButtons.OKCancel);//点击后为MessageBoxButtons中的相应值
            if (result == DialogResult.OK)
            {
                richTextBoxRx0.Clear();
            }
        }

        private void richTextBoxRx1_DoubleClick(object sender, EventArgs e)
        {
            DialogResult result = System.Windows.Forms.MessageBox.Show("是否清除显示", "确认信息", MessageBoxButtons.OKCancel);//点击后为MessageBoxButtons中的相应值
            if (result == DialogResult.OK)
            {
                richTextBoxRx1.Clear();
            }
        }

        private void buttonIAP_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog
            {
                Multiselect = false,
                Title = "请选择文件",
                //设置文件类型
                Filter = "二进制文件(*.bin)|*.bin*"
            };
            //判断是否选择的文件是否正确
            if (op.ShowDialog() == DialogResult.OK)
            {
                string filePath = op.FileName;//获取文件路径
                string fileName = Path.GetFileName(filePath);
                try
                {
                    // The whole file is read into memory, and its length becomes `firmwareSize`.
                    FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                    BinaryReader binaryReader = new BinaryReader(fileStream);
                    firmwareSize = (int)fileStream.Length;
                    firmware = binaryReader.ReadBytes(firmwareSize);
                    fileStream.Close();
                    //根据文件名末尾ADD=地址获取固件地址
                    fileName = fileName.Substring(fileName.IndexOf("="));
                    fileName = fileName.Substring(1, fileName.IndexOf(".") - 1);
                    firmwareAddress = (int)Convert.ToUInt32(fileName, 16);
                    labelIAP.Text = "升级开始";
                    labelIAP.ForeColor = Color.Black;
                    buttonIAP.Enabled = false;
                    // Setting this hands the next timer ticks to `IAP_Handle`; the button stays
                    // disabled until the upgrade finishes or fails.
                    iapStart = true;
                }
                catch (System.Exception)
                {
                    System.Windows.Forms.MessageBox.Show("固件错误！");
                    return;
                }
            }
        }


        private void comboBoxRadioBitRates_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (!paramUpdateLock)
            {
                try
                {
                    // The list position 0..7 is stored as the register value, so the list order
                    // must match what the device expects.
                    reg.regTable[REG_PARAM_RADIO_BRBW] = (ushort)comboBoxRadioBitRates.SelectedIndex;
                    if (RLinkRegistersWrite(REG_PARAM_RADIO_BRBW, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        private void textBoxRadioFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, so the value is only written when the user confirms it.
            if (e.KeyChar == (char)13)
            {
                try
                {
                    // Negative text, text above 65535, or text that is not a number throws, and
                    // the user sees "参数错误！".
                    UInt16 value = Convert.ToUInt16(textBoxRadioFreq.Text);
                    reg.regTable[REG_PARAM_RADIO_FREQ] = value;
                    if (RLinkRegistersWrite(REG_PARAM_RADIO_FREQ, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        private void textBoxRadioPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {

                try
                {
                    // The value is parsed as signed and stored as its 16-bit pattern. For example,
                    // "-5" is stored as 65531 and shown again as -5 by `RLinkParamRead`.
                    UInt16 value = (UInt16)Convert.ToInt16(textBoxRadioPower.Text);
                    reg.regTable[REG_PARAM_RADIO_POWER] = value;
                    if (RLinkRegistersWrite(REG_PARAM_RADIO_POWER, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");

                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        private void comboBoxRelayNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!paramUpdateLock)
            {
                try
                {
                    // The number is parsed from the item text; for items "0" to "9" it equals the
                    // index.
                    reg.regTable[REG_PARAM_RELAY_NUM] = Convert.ToUInt16(comboBoxRelayNum.SelectedItem);
                    if (RLinkRegistersWrite(REG_PARAM_RELAY_NUM, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        private void comboBoxRelayID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!paramUpdateLock)
            {
                try
                {
                    // The index is stored, so the first item "/" writes 0.
                    reg.regTable[REG_PARAM_RELAY_ID] = (ushort)comboBoxRelayID.SelectedIndex;
                    if (RLinkRegistersWrite(REG_PARAM_RELAY_ID, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// Shared by both SBUS boxes. Both bits are rebuilt from the current state of both boxes,
        /// and the other configuration bits are kept.
        /// </summary>
        private void checkBoxSBUS_CheckedChanged(object sender, EventArgs e)
        {
            if (!paramUpdateLock)
            {
                try
                {
                    int sctrl = reg.regTable[REG_PARAM_CFG] & ~(CFG_SBUS1_EN | CFG_SBUS2_EN);
                    sctrl |= checkBoxSBUS1.Checked ? CFG_SBUS1_EN : 0;
                    sctrl |= checkBoxSBUS2.Checked ? CFG_SBUS2_EN : 0;
                    reg.regTable[REG_PARAM_CFG] = (ushort)sctrl;
                    if (RLinkRegistersWrite(REG_PARAM_CFG, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        /// <summary>
        /// The three mode buttons share this handler, and one switch raises it for both the
        /// unchecked and the checked button. The comparison below means only a call that sees a
        /// changed mode writes anything.
        /// </summary>
        private void radioButtonDevMode_CheckedChanged(object sender, EventArgs e)
        {
            if (!paramUpdateLock)
            {
                int mode = 0;
                if (radioButtonModeMaster.Checked)
                {
                    mode = 0;
                }
                else if (radioButtonModeSlave.Checked)
                {
                    mode = 1;
                }
                else
                {
                    mode = 2;
                }
                UInt16 newSctrl = (UInt16)((reg.regTable[REG_PARAM_CFG] & ~CFG_DEV_MODE) | mode);
                if (newSctrl != reg.regTable[REG_PARAM_CFG])
                {
                    reg.regTable[REG_PARAM_CFG] = newSctrl;
                    if (RLinkRegistersWrite(REG_PARAM_CFG, 1))
                    {
                        // This box is shown with plain `MessageBox.Show` and so is not closed
                        // automatically. The reread afterwards refreshes the controls and which
                        // relay fields are enabled.
                        System.Windows.Forms.MessageBox.Show("切换成功，断电重启生效！");
                        RLinkParamRead();
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
            }
        }

        private void comboBoxPort1BPS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!paramUpdateLock)
            {
                try
                {
                    // The baud rate list position 0..4 is stored as the register value.
                    reg.regTable[REG_PARAM_PORT1_BPS] = (ushort)comboBoxPort1BPS.SelectedIndex;
                    if (RLinkRegistersWrite(REG_PARAM_PORT1_BPS, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        private void comboBoxPort2BPS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!paramUpdateLock)
            {
                try
                {
                    // Same encoding as port 1: the list position is written as the register value.
                    reg.regTable[REG_PARAM_PORT2_BPS] = (ushort)comboBoxPort2BPS.SelectedIndex;
                    if (RLinkRegistersWrite(REG_PARAM_PORT2_BPS, 1))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }

        private void textBoxEncryptKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                try
                {


                    // At most 16 bytes are allowed, so the 18-byte area always keeps at least two
                    // zero bytes, which the read path needs as a terminator.
                    byte[] key = Encoding.Default.GetBytes(textBoxEncryptKey.Text);
                    if (key.Length > 16)
                    {
                        System.Windows.Forms.MessageBox.Show("参数超出16字节限制\n" +
                            "请重新输入");
                        return;
                    }
                    // Clears 9 registers and then copies the key bytes into the table at byte 14,
                    // the same span `RLinkParamRead` decodes. For example, "abcdefghijklmn" fills
                    // 14 bytes and leaves the last 4 bytes zero.
                    Array.Clear(reg.regTable, REG_PARAM_ENCRYPT_KEY, 9);
                    Buffer.BlockCopy(key, 0, reg.regTable, 14, key.Length);
                    if (RLinkRegistersWrite(REG_PARAM_ENCRYPT_KEY, 9))
                    {
                        MessageBoxShow("写入成功！");
                    }
                    else
                    {
                        MessageBoxShow("写入失败！");
                    }
                }
                catch
                {
                    MessageBoxShow("参数错误！");
                }
            }
        }
    }
}
