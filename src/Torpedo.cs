/*
 * Fires a torpedo on a course in degrees taken from the first argument or a prompt. A course from
 * 0 to 360 spends one torpedo and moves it one unit per step up to the range, destroying the first
 * non-player object within half a unit of a step. Any attempt made with torpedoes left ends the
 * turn, even when the course is invalid.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpaceTrick
{
    class Torpedo : Command
    {
        private int _torpedoRange = 8;

        public Torpedo(int range)
            : base()
        {
            Names.AddRange(new string[] { "FIRE", "TORPEDO", "PHOTON" });
            _torpedoRange = range;
        }

        public override bool MakeItSo(Galaxy gal, PlayerShip ship, string[] args)
        {
            // With none left, the turn stays open.
            if (ship.Torpedos < 1)
            {
                Console.WriteLine("Solo: Captain, we are out of torpedoes!");
                Console.WriteLine();
                return false;
            }

            // A failed TryParse sets angle to 0, so it is set back to -1 before the prompt.
            double angle = -1;
            if (args.Length >= 1 && double.TryParse(args[0], out angle))
            {
            }
            else
            {
                angle = -1;
                Console.Write("Solo: Torpedo firing angle, Captain? ");
                string response = Console.ReadLine();
                double testAngle;
                if (double.TryParse(response, out testAngle))
                {
                    angle = testAngle;
                }
            }

            // Both 0 and 360 are accepted and fly the same course.
            if (angle >= 0 && angle <= 360)
            {
                Console.WriteLine(string.Format("Solo: Launching torpedo on course {0:0.0} degrees.", angle));
                Console.WriteLine();
                LaunchTorp(gal, ship, angle);
            }
            else
            {
                Console.WriteLine("Solo: You're making my head spin....");
                Console.WriteLine();
            }

            return true;
        }

        private void LaunchTorp(Galaxy gal, PlayerShip ship, double angle)
        {
            ship.Torpedos--;

            // Only objects in the square window around the launch point can be hit; this lazy
            // query runs again at each step, so it sees the galaxy as it stands.
            var targets = gal.GetObjsInRange(ship.Location, _torpedoRange).Where(o => !(o is PlayerShip));

            Console.WriteLine("*** Torpedo Track");
            bool hit = false;
            double xOffset = ship.Location.X;
            double yOffset = ship.Location.Y;
            for (int i = 0; i < _torpedoRange; i++)
            {
                // Course 90 gives sin 1 and cos 0, so the track runs along +X; course 0 runs along
                // +Y, as in Sweep's bearing.
                xOffset += Math.Sin(angle * _degToRad);
                yOffset += Math.Cos(angle * _degToRad);
                Console.WriteLine(string.Format(" ... ({0:0.0}, {1:0.0})", xOffset, yOffset));

                foreach (var o in targets)
                {
                    double dist = Math.Sqrt(Math.Pow(o.Location.X - xOffset, 2) + Math.Pow(o.Location.Y - yOffset, 2));
                    // From (0,0) on course 45 the first step is (0.71,0.71), about 0.41 from
                    // (1,1), so an object there is hit.
                    if (dist < 0.5)
                    {
                        Console.WriteLine();
                        Console.WriteLine(string.Format("*** Torpedo hits {0} at {1} {2}.", o.Name, o.Location.X, o.Location.Y));
                        Console.WriteLine(string.Format("    {0} DESTROYED.", o.Name));
                        Console.WriteLine();
                        // The break right after removal ends enumeration of the list before it can
                        // notice the change, which would otherwise throw.
                        gal.RemoveObj(o);

                        hit = true;
                        break;
                    }
                }

                if (hit)
                {
                    break;
                }
            }

            if (!hit)
            {
                Console.WriteLine(" ... Torpedo MISSES.");
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Declared after its use, but static fields are initialized before any method of the class
        /// runs.
        /// </summary>
        private static double _degToRad = Math.PI / 180;
    }
}
