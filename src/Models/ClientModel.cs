/*
 * Defines the view models. BaseModel carries the Error string that ClientBusiness checks before
 * changing anything, ClientModel adds the client fields, and Address holds the delivery address.
 */
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace myOptionWeb.Models
{
    public class BaseModel
    {
        #region Public Properties

        /// <summary>
        /// HiddenInput with DisplayValue false renders Error as a hidden field, so it posts back
        /// with the form without being shown.
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public string Error { get; set; }

        #endregion Public Properties

        #region Constructors

        public BaseModel() { }
        #endregion Constructors
    }

    public class ClientModel : BaseModel
    {
        #region Public Properties

        [HiddenInput(DisplayValue = false)]
        public int Id { get; set; }

        /// <summary>
        /// The Required attributes drive MVC model validation with these messages; in Address only
        /// Street is required.
        /// </summary>
        [Required(ErrorMessage = "Prename is mandatory")]
        public string Prename { get; set; }

        [Required(ErrorMessage = "Name is mandatory")]
        public string Name { get; set; }

        [Required(ErrorMessage = "Profession is mandatory")]
        public string Profession { get; set; }

        /// <summary>
        /// Not marked Required, yet ClientBusiness dereferences DeliveryAddress.Locality, so a null
        /// address throws there.
        /// </summary>
        public Address DeliveryAddress { get; set; }
        #endregion Public Properties

        #region Constructors

        public ClientModel() { }

        #endregion Constructors
    }

    public class Address
    {
        #region Public Properties

        [Required(ErrorMessage = "Street is mandatory")]
        public string Street { get; set; }

        public string HouseNo { get; set; }
        public string PostalCode { get; set; }
        public string Locality { get; set; }

        #endregion Public Properties

        #region Constructors

        public Address() { }

        #endregion Constructors
    }
}
