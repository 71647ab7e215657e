/*
 * Tags an Option as either carrying a value (Some) or not (None).
 */
namespace myOptionWeb
{
    public enum OptionType
    {
        Some,
        None
    }
}
