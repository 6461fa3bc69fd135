/*
 * Models a slider-crank linkage and draws its position, velocity, acceleration, instant-centre and
 * static-force diagrams on the ZedGraph controls handed to the constructor. The crank A-B has
 * length length1 and turns about the origin, the coupler B-C has length length2, and the slider C
 * runs on a horizontal line at height Eccentricity. UpdateMechanism solves the position loop for
 * the slider distance length4 and the coupler angle th3, then plots the links. UpdateDiagrams
 * builds the velocity polygon and then, from the omega3 it leaves, the acceleration polygon. The
 * instant-centre methods work from the lineseg1 to lineseg4 segments that UpdateICpositionDiagram
 * stores, and UpdateSFADiagrams reads the triangles and free-body data that CalculateSFAVectors
 * stores. All methods share mutable fields, chiefly vectorA to vectorD (which each diagram
 * overwrites with its own points) and the loop counter i, so the order of calls decides what a
 * later method sees.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;

namespace VectorDiagramsV2
{
    public class SliderCrank
    {
        #region member variables
        /// <summary>
        /// Crank length A to B. Changing it through Length1 has no effect on any diagram until
        /// UpdateMechanism runs again.
        /// </summary>
        private double length1;
        /// <summary>
        /// Coupler length B to C. It is also the divisor that turns polygon side lengths into
        /// omega3 and Alpha3.
        /// </summary>
        private double length2;
        /// <summary>
        /// Horizontal distance from A to the slider. It is an output of UpdateMechanism rather than
        /// an input, and comes to about 202.34 for the constructor's defaults.
        /// </summary>
        private double length4;
        /// <summary>
        /// C1 and C2 are the linear and constant coefficients of the quadratic length4² +
        /// C1·length4 + C2 = 0 that UpdateMechanism solves.
        /// </summary>
        private double C1;
        private double C2;
        /// <summary>
        /// Vertical offset of the slider path. Because th3 is chosen so that B.Y + length2·sin(th3)
        /// equals it, point C sits at this height in the position diagram while D stays on the x
        /// axis.
        /// </summary>
        private double Eccentricity;
        /// <summary>
        /// Class-wide loop counter reused by several methods, so none of them may be called from
        /// inside another's loop over i.
        /// </summary>
        private int i = 0;
        /// <summary>
        /// Angle of the first link handed to CompIC, not a crank angle; it is set to pi/2 for an
        /// exactly vertical link.
        /// </summary>
        private double th1;
        private double th2IC;
        /// <summary>
        /// Crank angle in radians from the positive x axis; the constructor starts it at pi/3.
        /// </summary>
        private double th2;
        /// <summary>
        /// Coupler angle from B towards C, normalised by UpdateMechanism into [0, 2pi). Since it
        /// comes from Asin, its cosine is not negative as computed there, so C lies at or to the
        /// right of B.
        /// </summary>
        private double th3;
        /// <summary>
        /// Input crank angular velocity; its sign sets the direction of the velocity of B in the
        /// polygon.
        /// </summary>
        private double omega2;
        /// <summary>
        /// Coupler angular speed taken from the length of polygon side b-c divided by length2. It
        /// is current only after CalculateVelocityVectors.
        /// </summary>
        private double omega3;
        /// <summary>
        /// Crank angular acceleration. Its sign also decides whether the resultant arrow angle th
        /// in CalculateAccelerationVectors is offset up or down.
        /// </summary>
        private double alpha;
        /// <summary>
        /// Backing field of Alpha3, which CalculateAccelerationVectors writes through the property.
        /// </summary>
        private double alpha3;
        /// <summary>
        /// Vslider and Aslider are the lengths d-c of the velocity and acceleration polygons, so
        /// they hold magnitudes with the direction shown only in the diagrams.
        /// </summary>
        private double Vslider;
        private double Aslider;
        /// <summary>
        /// Lengths of side b-c in the acceleration and velocity polygons, exposed publicly.
        /// </summary>
        public double AccelCB;
        public double VelCB;
        /// <summary>
        /// Result of the last UpdateMechanism; it starts true and is read through IsMechanism.
        /// </summary>
        private bool isMechanism = true;
        private double pi = Math.PI;
        /// <summary>
        /// Five-slot label arrays. The position, velocity and free-body base labels fill four
        /// slots, the acceleration labels all five.
        /// </summary>
        private TextObj[] txtPosition = new TextObj[5];
        internal TextObj[] txtVel = new TextObj[5];
        internal TextObj[] txtAccel = new TextObj[5];
        private TextObj[] txtPositionSFA = new TextObj[5];

        /// <summary>
        /// Point fields shared by the position, velocity and acceleration code. vectorA to vectorD
        /// hold link positions only until CalculateVelocityVectors or CalculateAccelerationVectors
        /// replaces them with polygon points.
        /// </summary>
        private Vector vectorA;
        private Vector vector_A;
        private Vector vectorA_A;
        private Vector vectorB;
        private Vector vector_B;
        private Vector vectorB_B;
        private Vector vector_AB;
        private Vector vectorC;
        private Vector vectorE;
        private Vector vectorF;
        private Vector vectorG;
        private Vector vector_E;
        private Vector vector_F;
        private Vector vectorD;
        private Vector vectorAB;
        private Vector vectorDC;
        private Vector vectorBC;
        private Vector vectorN1;
        private Vector vectorN2;
        private Vector vectorAE;

        /// <summary>
        /// Graph objects kept only as the result of the latest drawing call; the class does not
        /// read them back.
        /// </summary>
        private Graph Position;
        private Graph Velocity;
        private Graph Arrow;
        private Graph Acceleration;
        private List<LineSegment> lineSeg;     //LineSeg[0] is Rotational velocity vector LineSeg[1] is C-B and LineSeg[2] is Horizontal------ Velocity Diagram
        private List<LineSegment> lineSeg1;     //LineSeg1[0] is Rotational acceleration vector LineSeg1[1] is C-B and LineSeg[2] is Horizontal------ Acceleration Diagram
        private List<LineSegment> lineSeg2;     //LineSeg2[0] is A-A, LineSeg[1] is A_-B, LineSeg[2] is A-B, LineSeg[3] is B-B_, LineSeg[4] is B_-C, LineSeg[5] is B-C, LineSegt[6] is C-C, LineSeg[7] is B-B, LineSeg[8] is D-C line---------Arrow diagram
        private List<LineSegment> lineSeg3;     //LineSeg3[0] is A-A, LineSeg[1] is A_-B, LineSeg[2] is B-B_, LineSeg[3] is B_-C, LineSeg[4] is refer D-C line.------- Velocity difference diagram
        private List<Arrow> arrow1;            //Velocity diagram arrows
        private List<Arrow> arrow2;          //Acceleration diagram arrows
        private ZedGraphControl zgPosition;
        private ZedGraphControl zgVelocity;
        private ZedGraphControl zgAccel;
        private ZedGraphControl zgSFA;
        public ZedGraphControl zgIC;
        public ZedGraphControl zgICpolygon;
        public double fth1;
        public double fth2;
        public double fth3;
        public double distance1;
        public double distance2;
        public double distance3;
        public double force1;
        public double force2;
        public double force3;
        /// <summary>
        /// Angle given as the first argument when Triangle2 is built: pi/2, straight up.
        /// </summary>
        public double th4 = Math.PI * 0.5;
        public double torque;
        public double torque1;
        public double torque2;
        public double torque3;
        /// <summary>
        /// Force triangles for links 2 and 3, built by CalculateSFAVectors and read by
        /// UpdateSFADiagrams. They are null until CalculateSFAVectors has run.
        /// </summary>
        private StaticForceVectors Triangle2;
        private StaticForceVectors Triangle3;
        /// <summary>
        /// Free-body data for links 1 to 3 at indices 0 to 2; UpdateSFADiagrams reads the direction
        /// of indices 1 and 2.
        /// </summary>
        private StaticForceVectors[] FBDLink = new StaticForceVectors[3];
        /// <summary>
        /// Link colours filled by SetColors: index 0 blue, 1 red, 2 green.
        /// </summary>
        private Color[] color = new Color[3];
        public int polygon;
        /// <summary>
        /// When a caller sets this true, the next CalculatePositionVectors passes it once to the
        /// free-body pane and then resets it to false.
        /// </summary>
        public bool clearPane = false;
        #endregion

        #region Methods

        /// <summary>
        /// Constructor Method, Initializes Variables based on parameters from the GUI
        /// </summary>
        /// <param name="_zgPosition"></param>
        /// <param name="_zgVelocity"></param>
        /// <param name="_zgAccel"></param>
        public SliderCrank(ZedGraphControl _zgPosition, ZedGraphControl _zgVelocity, ZedGraphControl _zgAccel, ZedGraphControl _zgSFA, ZedGraphControl _zgIC, ZedGraphControl _zgICpolygon)
        {
            // Default geometry is a crank of 60, coupler of 180, crank at 60 degrees and zero
            // offset. UpdateMechanism solves this to length4 ≈ 202.34 and th3 ≈ 5.990 rad.
            length1 = 60;
            length2 = 180;
            th2 = Math.PI / 3;
            omega2 = -10.5;      // rotating clockwise
            alpha = -2;         //rotating clockwise and accelerating
            Eccentricity = 00;
            this.zgPosition = _zgPosition;
            this.zgAccel = _zgAccel;
            this.zgVelocity = _zgVelocity;
            this.zgSFA = _zgSFA;
            this.zgIC = _zgIC;
            this.zgICpolygon = _zgICpolygon;
            // Applied force directions in radians from the positive x axis: 120 degrees on the
            // crank, 45 on the coupler, 180 at the slider.
            fth1 = 2 * Math.PI / 3;
            fth2 = Math.PI / 4;
            fth3 = Math.PI;
            force1 = 1.41423;
            force2 = 1.41423;
            force3 = 1;

            // distance1 is measured from A along the crank and distance2 from B along the coupler;
            // together they give the force points E and F in CalculateSFAVectors.
            distance1 = 30;
            distance2 = 80;
            distance3 = 00;
            // Solving and plotting the first position here means the position graphs are filled as
            // soon as the object exists.
            try
            {
                UpdateMechanism();
            }
            catch
            {
                // Any exception from the solve or the first plot is replaced by this one, which
                // carries a fixed message and does not attach the original exception.
                throw new ApplicationException("Something went wrong! Its better to close and open again");
            }
        }

        //IC labels
        public TextObj lab1;
        public TextObj lab2;
        public TextObj lab3;
        public TextObj lab4;
        /// <summary>
        /// Holds only the most recent IC label; earlier labels stay in the pane's GraphObjList.
        /// </summary>
        public TextObj lab;

        /// <summary>
        /// Applies one label style: no border, optional fill, clipped to the chart rectangle,
        /// antialiased, with the given alignment, weight and point size.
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
        /// The mechanism Calculates if the inputs provided are in the correct range,
        /// 
        /// it also checks if the mechanism can be made with the given input, and calculates link 4
        /// </summary>
        public void UpdateMechanism()
        {
            // The coupler-length condition is (length4 − length1·cos th2)² + (Eccentricity −
            // length1·sin th2)² = length2². Expanding it gives the quadratic in length4 with these
            // coefficients. With the defaults, C1 = −2·60·0.5 = −60 and C2 = 3600 − 32400 =
            // −28800.
            C1 = -2 * length1 * Math.Cos(th2);
            C2 = (length1 * length1) - (length2 * length2) + (Eccentricity * Eccentricity) - 2 * length1 * Eccentricity * Math.Sin(th2);

            // A negative discriminant means the coupler cannot reach the slider line at this crank
            // angle, for example when |Eccentricity − length1·sin th2| exceeds length2. With the
            // defaults the discriminant is 3600 + 115200 = 118800, whose root is ≈ 344.67, so the
            // larger root gives length4 = (60 + 344.67)/2 ≈ 202.34.
            if ((C1 * C1 - 4 * C2) >= 0)
            {
                //calculating the second value of 'length4'
                length4 = (-C1 + Math.Sqrt(C1 * C1 - 4 * C2)) * 0.5;

                //calculating value of "th3" that falls in the range 0<=th3<=2pi
                th3 = Math.Asin((Eccentricity - length1 * Math.Sin(th2)) / length2);
                // Asin returns −pi/2 to pi/2. The defaults give asin(−51.96/180) ≈ −0.2928, which
                // is shifted to ≈ 5.990.
                if (th3 < 0) th3 = th3 + (2 * pi);

                // The straight distance from A to C, √(Eccentricity² + length4²), may not exceed
                // length1 + length2. With the defaults, 202.34² ≈ 40942 ≤ 240² = 57600.
                if ((length1 + length2) * (length1 + length2) >= (Eccentricity * Eccentricity) + (length4 * length4))                
                {
                    CalculatePositionVectors();
                    isMechanism = (true); //As mechanism can be made with the given angle, the function "isMechanism" clears the old graphs
                }
                else isMechanism = false; // as a mechanism cannot be made with the given input, the function "isMechanism" lets the earlier graphs remain on the screen
            }
            else isMechanism = false; // as a mechanism cannot be made with the given input, the function "isMechanism" lets the earlier graphs remain on the screen
        }

        /// <summary>
        /// Updates the Velocity and ACceleration Diagram with the given values
        /// </summary>
        public void UpdateDiagrams()
        {
            // Order matters: the acceleration polygon uses the omega3 that the velocity polygon
            // has just set.
            CalculateVelocityVectors();
            CalculateAccelerationVectors();
        }

        /// <summary>
        /// Calculates the position vectors and calls the graph class to display the position vectors
        /// </summary>
        public void CalculatePositionVectors()
        {

            // Rebuilds the link positions, since the velocity and acceleration code may have
            // overwritten these fields. With the defaults, B = (30, 51.96) and B→C = (172.34,
            // −51.96), so C = (202.34, 0), which coincides with D when the offset is zero.
            vectorA = new Vector(0, 0);
            vectorD = new Vector(length4, 0);
            vectorB = new Vector(length1*Math.Cos(th2), length1*Math.Sin(th2));
            vectorBC = new Vector(length2*Math.Cos(th3), length2*Math.Sin(th3));
            vectorC = vectorB + vectorBC;

            List<Vector> Vectors = new List<Vector>();
            Vectors.Add(vectorA);
            Vectors.Add(vectorB);
            Vectors.Add(vectorC);
            Vectors.Add(vectorD);
            string[] txt={"A","B","C","D"};
            // Two label sets are placed at the same points: size 20 for the position pane and size
            // 10 for the free-body pane. The fifth slot of each array is not touched.
            for (i = 0; i < Vectors.Count; i++)
            {
                txtPosition[i] = new TextObj(txt[i], Vectors[i].X, Vectors[i].Y);
                FormatAnnotations(txtPosition[i], 20, true, false, AlignH.Left, AlignV.Top);
            }
            for (i = 0; i < Vectors.Count; i++)
            {
                txtPositionSFA[i] = new TextObj(txt[i], Vectors[i].X, Vectors[i].Y);
                FormatAnnotations(txtPositionSFA[i], 10, true, false, AlignH.Left, AlignV.Top);
            }
            // This local list hides the field lineSeg, so the velocity segments stored in the
            // field are left untouched.
            List<LineSegment> lineSeg = new List<LineSegment>();            
            lineSeg.Add(new LineSegment(vectorB, vectorA));
            lineSeg.Add(new LineSegment(vectorC, vectorB));
            // A zero-length segment from C to C is the third entry.
            lineSeg.Add(new LineSegment(vectorC, vectorC));
            lineSeg.Add(new LineSegment(vectorD, vectorA));
            // Graph always receives true here, while SFAGraph receives the caller-controlled
            // clearPane.
            bool clearPosition = true;
            Position = new Graph(lineSeg, zgPosition, txtPosition, clearPosition);
            SFAGraph SFABase = new SFAGraph(lineSeg, zgSFA, txtPositionSFA, clearPane);
            // Reset so that a clear request reaches SFAGraph only once.
            clearPane = false;
        }

        public void UpdateICpositionDiagram()
        {

            // Recomputes the same positions as CalculatePositionVectors without plotting, so it
            // needs length4 and th3 from UpdateMechanism. It stores four segments for the IC
            // methods.
            vectorA = new Vector(0, 0);
            vectorD = new Vector(length4, 0);
            vectorB = new Vector(length1 * Math.Cos(th2), length1 * Math.Sin(th2));
            vectorBC = new Vector(length2 * Math.Cos(th3), length2 * Math.Sin(th3));
            vectorC = vectorB  + vectorBC;
            // S lies 20 units straight above C, so lineseg3 is vertical. With zero offset, its
            // line x = 202.34 meets the horizontal line of lineseg4 at (202.34, 0).
            vectorS = new Vector(vectorC.X, vectorC.Y + 20);
            
            lineseg1 = new LineSegment(vectorB, vectorA);
            lineseg2 = new LineSegment(vectorC, vectorB);
            lineseg3 = new LineSegment(vectorS, vectorC);
            lineseg4 = new LineSegment(vectorA, vectorD);
        }

        /// <summary>
        /// Segments set by UpdateICpositionDiagram: 1 is B-A, 2 is C-B, 3 is C-S and 4 is A-D. Both
        /// IC methods read them, so that method must run first.
        /// </summary>
        public LineSegment lineseg1;
        public LineSegment lineseg2;
        public LineSegment lineseg3;
        public LineSegment lineseg4;
        public Vector vectorS;        

        public int linknum1;
        public int linknum2;
        /// <summary>
        /// Selects the drawing case in computeicbettwolinks. Values 1 to 4 draw polygon sides 12,
        /// 23, 34 and 41, and 5 and 6 draw the diagonals 13 and 24 with corner labels; any other
        /// value draws only the links.
        /// </summary>
        public int CheckConsec;
        public int type;
        /// <summary>
        /// Set by CompIC: 0 when the two link lines meet, 1 when their angles are equal. In the
        /// second case IC, lineA_IC and lineB_IC keep their previous values.
        /// </summary>
        public int parallel;

        /// <summary>
        /// The pair of links whose IC computeicbettwolinks finds; both must be set before calling
        /// it.
        /// </summary>
        public LineSegment link1;
        public LineSegment link2;
        /// <summary>
        /// Sides and diagonals of a fixed square whose corners 1 to 4 sit at (1,2), (2,2), (2,1)
        /// and (1,1).
        /// </summary>
        public LineSegment poly12;
        public LineSegment poly23;
        public LineSegment poly34;
        public LineSegment poly13;
        public LineSegment poly24;
        public LineSegment poly41;

        /// <summary>
        /// Text placed at the IC by computeicbettwolinks; compICplay overwrites it with names such
        /// as I12.
        /// </summary>
        public string label;

        /// <summary>
        /// Endpoints of the two links in CompIC: vectorAIC and vectorBIC are each link's Point1,
        /// vectorA1 and vectorB1 its Point2, and vectorIC is the intersection.
        /// </summary>
        public Vector vectorA1;
        public Vector vectorB1;
        public Vector vectorIC;
        public Vector vectorAIC;
        public Vector vectorBIC;

        public Vector vector1;
        public Vector vector2;
        public Vector vector3;
        public Vector vector4;

        public Line line1;
        public Line line2;
        public LineSegment lineA_IC;
        public LineSegment lineB_IC;

        /// <summary>
        /// IC is the last intersection as a point pair; its X and Y place the label text.
        /// </summary>
        public PointPair IC;
        public PointPair pointA, pointB;

        /// <summary>
        /// Scratch points and list, rebuilt for each link drawn as a curve.
        /// </summary>
        public PointPair one;
        public PointPair two;
        public PointPairList set;

        /// <summary>
        /// Sort over all segments supplies the IC pane's axis limits, with num1 and num2 used as
        /// the X max and min and num3 and num4 as the Y max and min.
        /// </summary>
        public Sort ICsort;
        public Sort ICsort1;

        /// <summary>
        /// Computes the IC for the given position
        /// pass in the links for which the IC is to computed
        /// </summary>
        /// <param name="inlink1">LineSegment</param>
        /// <param name="inlink2">LineSegment</param>
        public void CompIC(LineSegment inlink1, LineSegment inlink2)
        {
            // Finds where the lines through the two links meet. Each link's slope angle comes from
            // Atan, so it lies in (−pi/2, pi/2], and links pointing in opposite directions along
            // one slope get the same angle.
            vectorAIC = new Vector(inlink1.Point1.X, inlink1.Point1.Y);
            vectorBIC = new Vector(inlink2.Point1.X, inlink2.Point1.Y);
            vectorA1 = new Vector(inlink1.Point2.X, inlink1.Point2.Y);
            vectorB1 = new Vector(inlink2.Point2.X, inlink2.Point2.Y);
            pointA = new PointPair(vectorAIC.X, vectorAIC.Y);
            pointB = new PointPair(vectorBIC.X, vectorBIC.Y);

            // An exactly vertical link would divide by zero, so it is given pi/2 directly; a
            // nearly vertical one still goes through Atan.
            if (inlink1.Point1.X != inlink1.Point2.X)
            {
                th1 = Math.Atan((inlink1.Point2.Y - inlink1.Point1.Y) / (inlink1.Point2.X - inlink1.Point1.X));
            }
            else th1 = Math.PI / 2;

            if (inlink2.Point1.X != inlink2.Point2.X)
            {
                th2IC = Math.Atan((inlink2.Point2.Y - inlink2.Point1.Y) / (inlink2.Point2.X - inlink2.Point1.X));
            }
            else th2IC = Math.PI / 2;

            // Unit vectors along each link, where the added pi only reverses direction. Line is
            // built from a point and such a direction, as in the velocity code, where (1,0) gives
            // the horizontal line through D.
            vectorN1 = new Vector(Math.Cos(th1 + Math.PI), Math.Sin(th1 + Math.PI));
            vectorN2 = new Vector(Math.Cos(th2IC + Math.PI), Math.Sin(th2IC + Math.PI));



            // Exact equality of the two angles is the only parallel test.
            if ((th1 != th2IC))
            {
                parallel = 0;
                line1 = new Line(vectorAIC, vectorN1);
                line2 = new Line(vectorBIC, vectorN2);
                vectorIC = Line.Intersection(line1, line2);
                IC = new PointPair(vectorIC.X, vectorIC.Y);

                // The segment is drawn from whichever end of the link lies farther from the IC in
                // x, so it covers the whole link and runs on to the IC. For example, with link
                // ends (0,0) and (30,52) and IC x = 200, 200 > 170, so the segment starts at
                // (0,0).
                if (Math.Abs(vectorIC.X - vectorAIC.X) > Math.Abs(vectorIC.X - vectorA1.X))
                {
                    this.lineA_IC = new LineSegment(vectorAIC, vectorIC);
                }
                else this.lineA_IC = new LineSegment(vectorA1, vectorIC);

                if (Math.Abs(vectorIC.X - vectorBIC.X) > Math.Abs(vectorIC.X - vectorB1.X))
                {
                    this.lineB_IC = new LineSegment(vectorBIC, vectorIC);
                }
                else this.lineB_IC = new LineSegment(vectorB1, vectorIC);
            }
            else parallel = 1;

        }

        /// <summary>
        /// Only the latest ICplay instance is kept. Each construction is handed a segment, the
        /// target control, a number and a colour.
        /// </summary>
        ICplay icplay;

        /// <summary>
        /// Draws the links and, for the caller-chosen link1 and link2 pair, their IC together with
        /// one step of the polygon diagram. Every call adds new curves and labels to both panes
        /// without removing earlier ones.
        /// </summary>
        public void computeicbettwolinks()
        {
            List<LineSegment> mylist = new List<LineSegment>();
            mylist.Add(lineseg1);
            mylist.Add(lineseg2);
            mylist.Add(lineseg3);
            mylist.Add(lineseg4);
            // Must run before the list is sorted, so that the IC construction lines, when they
            // exist, widen the axis limits.
            CompIC(link1, link2);

            if (parallel == 0)
            {
                mylist.Add(lineA_IC);
                mylist.Add(lineB_IC);
            }
            ICsort1 = new Sort(mylist);
            // The axes are hidden and scaled to the extent of the links plus the IC lines.
            zgIC.GraphPane.XAxis.Scale.Max = ICsort1.num1;
            zgIC.GraphPane.YAxis.Scale.Max = ICsort1.num3;
            zgIC.GraphPane.XAxis.Scale.Min = ICsort1.num2;
            zgIC.GraphPane.YAxis.Scale.Min = ICsort1.num4;
            zgIC.GraphPane.XAxis.IsVisible = false;
            zgIC.GraphPane.YAxis.IsVisible = false;

            zgIC.Refresh();
            // Fixed square in a 0 to 3 pane. Its corners never move; only which sides are drawn
            // changes.
            vector1 = new Vector(1, 2);
            vector2 = new Vector(2, 2);
            vector3 = new Vector(2, 1);
            vector4 = new Vector(1, 1);
           
            poly12 = new LineSegment(vector1, vector2);
            poly23 = new LineSegment(vector2, vector3);
            poly34 = new LineSegment(vector3, vector4);
            poly41 = new LineSegment(vector4, vector1);
            poly13 = new LineSegment(vector1, vector3);
            poly24 = new LineSegment(vector2, vector4);

            string l1 = "1";
            string l2 = "2";
            string l3 = "3";
            string l4 = "4";
            lab1 = new TextObj(l1, 1, 2);
            lab1.FontSpec.Size = 20;

            lab2 = new TextObj(l2, 2, 2);
            lab2.FontSpec.Size = 20;

            lab3 = new TextObj(l3, 2, 1);
            lab3.FontSpec.Size = 20;

            lab4 = new TextObj(l4, 1, 1);
            lab4.FontSpec.Size = 20;

            zgICpolygon.GraphPane.GraphObjList.Add(lab1);
            zgICpolygon.GraphPane.GraphObjList.Add(lab2);
            zgICpolygon.GraphPane.GraphObjList.Add(lab3);
            zgICpolygon.GraphPane.GraphObjList.Add(lab4);

            zgICpolygon.GraphPane.XAxis.Scale.Max = 3;
            zgICpolygon.GraphPane.YAxis.Scale.Max = 3;
            zgICpolygon.GraphPane.XAxis.Scale.Min = 0;
            zgICpolygon.GraphPane.YAxis.Scale.Min = 0;
            zgICpolygon.GraphPane.XAxis.IsVisible = false;
            zgICpolygon.GraphPane.YAxis.IsVisible = false;
 
            zgICpolygon.Refresh();


            // Links 1, 2 and 4 are drawn as black two-point curves with circle markers; the
            // vertical lineseg3 only affects the bounds.
            one = new PointPair(lineseg1.Point1.X, lineseg1.Point1.Y);
            two = new PointPair(lineseg1.Point2.X, lineseg1.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);

            // The new GraphPane is replaced at once, so the curves go onto zgIC's own pane.
            GraphPane panel1 = new GraphPane();
            panel1 = this.zgIC.GraphPane;
            LineItem myColl = panel1.AddCurve("", set, Color.Black, SymbolType.Circle);


            one = new PointPair(lineseg2.Point1.X, lineseg2.Point1.Y);
            two = new PointPair(lineseg2.Point2.X, lineseg2.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);

            myColl = panel1.AddCurve("", set, Color.Black, SymbolType.Circle);

            one = new PointPair(lineseg4.Point1.X, lineseg4.Point1.Y);
            two = new PointPair(lineseg4.Point2.X, lineseg4.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);

            myColl = panel1.AddCurve("", set, Color.Black, SymbolType.Circle);

            zgIC.Refresh();
            
            // Cases 1 to 4 follow one pattern. The matching polygon side is drawn in black; then,
            // if the links are not parallel, both IC construction lines are drawn in red and the
            // label is placed at the IC.
            if (CheckConsec == 1)
            {
 
                icplay = new ICplay(poly12, zgICpolygon, 1, Color.Black);
                if (this.parallel == 0)
                {
                    icplay = new ICplay(this.lineA_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(this.lineB_IC, zgIC, 2, Color.Red);

                    lab = new TextObj(label, IC.X, IC.Y);
                    lab.FontSpec.Size = 15;
                    zgIC.GraphPane.GraphObjList.Add(lab);
                    zgIC.Refresh();
                }
            }

            if (CheckConsec == 2)
            {
                icplay = new ICplay(poly23, zgICpolygon, 1, Color.Black);
                if (this.parallel == 0)
                {
                    icplay = new ICplay(this.lineA_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(this.lineB_IC, zgIC, 2, Color.Red);

                    lab = new TextObj(label, IC.X, IC.Y);
                    lab.FontSpec.Size = 15;

                    zgIC.GraphPane.GraphObjList.Add(lab);

                    zgIC.Refresh();
                }
            }

            if (CheckConsec == 3)
            {
                icplay = new ICplay(poly34, zgICpolygon, 1, Color.Black);
                if (this.parallel == 0)
                {
                    icplay = new ICplay(this.lineA_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(this.lineB_IC, zgIC, 2, Color.Red);

                    lab = new TextObj(label, IC.X, IC.Y);
                    lab.FontSpec.Size = 15;

                    zgIC.GraphPane.GraphObjList.Add(lab);

                    zgIC.Refresh();
                }
            }

            if (CheckConsec == 4)
            {
 
                icplay = new ICplay(poly41, zgICpolygon, 1, Color.Black);
                if (this.parallel == 0)
                {
                    icplay = new ICplay(this.lineA_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(this.lineB_IC, zgIC, 2, Color.Red);

                    lab = new TextObj(label, IC.X, IC.Y);
                    lab.FontSpec.Size = 15;

                    zgIC.GraphPane.GraphObjList.Add(lab);

                    zgIC.Refresh();
                }
            }

            



            // Case 5 marks four link ends with I12, I23, I34 and I41 and draws diagonal 13 in
            // black. When an IC exists, it redraws the four sides in red along with the
            // construction lines.
            if (CheckConsec == 5)
            {

                lab = new TextObj("I12", link1.Point2.X, link1.Point2.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);

                lab = new TextObj("I23", link1.Point1.X, link1.Point1.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);


                lab = new TextObj("I34", link2.Point2.X, link2.Point2.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);

                lab = new TextObj("I41", link2.Point1.X, link2.Point1.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);

                zgIC.Refresh();

                icplay = new ICplay(poly13, zgICpolygon, 1, Color.Black);

                if (this.parallel == 0)
                {
                    icplay = new ICplay(poly12, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(poly23, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(this.lineA_IC, zgIC, 2, Color.Red);

                    icplay = new ICplay(poly34, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(poly41, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(this.lineB_IC, zgIC, 2, Color.Red);
                
                    lab = new TextObj(label,IC.X,IC.Y);
                    lab.FontSpec.Size = 10;
                    zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
                }
            }
            // Case 6 does the same for diagonal 24 with the labels moved round: link1's ends get
            // I41 and I12, and link2's ends get I23 and I34.
            if (CheckConsec == 6)
            {

                lab = new TextObj("I41", link1.Point2.X, link1.Point2.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);

                lab = new TextObj("I12", link1.Point1.X, link1.Point1.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);


                lab = new TextObj("I23", link2.Point2.X, link2.Point2.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);

                lab = new TextObj("I34", link2.Point1.X, link2.Point1.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);

                zgIC.Refresh();
                icplay = new ICplay(poly24, zgICpolygon, 1, Color.Black);
                
                if (this.parallel == 0)
                {
                    icplay = new ICplay(poly41, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(poly12, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(this.lineA_IC, zgIC, 2, Color.Red);

                    icplay = new ICplay(poly23, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(poly34, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(this.lineB_IC, zgIC, 2, Color.Red);

                    lab = new TextObj(label, IC.X, IC.Y);
                    lab.FontSpec.Size = 10;
                    zgIC.GraphPane.GraphObjList.Add(lab);
                    zgIC.Refresh();

                }
            }
        }

        


        /// <summary>
        /// Runs the whole IC construction for the stored links, taking the six pairs of links in
        /// turn, labelling each intersection and marking the matching side or diagonal of the
        /// square. The six CompIC calls are made twice, first only to gather bounds and then to
        /// draw, because each call overwrites the shared IC fields.
        /// </summary>
        public void compICplay()
        {
            List<LineSegment> mylist = new List<LineSegment>();
            mylist.Add(lineseg1);
            mylist.Add(lineseg2);
            mylist.Add(lineseg3);
            mylist.Add(lineseg4);

            
            // In the bounds pass, each non-parallel pair adds its two construction lines to
            // mylist, so Sort sees every IC before the axes are scaled.
            CompIC(lineseg1, lineseg2);

            if (this.parallel == 0)
            {
                mylist.Add(lineA_IC);
                mylist.Add(lineB_IC);
            }

            CompIC(lineseg2, lineseg3);

            if (this.parallel == 0)
            {
                mylist.Add(lineA_IC);
                mylist.Add(lineB_IC);
            }

            CompIC(lineseg3, lineseg4);

            if (this.parallel == 0)
            {
                mylist.Add(lineA_IC);
                mylist.Add(lineB_IC);
            }

            CompIC(lineseg4, lineseg1);

            if (this.parallel == 0)
            {
                mylist.Add(lineA_IC);
                mylist.Add(lineB_IC);
            }
            
            CompIC(lineseg1, lineseg3);

            if (this.parallel == 0)
            {
                mylist.Add(lineA_IC);
                mylist.Add(lineB_IC);
            }

            CompIC(lineseg2, lineseg4);
            if (this.parallel == 0)
            {
                mylist.Add(lineA_IC);
                mylist.Add(lineB_IC);
            }

            ICsort1 = new Sort(mylist);
            zgIC.GraphPane.XAxis.Scale.Max = ICsort1.num1;
            zgIC.GraphPane.YAxis.Scale.Max = ICsort1.num3;
            zgIC.GraphPane.XAxis.Scale.Min = ICsort1.num2;
            zgIC.GraphPane.YAxis.Scale.Min = ICsort1.num4;
            zgIC.GraphPane.XAxis.IsVisible = false;
            zgIC.GraphPane.YAxis.IsVisible = false;

            zgIC.Refresh();

            // Same square, sides and corner labels as in computeicbettwolinks; they are added
            // again on every call.
            vector1 = new Vector(1, 2);
            vector2 = new Vector(2, 2);
            vector3 = new Vector(2, 1);
            vector4 = new Vector(1, 1);

            poly12 = new LineSegment(vector1, vector2);
            poly23 = new LineSegment(vector2, vector3);
            poly34 = new LineSegment(vector3, vector4);
            poly41 = new LineSegment(vector4, vector1);
            poly13 = new LineSegment(vector1, vector3);
            poly24 = new LineSegment(vector2, vector4);

            string l1 = "1";
            string l2 = "2";
            string l3 = "3";
            string l4 = "4";

            lab1 = new TextObj(l1, 1, 2);
            lab1.FontSpec.Size = 20;
            lab2 = new TextObj(l2, 2, 2);
            lab2.FontSpec.Size = 20;

            lab3 = new TextObj(l3, 2, 1);
            lab3.FontSpec.Size = 20;

            lab4 = new TextObj(l4, 1, 1);
            lab4.FontSpec.Size = 20;

            zgICpolygon.GraphPane.GraphObjList.Add(lab1);
            zgICpolygon.GraphPane.GraphObjList.Add(lab2);
            zgICpolygon.GraphPane.GraphObjList.Add(lab3);
            zgICpolygon.GraphPane.GraphObjList.Add(lab4);
            zgICpolygon.GraphPane.XAxis.Scale.Max = 3;
            zgICpolygon.GraphPane.YAxis.Scale.Max = 3;
            zgICpolygon.GraphPane.XAxis.Scale.Min = 0;
            zgICpolygon.GraphPane.YAxis.Scale.Min = 0;
            zgICpolygon.GraphPane.XAxis.IsVisible = false;
            zgICpolygon.GraphPane.YAxis.IsVisible = false;

            zgICpolygon.Refresh();

            /////////////////////////////////////////////   IC LINES
            

            
            
            one = new PointPair(lineseg1.Point1.X, lineseg1.Point1.Y);
            two = new PointPair(lineseg1.Point2.X, lineseg1.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);

            GraphPane panel1 = new GraphPane();
            panel1 = this.zgIC.GraphPane;
            LineItem myColl = panel1.AddCurve("", set, Color.Black, SymbolType.Circle);

            one = new PointPair(lineseg2.Point1.X, lineseg2.Point1.Y);
            two = new PointPair(lineseg2.Point2.X, lineseg2.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);

            myColl = panel1.AddCurve("", set, Color.Black, SymbolType.Circle);
            
            one = new PointPair(lineseg4.Point1.X, lineseg4.Point1.Y);
            two = new PointPair(lineseg4.Point2.X, lineseg4.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);

            myColl = panel1.AddCurve("", set, Color.Black, SymbolType.Circle);
 
            zgIC.Refresh();
            
            // In the drawing pass, each polygon side is drawn black before its pair is
            // intersected, so a parallel pair still shows the side but gets no label.
            icplay = new ICplay(poly12, zgICpolygon, 1, Color.Black);            
            CompIC(lineseg1, lineseg2);

            //if IC of the 2 links is not at infinity
            if (this.parallel == 0)
            {
                icplay = new ICplay(this.lineA_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(this.lineB_IC, zgIC, 3, Color.Red);
                label = "I12";
                lab = new TextObj(label, IC.X, IC.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
            }

            icplay = new ICplay(poly23, zgICpolygon, 1, Color.Black);
            CompIC(lineseg2, lineseg3);

            //if IC of the 2 links is not at infinity
            if (this.parallel == 0)
            {
                icplay = new ICplay(this.lineA_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(this.lineB_IC, zgIC, 3, Color.Red);


                label = "I23";
                lab = new TextObj(label, IC.X, IC.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);

                zgIC.Refresh();
            }

            icplay = new ICplay(poly34, zgICpolygon, 1, Color.Black);
            // With the defaults, this pair meets at (202.34, 0): lineseg3's line is x = 202.34
            // (angle pi/2) and lineseg4's is y = 0 (Atan(0) = 0).
            CompIC(lineseg3, lineseg4);

            //if IC of the 2 links is not at infinity
            if (this.parallel == 0)
            {
                icplay = new ICplay(this.lineA_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(this.lineB_IC, zgIC, 3, Color.Red);

                
                label = "I34";
                lab = new TextObj(label, IC.X, IC.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);

                zgIC.Refresh();
            }


            icplay = new ICplay(poly41, zgICpolygon, 1, Color.Black);
            CompIC(lineseg4, lineseg1);

            //if IC of the 2 links is not at infinity
            if (this.parallel == 0)
            {
                icplay = new ICplay(this.lineA_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(this.lineB_IC, zgIC, 3, Color.Red);

                label = "I41";
                lab = new TextObj(label, IC.X, IC.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);

                zgIC.Refresh();
            }

            


            // Label I13 comes from the intersection of lineseg2 and lineseg4, and I24 below comes
            // from lineseg1 and lineseg3. The diagonal is drawn first, and the four sides are
            // redrawn red only when the pair meets.
            icplay = new ICplay(poly13, zgICpolygon, 1, Color.Black);

            CompIC(lineseg2, lineseg4);

            if (this.parallel == 0)
            {
                icplay = new ICplay(poly12, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(poly23, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(this.lineA_IC, zgIC, 3, Color.Red);

                icplay = new ICplay(poly34, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(poly41, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(this.lineB_IC, zgIC, 3, Color.Red);

                label = "I13";
                lab = new TextObj(label,IC.X,IC.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();
            }


            icplay = new ICplay(poly24, zgICpolygon, 1, Color.Black);

            CompIC(lineseg1, lineseg3);

            if (this.parallel == 0)
            {
                icplay = new ICplay(poly41, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(poly12, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(this.lineA_IC, zgIC, 3, Color.Red);

                icplay = new ICplay(poly23, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(poly34, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(this.lineB_IC, zgIC, 3, Color.Red);

                label = "I24";
                lab = new TextObj(label,IC.X,IC.Y);
                lab.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(lab);
                zgIC.Refresh();

            }
            
        }
        /// <summary>
        /// Displays the force triangles and computes the torques on the links
        /// </summary>
        public void UpdateSFADiagrams()
        {
               // Labels and draws the two force triangles, then sums into torque the moments about
               // A of the applied crank force and the triangle-derived forces. CalculateSFAVectors
               // must have run first, since Triangle2, Triangle3 and FBDLink come from it.
               SetColors();
                List<StaticForceVectors> trianglelist = new List<StaticForceVectors>();
                trianglelist.Add(Triangle2);
                trianglelist.Add(Triangle3);
                // Three names per triangle are consumed by j in steps of 3: F2, F12 and F32 for
                // Triangle2, then F3, F43 and F23 for Triangle3, each placed at the midpoint of a
                // side.
                string[] txt = {"F2","F12","F32","F3","F43","F23"};
                int j = 0;
                for (i = 0; i < trianglelist.Count; i++)
                {
                    SFAtxtPosition[0] = new TextObj(txt[j], (trianglelist[i].Point1.X + trianglelist[i].Point2.X) * 0.5, (trianglelist[i].Point1.Y + trianglelist[i].Point2.Y) * 0.5);
                    SFAtxtPosition[1] = new TextObj(txt[j + 1], (trianglelist[i].Point2.X + trianglelist[i].Point3.X) * 0.5, (trianglelist[i].Point2.Y + trianglelist[i].Point3.Y) * 0.5);
                    SFAtxtPosition[2] = new TextObj(txt[j + 2], (trianglelist[i].Point3.X + trianglelist[i].Point1.X) * 0.5, (trianglelist[i].Point3.Y + trianglelist[i].Point1.Y) * 0.5);
                    FormatAnnotations(SFAtxtPosition[0], 10,true,true);
                    FormatAnnotations(SFAtxtPosition[1], 10, true, true);
                    FormatAnnotations(SFAtxtPosition[2], 10, true, true);
                    // Triangle i uses color[i+1], so Triangle2 is red and Triangle3 green,
                    // matching links 2 and 3 in CalculateSFAVectors.
                    SFAGraph Force2 = new SFAGraph(zgSFA, trianglelist[i], color[i+1], SFAtxtPosition);
                    SFAGraph ForceArrow = new SFAGraph(trianglelist[i].FBDArrows, zgSFA, color[i+1]);
                    j = j + 3;
                }
                // Direction from FBDVectors[1] to FBDVectors[0] for links 2 and 3, moved into [0,
                // 2pi). Index 0 stays 0 and is not read.
                double[] angle=new double[3];
                for(i=1;i<FBDLink.Length;i++)
                {
                    angle[i]=Math.Atan2((FBDLink[i].FBDVectors[0].Y-FBDLink[i].FBDVectors[1].Y),(FBDLink[i].FBDVectors[0].X-FBDLink[i].FBDVectors[1].X));
                    if(angle[i]<0)angle[i]=angle[i]+2*Math.PI;
                }
                // Side Point2-Point3 of each triangle supplies the force magnitude for the link 2
                // and link 3 moments.
                double tor2 = (Triangle3.Point2 - Triangle3.Point3).magnitude();
                double tor1 = (Triangle2.Point2 - Triangle2.Point3).magnitude();

                // Moment of force1 about A at distance1 along the crank. With the defaults,
                // 1.41423·30·sin(2pi/3 − pi/3) ≈ 36.74.
                torque1 = Math.Abs(force1 * distance1 * Math.Sin(fth1 - th2));
                // && binds tighter than ||, so the test covers two ranges: fth1 in (0, th2) or in
                // [th2 + pi, 2pi]. The default fth1 ≈ 2.094 lies in neither, so torque1 stays
                // +36.74.
                if (fth1 <th2&&fth1>0 ||fth1<=2*Math.PI&&fth1>=th2+Math.PI)
                {
                    torque1 = -torque1;
                }
                
                //computing for link2
                torque2 = Math.Abs(tor1 * length1 * Math.Sin(Triangle2.Beta - th2));
                // The moment is made negative when the force direction lies in the half-turn (th2,
                // th2 + pi); the angle it tests is the [0, 2pi) value computed above.
                if (angle[1]>th2&&angle[1]<th2+Math.PI)
                {

                    torque2 = -torque2;
                }

                //computing for link3
                torque3 = Math.Abs(tor2 * length1 * Math.Sin(th3 - th2));
                if (angle[2]>th2&&angle[2]<th2+Math.PI)
                {

                    torque3 = -torque3;
                }
             // Net torque from the three parts, with the signs chosen above.
             torque = torque1 + torque2 + torque3;
            
        }
        /// <summary>
        /// Must run before color is indexed; both SFA methods call it first.
        /// </summary>
        private void SetColors()
        {
            color[0] = Color.Blue;
            color[1] = Color.Red;
            color[2] = Color.Green;
        }
        /// <summary>
        /// Labels E, F and C for the applied force arrows.
        /// </summary>
        TextObj[] txtForce = new TextObj[3];

        /// <summary>
        /// Calculates the applied forces and the free body diagrams of the links and displays them
        /// </summary>
        public void CalculateSFAVectors()
        {
            // Builds the three applied force arrows and the free-body data of each link, and draws
            // them on the free-body pane. It reads vectorA to vectorD as positions, so after any
            // velocity or acceleration calculation a position update must come first, and it must
            // precede UpdateSFADiagrams.
            SetColors();
            LineSegment Link1LineSeg = new LineSegment(vectorA, vectorB);

            // E lies distance1 from the origin along the crank, and F lies distance2 from B along
            // the coupler. With the defaults, E = (15, 25.98).
            vectorE = new Vector(distance1 * Math.Cos(th2), distance1 * Math.Sin(th2));
            vectorF = new Vector(vectorB.X + distance2 * Math.Cos(th3), vectorB.Y + distance2 * Math.Sin(th3));
            // Each arrow tail sits 0.3 of its link length back from the point, opposite the force
            // direction, so the arrow points along the force. With the defaults, 18 units at 5pi/3
            // from E gives the tail (24, 10.39).
            vector_E = new Vector(vectorE.X + (length1 * 0.3) * Math.Cos(pi + fth1), vectorE.Y + (length1 * 0.3) * Math.Sin(pi + fth1));
            vector_F = new Vector(vectorF.X + (length2 * 0.3) * Math.Cos(pi + fth2), vectorF.Y + (length2 * 0.3) * Math.Sin(pi + fth2));
            // The slider force tail is 0.3·length2 = 54 from C; with fth3 = pi it lies 54 to the
            // right of C, so the arrow points left.
            vectorG = new Vector(vectorC.X + (length2 * 0.3) * Math.Cos(pi + fth3), vectorC.Y + (length2 * 0.3) * Math.Sin(pi + fth3));
            vectorAE = vectorE - vectorA;

            LineSegment FE = new LineSegment(vector_E, vectorE);
            LineSegment FF = new LineSegment(vector_F, vectorF);
            LineSegment FG = new LineSegment(vectorG, vectorC);
            string[] txt = { "E", "F", "C" };
            List<LineSegment> lineseglist = new List<LineSegment>();
            lineseglist.Add(FE);
            lineseglist.Add(FF);
            lineseglist.Add(FG);
            for (i = 0; i < lineseglist.Count; i++)
            {
                // TextObj.Default is ZedGraph's shared default, so this also sets the font size of
                // every TextObj created afterwards that does not set its own.
                TextObj.Default.FontSize = 10;
                txtForce[i] = new TextObj(txt[i], lineseglist[i].Point2.X, lineseglist[i].Point2.Y);
            }
            // Arrow heads at E, F and C, each given the force angle plus pi/2.
            List<Arrow> arrowin = new List<Arrow>();
            arrowin.Add(new Arrow(vector_E, vectorE, 0.5 * pi + fth1));
            arrowin.Add(new Arrow(vector_F, vectorF, 0.5 * pi + fth2));
            arrowin.Add(new Arrow(vectorG, vectorC, 0.5 * pi + fth3));
            SFAGraph force = new SFAGraph(lineseglist, zgSFA, txtForce, false);
            SFAGraph forcearrow = new SFAGraph(arrowin, zgSFA);

            // The four current positions seed the first free-body construction.
            List<Vector> vectorlist = new List<Vector>();
            vectorlist.Add(vectorA);
            vectorlist.Add(vectorB);
            vectorlist.Add(vectorC);
            vectorlist.Add(vectorD);

            //Link1
            FBDLink[0] = new StaticForceVectors(vectorA, vectorB, vectorE, fth1, vectorlist, Link1LineSeg.Length);
            // vectorlist is one list reused between steps; its contents are replaced by the
            // previous result's points before each next construction.
            vectorlist.Clear();
            foreach (Vector element in FBDLink[0].FBDVectors)
                vectorlist.Add(element);

            //Link2
            Triangle2 = new StaticForceVectors(th4, th3, distance2, force2, fth2, vectorC, vectorB, vectorlist, Link1LineSeg.Length);
            // Triangle2's vertices feed link 2's free body, whose angle is the direction from
            // Point3 to Point1.
            vectorlist.Clear();
            vectorlist.Add(Triangle2.Point1);
            vectorlist.Add(Triangle2.Point2);
            vectorlist.Add(Triangle2.Point3);
            double angle = Math.Atan2((Triangle2.Point1.Y - Triangle2.Point3.Y), (Triangle2.Point1.X - Triangle2.Point3.X));
            FBDLink[1] = new StaticForceVectors(vectorA, vectorB, vectorC, angle, Triangle2.Beta, vectorlist, Link1LineSeg.Length);

            // Unlike the other steps, the list is not cleared here, so Triangle3 receives the
            // triangle vertices followed by link 2's free-body points.
            foreach (Vector element in FBDLink[1].FBDVectors)
                vectorlist.Add(element);

            //Link3
            Triangle3 = new StaticForceVectors(th3, 0, distance3, force3, fth3, vectorC, vectorC, vectorlist, Link1LineSeg.Length);
            // Link 3 uses the direction from Point3 to Point1 of Triangle3, turned by pi, for both
            // angle arguments.
            vectorlist.Clear();
            vectorlist.Add(Triangle3.Point1);
            vectorlist.Add(Triangle3.Point2);
            vectorlist.Add(Triangle3.Point3);
            angle = Math.Atan2((Triangle3.Point1.Y - Triangle3.Point3.Y), (Triangle3.Point1.X - Triangle3.Point3.X));
            FBDLink[2] = new StaticForceVectors(vectorA, vectorB, vectorB, vectorC, angle + pi, angle + pi, vectorlist, Link1LineSeg.Length);

            // Twenty labels are used in sequence by k across links 1 to 3. The three FBDVectors
            // counts together may not exceed 20, and myarr limits any one link to 8.
            string[] txtl = { "F41", "A", "E", "F1", "B", "F41", "A", "B", "F21", "F23", "C", "F43", "F41", "A", "B", "F21", "F12", "B", "C", "F32" };
            TextObj[,] myarr = new TextObj[3, 8];
            int k = 0;
            int j = 0;
            for (i = 0; i < 3; i++)
            {
                for (j = 0; j < FBDLink[i].FBDVectors.Count; j++)
                {
                    myarr[i, j] = new TextObj(txtl[k], FBDLink[i].FBDVectors[j].X, FBDLink[i].FBDVectors[j].Y);
                    FormatAnnotations(myarr[i, j], 10, true, false, AlignH.Left, AlignV.Top);
                    k++;
                }
            }
            // Each link is drawn in its own colour: link 1 blue, link 2 red, link 3 green.
            for (i = 0; i < FBDLink.Length; i++)
            {
                SFAGraph FBDGraph = new SFAGraph(FBDLink[i].FBDLineSegment, zgSFA, color[i], myarr, i, FBDLink[i].FBDVectors.Count);
                SFAGraph FBDArrow = new SFAGraph(FBDLink[i].FBDArrows, zgSFA, color[i]);
            }
        }

        /// <summary>
        /// Calculates the velocity vector and displays the contents by calling graph class and arrow class
        /// </summary>
        TextObj[] SFAtxtPosition = new TextObj[9];
        /// <summary>
        /// Builds the velocity polygon with pole a,d at the origin. Point b is the crank tip
        /// velocity, and c lies where the line through b perpendicular to the coupler meets the
        /// horizontal through the pole. It uses th3, so UpdateMechanism must have set it.
        /// </summary>
        public void CalculateVelocityVectors()
        {
            vectorA = new Vector(0, 0);        //Position vector A with respect to reference. Given
            // Magnitude length1·|omega2| in direction 1.5pi + th2, that is (sin th2, −cos th2)
            // scaled by length1·omega2. With the defaults, −630·(0.866, −0.5) = (−545.6, 315).
            vectorB = new Vector(length1 * omega2 * Math.Cos(1.5 * pi + th2), (length1 * omega2 * Math.Sin(1.5 * pi + th2)));        // Position vectorr B with respect to reference;
            vectorAB = vectorB - vectorA;
            vectorD = new Vector(0, 0);                       // Position vector D with respect to reference. Given  
            vectorN1 = new Vector(1, 0);                  // unit vector directed along horizontal direction    
            vectorN2 = new Vector(Math.Cos(th3 + 0.5 * pi), Math.Sin(th3 + 0.5 * pi));      // Unit vector perpendicular to C-B
            Line B = new Line(vectorB, vectorN2);               // Line through B and perpendicular to C-B
            Line Dc = new Line(vectorD, vectorN1);              // Line through D and perpendicular to C-D or parallel to with horizontal
            // With the defaults, the line through b with direction (0.2887, 0.9574) reaches y = 0
            // after −329.0 units, at c ≈ (−640.6, 0).
            vectorC = Line.Intersection(B, Dc);                 //Computed position vector C with respect to reference
            vectorBC = vectorC - vectorB;                       // Position vector C-B
            vectorDC = vectorC - vectorD;                       // position vector C-D
            LineSegment AB = new LineSegment(vectorB, vectorA);      // vector AB
            LineSegment BC = new LineSegment(vectorC, vectorB);     // vector BC
            LineSegment DC = new LineSegment(vectorC, vectorD);
            // With the defaults, omega3 = 329.0/180 ≈ 1.83 and Vslider ≈ 640.6. Both come from
            // segment lengths, not signed rates.
            omega3 = BC.length / length2;
            Vslider = DC.length;
            VelCB = BC.length;
            lineSeg = new List<LineSegment>();          
            lineSeg.Add(AB);
            lineSeg.Add(BC);
            lineSeg.Add(DC);
            // Velocity Diagram
            if (th3 != 0)
            {
                // Drawing is skipped when th3 is exactly 0, but omega3, Vslider, VelCB and lineSeg
                // have already been updated.
                List<Vector> Vectors = new List<Vector>();
                Vectors.Add(vectorA);
                Vectors.Add(vectorB);
                Vectors.Add(vectorC);
                Vectors.Add(vectorD);
                // The first label names a and d together since both sit at the origin; the fourth,
                // d, lands on the same point.
                string[] txt1 = {  "a,d", "b", "c", "d" };
                for (i = 0; i < Vectors.Count; i++)
                {
                    txtVel[i] = new TextObj(txt1[i], Vectors[i].X, Vectors[i].Y);
                    FormatAnnotations(txtVel[i], 20, true, true, AlignH.Left, AlignV.Top);
                }
                // This local flag hides the field clearPane; the line graph receives false and the
                // arrow graph true.
                bool clearPane = false;
                Velocity = new Graph(lineSeg, zgVelocity, txtVel, clearPane);
                arrow1 = new List<Arrow>();

                //Adding the Arrows to the lists
                arrow1.Add(new Arrow(vectorA, vectorAB, vectorB, AB.length, th2));
                arrow1.Add(new Arrow(vectorB, vectorBC, vectorC, BC.length, th3));
                // The slider arrow is given angle pi/2, the other two the crank and coupler
                // angles.
                arrow1.Add(new Arrow(vectorD, vectorDC, vectorC, DC.length, pi * 0.5));
                bool clearPaneArrow = true;
                Arrow = new Graph(arrow1, zgVelocity, clearPaneArrow);
            }
        }

        /// <summary>
        /// Calculates the acceleration vectors and dispays it by calling graph class, and Arrow class
        /// </summary>
        public void CalculateAccelerationVectors()
        {
            // d=0 and a*1=0.
            //a=A a=d
            vectorA = new Vector(0, 0);
            // Builds the acceleration polygon with pole a,d at the origin. Point a' takes the
            // crank's normal part, b adds the tangential part, b' adds the coupler's normal part,
            // and c is where the line through b' perpendicular to the coupler meets the
            // horizontal. omega3 must come from CalculateVelocityVectors first.
            vectorD = new Vector(0, 0);
            // A' a'
            vector_A = new Vector(omega2 * omega2 * length1 * Math.Cos(pi + th2), omega2 * omega2 * length1 * Math.Sin(pi + th2));
            vectorA_A = vector_A - vectorA;
            //A'B absolute - Eqn 2
            vector_AB = new Vector(alpha * length1 * Math.Cos(1.5 * pi + th2), alpha * length1 * Math.Sin(1.5 * pi + th2));
            vectorB = vector_A + vector_AB; // eqzn 6
            vectorAB = vectorA_A + vector_AB;
            vectorN1 = new Vector(1, 0);
            vectorN2 = new Vector(Math.Cos(th3 + 0.5 * pi), Math.Sin(th3 + 0.5 * pi));
            // B'B Relative
            vectorB_B = new Vector(omega3 * omega3 * length2 * Math.Cos(pi + th3), omega3 * omega3 * length2 * Math.Sin(pi + th3));
            vector_B = vectorB + vectorB_B;     // Eqn 9
            Line Dc_hor = new Line(vectorD, vectorN1);
            Line B = new Line(vector_B, vectorN2);
            // With the defaults, b' moves 5739.5 along the perpendicular to reach y = 0, so c ≈
            // (−2330, 0).
            vectorC = Line.Intersection(B, Dc_hor);
            vectorBC = vectorC - vectorB;
            vectorDC = vectorC - vectorD;
            LineSegment A_A = new LineSegment(vector_A, vectorA);
            LineSegment A_B = new LineSegment(vectorB, vector_A);         //Relative Acceleration of A and B.
            LineSegment AB = new LineSegment(vectorB, vectorA);
            LineSegment DC = new LineSegment(vectorC, vectorD);
            LineSegment BB_ = new LineSegment(vector_B, vectorB);
            LineSegment B_C = new LineSegment(vectorC, vector_B);
            LineSegment BC= new LineSegment(vectorC, vectorB);
            LineSegment CC = new LineSegment(vectorC, vectorC);        //a'c'
            LineSegment BB= new LineSegment(vectorB, vectorB);        //ab
            // Written through the property: |b'c|/length2 ≈ 5739.5/180 ≈ 31.9 with the defaults,
            // and Aslider ≈ 2330.
            Alpha3 = B_C.length / length2;
            Aslider = DC.length;
            AccelCB = BC.length;

            lineSeg1 = new List<LineSegment>();
            lineSeg1.Add(AB);
            lineSeg1.Add(BC);
            lineSeg1.Add(DC);

            lineSeg2 = new List<LineSegment>();
            lineSeg2.Add(A_A);
            lineSeg2.Add(A_B);
            lineSeg2.Add(AB);
            lineSeg2.Add(BB_);
            lineSeg2.Add(B_C);
            lineSeg2.Add(BC);
            lineSeg2.Add(CC);
            lineSeg2.Add(BB);
            lineSeg2.Add(DC);

            // lineSeg3 is the second list handed to the Graph call below. lineSeg2 is not drawn
            // here but is exposed through LineSeg2.
            lineSeg3 = new List<LineSegment>();
            lineSeg3.Add(A_A);
            lineSeg3.Add(A_B);
            lineSeg3.Add(BB_);
            lineSeg3.Add(B_C);
            lineSeg3.Add(DC);
         



            List<Vector> Vectors = new List<Vector>();
            Vectors.Add(vectorA);
            Vectors.Add(vector_A);
            Vectors.Add(vectorB);
            Vectors.Add(vector_B);
            Vectors.Add(vectorC);
            
            // Five labels, the most any of the label arrays holds.
            string[] txt1 = { "a,d", "a'", "b", "b'", "c" };

            for (i = 0; i < Vectors.Count; i++)
            {
                txtAccel[i] = new TextObj(txt1[i], Vectors[i].X, Vectors[i].Y);
                FormatAnnotations(txtAccel[i], 20, true, true, AlignH.Left, AlignV.Top);
            }

            Acceleration = new Graph(lineSeg1, lineSeg3, zgAccel, txtAccel);
            arrow2 = new List<Arrow>();
            //Adding the Arrows to the lists
            double th;    // th is the angle with the horizontal made by resultant of ab and a'b' for a rotating clockwise and decelerating
            // th offsets the direction 1.5pi + th2 by atan(|a'b|/|aa'|), adding for alpha ≥ 0 and
            // subtracting otherwise. With the defaults, atan(120/6615) ≈ 0.0181 and alpha = −2, so
            // th ≈ 4.712 + 1.047 − 0.018 ≈ 5.741.
            if (alpha >= 0)
                th = 1.5 * pi + th2 + Math.Atan(A_B.length / A_A.length);
            else th = 1.5 * pi + th2 - Math.Atan(A_B.length / A_A.length);

            arrow2.Add(new Arrow(vectorA, vectorA_A, vector_A, A_A.length, 1.5 * pi + th2));
            arrow2.Add(new Arrow(vector_A, vector_AB, vectorB, A_B.length, th2));
            arrow2.Add(new Arrow(vectorA, vectorAB, vectorB, AB.length, th));
            arrow2.Add(new Arrow(vectorB, vectorB_B, vector_B, BB_.length, th3 + pi * 0.5));
            arrow2.Add(new Arrow(vector_B, vectorC - vector_B, vectorC, B_C.length, th3));
            // The angle for the resultant b→c tilts the coupler angle by atan(|bb'|/|b'c|).
            arrow2.Add(new Arrow(vectorB, vectorBC, vectorC, BC.length, th3+Math.Atan(BB_.length/B_C.length)));
            // These entries are built on the zero-length segments BB and CC, each with angle pi/2.
            arrow2.Add(new Arrow(vectorB, vectorDC, vectorB, BB.length, pi * 0.5));

            arrow2.Add(new Arrow(vectorC, vectorDC, vectorC, CC.length, pi * 0.5));
            arrow2.Add(new Arrow(vectorD, vectorDC, vectorC, DC.length, pi * 0.5));
            bool clearPaneArrow = false;
            // The acceleration arrows are passed false, unlike the velocity arrows.
            Arrow = new Graph(arrow2, zgAccel, clearPaneArrow);
        }

        #endregion

        #region Properties
        /// <summary>
        /// None of these setters recompute anything. After changing Length1, Length2, Offset or Th2
        /// the caller must run UpdateMechanism, and after Omega2 or Alpha it must run
        /// UpdateDiagrams.
        /// </summary>
        public double Length1
        {
            get
            {
                return length1;
            }
            set
            {
                length1 = value;
            }
        }
        public double Length2
        {
            get
            {
                return length2;
            }
            set
            {
                length2 = value;
            }
        }
        /// <summary>
        /// Offset reads and writes Eccentricity.
        /// </summary>
        public double Offset
        {
            get
            {
                return Eccentricity;
            }
            set
            {
                Eccentricity = value;
            }
        }
        /// <summary>
        /// A value set here is overwritten by the next UpdateMechanism that finds a real root.
        /// </summary>
        public double Length4
        {
            get
            {
                return length4;
            }
            set
            {
                length4 = value;
            }
        }
        public double Th2
        {
            get
            {
                return th2;
            }
            set
            {
                th2 = value;
            }
        }
        public double Omega2
        {
            get
            {
                return omega2;
            }
            set
            {
                omega2 = value;
            }
        }
        /// <summary>
        /// A value set here is overwritten by the next UpdateMechanism that finds a real root.
        /// </summary>
        public double Th3
        {
            get
            {
                return th3;
            }
            set
            {
                th3 = value;
            }
        }
        /// <summary>
        /// Overwritten by each CalculateVelocityVectors, just as Alpha3 is by each
        /// CalculateAccelerationVectors.
        /// </summary>
        public double Omega3
        {
            get
            {
                return omega3;
            }
            set
            {
                omega3 = value;
            }
        }
        public double Alpha3
        {
            get
            {
                return alpha3;
            }
            set
            {
                alpha3 = value;
            }
        }
        public double Alpha
        {
            get
            {
                return alpha;
            }
            set
            {
                alpha = value;
            }
        }
        /// <summary>
        /// VSlider and ASlider report the magnitudes from the last polygon calculations.
        /// </summary>
        public double VSlider
        {
            get
            {
                return Vslider;
            }
            set
            {
                Vslider = value;
            }
        }
        public double ASlider
        {
            get
            {
                return Aslider;
            }
            set
            {
                Aslider = value;
            }
        }
        /// <summary>
        /// lineSeg is replaced on each velocity calculation, while arrow1 is replaced only when th3
        /// is not 0.
        /// </summary>
        public List<LineSegment> LineSeg { get => lineSeg; set => lineSeg = value; }
        public List<Arrow> Arrow1 { get => arrow1; set => arrow1 = value; }
        public List<LineSegment> LineSeg1 { get => lineSeg1; set => lineSeg1 = value; }
        public List<LineSegment> LineSeg2 { get => lineSeg2; set => lineSeg2 = value; }
        public List<Arrow> Arrow2 { get => arrow2; set => arrow2 = value; }
        /// <summary>
        /// Read after UpdateMechanism to learn whether the last inputs formed a mechanism.
        /// </summary>
        public bool IsMechanism
        {
            get
            {
                return isMechanism;
            }
            set
            {
                isMechanism = value;
            }
        }

        #endregion
    }
}
