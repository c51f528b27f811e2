
namespace DestMath
{
    /// <summary>
    /// A width and height in grid cells.
    /// </summary>
    public struct Size
    {
        public int Width;
        public int Height;

        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
