/*
 * Exercises Statistics.Generate end to end through real files. Each test writes comma-separated
 * host lines into a fresh temporary directory and runs Generate. It then checks either the three
 * summary lines written to the target or the exception type and the offending value that exception
 * carries.
 */
using System;
using System.IO;
using HostFleetAnalyzer.Reporting;
using Xunit;

namespace HostFleetAnalyzer.Tests
{
    public class StatisticsTests
    {
        private static string WriteFleetState(params string[] lines)
        {
            // Each call gets its own temp subdirectory, so tests share no files, and the first
            // test's target lands beside its own source.
            string source = Path.Combine(Directory.CreateTempSubdirectory().FullName, "FleetState.txt");
            File.WriteAllLines(source, lines);
            return source;
        }

        [Fact]
        public void Generate_WritesEmptyFullAndMostFilledLines()
        {
            // Expected values traced: M1's empty hosts are 1 and lowercase m1 host 2, so grouping
            // ignores case. Hosts 3 and 4 each have one free slot, giving M1=2,1 as count then
            // free slots. M3's least-free non-full host is 8 with two free, giving 1,2. M2's only
            // host is full, hence 0,0.
            string source = WriteFleetState(
                "1,M1,2,0,0", "2,m1,3,0,0,0", "3,M1,3,1,1,0", "4,M1,2,0,1", "5,M1,4,1,0,0,0",
                "6,M2,2,1,1", "7,m3,3,1,1,1", "8,M3,4,1,1,0,0", "9,M3,5,1,0,0,0,0");
            string target = Path.Combine(Path.GetDirectoryName(source), "Statistics.txt");

            Statistics.Generate(source, target);

            Assert.Equal(new[]
            {
                "EMPTY: M1=2; M2=0; M3=0;",
                "FULL: M1=0; M2=1; M3=1;",
                "MOST FILLED: M1=2,1; M2=0,0; M3=1,2;"
            }, File.ReadAllLines(target));
        }

        [Theory]
        [InlineData("1,M1,1", typeof(HostLineFormatException), null, null)]
        [InlineData("a,M1,1,0", typeof(HostIdFormatException), "HostId", "a")]
        [InlineData("1, ,1,0", typeof(HostInstanceTypeRequiredException), null, null)]
        [InlineData("1,M1,x,0", typeof(TotalSlotsFormatException), "TotalSlots", "x")]
        [InlineData("1,M1,0,0", typeof(TotalSlotsCountException), "TotalSlots", 0)]
        [InlineData("1,M1,2,0", typeof(SlotsStatesMismatchException), null, null)]
        [InlineData("1,M1,2,0,2", typeof(SlotStateFormatException), "State", "2")]
        public void Generate_ThrowsOnMalformedLine(string line, Type expected, string property, object value)
        {
            // A valid line precedes each malformed one, so parsing must get past the first line
            // before throwing.
            string source = WriteFleetState("1,M1,1,0", line);

            var ex = Assert.Throws(expected, () => Statistics.Generate(source, source + ".out"));

            if (property != null)
            {
                // Values are compared as objects, so TotalSlots is expected as the parsed int 0,
                // while the other cases expect the raw text.
                Assert.Equal(value, expected.GetProperty(property).GetValue(ex));
            }
        }

        [Theory]
        [InlineData(" ", "Statistics.txt", "sourceFile")]
        [InlineData("FleetState.txt", "", "targetFile")]
        public void Generate_ThrowsOnBlankPath(string source, string target, string paramName)
        {
            Assert.Equal(paramName, Assert.Throws<ArgumentException>(() => Statistics.Generate(source, target)).ParamName);
        }
    }
}
