// Stand-in for the browser engine that Mono's WebBrowser control loads when MONO_BROWSER_ENGINE
// is "webkit" (assembly mono-webkit, class Mono.WebKit.WebBrowser); no engine is packaged for
// Mono here. It renders nothing: it fetches a page over HTTP, reads its elements and their
// attributes, raises the load events, and posts a form when its submit input is clicked.
// Only the members that this program's paths call do any work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        private Page page;

        public WebBrowser()
        {
            page = new Page(this, "about:blank", string.Empty);
        }

        public IDocument Document { get { return page.Document; } }
        public INavigation Navigation { get { return this; } }
        public bool Initialized { get { return true; } }
        public bool Offline { get; set; }
        /// <summary>
        /// Window is always null in this stub, whereas a browser engine gives the window object of
        /// the page.
        /// </summary>
        public IWindow Window { get { return null; } }
        /// <summary>
        /// No history is kept in this stub: these report none, and Back, Forward and Go by index do
        /// nothing, unlike a browser engine, which moves through the pages it has visited.
        /// </summary>
        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return 0; } }

        public bool Load(IntPtr handle, int width, int height) { return true; }
        public void Shutdown() { }
        public void Activate() { }
        public void Deactivate() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Resize(int width, int height) { }
        /// <summary>
        /// ExecuteScript runs nothing in this stub, whereas a browser engine runs the script in the
        /// page.
        /// </summary>
        public void ExecuteScript(string script) { }
        /// <summary>
        /// The Render overloads show nothing and leave the current page in place, whereas a browser
        /// engine loads the given content.
        /// </summary>
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        public void Go(string url) { Open(url, null); }
        public void Go(string url, LoadFlags flags) { Open(url, null); }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Home() { }
        public void Reload() { Open(page.Url, null); }
        public void Reload(ReloadOption option) { Open(page.Url, null); }
        /// <summary>
        /// Stop does nothing in this stub, because every load ends inside Open before Go or Reload
        /// returns.
        /// </summary>
        public void Stop() { }

        // Fetches the address, or posts the form's fields to it, and loads the answer; a fetch
        // that fails loads an empty page.
        internal void Open(string url, string fields)
        {
            LoadStarted?.Invoke(this, new LoadStartedEventArgs(url, string.Empty));
            string html = string.Empty;
            try
            {
                using (var client = new WebClient())
                {
                    if (fields == null)
                    {
                        html = client.DownloadString(url);
                    }
                    else
                    {
                        client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        html = client.UploadString(url, fields);
                    }
                }
            }
            catch (System.Exception)
            {
            }

            page = new Page(this, url, html);
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(url));
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(1, 1));
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(url));
        }

#pragma warning disable 67
        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        public event LoadStartedEventHandler LoadStarted;
        public event NodeEventHandler MouseClick;
        public event NodeEventHandler MouseDoubleClick;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseUp;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;
#pragma warning restore 67
    }

    // A DOM interface answered by one Invoke: the members called get their answer from Answer.
    internal abstract class Node : RealProxy
    {
        protected Node(Type type) : base(type)
        {
        }

        protected abstract object Answer(string member, object[] args);

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            try
            {
                return new ReturnMessage(Answer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
            catch (System.Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }
    }

    // The loaded page: its elements in the order they stand, each with the form it is in.
    internal class Page : Node
    {
        internal readonly WebBrowser Browser;
        internal readonly string Url;
        internal readonly List<Element> Elements = new List<Element>();
        internal readonly IDocument Document;

        // The element whose Owner was read last: HtmlElement.InvokeMember asks the page through it.
        internal Element Asking;

        internal Page(WebBrowser browser, string url, string html) : base(typeof(IDocument))
        {
            Browser = browser;
            Url = url;
            Element form = null;
            // Tags are found with a pattern rather than parsed as HTML, so comments, scripts and
            // nesting are not understood, except for which form an element sits in, and no script
            // on the page runs, unlike a browser engine.
            foreach (Match tag in Regex.Matches(html, @"<(/?)(\w+)([^>]*)>"))
            {
                string name = tag.Groups[2].Value.ToLowerInvariant();
                if (tag.Groups[1].Value == "/")
                {
                    if (name == "form")
                    {
                        form = null;
                    }

                    continue;
                }

                var element = new Element(this, name, tag.Groups[3].Value, form);
                if (name == "form")
                {
                    form = element;
                }
                else if (name == "textarea")
                {
                    int start = tag.Index + tag.Length;
                    int end = html.IndexOf("</textarea", start, StringComparison.OrdinalIgnoreCase);
                    element.Text = WebUtility.HtmlDecode(html.Substring(start, (end < 0 ? html.Length : end) - start));
                }

                Elements.Add(element);
            }

            Document = (IDocument)GetTransparentProxy();
        }

        protected override object Answer(string member, object[] args)
        {
            switch (member)
            {
                case "GetElementsByTagName":
                    var found = new ElementCollection();
                    foreach (Element element in Elements)
                    {
                        if (element.Tag == ((string)args[0]).ToLowerInvariant())
                        {
                            found.Add(element.Self);
                        }
                    }

                    return found;
                case "InvokeScript":
                    // Only this one script, sent through an element's Owner, does anything in this
                    // stub, and it clicks that element; a browser engine runs any script.
                    if ((string)args[0] == "eval ('click()');" && Asking != null)
                    {
                        Asking.Click();
                    }

                    return null;
                case "get_Url":
                    return Url;
            }

            // Any DOM member not listed throws NotSupportedException in this stub, whereas a real
            // document answers it.
            throw new NotSupportedException(member);
        }
    }

    internal class Element : Node
    {
        internal readonly Page Page;
        internal readonly string Tag;
        internal readonly Element Form;
        internal readonly IElement Self;
        internal string Text = string.Empty;
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();

        internal Element(Page page, string tag, string attributeText, Element form) : base(typeof(IElement))
        {
            Page = page;
            Tag = tag;
            Form = form;
            foreach (Match attribute in Regex.Matches(attributeText, @"([\w-]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s""'>]+)))?"))
            {
                attributes[attribute.Groups[1].Value.ToLowerInvariant()] = WebUtility.HtmlDecode(attribute.Groups[2].Value + attribute.Groups[3].Value + attribute.Groups[4].Value);
            }

            Self = (IElement)GetTransparentProxy();
        }

        internal string Attribute(string name)
        {
            string value;
            return attributes.TryGetValue(name.ToLowerInvariant(), out value) ? value : string.Empty;
        }

        private bool IsSubmit()
        {
            return Tag == "input" && Attribute("type").ToLowerInvariant() == "submit";
        }

        protected override object Answer(string member, object[] args)
        {
            switch (member)
            {
                case "get_TagName":
                    return Tag.ToUpperInvariant();
                case "get_InnerText":
                    return Text;
                case "set_InnerText":
                    Text = (string)args[0];
                    return null;
                case "GetAttribute":
                    return Attribute((string)args[0]);
                case "get_Owner":
                    Page.Asking = this;
                    return Page.Document;
            }

            throw new NotSupportedException(member);
        }

        // A click on a submit input posts its form's named fields, and this input, to the form's action.
        internal void Click()
        {
            if (!IsSubmit() || Form == null)
            {
                return;
            }

            var fields = new List<string>();
            foreach (Element field in Page.Elements)
            {
                string name = field.Attribute("name");
                if (field.Form != Form || name.Length == 0)
                {
                    continue;
                }

                if (field.Tag == "textarea")
                {
                    fields.Add(Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(field.Text));
                }
                else if (field.Tag == "input" && (field == this || !field.IsSubmit()))
                {
                    fields.Add(Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(field.Attribute("value")));
                }
            }

            Page.Browser.Open(new Uri(new Uri(Page.Url), Form.Attribute("action")).ToString(), string.Join("&", fields));
        }
    }

    internal class ElementCollection : ArrayList, IElementCollection
    {
        IElement IElementCollection.this[int index]
        {
            get { return (IElement)this[index]; }
            set { this[index] = value; }
        }

        INode INodeList.this[int index]
        {
            get { return (INode)this[index]; }
            set { this[index] = value; }
        }
    }
}
