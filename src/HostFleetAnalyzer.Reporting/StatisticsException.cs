/*
 * Abstract base shared by the host-file validation exceptions so they can be caught as one type;
 * it only forwards the standard Exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace HostFleetAnalyzer.Reporting
{
    [Serializable]
    public abstract class StatisticsException : Exception
    {
        public StatisticsException() : base()
        {
        }

        public StatisticsException(string message) : base(message)
        {
        }

        [System.Security.SecuritySafeCritical()]
        public StatisticsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public StatisticsException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
