using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace telririx
{
    /// <summary>
    /// The data source the pages declare and PhoenixUtils.sub_GetData builds: a SqlDataSource
    /// that calls the procedures of schema smart.
    /// </summary>
    public class PhoenixSqlDataSource : SqlDataSource
    {
        protected override SqlDataSourceView CreateDataSourceView(string viewName)
        {
            SqlDataSourceView view = new PhoenixSqlDataSourceView(this, viewName, Context);
            if (IsTrackingViewState) ((IStateManager)view).TrackViewState();
            return view;
        }
    }

    /// <summary>
    /// As ASP.NET does (and Mono does not), a change of the select parameters found while a
    /// select runs does not ask the bound control to bind again: under Mono that nested binding
    /// mixes two result sets in one grid (a page that sets a hidden field, then calls DataBind).
    /// </summary>
    public class PhoenixSqlDataSourceView : SqlDataSourceView
    {
        private bool selecting;

        public PhoenixSqlDataSourceView(SqlDataSource owner, string name, HttpContext context) : base(owner, name, context)
        {
        }

        protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
        {
            selecting = true;
            try { return base.ExecuteSelect(arguments); }
            finally { selecting = false; }
        }

        protected override void OnDataSourceViewChanged(EventArgs e)
        {
            if (!selecting) base.OnDataSourceViewChanged(e);
        }
    }
}
