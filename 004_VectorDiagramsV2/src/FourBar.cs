/*
 * Models a planar four-bar linkage and draws its position, velocity, acceleration, static-force
 * and instant-center diagrams on ZedGraph controls passed to the constructor. UpdateMechanism
 * solves the loop-closure quadratic for the output and coupler angles from the input angle th2,
 * picks the open or cross branch and calls CalculatePositionVectors. UpdateDiagrams then builds
 * the velocity polygon and, from its omega3 and omega4, the acceleration polygon.
 * CalculateSFAVectors places the applied forces and free-body diagrams, and UpdateSFADiagrams
 * reads the force triangles it stored to sum the crank torque. The IC methods intersect lines
 * drawn through link endpoints and plot them. These methods share the vectorA to vectorD fields
 * and the loop counter i, so whichever method ran last decides what those points mean, and calls
 * have to follow these orders.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using ZedGraph;

namespace VectorDiagramsV2
{
    public class FourBar
    {
        #region Definitions
        #region Mechanism info variables
        /// <summary>
        /// Length4 is the ground link, since the position methods put D at (length4, 0). Length1 is
        /// the input crank turned to Th2 about A, Length2 runs from B to C at Th3, and Length3 runs
        /// from D to C at Th4. The setters only store the value, so UpdateMechanism has to be
        /// called before anything is redrawn.
        /// </summary>
        public  double       Length1         { get { return length1;          } set { length1 = value;              } }
        /// <summary>
        /// Holds 1 for open or 2 for cross. UpdateMechanism writes it only after applying a branch,
        /// so it keeps its old value when the linkage cannot close.
        /// </summary>
        public  int          IsOrientation   { get { return isOrientation;    } set { isOrientation = value;        } }
        public  double       Length2         { get { return length2;          } set { length2 = value;              } }
        public  double       Length3         { get { return length3;          } set { length3 = value;              } }
        public  double       Length4         { get { return length4;          } set { length4 = value;              } }
        /// <summary>
        /// Input crank angle in radians, measured from the positive x axis at A. The constructor
        /// starts it at pi/3.
        /// </summary>
        public  double       Th2             { get { return th2;              } set { th2 = value;                  } }
        /// <summary>
        /// Input angular velocity of the crank. Its sign sets which way the velocity of B points,
        /// because CalculateVelocityVectors multiplies it into both components.
        /// </summary>
        public  double       Omega2          { get { return omega2;           } set { omega2 = value;               } }
        public  double       Th3             { get { return th3;              } set { th3 = value;                  } }
        public  double       Th4             { get { return th4;              } set { th4 = value;                  } }
        /// <summary>
        /// CalculateVelocityVectors stores these as polygon side lengths divided by link lengths,
        /// so they are never negative and carry no sense of rotation.
        /// </summary>
        public  double       Omega3          { get { return omega3;           } set { omega3 = value;               } }
        public  double       Omega4          { get { return omega4;           } set { omega4 = value;               } }
        /// <summary>
        /// Input angular acceleration of the crank. Alpha3 and Alpha4 are magnitudes from
        /// CalculateAccelerationVectors and are likewise never negative.
        /// </summary>
        public  double       Alpha           { get { return alpha;            } set { alpha = value;                } }
        public  double       Alpha3          { get { return alpha3;           } set { alpha3 = value;               } }
        public  double       Alpha4          { get { return alpha4;           } set { alpha4 = value;               } }
        #endregion 
        #region others
        /// <summary>
        /// Velocity-diagram segments ab, bc and dc, replaced on each CalculateVelocityVectors call.
        /// LineSeg1 and LineSeg2 hold the acceleration-diagram segments.
        /// </summary>
        public  List<LineSegment> LineSeg    { get { return lineSeg;          } set { lineSeg = value;              } }
        public  List<LineSegment> LineSeg1   { get { return lineSeg1;         } set { lineSeg1 = value;             } }
        public  List<LineSegment> LineSeg2   { get { return lineSeg2;         } set { lineSeg2 = value;             } }
        /// <summary>
        /// Arrow1 keeps the three velocity arrows and Arrow2 the nine acceleration arrows from the
        /// latest diagram run.
        /// </summary>
        public  List<Arrow>       Arrow1     { get { return arrow1;           } set { arrow1 = value;               } }
        public  List<Arrow>       Arrow2     { get { return arrow2;           } set { arrow2 = value;               } }
        /// <summary>
        /// Set false when the quadratic has no real root, or when the computed C misses length3 by
        /// 0.5 or more. Position, velocity label and arrow drawing only happen while it is true.
        /// </summary>
        public  bool              IsMechanism{ get { return isMechanism;      } set { isMechanism = value;          } }
        /// <summary>
        /// True when the shortest plus the longest link does not exceed the sum of the other two,
        /// as computed in CheckGrashof.
        /// </summary>
        public  bool              Grashof    { get { return grashof;          } set { grashof = value;              } }       
        public  bool              CheckOrientation { get { return checkOrientation; } set { checkOrientation = value;} }
        public  double            Force1     { get { return force1;           } set { force1 = value;               } }
        public  double            Force2     { get { return force2;           } set { force2 = value;               } }
        public  double            Force3     { get { return force3;           } set { force3 = value;               } }
        /// <summary>
        /// Sum of torque1, torque2 and torque3, filled in by UpdateSFADiagrams.
        /// </summary>
        public  double            Torque     { get { return torque;           } set { torque = value;               } }
        #endregion
       /// <summary>
       /// Orientation only carries the constructor's starting branch into UpdateMechanism.
       /// isOrientation records the branch last applied.
       /// </summary>
       int isOrientation, Orientation;//1=Open, 2=Cross
       bool grashof, checkOrientation;
       /// <summary>
       /// Shared loop counter used by several methods instead of a local. None of them may be
       /// called from inside another's loop over i.
       /// </summary>
       int i = 0;
       /// <summary>
       /// Result of CheckConsecutive: 1 when linknum1 and linknum2 are adjacent, else 0.
       /// </summary>
       public int CheckConsec;
       bool isMechanism = true;
       /// <summary>
       /// Set true by UpdateMechanism when a distinct second root exists. Nothing shown here sets
       /// it back to false.
       /// </summary>
       public  bool configuration = false;

        //List of vectors for position, velocity and acceleration and for displaying lines
        private List<Vector> listPos, listVel, listAccel;

        //Length of mechanism links
        double length1, length2, length3, length4, K, A, B, C,
            check2, Root1, Root2, th1, th2IC, th2, _th3 = 0, th3 = 0, _th4 = 0, th4 = 0,
            pi = Math.PI, th4_, th3_;

        //Angular velocities and accelerations
        double omega2, omega3, omega4, alpha, alpha3, alpha4;
        /// <summary>
        /// fth1 to fth3 are the directions of the three applied forces. distance1 to distance3 are
        /// their offsets along the crank from the origin, along the coupler from B and along the
        /// output from D. VelBC, VelCD, AccelBC and AccelCD are side lengths of the velocity and
        /// acceleration polygons.
        /// </summary>
        public  double fth1, fth2, fth3, distance1, distance2, distance3, VelBC, VelCD, AccelBC, AccelCD;

        //force and torque
        double force1, force2, force3, torque;

        //Text to show vector letter in position diagram
        TextObj[] txtPosition = new TextObj[5], txtPositionSFA = new TextObj[5],
                    txtForce = new TextObj[3];
        /// <summary>
        /// txtVel gets three labels and txtAccel six, matching the point lists built in the
        /// velocity and acceleration methods.
        /// </summary>
        public  TextObj[] txtVel = new TextObj[3], txtAccel = new TextObj[6];
        TextObj[] SFAtxtPosition = new TextObj[9];

        //The x and y components of position, velocity, acceleration, etc vectors 
        Vector vectorA, vector_A, vectorA_A, vectorE, vectorF, vectorG, vector_E, vector_F, vector_G,
                vectorB, vector_B, vectorB_B, vector_AB, vectorC, vector_C,
                vectorD, vectorD_C, vectorAB, vectorDC, vectorBC, vectorN1, vectorN2;

        //Graphs for the diagrams
        Graph Position, Velocity, Arrow, Acceleration;

        //Display lines for velocity and acceleration diagrams
        List<LineSegment> lineSeg, lineSeg1, lineSeg2;

        //Arrows in the velocity and acceleration diagrams
        List<Arrow> arrow1, arrow2;

        //Static Force Analysis
        SFAGraph PositionSFA;
        /// <summary>
        /// One free-body-diagram entry per moving link, filled in order by CalculateSFAVectors,
        /// because link 2's triangle starts from link 1's free-body points.
        /// </summary>
        StaticForceVectors[] FBDLink =new StaticForceVectors [3];
         /// <summary>
         /// Colours indexed by link. SetColors fills them at the start of each force-drawing
         /// method.
         /// </summary>
         Color[] color = new Color [3];
        public Vector vectorA1, vectorB1;
        StaticForceVectors Triangle2, Triangle3;
        public  double torque1, torque2, torque3;
       public  bool clearPane = false;
        /// <summary>
        /// The six ZedGraph controls are the drawing targets. Each diagram method writes into one
        /// or more of them.
        /// </summary>
        public ZedGraphControl zgVelocity, zgPosition, zgAccel, zgSFA, zgIC, zgICpolygon;//zedgraph control from the Form
        /// <summary>
        /// linknum1, linknum2, polygon, link1, link2 and label are inputs the caller sets before
        /// UpdateIC.
        /// </summary>
        public  int linknum1, linknum2,polygon;
        public LineSegment lineseg1, lineseg2, lineseg3, lineseg4, link1, link2;
        public  PointPair one, two;
        public Vector vectorAIC, vectorBIC, vectorIC;
        public Line line1, line2;
        /// <summary>
        /// Segments from an IC back to the farther endpoints. CompIC and CompIC2 write lineA_IC and
        /// lineB_IC, and FourBarICplay copies them into the numbered pairs after each call.
        /// </summary>
        public LineSegment lineA_IC, lineB_IC, lineA_IC1, lineB_IC1, lineA_IC2, lineB_IC2, lineA_IC3,
            lineB_IC3, lineA_IC4, lineB_IC4, lineA_IC5, lineB_IC5, lineA_IC6, lineB_IC6;
        public PointPairList set;
        public  PointPair pointA, pointB, IC, IC1, IC2, IC3, IC4;
        public Sort ICsort, ICsort1;
        ICbetTwoLinks icbettwolinks;
        ICanimation icanimation;
        public  string label;
        #endregion
        #region Constructor
        /// <summary>
        /// Starts from a fixed sample linkage (lengths 25, 70, 50, 65, crank at pi/3, omega2 -10.5,
        /// alpha -26) in the cross branch and draws its position diagram at once, so every control
        /// has to be usable by then. Any exception from that first UpdateMechanism call is replaced
        /// by an ApplicationException telling the user to restart, and the original exception is
        /// not attached to it.
        /// </summary>
        public FourBar(ZedGraphControl _zgPosition, ZedGraphControl _zgVelocity, ZedGraphControl _zgAccel,
            ZedGraphControl _zgSFA, ZedGraphControl _zgIC, ZedGraphControl _zgICpolygon)//Constructor
        {
            length1 = 25;
            length2 = 70;
            length3 = 50;
            length4 = 65;
            th2 = pi / 3;
            omega2 = -10.5;
            alpha = -26;
            Orientation = 2;
            //zedgraph controls
            zgVelocity = _zgVelocity;
            zgAccel = _zgAccel;
            zgPosition = _zgPosition;
            zgSFA = _zgSFA;
            zgIC = _zgIC;
            zgICpolygon = _zgICpolygon;
            fth1 = pi / 4;
            fth2 = pi / 4;
            fth3 = pi / 4;
            force1 = 50;
            force2 = 50;
            force3 = 50;
            distance1 = 12;
            distance2 = 40;
            distance3 = 20;
            try
            {
                UpdateMechanism(Orientation);//call the function updateMechanism
            }
            catch
            {
                // Only this constructor call is wrapped. Later UpdateMechanism calls from outside
                // let their exceptions through unchanged.
                throw (new ApplicationException("Something went wrong! Its better to close and open again"));
            }
        }
        #endregion    
        #region Public functions
        /// <summary>
        /// Applies one label style: no border, optional background fill, clipping to the chart
        /// rectangle, anti-aliasing, alignment, bold and point size. Callers pass fill false for
        /// position and free-body letters, and true for velocity, acceleration and force letters.
        /// </summary>
        void FormatAnnotations(TextObj annotation, float fontSize, bool isBold = true, bool isFilled = true,
            AlignH alignH = AlignH.Center, AlignV alignV = AlignV.Center)//format the letter of the vector and others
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
        /// Solves A t^2 + B t + C = 0 for t = tan(th4/2), so each real root gives one way the
        /// coupler and output can close the loop. Root1 gives the open branch (th3_, th4_) and
        /// Root2 the cross branch (_th3, _th4), and _IsOrientation picks which pair is copied into
        /// th3 and th4. A negative discriminant marks the linkage as unable to reach this crank
        /// angle and leaves th3 and th4 unchanged.
        /// </summary>
        public void UpdateMechanism(int _IsOrientation)//Update the configuration of the mechanism
        {
             // Grashof is refreshed on every call, even when no solution is found.
             CheckGrashof();
             //Calculation of theta3 corresponding to theta2
                K = ((Math.Pow(length1, 2) - Math.Pow(length2, 2) + Math.Pow(length3, 2) + Math.Pow(length4, 2))) * 0.5;
                // At th2 = pi/3: A = 1225 - 25 * 15 * 0.5 - 50 * 65 = -2212.5.
                A = K - ((length1) * (length4 - length3) * Math.Cos(th2)) - (length3 * length4);
                // At th2 = pi/3: B = -2 * 25 * 50 * 0.866 ≈ -2165.06.
                B = -2 * (length1) * length3 * Math.Sin(th2);
                // At th2 = pi/3: C = 1225 - 25 * 115 * 0.5 + 3250 = 3037.5.
                C = K - (length1 * (length4 + length3) * Math.Cos(th2)) + (length3 * length4);
                // Discriminant of the quadratic. The example gives 4687500 + 26881875 = 31569375,
                // with a square root of about 5618.66.
                check2 = Math.Pow(B, 2) - 4 * A * C;
             // For a parallelogram (crank equal to output, coupler equal to ground) the quadratic
             // is skipped. The coupler is laid parallel to the ground and the output parallel to
             // the crank, so DC equals AB and the closure check passes. This path also computes
             // velocities and does not change isOrientation.
             if (length1 == length3 && length2 == length4)
             {
                 th3 = 0;
                 th4 = th2;
                 CalculatePositionVectors();
                 CalculateVelocityVectors();
            }
            else
            {
            // A negative discriminant means there is no real t, so the links cannot close at this
            // crank angle.
            if (check2 >= 0)
            {
                isMechanism = true;
                // Repeats the outer test, so this block always runs whenever the outer one does.
                if (check2 >= 0)
                {
                    
                // Root1 is computed before A is tested, and when A is zero its value goes unused.
                // Example: (2165.06 + 5618.66) / 2 / -2212.5 ≈ -1.759.
                Root1 = (-B + Math.Sqrt(Math.Pow(B, 2) - 4 * A * C)) * 0.5 / A;

                if (A != 0)
                {
                    // 2*atan of a non-negative root lies in [0, pi), while a negative root is
                    // shifted by 2*pi into (pi, 2*pi), so th4 always ends up in [0, 2*pi).
                    // Example: Root1 ≈ -1.759 gives th4_ ≈ 2*pi - 2.108 ≈ 4.175 rad.
                    if (Root1 >= 0)
                    {
                        th4_ = 2 * Math.Atan(Root1);
                        // Atan2 keeps the quadrant of C - B. Negative results are moved into
                        // [0, 2*pi) by adding 2*pi.
                        th3_ = Math.Atan2(length3 * Math.Sin(th4_) - length1 * Math.Sin(th2), length4 + length3 * Math.Cos(th4_) - length1 * Math.Cos(th2));
                        if (th3_ < 0)
                            th3_ = 2 * pi + th3_;
                    }
                    else
                    {
                        th4_ = 2 * pi + 2 * Math.Atan(Root1);
                        th3_ = Math.Atan2(length3 * Math.Sin(th4_) - length1 * Math.Sin(th2), length4 + length3 * Math.Cos(th4_) - length1 * Math.Cos(th2));
                        if (th3_ < 0)
                            th3_ = 2 * pi + th3_;
                    }
                }
                else
                {
                    // With A equal to zero the quadratic becomes linear, and this branch uses a
                    // fixed 1.5*pi instead of a root.
                    th4_ = 1.5 * pi;
                    th3_ = Math.Atan2(length3 * Math.Sin(th4_) - length1 * Math.Sin(th2), length4 + length3 * Math.Cos(th4_) - length1 * Math.Cos(th2));
                    if (th3_ < 0)
                        th3_ = 2 * pi + th3_;
                }
            }
        // Only a strictly positive discriminant updates _th3 and _th4. At exactly zero they keep
        // the values from the last call that reached here (0 before any such call).
        if (check2 > 0)
        {
            configuration = true;
            // Example: (2165.06 - 5618.66) / 2 / -2212.5 ≈ 0.7805, so _th4 ≈ 2*atan(0.7805) ≈
            // 1.326 rad and _th3 ≈ 0.393 rad. C then lands near (77.2, 48.5), 70 from B and 50
            // from D.
            Root2 = (-B - Math.Sqrt(Math.Pow(B, 2) - 4 * A * C)) * 0.5 / A;//Calulate the tangent of th4/2

            if (A != 0)
            {
                //check if it is negative, positive or zero
                if (Root2 >= 0)
                {
                    _th4 = 2 * Math.Atan(Root2);
                    _th3 = Math.Atan2(length3 * Math.Sin(_th4) - length1 * Math.Sin(th2), length4 + length3 * Math.Cos(_th4) - length1 * Math.Cos(th2));
                    if (_th3 < 0)
                        _th3 = 2 * pi + _th3;
                }
                else
                {
                    _th4 = 2 * pi + 2 * Math.Atan(Root2);
                    _th3 = Math.Atan2(length3 * Math.Sin(_th4) - length1 * Math.Sin(th2), length4 + length3 * Math.Cos(_th4) - length1 * Math.Cos(th2));
                    if (_th3 < 0)
                        _th3 = 2 * pi + _th3;
                }
            }
            else
            {
                // The A-equal-to-zero case of the second branch uses a fixed pi/2.
                _th4 = pi / 2;
                _th3 = Math.Atan2(length3 * Math.Sin(_th4) - length1 * Math.Sin(th2), length4 + length3 * Math.Cos(_th4) - length1 * Math.Cos(th2));
                if (_th3 < 0)
                    _th3 = 2 * pi + _th3;
            }
        }                
                // Neither branch computes velocities.
                if (_IsOrientation == 2)//Mechanism is cross orientation
                {
                    th3 = _th3;
                    th4 = _th4;
                    CalculatePositionVectors();
                    isOrientation = 2;
                }
                // Any other value of _IsOrientation leaves th3, th4 and the diagram untouched.
                if (_IsOrientation == 1)//Mechanism is open orientation
                {
                    th3 = th3_;
                    th4 = th4_;
                    CalculatePositionVectors();
                    isOrientation = 1;
                }

             }
            else
                isMechanism = false;
            }
         }//end of updMech
        /// <summary>
        /// Rebuilds joint coordinates from th2 and th3 alone (A at the origin, D on the x axis, C
        /// reached through B), then uses the length of DC as a closure check instead of th4. The
        /// position and static-force base diagrams are drawn only when that check passes. It
        /// overwrites the shared vectorA to vectorD, vectorAB, vectorBC and vectorDC fields.
        /// </summary>
        public void CalculatePositionVectors()
        {
            //Calculate the x and y components of each vector
            vectorA = new Vector(0, 0);
            vectorD = new Vector(length4, 0);
            vectorB = new Vector(length1 * Math.Cos(th2), length1 * Math.Sin(th2));
            vectorBC = new Vector(length2 * Math.Cos(th3), length2 * Math.Sin(th3));

            vectorAB = vectorB - vectorA;
            vectorC = vectorAB + vectorBC;
            vectorDC = vectorC - vectorD;

            // Closure tolerance of ±0.5 length units, with both ends excluded. With length3 = 50,
            // a DC length of 49.6 passes and 50.5 fails.
            if (vectorDC.magnitude() < Length3 + 0.5 && vectorDC.magnitude() > Length3 - 0.5)
            {
                isMechanism = true;
                checkOrientation = true;
            }
            else
                isMechanism = false;

            //Lines in the position diagram
            List<LineSegment> pos_lines = new List<LineSegment>();
            // Segment order is AB, BC, CD, DA, and both graphs receive this same list.
            pos_lines.Add(new LineSegment(vectorB, vectorA));
            pos_lines.Add(new LineSegment(vectorC, vectorB));
            pos_lines.Add(new LineSegment(vectorC, vectorD));
            pos_lines.Add(new LineSegment(vectorD, vectorA));

            //Global list of vectors, used for positioning the letter (A, B, C, D) next to the point
            listPos = new List<Vector>();
            // The order A, B, C, D must match the letters array below.
            listPos.Add(vectorA);
            listPos.Add(vectorB);
            listPos.Add(vectorC);
            listPos.Add(vectorD);

            string[] letters = new string[] { "A", "B", "C", "D" };

            //Letters in the position diagram
            for (i = 0; i < listPos.Count; i++)
            {
                // Each label sits at its joint's coordinates, aligned left and top, so the text
                // hangs below and to the right of the joint.
                txtPosition[i] = new TextObj(letters[i], listPos[i].X, listPos[i].Y);
                FormatAnnotations(txtPosition[i], 20, true, false, AlignH.Left, AlignV.Top);
            }
            // The static-force pane gets its own 10-point TextObj instances, so the two charts
            // share no labels.
            for (i = 0; i < listPos.Count; i++)
            {
                txtPositionSFA[i] = new TextObj(letters[i], listPos[i].X, listPos[i].Y);
                FormatAnnotations(txtPositionSFA[i], 10f, true, false, AlignH.Left, AlignV.Top);
            }
            if (isMechanism)
            {
                bool isLineVisible = true;
                // The new Graph and SFAGraph objects are kept only in the Position and PositionSFA
                // fields.
                Position = new Graph(pos_lines, zgPosition, txtPosition,isLineVisible);
                // clearPane is used once and then reset, so a caller setting it true affects only
                // the next redraw that passes the closure check.
                PositionSFA = new SFAGraph(pos_lines, zgSFA, txtPositionSFA,clearPane);
                clearPane = false;
            }
            else
                checkOrientation = false;
        }//end of CalcPos
        /// <summary>
        /// Builds the velocity polygon with the fixed pivots A and D together at the origin. b is
        /// the crank-tip velocity, and c is the Line.Intersection of a line from the origin along
        /// the unit vector perpendicular to DC and a line from b along the unit vector
        /// perpendicular to BC. omega3 and omega4 come from the side lengths. It reads th2, th3 and
        /// th4 from the last position solution and replaces vectorA to vectorD with polygon points,
        /// so those fields stop holding joint positions.
        /// </summary>
        public void CalculateVelocityVectors()
        {
            vectorA = new Vector(0, 0);
            // Velocity of B has magnitude |length1*omega2|. Its direction is th2 + 3*pi/2 for
            // positive omega2 and th2 + pi/2 for negative omega2. Example: 25 * -10.5 at th2 =
            // pi/3 gives about (-227.3, 131.3), length 262.5.
            vectorB = new Vector(length1 * omega2 * Math.Cos(3 * pi / 2 + th2), length1 * omega2 * Math.Sin(3 * pi / 2 + th2));
            vectorAB = vectorB - vectorA;
            vectorD = new Vector(0, 0);
            // Unit vectors perpendicular to the output link (th4 - pi/2) and to the coupler (th3 +
            // pi/2).
            vectorN1 = new Vector(Math.Cos(th4 - pi / 2), Math.Sin(th4 - pi / 2));
            vectorN2 = new Vector(Math.Cos(th3 + pi / 2), Math.Sin(th3 + pi / 2));

            Line line1 = new Line(vectorB, vectorN2);
            Line line2 = new Line(vectorD, vectorN1);

            // When the coupler and output are parallel these two directions are parallel too, and
            // the lines have no single crossing point.
            vectorC = Line.Intersection(line1, line2);
            vectorBC = vectorC - vectorB;
            vectorDC = vectorC - vectorD;
            LineSegment	 _lineAB = new LineSegment(vectorB, vectorA);
            LineSegment	 _lineBC = new LineSegment(vectorC, vectorB);
            LineSegment	 _lineCD = new LineSegment(vectorC, vectorD);
            
            // VelBC and VelCD keep the raw side lengths bc and dc.
            VelBC = _lineBC.length;
            VelCD = _lineCD.length;

            // Dividing by length2 turns the side length into a rate, and the sense of rotation is
            // lost. Values at or below 1e-10 are set to zero, which happens when c coincides with
            // b, as in the parallelogram case where b already lies on the line through the origin.
            omega3 = _lineBC.length / length2;                    
            if (omega3 <= Math.Pow(10,(-10)))
                omega3 = 0;
            omega4 = _lineCD.length / length3;
            
            //Display lines for velocity diagram
            lineSeg = new List<LineSegment>();
            lineSeg.Add(_lineAB);
            lineSeg.Add(_lineBC);
            lineSeg.Add(_lineCD);
            
            //List of vectors for displaying text for each link
           listVel = new List<Vector>();
            listVel.Add(vectorA);
            listVel.Add(vectorB);
            listVel.Add(vectorC);

            string[] Velletters = new string[] { "a,d", "b", "c" };

            // Labels and graphs are only built when the position solution closed, but omega3,
            // omega4 and lineSeg are updated either way.
            if (isMechanism)
            {//Position text in the diagram for each link
                for (i = 0; i < listVel.Count; i++)
                {
                    txtVel[i] = new TextObj(Velletters[i], listVel[i].X, listVel[i].Y);
                    FormatAnnotations(txtVel[i], 20, true, true, AlignH.Left, AlignV.Top);
                }
                bool isLineVisible = false;
                Velocity = new Graph(lineSeg, zgVelocity, txtVel, isLineVisible);

                //Using the LineSegment class to show each vector. The Arrow class in the Graph constructor
                //draws the arrows for each vector
                List<Arrow> vectorA = new List<Arrow>();
                // Each Arrow gets a tail, a vector, a tip, a length and the matching link angle
                // th2, th3 or th4.
                vectorA.Add(new Arrow(this.vectorA, vectorAB, vectorB, _lineAB.length, th2));
                vectorA.Add(new Arrow(vectorB, vectorBC, vectorC, _lineBC.length, th3));
                vectorA.Add(new Arrow(vectorD, vectorDC, vectorC, _lineCD.length, th4));
                bool isLineVisible2 = true;
                Arrow = new Graph(vectorA, zgVelocity, isLineVisible2);
                // Arrow1 exposes the same list instance that was passed to the Graph.
                arrow1 = vectorA;
            }
        }//end of calc velocity

        /// <summary>
        /// Builds the acceleration polygon from the same pole a,d at the origin. a' is the normal
        /// acceleration of B, b adds the tangential part from alpha, c' is the normal acceleration
        /// of C about D, and b' adds the normal acceleration of C relative to B. c is where the
        /// tangential directions through c' and b' meet. It uses the omega3 and omega4 left by
        /// CalculateVelocityVectors, so that method has to run first, as UpdateDiagrams ensures,
        /// and it also overwrites vectorA to vectorD.
        /// </summary>
        public void CalculateAccelerationVectors()
        {
            //Convert x and y points to vector values
            vectorA = new Vector(0, 0);
            vectorD = new Vector(0, 0);
            
            // The normal acceleration of B points from B towards A (angle th2 + pi) with size
            // omega2^2 * length1. The defaults give 10.5^2 * 25 = 2756.25.
            vector_A = new Vector(omega2 * omega2 * length1 * Math.Cos(pi + th2), omega2 * omega2 * length1 * Math.Sin(pi + th2));
            vectorA_A = vector_A - vectorA;
            // The tangential part is alpha * length1 at th2 + 3*pi/2. alpha = -26 gives length
            // 650, pointing along th2 + pi/2.
            vector_AB = new Vector(alpha * length1 * Math.Cos(3 * pi / 2 + th2), alpha * length1 * Math.Sin(3 * pi / 2 + th2));
            vectorB = vector_A + vector_AB;
            vectorAB = vectorA_A + vector_AB;
            vector_C = new Vector(omega4 * omega4 * length3 * Math.Cos(pi + th4), omega4 * omega4 * length3 * Math.Sin(pi + th4));
            vectorD_C = vector_C - vectorD;
            vectorN1 = new Vector(Math.Cos(3 * pi / 2 + th4), Math.Sin(3 * pi / 2 + th4));
            vectorN2 = new Vector(Math.Cos(th3 + 3 * pi / 2), Math.Sin(th3 + 3 * pi / 2));
            // omega3^2 * length2 at th3 + pi is the normal acceleration of C relative to B. It is
            // added at b to give b'.
            vectorB_B = new Vector(omega3 * omega3 * length2 * Math.Cos(pi + th3), omega3 * omega3 * length2 * Math.Sin(pi + th3));
            vector_B = vectorB + vectorB_B;

            Line line1 = new Line(vector_C, vectorN1);
            Line line2 = new Line(vector_B, vectorN2);

            vectorC = Line.Intersection(line1, line2);
            vectorBC = vectorC - vectorB;
            vectorDC = vectorC - vectorD;

            //Distance of link (i.e. length of point A to A')
            LineSegment lineA_A = new LineSegment(vector_A, vectorA);
            LineSegment lineB_B = new LineSegment(vectorB, vector_A);
            LineSegment lineAB = new LineSegment(vectorB, vectorA);
            LineSegment lineD_C = new LineSegment(vector_C, vectorD);
            Vector temp = vectorC - vector_C;
            LineSegment lineC_C = new LineSegment(vectorC, vector_C);
            LineSegment lineCD = new LineSegment(vectorC, vectorD);
            LineSegment lineB_B1 = new LineSegment(vector_B, vectorB);
            LineSegment lineB1_B2 = new LineSegment(vectorC, vector_B);
            LineSegment lineBC = new LineSegment(vectorC, vectorB);
            // The tangential sides divided by link lengths give alpha3 and alpha4 as magnitudes
            // only. alpha3 is set to zero below 1e-10 like omega3, while alpha4 is left as
            // computed.
            alpha3 = lineB1_B2.length/length2;
            alpha4 = lineC_C.length/length3;
	        if (alpha3 <= Math.Pow(10,(-10)))
                alpha3 = 0;
            // AccelBC and AccelCD are the total acceleration sides bc and dc.
            AccelBC = lineBC.length;
            AccelCD = lineCD.length;
            //Lines for the acceleration diagram (i.e. acceleration vectors for each link)
            lineSeg1 = new List<LineSegment>();
            // lineSeg1 holds the three total acceleration sides ab, bc and dc.
            lineSeg1.Add(lineAB);
            lineSeg1.Add(lineBC);
            lineSeg1.Add(lineCD);

            //Lines for the acceleration diagram (i.e. distances between acceleration vectors and tips)
            lineSeg2 = new List<LineSegment>();
           // Nine sides in groups of three per link (normal, tangential, total): a-a', a'-b, a-b;
           // b-b', b'-c, b-c; d-c', c'-c, d-c.
           lineSeg2.Add(lineA_A);
            lineSeg2.Add(lineB_B);
            lineSeg2.Add(lineAB);
            lineSeg2.Add(lineB_B1);
            lineSeg2.Add(lineB1_B2);
            lineSeg2.Add(lineBC);
            lineSeg2.Add(lineD_C);
            lineSeg2.Add(lineC_C);
            lineSeg2.Add(lineCD);
            
          // The six component sides alone, passed with lineSeg1 to the acceleration Graph.
          List<LineSegment> line  = new List<LineSegment>();
            line.Add(lineA_A);
            line.Add(lineB_B);
            line.Add(lineB_B1);
            line.Add(lineB1_B2);
            line.Add(lineC_C);
            line.Add(lineD_C);
            //Global list of vectors, used for positioning the letter (a,b,c,d,a',b',c',d') next to the point
            listAccel = new List<Vector>();
            listAccel.Add(vectorA);
            listAccel.Add(vector_A);
            listAccel.Add(vectorB);
            listAccel.Add(vector_B);
            listAccel.Add(vectorC);
            listAccel.Add(vector_C);

            // Six letters in listAccel order, and txtAccel has exactly six slots.
            string[] letters = new string[] { "a,d", "a'", "b", "b'", "c", "c'" };
            //Position text in the diagram for each link
            for (i = 0; i < listAccel.Count; i++)
            {
                txtAccel[i] = new TextObj(letters[i], listAccel[i].X, listAccel[i].Y);   
                FormatAnnotations(txtAccel[i], 20, true, true, AlignH.Left, AlignV.Top);
            }

            //Draw lines for the A', B', C' vectors in the acceleration diagram
            Acceleration = new Graph(lineSeg1, line, zgAccel, txtAccel);
            // Angle of arrow ab: start from the tangential direction th2 + 1.5*pi and turn by
            // atan(tangential/normal), one way or the other depending on the sign of alpha.
            // Defaults: atan(650 / 2756.25) ≈ 0.232 rad, subtracted since alpha < 0. With omega2 =
            // 0 the ratio is infinite and Atan returns pi/2, or the ratio is NaN when alpha is
            // also zero.
            double LineABangle =0; 
            if (alpha >= 0)
                LineABangle = 1.5 * pi + th2 + Math.Atan(lineB_B.length / lineA_A.length);
            else
                LineABangle = 1.5 * pi + th2 - Math.Atan(lineB_B.length / lineA_A.length);


            //Show vectors for A', B', C'
            {
            List<Arrow> vectorA = new List<Arrow>();
            vectorA.Add(new Arrow(this.vectorA, vectorA_A, vector_A, lineA_A.length, 3 * pi / 2 + th2));//A-A'
            vectorA.Add(new Arrow(vector_A, vector_AB, vectorB, lineB_B.length, th2));//A'-B
            vectorA.Add(new Arrow(this.vectorA, vectorAB, vectorB, lineAB.length, LineABangle));//A-B
            vectorA.Add(new Arrow(vectorB, vectorB_B, vector_B, lineB_B1.length, th3 + pi / 2));//B-B'
            vectorA.Add(new Arrow(vector_B, vectorC - vector_B, vectorC, lineB1_B2.length, th3)); //B'-C
            // For bc and dc the arrow angle comes from the side itself, via Atan2 plus pi/2.
            vectorA.Add(new Arrow (vectorB, vectorBC, vectorC, lineBC.length, Math.Atan2(vectorBC.Y, vectorBC.X) + 0.5 * pi));//BC
            vectorA.Add(new Arrow(vectorD, vectorD_C, vector_C, lineD_C.length, th4 - pi / 2));//D-C'
            vectorA.Add(new Arrow(vector_C, temp, vectorC, lineC_C.length, th4));//C'-C
            vectorA.Add(new Arrow(vectorD, vectorDC, vectorC, lineCD.length, Math.Atan2(vectorDC.Y, vectorDC.X) + 0.5 * pi));//Cd
            bool isLineVisible = false;
            // The Arrow field now holds the acceleration graph, replacing the velocity one stored
            // earlier. arrow2 exposes the nine arrows.
            Arrow = new Graph(vectorA, zgAccel, isLineVisible);
            
            arrow2 = vectorA;
            }
        }
        /// <summary>
        /// Sorts a copy of the four lengths and tests whether shortest + longest &lt;= the sum of
        /// the middle two, with equality counting as Grashof. Defaults: 25 + 70 = 95 &lt;= 50 + 65
        /// = 115, so the result is true.
        /// </summary>
        public  void CheckGrashof()
        {
            double[] L = new double[] { length1, length2, length3, length4 };
            Array.Sort(L);
            if ((L[0] + L[3]) <= (L[1] + L[2]))
                grashof = true;
            else
                grashof = false;
        }
        /// <summary>
        /// Velocity has to come before acceleration, because the acceleration polygon reads the
        /// omega3 and omega4 just stored.
        /// </summary>
        public  void UpdateDiagrams()
        {
            CalculateVelocityVectors();
            CalculateAccelerationVectors();
        }
        #endregion
        #region Calculate SFA
        /// <summary>
        /// Places the three applied forces and draws their arrows and labels. Then it builds a
        /// free-body diagram for each moving link in order, keeping the force triangles of links 2
        /// and 3 in Triangle2 and Triangle3 for UpdateSFADiagrams. It draws against whatever
        /// vectorA to vectorD hold: these are joint positions only after CalculatePositionVectors
        /// or the IC position methods, and polygon points after UpdateDiagrams.
        /// </summary>
        public  void CalculateSFAVectors()
        {
            SetColors();

           LineSegment _lineAB = new LineSegment(vectorA, vectorB);            
                // E lies distance1 along the crank from the origin, F lies distance2 along the
                // coupler from B, and G lies distance3 along the output from D (defaults 12, 40
                // and 20).
                vectorE = new Vector(distance1 * Math.Cos(th2), distance1 * Math.Sin(th2));
                vectorF = new Vector(vectorB.X + distance2 * Math.Cos(th3), vectorB.Y + distance2 * Math.Sin(th3));
                vectorG = new Vector(vectorD.X + distance3 * Math.Cos(th4), vectorD.Y + distance3 * Math.Sin(th4));

                // Each arrow tail sits 0.3 of its link length back from its point along fth + pi,
                // so the arrow points along fth towards the link. For the crank that is 0.3 * 25 =
                // 7.5 units.
                vector_E = new Vector(vectorE.X + length1 * 0.3 * Math.Cos(pi + fth1), vectorE.Y + length1 * 0.3 * Math.Sin(pi + fth1));
                vector_F = new Vector(vectorF.X + length2 * 0.3 * Math.Cos(pi + fth2), vectorF.Y + length2 * 0.3 * Math.Sin(pi + fth2));
                vector_G = new Vector(vectorG.X + length3 * 0.3 * Math.Cos(pi + fth3), vectorG.Y + length3 * 0.3 * Math.Sin(pi + fth3));

            LineSegment lineE_E = new LineSegment( vector_E,vectorE );
            LineSegment lineF_F = new LineSegment( vector_F, vectorF);
            LineSegment lineG_G = new LineSegment(vector_G,vectorG );

            //Global list of vectors, used for positioning the letter (E, F, G) next to the point
   string[] forceletters = new string[] { "E", "F", "G" };

   List <LineSegment> arrows = new List<LineSegment>();
   arrows.Add(lineE_E);
   arrows.Add(lineF_F);
   arrows.Add(lineG_G);
            //Letters in the position diagram
            for (i = 0; i < arrows.Count; i++)
            {
                // TextObj.Default holds ZedGraph's shared static defaults, so this sets the
                // default font size for every TextObj built afterwards, not just these labels.
                TextObj.Default.FontSize = 10f;
                txtForce[i] = new TextObj(forceletters[i], arrows[i].Point2.X, arrows[i].Point2.Y);
                FormatAnnotations(txtForce[i], 10, true, true, AlignH.Left, AlignV.Top);
            }

            List<Arrow> SFAForceArrow = new List<Arrow>();
            SFAForceArrow.Add(new Arrow(vector_E, vectorE,  0.5*pi + fth1));
             SFAForceArrow.Add(new Arrow(vector_F, vectorF, 0.5*pi + fth2));
            SFAForceArrow.Add(new Arrow(vector_G, vectorG, 0.5*pi + fth3)); 
            //displaying lines between the link and the arrows
 
            SFAGraph SFADistance = new SFAGraph(arrows, zgSFA, txtForce, false);
            SFAGraph SFAArrow = new SFAGraph( SFAForceArrow, zgSFA);

               // _Link2_2 collects link 2's triangle points and free-body points and is then
               // handed to link 3's triangle, so the loop has to run j = 0, 1, 2 in order.
               List<Vector> _Link2_2 = new List<Vector>();
               //Iterate link at a time to produce Free Body Diagram
               for (int j = 0; j < 3; j++)
               {
                   if (j == 0)
                   {
                       //Link 1
                       List<Vector> _Link1 = new List<Vector>();
                       _Link1.Add(vectorA);
                       _Link1.Add(vectorB);
                       _Link1.Add(vectorC);
                       _Link1.Add(vectorD);
                       // Link 1's free body is built from A, B, force point E, the force angle,
                       // all four joints and the crank length.
                       FBDLink[j] = new StaticForceVectors(vectorA, vectorB, vectorE, fth1, _Link1, _lineAB.Length);
                   }

                   else if (j == 1)
                   {
                       //Link 2
                       List<Vector> _Link2 = new List<Vector>();
                       // Link 2's triangle starts from a copy of link 1's free-body points, so
                       // FBDLink[0] has to be filled first.
                       foreach (Vector _vec in FBDLink[j - 1].FBDVectors)
                           _Link2.Add(_vec);
                       Triangle2 = new StaticForceVectors(th4, th3, distance2, force2, fth2, vectorC, vectorB, _Link2, _lineAB.Length);
                       _Link2_2.Add(Triangle2.Point1);
                       _Link2_2.Add(Triangle2.Point2);
                       _Link2_2.Add(Triangle2.Point3);
                       // Direction from Point3 to Point1 of the triangle, from Atan2 and so within
                       // (-pi, pi].
                       double angle_ = Math.Atan2(Triangle2.Point1.Y - Triangle2.Point3.Y, Triangle2.Point1.X - Triangle2.Point3.X);
                       // Link 2's free body is oriented by Triangle2.Beta + pi and the angle just
                       // found. Its points are appended to _Link2_2 after it is built.
                       FBDLink[j] = new StaticForceVectors(vectorA, vectorB, vectorC, vectorD, Triangle2.Beta + pi, angle_, _Link2_2, _lineAB.Length);
                       foreach (Vector _vec in FBDLink[j].FBDVectors)
                           _Link2_2.Add(_vec);
                   }
                   else if (j == 2)
                   {
                       //Link 3
                       List<Vector> _Link3 = new List<Vector>();
                       Triangle3 = new StaticForceVectors(th3, th4, distance3, force3, fth3, vectorC, vectorD, _Link2_2, _lineAB.Length);
                       _Link3.Add(Triangle3.Point1);
                       _Link3.Add(Triangle3.Point2);
                       _Link3.Add(Triangle3.Point3);
                       double angle_ = Math.Atan2(Triangle3.Point1.Y - Triangle3.Point3.Y, Triangle3.Point1.X - Triangle3.Point3.X);
                       // Link 3's free body passes vectorB twice and uses angle_ + pi for both
                       // angle arguments.
                       FBDLink[j] = new StaticForceVectors(vectorA, vectorB, vectorB, vectorC, angle_ + pi, angle_ + pi, _Link3, _lineAB.Length);
   
                   }
               }

               //Draw the FBD for each link 
               string[] forceletterss = new string[] { "F41", "A", "E", "F1", "B",
                                                 "F41", "A", "B", 
                                                 "F21", "F23", "C", "D",  
                                                 "F43", "F41", "A", "B",
                                                 "F21", "F12", "B", "C", "F32"};


               // The label grid is three links by eight points. letterIndex walks the 21 names
               // straight through all links, so the three FBDVectors counts must total at most 21,
               // and none may exceed 8, or the indexing throws.
               TextObj[,] forceletter = new TextObj[3, 8];
               int letterIndex = 0;
               for (i = 0; i < 3; i++)
               {
                   for (int j = 0; j < FBDLink[i].FBDVectors.Count; j++)
                   {
                       forceletter[i, j] = new TextObj(forceletterss[letterIndex], FBDLink[i].FBDVectors[j].X, FBDLink[i].FBDVectors[j].Y);
                       FormatAnnotations(forceletter[i,j], 10, true, false, AlignH.Left, AlignV.Top);
                       letterIndex++;
                   }
               }

            // Each link's segments and arrows are drawn in its own colour: blue, red and green by
            // index.
            for (i = 0; i < FBDLink.Length; i++)
            {
               SFAGraph SFA = new SFAGraph(FBDLink[i].FBDLineSegment, zgSFA, color[i], forceletter, i, FBDLink[i].FBDVectors.Count); 
               SFAGraph SFAArrows = new SFAGraph(FBDLink[i].FBDArrows, zgSFA, color[i]);
            }
        }
        /// <summary>
        /// Draws the force triangles of links 2 and 3 with a label at the middle of each side, then
        /// sums the torque at the crank. torque1 comes from force1 at E, and torque2 and torque3
        /// come from triangle side lengths times the crank length. It reads Triangle2, Triangle3
        /// and FBDLink from the last CalculateSFAVectors call; without that call the triangle
        /// lookups fail on null.
        /// </summary>
        public void UpdateSFADiagrams()
        {

            SetColors();

            //Distance of links of triangles (i.e. distance between each point of the triangle)
             List<StaticForceVectors> triangles = new List<StaticForceVectors>();
            triangles.Add( Triangle2);
            triangles.Add(Triangle3);

          // Three names per triangle, used in order for the sides P1-P2, P2-P3 and P3-P1. counter
          // steps by three, so Triangle3 gets the last three names.
          string[] SFAtextPositionletters = new string[] { "F2", "F12", "F32", "F3", "F43", "F23" };
               int counter = 0;
            for (i =0;i <triangles.Count;i++)
            {
                    // Slots 0 to 2 are reused for both triangles, with each label at the midpoint
                    // of its side.
                    SFAtxtPosition[0] = new TextObj(SFAtextPositionletters[counter], 0.5 * (triangles[i].Point1.X + triangles[i].Point2.X), 
                        0.5 * (triangles[i].Point1.Y + triangles[i].Point2.Y));

                SFAtxtPosition[1] = new TextObj(SFAtextPositionletters[counter+1], 0.5 * (triangles[i].Point2.X + triangles[i].Point3.X),
                        0.5 * (triangles[i].Point2.Y + triangles[i].Point3.Y));

                SFAtxtPosition[2] = new TextObj(SFAtextPositionletters[counter+2], 0.5 * (triangles[i].Point3.X + triangles[i].Point1.X),
                        0.5 * (triangles[i].Point3.Y + triangles[i].Point1.Y));
                FormatAnnotations(SFAtxtPosition[0], 10f, true, true, AlignH.Center, AlignV.Center);
                FormatAnnotations(SFAtxtPosition[1], 10f, true, true, AlignH.Center, AlignV.Center);
                FormatAnnotations(SFAtxtPosition[2], 10f, true, true, AlignH.Center, AlignV.Center);
 
                // color[i + 1] gives Triangle2 red and Triangle3 green, matching their links' free
                // bodies.
                SFAGraph SFA = new SFAGraph(zgSFA, triangles[i], color[i + 1], SFAtxtPosition);
                    SFAGraph SFAarrows = new  SFAGraph(triangles[i].FBDArrows, zgSFA, color[i + 1]);
                    counter = counter + 3;
            }
            // These locals shadow the fields _th4 and _th3 but hold triangle side lengths:
            // Triangle3 from Point3 to Point1, and Triangle2 from Point3 to Point2.
            double _th4 = (Triangle3.Point1 - Triangle3.Point3).magnitude();
               double _th3 = (Triangle2.Point2 - Triangle2.Point3).magnitude();
               // Moment of force1 about A, as a magnitude: force times distance1 times the sine of
               // the angle between the force and the crank. Defaults: 50 * 12 * |sin(pi/4 - pi/3)|
               // ≈ 155.3.
               torque1 = Math.Abs(force1 * distance1 * Math.Sin(fth1 - th2));
               double[] angle1 = new double[3];
               // Index 0 is never filled, so angle1[0] stays 0. Links 2 and 3 get the direction
               // from their second to their first free-body point, wrapped into [0, 2*pi).
               for (i = 1; i < FBDLink.Length; i++)
               {
                   angle1[i] = Math.Atan2(FBDLink[i].FBDVectors[0].Y - FBDLink[i].FBDVectors[1].Y, 
                       FBDLink[i].FBDVectors[0].X - FBDLink[i].FBDVectors[1].X);
               if (angle1[i] < 0)
                    angle1[i] += 2*pi;
               }
               // && binds tighter than ||, so this reads (0 < fth1 < th2) or (th2 + pi <= fth1 <=
               // 2*pi). Defaults: pi/4 lies between 0 and pi/3, so torque1 becomes about -155.3.
               if (((fth1 < th2) && (fth1 > 0))|| (fth1 <= 2*pi) && (fth1 >= (th2+pi)))
                   torque1 = -torque1;

            // Side length times the crank length times the sine of Triangle2.Beta relative to th2.
            // It is made negative when link 2's free-body direction falls strictly between th2 and
            // th2 + pi.
            torque2 = (Math.Abs(_th3 * length1 * Math.Sin(Triangle2.Beta - th2)));
            if ((angle1[1] > th2) && (angle1[1] < th2+pi))
                torque2 = -torque2;
            // Same pattern for link 3, with th3 - th2 as the angle and Triangle3's side as the
            // force.
            torque3 = (Math.Abs(_th4 * length1 * Math.Sin(th3 - th2)));
            if ((angle1[2] > th2) &&  (angle1[2]< th2+pi))
                torque3 = -torque3;
            
            torque = torque1 + torque2 + torque3;
        }
        /// <summary>
        /// Index 0 is blue for link 1, 1 red for link 2 and 2 green for link 3. Both SFA methods
        /// call this first, so color is filled before use.
        /// </summary>
        private void SetColors()
        {
            color[0] = Color.Blue;
            color[1] = Color.Red;
            color[2] = Color.Green;
        }
        #endregion
        #region Instant Center
        /// <summary>
        /// Same joint calculation as CalculatePositionVectors, without the closure check or
        /// drawing. It returns vectorA to vectorD to joint positions and builds the link segments
        /// from the pairs (B, A), (C, B), (D, C) and (A, D). For lineseg3 and lineseg4 that order
        /// differs from FourBarICplay's, which matters because the IC methods pair endpoints by
        /// Point1 and Point2.
        /// </summary>
        public  void UpdateICpositionDiagram()
        {
            //Calculate the x and y components of each poin
            vectorA = new Vector(0, 0);
            vectorD = new Vector(length4 , 0);
            vectorB = new Vector(length1 * Math.Cos(th2), length1 * Math.Sin(th2));
            vectorBC = new Vector(length2 * Math.Cos(th3), length2 * Math.Sin(th3));
           
            vectorAB = vectorB - vectorA;           
            vectorC = vectorAB + vectorBC;
            vectorDC = vectorC - vectorD;
            
            //linesegments of links
            lineseg1 = new LineSegment(vectorB, vectorA);
            lineseg2 = new LineSegment(vectorC, vectorB);
            lineseg3 = new LineSegment(vectorD, vectorC);
            lineseg4 = new LineSegment(vectorA, vectorD);
        }
        //Calculate Instant Center using non-consecutive links
        public void CompIC2(LineSegment inlink1, LineSegment inlink2)
        {
            //Instantaneous center of rotation for link 3 between 2 & 4 (R23IC),
            //th1 = angle of inlink 1 (th1), th2 = angle of inlink 2 (th2IC) 
            vectorAIC = new Vector(inlink1.Point1.X, inlink1.Point1.Y);
            // CompIC2 crosses the pairing: one line joins inlink1.Point1 to inlink2.Point2, the
            // other joins inlink1.Point2 to inlink2.Point1, and the IC is where they meet. With
            // FourBarICplay's segments, CompIC2(lineseg2, lineseg3) gives lines C-D and B-C, which
            // meet at joint C, whereas pairing like ends would join C to itself.
            vectorBIC = new Vector(inlink1.Point2.X, inlink1.Point2.Y);
            vectorA1 = new Vector(inlink2.Point2.X, inlink2.Point2.Y);
            vectorB1 = new Vector(inlink2.Point1.X, inlink2.Point1.Y);
            
            
            //create a PointPair list to be assigned in the zedgraph control in form 1
            pointA = new PointPair(vectorAIC.X, vectorAIC.Y);
            pointB = new PointPair(vectorBIC.X, vectorBIC.Y);

            //Angle of inlink 1 and its perpendiculat
            th1 = Math.Atan((inlink2.Point2.Y - inlink1.Point1.Y) / (inlink2.Point2.X - inlink1.Point1.X));
            // Atan of a slope keeps the angle within (-pi/2, pi/2), which is enough because only
            // the line's direction matters, not its sense. A vertical pair gives an infinite slope
            // and ±pi/2, while coincident points give 0/0 and NaN.
            th2IC = Math.Atan((inlink2.Point1.Y - inlink1.Point2.Y) / (inlink2.Point1.X - inlink1.Point2.X));
            // Adding pi reverses each direction but leaves the same lines.
            vectorN1 = new Vector(Math.Cos(th1 + pi), Math.Sin(th1 + pi));
            vectorN2 = new Vector(Math.Cos(th2IC + pi), Math.Sin(th2IC + pi));
           
            //line and the point of intersection
            line1 = new Line(vectorAIC, vectorN1);
            line2 = new Line(vectorBIC, vectorN2);
            // vectorIC is the crossing of the two lines. When the two joining lines are parallel
            // there is no single crossing point.
            vectorIC = Line.Intersection(line1, line2);
            //store in a zedGraph PointPair type
            IC = new PointPair(vectorIC.X, vectorIC.Y);
            

            //Draw the line between IC and the outer end of the links
            if (Math.Abs(vectorIC.X - vectorAIC.X) > Math.Abs(vectorIC.X - vectorA1.X))
                lineA_IC = new LineSegment(vectorAIC, vectorIC);
            else
                lineA_IC = new LineSegment(vectorA1, vectorIC);
            // Only x distances are compared. The endpoint whose x lies farther from the IC is
            // joined to it, and on a tie the else branch picks vectorA1 or vectorB1.
            if (Math.Abs(vectorIC.X - vectorBIC.X) > Math.Abs(vectorIC.X - vectorB1.X))
                lineB_IC = new LineSegment(vectorBIC, vectorIC);
            else
                lineB_IC = new LineSegment(vectorB1, vectorIC);
        }
        //Calculate Instant Center using consecutive links only
        public  void CompIC(LineSegment inlink1, LineSegment inlink2)
        {
            //Instantaneous center of rotation for link 3 between 2 & 4 (R23IC),
            //th1 = angle of inlink 1 (th1), th2 = angle of inlink 2 (th2IC) 
            vectorAIC = new Vector(inlink1.Point1.X, inlink1.Point1.Y);
            // CompIC pairs like ends: one line passes through inlink1.Point1 and inlink2.Point1,
            // the other through inlink1.Point2 and inlink2.Point2. In FourBarICplay,
            // CompIC(lineseg1, lineseg3) joins the crank and output ends pairwise into lines B-C
            // and A-D, so the IC is where the coupler line meets the ground line.
            vectorBIC = new Vector(inlink1.Point2.X, inlink1.Point2.Y);
            vectorA1 = new Vector(inlink2.Point1.X, inlink2.Point1.Y);
            vectorB1 = new Vector(inlink2.Point2.X, inlink2.Point2.Y);
            
            
            //create a PointPair list to be assigned in the zedgraph control in form 1
            pointA = new PointPair(vectorAIC.X, vectorAIC.Y);
            pointB = new PointPair(vectorBIC.X, vectorBIC.Y);

            //Angle of inlink 1 and its perpendiculat
            th1 = Math.Atan((inlink2.Point1.Y - inlink1.Point1.Y) / (inlink2.Point1.X - inlink1.Point1.X));
            // Same slope-based angles as in CompIC2, with the same limits for vertical or
            // coincident pairs.
            th2IC = Math.Atan((inlink2.Point2.Y - inlink1.Point2.Y) / (inlink2.Point2.X - inlink1.Point2.X));
            vectorN1 = new Vector(Math.Cos(th1 + pi), Math.Sin(th1 + pi));
            vectorN2 = new Vector(Math.Cos(th2IC + pi), Math.Sin(th2IC + pi));
           
            //line and the point of intersection
            line1 = new Line(vectorAIC, vectorN1);
            line2 = new Line(vectorBIC, vectorN2);
            // Results go to the shared vectorIC, IC, lineA_IC and lineB_IC fields, so each call
            // overwrites the previous call's.
            vectorIC = Line.Intersection(line1, line2);
            //store in a zedGraph PointPair type
            IC = new PointPair(vectorIC.X, vectorIC.Y);

            //Draw the line between IC and the outer end of the links
            if (Math.Abs(vectorIC.X - vectorAIC.X) > Math.Abs(vectorIC.X - vectorA1.X))
                lineA_IC = new LineSegment(vectorAIC, vectorIC);
            else
                lineA_IC = new LineSegment(vectorA1, vectorIC);
            // Same farther-x rule as in CompIC2.
            if (Math.Abs(vectorIC.X - vectorBIC.X) > Math.Abs(vectorIC.X - vectorB1.X))
                lineB_IC = new LineSegment(vectorBIC, vectorIC);
            else
                lineB_IC = new LineSegment(vectorB1, vectorIC);
         }
        /// <summary>
        /// Link numbers differing by one count as adjacent. Beyond that, the wrap-around pair
        /// (last, 1) counts only when polygon is 4 or 6. Example: linknum1 = 4 and linknum2 = 1
        /// give 1 with polygon 4 and 0 with polygon 6, and equal numbers always give 0.
        /// </summary>
        public  void CheckConsecutive()
        {
            CheckConsec = 0;
            //Check if they are consecutive and getting the right lines to be compared
            if (linknum1 == linknum2 + 1 || linknum1 == linknum2 - 1)
                CheckConsec = 1;
            //for polygons
            else if (polygon == 4)
            {
                if ((linknum1 == 4 && linknum2 == 1) || (linknum1 == 1 && linknum2 == 4))
                    CheckConsec = 1;
            }
            else if (polygon == 6)
            {
                if ((linknum1 == 6 && linknum2 == 1) || (linknum1 == 1 && linknum2 == 6))
                    CheckConsec = 1;
            }
            else
                CheckConsec = 0;
        }
        /// <summary>
        /// Uses CompIC for adjacent link numbers and CompIC2 otherwise. It then sets the IC chart's
        /// axis range from the four links plus the two IC segments, draws the four links in black
        /// and passes everything to ICbetTwoLinks. It reads lineseg1 to lineseg4 and vectorA to
        /// vectorD, so UpdateICpositionDiagram has to run first. link1, link2, linknum1, linknum2,
        /// polygon and label come from the caller.
        /// </summary>
        public  void UpdateIC()
        {
            //Checks the consecutive links to compare first to "calculate Instant Center
            CheckConsecutive();
            if (CheckConsec == 1)            
                CompIC(link1, link2);            
            else
                CompIC2(link1, link2);
            //Check the sort to see the range needed for the axes
            List<LineSegment> line = new List<LineSegment>();
            line.Add(new LineSegment(vectorB, vectorA));
            line.Add(new LineSegment(vectorC, vectorB));
            line.Add(new LineSegment(vectorC, vectorD));
            line.Add(new LineSegment(vectorD, vectorA));
            line.Add(lineA_IC);
            line.Add(lineB_IC);
            // Sort's num1 and num2 become the x maximum and minimum, and num3 and num4 the y
            // maximum and minimum, as the assignments below use them.
            ICsort = new Sort(line);
            zgIC.GraphPane.XAxis.Scale.Max = ICsort.num1;
            zgIC.GraphPane.YAxis.Scale.Max = ICsort.num3;
            zgIC.GraphPane.XAxis.Scale.Min = ICsort.num2;
            zgIC.GraphPane.YAxis.Scale.Min = ICsort.num4;
            zgIC.GraphPane.XAxis.IsVisible = false ;
            zgIC.GraphPane.YAxis.IsVisible = false;
            //draw the lines on zgIC
            one = new PointPair(lineseg1.Point1.X, lineseg1.Point1.Y);
            two = new PointPair(lineseg1.Point2.X, lineseg1.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);
            // The new GraphPane is replaced at once by the control's existing pane. Curves are
            // added there, so each call adds four more black curves on top of any still present.
            GraphPane myPane = new GraphPane();
            myPane = zgIC.GraphPane;
            LineItem curve = myPane.AddCurve("", set, Color.Black, SymbolType.None);
            one = new PointPair(lineseg2.Point1.X, lineseg2.Point1.Y);
            two = new PointPair(lineseg2.Point2.X, lineseg2.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);
            curve = myPane.AddCurve("", set, Color.Black, SymbolType.None);
            one = new PointPair(lineseg3.Point1.X, lineseg3.Point1.Y);
            two = new PointPair(lineseg3.Point2.X, lineseg3.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);
            curve = myPane.AddCurve("", set, Color.Black, SymbolType.None);
            one = new PointPair(lineseg4.Point1.X, lineseg4.Point1.Y);
            two = new PointPair(lineseg4.Point2.X, lineseg4.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);
            curve = myPane.AddCurve("", set, Color.Black, SymbolType.None);
            zgIC.Refresh();
            //Calculate for different IC positions for the diagram
            icbettwolinks = new ICbetTwoLinks( polygon, linknum1,linknum2, link1, link2, zgIC, zgICpolygon,label);
        }
        /// <summary>
        /// Recomputes joint positions and finds all six instant centers with CompIC or CompIC2. It
        /// keeps each pair of IC segments before the next call overwrites lineA_IC and lineB_IC,
        /// scales the chart to fit all sixteen segments, draws the links and builds one ICanimation
        /// per pair.
        /// </summary>
        public  void FourBarICplay()
        {
            //position vectors of mechanism
            vectorA = new Vector(0, 0);
            vectorD = new Vector(length4, 0);
            vectorB = new Vector(length1 * Math.Cos(th2), length1 * Math.Sin(th2));
            vectorBC = new Vector(length2 * Math.Cos(th3), length2 * Math.Sin(th3));
           
            vectorAB = vectorB - vectorA;           
            vectorC = vectorAB + vectorBC;
            vectorDC = vectorC - vectorD;
            
            //linesegments of links
            lineseg1 = new LineSegment(vectorB, vectorA);
            lineseg2 = new LineSegment(vectorC, vectorB);
            lineseg3 = new LineSegment(vectorC, vectorD);
            lineseg4 = new LineSegment(vectorD, vectorA);

            //Compute for instant centered of all 6 iCs and store it to the variable
            //for links 1 & 2(consecutive), 2 & 3 (consecutive), 3 & 4 (consecutive), 4 & 1(consecutive)
            //and for non-consecutive 1 & 3, 2 & 4
            
            CompIC(lineseg1, lineseg2);
            // The copies are needed because every CompIC or CompIC2 call replaces lineA_IC and
            // lineB_IC.
            lineA_IC1 = lineA_IC;
            lineB_IC1 = lineB_IC;
            
            CompIC2(lineseg2, lineseg3);
            lineA_IC2 = lineA_IC;
            lineB_IC2 = lineB_IC;
            
            CompIC(lineseg3, lineseg4);
            lineA_IC3 = lineA_IC;
            lineB_IC3 = lineB_IC;

            CompIC2(lineseg4, lineseg1);
            lineA_IC4 = lineA_IC;
            lineB_IC4 = lineB_IC;

            CompIC(lineseg1, lineseg3);
            lineA_IC5 = lineA_IC;
            lineB_IC5 = lineB_IC;

            CompIC(lineseg2, lineseg4);
            lineA_IC6 = lineA_IC;
            lineB_IC6 = lineB_IC;

            //Check the sort to see the range needed for the axes
            List<LineSegment> line = new List<LineSegment>();
            line.Add(lineseg1);
            line.Add(lineseg2);
            line.Add(lineseg3);
            line.Add(lineseg4);
            line.Add(lineA_IC1);
            line.Add(lineB_IC1);
            line.Add(lineA_IC2);
            line.Add(lineB_IC2);
            line.Add(lineA_IC3);
            line.Add(lineB_IC3);
            line.Add(lineA_IC4);
            line.Add(lineB_IC4);
            line.Add(lineA_IC5);
            line.Add(lineB_IC5);
            line.Add(lineA_IC6);
            line.Add(lineB_IC6);
            // Axis limits are taken from all sixteen segments, so every IC fits in view.
            ICsort1 = new Sort(line);
            zgIC.GraphPane.XAxis.Scale.Max = ICsort1.num1;
            zgIC.GraphPane.YAxis.Scale.Max = ICsort1.num3;
            zgIC.GraphPane.XAxis.Scale.Min = ICsort1.num2;
            zgIC.GraphPane.YAxis.Scale.Min = ICsort1.num4;
            zgIC.GraphPane.XAxis.IsVisible = false;
            zgIC.GraphPane.YAxis.IsVisible = false;

            //draw the lines on zgIC
            one = new PointPair(lineseg1.Point1.X, lineseg1.Point1.Y);
            two = new PointPair(lineseg1.Point2.X, lineseg1.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);
            GraphPane myPane = new GraphPane();
            myPane = zgIC.GraphPane;
            LineItem curve = myPane.AddCurve("", set, Color.Black, SymbolType.None);
            one = new PointPair(lineseg2.Point1.X, lineseg2.Point1.Y);
            two = new PointPair(lineseg2.Point2.X, lineseg2.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);
            curve = myPane.AddCurve("", set, Color.Black, SymbolType.None);
            one = new PointPair(lineseg3.Point1.X, lineseg3.Point1.Y);
            two = new PointPair(lineseg3.Point2.X, lineseg3.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);
            curve = myPane.AddCurve("", set, Color.Black, SymbolType.None);
            one = new PointPair(lineseg4.Point1.X, lineseg4.Point1.Y);
            two = new PointPair(lineseg4.Point2.X, lineseg4.Point2.Y);
            set = new PointPairList();
            set.Add(one);
            set.Add(two);
            curve = myPane.AddCurve("", set, Color.Black, SymbolType.None);
            zgIC.Refresh();

            //Calculate for different IC positions for the animation
            icanimation = new ICanimation(polygon, 1, 2, lineseg1, lineseg2, zgIC, zgICpolygon,"I12");
            icanimation = new ICanimation(polygon, 2, 3, lineseg2, lineseg3, zgIC, zgICpolygon,"I23");
            icanimation = new ICanimation(polygon, 3, 4, lineseg3, lineseg4, zgIC, zgICpolygon,"I34");
            icanimation = new ICanimation(polygon, 4, 1, lineseg4, lineseg1, zgIC, zgICpolygon,"I41");
            icanimation = new ICanimation(polygon, 1, 3, lineseg1, lineseg3, zgIC, zgICpolygon,"I13");
            icanimation = new ICanimation(polygon, 2, 4, lineseg2, lineseg4, zgIC, zgICpolygon,"I24");

            zgIC.Refresh();
        }

        #endregion
    }
}
