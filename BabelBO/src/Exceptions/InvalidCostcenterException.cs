/*
 * Exception type with no message, data or members of its own.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    public class InvalidCostcenterException : Exception
    {
        public InvalidCostcenterException()
        {
        }
    }
}
