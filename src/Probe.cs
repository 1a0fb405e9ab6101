/*
 * Stationary collectible holding a share of the message fragments; Index fixes its place in
 * Decode's output, and Transport moves it from the galaxy into the ship's list.
 */
using System;
using System.Collections.Generic;

namespace SpaceTrick
{
    class Probe : ObjectInSpace
    {
        public List<string> Messages { get; private set; }

        public int Index { get; private set; }

        public Probe(int index)
        {
            Index = index;
            Messages = new List<string>();
            this.Symbol = '+';
            this.Name = "probe";
        }

        public override void TakeTurn(Galaxy gal)
        {
        }
    }
}
