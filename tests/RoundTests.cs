/*
 * Plays out whole rounds to check what the galaxy does between commands. Klingons within scan
 * range close on the ship and fire when within disruptor range. The game ends by itself when power
 * runs out or the stardate reaches 3000. The ship acts last in a round, so other objects move
 * before the first Command prompt.
 */
using System.Drawing;
using System.Linq;
using SpaceTrick;
using Xunit;

namespace SpaceTrick.Tests
{
    public class RoundTests
    {
        [Fact]
        public void WaitLetsAKlingonInRangeCloseIn()
        {
            var gal = new Galaxy();
            var output = Play.Game(gal, new ObjectInSpace[]
            {
                Play.Ship(gal, 100, 100),
                new Klingon() { Location = new Point(100, 106), ScanRange = 8, DisruptorRange = 3, Warp = 2 }
            }, "wait");

            // The Klingon moves before the first prompt and again after wait, two sectors each
            // round at Warp 2.
            Assert.Contains("*** Klingon at 100 106 moves to 100 104.\nCommand: Waiting...", output.Replace("\r", ""));
            Assert.Contains("*** Klingon at 100 104 moves to 100 102.", output);
        }

        [Fact]
        public void AKlingonFiresWithinRangeAndAShipOutOfPowerDrifts()
        {
            var gal = new Galaxy();
            var ship = Play.Ship(gal, 100, 100);
            ship.Power = 50;
            var output = Play.Game(gal, new ObjectInSpace[]
            {
                ship,
                new Klingon() { Location = new Point(103, 104), ScanRange = 8, DisruptorRange = 3, Warp = 2 },
                new Klingon() { Location = new Point(109, 100), ScanRange = 8, DisruptorRange = 3, Warp = 2 }
            }, "wait");

            // (3,4) at Warp 2 rounds to (1,2), which leaves (2,2): 3 / 2.83 * 50.
            Assert.Contains("*** Klingon at 103 104 moves to 102 102.", output);
            Assert.Contains("*** Klingon at 102 102 fires for 53 damage!", output);
            // Nine sectors away, this Klingon is outside its scan range of 8 and never acts.
            Assert.DoesNotContain("Klingon at 109 100", output);
            // The 53 damage is more than the 50 power left, so the game ends here and the closing
            // quit is never asked.
            Assert.Contains("*** It is Stardate 2600.0.  Your ship has run out of power.", output);
            Assert.DoesNotContain("quit?", output);
        }

        [Fact]
        public void TheNebulaCollapsesOnStardate3000()
        {
            var gal = new Galaxy();
            // 4000 waits at a tenth each come to exactly the 400 stardates from 2600 to 3000, and
            // the warning prints along the way at 2700.
            var output = Play.Game(gal, new ObjectInSpace[] { Play.Ship(gal, 100, 100) }, Enumerable.Repeat("wait", 4000).ToArray());

            Assert.Contains("It is now Stardate 2700.0.  Sensors detect that the nebula will collapse on Stardate 3000.0.", output);
            Assert.Contains("*** It is now Stardate 3000.0.  The nebula has collapsed into a black hole, swallowing your ship.", output);
            Assert.Equal(3000m, gal.Stardate);
            Assert.DoesNotContain("quit?", output);
        }
    }
}
