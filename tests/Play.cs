using System;
using System.Drawing;
using System.IO;
using System.Linq;
using SpaceTrick;
using Xunit;

// The game reads and writes the one Console, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpaceTrick.Tests
{
    /// <summary>
    /// Places the given objects in a galaxy as Program does, types the lines, then quit and y,
    /// and returns what the game printed.
    /// </summary>
    static class Play
    {
        public static PlayerShip Ship(Galaxy gal, int x, int y)
        {
            return new PlayerShip(gal) { Location = new Point(x, y), Power = 5000, Torpedos = 10, Warp = 5 };
        }

        public static string Game(Galaxy gal, ObjectInSpace[] objs, params string[] lines)
        {
            // As in Program, the player's ship comes last, so everything else acts before it.
            gal.Init(objs.OrderBy(o => o is PlayerShip).ToList());
            var output = new StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            Console.SetIn(new StringReader(string.Join("\n", lines.Concat(new[] { "quit", "y" })) + "\n"));
            try
            {
                gal.Spin();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            return output.ToString();
        }
    }
}
