/*
 * Draws a dark red dotted segment of Length from the origin up the y axis, enabling line stippling
 * only for this segment.
 */
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MADottedLine : MAShape
    {
        public double length;
        public double Length
        {
            get { return length; }
            set { length = value; }
        }
        public MADottedLine() { }
        public MADottedLine(double _length)
        {
            Length = _length;
        }
        public override void Draw()
        {
            GL.Color3(System.Drawing.Color.DarkRed);
            GL.Enable(EnableCap.LineStipple);
            // Each bit of the alternating 0xAAAA pattern spans 10 pixels; the 0.5 line width is
            // not reset afterwards.
            GL.LineStipple(10, 0xAAAA);
            GL.LineWidth(0.5f);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0, Length, 0);
            GL.End();
            GL.Disable(EnableCap.LineStipple);
        }
    }
}
