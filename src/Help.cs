/*
 * Displays the help resource text in a fixed-size window, using font, colour and labels from
 * Globals, and can copy the whole text to the clipboard.
 */
using System;
using System.Windows.Forms;

namespace Jakob_Lorber_Suchdatenbank
{
    /// <summary>
    /// Hilfeformular
    /// </summary>
    public partial class Help : Form
    {
        /// <summary>
        /// Replaced by Transread in the constructor before it is shown, so the initializer value
        /// does not reach the text box.
        /// </summary>
        string helfen = Properties.Resources.helpde;

        /// <summary>
        /// Form
        /// </summary>
        public Help() {
            InitializeComponent();

            Transread();

            rtb.Font = new System.Drawing.Font(Globals.AnzeigeSchriftName, Globals.AnzeigeSchriftSize, (System.Drawing.FontStyle)Globals.AnzeigeSchriftStyle);
            rtb.BackColor = Globals.AnzeigeHintergrund;

            Text = Globals.txt_hilfe;

            cmdClose.Text = Globals.txt_schliessen;
            copyText.Text = Globals.txt_kopieren;

           
            rtb.ExtendWithContextMenu();

            rtb.Text = helfen;

            // The controls are sized from the fixed 950 by 600 window: the text box becomes 916
            // wide and 492 high, and the close button's top is 533.
            this.Width = 950;
            this.Height = 600;

            cmdClose.Top = this.Height - 67;
            rtb.Width = this.Width - 34;
            rtb.Height = this.Height - 108;
        }


        /// <summary>
        /// Sprachdatei
        /// </summary>
        private void Transread()
        {
            string s;
            s = Properties.Resources.help;
            helfen = s;
        }


        /// <summary>
        /// Button Close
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

    }
}
