/*
 * Serves the client pages of an MVC site: a client list, one client's detail page chosen by an id
 * taken from the URL, and an update action. The update runs the posted client through a deferred
 * Option pipeline of validation, saving and ClientBusiness checks, then hands the outcome to
 * OptionController.Process along with the "ErrorDisplay" view name.
 */
using System;
using myOptionWeb;
using myOptionWeb.Models;
using myOptionWeb.BaseControllers;
using System.Linq;
using myOptionWeb.Business;
using myOptionWeb.Helpers;

namespace MyOptionWeb.Controllers
{
    public class ClientController : System.Web.Mvc.Controller
    {
        public System.Web.Mvc.ActionResult ClientList()
        {
            var clientData = ClientBusiness.GetClientData();
            return base.View(clientData);
        }

        /// <summary>
        /// Returns input unchanged on every path. If the model from ClientBusiness.GetClientModel
        /// already carries an Error, it returns early; otherwise it joins every model-state error
        /// message into that model's Error with FuncUtilities.Concat.
        /// </summary>
        Option<Tuple<string, ClientModel>> isValid(Option<Tuple<string, ClientModel>> input)
        {
            var clientM = ClientBusiness.GetClientModel(input);
            
            if (!String.IsNullOrEmpty(clientM.Error))
                return input;

            if (!ModelState.IsValid)
            {
                var errorCollection = ModelState.Values
                                        .Where(v => v.Errors.Count > 0)
                                        .Select(v => v.Errors.Select(x => x.ErrorMessage));

                //Methodcall to concat
                clientM.Error = FuncUtilities.Concat(errorCollection);
            }
            return input;
        }

        [System.Web.Mvc.HttpPostAttribute]
        public System.Web.Mvc.ActionResult getClient()
        {
            // The id is the fourth URL segment, so for "/Client/getClient/5" the segments are "/",
            // "Client/", "getClient/", "5" and id is 5; Convert.ToInt16 throws on text that is not
            // a number in Int16 range.
            int id = Convert.ToInt16(HttpContext.Request.Url.Segments[3]);
            var clients = ClientBusiness.GetClientData().Where(p => p.Id == id);
            if (!clients.Any())
                return HttpNotFound();
            //for not having an enumerable
            ClientModel client = clients.ElementAt(0);

            return View("ClientDetail", client);
        }

        public System.Web.Mvc.ActionResult UpdateClient(ClientModel client)
        {

            var optionController = new OptionController<ClientModel>();
            // The chained calls only record steps on this starting Some of ("ClientDetail",
            // client); nothing runs until Exec walks them in order and stops at the first None.
            Option<Tuple<string, ClientModel>> opt = Option.Some<Tuple<string, ClientModel>>(Tuple.Create("ClientDetail", client))
            .AndThen(isValid)
            .AndThen(ClientBusiness.Save)

            .AndThenIfElse(ClientBusiness.CheckOnDustin, ClientBusiness.CheckOnNotDustin)
            .AndThenCheck(ClientBusiness.ANameLengthCheck, ClientBusiness.GetLastOneInLocality)
            .AndThenCaseCheck(ClientBusiness.SomeCaseListOnProfession())
            .Exec();

            return optionController.Process(opt, "ErrorDisplay");
        }
    }
}
