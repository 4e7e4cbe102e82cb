/*
 * xUnit tests that drive the reader's main form in this process, through its menus, lists and
 * browser, and check what the user would see. Each test gets a fresh form, shown and pumped once
 * in the constructor. A guard timer closes any modal dialog still open after five seconds, so the
 * run fails instead of hanging. Helpers reach private controls and fields by reflection, and
 * Answer arms a polling timer before any call that opens a blocking dialog. Bookmarks go under a
 * per-book registry key, which Dispose deletes, and the tests run one after another because they
 * share that key and Application.OpenForms.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using Reader = XmlBookReader.XmlBookReader;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XmlBookReader.Tests
{
    public class JobTests : IDisposable
    {
        const string Physics = "OpenFile5";
        /// <summary>
        /// The key is named after data file 5, the same book that the Physics link opens, so the
        /// bookmarks that tests write here are the ones the form loads for that book.
        /// </summary>
        readonly string bookKey = "Software\\XmlBookReader\\" + Path.GetFileName(XmlBookConfig.DataFiles[5]);
        readonly Reader form = new Reader();
        readonly Timer guard = new Timer();

        public JobTests()
        {
            // a dialog that no test answers would hang the run: close it, and the test fails instead
            guard.Interval = 5000;
            // Closing a form removes it from Application.OpenForms, so the modal forms are copied
            // to a list before any is closed.
            guard.Tick += delegate { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
            guard.Start();
            form.ClientSize = new System.Drawing.Size(420, 100);
            form.Show();
            // DoEvents runs queued messages, such as a page load that Navigate posts with
            // BeginInvoke, so the start page is in place before any test reads it.
            Application.DoEvents();
        }

        public void Dispose()
        {
            guard.Dispose();
            if (!form.IsDisposed)
                form.Close();
            // With false, a key that no test created is skipped without an exception.
            Registry.CurrentUser.DeleteSubKeyTree(bookKey, false);
        }

        static object Get(object o, string name)
        {
            // This looks for a public or private instance field first and falls back to a public
            // property. A name that matches neither makes GetProperty return null, and the call
            // then throws NullReferenceException.
            FieldInfo f = o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return f != null ? f.GetValue(o) : o.GetType().GetProperty(name).GetValue(o);
        }

        T Ctl<T>(string name) { return (T)Get(form, name); }
        /// <summary>
        /// This is fetched again on every use because each page load puts a new Document, and so a
        /// new Body, on the browser.
        /// </summary>
        object Body { get { return Get(Get(Ctl<object>("webBrowser1"), "Document"), "Body"); } }
        string Page { get { return (string)Get(Body, "InnerText"); } }
        int ScrollTop
        {
            get { return (int)Get(Body, "ScrollTop"); }
            // The setter goes through reflection because Body's type is only known at run time.
            set { Body.GetType().GetProperty("ScrollTop").SetValue(Body, value); }
        }
        int PageHeight { get { return ((System.Drawing.Rectangle)Get(Body, "ScrollRectangle")).Height; } }

        void Navigate(string url)
        {
            object browser = Ctl<object>("webBrowser1");
            browser.GetType().GetMethod("Navigate").Invoke(browser, new object[] { url });
            // One DoEvents lets the deferred load and DocumentCompleted run before the caller
            // checks the page.
            Application.DoEvents();
        }

        void Click(string item) { Ctl<ToolStripMenuItem>(item).PerformClick(); }

        // answers the modal dialog that the next call opens
        static void Answer(Func<Form, bool> which, Action<Form> answer)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(which);
                if (dialog == null)
                    return;
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        string message;

        void AnswerMessageBox()
        {
            // The box is picked by its run-time type name, and its text is kept in message for the
            // test to check.
            Answer(f => f.GetType().Name == "MessageBoxForm", f => { message = (string)Get(f, "msgbox_text"); f.Close(); });
        }

        void Search(string text, bool wholeWord = false, bool matchCase = false)
        {
            // The dialog is filled in and confirmed from the timer, and the menu click that opens
            // it comes last.
            Answer(f => f is SearchForm, f =>
            {
                SearchForm sf = (SearchForm)f;
                sf.textBox1.Text = text;
                sf.checkBox1.Checked = wholeWord;
                sf.checkBox2.Checked = matchCase;
                ((Button)sf.AcceptButton).PerformClick();
            });
            Click("знайтиToolStripMenuItem1");
        }

        void SaveBookmarkValue(double scroll, string name)
        {
            // The value's name is the scroll fraction as text and its data is the bookmark name,
            // so 0.5 and Середина give a value named with 0.5.ToString() under the current
            // culture, holding Середина.
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(bookKey))
                rk.SetValue(scroll.ToString(), name);
        }

        void AssertSubjectPage()
        {
            Assert.Equal("Великий довідник школяра", form.Text);
            // Every subject name must appear in the page text, and the book's menu and side tabs
            // must be hidden.
            Assert.All(XmlBookConfig.DataNames, name => Assert.Contains(name, Page));
            Assert.False(Ctl<MenuStrip>("menuStrip1").Visible);
            Assert.False(Ctl<TabControl>("tabControl1").Visible);
        }

        [Fact]
        public void StartShowsTheSubjectPage()
        {
            AssertSubjectPage();
        }

        [Fact]
        public void SubjectLinkOpensTheBookWithContentsAndBookmarks()
        {
            // The bookmark is written before the book opens so that opening it loads the bookmark.
            SaveBookmarkValue(0.5, "Середина");
            Navigate(Physics);

            Assert.Equal("Фізика", form.Text);
            Assert.Contains("Закон ома", Page);
            // Two spaces of indent mark each level below the subject entry.
            Assert.Equal(new[] { "Вибрати предмет", "  Фізика", "    Закони ньютона", "    Закон ома" },
                Ctl<ListBox>("lstContent").Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal("Середина", Ctl<ListBox>("lstBookmarks").Items.Cast<Bookmark>().Single().BookmarkName);
            Assert.True(Ctl<MenuStrip>("menuStrip1").Visible);
            Assert.True(Ctl<TabControl>("tabControl1").Visible);
        }

        [Fact]
        public void ContentsGoToAHeadingAndBackToTheSubjects()
        {
            Navigate(Physics);
            ListBox contents = Ctl<ListBox>("lstContent");

            // Entry 3 is a heading below the top of the page, so the page scrolls down, and the
            // list's selection is cleared afterwards. Entry 1, the book itself, scrolls back to 0,
            // and entry 0 returns to the subject page.
            contents.SelectedIndex = 3;
            Application.DoEvents();
            Assert.True(ScrollTop > 0);
            Assert.Equal(-1, contents.SelectedIndex);
            contents.SelectedIndex = 1;
            Application.DoEvents();
            Assert.Equal(0, ScrollTop);

            contents.SelectedIndex = 0;
            Application.DoEvents();
            AssertSubjectPage();
        }

        [Fact]
        public void MenuReturnsToTheSubjectPage()
        {
            // A bookmark is saved here so the test can show that the bookmark list is emptied on
            // the way back.
            SaveBookmarkValue(0.5, "Середина");
            Navigate(Physics);
            Click("вНачалоToolStripMenuItem");
            Application.DoEvents();

            AssertSubjectPage();
            Assert.Empty(Ctl<ListBox>("lstContent").Items);
            Assert.Empty(Ctl<ListBox>("lstBookmarks").Items);
        }

        [Fact]
        public void BookmarkIsSavedWithTheScrollPosition()
        {
            Navigate(Physics);
            ScrollTop = 20;
            // The fraction is the scroll divided by the page height, so with a 400-pixel page a
            // scroll of 20 gives 0.05, and that text becomes the registry value's name.
            double scroll = (double)ScrollTop / PageHeight;
            Answer(f => f is InputDialog, f => { ((InputDialog)f).textBox1.Text = "Ом"; ((Button)f.AcceptButton).PerformClick(); });
            Click("закладкиToolStripMenuItem");

            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(bookKey))
                Assert.Equal("Ом", rk.GetValue(scroll.ToString()));
            Bookmark bm = Ctl<ListBox>("lstBookmarks").Items.Cast<Bookmark>().Single();
            Assert.Equal("Ом", bm.BookmarkName);
            // The last argument compares the doubles to 10 decimal places.
            Assert.Equal(scroll, bm.Scroll, 10);
        }

        [Fact]
        public void ChoosingABookmarkScrollsToIt()
        {
            SaveBookmarkValue(0.25, "Чверть");
            Navigate(Physics);
            Ctl<ListBox>("lstBookmarks").SelectedIndex = 0;

            Assert.True(ScrollTop > 0);
            // With a 400-pixel page a quarter bookmark scrolls to Math.Round(400 * 0.25) = 100.
            Assert.Equal((int)Math.Round(PageHeight * 0.25), ScrollTop);
            Assert.Equal(-1, Ctl<ListBox>("lstBookmarks").SelectedIndex);
        }

        [Fact]
        public void TickedBookmarkIsRemoved()
        {
            SaveBookmarkValue(0.25, "Чверть");
            Navigate(Physics);
            // With this box ticked, choosing a bookmark deletes it from the registry and the list
            // instead of scrolling, and the box is unticked afterwards.
            Ctl<CheckBox>("checkBox1").Checked = true;
            Ctl<ListBox>("lstBookmarks").SelectedIndex = 0;

            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(bookKey))
                Assert.Empty(rk.GetValueNames());
            Assert.Empty(Ctl<ListBox>("lstBookmarks").Items);
            Assert.False(Ctl<CheckBox>("checkBox1").Checked);
        }

        [Fact]
        public void FontIsSavedAndReadBackAtTheNextStart()
        {
            string[] names = { "FontName", "FontSize", "FontColor" };
            object[] old;
            // The user's own font values are kept so that the finally block can restore them, or
            // delete any that did not exist before.
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\XmlBookReader"))
                old = names.Select(n => rk.GetValue(n)).ToArray();
            try
            {
                // Zip pairs each setting with its value, FontName with Arial, FontSize with 14 and
                // FontColor with Red, and each goes into the private field of that name as a
                // string.
                foreach (var v in names.Zip(new[] { "Arial", "14", "Red" }, Tuple.Create))
                    form.GetType().GetField(v.Item1, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, v.Item2);
                form.SaveSettings();

                // A second form reads the saved settings when it is shown, and the CSS it writes
                // beside its working file must start with the font rule built from them.
                using (Reader next = new Reader())
                {
                    next.Show();
                    Assert.StartsWith(".default { color: Red;font: 14pt \"Arial\";}", File.ReadAllText(Get(next, "WorkingFile") + ".css"));
                    Assert.Equal("Arial", Get(next, "FontName"));
                }
            }
            finally
            {
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\XmlBookReader"))
                    for (int i = 0; i < names.Length; i++)
                        if (old[i] == null)
                            rk.DeleteValue(names[i]);
                        else
                            rk.SetValue(names[i], old[i]);
            }
        }

        [Fact]
        public void SearchFindsTheTextAndMovesOn()
        {
            Navigate(Physics);
            ToolStripMenuItem next = Ctl<ToolStripMenuItem>("знайтиДалiToolStripMenuItem");
            Search("пропорційн", true, true);
            int first = Page.IndexOf("пропорційн");

            Assert.True(next.Enabled);
            Assert.Equal(6, Get(form, "SearchFlags"));
            // SearchPos is one past the match, so a match at index first gives first + 1, and Find
            // Next searches on from there.
            Assert.Equal(first + 1, Get(form, "SearchPos"));
            next.PerformClick();
            Assert.True(next.Enabled);
            Assert.Equal(Page.IndexOf("пропорційн", first + 1) + 1, Get(form, "SearchPos"));

            // A new search with both boxes cleared starts again from the top and ignores case, so
            // the upper-case text finds the same first match.
            Search("ПРОПОРЦІЙН");
            Assert.True(next.Enabled);
            Assert.Equal(first + 1, Get(form, "SearchPos"));
        }

        [Fact]
        public void SearchThatFindsNothingSaysSoAndDisablesFindNext()
        {
            Navigate(Physics);
            ToolStripMenuItem next = Ctl<ToolStripMenuItem>("знайтиДалiToolStripMenuItem");
            // Ома occurs only once, so the first search finds it and the Find Next that follows
            // finds nothing.
            Search("Ома");
            Assert.True(next.Enabled);

            // The message box blocks, so its answer is armed before the click that shows it.
            AnswerMessageBox();
            next.PerformClick();
            Assert.Equal("Текст не знайдено.", message);
            Assert.False(next.Enabled);

            message = null;
            AnswerMessageBox();
            Search("квант");
            Assert.Equal("Текст не знайдено.", message);
            Assert.False(next.Enabled);

            message = null;
            AnswerMessageBox();
            // With match case on, the upper-case text no longer matches the lower-case page.
            Search("ПРОПОРЦІЙН", false, true);
            Assert.Equal("Текст не знайдено.", message);
        }

        [Fact]
        public void SidePanelSlidesOutAndStaysOpenWhenPinned()
        {
            Navigate(Physics);
            TabControl tabs = Ctl<TabControl>("tabControl1");
            Panel panel = Ctl<Panel>("panel1");
            // OnLeave is protected, so it is called by reflection to act as if focus had left the
            // tabs.
            MethodInfo onLeave = typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance);
            int strip = tabs.ItemSize.Width;

            tabs.SelectedIndex = 1;
            // Choosing a tab widens the control from the bare tab strip by 300 pixels, and leaving
            // it shrinks it back.
            Assert.Equal(strip + 300, tabs.Width);
            onLeave.Invoke(tabs, new object[] { EventArgs.Empty });
            Assert.Equal(strip, tabs.Width);

            tabs.SelectedIndex = 1;
            ScrollTop = 20;
            // Pinning on one tab also ticks the other tab's pin, and leaving then keeps the panel
            // and the tabs open without moving the page.
            Ctl<CheckBox>("chkFix2").Checked = true;
            onLeave.Invoke(tabs, new object[] { EventArgs.Empty });
            Assert.True(Ctl<CheckBox>("chkFix3").Checked);
            Assert.Equal(strip + 300, panel.Width);
            Assert.Equal(strip + 300, tabs.Width);
            Assert.Equal(20, ScrollTop);

            Ctl<CheckBox>("chkFix3").Checked = false;
            Assert.Equal(strip, panel.Width);
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            Click("вихідToolStripMenuItem");
            // Exit closes the form, and Dispose then skips its own Close because the form is
            // already disposed.
            Assert.True(form.IsDisposed);
        }
    }
}
