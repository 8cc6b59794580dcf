// Stand-in for .NET's ImageButton click (markup: <standin:ImageButton>, namespace StandIn).
// Under Mono an ImageButton that the page does not find before Page_Load (one in a MultiView's view,
// or after a user control in a Table) is not matched to its posted "name.x" / "name.y" keys: seen on
// p11_Report_PendReport and Report_BenefitResultBO, the Excel click was lost, while a Button beside
// it and a __doPostBack to the same ImageButton worked. This button asks for its click itself when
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
