/*
 * Names the four edges of a rectangle, plus All for every edge.
 */
namespace InvoiceRemote
{
    public enum Sides
    {
        Left,
        Top,
        Right,
        Bottom,
        All
    }
}
