/*
 * An exception with no message or extra data; it carries meaning only through its type.
 */
using System;

namespace Vallalor.Babel.Exceptions
{
    public class ContainerAlreadyProcessedException : Exception
    {
        public ContainerAlreadyProcessedException()
            : base()
        {
        }
    }
}
