/*
 * Parameterless exception type that marks a failed analysis and carries no message.
 */
using System;
namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    class AnalysisFailedException : Exception
    {
        public AnalysisFailedException() : base() { }
    }
}
