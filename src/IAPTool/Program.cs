/*
 * Runs Form1 as the main window of the Windows Forms message loop.
 */
using System;
using System.Windows.Forms;

namespace IAPTool
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
