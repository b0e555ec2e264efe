/*
 * Set overwrites the four pixel edge values in left, top, right, bottom order.
 */
namespace App
{
    public sealed partial class BoxEdges
    {
        public void Set(float pxLeft, float pxTop, float pxRight, float pxBottom)
        {
            left = pxLeft;
            top = pxTop;
            right = pxRight;
            bottom = pxBottom;
        }
    }
}
