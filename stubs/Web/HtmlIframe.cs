// Stand-in for System.Web.UI.HtmlControls.HtmlIframe, which Mono's System.Web lacks. Markup
// declares the frames with it (registered in web.config) so the pages' ifm_* fields are filled.
namespace System.Web.UI.HtmlControls
{
    public class HtmlIframe : HtmlContainerControl
    {
        public HtmlIframe() : base("iframe")
        {
        }

        public string Src
        {
            get { return Attributes["src"] ?? ""; }
            set { Attributes["src"] = value; }
        }
    }
}
