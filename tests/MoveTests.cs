/*
 * Checks the move and warp commands by reading the ship's location, power and warp and the
 * stardate after a scripted game. A move goes ahead in steps of up to the warp speed, one turn
 * each, and charges for every step. It halts one sector short of anything in its path. Coordinates
 * that don't parse and speeds outside the accepted range leave the ship as it was.
 */
using System.Drawing;
using SpaceTrick;
using Xunit;

namespace SpaceTrick.Tests
{
    public class MoveTests
    {
        [Fact]
        public void MoveTravelsWarpSectorsARoundAndPaysForEachStep()
        {
            var gal = new Galaxy();
            var ship = Play.Ship(gal, 100, 100);
            // At Warp 5 the 12 sectors split into steps of 5, 5 and 2, so the stardate rises three
            // turns past the 2600.1 base.
            var output = Play.Game(gal, new ObjectInSpace[] { ship }, "move 100 112");

            Assert.Contains("Course laid in for sector 100,112.", output);
            Assert.Contains("Solo:  Arrived in sector 100 112.", output);
            Assert.Equal(new Point(100, 112), ship.Location);
            // Two full steps of 5 * 25 + 1, then the last 2 sectors for 2 * 25 + 1.
            Assert.Equal(5000 - 126 - 126 - 51, ship.Power);
            Assert.Equal(2600.4m, gal.Stardate);
        }

        [Fact]
        public void MoveStopsBesideAnObjectInThePathForWarpSquaredTimesFifty()
        {
            var gal = new Galaxy();
            var ship = Play.Ship(gal, 100, 100);
            // The first step, to 100 105, costs 126. The second step would cross the star at 108,
            // so the ship stops at 107 and pays 5 * 5 * 50 = 1250, with no further step cost.
            var output = Play.Game(gal, new ObjectInSpace[] { ship, new Star() { Location = new Point(100, 108) } }, "helm 100 120");

            Assert.Contains("*** EMERGENCY STOP: Collision with star in sector 100, 108!", output);
            Assert.Contains("*** Ship halted in sector 100, 107!", output);
            Assert.Equal(new Point(100, 107), ship.Location);
            Assert.Equal(5000 - 126 - 1250, ship.Power);
        }

        [Fact]
        public void MoveWithCoordinatesThatDoNotParseStaysPut()
        {
            var gal = new Galaxy();
            var ship = Play.Ship(gal, 100, 100);
            // The x leaves the destination unparsed, so the game asks again and rejects here;
            // location, power and stardate keep their starting values.
            var output = Play.Game(gal, new ObjectInSpace[] { ship }, "move 1 x", "here");

            Assert.Contains("Solo: Destination coordinates, Captain? Solo:  I don't understand that command.", output);
            Assert.Equal(new Point(100, 100), ship.Location);
            Assert.Equal(5000, ship.Power);
            Assert.Equal(2600.1m, gal.Stardate);
        }

        [Fact]
        public void WarpTakesOneToTenAndKeepsTheSpeedOtherwise()
        {
            var gal = new Galaxy();
            var ship = Play.Ship(gal, 100, 100);
            // speed 0 and warp 11 fall outside 1 to 10, and warp x prompts for a speed that fast
            // doesn't supply, so each of these three leaves Warp 10 in place.
            var output = Play.Game(gal, new ObjectInSpace[] { ship }, "warp 10", "speed 0", "warp 11", "warp x", "fast");

            Assert.Contains("Solo: Warp 10.  Aye, Captain.", output);
            Assert.Contains("Solo: New warp speed, Captain? Solo: Uh, I'll just leave us at Warp 10....", output);
            Assert.Equal(3, output.Split(new[] { "leave us at Warp 10" }, System.StringSplitOptions.None).Length - 1);
            Assert.Equal(10, ship.Warp);
            Assert.Equal(2600.1m, gal.Stardate);
        }
    }
}
