/*
 * Marker exception with no members; callers tell it apart by type.
 */
using System;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    public class BadPasswordException : Exception
    {
    }
}
