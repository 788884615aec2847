/*
 * Gives extension-method syntax to four StringUtil helpers. Each method passes its arguments
 * unchanged to the StringUtil method of the same name and returns its result.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;

namespace Vallalor.Babel.Util
{
    /// <summary>
    /// Extension-method forms of the StringUtil helpers, so e.g. number.CutLeadingZeros() gives the
    /// same result as StringUtil.CutLeadingZeros(number).
    /// </summary>
    public static class StringUtilExtensions
    {
        /// <summary>
        /// Extension calls on a null string do not throw by themselves, so the null reaches
        /// StringUtil.CutLeadingZeros as is.
        /// </summary>
        public static string CutLeadingZeros(this string number)
        {
            return StringUtil.CutLeadingZeros(number);
        }

        public static string ConvertDate(this string date)
        {
            return StringUtil.ConvertDate(date);
        }

        public static string GetDateTimeString(this DateTime dt)
        {
            return StringUtil.GetDateTimeString(dt);
        }

        public static string CreateClaimLabelList(this List<IBatchable> containers, bool separateLine)
        {
            return StringUtil.CreateClaimLabelList(containers, separateLine);
        }
    }
}
