using System;
using System.Windows.Forms;

namespace SYVEZA.CommitParser
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must run before the first form is created or they have no effect.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the main form closes, which ends the application.
            Application.Run(new CommitAnalysis());
        }
    }



 }
