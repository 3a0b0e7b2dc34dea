/*
 * Exception for a slot field that is not exactly 0 or 1 after parsing as a signed byte; the raw
 * text is kept in State and round-trips through serialization under the "State" key.
 */
using System;
using System.Runtime.Serialization;

namespace HostFleetAnalyzer.Reporting
{
    [Serializable]
    public class SlotStateFormatException : StatisticsException
    {
        /// <summary>
        /// For example "2" or "x" produces "'2' is an invalid slot state..." with State set to that
        /// same text.
        /// </summary>
        public SlotStateFormatException(string state)
            : this(string.Format("'{0}' is an invalid slot state. The state of a slot must be either 0 or 1.", state), state)
        {
        }

        public SlotStateFormatException(string message, string state)
            : this(message, state, null)
        {
        }

        [System.Security.SecuritySafeCritical()]
        public SlotStateFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads the key that GetObjectData stores.
            State = info.GetString("State");
        }

        public SlotStateFormatException(string message, string state, Exception innerException) : base(message, innerException)
        {
            State = state;
        }

        public string State { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("State", State);
        }
    }
}
