using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;

namespace VectorDiagramsV2
{
    /// <summary>
    /// Models the trammel from crank length Length1 and angle Th1 in radians, with angular speed
    /// Omega and angular acceleration Alpha. Setting a property does not redraw; call
    /// UpdateMechanism afterwards.
    /// </summary>
    public class EllipticalTrammel
    {
        //VARIABLES & CONSTANTS

        double length1;
        double length2;
        double length3;
        double th1;

        double velSliderB;
        double velSliderC;

        double omega;

        double accelSliderB;
        double accelSliderC;

        double alpha;

        public int check;
        public double k;
        public double VelBC;
        public double AccelBC;

        public int i = 0;

        //Vector and object create
        public Vector vectorA;
        /// <summary>
        /// These points are shared by all three diagrams and each calculation overwrites them, so
        /// after UpdateMechanism they hold the acceleration diagram's points.
        /// </summary>
        public Vector vectorB;
        public Vector vectorC;
        public Vector vectorN1;
        public Vector vectorN2;
        public Vector vectorD;
        public Vector vector_B;
        public Vector vector_A;
        public Vector vectorO;

        //Graph method is defined
        public Graph Position;
        public Graph Velocity;
        public Graph Acceleration;
        public Graph Arrow;

        //Arrow declared
        public Arrow Pos;
        public Arrow Vel;
        public Arrow Accel;

        public List<Arrow> arrow1;
        public List<Arrow> arrow2;

        //Line segment declared
        public List<LineSegment> lineSeg;
        public List<LineSegment> lineSeg1;
        public List<LineSegment> lineSeg2;

        //Text object declared
        TextObj[] txtPosition = new TextObj[5];
        /// <summary>
        /// Each array's length must match the label count used to fill it, or the label loop runs
        /// past its end.
        /// </summary>
        public TextObj[] txtVel = new TextObj[3];
        public TextObj[] txtAccel = new TextObj[4];

        //Declaring ZedGraphControl
        public ZedGraphControl zgPosition;
        public ZedGraphControl zgVelocity;
        public ZedGraphControl zgAccel;

        public double pi = Math.PI;

        //A constructor to initializes the control to create a Mechanism
        public EllipticalTrammel(ZedGraphControl _zgPosition, ZedGraphControl _zgVelocity, ZedGraphControl _zgAccel)
        {

            length1 = 140;
            th1 = (pi / 6);
            omega = 10.5;

            alpha = 10;

            this.zgPosition = _zgPosition;
            this.zgAccel = _zgAccel;
            this.zgVelocity = _zgVelocity;

            // Any exception from the first update reaches the caller as an ApplicationException
            // with this message, so callers only need to catch that type.
            try
            {
                UpdateMechanism();

            }
            catch
            {
                throw new ApplicationException("Something went wrong! Its better to close and open again");
            }

        }

        #region Properties

        public double Length1
        {
            get { return length1; }
            set { length1 = value; }
        }

        public double Th1
        {
            get { return th1; }
            set { th1 = value; }
        }

        public double VelSliderB
        {
            get { return velSliderB; }
            set { velSliderB = value; }
        }

        public double AccelSliderB
        {
            get { return accelSliderB; }
            set { accelSliderB = value; }
        }

        public double VelSliderC
        {
            get { return velSliderC; }
            set { velSliderC = value; }
        }

        public double AccelSliderC
        {
            get { return accelSliderC; }
            set { accelSliderC = value; }
        }

        public double Omega
        {
            get { return omega; }
            set { omega = value; }
        }

        public double Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }

        public List<LineSegment> LineSeg
        {
            get { return lineSeg; }
            set { lineSeg = value; }
        }

        public List<Arrow> Arrow1
        {
            get { return arrow1; }
            set { arrow1 = value; }
        }

        public List<LineSegment> LineSeg1
        {
            get { return lineSeg1; }
            set { lineSeg1 = value; }
        }

        public List<LineSegment> LineSeg2
        {
            get { return lineSeg2; }
            set { lineSeg2 = value; }
        }

        public List<Arrow> Arrow2
        {
            get { return arrow2; }
            set { arrow2 = value; }
        }
        #endregion

        /// <summary>
        /// Every caller here passes Left/Top alignment so each label's corner sits on its point;
        /// only the position labels turn the fill off.
        /// </summary>
        private void FormatAnnotations(TextObj annotation, float fontSize, bool isBold = true, bool isFilled = true, AlignH alignH = AlignH.Center, AlignV alignV = AlignV.Center)
        {
            annotation.FontSpec.Border.IsVisible = false; //to hide the rectangle default
            annotation.FontSpec.Fill.IsVisible = isFilled; //to hide the fill
            annotation.IsClippedToChartRect = true; //to clip the object when it moves out of the area
            annotation.FontSpec.IsAntiAlias = true; //to make it curvy, avoid sharp angles
            annotation.Location.AlignH = alignH; //to set the location
            annotation.Location.AlignV = alignV; //to set the location
            annotation.FontSpec.IsBold = isBold; //text style
            annotation.FontSpec.Size = fontSize; //text size
        }

        /// <summary>
        /// This UpdateMechanism procedure updates the graphs.
        /// </summary>
        public void UpdateMechanism()
        {

            //CALCULATING LENGTH2 & LENGTH3
            length2 = length1 * Math.Cos(th1);
            length3 = length1 * Math.Sin(th1);
            //Get vectors from the input parameters.
            vectorO = new Vector(0, 0);
            // B stays on the x axis and C on the y axis; B–C always equals length1 because cos² +
            // sin² = 1.
            vectorB = new Vector(-length2, 0);
            vectorC = new Vector(0, length3);


            //creating list of line segments and their end points
            LineSegment lineSegAB = new LineSegment(vectorB, vectorO);
            LineSegment lineSegBC = new LineSegment(vectorC, vectorB);
            LineSegment lineSegCD = new LineSegment(vectorC, vectorO);

            vectorD = vectorC;

            List<Vector> vectList = new List<Vector>();

            vectList.Add(vectorB);
            vectList.Add(vectorC);
            vectList.Add(vectorO);

            //creating a list of strings to assign the lable
            string[] lable = { "A,B", "C,D", "O" };

            //loop to add lable to each end points
            for (i = 0; i < vectList.Count; i++)
            {
                // txtPosition has five slots, but only the first three are written here.
                txtPosition[i] = new TextObj(lable[i], vectList[i].X, vectList[i].Y);
                FormatAnnotations(txtPosition[i], 20, true, false, AlignH.Left, AlignV.Top);
            }

            //add 3 line segments in a list
            List<LineSegment> lineSegList = new List<LineSegment>();
            lineSegList.Add(lineSegAB);
            lineSegList.Add(lineSegBC);
            lineSegList.Add(lineSegCD);

            bool isArrow = true;

            //calling the function to plot the line segments
            Position = new Graph(lineSegList, zgPosition, txtPosition, isArrow);

            //To re-calculate Velocity Vectors when there is any size change
            CalculateVelocityVectors();

            //To re-calculate Accleration Vectors when there is any size change
            CalculateAccelerationVectors();
        }

        //This method calculates the Velocity Vectors using the properties defined above
        public void CalculateVelocityVectors()
        {
            vectorA = new Vector(0, 0);
            vectorD = new Vector(0, 0);

            //creating vectora velocity b and normal vecotr of A and B
            vectorB = new Vector(omega * length1 * (Math.Cos(th1 + 0.5 * pi)), omega * length1 * Math.Sin(th1 + 0.5 * pi));
            vectorN1 = new Vector(1, 0);
            vectorN2 = new Vector(0, 1);

            Line lineN1 = new Line(vectorA, vectorN1);
            Line lineN2 = new Line(vectorB, vectorN2);


            //Intersection of Normal line1 & Normal line2
            vectorC = Line.Intersection(lineN1, lineN2);

            //lineSegment using Vector list
            LineSegment lineSeg1 = new LineSegment(vectorB, vectorA);
            LineSegment lineSeg2 = new LineSegment(vectorC, vectorB);
            LineSegment lineSeg3 = new LineSegment(vectorC, vectorA);

            // Slider speeds are segment lengths, so they are magnitudes and never negative.
            velSliderB = lineSeg3.length;
            velSliderC = lineSeg2.length;

            lineSeg = new List<LineSegment>();

            lineSeg.Add(lineSeg1);
            lineSeg.Add(lineSeg2);
            lineSeg.Add(lineSeg3);

            //Lable the end points
            List<Vector> vectList = new List<Vector>();

            vectList.Add(vectorA);
            vectList.Add(vectorB);
            vectList.Add(vectorC);

            string[] lable = { "a,d", "b", "c" };

            for (i = 0; i < vectList.Count; i++)
            {
                txtVel[i] = new TextObj(lable[i], vectList[i].X, vectList[i].Y);
                FormatAnnotations(txtVel[i], 20, true, true, AlignH.Left, AlignV.Top);
            }

            //arrow toggle button unchecked
            bool isArrow = false;

            Velocity = new Graph(lineSeg, zgVelocity, txtVel, isArrow);

            //adding vectors to the list
            arrow1 = new List<Arrow>();

            arrow1.Add(new Arrow(vectorA, vectorB, lineSeg1.length, th1));
            arrow1.Add(new Arrow(vectorB, vectorC, lineSeg2.length, 0));
            arrow1.Add(new Arrow(vectorD, vectorC, lineSeg3.length, 0.5 * pi));

            //now the arrow graphic helps to plot the head
            isArrow = true;

            //Arrow graphics calling
            this.Arrow = new Graph(arrow1, zgVelocity, isArrow);
        }

        //This method calculates the Acceleration Vectors using the properties defined above
        public void CalculateAccelerationVectors()
        {
            vectorA = new Vector(0, 0);
            vectorD = new Vector(0, 0);

            //creating vector a, b, b',  a', normal vectors using the properties defined above
            vector_B = new Vector(omega * omega * length1 * Math.Cos(pi + th1), omega * omega * length1 * Math.Sin(pi + th1));

            // b adds the tangential part alpha·length1 at th1 + 90° to b'. With the defaults that
            // is 10·140 = 1400.
            vectorB = new Vector(vector_B.X + alpha * length1 * Math.Cos(th1 + 0.5 * pi), vector_B.Y + alpha * length1 * Math.Sin(th1 + 0.5 * pi));

            vectorN1 = new Vector(1, 0);
            vectorN2 = new Vector(0, 1);

            Line lineN1 = new Line(vectorA, vectorN1);
            Line lineN2 = new Line(vectorB, vectorN2);

            //intersection of lineN1 & lineN2
            vectorC = Line.Intersection(lineN1, lineN2);

            LineSegment lineSeg1 = new LineSegment(vector_B, vectorA);
            LineSegment lineSeg2 = new LineSegment(vectorB, vector_B);
            LineSegment lineSeg3 = new LineSegment(vectorB, vectorA);
            LineSegment lineSeg4 = new LineSegment(vectorB, vectorB);
            LineSegment lineSeg5 = new LineSegment(vectorC, vectorC);
            LineSegment lineSeg6 = new LineSegment(vectorC, vectorB);
            LineSegment lineSeg7 = new LineSegment(vectorC, vectorA);

            // As for velocity, these slider values are lengths and so are never negative.
            accelSliderB = lineSeg7.length;
            accelSliderC = lineSeg6.length;

            //adding the line segements to the list
            this.lineSeg1 = new List<LineSegment>();

            this.lineSeg1.Add(lineSeg3);
            this.lineSeg1.Add(lineSeg6);
            this.lineSeg1.Add(lineSeg7);

            this.lineSeg2 = new List<LineSegment>();

            this.lineSeg2.Add(lineSeg1);
            this.lineSeg2.Add(lineSeg2);
            this.lineSeg2.Add(lineSeg3);
            this.lineSeg2.Add(lineSeg4);
            this.lineSeg2.Add(lineSeg5);
            this.lineSeg2.Add(lineSeg6);
            this.lineSeg2.Add(lineSeg4);
            this.lineSeg2.Add(lineSeg5);
            this.lineSeg2.Add(lineSeg7);

            //show the added lines
            List<LineSegment> lineList = new List<LineSegment>();
            lineList.Add(lineSeg1);
            lineList.Add(lineSeg2);
            lineList.Add(lineSeg6);
            lineList.Add(lineSeg6);

            //adding vectors to the list
            List<Vector> vectList = new List<Vector>();

            vectList.Add(vectorA);
            vectList.Add(vector_B);
            vectList.Add(vectorB);
            vectList.Add(vectorC);

            //creating lable for the end points for the vectors
            string[] lable = { "a,d", "b'", "b", "c" };

            for (i = 0; i < vectList.Count; i++)
            {
                txtAccel[i] = new TextObj(lable[i], vectList[i].X, vectList[i].Y);
                FormatAnnotations(txtAccel[i], 20, true, true, AlignH.Left, AlignV.Top);
            }

            //create a graph to plot using the vector and LineSegments created above
            Acceleration = new Graph(this.lineSeg1, lineList, zgAccel, txtAccel);

            //adding vectors to the list to bind with another graph area
            List<Arrow> Arr = new List<Arrow>();

            Arr.Add(new Arrow(vectorA, vector_B, lineSeg1.length, 0.5 * pi + th1));
            Arr.Add(new Arrow(vector_B, vectorB, lineSeg2.length, th1));
            // The subtracted angle is the angle from b' to b seen from a, signed like alpha. With
            // the defaults, atan(1400/15435) ≈ 0.0905 rad, about 5.2°. When omega is 0 the double
            // division gives ±infinity and Atan returns ±pi/2; if alpha is also 0 the result is
            // NaN, and no exception is thrown.
            Arr.Add(new Arrow(vectorA, vectorB, lineSeg3.length, 0.5 * pi + th1 - Math.Atan(alpha / (omega * omega))));
            Arr.Add(new Arrow(vectorA, vectorA, lineSeg3.length, 1.5 * pi));
            Arr.Add(new Arrow(vectorA, vectorA, lineSeg3.length, 1.5 * pi));
            Arr.Add(new Arrow(vectorB, vectorC, lineSeg6.length, 0));
            Arr.Add(new Arrow(vectorA, vectorA, lineSeg7.length, 0.5 * pi + th1));
            Arr.Add(new Arrow(vectorA, vectorA, lineSeg7.length, 0.5 * pi + th1));
            Arr.Add(new Arrow(vectorA, vectorC, lineSeg7.length, 0.5 * pi));

            //arrow toggle button unchecked
            bool isArrow = false;

            this.Arrow = new Graph(Arr, zgAccel, isArrow);
            // arrow2 is the same list instance that was passed to the graph, not a copy.
            arrow2 = Arr;
        }
    }
}
