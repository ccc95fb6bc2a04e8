// Stand-in for a browser engine, not a renderer. Mono's WinForms WebBrowser loads the assembly
// "mono-webkit" and creates Mono.WebKit.WebBrowser when MONO_BROWSER_ENGINE=webkit is set, since
// Debian ships no engine for it. Navigation.Go fetches the page over HTTP and raises LoadFinished;
// Document.Body.InnerText gives the page's text. Every other member does nothing.
using System;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

#pragma warning disable 67

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        private string text = "";

        public bool Load(IntPtr handle, int width, int height) { return true; }
        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        public void ExecuteScript(string script) { }
        public bool Initialized { get { return true; } }
        public IWindow Window { get { return null; } }
        /// <summary>
        /// Each read wraps whatever the last Go downloaded. Body.InnerText therefore gives the
        /// whole HTTP response, markup and head included, where a real engine's body InnerText
        /// gives only the rendered text of the body.
        /// </summary>
        public IDocument Document { get { return (IDocument)new Page(typeof(IDocument), text).GetTransparentProxy(); } }
        public bool Offline { get; set; }
        public INavigation Navigation { get { return this; } }

        /// <summary>
        /// Unlike a real engine, Go blocks until the page is fetched and raises LoadFinished before
        /// it returns. A failed download's exception escapes to the caller.
        /// </summary>
        public void Go(string url)
        {
            using (WebClient client = new WebClient())
                text = client.DownloadString(url);
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(url));
        }

        public void Go(string url, LoadFlags flags) { Go(url); }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Home() { }
        public void Reload() { }
        public void Reload(ReloadOption option) { }
        public void Stop() { }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return 0; } }

        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event NodeEventHandler MouseClick;
        public event NodeEventHandler MouseDoubleClick;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseUp;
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

        /// <summary>
        /// The loaded page as an IDocument, and its body as an IElement: Body and InnerText answer,
        /// every other member gives its type's default.
        /// </summary>
        private class Page : RealProxy
        {
            private readonly string text;

            public Page(Type type, string text) : base(type)
            {
                this.text = text;
            }

            public override IMessage Invoke(IMessage message)
            {
                IMethodCallMessage call = (IMethodCallMessage)message;
                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                object value = null;
                if (call.MethodName == "get_Body")
                    value = new Page(typeof(IElement), text).GetTransparentProxy();
                else if (call.MethodName == "get_InnerText")
                    value = text;
                else if (type.IsValueType && type != typeof(void))
                    value = Activator.CreateInstance(type);
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
