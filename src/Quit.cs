/*
 * Asks for confirmation and ends the game only on an answer starting with Y in either case; end of
 * input counts as no.
 */
using System;
using System.Collections.Generic;

namespace SpaceTrick
{
    class Quit : Command
    {
        public Quit() : base()
        {
            Names.AddRange( new string[] { "QUIT" });
        }

        public override bool MakeItSo(Galaxy gal, PlayerShip ship, string[] args)
        {
            Console.Write("Do you really want to quit? ");
            var answer = Console.ReadLine() ?? string.Empty;
            if (answer.ToUpperInvariant().StartsWith("Y"))
            {
                Console.WriteLine("OK, then.  Bye!");
                gal.GameOver = true;
            }

            // True ends the turn whether or not the player quit.
            return true;
        }
    }
}
