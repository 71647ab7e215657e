/*
 * Empty variant of Option<T>; the internal constructor also records the exception that led to it.
 */
using System;

namespace myOptionWeb
{
    public class None<T> : Option<T> 
    {
        public None() : base(OptionType.None) { }
        
        internal None(Exception ex) : base(OptionType.None, ex) { }
    }
}
