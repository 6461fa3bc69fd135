/*
 * Animates the descent and return-dwell stages of a cam-profile drawing on zedGraphControl6, one
 * call at a time, and draws a full displacement diagram on zedGraphControl7. Each tick handler
 * re-reads the text boxes into shared fields and computes follower displacement at the current and
 * the previous division angle. It adds the segment between those two points, then advances its own
 * counter pair: i27/_currentAngl7, i28/_currentAngl8 or i29/_currentAngl9. When the pair reaches
 * its last point, the handler stops timer3, resets the pair and enables the control for the next
 * stage. radioButton5–8 pick the return law, radioButton9/10 the follower branch, and
 * radioButton1–4 the law of the first displacement curve.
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
        /// Draws one division of the descent per call, as a segment from the previous division's
        /// point to the current one. Displacement and geometry are computed inline, except for the
        /// offset roller case, which reads a prebuilt trajectory.
        /// </summary>
        private void AnimateCamDescentStep2(object sender, EventArgs e)
        {
            // If any box fails to parse, the call returns before the counters move, so a later
            // tick redraws the same step once the input parses.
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
            GraphPane pane = zedGraphControl6.GraphPane;
            PointPairList list = new PointPairList();
            // Angle of the current division, since descent starts after ascent and dwell. Example:
            // ascent 120, dwell 30, descent 120, 6 divisions and _currentAngl7 = 40 give 190°, and
            // RollerAngle, the previous division, gives 170°.
            double KnifeEdgeAngle = _currentAngl7 + _finalAngle + _dwellAngle;
            double RollerAngle = (KnifeEdgeAngle - (_descentAngle / _noOfDivisions));
            // Beta is acos(offset / baseRadius) in degrees, added to every angle in the offset
            // branch. Example: offset 10 and radius 20 give 60°. An offset larger than the base
            // radius makes Acos return NaN.
            double Beta = ((Math.Acos(_offset / _baseRadius)) * 180 / Math.PI);
            // smallP2 is the displacement at the current angle and smallP1 at the previous one.
            // Both stay 0 if no return law is checked.
            double smallP2 = 0;
            double smallP1 = 0;

            if (radioButton5.Checked)
            {
                // Linear return. Example: lift 30, 6 divisions, i27 = 2 give smallP2 = 30 − 10 =
                // 20 and smallP1 = 30 − 5 = 25. On the first tick smallP1 exceeds the lift, but
                // every branch below skips the previous point when i27 is 0.
                smallP2 = _finalValue - (i27 * (_finalValue / _noOfDivisions));
                smallP1 = _finalValue - ((i27 - 1) * (_finalValue / _noOfDivisions));
            }
            else if (radioButton6.Checked)
            {
                // With u = (remaining descent angle) / descent, s = h(1 − cos πu) / 2. This equals
                // the full lift at the start of descent (u = 1), h/2 halfway and 0 at the end.
                smallP2 = _finalValue * 0.5 * (1 - Math.Cos((Math.PI) * ((_descentAngle - KnifeEdgeAngle + _dwellAngle + _finalAngle) / _descentAngle)));
                smallP1 = _finalValue * 0.5 * (1 - Math.Cos((Math.PI) * ((_descentAngle - RollerAngle + _dwellAngle + _finalAngle) / _descentAngle)));
            }
            else if (radioButton7.Checked)
            {
                double t;
                // Since t is an angle divided by omega, omega cancels: 0.5·accel·t² reduces to
                // 2h(θ/D)². The rpm value only has to be nonzero.
                double omega = 2.0 * Math.PI * _rpm / 60.0;
                double accel = 4.0 * _finalValue * omega * omega / (_descentAngle * _descentAngle);
                double TempAngl2 = _finalAngle + _dwellAngle + _descentAngle - KnifeEdgeAngle;
                double TempAngl1 = _finalAngle + _dwellAngle + _descentAngle - RollerAngle;
                // Within the last half of the descent, s = 2h(remaining/D)². Before that, s = h −
                // 2h(elapsed/D)², so the two parabolas meet at h/2. Example: D = 120, h = 30,
                // elapsed 40 gives 30 − 60/9 ≈ 23.33.
                if (TempAngl1 <= _descentAngle / 2)
                {
                    t = TempAngl1 / omega;
                    smallP1 = 0.5 * accel * t * t;
                }
                else
                {
                    t = (RollerAngle - _finalAngle - _dwellAngle) / omega;
                    smallP1 = _finalValue - 0.5 * accel * t * t;
                }
                if (TempAngl2 <= _descentAngle / 2)
                {
                    t = TempAngl2 / omega;
                    smallP2 = 0.5 * accel * t * t;
                }
                else
                {
                    t = (KnifeEdgeAngle - _finalAngle - _dwellAngle) / omega;
                    smallP2 = _finalValue - 0.5 * accel * t * t;
                }
            }
            else if (radioButton8.Checked)
            {
                // s = h(u − sin(2πu)/(2π)), where u is the remaining fraction of the descent. u =
                // 1 gives h, u = 0.5 gives h/2 and u = 0 gives 0.
                smallP2 = _finalValue * ((Math.PI) * ((_finalAngle + _dwellAngle + _descentAngle - KnifeEdgeAngle) / _descentAngle) - (0.5) * (Math.Sin(2 * Math.PI * (_finalAngle + _dwellAngle + _descentAngle - KnifeEdgeAngle) / _descentAngle))) / (Math.PI);
                smallP1 = _finalValue * ((Math.PI) * ((_finalAngle + _dwellAngle + _descentAngle - RollerAngle) / _descentAngle) - (0.5) * (Math.Sin(2 * Math.PI * (_finalAngle + _dwellAngle + _descentAngle - RollerAngle) / _descentAngle))) / (Math.PI);
            }


            // Zero offset: the point sits at radius base + s, at the division angle plus 90°, so
            // angle 0 lies on the +Y axis. The previous point is added first, so the curve is one
            // segment.
            if (radioButton9.Checked && (_offset == 0))
            {
                if (i27 != 0)
                { list.Add((_baseRadius + smallP1) * Math.Cos(Math.PI / 2 + RollerAngle * Math.PI / 180), (_baseRadius + smallP1) * Math.Sin(Math.PI / 2 + RollerAngle * Math.PI / 180)); }
                list.Add((_baseRadius + smallP2) * Math.Cos(Math.PI / 2 + KnifeEdgeAngle * Math.PI / 180), (_baseRadius + smallP2) * Math.Sin(Math.PI / 2 + KnifeEdgeAngle * Math.PI / 180));
            }
            else if (radioButton9.Checked)
            {

                if (i27 != 0)
                {
                    // Base-circle point at the previous division angle, rotated by Beta.
                    double xcoord3 = (_baseRadius * Math.Cos((RollerAngle + Beta) * Math.PI / 180));
                    double ycoord3 = (_baseRadius * Math.Sin((RollerAngle + Beta) * Math.PI / 180));
                    double Setoffset3 = (_offset);
                    // The two slopes of lines through (xcoord3, ycoord3) that are tangent to a
                    // circle of radius offset at the origin. They solve |y − m·x| / √(1 + m²) =
                    // offset. Because the point is on the base circle, the root equals √(r² −
                    // offset²). The denominator is zero when x² equals offset².
                    double m1_3 = (((-1 * xcoord3 * ycoord3) + (Setoffset3 * Math.Sqrt((xcoord3 * xcoord3) + (ycoord3 * ycoord3) - (Setoffset3 * Setoffset3)))) / (Setoffset3 * Setoffset3 - xcoord3 * xcoord3));
                    double m2_3 = (((-1 * xcoord3 * ycoord3) - (Setoffset3 * Math.Sqrt((xcoord3 * xcoord3) + (ycoord3 * ycoord3) - (Setoffset3 * Setoffset3)))) / (Setoffset3 * Setoffset3 - xcoord3 * xcoord3));
                    double slope3;
                    // The x-intercepts of the two candidate lines. The choice below takes the line
                    // with the greater or lesser intercept depending on whether the point is above
                    // the x-axis and whether both intercepts share a sign.
                    double TempAngl31 = (-ycoord3 / m1_3) + xcoord3;
                    double TempAngl32 = (-ycoord3 / m2_3) + xcoord3;
                    double GreaterTempAngl3 = TempAngl31 > TempAngl32 ? m1_3 : m2_3;
                    double LesserTempAngl3 = TempAngl31 < TempAngl32 ? m1_3 : m2_3;
                    if (ycoord3 <= 0)
                    {
                        if (TempAngl31 * TempAngl32 > 0)
                        { slope3 = GreaterTempAngl3; }
                        else
                        { slope3 = LesserTempAngl3; }
                    }
                    else
                    {
                        if (TempAngl31 * TempAngl32 > 0)
                            slope3 = LesserTempAngl3;
                        else
                            slope3 = GreaterTempAngl3;
                    }
                    // (p3, q3) is the foot of the perpendicular from the origin to the chosen
                    // line, which is that line's point of tangency on the offset circle.
                    double perp_slope3 = (-1 / slope3);
                    double p3 = (ycoord3 - slope3 * xcoord3) / (perp_slope3 - slope3);
                    double q3 = perp_slope3 * p3;
                    double rollerx3, rollery3;
                    // A zero perpendicular slope means the chosen line is vertical, so the
                    // follower point is placed straight below the base-circle point by smallP1.
                    if (perp_slope3 == 0)
                    {
                        rollerx3 = xcoord3;
                        rollery3 = ycoord3 - smallP1;
                    }
                    else
                    {
                        // Otherwise the point moves smallP1 along the line in the direction
                        // atan(slope), which always has a non-negative x component.
                        rollerx3 = xcoord3 + smallP1 * Math.Cos(Math.Atan(slope3));
                        rollery3 = ycoord3 + smallP1 * Math.Sin(Math.Atan(slope3));
                    }
                    // When the tangency point lies above the x-axis, the direction is reversed.
                    // This overrides either assignment above.
                    if (q3 > 0)
                    {
                        rollerx3 = xcoord3 - smallP1 * Math.Cos(Math.Atan(slope3));
                        rollery3 = ycoord3 - smallP1 * Math.Sin(Math.Atan(slope3));
                    }
                    list.Add(rollerx3, rollery3);

                }
                // Same construction for the current division angle. This point is added on every
                // tick, including the first.
                double xcoord2 = (_baseRadius * Math.Cos((KnifeEdgeAngle + Beta) * Math.PI / 180));
                double ycoord2 = (_baseRadius * Math.Sin((KnifeEdgeAngle + Beta) * Math.PI / 180));
                double Setoffset = (_offset);
                double m1 = (((-1 * xcoord2 * ycoord2) + (Setoffset * Math.Sqrt((xcoord2 * xcoord2) + (ycoord2 * ycoord2) - (Setoffset * Setoffset)))) / (Setoffset * Setoffset - xcoord2 * xcoord2));
                double m2 = (((-1 * xcoord2 * ycoord2) - (Setoffset * Math.Sqrt((xcoord2 * xcoord2) + (ycoord2 * ycoord2) - (Setoffset * Setoffset)))) / (Setoffset * Setoffset - xcoord2 * xcoord2));
                double TempSlope;
                double TempAngl21 = (-ycoord2 / m1) + xcoord2;
                double TempAngl22 = (-ycoord2 / m2) + xcoord2;
                double GreaterTempAngl = TempAngl21 > TempAngl22 ? m1 : m2;
                double LesserTempAngl = TempAngl21 < TempAngl22 ? m1 : m2;

                if (ycoord2 <= 0)
                {
                    if (TempAngl21 * TempAngl22 > 0)
                    { TempSlope = GreaterTempAngl; }
                    else
                    { TempSlope = LesserTempAngl; }
                }
                else
                {
                    if (TempAngl21 * TempAngl22 > 0)
                        TempSlope = LesserTempAngl;
                    else
                        TempSlope = GreaterTempAngl;
                }
                // (a, b) is the tangency point of the current line. Its sign of b picks the
                // direction of travel, as with q3 above.
                double perp_slope = (-1 / TempSlope);
                double a = (ycoord2 - TempSlope * xcoord2) / (perp_slope - TempSlope);
                double b = (perp_slope * a);
                double knifex, knifey;

                if (perp_slope == 0)
                {
                    knifex = xcoord2;
                    knifey = ycoord2 - smallP2;
                }
                else
                {
                    knifex = xcoord2 + smallP2 * Math.Cos(Math.Atan(TempSlope));
                    knifey = ycoord2 + smallP2 * Math.Sin(Math.Atan(TempSlope));
                }
                if (b > 0)
                {
                    knifex = xcoord2 - smallP2 * Math.Cos(Math.Atan(TempSlope));
                    knifey = ycoord2 - smallP2 * Math.Sin(Math.Atan(TempSlope));
                }
                list.Add(knifex, knifey);


            }
            else if (radioButton10.Checked && _offset == 0)
            {
                // Zero-offset roller: the radius also adds the roller radius, so the points are
                // roller centres. The instruction text below calls these the pitch curve.
                if (i27 != 0)
                { list.Add((_rollerRadius + _baseRadius + smallP1) * Math.Cos((RollerAngle + 90) * Math.PI / 180), (_rollerRadius + _baseRadius + smallP1) * Math.Sin((RollerAngle + 90) * Math.PI / 180)); }
                list.Add((_rollerRadius + _baseRadius + smallP2) * Math.Cos((KnifeEdgeAngle + 90) * Math.PI / 180), (_rollerRadius + _baseRadius + smallP2) * Math.Sin((KnifeEdgeAngle + 90) * Math.PI / 180));


            }
            else if (radioButton10.Checked)
            {
                // Offset roller: a fresh profile object is built and populated on every tick. Its
                // Trajectory must hold at least i27 + 1 points for the ElementAt calls.
                if (radioButton5.Checked)
                {
                    ConstantVelocityProfile CVProfile = new ConstantVelocityProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    CVProfile.PopulateCamProfileRollerOffset2();
                    if (i27 != 0) 
                    {
                        list.Add(CVProfile.Trajectory.ElementAt(i27 - 1).X, CVProfile.Trajectory.ElementAt(i27 - 1).Y);
                    }
                    list.Add(CVProfile.Trajectory.ElementAt(i27).X, CVProfile.Trajectory.ElementAt(i27).Y);
                }
                else if (radioButton6.Checked)
                {
                    SHMProfile SHMProfile = new SHMProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    SHMProfile.PopulateCamProfileRollerOffset2();
                    if (i27 != 0) 
                    {
                        list.Add(SHMProfile.Trajectory.ElementAt(i27 - 1).X, SHMProfile.Trajectory.ElementAt(i27 - 1).Y);
                    }
                    list.Add(SHMProfile.Trajectory.ElementAt(i27).X, SHMProfile.Trajectory.ElementAt(i27).Y);
                }
                else if (radioButton7.Checked)
                {
                    ConstantAccelerationProfile CAProfile = new ConstantAccelerationProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    CAProfile.PopulateCamProfileRollerOffset2();
                    if (i27 != 0) 
                    {
                        list.Add(CAProfile.Trajectory.ElementAt(i27 - 1).X, CAProfile.Trajectory.ElementAt(i27 - 1).Y);
                    }
                    list.Add(CAProfile.Trajectory.ElementAt(i27).X, CAProfile.Trajectory.ElementAt(i27).Y);
                }
                else if (radioButton8.Checked)
                {
                    CycloidalProfile CycloidalProfile = new CycloidalProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    CycloidalProfile.PopulateCamProfileRollerOffset2();
                    if (i27 != 0) 
                    {
                        list.Add(CycloidalProfile.Trajectory.ElementAt(i27 - 1).X, CycloidalProfile.Trajectory.ElementAt(i27 - 1).Y);
                    }
                    list.Add(CycloidalProfile.Trajectory.ElementAt(i27).X, CycloidalProfile.Trajectory.ElementAt(i27).Y);
                }
            }
            // The radioButton9 segment is red and 3 px wide; the radioButton10 segment is black
            // without symbols. The help text in richTextBox3 changes to match.
            if (radioButton9.Checked)
            {
                LineItem myCurve = pane.AddCurve("", list, Color.Red);
                myCurve.Line.Width = (float)3.0;
                richTextBox3.Text = "Join the end points of the lines drawn to generate the descent portion of cam profile.";
            }
            if (radioButton10.Checked)
            {
                LineItem myCurve = pane.AddCurve("", list, Color.Black, SymbolType.None);
                richTextBox3.Text = "Join the end points of the lines drawn to generate the descent portion of pitch curve. The pitch curve passes through the centre of the roller.";
            }



            // i27 runs from 0 to _noOfDivisions, so the stage takes divisions + 1 ticks, and the
            // first tick draws a single point. On the last tick the counters are reset for a later
            // run.
            if (i27 == _noOfDivisions)
            {
                timer3.Stop();
                cmd_NextStepCam.Enabled = true;
                _currentAngl7 = 0;
                i27 = 0;
            }
            else
            {
                // The angle step is descent / divisions. Example: 120 / 6 gives 20° per tick.
                _currentAngl7 = _currentAngl7 + (_descentAngle / _noOfDivisions);
                i27 = i27 + 1;


            }

            this.zedGraphControl6.Refresh();
        }

        /// <summary>
        /// Repeats the descent divisions on the same pane with its own counters i28/_currentAngl8,
        /// for the roller branch only. Zero offset uses base + s without the roller radius. The
        /// offset case reads Trajectory2 of the chosen law's profile.
        /// </summary>
        private void AnimateCamDescentStep3(object sender, EventArgs e)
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
            GraphPane pane = zedGraphControl6.GraphPane;
            PointPairList list = new PointPairList();
            // Same angle scheme and displacement laws as AnimateCamDescentStep2, driven here by
            // _currentAngl8 and i28.
            double KnifeEdgeAngle = _currentAngl8 + _finalAngle + _dwellAngle;
            double RollerAngle = (KnifeEdgeAngle - (_descentAngle / _noOfDivisions));
            double Beta = ((Math.Acos(_offset / _baseRadius)) * 180 / Math.PI);
            double smallP2 = 0;
            double smallP1 = 0;

            if (radioButton5.Checked)
            {
                smallP2 = _finalValue - (i28 * (_finalValue / _noOfDivisions));
                smallP1 = _finalValue - ((i28 - 1) * (_finalValue / _noOfDivisions));
            }
            else if (radioButton6.Checked)
            {
                smallP2 = _finalValue * 0.5 * (1 - Math.Cos((Math.PI) * ((_descentAngle - KnifeEdgeAngle + _dwellAngle + _finalAngle) / _descentAngle)));
                smallP1 = _finalValue * 0.5 * (1 - Math.Cos((Math.PI) * ((_descentAngle - RollerAngle + _dwellAngle + _finalAngle) / _descentAngle)));
            }
            else if (radioButton7.Checked)
            {
                double t;
                double omega = 2.0 * Math.PI * _rpm / 60.0;
                double accel = 4.0 * _finalValue * omega * omega / (_descentAngle * _descentAngle);
                double TempAngl2 = _finalAngle + _dwellAngle + _descentAngle - KnifeEdgeAngle;
                double TempAngl1 = _finalAngle + _dwellAngle + _descentAngle - RollerAngle;
                if (TempAngl1 <= _descentAngle / 2)
                {
                    t = TempAngl1 / omega;
                    smallP1 = 0.5 * accel * t * t;
                }
                else
                {
                    t = (RollerAngle - _finalAngle - _dwellAngle) / omega;
                    smallP1 = _finalValue - 0.5 * accel * t * t;
                }
                if (TempAngl2 <= _descentAngle / 2)
                {
                    t = TempAngl2 / omega;
                    smallP2 = 0.5 * accel * t * t;
                }
                else
                {
                    t = (KnifeEdgeAngle - _finalAngle - _dwellAngle) / omega;
                    smallP2 = _finalValue - 0.5 * accel * t * t;
                }
            }
            else if (radioButton8.Checked)
            {
                smallP2 = _finalValue * ((Math.PI) * ((_finalAngle + _dwellAngle + _descentAngle - KnifeEdgeAngle) / _descentAngle) - (0.5) * (Math.Sin(2 * Math.PI * (_finalAngle + _dwellAngle + _descentAngle - KnifeEdgeAngle) / _descentAngle))) / (Math.PI);
                smallP1 = _finalValue * ((Math.PI) * ((_finalAngle + _dwellAngle + _descentAngle - RollerAngle) / _descentAngle) - (0.5) * (Math.Sin(2 * Math.PI * (_finalAngle + _dwellAngle + _descentAngle - RollerAngle) / _descentAngle))) / (Math.PI);
            }

            // Zero-offset point at radius base + s, which lies one roller radius inside the points
            // drawn by the previous stage.
            if (radioButton10.Checked && _offset == 0)
            {
                if (i28 != 0)
                { list.Add((_baseRadius + smallP1) * Math.Cos((RollerAngle + 90) * Math.PI / 180), (_baseRadius + smallP1) * Math.Sin((RollerAngle + 90) * Math.PI / 180)); }
                list.Add((_baseRadius + smallP2) * Math.Cos((KnifeEdgeAngle + 90) * Math.PI / 180), (_baseRadius + smallP2) * Math.Sin((KnifeEdgeAngle + 90) * Math.PI / 180));

            }
            else if (radioButton10.Checked)
            {
                {
                    // The return law picks the profile, as in AnimateCamDescentStep1.
                    MotionProfile CVProfile = radioButton6.Checked ? new SHMProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius)
                        : radioButton7.Checked ? new ConstantAccelerationProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius)
                        : radioButton8.Checked ? new CycloidalProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius)
                        : new ConstantVelocityProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                    DwellProfile DwellProfile = new DwellProfile((_finalAngle + _dwellAngle + _descentAngle), (360 - _finalAngle - _dwellAngle - _descentAngle), (_initialValue), (_baseRadius), (_offset), (_rollerRadius));
                    CVProfile.PopulateCamProfileRollerOffset2();
                    DwellProfile.PopulateCamProfileRollerOffset();
                    if (i28 != 0)
                    {
                        // Trajectory2 must hold at least i28 + 1 points for these ElementAt calls.
                        list.Add(CVProfile.Trajectory2.ElementAt(i28 - 1).X, CVProfile.Trajectory2.ElementAt(i28 - 1).Y);
                    }
                    list.Add(CVProfile.Trajectory2.ElementAt(i28).X, CVProfile.Trajectory2.ElementAt(i28).Y);
                }
            }
            // A red curve is added on every tick. When radioButton10 is not checked, its list is
            // empty.
            LineItem myCurve = pane.AddCurve("", list, Color.Red);
            myCurve.Line.Width = (float)3.0;
            richTextBox3.Text = "Subtract the roller radius from the end points of the lines drawn to generate the descent portion of cam profile.";
            // Same end condition as the previous stage: i28 runs from 0 to _noOfDivisions, and the
            // counters reset when it stops.
            if (i28 == _noOfDivisions)
            {
                timer3.Stop();
                cmd_NextStepCam.Enabled = true;
                _currentAngl8 = 0;
                i28 = 0;
            }
            else
            {
                _currentAngl8 = _currentAngl8 + (_descentAngle / _noOfDivisions);
                i28 = i28 + 1;
            }
            this.zedGraphControl6.Refresh();
        }

        /// <summary>
        /// Animates the return dwell, from the end of descent back round to 360°, one segment per
        /// tick. Its finishing tick closes the stage sequence and enables cmd_DrawCamProfile.
        /// </summary>
        private void AnimateCamDwell2(object sender, EventArgs e)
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
            GraphPane pane = zedGraphControl6.GraphPane;
            PointPairList list = new PointPairList();
            PointPairList list1 = new PointPairList();
            // The dwell starts at ascent + dwell + descent and spans the rest of 360° at
            // displacement 0. Example: 120/30/120 starts at 270° and spans 90°.
            DwellProfile DwellProfile = new DwellProfile((_finalAngle + _dwellAngle + _descentAngle), (360 - _finalAngle - _dwellAngle - _descentAngle), (0), (_baseRadius), (_offset), (_rollerRadius));

            // Each follower branch fills list from the matching populate method; the offset roller
            // reads Trajectory2 and the others read Trajectory. One of radioButton9/10 must be
            // checked, because list is indexed below.
            if (radioButton9.Checked && _offset == 0)
            {

                DwellProfile.PopulateCamProfileKnifeEdgeZeroOffset();
                foreach (MAPoint2D i in DwellProfile.Trajectory)
                {
                    list.Add(i.X, i.Y);
                }
            }
            else if (radioButton9.Checked)
            {
                DwellProfile.PopulateCamProfileKnifeEdgeOffset();
                foreach (MAPoint2D i in DwellProfile.Trajectory)
                {
                    list.Add(i.X, i.Y);
                }
            }
            else if (radioButton10.Checked && _offset == 0)
            {
                DwellProfile.PopulateCamProfileRoller();
                foreach (MAPoint2D i in DwellProfile.Trajectory)
                {
                    list.Add(i.X, i.Y);
                }
            }
            else if (radioButton10.Checked)
            {
                DwellProfile.PopulateCamProfileRollerOffset();
                foreach (MAPoint2D i in DwellProfile.Trajectory2)
                {
                    list.Add(i.X, i.Y);
                }
            }

            // i29 indexes points of the dwell trajectory, not divisions. Each tick joins point i29
            // − 1 to point i29, and the first tick adds only point 0.
            PointPairList list2 = new PointPairList();
            if (i29 != 0)
            {
                list2.Add(list.ElementAt(i29 - 1));
            }
            list2.Add(list.ElementAt(i29));
            LineItem myCurve = pane.AddCurve("", list2, Color.Blue, SymbolType.None);
            myCurve.Line.Width = (float)3.0;
            richTextBox3.Text = "Draw an arc of constant radius, value equal to Base Radius, concentric with base circle, ranging through the dwell angle, to generate the dwell curve.";
            // The end is counted from the trajectory's length rather than _noOfDivisions. Axes are
            // rescaled, the counters are reset and the stage flags stepnumber3, flag20 and
            // stepnumber4 are set for the next sequence.
            if (i29 == list.Count - 1)
            {
                timer3.Stop();
                Graphics g = this.CreateGraphics();
                pane.XAxis.ResetAutoScale(pane, g);
                pane.YAxis.ResetAutoScale(pane, g);
                _currentAngl9 = 0;
                i29 = 0;
                stepnumber3 = 1;
                flag20 = 0;
                stepnumber4 = 0;
            }
            else
            {
                // Advances by the dwell span divided by the number of divisions. Example: 90 / 6
                // gives 15°.
                _currentAngl9 = _currentAngl9 + (360 - _finalAngle - _dwellAngle - _descentAngle) / _noOfDivisions;
                i29 = i29 + 1;
            }
            this.zedGraphControl6.Refresh();
            // Runs on every tick, so the next-step button stays disabled and the draw button
            // enabled throughout this stage.
            cmd_NextStepCam.Enabled = false;
            cmd_DrawCamProfile.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the whole displacement diagram in one pass, as four curves: the first motion,
        /// the dwell after it, the return and the final dwell. Unlike the tick handlers, it does
        /// not catch FormatException from the text boxes.
        /// </summary>
        private void cmd_ShowDisplacementGraph_Click(object sender, EventArgs e)
        {
            _finalAngle = Convert.ToDouble(txtAscentAngle.Text);
            _dwellAngle = Convert.ToDouble(txtDwellAngle.Text);
            _descentAngle = Convert.ToDouble(txtDescentAngle.Text);
            _finalValue = Convert.ToDouble(txtHeight.Text);
            _baseRadius = Convert.ToDouble(txtBaseCircleRadius.Text);
            _offset = Convert.ToDouble(txtOffset.Text);
            _rollerRadius = Convert.ToDouble(txtRollerRadius.Text);
            PointPairList listAscent = new PointPairList();
            PointPairList listAscentDescent = new PointPairList();
            GraphPane pane = zedGraphControl7.GraphPane;
            pane.Title.Text = "Displacement Diagram";
            pane.XAxis.Title.Text = "Angle";
            pane.YAxis.Title.Text = "Displacement";
            // Curves and graph objects are cleared first, so repeated clicks do not stack
            // diagrams.
            pane.CurveList.Clear();
            pane.GraphObjList.Clear();

            // radioButton1–4 choose the law of the first curve, filled by
            // PopulateDisplacementTrajectory. If none is checked, an empty red curve is added.
            if (radioButton1.Checked)
            {
                ConstantVelocityProfile CVProfile = new ConstantVelocityProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                CVProfile.PopulateDisplacementTrajectory();
                foreach (MAPoint2D i in CVProfile.Trajectory)
                {
                    listAscent.Add(i.X, i.Y);
                }
            }
            else if (radioButton2.Checked)
            {
                SHMProfile SHMProfile = new SHMProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                SHMProfile.PopulateDisplacementTrajectory();
                foreach (MAPoint2D i in SHMProfile.Trajectory)
                {
                    listAscent.Add(i.X, i.Y);
                }
            }
            else if (radioButton3.Checked)
            {
                ConstantAccelerationProfile CAProfile = new ConstantAccelerationProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                CAProfile.PopulateDisplacementTrajectory();
                foreach (MAPoint2D i in CAProfile.Trajectory)
                {
                    listAscent.Add(i.X, i.Y);
                }
            }
            else if (radioButton4.Checked)
            {
                CycloidalProfile CycloidalProfile = new CycloidalProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                CycloidalProfile.PopulateDisplacementTrajectory();
                foreach (MAPoint2D i in CycloidalProfile.Trajectory)
                {
                    listAscent.Add(i.X, i.Y);
                }
            }
            LineItem cam1 = pane.AddCurve("", listAscent, Color.Red);
            cam1.Line.Width = (float)3.0;
            // Upper dwell: it starts at the ascent angle, spans the dwell angle and is held at the
            // full lift.
            DwellProfile Dwell = new DwellProfile(_finalAngle, _dwellAngle, _finalValue, _baseRadius, _offset, _rollerRadius);
            Dwell.PopulateDisplacementTrajectory();
            listAscentDescent = new PointPairList();
            foreach (MAPoint2D i in Dwell.Trajectory)
            {
                listAscentDescent.Add(i.X, i.Y);
            }
            LineItem dwell1 = pane.AddCurve("", listAscentDescent, Color.Blue);
            dwell1.Line.Width = (float)3.0;

            // A fresh list keeps the return points from being appended to the list already given
            // to the first curve.
            listAscent = new PointPairList();
            // radioButton5–8 choose the return law, filled by PopulateDisplacementTrajectory2 on
            // new profile objects.
            if (radioButton5.Checked)
            {
                ConstantVelocityProfile CVProfile = new ConstantVelocityProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                CVProfile.PopulateDisplacementTrajectory2();
                foreach (MAPoint2D i in CVProfile.Trajectory)
                {
                    listAscent.Add(i.X, i.Y);
                }
            }
            else if (radioButton6.Checked)
            {
                SHMProfile SHMProfile = new SHMProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                SHMProfile.PopulateDisplacementTrajectory2();
                foreach (MAPoint2D i in SHMProfile.Trajectory)
                {
                    listAscent.Add(i.X, i.Y);
                }
            }
            else if (radioButton7.Checked)
            {
                ConstantAccelerationProfile CAProfile = new ConstantAccelerationProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                CAProfile.PopulateDisplacementTrajectory2();
                foreach (MAPoint2D i in CAProfile.Trajectory)
                {
                    listAscent.Add(i.X, i.Y);
                }
            }
            else if (radioButton8.Checked)
            {
                CycloidalProfile CycloidalProfile = new CycloidalProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                CycloidalProfile.PopulateDisplacementTrajectory2();
                foreach (MAPoint2D i in CycloidalProfile.Trajectory)
                {
                    listAscent.Add(i.X, i.Y);
                }
            }

            LineItem cam2 = pane.AddCurve("", listAscent, Color.Red);
            cam2.Line.Width = (float)3.0;
            // Lower dwell from the end of descent to 360°, held at _initialValue.
            Dwell = new DwellProfile((_finalAngle + _dwellAngle + _descentAngle), (360 - _finalAngle - _dwellAngle - _descentAngle), (_initialValue), (_baseRadius), (_offset), (_rollerRadius));
            Dwell.PopulateDisplacementTrajectory();
            listAscentDescent = new PointPairList();
            foreach (MAPoint2D i in Dwell.Trajectory)
            {
                listAscentDescent.Add(i.X, i.Y);
            }
            LineItem dwell2 = pane.AddCurve("", listAscentDescent, Color.Blue);
            dwell2.Line.Width = (float)3.0;

            // Axes are rescaled after all four curves are added, so the diagram fits them
            // together.
            Graphics g = this.CreateGraphics();
            pane.XAxis.ResetAutoScale(pane, g);
            pane.YAxis.ResetAutoScale(pane, g);
            this.zedGraphControl7.Refresh();
        }

        /// <summary>
        /// Empty handler; entering this group box triggers nothing.
        /// </summary>
        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler; entering this group box triggers nothing.
        /// </summary>
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
    }
}
