/*
 * Beams a probe aboard from given coordinates. It takes x and y from the arguments or a prompt,
 * refuses points farther than the range in straight-line distance, and moves a probe found exactly
 * there from the galaxy into the ship's Probes list. Only a successful beam ends the turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpaceTrick
{
    class Transport : Command
    {
        private int _range = 5;

        public Transport(int range) : base()
        {
            _range = range;
            Names.AddRange(new string[] { "TRANSPORTER", "BEAM" });
        }

        public override bool MakeItSo(Galaxy gal, PlayerShip ship, string[] args)
        {
            Console.WriteLine("Transporter");

            int x;
            int y;
            if (args.Length >= 2 && int.TryParse(args[0], out x) && int.TryParse(args[1], out y))
            {
            }
            else
            {
                Console.Write("Spotty: Transporter coordinates, Captain? ");
                // End of input becomes an empty string and fails the parse below.
                string answer = Console.ReadLine() ?? string.Empty;
                var parts = answer.Split(' ', ',');
                if (parts.Length >= 2 && int.TryParse(parts[0], out x) && int.TryParse(parts[1], out y))
                {
                }
                else
                {
                    Console.WriteLine("Spotty:  You're not making any sense, Captain!");
                    Console.WriteLine();
                    return false;
                }
            }

            // With range 2, an offset of (1,1) is about 1.41 and allowed, while (2,1) is about
            // 2.24 and refused.
            int xDist = ship.Location.X - x;
            int yDist = ship.Location.Y - y;
            var realDist = (float)Math.Sqrt(Math.Pow(xDist, 2) + Math.Pow(yDist, 2));
            if(realDist > _range)
            {
                Console.WriteLine("Spotty:  Sorry Captain, those coordinates are out of range.");
                Console.WriteLine();
                return false;
            }

            // The square window holds the whole circle checked above, so an exact match on x and y
            // is enough.
            var probes = gal.GetObjsInRange(ship.Location, _range).Where(o => o is Probe).Cast<Probe>();
            var probeAt = probes.FirstOrDefault(o => o.Location.X == x && o.Location.Y == y);
            if(probeAt == null)
            {
                Console.WriteLine("Spotty:  Energizing ... Sorry Captain, there's nothing there!");
                Console.WriteLine();
                return false;
            }

            // Once removed from the galaxy, Sweep no longer finds the probe and Decode counts it.
            ship.Probes.Add(probeAt);
            gal.RemoveObj(probeAt);
            Console.WriteLine("Spotty:  Energizing ... Captain, there be a probe here!");
            Console.WriteLine();
            return true;
        }
    }
}
