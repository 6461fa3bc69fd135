/*
 * Draws a tube standing on z = 0 and rising to the height, as flat-shaded triangles. The
 * parameterized constructor samples four rings of 32 points once: the outer and inner radius, each
 * at the top and at the bottom. Draw stitches matching entries of those rings into the top and
 * bottom annuli and the outer and inner walls. Because the rings are fixed at construction,
 * setting Height afterwards does not move any vertex.
 */
using System;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using System.Drawing;
using OpenTK;

namespace ValreNex
{
    public class MAHollowCylinder : MADisk
    {
        protected double height;
        public double Height
        {
            get { return height; }
            set { height = value; }
        }
        /// <summary>
        /// Points are 360 / 32 = 11.25° apart around each ring.
        /// </summary>
        protected const int slices = 32;
        /// <summary>
        /// Color.Empty means Draw leaves the current GL colour as it is.
        /// </summary>
        protected Color color;
        public Color ShapeColor
        {
            get { return color; }
            set { color = value; }
        }

        protected double innerRadius;

        /// <summary>
        /// Entry i of all four lists sits at the same angle, i × 11.25°; Draw relies on this to
        /// pair outer with inner and top with bottom.
        /// </summary>
        private List<Vector3> top_vertices;
        private List<Vector3> bottom_vertices;
        private List<Vector3> top_inner_vertices;
        private List<Vector3> bottom_inner_vertices;

        public MAHollowCylinder(double _outerRadius, double _innerRadius, double _height)
        {
            color = Color.Empty;
            // outerRadius is inherited from MADisk.
            outerRadius = _outerRadius;
            innerRadius = _innerRadius;
            height = _height;
            top_vertices = new List<Vector3>();
            bottom_vertices = new List<Vector3>();
            top_inner_vertices = new List<Vector3>();
            bottom_inner_vertices = new List<Vector3>();
            for (double slice = 0; slice < slices; ++slice)
            {
                // Degrees, converted to radians inside each coordinate; slice 8 gives 90°, so its
                // points lie on +y.
                double th = slice * 360.0 / slices;

                top_vertices.Add(new Vector3() { X = (float)(outerRadius * Math.Cos(th * Math.PI / 180)), Y = (float)(outerRadius * Math.Sin(th * Math.PI / 180)), Z = (float)height });
                bottom_vertices.Add(new Vector3() { X = (float)(outerRadius * Math.Cos(th * Math.PI / 180)), Y = (float)(outerRadius * Math.Sin(th * Math.PI / 180)), Z = (float)(0) });
                top_inner_vertices.Add(new Vector3() { X = (float)(innerRadius * Math.Cos(th * Math.PI / 180)), Y = (float)(innerRadius * Math.Sin(th * Math.PI / 180)), Z = (float)(height) });
                bottom_inner_vertices.Add(new Vector3() { X = (float)(innerRadius * Math.Cos(th * Math.PI / 180)), Y = (float)(innerRadius * Math.Sin(th * Math.PI / 180)), Z = (float)(0) });
            }
        }
        /// <summary>
        /// Starts with empty vertex lists, so Draw on an instance built this way draws nothing.
        /// </summary>
        public MAHollowCylinder() : base() { top_vertices = new List<Vector3>(); bottom_vertices = new List<Vector3>(); top_inner_vertices = new List<Vector3>(); bottom_inner_vertices = new List<Vector3>(); }

        public override void Draw()
        {
            GL.PushMatrix();
            GL.Begin(PrimitiveType.Triangles);
            // Setting the colour inside Begin/End is allowed; it applies to every triangle that
            // follows.
            if (color != Color.Empty)
                GL.Color3(color);

            // n is 32 after the parameterized constructor and 0 after the default one; (vertex +
            // 1) % n closes each ring by pairing slice 31 with slice 0.
            int n = top_vertices.Count;
            // Each slice emits eight triangles, two per surface. Each triangle gets a flat normal
            // from the cross product of two of its edges; around the counter-clockwise rings these
            // come out +z on top and outward on the outer wall.
            for (int vertex = 0; vertex < n; ++vertex)
            {
                // Top Surface
                GL.Normal3(Vector3.Normalize(Vector3.Cross(top_vertices[vertex] - top_inner_vertices[vertex], top_vertices[(vertex + 1) % n] - top_inner_vertices[vertex])));
                GL.Vertex3(top_vertices[(vertex + 1) % n]);
                GL.Vertex3(top_inner_vertices[vertex]);
                GL.Vertex3(top_vertices[vertex]);

                // Second half of the same top quad, split along the diagonal from inner[vertex] to
                // outer[vertex + 1].
                GL.Normal3(Vector3.Normalize(Vector3.Cross(top_inner_vertices[(vertex + 1) % n] - top_vertices[(vertex + 1) % n], top_inner_vertices[vertex] - top_vertices[(vertex + 1) % n])));                
                GL.Vertex3(top_inner_vertices[vertex]);
                GL.Vertex3(top_vertices[(vertex + 1) % n]);
                GL.Vertex3(top_inner_vertices[(vertex + 1) % n]);

                // Outer Vertical Surface of cylinder
                GL.Normal3(Vector3.Normalize(Vector3.Cross(bottom_vertices[vertex] - top_vertices[vertex], bottom_vertices[(vertex + 1) % n] - top_vertices[vertex])));
                GL.Vertex3(bottom_vertices[(vertex + 1) % n]);
                GL.Vertex3(top_vertices[vertex]);
                GL.Vertex3(bottom_vertices[vertex]);

                GL.Normal3(Vector3.Normalize(Vector3.Cross(top_vertices[(vertex + 1) % n] - bottom_vertices[(vertex + 1) % n], top_vertices[vertex] - bottom_vertices[(vertex + 1) % n])));
                GL.Vertex3(top_vertices[vertex]);
                GL.Vertex3(bottom_vertices[(vertex + 1) % n]);
                GL.Vertex3(top_vertices[(vertex + 1) % n]);

                // Bottom Side
                GL.Normal3(-Vector3.Normalize(Vector3.Cross(bottom_vertices[vertex] - bottom_inner_vertices[vertex], bottom_vertices[(vertex + 1) % n] - bottom_inner_vertices[vertex])));
                GL.Vertex3(bottom_vertices[(vertex + 1) % n]);
                GL.Vertex3(bottom_inner_vertices[vertex]);
                GL.Vertex3(bottom_vertices[vertex]);

                // Negating the cross product flips the top-style result to −z for the bottom face.
                GL.Normal3(-Vector3.Normalize(Vector3.Cross(bottom_inner_vertices[(vertex + 1) % n] - bottom_vertices[(vertex + 1) % n], bottom_inner_vertices[vertex] - bottom_vertices[(vertex + 1) % n])));
                GL.Vertex3(bottom_inner_vertices[vertex]);
                GL.Vertex3(bottom_vertices[(vertex + 1) % n]);
                GL.Vertex3(bottom_inner_vertices[(vertex + 1) % n]);

                // Inner Vertical Surface of cylinder
                GL.Normal3(-Vector3.Normalize(Vector3.Cross(bottom_inner_vertices[vertex] - top_inner_vertices[vertex], bottom_inner_vertices[(vertex + 1) % n] - top_inner_vertices[vertex])));
                GL.Vertex3(bottom_inner_vertices[(vertex + 1) % n]);
                GL.Vertex3(top_inner_vertices[vertex]);
                GL.Vertex3(bottom_inner_vertices[vertex]);

                // Negated as well, so inner-wall normals point toward the axis, into the hole.
                GL.Normal3(-Vector3.Normalize(Vector3.Cross(top_inner_vertices[(vertex + 1) % n] - bottom_inner_vertices[(vertex + 1) % n], top_inner_vertices[vertex] - bottom_inner_vertices[(vertex + 1) % n])));
                GL.Vertex3(top_inner_vertices[vertex]);
                GL.Vertex3(bottom_inner_vertices[(vertex + 1) % n]);
                GL.Vertex3(top_inner_vertices[(vertex + 1) % n]);
            }

            GL.End();

            GL.PopMatrix();
        }        
    }
}
