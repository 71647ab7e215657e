using myOptionWeb.Helpers;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace myOptionWeb
{
    // Note: For instructions on enabling IIS6 or IIS7 classic mode,
    // visit http://go.microsoft.com/?LinkId=9394801

    /// <summary>
    /// Initialisation of application settings 
    /// </summary>
    public partial class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            // Areas register before routes so their routes take precedence over the general ones.
            AreaRegistration.RegisterAllAreas();

            // Register an Jsonfactory to be used in the project
            ValueProviderFactories.Factories.Add(new JsonValueProviderFactory());

            // Implementation of the JSON model binder is used
            ModelBinders.Binders.DefaultBinder = new JSonModelBinder();

            // Routes are registered last, after the value provider and binder are in place.
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
