/*
 * Tests BlastValidator.GetErrors on branches built from small settable implementations of the
 * detonator interfaces. It covers a valid blast, the limits on detonator count and delay range,
 * and a blast with no detonators.
 */
using System.Collections.Generic;
using System.Linq;
using logger.zennevia;
using paradigm.Logger;
using Xunit;

namespace DALDARA.EBR.Tests
{
    public class BlastValidatorTests
    {
        /// <summary>
        /// These are internal so that LoggerWriterTests can reuse them through using aliases.
        /// </summary>
        internal class Detonator : IDetonator
        {
            public string Id { get; set; }
            public int DetonationTimeInMs { get; set; }
        }

        internal class Hole : IDetonatorHole
        {
            public string Id { get; set; }
            public IEnumerable<IDetonator> Detonators { get; set; }
        }

        internal class Branch : IDetonatorBranch
        {
            public string Id { get; set; }
            public IEnumerable<IDetonatorHole> Holes { get; set; }
        }

        /// <summary>
        /// Makes one hole per delay, each hole holding one detonator named id, a dash, and its
        /// 1-based position; for example, BranchOf("B2", 0) yields detonator "B2-1" with a 0 ms
        /// delay.
        /// </summary>
        static IDetonatorBranch BranchOf(string id, params int[] delays)
        {
            return new Branch { Id = id, Holes = delays.Select((d, i) => new Hole { Detonators = new[] { new Detonator { Id = id + "-" + (i + 1), DetonationTimeInMs = d } } }).ToArray() };
        }

        [Fact]
        public void ValidBlastHasNoErrors()
        {
            // Delays of 1 ms and 20,000 ms sit at the two ends of the allowed range named in the
            // next test's message.
            var errors = BlastValidator.GetErrors(new[] { BranchOf("B1", 1, 25, 50), BranchOf("B2", 20000) });

            Assert.Empty(errors);
        }

        [Fact]
        public void TooManyDetonatorsAndLowestOutOfRangeDelayAreReported()
        {
            // 3,201 detonators over two branches, with delays of 25,000 ms and 0 ms among them.
            var delays = Enumerable.Repeat(100, 3199).Concat(new[] { 25000 }).ToArray();
            // There are 3,199 + 1 + 1 = 3,201 detonators. Only one delay error is expected, for
            // the 0 ms detonator "B2-1", even though "B1-3200" at 25,000 ms is also outside the
            // range.
            var errors = BlastValidator.GetErrors(new[] { BranchOf("B1", delays), BranchOf("B2", 0) }).ToArray();

            Assert.Equal(new[]
            {
                "The total number of detonators (3201) exceeds the maximum allowable number of 3200 detonators.",
                "The detonator labeled \"B2-1\" has an out of range delay value (0 ms). Allowed range: 1 ms - 20,000 ms."
            }, errors);
        }

        [Fact]
        public void BlastWithoutDetonatorsIsReported()
        {
            // With no delays given, the branch has no holes at all.
            Assert.Equal(new[] { "No detonators to transfer." }, BlastValidator.GetErrors(new[] { BranchOf("B1") }));
        }
    }
}
