/*
 * Exception for a source line that splits on commas into fewer than four fields; an empty line
 * splits into a single field and also triggers it.
 */
using System;
using System.Runtime.Serialization;

namespace HostFleetAnalyzer.Reporting
{
    [Serializable]
    public class HostLineFormatException : StatisticsException
    {
        /// <summary>
        /// Default message used by Statistics when the field count check fails.
        /// </summary>
        public HostLineFormatException()
            : this("A line representing a host must have a least 4 values separated by commas.")
        {
        }

        public HostLineFormatException(string message)
            : base(message)
        {
        }

        [System.Security.SecuritySafeCritical()]
        public HostLineFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public HostLineFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
