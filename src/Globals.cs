/*
 * Static texts and display settings shared between forms: Form1.Transread overwrites the text
 * fields from the language file, and About and Help read them, along with the font and colour
 * fields, in their constructors.
 */
using System.Drawing;

namespace Jakob_Lorber_Suchdatenbank
{
    /// <summary>
    /// Globale Variablen.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// Ausgabe-Texte
        /// </summary>
        public static string txt_hilfe = "Help";
        public static string txt_kopieren = "Copy";
        public static string txt_schliessen = "Close current window";
        public static string txt_hilfeueber = "Help and about";
        public static string txt_ueberhelp = "Help";
        public static string txt_ueberabout = "About";


        /// <summary>
        /// Globale Hilfe-Schriftanzeige
        /// </summary>
        public static int AnzeigeSchriftSize = 10;
        /// <summary>
        /// Cast directly to FontStyle, so 0 means Regular.
        /// </summary>
        public static int AnzeigeSchriftStyle = 0;
        public static string AnzeigeSchriftName = "Microsoft Sans Serif";
        public static Color AnzeigeHintergrund = SystemColors.ButtonHighlight;
    }
}
