// Stand-in for AjaxControlToolkit, which no package registry here serves. It holds only the
// extenders and members the project's code and markup use, and does their work on the server:
// the modal popup shows or hides its panel when told to, the collapsible panel hides its panel while collapsed,
// and the calendar leaves its text box for typing the date.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID
        {
            get { return (string)ViewState["TargetControlID"] ?? ""; }
            set { ViewState["TargetControlID"] = value; }
        }

        public string BehaviorID { get; set; }

        protected Control FindSibling(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            for (Control container = NamingContainer; container != null; container = container.NamingContainer)
            {
                Control found = container.FindControl(id);
                if (found != null) return found;
            }
            return null;
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    public class CalendarExtender : ExtenderControlBase
    {
        public string Format { get; set; }
        public string PopupButtonID { get; set; }
        public string PopupPosition { get; set; }
        public string CssClass { get; set; }
        public string FirstDayOfWeek { get; set; }
        public string OnClientDateSelectionChanged { get; set; }
        public bool Enabled { get; set; }
        public CalendarExtender() { Enabled = true; }
    }

    public class ModalPopupExtender : ExtenderControlBase
    {
        public string PopupControlID { get; set; }
        public string BackgroundCssClass { get; set; }
        public string OkControlID { get; set; }
        public string CancelControlID { get; set; }
        public string DropShadow { get; set; }
        public string PopupDragHandleControlID { get; set; }
        public string RepositionMode { get; set; }
        public string X { get; set; }
        public string Y { get; set; }

        private bool Shown
        {
            get { return ViewState["Shown"] != null && (bool)ViewState["Shown"]; }
            set { ViewState["Shown"] = value; }
        }

        public void Show() { Shown = true; Apply(); }

        public void Hide() { Shown = false; Apply(); }

        // The popup is shown or hidden at once (and on load as last left), before the controls in it
        // prepare to render: hidden later, its check boxes would await post data the page never sends.
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Apply();
        }

        private void Apply()
        {
            Control popup = FindSibling(PopupControlID);
            if (popup != null) popup.Visible = Shown;
        }
    }

    public class CollapsiblePanelExtender : ExtenderControlBase
    {
        public string CollapseControlID { get; set; }
        public string ExpandControlID { get; set; }
        public string TextLabelID { get; set; }
        public string CollapsedText { get; set; }
        public string ExpandedText { get; set; }
        public string ImageControlID { get; set; }
        public string CollapsedImage { get; set; }
        public string ExpandedImage { get; set; }
        public string ExpandDirection { get; set; }
        public string CollapsedSize { get; set; }
        public string ExpandedSize { get; set; }
        public bool SuppressPostBack { get; set; }
        public bool AutoCollapse { get; set; }
        public bool AutoExpand { get; set; }
        public bool ScrollContents { get; set; }

        public bool Collapsed
        {
            get { return ViewState["Collapsed"] != null && (bool)ViewState["Collapsed"]; }
            set { ViewState["Collapsed"] = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Hook(CollapseControlID);
            if (ExpandControlID != CollapseControlID) Hook(ExpandControlID);
        }

        private void Hook(string id)
        {
            IButtonControl button = FindSibling(id) as IButtonControl;
            if (button == null) return;
            if (CollapseControlID == ExpandControlID) button.Click += delegate { Collapsed = !Collapsed; };
            else button.Click += delegate { Collapsed = id == CollapseControlID; };
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Control panel = FindSibling(TargetControlID);
            if (panel != null) panel.Visible = !Collapsed;
            ITextControl label = FindSibling(TextLabelID) as ITextControl;
            if (label != null) label.Text = Collapsed ? CollapsedText : ExpandedText;
        }
    }
}
