/*
 * Draws kinematic vector diagrams (position, velocity and acceleration) on a ZedGraph control, and
 * supplies the line and segment geometry they use. Each Graph constructor turns segments or arrows
 * into two-point PointPairLists and passes them to a drawing method. Every drawing method adds
 * curves to the shared zg.GraphPane and then redraws the control. The position/velocity
 * constructor must run before DrawVelDash, because DrawVelDash scales with Axis1, which only that
 * constructor sets. Line.Intersection and LineSegment give the vector math that builds or extends
 * the segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZedGraph;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VectorDiagramsV2
{
    /// <summary>
    /// Each constructor draws straight away onto the given control's pane, so building a Graph is
    /// the drawing call; the object is not a passive model.
    /// </summary>
    public class Graph
    {
        /// <summary>
        /// Width used for every curve the class adds, solid or dashed.
        /// </summary>
        const float lineWidth = 2.5f;
        public ZedGraphControl zg;
        PointPairList _PointPairList1;
        PointPairList _PointPairList2;
        PointPairList _PointPairList3;
        PointPairList _PointPairList;
        PointPair _PointPair1;
        PointPair _PointPair2;
        PointPair _PointPair3;
        /// <summary>
        /// Axis ranges from Sort; Axis1 is set only by the position/velocity constructor and Axis2
        /// only by the acceleration one.
        /// </summary>
        Sort Axis1, Axis2;
        string title;
        public ZedGraphControl ZG
        {
            get { return zg; }
            set { zg = value; }
        }
        string[] name = new string[1000];
        /// <summary>
        /// These are fields, not locals, so b keeps counting across both dash passes of one
        /// velocity diagram: the first pass uses color[1] and color[2], the second color[3] and
        /// color[4].
        /// </summary>
        int a = 1,b=1,z=0; //a,b = counter starts at 1, z =0
        /// <summary>
        /// Clears the pane, then draws each segment solid in its own colour with label[i]. In
        /// velocity mode it also adds dashed extended guide lines. The seven-entry colour table and
        /// label must have an entry for each segment.
        /// </summary>
        public Graph(List<LineSegment> _lineSeg1, ZedGraphControl _zg, TextObj[] label,bool IsPosition)
        {
            do {
                name[z] = "Picture";
            } while (++z < 1000);
            z = 0;
            int i = 0;
            GraphPane pane = new GraphPane();
            pane = _zg.GraphPane; //binding graph panel to graph pane
            pane.CurveList.Clear();    // clear the curves
            pane.GraphObjList.Clear(); //  and the graph objects
            // The bounds come from every segment before any drawing, so all curves share one fixed
            // scale.
            Axis1 = new Sort(_lineSeg1);
            foreach (LineSegment lineseg in _lineSeg1)
            {   
                _PointPair1 = new PointPair(lineseg.Point1.X, lineseg.Point1.Y);
                _PointPair2 = new PointPair(lineseg.Point2.X, lineseg.Point2.Y); ;
                zg = _zg;
                _PointPairList = new PointPairList();
                _PointPairList.Add(_PointPair1); //Adding a vector to a list
                _PointPairList.Add(_PointPair2);
                Color[] color = {Color.Blue,Color.Red,Color.Green,Color.DarkCyan,Color.DarkGoldenrod,Color.Red, Color.Chocolate };
                if (IsPosition) //if position diagram no need to duplicate vector
                {
                    title = "Position";
                    Draw(null, _PointPairList, color[i], SymbolType.Circle, label[i], Axis1,title);
                }

                else
                {
                    title = "Velocity Vector Diagram";
                    Draw(null, _PointPairList, color[i], SymbolType.Circle, label[i], Axis1,title);
                    // Guides are drawn right after segment 0, for segments 1 and 2, and after
                    // segment 2, for segments 3 and 4. The second pass needs more than four
                    // segments; for example, with five segments i=2 gives 4 < 5.
                    if (i==0 || (i == 2 && i + 2 < _lineSeg1.Count))
                        for (a = i+1; a <= i + 2; a++)
                        {
                            // Uses the full list, not lineseg, so a guide can be drawn for a
                            // segment before its own solid line.
                            DrawVelDash(_lineSeg1[a], color[b]);
                            b++;
                        }
                }
                i++;
            }
        }
        /// <summary>
        /// Acceleration diagram: draws the _lineSeg1 segments solid, then the _lineSeg2 segments
        /// dashed, on the bounds of both lists. Both loops index the same label array from zero, so
        /// label[k] is added once for each list that has a k-th segment.
        /// </summary>
        public Graph(List<LineSegment> _lineSeg1,List<LineSegment> _lineSeg2, ZedGraphControl _zg, TextObj[] label)
        {
            int i = 0;
            _zg.GraphPane.CurveList.Clear();    // clear the curves
            _zg.GraphPane.GraphObjList.Clear(); //  and the graph objects
            Axis2 = new Sort(_lineSeg2,_lineSeg1);
            title = "Acceleration Vector Diagram";
            foreach (LineSegment lineseg1 in _lineSeg1)
            {
                _PointPair1 = new PointPair(lineseg1.Point1.X, lineseg1.Point1.Y);
                _PointPair2 = new PointPair(lineseg1.Point2.X, lineseg1.Point2.Y); ;
                zg = _zg;
                _PointPairList = new PointPairList();
                _PointPairList.Add(_PointPair1); //Adding a vector to a list
                _PointPairList.Add(_PointPair2);
                Color[] color = {Color.Blue,Color.Red,Color.Green,Color.DarkCyan,Color.DarkGoldenrod,Color.Red };
                Draw(null, _PointPairList, color[i], SymbolType.Circle, label[i], Axis2, title);
                i++;
            }
            int j = 0;
            foreach (LineSegment lineseg2 in _lineSeg2)
            {
                _PointPair1 = new PointPair(lineseg2.Point1.X, lineseg2.Point1.Y);
                _PointPair2 = new PointPair(lineseg2.Point2.X, lineseg2.Point2.Y); ;
                zg = _zg;
                _PointPairList = new PointPairList();
                _PointPairList.Add(_PointPair1); //Adding a vector to a list
                _PointPairList.Add(_PointPair2);
                // Colours come in pairs, so dashed segments 0 and 1 are Blue, 2 and 3 Red, and so
                // on: each pair of component vectors matches one solid vector's colour from the
                // first loop.
                Color[] color = {Color.Blue,Color.Blue,Color.Red,Color.Red,Color.Green,Color.Green,Color.DarkCyan,
                                 Color.DarkCyan, Color.DarkGoldenrod, Color.DarkGoldenrod, Color.Red, Color.Red,
                                 Color.Empty, Color.Empty, Color.Empty, Color.Empty, Color.Empty };
                Drawdash(null, _PointPairList, color[j], SymbolType.Circle, label[j], Axis2);
                j++;
            }
        }
        /// <summary>
        /// Draws each arrow as a closed triangle through its three points. It does not clear the
        /// pane, so arrowheads go on top of a diagram drawn before.
        /// </summary>
        public Graph(List<Arrow> _arrow, ZedGraphControl _zg, bool IsVelArrow)
        {
            int i = 0;
            foreach (Arrow arrow in _arrow)
            {
                _PointPair1 = new PointPair(arrow.point1.X, arrow.point1.Y);
                _PointPair2 = new PointPair(arrow.point2.X, arrow.point2.Y);
                _PointPair3 = new PointPair(arrow.point3.X, arrow.point3.Y);
                zg = _zg;
                _PointPairList1 = new PointPairList();
                _PointPairList2 = new PointPairList();
                _PointPairList3 = new PointPairList();
                // The three lists share end points (1-2, 2-3, 3-1), so the three curves close the
                // triangle.
                _PointPairList1.Add(_PointPair1); //Adding a vector to a list
                _PointPairList1.Add(_PointPair2);
                _PointPairList2.Add(_PointPair2);
                _PointPairList2.Add(_PointPair3);
                _PointPairList3.Add(_PointPair3);
                _PointPairList3.Add(_PointPair1);
                // Each colour fills three slots. Stepping by three gives each velocity arrow a new
                // colour; stepping by one gives three arrows in a row the same colour, matching
                // the pairing of the acceleration components.
                Color[] color = {Color.Blue,Color.Blue,Color.Blue,Color.Red, Color.Red, Color.Red,Color.Green, Color.Green, Color.Green,
                                 Color.DarkCyan,Color.DarkCyan,Color.DarkCyan,Color.DarkGoldenrod, Color.DarkGoldenrod, Color.DarkGoldenrod,
                                 Color.Red, Color.Red, Color.Empty };
                DrawArrow(null, _PointPairList1, _PointPairList2, _PointPairList3, color[i], SymbolType.Circle);
                if (IsVelArrow) i += 3;
                else i++;
            }
        }
        /// <summary>
        /// Adds one solid curve and its label, sets the pane title, then applies the shared axis
        /// setup and redraw.
        /// </summary>
        public void Draw(string text, PointPairList list, Color color, SymbolType symbol, TextObj _txt, Sort Axis, string title)
        {
            // This sets the TextObj default, which is static, so it affects later-created text
            // objects and not just this pane.
            TextObj.Default.FontSize = 15;
            GraphPane pane = new GraphPane();
            pane = zg.GraphPane; //binding graph panel to graph pane
            pane.GraphObjList.Add(_txt); //adding text to graph pane
            pane.Title.Text = title;
            pane.Title.FontSpec.Size = 25;
            LineItem myCurve = pane.AddCurve(text, list, color, symbol);

            myCurve.Line.Width = lineWidth;
            GraphProperties(pane, Axis);
        }
        /// <summary>
        /// Same as Draw but dashed and leaving the title unchanged, so the title from the solid
        /// pass stays.
        /// </summary>
        public void Drawdash(string text, PointPairList list, Color color, SymbolType symbol, TextObj _txt,Sort Axis)
        {
            GraphPane pane = zg.GraphPane;
            pane.GraphObjList.Add(_txt); //adding text to graph pane
            LineItem myCurve = pane.AddCurve(text, list, color, symbol); //Adding curve to a graph
            myCurve.Line.Width = lineWidth;
            myCurve.Line.Style = DashStyle.Dash;

            GraphProperties(pane, Axis);
        }
        /// <summary>
        /// Only turns the grid on and redraws. It leaves the axis limits from the last
        /// GraphProperties call, so arrows drawn outside them may be clipped.
        /// </summary>
        public void DrawArrow(string text, PointPairList list1, PointPairList list2, PointPairList list3, Color color, SymbolType symbol)
        {
            GraphPane pane = zg.GraphPane;
            LineItem myCurve1 = pane.AddCurve(text, list1, color, symbol); //Adding curve to a graph
            LineItem myCurve2 = pane.AddCurve(text, list2, color, symbol); //Adding curve to a graph
            LineItem myCurve3 = pane.AddCurve(text, list3, color, symbol); //Adding curve to a graph
            myCurve1.Line.Width = lineWidth;
            myCurve2.Line.Width = lineWidth;
            myCurve3.Line.Width = lineWidth;
            pane.XAxis.MajorGrid.IsVisible = true;
            pane.YAxis.MajorGrid.IsVisible = true;
            // Tell ZedGraph to refigure the
            // axes since the data have changed
            zg.AxisChange();
            zg.Invalidate();
            zg.Refresh();
        }
        /// <summary>
        /// Draws a dashed guide along the line of a segment, extended past both ends by Norm, on
        /// the position/velocity bounds.
        /// </summary>
        public void DrawVelDash(LineSegment lineseg, Color color)
        {
            GraphPane pane = zg.GraphPane;
            lineseg = Norm(lineseg);
            PointPairList list = new PointPairList();
            PointPair _PointPair1 = new PointPair(lineseg.point1.X, lineseg.point1.Y);
            PointPair _PointPair2 = new PointPair(lineseg.point2.X, lineseg.point2.Y);
            list.Add(_PointPair1);
            list.Add(_PointPair2);

            LineItem myCurve = pane.AddCurve(null, list, color, SymbolType.Circle);
            myCurve.Line.Width = lineWidth;
            myCurve.Line.Style = DashStyle.Dash;
            GraphProperties(pane, Axis1);
        }  
        /// <summary>
        /// Shared ending for the drawing methods: grid, anti-aliasing, fixed scale limits from
        /// Sort, hidden axes, then recalculation and repaint.
        /// </summary>
        private void GraphProperties(GraphPane graphpane, Sort axis)
        {
            GraphPane pane = graphpane;
            pane.XAxis.MajorGrid.IsVisible = true;
            pane.YAxis.MajorGrid.IsVisible = true;
            zg.IsAntiAlias = true; // Anti Aliasing graph

            // Scaling Zedgraph 
            pane.XAxis.Scale.Min = axis.NumXmin;
            // Setting Min and Max explicitly turns off ZedGraph autoscaling, so AxisChange keeps
            // these limits and does not fit them to the data.
            pane.XAxis.Scale.Max = axis.NumXmax;
            pane.XAxis.IsVisible = false;
            pane.YAxis.Scale.Min = axis.NumYmin;
            pane.YAxis.Scale.Max = axis.NumYmax;
            pane.YAxis.IsVisible = false;
            // Tell ZedGraph to refigure the
            // axes since the data have changed
            zg.AxisChange();
            zg.Invalidate();
            zg.Refresh();

            // Shows point coordinates to two decimals when the mouse hovers over a point.
            zg.IsShowPointValues = true;
            zg.PointValueFormat = "0.00";
        }
        /// <summary>
        /// Returns a longer segment along the same direction. With unit direction u and length L,
        /// it runs from point1 - u*L to point1 + 1.5*u*L, for a total length of 2.5L.
        /// </summary>
        public static LineSegment Norm(LineSegment LS)
        {
            Vector a = new Vector(LS.point1.X, LS.point1.Y);
            Vector b = new Vector(LS.point2.X, LS.point2.Y);
            Vector normVect = b - a;
            normVect = normVect.Normalize(normVect);
            // Example: point1=(0,0), point2=(2,0), L=2, so u=(1,0); the new end is (3,0) and the
            // new start (-2,0).
            Vector normVect2 = a + normVect * 1.5 * LS.length;
            b = a - normVect * LS.length;
            LS = new LineSegment(b, normVect2);
            return LS;
        }
    }
    /// <summary>
    /// An infinite line given by a point on it and a direction vector; the direction need not be
    /// unit length.
    /// </summary>
    public class Line   //Define a class named "Line" with members "point" and "direction"
    {
        public Vector point;
        public Vector direction;
        public Vector Point
        {get { return point; } set { point = value; }}
        public Vector Direction
        {get { return direction; } set { direction = value; }}

        public Line(Vector _point, Vector _direction)   //Adding constructors to the declaration of the class name "Line"
        { point = _point;   direction = _direction;}

        /// <summary>
        /// Solves pointA + s*dirA = pointB + t*dirB with 2D cross products and returns the point at
        /// t along line B.
        /// </summary>
        public static Vector Intersection(Line _lineA, Line _lineB)
        {
            //New object with an unassigned value;
            Vector Intersection = new Vector();

            double A_pointX = _lineA.point.X;
            double A_pointY = _lineA.point.Y;

            double B_pointX = _lineB.point.X;
            double B_pointY = _lineB.point.Y;

            double A_directionX = _lineA.direction.X;
            double A_directionY = _lineA.direction.Y;

            double B_directionX = _lineB.direction.X;
            double B_directionY = _lineB.direction.Y;

            // 2D cross product of (pointB - pointA) with dirA.
            double Denominator = (B_pointX - A_pointX) * A_directionY -
                                 (B_pointY - A_pointY) * A_directionX;
            // Cross product of the two directions; it is zero when the lines are parallel, and the
            // double division then gives non-finite coordinates, not an exception.
            double Numerator = B_directionY * A_directionX -
                               B_directionX * A_directionY;

            // Example: A through (0,0) with direction (1,0), B through (2,-1) with direction
            // (0,1). Both values are 1, so t=1 and the result is (2,0).
            double Fraction = Denominator / Numerator;

            Intersection.X = B_pointX + Fraction * B_directionX;
            Intersection.Y = B_pointY + Fraction * B_directionY;

            return Intersection;
        }
    }
    /// <summary>
    /// A segment between two points, with its length cached when it is built.
    /// </summary>
    public class LineSegment
    {
        public Vector point1;
        public Vector point2;
        public double length;
        public Vector Point1{get { return point1; } set { point1 = value; }}
        public Vector Point2{get { return point2; } set { point2 = value;}}
        public double Length{get { return length; } set { length = value; }}

        /// <summary>
        /// Length is computed only here. Assigning Point1 or Point2 later does not update it, and
        /// Norm relies on it.
        /// </summary>
        public LineSegment(Vector _point1, Vector _point2) //Adding constructors to the declaration of the class name "LineSegment"
        { point1 = _point1;  point2 = _point2; Vector distance = point2 - point1;   length = distance.magnitude();}
    }
}
