/*
 * Checks whether the ship holds enough collected probes. If it does not, it prints what the held
 * probes carry and leaves the turn open. Otherwise it prints a timed alert sequence, hands an
 * external target to the operating system and ends the game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace SpaceTrick
{
    class Decode : Command
    {
        private int _numProbes = 3;

        public Decode() : base()
        {
            Names.AddRange( new string[] { "DECODE", "MESSAGES" });
        }

        public override bool MakeItSo(Galaxy gal, PlayerShip ship, string[] args)
        {
            Console.WriteLine("Mr. Speck:  Attempting to decode ... ");
            // Probes reach ship.Probes only through Transport; with _numProbes 3 and one probe
            // held, the shortfall printed is 2.
            if (ship.Probes.Count < _numProbes)
            {
                Console.WriteLine("Mr. Speck:  It appears that we do not have a sufficient number of probes to decode the message.");
                Console.WriteLine(string.Format("            We need at least {0} more probes to have a chance.", _numProbes - ship.Probes.Count));
                Console.WriteLine("            Here is the message as it stands:");
                Console.WriteLine();

                // Ordering by Index prints the fragments in the order Program assigned them,
                // whatever order they were beamed aboard.
                foreach (var probe in ship.Probes.OrderBy(p => p.Index))
                {
                    foreach (var message in probe.Messages)
                    {
                        Console.WriteLine(message);
                    }
                }

                // False keeps the player at the prompt, so a failed decode costs no turn.
                return false;
            }

            Console.WriteLine("Mr. Speck:  We have decoded the message!");
            Console.WriteLine();
            Thread.Sleep(2000);
            Console.WriteLine("*** ALERT: Computer intrusion detected!");
            Console.Write("***        Deploying virus countermeasures.");
            for (int i = 0; i < 3; i++)
            {
                Thread.Sleep(1000);
                Console.Write(".");
            }

            Console.WriteLine();
            Console.WriteLine("Mr. Speck:  Fascinating!  Captain, what is a \"RickRoll\"?");
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=dQw4w9WgXcQ");
            Thread.Sleep(5000);
            // GameOver stops Galaxy.Spin once the current round finishes, and returning true ends
            // this turn.
            gal.GameOver = true;

            return true;
        }
    }
}
