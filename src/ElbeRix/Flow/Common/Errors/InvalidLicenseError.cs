/*
 * Error object that carries an InvalidLicenseException's details through its FlowError base.
 */
using System;
using ElbeRix.Flow.Common.Exceptions;

namespace ElbeRix.Flow.Common.Errors
{
    public class InvalidLicenseError : FlowError
    {
        /// <summary>
        /// The parameterless constructor exists for serializers; marking it obsolete as an error
        /// stops code from calling it.
        /// </summary>
        [Obsolete("Only for serialization", true)]
        public InvalidLicenseError()
        {
        }

        public InvalidLicenseError(InvalidLicenseException ex)
            : base(ex)
        {
        }
    }
}
