using System.Web.Mvc;
using System.Web.Routing;

namespace myOptionWeb
{
    public partial class MvcApplication
    {
        /// <summary>
        /// The usual {controller}/{action}/{id} route; the site's root shows the client list.
        /// </summary>
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "Client", action = "ClientList", id = UrlParameter.Optional });
        }
    }
}
