/*
 * Factory helpers that build Some or None without naming the concrete subclasses, plus a reader
 * for the contained value.
 */
using System;

namespace myOptionWeb
{
    public static class Option
    {
        public static Option<T> None<T>()
        {
            return new None<T>();
        }

        public static Option<T> Some<T>(T value)
        {
            return new Some<T>(value);
        }

        public static T ReadValue<T>(Option<T> opt)
        {
            T value;
            if (opt.MatchSome(out value))
                return value;
            // Reading a None is treated as a misuse and throws instead of returning default(T).
            throw new InvalidOperationException();
        }
    }
}
