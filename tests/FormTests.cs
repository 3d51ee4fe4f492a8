using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IAPTool;
using RegistersX;
using Xunit;
using static RegistersX.Registers;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The window's jobs, through Form1 as the program builds it, against the module stand-in.
/// </summary>
public class FormTests
{
    /// <summary>
    /// GetField returns null for a name that does not exist, so a renamed field surfaces as a
    /// NullReferenceException in the helpers below.
    /// </summary>
    static FieldInfo FieldOf(string name) => typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);

    static object Field(Form1 form, string name) => FieldOf(name).GetValue(form);

    /// <summary>
    /// The cast throws InvalidCastException when the field holds a different control type than the
    /// test asks for.
    /// </summary>
    static T Control<T>(Form1 form, string name) => (T)Field(form, name);

    static void SetField(Form1 form, string name, object value) => FieldOf(name).SetValue(form, value);

    /// <summary>
    /// Handlers are called as (sender, EventArgs); an exception thrown inside one arrives wrapped
    /// in TargetInvocationException.
    /// </summary>
    static object Call(Form1 form, string name, params object[] args) =>
        typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

    /// <summary>
    /// Show creates the window and its controls before the tests touch them; the port is chosen
    /// before the click that opens it, and a second click closes it again, as the start test
    /// checks.
    /// </summary>
    static Form1 Open(ModuleStandIn module)
    {
        var form = new Form1();
        form.Show();
        Control<ComboBox>(form, "cbxSerialPort").SelectedItem = module.Port;
        Call(form, "buttonSerialControl_Click", null, EventArgs.Empty);
        return form;
    }

    static Registers Reg(Form1 form) => (Registers)Field(form, "reg");

    /// <summary>
    /// Simulates pressing Enter: the text goes in first, then a '\r' key press is passed to the
    /// handler named after the box, which is how the frequency tests write a value.
    /// </summary>
    static void Enter(Form1 form, string textBox, string text)
    {
        Control<TextBox>(form, textBox).Text = text;
        Call(form, textBox + "_KeyPress", null, new KeyPressEventArgs('\r'));
    }

    /// <summary>
    /// MessageBoxShow runs on a pool thread; the test passes only if it returns by itself within
    /// 5000 ms, and awaiting the task afterwards rethrows anything it threw.
    /// </summary>
    [Fact]
    public async Task BriefMessageClosesByItself()
    {
        var shown = Task.Run(() =>
        {
            using var form = new Form1();
            Call(form, "MessageBoxShow", "参数保存失败");
        });
        Assert.Same(shown, await Task.WhenAny(shown, Task.Delay(5000)));
        await shown;
    }

    [Fact]
    public void StartListsTheModulePortAndOpensAndClosesIt()
    {
        using var module = new ModuleStandIn();
        using var form = Open(module);
        Assert.Contains(module.Port, Control<ComboBox>(form, "cbxSerialPort").Items.Cast<string>());
        var serialPort = Control<System.IO.Ports.SerialPort>(form, "serialPort");
        Assert.True(serialPort.IsOpen);
        Call(form, "buttonSerialControl_Click", null, EventArgs.Empty);
        Assert.False(serialPort.IsOpen);
    }

    [Fact]
    public void ConfigTabSwitchesTheChannelAndReadsTheParameters()
    {
        using var module = new ModuleStandIn();
        using var form = Open(module);
        Control<TabControl>(form, "tabControl1").SelectedIndex = 2;

        Assert.Equal("20260001", Control<Label>(form, "labelDevSN").Text);
        Assert.Equal("2450", Control<TextBox>(form, "textBoxRadioFreq").Text);
        Assert.Equal("abcdefghijklmn", Control<TextBox>(form, "textBoxEncryptKey").Text);
        // Clearing the local copy first means the 3 seen next must come from the module, where the
        // tab switch set it.
        Reg(form).regTable[REG_CTRL] = 0;
        Assert.True((bool)Call(form, "RLinkRegistersRead", REG_CTRL, 1));
        Assert.Equal(3, Reg(form).regTable[REG_CTRL] & CTRL_DBG_PORT);

        // A port rate that the list lacks stops the first read after an open; the edits made
        // after it stay, and reach the module.
        Reg(form).regTable[REG_PARAM_PORT2_BPS] = 9;
        // Puts rate 9 into the module, then closes and reopens the port, so the next tick makes
        // the first read after an open and meets that rate.
        Assert.True((bool)Call(form, "RLinkRegistersWrite", REG_PARAM_PORT2_BPS, 1));
        Call(form, "buttonSerialControl_Click", null, EventArgs.Empty);
        Call(form, "buttonSerialControl_Click", null, EventArgs.Empty);
        Call(form, "timer1_Tick", null, EventArgs.Empty);
        Control<TextBox>(form, "textBoxRadioFreq").Text = "2421";
        Call(form, "timer1_Tick", null, EventArgs.Empty);
        Assert.Equal("2421", Control<TextBox>(form, "textBoxRadioFreq").Text);
        // Combo index 1 reaches the module as register value 1.
        Control<ComboBox>(form, "comboBoxPort1BPS").SelectedIndex = 1;
        Assert.True((bool)Call(form, "RLinkRegistersRead", REG_PARAM_PORT1_BPS, 1));
        Assert.Equal(1, Reg(form).regTable[REG_PARAM_PORT1_BPS]);
    }

    [Fact]
    public void FrequencyWriteReachesTheModuleAndBadTextWritesNothing()
    {
        using var module = new ModuleStandIn();
        using var form = Open(module);
        Enter(form, "textBoxRadioFreq", "2420");
        // Zeroing the local register makes the following read show only what the module holds.
        Reg(form).regTable[REG_PARAM_RADIO_FREQ] = 0;
        Call(form, "buttonParamRead_Click", null, EventArgs.Empty);
        Assert.Equal("2420", Control<TextBox>(form, "textBoxRadioFreq").Text);

        // "24x" is not a number, so nothing is written and the module keeps 2420.
        Enter(form, "textBoxRadioFreq", "24x");
        Call(form, "buttonParamRead_Click", null, EventArgs.Empty);
        Assert.Equal("2420", Control<TextBox>(form, "textBoxRadioFreq").Text);
    }

    [Fact]
    public void SaveLeavesTheRegistersInTheModuleSaveFile()
    {
        using var module = new ModuleStandIn();
        using var form = Open(module);
        Enter(form, "textBoxRadioFreq", "2430");
        Call(form, "buttonParamSave_Click", null, EventArgs.Empty);

        // The save file holds NVD_REG_NUMBER registers of two bytes each, register i at byte
        // offset i*2.
        var saved = File.ReadAllBytes(Path.Combine(module.Folder, "module.sav"));
        Assert.Equal(NVD_REG_NUMBER * 2, saved.Length);
        Assert.Equal(2430, BitConverter.ToUInt16(saved, REG_PARAM_RADIO_FREQ * 2));
    }

    /// <summary>
    /// Sets the firmware fields directly instead of loading a file, then ticks the timer up to 200
    /// times until iapStart goes false; the label text is returned as it stands then, so an update
    /// that never ends gives whatever the label last said.
    /// </summary>
    static string Update(ModuleStandIn module, byte[] firmware)
    {
        using var form = Open(module);
        SetField(form, "firmware", firmware);
        SetField(form, "firmwareSize", firmware.Length);
        SetField(form, "firmwareAddress", 0x08004000);
        SetField(form, "iapStart", true);
        for (int i = 0; i < 200 && (bool)Field(form, "iapStart"); i++)
        {
            Call(form, "timer1_Tick", null, EventArgs.Empty);
        }
        return Control<Label>(form, "labelIAP").Text;
    }

    [Fact]
    public void FirmwareUpdateFlashesTheImage()
    {
        using var module = new ModuleStandIn();
        var firmware = new byte[1300];
        new Random(7).NextBytes(firmware);
        Assert.Equal("升级成功", Update(module, firmware));
        Assert.Equal(firmware, File.ReadAllBytes(Path.Combine(module.Folder, "flash=08004000.bin")));
    }

    [Fact]
    public void FirmwareUpdateWithoutAnswerFailsTheHandshake()
    {
        // With answer false only socat runs, so nothing replies on the port and the update must
        // end with the handshake failure text.
        using var module = new ModuleStandIn(answer: false);
        Assert.Equal("握手失败", Update(module, new byte[16]));
    }

    static string SendAndReceive(Form1 form, string text)
    {
        Control<RichTextBox>(form, "richTextBoxTx0").Text = text;
        Call(form, "buttonSend_Click", Field(form, "button0Send"), EventArgs.Empty);
        Thread.Sleep(300);
        Call(form, "timer1_Tick", null, EventArgs.Empty);
        return Control<RichTextBox>(form, "richTextBoxRx0").Text;
    }

    [Fact]
    public void TerminalTextComesBackAsAsciiAndHex()
    {
        using var module = new ModuleStandIn();
        using var form = Open(module);
        Assert.Equal("hello", SendAndReceive(form, "hello"));

        Control<RichTextBox>(form, "richTextBoxRx0").Clear();
        // In hex mode the text "41 42" goes out as two bytes, and each received byte is shown as
        // two hex digits and a space.
        Control<RadioButton>(form, "radioButtonTxHEX").Checked = true;
        Control<RadioButton>(form, "radioButtonRxHEX").Checked = true;
        Assert.Equal("41 42 ", SendAndReceive(form, "41 42"));
    }
}
