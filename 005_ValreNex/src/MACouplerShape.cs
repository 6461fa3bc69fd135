/*
 * Draws a triangular plate whose sides measure Length1, Length2 and Length3, extruded Width along
 * z and centred on z = 0, plus a flat disc of radius 4 at its third corner. The corner angle is
 * rebuilt from the three lengths on every Draw, so a change made through any property shows on the
 * next frame with no other call.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;

namespace ValreNex
{
    public class MACouplerShape : MAShape
    {
        public double length1;
        public double length2;
        public double length3;
        public double width;
        public double Length1 { get { return length1; } set { length1 = value; } }
        public double Length2 { get { return length2; } set { length2 = value; } }
        public double Length3 { get { return length3; } set { length3 = value; } }
        public double Width { get { return width; } set { width = value; } }
        public MACouplerShape(double _length1, double _length2, double _length3, double _width)
        {
            length1 = _length1;
            length2 = _length2;
            length3 = _length3;
            width = _width;
        }
        /// <summary>
        /// Leaves every size at zero, which turns alpha into NaN (0/0) until the lengths are set.
        /// </summary>
        public MACouplerShape() { }

        public override void Draw()
        {
            // Law of cosines: alpha is the angle at the origin between the Length1 side (up +y)
            // and the Length2 side, opposite Length3. For 3, 4, 5 the cosine is (−25 + 16 + 9) /
            // 24 = 0, so alpha is 90° and the third corner lands at (−4, 0). Lengths that cannot
            // close a triangle push the argument outside [−1, 1], and Math.Acos then returns NaN.
            var alpha = Math.Acos((-Length3 * Length3 + Length2 * Length2 + Length1 * Length1) / (2 * Length1 * Length2));
            GL.PushMatrix();
            GL.Begin(PrimitiveType.Triangles);
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(0, Length1, Width / 2);
            GL.Vertex3(0, 0, Width / 2);
            GL.Vertex3(-Length2 * Math.Sin(alpha), Length2 * Math.Cos(alpha), Width / 2);
            GL.End();

            GL.Begin(PrimitiveType.Triangles);
            GL.Normal3(0.0, 0.0, -1.0);
            GL.Vertex3(0, Length1, -Width / 2);
            GL.Vertex3(0, 0, -Width / 2);
            GL.Vertex3(-Length2 * Math.Sin(alpha), Length2 * Math.Cos(alpha), -Width / 2);
            GL.End();

            GL.Begin(PrimitiveType.Lines);
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(-Length2 * Math.Sin(alpha), Length2 * Math.Cos(alpha), 0);
            GL.End();

            GL.Begin(PrimitiveType.Lines);
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(0, Length1, 0);
            GL.Vertex3(-Length2 * Math.Sin(alpha), Length2 * Math.Cos(alpha), 0);
            GL.End();
            
            GL.Begin(PrimitiveType.Quads);
            GL.Normal3(1.0, 0.0, 0.0);
            GL.Vertex3(0, Length1, Width / 2);
            GL.Vertex3(0, Length1, -Width / 2);
            GL.Vertex3(0, 0, -Width / 2);
            GL.Vertex3(0, 0, Width / 2);
            GL.End();

            GL.Begin(PrimitiveType.Quads);
            // Outward unit normal of the Length3 edge: it is perpendicular to that edge and has
            // length Length3 before the division, giving (−0.6, 0.8) for 3, 4, 5.
            GL.Normal3((Length2 * Math.Cos(alpha) - Length1) / Length3, Length2 * Math.Sin(alpha) / Length3, 0.0);
            GL.Vertex3(0, Length1, Width / 2);
            GL.Vertex3(0, Length1, -Width / 2);
            GL.Vertex3(-Length2 * Math.Sin(alpha), Length2 * Math.Cos(alpha), -Width / 2);
            GL.Vertex3(-Length2 * Math.Sin(alpha), Length2 * Math.Cos(alpha), Width / 2);
            GL.End();


            GL.Begin(PrimitiveType.Quads);
            GL.Normal3(-Math.Cos(alpha), -Math.Sin(alpha), 0.0);
            GL.Vertex3(-Length2 * Math.Sin(alpha), Length2 * Math.Cos(alpha), Width / 2);
            GL.Vertex3(-Length2 * Math.Sin(alpha), Length2 * Math.Cos(alpha), -Width / 2);
            GL.Vertex3(0, 0, -Width / 2);
            GL.Vertex3(0, 0, Width / 2);
            GL.End();


            // PopMatrix restores only the matrix, so this colour stays current for whatever is
            // drawn next.
            GL.Color3(System.Drawing.Color.DarkSlateBlue);
            GL.Rotate(90f, Vector3.UnitX);
            // After the 90° turn about X, local (x, y, z) lands at world (x, −z, y). With the
            // vertices' y of Width/2, this centres the disc on the third corner in the plane z = 1
            // + Width/2.
            GL.Translate(-Length2 * Math.Sin(alpha), 1, -Length2 * Math.Cos(alpha));
            GL.Begin(PrimitiveType.TriangleFan);

            for (int slice = 0; slice < 360; slice++)
            {
                double th = slice * 3.1416 / 180;
                GL.Normal3(0.0, 0.0, 1.0);
                GL.Vertex3(Math.Cos(th) * 4, Width / 2, Math.Sin(th) * 4);

            }
            GL.End();
            GL.PopMatrix();
        }
    }
}
