/*
 * Renders a link as an OpenGL immediate-mode solid. It is a box 16 wide and 10 deep running along
 * +Y from 0 to length, with a radius-8 cylinder of depth 10 at each end and flat discs capping
 * those cylinders. Length and color are plain stored values that Draw reads each time it runs, so
 * changes show on the next draw. The whole Draw is wrapped in one PushMatrix/PopMatrix pair, so
 * the translations it uses to place the caps do not leak into the caller's matrix.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using OpenTK;

namespace ValreNex
{
    public class MALinkShape : MAShape
    {
        /// <summary>
        /// This is the Y extent of the box and the offset of the far end cylinder and caps. It
        /// stays 0 with the parameterless constructor, which puts both ends at the origin.
        /// </summary>
        public double length;
        /// <summary>
        /// Holds Color.Empty until ShapeColor is set, and in that case Draw issues no color, so the
        /// link takes whatever GL color is current.
        /// </summary>
        private Color color;

        /// <summary>
        /// Gets the length of the link
        /// </summary>
        public double Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        /// <summary>
        /// Gets or sets the color of the link
        /// </summary>
        public Color ShapeColor
        {
          get { return color; }
          set { color = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_length">length</param>
        public MALinkShape(double _length)
        {
            length = _length;
        }

        public MALinkShape() : base() {}

        /// <summary>
        /// Draws a convincing link.
        /// </summary>
        public override void Draw()
        {
            GL.PushMatrix();
            
            //base rectancular boxish drawing
            GL.Begin(PrimitiveType.QuadStrip);

            if (color != Color.Empty) GL.Color3(color);

            // Each group of four vertices is one box face (x -8..8, y 0..length, z -5..5),
            // preceded by its outward normal, in the order: z=-5, z=5, y=0, y=length, x=-8, then
            // x=8.
            GL.Normal3(0.0, 0.0, -1.0);
            GL.Vertex3(-8, 0,      -5);
            GL.Vertex3( 8, 0,      -5);
            GL.Vertex3(-8, length, -5);
            GL.Vertex3( 8, length, -5);
            GL.Normal3(0.0, 0.0, 1.0);
            GL.Vertex3(-8, 0,       5);
            GL.Vertex3( 8, 0,       5);
            GL.Vertex3(-8, length,  5);
            GL.Vertex3( 8, length,  5);
            GL.Normal3(0.0, -1.0, 0.0);
            GL.Vertex3(-8, 0, -5);
            GL.Vertex3( 8, 0, -5);
            GL.Vertex3(-8, 0,  5);
            GL.Vertex3( 8, 0,  5);
            GL.Normal3(0.0, 1.0, 0.0);
            GL.Vertex3(-8, length, -5);
            GL.Vertex3( 8, length, -5);
            GL.Vertex3(-8, length,  5);
            GL.Vertex3( 8, length,  5);
            GL.Normal3(-1.0, 0.0, 0.0);
            GL.Vertex3(-8, 0,       5);
            GL.Vertex3(-8, 0,      -5);
            GL.Vertex3(-8, length,  5);
            GL.Vertex3(-8, length, -5);
            // This normal points along +X, as these vertices lie on the x = 8 face.
            GL.Normal3(1.0, 0.0, 0.0);
            GL.Vertex3( 8, 0,       5);
            GL.Vertex3( 8, 0,      -5);
            GL.Vertex3( 8, length,  5);
            GL.Vertex3( 8, length, -5);
            GL.Enable(EnableCap.PolygonStipple);
            GL.End();

            //define sides with small cylinders for illusion of 3d objects
            int numSegments = 20; //no. of segments to divide circles into circle
            List<Vector3> vertices = new List<Vector3>(); //stores all vertices
            // Two rings of 20 points, radius 8 in the XZ plane, at Y=0 and Y=10. The angle divides
            // by numSegments-1, so points 0 and 19 coincide, and each ring closes with 19
            // segments.
            for (double i = 0; i < 2; i++ )
            {
                for (double j = 0; j < numSegments; j++)
                {
                    double angle = j / (numSegments - 1) * 2 * Math.PI;

                    vertices.Add(
                        new Vector3()
                        {
                            X = (float)(8 * Math.Cos(angle)),
                            Y = (float)(10 * i),
                            Z = (float)(8 * Math.Sin(angle))
                        });
                }
            }

            List<int> indices = new List<int>();
            // Segment i joins ring-0 points i and i+1 to ring-1 points i+20 and i+21, for example
            // 0,20,21 and 21,1,0. The last segment, i=18, reaches index 39, the final vertex.
            for (int i = 0; i < numSegments - 1; i++)
            {
                indices.Add(i);
                indices.Add(i + numSegments);
                indices.Add(i + numSegments + 1);
                indices.Add(i + numSegments + 1);
                indices.Add(i + 1);
                indices.Add(i);
            }

            GL.PushMatrix();
            // GL applies the Rotate to vertices first: 90° about X maps the cylinder's Y span
            // 0..10 to Z 0..10, and the Translate then shifts it to Z -5..5, matching the box
            // depth.
            GL.Translate(0f, 0f, -5f); 
            GL.Rotate(90, Vector3d.UnitX);
            GL.Begin(PrimitiveType.Triangles);
            foreach (var i in indices)
                GL.Vertex3(vertices[i]);
            GL.End();
            GL.PopMatrix();

            GL.PushMatrix();
            GL.Translate(0, length, -5); 
            GL.Rotate(90, Vector3d.UnitX);
            GL.Begin(PrimitiveType.Triangles);
            foreach (var i in indices)
                GL.Vertex3(vertices[i]);
            GL.End();
            GL.PopMatrix();

            // Each cap Translate is relative to the previous one, giving centers (0,0,-5),
            // (0,length,-5), (0,length,5), (0,0,5), and the final PopMatrix undoes all of them.
            GL.Translate(0f, 0f, -5f); 

            GL.Begin(PrimitiveType.TriangleFan);
                // 360 rim points of radius 8 at one-degree steps. The fan is anchored on the first
                // rim point rather than a center, which still covers the convex disc.
                for (int i = 0; i < 360; i++) {
                    double angle = i * 3.1416 / 180.0;
                    GL.Vertex3(Math.Cos(angle) * 8,  -Math.Sin(angle) * 8,  0);
                }
            GL.End();

            GL.Translate(0, length, 0); 

            GL.Begin(PrimitiveType.TriangleFan);
                for (int i = 0; i < 360; i++) {
                    double angle = i * 3.1416 / 180.0;
                    GL.Vertex3(Math.Cos(angle) * 8,  -Math.Sin(angle) * 8,  0);
                }
            GL.End();

            GL.Translate(0f, 0f, 10f); 

            GL.Begin(PrimitiveType.TriangleFan);
                for (int i = 0; i < 360; i++) {
                    double angle = i * 3.1416 / 180.0;
                    GL.Vertex3(Math.Cos(angle) * 8,  -Math.Sin(angle) * 8,  0);
                }
            GL.End();

            GL.Translate(0, -length, 0); 

            GL.Begin(PrimitiveType.TriangleFan);
                for (int i = 0; i < 360; i++) {
                    double angle = i * 3.1416 / 180.0;
                    GL.Vertex3(Math.Cos(angle) * 8,  -Math.Sin(angle) * 8,  0);
                }
            GL.End();

            GL.PopMatrix();
        }
    }
}
