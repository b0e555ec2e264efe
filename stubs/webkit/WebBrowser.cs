// Stand-in for the browser engine behind Mono's WebBrowser control (the "mono-webkit" assembly that
// MONO_BROWSER_ENGINE=webkit loads); no engine is packaged for this system. It renders nothing: it shows
// the text of the page it is sent to, without its markup, in a read-only box inside the control.
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    /// <summary>
    /// Shows a page as plain text in a read-only box docked in the host control, which Load must
    /// add before any Render or Go; Render drops the head and tags, decodes entities and breaks
    /// lines after headings, paragraphs, list items, divs and br.
    /// </summary>
    public class WebBrowser : IWebBrowser, INavigation
    {
        private TextBox page;

        public bool Load(IntPtr handle, int width, int height)
        {
            page = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
            Control.FromHandle(handle).Controls.Add(page);
            return true;
        }

        public void Render(string html)
        {
            string text = Regex.Replace(html, @"<head>.*?</head>|\s+", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"\s*(</(h\d|p|li|div)>|<br\s*/?>)\s*", "\r\n\r\n", RegexOptions.IgnoreCase);
            page.Text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", "")).Trim();
        }

        public void Render(string html, string uri, string contentType) { Render(html); }
        public void Render(byte[] data) { Render(System.Text.Encoding.UTF8.GetString(data)); }
        /// <summary>
        /// Reads only a local file, unlike a real engine, which fetches the URL.
        /// </summary>
        public void Go(string url) { Render(File.ReadAllText(new Uri(url).LocalPath)); }
        public void Go(string url, LoadFlags flags) { Go(url); }

        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void ExecuteScript(string script) { }
        public bool Initialized { get { return page != null; } }
        public IWindow Window { get { return null; } }
        public IDocument Document { get { return null; } }
        public bool Offline { get; set; }
        public INavigation Navigation { get { return this; } }

        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return 0; } }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Home() { }
        public void Reload() { }
        public void Reload(ReloadOption option) { }
        public void Stop() { }
        public void Go(int offset) { }
        public void Go(int offset, bool relative) { }

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;
    }
}
