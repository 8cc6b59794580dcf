using System.Web.UI.WebControls;

namespace telririx
{
    /// <summary>
    /// The data source the pages declare and PhoenixUtils.sub_GetData builds: a SqlDataSource
    /// that calls the procedures of schema smart.
    /// </summary>
    public class PhoenixSqlDataSource : SqlDataSource
    {
    }
}
