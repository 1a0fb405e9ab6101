/*
 * Fixed map object shown as '*' that does nothing on its turn and can be destroyed by a torpedo.
 */
namespace SpaceTrick
{
    class Star : ObjectInSpace
    {
        public Star()
        {
            this.Symbol = '*';
            this.Name = "star";
        }

        public override void TakeTurn(Galaxy gal)
        {
        }
    }
}
