// ASP.NET makes ASP.global_asax from a Global.asax, which the site does not have; the pages of namespace ASP
// only name the type (ApplicationInstance), so the type is all that is supplied.
namespace ASP
{
    public class global_asax : System.Web.HttpApplication
    {
    }
}
