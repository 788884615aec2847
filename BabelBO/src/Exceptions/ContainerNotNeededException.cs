/*
 * Carries no message or data; catching code recognises it by type alone.
 */
using System;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Exceptions
{
    public class ContainerNotNeededException : Exception
    {
        public ContainerNotNeededException() : base()
        {
        }
    }
}
