/*
 * Builds an involute tooth outline and repeats it around the gear on eleven layers from z = h down
 * to 0. Each layer is turned by an angle that grows with depth. Draw renders the twisted body plus
 * two end caps fanned to the axis. The constructor derives the sizes, InitializeToothProfile fills
 * x1 to y2, and InitializeVertices builds the layers. Draw needs all three steps done and joins
 * layer j to j + 1, with indices taken modulo the layer length.
 */
using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MAHelicalGear : MAShape
    {
        #region Campos para el dibujo del cuerpo

        /// <summary>
        /// Layer j sits at z = (10 − j)·h/10, so layer 0 is the top and layer 10 the bottom; each
        /// holds 10 points per tooth in the same order.
        /// </summary>
        private List<Vector3>[] vertices;
        private Vector3 top_center, bottom_center;

        #endregion

        #region Gera las transformaciones del engrane helicoidal
        protected double a;
        protected double b;
        protected double c;
        protected double da;
        protected double dp;
        protected double db;
        protected double dd;
        /// <summary>
        /// tan(phi) − phi in degrees, about 0.854 for phi = 20, used to centre the tooth on the X
        /// axis.
        /// </summary>
        protected double alpha;

        private double[] x1;
        private double[] y1;
        private double[] x2;
        private double[] y2;
        #endregion

        #region Campos perfil del engrane
        public double P { get; }
        public double N { get; }
        public double phi { get; }
        public double h { get; }
        public double beta { get; }
        #endregion

        #region pi
        private const double pi = Math.PI;
        #endregion

        /// <summary>
        /// helix_angle arrives in degrees and is stored in radians, while pressure_angle stays in
        /// degrees. Example P = 10, N = 20, phi = 20: a = 0.1, b = 0.125, dp = 2, db ≈ 1.879, da =
        /// 2.2, dd = 1.75.
        /// </summary>
        public MAHelicalGear(double diametrical_pitch, double no_of_teeth, double pressure_angle, double thickness, double helix_angle = 30)
        {
            P = diametrical_pitch;
            N = no_of_teeth;
            phi = pressure_angle;
            h = thickness;
            beta = helix_angle * pi / 180;

            // Calcular parámetros que determinan la forma del engrane
            a = 1 / P;
            b = 1.25 / P;
            c = b - a;
            dp = N / P;
            db = dp * Math.Cos(phi * pi / 180.0);
            da = dp + 2 * a;
            dd = dp - 2 * b;

            alpha = Math.Sqrt(dp * dp - db * db) / db * 180 / pi - phi;

            // Inicializar perfil del diente
            InitializeToothProfile();
            
            // Inicializar vertices del engrane
            InitializeVertices();
        }

        /// <summary>
        /// Root point plus four involute points from theta_d to theta_a, turned by −(360/(4N) +
        /// alpha) degrees and mirrored across X, with no cone mapping.
        /// </summary>
        private void InitializeToothProfile()
        {
            // Perfil del diente
            double theta_a = (Math.Sqrt(da * da - db * db)) / db;
            double theta_d;
            // In the example dd = 1.75 < db, so the flank starts at the base circle and theta ≈ 0,
            // 0.203, 0.406, 0.609.
            if (dd > db)
                theta_d = (Math.Sqrt(dd * dd - db * db)) / db;
            else
                theta_d = 0.0;

            double[] theta = new double[4];

            for (int i = 0; i < 4; i++)
                theta[i] = i * (theta_a - theta_d) / 3.0 + theta_d;

            // vectores columnas: (x1,y1) lado derecho; (x2,y2) lado izquierdo
            x1 = new double[5];
            x2 = new double[5];
            y1 = new double[5];
            y2 = new double[5];

            x1[0] = dd / 2.0;   // inicio del perfil (root circle)
            y1[0] = 0.0;

            // leer evolutes
            for (int i = 1; i < 5; i++)
            {
                x1[i] = inv_x(theta[i - 1]);
                y1[i] = inv_y(theta[i - 1]);
            }

            // contruimos el diente completo, añadiendo simetrías alrededor del eje 0X
            for (int i = 0; i < 5; i++)
            {
                var t = Rotate(x1[i], y1[i], -(360.0 / (4.0 * N) + alpha));
                x1[i] = t[0];
                y1[i] = t[1];
                // Reverse order: x1 runs root to tip and x2 tip to root, so the 10 points of a
                // tooth trace one outline.
                x2[5 - i - 1] = x1[i];
                y2[5 - i - 1] = -y1[i];
            }
        }

        /// <summary>
        /// Inicializa los vertciess del engrane helicoidal, formando el cuerpo y los bordes
        /// </summary>
        public void InitializeVertices()
        {
            vertices = new List<Vector3>[11];
            for (int j = 0; j < 11; j++)
                vertices[j] = new List<Vector3>();

            // Layer j turns by asin(−j·tg_angle) degrees, so h·tan(beta)/dp must stay within [−1,
            // 1] for the bottom layer. Example h = 1, beta = 30°, dp = 2: tg_angle ≈ 0.02887 and
            // layer 10 turns about −16.78°.
            double tg_angle = h * Math.Tan(beta) / (10 * dp);
            int div = x1.Length;

            for (double m = 0; m < N; m++)
            {
                // posición del diente
                double th = m * 360 / N;

                // Caras laterales
                for (int i = 0; i < div; i++)
                {
                    for (int j = 0; j < 11; j++)
                    {
                        var v = Rotate(x1[i], y1[i], th + Math.Asin(-j * tg_angle) * 180 / pi);
                        vertices[j].Add(new Vector3((float)v[0], (float)v[1], (float)((10 - j) * h / 10)));
                    }
                }
                for (int i = 0; i < div; i++)
                {
                    for (int j = 0; j < 11; j++)
                    {
                        var v = Rotate(x2[i], y2[i], th + Math.Asin(-j * tg_angle) * 180 / pi);
                        vertices[j].Add(new Vector3((float)v[0], (float)v[1], (float)((10 - j) * h / 10)));
                    }
                }
            }

            // Centres of the cap fans, on the axis at the heights of layers 10 and 0.
            bottom_center = new Vector3(0, 0, 0);
            top_center = new Vector3(0, 0, (float)h);

        }

        /// <summary>
        /// Counter-clockwise rotation of (x, y) by th degrees about the origin.
        /// </summary>
        private double[] Rotate(double x, double y, double th)
        {
            double[] res = new double[2];
            res[0] = x * Math.Cos(th * pi / 180.0) - y * Math.Sin(th * pi / 180.0);
            res[1] = x * Math.Sin(th * pi / 180.0) + y * Math.Cos(th * pi / 180.0);
            return res;
        }

        /// <summary>
        /// Involute of the circle of radius db/2, whose radius at t is db/2·sqrt(1 + t²).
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
            GL.Begin(BeginMode.Triangles);

            // Caras y bordes laterales del diente
            int size = vertices[0].Count;

            // For each outline edge from i to i + 1, draws one top-cap triangle, ten band quads as
            // two triangles each, and one bottom-cap triangle.
            for (int i = 0; i < size; ++i)
            {
                // Cara de arriba a(i) y a(i+1)
                GL.Normal3(Vector3.Normalize(Vector3.Cross(vertices[0][i] - top_center, vertices[0][(i + 1) % size] - top_center)));
                GL.Vertex3(vertices[0][(i + 1) % size]);
                GL.Vertex3(top_center);
                GL.Vertex3(vertices[0][i]);

                // Cuerpo del diente
                for (int j = 0; j < 10; j++)
                {
                    GL.Normal3(Vector3.Normalize(Vector3.Cross(vertices[j + 1][i] - vertices[j][i], vertices[j + 1][(i + 1) % size] - vertices[j][i])));
                    GL.Vertex3(vertices[j + 1][(i + 1) % size]);
                    GL.Vertex3(vertices[j][i]);
                    GL.Vertex3(vertices[j + 1][i]);

                    GL.Normal3(Vector3.Normalize(Vector3.Cross(vertices[j][(i + 1) % size] - vertices[j + 1][(i + 1) % size], vertices[j][i] - vertices[j + 1][(i + 1) % size])));
                    GL.Vertex3(vertices[j][i]);
                    GL.Vertex3(vertices[j + 1][(i + 1) % size]);
                    GL.Vertex3(vertices[j][(i + 1) % size]);
                }

                // Cara de abajo a(i) y a(i+1)
                GL.Normal3(Vector3.Normalize(Vector3.Cross(vertices[10][(i + 1) % size] - bottom_center, vertices[10][i] - bottom_center)));
                // Cross-product operands are swapped relative to the top cap so this normal faces
                // the opposite way.
                GL.Vertex3(vertices[10][(i + 1) % size]);
                GL.Vertex3(bottom_center);
                GL.Vertex3(vertices[10][i]);
            }
            GL.End();
            GL.PopMatrix();
        }
    }
}
