/*
 * Starts the application by running the main form on an STA thread.
 */
using System;
using System.Windows.Forms;


namespace CHTest
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MAIN_FORM());
        }
    }
}
