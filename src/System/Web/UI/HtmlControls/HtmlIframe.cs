// Stand-in for System.Web.UI.HtmlControls.HtmlIframe of .NET Framework 4.5+, which Mono 6.8's System.Web
// lacks (the report viewers declare their frmPrint as one). Compiled into TelreVo.dll; the markup creates it
// through <%@ Register Assembly="TelreVo" Namespace="System.Web.UI.HtmlControls" TagPrefix="html" %>.
namespace System.Web.UI.HtmlControls
{
    /// <summary>An &lt;iframe&gt; element run at the server; its attributes (src, ...) pass through as written.</summary>
    public class HtmlIframe : HtmlContainerControl
    {
        public HtmlIframe() : base("iframe") { }
    }
}
