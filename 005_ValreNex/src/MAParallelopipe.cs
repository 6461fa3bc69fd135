/*
 * Draws a right prism whose cross-section is the quadrilateral (x1, y1) to (x4, y4), extruded from
 * z = 0 to H, as one batch of quads with no colour or matrix change of its own.
 */
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MAParallelopipe : MAShape
    {
        public double height;
        public double x1, y1, x2, y2, x3, y3, x4, y4;

        public double H
        {
            get { return height; }
            set { height = value; }
        }

        public MAParallelopipe() { }

        public MAParallelopipe(double _x1, double _y1, double _x2, double _y2, double _x3, double _y3, double _x4, double _y4, double _height)
        {
            x1 = _x1;
            x2 = _x2;
            x3 = _x3;
            x4 = _x4;
            y1 = _y1;
            y2 = _y2;
            y3 = _y3;
            y4 = _y4;
            H = _height;
        }

        public override void Draw()
        {
            GL.Begin(PrimitiveType.Quads);
            // Caps get normals along z; each side quad gets the outward normal of its edge.
            double area2 = x1 * y2 - x2 * y1 + x2 * y3 - x3 * y2 + x3 * y4 - x4 * y3 + x4 * y1 - x1 * y4;
            // area2 is twice the signed shoelace area and is positive for counter-clockwise
            // corners. The unit square (0,0), (1,0), (1,1), (0,1) gives 2, so s = 1; zero area
            // also gives 1.
            double s = area2 >= 0 ? 1.0 : -1.0;
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(x1, y1, H);
            GL.Vertex3(x2, y2, H);
            GL.Vertex3(x3, y3, H);
            GL.Vertex3(x4, y4, H);

            GL.Normal3(0.0, 0.0, -1.0);
            GL.Vertex3(x1, y1, 0);
            GL.Vertex3(x2, y2, 0);
            GL.Vertex3(x3, y3, 0);
            GL.Vertex3(x4, y4, 0);

            // Each SideNormal call sets the normal used by the four vertices that follow it.
            SideNormal(x1, y1, x2, y2, s);
            GL.Vertex3(x1, y1, 0);
            GL.Vertex3(x2, y2, 0);
            GL.Vertex3(x2, y2, H);
            GL.Vertex3(x1, y1, H);
            SideNormal(x2, y2, x3, y3, s);
            GL.Vertex3(x2, y2, 0);
            GL.Vertex3(x3, y3, 0);
            GL.Vertex3(x3, y3, H);
            GL.Vertex3(x2, y2, H);

            SideNormal(x3, y3, x4, y4, s);
            GL.Vertex3(x3, y3, 0);
            GL.Vertex3(x4, y4, 0);
            GL.Vertex3(x4, y4, H);
            GL.Vertex3(x3, y3, H);
            SideNormal(x4, y4, x1, y1, s);
            GL.Vertex3(x4, y4, 0);
            GL.Vertex3(x1, y1, 0);
            GL.Vertex3(x1, y1, H);
            GL.Vertex3(x4, y4, H);
            GL.End();
        }

        /// <summary>
        /// (yb − ya, xa − xb) is the edge direction turned clockwise, which faces outward for
        /// counter-clockwise corners; s flips it otherwise. For the square's first edge it gives
        /// (0, −1). A zero-length edge sets no normal, so that quad keeps the previous one.
        /// </summary>
        private static void SideNormal(double xa, double ya, double xb, double yb, double s)
        {
            double nx = s * (yb - ya);
            double ny = s * (xa - xb);
            double len = System.Math.Sqrt(nx * nx + ny * ny);
            if (len > 0) GL.Normal3(nx / len, ny / len, 0.0);
        }
    }
}
