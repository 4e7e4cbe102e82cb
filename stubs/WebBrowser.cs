// Stand-in for the HTML view: Mono on Linux has no engine behind System.Windows.Forms.WebBrowser.
// It is built into the exe only off Windows, and shows a page as plain text in a scrolling panel,
// each <a href> a link. No rendering, no stylesheet, no scripts: InvokeScript does nothing.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Windows.Forms
{
    internal class WebBrowser : Panel
    {
        /// <summary>
        /// These flags are plain fields that nothing in this stub reads, so setting them changes
        /// nothing, unlike the real control, where they govern drag-and-drop, script error dialogs
        /// and keyboard shortcuts.
        /// </summary>
        public bool AllowWebBrowserDrop;
        public bool ScriptErrorsSuppressed;
        public bool WebBrowserShortcutsEnabled;
        public event WebBrowserNavigatingEventHandler Navigating;
        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;
        public HtmlDocument Document;
        private Uri page;

        public WebBrowser()
        {
            this.AutoScroll = true;
            this.BackColor = Color.White;
        }

        public void Navigate(string url)
        {
            Uri uri = new Uri(page ?? new Uri(Environment.CurrentDirectory + "/"), url);
            WebBrowserNavigatingEventArgs e = new WebBrowserNavigatingEventArgs(uri, "");
            if (Navigating != null)
                Navigating(this, e);
            // A URL that is not an existing local file ends here without DocumentCompleted or any
            // error page, while the real control goes on and loads it.
            if (e.Cancel || !File.Exists(uri.LocalPath))
                return;
            // as in the real control, the page loads after Navigate has returned
            BeginInvoke(new Action<Uri>(Complete), uri);
        }

        private void Complete(Uri uri)
        {
            page = uri;
            Document = new HtmlDocument(this);
            Load(null);
            if (DocumentCompleted != null)
                DocumentCompleted(this, new WebBrowserDocumentCompletedEventArgs(uri));
            Document.Body.ScrollTop = AnchorTop(uri.Fragment.TrimStart('#'));
        }

        public override void Refresh()
        {
            if (Document != null)
                Load(Document.Encoding);
        }

        private Dictionary<string, int> anchors = new Dictionary<string, int>();
        private int height;

        private int AnchorTop(string name)
        {
            int top;
            return anchors.TryGetValue(name, out top) ? top : 0;
        }

        private void Load(string encoding)
        {
            byte[] bytes = File.ReadAllBytes(page.LocalPath);
            if (encoding == null)
            {
                Match charset = Regex.Match(Encoding.ASCII.GetString(bytes), "charset=[\"']?([\\w-]+)", RegexOptions.IgnoreCase);
                encoding = charset.Success ? charset.Groups[1].Value : "utf-8";
            }
            Document.Encoding = encoding;
            string html = Regex.Replace(Encoding.GetEncoding(encoding).GetString(bytes), "<(head|script)\\b.*?</\\1\\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            int scroll = -AutoScrollPosition.Y;
            AutoScrollPosition = Point.Empty;
            while (Controls.Count > 0)
                Controls[0].Dispose();
            anchors.Clear();
            height = 0;
            StringBuilder text = new StringBuilder();
            StringBuilder line = new StringBuilder();
            List<LinkLabel.Link> links = new List<LinkLabel.Link>();
            int linkStart = 0;
            string href = null;
            int last = 0;
            int width = Math.Max(ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 8, 100);
            using (Graphics g = CreateGraphics())
            foreach (Match tag in Regex.Matches(html + "<br>", "<(/?)(\\w+)([^>]*)>"))
            {
                string chunk = Regex.Replace(WebUtility.HtmlDecode(html.Substring(last, tag.Index - last)), "\\s+", " ");
                line.Append(line.Length == 0 ? chunk.TrimStart() : chunk);
                last = tag.Index + tag.Length;
                string name = tag.Groups[2].Value.ToLower();
                Match attr = Regex.Match(tag.Groups[3].Value, "(href|name)\\s*=\\s*[\"']?([^\"'\\s>]*)", RegexOptions.IgnoreCase);
                if (name == "a" && attr.Success && attr.Groups[1].Value.ToLower() == "name")
                    anchors[attr.Groups[2].Value] = height;
                else if (name == "a" && attr.Success)
                {
                    linkStart = line.Length;
                    href = attr.Groups[2].Value;
                }
                else if (name == "a" && tag.Groups[1].Value == "/" && href != null)
                {
                    links.Add(new LinkLabel.Link(linkStart, line.Length - linkStart, href));
                    href = null;
                }
                else if (name == "td")
                    line.Append(" ");
                else if (Regex.IsMatch(name, "^(br|p|div|h\\d|tr|li|table|ul|ol)$") && line.Length > 0)
                {
                    LinkLabel label = new LinkLabel();
                    label.Text = line.ToString();
                    label.Bounds = new Rectangle(4, height, width, (int)Math.Ceiling(g.MeasureString(label.Text, label.Font, width).Height) + 2);
                    label.Links.Clear();
                    foreach (LinkLabel.Link link in links)
                        label.Links.Add(link.Start, link.Length, link.LinkData);
                    label.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e) { BeginInvoke(new Action<string>(Navigate), e.Link.LinkData); };
                    Controls.Add(label);
                    height += label.Height;
                    text.Append(label.Text).Append("\n");
                    line.Length = 0;
                    links.Clear();
                }
            }
            Document.Body.InnerText = text.ToString();
            AutoScrollPosition = new Point(0, scroll);
        }

        internal class HtmlDocument
        {
            public string Encoding;
            public HtmlElement Body;

            public HtmlDocument(WebBrowser browser)
            {
                Body = new HtmlElement(browser);
            }

            /// <summary>
            /// This returns null whatever the name, while the real HtmlDocument calls the page's
            /// script function and returns its result.
            /// </summary>
            public object InvokeScript(string scriptName, object[] args)
            {
                return null;
            }
        }

        internal class HtmlElement
        {
            private WebBrowser browser;

            public HtmlElement(WebBrowser browser)
            {
                this.browser = browser;
            }

            public string InnerText;

            public int ScrollTop
            {
                get { return -browser.AutoScrollPosition.Y; }
                set { browser.AutoScrollPosition = new Point(0, value); }
            }

            public Rectangle ScrollRectangle
            {
                get { return new Rectangle(0, 0, browser.ClientSize.Width, Math.Max(browser.height, browser.ClientSize.Height)); }
            }
        }
    }
}
