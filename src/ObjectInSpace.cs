/*
 * Base for everything Galaxy holds: a map symbol, a name, a location and a TakeTurn called once
 * per round, which is empty by default.
 */
using System.Drawing;

namespace SpaceTrick
{
    abstract class ObjectInSpace
    {
        public char Symbol { get; protected set; }
        public string Name { get; protected set; }
        public Point Location { get; set; }

        protected ObjectInSpace()
        {
        }

        public virtual void TakeTurn(Galaxy gal)
        {
        }

    }
}
