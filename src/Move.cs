/*
 * Moves the player ship toward a typed sector in steps of at most Warp units, charging power and
 * stopping at the first object in its way. MakeItSo reads the target and takes the first step, and
 * Continue takes each later one. Each step returns true while distance remains, and that value
 * becomes Ongoing. The destination and float position stay in fields between calls, so Continue
 * relies on an earlier MakeItSo.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpaceTrick
{
    class Move : Command
    {
        public Move()
        {
            Names.AddRange(new[] { "MOVE", "HELM" });
        }

        static float _rad2Deg = (float)(180 / Math.PI);
        System.Drawing.Point _dest;
        /// <summary>
        /// Exact position along the course; ship.Location only gets a rounded copy, so fractional
        /// progress is not lost between steps.
        /// </summary>
        System.Drawing.PointF _curLoc;

        public override bool MakeItSo(Galaxy gal, PlayerShip ship, string[] args)
        {
            int x, y;
            // Coordinates come from the first two arguments or from a prompt split on spaces or
            // commas; an unreadable answer returns false with no course set.
            if (!(args.Length >= 2 && int.TryParse(args[0], out x) && int.TryParse(args[1], out y)))
            {
                Console.Write("Solo: Destination coordinates, Captain? ");
                var response = Console.ReadLine() ?? string.Empty;
                var words = response.Split(new[] { ' ', ',' });
                if (!(words.Length >= 2 && int.TryParse(words[0], out x) && int.TryParse(words[1], out y)))
                {
                    Console.WriteLine("Solo:  I don't understand that command.");
                    return false;
                }
            }
            _dest = new System.Drawing.Point(x, y);
            Console.WriteLine($"Solo: Aye, Captain.  Course laid in for sector {_dest.X},{_dest.Y}.");
            System.Threading.Thread.Sleep(750);
            _curLoc.X = ship.Location.X;
            _curLoc.Y = ship.Location.Y;
            Ongoing = MoveShip(gal, ship);

            return true;
        }

        public override bool Continue(Galaxy gal, PlayerShip ship)
        {
            Ongoing = MoveShip(gal, ship);
            return true;
        }

        bool MoveShip(Galaxy gal, PlayerShip ship)
        {
            var remaining = (float)Math.Sqrt(Math.Pow(_dest.X - _curLoc.X, 2) + Math.Pow(_dest.Y - _curLoc.Y, 2));
            ObjectInSpace victim;
            // At Warp 3 from (0,0) to (10,0), steps reach (3,0), (6,0) and (9,0); then remaining
            // is 1, so the ship arrives paying (int)(1*9)+1 = 10.
            if (remaining > ship.Warp)
            {
                var r = ship.Warp / remaining;
                // Checked before _curLoc moves, since the strip starts at the old position.
                if ((victim = FindCollision(gal, ship.Warp)) != null)
                {
                    Console.WriteLine($"Mr. Speck:  Captain, we are about to collide with a {victim.Name}!");
                    Collide(ship, victim);
                    return false;
                }
                _curLoc.X += (_dest.X - _curLoc.X) * r;
                _curLoc.Y += (_dest.Y - _curLoc.Y) * r;
                ship.Location = new System.Drawing.Point((int)Math.Round(_curLoc.X), (int)Math.Round(_curLoc.Y));
                // Cost is distance times Warp squared plus one, truncated; a full step covers
                // Warp, so it costs Warp cubed plus one.
                ship.Power -= ship.Warp * ship.Warp * ship.Warp + 1;
                return true;
            }
            else if ((victim = FindCollision(gal, remaining)) != null)
            {
                Console.WriteLine($"Mr. Speck:  Captain, we are about to collide with a {victim.Name}!");
                Collide(ship, victim);
                return false;
            }
            ship.Location = _dest;
            ship.Power -= (int)(remaining * ship.Warp * ship.Warp) + 1;
            Console.WriteLine($"Solo:  Arrived in sector {ship.Location.X} {ship.Location.Y}.");
            Console.WriteLine();
            return false;
        }

        /// <summary>
        /// Lays a strip one unit wide and dist long along +Y from _curLoc, then rotates two
        /// opposite corners by dir − 90 degrees about _curLoc; due east gives dir 0, turning +Y
        /// onto +X. Objects inside the normalized box of those corners count as hits.
        /// </summary>
        ObjectInSpace FindCollision(Galaxy gal, float dist)
        {
            var path = new System.Drawing.RectangleF(_curLoc, new System.Drawing.SizeF(1, dist));
            path.Offset(new System.Drawing.PointF(-.5f, 0));
            var pts = new[] { new System.Drawing.PointF(path.Left, path.Top), new System.Drawing.PointF(path.Right, path.Bottom) };
            float dir = (float)Math.Atan2(_dest.Y - _curLoc.Y, _dest.X - _curLoc.X) * _rad2Deg;
            var mat = new System.Drawing.Drawing2D.Matrix();
            mat.RotateAt(dir - 90, _curLoc, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            mat.TransformPoints(pts);
            path = new System.Drawing.RectangleF(pts[0], new System.Drawing.SizeF(pts[1].X - pts[0].X, pts[1].Y - pts[0].Y));
            path = Normalize(path);
            // Candidates lie within dist + 1, exclude player ships, and are sorted nearest first
            // so the closest hit wins.
            IEnumerable<ObjectInSpace> objs = gal.GetObjsInRange(new System.Drawing.Point((int)Math.Round(_curLoc.X), (int)Math.Round(_curLoc.Y)), (int)(dist + 1));
            objs = objs.Where(o => !(o is PlayerShip));
            objs = objs.OrderBy(o => Math.Pow(o.Location.X - _curLoc.X, 2) + Math.Pow(o.Location.Y - _curLoc.Y, 2));

            return objs.FirstOrDefault(o => path.Contains(o.Location));
        }

        /// <summary>
        /// Sets the ship one sector from the object on the side it came from: the unit offset is
        /// rounded per axis, so from due west it is (−1,0), and at zero distance the ship takes the
        /// object's own sector. Costs Warp squared times 50, e.g. 800 at Warp 4.
        /// </summary>
        void Collide(PlayerShip ship, ObjectInSpace obj)
        {
            Console.WriteLine($"*** EMERGENCY STOP: Collision with {obj.Name} in sector {obj.Location.X}, {obj.Location.Y}!");
            var x = _curLoc.X - obj.Location.X;
            var y = _curLoc.Y - obj.Location.Y;
            var dist = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
            var loc = obj.Location;
            if (dist > 0)
            {
                var vec = new System.Drawing.Size((int)Math.Round(x / dist), (int)Math.Round(y / dist));
                loc = obj.Location + vec;
            }
            Console.WriteLine($"*** Ship halted in sector {loc.X}, {loc.Y}!");
            ship.Location = loc;
            var pow = ship.Warp * ship.Warp * 50;
            Console.WriteLine($"*** {pow} power expended.");
            ship.Power -= pow;
        }

        /// <summary>
        /// Swaps edges so the rotated corners yield non-negative width and height.
        /// </summary>
        System.Drawing.RectangleF Normalize(System.Drawing.RectangleF rect)
        {
            var l = rect.Left;
            var r = rect.Right;
            var t = rect.Top;
            var b = rect.Bottom;
            if (l > r)
            {
                var temp = l;
                l = r;
                r = temp;
            }
            if (t > b)
            {
                var temp = t;
                t = b;
                b = temp;
            }
            return new System.Drawing.RectangleF(l, t, r - l, b - t);
        }
    }
}
