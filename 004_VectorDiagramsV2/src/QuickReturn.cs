/*
 * Models a quick-return linkage: a crank of length2 pivots at B = (0, length1) and drives a slider
 * C along a rocker pivoted at the origin A, and a link of length4 from the rocker end D carries E
 * along the line y = length5. UpdateMechanism solves the position from the crank angle and draws
 * it. CalculateVelocityVectors and CalculateAccelerationVectors, run in that order by
 * UpdateDiagrams, build the velocity and acceleration polygons by intersecting lines of known
 * direction, then read rates off segment lengths. CalculateSFAVectors followed by
 * UpdateSFADiagrams draws applied forces, force triangles and free-body pieces and sums a crank
 * torque, while UpdateICpositionDiagram, CompIC, computeicbettwolinks and CompICplay locate
 * instant centres. All of these read and overwrite the same public point fields, so the order of
 * calls decides what each method sees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;


namespace VectorDiagramsV2
{
    public class QuickReturn
    {
        /// <summary>
        /// Link lengths in drawing units: length1 is the height of the crank pivot B above A,
        /// length2 the crank BC, length3 the rocker AD, length4 the link DE and length5 the height
        /// of E's line; the constructor's defaults are 400, 200, 800, 300 and 800.
        /// </summary>
        private double length1;
        private double length2;
        private double length3;
        private double length4;
        private double length5;
        /// <summary>
        /// Crank angle in radians from the +x axis at B; the sign tests in CalculateVelocityVectors
        /// only match values inside [0, 2π).
        /// </summary>
        private double th2;
        private double omega2;
        private double alpha;
        public double pi = Math.PI;
        /// <summary>
        /// Lengths of a→d in the velocity and acceleration polygons. Each is the a→c' length scaled
        /// by length3/length6, because C' and D sit on the same rocker at radii length6 and
        /// length3.
        /// </summary>
        private double lengthAD;
        private double _lengthAD;
        /// <summary>
        /// Signed rocker rate used by the Coriolis term; omega_3 below holds the unsigned value
        /// read from the velocity polygon, and omega4 is unsigned.
        /// </summary>
        private double omega3;
        private double omega4;
        /// <summary>
        /// Vslider1 is the speed of C sliding along the rocker (|c c'| in the velocity polygon) and
        /// feeds the Coriolis term; Vslider2 is the speed of E along its line (|f e|).
        /// </summary>
        private double Vslider1;
        private double Vslider2;
        private double alpha3;
        private double alpha4;
        private double Aslider;
        /// <summary>
        /// Scratch line angles written by CompIC; th2IC is kept apart from th2 so finding an
        /// instant centre never changes the crank angle.
        /// </summary>
        private double th1;
        private double th2IC;
        /// <summary>
        /// Counter for the loops indexed by i throughout the class; being a public field, it holds
        /// the last loop's end value after any of these methods returns.
        /// </summary>
        public int i = 0;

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
        public double Th2
        {
            get { return th2; }
            set { th2 = value; }
        }
        public double Omega2
        {
            get { return omega2; }
            set { omega2 = value; }
        }
        public double Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }
        /// <summary>
        /// th3 (rocker angle) lies in [0, π) and th4 (angle of DE) in [0, π/2] or [3π/2, 2π); both
        /// are set only by UpdateMechanism and read by every later analysis.
        /// </summary>
        private double th3;
        private double th4;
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

        /// <summary>
        /// length6 is the distance from A to the slider C; length7 is the x coordinate shared by E
        /// and F.
        /// </summary>
        private double length6;
        private double length7;
        private double omega_3;
        /// <summary>
        /// Exposes the unsigned rocker rate; the signed omega3 used in the acceleration step has no
        /// property.
        /// </summary>
        public double Omega_3
        {
            get { return omega_3; }
            set { omega_3 = value; }
        }
        public double Omega4
        {
            get { return omega4; }
            set { omega4 = value; }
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
        /// VSlider exposes Vslider2, the speed of E; the sliding speed at C is readable only
        /// through VelC_C.
        /// </summary>
        public double VSlider
        {
            get { return Vslider2; }
            set { Vslider2 = value; }
        }
        public double ASlider
        {
            get { return Aslider; }
            set { Aslider = value; }
        }

        //graph itself
        //position is the graph name, while zgposition is the name from WF
        public Graph Position;
        public Graph Velocity;
        public Graph Acceleration;
        public Graph Arrow;
        /// <summary>
        /// Points shared by every analysis. After UpdateMechanism or UpdateICpositionDiagram they
        /// hold link positions; after the velocity or acceleration step they hold polygon points
        /// with a, b and f at the origin. vector_B, vector_C, vector_C1 and vector_D are the points
        /// labelled with a prime in the diagrams.
        /// </summary>
        public Vector vectorA, vectorB, vectorC, vectorD, vectorE, vectorF, vectorG, vectorH, vectorI, vector_G, vector_H, vector_I, vectorJ, vectorK, vectorN1, vectorN2, vectorN3, vectorN4, vector_C, vectorBC,
            vector_C1, vectorC1, vector_D, vector_B, vector_BC, vectorA_C;
        /// <summary>
        /// Target panes: position, velocity and acceleration polygons, the static-force drawing,
        /// and the two instant-centre panes (link sketch and numbered index diagram).
        /// </summary>
        public ZedGraph.ZedGraphControl zgPosition, zgVelocity, zgAccel, zgSFA, zgIC, zgICpolygon;

        /// <summary>
        /// Unsigned lengths read off the polygons: sliding speed |c c'|, rocker-end speed |a d| and
        /// relative speed |d e|, then the matching acceleration lengths.
        /// </summary>
        public double VelC_C, VelED, VelDA, AccelC_C, AccelED, AccelDA;
        /// <summary>
        /// Segments of the last velocity polygon; UpdateMechanism builds a local list of the same
        /// name and leaves this one alone.
        /// </summary>
        public List<LineSegment> lineSeg;
        public List<LineSegment> LineSeg
        {
            get { return lineSeg; }
            set { lineSeg = value; }
        }
        /// <summary>
        /// Velocity arrows from CalculateVelocityVectors; arrow2 further down receives the
        /// acceleration arrows.
        /// </summary>
        public List<Arrow> arrow1;
        public List<Arrow> Arrow1
        {
            get { return arrow1; }
            set { arrow1 = value; }
        }
        /// <summary>
        /// lineSeg1 and lineSeg2 are filled by CalculateAccelerationVectors: the five resultant
        /// segments and the full list of fifteen component and resultant segments.
        /// </summary>
        public List<LineSegment> lineSeg1;
        public List<LineSegment> LineSeg1
        {
            get { return lineSeg1; }
            set { lineSeg1 = value; }
        }
        public List<LineSegment> lineSeg2;
        public List<LineSegment> LineSeg2
        {
            get { return lineSeg2; }
            set { lineSeg2 = value; }
        }
        public List<LineSegment> lineSeg3;
        public List<Arrow> arrow2;
        public List<Arrow> Arrow2
        {
            get { return arrow2; }
            set { arrow2 = value; }
        }
        TextObj[] txtForce;
        /// <summary>
        /// False after an UpdateMechanism call whose position does not close; the point fields then
        /// keep the last closed position.
        /// </summary>
        private bool isMechanism = true;
        public bool IsMechanism
        {
            get { return isMechanism; }
            set { isMechanism = value; }
        }

        public bool clearPane = false;

        public int flag, check1;

        /// <summary>
        /// CheckConsec picks the step computeicbettwolinks draws (1 to 8 and 10 are handled);
        /// CompIC sets parallel to 1 when its two line angles are equal and to 0 when it finds an
        /// intersection.
        /// </summary>
        public int polygon, linknum1, linknum2, CheckConsec, parallel;
        public LineSegment lineseg1, lineseg2, lineseg3, lineseg4, lineseg5, lineseg6, lineseg7;
        /// <summary>
        /// link1 and link2 are the segments computeicbettwolinks hands to CompIC, so a caller sets
        /// them first; lineA_IC and lineB_IC hold CompIC's last construction lines.
        /// </summary>
        public LineSegment link1, link2, lineA_IC, lineB_IC;
        private ICplay icplay;

        /// <summary>
        /// Stores the six panes, sets default geometry, crank motion and loads, then solves the
        /// first position. Any exception from UpdateMechanism is rethrown as an
        /// ApplicationException with a fixed message. Field initialisers such as the txtPosition
        /// arrays run before this body, so UpdateMechanism can already fill them.
        /// </summary>
        public QuickReturn(ZedGraphControl _zgPosition, ZedGraphControl _zgVelocity, ZedGraphControl _zgAccel, ZedGraphControl _zgSFA, ZedGraphControl _zgIC, ZedGraphControl _zgICpolygon)
        {
            //default values
            length1 = 400;
            length2 = 200;
            length3 = 800;
            length4 = 300;
            length5 = 800;
            // Crank starts at π/6 with rate −10.5 and angular acceleration −2; the direction these
            // signs give is set by the formulas in CalculateVelocityVectors and
            // CalculateAccelerationVectors.
            th2 = pi / 6;
            omega2 = -10.5;
            alpha = -2;

            zgAccel = _zgAccel;
            zgVelocity = _zgVelocity;
            zgPosition = _zgPosition;
            zgSFA = _zgSFA;
            zgIC = _zgIC;
            zgICpolygon = _zgICpolygon;

            //default values for SFA
            fth1 = pi / 4;
            fth2 = pi / 4;
            fth3 = pi / 5;
            fth4 = 0;
            fth5 = 0;

            force1 = 50;
            force2 = 60;
            force3 = 50;
            force4 = 300;
            force5 = 55;

            distance1 = 15;
            distance2 = 15;
            distance3 = 25;
            distance4 = 0;
            distance5 = 0;

            try { UpdateMechanism();}
            catch (Exception exc){throw new System.ApplicationException("Something went wrong! Its better to close and open again");}        }


        /// <summary>
        /// Sized to the point lists that fill them: five position points, five velocity points and
        /// nine acceleration points; a longer point list would run past the array end.
        /// </summary>
        TextObj[] txtPosition = new TextObj[5];
        public TextObj[] txtVel = new TextObj[5];
        public TextObj[] txtAccel = new TextObj[9];
        TextObj[] txtPositionSFA = new TextObj[5];

        /// <summary>
        /// Applies one label style: no border, optional fill and bold, anti-aliasing, clipping to
        /// the chart rectangle and the given alignment.
        /// </summary>
        void FormatAnnotations(TextObj annotation, float fontSize, bool isBold = true, bool isFilled = true, AlignH alignH = AlignH.Center, AlignV alignV = AlignV.Center)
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
        /// Solves the position for the current th2 and, when it closes, redraws zgPosition and
        /// zgSFA. With the defaults (length1 400, length2 200, th2 π/6): C = (173.2, 500), th3 ≈
        /// 1.237, length6 ≈ 529.2, D ≈ (261.8, 755.9), th4 ≈ 0.148 and E ≈ (558.5, 800).
        /// </summary>
        public void UpdateMechanism()
        {
            //no dependent variable is the th3
            th3 = Math.Atan((length1 + length2 * Math.Sin(th2)) / (length2 * Math.Cos(th2)));
            // Atan returns values in (−π/2, π/2); when C's x is negative the quotient is negative,
            // and adding π moves th3 into the second quadrant so it points from A to C. This holds
            // while C is above A, which length1 > length2 guarantees.
            if (th3 < 0) th3 = pi + th3;
            // |AC|, the root of the squared coordinates of C = B + length2·(cos th2, sin th2).
            length6 = Math.Sqrt((length1 + length2 * Math.Sin(th2)) * (length1 + length2 * Math.Sin(th2)) + length2 * length2 * Math.Cos(th2) * Math.Cos(th2));
            // By the law of cosines with the angle π/2 + th2 between AB and BC this equals length6
            // algebraically, so the check below asks that the rocker reach at least as far as C.
            double lengthMin = Math.Sqrt(length1 * length1 + length2 * length2 - 2 * length1 * length2 * Math.Cos(0.5 * pi + th2));

            //constraints
            if (((length5 - length3 * Math.Sin(th3)) / length4) <= 1 && ((length5 - length3 * Math.Sin(th3)) / length4) >= -1 && length3 >= lengthMin)
            {
                isMechanism = true;
                th4 = Math.Asin((length5 - length3 * Math.Sin(th3)) / length4);
                // Asin gives [−π/2, π/2]; negative results move to [3π/2, 2π), which leaves the
                // cosine, and so length7, unchanged.
                if (th4 < 0) th4 = 2 * Math.PI + th4;
                length7 = length3 * Math.Cos(th3) + length4 * Math.Cos(th4);

                vectorA = new Vector(0, 0);
                vectorB = new Vector(0, length1);
                vectorC = new Vector(length6 * Math.Cos(th3), length6 * Math.Sin(th3));
                vectorD = new Vector(length3 * Math.Cos(th3), length3 * Math.Sin(th3));
                // F is the foot of E on the x-axis; both have x = length7.
                vectorF = new Vector(length7, 0);
                vectorE = new Vector(length7, length5);

                // A local list, separate from the lineSeg field; the A–A entry has zero length.
                List<LineSegment> lineSeg = new List<LineSegment>();
                lineSeg.Add(new LineSegment(vectorC, vectorB));
                lineSeg.Add(new LineSegment(vectorD, vectorA));
                lineSeg.Add(new LineSegment(vectorE, vectorD));
                lineSeg.Add(new LineSegment(vectorA, vectorA));
                lineSeg.Add(new LineSegment(vectorB, vectorA));

                List<Vector> points = new List<Vector>();
                points.Add(vectorA);
                points.Add(vectorB);
                points.Add(vectorC);
                points.Add(vectorD);
                points.Add(vectorE);

                // Labels pair with points by index: the label at C also names C', and the one at E
                // also names F.
                string[] lab = { "A", "B", "C,C'", "D", "E,F" };
                for (i = 0; i < points.Count; i++)
                {
                    //cannot use default option
                    txtPosition[i] = new TextObj(lab[i], points[i].X, points[i].Y);
                    FormatAnnotations(txtPosition[i], 20, true, false, AlignH.Left, AlignV.Top);
                }

                // The same labels at size 10 instead of 20, built as separate objects for the
                // zgSFA pane.
                for (i = 0; i < points.Count; i++)
                {
                    //cannot use default option
                    txtPositionSFA[i] = new TextObj(lab[i], points[i].X, points[i].Y);
                    FormatAnnotations(txtPositionSFA[i], 10, true, false, AlignH.Left, AlignV.Top);
                }


                bool clearPosition = true;
                Position = new Graph(lineSeg, zgPosition, txtPosition, clearPosition);
                // clearPane is handed to this graph and then reset, so a true value set by a
                // caller reaches only the next call.
                SFAGraph SFAPosition = new SFAGraph(lineSeg, zgSFA,txtPositionSFA, clearPane);
                clearPane = false;
            }
            else isMechanism = false;
        }

        /// <summary>
        /// Order matters: the acceleration step reads Vslider1, omega3, omega4 and the velocity
        /// point e left by CalculateVelocityVectors.
        /// </summary>
        public void UpdateDiagrams()
        {
            CalculateVelocityVectors();
            CalculateAccelerationVectors();
        }

        /// <summary>
        /// Builds the velocity polygon with the pole at the origin (a, b and f all zero), fixing
        /// each unknown point as the intersection of two lines of known direction. It needs th2,
        /// th3, th4 and length6 from a successful UpdateMechanism and overwrites vectorA to vectorF
        /// with polygon points.
        /// </summary>
        public void CalculateVelocityVectors()
        {
            //angular velocity omega2 has to be given as a positive number for counter clock wise.
            vectorA = new Vector(0, 0);
            vectorB = new Vector(0, 0);
            vectorF = new Vector(0, 0);
            // c is the crank-end velocity, |omega2|·length2 long and along (sin th2, −cos th2),
            // perpendicular to BC. Defaults: −10.5·200·(0.5, −0.866) = (−1050, 1818.7), length
            // 2100.
            vectorC = new Vector(omega2 * length2 * Math.Cos(1.5 * pi + th2), omega2 * length2 * Math.Sin(1.5 * pi + th2));
            vectorN1 = new Vector(Math.Cos(th3), Math.Sin(th3));
            vectorN2 = new Vector(Math.Cos(1.5 * pi + th3), Math.Sin(1.5 * pi + th3));

            // c' moves perpendicular to the rocker, so it lies on the line through a along N2; c −
            // c' is sliding along the rocker, so c' also lies on the line through c along N1.
            // Defaults give c' ≈ (−1500, 519.6), |a c'| ≈ 1587.4 and sliding speed ≈ 1374.8.
            Line line1 = new Line(vectorA, vectorN2);
            Line line2 = new Line(vectorC, vectorN1);
            vector_C = Line.Intersection(line1, line2);

            //For visualization
            LineSegment lineSeg1 = new LineSegment(vector_C, vectorA);
            vectorA_C = vector_C - vectorA;
            //Now find a vector which is same direction with "a to c" which has a magnitude of "lengthAD"
            lengthAD = lineSeg1.length * length3 / length6;
            vectorD = vectorA_C.Normalize(vectorA_C) * lengthAD;
            // e moves horizontally (line through f along N4) and e − d is perpendicular to DE
            // (line through d along N3); their intersection fixes e.
            vectorN3 = new Vector(Math.Cos(0.5 * pi + th4), Math.Sin(0.5 * pi + th4));
            vectorN4 = new Vector(1, 0);
            Line line3 = new Line(vectorD, vectorN3);
            Line line4 = new Line(vectorF, vectorN4);
            vectorE = Line.Intersection(line3, line4);

            LineSegment lineSeg2 = new LineSegment(vectorD, vectorA);
            LineSegment lineSeg3 = new LineSegment(vectorE, vectorD);
            LineSegment lineSeg5 = new LineSegment(vector_C, vectorC);
            Vslider1 = lineSeg5.length;

            // Rocker rate is |a d|/length3, equal to |a c'|/length6: defaults give 2400/800 = 3.0.
            // omega4 is |d e|/length4 in the same way; both are magnitudes.
            omega_3=lineSeg2.length / length3;       
            VelC_C = lineSeg5.length;
            VelDA = lineSeg2.length;
            VelED = lineSeg3.length;

            omega4 = lineSeg3.length /length4;
            omega3 = omega_3;

            // eta = π/2 − phi = asin(length2/length1); with the defaults √120000/200 ≈ 1.732, phi
            // = π/3 and eta = π/6. At th2 = π + eta and 2π − eta the crank is perpendicular to AC
            // and the rocker angle is at an extreme. For length2 > length1 the root is NaN and
            // neither test below passes.
            double phi = Math.Atan(Math.Sqrt(length1 * length1 - length2 * length2) / length2);
            double eta = (pi - 2 * phi) / 2;

            // omega3 is negated on (π/2, π + eta] and on (1.5π, 2π − eta), and stays equal to the
            // positive omega_3 elsewhere. Since eta ≤ π/2 the intervals never overlap, so the
            // second test always flips the positive value. Defaults (th2 = π/6) leave omega3 =
            // +3.0.
            if (pi / 2 < th2 && th2 <= (pi + eta)) omega3 = -omega_3;
            if (1.5 * pi < th2 && th2 < 2 * pi - eta)omega3 = -omega3;

            //for acceleration diagram
            LineSegment lineSeg6 = new LineSegment(vectorC, vectorA);
            LineSegment lineSeg7 = new LineSegment(vectorE, vectorF);
            // With f at the origin, |f e| is the speed of E along its line.
            Vslider2 = lineSeg7.length;
            // This assigns the lineSeg field, unlike the local list in UpdateMechanism.
            lineSeg = new List<LineSegment>();
            lineSeg.Add(new LineSegment(vectorC, vectorA));
            lineSeg.Add(new LineSegment(vectorD, vectorA));
            lineSeg.Add(new LineSegment(vectorE, vectorD));
            lineSeg.Add(new LineSegment(vector_C, vectorC));
            lineSeg.Add(new LineSegment(vectorE, vectorF));

            List<Vector> points = new List<Vector>();
            points.Add(vectorA);
            points.Add(vectorC);
            points.Add(vector_C);
            points.Add(vectorD);
            points.Add(vectorE);


            // a, b and f share the origin, so one label names all three.
            string[] lab = { "a,b,f", "c", "c'", "d", "e" };
            for (i = 0; i < points.Count; i++)
            {
                //cannot use default option
                txtVel[i] = new TextObj(lab[i], points[i].X, points[i].Y);
                FormatAnnotations(txtVel[i], 20, true, true, AlignH.Left, AlignV.Top);
            }

            bool vel = false;
            Velocity = new Graph(lineSeg, zgVelocity, txtVel,vel);

            //The order in which you add these arrow matters!
            arrow1 = new List<Arrow>();
            arrow1.Add(new Arrow(vectorA, vectorC, lineSeg6.length, th2));
            arrow1.Add(new Arrow(vectorA, vectorD, lineSeg2.length, th3));
            arrow1.Add(new Arrow(vectorD, vectorE, lineSeg3.length, th4));
            arrow1.Add(new Arrow(vectorC, vector_C, lineSeg5.length, 1.5 * pi + th3));
            arrow1.Add(new Arrow(vectorF, vectorE, lineSeg7.length, pi / 2));

            bool graphISOrNot = true;
            // The Arrow field is replaced again by CalculateAccelerationVectors, so after
            // UpdateDiagrams it refers to the acceleration arrows.
            Arrow = new Graph(arrow1, zgVelocity, graphISOrNot);

           
        }

        /// <summary>
        /// Builds the acceleration polygon from the origin pole in the same way, adding the
        /// Coriolis term at the sliding joint and centripetal terms taken from the velocity
        /// results. It must follow CalculateVelocityVectors: it reads the signed omega3, omega4,
        /// Vslider1 and the velocity-polygon vectorE.
        /// </summary>
        public void CalculateAccelerationVectors()
        {
            vectorA = new Vector(0, 0);
            vectorB = new Vector(0, 0);
            vectorF = new Vector(0, 0);
            //For acceleration analysis
            vector_B = new Vector(omega2 * omega2 * length2 * Math.Cos(pi + th2), omega2 * omega2 * length2 * Math.Sin(pi + th2));
            vector_BC = new Vector(alpha * length2 * Math.Cos(1.5 * pi + th2), alpha * length2 * Math.Sin(1.5 * pi + th2));
            vectorC = vector_BC + vector_B;
            vectorBC = vectorB + vectorC;

            // c1 adds the Coriolis term 2·omega3·Vslider1 to c, perpendicular to the rocker; the
            // sign of omega3 picks the side. Defaults: 2·3.0·1374.8 ≈ 8249.
            vectorC1 = new Vector(vectorC.X + 2 * omega3 * Vslider1 * Math.Cos(1.5 * pi + th3), vectorC.Y + 2 * omega3 * Vslider1 * Math.Sin(1.5 * pi + th3));
            vectorN1 = new Vector(Math.Cos(th3), Math.Sin(th3));
            // c1' is the centripetal acceleration of the rocker point C', omega3²·length6 toward A
            // (angle π + th3); defaults give 9·529.2 ≈ 4763. Squaring makes omega3's sign
            // irrelevant here.
            vector_C1 = new Vector(omega3 * omega3 * length6 * Math.Cos(pi + th3), omega3 * omega3 * length6 * Math.Sin(pi + th3));
            vectorN2 = new Vector(Math.Cos(1.5 * pi + th3), Math.Sin(1.5 * pi + th3));

            //Here we make lines passing through given vectors which pass the vectors. vector c1,c'.
            Line line1 = new Line(vectorC1, vectorN1);
            Line line2 = new Line(vector_C1, vectorN2);
            // c' is where the sliding acceleration (along the rocker through c1) meets the
            // rocker's tangential acceleration (perpendicular to it through c1'); the segment
            // c1'→c' later gives alpha3.
            vector_C = Line.Intersection(line2, line1);

            //For visualization
            LineSegment segAC = new LineSegment(vector_C, vectorA);
            // The same radius scaling as in the velocity polygon: a→d is a→c' stretched by
            // length3/length6.
            _lengthAD = segAC.length * length3 / length6;
            vectorA_C = vector_C - vectorA;
            //Now find a vector which is same direction with "a to c" which has a magnitude of "lengthAD"
            vectorD = vectorA_C.Normalize(vectorA_C) * _lengthAD;

            // d' adds the centripetal acceleration of E about D, omega4²·length4, pointing from E
            // toward D (angle π + th4).
            vector_D = new Vector(vectorD.X + omega4 * omega4 * length4 * Math.Cos(pi + th4), vectorD.Y + omega4 * omega4 * length4 * Math.Sin(pi + th4));
            vectorN3 = new Vector(Math.Cos(0.5 * pi + th4), Math.Sin(0.5 * pi + th4));
            vectorN4 = new Vector(1, 0);
            Line line3 = new Line(vector_D, vectorN3);
            // vectorE is still the velocity-polygon point, whose y is 0 because it was found on
            // the x-axis, so this line is the x-axis along which E accelerates; if something else
            // set vectorE since the velocity step, the line would shift.
            Line line4 = new Line(vectorE, vectorN4);
            vectorE = Line.Intersection(line3, line4);

            //Lines for AD , cc', ee', slider
            LineSegment segAD = new LineSegment(vectorD, vectorA);
            LineSegment segDE = new LineSegment(vectorE, vectorD);
            LineSegment lineSeg5 = new LineSegment(vector_C, vectorC);
            LineSegment lineSeg6 = new LineSegment(vectorE, vector_D);
            LineSegment lineSeg7 = new LineSegment(vector_C, vector_C1);
            LineSegment lineSeg4 = new LineSegment(vectorE, vectorF);
            LineSegment lineSeg8 = new LineSegment(vectorE, vectorE);
            LineSegment lineSeg9 = new LineSegment(vectorF, vectorF);

            // alpha3 = |c1' c'|/length6 and alpha4 = |d' e|/length4, both unsigned; Aslider = |f
            // e| with f at the origin.
            AccelC_C = lineSeg5.length;
            AccelDA = segAD.length;
            AccelED = segDE.length;
            alpha3 = lineSeg7.length / length6;
            alpha4 = lineSeg6.length / length4;
            Aslider = lineSeg4.length;

            // Resultant segments, given to the Acceleration graph as its first list; with b at the
            // origin, C–B is simply a→c.
            lineSeg1 = new List<LineSegment>();
            lineSeg1.Add(new LineSegment(vectorC, vectorB));
            lineSeg1.Add(new LineSegment(vectorD, vectorA));
            lineSeg1.Add(new LineSegment(vectorE, vectorD));
            lineSeg1.Add(new LineSegment(vector_C, vectorC));
            lineSeg1.Add(new LineSegment(vectorE, vectorF));

            // Field list with every component and resultant segment, including zero-length entries
            // at e and f; the graph below is built from lineSeg1 and the shorter local lineSeg3.
            lineSeg2 = new List<LineSegment>();
            lineSeg2.Add(new LineSegment(vector_B, vectorB));
            lineSeg2.Add(new LineSegment(vectorC, vector_B));
            lineSeg2.Add(new LineSegment(vectorC, vectorB));
            lineSeg2.Add(new LineSegment(vector_C1, vectorA));
            lineSeg2.Add(new LineSegment(vector_C, vector_C1));
            lineSeg2.Add(new LineSegment(vectorD, vectorA));
            lineSeg2.Add(new LineSegment(vector_D, vectorD));
            lineSeg2.Add(new LineSegment(vectorE, vector_D));
            lineSeg2.Add(new LineSegment(vectorE, vectorD));
            lineSeg2.Add(new LineSegment(vectorC1, vectorC));
            lineSeg2.Add(new LineSegment(vector_C, vectorC1));
            lineSeg2.Add(new LineSegment(vector_C, vectorC));
            lineSeg2.Add(new LineSegment(vectorE, vectorE));
            lineSeg2.Add(new LineSegment(vectorF, vectorF));
            lineSeg2.Add(new LineSegment(vectorE, vectorF));


            // Component pieces only: centripetal, tangential, Coriolis and sliding segments plus
            // f→e.
            List<LineSegment> lineSeg3 = new List<LineSegment>();
            lineSeg3.Add(new LineSegment(vector_B, vectorB));
            lineSeg3.Add(new LineSegment(vectorC, vector_B));
            lineSeg3.Add(new LineSegment(vector_C1, vectorA));
            lineSeg3.Add(new LineSegment(vector_C, vector_C1));
            lineSeg3.Add(new LineSegment(vector_D, vectorD));
            lineSeg3.Add(new LineSegment(vectorE, vector_D));
            lineSeg3.Add(new LineSegment(vectorC1, vectorC));
            lineSeg3.Add(new LineSegment(vector_C, vectorC1));
            lineSeg3.Add(new LineSegment(vectorE, vectorF));

            List<Vector> points = new List<Vector>();
            points.Add(vectorA);
            points.Add(vector_B);
            points.Add(vectorC);
            points.Add(vector_C1);
            points.Add(vector_C);
            points.Add(vectorD);
            points.Add(vector_D);
            points.Add(vectorE);
            points.Add(vectorC1);

            // Nine labels for the nine points, matching txtAccel's length.
            string[] lab = { "a,b,f", "b\'", "c", "c1\'", "c\'", "d", "d\'", "e", "c1" };
            for (i = 0; i < points.Count; i++)
            {
                //cannot use default option
                txtAccel[i] = new TextObj(lab[i], points[i].X, points[i].Y);
                FormatAnnotations(txtAccel[i], 20, true, true, AlignH.Left, AlignV.Top);
            }


            Acceleration = new Graph(lineSeg1, lineSeg3, zgAccel, txtAccel);

            LineSegment lineSeg10 = new LineSegment(vectorC, vectorB);
            LineSegment lineSeg11 = new LineSegment(vectorE, vectorF);
            LineSegment lineSeg12 = new LineSegment(vector_B, vectorB);
            LineSegment lineSeg13 = new LineSegment(vectorC, vector_B);
            LineSegment lineSeg14 = new LineSegment(vectorC1, vectorC);
            LineSegment lineSeg15 = new LineSegment(vector_C, vectorC1);
            LineSegment lineSeg16 = new LineSegment(vector_C1, vectorA);
            LineSegment lineSeg17 = new LineSegment(vector_D, vectorD);

            //The order in which you add these arrow matters!
            List<Arrow> arrow1 = new List<Arrow>();
            arrow1.Add(new Arrow(vectorB, vector_B, lineSeg12.length, 1.5 * pi + th2));
            arrow1.Add(new Arrow(vector_B, vectorC, lineSeg13.length, th2));
            // The heading adds the atan of tangential over centripetal, signed like alpha, to the
            // crank angle. With omega2 zero and alpha non-zero the ratio is ±infinite and Atan
            // returns ±pi/2.
            arrow1.Add(new Arrow(vectorB, vectorC, lineSeg10.length, pi + th2 + pi / 2 + Math.Atan(alpha / (omega2 * omega2))));

            arrow1.Add(new Arrow(vectorA, vector_C1, lineSeg16.length, 1.5 * pi + th3));
            arrow1.Add(new Arrow(vector_C1, vector_C, lineSeg7.length, th3));
            // For the rocker, DE and the slider on the rocker the components' signs are not kept,
            // so each head is set across its own resultant.
            arrow1.Add(new Arrow(vectorA, vectorD, segAD.length, Math.Atan2(vectorA_C.Y, vectorA_C.X) + 0.5 * pi));

            arrow1.Add(new Arrow(vectorD, vector_D, lineSeg17.length, 0.5 * pi + th4));
            arrow1.Add(new Arrow(vector_D, vectorE, lineSeg6.length, th4));
            arrow1.Add(new Arrow(vectorD, vectorE, segDE.length, Math.Atan2(vectorE.Y - vectorD.Y, vectorE.X - vectorD.X) + 0.5 * pi));

            arrow1.Add(new Arrow(vectorC, vectorC1, lineSeg14.length, th3));
            arrow1.Add(new Arrow(vectorC1, vector_C, lineSeg15.length, 1.5 * pi + th3));
            arrow1.Add(new Arrow(vectorC, vector_C, lineSeg5.length, Math.Atan2(vector_C.Y - vectorC.Y, vector_C.X - vectorC.X) + 0.5 * pi));

            // The E–E and F–F entries have zero length; all three share the π/2 heading of E's
            // motion.
            arrow1.Add(new Arrow(vectorE, vectorE, lineSeg11.length, pi / 2));
            arrow1.Add(new Arrow(vectorF, vectorF, lineSeg11.length, pi / 2));
            arrow1.Add(new Arrow(vectorF, vectorE, lineSeg11.length, pi / 2));

            bool graphISOrNot = false;
            Arrow = new Graph(arrow1, zgAccel, graphISOrNot);
            this.arrow2 = arrow1;


        }

        public double fth1, fth2, fth3, fth4, fth5;
        public double distance1, distance2, distance3, distance4, distance5;
        public double force1, force2, force4, force5, force3;
        public double torque,torque1,torque2,torque3,torque4;

        StaticForceVectors Triangle1;
        StaticForceVectors Triangle4;
        StaticForceVectors Triangle2;
        StaticForceVectors Triangle3;
        StaticForceVectors Triangle5;

        private StaticForceVectors[] FBDLink = new StaticForceVectors[3];
        private StaticForceVectors[] SubFBDLink = new StaticForceVectors[2];
        private StaticForceVectors[] SubTriangle = new StaticForceVectors[2];
        private TextObj[] SFAtxtPosition = new TextObj[12];
        private TextObj[] SubSFAtxtPosition = new TextObj[6];
        private Color[] color=new Color[5];

        /// <summary>
        /// Draws the applied forces on zgSFA and builds the force triangles and free-body pieces
        /// that UpdateSFADiagrams later labels. It reads vectorA to vectorE as link positions, so
        /// UpdateMechanism or UpdateICpositionDiagram must be the last to set them; after
        /// UpdateDiagrams B sits at the origin and LSeg1 has zero length.
        /// </summary>
        public void CalculateSFAVectors()
        {
            SetColors();
         
            LineSegment LSeg1 = new LineSegment(vectorA, vectorB);

            vectorG = new Vector(vectorB.X + distance1 * Math.Cos(th2), vectorB.Y + distance1 * Math.Sin(th2));
            vectorH = new Vector(vectorA.X + distance2 * Math.Cos(th3), vectorA.Y + distance2 * Math.Sin(th3));
            vectorI = new Vector(vectorD.X + distance3 * Math.Cos(th4), vectorD.Y + distance3 * Math.Sin(th4));

            // Each force is drawn as a segment 0.3 times a link length that ends at its point of
            // application and starts on the side opposite the force direction; the drawn length
            // does not depend on the magnitude.
            vector_G = new Vector(vectorG.X + length2 * 0.3 * Math.Cos(pi + fth1), vectorG.Y + length2 * 0.3 * Math.Sin(pi + fth1));
            vector_H = new Vector(vectorH.X + length3 * 0.3 * Math.Cos(pi + fth2), vectorH.Y + length3 * 0.3 * Math.Sin(pi + fth2));
            vector_I = new Vector(vectorI.X + length4 * 0.3 * Math.Cos(pi + fth3), vectorI.Y + length4 * 0.3 * Math.Sin(pi + fth3));
            vectorJ = new Vector(vectorC.X + length2 * 0.3 * Math.Cos(pi + fth5), vectorC.Y + length2 * 0.3 * Math.Sin(pi + fth5));
            vectorK = new Vector(vectorE.X + length2 * 0.3 * Math.Cos(pi + fth4), vectorE.Y + length2 * 0.3 * Math.Sin(pi + fth4));

            // Label order follows the segment order below, where K at E comes before J at C.
            string[] lab = { "G", "H", "I", "K", "J" };
            List<LineSegment> LineSeg = new List<LineSegment>();
            LineSeg.Add(new LineSegment(vector_G, vectorG));
            LineSeg.Add(new LineSegment(vector_H, vectorH));
            LineSeg.Add(new LineSegment(vector_I, vectorI));
            LineSeg.Add(new LineSegment(vectorK, vectorE));
            LineSeg.Add(new LineSegment(vectorJ, vectorC));

            txtForce = new TextObj[LineSeg.Count];
            for (i = 0; i < LineSeg.Count; i++)
            {
                // TextObj.Default is ZedGraph's static default, so this size also applies to
                // TextObj objects created later anywhere in the class.
                TextObj.Default.FontSize = 10;
                txtForce [i] = new TextObj(lab[i], LineSeg[i].Point2.X, LineSeg[i].Point2.Y);
            }

            List<Arrow> Arrows = new List<Arrow>();
            Arrows.Add(new Arrow(vector_G, vectorG, pi * 0.5 + fth1));
            Arrows.Add(new Arrow(vector_H, vectorH, pi * 0.5 + fth2));
            Arrows.Add(new Arrow(vector_I, vectorI, pi * 0.5 + fth3));
            Arrows.Add(new Arrow(vectorK, vectorE, pi * 0.5 + fth4));
            Arrows.Add(new Arrow(vectorJ, vectorC, pi * 0.5 + fth5));

            SFAGraph ForceApplied = new SFAGraph(LineSeg, zgSFA,txtForce,false);
            SFAGraph Force1Arrows = new SFAGraph(Arrows, zgSFA);
            
            //Creating Triangles/Links with specific order so they can emerge the the FBD links
            List<Vector> points = new List<Vector>();
            points.Add(vectorA);
            points.Add(vectorB);
            points.Add(vectorD);
            points.Add(vectorE);

            //the "if" is needed when a 1st link has no force applied. then this loop (stuff) need not be calculated
            if (force1!=0)
            {
            // When force1 is 0 this block is skipped: Triangle4 keeps whatever an earlier call
            // left, and Triangle1 receives the four starting points instead of a triangle;
            // UpdateSFADiagrams skips Triangle4 in the same case.
            Triangle4 = new StaticForceVectors(pi * 0.5 + th3, th2, distance1, force1, fth1, vectorC, vectorB, points, LSeg1.Length);
            points.Clear();
            points.Add(Triangle4.Point1);
            points.Add(Triangle4.Point2);
            points.Add(Triangle4.Point3);
            }
            
            //makes triangle even if F1=0
            Triangle1 = new StaticForceVectors(pi * 0.5 + th3, th3, distance2, force2, fth2, vectorC, vectorA, points, LSeg1.Length);
            points.Clear();
            points.Add(Triangle1.Point1);
            points.Add(Triangle1.Point2);
            points.Add(Triangle1.Point3);

            double FBDangle;
            //This to use line1's point index 0 and 2, doesn't matter in the end.
            FBDangle = Math.Atan2(Triangle1.Point1.Y - Triangle1.Point3.Y, Triangle1.Point1.X - Triangle1.Point3.X);
            //We need to use vectorB, vectorC twice because it ontains p[2] becasue of its p[2].(has p[3] format)
            FBDLink[1] = new StaticForceVectors(vectorB, vectorC,vectorC, FBDangle, FBDangle, points, LSeg1.Length);
            // Appended, not replaced: Triangle2 receives Triangle1's corners followed by
            // FBDLink[1]'s vectors.
            foreach (Vector p in FBDLink[1].FBDVectors)
                points.Add(p);


            Triangle2 = new StaticForceVectors(pi / 2, th4, distance3, force3, fth3, vectorE, vectorD, points, LSeg1.Length);
            points.Clear();
            points.Add(Triangle2.Point1);
            points.Add(Triangle2.Point2);
            points.Add(Triangle2.Point3);

            FBDangle = Math.Atan2(Triangle2.Point1.Y - Triangle2.Point3.Y, Triangle2.Point1.X - Triangle2.Point3.X);
            //We dont need to use vectorE twice because it contains p[1]
            FBDLink[2] = new StaticForceVectors(vectorE, FBDangle, points, LSeg1.Length);
            // Here the list is replaced by FBDLink[2]'s vectors alone.
            points.Clear();
            foreach (Vector p in FBDLink[2].FBDVectors)
                points.Add(p);
            //Sub triangles

            SubTriangle[0] = new StaticForceVectors(pi / 2 + th3, th3, length3, Triangle2.unknownForce, Triangle2.Beta + pi, vectorC, vectorA, points, LSeg1.length);
            points.Clear();
            points.Add(SubTriangle[0].Point1);
            points.Add(SubTriangle[0].Point2);
            points.Add(SubTriangle[0].Point3);

            FBDangle = Math.Atan2(SubTriangle[0].Point1.Y - SubTriangle[0].Point3.Y, SubTriangle[0].Point1.X - SubTriangle[0].Point3.X);
            SubFBDLink[0] = new StaticForceVectors(vectorB, vectorC,vectorC, FBDangle, FBDangle, points, LSeg1.length);


            // FBDLink[2]'s vectors are appended a second time, after SubTriangle[0]'s corners, as
            // input for Triangle3.
            foreach (Vector p in FBDLink[2].FBDVectors)
                points.Add(p);        
            // Triangle3 carries force4 at distance4 and direction fth4 and passes E as both of its
            // points.
            Triangle3 = new StaticForceVectors(th4, 0, distance4, force4, fth4, vectorE, vectorE, points, LSeg1.length);
            points.Clear();
            points.Add(Triangle3.Point1);
            points.Add(Triangle3.Point2);
            points.Add(Triangle3.Point3);

            FBDangle = Math.Atan2(Triangle3.Point1.Y - Triangle3.Point3.Y, Triangle3.Point1.X - Triangle3.Point3.X);
            // FBD is the length of Triangle3's Point1–Point3 side; it and that side's direction
            // reversed by π become the load on the second sub-triangle.
            double FBD = (Triangle3.Point3 - Triangle3.Point1).magnitude();
            SubTriangle[1] = new StaticForceVectors(pi / 2 + th3, th3, length3, FBD, FBDangle + pi, vectorC, vectorA, points, LSeg1.length);
            points.Clear();
            points.Add(SubTriangle[1].Point1);
            points.Add(SubTriangle[1].Point2);
            points.Add(SubTriangle[1].Point3);

            FBDangle = Math.Atan2(SubTriangle[1].Point1.Y - SubTriangle[1].Point3.Y, SubTriangle[1].Point1.X - SubTriangle[1].Point3.X);
            SubFBDLink[1] = new StaticForceVectors(vectorB, vectorC,vectorC, FBDangle, FBDangle, points, LSeg1.length);
            foreach (Vector p in SubFBDLink[1].FBDVectors)
                points.Add(p);	  

            //Text panels to show individual forces on links
            string[] labFBD = { "F12", "B", "C", "F62", "F36", "C\'", "F26", "F45", "F", "F15" };
            string[] lab2 = { "F12", "B", "C", "F62", "F36", "C\'", "F26" };
            TextObj[,] FBDtxt = new TextObj[3, 8];
            TextObj[,] SubFBDtxt = new TextObj[2, 8];
            int j1 = 0, j2 = 0;
            for (i = 1; i < 3; i++)
            {
                j2 = 0;
                for (int j = 0; j < FBDLink[i].FBDVectors.Count; j++)
                {
                    FBDtxt[i, j] = new TextObj(labFBD[j1], FBDLink[i].FBDVectors[j].X, FBDLink[i].FBDVectors[j].Y);
                    FormatAnnotations(FBDtxt[i, j], 10,true,false, AlignH.Left, AlignV.Top);
                    j1++;
                }
            }
            j1 = 0;
            j2 = 0;
            // j1 is reset after each sub-link, so both start at lab2's first entry; each sub-link
            // must have at most seven vectors.
            for (i = 0; i < 2; i++)
            {
                j2 = 0;
                for (int j = 0; j < SubFBDLink[i].FBDVectors.Count; j++)
                {
                    SubFBDtxt[i, j] = new TextObj(lab2[j1], SubFBDLink[i].FBDVectors[j].X, SubFBDLink[i].FBDVectors[j].Y);
                    j1++;
                }
                j1 = 0;
            }

            // Links 1 and 2 are drawn in red and green; sub-links 0 and 1 below use green and dark
            // cyan, so FBDLink[2] and SubFBDLink[0] share green.
            for (i = 1; i < FBDLink.Length; i++)
            {
                SFAGraph LinksFBD = new SFAGraph(FBDLink[i].FBDLineSegment, zgSFA, color[i],FBDtxt,i,FBDLink[i].FBDVectors.Count);
                SFAGraph LinksFBDArrows = new SFAGraph(FBDLink[i].FBDArrows, zgSFA, color[i]);
            }

            for (i = 0; i < SubFBDLink.Length; i++)
            {
                SFAGraph LinksFBD = new SFAGraph(SubFBDLink[i].FBDLineSegment, zgSFA, color[i + 2], SubFBDtxt, i, SubFBDLink[i].FBDVectors.Count);
                SFAGraph LinksFBDArrows = new SFAGraph(SubFBDLink[i].FBDArrows, zgSFA, color[i + 2]);
            }

        }

        /// <summary>
        /// Labels and draws the triangles and sub-triangles built by CalculateSFAVectors and sums
        /// the torque; it needs that method to have run first, since Triangle1, the sub-triangles
        /// and the links are read without null checks.
        /// </summary>
        public void UpdateSFADiagrams()
        {
            SetColors();
            //Creating forces applied ONLY on Triangles
            List<StaticForceVectors> Triangle = new List<StaticForceVectors>();
            Triangle.Add(Triangle4);
            Triangle.Add(Triangle1);
            Triangle.Add(Triangle2);
            Triangle.Add(Triangle3);

            List<StaticForceVectors> SubTri = new List<StaticForceVectors>();
            SubTri.Add(SubTriangle[0]);
            SubTri.Add(SubTriangle[1]);

            // Fifteen labels, three per triangle for edges P1–P2, P2–P3 and P3–P1; j advances by
            // three for every triangle, including a skipped Triangle4, so Triangle1 always takes
            // entries 3 to 5 and the four triangles reach entries 0 to 11.
            string[] lab = { "F2", "F12", "F62", "F3", "F13", "F63", "F4", "F34", "F54", "F5", "F15", "F45", "F5", "F26", "F36" };
            int j = 0;
            for (i = 0; i < Triangle.Count; i++)
            {
                if (i == 0 && force1 == 0) { j += 3; continue; }
                // Each label sits at the midpoint of its edge.
                SFAtxtPosition[0] = new TextObj(lab[j], 0.5*(Triangle[i].Point1.X + Triangle[i].Point2.X), 0.5*(Triangle[i].Point1.Y + Triangle[i].Point2.Y));
                SFAtxtPosition[1] = new TextObj(lab[j+1], 0.5*(Triangle[i].Point2.X + Triangle[i].Point3.X), 0.5*(Triangle[i].Point2.Y + Triangle[i].Point3.Y));
                SFAtxtPosition[2] = new TextObj(lab[j+2], 0.5*(Triangle[i].Point3.X + Triangle[i].Point1.X), 0.5 * (Triangle[i].Point3.Y + Triangle[i].Point1.Y));

                FormatAnnotations(SFAtxtPosition[0], 10, true, true);
                FormatAnnotations(SFAtxtPosition[1], 10, true, true);
                FormatAnnotations(SFAtxtPosition[2], 10, true, true);

                // Slots 0 to 2 of SFAtxtPosition are overwritten for every triangle, and the array
                // is handed to a new SFAGraph each time.
                SFAGraph TriangleGraph = new SFAGraph(zgSFA, Triangle[i], color[i],SFAtxtPosition);
                SFAGraph SFAForcesArrows = new SFAGraph(Triangle[i].FBDArrows, zgSFA, color[i]);
                j += 3;
            }

            // This local lab2 hides the TextObj field of the same name; both sub-triangles get
            // these same three labels.
            string[] lab2 = { "F43", "F13", "F63" };
            j = 0;
            for (i = 0; i < SubTri.Count; i++)
            {
                // No FormatAnnotations call here; the size comes from the static TextObj default.
                TextObj.Default.FontSize = 10;
                SubSFAtxtPosition[0] = new TextObj(lab2[0], 0.5 * (SubTri[i].Point1.X + SubTri[i].Point2.X), 0.5 * (SubTri[i].Point1.Y + SubTri[i].Point2.Y));
                SubSFAtxtPosition[1] = new TextObj(lab2[1], 0.5 * (SubTri[i].Point2.X + SubTri[i].Point3.X), 0.5 * (SubTri[i].Point2.Y + SubTri[i].Point3.Y));
                SubSFAtxtPosition[2] = new TextObj(lab2[2], 0.5 * (SubTri[i].Point3.X + SubTri[i].Point1.X), 0.5 * (SubTri[i].Point3.Y + SubTri[i].Point1.Y));

                SFAGraph TriangleGraph = new SFAGraph(zgSFA, SubTri[i], color[i+2],SubSFAtxtPosition);
                SFAGraph SFAForcesArrows = new SFAGraph(SubTri[i].FBDArrows, zgSFA, color[i+2]);
                j += 3;
            }

            //Code below is to make sure of no transposition between forces applied on teh triangle and on the individual link        
            double[] Points = new double[3];
            // Each entry is the direction from FBDVectors[1] to FBDVectors[0], moved from Atan2's
            // (−π, π] into [0, 2π) so it can be compared with th2: Points[0] for FBDLink[1],
            // Points[1] and Points[2] for the two sub-links.
            Points[0] = Math.Atan2(FBDLink[1].FBDVectors[0].Y - FBDLink[1].FBDVectors[1].Y, FBDLink[1].FBDVectors[0].X - FBDLink[1].FBDVectors[1].X);
            if (Points[0] < 0) Points[0] += 2 * pi;
            for (i = 1; i <= SubFBDLink.Length; i++)
            {
                Points[i] = Math.Atan2(SubFBDLink[i - 1].FBDVectors[0].Y - SubFBDLink[i - 1].FBDVectors[1].Y, SubFBDLink[i - 1].FBDVectors[0].X - SubFBDLink[i - 1].FBDVectors[1].X);
                if (Points[i] < 0) Points[i] += 2 * pi;
            }

            // Force magnitudes are side lengths of the drawn triangles.
            double Fx2 = (Triangle1.Point1 - Triangle1.Point3).magnitude();
            double F3 = (SubTriangle[0].Point2 - SubTriangle[0].Point3).magnitude();
            double F4 = (SubTriangle[1].Point1 - SubTriangle[1].Point3).magnitude();

            // Each torque is length2·F·|cos(th3 − th2)|. Defaults: th3 − th2 ≈ 0.714 and cos ≈
            // 0.756, so a force of 100 gives 200·100·0.756 ≈ 15120.
            torque2 = Math.Abs(length2 *Fx2* Math.Cos(th3 - th2));
            torque3 = Math.Abs(length2 *F3* Math.Cos(th3 - th2));
            torque4 = Math.Abs(length2 *F4* Math.Cos(th3 - th2));

            // A torque turns negative when its force direction lies strictly between th2 and th2 +
            // π; with th2 = π/6, a direction of π/2 flips it while 0 or 3π/2 does not.
            if (Points[0] > th2 && Points[0] < th2 + pi) torque2 = -torque2;
            if (Points[1] > th2 && Points[1] < th2 + pi) torque3 = -torque3;
            if (Points[2] > th2 && Points[2] < th2 + pi) torque4 = -torque4;

            torque = torque1 + torque2 + torque3 + torque4;
        }

        /// <summary>
        /// Sets the colour slots read by index in the SFA methods: triangle or link i uses
        /// color[i], sub-figure i uses color[i + 2].
        /// </summary>
        private void SetColors()
        {
            color[0]=Color.Blue;
            color[1]=Color.Red;
            color[2]=Color.Green;
            color[4]=Color.Goldenrod;
            color[3]=Color.DarkCyan;
        }

        /// <summary>
        /// Rebuilds the link positions from the last UpdateMechanism results without solving again,
        /// then prepares the segments the instant-centre routines intersect: links as lineseg1, 2,
        /// 4 and 5, and construction lines lineseg3, 6 and 7.
        /// </summary>
        public void UpdateICpositionDiagram()
        {    
            vectorA = new Vector(0, 0);
            vectorB = new Vector(0, length1);
            vectorC = new Vector(length6 * Math.Cos(th3), length6 * Math.Sin(th3));
            vectorD = new Vector(length3 * Math.Cos(th3), length3 * Math.Sin(th3));
            vectorF = new Vector(length7, 0);
            vectorE = new Vector(length7, length5);

            
            lineseg1 = new LineSegment(vectorA, vectorB);   //0-1
            lineseg2 = new LineSegment(vectorB, vectorC);   //1-2
            lineseg4 = new LineSegment(vectorA, vectorD);   //0-3
            lineseg5 = new LineSegment(vectorD, vectorE);   //3-4

            // lineseg3 starts at C and runs perpendicular to the rocker AD, slope −1/m for AD's
            // slope m, ending 100 units to the right in x. Defaults: m = tan th3 ≈ 2.887, slope ≈
            // −0.346, end ≈ (273.2, 465.4). A vertical rocker takes the horizontal branch instead.
            if ((vectorD.X - vectorA.X) != 0)
            {
            mIC1 = (vectorD.Y - vectorA.Y) / (vectorD.X - vectorA.X);                    //ff 0-3
            mIC2 = -1 / mIC1;                                                                                 //m penpendicular to 2-3
                  x2IC = vectorC.X + 100;
               	  y2IC = mIC2 * (x2IC - vectorC.X) + vectorC.Y;
                  slider = new Vector(x2IC, y2IC);
                  lineseg3 = new LineSegment(vectorC, slider);  //2-3
            }
            else
            {
                  slider =new Vector(vectorC.X+100, vectorC.Y);
                  lineseg3 = new LineSegment(vectorC, slider);  //2-3
            }

            slider = new Vector(vectorE.X, vectorE.Y + 100);
            lineseg6 = new LineSegment(vectorE, slider);  //3-4


            // lineseg7 runs from A perpendicular to AC; since C lies on the rocker this is
            // lineseg3's direction starting at A. mIC1 and mIC2 are overwritten with the AC
            // values.
            if ((vectorC.X - vectorA.X) != 0)
            {
            mIC1 = (vectorA.Y - vectorC.Y) / (vectorA.X - vectorC.X);             //ff 0-2
            mIC2 = -1 / mIC1;                                                                                 //m penpendicular to 2-3
            x2IC = vectorA.X + 100;
            y2IC = mIC2 * (x2IC - vectorA.X) + vectorA.Y;
            slider = new Vector(x2IC, y2IC);
            lineseg7 = new LineSegment(vectorA, slider);  //0-2
            }
            else
            {
                slider = new Vector(vectorA.X + 100, vectorA.Y);
                lineseg7 = new LineSegment(vectorA, slider); //0-2
            }

        }

        /// <summary>
        /// Intersects the infinite lines through two segments, stores the point in vectorIC and IC,
        /// and builds lineA_IC and lineB_IC from the far end of each segment to it. When the two
        /// line angles are equal only parallel changes (to 1), and the previous IC and construction
        /// lines stay. _type 1 and 2 differ only in tie-breaking; any other value changes nothing.
        /// </summary>
        public void CompIC(LineSegment inlink1, LineSegment inlink2, int _type)
        {
            if (_type == 1)
            {
                vectorAIC = new Vector(inlink1.Point1.X , inlink1.Point1.Y);
                vectorBIC = new Vector(inlink2.Point1.X , inlink2.Point1.Y);

                vectorA1 = new Vector(inlink1.Point2.X, inlink1.Point2.Y);
                vectorB1 = new Vector(inlink2.Point2.X, inlink2.Point2.Y);

                pointA = new ZedGraph.PointPair(vectorAIC.X, vectorAIC.Y); 
                pointB = new ZedGraph.PointPair(vectorBIC.X, vectorBIC.Y);


                // Atan of the slope gives angles in (−π/2, π/2); a vertical segment is set to
                // exactly π/2, which Atan never returns, so two vertical segments compare equal
                // and a vertical and a slanted one do not. Angles are compared for exact equality.
                if (inlink1.Point1.X != inlink1.Point2.X) th1 = Math.Atan((inlink1.Point2.Y - inlink1.Point1.Y) / (inlink1.Point2.X - inlink1.Point1.X));
                else th1 = Math.PI / 2;
                if (inlink2.Point1.X != inlink2.Point2.X) th2IC = Math.Atan((inlink2.Point2.Y - inlink2.Point1.Y) / (inlink2.Point2.X - inlink2.Point1.X));
                else th2IC = Math.PI / 2;
                // Adding π reverses the unit direction, which spans the same line, so the
                // intersection is unchanged.
                vectorN1 = new Vector(Math.Cos(th1 + Math.PI), Math.Sin(th1 + Math.PI));
                vectorN2 = new Vector(Math.Cos(th2IC + Math.PI), Math.Sin(th2IC + Math.PI));

                if (th1 != th2IC)
                {
                    parallel = 0;
                    line1 = new Line(vectorAIC, vectorN1);
                    line2 = new Line(vectorBIC, vectorN2);
                    vectorIC = Line.Intersection(line1, line2);
                    IC = new ZedGraph.PointPair(vectorIC.X, vectorIC.Y);

                    // The segment to IC starts at whichever end of inlink1 lies farther from IC in
                    // x, so it covers the whole link; a tie starts it at Point1. Example: lineseg1
                    // from A (0,0) to B (0,400) with lineseg2 from B gives IC = B, both x
                    // distances 0, and lineA_IC runs from A.
                    if (Math.Abs(vectorIC.X - vectorAIC.X) >= Math.Abs(vectorIC.X - vectorA1.X))
                        lineA_IC = new LineSegment(vectorAIC, vectorIC);
                    else lineA_IC = new LineSegment(vectorA1, vectorIC);

                    if (Math.Abs(vectorIC.X - vectorBIC.X) >= Math.Abs(vectorIC.X - vectorB1.X))
                        lineB_IC = new LineSegment(vectorBIC, vectorIC);
                    else lineB_IC = new LineSegment(vectorB1, vectorIC);
                }
                else parallel = 1;
            }



            else if (_type == 2)
            {
                //_______ allocate start point and end point of link1(inlink1) and link2(inlink2)
                vectorAIC = new Vector(inlink1.Point1.X, inlink1.Point1.Y);
                vectorBIC = new Vector(inlink2.Point1.X, inlink2.Point1.Y);

                vectorA1 = new Vector(inlink1.Point2.X, inlink1.Point2.Y);
                vectorB1 = new Vector(inlink2.Point2.X, inlink2.Point2.Y);

                pointA = new ZedGraph.PointPair(vectorAIC.X, vectorAIC.Y); 
                pointB = new ZedGraph.PointPair(vectorBIC.X, vectorBIC.Y);

                if (inlink1.Point1.X != inlink1.Point2.X) th1 = Math.Atan((inlink1.Point2.Y - inlink1.Point1.Y) / (inlink1.Point2.X - inlink1.Point1.X));
                else th1 = Math.PI / 2;
                if (inlink2.Point1.X != inlink2.Point2.X) th2IC = Math.Atan((inlink2.Point2.Y - inlink2.Point1.Y) / (inlink2.Point2.X - inlink2.Point1.X));
                else th2IC = Math.PI / 2;
                vectorN1 = new Vector(Math.Cos(th1 + Math.PI), Math.Sin(th1 + Math.PI));
                vectorN2 = new Vector(Math.Cos(th2IC + Math.PI), Math.Sin(th2IC + Math.PI));

                if (th1 != th2IC)
                {
                    parallel = 0;
                    line1 = new Line(vectorAIC, vectorN1);
                    line2 = new Line(vectorBIC, vectorN2);
                    vectorIC = Line.Intersection(line1, line2);
                    IC = new ZedGraph.PointPair(vectorIC.X, vectorIC.Y);

                    //chhose the line segment whitch is from start "ground pivot" to IC________
                    if (Math.Abs(vectorIC.X - vectorAIC.X) > Math.Abs(vectorIC.X - vectorA1.X))
                        lineA_IC = new LineSegment(vectorAIC, vectorIC);
                    else lineA_IC = new LineSegment(vectorA1, vectorIC);

                    if (Math.Abs(vectorIC.X - vectorBIC.X) > Math.Abs(vectorIC.X - vectorB1.X))
                        lineB_IC = new LineSegment(vectorBIC, vectorIC);
                    else lineB_IC = new LineSegment(vectorB1, vectorIC);
                }
                else parallel = 1;
            }

        }

        /// <summary>
        /// Scratch values for UpdateICpositionDiagram; slider is given a new Vector before each
        /// use, so no two construction lines are built from the same instance.
        /// </summary>
        public double mIC1, mIC2, x2IC, y2IC;
        public Vector slider;
        public Vector vectorAIC, vectorA1, vectorBIC, vectorB1, vectorIC, vector1, vector2, vector3, vector4, vector5, vector6,vectorI1,vectorI2;
        public string label;
        public ZedGraph.PointPair pointA, pointB, IC, one, two;
        public ZedGraph.PointPairList set;
        public Line line1,line2;
        /// <summary>
        /// Sort over the segments in view; num1 to num4 become zgIC's x max, y max, x min and y
        /// min.
        /// </summary>
        public Sort ICsort1;

        /// <summary>
        /// Edges and diagonals of the six-vertex index diagram drawn on zgICpolygon.
        /// </summary>
        public LineSegment poly12,poly23,poly34,poly45,poly56,poly61,poly13,poly14,poly15;
        public ZedGraph.TextObj lab1,lab2,lab3,lab4,lab5,lab6,lab;//add IC label

        /// <summary>
        /// Draws one instant-centre step chosen by CheckConsec: intersects the caller's link1 and
        /// link2, rescales zgIC to fit the links and the new construction lines, redraws the index
        /// diagram and links, then highlights the matching edge and construction with the caller's
        /// label. Curves and text objects are appended to the panes, so repeated calls stack them.
        /// </summary>
        public void computeicbettwolinks()
        {
            //___________ draw the first sketch in "zgIC" area
            List<LineSegment> Points = new List<LineSegment>();
            Points.Add(lineseg1);
            Points.Add(lineseg2);
            Points.Add(lineseg3);
            Points.Add(lineseg4);
            Points.Add(lineseg5);
            Points.Add(lineseg6);

            //___________ plot link1,link2 and ICs and change the scale of "zgIC"(x, y) depending on points
            CompIC(link1, link2,1);
            // Construction lines join the scaling set only when an intersection was found;
            // otherwise the view fits the six segments alone.
            if (parallel == 0) 
            {
                Points.Add(lineA_IC);
                Points.Add(lineB_IC);
            }
            
            ICsort1 = new Sort(Points);
            zgIC.GraphPane.XAxis.Scale.Max = ICsort1.num1;
            zgIC.GraphPane.YAxis.Scale.Max = ICsort1.num3;
            zgIC.GraphPane.XAxis.Scale.Min = ICsort1.num2;
            zgIC.GraphPane.YAxis.Scale.Min = ICsort1.num4;
            // Axes are hidden; the scale only frames the drawing.
            zgIC.GraphPane.XAxis.IsVisible = false;
            zgIC.GraphPane.YAxis.IsVisible = false;
            zgIC.Refresh();

            // Vertices 1 to 6 sit inside the 0–5 box set below, numbered clockwise from the top.
            vector1 = new Vector(2, 4);
            vector2 = new Vector(3, 3);
            vector3 = new Vector(3, 2);
            vector4 = new Vector(2, 1);
            vector5 = new Vector(1, 2);
            vector6 = new Vector(1, 3);

            poly12 = new LineSegment(vector1, vector2);
            poly23 = new LineSegment(vector2, vector3);
            poly34 = new LineSegment(vector3, vector4);
            poly45 = new LineSegment(vector4, vector5);
            poly56 = new LineSegment(vector5, vector6);
            poly61 = new LineSegment(vector6, vector1);

            // The 1–3 and 1–5 diagonals are the ones found in two steps, by cases 8 and 7 here and
            // as I13 and I15 in CompICplay.
            poly14 = new LineSegment(vector1, vector4);
            poly13 = new LineSegment(vector1, vector3);
            poly15 = new LineSegment(vector1, vector5);


            string ver1 = "1";
            string ver2 = "2";
            string ver3 = "3";
            string ver4 = "4";
            string ver5 = "5";
            string ver6 = "6";

            lab1 = new ZedGraph.TextObj(ver1, 2, 4);
            lab1.FontSpec.Size = 20;
            lab2 = new ZedGraph.TextObj(ver2, 3, 3);
            lab2.FontSpec.Size = 20;
            lab3 = new ZedGraph.TextObj(ver3, 3, 2);
            lab3.FontSpec.Size = 20;
            lab4 = new ZedGraph.TextObj(ver4, 2, 1);
            lab4.FontSpec.Size = 20;
            lab5 = new ZedGraph.TextObj(ver5, 1, 2);
            lab5.FontSpec.Size = 20;
            lab6 = new ZedGraph.TextObj(ver6, 1, 3);
            lab6.FontSpec.Size = 20;

            zgICpolygon.GraphPane.GraphObjList.Add(lab1);
            zgICpolygon.GraphPane.GraphObjList.Add(lab2);
            zgICpolygon.GraphPane.GraphObjList.Add(lab3);
            zgICpolygon.GraphPane.GraphObjList.Add(lab4);
            zgICpolygon.GraphPane.GraphObjList.Add(lab5);
            zgICpolygon.GraphPane.GraphObjList.Add(lab6);


            zgICpolygon.GraphPane.XAxis.Scale.Max = 5d;
            zgICpolygon.GraphPane.YAxis.Scale.Max = 5d;
            zgICpolygon.GraphPane.XAxis.Scale.Min = 0;
            zgICpolygon.GraphPane.YAxis.Scale.Min = 0;
            zgICpolygon.GraphPane.XAxis.IsVisible = false;
            zgICpolygon.GraphPane.YAxis.IsVisible = false;
            zgICpolygon.Refresh();
            // Only lineseg1, 2, 4 and 5 are drawn in black; lineseg3 and lineseg6 appear only in
            // the steps that show them.
            one = new ZedGraph.PointPair(lineseg1.Point1.X, lineseg1.Point1.Y);
            two = new ZedGraph.PointPair(lineseg1.Point2.X, lineseg1.Point2.Y);
            set = new ZedGraph.PointPairList();
            set.Add(one);
            set.Add(two);
            ZedGraph.GraphPane pane = new ZedGraph.GraphPane();
            pane = zgIC.GraphPane;
            ZedGraph.LineItem curve = pane.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
            one = new ZedGraph.PointPair(lineseg2.Point1.X, lineseg2.Point1.Y);
            two = new ZedGraph.PointPair(lineseg2.Point2.X, lineseg2.Point2.Y);
            set = new ZedGraph.PointPairList();
            set.Add(one);
            set.Add(two);
            curve = pane.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
            one = new ZedGraph.PointPair(lineseg4.Point1.X, lineseg4.Point1.Y);
            two = new ZedGraph.PointPair(lineseg4.Point2.X, lineseg4.Point2.Y);
            set = new ZedGraph.PointPairList();
            set.Add(one);
            set.Add(two);
            curve = pane.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
            zgIC.Refresh();
            one = new ZedGraph.PointPair(lineseg5.Point1.X, lineseg5.Point1.Y);
            two = new ZedGraph.PointPair(lineseg5.Point2.X, lineseg5.Point2.Y);
            set = new ZedGraph.PointPairList();
            set.Add(one);
            set.Add(two);
            curve = pane.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
            zgIC.Refresh();

            //__________ icplay 1st IC and IC form for choossing links
            if (CheckConsec == 1)
            {
                icplay = new ICplay(poly12, zgICpolygon, 1, Color.Black);
                if (parallel == 0)
                {
                    icplay = new ICplay(lineA_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(lineB_IC, zgIC, 2, Color.Red);
                    lab = new ZedGraph.TextObj(label, IC.X, IC.Y);
                    lab.FontSpec.Size = 10;
                    this.zgIC.GraphPane.GraphObjList.Add(lab);
                    zgIC.Refresh();                  
                }
            }
            else if (CheckConsec == 2)
            {
                icplay = new ICplay(poly23, zgICpolygon, 1, Color.Black);
                if (parallel == 0)
                {
                    icplay = new ICplay(lineA_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(lineB_IC, zgIC, 2, Color.Red);
                    lab = new ZedGraph.TextObj(label,  IC.X, IC.Y);
                    lab.FontSpec.Size = 10;
                    this.zgIC.GraphPane.GraphObjList.Add(lab);
                    zgIC.Refresh();                  
                }
            }
            else if (CheckConsec == 3)
            {
                icplay = new ICplay(poly34, zgICpolygon, 1, Color.Black);
                icplay = new ICplay(lineseg3, zgIC, 2, Color.Red);
                lab = new ZedGraph.TextObj(label,lineseg3.Point2.X + 100, lineseg3.Point2.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();                
            }
            else if (CheckConsec == 4)
            {
                icplay = new ICplay(poly14, zgICpolygon, 1, Color.Black);
                if (parallel == 0)
                {
                    icplay = new ICplay(lineA_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(lineB_IC, zgIC, 2, Color.Red);
                    lab = new ZedGraph.TextObj(label, IC.X, IC.Y);
                    lab.FontSpec.Size = 10;
                    this.zgIC.GraphPane.GraphObjList.Add(lab);
                    zgIC.Refresh();                  
                }
            }
            else if (CheckConsec == 5)
            {
                icplay = new ICplay(poly45, zgICpolygon, 1, Color.Black);
                if (parallel == 0)
                {
                    icplay = new ICplay(lineA_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(lineB_IC, zgIC, 2, Color.Red);
                    lab = new ZedGraph.TextObj(label, IC.X, IC.Y);
                    lab.FontSpec.Size = 10;
                    this.zgIC.GraphPane.GraphObjList.Add(lab);
                    zgIC.Refresh();                  
                }
            }
            else if (CheckConsec == 6)
            {
                icplay = new ICplay(poly56, zgICpolygon, 1, Color.Black);
                if (parallel == 0)
                {
                    // Recomputed with _type 2, so a tie in x distance starts each construction
                    // line at Point2.
                    CompIC(link1, link2, 2);
                    icplay = new ICplay(lineA_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(lineB_IC, zgIC, 2, Color.Red);
                    lab = new ZedGraph.TextObj(label, IC.X, IC.Y);
                    lab.FontSpec.Size = 10;
                    this.zgIC.GraphPane.GraphObjList.Add(lab);
                    zgIC.Refresh();                  
                }
            }
            else if (CheckConsec == 10)            {
                icplay = new ICplay(poly61, zgICpolygon, 1, Color.Black);
                icplay = new ICplay(lineseg6, zgIC, 2, Color.Red);
                lab = new ZedGraph.TextObj(label,  lineseg6.Point2.X, lineseg6.Point2.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
            }

            //For Relative ICs
            else if (CheckConsec == 8)
            {
                // Draws every outer edge and the 1–4 diagonal, labels I12 at B, I23 at C, I14 at A
                // and I34 at the end of lineseg7, then marks diagonal 1–3 in red; with an
                // intersection, edges 1–2, 2–3 and 1–4, 3–4, the two triangles around that
                // diagonal, are highlighted with the construction lines.
                one = new ZedGraph.PointPair(poly12.Point1.X, poly12.Point1.Y);
                two = new ZedGraph.PointPair(poly12.Point2.X, poly12.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                ZedGraph.GraphPane pane1 = new ZedGraph.GraphPane();
                pane1 = zgICpolygon.GraphPane;
                ZedGraph.LineItem curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                one = new ZedGraph.PointPair(poly23.Point1.X, poly23.Point1.Y);
                two = new ZedGraph.PointPair(poly23.Point2.X, poly23.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                one = new ZedGraph.PointPair(poly34.Point1.X, poly34.Point1.Y);
                two = new ZedGraph.PointPair(poly34.Point2.X, poly34.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                one = new ZedGraph.PointPair(poly45.Point1.X, poly45.Point1.Y);
                two = new ZedGraph.PointPair(poly45.Point2.X, poly45.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                one = new ZedGraph.PointPair(poly56.Point1.X, poly56.Point1.Y);
                two = new ZedGraph.PointPair(poly56.Point2.X, poly56.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                one = new ZedGraph.PointPair(poly61.Point1.X, poly61.Point1.Y);
                two = new ZedGraph.PointPair(poly61.Point2.X, poly61.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                one = new ZedGraph.PointPair(poly14.Point1.X, poly14.Point1.Y);
                two = new ZedGraph.PointPair(poly14.Point2.X, poly14.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                zgICpolygon.Refresh();

                //adding names for ICs
                lab = new ZedGraph.TextObj("I12", lineseg2.Point1.X, lineseg2.Point1.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                lab = new ZedGraph.TextObj("I23", lineseg2.Point2.X, lineseg2.Point2.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                lab = new ZedGraph.TextObj("I14", lineseg1.Point1.X, lineseg1.Point1.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                lab = new ZedGraph.TextObj("I34 at infinity", lineseg7.Point2.X, lineseg7.Point2.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
                icplay = new ICplay(poly13, zgICpolygon, 1, Color.Red);
                if (parallel == 0)
                {
                    icplay = new ICplay(poly12, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(poly23, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(lineA_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(poly14, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(poly34, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(lineB_IC, zgIC, 2, Color.Red);
                    lab = new ZedGraph.TextObj(label, IC.X, IC.Y);
                    lab.FontSpec.Size = 10;
                    this.zgIC.GraphPane.GraphObjList.Add(lab);
                    zgIC.Refresh();                  
                }
            }
            else if (CheckConsec == 7)
            {
                // Same layout for diagonal 1–5: labels I45 at D, I56 at E, I14 at A and I16 at the
                // top of lineseg6, and highlights edges 1–4, 4–5 and 5–6, 6–1, the two triangles
                // around 1–5.
                one = new ZedGraph.PointPair(poly12.Point1.X, poly12.Point1.Y);
                two = new ZedGraph.PointPair(poly12.Point2.X, poly12.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                ZedGraph.GraphPane pane1 = new ZedGraph.GraphPane();
                pane1 = zgICpolygon.GraphPane;
                ZedGraph.LineItem curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                one = new ZedGraph.PointPair(poly23.Point1.X, poly23.Point1.Y);
                two = new ZedGraph.PointPair(poly23.Point2.X, poly23.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                one = new ZedGraph.PointPair(poly34.Point1.X, poly34.Point1.Y);
                two = new ZedGraph.PointPair(poly34.Point2.X, poly34.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                one = new ZedGraph.PointPair(poly45.Point1.X, poly45.Point1.Y);
                two = new ZedGraph.PointPair(poly45.Point2.X, poly45.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                one = new ZedGraph.PointPair(poly56.Point1.X, poly56.Point1.Y);
                two = new ZedGraph.PointPair(poly56.Point2.X, poly56.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                one = new ZedGraph.PointPair(poly61.Point1.X, poly61.Point1.Y);
                two = new ZedGraph.PointPair(poly61.Point2.X, poly61.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                one = new ZedGraph.PointPair(poly14.Point1.X, poly14.Point1.Y);
                two = new ZedGraph.PointPair(poly14.Point2.X, poly14.Point2.Y);
                set = new ZedGraph.PointPairList();
                set.Add(one);
                set.Add(two);
                curve1 = pane1.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
                zgICpolygon.Refresh();

                //adding lavesl for new ICs
                lab = new ZedGraph.TextObj("I45", lineseg4.Point2.X, lineseg4.Point2.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                lab = new ZedGraph.TextObj("I56", lineseg5.Point2.X, lineseg5.Point2.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                lab = new ZedGraph.TextObj("I14", lineseg1.Point1.X, lineseg1.Point1.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                lab = new ZedGraph.TextObj("I16 at infinity", lineseg6.Point2.X, lineseg6.Point2.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
                icplay = new ICplay(poly15, zgICpolygon, 1, Color.Red);
                if (parallel == 0)
                {
                    icplay = new ICplay(poly14, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(poly45, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(lineA_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(poly56, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(poly61, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(lineB_IC, zgIC, 2, Color.Red);
                    lab = new ZedGraph.TextObj(label, IC.X, IC.Y);
                    lab.FontSpec.Size = 10;
                    this.zgIC.GraphPane.GraphObjList.Add(lab);
                    zgIC.Refresh();                  
                }
            }

        }

        /// <summary>
        /// Runs the whole instant-centre sequence in one call: first intersects ten link pairs only
        /// to gather construction lines for scaling zgIC, then draws the diagram and links and
        /// recomputes each centre in turn with mode 3. Unless a pair is parallel, the direct
        /// centres land on the joints: I12 at B, I23 at C, I45 at D, I56 at E and I14 at A.
        /// </summary>
        public void CompICplay()
        {
            //___________ draw the first sketch in "zgIC" area
            List<LineSegment> Points = new List<LineSegment>();
            Points.Add(lineseg1);
            Points.Add(lineseg2);
            Points.Add(lineseg3);
            Points.Add(lineseg4);
            Points.Add(lineseg5);
            Points.Add(lineseg6);

            //___________ plot link1,link2 and ICs and change the scale of "zgIC"(x, y) depending on points
            CompIC(lineseg1, lineseg2,1);
            if (parallel == 0)
            {
                Points.Add(lineA_IC);
                Points.Add(lineB_IC);
            }
            CompIC(lineseg2, lineseg3, 1);
            if (parallel == 0)
            {
                Points.Add(lineA_IC);
                Points.Add(lineB_IC);
            }
            CompIC(lineseg3, lineseg4, 1);
            if (parallel == 0)
            {
                Points.Add(lineA_IC);
                Points.Add(lineB_IC);
            }
            CompIC(lineseg4, lineseg1, 1);
            if (parallel == 0)
            {
                Points.Add(lineA_IC);
                Points.Add(lineB_IC);
            }
            CompIC(lineseg4, lineseg5, 1);
            if (parallel == 0)
            {
                Points.Add(lineA_IC);
                Points.Add(lineB_IC);
            }
            CompIC(lineseg5, lineseg6, 1);
            if (parallel == 0)
            {
                Points.Add(lineA_IC);
                Points.Add(lineB_IC);
            }
            CompIC(lineseg1, lineseg6, 1);
            if (parallel == 0)
            {
                Points.Add(lineA_IC);
                Points.Add(lineB_IC);
            }
            CompIC(lineseg2, lineseg7, 1);
            if (parallel == 0)
            {
                Points.Add(lineA_IC);
                Points.Add(lineB_IC);
            }
            CompIC(lineseg1, lineseg4, 1);
            if (parallel == 0)
            {
                Points.Add(lineA_IC);
                Points.Add(lineB_IC);
            }
            CompIC(lineseg4, lineseg6, 1);
            if (parallel == 0)
            {
                Points.Add(lineA_IC);
                Points.Add(lineB_IC);
            }
            ICsort1 = new Sort(Points);
            zgIC.GraphPane.XAxis.Scale.Max = ICsort1.num1;
            zgIC.GraphPane.YAxis.Scale.Max = ICsort1.num3;
            zgIC.GraphPane.XAxis.Scale.Min = ICsort1.num2;
            zgIC.GraphPane.YAxis.Scale.Min = ICsort1.num4;
            zgIC.GraphPane.XAxis.IsVisible = false;
            zgIC.GraphPane.YAxis.IsVisible = false;
            zgIC.Refresh();

            vector1 = new Vector(2, 4);
            vector2 = new Vector(3, 3);
            vector3 = new Vector(3, 2);
            vector4 = new Vector(2, 1);
            vector5 = new Vector(1, 2);
            vector6 = new Vector(1, 3);

            poly12 = new LineSegment(vector1, vector2);
            poly23 = new LineSegment(vector2, vector3);
            poly34 = new LineSegment(vector3, vector4);
            poly45 = new LineSegment(vector4, vector5);
            poly56 = new LineSegment(vector5, vector6);
            poly61 = new LineSegment(vector6, vector1);

            poly14 = new LineSegment(vector1, vector4);
            poly13 = new LineSegment(vector1, vector3);
            poly15 = new LineSegment(vector1, vector5);


            string ver1 = "1";
            string ver2 = "2";
            string ver3 = "3";
            string ver4 = "4";
            string ver5 = "5";
            string ver6 = "6";

            lab1 = new ZedGraph.TextObj(ver1, 2, 4);
            lab1.FontSpec.Size = 20;
            lab2 = new ZedGraph.TextObj(ver2, 3, 3);
            lab2.FontSpec.Size = 20;
            lab3 = new ZedGraph.TextObj(ver3, 3, 2);
            lab3.FontSpec.Size = 20;
            lab4 = new ZedGraph.TextObj(ver4, 2, 1);
            lab4.FontSpec.Size = 20;
            lab5 = new ZedGraph.TextObj(ver5, 1, 2);
            lab5.FontSpec.Size = 20;
            lab6 = new ZedGraph.TextObj(ver6, 1, 3);
            lab6.FontSpec.Size = 20;

            zgICpolygon.GraphPane.GraphObjList.Add(lab1);
            zgICpolygon.GraphPane.GraphObjList.Add(lab2);
            zgICpolygon.GraphPane.GraphObjList.Add(lab3);
            zgICpolygon.GraphPane.GraphObjList.Add(lab4);
            zgICpolygon.GraphPane.GraphObjList.Add(lab5);
            zgICpolygon.GraphPane.GraphObjList.Add(lab6);

            zgICpolygon.GraphPane.XAxis.Scale.Max = 5d;
            zgICpolygon.GraphPane.YAxis.Scale.Max = 5d;
            zgICpolygon.GraphPane.XAxis.Scale.Min = 0;
            zgICpolygon.GraphPane.YAxis.Scale.Min = 0;
            zgICpolygon.GraphPane.XAxis.IsVisible = false;
            zgICpolygon.GraphPane.YAxis.IsVisible = false;
            zgICpolygon.Refresh();
            one = new ZedGraph.PointPair(lineseg1.Point1.X, lineseg1.Point1.Y);
            two = new ZedGraph.PointPair(lineseg1.Point2.X, lineseg1.Point2.Y);
            set = new ZedGraph.PointPairList();
            set.Add(one);
            set.Add(two);
            ZedGraph.GraphPane pane = new ZedGraph.GraphPane();
            pane = zgIC.GraphPane;
            ZedGraph.LineItem curve = pane.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
            one = new ZedGraph.PointPair(lineseg2.Point1.X, lineseg2.Point1.Y);
            two = new ZedGraph.PointPair(lineseg2.Point2.X, lineseg2.Point2.Y);
            set = new ZedGraph.PointPairList();
            set.Add(one);
            set.Add(two);
            curve = pane.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
            one = new ZedGraph.PointPair(lineseg4.Point1.X, lineseg4.Point1.Y);
            two = new ZedGraph.PointPair(lineseg4.Point2.X, lineseg4.Point2.Y);
            set = new ZedGraph.PointPairList();
            set.Add(one);
            set.Add(two);
            curve = pane.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
            zgIC.Refresh();
            one = new ZedGraph.PointPair(lineseg5.Point1.X, lineseg5.Point1.Y);
            two = new ZedGraph.PointPair(lineseg5.Point2.X, lineseg5.Point2.Y);
            set = new ZedGraph.PointPairList();
            set.Add(one);
            set.Add(two);
            curve = pane.AddCurve("", set, Color.Black, ZedGraph.SymbolType.None);
            zgIC.Refresh();
            //__________ icplay poly12 and compute I12 form link1 and link2
            icplay = new ICplay(poly12, zgICpolygon, 1, Color.Black);
            CompIC(lineseg1, lineseg2, 1);
            if (parallel == 0)
            {
                icplay = new ICplay(lineA_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(lineB_IC, zgIC, 3, Color.Red);
                lab = new ZedGraph.TextObj("I12", IC.X, IC.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
            }
            icplay = new ICplay(poly23, zgICpolygon, 1, Color.Black);
            CompIC(lineseg2, lineseg3, 1);
            if (parallel == 0)
            {
                icplay = new ICplay(lineA_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(lineB_IC, zgIC, 3, Color.Red);
                lab = new ZedGraph.TextObj("I23", IC.X, IC.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
            }

            // I34 has no finite point, so lineseg3 is shown with its label 100 units beyond its
            // end in x.
            icplay = new ICplay(poly34, zgICpolygon, 1, Color.Black);
            icplay = new ICplay(lineseg3, zgIC, 3, Color.Red);
            lab = new ZedGraph.TextObj("I34 at infinity", lineseg3.Point2.X + 100, lineseg3.Point2.Y);
            lab.FontSpec.Size = 10;
            this.zgIC.GraphPane.GraphObjList.Add(lab);
            zgIC.Refresh();

            icplay = new ICplay(poly45, zgICpolygon, 1, Color.Black);
            CompIC(lineseg4, lineseg5, 1);
            if (parallel == 0)
            {
                icplay = new ICplay(lineA_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(lineB_IC, zgIC, 3, Color.Red);
                lab = new ZedGraph.TextObj("I45", IC.X, IC.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
            }
            icplay = new ICplay(poly56, zgICpolygon, 1, Color.Black);
            CompIC(lineseg5, lineseg6, 1);
            if (parallel == 0)
            {
                icplay = new ICplay(lineA_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(lineB_IC, zgIC, 3, Color.Red);
                lab = new ZedGraph.TextObj("I56", IC.X, IC.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
            }
            icplay = new ICplay(poly61, zgICpolygon, 1, Color.Black);
            icplay = new ICplay(lineseg6, zgIC, 3, Color.Red);
            lab = new ZedGraph.TextObj("I16 at infinity", lineseg6.Point2.X, lineseg6.Point2.Y);
            lab.FontSpec.Size = 10;
            this.zgIC.GraphPane.GraphObjList.Add(lab);
            zgIC.Refresh();
            icplay = new ICplay(poly14, zgICpolygon, 1, Color.Black);
            CompIC(lineseg1, lineseg4, 1);
            if (parallel == 0)
            {
                icplay = new ICplay(lineA_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(lineB_IC, zgIC, 3, Color.Red);
                lab = new ZedGraph.TextObj("I14", IC.X, IC.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
            }

            // I13 is the intersection of line BC, through I12 and I23, with lineseg7, the line
            // through A perpendicular to the rocker.
            icplay = new ICplay(poly13, zgICpolygon, 1, Color.Red);
            CompIC(lineseg2, lineseg7, 1);
            if (parallel == 0)
            {
                icplay = new ICplay(poly12, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(poly23, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(lineA_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(poly14, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(poly34, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(lineB_IC, zgIC, 3, Color.Red);
                lab = new ZedGraph.TextObj("I13", IC.X, IC.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
            }
            icplay = new ICplay(poly15, zgICpolygon, 1, Color.Red);
            // I15 is the intersection of the rocker line AD, through I14 and I45, with the
            // vertical line through E from lineseg6.
            CompIC(lineseg4 , lineseg6 , 1);
            if (parallel == 0)
            {
                icplay = new ICplay(poly14, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(poly45, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(lineA_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(poly56, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(poly61, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(lineB_IC, zgIC, 3, Color.Red);
                lab = new ZedGraph.TextObj("I15", IC.X, IC.Y);
                lab.FontSpec.Size = 10;
                this.zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
            }
        }
    }

}
