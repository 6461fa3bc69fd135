/*
 * Computes and plots a Scotch yoke: a crank of length length1 at angle th1 drives pin B in a
 * vertical slot of a yoke that slides along the x axis. UpdateMechanism draws the position diagram
 * on zgPosition and again, with smaller labels, on zgSFA. UpdateDiagrams then draws the velocity
 * polygon on zgVelocity and the acceleration polygon on zgAccel from omega and alpha, and stores
 * the slot and yoke magnitudes in the VelSlider and AccelSlider properties. CalculateSFAVectors
 * and UpdateSFADiagrams draw applied forces, free-body diagrams and force triangles on zgSFA and
 * sum the crank moment into torque. The fields vectorA to vectorD are shared, and each stage
 * overwrites them with its own diagram's points, so the force methods must run while they still
 * hold positions: after UpdateMechanism and before UpdateDiagrams.
 */
using System;
using ZedGraph;
using System.Drawing;
using System.Collections.Generic;

namespace VectorDiagramsV2
{
    public class ScotchYoke
    {
        /// <summary>
        /// Sets default geometry, motion and load values, then draws the position diagram at once.
        /// Angles are in radians: th1 is 60°, fth1 120°, fth2 90° and fth3 0°.
        /// </summary>
        public ScotchYoke(ZedGraphControl _zgPosition, ZedGraphControl _zgVelocity, ZedGraphControl _zgAccel, ZedGraphControl _zgSFA)
        {
            length1 = 40;
            th1 = Math.PI / 3;
            omega = -5.5;
            alpha = -1;
            // The controls have to be stored before UpdateMechanism runs, because it draws on
            // zgPosition and zgSFA.
            zgPosition = _zgPosition;
            zgAccel = _zgAccel;
            zgVelocity = _zgVelocity;
            zgSFA = _zgSFA;

            fth1 = 2 * Math.PI / 3;
            fth2 = Math.PI * 0.5;
            fth3 = 0;
            force1 = 55;
            force2 = 60;
            force3 = 50;
            distance1 = 15;

            // Any exception thrown while drawing is replaced by an ApplicationException, so the
            // caller sees only its message.
            try
            {
                UpdateMechanism();
            }
            catch
            {
                throw new ApplicationException("Something went wrong! Its better to close and open again");
            }
     
        }

        private double length1;

        public double Length1
        {
            get { return length1; }
            set { length1 = value; }
        }
        private double th1;

        public double Th1
        {
            get { return th1; }
            set { th1 = value; }
        }
        private double velSliderA;

        public double VelSliderA
        {
            get { return velSliderA; }
            set { velSliderA = value; }
        }
        private double accelSliderA;

        public double AccelSliderA
        {
            get { return accelSliderA; }
            set { accelSliderA = value; }
        }
        private double velSliderB;

        public double VelSliderB
        {
            get { return velSliderB; }
            set { velSliderB = value; }
        }
        private double accelSliderB;

        public double AccelSliderB
        {
            get { return accelSliderB; }
            set { accelSliderB = value; }
        }
        private double omega;

        public double Omega
        {
            get { return omega; }
            set { omega = value; }
        }
        private double alpha;

        public double Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }

        public int check;

        public List<LineSegment> lineSeg;
        public List<LineSegment> LineSeg
        {
            get { return lineSeg; }
            set { lineSeg = value; }
        }
        public List<Arrow> arrow1;
        public List<Arrow> Arrow1
        {
            get { return arrow1; }
            set { arrow1 = value; }
        }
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
        public List<Arrow> arrow2;
        public List<Arrow> Arrow2
        {
            get { return arrow2; }
            set { arrow2 = value; }
        }

        public double k;
        /// <summary>
        /// The public loop counter is shared by every method here, and each loop resets it to 0
        /// before use.
        /// </summary>
        public int i = 0;
        public double pi = Math.PI;

        /// <summary>
        /// vectorA to vectorD hold mechanism positions after UpdateMechanism, velocity-polygon
        /// points after CalculateVelocityVectors and acceleration-polygon points after
        /// CalculateAccelerationVectors.
        /// </summary>
        public Vector vectorA;
        public Vector vectorB;
        public Vector vectorC;
        public Vector vectorN1;
        public Vector vectorN2;
        public Vector vectorD;
        /// <summary>
        /// This holds the normal (centripetal) part of B's acceleration. It is the tip of the first
        /// component arrow in the acceleration polygon, labelled b'.
        /// </summary>
        public Vector vector_B;
        public Vector vector_A;
        /// <summary>
        /// E is F1's point of action on the crank. vector_E, F and G are the arrow tails placed
        /// 0.3·length1 behind E, B and D.
        /// </summary>
        public Vector vectorE;
        public Vector vectorF;
        public Vector vectorG;
        public Vector vector_E;
        public Vector vector_F;
        public Vector vector_G;

        /// <summary>
        /// UpdateMechanism fills only the first three slots, one for each labelled point.
        /// </summary>
        private TextObj[] txtPosition = new TextObj[5];
        public TextObj[] txtVel = new TextObj[3];
        public TextObj[] txtAccel = new TextObj[4];
        /// <summary>
        /// This array is empty until SetColors runs. Index 0 colours the crank diagram, 1 the yoke
        /// and the F2 triangle, and 2 the F3 triangle.
        /// </summary>
        private Color[] color = new Color[3];

        public Graph Position;
        public Graph Velocity;
        public Graph Acceleration;
        public Graph Arrow;
        public Arrow Pos;
        public Arrow Vel;
        public Arrow Accel;

        public ZedGraphControl zgPosition;
        public ZedGraphControl zgVelocity;
        public ZedGraphControl zgAccel;
        public ZedGraphControl zgSFA;

        private TextObj[] txtPositionSFA;
        private TextObj[] txtForce;
        private TextObj[] SFAtxtPosition = new TextObj[3];

        /// <summary>
        /// This flag is handed to the SFA copy of the position diagram and then set back to false,
        /// so setting it true affects only the next UpdateMechanism call.
        /// </summary>
        public bool clearPane = false;

        public double fth1;
        public double fth2;
        public double fth3;

        public double distance1;
        public double force1;
        public double force2;
        public double force3;
        public double torque;

        private StaticForceVectors Triangle1;
        private StaticForceVectors Triangle2;
        /// <summary>
        /// Index 0 is the crank's free-body diagram and index 1 is the yoke's.
        /// </summary>
        private StaticForceVectors[] FBDLink = new StaticForceVectors[2];
        
        /// <summary>
        /// With the defaults (length1 40, th1 60°): A=(0,0), B=(20,34.64), C=(20,0) directly below
        /// B on the axis, and D=(60,0). The yoke segment C–D always has length length1.
        /// </summary>
        public void UpdateMechanism()
        {

            vectorA = new Vector(0, 0);
            vectorB = new Vector(length1 * Math.Cos(th1), length1 * Math.Sin(th1));
            vectorC = new Vector(length1 * Math.Cos(th1), 0);
            vectorD = new Vector(length1 + length1 * Math.Cos(th1), 0);

            List<Vector> mechanismPoints = new List<Vector>();
            mechanismPoints.Add(vectorA);
            mechanismPoints.Add(vectorB);
            mechanismPoints.Add(vectorD);

            string[] text = { "A", "B,C", "D" };

            txtPositionSFA = new TextObj[mechanismPoints.Count];
            for (i = 0; i < mechanismPoints.Count; i++)
            {
                // TextObj.Default.FontSize is a static default read when a TextObj is created. It
                // is switched before each constructor so position labels get size 15 and SFA
                // labels size 10.
                TextObj.Default.FontSize = 15;
                txtPosition[i] = new TextObj(text[i], mechanismPoints[i].X, mechanismPoints[i].Y);
                TextObj.Default.FontSize = 10;
                txtPositionSFA[i] = new TextObj(text[i], mechanismPoints[i].X, mechanismPoints[i].Y);

            }

            // The three segments are crank B→A, slot C→B and yoke D→C.
            List<LineSegment> lineSegment = new List<LineSegment>();
            lineSegment.Add(new LineSegment(vectorB, vectorA));
            lineSegment.Add(new LineSegment(vectorC, vectorB));
            lineSegment.Add(new LineSegment(vectorD, vectorC));

            bool clrPane = true;
            Position = new Graph(lineSegment, zgPosition, txtPosition, clrPane);
            // The SFAGraph is built only for its drawing on zgSFA. The object itself is not kept.
            SFAGraph positonSFA = new SFAGraph(lineSegment, zgSFA, txtPositionSFA, clearPane);
            clearPane = false;
        }
        public void UpdateDiagrams()
        {
            
            // Velocity runs first, so the acceleration labels inherit its font size of 20, since
            // CalculateAccelerationVectors never sets one.
            CalculateVelocityVectors();
            CalculateAccelerationVectors();
        }

        public void CalculateVelocityVectors()
        {
            // A and D share the pole of the polygon, so a and d are labelled together at the
            // origin.
            vectorA = new Vector(0, 0);
            vectorD = new Vector(0, 0);
            // B's velocity is length1·omega along the crank direction turned by 270°, which gives
            // length1·omega·(sin th1, −cos th1). With the defaults, −220·(0.866, −0.5) = (−190.53,
            // 110), a magnitude of 220.
            vectorB = new Vector(length1 * omega * Math.Cos(1.5*pi + th1), length1 * omega * Math.Sin(1.5*pi + th1));
            
            vectorN1 = new Vector(1, 0);
            vectorN2 = new Vector(0, 1);

            // c is where a line through the pole with vector (1,0) meets a line through b with
            // vector (0,1), as Line.Intersection computes it.
            Line line1 = new Line(vectorA, vectorN1);
            Line line2 = new Line(vectorB, vectorN2);

            vectorC = Line.Intersection(line1, line2);

            LineSegment LineBA = new LineSegment(vectorB, vectorA);
            LineSegment LineCB = new LineSegment(vectorC, vectorB);
            LineSegment LineCA = new LineSegment(vectorC, vectorA);

            // The lengths of c–b and c–a are stored for the caller. They are the slot velocity and
            // the yoke velocity respectively.
            velSliderA = LineCB.length;
            velSliderB = LineCA.length;

            lineSeg = new List<LineSegment>();
            lineSeg.Add(LineBA);
            lineSeg.Add(LineCB);
            lineSeg.Add(LineCA);

            List<Vector> mechanismPoints = new List<Vector>();
            mechanismPoints.Add(vectorA);
            mechanismPoints.Add(vectorB);
            mechanismPoints.Add(vectorC);

            string[] text = { "a,d", "b", "c" };

            // Labels go at the polygon points a/d, b and c, in the same order as mechanismPoints.
            for (i = 0; i < mechanismPoints.Count; i++)
            {
                TextObj.Default.FontSize = 20;
                txtVel[i] = new TextObj(text[i], mechanismPoints[i].X, mechanismPoints[i].Y);
            }

            bool clrPane = false;
            Velocity = new Graph(lineSeg, zgVelocity, txtVel, clrPane);

            arrow1 = new List<Arrow>();
            arrow1.Add(new Arrow(vectorA, vectorB, LineBA.length, th1));
            arrow1.Add(new Arrow(vectorC, vectorB, LineCB.length, pi));
            arrow1.Add(new Arrow(vectorD, vectorC, LineCA.length, 0.5 * pi));

            // This local variable hides the clearPane field, so the field is left unchanged.
            bool clearPane = true;
            Arrow = new Graph(arrow1, zgVelocity, clearPane);

          

        }
        public void CalculateAccelerationVectors()
        {
            vectorA = new Vector(0, 0);
            vectorD = new Vector(0, 0);
            // The normal component is omega²·length1, pointing from B toward A (angle π+th1). With
            // the defaults, 1210·(−0.5, −0.866) = (−605, −1047.9).
            vector_B = new Vector(omega * omega * length1 * Math.Cos(pi + th1), omega * omega * length1 * Math.Sin(pi + th1));
            // Adding the tangential part length1·alpha at angle 3π/2+th1 gives (−34.64, 20) with
            // the defaults, so b = (−639.64, −1027.9).
            vectorB = new Vector(vector_B.X + length1 * alpha * Math.Cos(3 * pi / 2 + th1), vector_B.Y + length1 * alpha * Math.Sin(3 * pi / 2 + th1));

            vectorN1 = new Vector(1, 0);
            vectorN2 = new Vector(0, 1);

            Line line1 = new Line(vectorB, vectorN2);
            Line line2 = new Line(vectorA, vectorN1);

            // c is found the same way as in the velocity polygon, with the two lines passed in the
            // opposite order.
            vectorC = Line.Intersection(line2, line1);


            LineSegment LineQ1 = new LineSegment(vectorB, vector_B);
            LineSegment LineQ2 = new LineSegment(vector_B, vectorA);
            LineSegment LineBA = new LineSegment(vectorB, vectorA);
            // LineA and LineB each start and end at one point, so each has zero length.
            LineSegment LineA = new LineSegment(vectorA, vectorA);
            LineSegment LineB = new LineSegment(vectorB, vectorB);

            LineSegment LineCB = new LineSegment(vectorC, vectorB);
            LineSegment LineCA = new LineSegment(vectorC, vectorA);


            // Slot and yoke accelerations are the lengths of c–b and c–a, as in the velocity case.
            accelSliderA = LineCB.length;
            accelSliderB = LineCA.length;

            lineSeg1 = new List<LineSegment>();
            lineSeg1.Add(LineBA);
            lineSeg1.Add(LineCB);
            lineSeg1.Add(LineCA); 

            lineSeg2 = new List<LineSegment>();
            lineSeg2.Add(LineQ2);
            lineSeg2.Add(LineQ1);
            lineSeg2.Add(LineBA);
            lineSeg2.Add(LineA);
            lineSeg2.Add(LineB);
            lineSeg2.Add(LineCB);
            lineSeg2.Add(LineA);
            lineSeg2.Add(LineB);
            lineSeg2.Add(LineCA);

            List<LineSegment> AccelComponents = new List<LineSegment>();
            AccelComponents.Add(LineQ2);
            AccelComponents.Add(LineQ1);
            AccelComponents.Add(LineA);
            AccelComponents.Add(LineB);

            List<Vector> mechanismPoints = new List<Vector>();
            mechanismPoints.Add(vectorA);
            mechanismPoints.Add(vector_B);
            mechanismPoints.Add(vectorB);
            mechanismPoints.Add(vectorC);

            string[] text = { "a,d", "b'", "b", "c" };

            for (i = 0; i < mechanismPoints.Count; i++)
            {
                // No font size is set here, so these labels use whatever TextObj.Default.FontSize
                // was last set to.
                txtAccel[i] = new TextObj(text[i], mechanismPoints[i].X, mechanismPoints[i].Y);
            }

            // The polygon sides and the component segments are drawn together by this Graph
            // constructor.
            Acceleration = new Graph(lineSeg1, AccelComponents, zgAccel, txtAccel);

            arrow2 = new List<Arrow>();
            arrow2.Add(new Arrow(vectorA, vector_B, LineQ2.length, 3*pi/2 + th1));
            arrow2.Add(new Arrow(vector_B, vectorB, LineQ1.length, th1));

            // comp is the angle between the total acceleration and its normal part:
            // atan(|alpha|/omega²) = atan(1/30.25) ≈ 0.033 rad with the defaults. If LineQ2.length
            // is 0, a nonzero LineQ1 gives Atan(+∞) = π/2, and 0/0 gives NaN.
            double comp = Math.Atan(LineQ1.length / LineQ2.length);
            // The sign of alpha decides which side of the normal direction the tangential part
            // tips the total arrow.
            if(alpha >= 0)
                arrow2.Add(new Arrow(vectorA, vectorB, LineBA.length, pi / 2 + th1 + comp));
            else
                arrow2.Add(new Arrow(vectorA, vectorB, LineBA.length, pi / 2 + th1 - comp));
            arrow2.Add(new Arrow(vectorA, vectorA, LineA.length, 0));
            arrow2.Add(new Arrow(vectorB, vectorB, LineB.length, th1));
            arrow2.Add(new Arrow(vectorB, vectorC, LineCB.length, 0));
            arrow2.Add(new Arrow(vectorA, vectorA, LineA.length, 0));
            arrow2.Add(new Arrow(vectorB, vectorB, LineB.length, th1));
            arrow2.Add(new Arrow(vectorA, vectorC, LineCA.length, 0.5 * pi));



            bool clearPane = false;
            Arrow = new Graph(arrow2, zgAccel, clearPane);
        }
        /// <summary>
        /// Draws the three applied forces. Each arrow runs to its point of action from a tail
        /// 0.3·length1 behind it, opposite its direction angle. With length1 40, every arrow is 12
        /// units long whatever force1 to force3 are. F1 acts on the crank distance1 from A, F2 at B
        /// and F3 at D. Then it builds the crank's and the yoke's free-body diagrams and the force
        /// triangles of F2 and F3.
        /// </summary>
        public void CalculateSFAVectors()
        {
            // Colours are set here because the array holds only empty entries until SetColors
            // first runs.
            SetColors();

            // This segment runs from A to B. Its length is passed to each StaticForceVectors
            // constructor below.
            LineSegment LineBA = new LineSegment(vectorA, vectorB);

            // E lies distance1 along the crank from A: (7.5, 12.99) with the defaults. With fth1 =
            // 120°, its tail is 12 units back at angle 300°, at (13.5, 2.60).
            vectorE = new Vector(distance1 * Math.Cos(th1), distance1 * Math.Sin(th1));
            vector_E = new Vector(vectorE.X + length1 * 0.3 * Math.Cos(pi + fth1), vectorE.Y + length1 * 0.3 * Math.Sin(pi + fth1));
            vectorF = new Vector(vectorB.X + length1 * 0.30 * Math.Cos(pi + fth2), vectorB.Y + length1 * 0.3 * Math.Sin(pi + fth2));
            vectorG = new Vector(vectorD.X + length1 * 0.3 * Math.Cos(pi + fth3), vectorD.Y + length1 * 0.3 * Math.Sin(pi + fth3));

            LineSegment LineD = new LineSegment(vector_E, vectorE);
            LineSegment LineE = new LineSegment(vectorF, vectorB);
            LineSegment LineF = new LineSegment(vectorG, vectorD);


            string[] text = { "F1", "F2", "F3" };

            List<LineSegment> SFALine = new List<LineSegment>();
            SFALine.Add(LineD);
            SFALine.Add(LineE);
            SFALine.Add(LineF);

            txtForce = new TextObj[SFALine.Count];
            // Each force label sits at its segment's Point1, which is the arrow tail.
            for (i = 0; i < SFALine.Count; i++)
            {
                TextObj.Default.FontSize = 10;
                txtForce[i] = new TextObj(text[i], SFALine[i].Point1.X, SFALine[i].Point1.Y);
            }

            List<Arrow> SFAarr = new List<Arrow>();
            // This Arrow overload takes no length, only the start, the end and an angle of 0.5π
            // plus the force angle.
            SFAarr.Add(new Arrow(vector_E, vectorE, 0.5 * pi + fth1));
            SFAarr.Add(new Arrow(vectorF,vectorB, 0.5*pi + fth2));
            SFAarr.Add(new Arrow(vectorG, vectorD, 0.5 * pi + fth3));

            SFAGraph positonSFA = new SFAGraph(SFALine, zgSFA, txtForce, false);
           
            SFAGraph arrows = new SFAGraph(SFAarr, zgSFA);

            //Common points
            List<Vector> commonV = new List<Vector>();
            commonV.Add(vectorA);
            commonV.Add(vectorB);
            commonV.Add(vectorC);
            commonV.Add(vectorD);

            //Link 2, the crank, with F1 at E
            FBDLink[0] = new StaticForceVectors(vectorA, vectorB, vectorE, fth1, commonV, LineBA.Length);
            // commonV is refilled after each construction, so each StaticForceVectors receives the
            // points of the one built just before it.
            commonV.Clear();
            foreach (Vector element in FBDLink[0].FBDVectors)
                commonV.Add(element);

            // F2 at B and F3 at D act on the yoke (link 4). Each is balanced by the ground, normal
            // to the horizontal guide (pi/2), and by the block in the slot, normal to the vertical
            // slot (0): side point3 to point1 of each triangle is the block's push on the yoke.
            Triangle1 = new StaticForceVectors(0, 0, 0, force2, fth2, vectorB, vectorB, commonV, LineBA.Length);
            commonV.Clear();
            commonV.Add(Triangle1.Point1);
            commonV.Add(Triangle1.Point2);
            commonV.Add(Triangle1.Point3);
            Triangle2 = new StaticForceVectors(0, 0, 0, force3, fth3, vectorD, vectorD, commonV, LineBA.Length);
            commonV.Clear();
            commonV.Add(Triangle2.Point1);
            commonV.Add(Triangle2.Point2);
            commonV.Add(Triangle2.Point3);

            //Link 4, the yoke: guide reactions at C and D, block forces at B
            FBDLink[1] = new StaticForceVectors(vectorC, vectorD, vectorB, 0, 0.5 * pi, commonV, LineBA.Length);

            // Labels are taken in order across both links. The first link uses as many labels as
            // it has FBDVectors, and the second continues from there. A link with more than 8
            // vectors, or more than 12 in total, would index past these arrays.
            string[] forceletters = { "F12", "A", "E", "F1", "B",
                                      "F14", "C", "D", "F14", "F34", "B", "F34" };
            TextObj[,] FBDtxt = new TextObj[2, 8];
            int k = 0;
            for (i = 0; i < FBDLink.Length; i++)
            {
                for (int j = 0; j < FBDLink[i].FBDVectors.Count; j++)
                {
                    TextObj.Default.FontSize = 10;
                    FBDtxt[i, j] = new TextObj(forceletters[k], FBDLink[i].FBDVectors[j].X, FBDLink[i].FBDVectors[j].Y);
                    k++;
                }
            }
            // Each link's lines and arrows are drawn in that link's colour: blue for the crank and
            // red for the yoke.
            for (i = 0; i < FBDLink.Length; i++)
            {
                SFAGraph FBDGraph = new SFAGraph(FBDLink[i].FBDLineSegment, zgSFA, color[i], FBDtxt, i, FBDLink[i].FBDVectors.Count);
                SFAGraph FBDArrow = new SFAGraph(FBDLink[i].FBDArrows, zgSFA, color[i]);
            }
        }

        /// <summary>
        /// Draws the force triangles of F2 and F3 and sums the moments about A of the forces on
        /// the crank: F1 at E and, at B, the block's push, which is the reverse of the slot force
        /// on the yoke. Needs CalculateSFAVectors first, which builds Triangle1, Triangle2 and
        /// FBDLink.
        /// </summary>
        public void UpdateSFADiagrams()
        {
            // The same colour array is reused so the triangles match the diagrams: red for F2 and
            // green for F3.
            SetColors();
            List<StaticForceVectors> triangles = new List<StaticForceVectors>();
            triangles.Add(Triangle1);
            triangles.Add(Triangle2);
            string[] txt = { "F2", "F14", "F34", "F3", "F14", "F34" };
            int j = 0;
            for (i = 0; i < triangles.Count; i++)
            {
                TextObj.Default.FontSize = 10;
                // Each side's label is placed at its midpoint. The same three-element array is
                // refilled for the second triangle.
                SFAtxtPosition[0] = new TextObj(txt[j], (triangles[i].Point1.X + triangles[i].Point2.X) * 0.5, (triangles[i].Point1.Y + triangles[i].Point2.Y) * 0.5);
                SFAtxtPosition[1] = new TextObj(txt[j + 1], (triangles[i].Point2.X + triangles[i].Point3.X) * 0.5, (triangles[i].Point2.Y + triangles[i].Point3.Y) * 0.5);
                SFAtxtPosition[2] = new TextObj(txt[j + 2], (triangles[i].Point3.X + triangles[i].Point1.X) * 0.5, (triangles[i].Point3.Y + triangles[i].Point1.Y) * 0.5);
                // color[i + 1] skips blue, which is kept for the crank's free-body diagram.
                SFAGraph Force = new SFAGraph(zgSFA, triangles[i], color[i + 1], SFAtxtPosition);
                SFAGraph ForceArrow = new SFAGraph(triangles[i].FBDArrows, zgSFA, color[i + 1]);
                j = j + 3;
            }
            // Moment of F1 about A; counter-clockwise is positive.
            double torque1 = force1 * distance1 * Math.Sin(fth1 - th1);
            // The block pushes the crank pin with point3 - point1 of each triangle (horizontal).
            double push = (Triangle1.Point3.X - Triangle1.Point1.X) + (Triangle2.Point3.X - Triangle2.Point1.X);
            // This is the z-component of r×F with r = B = length1·(cos th1, sin th1) and F =
            // (push, 0), giving −B.y·push. With the defaults, torque1 is 55·15·sin 60° ≈ 714.5.
            double torque2 = -length1 * Math.Sin(th1) * push;
            // torque stores the sum of both moments as it is, without a sign change.
            torque = torque1 + torque2;
        }

        private void SetColors()
        {
            color[0] = Color.Blue;
            color[1] = Color.Red;
            color[2] = Color.Green;
        }

    }
}
