/*
 * Main search window: at load it reads the book table, the verse database and the abbreviation
 * table from text files into parallel arrays, then shows a clickable book list. Input that
 * contains a digit is first parsed as a citation by su_zitat, which resolves an abbreviation to a
 * book and passes volume, chapter and paragraph range to su_zitat_anz. Other input, or a rejected
 * citation, goes to the substring word search su_begriff. Both paths collect output in the shared
 * anzeige string, where pairs of '|' mark text to emphasise, before it is rendered into the rich
 * text box. The arrow and chapter buttons replay prepared reference strings or page through hits,
 * depending on txtboxmodus.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Collections.Generic;

namespace Jakob_Lorber_Suchdatenbank
{
    /// <summary>
    /// Hauptformular
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Datenbank-Array, 4 Teile
        /// </summary>

        // Referenz z.B. GEI380201050
        string[] ro_re = new string[100000];
        // Band, 0 bei Buch
        byte[] ro_band = new byte[100000];
        // Kapitel, DKIN, KIN/1n bei Buch, 0 bei Buch
        string[] ro_kap = new string[100000];
        // Absatz, 0 bei Buch
        short[] ro_abs = new short[100000];
        // 1 = Überschrift
        byte[] ro_titel = new byte[100000];
        // Text
        string[] ro_text = new string[100000];
        // Anzahl Reihen in Datenbank
        int rows = 0;

        /// <summary>
        /// Referenztabelle-Arrays
        /// </summary>
        // Buchreferenz
        string[] bu_re = new string[30];
        // Buch name
        string[] bu_name = new string[30];
        // Buch Bezeichnung
        string[] bu_bez = new string[30];
        // Zitat Format: 0=GEI37 5.30-35, 1=HIM5 30-35, 2=GEI3 KIN30-35 (LSV), 3=GEI3 KIN30-35 (GJ), 4=GEI3 KIN30-35 (LSL), 5=AGA30.35
        byte[] bu_struc = new byte[30];
        // Buch Suchstart
        string[] bu_subestart = new string[30];
        // Buch Anzahl Bände
        byte[] bu_volumes = new byte[30];

        /// <summary>
        /// After loading this holds the index of the last book, not the count, which is why loops
        /// run to &lt;= books; an empty book file leaves it at -1.
        /// </summary>
        int books = 0;

        // Abkürzungen zu Büchern
        string[] al_term = new string[300];
        /// <summary>
        /// Book reference that the abbreviation in al_term at the same index maps to; su_zitat
        /// compares it with bu_re.
        /// </summary>
        string[] al_re = new string[300];
        /// <summary>
        /// Like books, this ends as the last valid index after Aliasread.
        /// </summary>
        int aliase = 0;

        /// <summary>
        /// Output buffer filled by zitat_buff; text between pairs of '|' is shown bold in passage
        /// view and highlighted in search view, so the markers must stay paired.
        /// </summary>
        string anzeige;
        /// <summary>
        /// prevkap and nextkap hold formatted citations of the neighbouring chapters, or "" when
        /// zitat_anzeige found none; the chapter buttons are enabled only when they are not empty.
        /// </summary>
        string prevkap;
        string nextkap;
        string vsube;       // vorheriger Vers
        string vmsube;      // Versteil-Anfang vor Bis-Suche (KIN3.3.30.35 -> KIN3.3.30.35-35)
        string nsube;       // nächster Vers / Versteil
        string nmsube;      // Versteil-Ende vor Bis-Suche (HIM3.33.30.35 -> HIM3.33.30.36-9998)
        /// <summary>
        /// Citation of the book, or book plus volume, of the shown passage, used when the title
        /// label is clicked.
        /// </summary>
        string bsube;

        /// <summary>
        /// Total hit count of the last word search, stored by sube_anzeige and used by the
        /// jump-to-last-page button.
        /// </summary>
        int treffer;
        /// <summary>
        /// Index in sutreffer of the first hit on the current page; 0 and -1 have the special
        /// meanings handled by su_begriff.
        /// </summary>
        int offset;
        byte txtboxmodus = 0;   // 0=rtb: Buchliste, 1=rtb: Kapiteltext, 2=txt: Suchtest
        /// <summary>
        /// Current input or reference being processed; zitat_format and zitat_anzeige overwrite it
        /// as a side effect, so it does not keep the user's text.
        /// </summary>
        string sube = "";
        int buchauswahl = -1;   // ausgewähltes Buch in Kombibox

        /// <summary>
        /// Suchbegriff
        /// </summary>
        List<string> suteil = new List<string>();
        /// <summary>
        /// Lowercase terms that exclude a verse, taken from words that start with '-'.
        /// </summary>
        List<string> suminus = new List<string>();
        /// <summary>
        /// Row indexes into the ro_ arrays of every verse that matched the last new search, kept
        /// for paging.
        /// </summary>
        List<int> sutreffer = new List<int>();
        /// <summary>
        /// Lowercase copy of the current hit text in which every marked occurrence is overwritten
        /// with '|', so such_marker can recognise positions that are already taken.
        /// </summary>
        string sumarker;

        // Ausgabe-Texte
        string txt_allbooks = "All books";
        /// <summary>
        /// These defaults stay in use unless Transread loads the language file.
        /// </summary>
        string txt_nothingfound = "Nothing found";
        string txt_suche = "Searching...";
        string txt_statbuch = "Books";
        string txt_statvers = "Verses";
        string txt_volumes = "volumes";
        string txt_treffeinzahl = "hit";
        string txt_treffmehrzahl = "hits";

        /// <summary>
        /// Form
        /// </summary>
        public Form1()
        {
            // The controls must exist before Transread writes translated labels into them.
            InitializeComponent();

            // Runs in the constructor, before Form1_Load adds txt_allbooks to the book box, so
            // that entry already uses the translated text.
            Transread();

            // Kontextmenu für rtb
            rtb.ExtendWithContextMenu();
        }


        /// <summary>
        /// Programmstart 
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            bool fehler = false;

            // Each loader shows its own message and returns true on failure; a later file is read
            // only if the earlier ones succeeded, because su_zitat and su_begriff need all three
            // tables.
            fehler = Bookread();
            if (!fehler) fehler = Dataread();
            if (!fehler) fehler = Aliasread();

            // On any failure the window closes instead of working with partly filled tables.
            if (fehler)
            {
                Close();
            }
            else
            {
                statusleiste("");
                // Entry 0 is the all-books choice, so combo index i+1 stands for book i;
                // cmbBook_SelectedIndexChanged relies on this offset.
                cmbBook.Items.Add(txt_allbooks);
                for (int j = 0; j <= books; j++) cmbBook.Items.Add(bu_name[j]);
                // Setting index 0 raises SelectedIndexChanged, which sets buchauswahl to -1.
                cmbBook.SelectedIndex = 0;
                Booklist();
            }
        }


        /// <summary>
        /// Statusleiste
        /// </summary>
        private void statusleiste(string s)
        {
            // An empty argument restores the default line; books and rows are last indexes, so 1
            // is added to show counts: rows 9 shows 10 verses.
            if (s == "") { statlab.Text = txt_statbuch + ": " + (books+1) + "  " + txt_statvers + ": " + (rows+1); }
            else { statlab.Text = s; }
        }


        /// <summary>
        /// Buch-Referenz lesen
        /// </summary>
        private bool Bookread()
        {
            // Reads data/databooks line by line; each line holds six '|'-separated fields:
            // reference, name, description, citation format, start citation and volume count.
            // Returns true on error and false on success.
            FileStream FileLoadBookRe;
            StreamReader FileStreamBookDB;
            string recordin;
            string[] inrow = new string[5];

            books = 0;

            statlab.Text = "Loading books...";

            if (!File.Exists("data/databooks"))
            {
                MessageBox.Show("File 'databooks' not found");
                return true;
            }

            FileLoadBookRe = new FileStream("data/databooks", FileMode.Open);
            FileStreamBookDB = new StreamReader(FileLoadBookRe);

            while (FileStreamBookDB.Peek() != -1)
            {
                recordin = FileStreamBookDB.ReadLine();

                inrow = recordin.Split(new char[] { '|' });

                // Any line with a different field count aborts the whole load; a blank line splits
                // into a single field and also aborts it.
                if (inrow.Length != 6)
                {
                    FileStreamBookDB.Close();
                    MessageBox.Show("File 'databooks' not valid (not 6 fields per row).");
                    return true;
                }

                // Convert.ToByte throws for non-numeric text or values above 255, and the catch
                // turns that into a load failure.
                try
                {
                    bu_re[books] = inrow[0];
                    bu_name[books] = inrow[1];
                    bu_bez[books] = inrow[2];
                    bu_struc[books] = Convert.ToByte(inrow[3]);
                    bu_subestart[books] = inrow[4];
                    bu_volumes[books] = Convert.ToByte(inrow[5]);
                }
                catch
                {
                    FileStreamBookDB.Close();
                    MessageBox.Show("File 'databooks' not valid. Conversion error: string (ref), string (name), string (description), byte (structure), string (start), byte (volumes) per row needed.");
                    return true;
                }

                books++;

                // max Speichergrenze wird überschritten. Kann erhöht werden, Speicherbedarf erhöht sich aber.
                if (books > 29)
                {
                    // After the 30th book the loop stops and any further lines are ignored, since
                    // the arrays hold 30 entries.
                    MessageBox.Show("Warning: Maximum number of books (30) exceeded.");
                    break;
                }

            }

            FileStreamBookDB.Close();

            // The arrays are trimmed to the books read, and the decrement then turns the count
            // into the last index used by the <= books loops.
            Array.Resize(ref bu_re, books);
            Array.Resize(ref bu_name, books);
            Array.Resize(ref bu_bez, books);
            Array.Resize(ref bu_struc, books);
            Array.Resize(ref bu_subestart, books);
            Array.Resize(ref bu_volumes, books);
            books--;

            statlab.Text = "";

            return false;
        }


        /// <summary>
        /// Datenbank lesen
        /// </summary>
        private bool Dataread()
        {
            // Same scheme as Bookread for data/database: reference, volume, chapter, paragraph,
            // title flag and text per line. su_zitat_anz and zitat_anzeige walk to neighbouring
            // rows, so the file order decides what counts as the next verse or chapter.
            FileStream FileLoadDB;
            StreamReader FileStreamDB;
            string recordin;
            string[] inrow = new string[5];

            rows = 0;

            statlab.Text = "Loading database...";

            if (!File.Exists("data/database"))
            {
                MessageBox.Show("File 'database' not found");
                return true;
            }

            FileLoadDB = new FileStream("data/database", FileMode.Open);
            FileStreamDB = new StreamReader(FileLoadDB);

            while (FileStreamDB.Peek() != -1)
            {
                recordin = FileStreamDB.ReadLine();

                inrow = recordin.Split(new char[] { '|' });

                if (inrow.Length != 6)
                {
                    FileStreamDB.Close();
                    MessageBox.Show("File 'database' not valid (not 6 fields per row).");
                    return true;
                }

                try
                {
                    ro_re[rows] = inrow[0];
                    // Paragraph numbers are Int16, so at most 32767; for the title flag,
                    // zitat_buff treats 1 as a heading and su_begriff skips any value other than
                    // 0.
                    ro_band[rows] = Convert.ToByte(inrow[1]);
                    ro_kap[rows] = inrow[2];
                    ro_abs[rows] = Convert.ToInt16(inrow[3]);
                    ro_titel[rows] = Convert.ToByte(inrow[4]);
                    ro_text[rows] = inrow[5];
                }
                catch
                {
                    FileStreamDB.Close();
                    MessageBox.Show("File 'database' not valid. Conversion error: string (ref), byte (volume), string (chapter), int16 (paragraph), byte (title), string (text) per row needed.");
                    return true;
                }

                rows++;

                // max Speichergrenze wird überschritten. Kann erhöht werden, Speicherbedarf erhöht sich aber.
                if (rows > 99999)
                {
                    // The arrays hold 100000 rows; anything beyond that is dropped with a warning
                    // rather than an error.
                    MessageBox.Show("Warning: Maximum size of database (100000 rows) exceeded.");
                    break;
                }

            }

            FileStreamDB.Close();

            // The arrays are resized to the rows read, and rows then becomes the last index used
            // by every <= rows loop.
            Array.Resize(ref ro_re, rows);
            Array.Resize(ref ro_band, rows);
            Array.Resize(ref ro_kap, rows);
            Array.Resize(ref ro_abs, rows);
            Array.Resize(ref ro_titel, rows);
            Array.Resize(ref ro_text, rows);
            rows--;

            statlab.Text = "";
            return false;
        }


        /// <summary>
        /// Abkürzungdatenbank lesen
        /// </summary>
        private bool Aliasread()
        {
            // Reads data/datasearch, where each line maps an abbreviation to a book reference.
            // Terms are stored as read, and su_zitat compares them with input that is uppercased
            // and stripped of spaces, apostrophes and everything from the first digit on, so only
            // terms written in that form can match.
            FileStream FileLoadA;
            StreamReader FileStreamA;
            string recordin;
            string[] inrow = new string[1];

            aliase = 0;

            statlab.Text = "Loading abbreviations...";

            if (!File.Exists("data/datasearch"))
            {
                MessageBox.Show("File 'datasearch' not found");
                return true;
            }

            FileLoadA = new FileStream("data/datasearch", FileMode.Open);
            FileStreamA = new StreamReader(FileLoadA);

            while (FileStreamA.Peek() != -1)
            {
                recordin = FileStreamA.ReadLine();

                inrow = recordin.Split(new char[] { '|' });

                // Exactly two fields per line; anything else aborts loading.
                if (inrow.Length != 2)
                {
                    FileStreamA.Close();
                    MessageBox.Show("File 'datasearch' not valid (not 2 fields per row).");
                    return true;
                }

                try
                {
                    al_term[aliase] = inrow[0];
                    al_re[aliase] = inrow[1];
                }
                catch
                {
                    FileStreamA.Close();
                    MessageBox.Show("File 'datasearch' not valid.");
                    return true;
                }

                aliase++;

                if (aliase > 299)
                {
                    // At most 300 abbreviations are kept, and later lines are ignored.
                    MessageBox.Show("Warning: Maximum number of abbreviations (300) exceeded.");
                    break;
                }

            }

            FileStreamA.Close();

            // Trimmed to the count, after which aliase becomes the last index for the loop in
            // su_zitat.
            Array.Resize(ref al_term, aliase);
            Array.Resize(ref al_re, aliase);
            aliase--;

            statlab.Text = "";
            return false;
        }


        /// <summary>
        /// Sprachdatei
        /// </summary>
        private void Transread()
        {
            // Optional language file: if data/datatrans is absent, the built-in texts stay. Line i
            // of the file, up to 50 lines, becomes txt[i].
            FileStream FileLoadA;
            StreamReader FileStreamA;
            string recordin;
            string[] inrow = new string[1];
            string[] txt = new string[50];

            if (!File.Exists("data/datatrans"))
            {
                return;
            }

            FileLoadA = new FileStream("data/datatrans", FileMode.Open);
            FileStreamA = new StreamReader(FileLoadA);

            int i = 0;
            while (FileStreamA.Peek() != -1)
            {
                recordin = FileStreamA.ReadLine();
                // Everything after the first '#' is dropped, so a line can carry a note after its
                // text; the part that is kept is trimmed.
                inrow = recordin.Split(new char[] { '#' });
                try
                {
                    txt[i] = inrow[0].Trim();
                }
                catch
                {
                    return;
                }
                i++;
                // Reading stops after 50 lines, the size of txt.
                if (i > 49)
                {
                    break;
                }
            }

            FileStreamA.Close();

            menHelp.Text = txt[1];
            menHelp1.Text = txt[2];
            Globals.txt_ueberhelp = txt[3];
            menHelp2.Text = txt[4];
            Globals.txt_ueberabout = txt[5];
            menHelp3.Text = txt[6];
            lblUeber.Text = txt[7];
            txt_allbooks = txt[8];
            cmdSearch.Text = txt[9];
            cmdbook.Text = txt[10];
            cmdprev.Text = txt[11];
            cmdnext.Text = txt[12];
            txt_nothingfound = txt[13];
            Globals.txt_kopieren = txt[14];
            txt_suche = txt[15];
            txt_statbuch = txt[16];
            txt_statvers = txt[17];
            txt_volumes = txt[18];
            txt_treffeinzahl = txt[19];
            txt_treffmehrzahl = txt[20];
            Globals.txt_schliessen = txt[21];
            Globals.txt_hilfeueber = txt[22];
            Globals.txt_hilfe = txt[23];

            return;
        }


        /// <summary>
        /// Bücherliste
        /// </summary>
        private void Booklist()
        {
            // Mode 0 tells the click handlers that the box shows the book list, where the line
            // number equals the book index.
            txtboxmodus = 0;
            rtb.Clear();

            // No passage or hit page is shown, so all navigation is disabled.
            cmddown.Enabled = false;
            cmddownmax.Enabled = false;
            cmdup.Enabled = false;
            cmdupmax.Enabled = false;
            cmdprev.Enabled = false;
            cmdnext.Enabled = false;

            lblbtitel.Text = "";
            sube = "";
            txtSearch.Text = "";

            string s;

            for (int i = 0; i <= books; i++)
            {
                s = "";
                // A book with 3 volumes and description D is listed as name (ref, 3 volumes, D);
                // books with a single volume get no volume note.
                if (bu_volumes[i] > 1) s = ", " + bu_volumes[i] + " " + txt_volumes;
                if (bu_bez[i] != "") s += ", " + bu_bez[i];
                rtb.AppendText(bu_name[i] + " (" + bu_re[i] + s + ")\n");
            }
        }


        /// <summary>
        /// Textbox Double-Click
        /// </summary>
        private void richTextBox1_DoubleClick(object sender, EventArgs e)
        {
            int index_start;
            int index_row;
            string s;
            string[] split1 = new string[3];

            // With wrapping off, GetLineFromCharIndex counts real lines, so index_row matches
            // rtb.Lines and the book index; wrapping is switched back on right after.
            rtb.WordWrap = false;
            index_start = rtb.SelectionStart;
            index_row = rtb.GetLineFromCharIndex(index_start);
            s = rtb.Lines[index_row];
            rtb.WordWrap = true;

            if (txtboxmodus == 0)
            {
                // Clicks below the last book, such as on the empty line after the final newline,
                // are ignored.
                if (index_row <= books)
                {
                    // The book's stored start citation is formatted and searched as if it had been
                    // typed.
                    sube = bu_subestart[index_row];
                    sube = subef(sube);
                    txtSearch.Text = sube;
                    su_zitat();
                }
            }

            else
            {
                if (s != "")
                {
                    // In passage or hit view only lines that begin with a bracketed reference
                    // react, and that reference, as written by zitat_format, is searched again.
                    if (s[0] == '[')
                    {
                        // The line [XY 3.5.30] text gives [XY 3.5.30 before ']', and trimming '['
                        // leaves XY 3.5.30.
                        split1 = s.Split(new char[] { ']' });
                        sube = split1[0].Trim(new char[] { '[' });
                        sube = subef(sube);
                        txtSearch.Text = sube;
                        su_zitat();
                    }
                }
            }
        }


        /// <summary>
        /// Textbox Click
        /// </summary>
        private void richTextBox1_Click(object sender, EventArgs e)
        {
            // In book-list mode a single click opens the book through the double-click logic; in
            // other modes only a double click acts.
            if (txtboxmodus == 0) richTextBox1_DoubleClick(sender, e);
        }


        /// <summary>
        /// Cursor Weg
        /// </summary>
        private void richTextBox1_Cursorweg(object sender, EventArgs e)
        {
            // Whenever the read-only box gets focus, focus goes back to the search field, so
            // typing and Enter keep going to the search.
            txtSearch.Focus();
        }


        /// <summary>
        /// Buch ausgewählt
        /// </summary>
        private void cmbBook_SelectedIndexChanged(object sender, EventArgs e)
        {
            int ind = 0;

            ind = cmbBook.SelectedIndex;

            // Index 0 is the all-books entry and the other entries are offset by one from the book
            // arrays, so buchauswahl is the book index, or -1 for no filter.
            if (ind == 0)
            {
                buchauswahl = -1;
            }
            else buchauswahl = ind - 1;
        }


        /// <summary>
        /// Button Bücherliste
        /// </summary>
        private void cmdbook_Click(object sender, EventArgs e)
        {
            Booklist();
        }


        /// <summary>
        /// Button vorherige Kapitel
        /// </summary>
        private void cmdprev_Click(object sender, EventArgs e)
        {
            // prevkap was already formatted by zitat_anzeige; it is shown in the input and opened
            // as a citation.
            if (prevkap != "")
            {
                txtboxmodus = 1;
                sube = prevkap;
                txtSearch.Text = subef(sube);
                su_zitat();
            }
        }


        /// <summary>
        /// Button nachfolgende Kapitel
        /// </summary>
        private void cmdnext_Click(object sender, EventArgs e)
        {
            if (nextkap != "")
            {
                txtboxmodus = 1;
                sube = nextkap;
                txtSearch.Text = subef(sube);
                su_zitat();
            }
        }


        /// <summary>
        ///  Button Vers eins höher, kein Bis
        /// </summary>
        private void cmdup_Click(object sender, EventArgs e)
        {
            // The same button serves both views: in passage view it loads vsube, which starts the
            // range one paragraph earlier, and in hit view it pages back 20 hits.
            if (txtboxmodus == 1)
            {
                if (vsube != "")
                {
                    sube = vsube;
                    txtSearch.Text = subef(sube);
                    su_zitat();
                }
            }
            if (txtboxmodus == 2)
            {
                offset = offset - 20;
                // su_begriff treats 0 as a new search that parses sube again, but sube no longer
                // holds the search text, so the first page is requested as -1 instead.
                if (offset == 0) offset = -1;
                su_begriff(offset);
            }
        }


        /// <summary>
        ///  Button Versteil-Anfang mit Bis
        /// </summary>
        private void cmdupmax_Click(object sender, EventArgs e)
        {
            if (txtboxmodus == 1)
            {
                if (vmsube != "")
                {
                    sube = vmsube;
                    txtSearch.Text = subef(sube);
                    su_zitat();
                }
            }
            if (txtboxmodus == 2)
            {
                // -1 shows the first page of the stored hits without searching again.
                offset = -1;
                su_begriff(offset);
            }
        }


        /// <summary>
        ///  Button Vers eins tiefer, mit Bis
        /// </summary>
        private void cmddown_Click(object sender, EventArgs e)
        {
            // In passage view nsube extends the range by one paragraph at the end; in hit view
            // this shows the next page of 20.
            if (txtboxmodus == 1)
            {
                if (nsube != "")
                {
                    sube = nsube;
                    txtSearch.Text = subef(sube);
                    su_zitat();
                }
            }
            if (txtboxmodus == 2)
            {
                offset = offset + 20;
                su_begriff(offset);
            }
        }


        /// <summary>
        ///  Button Versteil-Ende mit Bis
        /// </summary>
        private void cmddownmax_Click(object sender, EventArgs e)
        {
            // In passage view nmsube extends the range to the last paragraph of the chapter.
            if (txtboxmodus == 1)
            {
                if (nmsube != "")
                {
                    sube = nmsube;
                    txtSearch.Text = subef(sube);
                    su_zitat();
                }
            }
            if (txtboxmodus == 2)
            {
                // Start of the last page that has hits. Example: 47 hits give 46 - 6 = 40, so hits
                // 40 to 46 are shown; 40 hits give 39 - 19 = 20, so hits 20 to 39 are shown.
                offset = (treffer - 1) - (treffer - 1) % 20;
                su_begriff(offset);
            }
        }


        /// <summary>
        /// Button Buchtitel
        /// </summary>
        private void lbltitel_Click(object sender, EventArgs e)
        {
            // Only active in passage view; bsube then opens the book or volume level through
            // cmdSearch_Click, so su_primk can replace a bare book reference with its start
            // citation.
            if (txtboxmodus != 1) return;
            if ((lblbtitel.Text != "") && (bsube != ""))
            {
                txtboxmodus = 1;
                sube = bsube;
                txtSearch.Text = subef(sube);
                cmdSearch_Click(sender, e);
            }
        }


        /// <summary>
        /// Buch-Ref
        /// </summary>
        private void su_primk()
        {
            // The input is compared with spaces removed and in upper case; on an exact match with
            // a book reference it is replaced by that book's start citation, otherwise sube stays
            // as typed.
            string ori = sube;
            ori = ori.Replace(" ", "");
            ori = ori.ToUpper();

            for (int i = 0; i <= books; i++)
            {
                if (bu_re[i] == ori)
                {
                    sube = bu_subestart[i];
                    return;
                }
            }
        }


        /// <summary>
        /// Zitat suchen
        /// </summary>
        private bool su_zitat()
        {
            // Parses sube as a citation: the letters before the first digit select an
            // abbreviation, and up to four number groups are then read as volume, chapter, start
            // and end, according to the book's format in bu_struc. Returns false when there is no
            // leading text, no digit, no matching abbreviation or a number above 9999. Once an
            // abbreviation matches, it returns true and shows the passage through su_zitat_anz for
            // each book with that reference.
            string titel;
            string s;
            string rest;
            string band;
            string kap;
            string von;
            string bis;
            string filter;
            string kapref;
            int stellen;
            byte strc;          // Zitatformat
            // Holds the volume number passed to su_zitat_anz; it is 0 for formats without volumes.
            byte bis_modus;
            bool eins;
            bool ort;
            bool bis_once;

            short vonnr = 0;
            short bisnr = 0;
            short absnr;

            s = sube;
            s = s.Replace(" ", "");
            s = s.ToUpper();

            // erste Zahl suchen
            stellen = erste_nummer_pos(s);

            // Position 0 means no abbreviation comes before the number, and -1 means there is no
            // number at all; both cases are left to the word search.
            if ((stellen == 0) || (stellen == -1)) return false;

            // alphanumerische Abkürzung
            filter = s.Substring(0, stellen);
            // Apostrophes are ignored in the abbreviation, so input with or without them matches
            // the same al_term entry.
            filter = filter.Replace("'", "");

            for (int a = 0; a <= aliase; a++)
            {
                // Abkürzung gefunden
                if (filter == al_term[a])
                {
                    rest = al_re[a];
                    for (int i = 0; i <= books; i++)
                    {
                        if (rest == bu_re[i])
                        {
                            titel = bu_name[i];
                            // strc selects one of the citation formats listed at bu_struc and
                            // decides how the number groups below are read.
                            strc = bu_struc[i];

                            // eins becomes true once the input is used up, and the later steps
                            // check it before reading s again. ort marks that no paragraph was
                            // given, so the whole chapter or book is shown.
                            band = "";
                            kap = "";
                            von = "";
                            bis_once = false;       // Bis-Zeichen direkt vor dem Vers
                            eins = false;           // Ende der Eingabe erreicht
                            ort = false;            // keine Versangabe

                            // Band lesen
                            while (preg_match_0F(s[stellen]))
                            {
                                // The first group accepts 0-9 and A-F; since the input is
                                // uppercased, letters a to f directly after a number are read as
                                // part of it.
                                band = band + Convert.ToString(s[stellen]);
                                stellen++;
                                if (stellen >= s.Length)
                                {
                                    eins = true;
                                    break;
                                }
                            }

                            // bei Buch: Trennzeichen überspringen
                            if ((!eins) && (strc != 0))
                            {
                                // Separators such as '.' are skipped up to the next digit, and the
                                // second group is then read the same way as the first.
                                while (!preg_match_09(s[stellen]))
                                {
                                    stellen++;
                                    if (stellen >= s.Length)
                                    {
                                        eins = true;
                                        break;
                                    }
                                }

                                // Kapitel lesen
                                if (!eins) {
                                    while (preg_match_0F(s[stellen]))
                                    {
                                        kap = kap + Convert.ToString(s[stellen]);
                                        stellen++;
                                        if (stellen >= s.Length) { eins = true; break; }
                                    }
                                }
                            }

                            // Strc0 oder Eingabe zu Ende
                            else
                            {
                                // Reached for format 0, or when the input ends after the first
                                // group: no paragraph was given, so the start is 0 and ort asks
                                // for a whole-unit display.
                                kap = "";
                                von = "0";
                                ort = true;

                                // Strc2: keine Kapitelangabe bei Buch einfügen 
                                if (strc == 2)
                                {
                                    // Format 2: the first group is the volume. If the input stops
                                    // there, chapter 1 is used, unless the volume has rows with
                                    // chapter 0, which then take priority.
                                    try
                                    {
                                        bis_modus = Convert.ToByte(band);
                                    }
                                    catch
                                    {
                                        bis_modus = 0;
                                    }

                                    kap = "1";
                                    for (int j = 0; j <= rows; j++)
                                    {
                                        if ((rest == ro_re[j]) & (bis_modus == ro_band[j]) & (ro_kap[j] == "0"))
                                        {
                                            kap = "0";
                                            break;
                                        }
                                    }
                                }

                                // Strc3/4: Kapitel als Vers-Nr einsetzen
                                else if ((strc == 3) || (strc == 4))
                                {
                                    // Formats 3 and 4: when only a volume is given, the chapter of
                                    // the first row of that book and volume is used, since their
                                    // chapter values need not be numbers.
                                    try
                                    {
                                        bis_modus = Convert.ToByte(band);
                                    }
                                    catch
                                    {
                                        bis_modus = 0;
                                    }

                                    for (int j = 0; j <= rows; j++)
                                    {
                                        if ((rest == ro_re[j]) & (bis_modus == ro_band[j]))
                                        {
                                            try
                                            {
                                                kap = Convert.ToString(ro_kap[j]);
                                            }
                                            catch
                                            {
                                                kap = "";
                                            }
                                            break;
                                        }
                                    }
                                }
                            }

                            // Vers, Von
                            // bei Buch: auslesen
                            if ((!eins) && (strc != 0))
                            {
                                // A dash right where the paragraph would start marks the following
                                // number as an end value rather than a start; see the example
                                // below.
                                if (is_bis(s[stellen])) bis_once = true;

                                while (!preg_match_09(s[stellen]))
                                {
                                    stellen++;

                                    if (stellen >= s.Length)
                                    {
                                        bisnr = 0;
                                        eins = true;
                                        break;
                                    }
                                }
                                if (!eins)
                                {
                                    while (preg_match_09(s[stellen]))
                                    {
                                        von = von + Convert.ToString(s[stellen]);
                                        stellen++;
                                        if (stellen >= s.Length)
                                        {
                                            eins = true;
                                            break;
                                        }
                                    }
                                    // Convert.ToInt16 fails above 32767, which gives 0; values
                                    // from 10000 to 32767 are rejected by the 9999 check before
                                    // the switch.
                                    if (von != "")
                                    {
                                        try
                                        {
                                            vonnr = Convert.ToInt16(von);
                                        }
                                        catch
                                        {
                                            vonnr = 0;
                                        }
                                    }

                                    // Bis ohne Von: Vers als Bis-Wert setzen
                                    if (bis_once)
                                    {
                                        // In format 1, XY5.30-35 reads 5 as the first group and 30
                                        // as the second, then finds '-', so 35 becomes bisnr with
                                        // start 0; the switch then uses 30 as the paragraph, which
                                        // gives paragraphs 30 to 35 of unit 5.
                                        try
                                        {
                                            bisnr = Convert.ToInt16(von);
                                        }
                                        catch
                                        {
                                            bisnr = 0;
                                        }
                                        von = "0";
                                        vonnr = 0;
                                    }
                                }
                            }

                            // Strc0: bei Buch ohne Kap/Vers
                            else
                            {
                                // Format 0, or input that ended earlier: there is no separate
                                // paragraph group.
                                von = "0";
                                vonnr = 0;
                                ort = true;
                            }

                            // bis bei Buch
                            if ((!eins) && (!bis_once))
                            {
                                // Regular end value: a dash and digits after the start number give
                                // bisnr, so XY3.5.30-35 gives start 30 and end 35; a dash at the
                                // very end leaves bisnr at 0.
                                if (is_bis(s[stellen]))
                                {
                                    stellen++;
                                    if (stellen < s.Length)
                                    {
                                        bis = "";
                                        while (preg_match_09(s[stellen]))
                                        {
                                            bis = bis + Convert.ToString(s[stellen]);
                                            stellen++;
                                            if (stellen >= s.Length)
                                            {
                                                eins = true;
                                                break;
                                            }
                                        }
                                        if (bis != "")
                                        {
                                            try
                                            {
                                                bisnr = Convert.ToInt16(bis);
                                            }
                                            catch
                                            {
                                                bisnr = 0;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        bisnr = 0;
                                        eins = true;
                                    }
                                }
                            }

                            // wenn ein Wert zu hoch, Abbruch
                            if ((vonnr > 9999) || (bisnr > 9999)) return false;

                            // Werte verarbeiten
                            switch (strc)
                            {
                                // Format 1: the first group is the chapter value and the second is
                                // the paragraph, with no volume. If no paragraph is given, the end
                                // becomes the chapter's highest paragraph, so the whole chapter is
                                // shown.
                                case (1):
                                    bis_modus = 0;
                                    kapref = band;
                                    if (kap == "") kap = "0";
                                    try
                                    {
                                        absnr = Convert.ToInt16(kap);
                                    }
                                    catch
                                    {
                                        absnr = 0;
                                    }
                                    if ((kap == "0") && (bisnr == 0) && (ort))
                                    {
                                        bisnr = maxbis(rest, 0, kapref);
                                    }
                                    break;
                                // Formats 2 to 4 are handled alike: first group volume, second
                                // chapter, third paragraph; with nothing after the chapter, the
                                // range runs up to maxbis, so the whole chapter is shown.
                                case (2):
                                    try
                                    {
                                        bis_modus = Convert.ToByte(band);
                                    }
                                    catch
                                    {
                                        bis_modus = 0;
                                    }
                                    kapref = kap;
                                    absnr = vonnr;
                                    if ((vonnr == 0) && (bisnr == 0) && (ort))
                                    {
                                        bisnr = maxbis(rest, bis_modus, kapref);
                                    }
                                    break;
                                case (3):
                                    try
                                    {
                                        bis_modus = Convert.ToByte(band);
                                    }
                                    catch
                                    {
                                        bis_modus = 0;
                                    }
                                    kapref = kap;
                                    absnr = vonnr;
                                    if ((vonnr == 0) && (bisnr == 0) && (ort))
                                    {
                                        bisnr = maxbis(rest, bis_modus, kapref);
                                    }
                                    break;
                                case (4):
                                    try
                                    {
                                        bis_modus = Convert.ToByte(band);
                                    }
                                    catch
                                    {
                                        bis_modus = 0;
                                    }
                                    kapref = kap;
                                    absnr = vonnr;
                                    if ((vonnr == 0) && (bisnr == 0) && (ort))
                                    {
                                        bisnr = maxbis(rest, bis_modus, kapref);
                                    }
                                    break;
                                // Format 5 is read like format 1, but the whole-chapter test uses
                                // the converted paragraph, so a second group that does not convert
                                // also counts as empty.
                                case (5):
                                    bis_modus = 0;
                                    kapref = band;
                                    if (kap == "") kap = "0";
                                    try
                                    {
                                        absnr = Convert.ToInt16(kap);
                                    }
                                    catch
                                    {
                                        absnr = 0;
                                    }
                                    if ((absnr == 0) && (bisnr == 0) && (ort))
                                    {
                                        bisnr = maxbis(rest, 0, kapref);
                                    }
                                    break;
                                // Format 0 and any unlisted value: the first group is the
                                // paragraph number itself, with chapter 0 and volume 0; a dash
                                // range read above still applies.
                                default:
                                    bis_modus = 0;
                                    kapref = "0";
                                    try
                                    {
                                        absnr = Convert.ToInt16(band);
                                    }
                                    catch
                                    {
                                        absnr = 0;
                                    }
                                    break;
                            }

                            // Each call clears the text box and draws the passage again.
                            su_zitat_anz(rest, bis_modus, kapref, absnr, bisnr, strc, titel);
                        }
                    }
                    // Returns true as soon as the abbreviation matched, even if no book carries
                    // its reference, so cmdSearch_Click does not fall back to the word search.
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Suche nach Begriff
        /// </summary>
        private void su_begriff(int ofs)
        {
            // Word search and paging. With ofs 0 it parses sube into terms, scans all verse rows
            // and stores the matching row indexes in sutreffer; any other value only renders the
            // page of 20 hits that starts at ofs, with -1 standing for the first page. Each hit
            // shown gets '|' markers around its terms for highlighting.
            string s;
            string sutext = "";
            bool oba;
            bool einzahl = false;
            int i, sti;
            byte strc;
            string[] ba = new string[150];

            // Set even when nothing is found, so the arrow buttons act on hit pages.
            txtboxmodus = 2;

            anzeige = "";
            offset = ofs;
            rtb.Clear();

            // Suchbegriffe
            if (ofs == 0)
            {
                sube = sube.Trim();
                // Input shorter than 4 characters after trimming is not searched; with anzeige
                // empty, sube_anzeige shows the not-found message.
                if ((sube == "") || (sube.Length < 4))
                {
                    sube_anzeige(0, 0);
                    return;
                }

                suteil.Clear();
                suminus.Clear();

                // Anführungszeichen-Suchbegriffe
                if (sube.IndexOf("\"") != -1)
                {
                    // Splitting on quotes alternates outside and inside parts: a "bc de" f gives
                    // 'a ', 'bc de' and ' f', so the odd-indexed pieces are phrases, added whole
                    // if longer than 2 characters, and the rest is joined again for the word
                    // split.
                    ba = sube.Split(new char[] { '"' });
                    sube = "";
                    oba = false;
                    einzahl = false;
                    for (int j = 0; j < ba.Length; j++)
                    {
                        if (oba)
                        {
                            if (ba[j].Length > 2)
                            {
                                suteil.Add(ba[j].ToLower());
                                einzahl = true;
                            }

                        }
                        else
                        {
                            sube += ba[j];
                        }
                        oba = !oba;
                    }

                }

                // restliche Begriffe
                ba = sube.Split(new char[] { ' ' });
                oba = false;
                int j2 = 0;
                while (j2 < ba.Length)
                {
                    // The rest of the text is split at spaces: words under 3 characters are
                    // ignored, and a leading '-' moves the word without its dash to the exclusion
                    // list, so -xyz excludes xyz.
                    ba[j2] = ba[j2].Trim();
                    if (ba[j2].Length < 3)
                    {

                    }
                    else
                    {
                        if (ba[j2][0] != '-')
                        {
                            suteil.Add(ba[j2].ToLower());
                            oba = true;
                        }
                        else
                        {
                            s = ba[j2].Substring(1);
                            suminus.Add(s.ToLower());
                        }
                    }
                    j2++;
                }


                // Without any positive word or phrase nothing is searched, so a query made only of
                // exclusions shows the not-found message.
                if ((!oba) && (!einzahl))
                {
                    sube_anzeige(0, 0);
                    return;
                }

                // Suchwörter nach Länge sortieren (längere vorne)
                if (suteil.Count > 1)
                {
                    // Bubble sort by descending length. Longer terms are marked first, so
                    // such_marker skips a shorter term that lies inside one already marked, and
                    // markers never nest.
                    oba = true;
                    while (oba)
                    {
                        oba = false;
                        for (int j = 0; j < suteil.Count - 1; j++)
                        {
                            if (suteil[j].Length < suteil[j + 1].Length)
                            {
                                s = suteil[j];
                                suteil[j] = suteil[j + 1];
                                suteil[j + 1] = s;
                                oba = true;
                            }
                        }
                    }
                }

            }

            statusleiste(txt_suche);

            // Index + Filter
            if (ofs == 0)
            {
                sutreffer.Clear();

                offset = 0;

                for (int z = 0 + offset; z <= rows; z++)
                {
                    // Heading rows and rows with paragraph 0 are never hits.
                    if ((ro_titel[z] != 0) || (ro_abs[z] == 0)) { continue; }

                    // With a book chosen in the box, only rows with that book reference are
                    // checked.
                    if ((buchauswahl != -1) && (ro_re[z] != bu_re[buchauswahl])) { continue; }

                    s = ro_text[z].ToLower();

                    oba = true;
                    // Matching is a plain lowercase substring test: every term must occur
                    // somewhere, not necessarily as a whole word, and no excluded term may occur.
                    for (int j = 0; j < suteil.Count; j++)
                    {
                        if (s.IndexOf(suteil[j]) == -1)
                        {
                            oba = false;
                            break;
                        }
                    }

                    if (suminus.Count > 0)
                    {
                        for (int j = 0; j < suminus.Count; j++)
                        {
                            if (s.IndexOf(suminus[j]) != -1)
                            {
                                oba = false;
                                break;
                            }
                        }
                    }

                    if (oba) sutreffer.Add(z);
                }
            }


            // Aufbereiten
            if (ofs == -1)
            {
                // -1 means the first page of the stored hits; it becomes 0 only here, after the
                // new-search branches above were skipped.
                ofs = 0;
                offset = 0;
            }
            i = ofs;
            for (int z = 0; z < 20; z++)
            {
                if (i >= sutreffer.Count) { break; }

                sti = sutreffer[i];

                // sumarker starts as the lowercase text and is updated by such_marker; s is
                // refreshed after each term, so later terms see positions shifted by the inserted
                // markers.
                s = ro_text[sti].ToLower();
                sutext = ro_text[sti];
                sumarker = s;

                for (int j = 0; j < suteil.Count; j++)
                {
                    sutext = such_marker(s, sutext, suteil[j]);
                    s = sutext.ToLower();
                }

                if (sutext != "")
                {
                    // Looks up the citation format of the hit's book, or 0 if its reference is not
                    // in the book table.
                    strc = 0;
                    for (int j = 0; j <= books; j++)
                    {
                        if (bu_re[j] == ro_re[sti])
                        {
                            strc = bu_struc[j];
                            break;
                        }
                    }

                    // Mode 1 adds a blank line after each hit.
                    zitat_buff(ro_re[sti], ro_band[sti], ro_kap[sti], ro_abs[sti], ro_titel[sti], sutext, strc, 1);
                }

                i++;
            }

            statusleiste("");

            // treffer and the paging buttons are set from the total hit count.
            sube_anzeige(sutreffer.Count, ofs);
        }


        /// <summary>
        /// Suchmarker mit |
        /// </summary>
        private string such_marker(string s, string sutext, string filter)
        {
            int p;
            int oc;

            // Inserts '|' before and after each occurrence of filter in sutext. p indexes s, which
            // gets no markers during this call, while oc counts the markers added so far, so p +
            // oc is the same position in sutext and sumarker.
            p = 0;
            oc = 0;
            while (p < s.Length)
            {
                p = s.IndexOf(filter, p);
                if (p == -1)
                {
                    break;
                }

                // An occurrence that starts inside a span already filled with '|' for a longer
                // term is skipped.
                if (sumarker[p + oc] == '|')
                {
                    p = p + filter.Length;
                }
                else
                {
                    sutext = sutext.Insert(p + oc, "|");
                    sumarker = sumarker.Insert(p + oc, "|");

                    // Example: s "und gott sprach", filter "gott". p is 4, so the first marker
                    // goes at 4. p then becomes 4+4 = 8, the second marker goes at p+oc = 9, and
                    // the result is "und |gott| sprach" with oc 2.
                    int y1 = p + oc;
                    oc++;
                    p = p + filter.Length;
                    sutext = sutext.Insert(p + oc, "|");
                    sumarker = sumarker.Insert(p + oc, "|");
                    int y2 = p + oc;
                    oc++;

                    // The whole marked span, markers included, is filled with '|' in sumarker
                    // (positions 4 to 9 in the example), so later terms see it as taken.
                    char[] fillmark = sumarker.ToCharArray();
                    for (int y = y1; y <= y2; y++) fillmark[y] = '|';
                    sumarker = new String(fillmark);
                }

            }

            return sutext;
        }


        /// <summary>
        /// Suchergebnis in rtb nach unten anzeigen und färben
        /// </summary>
        private void sube_anzeige(int treff, int offs)
        {
            // Renders anzeige for the word search: sets the hit label and paging buttons, then
            // alternates the normal and light pink background at each '|', so the marked terms are
            // highlighted.
            int j, o;
            string[] z = new string[1000];

            cmddown.Enabled = false;
            cmddownmax.Enabled = false;
            cmdup.Enabled = false;
            cmdupmax.Enabled = false;
            cmdprev.Enabled = false;
            cmdnext.Enabled = false;

            // Kein Ergebnis
            if (anzeige == "")
            {
                lblbtitel.Text = "";
                rtb.AppendText(txt_nothingfound);
            }

            else
            {
                txtboxmodus = 2;

                // Anzahl Treffer
                if (treff == 1)
                {
                    lblbtitel.Text = "1 " + txt_treffeinzahl;
                }
                else
                {
                    if (treff > 20)
                    {
                        // With 47 hits and a page starting at 40, j = 60 is capped to 47, and the
                        // label reads 47 hits (40-47).
                        j = offset + 20;
                        if (j > treff) j = treff;
                        lblbtitel.Text = treff + " " + txt_treffmehrzahl + " (" + offs + "-" + j + ")";
                    }
                    else
                    {
                        lblbtitel.Text = treff + " " + txt_treffmehrzahl;
                    }
                }

                treffer = treff;

                // Buttons
                if (treff > 20)
                {
                    // Down is possible while another page follows, and up from the second page on:
                    // with 47 hits, offs 20 enables both, while offs 40 enables only the up
                    // buttons.
                    if (offs < treff - 20)
                    {
                        cmddown.Enabled = true;
                        cmddownmax.Enabled = true;
                    }
                    if (offs >= 20)
                    {
                        cmdup.Enabled = true;
                        cmdupmax.Enabled = true;
                    }
                }

                // Anzeige
                anzeige = anzeige.TrimEnd(new char[] { '\n' });
                // The pieces alternate: even indexes are plain text, and odd indexes were between
                // a pair of markers.
                z = anzeige.Split(new char[] { '|' });
                bool oba = false;

                for (int i = 0; i < z.Length; i++)
                {
                    if (oba)
                    {
                        o = rtb.TextLength;
                        rtb.AppendText(z[i]);
                        rtb.Select(o, z[i].Length);
                        rtb.SelectionBackColor = System.Drawing.Color.LightPink;

                    }
                    else
                    {
                        o = rtb.TextLength;
                        rtb.AppendText(z[i]);
                        rtb.Select(o, z[i].Length);
                        rtb.SelectionBackColor = rtb.BackColor;
                    }

                    oba = !oba;
                }


                // Clears the selection left by the colouring and returns focus to the search
                // field.
                rtb.Select(0, 0);
                txtSearch.Focus();
            }
        }


        /// <summary>
        /// Zitat anzeigen
        /// </summary>
        private void su_zitat_anz(string re, byte band, string kap, short abs, short bisnr, int strc, string titel)
        {
            // Collects the rows of one citation into anzeige and passes the result to
            // zitat_anzeige. A single paragraph is looked up when bisnr is 0 or not above abs;
            // otherwise the first row of the chapter within the range is found and the following
            // rows are added in file order.
            int i = 0;
            bool ein = false;
            anzeige = "";
            rtb.Clear();

            // An end that is not above the start means a single paragraph, so 30-25 shows only 30.
            if (bisnr <= abs) bisnr = 0;
            // su_zitat uppercased the input, so the chapter is lowercased here; stored chapter
            // values match only in that form.
            kap = kap.ToLower();

            if (bisnr == 0)
            {
                // Single paragraph: heading rows are excluded.
                for (i = 0; i <= rows; i++)
                {
                    if ((re == ro_re[i]) & (band == ro_band[i]) & (kap == ro_kap[i]) & (abs == ro_abs[i]) & (ro_titel[i] == 0))
                    {
                        ein = true;
                        break;
                    }
                }
            }
            else
            {
                // Range: the first row of the chapter whose paragraph lies in the range, headings
                // included.
                for (i = 0; i <= rows; i++)
                {
                    if ((re == ro_re[i]) & (band == ro_band[i]) & (kap == ro_kap[i]) & (ro_abs[i] >= abs) & (ro_abs[i] <= bisnr))
                    {
                        ein = true;
                        break;
                    }
                }
            }

            if (ein)
            {
                if (bisnr == 0)
                {
                    zitat_buff(ro_re[i], ro_band[i], ro_kap[i], ro_abs[i], ro_titel[i], ro_text[i], strc, 0);
                }
                else
                {
                    // Rows are appended until the paragraph passes bisnr or the reference, volume
                    // or chapter changes, so a range ends at the chapter boundary.
                    while (i <= rows)
                    {
                        zitat_buff(ro_re[i], ro_band[i], ro_kap[i], ro_abs[i], ro_titel[i], ro_text[i], strc, 0);
                        i++;
                        if (i <= rows)
                        {
                            if (ro_abs[i] > bisnr)
                            {
                                break;
                            }
                            if ((ro_kap[i - 1] != ro_kap[i]) || (ro_band[i] != ro_band[i - 1]) || (ro_re[i] != ro_re[i - 1]))
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // Called even when nothing matched; zitat_anzeige then shows the not-found text but
            // still sets up navigation.
            zitat_anzeige(re, band, kap, abs, bisnr, strc, titel);
        }


        /// <summary>
        /// Zähler MaxBis
        /// </summary>
        private short maxbis(string re, byte band, string kap)
        {
            // Returns the highest paragraph number among the rows of the given reference, volume
            // and chapter, or 9998 if there is none; 9998 stays below the 9999 limit in su_zitat,
            // so a generated range ending in -9998 parses again.
            short bis = 0;

            for (int i = 0; i <= rows; i++)
            {
                if ((re == ro_re[i]) & (band == ro_band[i]) & (kap == ro_kap[i]))
                {
                    if (ro_abs[i] > bis) bis = ro_abs[i];
                }
            }

            if (bis == 0) bis = 9998;

            return bis;
        }


        /// <summary>
        /// Zitat-Puffer
        /// </summary>
        private void zitat_buff(string re, byte band, string kap, short abs, byte titel, string text, int strc, byte mode)
        {
            // Überschrift
            if (titel == 1)
            {
                // Headings follow a blank line: if the text so far does not already end in two
                // newlines, one is added. The heading is wrapped in '|' so it is drawn bold in
                // passage view.
                if ((anzeige != "") && (anzeige.Length > 1))
                {
                    if (anzeige[anzeige.Length - 2] != '\n')
                    {
                        anzeige = anzeige + "\n";
                    }
                }
                anzeige = anzeige + "|" + text + "|\n\n";
            }

            // Referenz
            else
            {
                // Verse rows get their bracketed reference, which is empty for paragraph 0,
                // followed by the text.
                anzeige = anzeige + zitat_format(re, band, kap, abs, strc, mode);
                if (abs != 0) anzeige = anzeige + " ";

                anzeige = anzeige + text + "\n";
                // Mode 1, used for search hits, separates entries with a blank line.
                if (mode == 1) anzeige = anzeige + "\n";
            }
        }


        /// <summary>
        /// Zitatreferenzformat
        /// </summary>
        private string zitat_format(string re, byte band, string kap, short abs, int strc, byte mode)
        {
            string s;

            // Builds the bracketed reference shown before a verse: format 2 with reference XY,
            // volume 3, chapter 5 and paragraph 30 gives [XY 3.5.30]. As a side effect, sube is
            // set to the same reference without the space.
            if (abs == 0) return "";

            sube = re;
            s = "[" + re + " ";

            // Format 0 and unlisted values show only the paragraph; formats 1 and 5 add the
            // chapter, and formats 2 to 4 add volume and chapter.
            switch (strc)
            {
                case (0):
                    sube = sube + abs;
                    break;
                case (1):
                    s = s + kap + ".";
                    sube = re + kap + "." + abs;
                    break;
                case (2):
                    s = s + band + "." + kap + ".";
                    sube = re + band + "." + kap + "." + abs;
                    break;
                case (3):
                    s = s + band + "." + kap + ".";
                    sube = re + band + "." + kap + "." + abs;
                    break;
                case (4):
                    s = s + band + "." + kap + ".";
                    sube = re + band + "." + kap + "." + abs;
                    break;
                case (5):
                    s = s + kap + ".";
                    sube = re + kap + "." + abs;
                    break;
            }

            s = s + abs + "]";
            return s;
        }


        /// <summary>
        ///  Vers anzeigen
        /// </summary>
        private void zitat_anzeige(string re, byte band, string kap, short abs, short bisnr, int strc, string titel)
        {
            // Shows the passage collected in anzeige and prepares the navigation state: the range
            // strings for the arrow buttons, the previous and next chapter citations, the book
            // citation for the title label, and which buttons are enabled.
            short j = 0;
            string ts;
            byte d;
            int kapnr = 0;
            int di = 0;
            bool zb = false;
            bool mehr = false;
            string[] tsa = new string[100];

            cmddown.Enabled = false;
            cmddownmax.Enabled = false;
            cmdup.Enabled = false;
            cmdupmax.Enabled = false;
            cmdprev.Enabled = false;
            cmdnext.Enabled = false;
            lblbtitel.Text = "";

            txtboxmodus = 1;

            // Navigation is still prepared when nothing was found.
            if (anzeige == "")
            {
                rtb.AppendText(txt_nothingfound);
            }

            // Buchreferenz
            sube = re + abs;
            // These defaults cover format 0, where only the paragraph follows the reference;
            // formats 1 to 5 overwrite them below.
            bsube = re;
            vmsube = re + "0";
            j = abs;
            if (bisnr != 0) j = bisnr;
            // j is the end of the shown range, so down extends it by one: with abs 30 and bisnr 35
            // in format 0, nsube is XY30-36.
            nsube = re + abs + "-" + (j + 1);
            nmsube = re + abs + "-" + maxbis(re, 0, "0");
            if (abs > 0) vsube = re + (abs - 1);
            else vsube = "";

            // Strc1
            if ((strc == 1) || (strc == 5))
            {
                sube = re + kap;
                bsube = re;
                vmsube = re + kap + ".0";
                j = abs;
                if (bisnr != 0) j = bisnr;
                nsube = re + kap + "." + abs + "-" + (j + 1);
                nmsube = re + kap + "." + abs + "-" + maxbis(re, 0, kap);
                if (abs > 0) vsube = re + kap + "." + (abs - 1);
                else vsube = "";
            }

            // Strc2, 3 oder 4
            if ((strc > 1) && (strc < 5))
            {
                // For format 2 with reference XY, volume 3, chapter 5 and paragraphs 30 to 35:
                // sube is XY3.5, bsube XY3, nsube XY3.5.30-36, nmsube ends with the chapter's
                // maxbis, and the -35 suffix added below makes vsube XY3.5.29-35 and vmsube
                // XY3.5.0-35.
                sube = re + band + "." + kap;
                bsube = re + band;
                vmsube = re + band + "." + kap + ".0";
                j = abs;
                if (bisnr != 0) j = bisnr;
                nsube = re + band + "." + kap + "." + abs + "-" + (j + 1);
                nmsube = re + band + "." + kap + "." + abs + "-" + maxbis(re, band, kap);
                if (abs > 0) vsube = re + band + "." + kap + "." + (abs - 1);
                else vsube = "";
            }

            j = abs;
            if (bisnr != 0) j = bisnr;
            // The up strings keep the current end and move the start, either one paragraph back or
            // to 0 for the beginning of the chapter.
            vsube = vsube + "-" + j;
            vmsube = vmsube + "-" + j;

            // Vorheriges Kapitel
            prevkap = "";
            ts = "";
            d = band;
            try
            {
                // Chapter values that are not numbers give kapnr 0, so formats 0 to 2 then have no
                // previous chapter.
                kapnr = Convert.ToInt32(kap);
            }
            catch
            {
                kapnr = 0;
            }

            // Formats 3 to 5 take the neighbour from the row order: the row before the first row
            // of this chapter gives the previous chapter, and for format 4 also its volume.
            if ((kapnr > 0) || (strc == 3) || (strc == 4) || (strc == 5))
            {
                // wenn Vers-Nummern statt Kapitel-Nr verwendet werden, Vers vorher suchen
                if ((strc == 3) || (strc == 4) || (strc == 5))
                {
                    di = 0;
                    for (int i = 0; i <= rows; i++)
                    {
                        if ((re == ro_re[i]) & (band == ro_band[i]) & (kap == ro_kap[i]))
                        {
                            di = i;
                            break;
                        }
                    }
                    // di 0 means not found, or the very first row; ts then stays empty.
                    if (di > 0)
                    {
                        di--;
                        ts = ro_kap[di];
                        if (strc == 4) d = ro_band[di];
                    }

                }
                else
                {
                    try
                    {
                        // Numeric chapters simply count down, so 5 gives 4.
                        ts = Convert.ToString(kapnr - 1);
                    }
                    catch
                    {
                        ts = "";
                    }
                }
                // The neighbour is accepted only if a non-heading row with that reference, volume
                // and chapter exists; the citation is built like sube above and formatted for the
                // input.
                for (int i = 0; i <= rows; i++)
                {
                    if ((re == ro_re[i]) & (d == ro_band[i]) & (ts == ro_kap[i]) & (ro_titel[i] == 0))
                    {
                        if ((strc == 1) || (strc == 5))
                        {
                            sube = re + ts;
                        }
                        else
                        {
                            sube = re + d + "." + ts;
                        }

                        prevkap = subef(sube);
                    }
                }
            }

            // Nachfolgendes Kapitel
            nextkap = "";
            ts = "";
            d = band;
            if ((strc == 3) || (strc == 4) || (strc == 5))
            {
                di = 0;
                // Scanning backwards finds the last row of the current chapter, and the row after
                // it names the next chapter; a chapter that ends on the final row has no
                // successor.
                for (int i = rows; i > 0; i--)
                {
                    if ((re == ro_re[i]) & (band == ro_band[i]) & (kap == ro_kap[i]))
                    {
                        di = i;
                        break;
                    }
                }
                if ((di > 0) & (di < rows))
                {
                    di++;
                    ts = ro_kap[di];
                    if (strc == 4) d = ro_band[di];
                }
            }
            else
            {
                try
                {
                    // Numeric chapters count up, so 5 gives 6; this also runs when kapnr is 0.
                    ts = Convert.ToString(kapnr + 1);
                }
                catch
                {
                    ts = "";
                }
            }
            for (int i = 0; i <= rows; i++)
            {
                if ((re == ro_re[i]) & (d == ro_band[i]) & (ts == ro_kap[i]) & (ro_titel[i] == 0))
                {
                    if ((strc == 1) || (strc == 5))
                    {
                        sube = re + ts;
                    }
                    else
                    {
                        sube = re + d + "." + ts;
                    }
                    nextkap = subef(sube);
                }
            }


            // Versnavigation
            di = 0;
            // Up is enabled only if paragraph abs - 1 exists in the same chapter.
            if (abs > 0)
            {
                j = (short)(abs - 1);
                mehr = false;
                for (int i = 0; i <= rows; i++)
                {
                    if ((re == ro_re[i]) & (band == ro_band[i]) & (kap == ro_kap[i]) & (j == ro_abs[i]))
                    {
                        mehr = true;
                        di = i;
                        break;
                    }
                }
                if (mehr)
                {
                    cmdup.Enabled = true;
                    cmdupmax.Enabled = true;
                }
            }

            // Down is enabled if the paragraph after the shown end exists, such as 36 when 30 to
            // 35 are shown.
            j = (short)(abs + 1);
            if (bisnr > 0) j = (short)(bisnr + 1);
            mehr = false;
            for (int i = 0; i <= rows; i++)
            {
                if ((re == ro_re[i]) && (band == ro_band[i]) && (kap == ro_kap[i]) && (j == ro_abs[i]))
                {
                    mehr = true;
                    di = i;
                    break;
                }
            }

            if (mehr)
            {
                cmddown.Enabled = true;
                cmddownmax.Enabled = true;
            }

            if (nextkap != "") cmdnext.Enabled = true;
            if (prevkap != "") cmdprev.Enabled = true;

            // Zitat
            lblbtitel.Text = titel;
            // Trailing newlines are removed before rendering.
            anzeige = anzeige.TrimEnd(new char[] { '\n' });

            // Pieces between '|' pairs, here the headings, are written bold by switching
            // SelectionFont before and after appending them.
            if (anzeige.IndexOf('|') != -1)
            {
                tsa = anzeige.Split(new char[] { '|' });
                zb = false;
                for (int i = 0; i < tsa.Length; i++)
                {
                    if (zb)
                    {
                        rtb.SelectionFont = new System.Drawing.Font(rtb.Font, FontStyle.Bold);
                        rtb.AppendText(tsa[i]);
                        rtb.SelectionFont = new System.Drawing.Font(rtb.Font, FontStyle.Regular);

                    }
                    else
                    {
                        rtb.AppendText(tsa[i]);
                    }

                    zb = !zb;
                }

            }
            else
            {
                rtb.AppendText(anzeige);
            }

            // Scrolls back to the top, so a long passage is read from its beginning.
            txtSearch.Focus();
            rtb.SelectionStart = 0;
            rtb.ScrollToCaret();
        }


        /// <summary>
        /// StringFormat
        /// </summary>
        private string subef(string su)
        {
            // Formats a citation for the input field: trims it, turns '|' into spaces and inserts
            // a space before the first digit, so XY3.5 becomes XY 3.5; input that starts with a
            // digit or is already spaced is unchanged. su_zitat removes spaces again, so this does
            // not affect parsing.
            int ps = 0;

            su = su.Trim();
            su = su.Replace('|', ' ');

            ps = erste_nummer_pos(su);
            if (ps != -1)
            {
                if (ps > 0)
                {
                    if (su[ps - 1] != ' ')
                    {
                        su = su.Substring(0, ps) + " " + su.Substring(ps, su.Length - ps);
                    }
                }
            }

            return su;
        }


        /// <summary>
        /// Menu Ende
        /// </summary>
        private void menHelp3_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Menü Help
        /// </summary>
        private void menHelp1_Click(object sender, EventArgs e)
        {
            // Both dialogs are modal.
            Help with = new Help();
            with.ShowDialog();
        }


        /// <summary>
        /// Menü Über
        /// </summary>
        private void menHelp2_Click(object sender, EventArgs e)
        {
            About with = new About();
            with.ShowDialog();
        }


        /// <summary>
        /// Hilfsroutine: Gibt true, falls int im String vorhanden
        /// </summary>
        bool string_numeric(string str)
        {
            // True if any character is a digit; cmdSearch_Click uses this to decide whether to try
            // a citation.
            for (int i = 0; i < str.Length; i++)
                if (char.IsDigit(str[i]))
                    return true;

            return false;
        }


        /// <summary>
        /// Hilfsroutine: Gibt die Stelle der ersten Zahl des Strings
        /// </summary>
        int erste_nummer_pos(string str)
        {
            // Returns the index of the first digit or -1; su_zitat uses it as the length of the
            // abbreviation.
            for (int i = 0; i < str.Length; i++)
            {
                if (char.IsDigit(str[i])) return i;
            }
            return -1;
        }


        /// <summary>
        /// Hilfsroutine: Gibt true, falls char in [09] vorhanden
        /// </summary>
        bool preg_match_09(char c)
        {
            if (char.IsDigit(c)) return true;
            else return false;
        }


        /// <summary>
        /// Hilfsroutine: Gibt true, falls char in [0-9a-f] vorhanden
        /// </summary>
        bool preg_match_0F(char c)
        {
            // Accepts digits and a to f in either case.
            if (preg_match_09(c)) return true;

            c = char.ToLower(c);
            switch (c)
            {
                case 'a': return true;
                case 'b': return true;
                case 'c': return true;
                case 'd': return true;
                case 'e': return true;
                case 'f': return true;
            }

            return false;
        }


        /// <summary>
        /// Hilfsroutine: Gibt true, falls char ein Bindestrich ist
        /// </summary>
        bool is_bis(char c)
        {
            if (c == '-') return true;
            else return false;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Standard disposal of the component container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout; it also wires the event handlers, such as rtb's GotFocus to
        /// richTextBox1_Cursorweg, and makes cmdSearch the AcceptButton, so Enter in the search
        /// field starts a search.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.lblUeber = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.cmbBook = new System.Windows.Forms.ComboBox();
            this.cmdSearch = new System.Windows.Forms.Button();
            this.rtb = new System.Windows.Forms.RichTextBox();
            this.cmdbook = new System.Windows.Forms.Button();
            this.cmdprev = new System.Windows.Forms.Button();
            this.cmdnext = new System.Windows.Forms.Button();
            this.stat = new System.Windows.Forms.StatusStrip();
            this.statlab = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblbtitel = new System.Windows.Forms.Label();
            this.cmdup = new System.Windows.Forms.Button();
            this.cmdupmax = new System.Windows.Forms.Button();
            this.cmddown = new System.Windows.Forms.Button();
            this.cmddownmax = new System.Windows.Forms.Button();
            this.menu = new System.Windows.Forms.MenuStrip();
            this.menHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menHelp1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menHelp2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menHelp3 = new System.Windows.Forms.ToolStripMenuItem();
            this.stat.SuspendLayout();
            this.menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUeber
            // 
            this.lblUeber.AutoSize = true;
            this.lblUeber.Location = new System.Drawing.Point(12, 33);
            this.lblUeber.Name = "lblUeber";
            this.lblUeber.Size = new System.Drawing.Size(108, 13);
            this.lblUeber.TabIndex = 0;
            this.lblUeber.Text = "Search verse or word";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(15, 49);
            this.txtSearch.MaxLength = 150;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(195, 20);
            this.txtSearch.TabIndex = 1;
            // 
            // cmbBook
            // 
            this.cmbBook.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.cmbBook.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBook.FormattingEnabled = true;
            this.cmbBook.Location = new System.Drawing.Point(216, 48);
            this.cmbBook.Name = "cmbBook";
            this.cmbBook.Size = new System.Drawing.Size(214, 21);
            this.cmbBook.TabIndex = 2;
            this.cmbBook.SelectedIndexChanged += new System.EventHandler(this.cmbBook_SelectedIndexChanged);
            // 
            // cmdSearch
            // 
            this.cmdSearch.Location = new System.Drawing.Point(436, 46);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(102, 23);
            this.cmdSearch.TabIndex = 3;
            this.cmdSearch.Text = "&Search";
            this.cmdSearch.UseVisualStyleBackColor = true;
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // rtb
            // 
            this.rtb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtb.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.rtb.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtb.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtb.Location = new System.Drawing.Point(16, 109);
            this.rtb.Name = "rtb";
            this.rtb.ReadOnly = true;
            this.rtb.Size = new System.Drawing.Size(696, 427);
            this.rtb.TabIndex = 7;
            this.rtb.TabStop = false;
            this.rtb.Text = "";
            this.rtb.DoubleClick += new System.EventHandler(this.richTextBox1_DoubleClick);
            this.rtb.Click += new System.EventHandler(this.richTextBox1_Click);
            this.rtb.GotFocus += new System.EventHandler(this.richTextBox1_Cursorweg);
            // 
            // cmdbook
            // 
            this.cmdbook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdbook.Location = new System.Drawing.Point(601, 46);
            this.cmdbook.Name = "cmdbook";
            this.cmdbook.Size = new System.Drawing.Size(110, 23);
            this.cmdbook.TabIndex = 4;
            this.cmdbook.Text = "&Book list";
            this.cmdbook.UseVisualStyleBackColor = true;
            this.cmdbook.Click += new System.EventHandler(this.cmdbook_Click);
            // 
            // cmdprev
            // 
            this.cmdprev.Enabled = false;
            this.cmdprev.Location = new System.Drawing.Point(216, 75);
            this.cmdprev.Name = "cmdprev";
            this.cmdprev.Size = new System.Drawing.Size(104, 23);
            this.cmdprev.TabIndex = 5;
            this.cmdprev.Text = "&Previous chapter";
            this.cmdprev.UseVisualStyleBackColor = true;
            this.cmdprev.Click += new System.EventHandler(this.cmdprev_Click);
            // 
            // cmdnext
            // 
            this.cmdnext.Enabled = false;
            this.cmdnext.Location = new System.Drawing.Point(326, 75);
            this.cmdnext.Name = "cmdnext";
            this.cmdnext.Size = new System.Drawing.Size(104, 23);
            this.cmdnext.TabIndex = 6;
            this.cmdnext.Text = "&Next chapter";
            this.cmdnext.UseVisualStyleBackColor = true;
            this.cmdnext.Click += new System.EventHandler(this.cmdnext_Click);
            // 
            // stat
            // 
            this.stat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statlab});
            this.stat.Location = new System.Drawing.Point(0, 539);
            this.stat.Name = "stat";
            this.stat.Size = new System.Drawing.Size(724, 22);
            this.stat.TabIndex = 8;
            this.stat.Text = "s";
            // 
            // statlab
            // 
            this.statlab.Name = "statlab";
            this.statlab.Size = new System.Drawing.Size(0, 17);
            // 
            // lblbtitel
            // 
            this.lblbtitel.AutoSize = true;
            this.lblbtitel.Location = new System.Drawing.Point(12, 80);
            this.lblbtitel.Name = "lblbtitel";
            this.lblbtitel.Size = new System.Drawing.Size(0, 13);
            this.lblbtitel.TabIndex = 9;
            this.lblbtitel.Click += new System.EventHandler(this.lbltitel_Click);
            // 
            // cmdup
            // 
            this.cmdup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdup.Enabled = false;
            this.cmdup.Image = ((System.Drawing.Image)(resources.GetObject("cmdup.Image")));
            this.cmdup.Location = new System.Drawing.Point(585, 75);
            this.cmdup.Name = "cmdup";
            this.cmdup.Size = new System.Drawing.Size(27, 23);
            this.cmdup.TabIndex = 10;
            this.cmdup.UseVisualStyleBackColor = true;
            this.cmdup.Click += new System.EventHandler(this.cmdup_Click);
            // 
            // cmdupmax
            // 
            this.cmdupmax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdupmax.Enabled = false;
            this.cmdupmax.Image = ((System.Drawing.Image)(resources.GetObject("cmdupmax.Image")));
            this.cmdupmax.Location = new System.Drawing.Point(618, 75);
            this.cmdupmax.Name = "cmdupmax";
            this.cmdupmax.Size = new System.Drawing.Size(27, 23);
            this.cmdupmax.TabIndex = 11;
            this.cmdupmax.UseVisualStyleBackColor = true;
            this.cmdupmax.Click += new System.EventHandler(this.cmdupmax_Click);
            // 
            // cmddown
            // 
            this.cmddown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmddown.Enabled = false;
            this.cmddown.Image = ((System.Drawing.Image)(resources.GetObject("cmddown.Image")));
            this.cmddown.Location = new System.Drawing.Point(651, 75);
            this.cmddown.Name = "cmddown";
            this.cmddown.Size = new System.Drawing.Size(27, 23);
            this.cmddown.TabIndex = 12;
            this.cmddown.UseVisualStyleBackColor = true;
            this.cmddown.Click += new System.EventHandler(this.cmddown_Click);
            // 
            // cmddownmax
            // 
            this.cmddownmax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmddownmax.Enabled = false;
            this.cmddownmax.Image = ((System.Drawing.Image)(resources.GetObject("cmddownmax.Image")));
            this.cmddownmax.Location = new System.Drawing.Point(684, 75);
            this.cmddownmax.Name = "cmddownmax";
            this.cmddownmax.Size = new System.Drawing.Size(27, 23);
            this.cmddownmax.TabIndex = 13;
            this.cmddownmax.UseVisualStyleBackColor = true;
            this.cmddownmax.Click += new System.EventHandler(this.cmddownmax_Click);
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menHelp});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(724, 24);
            this.menu.TabIndex = 14;
            this.menu.Text = "menuStrip1";
            // 
            // menHelp
            // 
            this.menHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menHelp1,
            this.menHelp2,
            this.menHelp3});
            this.menHelp.Name = "menHelp";
            this.menHelp.Size = new System.Drawing.Size(44, 20);
            this.menHelp.Text = "&Help";
            // 
            // menHelp1
            // 
            this.menHelp1.Name = "menHelp1";
            this.menHelp1.Size = new System.Drawing.Size(152, 22);
            this.menHelp1.Text = "&Help";
            this.menHelp1.Click += new System.EventHandler(this.menHelp1_Click);
            // 
            // menHelp2
            // 
            this.menHelp2.Name = "menHelp2";
            this.menHelp2.Size = new System.Drawing.Size(152, 22);
            this.menHelp2.Text = "&About";
            this.menHelp2.Click += new System.EventHandler(this.menHelp2_Click);
            // 
            // menHelp3
            // 
            this.menHelp3.Name = "menHelp3";
            this.menHelp3.Size = new System.Drawing.Size(152, 22);
            this.menHelp3.Text = "&Quit";
            this.menHelp3.Click += new System.EventHandler(this.menHelp3_Click);
            // 
            // Form1
            // 
            this.AcceptButton = this.cmdSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 561);
            this.Controls.Add(this.cmddownmax);
            this.Controls.Add(this.cmddown);
            this.Controls.Add(this.cmdupmax);
            this.Controls.Add(this.cmdup);
            this.Controls.Add(this.lblbtitel);
            this.Controls.Add(this.stat);
            this.Controls.Add(this.menu);
            this.Controls.Add(this.cmdnext);
            this.Controls.Add(this.cmdprev);
            this.Controls.Add(this.cmdbook);
            this.Controls.Add(this.rtb);
            this.Controls.Add(this.cmdSearch);
            this.Controls.Add(this.cmbBook);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.lblUeber);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menu;
            this.MinimumSize = new System.Drawing.Size(740, 600);
            this.Name = "Form1";
            this.Text = "Jakob Lorber";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.stat.ResumeLayout(false);
            this.stat.PerformLayout();
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblUeber;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.ComboBox cmbBook;
        private System.Windows.Forms.Button cmdSearch;
        private System.Windows.Forms.RichTextBox rtb;
        private System.Windows.Forms.Button cmdbook;
        private System.Windows.Forms.Button cmdprev;
        private System.Windows.Forms.Button cmdnext;
        private System.Windows.Forms.StatusStrip stat;
        private System.Windows.Forms.ToolStripStatusLabel statlab;
        private System.Windows.Forms.Label lblbtitel;
        private System.Windows.Forms.Button cmdup;
        private System.Windows.Forms.Button cmdupmax;
        private System.Windows.Forms.Button cmddown;
        private System.Windows.Forms.Button cmddownmax;
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem menHelp;
        private System.Windows.Forms.ToolStripMenuItem menHelp1;
        private System.Windows.Forms.ToolStripMenuItem menHelp2;
        private System.Windows.Forms.ToolStripMenuItem menHelp3;

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            // Reads the input, replaces a bare book reference with its start citation, and tries a
            // citation only if a digit is present; a rejected citation falls back to a new word
            // search with offset 0.
            sube = txtSearch.Text;
            su_primk();

            if (string_numeric(sube))
            {
                if (!su_zitat()) su_begriff(0);
            }
            else
            {
                su_begriff(0);
            }
        }
    }
}
