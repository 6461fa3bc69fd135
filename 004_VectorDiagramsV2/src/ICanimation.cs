/*
 * Finds and draws the point IC for a pair of numbered links, using a square layout when polygon is
 * 4 and a hexagon when it is 6, on two ZedGraph controls. The constructor stores the link
 * segments, their numbers and both controls, then calls CheckConsecutive to set a flag and DrawIC
 * to branch on it. Adjacent links go to DrawPolygon1, which draws a numbered polygon on
 * zgICpolygon, highlights the edge between the two nodes, and calls ComputeIC or ComputeIC2.
 * Non-adjacent links go to DrawPolygon2, which draws the square with a diagonal. Both compute
 * methods intersect two lines through the links' endpoints to get IC and build lineA_IC and
 * lineB_IC, which are then drawn on zgIC with a label at IC.
 */
using System;
using System.Linq;
using ZedGraph;
using System.Windows.Forms;
using System.Drawing;

namespace VectorDiagramsV2
{
    class ICanimation
    {
        /// <summary>
        /// The two input segments; link1 supplies vectorA and vectorB, link2 supplies vectorA1 and
        /// vectorB1 to the compute methods.
        /// </summary>
        LineSegment link1;
        LineSegment link2;
        /// <summary>
        /// Link numbers counted from 1 around the polygon; their order does not matter, since every
        /// test checks both orders.
        /// </summary>
        int linknum1;
        int linknum2;
        /// <summary>
        /// Side count; only 4 and 6 are handled, and for any other value neither drawing method
        /// adds anything.
        /// </summary>
        int polygon;
        /// <summary>
        /// 1 when the two links are adjacent, otherwise 0, either by assignment or by staying at
        /// the int default.
        /// </summary>
        int CheckConsec;
        /// <summary>
        /// zgIC receives the IC segments and labels; zgICpolygon receives the fixed numbered
        /// polygon.
        /// </summary>
        private ZedGraphControl zgIC;
        private ZedGraphControl zgICpolygon;
        private PointPair pointB;
        /// <summary>
        /// Set by the last ComputeIC or ComputeIC2 call and read for the position of the IC label.
        /// </summary>
        private PointPair IC;

        /// <summary>
        /// Gives access to lineA_IC, which the compute methods assign during construction.
        /// </summary>
        public LineSegment LineA_IC
        {
          get { return lineA_IC; }
          set { lineA_IC = value; }
        }

        /// <summary>
        /// Gives access to lineB_IC, assigned alongside lineA_IC.
        /// </summary>
        public LineSegment LineB_IC
        {
          get { return lineB_IC; }
          set { lineB_IC = value; }
        }

        private PointPair pointA;
        /// <summary>
        /// Reused label objects: node numbers at size 20 on zgICpolygon, and in DrawPolygon2 first
        /// the I12 to I41 names on zgIC. Only the latest set is held here; earlier objects stay in
        /// their GraphObjList.
        /// </summary>
        public TextObj lab1;
        public TextObj lab2;
        public TextObj lab3;
        public TextObj lab4;
        public TextObj lab5;
        public TextObj lab6;
        public TextObj label;
        /// <summary>
        /// vectorA and vectorB copy link1's endpoints, vectorA1 and vectorB1 copy link2's (in
        /// swapped order in ComputeIC2), vectorN1 and vectorN2 are unit directions, and vectorIC is
        /// the intersection.
        /// </summary>
        public Vector vectorB;
        public Vector vectorA;
        public Vector vectorN1;
        public Vector vectorN2;
        public Vector vectorIC;
        public Vector vectorA1;
        public Vector vectorB1;
        private Line line1;
        private Line line2;
        /// <summary>
        /// Slope angles from Math.Atan, so each lies between -π/2 and π/2.
        /// </summary>
        double th1;
        double th2;
        LineSegment lineA_IC;
        LineSegment lineB_IC;
        /// <summary>
        /// Reassigned for every drawn segment, so each field holds only the last ICplay created.
        /// </summary>
        ICplay icplay;
        ICplay icplay1;
        ICplay icplay2;
        /// <summary>
        /// Text drawn at IC on zgIC.
        /// </summary>
        private string labelname;
        /// <summary>
        /// Vertices of the schematic polygon, rebuilt by each drawing branch.
        /// </summary>
        private Vector vector1;
        private Vector vector2;
        private Vector vector3;
        private Vector vector4;
        private Vector vector5;
        private Vector vector6;
        /// <summary>
        /// Edges named by the node numbers they join; poly13 and poly24 are the square's diagonals.
        /// </summary>
        LineSegment poly12;
        LineSegment poly23;
        LineSegment poly34;
        LineSegment poly41;
        LineSegment poly13;
        LineSegment poly24;
        LineSegment poly45;
        LineSegment poly56;
        LineSegment poly61;

        public ICanimation(int _polygon, int _linknum1, int _linknum2, LineSegment _link1, LineSegment _link2, ZedGraphControl _zgIC,ZedGraphControl _zgICpolygon,string _label)
        {
            link1 = _link1;
            link2 = _link2;
            labelname = _label;
            polygon = _polygon;
            linknum1 = _linknum1;
            linknum2 = _linknum2;
            zgIC = _zgIC;
            zgICpolygon = _zgICpolygon;

            // Must run before DrawIC, which reads the CheckConsec flag this call sets.
            CheckConsecutive();
            DrawIC();
        }

        /// <summary>
        /// Adjacent means the numbers differ by one, or the pair closes the polygon (4 and 1 for
        /// the square, 6 and 1 for the hexagon). Example: polygon 4 with links 4 and 1 fails the
        /// difference test, then matches the closing pair and gives 1; links 1 and 3 match neither,
        /// so the flag stays 0.
        /// </summary>
        public void CheckConsecutive()
        {
            //Check link numbers for consecutive

            if (linknum1 == (linknum2 + 1) || linknum1 == (linknum2 - 1))
                CheckConsec = 1;
                 
            else if (polygon == 4)
            {
                if ((linknum1 == 4 && linknum2 == 1) || ((linknum1 == 1 && linknum2 == 4)))
                    CheckConsec = 1;
            }
            else if (polygon == 6)
            {
                if ((linknum1 == 6 && linknum2 == 1) || ((linknum1 == 1 && linknum2 == 6)))
                    CheckConsec = 1;
            }
            
            else
                CheckConsec = 0;
        }

        /// <summary>
        /// Adjacent pairs get the highlighted-edge layout; every other pair goes to the diagonal
        /// layout.
        /// </summary>
        public void DrawIC()
        {
            if (CheckConsec == 1)
                DrawPolygon1();
            else
                DrawPolygon2();
        }

        /// <summary>
        /// Draws the numbered polygon, marks the edge joining the two link numbers, computes IC and
        /// draws the two IC segments and their label.
        /// </summary>
        public void DrawPolygon1()
        {
            if (polygon == 4)
            {
                // Square with node 1 at top-left and numbering clockwise: 1 (1,2), 2 (2,2), 3
                // (2,1), 4 (1,1).
                vector1 = new Vector(1,2); 
                vector2 = new Vector(2,2);
                vector3 = new Vector(2,1);
                vector4 = new Vector(1,1);
            
           
                poly12 = new LineSegment(vector1, vector2);
                poly23 = new LineSegment(vector2, vector3);
                poly34 = new LineSegment(vector3, vector4);
                poly41 = new LineSegment(vector4, vector1);
          
                string labelname1 = "1";
                string labelname2 = "2";
                string labelname3 = "3";
                string labelname4 = "4";

                lab1 = new TextObj(labelname1, 1, 2);
                lab1.FontSpec.Size = 20;
                lab2 = new TextObj(labelname2, 2, 2);
                lab2.FontSpec.Size = 20;
                lab3 = new TextObj(labelname3, 2, 1);
                lab3.FontSpec.Size = 20;
                lab4 = new TextObj(labelname4, 1, 1);
                lab4.FontSpec.Size = 20;

                zgICpolygon.GraphPane.GraphObjList.Add(lab1);
                zgICpolygon.GraphPane.GraphObjList.Add(lab2);
                zgICpolygon.GraphPane.GraphObjList.Add(lab3);
                zgICpolygon.GraphPane.GraphObjList.Add(lab4);
 

                // A fixed 0 to 3 range with hidden axes leaves a one-unit margin around the
                // square.
                zgICpolygon.GraphPane.XAxis.Scale.Max = 3;
                zgICpolygon.GraphPane.YAxis.Scale.Max = 3;
                zgICpolygon.GraphPane.XAxis.Scale.Min = 0;
                zgICpolygon.GraphPane.YAxis.Scale.Min = 0;
                zgICpolygon.GraphPane.XAxis.IsVisible = false;
                zgICpolygon.GraphPane.YAxis.IsVisible = false;

                zgICpolygon.Refresh();
                // Pairs 1-2 and 3-4 use ComputeIC; pairs 2-3 and 4-1 use ComputeIC2, which pairs
                // link1.Point1 with link2.Point2 instead of link2.Point1.
                if ((linknum1 == 1 && linknum2 == 2) || (linknum1 == 2 && linknum2 == 1))
                {
                    icplay = new ICplay(poly12, zgICpolygon, 1, Color.Black);
                    ComputeIC();
                }

                else if ((linknum1 == 2 && linknum2 == 3) || (linknum1 == 3 && linknum2 == 2))
                {
                    icplay = new ICplay(poly23, zgICpolygon, 1, Color.Black);
                    ComputeIC2();
                }

                else if ((linknum1 == 3 && linknum2 == 4) || (linknum1 == 4 && linknum2 == 3))
                {
                    icplay = new ICplay(poly34, zgICpolygon, 1, Color.Black);
                    ComputeIC();
                }

                else if ((linknum1 == 4 && linknum2 == 1) || (linknum1 == 1 && linknum2 == 4))
                {
                    icplay = new ICplay(poly41, zgICpolygon, 1, Color.Black);
                    ComputeIC2();
                }

                // Must follow the compute call, which creates lineA_IC and lineB_IC and sets IC
                // for the label below.
                icplay1 = new ICplay(lineA_IC, zgIC, 3, Color.Red);
                icplay2 = new ICplay(lineB_IC, zgIC, 3, Color.Red);

                label = new TextObj(labelname, IC.X, IC.Y);
                label.FontSpec.Size = 10;
                zgIC.GraphPane.GraphObjList.Add(label);
                
    
                zgICpolygon.Refresh();
                zgIC.Refresh();
            }

         else if (polygon == 6)
            {
                // Hexagon with node 1 at the top (2,3), numbered clockwise down to node 4 at
                // (2,0).
                vector1 = new Vector(2, 3);
                vector2 = new Vector(3, 2);
                vector3 = new Vector(3, 1);
                vector4 = new Vector(2, 0);
                vector5 = new Vector(1, 1);
                vector6 = new Vector(1, 2);


                poly12 = new LineSegment(vector1, vector2);
                poly23 = new LineSegment(vector2, vector3);
                poly34 = new LineSegment(vector3, vector4);
                poly45 = new LineSegment(vector4, vector5);
                poly56 = new LineSegment(vector5, vector6);
                poly61 = new LineSegment(vector6, vector1);

                string labelname1 = "1";
                string labelname2 = "2";
                string labelname3 = "3";
                string labelname4 = "4";
                string labelname5 = "5";
                string labelname6 = "6";

                lab1 = new TextObj(labelname1, 2, 3);
                lab1.FontSpec.Size = 20;
                lab2 = new TextObj(labelname2, 3, 2);
                lab2.FontSpec.Size = 20;
                lab3 = new TextObj(labelname3, 3, 1);
                lab3.FontSpec.Size = 20;
                lab4 = new TextObj(labelname4, 2, 0);
                lab4.FontSpec.Size = 20;
                lab5 = new TextObj(labelname5, 1, 1);
                lab5.FontSpec.Size = 20;
                lab6 = new TextObj(labelname6, 1, 2);
                lab6.FontSpec.Size = 20;

                zgICpolygon.GraphPane.GraphObjList.Add(lab1);
                zgICpolygon.GraphPane.GraphObjList.Add(lab2);
                zgICpolygon.GraphPane.GraphObjList.Add(lab3);
                zgICpolygon.GraphPane.GraphObjList.Add(lab4);
                zgICpolygon.GraphPane.GraphObjList.Add(lab5);
                zgICpolygon.GraphPane.GraphObjList.Add(lab6);



                // A 0 to 4 range fits the hexagon, whose vertices span 1 to 3 in x and 0 to 3 in
                // y.
                zgICpolygon.GraphPane.XAxis.Scale.Max = 4;
                zgICpolygon.GraphPane.YAxis.Scale.Max = 4;
                zgICpolygon.GraphPane.XAxis.Scale.Min = 0;
                zgICpolygon.GraphPane.YAxis.Scale.Min = 0;
                zgICpolygon.GraphPane.XAxis.IsVisible = false;
                zgICpolygon.GraphPane.YAxis.IsVisible = false;

                zgICpolygon.Refresh();


                // Only the highlighted edge depends on the pair; the compute step below is the
                // same for all of them.
                if ((linknum1 == 1 && linknum2 == 2) || (linknum1 == 2 && linknum2 == 1))
                {
                    icplay = new ICplay(poly12, zgICpolygon, 1, Color.Black);
                }

                else if ((linknum1 == 2 && linknum2 == 3) || (linknum1 == 3 && linknum2 == 2))
                {
                    icplay = new ICplay(poly23, zgICpolygon, 1, Color.Black);
                }

                else if ((linknum1 == 3 && linknum2 == 4) || (linknum1 == 4 && linknum2 == 3))
                {
                    icplay = new ICplay(poly34, zgICpolygon, 1, Color.Black);
                }

                else if ((linknum1 == 4 && linknum2 == 5) || (linknum1 == 5 && linknum2 == 4))
                {
                    icplay = new ICplay(poly45, zgICpolygon, 1, Color.Black);
                }

                else if ((linknum1 == 5 && linknum2 == 6) || (linknum1 == 6 && linknum2 == 5))
                {
                    icplay = new ICplay(poly56, zgICpolygon, 1, Color.Black);
                }

                else if ((linknum1 == 6 && linknum2 == 1) || (linknum1 == 1 && linknum2 == 6))
                {
                    icplay = new ICplay(poly61, zgICpolygon, 1, Color.Black);
                }

                

                // Every hexagon pair uses ComputeIC, unlike the square, where the pair decides
                // between ComputeIC and ComputeIC2.
                ComputeIC();

                icplay1 = new ICplay(lineA_IC, zgIC, 3, Color.Red);
                icplay2 = new ICplay(lineB_IC, zgIC, 3, Color.Red);

                label = new TextObj(labelname, IC.X, IC.Y);
                zgIC.GraphPane.GraphObjList.Add(label);

            }
        }

        /// <summary>
        /// Handles only the square's diagonal pairs 1-3 and 2-4; for any other pair or polygon
        /// value nothing is drawn.
        /// </summary>
        public void DrawPolygon2()
        {

            if(polygon == 4)
            {
            // For 1-3, I12 is placed at link1.Point1, I41 at link1.Point2, I34 at link2.Point1 and
            // I23 at link2.Point2.
            if ((linknum1 == 1 && linknum2 == 3) || (linknum1 == 3 && linknum2 == 1))
            {
                string labelname1 = "I12";
                string labelname2 = "I23";
                string labelname3 = "I34";
                string labelname4 = "I41";

                lab1 = new TextObj(labelname1, link1.Point1.X, link1.Point1.Y);
                lab1.FontSpec.Size = 10;
                lab2 = new TextObj(labelname2, link2.Point2.X, link2.Point2.Y);
                lab2.FontSpec.Size = 10;
                lab3 = new TextObj(labelname3, link2.Point1.X, link2.Point1.Y);
                lab3.FontSpec.Size = 10;
                lab4 = new TextObj(labelname4, link1.Point2.X, link1.Point2.Y);
                lab4.FontSpec.Size = 10;

                zgIC.GraphPane.GraphObjList.Add(lab1);
                zgIC.GraphPane.GraphObjList.Add(lab2);
                zgIC.GraphPane.GraphObjList.Add(lab3);
                zgIC.GraphPane.GraphObjList.Add(lab4);
                zgIC.Refresh();

                vector1 = new Vector(1,2);
                vector2 = new Vector(2,2);
                vector3 = new Vector(2,1);
                vector4 = new Vector(1,1);

                poly12 = new LineSegment(vector1, vector2);
                poly23 = new LineSegment(vector2, vector3);
                poly34 = new LineSegment(vector3, vector4);
                poly41 = new LineSegment(vector4, vector1);
                poly13 = new LineSegment(vector1, vector3);
                poly24 = new LineSegment(vector2, vector4);

                string nodename1 = "1";
                string nodename2 = "2";
                string nodename3 = "3";
                string nodename4 = "4";

                // lab1 to lab4 now point to the node-number labels; the I-labels already added to
                // zgIC stay on that pane.
                lab1 = new TextObj(nodename1, 1, 2);
                lab1.FontSpec.Size = 20;
                lab2 = new TextObj(nodename2, 2, 2);
                lab2.FontSpec.Size = 20;
                lab3 = new TextObj(nodename3, 2, 1);
                lab3.FontSpec.Size = 20;
                lab4 = new TextObj(nodename4, 1, 1);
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


                // ComputeIC has to run before the ICplay calls that use lineA_IC and lineB_IC. The
                // diagonal poly13 is drawn in black with argument 1, and the four edges and both
                // IC segments are drawn in red with argument 3.
                ComputeIC();

                icplay = new ICplay(poly13, zgICpolygon, 1, Color.Black);
                icplay = new ICplay(poly12, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(poly23, zgICpolygon, 3, Color.Red);
                icplay1 = new ICplay(lineA_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(poly34, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(poly41, zgICpolygon, 3, Color.Red);
                icplay2 = new ICplay(lineB_IC, zgIC, 3, Color.Red);
            }

            else if((linknum1 == 2 && linknum2 == 4) || (linknum1 == 4 && linknum2 == 2))
             {
                string labelname1 = "I12";
                string labelname2 = "I23";
                string labelname3 = "I34";
                string labelname4 = "I41";

                lab1 = new TextObj(labelname1, link1.Point2.X, link1.Point2.Y);
                lab1.FontSpec.Size = 10;
                lab2 = new TextObj(labelname2, link1.Point1.X, link1.Point1.Y);
                lab2.FontSpec.Size = 10;
                lab3 = new TextObj(labelname3, link2.Point2.X, link2.Point2.Y);
                lab3.FontSpec.Size = 10;
                lab4 = new TextObj(labelname4, link2.Point1.X, link2.Point1.Y);
                lab4.FontSpec.Size = 10;

                zgIC.GraphPane.GraphObjList.Add(lab1);
                zgIC.GraphPane.GraphObjList.Add(lab2);
                zgIC.GraphPane.GraphObjList.Add(lab3);
                zgIC.GraphPane.GraphObjList.Add(lab4);
                zgIC.Refresh();

                vector1 = new Vector(1,2);
                vector2 = new Vector(2,2);
                vector3 = new Vector(2,1);
                vector4 = new Vector(1,1);

                poly12 = new LineSegment(vector1, vector2);
                poly23 = new LineSegment(vector2, vector3);
                poly34 = new LineSegment(vector3, vector4);
                poly41 = new LineSegment(vector4, vector1);
                poly13 = new LineSegment(vector1, vector3);
                poly24 = new LineSegment(vector2, vector4);

                string nodename1 = "1";
                string nodename2 = "2";
                string nodename3 = "3";
                string nodename4 = "4";

                lab1 = new TextObj(nodename1, 1, 2);
                lab1.FontSpec.Size = 20;
                lab2 = new TextObj(nodename2, 2, 2);
                lab2.FontSpec.Size = 20;
                lab3 = new TextObj(nodename3, 2, 1);
                lab3.FontSpec.Size = 20;
                lab4 = new TextObj(nodename4, 1, 1);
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


                ComputeIC();

                // Here poly24 is the black diagonal, and the red edges and IC segments follow the
                // same pattern as the 1-3 case.
                icplay = new ICplay(poly24, zgICpolygon, 1, Color.Black);
                icplay = new ICplay(poly41, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(poly12, zgICpolygon, 3, Color.Red);
                icplay2 = new ICplay(lineB_IC, zgIC, 3, Color.Red);
                icplay = new ICplay(poly23, zgICpolygon, 3, Color.Red);
                icplay = new ICplay(poly34, zgICpolygon, 3, Color.Red);
                icplay1 = new ICplay(lineA_IC, zgIC, 3, Color.Red);
            }


            // Shared by both diagonal cases: labels the IC computed above and refreshes zgIC once.
            label = new TextObj(labelname, IC.X, IC.Y);
            label.FontSpec.Size = 10;
            zgIC.GraphPane.GraphObjList.Add(label);

            zgIC.Refresh();
            }

            }

        /// <summary>
        /// Builds one line through link1.Point1 and link2.Point1, and another through link1.Point2
        /// and link2.Point2. It stores their intersection in vectorIC and IC, then sets lineA_IC
        /// and lineB_IC from IC to an endpoint on each line.
        /// </summary>
        public void ComputeIC()
        {

            vectorA = new Vector(link1.Point1.X, link1.Point1.Y);
            vectorB = new Vector(link1.Point2.X, link1.Point2.Y);
            vectorA1 = new Vector(link2.Point1.X, link2.Point1.Y);
            vectorB1 = new Vector(link2.Point2.X, link2.Point2.Y);

            pointA = new PointPair(vectorA.X, vectorA.Y);
            pointB = new PointPair(vectorB.X, vectorB.Y);
            
            // The angle comes from the slope between the paired endpoints. Example: link1.Point1
            // (0,0) and link2.Point1 (2,2) give slope 1 and th1 = π/4.
            th1 = Math.Atan((link2.Point1.Y - link1.Point1.Y) / (link2.Point1.X - link1.Point1.X));
            th2 = Math.Atan((link2.Point2.Y - link1.Point2.Y) / (link2.Point2.X - link1.Point2.X));

            // Adding π reverses the unit vector (th1 = π/4 gives about (-0.707, -0.707)), which
            // still describes the same unbounded line.
            vectorN1 = new Vector(Math.Cos(th1 + Math.PI), Math.Sin(th1 + Math.PI));
            vectorN2 = new Vector(Math.Cos(th2 + Math.PI), Math.Sin(th2 + Math.PI));

            line1 = new Line(vectorA, vectorN1);
            line2 = new Line(vectorB, vectorN2);

            // IC is where the two lines through the endpoint pairs meet.
            vectorIC = Line.Intersection(line1, line2);

            IC = new PointPair(vectorIC.X, vectorIC.Y);

            //The following logic is to check which two nodes of the moving link (2 or 3) are closer to the current IC
            //The pole IC should be always drawn between the distance of a node from node 1 or 4 on each of the selected link

            if (Math.Abs(vectorIC.X - vectorA.X) > Math.Abs(vectorIC.X - vectorA1.X))
                lineA_IC = new LineSegment(vectorA, vectorIC);
            else
                lineA_IC = new LineSegment(vectorA1, vectorIC);

            // Of the two endpoints, the one with the larger x distance from IC is kept, so the
            // segment to IC covers both endpoints when they lie on the same side. Example: IC.x 5,
            // vectorB.x 1 and vectorB1.x 3 give 4 > 2, so the segment starts at vectorB. Equal
            // distances, as on a vertical line, choose vectorB1.
            if (Math.Abs(vectorIC.X - vectorB.X) > Math.Abs(vectorIC.X - vectorB1.X))
                lineB_IC = new LineSegment(vectorB, vectorIC);
            else
                lineB_IC = new LineSegment(vectorB1, vectorIC);
        }

        /// <summary>
        /// Same as ComputeIC but with link2's endpoints swapped, so the lines join link1.Point1
        /// with link2.Point2 and link1.Point2 with link2.Point1.
        /// </summary>
        public void ComputeIC2()
        {

            vectorA = new Vector(link1.Point1.X, link1.Point1.Y);
            vectorB = new Vector(link1.Point2.X, link1.Point2.Y);
            // The swap here matches the swapped endpoint pairs used for th1 and th2 below.
            vectorA1 = new Vector(link2.Point2.X, link2.Point2.Y);
            vectorB1 = new Vector(link2.Point1.X, link2.Point1.Y);

            pointA = new PointPair(vectorA.X, vectorA.Y);
            pointB = new PointPair(vectorB.X, vectorB.Y);

            // Example: link1.Point1 (0,0) and link2.Point2 (4,2) give slope 0.5 and th1 = atan
            // 0.5, about 0.464 rad.
            th1 = Math.Atan((link2.Point2.Y - link1.Point1.Y) / (link2.Point2.X - link1.Point1.X));
            th2 = Math.Atan((link2.Point1.Y - link1.Point2.Y) / (link2.Point1.X - link1.Point2.X));

            vectorN1 = new Vector(Math.Cos(th1 + Math.PI), Math.Sin(th1 + Math.PI));
            vectorN2 = new Vector(Math.Cos(th2 + Math.PI), Math.Sin(th2 + Math.PI));

            line1 = new Line(vectorA, vectorN1);
            line2 = new Line(vectorB, vectorN2);

            // The intersection of the crossed pairings becomes the new IC, replacing any earlier
            // value.
            vectorIC = Line.Intersection(line1, line2);

            IC = new PointPair(vectorIC.X, vectorIC.Y);

            // Uses the same larger-x-distance choice as ComputeIC, applied to the swapped
            // endpoints in vectorA1 and vectorB1.
            if (Math.Abs(vectorIC.X - vectorA.X) > Math.Abs(vectorIC.X - vectorA1.X))
                lineA_IC = new LineSegment(vectorA, vectorIC);
            else
                lineA_IC = new LineSegment(vectorA1, vectorIC);

            if (Math.Abs(vectorIC.X - vectorB.X) > Math.Abs(vectorIC.X - vectorB1.X))
                lineB_IC = new LineSegment(vectorB, vectorIC);
            else
                lineB_IC = new LineSegment(vectorB1, vectorIC);
        }
    }
}
