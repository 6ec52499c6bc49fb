/*
 * Hosts a WebView2 browser control inside a panel on a DevExpress form. The constructor lays out
 * the controls, builds a user-data folder path and creates a browser environment, blocking until
 * it is ready. It then attaches that environment and subscribes to web messages. When
 * initialization completes, a failure shows a message box; otherwise a default address is loaded,
 * unless NavigateTo has already asked for a page. The two paths share the pageRequested flag under
 * lock(this), and any web message triggers the same form call as the failure path.
 */
using DevExpress.XtraEditors;
using Runtime;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WebViewHost;

internal class WebViewForm : XtraForm
{
    /// <summary>
    /// Set by NavigateTo, which may run on another thread, and read during initialization. Once it
    /// is true, the default page is skipped.
    /// </summary>
    private bool pageRequested;
    private IContainer components;
    private PanelControl panelControl1;
    private WebView2 webView;

    public WebViewForm()
    {
        Runtime.StartupController.Initialize();
        InitializeComponent();

        var userFolder = SingletonHolder101.CreateBandTemplate(SingletonHolder011.Call(SingletonHolder011.Instance), ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3826603), SingletonHolder101.Instance2);
        // `.Result` blocks the constructing thread until the environment task finishes, and any
        // failure surfaces as an AggregateException here.
        var newEnvironment = WebViewEnvironmentHolder.Call(null, userFolder, null, WebViewEnvironmentHolder.Instance).Result;
        InstanceHolder54.Call(webView, newEnvironment, InstanceHolder54.Slot1);
        SharedStateHolder97.Call(webView, webView_WebMessageReceived, SharedStateHolder97.Instance);
    }

    private void webView_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
    {
        // A non-null value read from the event arguments is treated as a failed initialization.
        if (InstanceHolder02.Call(e, InstanceHolder02.Slot1) != null)
        {
            SingletonHolder003.Call(this, SingletonHolder124.Call(InstanceHolder02.Call(e, InstanceHolder02.Slot1), SingletonHolder124.Instance3), SingletonHolder124.Call(this, SingletonHolder124.Instance2), MessageBoxButtons.OK, MessageBoxIcon.Hand, SingletonHolder003.Instance);
            SingletonHolder119.Call(this, SingletonHolder119.Instance6);
            return;
        }

        // This lock pairs with NavigateTo's lock, so a requested page is never overwritten by the
        // default one.
        lock (this)
        {
            if (!pageRequested)
            {
                SourceSetter.Call(webView, new Uri(SingletonHolder101.CreateBandTemplate(SingletonHolder011.Call(SingletonHolder011.Instance2), ResourceKeyProvider.StringLookup.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097091672), SingletonHolder101.Instance2)), SourceSetter.Instance);
            }
        }
    }

    public void NavigateTo(Uri response)
    {
        if (UriComparer.Call(response, null, UriComparer.Instance))
        {
            return;
        }

        lock (this)
        {
            // The flag is set before marshalling, so an initialization that completes while Invoke
            // is pending still skips the default page.
            pageRequested = true;
        }

        // When this is true, the method re-enters itself through Invoke on the form's thread and
        // waits for it. That second pass sets the flag again and takes the else branch.
        if (EnumeratorHelper.Call(this, EnumeratorHelper.Instance))
        {
            Invoke(new Action<Uri>(NavigateTo), response);
        }
        else
        {
            SourceSetter.Call(webView, response, SourceSetter.Instance);
        }
    }

    /// <summary>
    /// Reacts to every message, whatever its content.
    /// </summary>
    private void webView_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs args)
    {
        SingletonHolder119.Call(this, SingletonHolder119.Instance6);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            SingletonHolder119.Call(components, SingletonHolder119.Instance);
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Hooks the initialization-completed handler here, before the constructor attaches the
    /// environment. The web view goes into the panel, and the panel goes into the form.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(SharedStateHolder05.Call(typeof (WebViewForm).TypeHandle, SharedStateHolder05.Instance));
        this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
        this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
        SingletonHolder119.Call(this.panelControl1, SingletonHolder119.Instance2);
        SingletonHolder119.Call(this.panelControl1, SingletonHolder119.Instance7);
        SingletonHolder119.Call(this.webView, SingletonHolder119.Instance2);
        SingletonHolder119.Call(this, SingletonHolder119.Instance8);

        //
        // panelControl1
        //
        SingletonHolder086.Call(((Control)this.panelControl1).Controls, this.webView, SingletonHolder086.Instance);
        InstanceHolder51.Call(resources, this.panelControl1, ResourceKeyProvider.StringLookup.GetMessage(-775402020 >> 3 ^ -96921037), InstanceHolder51.Slot1);
        SharedStateHolder95.Call(this.panelControl1, ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907446211), SharedStateHolder95.Slot01);
        BooleanPropertySetter.Call(this.webView, false, BooleanPropertySetter.Instance);
        SharedStateHolder24.Call(this.webView, null, SharedStateHolder24.Instance);

        //
        // webView21
        //
        FontPropertySetter.Call(this.webView, FontStyleResolver.Call(FontStyleResolver.Instance), FontPropertySetter.Instance);
        InstanceHolder51.Call(resources, this.webView, ResourceKeyProvider.StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196004311), InstanceHolder51.Slot1);
        SharedStateHolder95.Call(this.webView, ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230853818), SharedStateHolder95.Slot01);
        SingletonHolder061.Call(this.webView, 1d, SingletonHolder061.Instance3);
        HashHolder.Call(this.webView, new EventHandler<CoreWebView2InitializationCompletedEventArgs>(webView_CoreWebView2InitializationCompleted), HashHolder.Instance);

        //
        // FormLocation
        //
        InstanceHolder51.Call(resources, this, ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947553937), InstanceHolder51.Slot1);
        SingletonHolder056.Call(this, AutoScaleMode.Dpi, SingletonHolder056.Instance);
        SingletonHolder086.Call(base.Controls, this.panelControl1, SingletonHolder086.Instance);
        SlotHolder.Call(SharedStateHolder75.Call(this, SharedStateHolder75.Instance), false, SlotHolder.Slot13);
        SlotHolder.Call(this, false, SlotHolder.Slot15);
        SharedStateHolder95.Call(this, ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230853794), SharedStateHolder95.Slot02);
        SlotHolder.Call(this, false, SlotHolder.Slot16);
        SingletonHolder119.Call(this.panelControl1, SingletonHolder119.Instance4);
        SlotHolder.Call(this.panelControl1, false, SlotHolder.Slot17);
        SingletonHolder119.Call(this.webView, SingletonHolder119.Instance4);
        SlotHolder.Call(this, false, SlotHolder.Slot18);
    }
}
