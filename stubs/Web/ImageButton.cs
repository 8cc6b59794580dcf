// Stand-in for .NET's ImageButton click (markup: <standin:ImageButton>, namespace StandIn).
// Under Mono an ImageButton inside a MultiView's view is not matched to its posted "name.x" /
// "name.y" keys (seen on p11_Report_PendReport: the Excel click was lost, while a Button beside it
// and a __doPostBack to the same ImageButton worked). This button asks for its click itself when
// the form holds its keys, as .NET raises it.
using System;

namespace StandIn
{
    public class ImageButton : System.Web.UI.WebControls.ImageButton
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page.IsPostBack && !string.IsNullOrEmpty(Page.Request.Form[UniqueID + ".x"]))
                Page.RegisterRequiresRaiseEvent(this);
        }
    }
}
