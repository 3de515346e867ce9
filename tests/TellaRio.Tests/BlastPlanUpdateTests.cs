/*
 * Reads and writes XMLBlastPlanSingle files through BlastPlanUpdate. Read writes the XML to a
 * temporary file, since readBlastPlan takes a path, and returns the parsed PU. Writing back goes
 * through writeBlastPlan, which returns XML text, so every round trip feeds that text into Read
 * again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace TellaRio.Tests
{
    /// <summary>
    /// Both tests check the fields of the PU, not the XML text.
    /// </summary>
    public class BlastPlanUpdateTests
    {
        // A unit's plan: two walked detonators out of rank order, one skipped, and one added.
        private const string Plan = @"<?xml version=""1.0"" encoding=""utf-8""?>
<XMLBlastPlanSingle>
  <Path>A</Path>
  <DisplayedName>BENCH_4_</DisplayedName>
  <FullName>Bench 4 north</FullName>
  <GroupId>7</GroupId>
  <Programmed><Rank>2</Rank><Delay>25</Delay><DetId>0A1B2C</DetId></Programmed>
  <Unprogrammed><Rank>1</Rank><Delay>SKIP</Delay><DetId /></Unprogrammed>
  <Added><Rank>-1</Rank><Delay>60</Delay><DetId>0A1B2D</DetId></Added>
  <CRC>0</CRC>
</XMLBlastPlanSingle>";

        private static PU Read(string xml)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, xml);
            // The temporary file is deleted only after the plan has been read.
            PU pu = new BlastPlanUpdate().readBlastPlan(file);
            File.Delete(file);
            return pu;
        }

        [Fact]
        public void PlanReadsAndWritesBack()
        {
            PU pu = Read(Plan);

            Assert.Equal("A", pu.path);
            // The detonators come back sorted by rank, 1 then 2, even though the XML lists rank 2
            // first.
            Assert.Equal(new[] { 1, 2 }, pu.detonators.Select(x => x.rank));
            // A Delay of SKIP reads as skipped and unprogrammed.
            Assert.True(pu.detonators[0].skiped);
            Assert.False(pu.detonators[0].programmed);
            Assert.Equal(25, pu.detonators[1].delay);
            Assert.True(pu.detonators[1].programmed);
            Assert.Equal("0A1B2D", pu.added.Single().detId);
            // An added detonator with a DetId reads as programmed.
            Assert.True(pu.added[0].programmed);

            PU back = Read(new BlastPlanUpdate().writeBlastPlan(new List<PU> { pu }));
            Assert.Equal("Bench 4 north", back.fullName);
            // SKIP survives the write and read back in place of a delay.
            Assert.Equal(new[] { "SKIP", "25" }, back.detonators.Select(x => x.skiped ? "SKIP" : x.delay.ToString()));
            Assert.Equal(60, back.added.Single().delay);
        }

        [Fact]
        public void SeveralUnitsWriteAMultiplePlanWhoseFirstUnitReadsWithItsSerial()
        {
            var first = new PU { serial = 37, path = "B", detonators = new List<Detonator> { new Detonator { rank = 1, delay = 8, detId = "01", programmed = true } }, added = new List<Detonator>() };
            var second = new PU { serial = 38, path = "C", detonators = new List<Detonator>(), added = new List<Detonator>() };

            // With two units the written plan holds both; reading it gives the first unit, serial
            // 37, with its single detonator.
            PU pu = Read(new BlastPlanUpdate().writeBlastPlan(new List<PU> { first, second }));

            Assert.Equal(37, pu.serial);
            Assert.Equal("B", pu.path);
            Assert.Equal(8, pu.detonators.Single().delay);
            Assert.Empty(pu.added);
        }
    }
}
