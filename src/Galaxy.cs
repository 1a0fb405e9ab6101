/*
 * Holds every object and the stardate clock, and runs the game loop. Spin gives each object a turn
 * per round, advances the date by 0.1, and stops at the end date or when anything sets GameOver.
 * Queries return the objects in a square window around a point, either as a sequence or as a grid
 * of symbols. Init must run before Spin to set the start date and load the objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SpaceTrick
{
    class Galaxy
    {
        private int[,] _map = new int[1000, 1000];

        /// <summary>
        /// Starting at 2600 and adding 0.1 per round, 3000 is reached after 4000 rounds.
        /// </summary>
        private decimal _endDate = 3000;

        private List<ObjectInSpace> _objectsInSpace = new List<ObjectInSpace>();

        public decimal Stardate { get; private set; }

        public bool GameOver { get; set; }

        public void Init(List<ObjectInSpace> startingObjects)
        {
            Stardate = 2600;
            // Adds without clearing, so a second call would duplicate the objects.
            _objectsInSpace.AddRange(startingObjects);
        }

        public void SetSector(Point sector, int value)
        {
            _map[sector.X, sector.Y] = value;
        }

        /// <summary>
        /// Row index is the Y offset plus range and column is the X offset plus range, so row 0
        /// holds the lowest Y. With sector (10,10) and range 2, an object at (11,9) lands in
        /// result[1][3]. Cells hold the symbol's character code, zero means empty, and a later
        /// object in the list overwrites an earlier one in the same cell.
        /// </summary>
        public int[][] GetSquare(Point sector, int range)
        {
            var objs = GetObjsInRange(sector, range);

            int[][] result = new int[range * 2 + 1][];
            for (int i = 0; i < (range * 2 + 1); i++)
            {
                result[i] = new int[range * 2 + 1];
            }

            foreach (var obj in objs)
            {
                result[(obj.Location.Y - sector.Y + range)][(obj.Location.X - sector.X + range)] = obj.Symbol;
            }

            return result;
        }

        public IEnumerable<ObjectInSpace> GetObjsInRange(Point sector, int range)
        {
            // Rectangle.Contains includes the left and top edges but excludes the right and
            // bottom, so a width of 2*range+1 covers sector-range to sector+range inclusive on
            // each axis.
            var window = new Rectangle(sector.X - range, sector.Y - range, range * 2 + 1, range * 2 + 1);
            return _objectsInSpace.Where(o => window.Contains(o.Location));
        }

        public bool RemoveObj(ObjectInSpace obj)
        {
            return _objectsInSpace.Remove(obj);
        }

        public void Spin()
        {
            // GameOver is checked only between rounds, so objects after the one that set it still
            // act in the current round.
            while (!GameOver)
            {
                // The snapshot lets turns remove objects without breaking the loop; an object
                // removed earlier in a round still takes its turn later in that round.
                foreach (var obj in _objectsInSpace.ToList())
                {
                    obj.TakeTurn(this);
                }

                // decimal holds 0.1 exactly, so the sum lands on whole hundreds and the check
                // below fires at 2700, 2800 and so on, once every 1000 rounds.
                Stardate += 0.1m;

                if ((int)(Stardate / 100) == Stardate / 100)
                {
                    Console.WriteLine(string.Format("Mr. Speck:  It is now Stardate {0:0.0}.  Sensors detect that the nebula will collapse on Stardate {1:0.0}.", Stardate, _endDate));
                    Console.WriteLine();
                }

                if (Stardate >= _endDate)
                {
                    Console.WriteLine(string.Format("*** It is now Stardate {0:0.0}.  The nebula has collapsed into a black hole, swallowing your ship.", Stardate));
                    Console.WriteLine("*** Your mission is over.");
                    Console.WriteLine();
                    GameOver = true;
                }
            }
        }
    }
}
