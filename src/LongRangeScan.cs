/*
 * Prints a coarse map around the ship. It takes a fine grid of nearby objects from
 * Galaxy.GetSquare, counts the occupied sectors in blocks of shortRange by shortRange, and draws
 * the block counts with the highest Y at the top and dividers through the middle.
 */
using System;
using System.Collections.Generic;

namespace SpaceTrick
{
    class LongRangeScan : Command
    {
        private int _longScanRange = 5;
        private int _shortScanRange = 5;

        public LongRangeScan(int longRange, int shortRange)
            : base()
        {
            _longScanRange = longRange;
            _shortScanRange = shortRange;
            Names.AddRange(new string[] { "LONG", "LSCAN", "SRS" });
        }

        public override bool MakeItSo(Galaxy gal, PlayerShip ship, string[] args)
        {
            Console.WriteLine("Long Range Scan");

            // The result is 2*longRange+1 blocks square, 11 by 11 with the defaults.
            int[][] result = new int[_longScanRange * 2 + 1][];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = new int[(_longScanRange * 2 + 1)];
            }

            // With ranges 5 and 5 the square is 55 by 55. Index / 5 maps 0 to 54 onto cells 0 to
            // 10 of five sectors each, with the ship's sector in the middle of cell 5.
            int[][] shortScan = gal.GetSquare(ship.Location, _shortScanRange * _longScanRange + _shortScanRange / 2);

            int row = 0;
            foreach (var cells in shortScan)
            {
                for (int col = 0; col < cells.Length; col++)
                {
                    // This counts occupied cells, not objects, since GetSquare keeps one symbol
                    // per sector; the ship's own sector counts too.
                    if (cells[col] > 0)
                    {
                        result[row / _shortScanRange][col / _shortScanRange]++;
                    }
                }
                row++;
            }

            // Rows print from the last index down because the row index grows with Y.
            for (int y = result.Length - 1; y >= 0; y--)
            {
                for (int sx = 0; sx < result[y].Length; sx++)
                {
                    // Empty blocks print a space; a count of 10 or more takes two characters and
                    // shifts the rest of the row.
                    Console.Write(result[y][sx] > 0 ? result[y][sx].ToString() : " ");
                    Console.Write(sx == (_longScanRange - 1) ? '|' : ' ');
                }

                Console.WriteLine();

                // The dash line comes after row longRange, 24 dashes with the defaults.
                if (y == _longScanRange)
                {
                    Console.WriteLine(new string('-', _longScanRange * 5 - 1));
                }
            }

            Console.WriteLine();

            // Returning false leaves the turn open, so scanning is free.
            return false;
        }

    }
}
