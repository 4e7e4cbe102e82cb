/*
 * Shows XML books as HTML pages in an embedded browser, with a side tab control that lists a
 * book's headers and its bookmarks. On load the tab strip collapses, a CSS file is written from
 * registry font settings plus an embedded stylesheet, and a title page is built from an embedded
 * template. Clicking a title-page link whose URL holds "OpenFile" and an index parses the matching
 * file from XmlBookConfig. RefreshBody then fills the header list, reloads bookmarks from a
 * registry subkey named after the file, and writes and opens the book page. Bookmarks hold scroll
 * position as a fraction of body height, and search steps through matches with SearchPos and an
 * injected script.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace XmlBookReader
{
    public class XmlBookReader : Form
    {
        /// <summary>
        /// GetTempFileName creates an empty temp file and returns its path. The form writes sibling
        /// files with ".css" and ".htm" appended, and the book page links its stylesheet by that
        /// full path.
        /// </summary>
        private string WorkingFile = Path.GetTempFileName();
        private string FileName = String.Empty;
        private string FontName = String.Empty;
        private string FontSize = String.Empty;
        private string FontColor = String.Empty;
        /// <summary>
        /// Compared with the page being selected in tabControl1_Selecting, and reset to -1 each
        /// time the strip collapses.
        /// </summary>
        private int LastTab = -1;
        private string SearchString = String.Empty;
        /// <summary>
        /// One past the start index of the last match in the body's InnerText, so "find next"
        /// begins after that match's first character.
        /// </summary>
        private int SearchPos = 0;
        /// <summary>
        /// Passed as the third findText argument: 2 comes from the first search checkbox and 4 from
        /// the second. Bit 4 also makes the C# search case-sensitive through SearchComparison.
        /// </summary>
        private int SearchFlags = 0;
        private StringComparison SearchComparison
        {
            // Example: flags 6 gives 6 & 4 = 4, so CurrentCulture (case-sensitive); flags 2 gives
            // 0, so the case is ignored.
            get { return (SearchFlags & 4) != 0 ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase; }
        }
        /// <summary>
        /// Embedded in every book page. It makes a text range over the body, moves its start
        /// forward by `start` characters, finds `ss` with `flags`, and selects the hit. The search
        /// handlers call it through InvokeScript.
        /// </summary>
        private string SearchScript = "function TextRangeSelect(ss, start, flags) {" +
                                     "\tvar r = document.body.createTextRange(); r.moveStart(\"character\", start); r.findText(ss, 0, flags); r.select(); }";
        private XmlBookParser Parser = new XmlBookParser();

        public void LoadSettings()
        {
            RegistryKey rk;
            try
            {
                // If the key is missing, OpenSubKey returns null and the next line throws, so the
                // catch applies all three defaults together.
                rk = Registry.CurrentUser.OpenSubKey("Software\\XmlBookReader");
                FontName = rk.GetValue("FontName", "Times New Roman").ToString();
                FontSize = rk.GetValue("FontSize", "8").ToString();
                FontColor = rk.GetValue("FontColor", "Black").ToString();
                rk.Close();
            }
            catch
            {
                this.FontName = "Times New Roman";
                this.FontSize = "8";
                this.FontColor = "Black";
            }

            StreamWriter sw = new StreamWriter(WorkingFile + ".css");
            string Css;
            
            // The .default rule comes first and the embedded css.txt is appended after it.
            // Example: Arial, 12, Navy gives `.default { color: Navy;font: 12pt "Arial";}`.
            Css = ".default { color: " + FontColor + ";font: " + FontSize + "pt \"" + FontName + "\";}";
            Css += new EmbeddedResource.EmbeddedResourceTextReader().GetFromResources("css.txt");
            sw.Write(Css);
            sw.Close();
            // Reloads the current page so it picks up the rewritten stylesheet.
            webBrowser1.Refresh();
        }

        public void SaveSettings()
        {
            // CreateSubKey opens the key or creates it, so saving works on first run, before
            // LoadSettings has found any key.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\XmlBookReader");
            rk.SetValue("FontName", this.FontName, RegistryValueKind.String);
            rk.SetValue("FontSize", this.FontSize, RegistryValueKind.String);
            rk.SetValue("FontColor", this.FontColor, RegistryValueKind.String);
            rk.Close();
        }

        public XmlBookReader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Depth-first: each parent is added before its children, so list order follows document
        /// order. A sub-header whose text is empty or equals the other literal checked here is
        /// skipped together with its whole subtree.
        /// </summary>
        private void AddHeader(XmlBookHeader Header)
        {
            lstContent.Items.Add(Header);
            foreach (XmlBookHeader h in Header.SubHeaders)
            {
                if (h.HeaderText != "" && h.HeaderText != "𘚟")
                    AddHeader(h);
            }
        }

        private void RefreshHeaders(XmlBookHeader Header)
        {
            // Clearing first keeps the root header at index 0, which
            // lstContent_SelectedIndexChanged treats as "back to title page".
            lstContent.Items.Clear();
            AddHeader(Header);
        }

        private void RefreshBookmarks()
        {
            // Each value in the per-file subkey is one bookmark: the value name is the scroll
            // fraction as text and the data is the label. With no subkey, the method returns
            // before clearing the list.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\XmlBookReader\\" + FileName);
            if (rk == null)
                return;

            lstBookmarks.Items.Clear();
            string[] s = rk.GetValueNames();
            Bookmark bm;
            foreach (string t in s)
            {
                bm = new Bookmark();
                bm.BookmarkName = rk.GetValue(t).ToString();
                // Parsed with the current culture, the same one Scroll.ToString uses when saving,
                // so the name round-trips (for example 0.25 written as "0,25" under a
                // comma-decimal culture).
                bm.Scroll = double.Parse(t);
                lstBookmarks.Items.Add(bm);
            }
        }

        private void SaveBookmark(Bookmark BM)
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\XmlBookReader\\" + FileName);
            // The value name is the fraction itself, so a second bookmark at the same fraction
            // overwrites the first one's label.
            rk.SetValue(BM.Scroll.ToString(), BM.BookmarkName);
            RefreshBookmarks();            
        }

        private void DeleteBookmark(Bookmark BM)
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\XmlBookReader\\" + FileName);
            if (rk == null)
                return;
            // The value is found by the same string form of Scroll that SaveBookmark wrote.
            rk.DeleteValue(BM.Scroll.ToString());
            RefreshBookmarks();            
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Order: collapse the tab strip, write the CSS, then show the title page.
            tabControl1_Leave(sender, e);
            LoadSettings();
            OpenHeader();
        }

        private void tabControl1_Leave(object sender, EventArgs e)
        {
            // Unless pinned through chkFix2, deselects the tab and shrinks the control to the
            // width of its tab headers, leaving only the tabs over the browser.
            if (!chkFix2.Checked)
            {
                tabControl1.SelectedIndex = -1;
                tabControl1.Width = tabControl1.ItemSize.Width;
                LastTab = -1;
            }
        }

        private void OpenHeader()
        {
            tabControl1.Visible = false;
            menuStrip1.Visible = false;
            // If chkFix2 was checked, this fires chkFix_CheckedChanged and unpins both checkboxes.
            chkFix2.Checked = false;
            this.Text = "Великий довідник школяра";
            вНачалоToolStripMenuItem.Visible = false;

            string htm = new EmbeddedResource.EmbeddedResourceTextReader().GetFromResources("title.txt");
            string s = Application.StartupPath;
            s += @"\title";
            // Doubled backslashes collapse first, then all become forward slashes before {0} is
            // filled in. Example: startup path "C:\" gives "C:\\title", then "C:\title", then
            // "C:/title".
            s = s.Replace(@"\\", @"\");
            s = s.Replace(@"\", @"/");
            htm = htm.Replace(@"{0}", s);
            StreamWriter sw = new StreamWriter(WorkingFile + ".htm");
            sw.Write(htm);
            sw.Close();
            webBrowser1.Navigate(WorkingFile + ".htm");
            // Document can still be null before any page has loaded; DocumentCompleted also forces
            // utf-8.
            if (webBrowser1.Document != null)
                webBrowser1.Document.Encoding = "utf-8";
            lstContent.Items.Clear();
            lstBookmarks.Items.Clear();
        }

        private void lstContent_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstContent.SelectedIndex < 0)
                return;
            // Index 0 is always the root header (see RefreshHeaders), so choosing it returns to
            // the title page.
            if (lstContent.SelectedIndex == 0)
            {
                OpenHeader();
                return;
            }
            XmlBookHeader Header = (XmlBookHeader)lstContent.SelectedItem;
            if (Header != null)
            {
                // Jumps to the header's anchor inside the same generated page. Resetting the
                // selection re-enters this handler, which then returns at the first check, and the
                // same header can be clicked again.
                webBrowser1.Navigate(WorkingFile + ".htm#" + Header.HeaderId);
                lstContent.SelectedIndex = -1;
            }
        }

        private void добавитьЗакладкуToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (webBrowser1.Document == null)
                return;
            Bookmark bm = new Bookmark();
            bm.DocumentName = FileName;
            // Scroll stored as a fraction rather than pixels. Example: ScrollTop 1500 of height
            // 6000 gives 0.25.
            bm.Scroll = (double)webBrowser1.Document.Body.ScrollTop / (double)webBrowser1.Document.Body.ScrollRectangle.Height;
            InputDialog id = new InputDialog();
            if (id.ShowDialog() == DialogResult.OK)
            {
                bm.BookmarkName = id.textBox1.Text;
                SaveBookmark(bm);
            }
        }

        private void открытьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {                
                // Only the file name is kept; it names the registry subkey for this book's
                // bookmarks.
                FileName = Path.GetFileName(openFileDialog1.FileName);
                Parser.ParseSingleFile(openFileDialog1.FileName);
                RefreshBody();
            }
        }

        private void настройкиШрифтаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fontDialog1.Color = System.Drawing.Color.FromName(FontColor);
            // FontSize holds whole points as text, so float.Parse reads it back.
            fontDialog1.Font = new Font(FontName, float.Parse(FontSize));
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                FontName = fontDialog1.Font.Name;
                // Size is rounded to whole points and the colour is stored by its KnownColor name,
                // matching what LoadSettings writes into the CSS.
                FontSize = Math.Round(fontDialog1.Font.SizeInPoints).ToString();
                FontColor = fontDialog1.Color.ToKnownColor().ToString();
                SaveSettings();
                // Save first so LoadSettings reads the new values, rewrites the CSS and refreshes
                // the page.
                LoadSettings();
            }
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Selecting the tab equal to LastTab collapses the strip; otherwise, when a tab is
            // selected, the control widens by 300 px to show the list.
            if (e.TabPageIndex == LastTab)
            {
                tabControl1_Leave(sender, e);
            }
            else
            {
                if (tabControl1.SelectedIndex >= 0)
                    tabControl1.Width = tabControl1.ItemSize.Width + 300;
            }
        }

        private void XmlBookReader_Resize(object sender, EventArgs e)
        {
            // Keeps the tab control's bottom on the client area's bottom edge.
            tabControl1.Height = this.ClientSize.Height - tabControl1.Top;
        }

        private void lstBookmarks_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstBookmarks.SelectedIndex >= 0)
            {
                Bookmark bm = (Bookmark)lstBookmarks.SelectedItem;
                // While checkBox1 is ticked, a click deletes the bookmark instead of jumping to
                // it, and the checkbox clears so each tick deletes only once.
                if (checkBox1.Checked)
                {
                    DeleteBookmark(bm);
                    checkBox1.Checked = false;
                }
                else
                {
                    // Converts the stored fraction back against the current height. Example: 0.25
                    // × 8000 = 2000.
                    webBrowser1.Document.Body.ScrollTop = Convert.ToInt32(Math.Round(webBrowser1.Document.Body.ScrollRectangle.Height * bm.Scroll));
                }
                lstBookmarks.SelectedIndex = -1;
            }
        }

        private void выходToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Order matters: the header and bookmark lists refresh first, then the page is written and
        /// opened. Its CSS link, search script and utf-8 meta tag wrap Parser.Body in a body with
        /// class "default".
        /// </summary>
        private void RefreshBody()
        {
            RefreshHeaders(Parser.MainHeader);
            RefreshBookmarks();

            string html = "<html><head><link rel=\"StyleSheet\" href=\"" +
                          WorkingFile + ".css\" type=\"text/css\" />" +
                          "<script language=\"javascript\">" + SearchScript + "</script>" +
                          "<META http-equiv=Content-Type content=\"text/html; charset=utf-8\"></head>" +

                          "<body class=\"default\">" +
                          Parser.Body +
                          "</body></html>";
            StreamWriter sw = new StreamWriter(WorkingFile + ".htm");
            sw.Write(html);
            sw.Close();
            webBrowser1.Navigate(WorkingFile + ".htm");
            webBrowser1.Document.Encoding = "utf-8";

        }

        private void chkFix_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkChecked = (CheckBox)sender;
            bool chk = chkChecked.Checked;
            // Both pin checkboxes share this handler and are kept equal. Setting the other one
            // re-enters the handler with the same value, and since CheckedChanged fires only on a
            // change, the recursion stops there.
            chkFix2.Checked = chk;
            chkFix3.Checked = chk;

            double ScrollPos;
            if (chk)
            {
                // Changing panel1's width reflows the docked browser, so the scroll fraction is
                // taken before the resize and applied to the new height after it.
                ScrollPos = (double)webBrowser1.Document.Body.ScrollTop / (double)webBrowser1.Document.Body.ScrollRectangle.Height;
                panel1.Width = tabControl1.ItemSize.Width + 300;
                webBrowser1.Document.Body.ScrollTop = Convert.ToInt32(Math.Round(webBrowser1.Document.Body.ScrollRectangle.Height * ScrollPos));
            }
            else
            {
                ScrollPos = (double)webBrowser1.Document.Body.ScrollTop / (double)webBrowser1.Document.Body.ScrollRectangle.Height;
                panel1.Width = tabControl1.ItemSize.Width;
                webBrowser1.Document.Body.ScrollTop = Convert.ToInt32(Math.Round(webBrowser1.Document.Body.ScrollRectangle.Height * ScrollPos));
            }
        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // The event is not cancelled here; RefreshBody then opens the generated book page.
            if (e.Url.AbsoluteUri.Contains("OpenFile"))
            {
                tabControl1.Visible = true;
                menuStrip1.Visible = true;
                вНачалоToolStripMenuItem.Visible = true;
                // 8 is the length of "OpenFile", so the digits after it are the index. Example:
                // ".../OpenFile3" gives 3 for both DataNames and DataFiles.
                int idx = int.Parse(e.Url.AbsoluteUri.Substring(e.Url.AbsoluteUri.LastIndexOf("OpenFile") + 8));
                this.Text = XmlBookConfig.DataNames[idx];
                FileName = Path.GetFileName(XmlBookConfig.DataFiles[idx]);
                Parser.ParseSingleFile(XmlBookConfig.DataFiles[idx]);
                RefreshBody();
            }
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A new page makes SearchPos meaningless, so "find next" is disabled until a fresh
            // search succeeds.
            знайтиДалiToolStripMenuItem.Enabled = false;
            // After Refresh the encoding already matches, so the refresh does not repeat.
            if (webBrowser1.Document.Encoding != "utf-8")
            {
                webBrowser1.Document.Encoding = "utf-8";
                webBrowser1.Refresh();
            }
        }

        private void вНачалоToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenHeader();
        }

      
        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void экспортToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same sequence as the other open handlers: the file-name key is stored, the file
            // parsed, and the page rebuilt.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                FileName = Path.GetFileName(openFileDialog1.FileName);
                Parser.ParseSingleFile(openFileDialog1.FileName);
                RefreshBody();
            }
        }

        private void открытьToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                FileName = Path.GetFileName(openFileDialog1.FileName);
                Parser.ParseSingleFile(openFileDialog1.FileName);
                RefreshBody();
            }
        }

        private void знайтиToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void знайтиToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SearchForm sf = new SearchForm();
            if (sf.ShowDialog() == DialogResult.OK)
            {
                // Flags are rebuilt on each new search, so unticked options from an earlier search
                // do not carry over.
                SearchFlags = 0;
                if (sf.checkBox1.Checked)
                    SearchFlags += 2;
                if (sf.checkBox2.Checked)
                    SearchFlags += 4;

                SearchString = sf.textBox1.Text;
                // The C# check runs first, and the script selects only when the text exists.
                // Example: a match at index 40 selects it and sets SearchPos to 41.
                if (webBrowser1.Document.Body.InnerText.IndexOf(SearchString, SearchComparison) >= 0)
                {
                    webBrowser1.Document.InvokeScript("TextRangeSelect", new object[] { SearchString, 0, SearchFlags });
                    SearchPos = webBrowser1.Document.Body.InnerText.IndexOf(SearchString, SearchComparison) + 1;
                    знайтиДалiToolStripMenuItem.Enabled = true;
                }
                else
                { 
                    MessageBox.Show("Текст не знайдено.","Знайти");
                    знайтиДалiToolStripMenuItem.Enabled = false;
                }
            }
        }

        private void знайтиДалiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // IndexOf returns -1 when there is no match, so ">= SearchPos" is true only when
            // another match exists at or after SearchPos.
            if (webBrowser1.Document.Body.InnerText.IndexOf(SearchString, SearchPos, SearchComparison) >= SearchPos)
            {
                // The script moves its range start by SearchPos characters, the same offset the C#
                // IndexOf used.
                webBrowser1.Document.InvokeScript("TextRangeSelect", new object[] { SearchString, SearchPos, SearchFlags });
                SearchPos = webBrowser1.Document.Body.InnerText.IndexOf(SearchString, SearchPos, SearchComparison) + 1;
                знайтиДалiToolStripMenuItem.Enabled = true;
            }
            else
            {
                MessageBox.Show("Текст не знайдено.", "Знайти");
                знайтиДалiToolStripMenuItem.Enabled = false;
            }
        }

        private void XmlBookReader_KeyDown(object sender, KeyEventArgs e)
        {
            MessageBox.Show("Текст не знайдено.", "Знайти");
        }

        /// <summary>
        /// Holds designer components so Dispose can release them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls. The tab strip is left-aligned at (0, 24) under the menu
        /// strip. panel1 is docked left, and the browser fills the remaining space, so panel1's
        /// width sets the browser's left edge.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmlBookReader));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lstContent = new System.Windows.Forms.ListBox();
            this.chkFix3 = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lstBookmarks = new System.Windows.Forms.ListBox();
            this.chkFix2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.вНачалоToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.закладкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.настройкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.вихідToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.знайтиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.знайтиToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.знайтиДалiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.выходToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.настройкиШрифтаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.добавитьЗакладкуToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.экспортToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = true;
            this.tabControl1.Size = new System.Drawing.Size(235, 646);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabControl1.Leave += new System.EventHandler(this.tabControl1_Leave);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage1.Controls.Add(this.lstContent);
            this.tabPage1.Controls.Add(this.chkFix3);
            this.tabPage1.Location = new System.Drawing.Point(23, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(208, 638);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ЗМІСТ";
            // 
            // lstContent
            // 
            this.lstContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstContent.FormattingEnabled = true;
            this.lstContent.HorizontalScrollbar = true;
            this.lstContent.Location = new System.Drawing.Point(3, 20);
            this.lstContent.Name = "lstContent";
            this.lstContent.Size = new System.Drawing.Size(202, 615);
            this.lstContent.TabIndex = 0;
            this.lstContent.SelectedIndexChanged += new System.EventHandler(this.lstContent_SelectedIndexChanged);
            // 
            // chkFix3
            // 
            this.chkFix3.AutoSize = true;
            this.chkFix3.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkFix3.Location = new System.Drawing.Point(3, 3);
            this.chkFix3.Name = "chkFix3";
            this.chkFix3.Size = new System.Drawing.Size(202, 17);
            this.chkFix3.TabIndex = 1;
            this.chkFix3.Text = "Закріпити";
            this.chkFix3.UseVisualStyleBackColor = true;
            this.chkFix3.CheckedChanged += new System.EventHandler(this.chkFix_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage2.Controls.Add(this.lstBookmarks);
            this.tabPage2.Controls.Add(this.chkFix2);
            this.tabPage2.Controls.Add(this.checkBox1);
            this.tabPage2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPage2.Location = new System.Drawing.Point(23, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(208, 638);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "ЗАКЛАДКИ";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lstBookmarks
            // 
            this.lstBookmarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstBookmarks.FormattingEnabled = true;
            this.lstBookmarks.Location = new System.Drawing.Point(3, 20);
            this.lstBookmarks.Name = "lstBookmarks";
            this.lstBookmarks.Size = new System.Drawing.Size(202, 589);
            this.lstBookmarks.TabIndex = 0;
            this.lstBookmarks.SelectedIndexChanged += new System.EventHandler(this.lstBookmarks_SelectedIndexChanged);
            // 
            // chkFix2
            // 
            this.chkFix2.AutoSize = true;
            this.chkFix2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.chkFix2.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkFix2.Location = new System.Drawing.Point(3, 3);
            this.chkFix2.Name = "chkFix2";
            this.chkFix2.Size = new System.Drawing.Size(202, 17);
            this.chkFix2.TabIndex = 2;
            this.chkFix2.Text = "Закріпити";
            this.chkFix2.UseVisualStyleBackColor = false;
            this.chkFix2.CheckedChanged += new System.EventHandler(this.chkFix_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.checkBox1.Location = new System.Drawing.Point(3, 618);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(202, 17);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "Прибрати закладку";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(20, 24);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(850, 646);
            this.webBrowser1.TabIndex = 2;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.menuStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.вНачалоToolStripMenuItem,
            this.закладкиToolStripMenuItem,
            this.настройкиToolStripMenuItem,
            this.знайтиToolStripMenuItem,
            this.вихідToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(870, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // вНачалоToolStripMenuItem
            // 
            this.вНачалоToolStripMenuItem.Name = "вНачалоToolStripMenuItem";
            this.вНачалоToolStripMenuItem.Size = new System.Drawing.Size(107, 20);
            this.вНачалоToolStripMenuItem.Text = "Вибрати предмет";
            this.вНачалоToolStripMenuItem.Click += new System.EventHandler(this.вНачалоToolStripMenuItem_Click);
            // 
            // закладкиToolStripMenuItem
            // 
            this.закладкиToolStripMenuItem.Name = "закладкиToolStripMenuItem";
            this.закладкиToolStripMenuItem.Size = new System.Drawing.Size(115, 20);
            this.закладкиToolStripMenuItem.Text = " Зробити закладку";
            this.закладкиToolStripMenuItem.Click += new System.EventHandler(this.добавитьЗакладкуToolStripMenuItem_Click);
            // 
            // настройкиToolStripMenuItem
            // 
            this.настройкиToolStripMenuItem.Name = "настройкиToolStripMenuItem";
            this.настройкиToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
            this.настройкиToolStripMenuItem.Text = "Шрифт";
            this.настройкиToolStripMenuItem.Click += new System.EventHandler(this.настройкиШрифтаToolStripMenuItem_Click);
            // 
            // вихідToolStripMenuItem
            // 
            this.вихідToolStripMenuItem.Name = "вихідToolStripMenuItem";
            this.вихідToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.вихідToolStripMenuItem.Text = "Вихід";
            this.вихідToolStripMenuItem.Click += new System.EventHandler(this.выходToolStripMenuItem_Click);
            // 
            // знайтиToolStripMenuItem
            // 
            this.знайтиToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.знайтиToolStripMenuItem1,
            this.знайтиДалiToolStripMenuItem});
            this.знайтиToolStripMenuItem.Name = "знайтиToolStripMenuItem";
            this.знайтиToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.знайтиToolStripMenuItem.Text = "Пошук";
            this.знайтиToolStripMenuItem.Click += new System.EventHandler(this.знайтиToolStripMenuItem_Click);
            // 
            // знайтиToolStripMenuItem1
            // 
            this.знайтиToolStripMenuItem1.Name = "знайтиToolStripMenuItem1";
            this.знайтиToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.знайтиToolStripMenuItem1.Text = "Знайти";
            this.знайтиToolStripMenuItem1.Click += new System.EventHandler(this.знайтиToolStripMenuItem1_Click);
            // 
            // знайтиДалiToolStripMenuItem
            // 
            this.знайтиДалiToolStripMenuItem.Name = "знайтиДалiToolStripMenuItem";
            this.знайтиДалiToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.знайтиДалiToolStripMenuItem.Text = "Знайти далi";
            this.знайтиДалiToolStripMenuItem.Click += new System.EventHandler(this.знайтиДалiToolStripMenuItem_Click);
            // 
            // выходToolStripMenuItem
            // 
            this.выходToolStripMenuItem.Name = "выходToolStripMenuItem";
            this.выходToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.выходToolStripMenuItem.Text = "Выход";
            this.выходToolStripMenuItem.Click += new System.EventHandler(this.выходToolStripMenuItem_Click);
            // 
            // настройкиШрифтаToolStripMenuItem
            // 
            this.настройкиШрифтаToolStripMenuItem.Name = "настройкиШрифтаToolStripMenuItem";
            this.настройкиШрифтаToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.настройкиШрифтаToolStripMenuItem.Text = "Настройки шрифта";
            this.настройкиШрифтаToolStripMenuItem.Click += new System.EventHandler(this.настройкиШрифтаToolStripMenuItem_Click);
            // 
            // добавитьЗакладкуToolStripMenuItem
            // 
            this.добавитьЗакладкуToolStripMenuItem.Name = "добавитьЗакладкуToolStripMenuItem";
            this.добавитьЗакладкуToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.добавитьЗакладкуToolStripMenuItem.Text = "Зробити закладку";
            // 
            // экспортToolStripMenuItem
            // 
            this.экспортToolStripMenuItem.Name = "экспортToolStripMenuItem";
            this.экспортToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.экспортToolStripMenuItem.Text = "Открыть";
            this.экспортToolStripMenuItem.Click += new System.EventHandler(this.экспортToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Файлы XML|*.xml|Все файлы|*.*";
            this.openFileDialog1.Title = "Открытие файла...";
            // 
            // fontDialog1
            // 
            this.fontDialog1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.fontDialog1.ShowColor = true;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(20, 646);
            this.panel1.TabIndex = 4;
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // XmlBookReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(870, 670);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "XmlBookReader";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XmlBookReader";
            this.Resize += new System.EventHandler(this.XmlBookReader_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.XmlBookReader_KeyDown);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.ListBox lstContent;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem вихідToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem настройкиToolStripMenuItem;
        private System.Windows.Forms.ListBox lstBookmarks;
        private System.Windows.Forms.ToolStripMenuItem закладкиToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem добавитьЗакладкуToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem настройкиШрифтаToolStripMenuItem;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ToolStripMenuItem выходToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkFix3;
        private System.Windows.Forms.CheckBox chkFix2;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.ToolStripMenuItem вНачалоToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem экспортToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem открытьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem знайтиToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem знайтиToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem знайтиДалiToolStripMenuItem;
    }
}
