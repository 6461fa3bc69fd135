/*
 * Draws a static sketch of two meshing spur gears on a ZedGraph pane. Gear 1 is centred at the
 * origin and gear 2 on the x-axis at the sum of the two pitch radii, so their pitch circles touch.
 * The constructor sets the module, addendum, pressure angle and tooth counts, then calls the
 * drawing methods in a fixed order, because each one stores radii in shared fields that later ones
 * read. The order is pitch radii, then base, addendum and dedendum radii, then the base-circle
 * divisions, and last one involute tooth outline per gear. Each method appends points to a field
 * list and adds it as a curve; no curve is rebuilt after the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace involutegears
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Geometry shared by the drawing methods, with lengths in the units of module and angles
        /// in radians. The radius fields start at zero and are filled in by the draw methods, so
        /// any method that reads a radius must run after the one that sets it.
        /// </summary>
        double baseCircleRadiusGear1, baseCircleRadiusGear2, pitchCircleRadiusGear1, pitchCircleRadiusGear2, module, addendum,
                radiusOfaddendumcircleGear1, radiusOfaddendeumcircleGear2, radiusOfdendumcircleGear1, radiusOfdendumcircleGear2, noOfTeethGear1, noOfTeethGear2, pressureAngle, lengthoftangent, lengthofarc, beta;
        /// <summary>
        /// Point lists behind the plotted curves, one per circle, division set or tooth flank. The
        /// draw methods append to them without creating them, so the constructor must create each
        /// list before any draw method runs.
        /// </summary>
        ZedGraph.PointPairList pitchcirclepointlistgear1, pitchcirclepointlistgear2, basecirclepointlistgear1, basecirclepointlistgear2, addendumcirclepointlistgear1, addendumcirclepointlistgear2, dedendumcirclepointlistGear1, dedendumcirclepointlistGear2,
                                dividingpointslistGear1, dividingpointslistGear2, smallerdivisionsGear1, smallerdivisionsGear2, halftoothpoints, halftoothgear2points, reflectedpoints, reflectedpointsgear2, movedpoints;

        public Form1()
        {
            InitializeComponent();
            // SetSize and InitializeGraphpane only touch the control, so they can run before the
            // gear parameters are set.
            SetSize();
            InitializeGraphpane();
            // With module 12 and 80 and 30 teeth the pitch radii become 480 and 180, putting gear
            // 2's centre at x = 660. The addendum of 10 gives tip radii 490 and 190, and the
            // 1.25-module dedendum of 15 gives root radii 465 and 165.
            module = 12;
            addendum = 10;
            // Pressure angle in radians (about 0.349), the unit Math.Cos expects in
            // toDrawBasecircle.
            pressureAngle = 20 * (Math.PI / 180);
            noOfTeethGear1 = 80;
            noOfTeethGear2 = 30;
            pitchcirclepointlistgear1 = new ZedGraph.PointPairList();
            pitchcirclepointlistgear2 = new ZedGraph.PointPairList();
            basecirclepointlistgear1 = new ZedGraph.PointPairList();
            basecirclepointlistgear2 = new ZedGraph.PointPairList();
            addendumcirclepointlistgear1 = new ZedGraph.PointPairList();
            addendumcirclepointlistgear2 = new ZedGraph.PointPairList();
            dividingpointslistGear1 = new ZedGraph.PointPairList();
            dividingpointslistGear2 = new ZedGraph.PointPairList();
            smallerdivisionsGear1 = new ZedGraph.PointPairList();
            smallerdivisionsGear2 = new ZedGraph.PointPairList();
            halftoothpoints = new ZedGraph.PointPairList();
            reflectedpoints = new ZedGraph.PointPairList();
            movedpoints = new ZedGraph.PointPairList();
            halftoothgear2points = new ZedGraph.PointPairList();
            reflectedpointsgear2 = new ZedGraph.PointPairList();
            dedendumcirclepointlistGear1 = new ZedGraph.PointPairList();
            dedendumcirclepointlistGear2 = new ZedGraph.PointPairList();
            // Order matters: base, addendum and dedendum radii derive from the pitch radii, and
            // both tooth methods read the base, addendum and pitch radii.
            toDrawPitchcircle();
            toDrawBasecircle();
            toDrawAddendumcircle();
            toDrawDendumcircle();
            toDividebasecircles();
            // Counts the curves drawn so far, 12 here: two from each of the four circle methods
            // and four from toDividebasecircles. The six tooth curves added next start at this
            // index.
            int circleCurves = zedGraphControl1.GraphPane.CurveList.Count;

            toDrawteethGear1();
            toDrawteethGear2();
            // ZedGraph paints the first curve in its list last, so the teeth move to the front to
            // lie on top of the circles.
            for (int i = circleCurves; i < zedGraphControl1.GraphPane.CurveList.Count; i++)
                zedGraphControl1.GraphPane.CurveList.Move(i, -circleCurves);

        }

        /// <summary>
        /// Draws one tooth of gear 2 with the same construction as toDrawteethGear1, shifted right
        /// by the centre distance pitchCircleRadiusGear1 + pitchCircleRadiusGear2. The atan in the
        /// top-land loop subtracts that offset so it measures angles about gear 2's centre.
        /// </summary>
        private void toDrawteethGear2()
        {
            //Calculation of tooth angle (Gear 2)
            double phi = Math.Sqrt((radiusOfaddendeumcircleGear2 * radiusOfaddendeumcircleGear2 - baseCircleRadiusGear2 * baseCircleRadiusGear2) / (baseCircleRadiusGear2 * baseCircleRadiusGear2));
            // With the defaults phi ≈ 0.512, psi ≈ 0.039, internalangle = pi/30 ≈ 0.105 and gamma
            // ≈ 0.0149, so omega ≈ 0.105 - 2 × 0.024 ≈ 0.057 rad.
            double psi = phi - Math.Atan(phi);
            double internalangle = Math.PI * module / (2 * pitchCircleRadiusGear2);
            double nu = Math.Sqrt((pitchCircleRadiusGear2 * pitchCircleRadiusGear2 - baseCircleRadiusGear2 * baseCircleRadiusGear2) / (baseCircleRadiusGear2 * baseCircleRadiusGear2));
            double gamma = nu - Math.Atan(nu);
            double delta = psi - gamma;
            double omega = internalangle - 2 * delta;


            //Right side of the teeth (Gear 2)
            halftoothgear2points.Add(pitchCircleRadiusGear1 + pitchCircleRadiusGear2 + baseCircleRadiusGear2, 0);
            double inc = phi / 20;
            for (double i = 0; i <= phi; i += inc)
            {
                // Involute of the base circle shifted to gear 2's centre. Parameter i is the roll
                // angle, and at i = phi the point reaches the addendum circle.
                double x = (baseCircleRadiusGear2 * Math.Cos(i) + baseCircleRadiusGear2 * i * Math.Sin(i)) + pitchCircleRadiusGear1 + pitchCircleRadiusGear2;
                double y = (baseCircleRadiusGear2 * Math.Sin(i) - baseCircleRadiusGear2 * i * Math.Cos(i));
                halftoothgear2points.Add(x, y);
            }
            ZedGraph.LineItem myCurve = zedGraphControl1.GraphPane.AddCurve("", halftoothgear2points, Color.DeepPink, ZedGraph.SymbolType.Star);

            // To join the pitch circle and addendum circle (Gear 2)
            double addendumx = (pitchCircleRadiusGear2 + pitchCircleRadiusGear1) + radiusOfaddendeumcircleGear2 * Math.Cos(psi);
            double addendumy = radiusOfaddendeumcircleGear2 * Math.Sin(psi);
            double inc2 = psi / 20;
            halftoothgear2points.Add(addendumx, addendumy);
            // Walks the tip circle from angle psi in steps of psi/20 until the angle about gear
            // 2's centre reaches psi + omega. The first pass repeats the start point, and the last
            // point can pass the limit by up to one step.
            for (double i = 0.0; psi + omega > (Math.Atan(addendumy / (addendumx - pitchCircleRadiusGear1 - pitchCircleRadiusGear2))); i += inc2)
            {
                addendumx = pitchCircleRadiusGear1 + pitchCircleRadiusGear2 + radiusOfaddendeumcircleGear2 * Math.Cos(psi + i);
                addendumy = radiusOfaddendeumcircleGear2 * Math.Sin(psi + i);
                halftoothgear2points.Add(addendumx, addendumy);
            }
            ZedGraph.LineItem myCurve1 = zedGraphControl1.GraphPane.AddCurve("", halftoothgear2points, Color.DeepPink, ZedGraph.SymbolType.Star);

            //Left side of the teeth (Gear 2)
            double t = omega + 2 * psi;
            double inc3 = phi / 20;
            // Runs from tip to root so the points continue on from the end of the top land. The
            // condition i > 0.0 may leave out the root point itself.
            for (double i = phi; i > 0.0; i -= inc3)
            {
                // The involute point (X, Y) is mirrored to (X, -Y), rotated by t about gear 2's
                // centre, and then shifted by the centre distance.
                double x = (baseCircleRadiusGear2 * Math.Cos(i) + baseCircleRadiusGear2 * i * Math.Sin(i)) * Math.Cos(t) - (-baseCircleRadiusGear2 * Math.Sin(i) + baseCircleRadiusGear2 * i * Math.Cos(i)) * Math.Sin(t) + pitchCircleRadiusGear1 + pitchCircleRadiusGear2;
                double y = (baseCircleRadiusGear2 * Math.Cos(i) + baseCircleRadiusGear2 * i * Math.Sin(i)) * Math.Sin(t) + (-baseCircleRadiusGear2 * Math.Sin(i) + baseCircleRadiusGear2 * i * Math.Cos(i)) * Math.Cos(t);
                reflectedpointsgear2.Add(x, y);
            }

            ZedGraph.LineItem myCurve2 = zedGraphControl1.GraphPane.AddCurve("", reflectedpointsgear2, Color.DeepPink, ZedGraph.SymbolType.Star);

        }

        /// <summary>
        /// Sets the root radii 1.25 module below the pitch radii (465 and 165 by default) and draws
        /// both root circles, gear 2's centred at x = 660.
        /// </summary>
        private void toDrawDendumcircle()
        {
            radiusOfdendumcircleGear1 = pitchCircleRadiusGear1 - 1.25 * module;
            radiusOfdendumcircleGear2 = pitchCircleRadiusGear2 - 1.25 * module;
            // Gear 1
            for (int i = 0; i <= 360; i++)
            {
                double theta = i * Math.PI / 180.0;
                double x = (radiusOfdendumcircleGear1 * Math.Cos(theta));
                double y = radiusOfdendumcircleGear1 * Math.Sin(theta);
                dedendumcirclepointlistGear1.Add(x, y);

            }
            ZedGraph.LineItem myCurveGear1 = zedGraphControl1.GraphPane.AddCurve("", dedendumcirclepointlistGear1, Color.Red, ZedGraph.SymbolType.Star);

            //Gear 2
            for (int i = 0; i <= 360; i++)
            {
                double theta = i * Math.PI / 180.0;
                double x = (pitchCircleRadiusGear1 + pitchCircleRadiusGear2 + radiusOfdendumcircleGear2 * Math.Cos(theta));
                double y = radiusOfdendumcircleGear2 * Math.Sin(theta);
                dedendumcirclepointlistGear2.Add(x, y);
            }
            ZedGraph.LineItem myCurveGear2 = zedGraphControl1.GraphPane.AddCurve("", dedendumcirclepointlistGear2, Color.Red, ZedGraph.SymbolType.Star);


        }

        /// <summary>
        /// Draws a single tooth of gear 1 as three curves. The right flank is the base-circle
        /// involute from the base circle to the tip, the top land is an arc of the addendum circle,
        /// and the left flank is that involute mirrored about the x-axis and rotated into place.
        /// phi is the roll angle at the tip, and psi and gamma are the flank's polar angles at the
        /// tip and pitch circles. internalangle is the tooth's angular thickness at the pitch
        /// circle, and omega is what remains of it at the tip.
        /// </summary>
        private void toDrawteethGear1()
        {
            //Calculation of tooth angle
            double phi = Math.Sqrt((radiusOfaddendumcircleGear1 * radiusOfaddendumcircleGear1 - baseCircleRadiusGear1 * baseCircleRadiusGear1) / (baseCircleRadiusGear1 * baseCircleRadiusGear1));
            double psi = phi - Math.Atan(phi);
            // pi·module / (2·pitch radius) equals pi / teeth: 0.0393 rad for 80 teeth, half the
            // angular pitch.
            double internalangle = Math.PI * module / (2 * pitchCircleRadiusGear1);
            double nu = Math.Sqrt((pitchCircleRadiusGear1 * pitchCircleRadiusGear1 - baseCircleRadiusGear1 * baseCircleRadiusGear1) / (baseCircleRadiusGear1 * baseCircleRadiusGear1));
            double gamma = nu - Math.Atan(nu);
            // With the defaults phi ≈ 0.424, psi ≈ 0.0230, nu = tan 20° ≈ 0.364 and gamma ≈
            // 0.0149. So delta ≈ 0.0081 and omega ≈ 0.0393 - 0.0163 ≈ 0.0230 rad of top land.
            double delta = psi - gamma;
            double omega = internalangle - 2 * delta;


            // To plot upper half of the gear 1 till addendumcircle
            double inc = phi / 20;
            // Steps of phi/20; floating-point accumulation decides whether the last point lands
            // exactly at phi.
            for (double i = 0.0; i <= phi; i += inc)
            {
                // The point at roll angle i has radius r·sqrt(1 + i²) and polar angle i - atan(i),
                // which is how phi, psi and gamma above are derived.
                double x = baseCircleRadiusGear1 * Math.Cos(i) + baseCircleRadiusGear1 * i * Math.Sin(i);
                double y = baseCircleRadiusGear1 * Math.Sin(i) - baseCircleRadiusGear1 * i * Math.Cos(i);
                halftoothpoints.Add(x, y);
            }
            ZedGraph.LineItem myCurve = zedGraphControl1.GraphPane.AddCurve("", halftoothpoints, Color.DeepPink, ZedGraph.SymbolType.Star);

            // To join the pitch circle and addendum circle
            double x1 = radiusOfaddendumcircleGear1 * Math.Cos(psi);
            double y1 = radiusOfaddendumcircleGear1 * Math.Sin(psi);
            double inc2 = psi / 20;
            halftoothpoints.Add(x1, y1);
            // atan(y1/x1) is the polar angle of the latest point, which works here because the arc
            // stays close to the positive x-axis. The first pass repeats the start point, and the
            // loop stops once the angle reaches psi + omega.
            for (double i = 0; psi + omega > (Math.Atan(y1 / x1)); i += inc2)
            {
                x1 = (radiusOfaddendumcircleGear1) * Math.Cos(psi + i);
                y1 = radiusOfaddendumcircleGear1 * Math.Sin(psi + i);
                halftoothpoints.Add(x1, y1);
            }
            ZedGraph.LineItem myCurve1 = zedGraphControl1.GraphPane.AddCurve("", halftoothpoints, Color.DeepPink, ZedGraph.SymbolType.Star);

            //Calcualtion to have the same number of points as above to get a smooth curve at the bottom side of the graph
            double t1 = omega + 2 * psi;
            double inc3 = phi / 20;
            // Uses the same mirror-and-rotate as toDrawteethGear2: the mirrored tip lands at psi +
            // omega, and the root at omega + 2·psi ≈ 0.069 rad.
            for (double i = phi; i > 0.0; i -= inc3)
            {
                double x = (baseCircleRadiusGear1 * Math.Cos(i) + baseCircleRadiusGear1 * i * Math.Sin(i)) * Math.Cos(t1) - (-baseCircleRadiusGear1 * Math.Sin(i) + baseCircleRadiusGear1 * i * Math.Cos(i)) * Math.Sin(t1);
                double y = (baseCircleRadiusGear1 * Math.Cos(i) + baseCircleRadiusGear1 * i * Math.Sin(i)) * Math.Sin(t1) + (-baseCircleRadiusGear1 * Math.Sin(i) + baseCircleRadiusGear1 * i * Math.Cos(i)) * Math.Cos(t1);
                reflectedpoints.Add(x, y);

            }
            ZedGraph.LineItem myCurve2 = zedGraphControl1.GraphPane.AddCurve("", reflectedpoints, Color.DeepPink, ZedGraph.SymbolType.Star);




        }

        /// <summary>
        /// Draws spokes from each gear's centre to its base circle, heavy ones every 40° and finer
        /// ones every 5°. Each spoke is stored as a centre point followed by a rim point, so a
        /// single curve goes out and back through the centre to draw them all.
        /// </summary>
        private void toDividebasecircles()
        {
            // i takes 0, 40, … 360, ten values, so the 0° spoke is drawn twice. Each inner loop
            // covers i to i + 40 inclusive, nine fine spokes, so every 40° boundary repeats.
            for (int i = 0; i <= 360; i = i + 40)
            {
                double theta = i * Math.PI / 180.0;
                double x = (baseCircleRadiusGear1 * Math.Cos(theta));
                double y = baseCircleRadiusGear1 * Math.Sin(theta);
                dividingpointslistGear1.Add(0, 0);
                dividingpointslistGear1.Add(x, y);
                for (double j = i; j <= i + 40; j = j + 5)
                {
                    double thetas = j * Math.PI / 180.0;
                    double xs = (baseCircleRadiusGear1 * Math.Cos(thetas));
                    double ys = baseCircleRadiusGear1 * Math.Sin(thetas);
                    smallerdivisionsGear1.Add(0, 0);
                    smallerdivisionsGear1.Add(xs, ys);
                }
            }
            ZedGraph.LineItem myCurve = zedGraphControl1.GraphPane.AddCurve("", dividingpointslistGear1, Color.Black, ZedGraph.SymbolType.Star);
            ZedGraph.LineItem myCurve1 = zedGraphControl1.GraphPane.AddCurve("", smallerdivisionsGear1, Color.DarkCyan, ZedGraph.SymbolType.Star);
            // Gear 2
            for (int i = 0; i <= 360; i = i + 40)
            {
                double theta = i * Math.PI / 180.0;
                double x = (pitchCircleRadiusGear1 + pitchCircleRadiusGear2) + (baseCircleRadiusGear2 * Math.Cos(theta));
                double y = baseCircleRadiusGear2 * Math.Sin(theta);
                // Gear 2's spokes start from its centre at (pitch1 + pitch2, 0), which is (660, 0)
                // by default.
                dividingpointslistGear2.Add((pitchCircleRadiusGear1 + pitchCircleRadiusGear2), 0);
                dividingpointslistGear2.Add(x, y);
                for (double j = i; j <= i + 40; j = j + 5)
                {
                    double thetas = j * Math.PI / 180.0;
                    double xs = (pitchCircleRadiusGear1 + pitchCircleRadiusGear2) + baseCircleRadiusGear2 * Math.Cos(thetas);
                    double ys = baseCircleRadiusGear2 * Math.Sin(thetas);
                    smallerdivisionsGear2.Add((pitchCircleRadiusGear1 + pitchCircleRadiusGear2), 0);
                    smallerdivisionsGear2.Add(xs, ys);
                }
            }
            ZedGraph.LineItem myCurveGear2 = zedGraphControl1.GraphPane.AddCurve("", dividingpointslistGear2, Color.Black, ZedGraph.SymbolType.Star);
            ZedGraph.LineItem myCurve1Gear2 = zedGraphControl1.GraphPane.AddCurve("", smallerdivisionsGear2, Color.DarkCyan, ZedGraph.SymbolType.Star);


        }

        /// <summary>
        /// Tip radii are the pitch radii plus the fixed addendum, 490 and 190 by default. These
        /// fields are read later by both tooth methods.
        /// </summary>
        private void toDrawAddendumcircle()
        {
            radiusOfaddendumcircleGear1 = pitchCircleRadiusGear1 + addendum;
            radiusOfaddendeumcircleGear2 = pitchCircleRadiusGear2 + addendum;
            //Gear 1
            for (int i = 0; i <= 360; i++)
            {
                double theta = i * Math.PI / 180;
                double x = (radiusOfaddendumcircleGear1 * Math.Cos(theta));
                double y = radiusOfaddendumcircleGear1 * Math.Sin(theta);
                addendumcirclepointlistgear1.Add(x, y);

            }
            ZedGraph.LineItem myCurveGear1 = zedGraphControl1.GraphPane.AddCurve("", addendumcirclepointlistgear1, Color.Green, ZedGraph.SymbolType.Star);
            // Gear2
            for (int i = 0; i <= 360; i++)
            {
                double theta = i * Math.PI / 180;
                double x = (pitchCircleRadiusGear1 + pitchCircleRadiusGear2) + (radiusOfaddendeumcircleGear2 * Math.Cos(theta));
                double y = radiusOfaddendeumcircleGear2 * Math.Sin(theta);
                addendumcirclepointlistgear2.Add(x, y);

            }
            ZedGraph.LineItem myCurveGear2 = zedGraphControl1.GraphPane.AddCurve("", addendumcirclepointlistgear2, Color.Green, ZedGraph.SymbolType.Star);

        }

        /// <summary>
        /// Base radius = pitch radius × cos(pressure angle): 480 × 0.940 ≈ 451.1 and 180 × 0.940 ≈
        /// 169.1. The tooth involutes start on these circles.
        /// </summary>
        private void toDrawBasecircle()
        {
            baseCircleRadiusGear1 = pitchCircleRadiusGear1 * Math.Cos(pressureAngle);
            baseCircleRadiusGear2 = pitchCircleRadiusGear2 * Math.Cos(pressureAngle);
            // Gear1
            for (int i = 0; i <= 360; i++)
            {
                double theta = i * Math.PI / 180.0;
                double x = (baseCircleRadiusGear1 * Math.Cos(theta));
                double y = baseCircleRadiusGear1 * Math.Sin(theta);
                basecirclepointlistgear1.Add(x, y);

            }
            ZedGraph.LineItem myCurveGear1 = zedGraphControl1.GraphPane.AddCurve("", basecirclepointlistgear1, Color.Red, ZedGraph.SymbolType.Star);

            // Gear2
            for (int i = 0; i <= 360; i++)
            {
                double theta = i * Math.PI / 180.0;
                double x = (pitchCircleRadiusGear1 + pitchCircleRadiusGear2) + (baseCircleRadiusGear2 * Math.Cos(theta));
                double y = baseCircleRadiusGear2 * Math.Sin(theta);
                basecirclepointlistgear2.Add(x, y);
            }
            ZedGraph.LineItem myCurveGear2 = zedGraphControl1.GraphPane.AddCurve("", basecirclepointlistgear2, Color.Red, ZedGraph.SymbolType.Star);

        }

        /// <summary>
        /// Pitch radius = module × teeth / 2, giving 480 and 180. Gear 2's circle is centred at x =
        /// 660, so the two pitch circles touch at (480, 0).
        /// </summary>
        private void toDrawPitchcircle()
        {
            pitchCircleRadiusGear1 = module * noOfTeethGear1 / 2;
            pitchCircleRadiusGear2 = module * noOfTeethGear2 / 2;
            //Gear 1
            for (int i = 0; i <= 360; i++)
            {
                // Whole degrees from 0 to 360 inclusive give 361 points, so the first and last
                // coincide and the drawn circle closes.
                double theta = i * Math.PI / 180.0;
                double x = (pitchCircleRadiusGear1 * Math.Cos(theta));
                double y = pitchCircleRadiusGear1 * Math.Sin(theta);
                pitchcirclepointlistgear1.Add(x, y);

            }
            ZedGraph.LineItem myCurve = zedGraphControl1.GraphPane.AddCurve("", pitchcirclepointlistgear1, Color.Blue, ZedGraph.SymbolType.Star);
            // Gear 2 
            for (int i = 0; i <= 360; i++)
            {
                double theta = i * Math.PI / 180.0;
                double x = (pitchCircleRadiusGear1 + pitchCircleRadiusGear2) + (pitchCircleRadiusGear2 * Math.Cos(theta));
                double y = pitchCircleRadiusGear2 * Math.Sin(theta);
                pitchcirclepointlistgear2.Add(x, y);
            }
            ZedGraph.LineItem myCurveGear2 = zedGraphControl1.GraphPane.AddCurve("", pitchcirclepointlistgear2, Color.Blue, ZedGraph.SymbolType.Star);

        }

        /// <summary>
        /// Titles the axes and fixes the visible range; AxisChange makes ZedGraph recompute its
        /// axis layout from these settings.
        /// </summary>
        private void InitializeGraphpane()
        {
            ZedGraph.GraphPane myPane1 = zedGraphControl1.GraphPane;
            myPane1.XAxis.Title.Text = "X axis";
            myPane1.YAxis.Title.Text = "Y axis";
            // Setting Min and Max fixes the axis range to hold both gears (gear 1 reaches x = -490,
            // gear 2 x = 850) instead of letting ZedGraph scale to the data.
            zedGraphControl1.GraphPane.XAxis.Scale.Min = -500;
            zedGraphControl1.GraphPane.XAxis.Scale.Max = 900;
            zedGraphControl1.GraphPane.YAxis.Scale.Min = -600;
            zedGraphControl1.GraphPane.YAxis.Scale.Max = 600;
            zedGraphControl1.AxisChange();
        }

        /// <summary>
        /// Places the graph control 10 pixels in from the top-left corner. With the designer's
        /// 648×577 client area the control becomes 638×572.
        /// </summary>
        private void SetSize()
        {
            zedGraphControl1.Location = new System.Drawing.Point(10, 10);
            // Leave a small margin around the outside of the control
            zedGraphControl1.Size = new Size(ClientRectangle.Width - 10, ClientRectangle.Height - 5);
        }

        /// <summary>
        /// Refits the graph control to the new client area by running SetSize again.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            SetSize();
        }

    }
}
