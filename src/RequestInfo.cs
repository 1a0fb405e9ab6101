/*
 * Three simple commands: Help prints a help text file, Warp sets the ship's speed, and Wait only
 * prints a message; Help and Warp return false while Wait returns true.
 */
using System;
using System.IO;

namespace SpaceTrick
{
    class Help : Command
    {
        public Help()
        {
            Names.AddRange(new[] { "HELP" });
        }

        public override bool MakeItSo(Galaxy gal, PlayerShip ship, string[] args)
        {
            try
            {
                // The relative path resolves against the process's working directory, and any
                // failure opening or reading it lands in the catch, after whatever lines were
                // already printed.
                using (var reader = new StreamReader("resources\\helpfile.txt"))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        Console.WriteLine(line);
                    }
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Mr. Speck:  Fascinating.  It appears that our library computer has been");
                Console.WriteLine("            wiped clean.  To use a human expression, we are completely at sea.");
            }
            Console.WriteLine();
            return false;
        }
    }

    class Warp : Command
    {
        public Warp()
        {
            Names.AddRange(new[] { "WARP", "SPEED" });
        }

        public override bool MakeItSo(Galaxy gal, PlayerShip ship, string[] args)
        {
            // Starting at -1 keeps an unreadable prompt answer out of range; a failed TryParse on
            // the argument leaves 0, which is also rejected.
            var warp = -1;
            if (args.Length < 1 || !int.TryParse(args[0], out warp))
            {
                Console.Write("Solo: New warp speed, Captain? ");
                var line = Console.ReadLine();
                int speed;
                if (int.TryParse(line, out speed))
                {
                    warp = speed;
                }
            }
            // Only 1 through 10 are accepted; WARP 11 parses without prompting, fails here, and
            // the old speed stays.
            if (warp > 0 && warp < 11)
            {
                ship.Warp = warp;
                Console.WriteLine($"Solo: Warp {warp}.  Aye, Captain.");
                Console.WriteLine();
            }
            else
            {
                Console.WriteLine($"Solo: Uh, I'll just leave us at Warp {ship.Warp}....");
                Console.WriteLine();
            }
            return false;
        }
    }

    class Wait : Command
    {
        public Wait()
        {
            Names.AddRange(new[] { "WAIT" });
        }

        public override bool MakeItSo(Galaxy gal, PlayerShip ship, string[] args)
        {
            Console.WriteLine("Waiting...");
            Console.WriteLine();
            // Returns true, as Move does for an accepted course, with no other effect.
            return true;
        }
    }
}
