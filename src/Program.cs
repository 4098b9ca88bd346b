using System;
using System.Windows.Forms;

namespace Jakob_Lorber_Suchdatenbank
{
    /// <summary>
    /// Programmstart
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Hauptfenster öffnen
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
