/*
 * Exception for a line whose declared slot total differs from the number of state fields after the
 * first three, for example a total of 3 followed by only two states.
 */
using System;
using System.Runtime.Serialization;

namespace HostFleetAnalyzer.Reporting
{
    [Serializable]
    public class SlotsStatesMismatchException : StatisticsException
    {
        public SlotsStatesMismatchException()
        {
        }

        public SlotsStatesMismatchException(string message) : base(message)
        {
        }

        [System.Security.SecuritySafeCritical()]
        public SlotsStatesMismatchException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public SlotsStatesMismatchException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
