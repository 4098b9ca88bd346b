using System.Windows.Forms;

namespace Jakob_Lorber_Suchdatenbank
{
    /// <summary>
    /// Erweiterungsmethoden
    /// </summary>
    public static class Erweiterungen
    {
        /// <summary>
        /// Kontextmenü mit Kopieren für die Textbox; die Beschriftung ist Globals.txt_kopieren zum Zeitpunkt des Aufrufs.
        /// </summary>
        public static void ExtendWithContextMenu(this RichTextBox rtb)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(Globals.txt_kopieren, null, (sender, e) => rtb.Copy());
            rtb.ContextMenuStrip = menu;
        }
    }
}
