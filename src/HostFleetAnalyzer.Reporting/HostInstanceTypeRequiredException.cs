/*
 * Exception thrown when a host's instance type is null, empty or whitespace, both by Statistics
 * while parsing a line and by Host when the type is set; it adds no data of its own.
 */
using System;
using System.Runtime.Serialization;

namespace HostFleetAnalyzer.Reporting
{
    [Serializable]
    public class HostInstanceTypeRequiredException : StatisticsException
    {
        /// <summary>
        /// Supplies the fixed default message.
        /// </summary>
        public HostInstanceTypeRequiredException()
            : base("The type of instance that can be ran on a host can neither be null nor empty.")
        {
        }

        public HostInstanceTypeRequiredException(string message)
            : base(message)
        {
        }

        [System.Security.SecuritySafeCritical()]
        public HostInstanceTypeRequiredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public HostInstanceTypeRequiredException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
