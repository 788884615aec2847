/*
 * Exception with no data or message; its type alone tells callers that a cross-border movement is
 * required.
 */
namespace Vallalor.Babel.Validating.Validators.Exceptions
{
    public class CrossBorderMovementRequiredException : System.Exception
    {
        public CrossBorderMovementRequiredException()
            : base()
        {
        }
    }
}
