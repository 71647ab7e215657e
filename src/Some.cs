/*
 * Wraps a value as the Some case and passes OptionType.Some to the Option base constructor; Value
 * is set only here.
 */
namespace myOptionWeb
{
    public class Some<T> : Option<T>
    {
        #region Public Properties
        public T Value { private set; get; }
        #endregion

        #region Constructors

        public Some(T value)
            : base(OptionType.Some)
        {
            Value = value;
        }
        #endregion
    }
}
