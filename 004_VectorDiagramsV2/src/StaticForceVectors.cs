/*
 * Builds the points, line segments and arrows for statics diagrams that sit next to a figure that
 * is already drawn. The diagrams are either a closed force triangle, solved from the directions of
 * its sides, or sketches of a bar or block with end forces and a boxed applied force. Each
 * constructor works out its points in figure coordinates and measures the existing figure passed
 * in as _list with Sort. It then moves the new points in place so they sit right of, above or
 * below that bounding box, spaced by the gap. Callers read the results through FBDVectors,
 * FBDLineSegment, FBDArrows, the Point properties, Beta and unknownForce.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VectorDiagramsV2
{
    public class StaticForceVectors
    {
        /// <summary>
        /// Calculates vectors for static force triangles
        /// </summary>
        /// 
        //Incline Angles  (User Inputs)
        private double th1;   //angle of Y from the new origin
        private double th2;  // angle of Z from the new origin
        private double alpha;  // angle of N2 from the new origin
        private double beta;  //angle of N3 from the new origin
        private double distance;  //Distance between investigated point of n3 and vectorF
        private double force; //Value of the force
        /// <summary>
        /// Horizontal offset added to the three triangle points by the triangle-building paths; it
        /// is kept after use but nothing else reads it.
        /// </summary>
        private double shift;
        /// <summary>
        /// Direction in radians of the end forces in the edge constructors; the point before C is
        /// placed along theta + PI, the one after D along theta, or the reverse in the boxed-force
        /// constructor.
        /// </summary>
        private double theta;
        /// <summary>
        /// Spacing between figures; the code uses it whole, halved, or as the scale of the
        /// boxed-force glyph when no bar is given.
        /// </summary>
        private double gap;
        //vectorA: Starting point of the incline(user Input)
        //vectorB: Endpoint of the incline (user Input)
        
        
        private Vector vectorA; 
        private Vector vectorB;
        private Vector vectorN1;
        private Vector vectorN2;
        private Vector vectorF;
        private Vector vectorN3;
        private  Vector vectorInt; //Intersection point of N2 and vector F
        private Vector point1;
        private Vector point2;
        private Vector point3;

        //For blocks on edge situation
        private Vector vectorC; //Shadow of the forceApp1
        private Vector vectorC_; //point right above the forceApp1
        private Vector vectorD; //Shadow of forceApp2
        private Vector vectorE; //Shadow of vector A
        private Vector vectorH;
        private Vector vectorI;
        private Vector vectorJ;
        private Vector vectorK;
        private Vector vectorG; //Shadow of vector B
        private Vector vector_C;
        private Vector vector_D;
        private Vector vector_E;
        private Vector vector_G;

        /// <summary>
        /// D minus C; its magnitude scales every offset in the edge constructors, so a zero-length
        /// bar puts all arrow tails on their points.
        /// </summary>
        private Vector vectorCD;

        private Line line1;
        private Line line2;
        private Arrow[] arrow; 
        private LineSegment[] Segment;
        /// <summary>
        /// Each Fig array holds [minX, maxX, minY, maxY] as returned by Sort: Fig1 is the existing
        /// figure, Fig2 and Fig3 are the new groups before they are moved.
        /// </summary>
        private double[] Fig1 = new double[4];
        private double[] Fig2 = new double[4];
        private double[] Fig3 = new double[4];
        private List<Vector> list = new List<Vector>(); //Previously drawn vectors
        private List<Vector> list1 = new List<Vector>(); //Points of the new triangle
        private List<LineSegment> lineSegmentList = new List<LineSegment>();
        private List<Arrow> ArrowList = new List<Arrow>();
        /// <summary>
        /// Length of the side from point2 to point3 of the solved triangle; only the triangle paths
        /// set it, so it stays 0.0 after the edge and boxed-force constructors.
        /// </summary>
        public double unknownForce;

        /// <summary>
        /// Gets or sets the beta.
        /// </summary>
        /// <value>The beta.</value>
        public double Beta
        {
            get { return beta; }
            set { beta = value; }
        }


        /// <summary>
        /// Gets or sets the point1.
        /// </summary>
        /// <value>The point1.</value>
        public Vector Point1
        {
            get { return point1; }
            set { point1 = value; }

        }

        /// <summary>
        /// Gets or sets the point2.
        /// </summary>
        /// <value>The point2.</value>
        public Vector Point2
        {
            get { return point2; }
            set { point2 = value; }
        }

        /// <summary>
        /// Gets or sets the point3.
        /// </summary>
        /// <value>The point3.</value>
        public Vector Point3
        {
            get { return point3; }
            set { point3 = value; }
        }

        /// <summary>
        /// Gets or sets the FBD vectors.
        /// </summary>
        /// <value>The FBD vectors.</value>
        public List<Vector> FBDVectors
        {
            // Returns the list object itself, so changes made by the caller go straight into the
            // points this object published.
            get { return list; }
            set { list = value; }
        }

        /// <summary>
        /// Gets or sets the FBD line segment.
        /// </summary>
        /// <value>The FBD line segment.</value>
        public List<LineSegment> FBDLineSegment
        {
            get { return lineSegmentList; }
            set { lineSegmentList = value; }
        }
        /// <summary>
        /// Gets or sets the FBD arrows.
        /// </summary>
        /// <value>The FBD arrows.</value>
        public List<Arrow> FBDArrows
        {
            get { return ArrowList; }
            set { ArrowList = value; }
        }
        /// <summary>
        /// Constructs the force triangle for an incline.
        /// </summary>
        /// <param name="_th1">The th1.</param>
        /// <param name="_th2">The th2.</param>
        /// <param name="_distance">The distance.</param>
        /// <param name="_force">The force.</param>
        /// <param name="_alpha">The alpha.</param>
        /// <param name="_vectorA">The vector A.</param>
        /// <param name="_vectorB">The vector B.</param>
        /// <param name="_list">The list.</param>
        /// <param name="_gapBetweenFigs">The gap between figs.</param>
        public StaticForceVectors(double _th1,
        double _th2,
        double _distance,
         double _force,
         double _alpha,
        Vector _vectorA,
        Vector _vectorB,
         List<Vector> _list,
         double _gapBetweenFigs)
        {
            // The caller's list is stored by reference; the triangle path reads it for its bounds
            // but does not add the triangle points to it.
            list = _list;
            this.gap = _gapBetweenFigs;
            this.vectorA = _vectorA;
            this.vectorB = _vectorB;
            this.th1 = _th1;
            this.th2 = _th2;
            this.force = _force;
            this.alpha = _alpha;
            this.distance = _distance;
            // Must run last, because it reads th1, th2, alpha, distance, force, gap and both end
            // vectors set above.
            CalculateTrianglePoints();

        }

        /// <summary>
        /// Constructs the specified _vector A.
        /// </summary>
        /// <param name="_vectorA">The _vector A.</param>
        /// <param name="_vectorB">The _vector B.</param>
        /// <param name="_vectorC">The _vector C.</param>
        /// <param name="_vectorD">The _vector D.</param>
        /// <param name="_theta">Angle toward the point C</param>
        /// <param name="angle">The angle between point E and G</param>
        /// <param name="_list">The _list.</param>
        /// <param name="_gapBetweenFigs">The _gap between figs.</param>
        public StaticForceVectors(Vector _vectorA,
            Vector _vectorB,
            Vector _vectorC,
            Vector _vectorD,
            double _theta,
            double angle,
            List<Vector> _list,
            double _gapBetweenFigs)
        {
            this.gap = _gapBetweenFigs;
            theta = _theta;

            // New Vector objects are created because the shifts below change X and Y in place;
            // copying keeps the caller's four vectors where they were.
            vectorC = new Vector(_vectorA.X, _vectorA.Y);
            vectorD = new Vector(_vectorB.X, _vectorB.Y);

            vectorCD = vectorD - vectorC;
            vectorE = new Vector(_vectorC.X, _vectorC.Y);
            vectorG = new Vector(_vectorD.X, _vectorD.Y);

            // Used only for its length, which scales the lower figure's arrows by 0.2 of the
            // distance E to G.
            LineSegment tempLineSegment = new LineSegment(vectorE, vectorG);
            // Each end is pushed 0.3 of the bar length outward, before C and past D. Example: CD
            // of length 10 with theta = PI/2 puts vector_C 3 units below C and vector_D 3 units
            // above D.
            vector_C = new Vector(vectorC.X + vectorCD.magnitude() * 0.3 * Math.Cos(theta + Math.PI), vectorC.Y + vectorCD.magnitude() * 0.3 * Math.Sin(theta + Math.PI));
            vector_D = new Vector(vectorD.X + vectorCD.magnitude() * 0.3 * Math.Cos(theta), vectorD.Y + vectorCD.magnitude() * 0.3 * Math.Sin(theta));
            // Same idea for the lower pair, using angle and 0.2 of the E to G length instead of
            // theta and 0.3.
            vector_E = new Vector(vectorE.X + Math.Cos(angle + Math.PI) * 0.2 * tempLineSegment.Length, vectorE.Y + Math.Sin(angle + Math.PI) * 0.2 * tempLineSegment.Length);
            vector_G = new Vector(vectorG.X + Math.Cos(angle) * 0.2 * tempLineSegment.Length, vectorG.Y + Math.Sin(angle) * 0.2 * tempLineSegment.Length);

            // The upper group goes into this object's own new list, not _list, so the caller's
            // list is only measured and never moved.
            list.Add(vector_C);
            list.Add(vectorC);
            list.Add(vectorD);
            list.Add(vector_D);

            list1.Add(vector_E);
            list1.Add(vectorE);
            list1.Add(vectorG);
            list1.Add(vector_G);


            // Each group's bounds are taken before any shift, so the offsets below are measured
            // from the original positions.
            Fig2 = this.Sort(list);
            Fig3 = this.Sort(list1);
            Fig1 = this.Sort(_list);
            // Left edges are lined up with the existing figure. Example: existing bounds
            // [0,10,0,8], upper group [2,6,-1,1], gap 4: x shift is 0-2 = -2 and y shift is
            // 8-(-1)+2 = 11, so the group spans y 10 to 12, two units above the top of the
            // existing figure.
            ShiftHorizontally(list, Fig1[0] - Fig2[0]);
            ShiftHorizontally(list1, Fig1[0] - Fig3[0]);
            ShiftVertically(list, Fig1[3] - Fig2[2] + gap * 0.5);
            // The lower group's top is placed half a gap below the existing figure's lowest point.
            ShiftVertically(list1, Fig1[2] - Fig3[3] - gap * 0.5);
            //Add new vectors into the vector list
            for (int i = 0; i < list1.Count; i++) list.Add(list1[i]);

            // Three segments draw the upper bar with its extensions, one spans the lower pair, and
            // two join the lower points to their outer ends. All of them are built after the
            // shifts, so they use the moved coordinates.
            Segment = new LineSegment[6];
            Segment[0] = new LineSegment(vector_C, vectorC);
            Segment[1] = new LineSegment(vectorC, vectorD);
            Segment[2] = new LineSegment(vectorD, vector_D);

            Segment[3] = new LineSegment(vector_E, vector_G);
            Segment[4] = new LineSegment(vectorE, vector_E);
            Segment[5] = new LineSegment(vectorG, vector_G);

            for (int i = 0; i < Segment.Length; i++) lineSegmentList.Add(Segment[i]);
            arrow = new Arrow[4];
            // Each arrow goes from the point to its outer end, with the angle argument set to the
            // line's direction plus a quarter or three-quarter turn.
            arrow[0] = new Arrow(vectorC, vector_C, (3.0 / 2.0) * (Math.PI) + theta);
            arrow[1] = new Arrow(vectorD, vector_D, Math.PI / 2.0 + theta);
            arrow[2] = new Arrow(vectorG, vector_G, 3.0 / 2.0 * (Math.PI) + angle);
            arrow[3] = new Arrow(vectorE, vector_E, (Math.PI / 2.0) + angle);
            for (int i = 0; i < arrow.Length; i++) ArrowList.Add(arrow[i]);
        }

        /// <summary>
        /// Constructs the specified _vector A.
        /// </summary>
        /// <param name="_vectorA">The _vector A.</param>
        /// <param name="_vectorB">The _vector B.</param>
        /// <param name="_vectorC">The _vector C.</param>
        /// <param name="_theta">The _theta.</param>
        /// <param name="_list">The _list.</param>
        /// <param name="_gapBetweenFigs">The _gap between figs.</param>
        public StaticForceVectors(Vector _vectorA,
            Vector _vectorB,
            Vector _vectorC,
            double _theta,
            List<Vector> _list,
            double _gapBetweenFigs)
        {
            this.gap = _gapBetweenFigs;
            theta = _theta;
            

            // Copies as in the four-point constructor, so moving them does not move the caller's
            // vectors.
            vectorC = new Vector(_vectorA.X, _vectorA.Y);
            vectorD = new Vector(_vectorB.X, _vectorB.Y);

            vectorCD = vectorD - vectorC;
            vectorE = new Vector(_vectorC.X, _vectorC.Y);
            

            // The C end is pushed along theta + PI and the E end along theta, each by 0.3 of the C
            // to D length.
            vector_C = new Vector(vectorC.X + vectorCD.magnitude() * 0.3 * Math.Cos(theta + Math.PI), vectorC.Y + vectorCD.magnitude() * 0.3 * Math.Sin(theta + Math.PI));
            vector_E = new Vector(vectorE.X + vectorCD.magnitude() * 0.3 * Math.Cos(theta), vectorE.Y + vectorCD.magnitude() * 0.3 * Math.Sin(theta));

            // vectorD is added without an extension point so that it is still shifted along with
            // the others and counts in the bounds.
            list.Add(vector_C);
            list.Add(vectorC);
            list.Add(vectorE);
            list.Add(vector_E);
            list.Add(vectorD);
            Fig2 = this.Sort(list);
            Fig1 = this.Sort(_list);
            

            // The single group is moved so its left edge sits one full gap right of the existing
            // figure's right edge. Example: existing maxX 10, group minX -3, gap 4 gives a shift
            // of 17. No vertical shift is made.
            ShiftHorizontally(list, Fig1[1] - Fig2[0] + gap);
           
            Segment = new LineSegment[3];
            Segment[0] = new LineSegment(vector_C, vectorC);
            Segment[1] = new LineSegment(vectorC, vectorD);
            Segment[2] = new LineSegment(vector_E, vectorE);
           

            for (int i = 0; i < Segment.Length; i++) lineSegmentList.Add(Segment[i]);
            arrow = new Arrow[2];
            arrow[0] = new Arrow(vectorC, vector_C, (3.0 / 2.0) * (Math.PI) + theta);
            arrow[1] = new Arrow(vectorE, vector_E, Math.PI / 2.0 + theta);
            
            for (int i = 0; i < arrow.Length; i++) ArrowList.Add(arrow[i]);
        }
        
        /// <summary>
        /// Constructs the specified _vector A.
        /// </summary>
        /// <param name="_vectorA">The _vector A.</param>
        /// <param name="_vectorB">The _vector B.</param>
        /// <param name="_vectorC">The _vector C.</param>
        /// <param name="_theta">The _theta.</param>
        /// <param name="_list">The _list.</param>
        /// <param name="_gapBetweenFigs">The _gap between figs.</param>
        public StaticForceVectors(Vector _vectorA,
            Vector _vectorB,
            Vector _vectorC,
            double _thetaforce,
            double _theta,
            List<Vector> _list,
            double _gapBetweenFigs)
        {
            this.gap = _gapBetweenFigs;
            theta = _theta;

            vectorC = new Vector(_vectorA.X, _vectorA.Y);
            vectorD = new Vector(_vectorB.X, _vectorB.Y);
            vectorCD = vectorD - vectorC;
            // Bar length saved once; the box and force arrows below are scaled by it.
            double magnitude = vectorCD.magnitude();

            // Unlike the four-point constructor, vector_C goes along theta and vector_D along
            // theta + PI.
            vector_C = new Vector(vectorC.X + vectorCD.magnitude() * 0.3 * Math.Cos(theta), vectorC.Y + vectorCD.magnitude() * 0.3 * Math.Sin(theta));
            vector_D = new Vector(vectorD.X + vectorCD.magnitude() * 0.3 * Math.Cos(theta + Math.PI), vectorD.Y + vectorCD.magnitude() * 0.3 * Math.Sin(theta + Math.PI));

            // E and G lie 0.05 of the bar length on either side of _vectorC along the force
            // direction, so their midpoint is _vectorC itself.
            vectorE = new Vector(_vectorC.X + 0.05 * magnitude * Math.Cos(_thetaforce), _vectorC.Y + 0.05 * magnitude * Math.Sin(_thetaforce));
            vectorG = new Vector(_vectorC.X + 0.05 * magnitude * Math.Cos(Math.PI + _thetaforce), _vectorC.Y + 0.05 * magnitude * Math.Sin(Math.PI + _thetaforce));
            // Force lines run a further 0.3 of the bar length outward from E and G.
            vector_E = new Vector(vectorE.X + Math.Cos(_thetaforce) * 0.3 * magnitude, vectorE.Y + Math.Sin(_thetaforce) * 0.3 * magnitude);
            vector_G = new Vector(vectorG.X + Math.Cos(_thetaforce + Math.PI) * 0.3 * magnitude, vectorG.Y + Math.Sin(_thetaforce + Math.PI) * 0.3 * magnitude);

            // H, I, J and K are E and G moved 0.05 of the bar length each way at right angles to
            // the force. Together they make a square 0.1 bar lengths wide around _vectorC.
            vectorH = new Vector(vectorE.X + 0.05 * magnitude * Math.Cos(_thetaforce + Math.PI / 2.0), vectorE.Y + 0.05 * magnitude * Math.Sin(_thetaforce + Math.PI / 2.0));
            vectorI = new Vector(vectorE.X - 0.05 * magnitude * Math.Cos(_thetaforce + Math.PI / 2.0), vectorE.Y - 0.05 * magnitude * Math.Sin(_thetaforce + Math.PI / 2.0));
            vectorJ = new Vector(vectorG.X - 0.05 * magnitude * Math.Cos(_thetaforce + Math.PI / 2.0), vectorG.Y - 0.05 * magnitude * Math.Sin(_thetaforce + Math.PI / 2.0));
            vectorK = new Vector(vectorG.X + 0.05 * magnitude * Math.Cos(_thetaforce + Math.PI / 2.0), vectorG.Y + 0.05 * magnitude * Math.Sin(_thetaforce + Math.PI / 2.0));

            // Midpoint of G and E, which works out to the _vectorC position.
            vectorC_ = new Vector(0.5 * (vectorG.X + vectorE.X), 0.5 * (vectorG.Y + vectorE.Y));
            list.Add(vector_C);
            list.Add(vectorC);
            list.Add(vectorD);
            list.Add(vector_D);


            // The order matters. The first three entries are the ones kept later, and the rest
            // (box corners, E, G) sit at indexes 3 to 8.
            list1.Add(vector_E);
            list1.Add(vectorC_);
            list1.Add(vector_G);
            list1.Add(vectorH);
            list1.Add(vectorI);
            list1.Add(vectorJ);
            list1.Add(vectorK);
            list1.Add(vectorE);
            list1.Add(vectorG);



            // Bounds and shifts follow the four-point edge constructor: upper group half a gap
            // above the existing figure, lower group half a gap below, left edges aligned.
            Fig2 = this.Sort(list);
            Fig3 = this.Sort(list1);
            Fig1 = this.Sort(_list);
            ShiftHorizontally(list, Fig1[0] - Fig2[0]);
            ShiftHorizontally(list1, Fig1[0] - Fig3[0]);
            ShiftVertically(list, Fig1[3] - Fig2[2] + gap * 0.5);
            ShiftVertically(list1, Fig1[2] - Fig3[3] - gap * 0.5);
            //Add new vectors into the vector list
            list1.RemoveRange(3, 6);
            // After RemoveRange(3, 6) only vector_E, vectorC_ and vector_G remain. The box
            // corners, E and G still count toward the bounds and the shift, but they are not
            // published in FBDVectors.
            for (int i = 0; i < list1.Count; i++) list.Add(list1[i]);

            // Three segments for the bar, two force lines, and four segments closing the square
            // H-I-J-K.
            Segment = new LineSegment[9];
            Segment[0] = new LineSegment(vector_C, vectorC);
            Segment[1] = new LineSegment(vectorC, vectorD);
            Segment[2] = new LineSegment(vectorD, vector_D);

            Segment[3] = new LineSegment(vector_E, vectorE);
            Segment[4] = new LineSegment(vector_G, vectorG);
            Segment[5] = new LineSegment(vectorH, vectorI);
            Segment[6] = new LineSegment(vectorI, vectorJ);
            Segment[7] = new LineSegment(vectorJ, vectorK);
            Segment[8] = new LineSegment(vectorK, vectorH);

            for (int i = 0; i < Segment.Length; i++) lineSegmentList.Add(Segment[i]);
            arrow = new Arrow[4];
            // Bar arrows point from each end to its outer point. The two force arrows point from
            // the outer ends back toward E and G, and both are given the same angle argument.
            arrow[0] = new Arrow(vectorC, vector_C, (3.0 / 2.0) * (Math.PI) + theta);
            arrow[1] = new Arrow(vectorD, vector_D, Math.PI / 2.0 + theta);
            arrow[2] = new Arrow(vector_G, vectorG, Math.PI / 2.0 + _thetaforce);
            arrow[3] = new Arrow(vector_E, vectorE, Math.PI / 2.0 + _thetaforce);
            for (int i = 0; i < arrow.Length; i++) ArrowList.Add(arrow[i]);
        }

        /// <summary>
        /// Draws only the boxed force glyph at _vectorC, with no bar, using the gap as the size
        /// scale in place of a bar length.
        /// </summary>
        public StaticForceVectors(Vector _vectorC,
            double _thetaforce,
            List<Vector> _list,
            double _gapBetweenFigs)
        {

            this.gap = _gapBetweenFigs;
            // With mag equal to the gap, the square is 0.1 gap wide and each force line is 0.3 gap
            // long.
            double mag = _gapBetweenFigs;
           
            vectorE = new Vector(_vectorC.X + 0.05 * mag * Math.Cos(_thetaforce), _vectorC.Y + 0.05 * mag * Math.Sin(_thetaforce));
            vectorG = new Vector(_vectorC.X + 0.05 * mag * Math.Cos(Math.PI + _thetaforce), _vectorC.Y + 0.05 * mag * Math.Sin(Math.PI + _thetaforce));
            vector_E = new Vector(vectorE.X + Math.Cos(_thetaforce) * 0.3 * mag, vectorE.Y + Math.Sin(_thetaforce) * 0.3 * mag);
            vector_G = new Vector(vectorG.X + Math.Cos(_thetaforce + Math.PI) * 0.3 * mag, vectorG.Y + Math.Sin(_thetaforce + Math.PI) * 0.3 * mag);

            vectorH = new Vector(vectorE.X + 0.05 * mag * Math.Cos(_thetaforce + Math.PI / 2.0), vectorE.Y + 0.05 * mag * Math.Sin(_thetaforce + Math.PI / 2.0));
            vectorI = new Vector(vectorE.X - 0.05 * mag * Math.Cos(_thetaforce + Math.PI / 2.0), vectorE.Y - 0.05 * mag * Math.Sin(_thetaforce + Math.PI / 2.0));
            vectorJ = new Vector(vectorG.X - 0.05 * mag * Math.Cos(_thetaforce + Math.PI / 2.0), vectorG.Y - 0.05 * mag * Math.Sin(_thetaforce + Math.PI / 2.0));
            vectorK = new Vector(vectorG.X + 0.05 * mag * Math.Cos(_thetaforce + Math.PI / 2.0), vectorG.Y + 0.05 * mag * Math.Sin(_thetaforce + Math.PI / 2.0));

            vectorC_ = new Vector(0.5 * (vectorG.X + vectorE.X), 0.5 * (vectorG.Y + vectorE.Y));

            list1.Add(vector_E);
            list1.Add(vectorC_);
            list1.Add(vector_G);
            list1.Add(vectorH);
            list1.Add(vectorI);
            list1.Add(vectorJ);
            list1.Add(vectorK);
            list1.Add(vectorE);
            list1.Add(vectorG);



            Fig3 = this.Sort(list1);
            Fig1 = this.Sort(_list);

            // The glyph's left edge sits half a gap right of the existing figure's left edge, and
            // its top sits half a gap below the existing figure's bottom.
            ShiftHorizontally(list1, Fig1[0] - Fig3[0] + gap * 0.5);
            ShiftVertically(list1, Fig1[2] - Fig3[3] - gap * 0.5);
            // Removes the box corners, E and G from the list before publishing, as in the bar
            // version; list here is this object's own new list.
            list1.RemoveRange(3, 6);
            for (int i = 0; i < list1.Count; i++) list.Add(list1[i]);

            Segment = new LineSegment[6];
            

            Segment[0] = new LineSegment(vector_E, vectorE);
            Segment[1] = new LineSegment(vector_G, vectorG);
            Segment[2] = new LineSegment(vectorH, vectorI);
            Segment[3] = new LineSegment(vectorI, vectorJ);
            Segment[4] = new LineSegment(vectorJ, vectorK);
            Segment[5] = new LineSegment(vectorK, vectorH);

            for (int i = 0; i < Segment.Length; i++) lineSegmentList.Add(Segment[i]);
            arrow = new Arrow[2];
            arrow[0] = new Arrow(vector_G, vectorG, Math.PI / 2.0 + _thetaforce);
            arrow[1] = new Arrow(vector_E, vectorE, Math.PI / 2.0 + _thetaforce);
            for (int i = 0; i < arrow.Length; i++) ArrowList.Add(arrow[i]);
        }

        /// <summary>
        /// Solves a closed force triangle. The known force of size force at angle alpha runs from
        /// the origin, and two other sides at fixed directions close it; the triangle is then moved
        /// right of the existing figure. When the ends differ, beta, the direction of the third
        /// side, is found first from the incline geometry.
        /// </summary>
        public void CalculateTrianglePoints()
        {
            // Unit direction of the first unknown side; it is used both for the incline line
            // through A and for the triangle side through the origin.
            this.vectorN1 = new Vector(Math.Cos(th1), Math.Sin(th1));
            // Both parameters being the same object (a reference check, not equal coordinates)
            // skips the geometry and makes the third side perpendicular to th2.
            if (object.ReferenceEquals(this.vectorA, this.vectorB)) beta = th2 + Math.PI / 2.0;
            else
            {

                this.vectorN2 = new Vector(Math.Cos(alpha), Math.Sin(alpha));
                // A point distance away from B along th2.
                this.vectorF = new Vector(this.vectorB.X + this.distance * Math.Cos(th2), this.vectorB.Y + this.distance * Math.Sin(th2));

                this.line1 = new Line(vectorA, this.vectorN1);
                this.line2 = new Line(this.vectorF, this.vectorN2);
                // The line through A along N1 meets the line through F along N2; the third side's
                // direction then points from B to that crossing.
                this.vectorInt = Line.Intersection(this.line1, this.line2);

                // Atan2 gives beta in the range -PI to PI from the B-to-intersection offset; if
                // vectorB equals vectorInt it returns 0.
                beta = Math.Atan2(this.vectorInt.Y - this.vectorB.Y, this.vectorInt.X - this.vectorB.X);
            }
            
            point1 = new Vector(0, 0);
            // The known force side, force units long at angle alpha.
            point2 = new Vector(force * Math.Cos(alpha), force * Math.Sin(alpha));
            vectorN3 = new Vector(Math.Cos(beta), Math.Sin(beta));
            line1 = new Line(point1, vectorN1);
            line2 = new Line(point2, vectorN3);
            // The third vertex is where the side along th1 through the origin meets the side along
            // beta through point2. Example: force 10, alpha 0, th1 = PI/2, beta = 3PI/4 gives
            // point2 (10,0), point3 (0,10) and unknownForce about 14.14.
            point3 = Line.Intersection(line1, line2);
            list1.Add(point1);
            list1.Add(point2);
            list1.Add(point3);

            // Bounds are taken before the shift; list is the caller's existing figure, list1 the
            // three triangle points.
            Fig1 = this.Sort(list);
            Fig2 = this.Sort(list1);

            // Moves the triangle so its leftmost vertex is half a gap right of the existing
            // figure's rightmost point; only X changes.
            shift = Fig1[1] - Fig2[0] + gap * 0.5;
            point1.X += shift;
            point2.X += shift;
            point3.X += shift;

            // The closing side's length, measured after the shift, which does not change lengths.
            unknownForce =(point3-point2).magnitude();

            // Arrows follow the loop point1 to point2 to point3 and back, so the forces are drawn
            // head to tail.
            arrow = new Arrow[3];
            arrow[0] = new Arrow(point1, point2, (Math.PI / 2.0) + alpha);
            arrow[1] = new Arrow(point2, point3, (1.0 / 2.0) * (Math.PI) + beta);
            arrow[2] = new Arrow(point3, point1, Math.PI / 2.0 + th1);
            for (int i = 0; i < arrow.Length; i++) ArrowList.Add(arrow[i]);
            // Beta is replaced by the actual direction from point2 to point3. This can differ from
            // the solved beta by PI when the crossing lies behind point2, and it is the value the
            // Beta property returns.
            beta = Math.Atan2(point3.Y - point2.Y, point3.X - point2.X);
        }


        /// <summary>
        /// Constructs the specified _th1.
        /// </summary>
        /// <param name="_th1">The _th1.</param>
        /// <param name="_th2">The _th2.</param>
        /// <param name="_distance">The _distance.</param>
        /// <param name="_force">The _force.</param>
        /// <param name="_alpha">The _alpha.</param>
        /// <param name="_vectorA">The _vector A.</param>
        /// <param name="_list">The list of plot points.</param>
        /// <param name="_gapBetweenFigs">The _gap between figs.</param>
        public StaticForceVectors(double _th1,
        double _th2,
        double _distance,
        double _force,
        double _alpha,
        Vector _vectorA,
        List<Vector> _list,
        double _gapBetweenFigs)
        {
            // Same triangle as CalculateTrianglePoints, but th2 is taken directly as the third
            // side's direction instead of being derived from incline geometry.
            list = _list;
            list1.Clear();
            this.vectorN1 = new Vector(Math.Cos(_th1), Math.Sin(_th1));

            point1 = new Vector(0, 0);
            point2 = new Vector(_force * Math.Cos(_alpha), _force * Math.Sin(_alpha));
            // Here th2 itself is the direction of the side through point2; no incline intersection
            // is computed and the beta field is not set.
            vectorN3 = new Vector(Math.Cos(_th2), Math.Sin(_th2));
            line1 = new Line(point1, vectorN1);
            line2 = new Line(point2, vectorN3);
            point3 = Line.Intersection(line1, line2);
            list1.Add(point1);
            list1.Add(point2);
            list1.Add(point3);

            Fig1 = this.Sort(list);
            Fig2 = this.Sort(list1);

            // Same placement rule: the leftmost vertex goes half a gap right of the existing
            // figure's right edge.
            shift = Fig1[1] - Fig2[0] + _gapBetweenFigs * 0.5;
            point1.X += shift;
            point2.X += shift;
            point3.X += shift;

            // Length of the side from point2 to point3 after the shift.
            unknownForce = (point3 - point2).magnitude();

            arrow = new Arrow[3];
            arrow[0] = new Arrow(point1, point2, (Math.PI / 2.0) + _alpha);
            arrow[1] = new Arrow(point2, point3, (1.0 / 2.0) * (Math.PI) + _th2);
            arrow[2] = new Arrow(point3, point1, Math.PI / 2.0 + _th1);
            for (int i = 0; i < arrow.Length; i++) ArrowList.Add(arrow[i]);
        }

        /// <summary>
        /// Moves every vector in place. This works because Vector is a reference type, so segments
        /// or lists holding the same objects see the new X.
        /// </summary>
        private void ShiftHorizontally(List<Vector> _vectorlist, double _shift)
        {
            foreach (Vector v in _vectorlist) v.X += _shift;
        }

        /// <summary>
        /// Vertical counterpart; it adds _shift to each Y in place.
        /// </summary>
        private void ShiftVertically(List<Vector> _vectorlist, double _shift)
        {
            foreach (Vector v in _vectorlist) v.Y += _shift;
        }

        // Sort function
        /// <summary>
        /// Sorts the specified _list.
        /// </summary>
        /// <param name="_list">The _list.</param>
        /// <returns></returns>
        public double[] Sort(List<Vector> _list)
        {
            // Returns the bounding box as [minX, maxX, minY, maxY] by sorting X and Y separately.
            // Example: (1,5), (3,-2), (-4,0) gives [-4, 3, -2, 5].
            double[] xArray = new double[_list.Count];
            double[] yArray = new double[_list.Count];
            double[] array = new double[4];
            for (int i = 0; i < _list.Count; i++)
            {
                xArray[i] = _list[i].X;
                yArray[i] = _list[i].Y;
            }
            Array.Sort(xArray);
            Array.Sort(yArray);
            // An empty list makes these arrays zero length, so indexing element 0 throws
            // IndexOutOfRangeException.
            array[0] = xArray[0];
            array[1] = xArray[_list.Count - 1];
            array[2] = yArray[0];
            array[3] = yArray[_list.Count - 1];
            return array;
        }
    }
}
