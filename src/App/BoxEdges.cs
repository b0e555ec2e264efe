/*
 * Holds four float edge distances (left, top, right and bottom) as a mutable class, set through
 * either constructor or the four properties.
 */
namespace App
{

    public sealed partial class BoxEdges
    {
        float left;
        float top;
        float right;
        float bottom;

        /// <summary>
        /// Uses the same value for all four edges, so new BoxEdges(4) gives 4 on each side.
        /// </summary>
        public BoxEdges(int xy)
        {
            Set(xy, xy, xy, xy);
        }
        public BoxEdges(float pxLeft, float pxTop, float pxRight, float pxBottom)
        {
            Set(pxLeft, pxTop, pxRight, pxBottom);
        }
        public float Left { get { return this.left; } set { this.left = value; } }
        public float Top { get { return this.top; } set { this.top = value; } }
        public float Right { get { return this.right; } set { this.right = value; } }
        public float Bottom { get { return this.bottom; } set { this.bottom = value; } }
    }
}
