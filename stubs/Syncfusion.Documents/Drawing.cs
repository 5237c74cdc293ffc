// Stands in for the Syncfusion.Drawing geometry types (PointF, SizeF, RectangleF) that the PDF
// calls take: plain values in PDF points.
namespace Syncfusion.Drawing
{
    public struct PointF
    {
        public PointF(float x, float y) { X = x; Y = y; }
        public float X { get; }
        public float Y { get; }
    }

    public struct SizeF
    {
        public SizeF(float width, float height) { Width = width; Height = height; }
        public float Width { get; }
        public float Height { get; }
    }

    public struct RectangleF
    {
        public RectangleF(float x, float y, float width, float height) { X = x; Y = y; Width = width; Height = height; }
        public RectangleF(PointF location, SizeF size) : this(location.X, location.Y, size.Width, size.Height) { }
        public float X { get; }
        public float Y { get; }
        public float Width { get; }
        public float Height { get; }
        public PointF Location => new PointF(X, Y);
        public SizeF Size => new SizeF(Width, Height);
    }
}
