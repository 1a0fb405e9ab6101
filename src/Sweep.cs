/*
 * Reports the bearing from the ship to the nearest probe still in the galaxy; with range 999 the
 * window covers the whole map.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpaceTrick
{
    class Sweep : Command
    {
        private int _range = 999;

        private static float _rad2Deg = (float)(180 / Math.PI);

        public Sweep(int range) : base()
        {
            _range = range;
            Names.AddRange(new string[] { "SWEEP", "PROBE", "SENSOR" });
        }

        public override bool MakeItSo(Galaxy gal, PlayerShip ship, string[] args)
        {
            var probes = gal.GetObjsInRange(ship.Location, _range);
            probes = probes.Where(o => o is Probe);
            probes = probes.OrderBy(o => Math.Pow(o.Location.X - ship.Location.X, 2) + Math.Pow(o.Location.Y - ship.Location.Y, 2));

            var probe = probes.FirstOrDefault();
            if (probe != null)
            {
                int xDist = probe.Location.X - ship.Location.X;
                int yDist = probe.Location.Y - ship.Location.Y;
                // Bearing 0 points to +Y and grows clockwise toward +X, matching Torpedo's course:
                // offset (0,5) gives 0, (5,0) gives 90, and (-5,0) gives 90-180 = -90, corrected
                // to 270.
                float ang = 90.0f - (float)Math.Atan2(yDist, xDist) * _rad2Deg;
                if (ang < 0.0f)
                {
                    ang += 360.0f;
                }

                Console.WriteLine(string.Format("Mr. Speck:  Sensors detect a probe at bearing {0:0.0} degrees.", ang));
                Console.WriteLine();
            }
            else
            {
                Console.WriteLine("Mr. Speck:  Our sensors do not detect any more probes, Captain.");
                Console.WriteLine();
            }

            // False leaves the turn open, so sweeping is free.
            return false;
        }
    }
}
