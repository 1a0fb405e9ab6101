/*
 * Prints a grid of sectors around the ship, with rows of descending Y labelled on the left, a
 * status panel beside the top rows, and X labels written vertically beneath.
 */
using System;
using System.Collections.Generic;

namespace SpaceTrick
{
    class ShortRangeScan : Command
    {
        int _shortScanRange = 5;
        public ShortRangeScan(int range)
        {
            _shortScanRange = range;
            Names.AddRange(new[] { "SHORT", "SCAN", "SRS" });
        }

        public override bool MakeItSo(Galaxy gal, PlayerShip ship, string[] args)
        {
            Console.WriteLine("Short Range Scan");
            var square = gal.GetSquare(ship.Location, _shortScanRange);
            var info = new List<string>();
            info.Add($"Stardate: {gal.Stardate}");
            info.Add($"Location: {ship.Location.X}, {ship.Location.Y}");
            info.Add($"Power: {ship.Power}");
            info.Add($"Warp: {ship.Warp}");
            info.Add($"Torpedoes: {ship.Torpedos}");
            info.Add($"Probes: {ship.Probes.Count}");
            var iInfo = info.GetEnumerator();

            // With range 5 and the ship at Y 20, i runs from 10 to 0, labelling rows 025 down to
            // 015 so higher Y prints first.
            for (int i = _shortScanRange * 2; i >= 0; --i)   // "source" y direction cooresponds with console vertical; 0 is bottom
            {
                Console.Write($"{i + ship.Location.Y - _shortScanRange: 000;-000} ");
                foreach (var b in square[i])
                {
                    // A zero cell prints as '.', any other value as the character with that code.
                    Console.Write((char)(b == 0 ? '.' : b));
                    Console.Write(' ');
                }
                // Status lines go beside the first rows, one per row, and later rows end empty.
                Console.WriteLine(iInfo.MoveNext() ? iInfo.Current : string.Empty);
            }
            var xRef = new List<string>(square[0].Length);  // "source" x direction cooresponds with console horizontal; 0 is left
            for (int i = ship.Location.X - _shortScanRange; i < ship.Location.X + _shortScanRange + 1; i++)
            {
                xRef.Add(i.ToString("000;000"));
            }
            // Each three-digit X label is printed one digit per line, so 012 stacks 0, 1, 2 in its
            // column; the five-space indent matches a Y label plus its trailing space.
            for (int i = 0; i < 3; i++)
            {
                Console.Write("     ");
                foreach (var x in xRef)
                {
                    Console.Write($"{x[i]:0} ");
                }
                Console.WriteLine();
            }
            Console.WriteLine();

            return false;
        }
    }
}
