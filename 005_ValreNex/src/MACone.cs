/*
 * Builds a cone in immediate mode. The constructor precomputes 16 evenly spaced points on a base
 * circle of the given radius in the z = 0 plane. Draw then emits, for each pair of neighbouring
 * points, one side triangle up to the apex at (0, 0, height) and one base triangle to the origin.
 */
using System;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MACone : MAShape
    {
        float height;
        OpenTK.Vector3[] basePoints;
        const int segments = 16;
        
        public MACone(float _radius, float _height)
        {
            this.height = _height;

            basePoints = new Vector3[segments];
            for (int i = 0; i < basePoints.Length; i++)
                basePoints[i] = new Vector3((float)(_radius * Math.Cos(i * 2 * Math.PI / segments)),
                                            (float)(_radius * Math.Sin(i * 2 * Math.PI / segments)),
                                            0);
        }

        public override void Draw()
        {
            GL.Begin(PrimitiveType.Triangles);

            for (int i = 0; i < segments - 1; i++)
            {
                GL.Vertex3(basePoints[i]);
                GL.Vertex3(0.0f, 0.0f, height);
                GL.Vertex3(basePoints[i + 1]);

                GL.Vertex3(basePoints[i + 1]);
                GL.Vertex3(0, 0, 0);
                GL.Vertex3(basePoints[i]);
            }

            // Closes the ring with the pair (15, 0), that is the last point (segments - 1) and the
            // first, which the loop above does not reach.
            GL.Vertex3(basePoints[15]);
            GL.Vertex3(0.0f, 0.0f, height);
            GL.Vertex3(basePoints[0]);

            GL.Vertex3(basePoints[0]);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(basePoints[15]);

            GL.End();
        }
    }
}
