/*
 * Builds the Explorer from the arguments and runs its message loop unless autorun is set.
 */
using System;
using System.Windows.Forms;

namespace FenroTec
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Explorer explorer = new Explorer(args);
            if (!explorer.autorun)
                Application.Run(explorer);
        }
    }
}
