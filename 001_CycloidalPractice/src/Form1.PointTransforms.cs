/*
 * Builds ZedGraph point lists from the form's text boxes: a small knife-edge outline and a circle
 * of radius Rr, both placed at horizontal offset d above a circle of radius Rb. It also has
 * helpers that rotate a list about the origin or about a point on a circle, or shift it
 * vertically. Each helper returns a new list, so calls can be chained.
 */
using System;
using System.Windows.Forms;
using ZedGraph;

namespace CycloidalPractice
{
    public partial class Form1 : Form
    {

        private PointPairList GetRotatedPoints(PointPairList _pointPairList, double angle)
        {
            PointPairList tempList = new PointPairList();
            // Degrees are turned into radians, and a positive angle rotates counterclockwise. For
            // example, (1, 0) at 90 becomes about (0, 1).
            double angle_PI = ((angle) * Math.PI) / 180.0;
            double x;
            double y;
            foreach (PointPair _pair in _pointPairList)
            {
                x = (_pair.X) * Math.Cos(angle_PI) -
                    (_pair.Y ) * Math.Sin(angle_PI);
                y = (_pair.X) * Math.Sin(angle_PI) +
                     (_pair.Y ) * Math.Cos(angle_PI);
                tempList.Add(x, y);
            }
            return tempList;
        }
         private PointPairList DrawKnifeEdge()
        {
            double Rb = Convert.ToDouble(txtBaseCircleRadius.Text);
            double d = Convert.ToDouble(txtOffset.Text);
            PointPairList tempList = new PointPairList();

            // Rb - Rb(1 - cos(asin(d/Rb))) equals sqrt(Rb² - d²), the height where the line x = d
            // meets the radius-Rb circle. For example, Rb = 40 and d = 24 give 32. When |d| > Rb,
            // Math.Asin returns NaN.
            tempList.Add((0) + d, Rb - Rb * (1 - Math.Cos(Math.Asin(d / Rb))));
            // This point lies 3 units from the tip at 120°, about (d - 1.5, h + 2.6). The next
            // points rise 20, move 3 right, drop back, and end at the tip so the outline closes.
            tempList.Add(3 * Math.Cos(2 * Math.PI / 3) + d,
                         3 * Math.Sin(2 * Math.PI / 3) + Rb - Rb * (1 - Math.Cos(Math.Asin(d / Rb))));
            tempList.Add(3 * Math.Cos(2 * Math.PI / 3) + d, 3 * Math.Sin(2 * Math.PI / 3) + Rb + 20 - Rb * (1 - Math.Cos(Math.Asin(d / Rb))));
            tempList.Add(3 * Math.Cos(2 * Math.PI / 3) + 3 + d, 3 * Math.Sin(2 * Math.PI / 3) + Rb + 20 - Rb * (1 - Math.Cos(Math.Asin(d / Rb))));
            tempList.Add(3 * Math.Cos(2 * Math.PI / 3) + 3 + d, 3 * Math.Sin(2 * Math.PI / 3) + Rb  - Rb * (1 - Math.Cos(Math.Asin(d / Rb))));
            tempList.Add((0) + d, Rb - Rb * (1 - Math.Cos(Math.Asin(d / Rb))));

            return tempList;
        }

        private PointPairList DrawRoller()
        {
            PointPairList tempList = new PointPairList();
            double Rb = Convert.ToDouble(txtBaseCircleRadius.Text);
            double d = Convert.ToDouble(txtOffset.Text);
            double Rr = Convert.ToDouble(txtRollerRadius.Text);
            double Xo = 0;
            double Yo = Rb + Rr;

            // t runs from 0 to 360 inclusive, giving 361 points, so the last point repeats the
            // first and the circle closes.
            for (double t = 0; t <= 360; t++)
            {
                tempList.Add(Xo + Rr * Math.Cos((t * Math.PI) / 180) + d, 
                    Yo + Rr * Math.Sin((t * Math.PI) / 180) - Rb * (1 - Math.Cos(Math.Asin(d / Rb))));
            }
            return tempList;
        }

        private PointPairList GetRotatedRollerPoints(PointPairList _pointPairList, double angle)
        {
            PointPairList tempList = new PointPairList();
            double angle_PI = ((angle) * Math.PI) / 180.0;
            double x;
            double y;
            double Rb = Convert.ToDouble(txtBaseCircleRadius.Text);
            double d = Convert.ToDouble(txtOffset.Text);
            double Rr = Convert.ToDouble(txtRollerRadius.Text);
            // The pivot lies at angle 90 - angle degrees. Each point is moved relative to the
            // pivot, rotated, then moved back.
            double x1 = (_baseRadius + Rr) * Math.Cos((90 - angle) * Math.PI / 180.0);
            double y1 = (Rb + Rr)* Math.Sin((90 - angle) * Math.PI / 180.0);

            foreach (PointPair _pair in _pointPairList)
            {
                // These lines overwrite the caller's PointPair objects in place, so the input list
                // changes too.
                _pair.X = _pair.X - x1;
                _pair.Y = _pair.Y - y1;
                x = (_pair.X) * Math.Cos(angle_PI) -
                    (_pair.Y) * Math.Sin(angle_PI);
                y = (_pair.X) * Math.Sin(angle_PI) +
                     (_pair.Y) * Math.Cos(angle_PI);
                x = x + x1;
                y = y + y1;
                tempList.Add(x, y);
            }
            return tempList;
        }
        private PointPairList GetTranslatedPoints(PointPairList _pointPairList, double distance)
        {
            PointPairList tempList = new PointPairList();
            foreach (PointPair _pair in _pointPairList)
            {
                // Only Y is shifted, and X is copied unchanged.
                double y = (_pair.Y) + distance;
                tempList.Add(_pair.X, y);
            }
            return tempList;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }
    }
}
