/*
 * Holds the message that OptionController.Process passes to the error view.
 */
namespace myOptionWeb.Models
{
    public class ErrorDisplay
    {
        #region Public Properties

        public string Message { get; set; }

        #endregion Public Properties

        #region Constructors

        public ErrorDisplay() { }

        #endregion Constructors
    }
}
