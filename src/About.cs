/*
 * Shows a fixed-size dialog whose text box switches between two resource texts, one per button,
 * and can copy the shown text to the clipboard. Fonts, background colour and button labels come
 * from the static fields in Globals, so they show whatever the main form loaded before the dialog
 * opens.
 */
using System;
using System.Windows.Forms;

namespace Jakob_Lorber_Suchdatenbank
{
    /// <summary>
    /// Über Formular
    /// </summary>
    public partial class About : Form
    {
        /// <summary>
        /// Both fields start with one pair of resources, and Transread replaces them in the
        /// constructor before anything is shown.
        /// </summary>
        string ueber = Properties.Resources.ueberde;
        string helfen = Properties.Resources.helpde;

        /// <summary>
        /// Form
        /// </summary>
        public About() {
            InitializeComponent();

            rtb.Font = new System.Drawing.Font(Globals.AnzeigeSchriftName, Globals.AnzeigeSchriftSize, (System.Drawing.FontStyle)Globals.AnzeigeSchriftStyle);
            rtb.BackColor = Globals.AnzeigeHintergrund;

            Text = Globals.txt_hilfeueber;

            cmdHelp.Text = Globals.txt_ueberhelp;
            cmdClose.Text = Globals.txt_schliessen;
            cmdAbout.Text = Globals.txt_ueberabout;
            copyText.Text = Globals.txt_kopieren;

            // Runs before rtb.Text is assigned below, so the replaced resource is the text that
            // appears first.
            Transread();

            rtb.ExtendWithContextMenu();

            rtb.Text = ueber;
            
            // The layout is computed from the fixed 800 by 600 size: the close button's top
            // becomes 600 - 67 = 533, and the text box becomes 766 wide and 492 high.
            this.Width = 800;
            this.Height = 600;

            cmdClose.Top = this.Height - 67;
            rtb.Height = this.Height - 108;
            rtb.Width = this.Width - 34;

            cmdHelp.Left = this.Width - 165;
            cmdHelp.Width = 67;
            cmdAbout.Width = 67;
            cmdAbout.Left = this.Width - 91;
            cmdClose.Left = this.Width - 177;
        }


        /// <summary>
        /// Sprachdatei
        /// </summary>
        private void Transread()
        {
            string s;
            s = Properties.Resources.ueber;
            ueber = s;
            s = Properties.Resources.help;
            helfen = s;
        }


        /// <summary>
        /// Button Schliessen 
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e) {
            Close();
        }


        /// <summary>
        /// Button Kopieren
        /// </summary>
        private void copyText_Click(object sender, EventArgs e) {
            Clipboard.SetText(rtb.Text);
        }

      
        /// <summary>
        /// Button Über 
        /// </summary>
        private void cmdAbout_Click(object sender, EventArgs e) {
            rtb.Text = ueber;
        }


        /// <summary>
        /// Button Hilfe 
        /// </summary>
        private void cmdHelp_Click(object sender, EventArgs e) {
            rtb.Text = helfen;
        }
    }
}
