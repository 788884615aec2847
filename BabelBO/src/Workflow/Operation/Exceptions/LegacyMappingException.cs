/*
 * Exception that carries BAPIRET2 return entries; the parameterless constructor leaves Returns
 * null.
 */
namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    using Vallalor.Babel.SapWas;

    internal class LegacyMappingException : System.Exception
    {
        public LegacyMappingException(BAPIRET2[] returns)
        {
            this.returns = returns;
        }

        public LegacyMappingException()
        {
        }

        private BAPIRET2[] returns;
        public BAPIRET2[] Returns
        {
            get { return this.returns; } 
        }
    }
}
