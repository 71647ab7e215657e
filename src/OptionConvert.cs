/*
 * Bridges an Option<T> to an Option<R> by applying a function. A None input gives None<R>, and a
 * null function gives None<R> holding an explanatory exception. An exception thrown by the
 * function is caught and returned inside None<R>, so callers see failures as None rather than as
 * thrown exceptions.
 */
using System;

namespace myOptionWeb
{
    public static class OptionConvert<T,R>
    {
        public static Option<R> Cont(Func<Option<T>, Option<R>> onContinue, Option<T> arg)
        {
            if (arg.MatchNone())
            {
                return new None<R>();
            }
            else if(onContinue != null)
            {
                try
                {
                    return onContinue(arg);
                }
                catch(Exception ex)
                {
                    return new None<R>(ex);
                }
            }
            else return new None<R>(new Exception("Continuation function is nothing"));
        }
    }
}
