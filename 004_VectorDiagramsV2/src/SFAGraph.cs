/*
 * Draws static force analysis figures on a ZedGraph control as straight two-point curves. Each
 * constructor takes one kind of input (line segments, force triangles, arrows or a square around a
 * point) and adds its edges to the control's current GraphPane. Segments and triangle sides go
 * through Draw, which also attaches a text label and the title. Arrows go through DrawArrow, which
 * draws the three-point outline and repaints. The point-pair fields are reused as scratch for each
 * edge, and the counters i and k carry the colour and label positions across DrawTriangle calls.
 * Only the first constructor can clear the pane, so the others add to whatever is already shown.
 */
using System;
using System.Collections.Generic;
using ZedGraph;
using System.Drawing;

namespace VectorDiagramsV2
{
    public class SFAGraph
    {
        /// <summary>
        /// All drawing goes to this control's GraphPane, so each public constructor sets it before
        /// anything is drawn.
        /// </summary>
        private ZedGraphControl zg;
        private PointPair pointpair1;
        private PointPair pointpair2;
        private PointPair pointpair3;
        private List<LineSegment> list;
        /// <summary>
        /// Every curve drawn by this class uses this width.
        /// </summary>
        private const float lineWidth = 2.5f;
        private List<StaticForceVectors> TriangleList = new List<StaticForceVectors>();
        private LineSegment lineseg1;
        private LineSegment lineseg2;
        private LineSegment lineseg3;
        private Vector vectorA;
        private Vector vectorB;
        private Vector vectorC;
        private Vector vectorD;
        /// <summary>
        /// The nine default slots are replaced by the caller's array in the triangle constructors,
        /// and DrawTriangle reads that array at index k.
        /// </summary>
        private TextObj[] label = new TextObj[9];
        private PointPairList _PointPairList;
        private PointPairList _PointPairList1;
        private PointPairList _PointPairList2;
        private PointPairList _PointPairList3;
        /// <summary>
        /// i picks the colour in DrawTriangle and advances once per triangle. k picks the label and
        /// advances once per side across all triangles. For example, the second triangle's sides
        /// use colour index 1 and labels 3, 4 and 5.
        /// </summary>
        private int i = 0,k=0;
        private string title;

        /// <summary>
        /// Each segment becomes its own two-point curve. Segment n takes palette colour n and label
        /// n, so the label array needs at least as many entries as there are segments.
        /// </summary>
        public SFAGraph(List<LineSegment> _lineSeg1, ZedGraphControl _zg,TextObj[] label,bool clearPane)
        {
            int j=0;
            zg = _zg;
            // Clearing both lists removes earlier curves and labels; otherwise the new segments
            // overlay the previous drawing.
            if (clearPane == true)
            {
                zg.GraphPane.CurveList.Clear();
                zg.GraphPane.GraphObjList.Clear();
            }
            foreach (LineSegment _ls in _lineSeg1)
            {
                pointpair1 = new PointPair(_ls.Point1.X, _ls.Point1.Y);
                pointpair2 = new PointPair(_ls.Point2.X, _ls.Point2.Y);

                _PointPairList = new PointPairList();
                _PointPairList.Add(pointpair1);
                _PointPairList.Add(pointpair2);

                // The first segment is blue, the second red and so on; the sixth entry repeats
                // red.
                Color[] color = { Color.Blue, Color.Red, Color.Green, Color.DarkCyan, Color.DarkGoldenrod, Color.Red };
                title = "Static Force Analysis Diagrams";
                Draw(null, _PointPairList, color[j], SymbolType.Circle,label[j],title);
                j++; 
            }
            
        }
        /// <summary>
        /// Each triangle becomes three sides (Point1 to Point2, Point2 to Point3, Point3 to
        /// Point1), held in list for DrawTriangle, which also reads the shared counters.
        /// </summary>
        public SFAGraph(ZedGraphControl _zg, List<StaticForceVectors> _TriangleList,TextObj[] _label)
        {
            zg = _zg;
            TriangleList = _TriangleList;
            label = _label;
            foreach (StaticForceVectors Tri in TriangleList)
            {
                lineseg1 = new LineSegment(Tri.Point1, Tri.Point2);
                lineseg2 = new LineSegment(Tri.Point2, Tri.Point3);
                lineseg3 = new LineSegment(Tri.Point3, Tri.Point1);
                list = new List<LineSegment> { lineseg1, lineseg2, lineseg3 };
                DrawTriangle();
            }
            // The counters return to zero once all triangles are drawn.
            i = 0;
            k = 0;

        }
        /// <summary>
        /// Draws one triangle in the caller's colour. Because k starts at zero on a new instance,
        /// the sides take label[0], label[1] and label[2].
        /// </summary>
        public SFAGraph(ZedGraphControl _zg, StaticForceVectors Triangle, Color color,TextObj[] _label)
        {
            zg = _zg;
            label = _label;
            lineseg1 = new LineSegment(Triangle.Point1, Triangle.Point2);
            lineseg2 = new LineSegment(Triangle.Point2, Triangle.Point3);
            lineseg3 = new LineSegment(Triangle.Point3, Triangle.Point1);
            list = new List<LineSegment> { lineseg1, lineseg2, lineseg3 };
            title = "Static Force Analysis Diagrams";
            foreach (LineSegment _LineSeg in list)
            {
                
                pointpair1 = new PointPair(_LineSeg.Point1.X, _LineSeg.Point1.Y);
                pointpair2 = new PointPair(_LineSeg.Point2.X, _LineSeg.Point2.Y);

                _PointPairList = new PointPairList();
                _PointPairList.Add(pointpair1);
                _PointPairList.Add(pointpair2);

                Draw(null,_PointPairList, color, SymbolType.Circle,label[k],title);
                k++;
            }
        }
        /// <summary>
        /// Each arrow's three points form a closed outline, point1 to point2 to point3 and back to
        /// point1, drawn as three curves. The arrow's position in the list picks its colour from
        /// the same palette the segment constructor uses.
        /// </summary>
        public SFAGraph(List<Arrow> _arrow, ZedGraphControl _zg)
        {
            zg = _zg;
            int j =0;
            foreach (Arrow _arr in _arrow)
            {
                pointpair1 = new PointPair(_arr.point1.X, _arr.point1.Y);
                pointpair2 = new PointPair(_arr.point2.X, _arr.point2.Y);
                pointpair3 = new PointPair(_arr.point3.X, _arr.point3.Y);

                _PointPairList1 = new PointPairList();
                _PointPairList2 = new PointPairList();
                _PointPairList3 = new PointPairList();

                _PointPairList1.Add(pointpair1);
                _PointPairList1.Add(pointpair2);
                _PointPairList2.Add(pointpair2);
                _PointPairList2.Add(pointpair3);
                _PointPairList3.Add(pointpair3);
                _PointPairList3.Add(pointpair1);

                Color[] color = { Color.Blue, Color.Red, Color.Green, Color.DarkCyan, Color.DarkGoldenrod, Color.Red };

                // DrawArrow refreshes the control, so the control repaints once per arrow.
                DrawArrow(null, _PointPairList1, _PointPairList2, _PointPairList3, color[j], SymbolType.Circle);
                j++;
            }
            

        }
        /// <summary>
        /// Same closed outline as the previous constructor, but every arrow gets the single given
        /// colour.
        /// </summary>
        public SFAGraph(List<Arrow> _arrow, ZedGraphControl _zg,Color color)
        {
            zg = _zg;
            foreach (Arrow _arr in _arrow)
            {
                pointpair1 = new PointPair(_arr.point1.X, _arr.point1.Y);
                pointpair2 = new PointPair(_arr.point2.X, _arr.point2.Y);
                pointpair3 = new PointPair(_arr.point3.X, _arr.point3.Y);
               

                _PointPairList1 = new PointPairList();
                _PointPairList2 = new PointPairList();
                _PointPairList3 = new PointPairList();

                _PointPairList1.Add(pointpair1);
                _PointPairList1.Add(pointpair2);
                _PointPairList2.Add(pointpair2);
                _PointPairList2.Add(pointpair3);
                _PointPairList3.Add(pointpair3);
                _PointPairList3.Add(pointpair1);

                DrawArrow(null, _PointPairList1, _PointPairList2, _PointPairList3, color,  SymbolType.Circle);
            }


        }
        /// <summary>
        /// Adds the segments in one colour to the current pane without clearing it and without a
        /// title or per-curve labels. It then places one row of the text grid, text[rowNumber, 0]
        /// through text[rowNumber, columns - 1]. For example, rowNumber 2 with columns 3 adds
        /// text[2,0], text[2,1] and text[2,2].
        /// </summary>
        public SFAGraph(List<LineSegment> _lineSeg1, ZedGraphControl _zg, Color color, TextObj[,] text,int rowNumber,int columns)
        {
            int j = 0;
            int i = 0;
            GraphPane newPane = new GraphPane();
            zg = _zg;
            
            newPane = zg.GraphPane;
           
            
            
          
            foreach (LineSegment _ls in _lineSeg1)
            {
                pointpair1 = new PointPair(_ls.Point1.X, _ls.Point1.Y);
                pointpair2 = new PointPair(_ls.Point2.X, _ls.Point2.Y);

                _PointPairList = new PointPairList();
                _PointPairList.Add(pointpair1);
                _PointPairList.Add(pointpair2);

                LineItem curve = newPane.AddCurve(null, _PointPairList, color, SymbolType.Circle);
                curve.Line.Width = lineWidth; 
                j++;
                
            }

            for (i = 0; i < columns; i++)
                newPane.GraphObjList.Add(text[rowNumber, i]);
            // Axes are rescaled once, after all segments are added.
            GraphProperties(newPane);
          
        }
        private SFAGraph(double length, Vector vector, ZedGraphControl _zg, Color color)
        {
            // The corners lie half the length from the centre on each axis. With length 2 and
            // centre (5,5), A is (4,4), B (4,6), C (6,6) and D (6,4), and the sides run A-B, B-C,
            // C-D, D-A. These sides are added to zg.GraphPane without calling GraphProperties.
            vectorA = new Vector(vector.X - length * 0.5, vector.Y - length * 0.5);
            vectorB = new Vector(vector.X - length * 0.5, vector.Y + length * 0.5);
            vectorC = new Vector(vector.X + length * 0.5, vector.Y + length * 0.5);
            vectorD = new Vector(vector.X + length * 0.5, vector.Y - length * 0.5);
            LineSegment[] lineSeg = new LineSegment[4];
            lineSeg[0] = new LineSegment(vectorA, vectorB);
            lineSeg[1] = new LineSegment(vectorB, vectorC);
            lineSeg[2] = new LineSegment(vectorC, vectorD);
            lineSeg[3] = new LineSegment(vectorD, vectorA);
            GraphPane newPane = new GraphPane();


            newPane = zg.GraphPane;


            for (int j = 0; j < 4; j++)
            {
                pointpair1 = new PointPair(lineSeg[j].Point1.X, lineSeg[j].Point1.Y);
                pointpair2 = new PointPair(lineSeg[j].Point2.X, lineSeg[j].Point2.Y);

                _PointPairList = new PointPairList();
                _PointPairList.Add(pointpair1);
                _PointPairList.Add(pointpair2);

                LineItem curve = newPane.AddCurve(null, _PointPairList, color, SymbolType.Circle);
                curve.Line.Width = lineWidth;
                
                

            }
            
        }
       
        /// <summary>
        /// Adds the three outline curves with the same colour and symbol, applies the grid and axis
        /// settings, then repaints. The shown callers pass null for text.
        /// </summary>
        public void DrawArrow(String text, PointPairList list1, PointPairList list2, PointPairList list3, Color color,  ZedGraph.SymbolType symbol)
         {
             GraphPane Pane = new GraphPane();

             Pane = zg.GraphPane;


             LineItem myCurve = Pane.AddCurve(text, list1, color,  symbol);

             LineItem myCurve1 = Pane.AddCurve(text, list2, color,  symbol);

             LineItem myCurve2 = Pane.AddCurve(text, list3, color,symbol);

             myCurve.Line.Width = lineWidth;
             myCurve1.Line.Width = lineWidth;
             myCurve2.Line.Width = lineWidth;
             GraphProperties(Pane);
            
            zg.Refresh();
         }

        /// <summary>
        /// Draws the three sides held in list. The colour index i stays fixed for the whole
        /// triangle, while the label index k moves on for each side. This palette starts at red,
        /// and its sixth entry is Color.Empty.
        /// </summary>
        private void DrawTriangle()
        {
            
                title = "Static Force Analysis Diagrams";
                
                foreach (LineSegment _LineSeg in list)
                {

                    
                    pointpair1 = new PointPair(_LineSeg.Point1.X, _LineSeg.Point1.Y);
                    pointpair2 = new PointPair(_LineSeg.Point2.X, _LineSeg.Point2.Y);

                    _PointPairList = new PointPairList();
                    _PointPairList.Add(pointpair1);
                    _PointPairList.Add(pointpair2);

                    Color[] color = { Color.Red, Color.Green, Color.DarkCyan, Color.DarkGoldenrod, Color.Red, Color.Empty };
                    Draw(null, _PointPairList, color[i], SymbolType.Circle, label[k], title);
                   k++;
                }
                i++;
            
        }
        /// <summary>
        /// Every call adds _txt to the pane and overwrites the title, so the title from the last
        /// call stays. Unlike DrawArrow, it does not refresh the control.
        /// </summary>
        public void Draw(String text, PointPairList list, Color color,  ZedGraph.SymbolType symbol,TextObj _txt,String title)
        {
            GraphPane Pane = zg.GraphPane;

            Pane.GraphObjList.Add(_txt);
            Pane.Title.Text = title;
            Pane.Title.FontSpec.Size = 20;

            LineItem myCurve = Pane.AddCurve(text, list, color, symbol);
            myCurve.Line.Width = lineWidth;

            GraphProperties(Pane);
        }

        /// <summary>
        /// Turns the major grid on and hides both axes, so only the diagram and grid are shown.
        /// </summary>
        private void GraphProperties(GraphPane graphpane)
        {
            GraphPane Pane = graphpane;

            Pane.XAxis.MajorGrid.IsVisible = true;
            Pane.YAxis.MajorGrid.IsVisible = true;
            Pane.XAxis.IsVisible = false;
            Pane.YAxis.IsVisible = false;

            // Recomputes the axis ranges so that curves added since the last call fit within the
            // visible scale.
            zg.AxisChange();
        }
    }
}
