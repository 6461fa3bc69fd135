/*
 * Builds and draws an internal spur gear ring of thickness h: a solid band between an involute
 * tooth outline and a circle of diameter outer_dia. The constructor derives the gear diameters
 * from diametrical pitch, tooth count and pressure angle. InitializeToothProfile then computes one
 * tooth's two flanks, and InitializeVertices copies them around the axis and projects each point
 * out to the rim; both must run, in that order, before Draw triangulates outline and rim.
 */
using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MAInternalSpurGear : MAShape
    {
        public double P { get; }
        public double N { get; }
        public double phi { get; }
        public double h { get; }

        private List<Vector3> top_vertices;
        private List<Vector3> bottom_vertices;

        private Vector3[] top_outer_vertices;
        private Vector3[] bottom_outer_vertices;

        protected double a;
        protected double b;
        protected double c;
        protected double da;
        protected double dp;
        protected double db;
        protected double dd;
        protected double outer_dia;
        protected double alpha;

        private double[] x1, y1, x2, y2;
        
        private const double pi = Math.PI;

        public MAInternalSpurGear(double diametrical_pitch, double no_of_teeth, double pressure_angle, double thickness)
        {
            P = diametrical_pitch;
            N = no_of_teeth;
            phi = pressure_angle;
            h = thickness;
            
            // Addendum 1/P, dedendum 1.25/P; with P = 2 and N = 20 the pitch diameter dp is 10, da
            // is 11 and dd is 8.75.
            a = 1 / P;
            b = 1.25 / P;
            c = b - a;
            dp = N / P;
            // phi is in degrees; for phi = 20, db = 10 × cos 20° ≈ 9.40.
            db = dp * Math.Cos(phi * pi / 180);
            da = dp + 2 * a;
            dd = dp - 2 * b;
            outer_dia = da + 40;
            // sqrt(dp² − db²) / db is tan phi, so alpha is the involute function tan phi − phi
            // expressed in degrees: about 0.85° for 20°.
            alpha = Math.Sqrt(dp * dp - db * db) / db * 180 / pi - (phi);

            InitializeToothProfile();
            InitializeVertices();
        }

        private void InitializeToothProfile()
        {
            // The roll angle (radians) at which the involute reaches diameter d is sqrt(d² − db²)
            // / db; at the tip circle this is about 0.609 for the example gear.
            double th_a = Math.Sqrt((da * da - db * db)) / db;
            double th_d;
            // When the root circle lies inside the base circle (8.75 < 9.40 in the example), the
            // involute starts at the base circle with roll angle 0.
            if (dd > db)
                th_d = Math.Sqrt((dd * dd - db * db)) / db;
            else
                th_d = 0;

            var th = new double[4];
            for (int i = 0; i < 4; i++)
                th[i] = (i) * (th_a - th_d) / 3 + th_d;

            x1 = new double[5];
            x2 = new double[5];
            y1 = new double[5];
            y2 = new double[5];

            // Point 0 sits on the root circle at angle 0, the same angle as the involute's start
            // when th_d is 0, so the flank then begins with a radial step from root to base
            // circle.
            x1[0] = dd / 2;
            y1[0] = 0;
            for (int i = 1; i < 5; i++)
            {
                x1[i] = inv_x(th[i - 1]);
                y1[i] = inv_y(th[i - 1]);
            }
            for (int i = 0; i < 5; i++)
            {
                // Turns the flank by −(a quarter of the tooth pitch + alpha), so it crosses the
                // pitch circle at −90/N degrees; the mirrored copy then crosses at +90/N.
                var a = Rotate(x1[i], y1[i], -(360.0 / (4 * N) + alpha));
                x1[i] = a[0];
                y1[i] = a[1];

                // The mirror is stored in reverse order, so x2 runs tip to root, and x1 followed
                // by x2 traces one tooth as root, tip, root.
                x2[5 - i - 1] = x1[i];
                y2[5 - i - 1] = -y1[i];
            }


        }

        public void InitializeVertices()
        {
            top_vertices = new List<Vector3>();
            bottom_vertices = new List<Vector3>();

            // Each tooth adds 5 + 5 = 10 points in counter-clockwise order, so the lists hold 10 ×
            // N points (200 for 20 teeth).
            int count = x1.Length;
            for (double slice = 0; slice < N; ++slice)
            {
                double th = slice * 360.0 / N;
                for (int i = 0; i < count; i++)
                {
                    var a = Rotate(x1[i], y1[i], th);
                    top_vertices.Add(new Vector3() { X = (float)a[0], Y = (float)a[1], Z = (float)h });
                    bottom_vertices.Add(new Vector3() { X = (float)a[0], Y = (float)a[1], Z = (float)(0) });
                }
                for (int i = 0; i < count; i++)
                {
                    var a = Rotate(x2[i], y2[i], th);
                    top_vertices.Add(new Vector3() { X = (float)a[0], Y = (float)a[1], Z = (float)h });
                    bottom_vertices.Add(new Vector3() { X = (float)a[0], Y = (float)a[1], Z = (float)(0) });
                }
            }

            int n = top_vertices.Count;

            top_outer_vertices = new Vector3[n];
            bottom_outer_vertices = new Vector3[n];
            for (int i = 0; i < n; ++i)
            {
                // Each outline point is pushed radially out to radius outer_dia / 2 at the same
                // angle, so rim point i belongs to outline point i.
                top_outer_vertices[i] = new Vector3() { X = (float)(0.5 * outer_dia * Math.Cos(Math.Atan2(top_vertices[i].Y, top_vertices[i].X))), 
                    Y = (float)(0.5 * outer_dia * Math.Sin(Math.Atan2(top_vertices[i].Y, top_vertices[i].X))), Z = (float)(h) };
                // Top and bottom points share X and Y, so both rim arrays get the same angles.
                bottom_outer_vertices[i] = new Vector3() { X = (float)(0.5 * outer_dia * Math.Cos(Math.Atan2(bottom_vertices[i].Y, top_vertices[i].X))), 
                    Y = (float)(0.5 * outer_dia * Math.Sin(Math.Atan2(bottom_vertices[i].Y, top_vertices[i].X))), Z = 0 };
            }
            
        }

        private double[] Rotate(double x, double y, double th)
        {
            double[] p = new double[2];
            p[0] = x * Math.Cos(th * pi / 180) - y * Math.Sin(th * pi / 180);
            p[1] = x * Math.Sin(th * pi / 180) + y * Math.Cos(th * pi / 180);
            return p;
        }

        /// <summary>
        /// Involute of the base circle (radius db / 2) at roll angle t in radians; t = 0 gives (db
        /// / 2, 0).
        /// </summary>
        private double inv_x(double t)
        {
            return db * 0.5 * (Math.Cos(t) + t * Math.Sin(t));
        }
        private double inv_y(double t)
        {
            return db * 0.5 * (Math.Sin(t) - t * Math.Cos(t));
        }

        public override void Draw()
        {
            GL.PushMatrix();
            GL.Begin(PrimitiveType.Triangles);

            int n = top_vertices.Count;
            // Eight triangles per outline segment, two each for the top face, bottom face, tooth
            // wall and rim wall, each with a flat normal from a cross product of its edges; (v +
            // 1) % n links the last point back to the first.
            for (int v = 0; v < n; ++v)
            {                
                // Top surface
                GL.Normal3(Vector3.Normalize(Vector3.Cross(top_outer_vertices[v] - top_vertices[v], top_outer_vertices[(v + 1) % n] - top_vertices[v])));
                GL.Vertex3(top_outer_vertices[(v + 1) % n]);
                GL.Vertex3(top_vertices[v]);
                GL.Vertex3(top_outer_vertices[v]);

                GL.Normal3(Vector3.Normalize(Vector3.Cross(top_vertices[(v + 1) % n] - top_outer_vertices[(v + 1) % n], top_vertices[v] - top_outer_vertices[(v + 1) % n])));
                GL.Vertex3(top_vertices[v]);
                GL.Vertex3(top_outer_vertices[(v + 1) % n]);
                GL.Vertex3(top_vertices[(v + 1) % n]);

                // Bottom surface
                GL.Normal3(Vector3.Normalize(-Vector3.Cross(bottom_outer_vertices[v] - bottom_vertices[v], bottom_outer_vertices[(v + 1) % n] - bottom_vertices[v])));
                GL.Vertex3(bottom_outer_vertices[(v + 1) % n]);
                GL.Vertex3(bottom_vertices[v]);
                GL.Vertex3(bottom_outer_vertices[v]);

                GL.Normal3(Vector3.Normalize(-Vector3.Cross(bottom_vertices[(v + 1) % n] - bottom_outer_vertices[(v + 1) % n], bottom_vertices[v] - bottom_outer_vertices[(v + 1) % n])));
                GL.Vertex3(bottom_vertices[v]);
                GL.Vertex3(bottom_outer_vertices[(v + 1) % n]);
                GL.Vertex3(bottom_vertices[(v + 1) % n]);

                // Tooth Surface
                GL.Normal3(-Vector3.Normalize(Vector3.Cross(bottom_vertices[v] - top_vertices[v], bottom_vertices[(v + 1) % n] - top_vertices[v])));
                GL.Vertex3(bottom_vertices[(v + 1) % n]);
                GL.Vertex3(top_vertices[v]);
                GL.Vertex3(bottom_vertices[v]);

                // Negated, so the tooth-wall normal points to the left of the counter-clockwise
                // outline, toward the bore.
                GL.Normal3(-Vector3.Normalize(Vector3.Cross(top_vertices[(v + 1) % n] - bottom_vertices[(v + 1) % n], top_vertices[v] - bottom_vertices[(v + 1) % n])));
                GL.Vertex3(top_vertices[v]);
                GL.Vertex3(bottom_vertices[(v + 1) % n]);
                GL.Vertex3(top_vertices[(v + 1) % n]);

                // Outer Surface
                GL.Normal3(Vector3.Normalize(Vector3.Cross(bottom_outer_vertices[v] - top_outer_vertices[v], bottom_outer_vertices[(v + 1) % n] - top_outer_vertices[v])));
                GL.Vertex3(bottom_outer_vertices[(v + 1) % n]);
                GL.Vertex3(top_outer_vertices[v]);
                GL.Vertex3(bottom_outer_vertices[v]);

                GL.Normal3(Vector3.Normalize(Vector3.Cross(top_outer_vertices[(v + 1) % n] - bottom_outer_vertices[(v + 1) % n], top_outer_vertices[v] - bottom_outer_vertices[(v + 1) % n])));
                GL.Vertex3(top_outer_vertices[v]);
                GL.Vertex3(bottom_outer_vertices[(v + 1) % n]);
                GL.Vertex3(top_outer_vertices[(v + 1) % n]);
            }
            GL.End();
            GL.PopMatrix();
        }
    }
}
