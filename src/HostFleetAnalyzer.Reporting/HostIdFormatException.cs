/*
 * Exception for a host line whose first field is not an integer; it keeps the offending text in
 * HostId and carries it through serialization under the "HostId" key.
 */
using System;
using System.Runtime.Serialization;

namespace HostFleetAnalyzer.Reporting
{
    [Serializable]
    public class HostIdFormatException : StatisticsException
    {
        /// <summary>
        /// Builds the standard message around the raw field, e.g. "abc" gives "'abc' is not a valid
        /// host Id...".
        /// </summary>
        public HostIdFormatException(string hostId)
            : this(string.Format("'{0}' is not a valid host Id. The Id of a host must be an integer.", hostId), hostId)
        {
        }

        public HostIdFormatException(string message, string hostId)
            : this(message, hostId, null)
        {
        }

        [System.Security.SecuritySafeCritical()]
        public HostIdFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The key must match the one GetObjectData writes.
            HostId = info.GetString("HostId");
        }

        public HostIdFormatException(string message, string hostId, Exception innerException) : base(message, innerException)
        {
            HostId = hostId;
        }

        public string HostId { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("HostId", HostId);
        }
    }
}
