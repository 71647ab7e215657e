using System.Text;

namespace System.Web.Mvc
{
    /// <summary>
    /// Registeres the scripts needed for all controllers
    /// </summary>
    public static class ToolkitHelper
    {
        #region Constants
        /// <summary>
        /// Path from the site root, so the scripts resolve the same under every route.
        /// </summary>
        private static readonly string _scriptPath = VirtualPathUtility.ToAbsolute("~/Scripts/");
        private static readonly string _scriptPathController = _scriptPath + "Controller/";
        #endregion
        
        #region ViewControllerscripts
        /// <summary>
        /// Registers the client controller
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string RegisterClientControllerScripts(this HtmlHelper html)
        {

            StringBuilder sb = new StringBuilder();

            sb.AppendLine(AddScript(_scriptPathController + "ClientController.js"));

            return sb.ToString();

        }
        
        /// <summary>
        /// Registers the detailcontroller
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string RegisterClientDetailControllerScripts(this HtmlHelper html)
        {

            StringBuilder sb = new StringBuilder();

            sb.AppendLine(AddScript(_scriptPathController + "ClientDetailController.js"));

            return sb.ToString();

        }
        #endregion
        #region JQuery and ToolKit Scripts
        /// <summary>
        /// Registers all JQuery scripts
        /// </summary>
        /// <returns></returns>
        public static string RegisterJqueryScripts()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(AddScript(_scriptPath + "jquery-1.4.1.min.js"));
            sb.AppendLine(AddScript(_scriptPath + "jquery.dimensions.js"));
            sb.AppendLine(AddScript(_scriptPath + "splitter-1.5.js"));
            sb.AppendLine(AddScript(_scriptPath + "MicrosoftAjax.js"));
            sb.AppendLine(AddScript(_scriptPath + "jquery-toJson.js"));
            
            return sb.ToString();
        }
        #endregion


        #region AddScript
        /// <summary>
        /// Adds the script
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string AddScript(string file)
        {
            StringBuilder sb = new StringBuilder();

            // AppendLine here plus AppendLine in the callers leaves a blank line after each tag.
            sb.AppendLine("<script src=\"" + file + "\" type=\"text/javascript\"></script>");

            return sb.ToString();
        }
        #endregion 
    }
}
