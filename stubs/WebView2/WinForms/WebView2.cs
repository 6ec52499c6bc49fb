// Stand-in for the WebView2 WinForms control: the browser runtime it hosts does not exist on
// Linux. A plain control that keeps the address it is sent to and shows it, and raises
// CoreWebView2InitializationCompleted once it is on screen, as the program waits for. No page is
// loaded, so no web message arrives.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        private Uri source;

        private TaskCompletionSource<object> initialization;

        private bool initialized;

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

#pragma warning disable CS0067 // no page runs, so no message is ever posted
        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;
#pragma warning restore CS0067

        public WebView2()
        {
            BackColor = Color.White;
        }

        public Uri Source
        {
            get => source;
            set
            {
                source = value;
                Invalidate();
            }
        }

        public double ZoomFactor { get; set; } = 1d;

        /// <summary>The colour shown where no page is drawn: the control's own background.</summary>
        public Color DefaultBackgroundColor
        {
            get => BackColor;
            set => BackColor = value;
        }

        public CoreWebView2CreationProperties CreationProperties { get; set; }

        public bool AllowExternalDrop { get; set; } = true;

        public CoreWebView2Environment Environment { get; private set; }

        /// <summary>
        /// Completes, and raises CoreWebView2InitializationCompleted, on the control's thread once
        /// its window exists.
        /// </summary>
        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (initialization == null)
            {
                Environment = environment;
                initialization = new TaskCompletionSource<object>();
                if (IsHandleCreated)
                    BeginInvoke(new Action(CompleteInitialization));
            }
            return initialization.Task;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (initialization != null && !initialized)
                BeginInvoke(new Action(CompleteInitialization));
        }

        private void CompleteInitialization()
        {
            if (initialized)
                return;
            initialized = true;
            CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs(null));
            initialization.TrySetResult(null);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (source != null)
                TextRenderer.DrawText(e.Graphics, source.ToString(), Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
