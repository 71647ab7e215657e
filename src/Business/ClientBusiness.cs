/*
 * Provides an in-memory set of eleven sample clients and a set of continuations that each take and
 * return an Option of a (view name, ClientModel) tuple. Most continuations read the model first
 * and return the input unchanged when its Error is non-empty. Otherwise they look up a client in a
 * fresh sample list and wrap it with a view name in Some, or return None. SomeCaseListOnProfession
 * pairs predicates with these continuations in a case list built through Option's case-list
 * helpers. ANameLengthCheck is a separate bool check on the same input shape.
 */
using myOptionWeb.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace myOptionWeb.Business
{
    public static class ClientBusiness
    {
        #region DoMethods

        /// <summary>
        /// Builds a new list on every call, so callers can filter or index it freely. It holds
        /// eleven clients in insertion order with Ids 1 to 6 and 8 to 12, and the ElementAt
        /// positions used below depend on that order.
        /// </summary>
        public static List<ClientModel> GetClientData()
        {
            var tmpClientList = new List<ClientModel>();
            var aClient = new ClientModel();
            var aAddress = new Address();

            aClient.Id = 1;
            aClient.Name = "Klark";
            aAddress.Street = "GiveawayAlley";
            aAddress.HouseNo = "12";
            aAddress.PostalCode = "6645GH";
            aAddress.Locality = "Bunniken";
            aClient.DeliveryAddress = aAddress;
            aClient.Profession = "Cook";
            aClient.Prename = "Leopard";
            tmpClientList.Add(aClient);

            // aClient and aAddress get new instances before each client, so every entry has its
            // own ClientModel and Address object instead of sharing one.
            aClient = new ClientModel();

            aClient.Id = 2;
            aAddress = new Address();

            aClient.Name = "Verlinde";
            aAddress.Street = "BaseGillyLane";
            aAddress.HouseNo = "18";
            aAddress.PostalCode = "6545GH";
            aAddress.Locality = "Heerke";
            aClient.DeliveryAddress = aAddress;
            aClient.Profession = "Business man";
            aClient.Prename = "Joost";
            tmpClientList.Add(aClient);

            aClient = new ClientModel();

            aClient.Id = 3;
            aAddress = new Address();

            aClient.Name = "Faulty";
            aAddress.Street = "Towels lane";
            aAddress.HouseNo = "12";
            aAddress.PostalCode = "12398HJ";
            aAddress.Locality = "Breckenham";
            aClient.DeliveryAddress = aAddress;
            aClient.Profession = "Comic";
            aClient.Prename = "Basil";
            tmpClientList.Add(aClient);

            aClient = new ClientModel();

            aClient.Id = 4;
            aAddress = new Address();

            aClient.Name = "Pericolta";
            aAddress.Street = "Klaresstreet";
            aAddress.HouseNo = "1823";
            aAddress.PostalCode = "6545GH";
            aAddress.Locality = "Breckenham";
            aClient.DeliveryAddress = aAddress;
            aClient.Profession = "Fisherman";
            aClient.Prename = "John";
            tmpClientList.Add(aClient);

            aClient = new ClientModel();

            aClient.Id = 5;
            aAddress = new Address();

            aClient.Name = "Vanity";
            aAddress.Street = "Faulkner lane";
            aAddress.HouseNo = "1";
            aAddress.PostalCode = "2000KL";
            aAddress.Locality = "Dustin";
            aClient.DeliveryAddress = aAddress;
            aClient.Profession = "Player";
            aClient.Prename = "Frederik";
            tmpClientList.Add(aClient);

            aClient = new ClientModel();

            aClient.Id = 6;
            aAddress = new Address();

            aClient.Name = "Vane";
            aAddress.Street = "Groogestroke";
            aAddress.HouseNo = "182";
            aAddress.PostalCode = "3000KL";
            aAddress.Locality = "Dustin";
            aClient.DeliveryAddress = aAddress;
            aClient.Profession = "Referee";
            aClient.Prename = "Garry ";
            tmpClientList.Add(aClient);

            aClient = new ClientModel();

            aClient.Id = 8;
            aAddress = new Address();

            aClient.Name = "Frog";
            aAddress.Street = "Broadstreet";
            aAddress.HouseNo = "1823";
            aAddress.PostalCode = "3000JK";
            aAddress.Locality = "Dustin";
            aClient.DeliveryAddress = aAddress;
            aClient.Profession = "Vet";
            aClient.Prename = "Jonathan";
            tmpClientList.Add(aClient);

            aClient = new ClientModel();

            aClient.Id = 9;
            aAddress = new Address();

            aClient.Name = "Wisdom";
            aAddress.Street = "Everlane";
            aAddress.HouseNo = "2";
            aAddress.PostalCode = "34500";
            aAddress.Locality = "Brook on water";
            aClient.DeliveryAddress = aAddress;
            aClient.Profession = "Clerc";
            aClient.Prename = "Clara";
            tmpClientList.Add(aClient);

            aClient = new ClientModel();

            aClient.Id = 10;
            aAddress = new Address();

            aClient.Name = "Well";
            aAddress.Street = "Ludwigstreet";
            aAddress.HouseNo = "76";
            aAddress.PostalCode = "23450KL";
            aAddress.Locality = "Brook on water";
            aClient.DeliveryAddress = aAddress;
            aClient.Profession = "IT";
            aClient.Prename = "Flinty";
            tmpClientList.Add(aClient);

            aClient = new ClientModel();

            aClient.Id = 11;
            aAddress = new Address();

            aClient.Name = "Me";
            aAddress.Street = "PlentyLane";
            aAddress.HouseNo = "5";
            aAddress.PostalCode = "23456GH";
            aAddress.Locality = "Clockerly";
            aClient.DeliveryAddress = aAddress;
            aClient.Profession = "Something unspecified";
            aClient.Prename = "Daltavia";
            tmpClientList.Add(aClient);

            aClient = new ClientModel();

            aClient.Id = 12;
            aAddress = new Address();

            aClient.Name = "Sole";
            aAddress.Street = "Fisherstreet";
            aAddress.HouseNo = "18";
            aAddress.PostalCode = "2300GH";
            aAddress.Locality = "Clockerly";
            aClient.DeliveryAddress = aAddress;
            aClient.Profession = "Fisherman";
            aClient.Prename = "Harry";
            tmpClientList.Add(aClient);

            return tmpClientList;
        }

        /// <summary>
        /// Takes the model from the second item of the value that Option.ReadValue yields; most
        /// members below call this before anything else.
        /// </summary>
        public static ClientModel GetClientModel(Option<Tuple<string, ClientModel>> input)
        {
            var ReadData = Option.ReadValue(input);
            return ReadData.Item2;
        }

        /// <summary>
        /// Returns the first tuple item, the view name that OptionController.Process renders; an
        /// empty name there leads to the error view instead.
        /// </summary>
        public static string GetView(Option<Tuple<string, ClientModel>> input)
        {
            var ReadData = Option.ReadValue(input);
            return ReadData.Item1;
        }

        #endregion DoMethods

        #region ClientBuinessRules

        /// <summary>
        /// The two predicates are complementary on Profession == "IT", so for any Profession, null
        /// included, exactly one is true. An IT client is paired with CheckOnProfessionIT, any
        /// other with CheckOnNotProfessionIT.
        /// </summary>
        public static List <Tuple<Func<Option<Tuple<string, ClientModel>>, bool>, Func<Option<Tuple<string, ClientModel>>, Option<Tuple<string, ClientModel>>>>> SomeCaseListOnProfession()
        {
            var tmpCaseList = CreateCaseList();

            AddToCaseList(input =>
            {
                var tmpData = GetClientModel(input);
                if (tmpData.Profession == "IT") return true;
                else return false;
            }
, CheckOnProfessionIT, tmpCaseList);

            AddToCaseList(input =>
            {
                var tmpData = GetClientModel(input);
                if (tmpData.Profession != "IT") return true;
                else return false;
            }
, CheckOnNotProfessionIT, tmpCaseList);

            return tmpCaseList;
        }
        /// <summary>
        /// Delegates to the generic Option factory, so the list has the predicate/continuation
        /// tuple shape that Option's case-list helpers expect.
        /// </summary>
        private static List <Tuple<Func<Option<Tuple<string, ClientModel>>, bool>, Func<Option<Tuple<string, ClientModel>>, Option<Tuple<string, ClientModel>>>>>
            CreateCaseList()
        {
            return Option<Tuple<string, ClientModel>>.createCaseList();
        }

        private static List <Tuple<Func<Option<Tuple<string, ClientModel>>, bool>, Func<Option<Tuple<string, ClientModel>>, Option<Tuple<string, ClientModel>>>>>
            AddToCaseList(Func<Option<Tuple<string, ClientModel>>, bool> Check, Func<Option<Tuple<string, ClientModel>>, Option <Tuple<string, ClientModel>>> onContinue,
                          List<Tuple<Func<Option<Tuple<string, ClientModel>>, bool>, Func<Option<Tuple<string, ClientModel>>, Option <Tuple<string, ClientModel>>>>> caseList)
        {
            // A null list is replaced by a new one, so a caller can pass null to start a list;
            // callers must use the returned list rather than their argument.
            if (caseList == null)
            {
                caseList = CreateCaseList();
            }

            // The list goes by ref to the Option helper, so the reference returned on the next
            // line is the one that helper leaves in caseList.
            Option<Tuple<string, ClientModel>>.AddToCaseList(Check, onContinue, ref caseList);
            return caseList;
        }

        #endregion ClientBuinessRules

        #region ClientContinuation

        /// <summary>
        /// Returns input unchanged on both branches; nothing is stored, so it acts as a
        /// pass-through continuation.
        /// </summary>
        public static Option <Tuple<string, ClientModel>> Save(Option<Tuple<string, ClientModel>> input)
        {
            var ClientData = GetClientModel(input);

            if (!string.IsNullOrEmpty(ClientData.Error))
                return input;
            else

                return input;
        }

        /// <summary>
        /// Without an Error, the result is the first sample client (Id 1, Name "Klark"), always
        /// with the "ClientDetail" view, whatever view name came in.
        /// </summary>
        public static Option <Tuple<string, ClientModel>> GetFirstOne(Option<Tuple<string, ClientModel>> input)
        {
            var ClientData = GetClientModel(input);

            if (!string.IsNullOrEmpty(ClientData.Error))
                return input;
            else
                ClientData = GetClientData()[0];
                return Option.Some(Tuple.Create("ClientDetail", ClientData));
        }

        public static Option <Tuple<string, ClientModel>> GetLastOneInLocality(Option<Tuple<string, ClientModel>> input)
        {
            var ClientData = GetClientModel(input);
            string viewname = GetView(input);

            if (!string.IsNullOrEmpty(ClientData.Error))
                return input;
            else
            {
                // Filters by the incoming client's locality; for "Dustin" this matches Ids 5, 6
                // and 8 in list order.
                var TmpClientList = GetClientData().Where(p => p.DeliveryAddress.Locality == ClientData.DeliveryAddress.Locality);

                // Count is 3 in the Dustin case, so ElementAt(2) yields Id 8 ("Frog") with the
                // incoming view name kept. If no sample client shares the locality, Count is 0 and
                // ElementAt(-1) throws ArgumentOutOfRangeException.
                return Option.Some(Tuple.Create(viewname, TmpClientList.ElementAt(TmpClientList.Count() - 1)));
            }
        }

        /// <summary>
        /// Without an Error, an IT client is swapped for a Clerc client under the incoming view
        /// name, and any other profession yields None.
        /// </summary>
        public static Option <Tuple<string, ClientModel>> CheckOnProfessionIT(Option<Tuple<string, ClientModel>> input)
        {
            var ClientData = GetClientModel(input);
            string viewname = GetView(input);

            if (!string.IsNullOrEmpty(ClientData.Error))
                return input;
            else
                if (ClientData.Profession == "IT")
                {
                    // Only Id 9 ("Wisdom") has Profession "Clerc", so ElementAt(0) on the next
                    // line yields that client.
                    var TmpClientList = GetClientData().Where(p => p.Profession == "Clerc");

                    return Option.Some(Tuple.Create(viewname, TmpClientList.ElementAt(0)));
                }
                else
                    return Option.None<Tuple<string, ClientModel>>();
        }

        /// <summary>
        /// Passes input through untouched, any Error included, as the continuation for the non-IT
        /// case.
        /// </summary>
        public static Option <Tuple<string, ClientModel>> CheckOnNotProfessionIT(Option<Tuple<string, ClientModel>> input)
        {
                return input;
        }

        /// <summary>
        /// Without an Error, a Dustin client is replaced by a Breckenham client under the
        /// "ClientDetail" view, and any other locality yields None.
        /// </summary>
        public static Option <Tuple<string, ClientModel>> CheckOnDustin(Option<Tuple<string, ClientModel>> input)
        {
            var ClientData = GetClientModel(input);

            if (!string.IsNullOrEmpty(ClientData.Error))
                return input;
            else
                if (ClientData.DeliveryAddress.Locality == "Dustin")
                {
                    // Breckenham matches Ids 3 and 4 in list order, so ElementAt(0) yields Id 3
                    // ("Faulty").
                    var TmpClientList = GetClientData().Where(p => p.DeliveryAddress.Locality == "Breckenham");

                    return Option.Some(Tuple.Create("ClientDetail", TmpClientList.ElementAt(0)));
                }
                else
                    return Option.None <Tuple<string, ClientModel>>();
        }

        /// <summary>
        /// Mirrors CheckOnDustin: clients outside Dustin pass through unchanged, Dustin clients
        /// become None, and a model with an Error is returned as is.
        /// </summary>
        public static Option <Tuple<string, ClientModel>> CheckOnNotDustin(Option<Tuple<string, ClientModel>> input)
        {
            var ClientData = GetClientModel(input);

            if (!string.IsNullOrEmpty(ClientData.Error))
                return input;
            else
                if (ClientData.DeliveryAddress.Locality != "Dustin")
                {
                   return input;
                }
                else
                    return Option.None<Tuple<string, ClientModel>>();
        }

        #endregion ClientContinuation

        #region ClientBusinesRulesChecks

        /// <summary>
        /// A model with Error set passes. Otherwise Name must be longer than two characters: "Me"
        /// (Id 11) fails at length 2 and "Well" (Id 10) passes at 4; a null Name throws
        /// NullReferenceException.
        /// </summary>
        public static bool ANameLengthCheck(Option<Tuple<string, ClientModel>> input)
        {
            var ClientData = GetClientModel(input);

            if (!string.IsNullOrEmpty(ClientData.Error))
                return true;
            else
                if (ClientData.Name.Length > 2)
                {
                    return true;
                }
                else
                    return false;
        }

        #endregion ClientBusinesRulesChecks
    }
}
