/*
 * Exception for flow failures that can also be rebuilt from a FlowError, keeping that error's
 * message and its recorded stack trace.
 */
using System;
using System.Xml.Serialization;
using ElbeRix.Flow.Common.Errors;


namespace ElbeRix.Flow.Common.Exceptions
{
    [Serializable]
    public class FlowException : Exception
    {
        private readonly string stackTrace;

        public FlowException()
        {
        }

        public FlowException(string message)
            : base(message)
        {
        }

        public FlowException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public FlowException(FlowError error)
            : base(error.Message)
        {
            this.stackTrace = error.StackTrace;
        }

        /// <summary>
        /// Returns only the trace copied from a FlowError, so exceptions built by the other
        /// constructors report null here.
        /// </summary>
        public override string StackTrace { get { return stackTrace; } }
    }
}
