/*
 * Entry point that runs the main window's message loop until that window closes.
 */
using System;
using System.Windows.Forms;
using LifeScriptures.Views;

namespace LifeScriptures
{
    public static class Program
    {
        /// <summary>
        /// Runs the main window.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
