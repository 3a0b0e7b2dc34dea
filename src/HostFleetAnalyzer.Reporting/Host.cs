/*
 * Holds one parsed host: its numeric id, a required instance type, and slot occupancy counts that
 * are derived once from a sequence of booleans in which true means filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HostFleetAnalyzer.Reporting
{
    public class Host
    {
        private string _instanceType;

        public Host(int id, string instanceType, IEnumerable<bool> states)
        {
            Id = id;
            // Runs before the states null check, so a blank instance type is reported ahead of a
            // null states sequence.
            SetInstanceType(instanceType, "instanceType");

            if (states == null)
            {
                throw new ArgumentNullException("states");
            }

            // The states sequence is enumerated twice. The total is the sum of the two counts, so
            // it equals the number of states given.
            NumberOfEmptySlots = states.Count(x => !x);
            NumberOfFilledSlots = states.Count(x => x);
            TotalNumberOfSlots = NumberOfEmptySlots + NumberOfFilledSlots;
        }

        public int Id { get; private set; }

        public string InstanceType
        {
            get { return _instanceType; }
            private set { SetInstanceType(value, "value"); }
        }

        public int TotalNumberOfSlots { get; private set; }
        
        public int NumberOfEmptySlots { get; private set; }

        public int NumberOfFilledSlots { get; private set; }

        private void SetInstanceType(string instanceType, string paramName)
        {
            if (string.IsNullOrWhiteSpace(instanceType))
            {
                throw new HostInstanceTypeRequiredException();
            }

            _instanceType = instanceType;
        }
    }
}
