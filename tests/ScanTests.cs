/*
 * Checks the scan commands. srs and long draw maps around the ship, and the sweep aliases give the
 * bearing of the nearest probe still in space. The 2600.1 readings show that none of them takes a
 * turn. Carriage returns are removed from the output before it is compared with the expected text.
 */
using System.Drawing;
using SpaceTrick;
using Xunit;

namespace SpaceTrick.Tests
{
    public class ScanTests
    {
        [Fact]
        public void ShortShowsTheSectorsAroundTheShipWithItsStatus()
        {
            var gal = new Galaxy();
            var output = Play.Game(gal, new ObjectInSpace[]
            {
                Play.Ship(gal, 100, 100),
                new Star() { Location = new Point(101, 102) },
                new Probe(0) { Location = new Point(95, 95) }
            }, "srs");

            // The short map covers 5 sectors either side of the ship, 95 to 105 on each axis, with
            // higher y printed first and each x column labelled top to bottom by its three digits.
            // E marks the ship, * the star and + the probe. The status lines fill the right of the
            // top six rows, and the stardate still reads 2600 because no turn has passed.
            Assert.Contains(string.Join("\n", new[]
            {
                "Short Range Scan",
                " 105 . . . . . . . . . . . Stardate: 2600",
                " 104 . . . . . . . . . . . Location: 100, 100",
                " 103 . . . . . . . . . . . Power: 5000",
                " 102 . . . . . . * . . . . Warp: 5",
                " 101 . . . . . . . . . . . Torpedoes: 10",
                " 100 . . . . . E . . . . . Probes: 0",
                " 099 . . . . . . . . . . . ",
                " 098 . . . . . . . . . . . ",
                " 097 . . . . . . . . . . . ",
                " 096 . . . . . . . . . . . ",
                " 095 + . . . . . . . . . . ",
                "     0 0 0 0 0 1 1 1 1 1 1 ",
                "     9 9 9 9 9 0 0 0 0 0 0 ",
                "     5 6 7 8 9 0 1 2 3 4 5 "
            }), output.Replace("\r", ""));
            Assert.Equal(2600.1m, gal.Stardate);
        }

        [Fact]
        public void LongCountsOccupiedSectorsInBlocksOfFive()
        {
            var gal = new Galaxy();
            var output = Play.Game(gal, new ObjectInSpace[]
            {
                Play.Ship(gal, 100, 100),
                new Star() { Location = new Point(102, 98) },
                new Star() { Location = new Point(73, 73) },
                new Star() { Location = new Point(125, 125) },
                new Klingon() { Location = new Point(124, 124) }
            }, "long");

            // The five objects show as counts of 2, 2 and 1. The ship shares a cell with the star
            // at 102 98, and the star at 125 125 shares one with the Klingon at 124 124. The star
            // at 73 73 stands alone in the bottom-left corner.
            Assert.Contains(string.Join("\n", new[]
            {
                "Long Range Scan",
                "         |          2 ",
                "         |            ",
                "         |            ",
                "         |            ",
                "         |            ",
                "         |2           ",
                "------------------------",
                "         |            ",
                "         |            ",
                "         |            ",
                "         |            ",
                "1        |            "
            }), output.Replace("\r", ""));
        }

        [Fact]
        public void SweepGivesTheBearingOfTheNearestProbe()
        {
            var gal = new Galaxy();
            var output = Play.Game(gal, new ObjectInSpace[]
            {
                Play.Ship(gal, 100, 100),
                new Probe(0) { Location = new Point(100, 110) },
                new Probe(1) { Location = new Point(103, 100) }
            }, "sweep");

            // Of the probes 10 and 3 sectors away, the reported bearing belongs to the one at 103
            // 100, due east of the ship at 90 degrees, with 0 pointing along increasing y.
            Assert.Contains("Sensors detect a probe at bearing 90.0 degrees.", output);
            Assert.Equal(2600.1m, gal.Stardate);
        }

        [Fact]
        public void SweepWrapsBearingsWestOfNorthAndSaysWhenNoProbeIsLeft()
        {
            var gal = new Galaxy();
            // A probe due west reads as 270 degrees, within 0 to 360.
            var west = Play.Game(gal, new ObjectInSpace[] { Play.Ship(gal, 100, 100), new Probe(0) { Location = new Point(97, 100) } }, "probe");
            var noneGal = new Galaxy();
            // With no probe left in space, the sweep says so instead of giving a bearing.
            var none = Play.Game(noneGal, new ObjectInSpace[] { Play.Ship(noneGal, 100, 100) }, "sensor");

            Assert.Contains("Sensors detect a probe at bearing 270.0 degrees.", west);
            Assert.Contains("Our sensors do not detect any more probes, Captain.", none);
        }
    }
}
