/*
 * Draws the segment between the two points of a LineSegment onto a ZedGraphControl's pane, piece
 * by piece, all inside the constructor. The segment is split into equal steps, and each step is
 * added as its own two-point curve with no symbol, followed by a refresh, so the line is built up
 * as a chain of short curves. The type argument picks the style: 1 draws 50 thin pieces, 2 draws
 * 50 pieces of width 2.5, and 3 draws 25 pieces of width 2.5; any other value draws nothing.
 * Non-vertical segments are stepped along X and vertical ones along Y.
 */
using System.Windows.Forms;
using ZedGraph;
using System.Drawing;
namespace VectorDiagramsV2
{
    class ICplay
    {
        public int j=0;
        LineSegment link1;
        /// <summary>
        /// n holds the per-step increment along X, or along Y for a vertical segment, and m holds
        /// the slope used to compute Y from X.
        /// </summary>
        Vector vectorA; public double n; public double m; public int i;
        public int type;
        private PointPairList set1;
        PointPair one; PointPair two;
        /// <summary>
        /// Current end of the drawn chain; it starts at Point1, and after each step it holds the
        /// point just reached, which becomes the start of the next piece.
        /// </summary>
        public double x2; public double y2;
        public Color color;
        ZedGraphControl zed;
        LineSegment lineseg;
        private PointPairList set ;
        /// <summary>
        /// All drawing happens here, straight onto the pane of the control passed in, so the
        /// control must already be the one the segment belongs on.
        /// </summary>
        public ICplay(LineSegment _link1, ZedGraphControl _zedgraphcontrol1, int _type,Color _color)
        {
            link1 = _link1;
            zed = _zedgraphcontrol1;
            type = _type;
            color = _color;
            x2 = link1.Point1.X;
            y2 = link1.Point1.Y;
            // Step counts: nSteps is used by types 1 and 2, and nStepCd by type 3.
            double nSteps = 50;
            double nStepCd = 25;


            if (type == 1)
            {
                n = link1.Point2.X - link1.Point1.X;
                // A zero X difference means a vertical segment, where the slope would divide by
                // zero, so the else branch steps along Y instead.
                if (n != 0)
                {
                    n = n / nSteps;
                    m = (link1.Point2.Y - link1.Point1.Y) / (link1.Point2.X - link1.Point1.X);

                    for (i = 1; i <= nSteps; i++)
                    {
                        one = new PointPair(x2, y2);
                        vectorA = new Vector(link1.Point1.X, link1.Point1.Y);
                        // Each X is measured from Point1 rather than added to the previous X, so
                        // the last step lands on Point2.X up to rounding, and Y follows the line
                        // through Point1 with slope m. For (0,0) to (10,5): n = 0.2 and m = 0.5,
                        // so step 1 reaches (0.2, 0.1) and step 50 reaches (10, 5).
                        x2 = link1.Point1.X + i * n;
                        y2 = m * x2 - m * link1.Point1.X + link1.Point1.Y;
                        two = new PointPair(x2, y2);
                        set1 = new PointPairList();
                        set1.Add(one);
                        set1.Add(two);

                        GraphPane pane = new GraphPane();
                        pane = zed.GraphPane;
                        // Each step adds a new curve with an empty label to the control's pane
                        // instead of extending one curve, so the pane gains one curve per step.
                        LineItem myCurve = pane.AddCurve("", set1, color, SymbolType.None);
                        // Refreshing inside the loop repaints after every piece, so the segment is
                        // seen growing from Point1 to Point2.
                        zed.Refresh();
                    }
                }
                else
                {
                    // Vertical case: Y is stepped by n from Point1.Y while X stays fixed; if both
                    // points coincide, n is 0 and every piece has zero length.
                    n = link1.Point2.Y - link1.Point1.Y;
                    n = n / nSteps;
                    for (i = 1; i <= nSteps; i++)
                    {
                        one = new PointPair(x2, y2);
                        vectorA = new Vector(link1.Point1.X, link1.Point1.Y);
                        y2 = link1.Point1.Y + i * n;
                        x2 = link1.Point1.X;
                        two = new PointPair(x2, y2);
                        set1 = new PointPairList();
                        set1.Add(one);
                        set1.Add(two);
                        GraphPane pane = new GraphPane();
                        pane = zed.GraphPane;
                        LineItem myCurve = pane.AddCurve("", set1, color, SymbolType.None);
                        zed.Refresh();


                    }
                }
            }
            else if (type == 2)
            {
                one = new PointPair(link1.Point1.X, link1.Point1.Y);
                two = new PointPair(link1.Point2.X, link1.Point2.Y);
                set = new PointPairList();
                set.Add(one);
                n = link1.Point2.X - link1.Point1.X;
                if (n != 0)
                {
                    n = n / nSteps;
                    m = (link1.Point2.Y - link1.Point1.Y) / (link1.Point2.X - link1.Point1.X);

                    for (i = 1; i <= nSteps; i++)
                    {
                        one = new PointPair(x2, y2);
                        vectorA = new Vector(link1.Point1.X, link1.Point1.Y);
                        x2 = link1.Point1.X + i * n;
                        y2 = m * x2 - m * link1.Point1.X + link1.Point1.Y;
                        two = new PointPair(x2, y2);
                        set1 = new PointPairList();
                        set1.Add(one);
                        set1.Add(two);

                        GraphPane pane = new GraphPane();
                        pane = zed.GraphPane;
                        LineItem myCurve = pane.AddCurve("", set1, color, SymbolType.None);
                        myCurve.Line.Width = 2.5F;
                        zed.Refresh();

                    }
                }
                else
                {
                    n = link1.Point2.Y - link1.Point1.Y;
                    n = n / nSteps;
                    for (i = 1; i <= nSteps; i++)
                    {
                        one = new PointPair(x2, y2);
                        vectorA = new Vector(link1.Point1.X, link1.Point1.Y);
                        y2 = link1.Point1.Y + i * n;
                        x2 = link1.Point1.X;
                        two = new PointPair(x2, y2);
                        set1 = new PointPairList();
                        set1.Add(one);
                        set1.Add(two);
                        GraphPane pane = new GraphPane();
                        pane = zed.GraphPane;
                        LineItem myCurve = pane.AddCurve("", set1, color, SymbolType.None);
                        myCurve.Line.Width = 2.5F;
                        zed.Refresh();

                    }
                }
            }
            else if (type == 3)
            {
                one = new PointPair(link1.Point1.X, link1.Point1.Y);
                two = new PointPair(link1.Point2.X, link1.Point2.Y);
                set = new PointPairList();
                set.Add(one);
                n = link1.Point2.X - link1.Point1.X;
                if (n != 0)
                {
                    n = n / nStepCd;
                    m = (link1.Point2.Y - link1.Point1.Y) / (link1.Point2.X - link1.Point1.X);

                    for (i = 1; i <= nStepCd; i++)
                    {
                        one = new PointPair(x2, y2);
                        vectorA = new Vector(link1.Point1.X, link1.Point1.Y);
                        x2 = link1.Point1.X + i * n;
                        y2 = m * x2 - m * link1.Point1.X + link1.Point1.Y;
                        two = new PointPair(x2, y2);
                        set1 = new PointPairList();
                        set1.Add(one);
                        set1.Add(two);

                        GraphPane pane = new GraphPane();
                        pane = zed.GraphPane;
                        LineItem myCurve = pane.AddCurve("", set1, color, SymbolType.None);
                        myCurve.Line.Width = 2.5F;
                        zed.Refresh();

                    }
                }
                else
                {
                    n = link1.Point2.Y - link1.Point1.Y;
                    n = n / nStepCd;
                    for (i = 1; i <= nStepCd; i++)
                    {
                        one = new PointPair(x2, y2);
                        vectorA = new Vector(link1.Point1.X, link1.Point1.Y);
                        y2 = link1.Point1.Y + i * n;
                        x2 = link1.Point1.X;
                        two = new PointPair(x2, y2);
                        set1 = new PointPairList();
                        set1.Add(one);
                        set1.Add(two);
                        GraphPane pane = new GraphPane();
                        pane = zed.GraphPane;
                        LineItem myCurve = pane.AddCurve("", set1, color, SymbolType.None);
                        myCurve.Line.Width = 2.5F;
                        zed.Refresh();

                    }
                }
            }

        }
         
    }
}
