/*
 * Reads a comma-separated host file and writes a three-line report of empty, full and most-filled
 * host counts for instance types M1, M2 and M3. GetHosts lazily parses and validates each line
 * into a Host, throwing a StatisticsException subclass at the first malformed line. Generate
 * builds deferred queries over that sequence, so each count reopens and re-parses the source file
 * while the target file is already open. GetNumberOfMostFilledHosts picks, per type, the partially
 * filled hosts with the fewest empty slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace HostFleetAnalyzer.Reporting
{
    public static class Statistics
    {
        /// <summary>
        /// Line layout is id, instance type, declared slot total, then one 0 or 1 per slot; for
        /// example "7,M2,3,1,0,1" yields a host with two filled slots and one empty. The reader
        /// stays open until enumeration ends or the iterator is disposed.
        /// </summary>
        private static IEnumerable<Host> GetHosts(string path)
        {
            using (var reader = new StreamReader(path))
            {
                string line;

                while((line = reader.ReadLine()) != null)
                {
                    string[] values = line.Split(',');

                    if (values.Length < 4)
                    {
                        throw new HostLineFormatException();
                    }

                    int id;

                    if (!int.TryParse(values[0], out id))
                    {
                        throw new HostIdFormatException(values[0]);
                    }

                    if (string.IsNullOrWhiteSpace(values[1]))
                    {
                        throw new HostInstanceTypeRequiredException();
                    }

                    int totalSlots;

                    if (!int.TryParse(values[2], out totalSlots))
                    {
                        throw new TotalSlotsFormatException(values[2]);
                    }

                    if (totalSlots <= 0)
                    {
                        throw new TotalSlotsCountException(totalSlots);
                    }

                    // Fields after the first three are the states, so the example's six fields
                    // give 3, matching the declared total.
                    if (totalSlots != values.Length - 3)
                    {
                        throw new SlotsStatesMismatchException();
                    }

                    var states = new List<bool>();

                    for (int i = 3; i < values.Length; i++)
                    {
                        sbyte state;

                        // Parsing as sbyte rejects non-numeric text; the range check then rejects
                        // values like 2 or -1.
                        if (!sbyte.TryParse(values[i], out state) || (state != 0 && state != 1))
                        {
                            throw new SlotStateFormatException(values[i]);
                        }

                        states.Add(state == 1);
                    }

                    yield return new Host(id, values[1], states);
                }
            }
        }

        /// <summary>
        /// Hosts with no empty or no filled slots are excluded, and type matching ignores case.
        /// After sorting by empty slots ascending, the first host holds the minimum and all hosts
        /// tied with it are counted, e.g. empty counts 1, 1, 3 give count 2 and numberOfEmptySlots
        /// 1. With no candidates both results are 0.
        /// </summary>
        private static int GetNumberOfMostFilledHosts(IEnumerable<Host> hosts, string instanceType, out int numberOfEmptySlots)
        {
            var selection = hosts.Where(x => (x.NumberOfEmptySlots > 0) && (x.NumberOfFilledSlots > 0))
                .Where(x => (x.InstanceType.ToLower() == instanceType.ToLower()))
                .OrderBy(x => x.NumberOfEmptySlots).ToList();

            int count = 0;
            numberOfEmptySlots = 0;

            if(selection.Count > 0)
            {
                var firstHost = selection[0];

                count = selection.Count(x => x.NumberOfEmptySlots == firstHost.NumberOfEmptySlots);
                numberOfEmptySlots = firstHost.NumberOfEmptySlots;
            }

            return count;
        }

        public static void Generate(string sourceFile, string targetFile)
        {
            if (string.IsNullOrWhiteSpace(sourceFile))
            {
                throw new ArgumentException(string.Format("'{0}' can neither be null nor empty", "sourceFile"), "sourceFile");
            }

            if (string.IsNullOrWhiteSpace(targetFile))
            {
                throw new ArgumentException(string.Format("'{0}' can neither be null nor empty", "targetFile"), "targetFile");
            }

            string m1 = "M1";
            string m2 = "M2";
            string m3 = "M3";

            var hosts = GetHosts(sourceFile);

            // GetHosts rejects totals below 1, so empty and filled counts cannot both equal the
            // total, and a host lands in at most one of these two sets.
            var emptyHosts = hosts.Where(x => x.NumberOfEmptySlots == x.TotalNumberOfSlots);
            var fullHosts = hosts.Where(x => x.NumberOfFilledSlots == x.TotalNumberOfSlots);

            using (var writer = new StreamWriter(targetFile))
            {
                writer.WriteLine("EMPTY: M1={0}; M2={1}; M3={2};", emptyHosts.Count(x => x.InstanceType.ToLower() == m1.ToLower()),
                    emptyHosts.Count(x => x.InstanceType.ToLower() == m2.ToLower()), emptyHosts.Count(x => x.InstanceType.ToLower() == m3.ToLower()));

                writer.WriteLine("FULL: M1={0}; M2={1}; M3={2};", fullHosts.Count(x => x.InstanceType.ToLower() == m1.ToLower()),
                    fullHosts.Count(x => x.InstanceType.ToLower() == m2.ToLower()), fullHosts.Count(x => x.InstanceType.ToLower() == m3.ToLower()));

                int m1EmptySlots, m2EmptySlots, m3EmptySlots;

                // Output looks like "MOST FILLED: M1=2,1; ..." where each pair is the tie count
                // and its empty-slot number. Arguments are evaluated left to right, so each out
                // value is set before it is formatted.
                writer.WriteLine("MOST FILLED: M1={0},{1}; M2={2},{3}; M3={4},{5};", GetNumberOfMostFilledHosts(hosts, m1, out m1EmptySlots),
                    m1EmptySlots, GetNumberOfMostFilledHosts(hosts, m2, out m2EmptySlots), m2EmptySlots, GetNumberOfMostFilledHosts(hosts, m3, out m3EmptySlots),
                    m3EmptySlots);
            }
        }
    }
}
