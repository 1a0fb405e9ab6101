/*
 * Runs single commands through Play.Game and checks the printed text together with the ship, the
 * galaxy and the stardate. Play.Game seats the listed objects, types the given lines and then a
 * closing quit and y, and returns the output. In these tests the stardate ends at 2600.1 when
 * nothing before the closing quit spent a turn, so a higher reading means turns were taken. Beam,
 * fire, quit, help and decode are covered, along with their aliases and refused input.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using SpaceTrick;
using Xunit;

namespace SpaceTrick.Tests
{
    public class CommandTests
    {
        [Fact]
        public void BeamBringsAProbeAboardAndOffTheMap()
        {
            var gal = new Galaxy();
            var ship = Play.Ship(gal, 100, 100);
            var probe = new Probe(0) { Location = new Point(101, 101) };
            // The probe is one sector diagonally from the ship, so the beam reaches it, and
            // boarding it costs a turn, which gives 2600.2.
            var output = Play.Game(gal, new ObjectInSpace[] { ship, probe }, "beam 101 101");

            Assert.Contains("Spotty:  Energizing ... Captain, there be a probe here!", output);
            Assert.Equal(new[] { probe }, ship.Probes);
            // The probe joins ship.Probes and also leaves the map, so a search of 999 sectors
            // around the ship finds no probe.
            Assert.Empty(gal.GetObjsInRange(ship.Location, 999).OfType<Probe>());
            Assert.Equal(2600.2m, gal.Stardate);
        }

        [Fact]
        public void BeamRefusesFarEmptyAndNonsenseCoordinatesWithoutATurn()
        {
            var gal = new Galaxy();
            var ship = Play.Ship(gal, 100, 100);
            // beam 1 gives only one coordinate, so the game asks for coordinates and reads the
            // next line, x y, as the answer; none of the four commands costs a turn.
            var output = Play.Game(gal, new ObjectInSpace[] { ship, new Probe(0) { Location = new Point(102, 102) } },
                "transporter 102 102", "beam 100 102", "beam 1", "x y");

            Assert.Contains("Spotty:  Sorry Captain, those coordinates are out of range.", output);
            Assert.Contains("Spotty:  Energizing ... Sorry Captain, there's nothing there!", output);
            Assert.Contains("Spotty: Transporter coordinates, Captain? Spotty:  You're not making any sense, Captain!", output);
            Assert.Empty(ship.Probes);
            Assert.Equal(2600.1m, gal.Stardate);
        }

        [Fact]
        public void FireDestroysWhatTheTorpedoHits()
        {
            var gal = new Galaxy();
            var ship = Play.Ship(gal, 100, 100);
            var output = Play.Game(gal, new ObjectInSpace[]
            {
                ship,
                new Klingon() { Location = new Point(100, 103), ScanRange = 8, DisruptorRange = 3, Warp = 2 }
            }, "fire 0");

            // The Klingon acts first and closes to 100 101, where the torpedo meets it.
            Assert.Contains("Solo: Launching torpedo on course 0.0 degrees.", output);
            // Course 0 runs toward larger y, the side the Klingon came in from.
            Assert.Contains("*** Torpedo hits Klingon at 100 101.", output);
            Assert.Contains("    Klingon DESTROYED.", output);
            Assert.Empty(gal.GetObjsInRange(ship.Location, 999).OfType<Klingon>());
            Assert.Equal(9, ship.Torpedos);
        }

        [Fact]
        public void FireMissesRefusesBadAnglesAndRunsOut()
        {
            var gal = new Galaxy();
            var ship = Play.Ship(gal, 100, 100);
            // fire x has no usable angle, so the game asks for one and reads y as the answer,
            // which it rejects.
            var output = Play.Game(gal, new ObjectInSpace[] { ship, new Star() { Location = new Point(103, 100) } }, "photon 0", "fire x", "y");
            // The star lies east at 103 100 while course 0 heads up the y axis, so the trace stops
            // at 100.0 108.0 and reports a miss.
            Assert.Contains(" ... (100.0, 108.0)\n ... Torpedo MISSES.", output.Replace("\r", ""));
            Assert.Contains("Solo: Torpedo firing angle, Captain? Solo: You're making my head spin....", output);
            // Only the photon launch used a torpedo.
            Assert.Equal(9, ship.Torpedos);
            Assert.Equal(2600.3m, gal.Stardate);

            var emptyGal = new Galaxy();
            var emptyShip = Play.Ship(emptyGal, 100, 100);
            emptyShip.Torpedos = 0;
            // With no torpedoes the command is refused, and the stardate shows no turn was spent.
            Assert.Contains("Solo: Captain, we are out of torpedoes!", Play.Game(emptyGal, new ObjectInSpace[] { emptyShip }, "torpedo 90"));
            Assert.Equal(2600.1m, emptyGal.Stardate);
        }

        [Fact]
        public void QuitEndsTheGameOnlyOnYes()
        {
            var gal = new Galaxy();
            var output = Play.Game(gal, new ObjectInSpace[] { Play.Ship(gal, 100, 100) }, "quit", "n");

            // Two quit questions appear, one answered n and the closing one answered y, and only
            // the second ends the game.
            Assert.Equal(2, output.Split(new[] { "Do you really want to quit?" }, System.StringSplitOptions.None).Length - 1);
            Assert.Contains("OK, then.  Bye!", output);
            Assert.Equal(2600.2m, gal.Stardate);
        }

        [Fact]
        public void HelpPrintsTheHelpFile()
        {
            var gal = new Galaxy();
            var output = Play.Game(gal, new ObjectInSpace[] { Play.Ship(gal, 100, 100) }, "help");

            // Both sides have carriage returns removed, so the comparison holds whatever line
            // ending the file or console uses.
            Assert.Contains(File.ReadAllText("resources/helpfile.txt").Replace("\r", ""), output.Replace("\r", ""));
            Assert.Equal(2600.1m, gal.Stardate);
        }

        [Fact]
        public void DecodeWithFewerThanThreeProbesShowsTheirFragmentsInOrder()
        {
            var gal = new Galaxy();
            var ship = Play.Ship(gal, 100, 100);
            // Probe 3 is beamed aboard before probe 1, yet a and b print before c and d, so the
            // message follows probe numbers rather than the order of boarding.
            var third = new Probe(3) { Location = new Point(101, 100) };
            third.Messages.AddRange(new[] { "c", "d" });
            var first = new Probe(1) { Location = new Point(99, 100) };
            first.Messages.AddRange(new[] { "a", "b" });
            var output = Play.Game(gal, new ObjectInSpace[] { ship, third, first }, "beam 101 100", "beam 99 100", "messages");

            Assert.Contains("We need at least 1 more probes to have a chance.", output);
            // The next Command prompt follows the fragments directly, and 2600.3 covers only the
            // two beams, so messages takes no turn.
            Assert.Contains("Here is the message as it stands:\n\na\nb\nc\nd\nCommand: ", output.Replace("\r", ""));
            Assert.Equal(2600.3m, gal.Stardate);
        }

        [Fact]
        public void DecodeWithThreeProbesEndsTheGame()
        {
            var gal = new Galaxy();
            var output = Play.Game(gal, new ObjectInSpace[]
            {
                Play.Ship(gal, 100, 100),
                new Probe(0) { Location = new Point(101, 100) },
                new Probe(1) { Location = new Point(99, 100) },
                new Probe(2) { Location = new Point(100, 101) }
            }, "beam 101 100", "beam 99 100", "beam 100 101", "decode");

            Assert.Contains("Mr. Speck:  We have decoded the message!", output);
            // The output ends on this line, so decoding with three probes stops the game before
            // the closing quit is read.
            Assert.EndsWith("Mr. Speck:  Fascinating!  Captain, what is a \"RickRoll\"?\n", output.Replace("\r", ""));
            Assert.Equal(2600.4m, gal.Stardate);
        }
    }
}
