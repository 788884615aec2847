/*
 * Internal exception that carries the decimal value that raised it, exposes it read-only as Value,
 * and sets no message.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    internal class MaxValueException : System.Exception
    {
        decimal value;

        public MaxValueException(decimal value)
            : base()
        {
            this.value = value;
        }

        public decimal Value
        {
            get
            {
                return value;
            }
        }
    }
}
