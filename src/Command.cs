/*
 * Base for player commands: PlayerShip matches typed words against Names by prefix, calls
 * MakeItSo, and while Ongoing is set, calls Continue on later turns.
 */
using System.Collections.Generic;

namespace SpaceTrick
{
    class Command
    {
        private List<string> _names = new List<string>();

        public List<string> Names
        {
            get { return _names; }
        }

        public bool Ongoing { get; protected set; }

        /// <summary>
        /// Returning true ends the player's turn; false lets PlayerShip prompt again.
        /// </summary>
        public virtual bool MakeItSo(Galaxy gal, PlayerShip ship, string[] args)
        {
            return false;
        }

        public virtual bool Continue(Galaxy gal, PlayerShip ship)
        {
            return false;
        }

    }
}
