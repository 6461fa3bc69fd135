
/*
 * Animates the ascent, dwell and descent steps of a cam-profile construction on zedGraphControl6,
 * one line segment per tick. Each handler stops timer3 when its step is done, re-enables
 * cmd_NextStepCam and shows its drafting instruction in richTextBox3. Each step keeps its own
 * index (i23, i24, i26) and angle accumulator (_currentAngl3, _currentAngl4, _currentAngl6) across
 * ticks and resets both to zero at the end. The dwell step starts after the ascent angle and the
 * descent after ascent plus dwell, so angles line up when the steps run in that order.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ZedGraph;

namespace CycloidalPractice
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Tick handler for the ascent: computes follower displacement at the current angle and one
        /// step earlier, then draws a red segment between the two matching profile points; draws
        /// nothing unless radioButton10 is checked.
        /// </summary>
        private void AnimateCamStep4(object sender, EventArgs e)
        {
            #region Initialization Stage

            // For calculating the ascent angle for animation this could be later moved out of animation section into global variables section.
            try
            {
                // The ascent angle is stored as _finalAngle and the lift height as _finalValue;
                // the other handlers read the same fields.
                _finalAngle = Convert.ToDouble(txtAscentAngle.Text);
                // All inputs are re-read from the text boxes on every tick, so editing a box
                // mid-animation changes later steps; non-numeric text skips the tick.
                _dwellAngle = Convert.ToDouble(txtDwellAngle.Text);
                _descentAngle = Convert.ToDouble(txtDescentAngle.Text);
                _finalValue = Convert.ToDouble(txtHeight.Text);   //HIGH
                _baseRadius = Convert.ToDouble(txtBaseCircleRadius.Text);  //This is the base radius.
                _offset = Convert.ToDouble(txtOffset.Text);
                _rollerRadius = Convert.ToDouble(txtRollerRadius.Text);
            }
            catch (FormatException)
            {
                // Returning here leaves i23 and _currentAngl3 unchanged, so the same step is tried
                // again on the next tick.
                return;
            }

            //This requires a projection column/row to be added.
            GraphPane myPane6 = zedGraphControl6.GraphPane;
            // Holds only this tick's segment: the previous point, if any, and the current one.
            PointPairList list6 = new PointPairList();

            #endregion Initialization Stage

            #region Only for generating displacement diagrams

            double vmax = _finalValue;
            double ascentAngle = _finalAngle;
            double delta = ascentAngle / _noOfDivisions;
            double vdelta = vmax / _noOfDivisions;
            // From the foot of perpendicular, take the angle of the tangent drawn from it cutting the offset circle.
            double driverAngle = Math.Acos(_offset / _baseRadius) * 180 / Math.PI;

            // Angle one step behind _currentAngl3. On the first tick it is negative, but that
            // value is never drawn because the previous point is skipped when i23 is 0.
            double currentAngl = _currentAngl3 - _finalAngle / _noOfDivisions;
            double plotPointAscent = 0;
            double plotPointAscent1 = 0;
            
            
            #endregion Only for generating displacement diagrams

            #region Calculating the Displacement Points

            // Each motion law is evaluated twice, for the current angle and the previous one, so
            // one segment joins consecutive profile points.
            if (this.radioButton1.Checked)
            {
                // Uniform rise, linear in the step index: with height 30 and 6 divisions, i23 = 2
                // gives 10 and the previous point gives 5.
                plotPointAscent = i23 * _finalValue / _noOfDivisions;
                plotPointAscent1 = (i23 - 1) * _finalValue / _noOfDivisions;
            }
            else if (this.radioButton2.Checked)
            {
                // Half-cosine rise from 0 to the full height: with height 10 and ascent 120°, the
                // angle 60° gives 5 * (1 - cos(π/2)) = 5.
                plotPointAscent = _finalValue * 0.5 * (1 - Math.Cos(Math.PI * _currentAngl3 / (ascentAngle)));
                plotPointAscent1 = _finalValue * 0.5 * (1 - Math.Cos(Math.PI * currentAngl / (ascentAngle)));
            }
            else if (this.radioButton3.Checked)
            {
                // 2π·rpm/60 is the angular speed in rad/s. Because t is angle divided by that
                // speed, the speed cancels and s = 2h(angle/ascent)² on the first half; height 10,
                // ascent 120°, angle 30° gives 1.25.
                double cosTheta = 2 * Math.PI * _rpm / 60;
                double b = (4 * vmax * cosTheta * cosTheta) / ((ascentAngle) * (ascentAngle));
                double t;
                if (_currentAngl3 <= ascentAngle / 2)
                {
                    t = _currentAngl3 / cosTheta;
                    plotPointAscent = 0.5 * b * t * t;
                    t = currentAngl / cosTheta;
                    plotPointAscent1 = 0.5 * b * t * t;
                }
                else
                {
                    // Second half mirrors the first from the top: angle 90° gives 10 - 20 *
                    // (30/120)² = 8.75.
                    t = (_finalAngle - _currentAngl3) / cosTheta;
                    plotPointAscent = _finalValue - 0.5 * b * t * t;
                    // When the current angle has just crossed the midpoint, the previous angle can
                    // still be in the first half, so its half is tested separately.
                    if (currentAngl <= ascentAngle / 2)
                    {
                        t = currentAngl / cosTheta;
                        plotPointAscent1 = 0.5 * b * t * t;
                    }
                    else
                    {
                        t = (_finalAngle - currentAngl) / cosTheta;
                        plotPointAscent1 = _finalValue - 0.5 * b * t * t;
                    }
                }
            }
            else if (this.radioButton4.Checked)
            {   //sinusoidal
                // s = h(θ/β - sin(2πθ/β)/(2π)), which starts at 0, passes h/2 at the midpoint and
                // ends at h.
                plotPointAscent = vmax * ((Math.PI * _currentAngl3 / (ascentAngle)) - 0.5 * Math.Sin(2.0 * Math.PI * _currentAngl3 / (ascentAngle))) / Math.PI;
                plotPointAscent1 = vmax * ((Math.PI * currentAngl / (ascentAngle)) - 0.5 * Math.Sin(2.0 * Math.PI * currentAngl / (ascentAngle))) / Math.PI;
            }

            #endregion Calculating the Displacement Points

            #region Ascent Curve

            // Zero-offset roller: points lie at radius base + displacement. Adding 90° puts angle
            // 0 on the +y axis; base 40, lift 10 and 30° give (-25, 43.3).
            if (this.radioButton10.Checked && _offset == 0)
            {
                // The first tick has no previous point, so its curve is a single point.
                if (i23!=0)
                {
                    double xv = (_baseRadius + plotPointAscent1) * Math.Cos((currentAngl+90) * Math.PI / 180);
                    double yv = (_baseRadius + plotPointAscent1) * Math.Sin((currentAngl+90) * Math.PI / 180);
                    list6.Add(xv, yv);
                }
                double x = (_baseRadius + plotPointAscent) * Math.Cos((_currentAngl3 + 90) * Math.PI / 180);
                double y = (_baseRadius + plotPointAscent) * Math.Sin((_currentAngl3 + 90) * Math.PI / 180);
                list6.Add(x, y);
            }
            else if (this.radioButton10.Checked)
            {
                
                // Offset roller: the whole ascent profile for the chosen motion law is rebuilt on
                // every tick, and only entries i23-1 and i23 of Trajectory2 are used.
                PointPairList list7 = new PointPairList();
                
                
                
                if (this.radioButton1.Checked)
                {
                    ConstantVelocityProfile a = new ConstantVelocityProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset,_rollerRadius);
                    a.PopulateCamProfileRollerOffset();
                    foreach (MAPoint2D item in a.Trajectory2)
                    {
                        list7.Add(item.X, item.Y);
                    }
                }
                else if (this.radioButton2.Checked)
                {
                    SHMProfile a = new SHMProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    a.PopulateCamProfileRollerOffset();
                    foreach (MAPoint2D item in a.Trajectory2)
                    {
                        list7.Add(item.X, item.Y);
                    }
                }
                else if (this.radioButton3.Checked)
                {
                    ConstantAccelerationProfile a = new ConstantAccelerationProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    a.PopulateCamProfileRollerOffset();
                    foreach (MAPoint2D item in a.Trajectory2)
                    {
                        list7.Add(item.X, item.Y);
                    }
                }
                else if (this.radioButton4.Checked)
                {
                    CycloidalProfile a = new CycloidalProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    a.PopulateCamProfileRollerOffset();
                    foreach (MAPoint2D item in a.Trajectory2)
                    {
                        list7.Add(item.X, item.Y);
                    }
                }
                // ElementAt walks list7 by index, so Trajectory2 must hold at least i23+1 points.
                if(i23!=0)
                {
                    list6.Add(list7.ElementAt(i23 - 1));
                }
                list6.Add(list7.ElementAt(i23));
            }

            // Each tick adds one more curve to the pane instead of replacing the last, so the
            // segments build up into the ascent outline.
            LineItem myCurve6 = myPane6.AddCurve("", (IPointList)list6, System.Drawing.Color.Red);
            myCurve6.Line.Width = 3;


            richTextBox3.Text = "Subtract the roller radius from the end points of the lines drawn to generate the ascent portion of cam profile.";
            #endregion Ascent Curve

            //This has been added to stop the timer at the end of the ascent step.
            if (!(i23 < _noOfDivisions))
            {
                // Reached once index _noOfDivisions has been drawn, giving _noOfDivisions + 1
                // ticks. Resetting the counters lets the step run again from zero.
                timer3.Stop();
                cmd_NextStepCam.Enabled = true;

                _currentAngl3 = 0;
                i23 = 0;
            }
            else
            {
                // Index and angle advance together, so _currentAngl3 stays equal to i23 times
                // ascent/_noOfDivisions.
                i23 = i23 + 1;
                _currentAngl3 = _currentAngl3 + _finalAngle / _noOfDivisions;
            }
            // Repaints so the curve added on this tick appears at once.
            this.zedGraphControl6.Refresh();
        }

        /// <summary>
        /// Tick handler for the dwell: builds the dwell arc with DwellProfile for the chosen
        /// follower type and offset, then draws a blue segment with circle markers between
        /// consecutive arc points.
        /// </summary>
        private void AnimateCamDwell(object sender, EventArgs e)
        {
            #region Initialization Stage

            // For calculating the ascent angle for animation this could be later moved out of animation section into global variables section.
            try
            {
                _finalAngle = Convert.ToDouble(txtAscentAngle.Text);
                _dwellAngle = Convert.ToDouble(txtDwellAngle.Text);
                _descentAngle = Convert.ToDouble(txtDescentAngle.Text);
                _finalValue = Convert.ToDouble(txtHeight.Text);   //HIGH
                _baseRadius = Convert.ToDouble(txtBaseCircleRadius.Text);  //This is the base radius.
                _offset = Convert.ToDouble(txtOffset.Text);
                _rollerRadius = Convert.ToDouble(txtRollerRadius.Text);
            }
            catch (FormatException)
            {
                // On bad input the tick is skipped and i24 is kept.
                return;
            }


            //This requires a projection column/row to be added.
            GraphPane myPane6 = zedGraphControl6.GraphPane;
            PointPairList list6 = new PointPairList();


            // Absolute cam angle at the end of the current dwell step, counted from the start of
            // the ascent.
            double finalDwellAngle = _currentAngl4 + _finalAngle;
            double startDwellAngle = finalDwellAngle - _dwellAngle / _noOfDivisions;

            //From the foot of perpendicular, take the angle of the tangent drawn from it cutting the offset circle.
            double driverAngle = Math.Acos(_offset / _baseRadius) * 180 / Math.PI;

            PointPairList list7 = new PointPairList();

            // The arc is rebuilt in full on each tick from the ascent angle, dwell angle, height,
            // radii and offset, so changed inputs take effect at once.
            DwellProfile dp = new DwellProfile(_finalAngle, _dwellAngle, _finalValue, _baseRadius, _offset, _rollerRadius);
            // radioButton9 selects the knife-edge follower and radioButton10 the roller; each is
            // split again on whether the offset is zero.
            if (this.radioButton9.Checked && _offset == 0)
            {
                dp.PopulateCamProfileKnifeEdgeZeroOffset(); 
                foreach (MAPoint2D item in dp.Trajectory)
                {
                    list6.Add(item.X, item.Y);
                }
            }
            else if (this.radioButton9.Checked)
            {
                dp.PopulateCamProfileKnifeEdgeOffset(); 
                foreach (MAPoint2D item in dp.Trajectory)
                {
                    list6.Add(item.X, item.Y);
                }
            }
            else if (this.radioButton10.Checked && _offset == 0)
            {
                dp.PopulateCamProfileRoller();  
                foreach (MAPoint2D item in dp.Trajectory)
                {
                    list6.Add(item.X, item.Y);
                }
            }
            else if (this.radioButton10.Checked)
            {
                
                // The offset roller reads Trajectory2, while the other three cases read
                // Trajectory.
                dp.PopulateCamProfileRollerOffset();
                foreach (MAPoint2D item in dp.Trajectory2)
                {
                    list6.Add(item.X, item.Y);
                }
            }

            #endregion Initialization Stage

            // Same segment scheme as the ascent: the previous arc point, except on the first tick,
            // then the current one.
            if (i24!=0)
            {
                list7.Add(list6.ElementAt(i24-1));
            }
            
            list7.Add(list6.ElementAt(i24));
            LineItem myCurve6 = myPane6.AddCurve("", (IPointList)list7, System.Drawing.Color.Blue,SymbolType.Circle);
            myCurve6.Line.Width = 3;

            richTextBox3.Text = "Draw an arc of constant radius, value equal to Maximum Height of follower added with Base Radius, concentric with base circle, ranging through the dwell angle, to generate the dwell curve.";

            // Unlike the ascent and descent, the end is set by the number of arc points
            // DwellProfile produced, not by _noOfDivisions.
            if (i24 == list6.Count - 1)
            {
                timer3.Stop();
                cmd_NextStepCam.Enabled = true;
                _currentAngl4 = 0;
                i24 = 0;
            }
            else
            {
                // The dwell angle advances by dwell/_noOfDivisions, while the point index advances
                // by one.
                _currentAngl4 = _currentAngl4 + _dwellAngle / _noOfDivisions;
                i24 = i24 + 1;
            }
            this.zedGraphControl6.Refresh();
        }

        /// <summary>
        /// Tick handler for the descent: computes the displacement at the current descent angle and
        /// draws a black segment with circle markers, whose ends depend on follower type and
        /// offset.
        /// </summary>
        private void AnimateCamDescentStep1(object sender, EventArgs e)
        {
            #region Initialization Stage

            // For calculating the ascent angle for animation this could be later moved out of animation section into global variables section.
            try
            {
                _finalAngle = Convert.ToDouble(txtAscentAngle.Text);
                _dwellAngle = Convert.ToDouble(txtDwellAngle.Text);
                _descentAngle = Convert.ToDouble(txtDescentAngle.Text);
                _finalValue = Convert.ToDouble(txtHeight.Text);   //HIGH
                _baseRadius = Convert.ToDouble(txtBaseCircleRadius.Text);  //This is the base radius.
                _offset = Convert.ToDouble(txtOffset.Text);
                _rollerRadius = Convert.ToDouble(txtRollerRadius.Text);
            }
            catch (FormatException)
            {
                // Bad input skips the tick without moving i26.
                return;
            }


            //This requires a projection column/row to be added.
            GraphPane myPane6 = zedGraphControl6.GraphPane;
            PointPairList list6 = new PointPairList();

            #endregion Initialization Stage

            #region Only for generating displacement diagrams
            // Absolute cam angle of this step: with ascent 120°, dwell 60° and _currentAngl6 =
            // 30°, it is 210°.
            double finalDescentAngle = _currentAngl6 + _finalAngle + _dwellAngle;
            //From the foot of perpendicular, take the angle of the tangent drawn from it cutting the offset circle.
            double driverAngle = Math.Acos(_offset / _baseRadius) * 180 / Math.PI;
            double vmax = _finalValue;
            double plotPointDescent = 0;
            
            #endregion Only for generating displacement diagrams

            #region Calculating the Displacement Points

            // Each law runs the rise backwards, from the full height at the start of the descent
            // down to 0 at its end.
            if (this.radioButton5.Checked)
            {
                // Height 30, 6 divisions, i26 = 2 gives 30 - 2*5 = 20.
                plotPointDescent = _finalValue - i26 * (_finalValue / _noOfDivisions);
            }
            else if (this.radioButton6.Checked)
            {
                // The argument reduces to _descentAngle - _currentAngl6, the descent angle still
                // remaining, so 0° elapsed gives the full height.
                plotPointDescent = _finalValue * 0.5 * (1 - Math.Cos(Math.PI * (_descentAngle - finalDescentAngle + _dwellAngle + _finalAngle) / (_descentAngle)));
            }
            else if (this.radioButton7.Checked)
            {
                double cosTheta = 2 * Math.PI * _rpm / 60;
                double b = (4 * vmax * cosTheta * cosTheta) / ((_descentAngle) * (_descentAngle));
                double t;
                // Angle still remaining in the descent; the displacement uses the rise formula on
                // this angle.
                double currentAngle = _finalAngle + _dwellAngle + _descentAngle - finalDescentAngle;
                if (currentAngle <= _descentAngle / 2)
                {
                    t = currentAngle / cosTheta;
                    plotPointDescent = 0.5 * b * t * t;
                }
                else
                {
                    // In this half, t uses the elapsed descent angle: height 10, descent 120° and
                    // 30° elapsed give 10 - 20 * (30/120)² = 8.75.
                    t = (finalDescentAngle - _finalAngle - _dwellAngle) / cosTheta;
                    plotPointDescent = _finalValue - 0.5 * b * t * t;
                }
            }
            else if (this.radioButton8.Checked)
            {   //sinusoidal
                double thetad = _descentAngle;
                // Cycloidal rise evaluated on the remaining descent angle, so it falls from h to
                // 0.
                plotPointDescent = vmax * ((Math.PI * (_finalAngle + _dwellAngle + _descentAngle - finalDescentAngle) / (thetad)) - 0.5 * Math.Sin(2.0 * Math.PI * (_finalAngle + _dwellAngle + _descentAngle - finalDescentAngle) / (thetad))) / Math.PI;
            }

            #endregion Calculating the Displacement Points

            #region Descent Curve

            // Knife edge with zero offset: a line from the base-circle centre to radius base +
            // displacement, rotated 90° as in the ascent.
            if (this.radioButton9.Checked && _offset == 0)
            {
                list6.Add(0, 0);
                double x = (_baseRadius + plotPointDescent) * Math.Cos((Math.PI / 2) + (finalDescentAngle) * Math.PI / 180);
                double y = (_baseRadius + plotPointDescent) * Math.Sin((Math.PI / 2) + (finalDescentAngle) * Math.PI / 180);

                list6.Add(x, y);
                richTextBox3.Text = "Measure distance from the displacement diagram at regular intervals of descent. Add the measured distance to base radius and draw lines from the centre of base circle at fixed regular intervals of descent.";
            }
            else if (this.radioButton9.Checked)
            {
                // Point on the base circle shifted ahead by driverAngle = acos(offset/base); base
                // 40 and offset 20 give 60°. An offset larger than the base radius makes Acos
                // return NaN.
                double X1 = _baseRadius * Math.Cos((finalDescentAngle + driverAngle) * Math.PI / 180);
                double Y1 = _baseRadius * Math.Sin((finalDescentAngle + driverAngle) * Math.PI / 180);

                double a = _offset;
                // The two slopes of lines through (X1, Y1) whose distance from the origin equals
                // the offset, which are the roots of m²(X1² - a²) - 2·X1·Y1·m + Y1² - a² = 0.
                double b = (-1) * X1 * Y1 + (a) *
                    (Math.Sqrt((X1 * X1) + (Y1 * Y1) - (a * a)));
                double c = (a * a) - (X1 * X1);
                double m1_1 = b / c;
                double m1_2 = ((-1) * X1 * Y1 - _offset * (Math.Sqrt((X1 * X1) + (Y1 * Y1) - (_offset * _offset)))) / ((_offset * _offset) - X1 * X1);

                // x-intercept of each candidate line, from y = Y1 + m(x - X1) set to 0.
                double mOther1 = (-Y1 / m1_1) + X1;
                double mOther2 = (-Y1 / m1_2) + X1;

                double m;
                double ml;

                // m is the slope with the larger x-intercept, ml the one with the smaller.
                if (mOther1 > mOther2)
                {
                    m = m1_1;
                }
                else
                {
                    m = m1_2;
                }

                if (mOther1 < mOther2)
                {
                    ml = m1_1;
                }
                else
                {
                    ml = m1_2;
                }

                // Chooses one tangent from the sign of Y1 and whether the two x-intercepts share a
                // sign.
                double m0;
                if (Y1 <= 0)
                {
                    if (mOther1 * mOther2 > 0)
                    {
                        m0 = m;
                    }
                    else
                    {
                        m0 = ml;
                    }
                }
                else
                {
                    if (mOther1 * mOther2 > 0)
                        m0 = ml;
                    else m0 = m;
                }

                // Slope of the line through the origin perpendicular to the chosen tangent.
                double m0T = (-1) / m0;

                // Where that perpendicular meets the tangent: the foot of the perpendicular on the
                // offset circle.
                double x11 = (Y1 - m0 * X1) / (m0T - m0);
                double y11 = m0T * x11;

                double X0;
                double Y0;
                //In the case where the offset follower begins its ascent from the below its base circle, the displacement should be added simply not subtracted.
                if (m0T == 0)
                {
                    X0 = X1;
                    Y0 = Y1 - plotPointDescent;
                }
                else
                {
                    // Moves from (X1, Y1) along the tangent by the displacement, using the unit
                    // direction (cos atan m0, sin atan m0).
                    X0 = X1 + plotPointDescent * (Math.Cos(Math.Atan(m0)));
                    Y0 = Y1 + plotPointDescent * (Math.Sin(Math.Atan(m0)));
                }

                // When the foot lies above the x-axis, this overrides the previous result and
                // moves the other way along the tangent.
                if (y11 > 0)
                {
                    X0 = X1 - plotPointDescent * (Math.Cos(Math.Atan(m0)));
                    Y0 = Y1 - plotPointDescent * (Math.Sin(Math.Atan(m0)));
                }

                list6.Add(X0, Y0);
                //Here I am adding a random point, it can be any point on the tangent line in the upper part.
                list6.Add(x11, y11);

                richTextBox3.Text = "Measure distance from the displacement diagram at regular intervals of descent. Add the measured distance to base radius and draw tangent lines from the offset circle at fixed intervals.";
            }
            else if (this.radioButton10.Checked && _offset == 0)
            {
                // Roller with zero offset: the line reaches the roller centre, so the roller
                // radius is added to base + displacement.
                double x = (_rollerRadius + _baseRadius + plotPointDescent) * Math.Cos((finalDescentAngle+90) * Math.PI / 180);
                double y = (_rollerRadius + _baseRadius + plotPointDescent) * Math.Sin((finalDescentAngle+90) * Math.PI / 180);
                double x1 = (_baseRadius + plotPointDescent) * Math.Cos((finalDescentAngle + 90) * Math.PI / 180);
                double y1 = (_baseRadius + plotPointDescent) * Math.Sin((finalDescentAngle + 90) * Math.PI / 180);
                list6.Add(0, 0);
                
                list6.Add(x, y);
                richTextBox3.Text = "Measure distance from the displacement diagram at regular intervals of descent. Add the measured distance to base radius and roller radius and draw lines from the centre of base circle at fixed regular intervals of descent.";
            }
            else if (this.radioButton10.Checked)
            {
                // Offset roller: the profile is rebuilt with PopulateCamProfileRollerOffset2, and
                // the segment joins entry i26 of Trajectory3 to entry i26 of Trajectory.
                if (this.radioButton5.Checked)
                {
                    ConstantVelocityProfile a = new ConstantVelocityProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    a.PopulateCamProfileRollerOffset2();
                    list6.Add(a.Trajectory3.ElementAt(i26).X, a.Trajectory3.ElementAt(i26).Y);
                    list6.Add(a.Trajectory.ElementAt(i26).X, a.Trajectory.ElementAt(i26).Y);
                }
                else if (this.radioButton6.Checked)
                {
                    SHMProfile a = new SHMProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    a.PopulateCamProfileRollerOffset2();
                    list6.Add(a.Trajectory3.ElementAt(i26).X, a.Trajectory3.ElementAt(i26).Y);
                    list6.Add(a.Trajectory.ElementAt(i26).X, a.Trajectory.ElementAt(i26).Y);
                }
                else if (this.radioButton7.Checked)
                {
                    ConstantAccelerationProfile a = new ConstantAccelerationProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    a.PopulateCamProfileRollerOffset2();
                    list6.Add(a.Trajectory3.ElementAt(i26).X, a.Trajectory3.ElementAt(i26).Y);
                    list6.Add(a.Trajectory.ElementAt(i26).X, a.Trajectory.ElementAt(i26).Y);
                }
                else if (this.radioButton8.Checked)
                {
                    CycloidalProfile a = new CycloidalProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    a.PopulateCamProfileRollerOffset2();

                    list6.Add(a.Trajectory3.ElementAt(i26).X, a.Trajectory3.ElementAt(i26).Y);
                    list6.Add(a.Trajectory.ElementAt(i26).X, a.Trajectory.ElementAt(i26).Y);
                }
                richTextBox3.Text = "Measure distance from the displacement diagram at regular intervals of descent. Add the measured distance to base radius and roller radius and draw tangent lines from the offset circle at fixed intervals.";
            }





            // As in the ascent, each tick adds another curve, so the descent lines accumulate on
            // the pane.
            LineItem myCurve6 = myPane6.AddCurve("", (IPointList)list6, System.Drawing.Color.Black, SymbolType.Circle);
            #endregion Descent Curve

            //This has been added to stop the timer at the end of the descent step.
            if (i26 == _noOfDivisions)
            {
                // Stops after index _noOfDivisions is drawn, giving _noOfDivisions + 1 descent
                // lines, then resets for a rerun.
                timer3.Stop();
                cmd_NextStepCam.Enabled = true;
                _currentAngl6 = 0;
                i26 = 0;
            }
            else
            {
                // Keeps _currentAngl6 equal to i26 times descent/_noOfDivisions, which the
                // displacement formulas above rely on.
                _currentAngl6 = _currentAngl6 + _descentAngle / _noOfDivisions;
                i26 = i26 + 1;
            }
            this.zedGraphControl6.Refresh();
        }
    }
}
