namespace IAPTool
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.richTextBoxRx0 = new System.Windows.Forms.RichTextBox();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.comboBoxPort1BPS = new System.Windows.Forms.ComboBox();
            this.comboBoxPort2BPS = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButtonModeRelay = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButtonModeSlave = new System.Windows.Forms.RadioButton();
            this.radioButtonModeMaster = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageUART1 = new System.Windows.Forms.TabPage();
            this.button0Send = new System.Windows.Forms.Button();
            this.richTextBoxTx0 = new System.Windows.Forms.RichTextBox();
            this.tabPageUART2 = new System.Windows.Forms.TabPage();
            this.button1Send = new System.Windows.Forms.Button();
            this.richTextBoxTx1 = new System.Windows.Forms.RichTextBox();
            this.richTextBoxRx1 = new System.Windows.Forms.RichTextBox();
            this.tabPageCFG = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxRadioPower = new System.Windows.Forms.TextBox();
            this.textBoxRadioFreq = new System.Windows.Forms.TextBox();
            this.comboBoxRelayID = new System.Windows.Forms.ComboBox();
            this.comboBoxRelayNum = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.checkBoxSBUS2 = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxSBUS1 = new System.Windows.Forms.CheckBox();
            this.textBoxEncryptKey = new System.Windows.Forms.TextBox();
            this.comboBoxRadioBitRates = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.labelIAP = new System.Windows.Forms.Label();
            this.buttonIAP = new System.Windows.Forms.Button();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.labelDevSN = new System.Windows.Forms.Label();
            this.buttonParamSave = new System.Windows.Forms.Button();
            this.buttonParamRead = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cbxSerialPort = new System.Windows.Forms.ComboBox();
            this.buttonSerialControl = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.checkBoxNewLine = new System.Windows.Forms.CheckBox();
            this.radioButtonRxHEX = new System.Windows.Forms.RadioButton();
            this.radioButtonRxASCII = new System.Windows.Forms.RadioButton();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.radioButtonTxHEX = new System.Windows.Forms.RadioButton();
            this.radioButtonTxASCII = new System.Windows.Forms.RadioButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageUART1.SuspendLayout();
            this.tabPageUART2.SuspendLayout();
            this.tabPageCFG.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBoxRx0
            // 
            this.richTextBoxRx0.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxRx0.Font = new System.Drawing.Font("Consolas", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxRx0.Location = new System.Drawing.Point(7, 7);
            this.richTextBoxRx0.Margin = new System.Windows.Forms.Padding(4);
            this.richTextBoxRx0.Name = "richTextBoxRx0";
            this.richTextBoxRx0.Size = new System.Drawing.Size(597, 404);
            this.richTextBoxRx0.TabIndex = 1;
            this.richTextBoxRx0.Text = "";
            this.richTextBoxRx0.DoubleClick += new System.EventHandler(this.richTextBoxRx0_DoubleClick);
            // 
            // comboBoxPort1BPS
            // 
            this.comboBoxPort1BPS.FormattingEnabled = true;
            this.comboBoxPort1BPS.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBoxPort1BPS.Location = new System.Drawing.Point(112, 44);
            this.comboBoxPort1BPS.Name = "comboBoxPort1BPS";
            this.comboBoxPort1BPS.Size = new System.Drawing.Size(102, 32);
            this.comboBoxPort1BPS.TabIndex = 21;
            this.comboBoxPort1BPS.SelectedIndexChanged += new System.EventHandler(this.comboBoxPort1BPS_SelectedIndexChanged);
            // 
            // comboBoxPort2BPS
            // 
            this.comboBoxPort2BPS.FormattingEnabled = true;
            this.comboBoxPort2BPS.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBoxPort2BPS.Location = new System.Drawing.Point(112, 44);
            this.comboBoxPort2BPS.Name = "comboBoxPort2BPS";
            this.comboBoxPort2BPS.Size = new System.Drawing.Size(102, 32);
            this.comboBoxPort2BPS.TabIndex = 19;
            this.comboBoxPort2BPS.SelectedIndexChanged += new System.EventHandler(this.comboBoxPort2BPS_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 24);
            this.label3.TabIndex = 22;
            this.label3.Text = "波特率:";
            // 
            // radioButtonModeRelay
            // 
            this.radioButtonModeRelay.AutoSize = true;
            this.radioButtonModeRelay.Location = new System.Drawing.Point(296, 41);
            this.radioButtonModeRelay.Name = "radioButtonModeRelay";
            this.radioButtonModeRelay.Size = new System.Drawing.Size(67, 28);
            this.radioButtonModeRelay.TabIndex = 1;
            this.radioButtonModeRelay.TabStop = true;
            this.radioButtonModeRelay.Text = "中继";
            this.radioButtonModeRelay.UseVisualStyleBackColor = true;
            this.radioButtonModeRelay.CheckedChanged += new System.EventHandler(this.radioButtonDevMode_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButtonModeRelay);
            this.groupBox3.Controls.Add(this.radioButtonModeSlave);
            this.groupBox3.Controls.Add(this.radioButtonModeMaster);
            this.groupBox3.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox3.Location = new System.Drawing.Point(10, 17);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(400, 81);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "设备模式";
            // 
            // radioButtonModeSlave
            // 
            this.radioButtonModeSlave.AutoSize = true;
            this.radioButtonModeSlave.Location = new System.Drawing.Point(171, 41);
            this.radioButtonModeSlave.Name = "radioButtonModeSlave";
            this.radioButtonModeSlave.Size = new System.Drawing.Size(67, 28);
            this.radioButtonModeSlave.TabIndex = 1;
            this.radioButtonModeSlave.TabStop = true;
            this.radioButtonModeSlave.Text = "从机";
            this.radioButtonModeSlave.UseVisualStyleBackColor = true;
            this.radioButtonModeSlave.CheckedChanged += new System.EventHandler(this.radioButtonDevMode_CheckedChanged);
            // 
            // radioButtonModeMaster
            // 
            this.radioButtonModeMaster.AutoSize = true;
            this.radioButtonModeMaster.Location = new System.Drawing.Point(46, 41);
            this.radioButtonModeMaster.Name = "radioButtonModeMaster";
            this.radioButtonModeMaster.Size = new System.Drawing.Size(67, 28);
            this.radioButtonModeMaster.TabIndex = 0;
            this.radioButtonModeMaster.TabStop = true;
            this.radioButtonModeMaster.Text = "主机";
            this.radioButtonModeMaster.UseVisualStyleBackColor = true;
            this.radioButtonModeMaster.CheckedChanged += new System.EventHandler(this.radioButtonDevMode_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageUART1);
            this.tabControl1.Controls.Add(this.tabPageUART2);
            this.tabControl1.Controls.Add(this.tabPageCFG);
            this.tabControl1.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.Location = new System.Drawing.Point(233, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(605, 562);
            this.tabControl1.TabIndex = 13;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // tabPageUART1
            // 
            this.tabPageUART1.Controls.Add(this.button0Send);
            this.tabPageUART1.Controls.Add(this.richTextBoxTx0);
            this.tabPageUART1.Controls.Add(this.richTextBoxRx0);
            this.tabPageUART1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPageUART1.Location = new System.Drawing.Point(4, 33);
            this.tabPageUART1.Name = "tabPageUART1";
            this.tabPageUART1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUART1.Size = new System.Drawing.Size(597, 525);
            this.tabPageUART1.TabIndex = 0;
            this.tabPageUART1.Text = "UART1";
            this.tabPageUART1.UseVisualStyleBackColor = true;
            // 
            // button0Send
            // 
            this.button0Send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button0Send.Location = new System.Drawing.Point(512, 444);
            this.button0Send.Name = "button0Send";
            this.button0Send.Size = new System.Drawing.Size(75, 40);
            this.button0Send.TabIndex = 5;
            this.button0Send.Text = "发送";
            this.button0Send.UseVisualStyleBackColor = true;
            this.button0Send.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // richTextBoxTx0
            // 
            this.richTextBoxTx0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxTx0.Font = new System.Drawing.Font("Consolas", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxTx0.Location = new System.Drawing.Point(7, 419);
            this.richTextBoxTx0.Margin = new System.Windows.Forms.Padding(4);
            this.richTextBoxTx0.Name = "richTextBoxTx0";
            this.richTextBoxTx0.Size = new System.Drawing.Size(490, 95);
            this.richTextBoxTx0.TabIndex = 4;
            this.richTextBoxTx0.Text = "";
            this.richTextBoxTx0.TextChanged += new System.EventHandler(this.richTextBoxTx0_TextChanged);
            // 
            // tabPageUART2
            // 
            this.tabPageUART2.Controls.Add(this.button1Send);
            this.tabPageUART2.Controls.Add(this.richTextBoxTx1);
            this.tabPageUART2.Controls.Add(this.richTextBoxRx1);
            this.tabPageUART2.Location = new System.Drawing.Point(4, 33);
            this.tabPageUART2.Name = "tabPageUART2";
            this.tabPageUART2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUART2.Size = new System.Drawing.Size(597, 525);
            this.tabPageUART2.TabIndex = 1;
            this.tabPageUART2.Text = "UART2";
            this.tabPageUART2.UseVisualStyleBackColor = true;
            // 
            // button1Send
            // 
            this.button1Send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1Send.Location = new System.Drawing.Point(510, 444);
            this.button1Send.Name = "button1Send";
            this.button1Send.Size = new System.Drawing.Size(75, 40);
            this.button1Send.TabIndex = 7;
            this.button1Send.Text = "发送";
            this.button1Send.UseVisualStyleBackColor = true;
            this.button1Send.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // richTextBoxTx1
            // 
            this.richTextBoxTx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxTx1.Font = new System.Drawing.Font("Consolas", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxTx1.Location = new System.Drawing.Point(7, 419);
            this.richTextBoxTx1.Margin = new System.Windows.Forms.Padding(4);
            this.richTextBoxTx1.Name = "richTextBoxTx1";
            this.richTextBoxTx1.Size = new System.Drawing.Size(490, 95);
            this.richTextBoxTx1.TabIndex = 6;
            this.richTextBoxTx1.Text = "";
            this.richTextBoxTx1.TextChanged += new System.EventHandler(this.richTextBoxTx1_TextChanged);
            // 
            // richTextBoxRx1
            // 
            this.richTextBoxRx1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxRx1.Font = new System.Drawing.Font("Consolas", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxRx1.Location = new System.Drawing.Point(7, 7);
            this.richTextBoxRx1.Margin = new System.Windows.Forms.Padding(4);
            this.richTextBoxRx1.Name = "richTextBoxRx1";
            this.richTextBoxRx1.Size = new System.Drawing.Size(590, 404);
            this.richTextBoxRx1.TabIndex = 2;
            this.richTextBoxRx1.Text = "";
            this.richTextBoxRx1.DoubleClick += new System.EventHandler(this.richTextBoxRx1_DoubleClick);
            // 
            // tabPageCFG
            // 
            this.tabPageCFG.Controls.Add(this.groupBox2);
            this.tabPageCFG.Controls.Add(this.groupBox4);
            this.tabPageCFG.Controls.Add(this.groupBox10);
            this.tabPageCFG.Controls.Add(this.buttonParamSave);
            this.tabPageCFG.Controls.Add(this.buttonParamRead);
            this.tabPageCFG.Controls.Add(this.groupBox3);
            this.tabPageCFG.Location = new System.Drawing.Point(4, 33);
            this.tabPageCFG.Name = "tabPageCFG";
            this.tabPageCFG.Size = new System.Drawing.Size(597, 525);
            this.tabPageCFG.TabIndex = 5;
            this.tabPageCFG.Text = "配置";
            this.tabPageCFG.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxRadioPower);
            this.groupBox2.Controls.Add(this.textBoxRadioFreq);
            this.groupBox2.Controls.Add(this.comboBoxRelayID);
            this.groupBox2.Controls.Add(this.comboBoxRelayNum);
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.textBoxEncryptKey);
            this.groupBox2.Controls.Add(this.comboBoxRadioBitRates);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox2.Location = new System.Drawing.Point(10, 104);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 409);
            this.groupBox2.TabIndex = 33;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "参数配置";
            // 
            // textBoxRadioPower
            // 
            this.textBoxRadioPower.Location = new System.Drawing.Point(75, 133);
            this.textBoxRadioPower.Name = "textBoxRadioPower";
            this.textBoxRadioPower.Size = new System.Drawing.Size(102, 31);
            this.textBoxRadioPower.TabIndex = 34;
            this.textBoxRadioPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxRadioPower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRadioPower_KeyPress);
            // 
            // textBoxRadioFreq
            // 
            this.textBoxRadioFreq.Location = new System.Drawing.Point(75, 94);
            this.textBoxRadioFreq.Name = "textBoxRadioFreq";
            this.textBoxRadioFreq.Size = new System.Drawing.Size(102, 31);
            this.textBoxRadioFreq.TabIndex = 33;
            this.textBoxRadioFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxRadioFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRadioFreq_KeyPress);
            // 
            // comboBoxRelayID
            // 
            this.comboBoxRelayID.Enabled = false;
            this.comboBoxRelayID.FormattingEnabled = true;
            this.comboBoxRelayID.Items.AddRange(new object[] {
            "/",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.comboBoxRelayID.Location = new System.Drawing.Point(299, 94);
            this.comboBoxRelayID.Name = "comboBoxRelayID";
            this.comboBoxRelayID.Size = new System.Drawing.Size(80, 32);
            this.comboBoxRelayID.TabIndex = 25;
            this.comboBoxRelayID.SelectedIndexChanged += new System.EventHandler(this.comboBoxRelayID_SelectedIndexChanged);
            // 
            // comboBoxRelayNum
            // 
            this.comboBoxRelayNum.FormattingEnabled = true;
            this.comboBoxRelayNum.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.comboBoxRelayNum.Location = new System.Drawing.Point(299, 56);
            this.comboBoxRelayNum.Name = "comboBoxRelayNum";
            this.comboBoxRelayNum.Size = new System.Drawing.Size(80, 32);
            this.comboBoxRelayNum.TabIndex = 23;
            this.comboBoxRelayNum.SelectedIndexChanged += new System.EventHandler(this.comboBoxRelayNum_SelectedIndexChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.checkBoxSBUS2);
            this.groupBox5.Controls.Add(this.comboBoxPort2BPS);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox5.Location = new System.Drawing.Point(22, 309);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(359, 88);
            this.groupBox5.TabIndex = 30;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "串口2";
            // 
            // checkBoxSBUS2
            // 
            this.checkBoxSBUS2.AutoSize = true;
            this.checkBoxSBUS2.Location = new System.Drawing.Point(248, 46);
            this.checkBoxSBUS2.Name = "checkBoxSBUS2";
            this.checkBoxSBUS2.Size = new System.Drawing.Size(76, 28);
            this.checkBoxSBUS2.TabIndex = 27;
            this.checkBoxSBUS2.Text = "SBUS";
            this.checkBoxSBUS2.UseVisualStyleBackColor = true;
            this.checkBoxSBUS2.CheckedChanged += new System.EventHandler(this.checkBoxSBUS_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(40, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 24);
            this.label5.TabIndex = 22;
            this.label5.Text = "波特率:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxPort1BPS);
            this.groupBox1.Controls.Add(this.checkBoxSBUS1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(22, 215);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 88);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "串口1";
            // 
            // checkBoxSBUS1
            // 
            this.checkBoxSBUS1.AutoSize = true;
            this.checkBoxSBUS1.Location = new System.Drawing.Point(248, 46);
            this.checkBoxSBUS1.Name = "checkBoxSBUS1";
            this.checkBoxSBUS1.Size = new System.Drawing.Size(76, 28);
            this.checkBoxSBUS1.TabIndex = 27;
            this.checkBoxSBUS1.Text = "SBUS";
            this.checkBoxSBUS1.UseVisualStyleBackColor = true;
            this.checkBoxSBUS1.CheckedChanged += new System.EventHandler(this.checkBoxSBUS_CheckedChanged);
            // 
            // textBoxEncryptKey
            // 
            this.textBoxEncryptKey.Location = new System.Drawing.Point(75, 170);
            this.textBoxEncryptKey.Name = "textBoxEncryptKey";
            this.textBoxEncryptKey.Size = new System.Drawing.Size(307, 31);
            this.textBoxEncryptKey.TabIndex = 31;
            this.textBoxEncryptKey.Text = "abcdefghijklmn";
            this.textBoxEncryptKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEncryptKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxEncryptKey_KeyPress);
            // 
            // comboBoxRadioBitRates
            // 
            this.comboBoxRadioBitRates.FormattingEnabled = true;
            this.comboBoxRadioBitRates.Items.AddRange(new object[] {
            "  2600k",
            "  2080k",
            "  1300k",
            "  1040k",
            "   650k",
            "   520k",
            "   325k",
            "   260k"});
            this.comboBoxRadioBitRates.Location = new System.Drawing.Point(75, 56);
            this.comboBoxRadioBitRates.Name = "comboBoxRadioBitRates";
            this.comboBoxRadioBitRates.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxRadioBitRates.Size = new System.Drawing.Size(102, 32);
            this.comboBoxRadioBitRates.TabIndex = 21;
            this.comboBoxRadioBitRates.SelectedIndexChanged += new System.EventHandler(this.comboBoxRadioBitRates_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(210, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 24);
            this.label1.TabIndex = 24;
            this.label1.Text = "中继次数:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(210, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 24);
            this.label4.TabIndex = 26;
            this.label4.Text = "中继编号:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 173);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 24);
            this.label2.TabIndex = 32;
            this.label2.Text = "密匙:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(23, 136);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 24);
            this.label8.TabIndex = 26;
            this.label8.Text = "功率:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 98);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 24);
            this.label7.TabIndex = 24;
            this.label7.Text = "频率:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 60);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 24);
            this.label6.TabIndex = 22;
            this.label6.Text = "空速:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.labelIAP);
            this.groupBox4.Controls.Add(this.buttonIAP);
            this.groupBox4.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox4.Location = new System.Drawing.Point(419, 104);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(166, 167);
            this.groupBox4.TabIndex = 25;
            this.groupBox4.TabStop = false;
            // 
            // labelIAP
            // 
            this.labelIAP.AutoSize = true;
            this.labelIAP.Location = new System.Drawing.Point(31, 64);
            this.labelIAP.Name = "labelIAP";
            this.labelIAP.Size = new System.Drawing.Size(100, 24);
            this.labelIAP.TabIndex = 25;
            this.labelIAP.Text = "升级未启动";
            this.labelIAP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonIAP
            // 
            this.buttonIAP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonIAP.Location = new System.Drawing.Point(32, 115);
            this.buttonIAP.Name = "buttonIAP";
            this.buttonIAP.Size = new System.Drawing.Size(108, 40);
            this.buttonIAP.TabIndex = 24;
            this.buttonIAP.Text = "固件升级";
            this.buttonIAP.UseVisualStyleBackColor = true;
            this.buttonIAP.Click += new System.EventHandler(this.buttonIAP_Click);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.labelDevSN);
            this.groupBox10.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox10.Location = new System.Drawing.Point(419, 17);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(166, 81);
            this.groupBox10.TabIndex = 23;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "序列号";
            // 
            // labelDevSN
            // 
            this.labelDevSN.AutoSize = true;
            this.labelDevSN.Location = new System.Drawing.Point(41, 41);
            this.labelDevSN.Name = "labelDevSN";
            this.labelDevSN.Size = new System.Drawing.Size(90, 24);
            this.labelDevSN.TabIndex = 19;
            this.labelDevSN.Text = "FFFFFFFF";
            // 
            // buttonParamSave
            // 
            this.buttonParamSave.Location = new System.Drawing.Point(447, 454);
            this.buttonParamSave.Name = "buttonParamSave";
            this.buttonParamSave.Size = new System.Drawing.Size(108, 40);
            this.buttonParamSave.TabIndex = 21;
            this.buttonParamSave.Text = "参数保存";
            this.buttonParamSave.UseVisualStyleBackColor = true;
            this.buttonParamSave.Click += new System.EventHandler(this.buttonParamSave_Click);
            // 
            // buttonParamRead
            // 
            this.buttonParamRead.Location = new System.Drawing.Point(447, 387);
            this.buttonParamRead.Name = "buttonParamRead";
            this.buttonParamRead.Size = new System.Drawing.Size(108, 40);
            this.buttonParamRead.TabIndex = 20;
            this.buttonParamRead.Text = "参数读取";
            this.buttonParamRead.UseVisualStyleBackColor = true;
            this.buttonParamRead.Click += new System.EventHandler(this.buttonParamRead_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cbxSerialPort);
            this.groupBox6.Controls.Add(this.buttonSerialControl);
            this.groupBox6.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox6.Location = new System.Drawing.Point(12, 5);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(215, 151);
            this.groupBox6.TabIndex = 17;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "端口";
            // 
            // cbxSerialPort
            // 
            this.cbxSerialPort.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxSerialPort.FormattingEnabled = true;
            this.cbxSerialPort.Location = new System.Drawing.Point(8, 35);
            this.cbxSerialPort.Margin = new System.Windows.Forms.Padding(4);
            this.cbxSerialPort.Name = "cbxSerialPort";
            this.cbxSerialPort.Size = new System.Drawing.Size(200, 31);
            this.cbxSerialPort.TabIndex = 6;
            // 
            // buttonSerialControl
            // 
            this.buttonSerialControl.BackColor = System.Drawing.Color.DarkRed;
            this.buttonSerialControl.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSerialControl.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSerialControl.Location = new System.Drawing.Point(127, 90);
            this.buttonSerialControl.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSerialControl.Name = "buttonSerialControl";
            this.buttonSerialControl.Size = new System.Drawing.Size(80, 40);
            this.buttonSerialControl.TabIndex = 4;
            this.buttonSerialControl.Text = "打开";
            this.buttonSerialControl.UseVisualStyleBackColor = false;
            this.buttonSerialControl.Click += new System.EventHandler(this.buttonSerialControl_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.checkBoxNewLine);
            this.groupBox7.Controls.Add(this.radioButtonRxHEX);
            this.groupBox7.Controls.Add(this.radioButtonRxASCII);
            this.groupBox7.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox7.Location = new System.Drawing.Point(12, 169);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(215, 139);
            this.groupBox7.TabIndex = 15;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "接收";
            // 
            // checkBoxNewLine
            // 
            this.checkBoxNewLine.AutoSize = true;
            this.checkBoxNewLine.Location = new System.Drawing.Point(19, 88);
            this.checkBoxNewLine.Name = "checkBoxNewLine";
            this.checkBoxNewLine.Size = new System.Drawing.Size(104, 28);
            this.checkBoxNewLine.TabIndex = 16;
            this.checkBoxNewLine.Text = "自动换行";
            this.checkBoxNewLine.UseVisualStyleBackColor = true;
            // 
            // radioButtonRxHEX
            // 
            this.radioButtonRxHEX.AutoSize = true;
            this.radioButtonRxHEX.Location = new System.Drawing.Point(127, 36);
            this.radioButtonRxHEX.Name = "radioButtonRxHEX";
            this.radioButtonRxHEX.Size = new System.Drawing.Size(64, 28);
            this.radioButtonRxHEX.TabIndex = 1;
            this.radioButtonRxHEX.Text = "Hex";
            this.radioButtonRxHEX.UseVisualStyleBackColor = true;
            // 
            // radioButtonRxASCII
            // 
            this.radioButtonRxASCII.AutoSize = true;
            this.radioButtonRxASCII.Checked = true;
            this.radioButtonRxASCII.Location = new System.Drawing.Point(19, 36);
            this.radioButtonRxASCII.Name = "radioButtonRxASCII";
            this.radioButtonRxASCII.Size = new System.Drawing.Size(76, 28);
            this.radioButtonRxASCII.TabIndex = 0;
            this.radioButtonRxASCII.TabStop = true;
            this.radioButtonRxASCII.Text = "ASCII";
            this.radioButtonRxASCII.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.radioButtonTxHEX);
            this.groupBox8.Controls.Add(this.radioButtonTxASCII);
            this.groupBox8.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox8.Location = new System.Drawing.Point(12, 320);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(215, 88);
            this.groupBox8.TabIndex = 16;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "发送";
            // 
            // radioButtonTxHEX
            // 
            this.radioButtonTxHEX.AutoSize = true;
            this.radioButtonTxHEX.Location = new System.Drawing.Point(127, 36);
            this.radioButtonTxHEX.Name = "radioButtonTxHEX";
            this.radioButtonTxHEX.Size = new System.Drawing.Size(64, 28);
            this.radioButtonTxHEX.TabIndex = 1;
            this.radioButtonTxHEX.TabStop = true;
            this.radioButtonTxHEX.Text = "Hex";
            this.radioButtonTxHEX.UseVisualStyleBackColor = true;
            // 
            // radioButtonTxASCII
            // 
            this.radioButtonTxASCII.AutoSize = true;
            this.radioButtonTxASCII.Checked = true;
            this.radioButtonTxASCII.Location = new System.Drawing.Point(19, 36);
            this.radioButtonTxASCII.Name = "radioButtonTxASCII";
            this.radioButtonTxASCII.Size = new System.Drawing.Size(76, 28);
            this.radioButtonTxASCII.TabIndex = 0;
            this.radioButtonTxASCII.TabStop = true;
            this.radioButtonTxASCII.Text = "ASCII";
            this.radioButtonTxASCII.UseVisualStyleBackColor = true;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(844, 570);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.tabControl1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form1";
            this.Text = "LinkManager-V1.0";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageUART1.ResumeLayout(false);
            this.tabPageUART2.ResumeLayout(false);
            this.tabPageCFG.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.RichTextBox richTextBoxRx0;
        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageUART1;
        private System.Windows.Forms.TabPage tabPageUART2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButtonModeRelay;
        private System.Windows.Forms.RadioButton radioButtonModeSlave;
        private System.Windows.Forms.RadioButton radioButtonModeMaster;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button buttonSerialControl;
        private System.Windows.Forms.ComboBox cbxSerialPort;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton radioButtonTxHEX;
        private System.Windows.Forms.RadioButton radioButtonTxASCII;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton radioButtonRxHEX;
        private System.Windows.Forms.RadioButton radioButtonRxASCII;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tabPageCFG;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxPort1BPS;
        private System.Windows.Forms.ComboBox comboBoxPort2BPS;
        private System.Windows.Forms.RichTextBox richTextBoxRx1;
        private System.Windows.Forms.CheckBox checkBoxNewLine;
        private System.Windows.Forms.RichTextBox richTextBoxTx0;
        private System.Windows.Forms.Button button0Send;
        private System.Windows.Forms.Button button1Send;
        private System.Windows.Forms.RichTextBox richTextBoxTx1;
        private System.Windows.Forms.Button buttonParamSave;
        private System.Windows.Forms.Button buttonParamRead;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label labelDevSN;
        private System.Windows.Forms.Button buttonIAP;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label labelIAP;
        private System.Windows.Forms.ComboBox comboBoxRelayNum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxRelayID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxSBUS1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxSBUS2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxEncryptKey;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboBoxRadioBitRates;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxRadioPower;
        private System.Windows.Forms.TextBox textBoxRadioFreq;
    }
}
