/*
 * Takes the player's turn by reading commands from the console until one ends the turn. Each line
 * is split into a word and its arguments, matched by prefix against the registered command names,
 * and passed to that command's MakeItSo. A command that reports itself Ongoing is kept, and its
 * Continue runs at the start of the next turn before any prompt. Power below zero or end of input
 * ends the game.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpaceTrick
{
    class PlayerShip : ObjectInSpace
    {
        private Galaxy _galaxy;

        private Command _commandInProgress;

        /// <summary>
        /// List order decides which command answers an ambiguous prefix, because the first match
        /// wins.
        /// </summary>
        private List<Command> _commands = new List<Command>();

        public int Warp { get; set; }

        public int Power { get; set; }

        public int Torpedos { get; set; }

        public int ShortScanRange { get; set; }

        public int LongScanRange { get; set; }

        public List<Probe> Probes { get; private set; }

        public PlayerShip(Galaxy gal)
        {
            this.Symbol = 'E';
            this.Warp = 1;
            _galaxy = gal;
            Probes = new List<Probe>();

            _commands.Add(new Move());
            _commands.Add(new ShortRangeScan(5));
            _commands.Add(new LongRangeScan(5, 5));
            _commands.Add(new Sweep(999));
            _commands.Add(new Transport(2));
            _commands.Add(new Torpedo(8));
            _commands.Add(new Decode());
            _commands.Add(new Warp());
            _commands.Add(new Wait());
            _commands.Add(new Help());
            _commands.Add(new Quit());
        }

        public override void TakeTurn(Galaxy gal)
        {
            bool turnEnded = false;
            // Power below zero ends the game. Setting turnEnded skips the prompt for this turn.
            if (this.Power < 0)
            {
                Console.WriteLine("Spotty:  Captain, I canna give you any more power!  The dilithium crystals are depleted!");
                Console.WriteLine();
                Console.WriteLine(string.Format("*** It is Stardate {0:0.0}.  Your ship has run out of power.  You and your crew drift", gal.Stardate));
                Console.WriteLine("    endlessly through the galaxy.");
                Console.WriteLine();
                _commandInProgress = null;
                gal.GameOver = true;
                turnEnded = true;
            }

            if (_commandInProgress != null)
            {
                // Continue's result decides whether this turn still needs a prompt.
                turnEnded = _commandInProgress.Continue(gal, this);
                if (_commandInProgress.Ongoing == false)
                {
                    _commandInProgress = null;
                }
            }

            while (turnEnded == false)
            {
                string commandText;

                Console.Write("Command: ");
                var response = Console.ReadLine()?.Trim();
                // The end of input ends the game, as no more commands can come.
                if (response == null)
                {
                    gal.GameOver = true;
                    break;
                }
                // An empty or blank line prompts again without using a turn.
                if (response.Length == 0)
                {
                    // do nothing, just prompt again
                    continue;
                }
                else
                {
                    // Splitting on both space and comma accepts "FIRE 90" and "BEAM 3,4"; "BEAM 3,
                    // 4" leaves an empty string among the arguments, which then fails to parse.
                    var parts = response.Split(' ', ',');
                    commandText = parts[0].ToUpperInvariant();

                    foreach (var command in _commands)
                    {
                        // An abbreviation matches if any name starts with it, so "TORP" reaches
                        // Torpedo; a word that matches nothing leaves turnEnded false and prompts
                        // again.
                        if (command.Names.Any(name => name.StartsWith(commandText)))
                        {
                            turnEnded = command.MakeItSo(gal, this, parts.Skip(1).ToArray());
                            if (command.Ongoing)
                            {
                                _commandInProgress = command;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }
}
