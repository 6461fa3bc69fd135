using System;
using System.Collections.Generic;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK;

namespace ValreNex
{
    /// <summary>
    /// Flat ring between innerRadius and outerRadius, lying in the XZ plane at y = 0.
    /// </summary>
    public class MADisk : MAShape
    {
        #region Private members

        protected double outerRadius;
        protected double innerRadius;
        const int segments = 64;
        private List<int> indices;
        private List<Vector3> vertices;

        #endregion

        #region Constructors

        /// <summary>
        /// Vertices are computed here while both radii are still zero, since nothing sets them
        /// before this body runs; the radius properties rebuild them when set, but writing the
        /// fields directly afterwards does not.
        /// </summary>
        public MADisk()
        {
            // Compute the vertices over the disk to draw it with OpenGL
            vertices = new List<Vector3>();

            for (double i = 0; i < MADisk.segments; i++)
            {
                // As in the shell, dividing by segments - 1 makes the last point repeat the first,
                // closing the ring.
                double angle = i / (MADisk.segments - 1) * 2 * System.Math.PI;
                vertices.Add(new Vector3()
                {
                    X = (float)(innerRadius * System.Math.Cos(angle)),
                    Z = (float)(innerRadius * System.Math.Sin(angle))
                });

                vertices.Add(new Vector3() {
                    X = (float)(outerRadius * System.Math.Cos(angle)),
                    Z = (float)(outerRadius * System.Math.Sin(angle))
                });
            }

            // Compute the indices to draw the disk with OpenGL
            indices = new List<int>();
            // 126 = (64 - 1) · 2; two vertices per step (inner, outer), and i + 3 stays below 128.
            for (int i = 0; i < 126; i += 2)
            {
                // Two triangles per step join inner and outer points of one angle to those of the
                // next.
                indices.Add(i);
                indices.Add(i + 1);
                indices.Add(i + 3);

                indices.Add(i + 3);
                indices.Add(i + 2);
                indices.Add(i);
            }
        }
        #endregion

        #region Accessors properties

        public double OuterRadius
        {
            get { return outerRadius; }
            set { outerRadius = value; UpdateVertices(); }
        }

        public double InnerRadius
        {
            get { return innerRadius; }
            set { innerRadius = value; UpdateVertices(); }
        }

        private void UpdateVertices()
        {
            for (int i = 0; i < MADisk.segments; i++)
            {
                double angle = (double)i / (MADisk.segments - 1) * 2 * System.Math.PI;
                vertices[2 * i] = new Vector3((float)(innerRadius * System.Math.Cos(angle)), 0f,
                    (float)(innerRadius * System.Math.Sin(angle)));
                vertices[2 * i + 1] = new Vector3((float)(outerRadius * System.Math.Cos(angle)), 0f,
                    (float)(outerRadius * System.Math.Sin(angle)));
            }
        }
        #endregion

        #region Public methodes

        public override void Draw()
        {
            GL.Begin(PrimitiveType.Triangles);
            int n = 0;
            Vector3[] normal = new Vector3[3];
            foreach (int idx in this.indices)
            {
                normal[n] = vertices[idx];
                if (++n >= 3)
                {
                    // Every triangle gets the ring's normal, +Y, before its three vertices.
                    GL.Normal3(0.0, 1.0, 0.0);
                    GL.Vertex3(normal[0]);
                    GL.Vertex3(normal[1]);
                    GL.Vertex3(normal[2]);
                    n = 0;
                }
            }
            GL.End();
        }

        #endregion
    }

}
