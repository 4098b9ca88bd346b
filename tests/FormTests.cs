/*
 * Tests drive the real main window from outside: they look up controls by name, set text, press
 * buttons and raise protected events through reflection, then check the shown lines, the title
 * label and the search box. Each test gets a new window built in the test output folder, so the
 * window reads the sample data by relative path. Parallel runs are off because the current
 * directory, the clipboard and the list of open forms are shared by the whole process.
 * WhileClosingDialogs lets a test call code that blocks on a modal window by closing that window
 * from a timer.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jakob_Lorber_Suchdatenbank.Tests
{
    /// <summary>
    /// Drives the real windows through their controls on the shipped sample data (data/ next to the tests).
    /// </summary>
    public class FormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test starts from the freshly
        /// opened book list.
        /// </summary>
        readonly Form1 form;

        public FormTests()
        {
            // Reset on every construction, because RowWithWrongFieldCountClosesWindow moves the
            // current directory to a temporary copy.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            form = new Form1();
            // Showing the window makes it visible, which the focus check in
            // ClickOnBookLineOpensStartAndBookListComesBack needs.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Controls[name] searches only the form's direct children and gives null for an unknown
        /// name, so a wrong name fails later with a null reference rather than here.
        /// </summary>
        T Ctl<T>(string name) where T : Control { return (T)form.Controls[name]; }
        string[] Lines { get { return Ctl<RichTextBox>("rtb").Lines; } }
        string Title { get { return Ctl<Label>("lblbtitel").Text; } }
        string Input { get { return Ctl<TextBox>("txtSearch").Text; } }
        bool Enabled(string button) { return Ctl<Button>(button).Enabled; }
        void Press(string button) { Ctl<Button>(button).PerformClick(); }

        void Search(string s)
        {
            Ctl<TextBox>("txtSearch").Text = s;
            Press("cmdSearch");
        }

        static void Raise(Control c, string ev)
        {
            // OnClick, OnDoubleClick and the like are protected, so reflection calls them to fire
            // the event as a user action would; a wrong event name makes GetMethod return null and
            // Invoke throw.
            typeof(Control).GetMethod("On" + ev, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>Puts the caret on the first line starting with the given text and raises the event.</summary>
        void RaiseOnLine(string start, string ev)
        {
            RichTextBox rtb = Ctl<RichTextBox>("rtb");
            // Matching after a newline finds a line start, so the text's very first line can never
            // match; a miss gives -1 + 1 = 0 and puts the caret at the start. Example: in "A\nB",
            // start "B" gives index 1 and caret 2.
            rtb.SelectionStart = rtb.Text.IndexOf("\n" + start) + 1;
            Raise(rtb, ev);
        }

        /// <summary>Runs a call that opens a modal window and closes that window; returns "type|caption|text".</summary>
        static string WhileClosingDialogs(Action open)
        {
            string shown = null;
            // A Windows Forms timer ticks through the message loop, which a modal window keeps
            // running while open() blocks; every 200 ms it closes each modal form in
            // Application.OpenForms. shown keeps the last one closed and stays null if none was.
            Timer closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                // The list is copied first because closing a form removes it from
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    // Forms without a control named rtb contribute an empty text part.
                    shown = f.GetType().Name + "|" + f.Text + "|" + f.Controls["rtb"]?.Text;
                    f.Close();
                }
            };
            closer.Start();
            open();
            closer.Stop();
            return shown;
        }

        [Fact]
        public void StartListsBooksCountsAndGermanCaptions()
        {
            Assert.Equal("Sprüche am Weg (SPR, kurze Sprüche)", Lines[0]);
            Assert.Equal("Die lange Reise (REI, 2 Bände)", Lines[4]);
            // Blank lines are skipped, so the six counted lines are the book entries, matching
            // "Bücher: 6" in the status bar.
            Assert.Equal(6, Lines.Count(l => l != ""));
            Assert.Equal("Bücher: 6  Verse: 107", ((StatusStrip)form.Controls["stat"]).Items[0].Text);
            ComboBox books = Ctl<ComboBox>("cmbBook");
            // "Alle Bücher" comes first, then the titles in list order, so index 6 in WordSearch
            // selects "Lieder vom Morgen".
            Assert.Equal(new object[] { "Alle Bücher", "Sprüche am Weg", "Tagebuch des Wanderers", "Briefe an einen Freund", "Der große Garten", "Die lange Reise", "Lieder vom Morgen" }, books.Items.Cast<object>().ToArray());
            Assert.Equal("&Suchen", Ctl<Button>("cmdSearch").Text);
            Assert.Equal("Vers oder Wort suchen", Ctl<Label>("lblUeber").Text);
        }

        [Fact]
        public void ClickOnBookLineOpensStartAndBookListComesBack()
        {
            RaiseOnLine("Die lange Reise", "Click");
            Assert.Equal("Die lange Reise", Title);
            // A click on a book line fills the search box with the citation of its first chapter.
            Assert.Equal("REI 1.1", Input);
            Assert.Equal("Der Aufbruch", Lines[0]);
            Assert.StartsWith("[REI 1.1.1] ", Lines[2]);

            Press("cmdbook");
            Assert.Equal("Sprüche am Weg (SPR, kurze Sprüche)", Lines[0]);
            Assert.Equal("", Title);

            // A click into the text hands the focus back to the search box.
            Ctl<RichTextBox>("rtb").Focus();
            Assert.True(Ctl<TextBox>("txtSearch").Focused);
        }

        /// <summary>
        /// Citations ignore letter case, accept the full book name and allow a verse range; "REI
        /// 1.1.2-4" yields three verse lines, while a chapter range or a bare book also lists
        /// heading lines.
        /// </summary>
        [Theory]
        [InlineData("SPR 3", "Sprüche am Weg", "[SPR 3] Das Kind trägt Holz", 1)]
        [InlineData("bri 2.3", "Briefe an einen Freund", "[BRI 2.3] Die Weberin", 1)]
        [InlineData("GAR 2.1.2", "Der große Garten", "[GAR 2.1.2] Die Alte", 1)]
        [InlineData("TAG 2.3.1", "Tagebuch des Wanderers", "[TAG 2.3.1] Die Schwester", 1)]
        [InlineData("REI 2.4.1", "Die lange Reise", "[REI 2.4.1] Die Lehrerin", 1)]
        [InlineData("LIE 2.3", "Lieder vom Morgen", "[LIE 2.3] Die Schwester", 1)]
        [InlineData("REI 1.1.2-4", "Die lange Reise", "[REI 1.1.2] ", 3)]
        [InlineData("GAR 1.1-2", "Der große Garten", "Vom Säen", 4)]
        [InlineData("LIE", "Lieder vom Morgen", "Morgenlied", 7)]
        [InlineData("Briefe 1.3", "Briefe an einen Freund", "[BRI 1.3] ", 1)]
        public void CitationSearch(string input, string title, string first, int lines)
        {
            Search(input);
            Assert.Equal(title, Title);
            Assert.StartsWith(first, Lines[0]);
            Assert.Equal(lines, Lines.Length);
        }

        [Fact]
        public void WordSearch()
        {
            Search("Licht Quelle");
            // Every word must occur in a hit; below 21 hits the title shows only the count.
            Assert.Equal("18 Treffer", Title);
            string[] hits = Lines.Where(l => l != "").ToArray();
            Assert.Equal(18, hits.Length);
            Assert.All(hits, l => Assert.Contains("licht", l.ToLower()));
            Assert.All(hits, l => Assert.Contains("quelle", l.ToLower()));

            Search("stille Wasser");
            Assert.Equal("3 Treffer", Title);
            Search("\"stille Wasser\"");
            // Quotes demand the exact phrase, narrowing three hits to two.
            Assert.Equal("2 Treffer", Title);
            Assert.All(Lines.Where(l => l != ""), l => Assert.Contains("stille Wasser", l));

            Search("Licht -Quelle");
            // A leading minus excludes a word; above 20 hits the title adds the shown range.
            Assert.Equal("23 Treffer (0-20)", Title);
            Assert.DoesNotContain(Lines, l => l.ToLower().Contains("quelle"));

            Ctl<ComboBox>("cmbBook").SelectedIndex = 6;
            Search("Licht");
            Assert.Equal("5 Treffer", Title);
            Assert.All(Lines.Where(l => l != ""), l => Assert.StartsWith("[LIE ", l));

            Search("abc");
            // With no hit the text is one fixed line and the title is cleared.
            Assert.Equal(new[] { "Nichts gefunden" }, Lines);
            Assert.Equal("", Title);
        }

        [Fact]
        public void PagingThroughHits()
        {
            Search("Licht");
            // Pages hold 20 hits and the range is start to exclusive end: 41 hits give 0-20, 20-40
            // and 40-41, with one hit on the last page.
            Assert.Equal("41 Treffer (0-20)", Title);
            Assert.Equal(new[] { false, false, true, true }, new[] { Enabled("cmdup"), Enabled("cmdupmax"), Enabled("cmddown"), Enabled("cmddownmax") });
            Press("cmddown");
            Assert.Equal("41 Treffer (20-40)", Title);
            Assert.Equal(new[] { true, true, true, true }, new[] { Enabled("cmdup"), Enabled("cmdupmax"), Enabled("cmddown"), Enabled("cmddownmax") });
            Press("cmddownmax");
            Assert.Equal("41 Treffer (40-41)", Title);
            Assert.Single(Lines, l => l.StartsWith("["));
            Assert.Equal(new[] { true, true, false, false }, new[] { Enabled("cmdup"), Enabled("cmdupmax"), Enabled("cmddown"), Enabled("cmddownmax") });
            Press("cmdup");
            Assert.Equal("41 Treffer (20-40)", Title);
            Press("cmdupmax");
            Assert.Equal("41 Treffer (0-20)", Title);
            Assert.Equal(20, Lines.Count(l => l.StartsWith("[")));

            // An exact multiple of 20: the last page holds hits 20 to 39.
            Search("Quelle");
            Press("cmddownmax");
            // 40 hits: the last page starts at 20, not 40, so no empty page appears.
            Assert.Equal("40 Treffer (20-40)", Title);
            Assert.Equal(20, Lines.Count(l => l.StartsWith("[")));
            Assert.False(Enabled("cmddown"));
        }

        [Fact]
        public void SteppingThroughCitation()
        {
            // For a citation, up and down widen the verse range: up from 1.1.3 gives 2-3, down
            // then 2-4, upmax starts at 0 with the chapter heading, and downmax ends at verse 5
            // and disables down.
            Search("REI 1.1.3");
            Assert.False(Enabled("cmdprev"));
            Press("cmdup");
            Assert.Equal("REI 1.1.2-3", Input);
            Press("cmddown");
            Assert.Equal("REI 1.1.2-4", Input);
            Assert.Equal(3, Lines.Length);
            Press("cmdupmax");
            Assert.Equal("REI 1.1.0-4", Input);
            Assert.Equal("Der Aufbruch", Lines[0]);
            Press("cmddownmax");
            Assert.Equal("REI 1.1.0-5", Input);
            Assert.StartsWith("[REI 1.1.5] ", Lines.Last());
            Assert.False(Enabled("cmddown"));

            Search("REI 1.2");
            // The test expects next from REI 1.2 to land on REI 2.3, and prev to return to REI
            // 1.2.
            Press("cmdnext");
            Assert.Equal("REI 2.3", Input);
            Assert.Equal("Am Meer", Lines[0]);
            Press("cmdprev");
            Assert.Equal("REI 1.2", Input);

            Search("GAR 1.1");
            // Prev from GAR 1.1 reaches chapter 0, the foreword, and is disabled there.
            Press("cmdprev");
            Assert.Equal("GAR 1.0", Input);
            Assert.Equal("Vorwort", Lines[0]);
            Assert.False(Enabled("cmdprev"));

            Search("REI 2.4.2");
            // Clicking the title while a single verse is shown brings back text that starts with
            // the heading "Am Meer".
            Raise(Ctl<Label>("lblbtitel"), "Click");
            Assert.Equal("Am Meer", Lines[0]);
        }

        [Fact]
        public void DoubleClickOnReferenceOpensIt()
        {
            Search("Sonnenlicht");
            // Double-clicking a hit line opens the bracketed reference on it as a one-verse
            // citation.
            RaiseOnLine("[REI", "DoubleClick");
            Assert.Equal("REI 1.1.3", Input);
            Assert.Equal("Die lange Reise", Title);
            Assert.Single(Lines);
        }

        [Fact]
        public void MenuOpensHelpAndAboutWhichSwapTexts()
        {
            ToolStripMenuItem menu = (ToolStripMenuItem)((MenuStrip)form.Controls["menu"]).Items[0];
            // The designer captions are "Help" and "About", so the German captions seen here are
            // set when the windows load.
            Assert.StartsWith("Help|Hilfe|SEARCH", WhileClosingDialogs(menu.DropDownItems[0].PerformClick));
            Assert.StartsWith("About|Hilfe und Über|Search database", WhileClosingDialogs(menu.DropDownItems[1].PerformClick));

            using (About about = new About())
            {
                about.Show();
                RichTextBox rtb = (RichTextBox)about.Controls["rtb"];
                Assert.Equal("Hilfe und Über", about.Text);
                Assert.StartsWith("Search database", rtb.Text);
                ((Button)about.Controls["cmdHelp"]).PerformClick();
                Assert.StartsWith("SEARCH", rtb.Text);
                ((Button)about.Controls["cmdAbout"]).PerformClick();
                Assert.StartsWith("Search database", rtb.Text);
            }
        }

        [Fact]
        public void CopyPutsTextOnClipboard()
        {
            RichTextBox rtb = Ctl<RichTextBox>("rtb");
            // "Sprüche am Weg" is 14 characters, so exactly the first book title is copied.
            rtb.Select(0, 14);
            ToolStripItem item = rtb.ContextMenuStrip.Items[0];
            Assert.Equal("Kopieren", item.Text);
            item.PerformClick();
            Assert.Equal("Sprüche am Weg", Clipboard.GetText());

            foreach (Form f in new Form[] { new Help(), new About() })
            {
                f.Show();
                ((Button)f.Controls["copyText"]).PerformClick();
                Assert.Equal(((RichTextBox)f.Controls["rtb"]).Text, Clipboard.GetText());
                f.Dispose();
            }
        }
    
        [Fact]
        public void CitationParsingRules()
        {
            // A number above 9999 is no citation: the input goes to word search.
            Search("GAR 1.1.10000");
            // With five digits the input is not read as a citation, and the word search finds
            // nothing.
            Assert.Equal("", Title);
            Assert.Equal(new[] { "Nichts gefunden" }, Lines);
            Search("GAR 1.1.9999");
            Assert.Equal("Der große Garten", Title);

            // Letters a to f belong to a chapter key, whatever their case.
            Search("tag 1.2A.2");
            // The chapter key is shown in lower case however it was typed.
            Assert.StartsWith("[TAG 1.2a.2] Der Gärtner", Lines[0]);
        }

        [Fact]
        public void HitMarkingTakesLongestWordFirst()
        {
            // anzeige is private, so reflection reads the text with hits wrapped in bars.
            Func<string> marked = () => (string)typeof(Form1).GetField("anzeige", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Search("Licht Sonnenlicht");
            Assert.Contains("deren |Licht| weit", marked());
            // Sonnenlicht is marked whole, not split into Sonnen and Licht.
            Assert.Contains("Das |Sonnenlicht| fällt", marked());

            // Each hit is marked, however close it stands behind the last one.
            Search("heilig");
            Assert.Contains("heim: |heilig|, |heilig|, |heilig|. Niemand", marked());
        }

        [Fact]
        public void RowWithWrongFieldCountClosesWindow()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(dir, "data"));
            // GetFiles returns paths that begin with "data", so combining with dir keeps the data
            // folder in the copy.
            foreach (string f in Directory.GetFiles("data")) File.Copy(f, Path.Combine(dir, f));
            // The extra row has five fields, a count the loader rejects.
            File.AppendAllText(Path.Combine(dir, "data", "database"), "SPR|0|0|9|0\n");
            Directory.SetCurrentDirectory(dir);

            Form1 broken = new Form1();
            // Showing the window loads the data; the bad row brings up a message window, after
            // which the window is disposed.
            string dialog = WhileClosingDialogs(broken.Show);
            Assert.StartsWith("MessageBox", dialog);
            Assert.True(broken.IsDisposed);
        }
    }
}
