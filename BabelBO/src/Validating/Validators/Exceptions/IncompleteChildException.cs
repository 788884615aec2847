/*
 * Exception carrying a list of CylinderValidator objects; the list is created empty in the
 * constructor, so callers can add to Validators without a null check.
 */
using System;
using System.Collections.Generic;

namespace Vallalor.Babel.Validating.Validators.Exceptions
{
    public class IncompleteChildException : Exception
    {
        List<CylinderValidator> validators;

        public IncompleteChildException()
        {
            validators = new List<CylinderValidator>();
        }

        public List<CylinderValidator> Validators
        {
            get { return validators; }
        }
    }
}
