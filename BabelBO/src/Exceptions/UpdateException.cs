/*
 * Marker exception with no members, told apart from others only by type.
 */
using System;

using Vallalor.Babel.BO;

namespace Vallalor.Babel.Exceptions
{
    public class UpdateException : Exception
    {
    }
}
