/*
 * Exception for a declared slot total that parses as an integer but is zero or negative; the
 * number is kept in TotalSlots and serialized as an Int32 under the "TotalSlots" key.
 */
using System;
using System.Runtime.Serialization;

namespace HostFleetAnalyzer.Reporting
{
    [Serializable]
    public class TotalSlotsCountException : StatisticsException
    {
        /// <summary>
        /// For example a total of 0 yields "'0' is not a valid total slot number..." with
        /// TotalSlots set to 0.
        /// </summary>
        public TotalSlotsCountException(int totalSlots)
            : this(string.Format("'{0}' is not a valid total slot number. The total number of slots on a host must be a greater than 0.", totalSlots),
                totalSlots)
        {
        }

        public TotalSlotsCountException(string message, int totalSlots)
            : this(message, totalSlots, null)
        {
        }

        [System.Security.SecuritySafeCritical()]
        public TotalSlotsCountException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Must read the same key and type that GetObjectData writes.
            TotalSlots = info.GetInt32("TotalSlots");
        }

        public TotalSlotsCountException(string message, int totalSlots, Exception innerException) : base(message, innerException)
        {
            TotalSlots = totalSlots;
        }

        public int TotalSlots { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("TotalSlots", TotalSlots);
        }
    }
}
