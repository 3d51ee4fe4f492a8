using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using RegistersX;

/// <summary>
/// The radio module stand-in for one test, as stubs/start.sh runs it: socat links a pseudo-terminal
/// pair, the tool's end at a port name of its own, and RadioModule.exe serves the other end in a
/// folder of its own. Needs the preload of stubs/ptyioctl in this process to open the port.
/// </summary>
public sealed class ModuleStandIn : IDisposable
{
    static int count;

    public readonly string Port = "/dev/ttyUSB" + (Process.GetCurrentProcess().Id % 1000 * 100 + ++count);
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "radio-module-" + Guid.NewGuid().ToString("N"));
    readonly Process socat;
    readonly Process module;

    public ModuleStandIn(bool answer = true)
    {
        Directory.CreateDirectory(Folder);
        string end = Path.Combine(Folder, "module.pty");
        socat = Process.Start("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={end}");
        for (int i = 0; i < 50 && !File.Exists(Port); i++)
        {
            Thread.Sleep(100);
        }
        if (!answer)
        {
            return;
        }
        string exe = Path.Combine(Path.GetDirectoryName(typeof(ModuleStandIn).Assembly.Location), "RadioModule.exe");
        module = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {end} {Folder}") { UseShellExecute = false });
        // Ready once it answers a register read.
        using var port = new SerialPort(Port);
        port.Open();
        var frame = new byte[6];
        new Registers().RLinkPack(frame, Registers.RLINK_CMD_READ, 0, 1);
        for (int i = 0; i < 100 && port.BytesToRead == 0; i++)
        {
            port.Write(frame, 0, frame.Length);
            Thread.Sleep(100);
        }
        // Frames sent before it started are answered together: let those replies arrive too.
        Thread.Sleep(200);
        port.DiscardInBuffer();
    }

    public void Dispose()
    {
        foreach (var process in new[] { module, socat })
        {
            if (process != null && !process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
        }
        // Killed, socat leaves its link behind: remove it, so that no dead port stays in /dev.
        File.Delete(Port);
        Directory.Delete(Folder, true);
    }
}
