/*
 * Adds an exception extension that returns its message, followed by the inner exception's message
 * when one exists.
 */
using System;

namespace MellaBex.Form.TabControl
{
    public static class Extensions
    {
        public static string GetIncludeInnerException(this Exception ex)
        {
            return ex.InnerException != null
                ? $"{ex.Message} - Inner exception: {ex.InnerException.Message}"
                : ex.Message;
        }
    }
}
