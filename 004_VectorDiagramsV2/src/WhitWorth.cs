/*
 * Models a linkage in which a crank A→C of length2 turns about A, C slides along a link pivoted at
 * B that extends past B to D, and a rod D→E drives a slider running horizontally at B's height.
 * UpdateMechanism solves the positions from th2 and draws them on the position and force panes.
 * UpdateDiagrams then builds the velocity polygon and the acceleration polygon; the acceleration
 * pass reads angular and sliding speeds that the velocity pass leaves in fields.
 * CalculateSFAVectors chains force triangles and free-body diagrams, and UpdateSFADiagrams labels
 * them and sums the torques on the crank. The point fields vectorA to vectorE are shared, and each
 * stage overwrites them, so the order of calls decides which coordinates a later stage reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZedGraph;

namespace VectorDiagramsV2
{
    public class WhitWorth
    {
        /// <summary>
        /// Fixed distance A–B (B sits at (0, length1)), crank A–C, slot distance B–C, link B–D and
        /// rod D–E. length3 is not an input: UpdateMechanism recomputes it from th2 each time.
        /// </summary>
        double length1;
        double length2;
        double length3;
        double length4;
        double length5;
        /// <summary>
        /// Crank angle in radians from +x about A. omega2 and alpha are the crank's angular
        /// velocity and acceleration, and their signs set the directions of C's velocity and
        /// acceleration.
        /// </summary>
        double th2;
        double omega2;
        double alpha;

        /// <summary>
        /// th3 is the direction of B→C in [0, 2π). _th3 is the opposite direction, from B towards
        /// D, and th4 is the direction of D→E.
        /// </summary>
        double th3;
        double _th3;
        double th4;
        /// <summary>
        /// omega3 and omega4 are polygon side lengths divided by link lengths, so they are never
        /// negative. omega_3 is omega3 carrying the sign of omega2, for the Coriolis term.
        /// </summary>
        double omega3;
        double omega_3;
        double omega4;
        /// <summary>
        /// Vslider1 is the block's speed along the slot (side c'c of the velocity polygon);
        /// Vslider2 is the output slider's speed (side ae).
        /// </summary>
        double Vslider1;
        double Vslider2;

        /// <summary>
        /// Angular accelerations and slider acceleration, also taken as non-negative side lengths
        /// of the acceleration polygon.
        /// </summary>
        double alpha3;
        double alpha4;
        double Aslider;
        /// <summary>
        /// Polygon distance from b to d, scaled from |bc'| by length4/length3; lengthBD is the
        /// velocity value and _lengthBD the acceleration value.
        /// </summary>
        double lengthBD;
        double _lengthBD;

        /// <summary>
        /// Side lengths of the velocity polygon exposed for display: |ed|, |c'c| and |db|.
        /// </summary>
        public double VelED;
        public double VelC_C;
        public double VelDB;

        /// <summary>
        /// The same three sides measured on the acceleration polygon.
        /// </summary>
        public double AccelED;
        public double AccelC_C;
        public double AccelDB;

        /// <summary>
        /// Shared loop counter: every loop in the class uses this field instead of a local, so no
        /// method here may start another method's loop while one of its own loops is still running.
        /// </summary>
        int i = 0;
        public double pi = Math.PI;
        public Graph Position;
        public Graph Velocity;
        public Graph Acceleration;
        public Graph Arrow;

        /// <summary>
        /// Sized to the five velocity points and nine acceleration points the diagram methods
        /// label.
        /// </summary>
        public TextObj[] txtVel = new TextObj[5];
        public TextObj[] txtAccel = new TextObj[9];
        public Vector vectorA;
        public Vector vectorB;
        public Vector vectorC;
        public Vector vectorD;
        public Vector vectorE;
        public Vector vectorAC;
        public Vector vectorG;
        public Vector vectorH;
        public Vector vectorI;
        public Vector vector_G;
        public Vector vector_H;
        public Vector vector_I;
        public Vector vectorJ;
        public Vector vectorK;

        public Vector vectorN1;
        public Vector vectorN2;
        public Vector vectorN3;
        public Vector vectorN4;
        public Vector vector_C;
        public Vector vectorB_C;
        public Vector vector_C1;
        public Vector vectorC1;
        public Vector vector_D;
        public Vector vector_B;
        public Vector vector_BC;
        public Vector vectorA_C;
        public Vector vectorCC1;
        public Vector vectorF;
        /// <summary>
        /// lineSeg is the velocity polygon, lineSeg1 and lineSeg2 the acceleration sides; arrow1
        /// and arrow2 hold the matching arrows.
        /// </summary>
        public List<LineSegment> lineSeg;
        public List<LineSegment> lineSeg1;
        public List<LineSegment> lineSeg2;
        public List<Arrow> arrow1;
        public List<Arrow> arrow2;
        public ZedGraphControl zgPosition;
        public ZedGraphControl zgVelocity;
        public ZedGraphControl zgAccel;
        public ZedGraphControl zgSFA;
        /// <summary>
        /// Set by UpdateMechanism: false when length2 ≤ length1, in which case no geometry was
        /// built.
        /// </summary>
        bool isMechanism = true;
        TextObj[] txtPosition;
        TextObj[] txtPositionSFA;
        /// <summary>
        /// Scratch label arrays for the force triangles; only their first three slots are filled,
        /// and they are refilled for each triangle.
        /// </summary>
        TextObj[] SFAtxtPosition = new TextObj[12];
        TextObj[] SubSFAtxtPosition = new TextObj[6];
        public double Length1 { get { return length1; } set { length1 = value; } }
        public double Length2 { get { return length2; } set { length2 = value; } }
        public double Length3 { get { return length3; } set { length3 = value; } }
        public double Length4 { get { return length4; } set { length4 = value; } }
        public double Length5 { get { return length5; } set { length5 = value; } }
        public double Th2 { get { return th2; } set { th2 = value; } }
        public double Omega2 { get { return omega2; } set { omega2 = value; } }
        public double Alpha { get { return alpha; } set { alpha = value; } }
        public double Th3 { get { return th3; } set { th3 = value; } }
        public double Th4 { get { return th4; } set { th4 = value; } }
        public double Omega3 { get { return omega3; } set { omega3 = value; } }
        public double Omega4 { get { return omega4; } set { omega4 = value; } }
        public double Alpha3 { get { return alpha3; } set { alpha3 = value; } }
        public double Alpha4 { get { return alpha4; } set { alpha4 = value; } }
        /// <summary>
        /// VSlider exposes Vslider2, the output slider speed, not the block's sliding speed
        /// Vslider1.
        /// </summary>
        public double VSlider { get { return Vslider2; } set { Vslider2 = value; } }
        public double ASlider { get { return Aslider; } set { Aslider = value; } }

        public List<LineSegment> LineSeg { get { return lineSeg; } set { lineSeg = value; } }
        public List<Arrow> Arrow1 { get { return arrow1; } set { arrow1 = value; } }
        public List<LineSegment> LineSeg1 { get { return lineSeg1; } set { lineSeg1 = value; } }
        public List<LineSegment> LineSeg2 { get { return lineSeg2; } set { lineSeg2 = value; } }
        public List<Arrow> Arrow2 { get { return arrow2; } set { arrow2 = value; } }
        public bool IsMechanism { get { return isMechanism; } set { isMechanism = value; } }

        private TextObj[] txtForce;

        /// <summary>
        /// Stores the four ZedGraph panes before solving the first position, because
        /// UpdateMechanism draws on zgPosition and zgSFA straight away.
        /// </summary>
        public WhitWorth(ZedGraphControl _zgPosition, ZedGraphControl _zgVelocity, ZedGraphControl _zgAccel, ZedGraphControl _zgSFA)
        {
            #region Initial Values
            // length3 is left out because UpdateMechanism derives it; fth5, force5 and distance5
            // keep their default of zero.
            length1 = 100;
            length2 = 140;
            length4 = 200;
            length5 = 250;
            th2 = 5 * pi / 3;
            omega2 = -10.5;
            alpha = -2;
            zgAccel = _zgAccel;
            zgVelocity = _zgVelocity;
            zgPosition = _zgPosition;
            zgSFA = _zgSFA;
            fth1 = pi / 3;
            fth2 = pi / 4;
            fth3 = pi / 5;
            fth4 = pi;
            force1 = 155;
            force2 = 160;
            force3 = 200;
            force4 = 195;
            distance1 = 55;
            distance2 = 45;
            distance3 = 55;
            distance4 = 0;
            #endregion
            // Any exception from the first solve is replaced by an ApplicationException carrying
            // only this message.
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
        /// Applies the shared label style: no border, optional fill, clipping to the chart area,
        /// and bold anti-aliased text. With AlignH.Left and AlignV.Top the given point is the
        /// text's top-left corner, so the label sits right of and below the point it marks.
        /// </summary>
        private void FormatAnnotations(TextObj annotation, float fontSize, bool isBold = true, bool isFilled = true, AlignH alignH = AlignH.Center, AlignV alignV = AlignV.Center)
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

        /// <summary>
        /// Solves the position for the current th2, then draws the linkage on the position pane and
        /// the force pane. With the constructor values (length1 100, length2 140, length4 200,
        /// length5 250, th2 300°) it gives C = (70, −121.2), length3 ≈ 232.0, th3 ≈ 287.6°, D ≈
        /// (−60.3, 290.7), th4 ≈ 229.7° and E ≈ (−221.9, 100).
        /// </summary>
        public void UpdateMechanism()
        {
            // Law of cosines on triangle A-B-C with B at (0, length1): cos(π/2 − th2) equals sin
            // th2, so this is the distance from B to C.
            length3 = Math.Sqrt(length1 * length1 + length2 * length2 - 2 * length1 * length2 * Math.Cos(0.5 * pi - th2));
            // Atan only returns values in (−π/2, π/2), so the branches below move the result into
            // the quadrant of B→C. In the worked case, (70, −221.2) gives −72.4°, and the first
            // branch turns that into 287.6°.
            th3 = Math.Atan((length2 * Math.Sin(th2) - length1) / (length2 * Math.Cos(th2)));
            // If cos th2 > 0, C is right of B, and adding 2π then wrapping keeps the angle in [0,
            // 2π). At exactly π/2 or 3π/2 the divisor is zero, so th3 is set to th2. Otherwise C
            // is left of B and π is added; th2 outside [0, 2π] also takes that last branch.
            if ((0 <= th2 && th2 < (0.5 * pi)) || ((1.5 * pi) < th2 && th2 <= 2 * pi))
            {
                th3 = 2 * pi + th3;
                if (th3 >= 2 * pi)
                {
                    th3 -= 2 * pi;
                }
            }
            else if (th2 == 0.5 * pi || th2 == 1.5 * pi) th3 = th2;
            else th3 = pi + th3;
            // D lies on the far side of B from C, so its direction from B is th3 + π; values above
            // 2π are fine for the trig calls.
            _th3 = th3 + pi;
            // Chosen so that E ends level with B: E.Y = D.Y + length5·sin(π + asin(x)) = D.Y −
            // length4·sin _th3 = length1. The Asin argument stays within [−1, 1] for any angle
            // when length4 ≤ length5. Adding π picks the root with E left of D, since cos th4 ≤ 0.
            th4 = Math.Asin(Math.Sin(_th3) * length4 / length5);
            th4 = pi + th4;

            // The geometry is built only when the crank is longer than A–B. Otherwise only the
            // flag changes, and the previous vectors and graphs are left as they were.
            if (length2 > length1)
            {
                isMechanism = true;
                vectorA = new Vector(0, 0);
                vectorB = new Vector(0, length1);
                vectorC = new Vector(length2 * Math.Cos(th2), length2 * Math.Sin(th2));
                vectorD = new Vector(vectorB.X + length4 * Math.Cos(_th3), vectorB.Y + length4 * Math.Sin(_th3));
                vectorE = new Vector(vectorD.X + length5 * Math.Cos(th4), vectorD.Y + length5 * Math.Sin(th4));
                // F coincides with E, so segment E–F has zero length and the "E,F" label covers
                // both.
                vectorF = vectorE;
                List<LineSegment> lsP = new List<LineSegment>();
                lsP.Add(new LineSegment(vectorC, vectorA));
                lsP.Add(new LineSegment(vectorD, vectorC));
                lsP.Add(new LineSegment(vectorE, vectorD));
                lsP.Add(new LineSegment(vectorE, vectorF));
                lsP.Add(new LineSegment(vectorB, vectorA));
                lsP.Add(new LineSegment(vectorB, vectorC));
                List<Vector> pPointP = new List<Vector>();
                pPointP.Add(vectorA);
                pPointP.Add(vectorB);
                pPointP.Add(vectorC);
                pPointP.Add(vectorD);
                pPointP.Add(vectorE);
                pPointP.Add(vectorF);
                txtPosition = new TextObj[pPointP.Count];
                txtPositionSFA = new TextObj[pPointP.Count];
                // One label per point in pPointP order; C and C' share a point in this view.
                string[] ptxt = { "A", "B", "C,C'", "D", "E,F", "F" };
                for (i = 0; i < pPointP.Count; i++)
                {
                    txtPosition[i] = new TextObj(ptxt[i], pPointP[i].X, pPointP[i].Y);
                    FormatAnnotations(txtPosition[i], 20, isFilled: false, alignH: AlignH.Left, alignV: AlignV.Top);
                    txtPositionSFA[i] = new TextObj(ptxt[i], pPointP[i].X, pPointP[i].Y);
                    FormatAnnotations(txtPositionSFA[i], 10, isFilled: false, alignH: AlignH.Left, alignV: AlignV.Top);
                }
                // Both panes get the same segments; the force pane uses the smaller 10-point
                // labels.
                Position = new Graph(lsP, this.zgPosition, txtPosition, true);
                SFAGraph SFAP = new SFAGraph(lsP, this.zgSFA, txtPositionSFA, clearPane);
                // clearPane is consumed once: a true value set from outside affects only the next
                // force-pane build.
                clearPane = false;
            }
            else isMechanism = false;
        }

        /// <summary>
        /// Velocity must come first, because the acceleration pass reads the omega3, omega_3,
        /// omega4 and Vslider1 values it writes.
        /// </summary>
        public void UpdateDiagrams()
        {
            CalculateVelocityVectors();
            CalculateAccelerationVectors();
        }

        /// <summary>
        /// Builds the velocity polygon with a and b at the origin, since both are fixed pivots. It
        /// relies on th2, th3, _th3, th4 and length3 from the last UpdateMechanism, and it
        /// overwrites vectorA to vectorE with polygon points.
        /// </summary>
        public void CalculateVelocityVectors()
        {
            vectorA = new Vector(0, 0);
            vectorB = new Vector(0, 0);
            // Velocity of C on the crank, of size |omega2|·length2 and at right angles to the
            // crank. It points along th2 − π/2 for positive omega2 and the reverse for negative;
            // with the constructor values its size is 10.5·140 = 1470.
            vectorC = new Vector(omega2 * length2 * Math.Cos(th2 - 0.5 * pi), omega2 * length2 * Math.Sin(th2 - 0.5 * pi));
            // N1 runs along the slot and N2 across it. c' moves across the link about b, while the
            // block's speed relative to the link runs along the slot through c.
            vectorN1 = new Vector(Math.Cos(th3), Math.Sin(th3));
            vectorN2 = new Vector(Math.Cos(th3 - 0.5 * pi), Math.Sin(th3 - 0.5 * pi));
            Line l1 = new Line(vectorB, vectorN2);
            Line l2 = new Line(vectorC, vectorN1);
            // c' is where the line from b along N2 meets the line from c along N1.
            vector_C = Line.Intersection(l1, l2);
            LineSegment lsB_C = new LineSegment(vector_C, vectorB);
            vectorB_C = vector_C - vectorB;
            // The slotted link turns rigidly about B, so speed grows with distance from B, and d
            // lies at length4 from B on the side opposite C. That gives the length4/length3 scale
            // and the minus sign: for example, |bc'| = 464 with length3 232 and length4 200 gives
            // |bd| = 400, pointing away from c'.
            lengthBD = (lsB_C.length) * length4 / length3;
            vectorD = vectorB_C.Normalize(vectorB_C) * (-lengthBD);
            // E's velocity relative to D is normal to the rod D–E, and the slider moves
            // horizontally through a; e is where those two lines meet.
            vectorN3 = new Vector(Math.Cos(0.5 * Math.PI + th4), Math.Sin(0.5 * Math.PI + th4));
            if ((omega2 >= 0 && (0 <= _th3 && th2 <= Math.PI)) || (omega2 < 0 && (Math.PI <= _th3 && th2 <= 2 * Math.PI)))
                vectorN4 = new Vector(-1, 0);
            else vectorN4 = new Vector(1, 0);
            Line l3 = new Line(vectorD, vectorN3);
            Line l4 = new Line(vectorA, vectorN4);
            vectorE = Line.Intersection(l3, l4);
            LineSegment lsD_B = new LineSegment(vectorD, vectorB);
            LineSegment lsE_D = new LineSegment(vectorE, vectorD);
            LineSegment lsC1_C = new LineSegment(vector_C, vectorC);
            // Side c'c is the block's sliding speed along the slot.
            Vslider1 = lsC1_C.length;
            // Dividing a relative speed by the link length gives the angular speed as a magnitude.
            omega3 = lsD_B.length / length4;
            omega4 = lsE_D.length / length5;
            VelDB = lsD_B.length;
            VelC_C = lsC1_C.length;
            VelED = lsE_D.length;
            // Carries the sign of omega2 over to the slotted link, because the Coriolis term needs
            // a direction.
            if (omega2 >= 0) omega_3 = omega3;
            else omega_3 = -omega3;
            LineSegment lsC_A = new LineSegment(vectorC, vectorA);
            LineSegment lsE_A = new LineSegment(vectorE, vectorA);
            // e is measured from a at the origin, so |ae| is the slider speed.
            Vslider2 = lsE_A.length;
            lineSeg = new List<LineSegment>();
            lineSeg.Add(new LineSegment(vectorC, vectorA));
            lineSeg.Add(new LineSegment(vector_C, vectorD));
            lineSeg.Add(new LineSegment(vectorE, vectorD));
            lineSeg.Add(new LineSegment(vector_C, vectorC));
            lineSeg.Add(new LineSegment(vectorE, vectorB));
            List<Vector> Point = new List<Vector>();
            Point.Add(vectorA);
            Point.Add(vectorC);
            Point.Add(vector_C);
            Point.Add(vectorD);
            Point.Add(vectorE);
            // Five labels for the five points; a, b and f all share the origin.
            string[] txt = { "a,b,f", "c", "c'", "d", "e" };
            for (i = 0; i < Point.Count; i++)
            {
                txtVel[i] = new TextObj(txt[i], Point[i].X, Point[i].Y);
                FormatAnnotations(txtVel[i], 20, isFilled: true, alignH: AlignH.Left, alignV: AlignV.Top);
            }
            Velocity = new Graph(lineSeg, this.zgVelocity, txtVel, false);
            arrow1 = new List<Arrow>();
            arrow1.Add(new Arrow(vectorA, vectorC, lsC_A.length, th2));
            arrow1.Add(new Arrow(vectorB, vector_C, lsB_C.length, th3));
            arrow1.Add(new Arrow(vectorE, vectorD, lsE_D.length, th4));
            arrow1.Add(new Arrow(vectorC, vector_C, lsC1_C.length, th3 - (0.5 * pi)));
            arrow1.Add(new Arrow(vectorB, vectorE, lsE_A.length, pi * 0.5));
            Arrow = new Graph(arrow1, this.zgVelocity, true);
        }

        /// <summary>
        /// Builds the acceleration polygon, again with the pivots at the origin. It needs the
        /// velocity pass first for omega_3, Vslider1, omega3 and omega4, and it overwrites vectorA
        /// to vectorE once more.
        /// </summary>
        public void CalculateAccelerationVectors()
        {
            vectorA = new Vector(0, 0);
            vectorB = new Vector(0, 0);
            // Centripetal part of C's acceleration, omega2²·length2 directed towards A (th2 + π);
            // with the constructor values this is 10.5²·140 = 15435.
            vectorC1 = new Vector(omega2 * omega2 * length2 * Math.Cos(pi + th2), omega2 * omega2 * length2 * Math.Sin(pi + th2));
            // Tangential part, alpha·length2 along th2 + 3π/2, across the crank and reversed when
            // alpha is negative. For example, −2·140 gives 280 along th2 + π/2.
            vectorCC1 = new Vector(alpha * length2 * Math.Cos((1.5 * pi) + th2), alpha * length2 * Math.Sin((1.5 * pi) + th2));
            // C's total acceleration is the sum of the two parts.
            vectorC = vectorCC1 + vectorC1;
            vectorAC = vectorA + vectorC;
            // Adds the Coriolis term 2·omega_3·Vslider1 across the slot to c, giving c1'. Which
            // normal is used, th3 + π/2 or th3 − π/2, depends on whether th2 lies where cos th2 ≥
            // 0.
            if ((0 <= th2 && th2 <= 0.5 * pi) || 1.5 * pi <= th2 && th2 <= 2 * pi)
                vector_C1 = new Vector((vectorC.X + 2 * omega_3 * Vslider1 * Math.Cos(th3 + 0.5 * Math.PI)), (vectorC.Y + 2 * omega_3 * Vslider1 * Math.Sin(th3 + 0.5 * Math.PI)));
            else vector_C1 = new Vector((vectorC.X + 2 * omega_3 * Vslider1 * Math.Cos(th3 - 0.5 * Math.PI)), (vectorC.Y + 2 * omega_3 * Vslider1 * Math.Sin(th3 - 0.5 * Math.PI)));
            // c' comes from two lines: one through c1' along the slot (the block's sliding
            // acceleration), and one through b' across the slot (the tangential acceleration about
            // B). b' is the centripetal part omega3²·length3 towards B.
            vectorN1 = new Vector(Math.Cos(pi + th3), Math.Sin(pi + th3));
            vector_B = new Vector(omega3 * omega3 * length3 * Math.Cos(pi + th3), omega3 * omega3 * length3 * Math.Sin(pi + th3));
            vectorN2 = new Vector(Math.Cos(th3 - 0.5 * pi), Math.Sin(th3 - 0.5 * pi));
            Line l1 = new Line(vector_C1, vectorN1);
            Line l2 = new Line(vector_B, vectorN2);
            vector_C = Line.Intersection(l1, l2);
            LineSegment lsB_C = new LineSegment(vector_C, vectorB);
            // Same rigid-body scaling as in the velocity pass: d lies opposite c' from b, at
            // length4/length3 of its distance.
            _lengthBD = (lsB_C.length) * length4 / length3;
            vectorB_C = vector_C - vectorB;
            vectorD = vectorB_C.Normalize(vectorB_C) * (-_lengthBD);
            // d' adds to d the centripetal acceleration of E about D, omega4²·length5, pointing
            // from E back towards D (th4 + π).
            vector_D = new Vector(vectorD.X + omega4 * omega4 * length5 * Math.Cos(th4 + pi), vectorD.Y + omega4 * omega4 * length5 * Math.Sin(th4 + pi));
            vectorN3 = new Vector(Math.Cos(0.5 * Math.PI + th4), Math.Sin(0.5 * Math.PI + th4));
            vectorN4 = new Vector(1, 0);
            // e is where the tangential line through d', normal to the rod, meets the horizontal
            // slider line through b.
            Line l3 = new Line(vector_D, vectorN3);
            Line l4 = new Line(vectorB, vectorN4);
            vectorE = Line.Intersection(l3, l4);
            LineSegment lsD_E = new LineSegment(vectorE, vector_D);
            LineSegment lsC_B = new LineSegment(vector_C, vector_B);
            LineSegment lsE = new LineSegment(vectorE, vectorB);
            // Tangential sides divided by link lengths give the angular accelerations as
            // magnitudes.
            alpha3 = lsC_B.length / length3;
            alpha4 = lsD_E.length / length5;
            Aslider = lsE.length;
            lineSeg1 = new List<LineSegment>();
            lineSeg1.Add(new LineSegment(vectorC, vectorA));
            lineSeg1.Add(new LineSegment(vectorD, vector_C));
            lineSeg1.Add(new LineSegment(vectorE, vectorD));
            lineSeg1.Add(new LineSegment(vector_C, vectorC));
            lineSeg1.Add(new LineSegment(vectorE, vectorB));
            // lineSeg2 combines the resultant sides with every component side and is exposed
            // through LineSeg2.
            lineSeg2 = new List<LineSegment>();
            lineSeg2.Add(new LineSegment(vectorC1, vectorA));
            lineSeg2.Add(new LineSegment(vectorC, vectorC1));
            lineSeg2.Add(new LineSegment(vectorC, vectorA));
            lineSeg2.Add(new LineSegment(vector_B, vectorB));
            lineSeg2.Add(new LineSegment(vector_C, vector_B));
            lineSeg2.Add(new LineSegment(vectorD, vector_C));
            lineSeg2.Add(new LineSegment(vector_D, vectorD));
            lineSeg2.Add(new LineSegment(vectorE, vector_D));
            lineSeg2.Add(new LineSegment(vectorE, vectorD));
            lineSeg2.Add(new LineSegment(vector_C1, vectorC));
            lineSeg2.Add(new LineSegment(vector_C, vector_C1));
            lineSeg2.Add(new LineSegment(vector_C, vectorC));
            lineSeg2.Add(new LineSegment(vectorE, vectorE));
            lineSeg2.Add(new LineSegment(vectorB, vectorB));
            lineSeg2.Add(new LineSegment(vectorE, vectorB));
            // Component sides alone, passed together with lineSeg1 to the acceleration graph.
            List<LineSegment> lsP = new List<LineSegment>();
            lsP.Add(new LineSegment(vectorC1, vectorA));
            lsP.Add(new LineSegment(vectorC, vectorC1));
            lsP.Add(new LineSegment(vector_B, vectorB));
            lsP.Add(new LineSegment(vector_C, vector_B));
            lsP.Add(new LineSegment(vector_D, vectorD));
            lsP.Add(new LineSegment(vectorE, vector_D));
            lsP.Add(new LineSegment(vector_C1, vectorC));
            lsP.Add(new LineSegment(vector_C, vector_C1));
            lsP.Add(new LineSegment(vectorE, vectorB));
            List<Vector> pointP = new List<Vector>();
            pointP.Add(vectorA);
            pointP.Add(vectorC1);
            pointP.Add(vectorC);
            pointP.Add(vector_B);
            pointP.Add(vector_C);
            pointP.Add(vectorD);
            pointP.Add(vector_D);
            pointP.Add(vectorE);
            pointP.Add(vector_C1);
            // Nine labels in pointP order, matching the size of txtAccel.
            string[] txt = { "a,b,f", "c1", "c", "b'", "c'", "d", "d'", "e", "c1'" };
            for (i = 0; i < pointP.Count; i++)
            {
                txtAccel[i] = new TextObj(txt[i], pointP[i].X, pointP[i].Y);
                FormatAnnotations(txtAccel[i], 20, isFilled: true, alignH: AlignH.Left, alignV: AlignV.Top);
            }
            Acceleration = new Graph(lineSeg1, lsP, zgAccel, txtAccel);
            LineSegment lsC_A = new LineSegment(vectorC, vectorA);
            LineSegment lsD_C1 = new LineSegment(vectorD, vector_C);
            LineSegment lsE_D = new LineSegment(vectorE, vectorD);
            LineSegment lsC1_C = new LineSegment(vector_C, vectorC);
            LineSegment lsC1a = new LineSegment(vectorC1, vectorA);
            LineSegment lscc1 = new LineSegment(vectorC, vectorC1);
            LineSegment lsC1c = new LineSegment(vector_C1, vectorC);
            LineSegment lsb2b = new LineSegment(vector_B, vectorB);
            LineSegment lsC1c1 = new LineSegment(vector_C, vector_C1);
            LineSegment lsd2d = new LineSegment(vector_D, vectorD);
            LineSegment lsdb = new LineSegment(vectorD, vectorB);
            AccelC_C = lsC1_C.length;
            AccelDB = lsdb.length;
            AccelED = lsE_D.length;
            List<Arrow> arrowP = new List<Arrow>();
            // The centripetal and tangential parts of C's acceleration are perpendicular, so this
            // is the angle between the total |ac| and its centripetal part. With |cc1| = 280 and
            // |c1a| = 15435 it is about 0.018 rad, and the sign of alpha decides which side the
            // total arrow is turned to.
            double theta1 = Math.Atan((lscc1.length) / (lsC1a.length));
            arrowP.Add(new Arrow(vectorA, vectorC1, lsC1a.length, 0.5 * pi + th2));
            arrowP.Add(new Arrow(vectorC1, vectorC, lscc1.length, th2));
            if (alpha >= 0) arrowP.Add(new Arrow(vectorA, vectorC, lsC_A.length, 1.5 * pi + th2 + theta1));
            else arrowP.Add(new Arrow(vectorA, vectorC, lsC_A.length, 1.5 * pi + th2 - theta1));
            arrowP.Add(new Arrow(vectorB, vector_B, lsb2b.length, 1.5 * pi + th3));
            arrowP.Add(new Arrow(vector_B, vector_C, lsC_B.length, th3));
            arrowP.Add(new Arrow(vectorB, vector_C, lsB_C.length, Math.Atan2(vectorB_C.Y, vectorB_C.X) + 0.5 * pi));
            arrowP.Add(new Arrow(vectorD, vector_D, lsd2d.length, 0.5 * pi + th4));
            arrowP.Add(new Arrow(vector_D, vectorE, lsD_E.length, th4));
            arrowP.Add(new Arrow(vectorD, vectorE, lsE_D.length, Math.Atan2(vectorE.Y - vectorD.Y, vectorE.X - vectorD.X) + 0.5 * pi));
            arrowP.Add(new Arrow(vectorC, vector_C1, lsC1c.length, th3));
            arrowP.Add(new Arrow(vector_C1, vector_C, lsC1c1.length, 1.5 * pi + th3));
            arrowP.Add(new Arrow(vectorC, vector_C, lsC1_C.length, Math.Atan2(vector_C.Y - vectorC.Y, vector_C.X - vectorC.X) + 0.5 * pi));
            arrowP.Add(new Arrow(vectorE, vectorE, lsE.length, pi * 0.5));
            arrowP.Add(new Arrow(vectorB, vectorB, lsE.length, pi * 0.5));
            arrowP.Add(new Arrow(vectorB, vectorE, lsE.length, pi * 0.5));
            arrowP.Add(new Arrow(vectorB, vectorD, lsdb.length, Math.Atan2(vectorB_C.Y, vectorB_C.X) + 0.5 * pi));
            this.Arrow = new Graph(arrowP, this.zgAccel, false);
            // The same arrow list stays available through Arrow2 after drawing.
            arrow2 = arrowP;
        }
        //------------------------------STATIC FORCE ANALYSIS--------------------------------------

        StaticForceVectors Triangle1, Triangle4, Triangle2, Triangle3, SubTriangle1, SubTriangle2;
        /// <summary>
        /// Two free-body diagrams each, built in CalculateSFAVectors and read back by
        /// UpdateSFADiagrams.
        /// </summary>
        StaticForceVectors[] FBDLink = new StaticForceVectors[2], SubFBDLink = new StaticForceVectors[2];
        /// <summary>
        /// Force magnitudes read off triangle sides in UpdateSFADiagrams and multiplied there by
        /// the crank arm.
        /// </summary>
        double ForcebySlider, ForcebyLink4, ForcebyLink3;
        /// <summary>
        /// Applied loads: fthN is a force's direction and forceN its magnitude. distance1 is
        /// measured from A along the crank, distance2 from D along th3, and distance3 from D along
        /// the rod; force4 acts at E.
        /// </summary>
        public double fth1, fth2, fth3, fth4, fth5, distance1, distance2, distance3, distance4, distance5, force1, force2, force4, force5, force3;
        public double torque, torque1, torque2, torque3, torque4;
        Color[] color = new Color[5];
        /// <summary>
        /// One-shot flag passed to the force pane on the next UpdateMechanism and then reset.
        /// </summary>
        public bool clearPane = false;

        /// <summary>
        /// Draws the four loads, then builds the force triangles and free-body diagrams in
        /// sequence. It reads vectorA to vectorE as positions, so it belongs after UpdateMechanism
        /// and before UpdateDiagrams, which replaces them with polygon points. Each step hands the
        /// previous triangle's corners, plus any free-body points, on in pSFA. A force found in one
        /// triangle enters a later one turned by π.
        /// </summary>
        public void CalculateSFAVectors()
        {
            SetColors();
            LineSegment lsa_b = new LineSegment(vectorA, vectorB);
            vectorG = new Vector(vectorA.X + distance1 * Math.Cos(th2), vectorA.Y + distance1 * Math.Sin(th2));
            vectorH = new Vector(vectorD.X + distance2 * Math.Cos(th3), vectorD.Y + distance2 * Math.Sin(th3));
            vectorI = new Vector(vectorD.X + distance3 * Math.Cos(th4), vectorD.Y + distance3 * Math.Sin(th4));
            // Each load is drawn as a segment ending on its point and starting 0.3 of a link
            // length back against its direction. The drawn length is therefore fixed and does not
            // scale with the force.
            vector_G = new Vector(vectorG.X + length2 * 0.3 * Math.Cos(pi + fth1), vectorG.Y + length2 * 0.3 * Math.Sin(pi + fth1));
            vector_H = new Vector(vectorH.X + length3 * 0.3 * Math.Cos(pi + fth2), vectorH.Y + length3 * 0.3 * Math.Sin(pi + fth2));
            vector_I = new Vector(vectorI.X + length4 * 0.3 * Math.Cos(pi + fth3), vectorI.Y + length4 * 0.3 * Math.Sin(pi + fth3));
            vectorK = new Vector(vectorE.X + length2 * 0.3 * Math.Cos(pi + fth4), vectorE.Y + length2 * 0.3 * Math.Sin(pi + fth4));
            string[] txt2 = { "G", "H", "I", "K" };
            List<LineSegment> lsP2 = new List<LineSegment>();
            lsP2.Add(new LineSegment(vector_G, vectorG));
            lsP2.Add(new LineSegment(vector_H, vectorH));
            lsP2.Add(new LineSegment(vector_I, vectorI));
            lsP2.Add(new LineSegment(vectorK, vectorE));
            txtForce = new TextObj[lsP2.Count];
            for (i = 0; i < lsP2.Count; i++)
            {
                // TextObj.Default is ZedGraph's static default set, so this also sets the size of
                // every TextObj created afterwards, anywhere.
                TextObj.Default.FontSize = 10;
                txtForce[i] = new TextObj(txt2[i], lsP2[i].Point2.X, lsP2[i].Point2.Y);
            }
            List<Arrow> arrowP2 = new List<Arrow>();
            arrowP2.Add(new Arrow(vector_G, vectorG, 0.5 * pi + fth1));
            arrowP2.Add(new Arrow(vector_H, vectorH, 0.5 * pi + fth2));
            arrowP2.Add(new Arrow(vector_I, vectorI, 0.5 * pi + fth3));
            arrowP2.Add(new Arrow(vectorK, vectorE, 0.5 * pi + fth4));
            SFAGraph SFA = new SFAGraph(lsP2, this.zgSFA, txtForce, false);
            SFAGraph SFAa2 = new SFAGraph(arrowP2, this.zgSFA);
            // Starting points handed to the first triangle built below.
            List<Vector> pSFA = new List<Vector>();
            pSFA.Add(vectorA);
            pSFA.Add(vectorB);
            pSFA.Add(vectorD);
            pSFA.Add(vectorC);
            pSFA.Add(vectorE);
            //----------------------------------------MECHANISM 1------------------------------
            if (force1 != 0)
            {
                // Built only for a non-zero force1. When it is skipped, Triangle2 receives the
                // five position points instead of Triangle1's corners, and UpdateSFADiagrams skips
                // Triangle1 in the same case.
                Triangle1 = new StaticForceVectors(pi * 1.5 + th3, th2, distance1, force1, fth1, vectorC, vectorA, pSFA, lsa_b.Length);
                pSFA.Clear();
                pSFA.Add(Triangle1.Point1);
                pSFA.Add(Triangle1.Point2);
                pSFA.Add(Triangle1.Point3);
            }
            //----------------------------------------MECHANISM 2------------------------------
            Triangle2 = new StaticForceVectors(pi * 0.5 + th3, th3, length3 - distance2, force2, fth2, vectorB, vectorC, pSFA, lsa_b.Length);
            pSFA.Clear();
            pSFA.Add(Triangle2.Point1);
            pSFA.Add(Triangle2.Point2);
            pSFA.Add(Triangle2.Point3);
            // Direction from the triangle's Point3 to Point1, passed as both angle arguments of
            // the free-body diagram.
            double unknownAngle = Math.Atan2(Triangle2.Point1.Y - Triangle2.Point3.Y, Triangle2.Point1.X - Triangle2.Point3.X);
            // The free-body points are appended after the triangle corners, so the next triangle
            // receives both.
            FBDLink[0] = new StaticForceVectors(vectorA, vectorC, vectorC, unknownAngle, unknownAngle, pSFA, lsa_b.Length);
            foreach (Vector p in FBDLink[0].FBDVectors)
                pSFA.Add(p);
            //------MECHANISM 3---------------------------------------------
            Triangle3 = new StaticForceVectors(0.5 * pi, th4, distance3, force3, fth3, vectorE, vectorD, pSFA, lsa_b.Length);
            pSFA.Clear();
            pSFA.Add(Triangle3.Point1);
            pSFA.Add(Triangle3.Point2);
            pSFA.Add(Triangle3.Point3);
            unknownAngle = Math.Atan2(Triangle3.Point1.Y - Triangle3.Point3.Y, Triangle3.Point1.X - Triangle3.Point3.X);
            FBDLink[1] = new StaticForceVectors(vectorE, unknownAngle, pSFA, lsa_b.Length);
            foreach (Vector p in FBDLink[1].FBDVectors)
                pSFA.Add(p);
            // Reuses Triangle2's unknown force with its angle turned by π, the equal and opposite
            // reaction.
            SubTriangle1 = new StaticForceVectors(0.5 * pi + th3, th3, length3, Triangle2.unknownForce, Triangle2.Beta + pi, vectorC, vectorB, pSFA, lsa_b.length);
            pSFA.Clear();
            pSFA.Add(SubTriangle1.Point1);
            pSFA.Add(SubTriangle1.Point2);
            pSFA.Add(SubTriangle1.Point3);
            unknownAngle = Math.Atan2(SubTriangle1.Point1.Y - SubTriangle1.Point3.Y, SubTriangle1.Point1.X - SubTriangle1.Point3.X);
            SubFBDLink[0] = new StaticForceVectors(vectorA, vectorC, vectorC, unknownAngle, unknownAngle, pSFA, lsa_b.length);
            foreach (Vector p in SubFBDLink[0].FBDVectors)
                pSFA.Add(p);

            // distance4 is zero and force4 acts at E, so both point arguments are E.
            Triangle4 = new StaticForceVectors(th4, 0, distance4, force4, fth4, vectorE, vectorE, pSFA, lsa_b.length);
            pSFA.Clear();
            pSFA.Add(Triangle4.Point1);
            pSFA.Add(Triangle4.Point2);
            pSFA.Add(Triangle4.Point3);
            unknownAngle = Math.Atan2(Triangle4.Point1.Y - Triangle4.Point3.Y, Triangle4.Point1.X - Triangle4.Point3.X);
            // The unknown force's magnitude is read as the length of side Point1–Point3. It then
            // enters SubTriangle2 turned by π, as Triangle2's force did for SubTriangle1.
            double unknownForce = (Triangle4.Point3 - Triangle4.Point1).magnitude();
            SubTriangle2 = new StaticForceVectors(0.5 * pi + th3, th3, length3, unknownForce, unknownAngle + pi, vectorC, vectorB, pSFA, lsa_b.length);
            pSFA.Clear();
            pSFA.Add(SubTriangle2.Point1);
            pSFA.Add(SubTriangle2.Point2);
            pSFA.Add(SubTriangle2.Point3);
            unknownAngle = Math.Atan2(SubTriangle2.Point1.Y - SubTriangle2.Point3.Y, SubTriangle2.Point1.X - SubTriangle2.Point3.X);
            SubFBDLink[1] = new StaticForceVectors(vectorA, vectorC, vectorC, unknownAngle, unknownAngle, pSFA, lsa_b.length);

            #region Text
            // textI is not reset between the two links, so the second diagram's labels continue
            // where the first's end. Together the two diagrams may use at most ten labels, and
            // each at most eight slots.
            string[] txt = { "F12", "A", "C", "F62", "F36", "C'", "F26", "F45", "F", "F15" };
            string[] subTxt = { "F12", "A", "C", "F62", "F36", "C'", "F26" };
            ZedGraph.TextObj[,] texT = new ZedGraph.TextObj[3, 8];
            ZedGraph.TextObj[,] subTexT = new ZedGraph.TextObj[2, 8];
            int textI = 0, j = 0;
            for (i = 0; i < 2; i++)
            {
                j = 0;
                for (; j < FBDLink[i].FBDVectors.Count; j++)
                {
                    texT[i, j] = new ZedGraph.TextObj(txt[textI], FBDLink[i].FBDVectors[j].X, FBDLink[i].FBDVectors[j].Y);
                    FormatAnnotations(texT[i, j], 10, true, false, AlignH.Left, AlignV.Top);
                    textI++;
                }
            }

            textI = 0;
            j = 0;
            // Unlike the loop above, textI restarts at zero for each link, so both sub-diagrams
            // get the same label sequence, and each may have at most seven points.
            for (i = 0; i < 2; i++)
            {
                j = 0;
                for (; j < SubFBDLink[i].FBDVectors.Count; j++)
                {
                    // These labels skip FormatAnnotations and keep ZedGraph's defaults.
                    subTexT[i, j] = new ZedGraph.TextObj(subTxt[textI], SubFBDLink[i].FBDVectors[j].X, SubFBDLink[i].FBDVectors[j].Y);
                    textI++;
                }
                textI = 0;
            }
            #endregion

            // The two free-body diagrams take colours 1 and 2, and the sub-diagrams 2 and 3, so
            // the second diagram and the first sub-diagram share green.
            for (i = 0; i < FBDLink.Length; i++)
            {
                SFAGraph SFA1 = new SFAGraph(FBDLink[i].FBDLineSegment, this.zgSFA, color[i + 1], texT, i, FBDLink[i].FBDVectors.Count);
                SFAGraph SFAa1 = new SFAGraph(FBDLink[i].FBDArrows, this.zgSFA, color[i + 1]);
            }
            for (i = 0; i < SubFBDLink.Length; i++)
            {
                SFAGraph SFA3 = new SFAGraph(SubFBDLink[i].FBDLineSegment, this.zgSFA, color[i + 2], subTexT, i, SubFBDLink[i].FBDVectors.Count);
                SFAGraph SFAa3 = new SFAGraph(SubFBDLink[i].FBDArrows, this.zgSFA, color[i + 2]);
            }
        }

        #region Force Analysis

        /// <summary>
        /// Labels and draws the triangles built by CalculateSFAVectors and then works out the
        /// torque on the crank, so it must run after that method. Each triangle's three labels sit
        /// at the midpoints of its sides, in the order Point1–Point2, Point2–Point3, Point3–Point1.
        /// </summary>
        public void UpdateSFADiagrams()
        {
            SetColors();
            List<StaticForceVectors> tri = new List<StaticForceVectors>();
            tri.Add(Triangle1);
            tri.Add(Triangle2);
            tri.Add(Triangle3);
            tri.Add(Triangle4);
            List<StaticForceVectors> subTri = new List<StaticForceVectors>();
            subTri.Add(SubTriangle1);
            subTri.Add(SubTriangle2);
            string[] txt = { "F2", "F12", "F62", "F3", "F13", "F63", "F4", "F34", "F54", "F5", "F15", "F45" };
            int labelCounter = 0;
            for (i = 0; i < tri.Count; i++)
            {
                // With force1 zero there is no Triangle1, so its three labels are skipped too, and
                // Triangle2 still gets F3, F13 and F63.
                if (i == 0 && force1 == 0) { labelCounter += 3; continue; }
                SFAtxtPosition[0] = new TextObj(txt[labelCounter], 0.5 * (tri[i].Point1.X + tri[i].Point2.X), 0.5 * (tri[i].Point1.Y + tri[i].Point2.Y));
                SFAtxtPosition[1] = new TextObj(txt[labelCounter + 1], 0.5 * (tri[i].Point2.X + tri[i].Point3.X), 0.5 * (tri[i].Point2.Y + tri[i].Point3.Y));
                SFAtxtPosition[2] = new TextObj(txt[labelCounter + 2], 0.5 * (tri[i].Point3.X + tri[i].Point1.X), 0.5 * (tri[i].Point3.Y + tri[i].Point1.Y));
                FormatAnnotations(SFAtxtPosition[0], 10, true, true, AlignH.Center, AlignV.Center);
                FormatAnnotations(SFAtxtPosition[1], 10, true, true, AlignH.Center, AlignV.Center);
                FormatAnnotations(SFAtxtPosition[2], 10, true, true, AlignH.Center, AlignV.Center);
                SFAGraph SFAg = new SFAGraph(this.zgSFA, tri[i], color[i], SFAtxtPosition);
                SFAGraph SFAa = new SFAGraph(tri[i].FBDArrows, this.zgSFA, color[i]);
                labelCounter += 3;
            }
            //-------------------------------------------------------------
            string[] subTxt = { "F43", "F13", "F63" };
            labelCounter = 0;
            // Both sub-triangles take the same three labels and colours 2 and 3.
            for (i = 0; i < subTri.Count; i++)
            {
                SubSFAtxtPosition[0] = new TextObj(subTxt[0], 0.5 * (subTri[i].Point1.X + subTri[i].Point2.X), 0.5 * (subTri[i].Point1.Y + subTri[i].Point2.Y));
                SubSFAtxtPosition[1] = new TextObj(subTxt[1], 0.5 * (subTri[i].Point2.X + subTri[i].Point3.X), 0.5 * (subTri[i].Point2.Y + subTri[i].Point3.Y));
                SubSFAtxtPosition[2] = new TextObj(subTxt[2], 0.5 * (subTri[i].Point3.X + subTri[i].Point1.X), 0.5 * (subTri[i].Point3.Y + subTri[i].Point1.Y));
                FormatAnnotations(SubSFAtxtPosition[0], 10, true, true, AlignH.Center, AlignV.Center);
                FormatAnnotations(SubSFAtxtPosition[1], 10, true, true, AlignH.Center, AlignV.Center);
                FormatAnnotations(SubSFAtxtPosition[2], 10, true, true, AlignH.Center, AlignV.Center);
                SFAGraph SFAg = new SFAGraph(this.zgSFA, subTri[i], color[i + 2], SubSFAtxtPosition);
                SFAGraph SFAa = new SFAGraph(subTri[i].FBDArrows, this.zgSFA, color[i + 2]);
                labelCounter += 3;
            }
            // Direction from each diagram's third point to its fourth, shifted into [0, 2π) so it
            // can be compared with th2; each diagram must have at least four points.
            double[] beta_C = new double[3];
            beta_C[0] = Math.Atan2(FBDLink[0].FBDVectors[3].Y - FBDLink[0].FBDVectors[2].Y, FBDLink[0].FBDVectors[3].X - FBDLink[0].FBDVectors[2].X);
            if (beta_C[0] < 0) beta_C[0] += 2 * pi;
            for (i = 1; i <= SubFBDLink.Length; i++)
            {
                beta_C[i] = Math.Atan2(SubFBDLink[i - 1].FBDVectors[3].Y - SubFBDLink[i - 1].FBDVectors[2].Y, SubFBDLink[i - 1].FBDVectors[3].X - SubFBDLink[i - 1].FBDVectors[2].X);
                if (beta_C[i] < 0) beta_C[i] += 2 * pi;
            }
            torque1 = 0;
            // Force sides read from the triangles; with force1 zero the first is zero and
            // Triangle1 is not read.
            ForcebyLink3 = force1 == 0 ? 0 : (Triangle1.Point1 - Triangle1.Point3).magnitude();
            ForcebyLink4 = (SubTriangle1.Point2 - SubTriangle1.Point3).magnitude();
            ForcebySlider = (SubTriangle2.Point2 - SubTriangle2.Point3).magnitude();
            // These formulas treat each force at C as perpendicular to the slot, with arm length2
            // along th2. So |r × F| = length2·F·|sin(th3 + π/2 − th2)| = length2·F·|cos(th3 −
            // th2)|; for example, th3 − th2 = 60° halves the full arm, giving 140·F·0.5.
            torque2 = Math.Abs((length2) * ForcebyLink3 * Math.Cos(th3 - th2));
            torque3 = Math.Abs((length2) * ForcebyLink4 * Math.Cos(th3 - th2));
            torque4 = Math.Abs((length2) * ForcebySlider * Math.Cos(th3 - th2));
            // A force direction in (th2 − π, th2), taken round the circle (so also past th2 + π
            // when th2 is below π), gives a negative r × F about A, so that term counts as
            // clockwise and negative.
            if ((beta_C[0] < th2 && beta_C[0] > th2 - pi) || beta_C[0] > th2 + pi) torque2 = -torque2;
            if ((beta_C[1] < th2 && beta_C[1] > th2 - pi) || beta_C[1] > th2 + pi) torque3 = -torque3;
            if ((beta_C[2] < th2 && beta_C[2] > th2 - pi) || beta_C[2] > th2 + pi) torque4 = -torque4;
            // torque1 was just set to zero, so the net torque is the sum of the three signed
            // terms.
            torque = torque1 + torque2 + torque3 + torque4;
        }

        /// <summary>
        /// Fills the palette indexed by the triangle and diagram loops; both force methods call it
        /// first, so every index they read holds a colour.
        /// </summary>
        private void SetColors()
        {
            color[0] = Color.Blue;
            color[1] = Color.Red;
            color[2] = Color.Green;
            color[4] = Color.Goldenrod;
            color[3] = Color.DarkCyan;
        }

        #endregion
    }
}
