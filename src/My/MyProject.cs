/*
 * Starts the program through the Visual Basic application framework. Main runs the one
 * MyApplication, which MyProject.Application creates on first use, and the framework then calls
 * OnCreateMainForm to get Form1 as the main window.
 */
using System;
using Microsoft.VisualBasic.ApplicationServices;

namespace BacklinkChecker.My
{
    // The Visual Basic application framework that Form1 calls as My.MyProject.Application.
    internal static class MyProject
    {
        private static MyApplication _Application;

        internal static MyApplication Application
        {
            get
            {
                if (_Application == null)
                {
                    _Application = new MyApplication();
                }

                return _Application;
            }
        }
    }

    internal class MyApplication : WindowsFormsApplicationBase
    {
        /// <summary>
        /// Windows Forms needs the main thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        internal static void Main(string[] Args)
        {
            MyProject.Application.Run(Args);
        }

        protected override void OnCreateMainForm()
        {
            MainForm = new Form1();
        }
    }
}
