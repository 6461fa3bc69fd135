/*
 * Solves a six-bar linkage built from two four-bar loops in series, O1-A-B-O2 and O2-B-C-O3, which
 * share the rocker O2B. It draws the position diagram, velocity polygon and acceleration polygon
 * onto ZedGraph controls. UpdateMechanism solves the same half-angle quadratic twice. The second
 * time it temporarily moves the second loop's lengths and input angle into the first loop's
 * fields, then restores them. When both loops close, it builds the position vectors and then the
 * velocity polygon, which itself calls the acceleration pass, so accelerations always use the
 * angular velocities just found. Values set through the setters take effect only on the next
 * UpdateMechanism call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;

namespace VectorDiagramsV2
{
    public class SixBar
    {
        #region Private Members
        protected double length1;                 // Input link, O1A
        protected double length2;                 // Coupler link, AB
        protected double length3;                 // Rocker link, O2B
        protected double length4;                 // Fixed link 1, O1O2
        protected double length5;                 // Coupler link, BC
        protected double length6;                 // Output link, O3C
        protected double length7;                 // Fixed link 2, O2O3
        protected double K1;
        protected double K2;
        protected double A1;
        protected double A2;
        protected double B1;
        protected double B2;
        protected double C1;
        protected double C2;
        protected double check21;
        protected double check22;
        protected double Root21;
        protected double Root22;
        protected double th2;                     // Angle of link O1A, input link
        protected double th3;                     // Angle of link AB
        protected double th4;                     // Angle of link O2B
        protected double th5;                     // Angle of link BC
        protected double th6;                     // Angle of link O3C
        protected double omega5;                  // Angular velocity of the link BC
        protected double omega2;
        protected double omega3;
        protected double omega4;
        protected double omega6;
        protected double alpha5;                  // Angular accleration of the link BC
        protected double alpha2;
        protected double alpha3;
        protected double alpha4;
        protected double alpha6;                  // Angular acceleration of the link O3C
        /// <summary>
        /// K, A, B, C, check2 and Root2 are scratch values shared by both position solves; when
        /// both solves run, they are left describing the O2-B-C-O3 loop.
        /// </summary>
        protected double K;
        protected double A;
        protected double B;
        protected double C;
        protected double check2;
        protected double Root2;
        /// <summary>
        /// _th3 and _th4 receive each solve's coupler and rocker angles; when a solve finds no new
        /// angles they keep the values of an earlier solve.
        /// </summary>
        protected double _th3;
        protected double _th4;
        /// <summary>
        /// _th2 and _length1 to _length4 keep the first loop's input angle and lengths while
        /// UpdateMechanism reuses th2 and length1 to length4 for the second loop.
        /// </summary>
        protected double _th2;
        protected double _length1;
        protected double _length2;
        protected double _length3;
        protected double _length4;
        #endregion

        #region Public Accessors
        /// <summary>
        /// The length setters only store the value; angles, vectors and graphs stay stale until
        /// UpdateMechanism is called again.
        /// </summary>
        public double Length1
        {
            get { return length1; }
            set { length1 = value; }
        }

        public double Length2
        {
            get { return length2; }
            set { length2 = value; }
        }

        public double Length3
        {
            get { return length3; }
            set { length3 = value; }
        }

        public double Length4
        {
            get { return length4; }
            set { length4 = value; }
        }

        public double Length5
        {
            get { return length5; }
            set { length5 = value; }
        }

        public double Length6
        {
            get { return length6; }
            set { length6 = value; }
        }

        public double Length7
        {
            get { return length7; }
            set { length7 = value; }
        }

        public double Th2
        {
            get { return th2; }
            set { th2 = value; }
        }

        /// <summary>
        /// Omega2 and Alpha2 are the signed inputs; their sign flips the direction of a's velocity
        /// and tangential acceleration in the polygons.
        /// </summary>
        public double Omega2
        {
            get { return omega2; }
            set { omega2 = value; }
        }

        /// <summary>
        /// Th3 to Th6 are overwritten by every UpdateMechanism call, in radians, mostly normalised
        /// into [0, 2*pi).
        /// </summary>
        public double Th3
        {
            get { return th3; }
            set { th3 = value; }
        }

        public double Th4
        {
            get { return th4; }
            set { th4 = value; }
        }

        public double Th5
        {
            get { return th5; }
            set { th5 = value; }
        }

        public double Th6
        {
            get { return th6; }
            set { th6 = value; }
        }

        /// <summary>
        /// Omega3 to Omega6 are polygon lengths divided by link lengths, so they are magnitudes and
        /// never negative, unlike Omega2.
        /// </summary>
        public double Omega3
        {
            get { return omega3; }
            set { omega3 = value; }
        }

        public double Omega4
        {
            get { return omega4; }
            set { omega4 = value; }
        }

        public double Omega5
        {
            get { return omega5; }
            set { omega5 = value; }
        }

        public double Omega6
        {
            get { return omega6; }
            set { omega6 = value; }
        }

        /// <summary>
        /// Alpha3 to Alpha6 are likewise magnitudes: the length of each tangential component
        /// divided by its link length.
        /// </summary>
        public double Alpha5
        {
            get { return alpha5; }
            set { alpha5 = value; }
        }

        public double Alpha6
        {
            get { return alpha6; }
            set { alpha6 = value; }
        }

        public double Alpha2
        {
            get { return alpha2; }
            set { alpha2 = value; }
        }

        public double Alpha3
        {
            get { return alpha3; }
            set { alpha3 = value; }
        }

        public double Alpha4
        {
            get { return alpha4; }
            set { alpha4 = value; }
        }
        /// <summary>
        /// Set false when a position solve meets a negative discriminant, meaning a loop cannot
        /// close at this input angle; UpdateMechanism then skips every vector pass, so the graphs
        /// keep the previous result.
        /// </summary>
        public bool IsMechanism
        {
            get { return isMechanism; }
            set { isMechanism = value; }
        }

        #endregion

        #region Private Members
        public double pi = Math.PI;
        int i = 0;
        bool isMechanism = true;
        /// <summary>
        /// Sized to match exactly the seven points of listPos; txtAccel and txtVel are likewise
        /// sized to their point lists, so adding a point needs a larger array.
        /// </summary>
        TextObj[] txtPosition = new TextObj[7];     // Float position annotations
        public TextObj[] txtAccel = new TextObj[10];        // Float acceleration annotations
        public TextObj[] txtVel = new TextObj[5];           // Float velocity annotations
        #endregion

        /// <summary>
        /// The graph controls must be stored before UpdateMechanism runs, because the first solve
        /// already passes them to new Graph objects.
        /// </summary>
        public SixBar(ZedGraphControl _zgPosition, ZedGraphControl _zgVelocity, ZedGraphControl _zgAccel, ZedGraphControl _zgSFA)
        {
            length1 = 15;
            length2 = 66;
            length3 = 56;
            length5 = 200;
            length4 = 100;
            length6 = 56;
            length7 = 150;
            th2 = pi / 3;
            omega2 = -10.5;
            alpha2 = -26;
            zgPosition = _zgPosition;
            zgVelocity = _zgVelocity;
            zgAccel = _zgAccel;
            zgSFA = _zgSFA;

            // Any exception from the first solve is replaced by an ApplicationException that does
            // not carry the original as an inner exception.
            try
            {
                UpdateMechanism();
            }
            catch
            {
                throw new ApplicationException("Something went wrong! Its better to close and open again");
            }
        }

        /// <summary>
        /// Customize graph annotations
        /// </summary>
        /// <param name="annotation">Graph annotation</param>
        /// <param name="fontSize">Size of the font</param>
        /// <param name="isBold">Bold the annotation?</param>
        /// <param name="isFilled">Fill the annotation?</param>
        /// <param name="alignH">Horizontal alignment</param>
        /// <param name="alignV">Vertical alignment</param>
        private void FormatAnnotations(TextObj annotation, float fontSize, bool isBold = true, bool isFilled = true, AlignH alignH = AlignH.Center, AlignV alignV = AlignV.Center)
        {
            // Every call in this class passes size 20, bold, and Left/Top alignment; only the fill
            // differs, off for position labels and on for the polygon labels.
            annotation.FontSpec.Border.IsVisible = false;
            annotation.FontSpec.Fill.IsVisible = isFilled;
            annotation.IsClippedToChartRect = true;
            annotation.FontSpec.IsAntiAlias = true;
            annotation.Location.AlignH = alignH;
            annotation.Location.AlignV = alignV;
            annotation.FontSpec.IsBold = isBold;
            annotation.FontSpec.Size = fontSize;
        }

        /// <summary>
        /// Updates the mechanism whenever you change data
        /// </summary>
        public void UpdateMechanism()
        {
            // Half-angle form of the loop equation: A*t^2 + B*t + C = 0 with t = tan(th4/2). With
            // the defaults (15, 66, 56, 100, th2 = pi/3): K = 4502.5, A = -1427.5, B ≈ -1454.9, C
            // = 8932.5.
            K = (length1 * length1 - length2 * length2 + length3 * length3 + length4 * length4) / 2;
            A = K - length1 * (length4 - length3) * Math.Cos(th2) - length3 * length4;
            B = -2 * length1 * length3 * Math.Sin(th2);
            C = K - length1 * (length4 + length3) * Math.Cos(th2) + length3 * length4;

            // The discriminant decides whether the loop can close; for the defaults it is about
            // 5.31e7, so a solution exists.
            check2 = B * B - 4 * A * C;
            // Parallelogram case: the coupler stays parallel to the ground, so th3 is 0 and th4
            // equals th2. This branch leaves isMechanism as it was.
            if ((length1 == length3) && (length2 == length4))
            {
                _th3 = 0;
                _th4 = th2;
            }
            else
            {
                // When the discriminant is exactly zero, neither angle is recomputed, so _th3 and
                // _th4 keep their previous values.
                if (check2 >= 0)
                {
                    isMechanism = true;
                    if (check2 > 0)
                    {
                        // Taking the minus sign picks one assembly branch. For the defaults,
                        // (1454.9 - 7288.4) / (2 * -1427.5) ≈ 2.04. The division runs before the A
                        // check; in double arithmetic a zero A gives infinity or NaN without
                        // throwing.
                        Root2 = (-B - Math.Sqrt(B * B - 4 * A * C)) / 2 / A;
                        if (A != 0)
                        {
                            if (Root2 >= 0)
                            {
                                // For the defaults th4 = 2*atan(2.04) ≈ 2.23 rad (about 128
                                // degrees), so B ≈ (65.6, 44.2) and th3 = atan2(31.2, 58.1) ≈ 0.49
                                // rad, with |AB| ≈ 66 as required.
                                _th4 = 2 * Math.Atan(Root2);
                                // Math.Atan2 keeps the quadrant of B - A, and the shift below
                                // maps a negative result into (pi, 2*pi).
                                _th3 = Math.Atan2(length3 * Math.Sin(_th4) - length1 * Math.Sin(th2), length4 + length3 * Math.Cos(_th4) - length1 * Math.Cos(th2));
                                if (_th3 < 0)
                                {
                                    _th3 = 2 * pi + _th3;
                                }
                            }
                            else
                            {
                                // A negative root gives 2*atan in (-pi, 0); adding 2*pi places th4
                                // in (pi, 2*pi).
                                _th4 = 2 * pi + 2 * Math.Atan(Root2);
                                _th3 = Math.Atan2(length3 * Math.Sin(_th4) - length1 * Math.Sin(th2), length4 + length3 * Math.Cos(_th4) - length1 * Math.Cos(th2));
                                if (_th3 < 0)
                                {
                                    _th3 = 2 * pi + _th3;
                                }
                            }
                        }
                        else
                        {
                            // With A zero the quadratic degenerates, and th4 is set straight to
                            // pi/2 before th3 is found from the closure vector.
                            _th4 = pi / 2;
                            _th3 = Math.Atan2(length3 * Math.Sin(_th4) - length1 * Math.Sin(th2), length4 + length3 * Math.Cos(_th4) - length1 * Math.Cos(th2));
                            if (_th3 < 0)
                            {
                                _th3 = 2 * pi + _th3;
                            }
                        }
                    }
                }
                else
                    isMechanism = false;
            }
            // Commit the first loop's angles before the fields are reused for the second loop.
            th3 = _th3;
            th4 = _th4;
            _th2 = th2;
            // The rocker O2B becomes the second loop's input link. The solve puts its fixed pivot
            // at the origin with the ground along +x, which holds for O2 because O3 lies on the
            // same axis.
            th2 = th4;

            _length1 = length1;
            _length2 = length2;
            _length3 = length3;
            _length4 = length4;

            // Remap the second loop onto the solver's fields: O2B as input, BC as coupler, O3C as
            // rocker, O2O3 as ground.
            length1 = length3;
            length2 = length5;
            length3 = length6;
            length4 = length7;
            // The second loop is solved only if the first closed, since its input angle comes from
            // the first solve.
            if (isMechanism)
            {
                // With the defaults (56, 200, 56, 150, input ≈ 2.23 rad) this solve gives Root2 ≈
                // 0.75, th6 ≈ 1.29 rad (about 74 degrees) and th5 ≈ 0.05 rad.
                K = (length1 * length1 - length2 * length2 + length3 * length3 + length4 * length4) / 2;
                A = K - length1 * (length4 - length3) * Math.Cos(th2) - length3 * length4;
                B = -2 * length1 * length3 * Math.Sin(th2);
                C = K - length1 * (length4 + length3) * Math.Cos(th2) + length3 * length4;

                check2 = B * B - 4 * A * C;
                if ((length1 == length3) && (length2 == length4))
                {
                    _th3 = 0;
                    _th4 = th2;
                }
                else
                {
                    if (check2 >= 0)
                    {
                        isMechanism = true;
                        if (check2 > 0)
                        {
                            Root2 = (-B - Math.Sqrt(B * B - 4 * A * C)) / 2 / A;
                            if (A != 0)
                            {
                                if (Root2 >= 0)
                                {
                                    _th4 = 2 * Math.Atan(Root2);
                                    _th3 = Math.Atan2(length3 * Math.Sin(_th4) - length1 * Math.Sin(th2), length4 + length3 * Math.Cos(_th4) - length1 * Math.Cos(th2));
                                    if (_th3 < 0)
                                    {
                                        _th3 = 2 * pi + _th3;
                                    }
                                }
                                else
                                {
                                    _th4 = 2 * pi + 2 * Math.Atan(Root2);
                                    _th3 = Math.Atan2(length3 * Math.Sin(_th4) - length1 * Math.Sin(th2), length4 + length3 * Math.Cos(_th4) - length1 * Math.Cos(th2));
                                    if (_th3 < 0)
                                    {
                                        _th3 = 2 * pi + _th3;
                                    }
                                }
                            }
                            else
                            {
                                _th4 = pi / 2;
                                _th3 = Math.Atan2(length3 * Math.Sin(_th4) - length1 * Math.Sin(th2), length4 + length3 * Math.Cos(_th4) - length1 * Math.Cos(th2));
                                
                                if (_th3 < 0)
                                {
                                    _th3 = 2 * pi + _th3;
                                }
                            }
                        }
                    }
                    else
                        isMechanism = false;
                }
            }

            // If the second solve did not run, these copy whatever _th3 and _th4 held from the
            // first loop.
            th5 = _th3;
            th6 = _th4;

            // Restoring must precede the vector passes, which read length1 to length4 and th2 as
            // the first loop's values.
            th2 = _th2;
            length1 = _length1;
            length2 = _length2;
            length3 = _length3;
            length4 = _length4;
            if (isMechanism)
            {
                CalculatePositionVectors();
                CalculateVelocityVectors();
            }
        }

        public void CalculatePositionVectors()
        {
            #region Vectors
            // O1 is the origin and both fixed pivots O2 and O3 lie on the positive x-axis.
            VectorO1 = new Vector(0, 0);
            VectorO2 = new Vector(length4, 0);
            VectorA = new Vector(length1 * Math.Cos(th2), length1 * Math.Sin(th2));
            VectorBA = new Vector(length2 * Math.Cos(th3), length2 * Math.Sin(th3));
            // B is reached through A and th3, not from O2 with th4; the two agree only when the
            // loop closes.
            VectorB = VectorA + VectorBA;
            // For the defaults B ≈ (65.6, 44.2), C ≈ (265.4, 53.8) and O3 = (250, 0).
            VectorC = new Vector(VectorB.X + length5 * Math.Cos(th5), VectorB.Y + length5 * Math.Sin(th5));
            VectorO3 = new Vector(length7 + length4, 0);
            #endregion

            #region LineSegments
            List<LineSegment> l = new List<LineSegment>();
            l.Add(new LineSegment(VectorO1, VectorA));
            l.Add(new LineSegment(VectorO1, VectorO2));
            l.Add(new LineSegment(VectorA, VectorB));
            l.Add(new LineSegment(VectorB, VectorO2));
            l.Add(new LineSegment(VectorB, VectorC));
            l.Add(new LineSegment(VectorO2, VectorO3));
            l.Add(new LineSegment(VectorC, VectorO3));
            #endregion

            #region Annotations
            // O3 is added twice, with an empty second label, so the list fills all seven slots of
            // txtPosition; listPos and txt must stay the same length.
            listPos = new List<Vector>();
            listPos.Add(VectorO1);
            listPos.Add(VectorA);
            listPos.Add(VectorB);
            listPos.Add(VectorO2);
            listPos.Add(VectorC);
            listPos.Add(VectorO3);
            listPos.Add(VectorO3);

            // B is labelled "B,B1" because the same point starts the second loop.
            string[] txt = { "O1", "A", "B,B1", "O2", "C", "O3", "" };
            for (i = 0; i < listPos.Count; i++)
            {
                txtPosition[i] = new TextObj(txt[i], listPos[i].X, listPos[i].Y);
                FormatAnnotations(txtPosition[i], 20, true, false, AlignH.Left, AlignV.Top);
            }
            #endregion

            bool showValues = true;
            Position = new Graph(l, zgPosition, txtPosition, showValues);
        }

        public void CalculateVelocityVectors()
        {
            #region Vectors
            VectorO1 = new Vector(0, 0);
            // Velocity of A, |omega2|*length1 long and perpendicular to O1A (157.5 for the
            // defaults). A negative omega2 turns it from th2 - 90 degrees to th2 + 90 degrees.
            VectorA = new Vector(length1 * omega2 * Math.Cos(1.5 * pi + th2), length1 * omega2 * Math.Sin(1.5 * pi + th2));
            VectorO1A = VectorA - VectorO1;
            VectorO2 = new Vector(0, 0);
            // N1 is perpendicular to O2B, the direction of b's absolute velocity; N2 is
            // perpendicular to AB, the direction of b's velocity relative to a.
            VectorN1 = new Vector(Math.Cos(th4 - 0.5 * pi), Math.Sin(th4 - 0.5 * pi));
            VectorN2 = new Vector(Math.Cos(th3 + 0.5 * pi), Math.Sin(th3 + 0.5 * pi));
            Line Lc = new Line(VectorA, VectorN2);
            Line Ld = new Line(VectorO2, VectorN1);
            // b is where the line from a along N2 meets the line from the pole along N1.
            VectorB = Line.Intersection(Lc, Ld);
            VectorAB = VectorB - VectorA;
            VectorO2B = VectorB - VectorO2;
            LineSegment AO1 = new LineSegment(VectorA, VectorO1);
            LineSegment AB = new LineSegment(VectorB, VectorA);
            LineSegment BO2 = new LineSegment(VectorB, VectorO2);
            VelBA = AB.length;
            VelB = BO2.length;
            omega3 = AB.length / length2;
            // Values at or below 1e-10, such as rounding residue when the coupler only translates,
            // are snapped to 0; omega4 and omega6 are not snapped.
            if (omega3 <= Math.Pow(10, -10))
                omega3 = 0;
            omega4 = BO2.length / length3;
            VectorO2B = VectorB - VectorO2;

            // The second loop uses the same pole and starts from the b just found, since B is
            // common to both loops.
            VectorO3 = new Vector(0, 0);
            VectorN1 = new Vector(Math.Cos(th6 - 0.5 * pi), Math.Sin(th6 - 0.5 * pi));
            VectorN2 = new Vector(Math.Cos(th5 + 0.5 * pi), Math.Sin(th5 + 0.5 * pi));
            Line Le = new Line(VectorB, VectorN2);
            Line Lf = new Line(VectorO3, VectorN1);
            // c is where the line from b perpendicular to BC meets the line from the pole
            // perpendicular to O3C.
            VectorC = Line.Intersection(Le, Lf);
            VectorBC = VectorC - VectorB;
            VectorO3C = VectorC - VectorO3;
            LineSegment CB = new LineSegment(VectorC, VectorB);
            LineSegment CO3 = new LineSegment(VectorC, VectorO3);
            VelCB = CB.length;
            VelC = CO3.length;
            omega5 = CB.length / length5;
            if (omega5 <= Math.Pow(10, -10))
                omega5 = 0;
            omega6 = CO3.length / length6;
            #endregion

            #region LineSegments
            lineSeg = new List<LineSegment>();
            lineSeg.Add(AO1);
            lineSeg.Add(CO3);
            lineSeg.Add(AB);
            lineSeg.Add(BO2);
            lineSeg.Add(CB);
            #endregion

            #region Annotations
            // O1 and O2 both sit at the origin, so one "o1,o2,o3" label at O2 covers all three
            // poles and O1's label is empty.
            listVel = new List<Vector>();
            listVel.Add(VectorO1);
            listVel.Add(VectorA);
            listVel.Add(VectorB);
            listVel.Add(VectorC);
            listVel.Add(VectorO2);

            string[] txt = { "", "a", "b", "c", "o1,o2,o3" };
            for (i = 0; i < listVel.Count; i++)
            {
                txtVel[i] = new TextObj(txt[i], listVel[i].X, listVel[i].Y);
                FormatAnnotations(txtVel[i], 20, true, true, AlignH.Left, AlignV.Top);
            }
            #endregion

            #region Arrows
            bool showValues = false;
            Velocity = new Graph(lineSeg, zgVelocity, txtVel, showValues);

            // Each velocity is perpendicular to its link, so the link angle itself is passed for
            // the arrowhead, the role that direction + pi/2 plays in the acceleration arrows.
            List<Arrow> arrows = new List<Arrow>();
            arrows.Add(new Arrow(VectorO1, VectorO1A, VectorA, AO1.length, th2));
            arrows.Add(new Arrow(VectorO3, VectorO3C, VectorC, CO3.length, th6));
            arrows.Add(new Arrow(VectorA, VectorAB, VectorB, AB.length, th3));
            arrows.Add(new Arrow(VectorO2, VectorO2B, VectorB, BO2.length, th4));
            arrows.Add(new Arrow(VectorB, VectorBC, VectorC, CB.length, th5));

            bool isArrowed = true;
            Arrow = new Graph(arrows, zgVelocity, isArrowed);
            #endregion

            #region Display arrows
            arrow1 = arrows;
            #endregion

            // Accelerations need omega3 to omega6 from this pass, so the acceleration pass is
            // chained here rather than called separately.
            CalculateAccelerationVectors();
        }

        public void CalculateAccelerationVectors()
        {
            #region Vectors
            VectorO1 = new Vector(0, 0);
            VectorO2 = new Vector(0, 0);
            // a' is A's centripetal acceleration, omega2^2*length1 pointing from A toward O1;
            // 10.5^2*15 = 1653.75 for the defaults.
            Vector_O1 = new Vector(omega2 * omega2 * length1 * Math.Cos(pi + th2), omega2 * omega2 * length1 * Math.Sin(pi + th2));
            VectorO1_O1 = Vector_O1 - VectorO1;
            // Tangential acceleration of A, alpha2*length1 perpendicular to O1A (390 for the
            // defaults); its sign follows alpha2.
            Vector_O1A = new Vector(alpha2 * length1 * Math.Cos(1.5 * pi + th2), alpha2 * length1 * Math.Sin(1.5 * pi + th2));
            VectorA = Vector_O1 + Vector_O1A;
            VectorO1A = VectorO1_O1 + Vector_O1A;
            // b' is B's centripetal acceleration about O2, omega4^2*length3 pointing toward O2.
            Vector_B = new Vector(omega4 * omega4 * length3 * Math.Cos(pi + th4), omega4 * omega4 * length3 * Math.Sin(pi + th4));
            VectorO2_B = Vector_B - VectorO2;
            VectorN1 = new Vector(Math.Cos(1.5 * pi + th4), Math.Sin(1.5 * pi + th4));
            VectorN2 = new Vector(Math.Cos(th3 + 1.5 * pi), Math.Sin(th3 + 1.5 * pi));
            // Centripetal acceleration of B relative to A points from B back to A (th3 + pi);
            // added to a it gives a''.
            VectorA_A = new Vector(omega3 * omega3 * length2 * Math.Cos(pi + th3), omega3 * omega3 * length2 * Math.Sin(pi + th3));
            Vector_A = VectorA + VectorA_A;
            Line Lm = new Line(Vector_B, VectorN1);
            Line Ln = new Line(Vector_A, VectorN2);
            // b is where the tangential directions meet: the line from b' perpendicular to O2B and
            // the line from a'' perpendicular to AB.
            VectorB = Line.Intersection(Lm, Ln);
            VectorAB = VectorB - VectorA;
            VectorO2B = VectorB - VectorO2;
            LineSegment O1_O1 = new LineSegment(Vector_O1, VectorO1);
            LineSegment A_O1 = new LineSegment(VectorA, Vector_O1);
            LineSegment AO1 = new LineSegment(VectorA, VectorO1);
            LineSegment B_O2 = new LineSegment(Vector_B, VectorO2);
            Vector A_A = (VectorB - Vector_B);
            LineSegment BB_ = new LineSegment(VectorB, Vector_B);
            LineSegment BO2 = new LineSegment(VectorB, VectorO2);
            LineSegment AA_ = new LineSegment(Vector_A, VectorA);
            LineSegment AB = new LineSegment(VectorB, Vector_A);
            LineSegment BA = new LineSegment(VectorB, VectorA);
            // alpha3 and alpha4 come from the tangential segments b-a'' and b-b' only, never from
            // the total relative accelerations.
            alpha3 = AB.length / length2;
            alpha4 = BB_.length / length3;
            if (alpha3 <= Math.Pow(10, -10))
                alpha3 = 0;
            // AccelBA and AccelB are the full magnitudes |ba| and |b o2|, centripetal and
            // tangential together.
            AccelBA = BA.length;
            AccelB = BO2.length;
            VectorO3 = new Vector(0, 0);
            // This repeats Vector_B, the centripetal acceleration of B about O2, for the second
            // loop's components.
            Vector_O2 = new Vector(omega4 * omega4 * length3 * Math.Cos(pi + th4), omega4 * omega4 * length3 * Math.Sin(pi + th4));
            VectorO2_O2 = Vector_O2 - VectorO2;
            // b1 is b as the first loop found it, whichever way link 4 turns (alpha4 is only a
            // magnitude). It starts the second loop.
            VectorB1 = VectorB;
            // c' is C's centripetal acceleration about O3, omega6^2*length6 pointing toward O3.
            Vector_C = new Vector(omega6 * omega6 * length6 * Math.Cos(pi + th6), omega6 * omega6 * length6 * Math.Sin(pi + th6));
            VectorO3_C = Vector_C - VectorO3;
            VectorN1 = new Vector(Math.Cos(1.5 * pi + th6), Math.Sin(1.5 * pi + th6));
            VectorN2 = new Vector(Math.Cos(th5 + 1.5 * pi), Math.Sin(th5 + 1.5 * pi));
            // Centripetal acceleration of C relative to B, pointing from C to B; added to b1 it
            // gives b''.
            VectorB_B1 = new Vector(omega5 * omega5 * length5 * Math.Cos(pi + th5), omega5 * omega5 * length5 * Math.Sin(pi + th5));
            Vector_B1 = VectorB1 + VectorB_B1;
            Line Lo = new Line(Vector_C, VectorN1);
            Line Lp = new Line(Vector_B1, VectorN2);
            // c is where the line from c' perpendicular to O3C meets the line from b''
            // perpendicular to BC.
            VectorC = Line.Intersection(Lo, Lp);
            VectorBC = VectorC - VectorB1;
            VectorO3C = VectorC - VectorO3;
            LineSegment O2_O2 = new LineSegment(Vector_O2, VectorO2);
            LineSegment B1_O2 = new LineSegment(VectorB1, Vector_O2);
            LineSegment BO1 = new LineSegment(VectorB1, VectorO2);
            LineSegment B_O3 = new LineSegment(Vector_C, VectorO3);
            Vector B_B = (VectorC - Vector_C);
            LineSegment BB_1 = new LineSegment(VectorC, Vector_C);
            LineSegment BO3 = new LineSegment(VectorC, VectorO3);
            LineSegment B1B1_ = new LineSegment(Vector_B1, VectorB1);
            LineSegment BC = new LineSegment(VectorC, Vector_B1);
            LineSegment BB1 = new LineSegment(VectorC, VectorB1);
            // alpha5 comes from c-b'' and alpha6 from c-c'; only alpha5 is snapped to 0.
            alpha5 = BC.length / length5;
            alpha6 = BB_1.length / length6;
            if (alpha5 <= Math.Pow(10, -10))
                alpha5 = 0;
            AccelCB = BB1.length;
            AccelC = BO3.length;
            #endregion

            #region LineSegments
            // lineSeg1 holds the five resultant accelerations, the same five that receive
            // arrowheads below.
            lineSeg1 = new List<LineSegment>();
            lineSeg1.Add(AO1);
            lineSeg1.Add(BA);
            lineSeg1.Add(BO2);
            lineSeg1.Add(BB1);
            lineSeg1.Add(BO3);
            // lineSeg2 collects every segment of the polygon, resultants and components together.
            lineSeg2 = new List<LineSegment>();
            lineSeg2.Add(O1_O1);
            lineSeg2.Add(A_O1);
            lineSeg2.Add(AO1);
            lineSeg2.Add(AA_);
            lineSeg2.Add(AB);
            lineSeg2.Add(BA);
            lineSeg2.Add(B_O2);
            lineSeg2.Add(BB_);
            lineSeg2.Add(BO2);
            lineSeg2.Add(B1B1_);
            lineSeg2.Add(BC);
            lineSeg2.Add(BB1);
            lineSeg2.Add(B_O3);
            lineSeg2.Add(BB_1);
            lineSeg2.Add(BO3);
            // l holds the ten centripetal and tangential component segments, drawn alongside the
            // resultants.
            List<LineSegment> l = new List<LineSegment>();
            l.Add(O1_O1);
            l.Add(A_O1);
            l.Add(AA_);
            l.Add(AB);
            l.Add(BB_);
            l.Add(B_O2);
            l.Add(B1B1_);
            l.Add(BC);
            l.Add(B_O3);
            l.Add(BB_1);
            #endregion

            #region Annotations
            // Ten points for the ten slots of txtAccel. VectorO2 coincides with O1, so the pole
            // label reads "O1,O2" and O2's own label is empty.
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
            listAccel.Add(Vector_C);

            string[] txt = { "O1,O2","a'", "a", "a''", "b","b'","","b''","c","c'"};
            for (i = 0; i < listAccel.Count; i++)
            {
                txtAccel[i] = new TextObj(txt[i], listAccel[i].X, listAccel[i].Y);
                FormatAnnotations(txtAccel[i], 20, true, true, AlignH.Left, AlignV.Top);
            }
            #endregion

            #region Arrows
            Acceleration = new Graph(lineSeg1,l,zgAccel,txtAccel);

            // One arrowhead per resultant, in the order and colours of lineSeg1. The resultants
            // are not perpendicular to a link, so each head is set across its own direction.
            Vector VectorO2B_ = VectorB - VectorO2;
            List<Arrow> arrows = new List<Arrow>();
            arrows.Add(new Arrow(VectorO1, VectorO1A, VectorA, AO1.length, Math.Atan2(VectorO1A.Y, VectorO1A.X) + 0.5 * pi));
            arrows.Add(new Arrow(VectorA, VectorAB, VectorB, BA.length, Math.Atan2(VectorAB.Y, VectorAB.X) + 0.5 * pi));
            arrows.Add(new Arrow(VectorO2, VectorO2B_, VectorB, BO2.length, Math.Atan2(VectorO2B_.Y, VectorO2B_.X) + 0.5 * pi));
            arrows.Add(new Arrow(VectorB1, VectorBC, VectorC, BB1.length, Math.Atan2(VectorBC.Y, VectorBC.X) + 0.5 * pi));
            arrows.Add(new Arrow(VectorO3, VectorO3C, VectorC, BO3.length, Math.Atan2(VectorO3C.Y, VectorO3C.X) + 0.5 * pi));

            bool isArrowed = true;
            Arrow = new Graph(arrows, zgAccel, isArrowed);
            arrow2 = arrows;
            #endregion

            double alpha_ = 0;
            if (alpha2 >= 0)
                alpha_ = pi - Math.Atan(A_O1.length / O1_O1.length);
            else
                alpha_ = pi - 2 * Math.Atan(A_O1.length / O1_O1.length);
        }
        #region Private Members
        /// <summary>
        /// Each pass overwrites these, so after UpdateMechanism VectorA, VectorB and VectorC hold
        /// acceleration-polygon points, not positions.
        /// </summary>
        Vector VectorO1;
        Vector VectorO2;
        Vector VectorO3;
        Vector VectorA;
        Vector VectorB;
        Vector VectorC;
        Vector VectorBA;
        Vector VectorO1A;
        Vector VectorAB;
        Vector VectorO2B;
        Vector VectorBC;
        Vector VectorO3C;
        Vector VectorN1;
        Vector VectorN2;
        /// <summary>
        /// Underscored names are polygon points: Vector_O1 is a', Vector_A is a'', Vector_B is b',
        /// Vector_B1 is b'' and Vector_C is c'.
        /// </summary>
        Vector Vector_O1;
        Vector VectorO1_O1;
        Vector Vector_O1A;
        Vector Vector_B;
        Vector VectorO2_B;
        Vector VectorA_A;
        Vector Vector_A;
        Vector Vector_O2;
        Vector VectorO2_O2;
        Vector Vector_C;
        Vector VectorO3_C;
        Vector VectorB_B;
        Vector Vector_B1;
        Vector VectorB1;
        Vector VectorB_B1;

        /// <summary>
        /// AccelBA to AccelC are set by the acceleration pass; VelB to VelCB are set by the
        /// velocity pass.
        /// </summary>
        public double AccelA;
        public double AccelBA;
        public double AccelB;
        public double AccelCB;
        public double AccelC;

        ZedGraphControl zgPosition, zgVelocity, zgAccel, zgSFA;         // Create zedgraph objects

        List<Vector> listPos;               // List of points for position vector
        List<Vector> listVel;               // List of points for velocity vector
        List<Vector> listAccel;             // List of points for acceleration vector

        // Graph object created from the helper class Graph
        Graph Position;
        Graph Velocity;
        /// <summary>
        /// Arrow is reassigned by the velocity pass and then by the acceleration pass, so it ends
        /// up holding the acceleration arrows.
        /// </summary>
        Graph Arrow;
        Graph Acceleration;

        public double VelA;
        public double VelB;
        public double VelBA;
        public double VelC;
        public double VelCB;

        List<LineSegment> lineSeg;			// Line segments
        List<LineSegment> lineSeg1;			// Line segments
        List<LineSegment> lineSeg2;			// Line segments

        /// <summary>
        /// arrow1 keeps the velocity arrows and arrow2 the acceleration arrows, each replaced on
        /// every update.
        /// </summary>
        List<Arrow> arrow1;                 // Arrow
        List<Arrow> arrow2;
        #endregion
    }
}
