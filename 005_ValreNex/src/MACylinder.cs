/*
 * Provides two tessellated solids drawn as immediate-mode triangles, with one flat normal per
 * triangle. MACylinder precomputes 32 points around a circle of outerRadius at z = 0 and at z =
 * height. Its Draw fans both caps from their centres and joins the two rings with two triangles
 * per slice. MACylinderShell builds a tube between innerRadius and outerRadius as an indexed
 * triangle list and turns each normal away from the wall. Both take the radius fields from MADisk
 * but draw from their own vertex lists, which are computed once in the constructor.
 */
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System.Drawing;

namespace ValreNex
{
    public class MACylinder : MADisk
    {
        protected double d;
        protected const int slices = 32;
        protected Color color;

        List<Vector3> top_vertices;
        List<Vector3> bottom_vertices;

        Vector3 top_center;
        Vector3 bottom_center;

        public double Height
        {
            get { return d; }
            set { d = value; }
        }

        public Color ShapeColor
        {
            get { return color; }
            set { color = value; }
        }

        public MACylinder(double _outerRadius, double _height)
        {
            // Color.Empty means no colour has been assigned, and Draw then leaves the current GL
            // colour unchanged.
            color = Color.Empty;
            this.outerRadius = _outerRadius;
            this.d = _height;

            // Compute the vertices over the cylinder to draw it with OpenGL
            top_vertices = new List<Vector3>();
            bottom_vertices = new List<Vector3>();

            for (double i = 0; i < MACylinder.slices; i++)
            {
                // The angle is in degrees, 360/32 = 11.25 per slice; the loop stops at slice 31,
                // and Draw closes the ring with (i + 1) % n_vertices.
                double angle = 360 * i / MACylinder.slices;
                top_vertices.Add(new Vector3() { X = (float)(outerRadius * System.Math.Cos(angle * System.Math.PI / 180.0)),
                                                 Y = (float)(outerRadius * System.Math.Sin(angle * System.Math.PI / 180.0)),
                                                 Z = (float) d });
                bottom_vertices.Add(new Vector3() { X = (float)(outerRadius * System.Math.Cos(angle * System.Math.PI / 180.0)),
                                                    Y = (float)(outerRadius * System.Math.Sin(angle * System.Math.PI / 180.0)),
                                                    Z = (float) 0 });
            }

            bottom_center = new Vector3(0, 0, 0);
            top_center = new Vector3(0, 0, (float)d);
        }

        public MACylinder()
        {
            // Empty constructor to mark subclasses
        }

        public override void Draw()
        {
            // Draw the cylinder
            GL.PushMatrix();

            GL.Begin(PrimitiveType.Triangles);

            if (color != System.Drawing.Color.Empty) GL.Color3(color);

            int n_vertices = top_vertices.Count;
            // For slice i and j = (i + 1) % n, each pass emits a top-cap triangle, two side
            // triangles splitting quad i–j, and a bottom-cap triangle. The top normal (top_i − c)
            // × (top_j − c) is (0, 0, r²·sin 11.25°) for i = 0, so it points +Z; the bottom
            // reverses the operands to get −Z.
            for (int i = 0; i < n_vertices; i++)
            {
                // Top face
                GL.Normal3(Vector3.Normalize(Vector3.Cross(top_vertices[i] - top_center, top_vertices[(i + 1) % n_vertices] - top_center)));
                GL.Vertex3(top_vertices[(i + 1) % n_vertices]);
                GL.Vertex3(top_center);
                GL.Vertex3(top_vertices[i]);

                // Side face
                GL.Normal3(Vector3.Normalize(Vector3.Cross(bottom_vertices[i] - top_vertices[i], bottom_vertices[(i + 1) % n_vertices] - top_vertices[i])));
                // This side normal is horizontal and outward: for i = 0 the cross product is
                // (d·r·sinθ, d·r·(1 − cosθ), 0), which points along the slice's middle angle θ/2.
                GL.Vertex3(bottom_vertices[(i + 1) % n_vertices]);
                GL.Vertex3(top_vertices[i]);
                GL.Vertex3(bottom_vertices[i]);

                // Side face
                GL.Normal3(Vector3.Normalize(Vector3.Cross(top_vertices[(i + 1) % n_vertices] - bottom_vertices[(i + 1) % n_vertices],
                                                           top_vertices[i] - bottom_vertices[(i + 1) % n_vertices])));
                GL.Vertex3(top_vertices[i]);
                GL.Vertex3(bottom_vertices[(i + 1) % n_vertices]);
                GL.Vertex3(top_vertices[(i + 1) % n_vertices]);

                // Bottom face
                GL.Normal3(Vector3.Normalize(Vector3.Cross(bottom_vertices[(i + 1) % n_vertices] - bottom_center, bottom_vertices[i] - bottom_center)));
                GL.Vertex3(bottom_vertices[(i + 1) % n_vertices]);
                GL.Vertex3(bottom_center);
                GL.Vertex3(bottom_vertices[i]);
            }

            GL.End();

            GL.PopMatrix();
        }
    }

    public class MACylinderShell : MACylinder
    {
        private List<int> indices;
        private List<Vector3> vertices;

        public MACylinderShell(double _innerRadius, double _outerRadius, float _height)
        {
            this.innerRadius = _innerRadius;
            this.outerRadius = _outerRadius;
            this.d = _height;

            // Compute the vertices over the cylinder to draw it with OpenGL
            vertices = new List<Vector3>();

            for (double i = 0; i < MACylinder.slices; i++)
            {
                // Dividing by slices − 1 places ring 31 at 2π, on top of ring 0, so the tube
                // closes without any index wrapping.
                double angle = i / (MACylinder.slices - 1) * 2 * System.Math.PI;
                double cos = System.Math.Cos(angle);
                double sin = System.Math.Sin(angle);

                float cos_inner_radius = (float)(_innerRadius * cos);
                float sin_inner_radius = (float)(_innerRadius * sin);

                float cos_outer_radius = (float)(_outerRadius * cos);
                float sin_outer_radius = (float)(_outerRadius * sin);

                // Each ring adds inner-bottom, inner-top, outer-top and outer-bottom in that
                // order, so ring k starts at index 4k and the 32 rings give 128 vertices.
                vertices.Add(new Vector3(cos_inner_radius, sin_inner_radius, 0));
                vertices.Add(new Vector3(cos_inner_radius, sin_inner_radius, _height));
                vertices.Add(new Vector3(cos_outer_radius, sin_outer_radius, _height));
                vertices.Add(new Vector3(cos_outer_radius, sin_outer_radius, 0));
            }

            // Compute the indices to draw the shell with OpenGL
            indices = new List<int>();
            // Each step joins a ring to the next ring (offset +4) with four two-triangle quads:
            // the inner wall (0,4,5,1), top (1,2,6,5), outer wall (2,3,7,6) and bottom (0,3,7,4).
            // Because i stops at 120, the highest index used is 127.
            for (int i = 0; i < 124; i += 4)
            {
                indices.Add(i);
                indices.Add(i + 4);
                indices.Add(i + 5);
                indices.Add(i + 5);
                indices.Add(i + 1);
                indices.Add(i);

                indices.Add(i + 5);
                indices.Add(i + 1);
                indices.Add(i + 2);
                indices.Add(i + 2);
                indices.Add(i + 6);
                indices.Add(i + 5);

                indices.Add(i + 2);
                indices.Add(i + 3);
                indices.Add(i + 7);
                indices.Add(i + 7);
                indices.Add(i + 6);
                indices.Add(i + 2);

                indices.Add(i + 7);
                indices.Add(i + 4);
                indices.Add(i);
                indices.Add(i);
                indices.Add(i + 3);
                indices.Add(i + 7);
            }
        }

        public MACylinderShell()
        {
            // Empty constructor to mark subclasses
        }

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
                    // Once three indices have been read, the face normal is sent, turned to point
                    // away from the middle of the wall, followed by the triangle's vertices.
                    Vector3 face = Vector3.Normalize(Vector3.Cross(normal[1] - normal[0], normal[2] - normal[0]));
                    Vector3 centroid = (normal[0] + normal[1] + normal[2]) / 3f;
                    Vector3 radial = new Vector3(centroid.X, centroid.Y, 0);
                    // mid is the point at mean radius and half height beneath the centroid, and
                    // the normal is flipped if it points toward mid. With radii 1 and 3 and height
                    // 2, an outer-wall centroid sits near radius 3 against mid at radius 2, so its
                    // normal ends up outward. A top triangle has centroid z 2 against mid z 1, so
                    // its normal ends up +Z.
                    Vector3 mid = radial * (float)((innerRadius + outerRadius) / (2 * radial.Length));
                    mid.Z = (float)(d / 2);
                    if (Vector3.Dot(face, centroid - mid) < 0) face = -face;
                    GL.Normal3(face);
                    GL.Vertex3(normal[0]);
                    GL.Vertex3(normal[1]);
                    GL.Vertex3(normal[2]);
                    n = 0;
                }
            }

            GL.End();
        }
    }
}
