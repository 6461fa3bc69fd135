/*
 * Computes a Davis steering linkage from its dimensions and the motion of the driven point E, then
 * draws three diagrams on ZedGraph controls: the link layout, the velocity polygon and the
 * acceleration polygon. UpdateMechanism derives link angles and lengths from the dimensions. When
 * the geometry can be built, it calls CalculatePositionVectors and then CalculateVelocityVectors,
 * which itself ends by calling CalculateAccelerationVectors. That order matters because the
 * acceleration polygon uses omega3 and omega4, and only the velocity step sets them. The steps
 * share state through fields: the angles and lengths, the Vector fields each step reassigns, the
 * loop counter i and the Graph fields replaced on every run. Property setters only store values,
 * and nothing is redrawn until UpdateMechanism or UpdateDiagrams is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZedGraph;
using System.Windows.Forms;
using System.Xml;

namespace VectorDiagramsV2
{
    /// <summary>
    /// Davis steering gear
    /// </summary>
    public class DavisSteering
    {
        #region Protected fields
        // dimensions
        protected double length1, length2, length3, length21, length22, length4, height;
        /// <summary>
        /// Offset added to half of length2 to give length21; UpdateMechanism only builds the
        /// linkage while x is at most length2 / 2, so length22 is never negative there.
        /// </summary>
        protected double x;
        /// <summary>
        /// Link angles in radians measured from the vertical, each the arctangent of a horizontal
        /// run over height.
        /// </summary>
        protected double th3, th4;

        // Driver inputs
        protected double VelD, AccelD;

        // Calculated
        protected double omega3, omega4, alpha3, alpha4;
        /// <summary>
        /// Results of the velocity and acceleration steps; beta1 and beta2 are the angles of the
        /// resultant accelerations of a and b, measured from the y axis.
        /// </summary>
        public double VelA, VelB, AccelB, AccelA, VelE, AccelE, VelEA, VelFB, AccelEA, beta1,beta2, AccelFB;
        List<Arrow> arrow1, arrow2;
        List<LineSegment> lineSeg, lineSeg1, lineSeg2,lineSeg3;
        ZedGraphControl zgPosition, zgVelocity, zgAccel;
        /// <summary>
        /// Each calculation step reassigns shared vectors such as VectorA, VectorB and VectorE, so
        /// after a full update they hold acceleration-polygon points, not positions.
        /// </summary>
        Vector VectorO1, VectorO2, VectorA, VectorB, VectorC, VectorD, VectorO1E, VectorN1, VectorN2,VectorE, VectorEA, VectorO2A;
        Vector VectorN11, VectorN22, VectorF, VectorFB, VectorO2B,  VectorA1, VectorB1, VectorO1F;
        List<Vector> listPos, listVel, listAccel;
        /// <summary>
        /// Arrow is assigned by both the velocity and acceleration steps, so after an update it
        /// holds the acceleration arrows.
        /// </summary>
        Graph Position, Velocity,Arrow, Acceleration;
        #endregion Protected fields
        #region Properties

        // dimensions
        public double Length1
        {
            // Setting a dimension changes nothing drawn until UpdateMechanism runs again.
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
            // UpdateMechanism recomputes Length21 and Length22 on every call, and Length3,
            // Length4, Th3 and Th4 whenever the geometry is workable, so values set through these
            // properties are then replaced.
            get { return length3; }
            set { length3 = value; }
        }

        public double Length4
        {
            get { return length4; }
            set { length4 = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        public double Length21
        {
            get { return length21; }
            set { length21 = value; }
        }

        public double Length22
        {
            get { return length22; }
            set { length22 = value; }
        }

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

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        /// <summary>
        /// Set to false by UpdateMechanism when x or length2 fall outside the workable range.
        /// </summary>
        public bool IsMechanism
        {
            get { return isMechanism; }
            set { isMechanism = value; }
        }

        /// <summary>
        /// Horizontal velocity of E read by CalculateVelocityVectors; ACcelE is the matching
        /// acceleration read by CalculateAccelerationVectors.
        /// </summary>
        public double VElE
        {
            get { return VelE; }
            set { VelE = value; }
        }

        public double ACcelE
        {
            get { return AccelE; }
            set { AccelE = value; }
        }

        /// <summary>
        /// Written by CalculateVelocityVectors as relative velocity over link length, with values
        /// at or below 1e-10 set to zero.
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

        /// <summary>
        /// Written by CalculateAccelerationVectors as the tangential part divided by the link
        /// length.
        /// </summary>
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
        /// LineSeg holds the velocity segments and LineSeg1 and LineSeg2 the acceleration segments;
        /// Arrow1 and Arrow2 hold the velocity and acceleration arrows.
        /// </summary>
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
        #endregion Properties
        #region Variable Declaration

        /// <summary>
        /// Loop counter kept as a field and reused by all three label loops.
        /// </summary>
        int i = 0;
        bool isMechanism = true;
        public double pi = Math.PI;
        /// <summary>
        /// Sizes must match the label lists: 6 position labels, 5 velocity labels and 10
        /// acceleration labels, or the loops run past the arrays.
        /// </summary>
        TextObj[] txtPosition = new TextObj[6];
        public TextObj[] txtVel = new TextObj[5];
        public TextObj[] txtAccel = new TextObj[10];
        #endregion
        #region Methods

        /// <summary>
        /// Calculates a Davis steering mechanism
        /// </summary>
        /// <param name="_zgPosition">Graph control for the position diagram</param>
        /// <param name="_zgVelocity">Graph control for the velocity diagram</param>
        /// <param name="_zgAccel">Graph control for the acceleration diagram</param>
        public DavisSteering(ZedGraphControl _zgPosition, ZedGraphControl _zgVelocity,ZedGraphControl _zgAccel)
        {
            // Mechanism dimensions in mm
            length1 = 340;
            // With these defaults UpdateMechanism gives length21 = 163 and length22 = 143, which
            // pass the workable check.
            length2 = 306;
            x = 10;
            height = 47;
            // Driver inputs in mm/s and mm/s^2
            VelE = 10;
            AccelE = 5;
            // Associate the passed ones with the calculated ones
            zgPosition = _zgPosition;
            zgVelocity = _zgVelocity;
            zgAccel = _zgAccel;

            try
            {
                // Any failure in the first calculation reaches the caller as an
                // ApplicationException with a fixed message.
                UpdateMechanism();
            }

            catch (Exception exp)
            {
                // pass the exception to the application
                throw new ApplicationException("Something went wrong! Its better to close and open again");
            }         
        }

        #region Formatting TextObj
        /// <summary>
        /// Applies the shared label style. Every label in the three diagrams comes through here
        /// with size 20, bold text and left-top alignment; only the fill differs, off for position
        /// labels and on for the others.
        /// </summary>
        private void FormatAnnotations(TextObj annotation, float fontSize, bool isBold = true, bool isFilled = true,
                                        AlignH alignH = AlignH.Center, AlignV alignV = AlignV.Center)
        {
            // To get rid of the border around the text
            annotation.FontSpec.Border.IsVisible = false;
            annotation.FontSpec.Fill.IsVisible = isFilled;
            // set this to true if we want to keep the text in the chart rectangle
            annotation.IsClippedToChartRect = true;

            //Text should be anti-aliased
            annotation.FontSpec.IsAntiAlias = true;

            //Set the alignness of the text
            annotation.Location.AlignH = alignH;
            annotation.Location.AlignV = alignV;

            //should the text be bold
            annotation.FontSpec.IsBold = isBold;
            annotation.FontSpec.Size = fontSize;
        }
        #endregion Formatting TextObj

        /// <summary>
        ///  For updating the mechanism on opening and after using trackbars
        /// </summary>
        public void UpdateMechanism()
        {
            // x moves the split of length2 away from the centre: with length2 = 306 and x = 10,
            // length21 = 153 + 10 = 163 and length22 = 306 - 163 = 143.
            length21 = (length2 / 2 + x);
            length22 = length2 - length21;
            // Check to draw the mechanism only when its a workable mechanism
            if (x <= (length2 / 2) && length2<length1)
            {
                // The linkage is only built when x is at most half of length2 and length2 is
                // shorter than length1; otherwise no diagram is recalculated. Each angle uses the
                // gap between half of length1 and its part of length2, over height: with length1 =
                // 340, th3 = atan(7 / 47) ≈ 0.148 rad and th4 = atan(27 / 47) ≈ 0.521 rad.
                th3 = Math.Atan((length1/2-length21) / height);
                th4 = Math.Atan((length1/2 - length22) / height);
                // Link lengths are the hypotenuses of those triangles, so length3 = √(47² + 7²) ≈
                // 47.52 and length4 = √(47² + 27²) ≈ 54.20.
                length3 = height / Math.Cos(th3);
                length4 = height / Math.Cos(th4);
                CalculatePositionVectors();
                CalculateVelocityVectors();
            }
            else
                isMechanism = false;
        }

        /// <summary>
        /// Calculates position vectors of the mechanism
        /// </summary>
        public void CalculatePositionVectors()
        {
            //Position Vectors
            VectorO1 = new Vector(0, 0);
            VectorO2 = new Vector(length1, 0);
            // A.X is length1 / 2 − length21 and B.X is length1 / 2 + length22, so the top bar AB
            // is exactly length2 long; with the defaults A = (7, 47), B = (313, 47) and C = (170,
            // 47).
            VectorA = new Vector(length3 * Math.Sin(th3), height);
            VectorB = new Vector(length1 - length4 * Math.Sin(th4), height);
            VectorC = new Vector(length1 / 2, height);
            VectorD = new Vector(length1 / 2, 0);
             //Line Segments to pass to the Graph class
            List<LineSegment> lineSeg =new List<LineSegment>();
            // lineSeg here is the local list declared just above, so the field behind LineSeg
            // keeps the velocity segments.
            lineSeg.Add(new LineSegment(VectorO1,VectorA));
            lineSeg.Add(new LineSegment(VectorO1,VectorD));
            lineSeg.Add(new LineSegment(VectorA,VectorB));
            lineSeg.Add(new LineSegment(VectorB, VectorO2));
            lineSeg.Add(new LineSegment(VectorC,VectorD));
            lineSeg.Add(new LineSegment(VectorD,VectorO2));

            listPos = new List<Vector>();
            listPos.Add(VectorO1);
            listPos.Add(VectorA);
            listPos.Add(VectorB);
            listPos.Add(VectorO2);
            listPos.Add(VectorC);
            listPos.Add(VectorD);
            // Labels pair with listPos by index, so both must keep the same order and count.
            string[] txt = { "O1","A, E","B, F", "O2","C", "D"};
            //creating Annotation Objects

            for (i = 0; i < listPos.Count; i++)
            {
                txtPosition[i]=new TextObj(txt[i],listPos[i].X,listPos[i].Y);
                FormatAnnotations(txtPosition[i], 20, true,false,AlignH.Left,AlignV.Top);
            }

            bool isPosition = true;

            // The true flag sets this call apart from the velocity diagram, which passes false.
            Position = new Graph(lineSeg, zgPosition, txtPosition,isPosition);
        }

        /// <summary>
        /// Calculates velocity vectors of the mechanism including arrow data
        /// </summary>
        public void CalculateVelocityVectors()
        {
            //Velocity vectors
            VectorO1 = new Vector(0, 0);
            // In the velocity polygon both fixed pivots sit at the pole (0, 0), e lies at the
            // input velocity along x, and f is given the same point.
            VectorE = new Vector(VelE, 0);
            VectorO1E = VectorE - VectorO1;

            VectorO2 = new Vector(0, 0);
            // N1 is a unit vector along th3 and N2 is perpendicular to it, so the two lines cross
            // at a right angle and a is the foot of the perpendicular from e onto the line through
            // the pole along N2.
            VectorN1 = new Vector(Math.Cos(th3), Math.Sin(th3));
            VectorN2 = new Vector(Math.Cos(th3 + 0.5 * pi), Math.Sin(th3 + 0.5 * pi));

            Line line1 = new Line(VectorE, VectorN1);
            Line line2 = new Line(VectorO2, VectorN2);

            // With VelE = 10 and th3 ≈ 0.148 rad, |oa| = 10·sin th3 ≈ 1.47 and |ea| = 10·cos th3 ≈
            // 9.89.
            VectorA = Line.Intersection(line1, line2);

            VectorEA = VectorE - VectorA;
            VectorO2A = VectorA - VectorO2;

            VectorF = new Vector(VelE, 0);
            VectorN11 = new Vector(Math.Cos(th4), Math.Sin(th4));
            VectorN22 = new Vector(Math.Cos(th4 + 0.5 * pi), Math.Sin(th4 + 0.5 * pi));
            Line line11 = new Line(VectorF, VectorN11);
            Line line22 = new Line(VectorO2, VectorN22);

            // Same construction for the other link: with th4 ≈ 0.521 rad, |ob| ≈ 4.98 and |fb| ≈
            // 8.67.
            VectorB = Line.Intersection(line11, line22);

            VectorFB = VectorF - VectorB;
            VectorO2B = VectorB - VectorO2;

            LineSegment line2A_2O2 = new LineSegment(VectorA, VectorO2);
            LineSegment lineEA = new LineSegment(VectorA, VectorE);
            LineSegment lineEO1_ = new LineSegment(VectorE, VectorO1);
            // lineFB joins b to the pole and lineFB_ joins b to f; the lengths below read them in
            // that sense.
            LineSegment lineFB = new LineSegment(VectorB, VectorO2);
            LineSegment lineFB_ = new LineSegment(VectorB, VectorF);

            VelEA = lineEA.length;
            VelA = line2A_2O2.length;
            //Handling null problem for subtle inputs
            omega3 = lineEA.length / length3;
            // Lengths are never negative, so this only turns values of 1e-10 or less into exactly
            // zero. With the numbers above, omega3 ≈ 9.89 / 47.52 ≈ 0.208.
            if (omega3 <= Math.Pow(10, -10))
                omega3 = 0;
            VelFB = lineFB_.length;
            VelB = lineFB.length;
            // With the defaults, omega4 ≈ 8.67 / 54.20 ≈ 0.160.
            omega4 = lineFB_.length / length4;
            //Handling null problem for subtle inputs
            if (omega4 <= Math.Pow(10, -10))
                omega4 = 0;

            lineSeg = new List<LineSegment>();
            lineSeg.Add(line2A_2O2);
            lineSeg.Add(lineEA);
            lineSeg.Add(lineEO1_);
            lineSeg.Add(lineFB_);
            lineSeg.Add(lineFB);

            listVel = new List<Vector>();
            listVel.Add(VectorO1);
            listVel.Add(VectorE);
            listVel.Add(VectorA);
            listVel.Add(VectorF);
            listVel.Add(VectorB);
            // f coincides with e in this diagram, so it gets an empty label and e carries both
            // names.
            string[] txt = { "o", "e,f", "a", "", "b"};
            for (i = 0; i < listVel.Count; i++)
            {
                txtVel[i] = new TextObj(txt[i], listVel[i].X, listVel[i].Y);
                FormatAnnotations(txtVel[i], 20f, true, true, AlignH.Left, AlignV.Top);
            }
            bool isPosition = false;
            Velocity = new Graph(lineSeg, zgVelocity,txtVel,isPosition);

            //Arrows
            arrow1 = new List<Arrow>();
            // Arrow from Velocity vectors
            arrow1.Add(new Arrow(VectorO2, VectorO2A, VectorA, line2A_2O2.length, th3+pi));
            arrow1.Add(new Arrow(VectorA, VectorEA, VectorE, lineEA.length, (th3 - 0.5 * pi)));
            arrow1.Add(new Arrow(VectorO1, VectorO1E, VectorE, lineEO1_.length, 0.5*pi));
            arrow1.Add(new Arrow(VectorB, VectorFB, VectorF, lineFB_.length, (th4 - 0.5 * pi)));
            arrow1.Add(new Arrow(VectorO2, VectorO2B, VectorB, lineFB.length,th4+pi));
            // These arrows go to the velocity control. The acceleration step, called next, needs
            // omega3 and omega4 from above and replaces the Arrow field with its own graph.
            bool isMotion =true;
            Arrow = new Graph(arrow1, zgVelocity, isMotion);

            //For updation of acceleration vectors
            CalculateAccelerationVectors();
        }

        /// <summary>
        /// Calculates acceleration vectors of the mechanism including arrow data
        /// </summary>
        public void CalculateAccelerationVectors()
        {
            // Local link directions from the x axis; the position angles in th3 and th4 stay as
            // they are, so repeated calls give the same diagram.
            double th3 = (pi * 0.5) - this.th3;
            double th4 = (pi * 0.5) + this.th4;

            //Acceleration Vectors
            VectorO1 = new Vector(0, 0);
            VectorE = new Vector(AccelE, 0);
            // a1 is the centripetal part, omega3² · length3, pointing opposite the local link
            // direction; with omega3 ≈ 0.208 and length3 ≈ 47.52 its size is about 2.06, the same
            // as 9.89² / 47.52.
            VectorA1 = new Vector(omega3 * omega3 * length3 * Math.Cos((th3) + pi), omega3 * omega3 * length3 * Math.Sin((th3) + pi));
            VectorN1 = new Vector(Math.Cos(th3), Math.Sin(th3));
            VectorN2 = new Vector(Math.Cos(th3 + 0.5 * pi), Math.Sin(th3 + 0.5 * pi));

            // As in the velocity polygon, a is where the line through e along the link meets the
            // perpendicular through a1, so a1 to a is the tangential part.
            Line line1 = new Line(VectorE, VectorN1);
            Line line2 = new Line(VectorA1, VectorN2);

            VectorA = Line.Intersection(line1, line2);
            VectorEA = VectorE - VectorA;

            VectorO2 = new Vector(0, 0);
            VectorO1E = VectorE - VectorO1;

            VectorF = new Vector(AccelE, 0);
            // b1 is built the same way for the other link, about 8.67² / 54.20 ≈ 1.39 with the
            // defaults.
            VectorB1 = new Vector(omega4 * omega4 * length4 * Math.Cos((th4) + pi), omega4 * omega4 * length4 * Math.Sin((th4) + pi));
            VectorN11 = new Vector(Math.Cos(th4), Math.Sin(th4));
            VectorN22 = new Vector(Math.Cos(th4 + 0.5 * pi), Math.Sin(th4 + 0.5 * pi));
            Line line11 = new Line(VectorF, VectorN11);
            Line line22 = new Line(VectorB1, VectorN22);

            VectorB = Line.Intersection(line11, line22);
            VectorFB = VectorF - VectorB;

            VectorO2 = new Vector(0, 0);
            VectorO1F = VectorF - VectorO1;

            LineSegment lineO1E = new LineSegment(VectorO1, VectorE);
            LineSegment lineO1A1 = new LineSegment(VectorO1, VectorA1);
            LineSegment lineEA = new LineSegment(VectorE, VectorA);
            LineSegment lineA1A = new LineSegment(VectorA1, VectorA);
            LineSegment lineO1A = new LineSegment(VectorO1, VectorA);
            LineSegment lineO1O1 = new LineSegment(VectorO1, VectorO1);
            LineSegment lineEE = new LineSegment(VectorE, VectorE);
            LineSegment lineAA = new LineSegment(VectorA, VectorA);
            LineSegment lineO1B1 = new LineSegment(VectorO1, VectorB1);
            LineSegment lineFB = new LineSegment(VectorF, VectorB);
            LineSegment lineB1B = new LineSegment(VectorB1, VectorB);
            LineSegment lineO1B = new LineSegment(VectorO1, VectorB);
            LineSegment lineO2O2 = new LineSegment(VectorO2, VectorO2);
            LineSegment lineFF = new LineSegment(VectorF, VectorF);
            LineSegment lineBB = new LineSegment(VectorB, VectorB);

            // Angular acceleration is the tangential part, from a1 to a, over the link length.
            Alpha3 = lineA1A.length / length3;
            // These are plain distances in the polygon with no sign: AccelA is |oa| and AccelEA is
            // |ea|.
            AccelEA = lineEA.length;
            AccelA = lineO1A.length;

            Alpha4 = lineB1B.length / length4;
            AccelFB = lineFB.length;
            AccelB = lineO1B.length;

            lineSeg1 = new List<LineSegment>();
            lineSeg1.Add(lineO1A);
            lineSeg1.Add(lineEA);
            lineSeg1.Add(lineO1E);
            lineSeg1.Add(lineO1B);
            lineSeg1.Add(lineFB);

            // lineSeg2 holds 15 segments, zero-length ones included, and is exposed through
            // LineSeg2; the Graph built below uses lineSeg1 and lineSeg3.
            lineSeg2 = new List<LineSegment>();
            lineSeg2.Add(lineO1A1);
            lineSeg2.Add(lineA1A);
            lineSeg2.Add(lineO1A);
            lineSeg2.Add(lineEE);
            lineSeg2.Add(lineAA);
            lineSeg2.Add(lineEA);
            lineSeg2.Add(lineO1O1);
            lineSeg2.Add(lineEE);
            lineSeg2.Add(lineO1E);
            lineSeg2.Add(lineO1B1);
            lineSeg2.Add(lineB1B);
            lineSeg2.Add(lineO1B);
            lineSeg2.Add(lineFF);
            lineSeg2.Add(lineBB);
            lineSeg2.Add(lineFB);

            lineSeg3 = new List<LineSegment>();
            lineSeg3.Add(lineA1A);
            lineSeg3.Add(lineO1A1);
            lineSeg3.Add(lineEA);
            lineSeg3.Add(lineO1E);
            lineSeg3.Add(lineO1A);
            lineSeg3.Add(lineO1O1);
            lineSeg3.Add(lineB1B);
            lineSeg3.Add(lineO1B1);
            lineSeg3.Add(lineFB);
            lineSeg3.Add(lineO1B);

            // Local list, so the listAccel field is left as it was; O1 and O2 both sit at the
            // origin here, and the extra origin entries get empty labels.
            List<Vector> listAccel = new List<Vector>();
            listAccel.Add(VectorO1);
            listAccel.Add(VectorE);
            listAccel.Add(VectorA1);
            listAccel.Add(VectorA);
            listAccel.Add(VectorO2);
            listAccel.Add(VectorO1);
            listAccel.Add(VectorF);
            listAccel.Add(VectorB1);
            listAccel.Add(VectorB);
            listAccel.Add(VectorO2);
            string[] txt = { "o", "e", "a1", "a", "","", "f", "b1", "b", ""};
            for (i = 0; i < listAccel.Count; i++)
            {
                txtAccel[i] = new TextObj(txt[i], listAccel[i].X, listAccel[i].Y);
                FormatAnnotations(txtAccel[i], 20f, true, true, AlignH.Left, AlignV.Top);
            }

            Acceleration = new Graph(lineSeg1, lineSeg3, zgAccel,txtAccel);


            //Arrows
            beta1 = Math.Atan(VectorA.X / VectorA.Y);
            beta2 = Math.Atan(VectorB.X / VectorB.Y);
            //The list of Arrow Objects for displaying arrows
            arrow2 = new List<Arrow>();
            //Tangential component of Acceleration vector
            arrow2.Add(new Arrow(VectorA1, VectorA, lineA1A.length,th3));
            //Resultant of Acceleration vector
            arrow2.Add(new Arrow(VectorO1, VectorA, lineO1A.length, pi-beta1));
            //Centripetal component of Acceleration Vector
            arrow2.Add(new Arrow(VectorO1, VectorA1, lineO1A1.length, th3+0.5*pi));
            //Empty arrow
            arrow2.Add(new Arrow(VectorO1, VectorO1, 0, 0));
            //Empty arrow
            arrow2.Add(new Arrow(VectorO1, VectorO1, 0, 0));
            //Arrow from E to A data
            arrow2.Add(new Arrow(VectorA, VectorE, lineEA.length, th3+0.5*pi));
            //Arrow from O1 to O1E data
            arrow2.Add(new Arrow(VectorO1, VectorO1E, VectorE, lineO1E.length, 0.5 * pi));
            //Empty arrow
            arrow2.Add(new Arrow(VectorO1, VectorO1, 0, 0));
            //Empty arrow
            arrow2.Add(new Arrow(VectorO1, VectorO1, 0, 0));
            //Tangential component of Acceleration of B
            arrow2.Add(new Arrow(VectorB1, VectorB, lineB1B.length,th4));
            //Resultant of Acceleration of B
            arrow2.Add(new Arrow(VectorO1, VectorB, lineO1B.length,pi-beta2));
            //Centripetal component of Acceleration of B
            arrow2.Add(new Arrow(VectorO1, VectorB1, lineO1B1.length, th4 + 0.5*pi));
            //Empty arrow
            arrow2.Add(new Arrow(VectorO1, VectorO1, 0, 0));
            //Empty arrow
            arrow2.Add(new Arrow(VectorO1, VectorO1, 0, 0));
            //Arrow from B to FB
            arrow2.Add(new Arrow(VectorB, VectorE, lineFB.length, th4+0.5*pi));
            // arrow2 holds 15 arrows, including zero-length ones; the last ends at VectorE, which
            // equals VectorF here since both are (AccelE, 0).
            bool isMotion = false;
            // The Arrow field now refers to the acceleration arrows, replacing the velocity arrows
            // assigned earlier.
            this.Arrow = new Graph(arrow2, zgAccel, isMotion);
            Arrow2 = arrow2;
        }
        /// <summary>
        /// Recomputes the velocity and acceleration diagrams from the current angles and inputs
        /// without deriving the geometry again, so changed dimensions need UpdateMechanism instead.
        /// </summary>
        public void UpdateDiagrams()
        {
            // CalculateVelocityVectors already ends by calling CalculateAccelerationVectors, so
            // the next line only draws the same acceleration diagram again.
            CalculateVelocityVectors();
            CalculateAccelerationVectors();
        }
        #endregion Methods
    }
}
