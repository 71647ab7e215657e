/*
 * Flattens groups of messages into one comma-separated string.
 */
using System.Collections.Generic;

namespace myOptionWeb
{
    public static class FuncUtilities
    {
        public static string Concat(IEnumerable<IEnumerable<string>> arg)
        {
            string result = "";
            foreach (IEnumerable<string> messages in arg)
            {
                foreach (string message in messages)
                {
                    result = result + message + ",";
                }
            }
            // The loop leaves a trailing comma, so for ["a","b"],["c"] the result "a,b,c," is
            // trimmed to "a,b,c"; with no messages it stays "".
            if (result.Length > 0)
                result = result.Substring(0, result.Length - 1);
            return result;
        }
    }
}
