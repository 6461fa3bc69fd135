/*
 * Models a four-bar linkage whose coupler point B also drives a rod BC to a point C on the ground
 * line, and draws its position, velocity, acceleration and static-force diagrams on four ZedGraph
 * controls. UpdateMechanism solves th3, th4 and th5 from th2 and the lengths. It then calls
 * CalculatePositionVectors and CalculateVelocityVectors, and the second ends by calling
 * CalculateAccelerationVectors, so each step reads the angles and rates left by the one before.
 * The three polygon methods write into the same Vector fields (VectorA, VectorB, VectorC,
 * VectorO2), so those fields hold whatever the last method stored. CalculateSFAVectors rebuilds
 * the positions first and chains force triangles link by link. UpdateSFADiagrams has to run after
 * it, because it plots those triangles and sums the crank torques from them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZedGraph;



namespace VectorDiagramsV2
{
    public class FourBarQuickReturn
    {
        #region Properties
        /// <summary>
        /// length1 to length4 are the crank O1A, the coupler AB, the rocker O2B and the ground
        /// O1O2, in the way CalculatePositionVectors places them: A = length1 at th2 from O1, and
        /// O2 = (length4, 0).
        /// </summary>
        protected double length1;

        public double Length1
        {
            get { return length1; }
            set { length1 = value; }
        }
        protected double length2;

        public double Length2
        {
            get { return length2; }
            set { length2 = value; }
        }
        protected double length3;

        public double Length3
        {
            get { return length3; }
            set { length3 = value; }
        }
        protected double length4;

        public double Length4
        {
            get { return length4; }
            set { length4 = value; }
        }
        /// <summary>
        /// Length of the rod BC. C is placed at this distance from B at angle th5.
        /// </summary>
        protected double length5;

        public double Length5
        {
            get { return length5; }
            set { length5 = value; }
        }
        /// <summary>
        /// Written only by UpdateMechanism as the larger root of the slider quadratic, and read
        /// back only in that method's reach check. The drawing of C uses th5 instead.
        /// </summary>
        protected double length6;

        public double Length6
        {
            get { return length6; }
            set { length6 = value; }
        }

        /// <summary>
        /// K, A, B and C are the coefficients of A t² + B t + C = 0 with t = tan(th4/2). They are
        /// rebuilt from th2 and the lengths on every UpdateMechanism call, and K gathers the terms
        /// that depend only on the lengths.
        /// </summary>
        protected double K;
        protected double A;
        protected double B;
        protected double C;
        /// <summary>
        /// Coefficients of x² + C1 x + C2 = 0, where x is C's offset from O2 along the ground line.
        /// They come from |C − B| = length5 with B = length3·(cos th4, sin th4) measured from O2.
        /// </summary>
        protected double C1;
        protected double C2;

        /// <summary>
        /// Discriminant B² − 4AC of the th4 quadratic. A negative value means the loop cannot close
        /// at this th2.
        /// </summary>
        protected double check2;
        protected double Root2;

        /// <summary>
        /// Crank angle in radians, measured from the ground line O1→O2 (the +x axis). It is the
        /// input that drives every other angle.
        /// </summary>
        protected double th2;

        public double Th2
        {
            get { return th2; }
            set { th2 = value; }
        }
        /// <summary>
        /// Coupler angle from Atan2, wrapped into [0, 2π).
        /// </summary>
        protected double th3;

        public double Th3
        {
            get { return th3; }
            set { th3 = value; }
        }
        /// <summary>
        /// Rocker angle, placed in [0, π) for a non-negative root and in (π, 2π) for a negative
        /// one.
        /// </summary>
        protected double th4;

        public double Th4
        {
            get { return th4; }
            set { th4 = value; }
        }

        /// <summary>
        /// Rod angle from Asin, so it lies in [0, π/2] or [3π/2, 2π), and C always sits at or to
        /// the right of B.
        /// </summary>
        protected double th5;

        public double Th5
        {
            get { return th5; }
            set { th5 = value; }
        }
        /// <summary>
        /// Magnitude |bc| / length5 from the velocity polygon, so it is never negative.
        /// </summary>
        protected double omega5;

        public double Omega5
        {
            get { return omega5; }
            set { omega5 = value; }
        }
        /// <summary>
        /// Input crank rate. Its sign flips the crank velocity vector and therefore the whole
        /// velocity polygon.
        /// </summary>
        protected double omega2;

        public double Omega2
        {
            get { return omega2; }
            set { omega2 = value; }
        }
        /// <summary>
        /// omega3 and omega4 are segment lengths divided by link lengths, so only their magnitudes
        /// are kept.
        /// </summary>
        protected double omega3;

        public double Omega3
        {
            get { return omega3; }
            set { omega3 = value; }
        }
        protected double omega4;

        public double Omega4
        {
            get { return omega4; }
            set { omega4 = value; }
        }

        /// <summary>
        /// Set through the Alpha5 property as |b''c| / length5.
        /// </summary>
        protected double alpha5;

        public double Alpha5
        {
            get { return alpha5; }
            set { alpha5 = value; }
        }
        /// <summary>
        /// Input crank angular acceleration. Its sign also chooses the branch for the arrow angle
        /// th3a.
        /// </summary>
        protected double alpha2;

        public double Alpha2
        {
            get { return alpha2; }
            set { alpha2 = value; }
        }
        /// <summary>
        /// alpha3 and alpha4 are magnitudes taken from the acceleration polygon.
        /// </summary>
        protected double alpha3;

        public double Alpha3
        {
            get { return alpha3; }
            set { alpha3 = value; }
        }
        protected double alpha4;

        public double Alpha4
        {
            get { return alpha4; }
            set { alpha4 = value; }
        }


        public double VelA;
        /// <summary>
        /// Lengths of velocity polygon sides, assigned by CalculateVelocityVectors.
        /// </summary>
        public double VelB;
        public double VelBA;
        public double VelC;
        public double VelCB;



        /// <summary>
        /// Force1 to Force5 are the magnitudes of the external loads applied at E, F, G, H and C.
        /// Force1 alone enters torque1 directly, and the rest are handed to the force triangles.
        /// </summary>
        private double force1;

        public double Force1
        {
            get { return force1; }
            set { force1 = value; }
        }
        private double force2;

        public double Force2
        {
            get { return force2; }
            set { force2 = value; }
        }
        private double force3;

        public double Force3
        {
            get { return force3; }
            set { force3 = value; }
        }
        private double force4;

        public double Force4
        {
            get { return force4; }
            set { force4 = value; }
        }
        private double force5;

        public double Force5
        {
            get { return force5; }
            set { force5 = value; }
        }
        /// <summary>
        /// Sum of torque1 to torque5, written only by UpdateSFADiagrams.
        /// </summary>
        private double torque;

        public double Torque
        {
            get { return torque; }
            set { torque = value; }
        }

        /// <summary>
        /// fth1 to fth5 are the load directions in radians. distance1 to distance4 place E, F, G
        /// and H along the crank from O1, the coupler from A, the rocker from O2 and the rod from
        /// B.
        /// </summary>
        public double fth1;
        public double fth2;
        public double fth3;
        public double fth4;
        public double fth5;
        public double distance1;
        public double distance2;
        public double distance3;
        public double distance4;
        public double distance5;

        /// <summary>
        /// Lengths of acceleration polygon sides, assigned by CalculateAccelerationVectors.
        /// </summary>
        public double AccelA;
        public double AccelBA;
        public double AccelB;
        public double AccelCB;
        public double AccelC;



        #endregion Properties
        #region Variables

        private ZedGraphControl zgPosition;
        private ZedGraphControl zgVelocity;
        private ZedGraphControl zgAccel;
        private ZedGraphControl zgSFA;

        /// <summary>
        /// These points are shared by the position, velocity and acceleration routines. Each
        /// routine overwrites them, so a later method cannot rely on them holding positions unless
        /// CalculatePositionVectors has just run.
        /// </summary>
        private Vector VectorO1;
        private Vector VectorO2;
        private Vector VectorA;
        private Vector VectorB;
        private Vector VectorC;
        private Vector VectorBA;

        private Vector VectorO1A;
        private Vector VectorAB;
        private Vector VectorO2B;
        private Vector VectorBC;
        private Vector VectorO3C;

        /// <summary>
        /// Intermediate acceleration polygon points: Vector_O1 is the crank's normal term a',
        /// Vector_B is the rocker's normal term b', and Vector_B1 is b plus the rod's normal term.
        /// </summary>
        private Vector Vector_O1;
        private Vector VectorO1_O1;
        private Vector Vector_O1A;

        private Vector Vector_B1;
        private Vector Vector_B;
        private Vector VectorB_B1;
        private Vector VectorO2_B;


        private Vector VectorA_A;
        private Vector Vector_A;
        private Vector VectorO3;
        private Vector Vector_O2;
        private Vector VectorO2_O2;
        private Vector Vector_O2B;


        /// <summary>
        /// Points of the static force analysis: the load points E to H and, in the underscored
        /// ones, the far ends of the load segments.
        /// </summary>
        private Vector VectorE;
        private Vector VectorF;
        private Vector VectorG;
        private Vector VectorH;
        private Vector VectorI;

        private Vector Vector_E;
        private Vector Vector_F;
        private Vector Vector_G;
        private Vector Vector_H;
        private Vector Vector_I;
        private Vector VectorO1E;
        private Vector VectorO2G;

        private List<Vector> listPos;
        private List<Vector> listVel;
        private List<Vector> listAccel;

        private Graph Position;
        private Graph Velocity;
        private Graph Arrow;
        private Graph Acceleration;

        /// <summary>
        /// lineSeg holds the velocity polygon sides. lineSeg1 holds the five main acceleration
        /// sides and lineSeg2 all acceleration segments. arrow1 and arrow2 keep the velocity and
        /// acceleration arrow lists for callers.
        /// </summary>
        private List<LineSegment> lineSeg;

        private List<LineSegment> lineSeg1;
        private List<LineSegment> lineSeg2;
        private List<Arrow> arrow1;
        private List<Arrow> arrow2;

        private SFAGraph PositionSFA;

        /// <summary>
        /// Unit directions of the two lines whose crossing gives b. The acceleration routine
        /// replaces the values set by the velocity routine.
        /// </summary>
        public Vector VectorN1;
        public Vector VectorN2;


        public List<LineSegment> LineSeg
        {
            get { return lineSeg; }
            set { lineSeg = value; }
        }

        public List<LineSegment> LineSeg1
        {
            get { return lineSeg1; }
            set { lineSeg1 = value; }
        }

        public List<LineSegment> LineSeg2
        {
            get { return lineSeg2; }
            set { lineSeg2 = value; }
        }

        public List<Arrow> Arrow1
        {
            get { return arrow1; }
            set { arrow1 = value; }
        }

        public List<Arrow> Arrow2
        {
            get { return arrow2; }
            set { arrow2 = value; }
        }
        /// <summary>
        /// A loop counter kept as a field and shared by every label loop in the class. No method
        /// here calls another from inside such a loop.
        /// </summary>
        private int i = 0;
        /// <summary>
        /// Set true only in the general branch when the th4 discriminant is non-negative, and false
        /// when either quadratic has no real root. When the reach check fails it stays as it was,
        /// and so do all the vectors.
        /// </summary>
        private bool isMechanism = true;

        public bool IsMechanism
        {
            get { return isMechanism; }
            set { isMechanism = value; }
        }

        public double pi = Math.PI;

        /// <summary>
        /// Each array size matches the number of points labelled in it: 5 positions, 5 velocity
        /// points and 9 acceleration points.
        /// </summary>
        private TextObj[] txtPosition = new TextObj[5];
        public TextObj[] txtVel = new TextObj[5];
        public TextObj[] txtAccel = new TextObj[9];
        private TextObj[] txtForce = new TextObj[5];
        private TextObj[] SFAtxtPosition = new TextObj[27];
        private TextObj[] txtPositionSFA = new TextObj[5];
        private TextObj[] SubSFAtxtPosition = new TextObj[12];


        /// <summary>
        /// Built by CalculateSFAVectors and read by UpdateSFADiagrams, so the second method needs
        /// the first to have run.
        /// </summary>
        private StaticForceVectors Triangle2;
        private StaticForceVectors Triangle3;
        private StaticForceVectors Triangle4;
        private StaticForceVectors Triangle5;
        private StaticForceVectors SubTriangle1;
        private StaticForceVectors SubTriangle2;

        /// <summary>
        /// Passed once to the SFAGraph built in CalculatePositionVectors, which resets it to false
        /// right after.
        /// </summary>
        public bool clearPane = false;

        #endregion Variables
        private Color[] color = new Color[6];
        /// <summary>
        /// One free-body entry per link step. Each entry's vectors seed the next step, and
        /// UpdateSFADiagrams reads back entries 1 to 4.
        /// </summary>
        private StaticForceVectors[] FBDLink = new StaticForceVectors[5];
        /// <summary>
        /// Signed moments about O1 that UpdateSFADiagrams adds into torque.
        /// </summary>
        public double torque1;
        public double torque2;
        public double torque3;
        public double torque4;
        public double torque5;
        #region Constructor
        /// <summary>
        /// Sets default lengths, angles, rates, loads and load positions, then solves and draws
        /// once. The controls must be assigned before UpdateMechanism runs, because the drawing
        /// routines use them.
        /// </summary>
        public FourBarQuickReturn(ZedGraphControl _zgPosition, ZedGraphControl _zgVelocity,
            ZedGraphControl _zgAccel, ZedGraphControl _zgSFA)
        {
            length1 = 15.0; //r2
            length2 = 66.0; //r3
            length3 = 56.0; //r4
            length5 = 150; //r5
            length4 = 100.0; //r1
            th2 = pi / 3.0;
            omega2 = -10.5;
            alpha2 = -26;
            zgPosition = _zgPosition;
            zgVelocity = _zgVelocity;
            zgAccel = _zgAccel;
            zgSFA = _zgSFA;
            fth1 = 2 * pi / 3;
            fth2 = pi / 4;
            fth3 = pi / 5;
            fth4 = pi / 4;
            fth5 = pi;
            force1 = 14.14213;
            force2 = 14.14213;
            force3 = 14.14213;
            force4 = 14.14213;
            force5 = 10;
            distance1 = 5;
            distance2 = 15;
            distance3 = 25;
            distance4 = 50;
            distance5 = 0;
            // Any failure while solving or drawing is replaced by an ApplicationException with a
            // fixed message. The caught exception is not kept as the inner exception.
            try
            {
                UpdateMechanism();
            }
            catch
            {
                throw new ApplicationException("Something went wrong! Its better to close and open again");
            }
        }
        #endregion Constructor

        #region Methods
        #region Formatting Annotations
        /// <summary>
        /// Applies one shared style to a label: no border, optional fill, clipped to the chart
        /// area, anti-aliased, with the given alignment, weight and size.
        /// </summary>
        private void FormatAnnotations(TextObj annotation, float fontSize, bool isBold = true, bool isFilled = true,
            AlignH alignH = AlignH.Center, AlignV alignV = AlignV.Center)
        {
            annotation.FontSpec.Border.IsVisible = false;
            annotation.FontSpec.Fill.IsVisible = isFilled;
            annotation.IsClippedToChartRect = true;
            annotation.FontSpec.IsAntiAlias = true;
            annotation.Location.AlignH = alignH;
            annotation.Location.AlignV = alignV;
            annotation.FontSpec.IsBold = isBold;
            annotation.FontSpec.Size = fontSize;
        }
        #endregion Formatting Annotations
        #region Updates the Mechanism
        /// <summary>
        /// Solves the loop for th4 and th3, then the rod for th5, and draws only when both have
        /// real solutions and the reach check passes. With the defaults (15, 66, 56, 100, th2 =
        /// π/3) the result is th4 ≈ 2.232 rad and th3 ≈ 0.493 rad.
        /// </summary>
        public void UpdateMechanism()
        {
            // Worked defaults: K = (225 − 4356 + 3136 + 10000)/2 = 4502.5, A = 4502.5 − 330 − 5600
            // = −1427.5, B ≈ −1454.9 and C = 4502.5 − 1170 + 5600 = 8932.5.
            K = (length1 * length1 - length2 * length2 + length3 * length3 + length4 * length4) * 0.5;
            A = K - length1 * (length4 - length3) * Math.Cos(th2) - length3 * length4;
            B = -2 * length1 * length3 * Math.Sin(th2);
            C = K - length1 * (length4 + length3) * Math.Cos(th2) + length3 * length4;

            // With the defaults this is about 2.117e6 + 5.100e7 ≈ 5.312e7, so its root is ≈
            // 7288.4.
            check2 = (B * B - 4 * A * C);

            // For a parallelogram (crank equal to rocker, coupler equal to ground) the quadratic
            // is skipped. The coupler stays level (th3 = 0) and the rocker turns with the crank
            // (th4 = th2).
            if ((length1 == length3) && (length2 == length4))
            {
                th3 = 0; th4 = th2;
                C1 = -2 * length3 * Math.Cos(th4);
                C2 = length3 * length3 - length5 * length5;
                if ((C1 * C1 - 4 * C2) >= 0)
                {
                    // In this branch length4 is added, so the value counts from O1 rather than
                    // from O2.
                    length6 = (-C1 + Math.Sqrt(C1 * C1 - 4 * C2)) * 0.5 + length4;
                    // Setting C.y = B.y + length5·sin th5 to zero, with B.y = length3·sin th4,
                    // keeps C on the ground line.
                    th5 = Math.Asin(-length3 * Math.Sin(th4) / length5);
                    if (th5 < 0) th5 += 2 * pi;
                    // The rod and rocker can reach at most length3 + length5 from O2. When length6
                    // is beyond that, nothing is computed or drawn.
                    if (((length3 + length5) * (length3 + length5)) >= (length6 * length6))
                    {
                        CalculatePositionVectors();
                        CalculateVelocityVectors();
                    }

                }
                else isMechanism = false;
            }
            else
            {
                if ((check2) >= 0)
                {
                    isMechanism = true;
                    // This repeats the outer test, so it always holds here.
                    if ((check2) >= 0)
                    {

                        // Takes the −√ branch of the quadratic, which selects one of the two
                        // assembly configurations. Defaults: (1454.9 − 7288.4)·0.5 / (−1427.5) ≈
                        // 2.043. When A is zero, this value is not used.
                        Root2 = (-B - Math.Sqrt(B * B - 4 * A * C)) * 0.5 / (A);
                        // When A is zero the quadratic drops to a linear equation, and this branch
                        // instead fixes th4 at π/2.
                        if (A != 0)
                        {
                            if (Root2 >= 0)
                            {
                                // 2·atan(Root2) lies in [0, π) for a non-negative root. Defaults:
                                // 2·atan(2.043) ≈ 2.232 rad (about 127.9°).
                                th4 = 2 * Math.Atan(Root2);
                                // Atan2 keeps the quadrant of B - A, so a coupler pointing into
                                // the left half-plane is reported as it is, then wrapped into
                                // [0, 2*pi).
                                th3 = Math.Atan2(length3 * Math.Sin(th4) - length1 * Math.Sin(th2),
                                            length4 + length3 * Math.Cos(th4) - length1 * Math.Cos(th2));
                                // Defaults: B − A ≈ (58.1, 31.2), so th3 ≈ 0.493 rad, and its
                                // length ≈ 66 confirms the loop closes.
                                if (th3 < 0) th3 = 2 * pi + th3;
                            }
                            else
                            {
                                // A negative root gives 2·atan in (−π, 0). Adding 2π moves th4
                                // into (π, 2π), which matches the range used in the other branch.
                                th4 = 2 * pi + 2 * Math.Atan(Root2);
                                th3 = Math.Atan2(length3 * Math.Sin(th4) - length1 * Math.Sin(th2),
                                            length4 + length3 * Math.Cos(th4) - length1 * Math.Cos(th2));
                                if (th3 < 0) th3 = 2 * pi + th3;
                            }
                        }
                        else
                        {//A==0
                            th4 = pi / 2;
                            th3 = Math.Atan2(length3 * Math.Sin(th4) - length1 * Math.Sin(th2),
                                            length4 + length3 * Math.Cos(th4) - length1 * Math.Cos(th2));
                            if (th3 < 0) th3 = 2 * pi + th3;
                        }
                    }
                    // Defaults: C1 = −112·cos th4 ≈ 68.7 and C2 = 3136 − 22500 = −19364.
                    C1 = -2 * length3 * Math.Cos(th4);
                    C2 = length3 * length3 - length5 * length5;
                    if ((C1 * C1 - 4 * C2) >= 0)
                    {
                        // The + root is taken, which is the larger offset x from O2. Defaults:
                        // (−68.7 + √82180)/2 ≈ 109.0, so C.x ≈ 100 + 109 = 209.
                        length6 = (-C1 + Math.Sqrt(C1 * C1 - 4 * C2)) * 0.5;
                        // Defaults: asin(−56·0.790/150) ≈ −0.299, which is then wrapped to ≈ 5.984
                        // rad.
                        th5 = Math.Asin(-length3 * Math.Sin(th4) / length5);
                        if (th5 < 0) th5 += 2 * pi;
                        if (((length3 + length5) * (length3 + length5)) >= (length6 * length6))
                        {
                            CalculatePositionVectors();
                            CalculateVelocityVectors();
                        }
                    }
                    else isMechanism = false;
                }
                else isMechanism = false;
            }

        }
        #endregion Update Mechanism

        #region Calculates the position vectors
        /// <summary>
        /// Rebuilds the linkage at its true positions: O1 at the origin, O2 at (length4, 0), then
        /// A, B and C from the solved angles. It redraws the position plot and sends the same
        /// segments to the force plot.
        /// </summary>
        public void CalculatePositionVectors()
        {
            VectorO1 = new Vector(0, 0);
            VectorO2 = new Vector(length4, 0);
            VectorA = new Vector(length1 * Math.Cos(th2), length1 * Math.Sin(th2));
            VectorBA = new Vector(
                 length2 * Math.Cos(th3), length2 * Math.Sin(th3));
            // B is reached through the coupler from A rather than from O2, so a loop that does not
            // close would show up as a rocker segment of the wrong length.
            VectorB = VectorA + VectorBA;
            VectorC = new Vector(VectorB.X + length5 * Math.Cos(th5), VectorB.Y + length5 * Math.Sin(th5));

            List<LineSegment> list = new List<LineSegment>();
            list.Add(new LineSegment(VectorO1, VectorA));
            list.Add(new LineSegment(VectorA, VectorB));
            list.Add(new LineSegment(VectorB, VectorO2));
            list.Add(new LineSegment(VectorB, VectorC));
            list.Add(new LineSegment(VectorO1, VectorO2));

            listPos = new List<Vector>();
            listPos.Add(VectorO1);
            listPos.Add(VectorA);
            listPos.Add(VectorB);
            listPos.Add(VectorO2);
            listPos.Add(VectorC);
            // Labels pair one-to-one with listPos. The B label also names B1 and the C label also
            // names O3, because those points coincide here.
            string[] _strVectorNames = new string[] { "O1", "A", "B,B1", "O2", "C,O3" };
            for (i = 0; i < listPos.Count; i++)
            {
                txtPosition[i] = new TextObj(_strVectorNames[i], listPos[i].X, listPos[i].Y);
                FormatAnnotations(txtPosition[i], 20.0f, true, false, AlignH.Left, AlignV.Top);
            }
            for (i = 0; i < listPos.Count; i++)
            {
                txtPositionSFA[i] = new TextObj(_strVectorNames[i], listPos[i].X, listPos[i].Y);
                FormatAnnotations(txtPositionSFA[i], 10.0f, true, false, AlignH.Left, AlignV.Top);
            }
            bool includeArrowPanel = true;
            // Position gets 20-point labels with the arrow panel. The force plot gets its own
            // 10-point copies of the same labels.
            Position = new Graph(list, zgPosition, txtPosition, includeArrowPanel);
            PositionSFA = new SFAGraph(list, zgSFA, txtPositionSFA, clearPane);
            clearPane = false; //set clearPane to false after the zgSFA is cleared and the first link is plotted
        }
        #endregion Calculates the position vectors
        #region Calculates the velocity vectors
        /// <summary>
        /// Builds the velocity polygon, with the pole o at the origin for every fixed pivot. Link
        /// rates come from side lengths divided by link lengths, so only magnitudes are kept. The
        /// method ends by computing accelerations, which rely on the omega3, omega4 and omega5 set
        /// here.
        /// </summary>
        public void CalculateVelocityVectors()
        {
            VectorO1 = new Vector(0, 0);
            // The crank velocity has magnitude length1·|omega2|, perpendicular to O1A, because
            // cos(1.5π + th2) = sin th2. Defaults: −157.5·(0.866, −0.5) = (−136.4, 78.75).
            VectorA = new Vector(length1 * omega2 * Math.Cos(1.5 * pi + th2), length1 * omega2 * Math.Sin(1.5 * pi + th2));
            VectorO1A = VectorA - VectorO1;

            VectorO2 = new Vector(0, 0);
            // N1 is perpendicular to the rocker, the direction of b's velocity about O2. N2 is
            // perpendicular to the coupler, the direction of b relative to a.
            VectorN1 = new Vector(Math.Cos(th4 - 0.5 * pi), Math.Sin(th4 - 0.5 * pi));
            VectorN2 = new Vector(Math.Cos(th3 + 0.5 * pi), Math.Sin(th3 + 0.5 * pi));

            Line l1 = new Line(VectorA, VectorN2);
            Line l2 = new Line(VectorO2, VectorN1);
            // b is the crossing of the line through a along N2 and the line through the pole along
            // N1. Both rates therefore follow from this single point.
            VectorB = Line.Intersection(l1, l2);


            VectorAB = VectorB - VectorA;
            VectorO2B = VectorB - VectorO2;


            LineSegment s1 = new LineSegment(VectorA, VectorO1);
            LineSegment s2 = new LineSegment(VectorB, VectorA);
            LineSegment s3 = new LineSegment(VectorB, VectorO2);
            VelBA = s2.length;
            VelB = s3.length;
            omega3 = s2.length / length2;
            // |ab| / length2.
            if (omega3 <= Math.Pow(10, -10)) omega3 = 0;//for numerical error reasons. the actual value of omega3 is a very small number (15-th power of 10^-18)
            // |o2b| / length3.
            omega4 = s3.length / length3;
            //part d
            VectorO2 = new Vector(0, 0);
            VectorO2B = VectorB - VectorO2;
            // This local declaration hides the VectorO3 field for the rest of the method. The
            // field itself is set only in the acceleration routine.
            Vector VectorO3 = new Vector(0, 0);
            // C moves only along the ground line, so its velocity lies on the horizontal line
            // through the pole.
            Vector VectorN3 = new Vector(1, 0);
            Vector VectorN4 = new Vector(Math.Cos(th5 + 0.5 * pi), Math.Sin(th5 + 0.5 * pi));
            Line l3 = new Line(VectorB, VectorN4);
            Line l4 = new Line(VectorO3, VectorN3);
            // c is where that horizontal line crosses the line through b perpendicular to the rod,
            // the direction of c relative to b.
            VectorC = Line.Intersection(l3, l4);
            //SFA
            VectorBC = VectorC - VectorB;
            VectorO3C = VectorC - VectorO3;

            s3 = new LineSegment(VectorB, VectorO2);
            LineSegment s4 = new LineSegment(VectorC, VectorB);
            LineSegment s5 = new LineSegment(VectorC, VectorO3);
            omega5 = s4.length / length5;
            VelC = s5.length;
            VelCB = s4.length;

            lineSeg = new List<LineSegment>();
            lineSeg.Add(s1);
            lineSeg.Add(s2);
            lineSeg.Add(s3);
            lineSeg.Add(s4);
            lineSeg.Add(s5);

            listVel = new List<Vector>();
            listVel.Add(VectorO1);
            listVel.Add(VectorA);
            listVel.Add(VectorB);
            listVel.Add(VectorC);
            listVel.Add(VectorO2);
            // Labels pair with listVel in order. The first point gets an empty label, because the
            // last one already names the shared pole as "o1,o2,o3".
            string[] _strVectorNames = new string[] { "", "a", "b", "c", "o1,o2,o3" };
            for (i = 0; i < listVel.Count; i++)
            {
                txtVel[i] = new TextObj(_strVectorNames[i], listVel[i].X, listVel[i].Y);
                FormatAnnotations(txtVel[i], 20.0f, true, true, AlignH.Left, AlignV.Top);
            }
            bool includeArrowPanel = false;
            // The polygon sides go onto the velocity control without the arrow panel. A second
            // Graph then adds the arrows to the same control.
            Velocity = new Graph(lineSeg, zgVelocity, txtVel, includeArrowPanel);

            List<Arrow> list = new List<Arrow>();
            // Each angle passed to Arrow is the angle of the link, a quarter turn from the vector
            // it draws. For example, th2 is passed for the crank velocity, which lies
            // perpendicular to O1A.
            list.Add(new Arrow(VectorO1, VectorO1A, VectorA, s1.length, th2));
            list.Add(new Arrow(VectorA, VectorAB, VectorB, s2.length, th3));
            list.Add(new Arrow(VectorO2, VectorO2B, VectorB, s3.length, th4));
            list.Add(new Arrow(VectorB, VectorBC, VectorC, s4.length, th5));
            list.Add(new Arrow(VectorO3, VectorO3C, VectorC, s5.length, pi * 0.5));
            includeArrowPanel = true;
            this.Arrow = new Graph(list, zgVelocity, includeArrowPanel);

            // Kept so that callers can read the velocity arrows after drawing.
            arrow1 = list;


            // This must come last, because the acceleration polygon uses the omega3, omega4 and
            // omega5 just computed.
            CalculateAccelerationVectors();
        }
        #endregion Calculates the velocity vectors

        #region Calculates the acceleration vectors
        /// <summary>
        /// Builds the acceleration polygon about a pole at the origin. Each link's normal term,
        /// ω²·length pointing toward its pivot, is a known vector. The unknown tangential terms lie
        /// along lines perpendicular to the links, and their crossings give b and then c. Results
        /// are stored as magnitudes.
        /// </summary>
        public void CalculateAccelerationVectors()
        {
            //part a
            VectorO1 = new Vector(0, 0);
            VectorO2 = new Vector(0, 0);

            // Normal term a', pointing from A toward O1. Defaults: 10.5²·15 = 1653.75 along th2 +
            // π, which gives ≈ (−826.9, −1432.2).
            Vector_O1 = new Vector(omega2 * omega2 * length1 * Math.Cos(pi + th2), omega2 * omega2 * length1 * Math.Sin(pi + th2));
            VectorO1_O1 = Vector_O1 - VectorO1;

            // Tangential term along the crank's perpendicular. Defaults: −26·15 = −390 times
            // (0.866, −0.5), which gives ≈ (−337.7, 195).
            Vector_O1A = new Vector(alpha2 * length1 * Math.Cos(1.5 * pi + th2), alpha2 * length1 * Math.Sin(1.5 * pi + th2));

            //part b
            VectorA = Vector_O1 + Vector_O1A;
            VectorO1A = VectorO1_O1 + Vector_O1A;
            //part c
            Vector_B = new Vector(omega4 * omega4 * length3 * Math.Cos(pi + th4), omega4 * omega4 * length3 * Math.Sin(pi + th4));
            VectorO2_B = Vector_B - VectorO2;
            VectorN1 = new Vector(Math.Cos(1.5 * pi + th4), Math.Sin(1.5 * pi + th4));
            VectorN2 = new Vector(Math.Cos(th3 + 1.5 * pi), Math.Sin(th3 + 1.5 * pi));
            // This is the coupler's normal term, added to a to give a''.
            VectorA_A = new Vector(omega3 * omega3 * length2 * Math.Cos(pi + th3), omega3 * omega3 * length2 * Math.Sin(pi + th3));
            Vector_A = VectorA + VectorA_A;
            // b lies on the line through b' along the rocker's tangential direction and on the
            // line through a'' along the coupler's. Their crossing satisfies both relations.
            Line l1 = new Line(Vector_B, VectorN1);
            Line l2 = new Line(Vector_A, VectorN2);

            VectorB = Line.Intersection(l1, l2);

            VectorAB = VectorB - VectorA;
            VectorO2B = VectorB - VectorO2;

            //SFA
            LineSegment s1 = new LineSegment(Vector_O1, VectorO1);
            LineSegment s2 = new LineSegment(VectorA, Vector_O1);
            LineSegment s3 = new LineSegment(VectorA, VectorO1);
            LineSegment sm1 = new LineSegment(Vector_B, VectorO2);

            Vector vectorBB1 = VectorB - Vector_B;

            LineSegment s4 = new LineSegment(VectorB, Vector_B);
            LineSegment sm2 = new LineSegment(VectorB, VectorO2);
            LineSegment sm3 = new LineSegment(Vector_A, VectorA);
            LineSegment s5 = new LineSegment(VectorB, Vector_A);
            LineSegment s6 = new LineSegment(VectorB, VectorA);
            // alpha3 and alpha4 are the tangential lengths divided by the link lengths, so both
            // are magnitudes.
            alpha3 = s5.length / length2;
            alpha4 = s4.length / length3;
            if (alpha3 <= Math.Pow(10, -10)) alpha3 = 0;//numerical error reasons
            AccelBA = s6.length;
            AccelB = sm2.length;
            //3.d
            VectorO3 = new Vector(0, 0);
            // This rocker tangential term is added to b' and stored in VectorO2B. The polygon
            // itself takes b from the line crossing above.
            Vector_O2B = new Vector(alpha4 * length3 * Math.Cos(1.5 * pi + th4), alpha4 * length3 * Math.Sin(1.5 * pi + th4));
            VectorO2B = VectorO2_B + Vector_O2B;
            Vector VectorN3 = new Vector(1, 0);
            Vector VectorN4 = new Vector(Math.Cos(th5 + 0.5 * pi), Math.Sin(th5 + 0.5 * pi));
            // The rod's normal term ω5²·length5, added to b, gives b''.
            VectorB_B1 = new Vector(omega5 * omega5 * length5 * Math.Cos(pi + th5), omega5 * omega5 * length5 * Math.Sin(pi + th5));
            Vector_B1 = VectorB + VectorB_B1;
            // C's acceleration also lies along the ground line, so c is the crossing of that
            // horizontal with the line through b'' perpendicular to the rod.
            Line l3 = new Line(VectorO3, VectorN3);
            Line l4 = new Line(Vector_B1, VectorN4);
            VectorC = Line.Intersection(l3, l4);
            VectorBC = VectorC - VectorB;
            VectorO3C = VectorC - VectorO3;

            //SFA
            LineSegment sm4 = new LineSegment(Vector_B1, VectorO2);
            LineSegment s7 = new LineSegment(VectorB, Vector_B1);
            LineSegment s8 = new LineSegment(VectorC, VectorO3);
            LineSegment sm5 = new LineSegment(Vector_B1, VectorB);
            LineSegment s9 = new LineSegment(VectorC, Vector_B1);
            LineSegment s10 = new LineSegment(VectorC, VectorB);
            // s11 and s12 each join a point to itself, so they have zero length. They are kept
            // only so the lists and arrows include c and b.
            LineSegment s11 = new LineSegment(VectorC, VectorC);
            LineSegment s12 = new LineSegment(VectorB, VectorB);
            Alpha5 = s9.length / length5;
            AccelC = s8.length;
            AccelCB = s10.length;
            // lineSeg1 is the summary polygon: the total accelerations of a, b and c and the
            // relative ones ab and bc.
            lineSeg1 = new List<LineSegment>();
            lineSeg1.Add(s3);
            lineSeg1.Add(s6);
            lineSeg1.Add(sm2);
            lineSeg1.Add(s10);
            lineSeg1.Add(s8);
            lineSeg2 = new List<LineSegment>();
            lineSeg2.Add(s1);
            lineSeg2.Add(s2);
            lineSeg2.Add(s3);
            lineSeg2.Add(sm3);
            lineSeg2.Add(s5);
            lineSeg2.Add(s6);
            lineSeg2.Add(sm1);
            lineSeg2.Add(s4);
            lineSeg2.Add(sm2);
            lineSeg2.Add(sm5);
            lineSeg2.Add(s9);
            lineSeg2.Add(s10);
            lineSeg2.Add(s11);
            lineSeg2.Add(s12);
            lineSeg2.Add(s8);
            // These are the component sides (normal and tangential) drawn together with lineSeg1
            // in the Acceleration graph.
            List<LineSegment> accelerationList = new List<LineSegment>();
            accelerationList.Add(s1);
            accelerationList.Add(s2);
            accelerationList.Add(sm3);
            accelerationList.Add(s5);
            accelerationList.Add(s4);
            accelerationList.Add(sm1);
            accelerationList.Add(sm5);
            accelerationList.Add(s9);
            accelerationList.Add(s8);








            listAccel = new List<Vector>();
            listAccel.Add(VectorO1);
            listAccel.Add(Vector_O1);
            listAccel.Add(VectorA);
            listAccel.Add(Vector_A);
            listAccel.Add(VectorB);
            listAccel.Add(Vector_B);
            listAccel.Add(VectorO2);
            listAccel.Add(Vector_B1);
            listAccel.Add(VectorC);
            // Nine labels pair with the nine points of listAccel and fill txtAccel exactly. The
            // pole's label carries "o1,o2", so the first entry is empty.
            string[] _strVectorNames = new string[] { "", "a'", "a", "a''", "b", "b'", "o1,o2", "b''", "c" };
            for (i = 0; i < listAccel.Count; i++)
            {
                txtAccel[i] = new TextObj(_strVectorNames[i], listAccel[i].X, listAccel[i].Y);
                FormatAnnotations(txtAccel[i], 20.0f, true, true, AlignH.Left, AlignV.Top);
            }
            Acceleration = new Graph(lineSeg1, accelerationList, zgAccel, txtAccel);




            double th3a = 0;
            // Angle used for the arrow of a's total acceleration: the perpendicular of the crank,
            // turned by atan(tangential / normal). Defaults: alpha2 < 0, so atan(390/1653.75) ≈
            // 0.232 is subtracted.
            if (alpha2 >= 0) th3a = 1.5 * pi + th2 + Math.Atan(s2.length / s1.length);
            else th3a = 1.5 * pi + th2 - Math.Atan(s2.length / s1.length);

            double th4b = 0;
            if (alpha4 >= 0) th4b = 1.5 * pi + th4 + Math.Atan(s7.length / sm4.length);
            else th4b = 1.5 * pi + th4 - Math.Atan(s7.length / sm4.length);

            List<Arrow> list = new List<Arrow>();
            // As with the velocity arrows, most angles here are a quarter turn off the vector
            // drawn. Where no link angle applies, Atan2 of the drawn vector plus π/2 is used
            // instead.
            list.Add(new Arrow(VectorO1, VectorO1_O1, Vector_O1, s1.length, 1.5 * pi + th2));
            list.Add(new Arrow(Vector_O1, Vector_O1A, VectorA, s2.length, th2));
            list.Add(new Arrow(VectorO1, VectorO1A, VectorA, s3.length, th3a));
            list.Add(new Arrow(VectorA, VectorA_A, Vector_A, sm3.length, th3 + 0.5 * pi));
            list.Add(new Arrow(Vector_A, VectorB - Vector_A, VectorB, s5.length, th3));
            list.Add(new Arrow(VectorA, VectorAB, VectorB, s6.length, Math.Atan2(VectorAB.Y, VectorAB.X) + 0.5 * pi));
            list.Add(new Arrow(VectorO2, VectorO2_B, Vector_B, sm1.length, th4 - 0.5 * pi));
            list.Add(new Arrow(Vector_B, vectorBB1, VectorB, s4.length, th4));
            list.Add(new Arrow(VectorO2, VectorB, sm2.length, Math.Atan2(VectorB.Y - VectorO2.Y, VectorB.X - VectorO2.X) + 0.5 * pi));
            list.Add(new Arrow(VectorB, VectorB_B1, Vector_B1, sm5.length, th5 + 0.5 * pi));
            list.Add(new Arrow(Vector_B1, VectorC - Vector_B1, VectorC, s9.length, th5));
            list.Add(new Arrow(VectorB, VectorBC, VectorC, s10.length, Math.Atan2(VectorBC.Y, VectorBC.X) + 0.5 * pi));
            list.Add(new Arrow(VectorB, VectorO3C, VectorB, s12.length, pi * 0.5));
            list.Add(new Arrow(VectorC, VectorO3C, VectorC, s11.length, pi * 0.5));
            list.Add(new Arrow(VectorO3, VectorO3C, VectorC, s8.length, pi * 0.5));
            bool includeArrowPanel = false;
            // This replaces the Arrow graph built by the velocity routine and draws on the
            // acceleration control.
            this.Arrow = new Graph(list, zgAccel, includeArrowPanel);

            arrow2 = list;

        }
        #endregion Calculates the acceleration vectors

        #region Updating Diagram
        /// <summary>
        /// Recomputes velocities, which already end by computing accelerations. The second call
        /// then rebuilds the acceleration diagram from the same rates.
        /// </summary>
        public void UpdateDiagrams()
        {
            CalculateVelocityVectors();
            CalculateAccelerationVectors();
        }
        #endregion Updating Diagrams

        #region Calculates SFA Vectors

        /// <summary>
        /// Fixed palette: FBD links use entries 0–4, force triangles 1–4 and sub-triangles 3–4.
        /// </summary>
        private void SetColors()
        {
            color[0] = Color.Blue;
            color[1] = Color.Red;
            color[2] = Color.Green;
            color[3] = Color.DarkCyan;
            color[4] = Color.DarkGoldenrod;
            color[5] = Color.Crimson;
        }
        /// <summary>
        /// Draws the applied loads on the force plot, then builds the free-body chain link by link.
        /// Each StaticForceVectors step starts from the points of the step before, so the order of
        /// the regions matters. Triangle and sub-triangle fields are kept for UpdateSFADiagrams.
        /// </summary>
        public void CalculateSFAVectors()
        {
            SetColors();
            // Must run first. The velocity and acceleration routines leave VectorA, VectorB,
            // VectorC and VectorO2 holding polygon points rather than positions.
            CalculatePositionVectors();
            //6.68
            LineSegment s1 = new LineSegment(VectorO1, VectorA);
            LineSegment s2 = new LineSegment(VectorO2, VectorB);
            LineSegment s5 = new LineSegment(VectorB, VectorC);


            // E, F, G and H lie on the crank, coupler, rocker and rod at their distances from O1,
            // A, O2 and B.
            VectorE = new Vector(distance1 * Math.Cos(th2), distance1 * Math.Sin(th2));
            VectorF = new Vector(VectorA.X + distance2 * Math.Cos(th3), VectorA.Y + distance2 * Math.Sin(th3));
            VectorG = new Vector(VectorO2.X + distance3 * Math.Cos(th4), VectorO2.Y + distance3 * Math.Sin(th4));
            VectorH = new Vector(VectorB.X + distance4 * Math.Cos(th5), VectorB.Y + distance4 * Math.Sin(th5));

            // Each load segment is 0.3 times its link's length and ends at its load point, so it
            // points along fth. Defaults: E ≈ (2.5, 4.33), and Vector_E = E + 4.5·(0.5, −0.866) ≈
            // (4.75, 0.43).
            Vector_E = new Vector(VectorE.X + length1 * 0.3 * Math.Cos(pi + fth1), VectorE.Y + length1 * 0.3 * Math.Sin(pi + fth1));
            Vector_F = new Vector(VectorF.X + length2 * 0.3 * Math.Cos(pi + fth2), VectorF.Y + length2 * 0.3 * Math.Sin(pi + fth2));
            Vector_G = new Vector(VectorG.X + length3 * 0.3 * Math.Cos(pi + fth3), VectorG.Y + length3 * 0.3 * Math.Sin(pi + fth3));
            Vector_H = new Vector(VectorH.X + length5 * 0.3 * Math.Cos(pi + fth4), VectorH.Y + length5 * 0.3 * Math.Sin(pi + fth4));
            // The load at C uses a shorter segment, 0.08·length5, which is 12 with the defaults.
            VectorI = new Vector(VectorC.X + length5 * 0.08 * Math.Cos(pi + fth5), VectorC.Y + length5 * 0.08 * Math.Sin(pi + fth5));
            VectorO2G = VectorG - VectorO2;

            //6.70
            LineSegment s3 = new LineSegment(Vector_E, VectorE);
            LineSegment s4 = new LineSegment(Vector_F, VectorF);
            LineSegment s6 = new LineSegment(Vector_G, VectorG);
            LineSegment s7 = new LineSegment(Vector_H, VectorH);
            LineSegment s8 = new LineSegment(VectorI, VectorC);

            string[] _strVectorNames = new string[] { "E", "F", "G", "H", "C" };
            //hard-coded color-numbers to match the sequence in the SolutionTable. this is independent of the zgSFA color-num count
            List<LineSegment> forceSegments = new List<LineSegment>();
            forceSegments.Add(s3);
            forceSegments.Add(s4);
            forceSegments.Add(s6);
            forceSegments.Add(s7);
            forceSegments.Add(s8);
            for (i = 0; i < forceSegments.Count; i++)
            {
                // TextObj.Default is static in ZedGraph, so this 10-point size applies to every
                // TextObj created afterwards, the other diagrams included.
                TextObj.Default.FontSize = 10;
                txtForce[i] = new TextObj(_strVectorNames[i], forceSegments[i].Point2.X, forceSegments[i].Point2.Y);
            }
            List<Arrow> arrows = new List<Arrow>();

            // The angle passed is again a quarter turn off the load direction fth.
            arrows.Add(new Arrow(Vector_E, VectorE, s3.length, pi * 0.5 + fth1));
            arrows.Add(new Arrow(Vector_F, VectorF, s4.length, pi * 0.5 + fth2));
            arrows.Add(new Arrow(Vector_G, VectorG, s6.length, pi * 0.5 + fth3));
            arrows.Add(new Arrow(Vector_H, VectorH, s7.length, pi * 0.5 + fth4));
            arrows.Add(new Arrow(VectorC, VectorI, s8.length, pi * 0.5 + fth5));

            //start checking for FBD of Links
            SFAGraph forceGraph = new SFAGraph(forceSegments, zgSFA, txtForce, false);
            SFAGraph forceArrows = new SFAGraph(arrows, zgSFA);
            #region FBD of the Link 2
            List<Vector> listForceVectors = new List<Vector>();
            listForceVectors.Add(VectorO1);
            listForceVectors.Add(VectorA);
            listForceVectors.Add(VectorB);
            listForceVectors.Add(VectorO2);
            listForceVectors.Add(VectorC);
            listForceVectors.Add(VectorO3);
            // VectorO3 here is the field, which only CalculateAccelerationVectors assigns, at the
            // origin.
            FBDLink[0] = new StaticForceVectors(VectorO1, VectorA, VectorE, fth1, listForceVectors, s1.Length);
            #endregion FBD of the Link 2
            
            #region FBD of the Link 3
            List<Vector> currentListForceVectors = new List<Vector>();
            // The vectors produced for link 2 become the starting points of the next triangle.
            foreach (Vector vec in FBDLink[0].FBDVectors)
                currentListForceVectors.Add(vec);

            Triangle2 = new StaticForceVectors(th4, th3, distance2, force2, fth2, VectorB, VectorA, currentListForceVectors, s1.Length);

            listForceVectors = new List<Vector>();
            listForceVectors.Add(Triangle2.Point1);
            listForceVectors.Add(Triangle2.Point2);
            listForceVectors.Add(Triangle2.Point3);


            // Direction from the triangle's third point to its first, passed on to orient the next
            // free-body diagram.
            double angleOffset = Math.Atan2(Triangle2.Point1.Y - Triangle2.Point3.Y, Triangle2.Point1.X - Triangle2.Point3.X);

            // The new FBD vectors are added after the triangle's three points, and that combined
            // list seeds Triangle3.
            FBDLink[1] = new StaticForceVectors(VectorO1, VectorA, VectorB, VectorO2, Triangle2.Beta + pi, angleOffset, listForceVectors, s1.Length);

            foreach (Vector vec in FBDLink[1].FBDVectors)
                listForceVectors.Add(vec);
            #endregion FBD of the Link 3
            #region FBD of the Link 4
            Triangle3 = new StaticForceVectors(th3, th4, distance3, force3, fth3, VectorB, VectorO2, listForceVectors, s1.Length);

            currentListForceVectors = new List<Vector>();
            currentListForceVectors.Add(Triangle3.Point1);
            currentListForceVectors.Add(Triangle3.Point2);
            currentListForceVectors.Add(Triangle3.Point3);
            angleOffset = Math.Atan2(Triangle3.Point1.Y - Triangle3.Point3.Y, Triangle3.Point1.X - Triangle3.Point3.X);
            // The same offset, shifted by π, is passed for both angle arguments of this step.
            FBDLink[2] = new StaticForceVectors(VectorO1, VectorA, VectorA, VectorB, angleOffset + pi, angleOffset + pi, currentListForceVectors, s1.Length);
            #endregion FBD of the Link 4
            #region FBD of the Link 3-5
            List<Vector> leftoverVectors = new List<Vector>();
            foreach (Vector vec in FBDLink[2].FBDVectors) leftoverVectors.Add(vec);

            // The first angle passed is π/2, the direction of the ground line's normal at C.
            Triangle4 = new StaticForceVectors(0.5 * pi, th5, distance4, force4, fth4, VectorC, VectorB, leftoverVectors, s2.Length);

            currentListForceVectors = new List<Vector>();
            currentListForceVectors.Add(Triangle4.Point1);
            currentListForceVectors.Add(Triangle4.Point2);
            currentListForceVectors.Add(Triangle4.Point3);

            // Takes the magnitude Triangle4.unknownForce and its angle Beta + π as the known load
            // of the sub-triangle at B.
            SubTriangle1 = new StaticForceVectors(th4, th3 - 0.5 * pi, 0.0, Triangle4.unknownForce, Triangle4.Beta + pi, VectorB, VectorB, currentListForceVectors, s2.Length);
            #endregion FBD of the Links 3-5
            #region FBD of the Link 1
            // The magnitude of P1 − P3 computed here is not read before it is reassigned below.
            double scale = (SubTriangle1.Point1 - SubTriangle1.Point3).magnitude();
            List<Vector> tempCurrentList1 = new List<Vector>();
            tempCurrentList1.Add(SubTriangle1.Point1);
            tempCurrentList1.Add(SubTriangle1.Point2);
            tempCurrentList1.Add(SubTriangle1.Point3);
            angleOffset = Math.Atan2(SubTriangle1.Point1.Y - SubTriangle1.Point3.Y, SubTriangle1.Point1.X - SubTriangle1.Point3.X);
            FBDLink[3] = new StaticForceVectors(VectorO1, VectorA, VectorA, VectorB, th3, angleOffset, tempCurrentList1, s2.Length);
            #endregion FBD of the Link 1
            #region FBD of the Link 5
            List<Vector> tempCurrentList2 = new List<Vector>();
            foreach (Vector vec in FBDLink[3].FBDVectors) tempCurrentList2.Add(vec);

            // The load at C is at C itself, so both distance and the first offset angle are zero.
            Triangle5 = new StaticForceVectors(th5, 0, 0, force5, fth5, VectorC, VectorC, tempCurrentList2, s2.length);

            currentListForceVectors = new List<Vector>();
            currentListForceVectors.Add(Triangle5.Point1);
            currentListForceVectors.Add(Triangle5.Point2);
            currentListForceVectors.Add(Triangle5.Point3);
            // Magnitude and direction of P3 − P1 become the known load of SubTriangle2.
            scale = (Triangle5.Point3 - Triangle5.Point1).magnitude();
            angleOffset = Math.Atan2(Triangle5.Point3.Y - Triangle5.Point1.Y, Triangle5.Point3.X - Triangle5.Point1.X);
            SubTriangle2 = new StaticForceVectors(th4, th3 - 0.5 * pi, 0.0, scale, angleOffset, VectorB, VectorB, currentListForceVectors, s2.Length);
            #endregion FBD of the Link 5
            #region FBD of the Link 6
            List<Vector> currentListForceVectors2 = new List<Vector>();
            currentListForceVectors2.Add(SubTriangle2.Point1);
            currentListForceVectors2.Add(SubTriangle2.Point2);
            currentListForceVectors2.Add(SubTriangle2.Point3);
            angleOffset = Math.Atan2(SubTriangle2.Point1.Y - SubTriangle2.Point3.Y, SubTriangle2.Point1.X - SubTriangle2.Point3.X);
            FBDLink[4] = new StaticForceVectors(VectorO1, VectorA, VectorA, VectorB, th3, angleOffset, currentListForceVectors2, s2.Length);
            #endregion FBD of the Link 6
            #region Check for the solution table
            // Names are used in order across all five links, 37 in total. They line up with the
            // points only when each link's FBDVectors count matches the grouping in this list.
            string[] _strVectorNames1 = new string[] { "F41", "O1", "E", "F1",//Link 2
                                                      "A", "F41", "O1", "A", "F21", "F23", "B", "O2",//Link 3
                                                        "F43", "F41", "O1", "A", "F21", "F12", "A", "B", "F32", //Link 4
                                                        "F41", "O1", "A", "F21", "A", "F12", "F(35)2", "B", //Link 3-5
                                                        "F41", "O1", "A", "F21", "A", "F12", "F(35)2", "B"};

            // Indexed as [link, point], so every link may carry at most 8 FBD vectors.
            TextObj[,] _strVectorNamesOfArea = new TextObj[5, 8];
            int cnt = 0, indLine = 0;
            for (i = 0; i < 5; i++)
            {
                // cnt keeps counting across links, so each link's labels continue where the
                // previous link stopped.
                for (indLine = 0; indLine < FBDLink[i].FBDVectors.Count; indLine++)
                {
                    _strVectorNamesOfArea[i, indLine] = new TextObj(_strVectorNames1[cnt],
                        FBDLink[i].FBDVectors[indLine].X, FBDLink[i].FBDVectors[indLine].Y);
                    FormatAnnotations(_strVectorNamesOfArea[i, indLine], 10.0f, true, false, AlignH.Left, AlignV.Top);
                    cnt += 1;
                }
            }

            for (i = 0; i < FBDLink.Length; i++)
            {
                // Each link's lines and arrows are drawn in that link's colour, and the label grid
                // is passed with the row index and point count.
                SFAGraph FBDLine = new SFAGraph(FBDLink[i].FBDLineSegment, zgSFA, color[i], _strVectorNamesOfArea, i, FBDLink[i].FBDVectors.Count);
                SFAGraph FBDArrow = new SFAGraph(FBDLink[i].FBDArrows, zgSFA, color[i]);
            }


            #endregion Check for the solution table
        }

        /// <summary>
        /// Needs CalculateSFAVectors to have run, because it reads Triangle2–5, SubTriangle1–2 and
        /// FBDLink. It labels the sides of each triangle at their midpoints, draws them, and sums
        /// the five moments about O1 into torque.
        /// </summary>
        public void UpdateSFADiagrams()
        {
            SetColors();

            List<StaticForceVectors> triangles = new List<StaticForceVectors>();
            triangles.Add(Triangle2);
            triangles.Add(Triangle3);
            triangles.Add(Triangle4);
            triangles.Add(Triangle5);

            List<StaticForceVectors> subTriangles = new List<StaticForceVectors>();
            subTriangles.Add(SubTriangle1);
            subTriangles.Add(SubTriangle2);

            // Three labels per triangle, taken in order from triangles. SFAtxtPosition needs 3
            // entries per triangle, so 12 for the four used here.
            string[] _strVectorNames = new string[] { "F2", "F12", "F32", "F3", "F43", "F23", "F4", "F(23)5", "F65", "F5", "F16", "F56" };

            int labelIndex = 0;


            // Each label sits at the midpoint of one side: P1–P2, P2–P3, then P3–P1.
            for (i = 0; i < triangles.Count; i++)
            {
                TextObj.Default.FontSize = 10;
                SFAtxtPosition[labelIndex] = new TextObj(_strVectorNames[labelIndex], 0.5 * (triangles[i].Point1.X + triangles[i].Point2.X), 0.5 * (triangles[i].Point1.Y + triangles[i].Point2.Y));
                SFAtxtPosition[labelIndex + 1] = new TextObj(_strVectorNames[labelIndex + 1], 0.5 * (triangles[i].Point2.X + triangles[i].Point3.X), 0.5 * (triangles[i].Point2.Y + triangles[i].Point3.Y));
                SFAtxtPosition[labelIndex + 2] = new TextObj(_strVectorNames[labelIndex + 2], 0.5 * (triangles[i].Point3.X + triangles[i].Point1.X), 0.5 * (triangles[i].Point3.Y + triangles[i].Point1.Y));
                labelIndex += 3;
            }

            SFAGraph triangleGraph = new SFAGraph(zgSFA, triangles, SFAtxtPosition);

            for (i = 0; i < triangles.Count; i++)
            {
                // Triangle i is drawn in colour i + 1.
                SFAGraph triangleArrows = new SFAGraph(triangles[i].FBDArrows, zgSFA, color[i + 1]);
            }

            string[] _strVectorYona = new string[] { "F5(23)", "F25", "F35", "F5", "F16", "F56" };
            labelIndex = 0;
            for (i = 0; i < subTriangles.Count; i++)
            {
                // Only slots 0–2 are used. They are refilled for each sub-triangle and passed to
                // that sub-triangle's SFAGraph in the same pass.
                SubSFAtxtPosition[0] = new TextObj(_strVectorYona[labelIndex], 0.5 * (subTriangles[i].Point1.X + subTriangles[i].Point2.X), 0.5 * (subTriangles[i].Point1.Y + subTriangles[i].Point2.Y));
                SubSFAtxtPosition[1] = new TextObj(_strVectorYona[labelIndex + 1], 0.5 * (subTriangles[i].Point2.X + subTriangles[i].Point3.X), 0.5 * (subTriangles[i].Point2.Y + subTriangles[i].Point3.Y));
                SubSFAtxtPosition[2] = new TextObj(_strVectorYona[labelIndex + 2], 0.5 * (subTriangles[i].Point3.X + subTriangles[i].Point1.X), 0.5 * (subTriangles[i].Point3.Y + subTriangles[i].Point1.Y));
                FormatAnnotations(SubSFAtxtPosition[0], 10.0f);
                FormatAnnotations(SubSFAtxtPosition[1], 10.0f);
                FormatAnnotations(SubSFAtxtPosition[2], 10.0f);
                SFAGraph subTriangleGraph = new SFAGraph(zgSFA, subTriangles[i], color[i + 3], SubSFAtxtPosition);
                SFAGraph subTriangleArrows = new SFAGraph(subTriangles[i].FBDArrows, zgSFA, color[i + 3]);
                labelIndex += 3;
            }


            // These locals hide the distance1–distance4 fields for the rest of the method. Each
            // holds the length of a triangle side, and torque1 reaches the field through
            // this.distance1.
            double distance1 = (Triangle3.Point1 - Triangle3.Point3).magnitude();
            double distance2 = (Triangle2.Point2 - Triangle2.Point3).magnitude();
            double distance3 = (SubTriangle1.Point2 - SubTriangle1.Point3).magnitude();
            double distance4 = (SubTriangle2.Point2 - SubTriangle2.Point3).magnitude();
            //end of adding to zedgraph

            torque1 = Math.Abs(force1 * this.distance1 * Math.Sin(fth1 - th2));
            // yy[j] is the direction from the first FBD vector of link j to its second, wrapped to
            // [0, 2π). Entry 0 is never filled and is not read.
            double[] yy = new double[5];
            for (int j = 1; j < FBDLink.Length; j++)
            {
                yy[j] = Math.Atan2(FBDLink[j].FBDVectors[0].Y - FBDLink[j].FBDVectors[1].Y, FBDLink[j].FBDVectors[0].X - FBDLink[j].FBDVectors[1].X);
                if (yy[j] < 0) yy[j] += 2 * pi;
            }

            // && binds before ||, so torque1 is negated when fth1 lies in (0, th2) or in [th2 + π,
            // 2π]. Defaults: 14.142·5·sin(π/3) ≈ 61.24, and fth1 = 2π/3 lies outside both ranges,
            // so it stays positive.
            if (fth1 < th2 && fth1 > 0 || fth1 <= 2 * pi && fth1 >= th2 + pi) torque1 = -torque1;

            // Triangle2's side P2–P3, times the crank length, times the sine of Beta relative to
            // the crank. It is negated when link 1's direction falls strictly between th2 and th2
            // + π.
            torque2 = Math.Abs(distance2 * length1 * Math.Sin(Triangle2.Beta - th2));
            if (yy[1] > th2 && yy[1] < th2 + pi) torque2 = -torque2;

            // torque3 to torque5 share the factor sin(th3 − th2) and differ only in their side
            // length and the yy entry that decides the sign.
            torque3 = Math.Abs(distance1 * length1 * Math.Sin(th3 - th2));
            if (yy[2] > th2 && yy[2] < th2 + pi) torque3 = -torque3;

            torque4 = Math.Abs(distance3 * length1 * Math.Sin(th3 - th2));
            if (yy[3] > th2 && yy[3] < th2 + pi) torque4 = -torque4;

            torque5 = Math.Abs(distance4 * length1 * Math.Sin(th3 - th2));
            if (yy[4] > th2 && yy[4] < th2 + pi) torque5 = -torque5;

            // Net torque about O1 from the five signed components.
            torque = torque1 + torque2 + torque3 + torque4 + torque5;
        }

        #endregion Calculates SFA Vectors
        #endregion Methods

    }
}
