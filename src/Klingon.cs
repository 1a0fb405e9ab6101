/*
 * Enemy that each turn looks for the nearest player ship within its scan window, steps toward it
 * by about Warp sectors, then fires a disruptor whose damage grows as the distance shrinks, taken
 * from the ship's Power.
 */
using System;
using System.Drawing;
using System.Linq;

namespace SpaceTrick
{
    class Klingon : ObjectInSpace
    {
        public int Warp { get; set; }

        public int Power { get; set; }

        public int ScanRange { get; set; }

        public int DisruptorRange { get; set; }

        public Klingon()
        {
            this.Symbol = 'K';
            this.Name = "Klingon";
            Warp = 1;
        }

        public override void TakeTurn(Galaxy gal)
        {
            // The scan window is square, so a ship at offset (8,8) is found even though its
            // straight distance is over 11; sorting by squared distance picks the nearest.
            var targets = gal.GetObjsInRange(Location, ScanRange).Where(o => o is PlayerShip).Cast<PlayerShip>();
            targets = targets.OrderBy(o => Math.Pow(o.Location.X - Location.X, 2) + Math.Pow(o.Location.Y - Location.Y, 2));

            if (targets.Count() > 0)
            {
                var target = targets.First();
                int xDist = target.Location.X - Location.X;
                int yDist = target.Location.Y - Location.Y;
                double realDist = Math.Sqrt(Math.Pow(xDist, 2) + Math.Pow(yDist, 2));
                // A Klingon already on the ship's sector does not move.
                if (realDist > 0.0)
                {
                    // This scales the offset to length Warp: offset (6,8) at distance 10 with Warp
                    // 2 gives (1.2,1.6), rounded to (1,2); Math.Round sends halves to the even
                    // neighbour.
                    var mult = Warp / realDist;
                    xDist = (int)Math.Round(xDist * mult);
                    yDist = (int)Math.Round(yDist * mult);

                    Size moveSize = new Size(xDist, yDist);
                    Console.Write(string.Format("*** Klingon at {0} {1} ", Location.X, Location.Y));
                    Location = Location + moveSize;
                    Console.WriteLine(string.Format("moves to {0} {1}.", Location.X, Location.Y));
                }

                xDist = target.Location.X - Location.X;
                yDist = target.Location.Y - Location.Y;
                realDist = Math.Sqrt(Math.Pow(xDist, 2) + Math.Pow(yDist, 2));

                // The floor of 0.25 avoids dividing by zero when sharing the ship's sector, which
                // caps damage at DisruptorRange times 200.
                realDist = realDist < 0.25 ? 0.25 : realDist;
                if (realDist < DisruptorRange)
                {
                    // With DisruptorRange 3, distance 1 gives 150, distance 2 gives 75, and
                    // distance 0 clamps to 0.25 and gives 600; Power below zero ends the game on
                    // the ship's next turn.
                    int damage = (int)(DisruptorRange / realDist * 50);
                    Console.WriteLine(string.Format("*** Klingon at {0} {1} fires for {2} damage!", Location.X, Location.Y, damage));
                    target.Power -= damage;
                }
            }
        }
    }
}
