/*
 * Sets up and starts a game. It places stars, probes carrying message fragments, Klingons and the
 * player ship at random sectors, loads them into a Galaxy, shows the banner and a first scan, then
 * runs Galaxy.Spin until the game ends and waits for a key. Objects are added as stars, probes,
 * Klingons, then the player, and Spin keeps that order, so every Klingon moves and fires before
 * the player acts in each round.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SpaceTrick
{
    class Program
    {
        /// <summary>
        /// Random.Next excludes its upper bound, so coordinates run from 0 to 198.
        /// </summary>
        private static int _galaxySize = 199;

        /// <summary>
        /// The thirty fragments are handed out five per probe by position, so the six probes need
        /// exactly thirty.
        /// </summary>
        private static List<string> Messages = new List<string>() 
        {
          "Arire", "tbaan", "tvir", "lbh hc",
          "arire", "tbaan", "yrg lbh", "qbja",
          "Arire", "tbaan", "eha", "nebhaq", "naq", "qrfreg", "lbh",
          "Arire", "tbaan", "znxr", "lbh pel",
          "arire", "tbaan", "fnl", "tbbqolr",
          "Arire", "tbaan", "gryy", "n yvr", "naq", "uheg", "lbh"
        };

        static void Main(string[] args)
        {
            Random r = new Random();
            Galaxy gal = new Galaxy();
            List<ObjectInSpace> objsInSpace = new List<ObjectInSpace>();

            // Positions are not checked against each other, so two objects can share a sector.
            for (int i = 0; i < 250; i++)
            {
                int sectorX = r.Next(0, _galaxySize);
                int sectorY = r.Next(0, _galaxySize);
                objsInSpace.Add(new Star() { Location = new Point(sectorX, sectorY) });
            }

            for (int i = 0; i < 6; i++)
            {
                int sectorX = r.Next(0, _galaxySize);
                int sectorY = r.Next(0, _galaxySize);
                var probe = new Probe(i) { Location = new Point(sectorX, sectorY) };
                for (int j = 0; j < 5; j++)
                {
                    // Probe i gets fragments i*5 to i*5+4, so probe 2 holds entries 10 to 14.
                    probe.Messages.Add(Messages[i * 5 + j]);
                }
                objsInSpace.Add(probe);
            }

            for (int i = 0; i < 25; i++)
            {
                int sectorX = r.Next(0, _galaxySize);
                int sectorY = r.Next(0, _galaxySize);
                // These Klingons see ships within 8 sectors on each axis, move 2 per turn and fire
                // only when nearer than 3.
                objsInSpace.Add(new Klingon() { Location = new Point(sectorX, sectorY), ScanRange = 8, DisruptorRange = 3, Warp = 2 });
            }

            int playerX = r.Next(0, _galaxySize);
            int playerY = r.Next(0, _galaxySize);
            // Torpedos 10 limits launches, and Power 5000 is what Klingon fire wears down.
            var playerShip = new PlayerShip(gal) { Location = new Point(playerX, playerY), Power = 5000, Torpedos = 10, Warp = 5 };
            objsInSpace.Add(playerShip);

            gal.Init(objsInSpace);

            ShowBanner();

            var shortRange = new ShortRangeScan(5);
            // Called directly, outside any turn, before Spin starts; its result is ignored.
            shortRange.MakeItSo(gal, playerShip, new string[] { });

            gal.Spin();
            Console.WriteLine();
            Console.Write("Press any key to exit ...");
            // Keeps the console open after the game ends.
            Console.ReadKey();
        }

        private static void ShowBanner()
        {
            Console.WriteLine("Welcome to");
            Console.WriteLine();
            Console.WriteLine("  SSSS    TTTTTTTT    AAAA    RRRRRR");
            Console.WriteLine("SS    SS     TT     AA    AA  RR    RR");
            Console.WriteLine("SS           TT     AA    AA  RR    RR");
            Console.WriteLine(" SSSSSS      TT     AAAAAAAA  RRRRRR");
            Console.WriteLine("      SS     TT     AA    AA  RR    RR");
            Console.WriteLine("SS    SS     TT     AA    AA  RR    RR");
            Console.WriteLine("  SSSS       TT     AA    AA  RR    RR");
            Console.WriteLine();
            Console.WriteLine("TTTTTTTT  RRRRRR    II    CCCC    KK     KK");
            Console.WriteLine("   TT     RR    RR  II  CC    CC  KK    KK");
            Console.WriteLine("   TT     RR    RR  II  CC        KK   KK");
            Console.WriteLine("   TT     RRRRRR    II  CC        KKKKK");
            Console.WriteLine("   TT     RR    RR  II  CC        KK   KK");
            Console.WriteLine("   TT     RR    RR  II  CC    CC  KK    KK");
            Console.WriteLine("   TT     RR    RR  II    CCCC    KK     KK");
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("You are James T. Quirk, Captain of the");
            Console.WriteLine("Starship Entropies.  Starfleek Command");
            Console.WriteLine("has ordered you to the Mutara Nebula to");
            Console.WriteLine("retrieve deep space probes that have");
            Console.WriteLine("detected a transmission from an alien");
            Console.WriteLine("race, upon which rests the fate of the");
            Console.WriteLine("galaxy....");
            Console.WriteLine();
            Console.WriteLine("Type HELP for instructions.");
            Console.WriteLine();
        }
    }
}
