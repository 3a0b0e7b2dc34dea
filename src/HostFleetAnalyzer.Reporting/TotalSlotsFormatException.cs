/*
 * Exception for a declared slot total that int.TryParse rejects, such as "three" or a value beyond
 * the Int32 range; unlike TotalSlotsCountException, the raw text is kept in TotalSlots as a string
 * and serialized under the "TotalSlots" key.
 */
using System;
using System.Runtime.Serialization;

namespace HostFleetAnalyzer.Reporting
{
    [Serializable]
    public class TotalSlotsFormatException : StatisticsException
    {
        /// <summary>
        /// Wraps the raw field in the standard message, e.g. "x" gives "'x' is not a valid total
        /// slot number...".
        /// </summary>
        public TotalSlotsFormatException(string totalSlots)
            : this(string.Format("'{0}' is not a valid total slot number. The total number of slots on a host must be an integer.", totalSlots),
                totalSlots)
        {
        }

        public TotalSlotsFormatException(string message, string totalSlots)
            : this(message, totalSlots, null)
        {
        }

        [System.Security.SecuritySafeCritical()]
        public TotalSlotsFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Read as a string to match what GetObjectData stores.
            TotalSlots = info.GetString("TotalSlots");
        }

        public TotalSlotsFormatException(string message, string totalSlots, Exception innerException) : base(message, innerException)
        {
            TotalSlots = totalSlots;
        }

        public string TotalSlots { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("TotalSlots", TotalSlots);
        }
    }
}
