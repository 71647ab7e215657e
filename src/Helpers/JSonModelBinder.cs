/*
 * Extends the default MVC model binder so that, for JSON requests to controllers with
 * ValidateRequest on, a string property value that looks like markup or a character reference
 * throws HttpRequestValidationException before the default property validation runs.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Mvc;

namespace myOptionWeb.Helpers
{
    public class JSonModelBinder : DefaultModelBinder
    {
        protected override bool OnPropertyValidating(System.Web.Mvc.ControllerContext controllerContext, System.Web.Mvc.ModelBindingContext bindingContext, PropertyDescriptor propertyDescriptor, object value)
        {
            if (value is string && controllerContext.HttpContext.Request.ContentType.StartsWith("application/json", StringComparison.OrdinalIgnoreCase))
            {
                if (controllerContext.Controller.ValidateRequest)
                {
                    int matchIndex;
                    if (IsDangerousString(value.ToString(), out matchIndex))
                    {
                        throw new HttpRequestValidationException("Dangerous Input Detected");
                    }
                }
            }
            // call "base", which is the DefaultModelBinder implementation to ensure proper behavior
            return base.OnPropertyValidating(controllerContext, bindingContext, propertyDescriptor, value);
        }

         static bool IsAtoZ(char c)
        {
            return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
        }
        private static char[] startingChars = new char[]
          {
                '<',
                '&'
          };
        /// <summary>
        /// Walks each '&lt;' or '&amp;' from left to right. It returns true when '&lt;' is followed
        /// by a letter, '!', '/' or '?', or when '&amp;' is followed by '#', and leaves matchIndex
        /// at that character. For example "a&lt;b" and "&amp;#60;" match, while "x &lt; 5" and
        /// "&amp;amp;" do not.
        /// </summary>
        private static bool IsDangerousString(string s, out int matchIndex)
        {
            matchIndex = 0;
            int startIndex = 0;
            while (true)
            {
                int index = s.IndexOfAny(startingChars, startIndex);
                if (index < 0)
                    return false;
                // A trigger character in the last position has nothing after it, and no earlier
                // one matched, so the string passes.
                if (index == s.Length - 1)
                    return false;

                matchIndex = index;
                char c = s[index];
                if (c != '&')
                {
                    if (c == '<' && (IsAtoZ(s[index + 1]) || s[index + 1] == '!' || (s[index + 1] == '/' || s[index + 1] == '?')))
                        return true;
                }
                else if (s[index + 1] == '#')
                    return true;
                // Resume just past this character so the next IndexOfAny finds the following
                // candidate.
                startIndex = index + 1;
            }
        }

    }
}
