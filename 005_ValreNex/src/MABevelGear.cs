/*
 * Builds a triangle mesh of a bevel gear and draws it with immediate-mode OpenGL. The constructor
 * turns pitch, tooth count, pressure angle, cone angle and face length into tooth sizes.
 * InitializeToothProfile then computes one tooth outline in the plane and bends it onto the cone.
 * InitializeVertices copies that outline around the gear into three bottom rings and three top
 * rings of equal length. Draw stitches neighbouring rings into triangles, wrapping indices so the
 * last point joins the first; it reads the rings as they stand and does not rebuild them.
 */
using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MABevelGear : MAShape
    {
        /// <summary>
        /// Three rings each. Index 0 is the tooth outline, 1 a circle at radius s (r·s on top), and
        /// 2 the bore circle at radius di/2. Every list holds 12 points per tooth in the same
        /// angular order, and Draw depends on that.
        /// </summary>
        private List<Vector3>[] top, bottom;

        #region Gera las transformaciones del engrane cónico
        /// <summary>
        /// Tooth count divided by cos(delta), used in place of N for the diameters and the angular
        /// tooth width; for example N = 20 and a 30° cone give about 23.09.
        /// </summary>
        private double N_;
        /// <summary>
        /// a and b are 1/P and 1.25/P and c is their difference; dp, db, da and dd are diameters
        /// derived from them in the constructor.
        /// </summary>
        protected double a;
        protected double b;
        protected double c;
        /// <summary>
        /// Height of top rings 1 and 2, exposed as Thickness.
        /// </summary>
        protected double z0;
        /// <summary>
        /// Factor applied to x and y of every top-ring point; it is 1 when the cone angle is zero.
        /// </summary>
        protected double r;
        /// <summary>
        /// Set in InitializeToothProfile to dp·cos(delta)/2 − 2b·cos(delta); this is the radius of
        /// bottom ring 1.
        /// </summary>
        protected double s;
        protected double da;
        protected double dp;
        protected double db;
        protected double dd;
        /// <summary>
        /// Involute function of phi in degrees, tan(phi) − phi, which is about 0.854 for phi = 20.
        /// </summary>
        protected double alpha;

        /// <summary>
        /// One flank (1) and its mirror (2), six points each. They start in the plane and end
        /// mapped onto the cone by InitializeToothProfile.
        /// </summary>
        private double[] x1;
        private double[] y1;
        private double[] z1;
        private double[] x2;
        private double[] y2;
        private double[] z2;
        #endregion

        #region Campos perfil del engrane
        public double P { get; }
        public double N { get; }
        public double phi { get; }
        public double f { get; }
        public double delta { get; } // ángulo del diente
        public double di { get; } // internal diameter
        #endregion

        #region pi
        private const double pi = Math.PI;
        #endregion

        #region Propiedades derivadas
        public double Thickness
        {
            get { return z0; }
        }

        public double Dedendum
        {
            get { return b; }
        }

        public double Addendum
        {
            get { return a; }
        }

        /// <summary>
        /// Uses N rather than N_, so this equals dp only when the cone angle is zero.
        /// </summary>
        public double PitchDiameter
        {
            get { return N / P; }
        }
        #endregion

        /// <summary>
        /// Order matters: the derived sizes must exist before InitializeToothProfile runs, and that
        /// method must fill x1 to z2 and s before InitializeVertices reads them. delta is stored in
        /// radians, while phi stays in degrees.
        /// </summary>
        public MABevelGear(double diametrical_pitch, double no_of_teeth, double pressure_angle, double semi_cone_angle, double face_length, double internal_diameter = 0)
        {
            delta = semi_cone_angle * pi / 180;
            di = internal_diameter;

            P = diametrical_pitch;
            N = no_of_teeth;
            N_ = N / Math.Cos(delta);
            phi = pressure_angle;
            f = face_length;

            // Calcular parámetros que determinan la forma del engrane
            a = 1 / P;
            // Example P = 10, N = 20, delta = 0: a = 0.1, b = 0.125, c = 0.025, dp = 2, da = 2.2,
            // dd = 1.75; with phi = 20, db ≈ 1.879.
            b = 1.25 / P;
            c = b - a;
            dp = N_ / P;
            db = dp * Math.Cos(phi * pi / 180.0);
            da = dp + 2 * a;
            dd = dp - 2 * b;

            // sqrt(dp² − db²)/db equals tan(phi) because db = dp·cos(phi).
            alpha = Math.Sqrt(dp * dp - db * db) / db * 180 / pi - phi;

            // The top end is smaller in diameter by 2f·tan(delta). For f = 0.5, delta = 30° and dp
            // ≈ 2.309: r = 1 − 0.577/2.309 ≈ 0.75.
            r = 1 - 2 * f * Math.Tan(delta) / dp;

            // Axial face length plus the rise that the 2b radial offset gains over the shrink 1 −
            // r.
            z0 = f * Math.Cos(delta) + 2 * b * Math.Sin(delta) * (1 - r);



            // Inicializar perfil del diente
            InitializeToothProfile();

            // Inicializar vertices del engrane
            InitializeVertices();
        }

        /// <summary>
        /// Computes a root point and five involute points of one flank, turns them so the tooth is
        /// centred on the X axis, mirrors them for the other flank, then maps both flanks onto the
        /// cone.
        /// </summary>
        private void InitializeToothProfile()
        {
            // Perfil del diente
            double theta_a = (Math.Sqrt(da * da - db * db)) / db;
            // Involute radius at parameter t is db/2·sqrt(1 + t²), so these give t at the tip and
            // root circles. When the root lies inside the base circle the flank starts at t = 0;
            // in the example dd = 1.75 < db.
            double theta_d;
            if (dd > db)
                theta_d = (Math.Sqrt(dd * dd - db * db)) / db;
            else
                theta_d = 0.0;

            double[] theta = new double[5];
            double tmp, tmp2;

            // Five parameters spaced evenly from root to tip; with theta_d = 0 and theta_a ≈
            // 0.6085 the step is about 0.152.
            for (int i = 0; i < 5; i++)
                theta[i] = i * (theta_a - theta_d) / 4.0 + theta_d;

            // pitch or tooth thickness (arco tramado en el plano pitch diameter)
            s = dp * Math.Cos(delta) / 2 - 2 * b * Math.Cos(delta);

            // vectores columnas: (x1,y1,z1) lado derecho; (x2,y2,z2) lado izquierdo
            x1 = new double[6];
            x2 = new double[6];
            y1 = new double[6];
            y2 = new double[6];
            z1 = new double[6];
            z2 = new double[6];

            x1[0] = dd / 2.0;   // inicio del perfil (root circle)
            y1[0] = 0.0;

            // leer evolutes
            for (int i=1;i<6;i++)
            {
                x1[i] = inv_x(theta[i - 1]);
                y1[i] = inv_y(theta[i - 1]);
            }

            // contruimos el diente completo, añadiendo simetrías alrededor del eje 0X
            for (int i=0;i<6;i++)
            {
                // The pitch-circle point has polar angle alpha, so this puts it at −360/(4·N_)
                // degrees and its mirror at +. For N_ = 20 and phi = 20 the turn is about −5.354°.
                var t = Rotate(x1[i], y1[i], -(360.0 / (4.0 * N_) + alpha));
                x1[i] = t[0];
                y1[i] = t[1];
                // Mirrors across X in reverse order, so x1 runs root to tip and x2 tip to root,
                // and the 12 points of a tooth trace one continuous outline.
                x2[6 - i - 1] = x1[i];
                y2[6 - i - 1] = -y1[i];
            }

            // cálculos auxiliares para construir vertices finalmente
            for(int i=0;i<6;i++)
            {
                // lado derecho
                tmp = Math.Sqrt(x1[i] * x1[i] + y1[i] * y1[i]);
                // The polar angle is divided by cos(delta) and the radius multiplied by it, while
                // z takes radius·sin(delta); with delta = 0 the points are unchanged and z is 0.
                tmp2 = Math.Atan2(y1[i], x1[i]);
                x1[i] = tmp * Math.Cos(delta) * Math.Cos(tmp2 / Math.Cos(delta));
                y1[i] = tmp * Math.Cos(delta) * Math.Sin(tmp2 / Math.Cos(delta));
                z1[i] = tmp * Math.Sin(delta);

                // lado izquierdo
                tmp = Math.Sqrt(x2[i] * x2[i] + y2[i] * y2[i]);
                tmp2 = Math.Atan2(y2[i], x2[i]);
                x2[i] = tmp * Math.Cos(delta) * Math.Cos(tmp2 / Math.Cos(delta));
                y2[i] = tmp * Math.Cos(delta) * Math.Sin(tmp2 / Math.Cos(delta));
                z2[i] = tmp * Math.Sin(delta);
            }

        }

        /// <summary>
        /// Inicializa los vertciess del engrane cónico, formando el cuerpo y los bordes
        /// </summary>
        public void InitializeVertices()
        {
            // Cuerpo del diente
            top = new List<Vector3>[3] { new List<Vector3>(), new List<Vector3>(), new List<Vector3>() };
            bottom = new List<Vector3>[3] { new List<Vector3>(), new List<Vector3>(), new List<Vector3>() };

            // número de vertices en círculo completo
            int div = x1.Length;

            // Tooth m is the profile turned by m·360/N degrees; this spacing uses N, while the
            // tooth width used N_.
            for (double m = 0; m < N; m++)
            {
                // posición del diente
                double th = m * 360 / N;

                // Caras laterales
                for (int i = 0; i < div; i++)
                {
                    var v = Rotate(x1[i], y1[i], th);
                    // Both rings subtract the same (dp/2 − 2b)·sin(delta), so the height between
                    // them depends only on r, z and f/cos(delta).
                    bottom[0].Add(new Vector3((float)v[0], (float)v[1], (float)(z1[i] - (dp / 2 - 2 * b) * Math.Sin(delta))));
                    // The top point is the bottom one scaled by r in x and y and lifted to r·z +
                    // f/cos(delta).
                    top[0].Add(new Vector3((float)(v[0] * r), (float)(v[1] * r), (float)(r * z1[i] + f / Math.Cos(delta) - (dp / 2 - 2 * b) * Math.Sin(delta))));
                }
                for (int i = 0; i < div; i++)
                {
                    var v = Rotate(x2[i], y2[i], th);
                    bottom[0].Add(new Vector3((float)v[0], (float)v[1], (float)(z2[i] - (dp / 2 - 2 * b) * Math.Sin(delta))));
                    top[0].Add(new Vector3((float)(v[0] * r), (float)(v[1] * r), (float)(r * z2[i] + f / Math.Cos(delta) - (dp / 2 - 2 * b) * Math.Sin(delta))));
                }
            }

            // Macizo interior
            foreach (Vector3 tmp1 in top[0])
            {
                // Keeps only the polar angle of each outline point, placing rings 1 and 2 at fixed
                // radii r·s and di/2 and height z0, so index i in every ring lies on the same ray.
                top[1].Add(new Vector3((float)(r * s * Math.Cos(Math.Atan2(tmp1.Y, tmp1.X))), (float)(r * s * Math.Sin(Math.Atan2(tmp1.Y, tmp1.X))), (float)z0));
                top[2].Add(new Vector3((float)(di * Math.Cos(Math.Atan2(tmp1.Y, tmp1.X)) / 2), (float)(di * Math.Sin(Math.Atan2(tmp1.Y, tmp1.X)) / 2), (float)z0));
            }
            foreach (Vector3 tmp1 in bottom[0])
            {
                // Bottom counterparts sit at z = 0, and ring 1 uses radius s instead of r·s.
                bottom[1].Add(new Vector3((float)(s * Math.Cos(Math.Atan2(tmp1.Y, tmp1.X))), (float)(s * Math.Sin(Math.Atan2(tmp1.Y, tmp1.X))), (float)0));
                bottom[2].Add(new Vector3((float)(di * Math.Cos(Math.Atan2(tmp1.Y, tmp1.X)) / 2), (float)(di * Math.Sin(Math.Atan2(tmp1.Y, tmp1.X)) / 2), (float)0));
            }
        }

        /// <summary>
        /// Rotar un punto (x,y) un ángulo th (grados) alrededor del origen
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="th">ángulo (grados)</param>
        /// <returns></returns>
        private double[] Rotate(double x, double y, double th)
        {
            // Counter-clockwise rotation by th degrees; for example, (1, 0, 90) gives about (0,
            // 1).
            double[] res = new double[2];
            res[0] = x * Math.Cos(th * pi / 180.0) - y * Math.Sin(th * pi / 180.0);
            res[1] = x * Math.Sin(th * pi / 180.0) + y * Math.Cos(th * pi / 180.0);
            return res;
        }

        /// <summary>
        /// Posición x de un punto de la evolute
        /// </summary>
        /// <param name="t">ángulo</param>
        /// <returns>posición x</returns>
        private double inv_x(double t)
        {
            // Involute of the circle of radius db/2 at roll parameter t; t = 0 gives (db/2, 0).
            return db * 0.5 * (Math.Cos(t) + t * Math.Sin(t));
        }

        /// <summary>
        /// Posición y de un punto de la evolute
        /// </summary>
        /// <param name="t">ángulo</param>
        /// <returns>posición y</returns>
        private double inv_y(double t)
        {
            return db * 0.5 * (Math.Sin(t) - t * Math.Cos(t));
        }

        public override void Draw()
        {
            GL.PushMatrix();

            // For each index i, joins point i and i + 1 of two rings as a quad made of two
            // triangles. Since the count is taken from top[0], the other five lists must be at
            // least as long.
            GL.Begin(BeginMode.Triangles);

            // Triangulos del cuerpo de los dientes
            for (int i = 0, l = top[0].Count; i < l; i++)
            {
                // Lateral derecho
                GL.Normal3(Vector3.Normalize(Vector3.Cross(top[0][i] - top[1][i], top[0][(i + 1) % l] - top[1][i])));
                // Top face, first the band from the outline to ring 1, then ring 1 to the bore
                // ring.
                GL.Vertex3(top[0][(i + 1) % l]);
                GL.Vertex3(top[1][i]);
                GL.Vertex3(top[0][i]);

                GL.Normal3(Vector3.Normalize(Vector3.Cross(top[1][(i + 1) % l] - top[0][(i + 1) % l], top[1][i] - top[0][(i + 1) % l])));
                GL.Vertex3(top[1][i]);
                GL.Vertex3(top[0][(i + 1) % l]);
                GL.Vertex3(top[1][(i + 1) % l]);

                // Lateral izquierdo
                GL.Normal3(Vector3.Normalize(Vector3.Cross(top[1][i] - top[2][i], top[1][(i + 1) % l] - top[2][i])));
                GL.Vertex3(top[1][(i + 1) % l]);
                GL.Vertex3(top[2][i]);
                GL.Vertex3(top[1][i]);

                GL.Normal3(Vector3.Normalize(Vector3.Cross(top[2][(i + 1) % l] - top[1][(i + 1) % l], top[2][i] - top[1][(i + 1) % l])));
                GL.Vertex3(top[2][i]);
                GL.Vertex3(top[1][(i + 1) % l]);
                GL.Vertex3(top[2][(i + 1) % l]);

                // Caras verticales arriba
                GL.Normal3(Vector3.Normalize(Vector3.Cross(bottom[0][i] - top[0][i], bottom[0][(i + 1) % l] - top[0][i])));
                // Tooth walls between the bottom and top outlines.
                GL.Vertex3(bottom[0][(i + 1) % l]);
                GL.Vertex3(top[0][i]);
                GL.Vertex3(bottom[0][i]);

                GL.Normal3(Vector3.Normalize(Vector3.Cross(top[0][(i + 1) % l] - bottom[0][(i + 1) % l], top[0][i] - bottom[0][(i + 1) % l])));
                GL.Vertex3(top[0][i]);
                GL.Vertex3(bottom[0][(i + 1) % l]);
                GL.Vertex3(top[0][(i + 1) % l]);
                // Caras verticales abajo
                GL.Normal3(-Vector3.Normalize(Vector3.Cross(bottom[2][i] - top[2][i], bottom[2][(i + 1) % l] - top[2][i])));
                // Bore wall; the normals are negated so they point the other way from the raw
                // cross product.
                GL.Vertex3(bottom[2][(i + 1) % l]);
                GL.Vertex3(top[2][i]);
                GL.Vertex3(bottom[2][i]);

                GL.Normal3(-Vector3.Normalize(Vector3.Cross(top[2][(i + 1) % l] - bottom[2][(i + 1) % l], top[2][i] - bottom[2][(i + 1) % l])));
                GL.Vertex3(top[2][i]);
                GL.Vertex3(bottom[2][(i + 1) % l]);
                GL.Vertex3(top[2][(i + 1) % l]);

                // Caras de los lados
                GL.Normal3(-Vector3.Normalize(Vector3.Cross(bottom[0][i] - bottom[1][i], bottom[0][(i + 1) % l] - bottom[1][i])));
                // Bottom face built like the top face, but with negated normals.
                GL.Vertex3(bottom[0][(i + 1) % l]);
                GL.Vertex3(bottom[1][i]);
                GL.Vertex3(bottom[0][i]);

                GL.Normal3(-Vector3.Normalize(Vector3.Cross(bottom[1][(i + 1) % l] - bottom[0][(i + 1) % l], bottom[1][i] - bottom[0][(i + 1) % l])));
                GL.Vertex3(bottom[1][i]);
                GL.Vertex3(bottom[0][(i + 1) % l]);
                GL.Vertex3(bottom[1][(i + 1) % l]);

                GL.Normal3(-Vector3.Normalize(Vector3.Cross(bottom[1][i] - bottom[2][i], bottom[1][(i + 1) % l] - bottom[2][i])));
                GL.Vertex3(bottom[1][(i + 1) % l]);
                GL.Vertex3(bottom[2][i]);
                GL.Vertex3(bottom[1][i]);

                GL.Normal3(-Vector3.Normalize(Vector3.Cross(bottom[2][(i + 1) % l] - bottom[1][(i + 1) % l], bottom[2][i] - bottom[1][(i + 1) % l])));
                GL.Vertex3(bottom[2][i]);
                GL.Vertex3(bottom[1][(i + 1) % l]);
                GL.Vertex3(bottom[2][(i + 1) % l]);
            }
            GL.End();
            GL.PopMatrix();
        }
    }
}
