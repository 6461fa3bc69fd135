/*
 * Finds and plots the instantaneous center (IC) of two links of a four- or six-bar mechanism,
 * given their link numbers and endpoint segments. The constructor does all the work.
 * CheckConsecutive flags whether the two numbers are neighbours around the polygon, including the
 * wrap from the last number back to 1. DrawIC then picks DrawPolygon1 for neighbours or
 * DrawPolygon2 for non-neighbours, and each draws a fixed numbered polygon on zgICpolygon and
 * calls ComputeIC or ComputeIC2. Those compute methods intersect two lines through the link
 * endpoints and store the IC and the segments running to it, which are then drawn with a text
 * label on zgIC.
 */
using System;
using System.Linq;
using ZedGraph;
using System.Windows.Forms;
using System.Drawing;


namespace VectorDiagramsV2
{
    /// <summary>
    /// Each instance handles one pair of links, and its whole job runs inside the constructor. The
    /// chart objects it adds stay on the two ZedGraph controls it is given, and nothing in this
    /// class removes them.
    /// </summary>
    class ICbetTwoLinks
    {
        /// <summary>
        /// Endpoint segments of the two links on the main schematic. ComputeIC and ComputeIC2 read
        /// their Point1 and Point2, and DrawPolygon2 places the I12..I41 labels at them.
        /// </summary>
        private LineSegment link1;
        private LineSegment link2;
        /// <summary>
        /// Text carrying labelname, placed at the computed IC on zgIC.
        /// </summary>
        public TextObj label;

        

        /// <summary>
        /// Link numbers counted around the polygon from 1. Their order does not matter, since every
        /// comparison below checks both orders.
        /// </summary>
        private int linknum1; 
        private int linknum2; 
        /// <summary>
        /// Number of sides. Only 4 and 6 lead to drawing; any other value leaves both charts
        /// untouched.
        /// </summary>
        private int polygon; 
        /// <summary>
        /// Set to 1 for neighbouring links and 0 otherwise by CheckConsecutive, then read by DrawIC
        /// to choose the drawing path.
        /// </summary>
        private int CheckConsec; // See if the links under consideration are consecutive (connected) to each other

        /// <summary>
        /// zgIC receives the IC label, the two IC segments and the I12..I41 labels; zgICpolygon
        /// receives the fixed numbered polygon diagram.
        /// </summary>
        private ZedGraphControl zgIC; //main 
        private ZedGraphControl zgICpolygon;

        /// <summary>
        /// Corner labels of the polygon diagram. In DrawPolygon2, lab1..lab4 first hold the
        /// I-labels on zgIC and are then reassigned to the corner numbers, so afterwards they refer
        /// to the polygon-chart objects.
        /// </summary>
        public TextObj lab1;
        public TextObj lab2;
        public TextObj lab3;
        public TextObj lab4;
        public TextObj lab5;
        public TextObj lab6;

        /// <summary>
        /// ZedGraph point copies of link1's endpoints and of the IC; IC supplies the position of
        /// the IC label.
        /// </summary>
        private PointPair pointB;
        private PointPair IC;
        private PointPair pointA; 

        /// <summary>
        /// Endpoints for the IC lines: vectorA and vectorB are link1's Point1 and Point2, and
        /// vectorA1 and vectorB1 are link2's endpoints in the order ComputeIC or ComputeIC2
        /// chooses.
        /// </summary>
        public Vector vectorB;
        public Vector vectorA;

        /// <summary>
        /// Unit directions of the two lines, and vectorIC, the point where they meet.
        /// </summary>
        public Vector vectorN1;
        public Vector vectorN2;
        public Vector vectorIC;
        public Vector vectorA1;
        public Vector vectorB1;

        /// <summary>
        /// Angles in radians taken from Math.Atan, so each lies between -π/2 and π/2.
        /// </summary>
        private double th1; 
        private double th2;

        /// <summary>
        /// Each is built from an endpoint and a direction in the compute methods and handed to
        /// Line.Intersection.
        /// </summary>
        private Line line1; 
        private Line line2;

        /// <summary>
        /// Segment from an endpoint to the IC, set by the compute methods and passed to ICplay on
        /// zgIC.
        /// </summary>
        private LineSegment lineA_IC;
        private LineSegment lineB_IC;

        /// <summary>
        /// icplay is reassigned for every side or diagonal passed in, so only the last instance
        /// remains in the field.
        /// </summary>
        private ICplay icplay;
        private ICplay icplay1;
        private ICplay icplay2;

        /// <summary>
        /// Corner positions of the fixed diagram. The 4-bar uses a unit square, and the 6-bar a
        /// hexagon inside a 0..4 box.
        /// </summary>
        private Vector vector1;
        private Vector vector2;
        private Vector vector3;
        private Vector vector4;
        private Vector vector5;
        private Vector vector6;

        /// <summary>
        /// Sides of the diagram, plus the 4-bar diagonals poly13 and poly24 joining opposite
        /// corners.
        /// </summary>
        private LineSegment poly12;
        private LineSegment poly23;
        private LineSegment poly34;
        private LineSegment poly41;
        private LineSegment poly13;
        private LineSegment poly24;
        private LineSegment poly45;
        private LineSegment poly56;
        private LineSegment poly61;

        /// <summary>
        /// Text of the IC label, given to the constructor.
        /// </summary>
        private string labelname; 

        //Property to get IC_A
        public LineSegment LineA_IC
        { 
            // Holds the segment stored by ComputeIC or ComputeIC2 during construction. A value set
            // through the property is overwritten if DrawIC or a compute method runs again.
            get
            {
                return lineA_IC;
            }
            set
            {
                lineA_IC = value;
            }
        }
        //Property to get IC_B
        public LineSegment LineB_IC
        {
            get
            {
                return lineB_IC;
            }
            // The setter changes only the field; nothing here redraws the chart after an
            // assignment.
            set
            {
                lineB_IC = value;
            }
        }

        /// <summary>
        /// The order matters: CheckConsecutive must run before DrawIC, because DrawIC branches on
        /// the flag it sets.
        /// </summary>
        public ICbetTwoLinks(int _polygon, int _linknum1, int _linknum2, LineSegment _link1, LineSegment _link2, ZedGraphControl _zgIC, ZedGraphControl _zgICpolygon, string _label)
        {
            link1 = _link1;
            link2 = _link2;
            labelname = _label; 
            polygon = _polygon;
            linknum1 = _linknum1;
            linknum2 = _linknum2;
            zgIC = _zgIC;
            zgICpolygon = _zgICpolygon;
            CheckConsecutive();
            DrawIC();
    
        }

        /// <summary>
        /// Numbers that differ by 1 count as neighbours for any polygon size; the wrap from the
        /// last number to 1 is tested per size. For example, 3 and 4 give 1, while 1 and 3 on a
        /// 4-bar pass neither test. In the 4 and 6 branches, a pair that doesn't match leaves
        /// CheckConsec as it was, which is the default 0 on the call from the constructor.
        /// </summary>
        public void CheckConsecutive()
        {
            // check consecutive links on a 4 bar
            if (linknum1 == linknum2 + 1 || linknum1 == linknum2 - 1)
                CheckConsec = 1;
            else if(polygon == 4)
             {  
                // && binds tighter than ||, so this is true only for the pairs (4,1) and (1,4).
                if (linknum1 == 4 && linknum2 == 1 || linknum1 == 1 && linknum2 == 4)
                  CheckConsec = 1;
             }
             // check consecutive links on a 6 bar
            else if(polygon == 6)
             { 
                 if (linknum1 == 6 && linknum2 == 1 || linknum1 == 1 && linknum2 == 6)
                  CheckConsec = 1;
             }

            else
                CheckConsec = 0;
        }

        /// <summary>
        /// Non-neighbours of a 6-bar reach DrawPolygon2, which draws only for polygon 4, so such
        /// pairs add nothing to either chart.
        /// </summary>
        public void DrawIC()
        {
            if(CheckConsec == 1)  //Check if links are consecutive
            {
                DrawPolygon1();
            }
            else
            {
                DrawPolygon2();
            }
            
        }

        /// <summary>
        /// Styling shared by every label. The font size is set separately by each caller, sometimes
        /// before this call and sometimes after.
        /// </summary>
        private void FormatAnnotations(TextObj annotation)
        {
            // No border for annotation
            annotation.FontSpec.Border.IsVisible = false;

            // Stay within chart area
            annotation.IsClippedToChartRect = true;

            // Anti-aliasing for text
            annotation.FontSpec.IsAntiAlias = true;

            // Turn on bold typeface for annotations
            annotation.FontSpec.IsBold = true;
            
        }

        /****** Method to plot vector polygon diagram and assist user to find the IC -> Links are consecutive *********/
        public  void DrawPolygon1()
        {
            // The 4-bar diagram numbers its corners clockwise from the top-left of a unit square
            // at (1,2), (2,2), (2,1) and (1,1).
            if(polygon == 4)   
            {
            // Create lines to represent sides of 4 bar
            vector1 = new Vector(1.0, 2.0);
            vector2 = new Vector(2.0, 2.0);
            vector3 = new Vector(2.0, 1.0);
            vector4 = new Vector(1.0, 1.0);

            poly12 = new LineSegment(vector1, vector2);
            poly23 = new LineSegment(vector2, vector3);
            poly34 = new LineSegment(vector3, vector4);
            poly41 = new LineSegment(vector4, vector1);

            // Label each corner of polygon 

            string s1 = "1";
            string s2 = "2";
            string s3 = "3";
            string s4 = "4";  

            lab1 = new TextObj(s1, 1.0, 2.0);
            lab1.FontSpec.Size = 20;
            FormatAnnotations(lab1);
            lab2 = new TextObj(s2, 2.0, 2.0);
            lab2.FontSpec.Size = 20;
            FormatAnnotations(lab2);
            lab3 = new TextObj(s3, 2.0, 1.0);
            lab3.FontSpec.Size = 20;
            FormatAnnotations(lab3);
            lab4 = new TextObj(s4, 1.0, 1.0);
            lab4.FontSpec.Size = 20;
            FormatAnnotations(lab4);

            //Adding the labels to the points 
            zgICpolygon.GraphPane.GraphObjList.Add(lab1);
            zgICpolygon.GraphPane.GraphObjList.Add(lab2);
            zgICpolygon.GraphPane.GraphObjList.Add(lab3);
            zgICpolygon.GraphPane.GraphObjList.Add(lab4);
            
            // Scaling point1, 2, 3, 4 
            zgICpolygon.GraphPane.XAxis.Scale.Max = 3.0;
            zgICpolygon.GraphPane.YAxis.Scale.Max = 3.0;
            zgICpolygon.GraphPane.XAxis.Scale.Min = 0.0;
            zgICpolygon.GraphPane.YAxis.Scale.Min = 0.0;
            zgICpolygon.GraphPane.XAxis.IsVisible = false;
            zgICpolygon.GraphPane.YAxis.IsVisible = false;

            zgICpolygon.Refresh();

            // Compute IC of links (or last position of instant): Solve linear equations using two vectors 
            if (linknum1 == 1 && linknum2 == 2 || linknum1 == 2 && linknum2 == 1)
            {
            icplay = new ICplay(poly12, zgICpolygon, 1, Color.Black);
            ComputeIC();
            }
            else if (linknum1 == 2 && linknum2 == 3 || linknum1 == 3 && linknum2 == 2)
            {
            icplay = new ICplay(poly23, zgICpolygon, 1, Color.Black);
            ComputeIC();
            }
            else if (linknum1 == 3 && linknum2 == 4 || linknum1 == 4 && linknum2 == 3)
            {
            icplay = new ICplay(poly34, zgICpolygon, 1, Color.Black);
            ComputeIC();

            }
            else if (linknum1 == 4 && linknum2 == 1 || linknum1 == 1 && linknum2 == 4)
            {
            icplay = new ICplay(poly41, zgICpolygon, 1, Color.Black);
            ComputeIC();
            }

            // Visualize a line between pt1 and IC and a line between pt2 and IC
            icplay1 = new ICplay(lineA_IC, zgIC, 2, Color.Red);
            icplay2 = new ICplay(lineB_IC, zgIC, 2, Color.Red);

            // Label the IC
             label = new TextObj(labelname, IC.X, IC.Y);
            label.FontSpec.Size = 15;
            FormatAnnotations(label);
            
            zgIC.GraphPane.GraphObjList.Add(label);

            zgICpolygon.Refresh();
            zgIC.Refresh();

            }
            else if (polygon == 6)
            {
               // Create lines to represent sides of 6 bar
            vector1 = new Vector(2.0, 3.0);
            vector2 = new Vector(3.0, 2.0);
            vector3 = new Vector(3.0, 1.0);
            vector4 = new Vector(2.0, 0.0);
            vector5 = new Vector(1.0, 1.0);
            vector6 = new Vector(1.0, 2.0);

            poly12 = new LineSegment(vector1, vector2);
            poly23 = new LineSegment(vector2, vector3);
            poly34 = new LineSegment(vector3, vector4);
            poly45 = new LineSegment(vector4, vector5);
            poly56 = new LineSegment(vector5, vector6);
            poly61 = new LineSegment(vector6, vector1);

            // Label each corner of polygon 

            string s1 = "1";
            string s2 = "2";
            string s3 = "3";
            string s4 = "4"; 
            string s5 = "5";
            string s6 = "6"; ;

            lab1 = new TextObj(s1, 2.0, 3.0);
            lab1.FontSpec.Size = 20;
            FormatAnnotations(lab1);
            lab2 = new TextObj(s2, 3.0, 2.0);
            lab2.FontSpec.Size = 20;
            FormatAnnotations(lab2);
            lab3 = new TextObj(s3, 3.0, 1.0);
            lab3.FontSpec.Size = 20;
            FormatAnnotations(lab3);
            lab4 = new TextObj(s4, 2.0, 0.0);
            lab4.FontSpec.Size = 20;
            FormatAnnotations(lab4);
            lab5 = new TextObj(s5, 1.0, 1.0);
            lab5.FontSpec.Size = 20;
            FormatAnnotations(lab5);
            lab6 = new TextObj(s6, 1.0, 2.0);
            lab6.FontSpec.Size = 20;
            FormatAnnotations(lab6);


            //Adding the labels to the points 
            zgICpolygon.GraphPane.GraphObjList.Add(lab1);
            zgICpolygon.GraphPane.GraphObjList.Add(lab2);
            zgICpolygon.GraphPane.GraphObjList.Add(lab3);
            zgICpolygon.GraphPane.GraphObjList.Add(lab4);
            zgICpolygon.GraphPane.GraphObjList.Add(lab5);
            zgICpolygon.GraphPane.GraphObjList.Add(lab6);


            // Scaling point1, 2, 3, 4 
            zgICpolygon.GraphPane.XAxis.Scale.Max = 4.0;
            zgICpolygon.GraphPane.YAxis.Scale.Max = 4.0;
            zgICpolygon.GraphPane.XAxis.Scale.Min = 0.0;
            zgICpolygon.GraphPane.YAxis.Scale.Min = 0.0;
            zgICpolygon.GraphPane.XAxis.IsVisible = false;
            zgICpolygon.GraphPane.YAxis.IsVisible = false;

            zgICpolygon.Refresh();

            // Selects the hexagon side for the pair. Unlike the 4-bar path, ComputeIC runs once
            // after this chain, whichever side matched.
            if (linknum1 == 1 && linknum2 == 2 || linknum1 == 2 && linknum2 == 1)
            {
            icplay = new ICplay(poly12, zgICpolygon, 1, Color.Black);
            }
            else if (linknum1 == 2 && linknum2 == 3 || linknum1 == 3 && linknum2 == 2)
            {
            icplay = new ICplay(poly23, zgICpolygon, 1, Color.Black);
            }
            else if (linknum1 == 3 && linknum2 == 4 || linknum1 == 4 && linknum2 == 3)
            {
            icplay = new ICplay(poly34, zgICpolygon, 1, Color.Black);

            }
            else if (linknum1 == 4 && linknum2 == 5 || linknum1 == 5 && linknum2 == 4)
            {
            icplay = new ICplay(poly45, zgICpolygon, 1, Color.Black);
            }
            else if (linknum1 == 5 && linknum2 == 6 || linknum1 == 6 && linknum2 == 5)
            {
                icplay = new ICplay(poly56, zgICpolygon, 1, Color.Black);
            }
            else if (linknum1 == 6 && linknum2 == 1 || linknum1 == 1 && linknum2 == 6)
            {
                icplay = new ICplay(poly61, zgICpolygon, 1, Color.Black);
            }

            // Compute IC of links (or last position of instant): Solve linear equations using two vectors 
            ComputeIC(); 

            // Visualize a line between pt1 and IC and a line between pt2 and IC
            icplay1 = new ICplay(lineA_IC, zgIC, 2, Color.Red);
            icplay2 = new ICplay(lineB_IC, zgIC, 2, Color.Red);

        
            // Label the IC
             label = new TextObj(labelname, IC.X, IC.Y);
            FormatAnnotations(label);
            
            zgIC.GraphPane.GraphObjList.Add(label);

            }
        }


        //Method to plot vector polygon diagram and assist user to find the IC -> Links are non-consecutive
        public void DrawPolygon2()
        {
            // Only the 4-bar is handled here, where the non-neighbour pairs are 1–3 and 2–4.
            if (polygon == 4)
            {
                   // For the 1–3 pair, I12 and I41 sit at link1's Point1 and Point2, and I34 and
                   // I23 sit at link2's Point1 and Point2.
                   if (linknum1 == 1 && linknum2 == 3 || linknum1 == 3 && linknum2 == 1)
                {
                    
                    // Labels for 4 bar chain
                    string I12 = "I12";
                    string I23 = "I23";
                    string I34 = "I34";
                    string I41 = "I41";


                    lab1 = new TextObj(I12, link1.Point1.X, link1.Point1.Y);
                    lab1.FontSpec.Size = 15;
                    FormatAnnotations(lab1);
                    lab2 = new TextObj(I23, link2.Point2.X, link2.Point2.Y);
                    lab2.FontSpec.Size = 15;
                    FormatAnnotations(lab2);
                    lab3 = new TextObj(I34, link2.Point1.X, link2.Point1.Y);
                    lab3.FontSpec.Size = 15;
                    FormatAnnotations(lab3);
                    lab4 = new TextObj(I41, link1.Point2.X, link1.Point2.Y);
                    lab4.FontSpec.Size = 15;
                    FormatAnnotations(lab4);
            

                    zgIC.GraphPane.GraphObjList.Add(lab1);
                    zgIC.GraphPane.GraphObjList.Add(lab2);
                    zgIC.GraphPane.GraphObjList.Add(lab3);
                    zgIC.GraphPane.GraphObjList.Add(lab4);
                   
                    zgIC.Refresh();

                    /***** Draws the ICs for 4 bar *****/

                    // Create lines to represent sides of 4 bar
                    vector1 = new Vector(1.0, 2.0);
                    vector2 = new Vector(2.0, 2.0);
                    vector3 = new Vector(2.0, 1.0);
                    vector4 = new Vector(1.0, 1.0);

                    poly12 = new LineSegment(vector1, vector2);
                    poly23 = new LineSegment(vector2, vector3);
                    poly34 = new LineSegment(vector3, vector4);
                    poly41 = new LineSegment(vector4, vector1);
                    // The diagonals are built here, and poly13 joins corners 1 and 3, the pair
                    // being solved.
                    poly13 = new LineSegment(vector1, vector3);
                    poly24 = new LineSegment(vector2, vector4);

                    // Label each corner of polygon 

                    string s1 = "1";
                    string s2 = "2";
                    string s3 = "3";
                    string s4 = "4";

                    lab1 = new TextObj(s1, 1.0, 2.0);
                    lab1.FontSpec.Size = 20;
                    FormatAnnotations(lab1);
                    lab2 = new TextObj(s2, 2.0, 2.0);
                    lab2.FontSpec.Size = 20;
                    FormatAnnotations(lab2);
                    lab3 = new TextObj(s3, 2.0, 1.0);
                    lab3.FontSpec.Size = 20;
                    FormatAnnotations(lab3);
                    lab4 = new TextObj(s4, 1.0, 1.0);
                    lab4.FontSpec.Size = 20;
                    FormatAnnotations(lab4);

                    //Adding the labels to the points 
                    zgICpolygon.GraphPane.GraphObjList.Add(lab1);
                    zgICpolygon.GraphPane.GraphObjList.Add(lab2);
                    zgICpolygon.GraphPane.GraphObjList.Add(lab3);
                    zgICpolygon.GraphPane.GraphObjList.Add(lab4);

                    // Scaling point1, 2, 3, 4 
                    zgICpolygon.GraphPane.XAxis.Scale.Max = 3.0;
                    zgICpolygon.GraphPane.YAxis.Scale.Max = 3.0;
                    zgICpolygon.GraphPane.XAxis.Scale.Min = 0.0;
                    zgICpolygon.GraphPane.YAxis.Scale.Min = 0.0;
                    zgICpolygon.GraphPane.XAxis.IsVisible = false;
                    zgICpolygon.GraphPane.YAxis.IsVisible = false;

                    zgICpolygon.Refresh();

                    // Compute IC of links by computing the intersection between two vectors
                    ComputeIC2();

                    //Drawing the polygon to represent 2 links on a figure
                    icplay = new ICplay(poly13, zgICpolygon, 1, Color.Black);
                    icplay = new ICplay(poly12, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(poly23, zgICpolygon, 2, Color.Red);
                    icplay1 = new ICplay(lineA_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(poly34, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(poly41, zgICpolygon, 2, Color.Red);
                    icplay2 = new ICplay(lineB_IC, zgIC, 2, Color.Red);
                  
                }

                else if (linknum1 == 2 && linknum2 == 4 || linknum1 == 4 && linknum2 == 2)
                {

                    // Labels for 4 bar chain
                    string I12 = "I12";
                    string I23 = "I23";
                    string I34 = "I34";
                    string I41 = "I41";


                    lab1 = new TextObj(I12, link1.Point2.X, link1.Point2.Y);
                    lab1.FontSpec.Size = 15;
                    FormatAnnotations(lab1);
                    lab2 = new TextObj(I23, link1.Point1.X, link1.Point1.Y);
                    lab2.FontSpec.Size = 15;
                    FormatAnnotations(lab2);
                    lab3 = new TextObj(I34, link2.Point2.X, link2.Point2.Y);
                    lab3.FontSpec.Size = 15;
                    FormatAnnotations(lab3);
                    lab4 = new TextObj(I41, link2.Point1.X, link2.Point1.Y);
                    lab4.FontSpec.Size = 15;
                    FormatAnnotations(lab4);


                    zgIC.GraphPane.GraphObjList.Add(lab1);
                    zgIC.GraphPane.GraphObjList.Add(lab2);
                    zgIC.GraphPane.GraphObjList.Add(lab3);
                    zgIC.GraphPane.GraphObjList.Add(lab4);

                    zgIC.Refresh();


                   /***** Draws the ICs for 4 bar *****/

                    // Create lines to represent sides of 4 bar
                    vector1 = new Vector(1.0, 2.0);
                    vector2 = new Vector(2.0, 2.0);
                    vector3 = new Vector(2.0, 1.0);
                    vector4 = new Vector(1.0, 1.0);

                    poly12 = new LineSegment(vector1, vector2);
                    poly23 = new LineSegment(vector2, vector3);
                    poly34 = new LineSegment(vector3, vector4);
                    poly41 = new LineSegment(vector4, vector1);
                    poly13 = new LineSegment(vector1, vector3);
                    poly24 = new LineSegment(vector2, vector4);

                    // Label each corner of polygon 

                    string s1 = "1";
                    string s2 = "2";
                    string s3 = "3";
                    string s4 = "4";

                    lab1 = new TextObj(s1, 1.0, 2.0);
                    lab1.FontSpec.Size = 20;
                    FormatAnnotations(lab1);
                    lab2 = new TextObj(s2, 2.0, 2.0);
                    lab2.FontSpec.Size = 20;
                    FormatAnnotations(lab2);
                    lab3 = new TextObj(s3, 2.0, 1.0);
                    lab3.FontSpec.Size = 20;
                    FormatAnnotations(lab3);
                    lab4 = new TextObj(s4, 1.0, 1.0);
                    lab4.FontSpec.Size = 20;
                    FormatAnnotations(lab4);

                    //Adding the labels to the points 
                    zgICpolygon.GraphPane.GraphObjList.Add(lab1);
                    zgICpolygon.GraphPane.GraphObjList.Add(lab2);
                    zgICpolygon.GraphPane.GraphObjList.Add(lab3);
                    zgICpolygon.GraphPane.GraphObjList.Add(lab4);

                    // Scaling point1, 2, 3, 4 
                    zgICpolygon.GraphPane.XAxis.Scale.Max = 3.0;
                    zgICpolygon.GraphPane.YAxis.Scale.Max = 3.0;
                    zgICpolygon.GraphPane.XAxis.Scale.Min = 0.0;
                    zgICpolygon.GraphPane.YAxis.Scale.Min = 0.0;
                    zgICpolygon.GraphPane.XAxis.IsVisible = false;
                    zgICpolygon.GraphPane.YAxis.IsVisible = false;

                    zgICpolygon.Refresh();

                    // Compute IC of links by computing the intersection between two vectors
                    ComputeIC2();

                    //Drawing the polygon to represent 2 links on a figure
                    icplay = new ICplay(poly24, zgICpolygon, 1, Color.Black);
                    icplay = new ICplay(poly41, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(poly12, zgICpolygon, 2, Color.Red);
                    icplay2 = new ICplay(lineB_IC, zgIC, 2, Color.Red);
                    icplay = new ICplay(poly23, zgICpolygon, 2, Color.Red);
                    icplay = new ICplay(poly34, zgICpolygon, 2, Color.Red);
                    icplay1 = new ICplay(lineA_IC, zgIC, 2, Color.Red);
                }
                    // Label the IC
                    label = new TextObj(labelname, IC.X, IC.Y);
                    FormatAnnotations(label);
                    label.FontSpec.Size = 15; 
            
                    zgIC.GraphPane.GraphObjList.Add(label);

                    zgIC.Refresh();
            }

        }

        /********* Method to compute the instantaneous center for the links that are connected *********/ 
        public void ComputeIC()
        {
            // Pairs link1.Point1 with link2.Point1 and link1.Point2 with link2.Point2, then
            // intersects the line through each pair.
            vectorA = new Vector(link1.Point1.X, link1.Point1.Y);
            vectorB = new Vector(link1.Point2.X, link1.Point2.Y);

            vectorA1 = new Vector(link2.Point1.X, link2.Point1.Y);
            vectorB1 = new Vector(link2.Point2.X, link2.Point2.Y);

            //point A and point B on schematic
            pointA = new PointPair(vectorA.X, vectorA.Y);
            pointB = new PointPair(vectorB.X, vectorB.Y);

            // Atan of each pair's slope gives its line angle. Equal X values give an infinite
            // slope, so Atan returns ±π/2 when the Y values differ, while coinciding points give
            // 0/0, which is NaN.
            th1 = Math.Atan((link2.Point1.Y - link1.Point1.Y) / (link2.Point1.X - link1.Point1.X));
            th2 = Math.Atan((link2.Point2.Y - link1.Point2.Y) / (link2.Point2.X - link1.Point2.X));


            // Adding π reverses each unit vector but keeps the same line, so line1 runs through A
            // and A1, and line2 through B and B1.
            vectorN1 = new Vector(Math.Cos(th1 + Math.PI), Math.Sin(th1 + Math.PI));
            vectorN2 = new Vector(Math.Cos(th2 + Math.PI), Math.Sin(th2 + Math.PI));


            line1 = new Line(vectorA, vectorN1);
            line2 = new Line(vectorB, vectorN2);

            // For example, with link1 (0,0)-(4,0) and link2 (1,2)-(3,2), line1 is y = 2x and line2
            // is y = -2x + 8, and they meet at (2,4).
            vectorIC = Line.Intersection(line1, line2);

            //Labelling the Instantaneous Center 
            IC = new PointPair(vectorIC.X, vectorIC.Y);

            //Drawing lines from the Instantaneous Center to the points A and B
            if ((Math.Abs(vectorIC.X - vectorA.X) > Math.Abs(vectorIC.X - vectorA1.X)))
                lineA_IC = new LineSegment(vectorA, vectorIC);
            else
                lineA_IC = new LineSegment(vectorA1, vectorIC);

            // Same test for the second line: |2-4| = 2 > |2-3| = 1, so B=(4,0) is chosen in the
            // example.
            if ((Math.Abs(vectorIC.X - vectorB.X) > Math.Abs(vectorIC.X - vectorB1.X)))
                lineB_IC = new LineSegment(vectorB, vectorIC);
            else
                lineB_IC = new LineSegment(vectorB1, vectorIC);

        }

        /********* Method to compute the instantaneous center for the links that are non-connected *********/ 
        public void ComputeIC2()
        {
            // Same steps as ComputeIC, but link2's endpoints are swapped, so the lines run through
            // link1.Point1 and link2.Point2, and through link1.Point2 and link2.Point1.
            vectorA = new Vector(link1.Point1.X, link1.Point1.Y);
            vectorB = new Vector(link1.Point2.X, link1.Point2.Y);

            vectorA1 = new Vector(link2.Point2.X, link2.Point2.Y);
            vectorB1 = new Vector(link2.Point1.X, link2.Point1.Y);

            //point A and point B on schematic
            pointA = new PointPair(vectorA.X, vectorA.Y);
            pointB = new PointPair(vectorB.X, vectorB.Y);

            // The same Atan rule applies: a vertical pair gives ±π/2, and coinciding points give
            // NaN.
            th1 = Math.Atan((link2.Point2.Y - link1.Point1.Y) / (link2.Point2.X - link1.Point1.X));
            th2 = Math.Atan((link2.Point1.Y - link1.Point2.Y) / (link2.Point1.X - link1.Point2.X));


            vectorN1 = new Vector(Math.Cos(th1 + Math.PI), Math.Sin(th1 + Math.PI));
            vectorN2 = new Vector(Math.Cos(th2 + Math.PI), Math.Sin(th2 + Math.PI));


            line1 = new Line(vectorA, vectorN1);
            line2 = new Line(vectorB, vectorN2);

            // With the same example links, the lines run through (0,0),(3,2) and (4,0),(1,2): y =
            // 2x/3 and y = -2(x-4)/3, which meet at (2, 4/3).
            vectorIC = Line.Intersection(line1, line2);

            //Labelling the Instantaneous Center 
            IC = new PointPair(vectorIC.X, vectorIC.Y);

            //Drawing lines from the Instantaneous Center to the points A and B
            if ((Math.Abs(vectorIC.X - vectorA.X) > Math.Abs(vectorIC.X - vectorA1.X)))
                lineA_IC = new LineSegment(vectorA, vectorIC);
            else
                lineA_IC = new LineSegment(vectorA1, vectorIC);

            // In the example, |2-4| = 2 > |2-1| = 1, so B=(4,0) starts lineB_IC; a tie picks
            // link2.Point1.
            if ((Math.Abs(vectorIC.X - vectorB.X) > Math.Abs(vectorIC.X - vectorB1.X)))
                lineB_IC = new LineSegment(vectorB, vectorIC);
            else
                lineB_IC = new LineSegment(vectorB1, vectorIC);

        }
    }
}
