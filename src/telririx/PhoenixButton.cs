using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace telririx
{
    [ToolboxData("<{0}:PhoenixButton runat=server></{0}:PhoenixButton>")]
    public class PhoenixButton : Button
    {
        /// <summary>
        /// prompt message when clicked
        /// </summary>
        public string ConfirmMessage { get; set; }

        /// <summary>
        /// Perform Client sided validation before submit
        /// </summary>
        public bool ConfirmValidation { get; set; }
        protected override void OnInit(EventArgs e)
        {
            // With submit behaviour off, the postback is driven by script, which still runs after
            // the button disables itself.
            this.UseSubmitBehavior = false;
            this.OnClientClick = "this.disabled = true;";
            if (this.ConfirmMessage != null && this.ConfirmMessage != "")
            {
                // The message is inserted between single quotes in script, so it is encoded
                // as a script string first.
                this.OnClientClick = "if(confirm('" + HttpUtility.JavaScriptStringEncode(this.ConfirmMessage) + "')){" + this.OnClientClick + "}else{return false}";
            }
            if (this.ConfirmValidation == true && this.ValidationGroup != "")
            {
                // Validation wraps the confirm step, so the page is validated first, then the user
                // confirms, then the button disables; a failed check clears Page_BlockSubmit so
                // later submits are not blocked.
                this.OnClientClick = "if(Page_ClientValidate('" + this.ValidationGroup + "')){" + this.OnClientClick + "}else{Page_BlockSubmit = false;return false}";
            }
          
            
            base.OnInit(e);
        }   

    }
}
