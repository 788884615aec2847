using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating.Validators
{
    /// <summary>
    /// Searches generic checks in Validation.xml.
    /// </summary>
    public class GenericContainerValidator : AValidator
    {
        /// <summary>
        /// Executes checks with no reference on one container.
        /// </summary>
        /// <param name="code"></param>
        public override void Validate(Transactions code)
        {
            // Errors are cleared first so results from an earlier run cannot leak into this one.
            ClearErrors();
            CheckMandatoryFields(code);
            base.Validate(code);
        }
    }
}
