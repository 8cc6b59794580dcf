public partial class CollapsibleMenuPage
{
    protected global::AjaxControlToolkit.CollapsiblePanelExtender cpe_Menu;
}
