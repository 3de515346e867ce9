/*
 * Tests the RFID_dll reader against a file that stands in for the tag, named by the RFID_TAG_FILE
 * variable. Each test starts from 8192 zero bytes, writes or forges a plan or header through DB,
 * and then checks both DB's readings and raw bytes in the file. The byte offsets and checksums
 * asserted here are the layout these tests hold the reader to.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using RFID_dll;
using Xunit;

namespace RFID_dll.Tests
{
    // The reader keeps one tag for the whole process, so these run one after another in one class.
    public class TagTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance gives each test its own tag file.
        /// </summary>
        private readonly string tagFile = Path.Combine(Path.GetTempPath(), "rfid_test_" + Guid.NewGuid().ToString("N") + ".bin");

        /// <summary>
        /// Four UTM corners bounding an 80 by 40 rectangle.
        /// </summary>
        private static readonly utm[] corners = { new utm(500010, 4600040), new utm(500090, 4600040), new utm(500090, 4600000), new utm(500010, 4600000) };

        // A blank tag is on the reader; a missing file is no tag.
        public TagTests() => File.WriteAllBytes(tagFile, new byte[8192]);

        public void Dispose() => File.Delete(tagFile);

        private DB OpenReader()
        {
            // Set before each new DB, so the reader opens this test's file.
            Environment.SetEnvironmentVariable("RFID_TAG_FILE", tagFile);
            return new DB();
        }

        [Fact]
        public void NewPlanIsWrittenAndReadBack()
        {
            DB rfid = OpenReader();

            Assert.True(rfid.WriteBlastPlanToTag(false, "A", "Quarry bench 12", new[] { 100, 250, 4000 }, new int[0], "T", 29, corners));

            Assert.Equal(new[] { 100, 250, 4000 }, rfid.GetAutoDetonators().Select(x => x.delay));
            Assert.All(rfid.GetAutoDetonators(), x => Assert.False(x.programmed));
            Assert.Equal("A", rfid.getPath());
            byte[] tag = File.ReadAllBytes(tagFile);
            // 14 bytes at offset 788 hold the name: "Quarry bench 12" upper-cased, cut to 8
            // characters and zero-padded.
            Assert.Equal("QUARRY B\0\0\0\0\0\0", Encoding.ASCII.GetString(tag, 788, 14));
            // The checksum adds bytes 772 to 795 and 1024 to 1038. Its three-byte big-endian total
            // sits at 769 to 771.
            int sum = tag.Skip(772).Take(24).Sum(x => x) + tag.Skip(1024).Take(15).Sum(x => x);
            Assert.Equal(sum, (tag[769] << 16) | (tag[770] << 8) | tag[771]);
        }

        [Fact]
        public void NewPlanOverAProgrammedTagWritesItsOwnCountAndAddedDelays()
        {
            DB rfid = OpenReader();
            rfid.WriteBlastPlanToTag(false, "A", "old", new[] { 100, 200 }, new int[0], "T", 29, corners);
            using (FileStream tag = File.OpenWrite(tagFile))
            {
                // Two bytes at 772 are overwritten between writes. The second write must still
                // report its own three auto and one added delays.
                tag.Position = 772;
                tag.Write(new byte[] { 0, 2 }, 0, 2);
            }

            Assert.True(rfid.WriteBlastPlanToTag(false, "A", "new", new[] { 100, 250, 4000 }, new[] { 500 }, "T", 29, corners));

            Assert.Equal(new[] { 100, 250, 4000 }, rfid.GetAutoDetonators().Select(x => x.delay));
            Assert.Equal(new[] { 500 }, rfid.GetAddedDetonators().Select(x => x.delay));
        }

        [Fact]
        public void UpdateKeepsProgrammedAddressesAndMarksSkips()
        {
            DB rfid = OpenReader();
            rfid.WriteBlastPlanToTag(false, "B", "pit", new[] { 100, 200 }, new int[0], "T", 29, corners);
            using (FileStream tag = File.OpenWrite(tagFile))
            {
                tag.Position = 1024 + 2;
                // Three bytes are forged at offset 1026. After the update write, the first
                // detonator's detId reads them back as "123456".
                tag.Write(new byte[] { 0x12, 0x34, 0x56 }, 0, 3);
            }

            // true marks an update. skipDetonator(300) yields a delay whose low 15 bits are 300
            // and which reads back as skipped.
            Assert.True(rfid.WriteBlastPlanToTag(true, "B", "", new[] { 150, rfid.skipDetonator(300) }, new int[0], "T", 29, corners));

            Detonator[] dets = rfid.GetAutoDetonators();
            Assert.Equal("123456", dets[0].detId);
            Assert.Equal(150, dets[0].delay);
            Assert.True(dets[1].skiped);
            Assert.Equal(300, dets[1].delay & 0x7FFF);
        }

        [Fact]
        public void SerialIsRefusedWhenHeaderChecksumIsWrongOrTagIsGone()
        {
            DB rfid = OpenReader();
            byte[] tag = new byte[8192];
            tag[256 + 5] = 2;
            tag[256 + 6] = 0x01;
            tag[256 + 7] = 0x25;
            int sum = tag.Skip(256 + 4).Take(23).Sum(x => x);
            // Header at 256: bytes 260 to 282 are summed, and the low byte is stored at 259. The
            // serial is big-endian at 262 and 263, giving 0x0125, and byte 261 set to 2 reads as
            // class "OP".
            tag[256 + 3] = (byte)sum;
            File.WriteAllBytes(tagFile, tag);

            Assert.Equal(0x0125, rfid.ReadPU_Serial());
            Assert.Equal("OP", rfid.getDeviceClass());

            // A checksum off by one makes ReadPU_Serial return -1.
            tag[256 + 3]++;
            File.WriteAllBytes(tagFile, tag);
            Assert.Equal(-1, rfid.ReadPU_Serial());

            File.Delete(tagFile);
            // With the file deleted, a fresh reader also returns -1.
            Assert.Equal(-1, OpenReader().ReadPU_Serial());
        }
    }
}
