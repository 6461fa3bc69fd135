/*
 * Animates a step-by-step graphical construction of the ascent part of a cam profile on
 * zedGraphControl6. It uses one 20 ms Windows Forms timer, timer3, whose Tick handlers each add a
 * small piece per tick and write the matching drawing instruction into richTextBox3.
 * cmd_DrawCamProfile_Click reads the inputs, clears and scales the pane and starts the base-circle
 * handler. Every step handler re-reads the text boxes on each tick and advances its own counter
 * field; when done, it stops timer3, resets that counter and enables cmd_NextStepCam.
 * radioButton10 selects the construction that adds the roller radius and radioButton9 the one
 * without it. radioButton1 to radioButton4 pick the constant velocity, SHM, constant acceleration
 * or cycloidal displacement law, and a nonzero offset switches from radial lines to tangent lines
 * from the offset circle.
 */
#region Using directives

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;

#endregion
namespace CycloidalPractice
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Starts the animation at the base-circle step. The values parsed here only set the axis
        /// range, because each tick handler parses the text boxes again.
        /// </summary>
        private void cmd_DrawCamProfile_Click(object sender, EventArgs e)
        {
            _finalAngle = Convert.ToDouble(txtAscentAngle.Text);
            _dwellAngle = Convert.ToDouble(txtDwellAngle.Text);
            _descentAngle = Convert.ToDouble(txtDescentAngle.Text);
            _finalValue = Convert.ToDouble(txtHeight.Text);
            _baseRadius = Convert.ToDouble(txtBaseCircleRadius.Text);
            _offset = Convert.ToDouble(txtOffset.Text);
            _rollerRadius = Convert.ToDouble(txtRollerRadius.Text);
            

            // Tick handlers only ever add curves, so both lists are emptied here to remove the
            // drawing left by an earlier run.
            zedGraphControl6.GraphPane.CurveList.Clear();
            zedGraphControl6.GraphPane.GraphObjList.Clear();

            // The lower limits leave room for the full lift below the base circle plus a 10 unit
            // margin. For example, height 30 and base radius 40 give axes from -80 to 120 on X and
            // from -80 to 80 on Y.
            zedGraphControl6.GraphPane.XAxis.Scale.Min = -_finalValue - _baseRadius - 10;
            zedGraphControl6.GraphPane.YAxis.Scale.Min = -_finalValue - _baseRadius - 10;
            zedGraphControl6.GraphPane.XAxis.Scale.Max = 3 * _baseRadius;
            zedGraphControl6.GraphPane.YAxis.Scale.Max = 2 * _baseRadius;

            // A fresh timer is created on each click. Disabling the button keeps a second click
            // from starting a parallel timer while this one runs.
            timer3 = new System.Windows.Forms.Timer();
            timer3.Interval = 20;
            timer3.Tick += new EventHandler(AnimateCamStep1);
            timer3.Start();
            cmd_DrawCamProfile.Enabled = false;

        }

        /// <summary>
        /// Draws the base circle one 10 degree arc segment per tick, moving clockwise from 90
        /// degrees down to -270 degrees. Each segment is a separate two-point curve, so the circle
        /// builds up visibly.
        /// </summary>
        private void AnimateCamStep1(object sender, EventArgs e)
        {
            // On unparsable text the handler returns without moving _currentAngl, so the timer
            // keeps ticking and the same segment is retried once the text parses.
            try
            {
                _finalAngle = Convert.ToDouble(txtAscentAngle.Text);
                _dwellAngle = Convert.ToDouble(txtDwellAngle.Text);
                _descentAngle = Convert.ToDouble(txtDescentAngle.Text);
                _finalValue = Convert.ToDouble(txtHeight.Text);
                _baseRadius = Convert.ToDouble(txtBaseCircleRadius.Text);
                _offset = Convert.ToDouble(txtOffset.Text);
                _rollerRadius = Convert.ToDouble(txtRollerRadius.Text);
            }
            catch (FormatException)
            {
                return;
            }

            GraphPane gp = zedGraphControl6.GraphPane;
            PointPairList l = new PointPairList();
            if (radioButton10.Checked)
            {
                // The roller radius is added to a freshly parsed _baseRadius, so it does not pile
                // up from tick to tick. Step2 and Step3 parse again and see the plain base radius.
                _baseRadius = _baseRadius + _rollerRadius;
                richTextBox3.Text = "Draw the base circle of radius equal to base radius  + roller radius and centre at (0,0).";
            }
           
            else
                richTextBox3.Text = "Draw the base circle of radius equal to base radius and centre at (0,0).";
            // At 90 degrees, the first tick, only one point is added. Later ticks join current-10
            // to current, e.g. 70 to 80. The last tick joins -280 to -270, which closes the circle
            // at the top.
            if (_currentAngl != 90)
            {
                double p = _currentAngl - 10;
                double x1 = _baseRadius * Math.Cos(p * Math.PI / 180);
                double y1 = _baseRadius * Math.Sin(p * Math.PI / 180);
                l.Add(x1, y1);
            }
            double x3 = _baseRadius * Math.Cos(_currentAngl * Math.PI / 180);
            double y3 = _baseRadius * Math.Sin(_currentAngl * Math.PI / 180);
            l.Add(x3, y3);

            LineItem _m2 = gp.AddCurve("", l, Color.Black, SymbolType.None);
            // 90 down to -270 covers exactly 360 degrees in 37 ticks. Resetting to 90 lets the
            // next run start at the top again.
            if (_currentAngl <= -270)
            {
                timer3.Stop();
                _currentAngl = 90;
                cmd_NextStepCam.Enabled = true;
            }
            else
                _currentAngl -= 10;
            zedGraphControl6.Refresh();
        }

        /// <summary>
        /// Draws the offset circle the same way as the base circle, with the offset as the radius
        /// and its own counter _currentAngla. Only the offset is parsed, and with an offset of 0
        /// every point lies at the origin.
        /// </summary>
        private void AnimateCamStep1a(object sender, EventArgs e)
        {
            try
            {
                _offset = Convert.ToDouble(txtOffset.Text);
            }
            catch (FormatException)
            {
                return;
            }

            GraphPane gp = zedGraphControl6.GraphPane;
            PointPairList l = new PointPairList();
            if (_currentAngla != 90)
            {
                double p = _currentAngla - 10;
                double x1 = _offset * Math.Cos(p * Math.PI / 180);
                double y1 = _offset * Math.Sin(p * Math.PI / 180);
                l.Add(x1, y1);
            }
            double x3 = _offset * Math.Cos(_currentAngla * Math.PI / 180);
            double y3 = _offset * Math.Sin(_currentAngla * Math.PI / 180);
            l.Add(x3, y3);
            LineItem _m2 = gp.AddCurve("", l, Color.Black, SymbolType.None);
            richTextBox3.Text = "Draw offset circle with radius equal to offset distance and concentric with base circle.";

            // Same stop rule as the base circle: stop after reaching -270, reset the counter and
            // hand control to cmd_NextStepCam.
            if (_currentAngla <= -270)
            {
                timer3.Stop();
                _currentAngla = 90;
                cmd_NextStepCam.Enabled = true;
            }
            else
                _currentAngla -= 10;
            zedGraphControl6.Refresh();
        }

        /// <summary>
        /// For division i20 at cam angle _currentAngl1, computes the follower rise r and draws one
        /// construction line of length base radius plus r. Each tick advances one division of the
        /// ascent angle.
        /// </summary>
        private void AnimateCamStep2(object sender, EventArgs e)
        {

            try
            {
                _finalAngle = Convert.ToDouble(txtAscentAngle.Text);
                _dwellAngle = Convert.ToDouble(txtDwellAngle.Text);
                _descentAngle = Convert.ToDouble(txtDescentAngle.Text);
                _finalValue = Convert.ToDouble(txtHeight.Text);
                _baseRadius = Convert.ToDouble(txtBaseCircleRadius.Text);
                _offset = Convert.ToDouble(txtOffset.Text);
                _rollerRadius = Convert.ToDouble(txtRollerRadius.Text);
            }
            catch (FormatException)
            {
                return;
            }

         GraphPane gp = zedGraphControl6.GraphPane;
         PointPairList l = new PointPairList();
            double l1 = _finalValue;

            double a1 = _finalAngle ;

            double thetaIncrement = a1 / _noOfDivisions;
            // lIncrement is the per-division rise used by the constant velocity law. For example,
            // height 30 and 6 divisions give 5 per division.
            double lIncrement = l1 / _noOfDivisions;
            // sina is acos(offset / base radius) in degrees. For example, offset 20 and base
            // radius 40 give 60, which puts the first base-circle point at x equal to the offset.
            // An offset larger than the base radius makes Acos return NaN.
            double sina = (Math.Acos(_offset / _baseRadius) * 180) / Math.PI;
            double r=0;
            double _angl=0;
            if (radioButton1.Checked == true)
            {
                // The constant velocity rise is linear in the division index. For example, i20 = 1
                // with a 5 per division rise gives r = 5.
                r = i20 * lIncrement;
            }
            else if (radioButton2.Checked == true)
            {
                // The SHM rise is h/2 (1 - cos(pi theta / beta)). For example, h = 30, beta = 120
                // and theta = 20 give 15 (1 - 0.866), about 2.01.
                r =  _finalValue * 0.5 * ( 1 - Math.Cos(Math.PI * _currentAngl1/a1));

            }
            else if (radioButton3.Checked == true)
            {

                // After substitution the rpm cancels: r = 2h theta^2 / beta^2 in the first half
                // and h - 2h (beta - theta)^2 / beta^2 after it. For example, h = 30, beta = 120
                // and theta = 20 give about 1.67, and theta = 60 gives 15. It still needs a
                // nonzero _rpm to avoid 0/0.
                double _wna = (2 * Math.PI * _rpm) / 60;
                double _tca = (4 * l1 * _wna * _wna) / (a1 * a1);
                double _t1a;
                if (_currentAngl1 <= a1 / 2)
                {
                    _t1a = _currentAngl1 / _wna;
                    r = 0.5 * _tca * _t1a * _t1a;
                }

                else
                {
                    _t1a = (_finalAngle - _currentAngl1) / _wna;
                    r = _finalValue - 0.5 * _tca * _t1a * _t1a;
                }

            }
            else if (radioButton4.Checked == true)
            {
                // The cycloidal rise equals h (theta / beta - sin(2 pi theta / beta) / (2 pi)).
                // For example, h = 30, beta = 120 and theta = 20 give 30 (0.1667 - 0.1378), about
                // 0.87.
                r = l1 * (((Math.PI * _currentAngl1) / (a1)) - 0.5 * Math.Sin(2 * Math.PI * _currentAngl1 / a1)) / Math.PI;
            }
           
            // With no offset the line is radial, from the centre to radius base + r. It sits at 90
            // degrees plus the cam angle, so it starts at the top and turns counter-clockwise.
            if (radioButton9.Checked == true && _offset == 0)
            {

                l.Add(0, 0);
                l.Add((_baseRadius + r) * Math.Cos(Math.PI / 2 + (_currentAngl1 * Math.PI / 180)), (_baseRadius + r) * Math.Sin(Math.PI / 2 + (_currentAngl1 * Math.PI / 180)));
                richTextBox3.Text = "Measure distance from the displacement diagram at regular intervals of ascent. Add the measured distance to base radius and draw lines from the centre of base circle at fixed regular intervals of ascent.";


            }
            else if (radioButton9.Checked == true)
            {
                // (x, y) is the base-circle point for this division, shifted by sina so that the
                // tangent to the offset circle starts from the right place.
                double x = _baseRadius * Math.Cos(((_currentAngl1 + sina)*Math.PI)/180);
                double y = _baseRadius * Math.Sin(((_currentAngl1 + sina) * Math.PI)/ 180);
                double a = _offset;
                // s1 and s2 are the two slopes of lines through (x, y) whose distance from the
                // origin equals the offset a. They are the roots of (x^2 - a^2) s^2 - 2xy s + (y^2
                // - a^2) = 0, i.e. the two tangents to the offset circle.
                double s1 = ((-1 * x * y) + a * Math.Sqrt(x * x + y * y - a * a)) / (a * a - x * x);
                double s2 = ((-1 * x * y) - a * Math.Sqrt(x * x + y * y - a * a)) / (a * a - x * x);
                double s;
                // A and B are where the two tangent lines cross the x axis. As is the slope whose
                // crossing lies further right and Bs the other one.
                double A = (-y / s1 + x);
                double B = (-y / s2 + x);
                double As = A > B ? s1 : s2;
                double Bs = A < B ? s1 : s2;
                // The tangent is picked from the sign of y and whether both x-axis crossings lie
                // on the same side of the origin.
                if (y >= 0)
                {
                    if (A * B > 0)
                    {
                        s = Bs;
                    }
                    else
                    {
                        s = As;
                    }
                }
                else
                {
                    if (A * B > 0)
                        s = As; else
                        s = Bs;
                }
                // The perpendicular through the origin meets the chosen tangent at (x1, y1), which
                // is the tangent point on the offset circle.
                double slope = -(1 / s);
                double x1 = (y - s * x) / (slope - s);
                double y1 = slope * x1;
                


                // The end point lies r along the tangent from the base-circle point. (cos atan s,
                // sin atan s) is a unit vector with positive x, and its sign is flipped when the
                // tangent point lies below the x axis.
                double x4 = x - r * Math.Cos(Math.Atan(s));
                double y4 = y - r * Math.Sin(Math.Atan(s));
                if (y1 < 0)
                {
                    x4 = x + r * Math.Cos(Math.Atan(s));
                    y4 = y + r * Math.Sin(Math.Atan(s));
                }
                // When the shifted angle is exactly 120 degrees, the tangent point and direction
                // come straight from angles instead of from s1 and s2. The point is on the offset
                // circle at 180 minus twice the angle of (x, y) measured from the negative x axis.
                if ((_currentAngl1 + sina) == 120)
                {
                    double angle = Math.Atan(y / (-x)) * 180 / Math.PI;
                    double m = 90 - angle;
                    double n = 90 - 2 * m;
                    s = -Math.Atan((n * Math.PI) / 180);
                    
                    x1 = _offset * Math.Cos((180 - 2 * angle) * Math.PI / 180);
                    y1 = _offset * Math.Sin((180 - 2 * angle) * Math.PI / 180);
                    x4 = x - r * Math.Cos(Math.Atan(s));
                    y4 = y - r * Math.Sin(Math.Atan(s));
                }
                
                // The segment runs from the tangent point on the offset circle to the end point.
                l.Add(x1, y1);
                l.Add(x4, y4);
                richTextBox3.Text = "Measure distance from the displacement diagram at regular intervals of ascent. Add the measured distance to base radius and draw tangent lines from the offset circle at fixed intervals.";
            }
                     else if (radioButton10.Checked == true && _offset == 0)
            {
                
                    // Here _baseRadius is the plain parsed value, so the roller radius is added
                    // explicitly to reach the roller centre.
                    l.Add(0, 0);
                    l.Add((_baseRadius + r + _rollerRadius) * Math.Cos(Math.PI / 2 + (_currentAngl1 * Math.PI / 180)), (_baseRadius + r + _rollerRadius) * Math.Sin(Math.PI / 2 + (_currentAngl1 * Math.PI / 180)));
                    richTextBox3.Text = "Measure distance from the displacement diagram at regular intervals of ascent. Add the measured distance to base radius and roller radius and draw lines from the centre of base circle at fixed regular intervals of ascent.";


            }
      
             else if (radioButton10.Checked == true)
             {
                 // A profile object for the selected law is rebuilt and populated on every tick.
                 // The segment joins the i20-th points of its Trajectory3 and Trajectory, and
                 // ElementAt needs each to hold at least i20 + 1 points.
                 if(radioButton1.Checked==true)
                 {
                     ConstantVelocityProfile cp1 = new ConstantVelocityProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                     cp1.PopulateCamProfileRollerOffset();
                     l.Add(cp1.Trajectory3.ElementAt(i20).X,cp1.Trajectory3.ElementAt(i20).Y);
                     l.Add(cp1.Trajectory.ElementAt(i20).X, cp1.Trajectory.ElementAt(i20).Y);
                 }
                 else if(radioButton2.Checked==true)
                 {
                     SHMProfile cp1 = new SHMProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                     cp1.PopulateCamProfileRollerOffset();
                     l.Add(cp1.Trajectory3.ElementAt(i20).X, cp1.Trajectory3.ElementAt(i20).Y);
                     l.Add(cp1.Trajectory.ElementAt(i20).X, cp1.Trajectory.ElementAt(i20).Y);
                  }
                 else if(radioButton3.Checked==true)
                 {
                     ConstantAccelerationProfile cp1 = new ConstantAccelerationProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                     cp1.PopulateCamProfileRollerOffset();
                     l.Add(cp1.Trajectory3.ElementAt(i20).X, cp1.Trajectory3.ElementAt(i20).Y);
                     l.Add(cp1.Trajectory.ElementAt(i20).X, cp1.Trajectory.ElementAt(i20).Y);
                  }
                 else if(radioButton4.Checked==true)
                 {
                     CycloidalProfile cp1 = new CycloidalProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                     cp1.PopulateCamProfileRollerOffset();
                     l.Add(cp1.Trajectory3.ElementAt(i20).X, cp1.Trajectory3.ElementAt(i20).Y);
                     l.Add(cp1.Trajectory.ElementAt(i20).X, cp1.Trajectory.ElementAt(i20).Y);
                  }

             }

           
            // One new curve is added per tick. If neither radioButton9 nor radioButton10 is
            // checked, the list is empty and nothing visible is drawn.
            LineItem _m2 = gp.AddCurve("", l, Color.Black, SymbolType.None);
            // Divisions 0 to _noOfDivisions take N + 1 ticks. For example, N = 6 and an ascent of
            // 120 draw lines at 0, 20, ..., 120 degrees before the counters reset.
            if (i20 == _noOfDivisions)
            {
                timer3.Stop();
                cmd_NextStepCam.Enabled = true;
                _currentAngl1 = 0;
                i20 = 0;
            }
            else
            {
                i20 += 1;
                _currentAngl1 += _finalAngle / _noOfDivisions;

            }

            zedGraphControl6.Refresh();



        }

        /// <summary>
        /// Joins the end points from Step2 into the ascent curve. Each tick draws one segment from
        /// the previous division's end point (angle, rise r1) to the current one (_currentAngl2,
        /// rise r), recomputing both with the same laws and geometry.
        /// </summary>
        private void AnimateCamStep3(object sender, EventArgs e)
        {
            try
            {
                _finalAngle = Convert.ToDouble(txtAscentAngle.Text);
                _dwellAngle = Convert.ToDouble(txtDwellAngle.Text);
                _descentAngle = Convert.ToDouble(txtDescentAngle.Text);
                _finalValue = Convert.ToDouble(txtHeight.Text);
                _baseRadius = Convert.ToDouble(txtBaseCircleRadius.Text);
                _offset = Convert.ToDouble(txtOffset.Text);
                _rollerRadius = Convert.ToDouble(txtRollerRadius.Text);
            }
            catch (FormatException)
            {
                return;
            }
            GraphPane gp = zedGraphControl6.GraphPane;
            PointPairList l = new PointPairList();
            
            double l1 = _finalValue;

            double a1 = _finalAngle;

            double thetaIncrement = a1 / _noOfDivisions;
            double lIncrement = l1 / _noOfDivisions;
            double sina = (Math.Acos(_offset / _baseRadius) * 180) / Math.PI;
            // angle is the previous division's cam angle. For example, an ascent of 120 over 6
            // divisions with _currentAngl2 = 40 gives 20.
            double angle = _currentAngl2 - (_finalAngle / _noOfDivisions);
            double r = 0;
            double r1 = 0;
            if (radioButton1.Checked == true)
            {

                r = i22 * lIncrement;
                // On the first tick r1 and angle come out negative, but they are unused there,
                // because every use of the previous point is guarded by i22 != 0.
                r1 = (i22-1) * lIncrement;
            }
            else if (radioButton2.Checked == true)
            {

                r = _finalValue * 0.5 * (1 - Math.Cos(Math.PI * _currentAngl2 / a1));
                r1 = _finalValue * 0.5 * (1 - Math.Cos(Math.PI * angle / a1));
            }
            else if (radioButton3.Checked == true)
            {

                double _wna = (2 * Math.PI * _rpm) / 60;
                double _tca = (4 * l1 * _wna * _wna) / (a1 * a1);
                double _t1a;
                if (_currentAngl2 <= a1 / 2)
                {
                    _t1a = _currentAngl2 / _wna;
                    r = 0.5 * _tca * _t1a * _t1a;
                    _t1a = (angle) / _wna;
                    r1 = 0.5 * _tca * _t1a * _t1a;
                }

                else
                {
                    _t1a = (_finalAngle - _currentAngl2) / _wna;
                    r = _finalValue - 0.5 * _tca * _t1a * _t1a;
                    // The previous angle can still lie in the first half when the current one has
                    // crossed beta / 2, so the matching half of the law is chosen for it
                    // separately.
                    _t1a = angle <= a1 / 2 ? angle / _wna : (_finalAngle - angle) / _wna;
                    r1 = angle <= a1 / 2 ? 0.5 * _tca * _t1a * _t1a : _finalValue - 0.5 * _tca * _t1a * _t1a;
                }

            }
             else if (radioButton4.Checked == true)
            {
                r = l1 * (((Math.PI * _currentAngl2) / (a1)) - 0.5 * Math.Sin(2 * Math.PI * _currentAngl2 / a1)) / Math.PI;
                r1 = l1 * (((Math.PI * angle) / (a1)) - 0.5 * Math.Sin(2 * Math.PI * angle / a1)) / Math.PI;
            }
                // With no offset both end points are radial, at base + rise. The first tick adds
                // only the current point.
                if (radioButton9.Checked == true && _offset == 0)
            {
                if (i22 != 0)
                {
                    l.Add((_baseRadius + r1) * Math.Cos(Math.PI / 2 + (angle * Math.PI / 180)), (_baseRadius + r1) * Math.Sin(Math.PI / 2 + (angle * Math.PI / 180)));

                }
                l.Add((_baseRadius + r) * Math.Cos(Math.PI / 2 + (_currentAngl2 * Math.PI / 180)), (_baseRadius + r) * Math.Sin(Math.PI / 2 + (_currentAngl2 * Math.PI / 180)));

               
            }
            else if (radioButton9.Checked == true)
            {
                // The previous end point is rebuilt with the same tangent construction as Step2,
                // using the previous angle and rise r1.
                if (i22 != 0)
                {
                    
                    double x3= _baseRadius * Math.Cos(((angle + sina) * Math.PI)/180);
                    double y3 = _baseRadius * Math.Sin(((angle + sina) * Math.PI)/180);
                    double a3 = _offset;
                    double s13 = ((-1 * x3 * y3) + a3 * Math.Sqrt(x3 * x3 + y3 * y3 - a3 * a3)) / (a3 * a3 - x3 * x3);
                    double s23 = ((-1 * x3 * y3) - a3 * Math.Sqrt(x3 * x3 + y3 * y3 - a3 * a3)) / (a3 * a3 - x3 * x3);
                    double s3;
                    double A3 = (-y3 / s13 + x3);
                    double B3 = (-y3 / s23 + x3);
                    double As3 = A3 > B3 ? s13 : s23;
                    double Bs3 = A3 < B3 ? s13 : s23;
                    if (y3 >= 0)
                    {
                        if (A3 * B3 > 0)
                        {
                            s3 = Bs3;
                        }
                        else
                        {
                            s3 = As3;
                        }
                    }
                    else
                    {
                        if (A3 * B3 > 0)
                            s3 = As3; else
                            s3 = Bs3;
                    }
                    double slope13 = -(1 / s3);
                    double x13 = (y3 - s3 * x3) / (slope13 - s3);
                    double y13 = slope13 * x13;
                  



                    double x43 = x3 - r1 * Math.Cos(Math.Atan(s3));
                    double y43 = y3 - r1 * Math.Sin(Math.Atan(s3));
                    if (y13 < 0)
                    {
                        x43 = x3 + r1 * Math.Cos(Math.Atan(s3));
                        y43 = y3 + r1 * Math.Sin(Math.Atan(s3));
                    }
                    if ((angle + sina) == 120)
                    {
                        double angle3 = Math.Atan(y3 / (-x3)) * 180 / Math.PI;
                        double m3 = 90 - angle3;
                        double n3 = 90 - 2 * m3;
                        s3 = -Math.Atan((n3 * Math.PI) / 180);
                        
                        x13 = _offset * Math.Cos((180 - 2 * angle3) * Math.PI / 180);
                        y13 = _offset * Math.Sin((180 - 2 * angle3) * Math.PI / 180);
                        x43 = x3 - r1 * Math.Cos(Math.Atan(s3));
                        y43 = y3 - r1 * Math.Sin(Math.Atan(s3));
                    }
                    l.Add(x43, y43);
                }
                // The current end point is found the same way from _currentAngl2 and r. Only the
                // end points go into the list, not the tangent points.
                double x = _baseRadius * Math.Cos(((_currentAngl2 + sina)*Math.PI)/180);
                double y = _baseRadius * Math.Sin(((_currentAngl2 + sina) * Math.PI)/180);
                double a = _offset;
                double s1 = ((-1 * x * y) + a * Math.Sqrt(x * x + y * y - a * a)) / (a * a - x * x);
                double s2 = ((-1 * x * y) - a * Math.Sqrt(x * x + y * y - a * a)) / (a * a - x * x);
                double A = (-y / s1 + x);
                double B = (-y / s2 + x);
                double As = A > B ? s1 : s2;
                double Bs = A < B ? s1 : s2;
                double s;
              if (y >= 0)
                {
                    if (A * B > 0)
                    {
                        s = Bs;
                    }
                    else
                    {
                        s = As;
                    }
                }
                else
                {
                    if (A * B > 0)
                        s = As; else
                        s = Bs;
                }
                double slope = -(1 / s);
                double x1 = (y - s * x) / (slope - s);
                double y1 = slope * x1;
            


                double x4 = x - r * Math.Cos(Math.Atan(s));
                double y4 = y - r * Math.Sin(Math.Atan(s));
                if (y1 < 0)
                {
                    x4 = x + r * Math.Cos(Math.Atan(s));
                    y4 = y + r * Math.Sin(Math.Atan(s));
                }
                if ((_currentAngl2 + sina) == 120)
                {
                    double angle1 = Math.Atan(y / (-x)) * 180 / Math.PI;
                    double m = 90 - angle1;
                    double n = 90 - 2 * m;
                    s = -Math.Atan((n * Math.PI) / 180);
                    
                    x1 = _offset * Math.Cos((180 - 2 * angle1) * Math.PI / 180);
                    y1 = _offset * Math.Sin((180 - 2 * angle1) * Math.PI / 180);
                    x4 = x - r * Math.Cos(Math.Atan(s));
                    y4 = y - r * Math.Sin(Math.Atan(s));
                }
                
                l.Add(x4, y4);
                
            }
            else if (radioButton10.Checked == true && _offset == 0)
            {

                if (i22 != 0)
                {
                    l.Add((_rollerRadius + _baseRadius + r1) * Math.Cos(Math.PI / 2 + (angle * Math.PI / 180)), (_rollerRadius + _baseRadius + r1) * Math.Sin(Math.PI / 2 + (angle * Math.PI / 180)));

                }
                l.Add((_rollerRadius + _baseRadius + r) * Math.Cos(Math.PI / 2 + (_currentAngl2 * Math.PI / 180)), (_rollerRadius + _baseRadius + r) * Math.Sin(Math.PI / 2 + (_currentAngl2 * Math.PI / 180)));

                
            }
            else if (radioButton10.Checked == true)
            {
                // The full Trajectory of the selected profile is copied, and consecutive points
                // i22 - 1 and i22 form this tick's segment.
                PointPairList plist1 = new PointPairList();
                if (radioButton1.Checked == true)
                {
                    ConstantVelocityProfile cp1 = new ConstantVelocityProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    cp1.PopulateCamProfileRollerOffset();
                    foreach(MAPoint2D pl1 in cp1.Trajectory)
                    {
                        plist1.Add(pl1.X, pl1.Y);
                    }
                   }
                else if (radioButton2.Checked == true)
                {
                    SHMProfile cp1 = new SHMProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    cp1.PopulateCamProfileRollerOffset();
                    foreach (MAPoint2D pl1 in cp1.Trajectory)
                    {
                        plist1.Add(pl1.X, pl1.Y);
                    }
                }
                else if (radioButton3.Checked == true)
                {
                    ConstantAccelerationProfile cp1 = new ConstantAccelerationProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    cp1.PopulateCamProfileRollerOffset();
                    foreach (MAPoint2D pl1 in cp1.Trajectory)
                    {
                        plist1.Add(pl1.X, pl1.Y);
                    }
                }
                else if (radioButton4.Checked == true)
                {
                    CycloidalProfile cp1 = new CycloidalProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    cp1.PopulateCamProfileRollerOffset();
                    foreach(MAPoint2D pl1 in cp1.Trajectory)
                    {
                        plist1.Add(pl1.X, pl1.Y);
                    }
                }
                if (i22 != 0)
                {
                    l.Add(plist1.ElementAt(i22 - 1));
                }
                l.Add(plist1.ElementAt(i22));
            }
            
            
            

            // Knife-edge segments are drawn thick and red, without the SymbolType.None argument
            // used for the others. Roller segments are thin, black and without symbols, because
            // they trace the pitch curve.
            if (radioButton9.Checked == true)
            {
                LineItem _m2 = gp.AddCurve("", l, Color.Red);
                _m2.Line.Width = 3;
                richTextBox3.Text = "Join the end points of the lines drawn to generate the ascent portion of cam profile.";
            }
            else if (radioButton10.Checked == true)
            {
                LineItem _m2 = gp.AddCurve("", l, Color.Black, SymbolType.None);
                richTextBox3.Text = "Join the end points of the lines drawn to generate the ascent portion of pitch curve. The pitch curve passes through the centre of the roller.";
            }
            // Step3 ends with the same N + 1 tick rule as Step2, then resets its own counters for
            // a later run.
            if (i22 == _noOfDivisions)
            {
                timer3.Stop();
                cmd_NextStepCam.Enabled = true;
                _currentAngl2 = 0;
                i22 = 0;

            }
            else
            {
                _currentAngl2 += _finalAngle / _noOfDivisions;
                i22 += 1;

            }

            zedGraphControl6.Refresh();
        }


    }
}
