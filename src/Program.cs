namespace StenShare
{
    using System;
    using System.Windows.Forms;
    using StenShare.Forms;

    /// <summary>
    /// Starts the program.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point of the program.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
