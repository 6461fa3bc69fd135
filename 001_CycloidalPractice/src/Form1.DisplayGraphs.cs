/*
 * Draws the follower motion and the cam outline for the motion laws chosen on the form. It reads
 * the angles, lift, radii and offset from the text boxes into the form's fields. It then builds
 * one profile object for the chosen law and a DwellProfile for the rest period, and asks each in
 * turn to fill its Trajectory. After each Populate call the points are copied into ZedGraph lists
 * and plotted: displacement on zedGraphControl1, velocity on zedGraphControl2, acceleration on
 * zedGraphControl3 and the cam outline on zedGraphControl4. radioButton1 to radioButton4 pick the
 * ascent law and radioButton5 to radioButton8 pick the descent law, and one click runs one of
 * each, descent after ascent. radioButton9 picks the PopulateCamProfileKnifeEdge methods and
 * radioButton10 the PopulateCamProfileRoller methods, and the offset value picks between their
 * zero-offset and offset forms.
 */
namespace CycloidalPractice
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ZedGraph;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs on each click and rebuilds every profile from the current text boxes, so nothing
        /// computed on an earlier click is reused except the form's fields. The first if/else-if
        /// chain handles the ascent and the second handles the descent. If no button in either
        /// group is checked, the handler changes nothing.
        /// </summary>
        private void cmd_DisplayGraphs_Click(object sender, EventArgs e)
        {
            // Ascent with ConstantVelocityProfile. Each ascent branch parses the same seven text
            // boxes first, so the fields match what is on screen before any profile is built from
            // them.
            if (this.radioButton1.Checked)
            {
                this._finalAngle = Convert.ToDouble(this.txtAscentAngle.Text);
                // _dwellAngle and _descentAngle are stored even though the ascent formulas do not
                // use them; the profile constructors receive both, and the descent block further
                // down reads _descentAngle.
                this._dwellAngle = Convert.ToDouble(this.txtDwellAngle.Text);
                this._descentAngle = Convert.ToDouble(this.txtDescentAngle.Text);
                // _finalValue is the height from txtHeight. It feeds both the rise profile and the
                // height of the dwell that follows the rise.
                this._finalValue = Convert.ToDouble(this.txtHeight.Text);
                // _baseRadius sizes the reference circle drawn under the cam outline, and in the
                // roller cases it is added to _rollerRadius.
                this._baseRadius = Convert.ToDouble(this.txtBaseCircleRadius.Text);
                // _offset is compared with zero further down to choose between the zero-offset and
                // offset cam outlines.
                this._offset = Convert.ToDouble(this.txtOffset.Text);
                this._rollerRadius = Convert.ToDouble(this.txtRollerRadius.Text);
                // _initialAngle, _initialValue, _noOfDivisions and _rpm are not assigned in this
                // handler, so they keep whatever values the form holds. Every motion-law class in
                // this method gets its eleven arguments in this same order.
                ConstantVelocityProfile profile = new ConstantVelocityProfile(this._initialAngle, this._finalAngle, this._initialValue, this._finalValue, this._noOfDivisions, this._rpm, this._dwellAngle, this._descentAngle, this._baseRadius, this._offset, this._rollerRadius);
                // Each Populate call leaves one kind of curve in Trajectory, and the code reads
                // Trajectory right after each call. The displacement points must therefore be
                // copied out before PopulateVelocityTrajectory runs on the same object.
                profile.PopulateDisplacementTrajectory();
                // The dwell is built from the ascent angle, the dwell angle and the full height,
                // so its curve is the flat stretch that continues the rise at the top.
                DwellProfile profile2 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                profile2.PopulateDisplacementTrajectory();
                // Only the rise profile's count is tested. When it is empty, this pane keeps its
                // previous curves and the dwell curve is not drawn either.
                if (profile.Trajectory.Count > 0)
                {
                    // Copies the rise points into a ZedGraph list. The manual loop behaves like
                    // foreach: the finally block disposes the enumerator when it implements
                    // IDisposable, even if the cast inside throws.
                    PointPairList list = new PointPairList();
                    IEnumerator enumerator = null;
                    try
                    {
                        // GetEnumerator is called on Trajectory as it stands right now, which
                        // holds the displacement points from the call above.
                        enumerator = profile.Trajectory.GetEnumerator();
                        while(enumerator.MoveNext())
                        {
                            
                            // The cast throws InvalidCastException if Trajectory holds anything
                            // other than MAPoint2D, and the finally still runs.
                            MAPoint2D current = (MAPoint2D)enumerator.Current;
                            // X is the cam angle and Y the plotted quantity, matching the axis
                            // titles set below.
                            list.Add(current.X, current.Y);
                        }
                    }
                    finally
                    {
                        // The 'is' test is false for a null enumerator, so a failure inside
                        // GetEnumerator leaves nothing to dispose.
                        if (enumerator is IDisposable)
                        {
                            (enumerator as IDisposable).Dispose();
                        }
                    }
                    // The dwell points go into their own list so they can be drawn as a separate
                    // blue curve.
                    PointPairList list2 = new PointPairList();
                    // The enumerator variable is cleared before reuse so that the finally block
                    // never disposes the rise enumerator a second time if GetEnumerator on the
                    // dwell throws.
                    enumerator = null;
                    try
                    {
                        // profile2 still holds the displacement points at full height from its
                        // Populate call above.
                        enumerator = profile2.Trajectory.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            MAPoint2D pd = (MAPoint2D)enumerator.Current;
                            list2.Add(pd.X, pd.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator is IDisposable)
                        {
                            (enumerator as IDisposable).Dispose();
                        }
                    }
                    // The pane object lives on in the control between clicks, so the titles are
                    // set again each time and the old content is cleared just below.
                    GraphPane graphPane = this.zedGraphControl1.GraphPane;
                    // An empty title leaves the top of the pane free. The axis titles name the
                    // quantity, which changes from pane to pane.
                    graphPane.Title.Text = "";
                    graphPane.XAxis.Title.Text = "Angle";
                    graphPane.YAxis.Title.Text = "Displacement";
                    // Clearing curves and graph objects first keeps a second click from stacking
                    // new curves on top of the ones from the previous click.
                    this.zedGraphControl1.GraphPane.CurveList.Clear();
                    this.zedGraphControl1.GraphPane.GraphObjList.Clear();
                    // Red marks the motion law and blue the dwell on every pane. The AddCurve
                    // overload without a SymbolType also draws the default marker at each point.
                    LineItem item = graphPane.AddCurve("", list, Color.Red);
                    LineItem item2 = graphPane.AddCurve("", list2, Color.Blue);
                    // Both curves are drawn three units wide so that they stand out on the plot.
                    item.Line.Width = 3f;
                    item2.Line.Width = 3f;
                    // ResetAutoScale needs a Graphics to measure the labels. It recomputes each
                    // axis range from the curves just added; without it the axes would keep the
                    // range from the previous click.
                    Graphics g = base.CreateGraphics();
                    graphPane.XAxis.ResetAutoScale(graphPane, g);
                    graphPane.YAxis.ResetAutoScale(graphPane, g);
                    // Refresh repaints the control so the new curves show at once rather than on
                    // the next paint.
                    this.zedGraphControl1.Refresh();
                }
                // The velocity is filled into Trajectory only after the displacement points have
                // been copied out, because the same collection is read again below.
                profile.PopulateVelocityTrajectory();
                // The dwell is rebuilt with _initialValue rather than _finalValue for velocity.
                // The follower is at rest during a dwell, so its velocity and acceleration plots
                // are zero at any level.
                profile2 = new DwellProfile(this._finalAngle, this._dwellAngle, this._initialValue, this._baseRadius, this._offset, this._rollerRadius);
                // The dwell velocity is filled on the rebuilt zero-height dwell, so the blue
                // velocity curve lies on the axis.
                profile2.PopulateVelocityTrajectory();
                // The same count test guards the velocity pane. An empty velocity trajectory
                // leaves that pane showing the previous click's curves.
                if (profile.Trajectory.Count > 0)
                {
                    // list3 collects the rise velocity. The points come from the same Trajectory
                    // that held displacement a moment ago.
                    PointPairList list3 = new PointPairList();
                    IEnumerator enumerator2 = null;
                    try
                    {
                        enumerator2 = profile.Trajectory.GetEnumerator();
                        while (enumerator2.MoveNext())
                        {
                            MAPoint2D pe = (MAPoint2D)enumerator2.Current;
                            list3.Add(pe.X, pe.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator2 is IDisposable)
                        {
                            (enumerator2 as IDisposable).Dispose();
                        }
                    }
                    // list4 collects the dwell velocity from the zero-height dwell.
                    PointPairList list4 = new PointPairList();
                    enumerator2 = null;
                    try
                    {
                        // Reading profile2 here gives the points from its
                        // PopulateVelocityTrajectory call.
                        enumerator2 = profile2.Trajectory.GetEnumerator();
                        while (enumerator2.MoveNext())
                        {
                            MAPoint2D pf = (MAPoint2D)enumerator2.Current;
                            list4.Add(pf.X, pf.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator2 is IDisposable)
                        {
                            (enumerator2 as IDisposable).Dispose();
                        }
                    }
                    // zedGraphControl2 is cleared before new curves are added, just as
                    // zedGraphControl1 was.
                    this.zedGraphControl2.GraphPane.CurveList.Clear();
                    this.zedGraphControl2.GraphPane.GraphObjList.Clear();
                    // pane2 is the velocity pane. Only the Y axis title differs from the
                    // displacement pane.
                    GraphPane pane2 = this.zedGraphControl2.GraphPane;
                    pane2.Title.Text = "";
                    pane2.XAxis.Title.Text = "Angle";
                    pane2.YAxis.Title.Text = "Velocity";
                    // The red and blue colours keep the same meaning as on the displacement pane.
                    LineItem item3 = pane2.AddCurve("", list3, Color.Red);
                    LineItem item4 = pane2.AddCurve("", list4, Color.Blue);
                    item3.Line.Width = 3f;
                    item4.Line.Width = 3f;
                    // A new Graphics is taken for this pane's rescale, because the one above
                    // belongs to the earlier block's scope.
                    Graphics g = base.CreateGraphics();
                    pane2.XAxis.ResetAutoScale(pane2, g);
                    pane2.YAxis.ResetAutoScale(pane2, g);
                    this.zedGraphControl2.Refresh();
                }
                // Acceleration overwrites the velocity curve in Trajectory, which is safe because
                // list3 was filled already.
                profile.PopulateAccelerationTrajectory();
                // profile2 is still the zero-height DwellProfile built for velocity, so it is
                // reused for acceleration instead of being rebuilt as the other ascent branches
                // do.
                profile2.PopulateAccelerationTrajectory();
                // Guards the acceleration pane. Only the rise profile's count decides whether
                // zedGraphControl3 is redrawn.
                if (profile.Trajectory.Count > 0)
                {
                    // Both lists are created up front. list5 receives the rise acceleration and
                    // list6 the dwell acceleration.
                    PointPairList list5 = new PointPairList();
                    PointPairList list6 = new PointPairList();
                    IEnumerator enumerator3 = null;
                    try
                    {
                        // Trajectory now holds the acceleration points from
                        // PopulateAccelerationTrajectory.
                        enumerator3 = profile.Trajectory.GetEnumerator();
                        while (enumerator3.MoveNext())
                        {
                            MAPoint2D pg = (MAPoint2D)enumerator3.Current;
                            list5.Add(pg.X, pg.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator3 is IDisposable)
                        {
                            (enumerator3 as IDisposable).Dispose();
                        }
                    }
                    enumerator3 = null;
                    try
                    {
                        // The dwell acceleration points come from the zero-height dwell.
                        enumerator3 = profile2.Trajectory.GetEnumerator();
                        while (enumerator3.MoveNext())
                        {
                            MAPoint2D ph = (MAPoint2D)enumerator3.Current;
                            list6.Add(ph.X, ph.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator3 is IDisposable)
                        {
                            (enumerator3 as IDisposable).Dispose();
                        }
                    }
                    // zedGraphControl3 is cleared so that only this click's acceleration curves
                    // remain.
                    this.zedGraphControl3.GraphPane.CurveList.Clear();
                    this.zedGraphControl3.GraphPane.GraphObjList.Clear();
                    GraphPane pane3 = this.zedGraphControl3.GraphPane;
                    pane3.Title.Text = "";
                    pane3.XAxis.Title.Text = "Angle";
                    pane3.YAxis.Title.Text = "Acceleration";
                    // The rise curve is drawn in red, as on the other two motion panes.
                    LineItem item5 = pane3.AddCurve("", list5, Color.Red);
                    LineItem item6 = pane3.AddCurve("", list6, Color.Blue);
                    item5.Line.Width = 3f;
                    item6.Line.Width = 3f;
                    // The axes are rescaled after both acceleration curves are in place, so the
                    // range covers both of them.
                    Graphics g = base.CreateGraphics();
                    pane3.XAxis.ResetAutoScale(pane3, g);
                    pane3.YAxis.ResetAutoScale(pane3, g);
                    this.zedGraphControl3.Refresh();
                }


                // omega converts revolutions per minute to radians per second. At 60 rpm it is 2π,
                // about 6.283.
                double omega = ((2.0 * Math.PI) * this._rpm) / 60.0;
                // Constant rise speed is height times omega divided by the ascent angle in
                // radians, and 180/π converts the degrees. With height 30, 60 rpm and a 120 degree
                // ascent: 30 × 6.283 × 180 / (120 × π) = 90.
                double velocity = ((this._finalValue * omega) * 180.0) / (this._finalAngle * Math.PI);
                // Plain assignment replaces the text from the previous click. The descent blocks
                // further down append with +=, so the ascent summary always comes first.
                this.richTextBox2.Text = "For Ascent :\nVelocity is Constant. Velocity = ";
                this.richTextBox2.Text += Convert.ToString(velocity);
                // Only text is added here, because the velocity is constant during the rise and no
                // peak acceleration is worked out.
                this.richTextBox2.Text += "\nAcceleration is zero during the rise of follower, and is infinite at the beginning and end of motion.";
                // The offset text is parsed again rather than read from _offset, and both give the
                // same number. With radioButton9 and zero offset, rays are drawn from the origin.
                // With an offset, the lines start at the Trajectory3 points instead.
                if (this.radioButton9.Checked && (Convert.ToDouble(this.txtOffset.Text) == 0.0))
                {
                    // The cam outline is requested only after all three motion panes are drawn,
                    // because this call refills Trajectory with outline points.
                    profile.PopulateCamProfileKnifeEdgeZeroOffset();
                    // A new dwell at full height is needed because profile2 was rebuilt at zero
                    // height for the velocity and acceleration plots.
                    profile2 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile2.PopulateCamProfileKnifeEdgeZeroOffset();
                    // The outline pane is cleared before the rays are added inside the loop below,
                    // so the rays do not pile up over repeated clicks.
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane graphPane = this.zedGraphControl4.GraphPane;
                    // list7 collects the outline points from the rise profile for the red curve.
                    PointPairList list7 = new PointPairList();
                    // Each outline point is added to the red curve and is also joined to the
                    // origin by its own two-point black curve. This gives one ray per point of
                    // Trajectory.
                    foreach (MAPoint2D pi in profile.Trajectory)
                    {
                        list7.Add(pi.X, pi.Y);
 
                        // A fresh two-point list is made on each pass so that each ray is a
                        // separate curve running from (0, 0) to this point.
                        PointPairList list10 = new PointPairList();
                        list10.Add(0, 0);
                        list10.Add(pi.X, pi.Y);
                        // Rays use the overload without a SymbolType, so their ends carry default
                        // markers.
                        LineItem drawLine = graphPane.AddCurve("", list10, Color.Black);
                    }

                    // list8 collects the dwell outline from profile2, which was filled by
                    // PopulateCamProfileKnifeEdgeZeroOffset.
                    PointPairList list8 = new PointPairList();
                    IEnumerator enumerator5 = null;
                    try
                    {
                        enumerator5 = profile2.Trajectory.GetEnumerator();
                        while (enumerator5.MoveNext())
                        {
                            MAPoint2D pj = (MAPoint2D)enumerator5.Current;
                            list8.Add(pj.X, pj.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator5 is IDisposable)
                        {
                            (enumerator5 as IDisposable).Dispose();
                        }
                    }
                    // The base circle is a BaseCircle of radius _baseRadius. Its points fill
                    // circle.Trajectory once PopulateBaseCircle runs.
                    BaseCircle circle = new BaseCircle(this._baseRadius);
                    // PopulateBaseCircle must run before Trajectory is read, or the loop below
                    // finds no points to copy.
                    circle.PopulateBaseCircle();
                    // list9 holds the circle points and is drawn in black.
                    PointPairList list9 = new PointPairList();
                    IEnumerator enumerator6 = null;
                    try
                    {
                        enumerator6 = circle.Trajectory.GetEnumerator();
                        while (enumerator6.MoveNext())
                        {
                            MAPoint2D pk = (MAPoint2D)enumerator6.Current;
                            list9.Add(pk.X, pk.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator6 is IDisposable)
                        {
                            (enumerator6 as IDisposable).Dispose();
                        }
                    }
                    // SymbolType.None draws the circle as a bare line, unlike the rays.
                    LineItem item7 = graphPane.AddCurve("", list9, Color.Black, SymbolType.None);
                    // The rise outline is red and the dwell outline blue, matching the colours on
                    // the motion panes.
                    LineItem item8 = graphPane.AddCurve("", list7, Color.Red, SymbolType.None);
                    LineItem item9 = graphPane.AddCurve("", list8, Color.Blue, SymbolType.None);
                    
                    // The rescale takes in the rays, the circle and both outlines, so the view
                    // fits the largest of them.
                    Graphics g = base.CreateGraphics();
                    graphPane.XAxis.ResetAutoScale(graphPane, g);
                    graphPane.YAxis.ResetAutoScale(graphPane, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton9.Checked)
                {
                    // The offset knife-edge case. Here the profile also fills Trajectory3, which
                    // the loop below pairs point by point with Trajectory.
                    profile.PopulateCamProfileKnifeEdgeOffset();
                    // The dwell is again rebuilt at full height, for the same reason as in the
                    // zero-offset case.
                    profile2 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile2.PopulateCamProfileKnifeEdgeOffset();
                    // zedGraphControl4 is cleared here as well, because each outline case starts
                    // from an empty pane.
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane4 = this.zedGraphControl4.GraphPane;
                    // list11 holds the rise outline. It is added to the pane last, after both
                    // circles.
                    PointPairList list11 = new PointPairList();

                    // d is the shared index that walks through Trajectory in step with
                    // Trajectory3.
                    int d = 0;

                    // The rise outline points are copied into list11 before the connecting lines
                    // are drawn.
                    foreach (MAPoint2D pl in profile.Trajectory)
                    {
                        list11.Add(pl.X, pl.Y);
                    }
                    // Each Trajectory3 point is joined by a black line to the Trajectory point
                    // with the same index. ElementAt throws ArgumentOutOfRangeException if
                    // Trajectory3 has more points than Trajectory.
                    foreach (MAPoint2D pu in profile.Trajectory3)
                    {
                        PointPairList list10 = new PointPairList();
                        list10.Add(pu.X, pu.Y);
                        // ElementAt is called twice per pass, once for X and once for Y, and both
                        // calls read the same element.
                        list10.Add(profile.Trajectory.ElementAt(d).X, profile.Trajectory.ElementAt(d).Y);
                        LineItem drawLine = pane4.AddCurve("", list10, Color.Black);
                        d++;
                    }

                    // list12 holds the dwell outline produced by
                    // PopulateCamProfileKnifeEdgeOffset.
                    PointPairList list12 = new PointPairList();
                    IEnumerator enumerator8 = null;
                    try
                    {
                        enumerator8 = profile2.Trajectory.GetEnumerator();
                        while (enumerator8.MoveNext())
                        {
                            MAPoint2D pm = (MAPoint2D)enumerator8.Current;
                            list12.Add(pm.X, pm.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator8 is IDisposable)
                        {
                            (enumerator8 as IDisposable).Dispose();
                        }
                    }
                    // The dwell outline is drawn blue without markers.
                    LineItem item13 = pane4.AddCurve("", list12, Color.Blue, SymbolType.None);
                    // The base circle of radius _baseRadius is drawn here too, as in the
                    // zero-offset case.
                    BaseCircle circle2 = new BaseCircle(this._baseRadius);
                    circle2.PopulateBaseCircle();
                    PointPairList list13 = new PointPairList();
                    IEnumerator enumerator9 = null;
                    try
                    {
                        enumerator9 = circle2.Trajectory.GetEnumerator();
                        while (enumerator9.MoveNext())
                        {
                            MAPoint2D pn = (MAPoint2D)enumerator9.Current;
                            list13.Add(pn.X, pn.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator9 is IDisposable)
                        {
                            (enumerator9 as IDisposable).Dispose();
                        }
                    }
                    LineItem item10 = pane4.AddCurve("", list13, Color.Black, SymbolType.None);
                    // A second BaseCircle with radius _offset is drawn around the origin. With an
                    // offset of 10 it is a circle of radius 10 inside the base circle.
                    BaseCircle circle3 = new BaseCircle(this._offset);
                    circle3.PopulateBaseCircle();
                    PointPairList list14 = new PointPairList();
                    IEnumerator enumerator10 = null;
                    try
                    {
                        enumerator10 = circle3.Trajectory.GetEnumerator();
                        while (enumerator10.MoveNext())
                        {
                            MAPoint2D po = (MAPoint2D)enumerator10.Current;
                            list14.Add(po.X, po.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator10 is IDisposable)
                        {
                            (enumerator10 as IDisposable).Dispose();
                        }
                    }
                    // The offset circle is drawn in black without markers, like the base circle.
                    LineItem item11 = pane4.AddCurve("", list14, Color.Black, SymbolType.None);
                    // The red rise outline is the last curve added in this case.
                    LineItem item12 = pane4.AddCurve("", list11, Color.Red, SymbolType.None);
                    
                    // The rescale covers both circles, the connecting lines and both outlines.
                    Graphics g = base.CreateGraphics();
                    pane4.XAxis.ResetAutoScale(pane4, g);
                    pane4.YAxis.ResetAutoScale(pane4, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton10.Checked && (this._offset == 0.0))
                {
                    // The roller case with zero offset. PopulateCamProfileRoller fills both
                    // Trajectory and Trajectory2, and both are read below.
                    profile.PopulateCamProfileRoller();
                    // The dwell is rebuilt at full height and filled with the same roller method.
                    profile2 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile2.PopulateCamProfileRoller();
                    // Clears zedGraphControl4 before any roller curves or rays are added.
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane rollerPane = this.zedGraphControl4.GraphPane;
                    // ascentList takes the rise profile's Trajectory and is drawn red with
                    // markers.
                    PointPairList ascentList = new PointPairList();
                    foreach (MAPoint2D point in profile.Trajectory)
                    {
                        ascentList.Add(point.X, point.Y);
                    }
                    // dwellList takes the dwell's Trajectory and is drawn blue without markers.
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile2.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    // Its radius is _rollerRadius + _baseRadius. With base 40 and roller 10 it is
                    // a circle of radius 50.
                    BaseCircle circle4 = new BaseCircle(this._rollerRadius + this._baseRadius);
                    circle4.PopulateBaseCircle();
                    PointPairList circleList = new PointPairList();
                    foreach (MAPoint2D point in circle4.Trajectory)
                    {
                        circleList.Add(point.X, point.Y);
                    }
                    // rollerList joins Trajectory2 of the rise and then of the dwell, so they form
                    // one continuous black curve.
                    PointPairList rollerList = new PointPairList();
                    // Only the rise's Trajectory2 points get rays from the origin. The dwell's
                    // points are appended to the curve without rays.
                    foreach (MAPoint2D point in profile.Trajectory2)
                    {
                        rollerList.Add(point.X, point.Y);
                        PointPairList lineList = new PointPairList();
                        lineList.Add(0, 0);
                        lineList.Add(point.X, point.Y);
                        LineItem lineItem = rollerPane.AddCurve("", lineList, Color.Black);
                    }
                    // The dwell's Trajectory2 follows the rise's points in the same list, which
                    // keeps the order along the curve.
                    foreach (MAPoint2D point in profile2.Trajectory2)
                    {
                        rollerList.Add(point.X, point.Y);
                    }
                    // Trajectory of the rise is red with markers and of the dwell blue without,
                    // which sets them apart from the two black curves.
                    LineItem ascentItem = rollerPane.AddCurve("", ascentList, Color.Red);
                    LineItem dwellItem = rollerPane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                    LineItem circleItem = rollerPane.AddCurve("", circleList, Color.Black, SymbolType.None);
                    // The joined Trajectory2 curve is added last among the four main curves.
                    LineItem rollerItem = rollerPane.AddCurve("", rollerList, Color.Black, SymbolType.None);
                    // The rescale takes in the rays, so the view reaches the farthest Trajectory2
                    // point.
                    Graphics g = base.CreateGraphics();
                    rollerPane.XAxis.ResetAutoScale(rollerPane, g);
                    rollerPane.YAxis.ResetAutoScale(rollerPane, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton10.Checked)
                {
                    // The roller case with an offset. The profile fills Trajectory, Trajectory2
                    // and Trajectory3, and all three are drawn below.
                    profile.PopulateCamProfileRollerOffset();
                    // The dwell at full height gets the same offset roller method as the rise.
                    profile2 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile2.PopulateCamProfileRollerOffset();
                    // zedGraphControl4 is emptied first, as in every outline case.
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane5 = this.zedGraphControl4.GraphPane;
                    // The first circle has radius base plus roller, as in the zero-offset roller
                    // case.
                    BaseCircle circle5 = new BaseCircle(_rollerRadius + _baseRadius);
                    circle5.PopulateBaseCircle();
                    // Only list15 is reused in this case. list16, list17 and list18 are each
                    // replaced with a new list before use, so these first instances are never
                    // drawn.
                    PointPairList list15 = new PointPairList();
                    PointPairList list16 = new PointPairList();
                    PointPairList list17 = new PointPairList();
                    PointPairList list18 = new PointPairList();

                    IEnumerator enumerator11 = null;
                    try
                    {
                        enumerator11 = circle5.Trajectory.GetEnumerator();
                        while (enumerator11.MoveNext())
                        {
                            MAPoint2D pp = (MAPoint2D)enumerator11.Current;
                            list15.Add(pp.X, pp.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator11 is IDisposable)
                        {
                            (enumerator11 as IDisposable).Dispose();
                        }
                    }
                    // Draws the base-plus-roller circle in black.
                    LineItem item14 = pane5.AddCurve("", list15, Color.Black, SymbolType.None);
                    // circle5 is reused for a circle of radius _offset. Its Trajectory is filled
                    // again by PopulateBaseCircle.
                    circle5 = new BaseCircle(this._offset);
                    circle5.PopulateBaseCircle();
                    // list15 gets a new list before each reuse, so each curve receives only its
                    // own points.
                    list15 = new PointPairList();
                    enumerator11 = null;
                    try
                    {
                        enumerator11 = circle5.Trajectory.GetEnumerator();
                        while (enumerator11.MoveNext())
                        {
                            MAPoint2D pq = (MAPoint2D)enumerator11.Current;
                            list15.Add(pq.X, pq.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator11 is IDisposable)
                        {
                            (enumerator11 as IDisposable).Dispose();
                        }
                    }
                    LineItem item15 = pane5.AddCurve("", list15, Color.Black, SymbolType.None);

                    // Trajectory of the rise and then of the dwell go into one list and are drawn
                    // as a single black curve.
                    list15 = new PointPairList();
                    enumerator11 = null;
                    try
                    {
                        enumerator11 = profile.Trajectory.GetEnumerator();
                        while (enumerator11.MoveNext())
                        {
                            MAPoint2D pr = (MAPoint2D)enumerator11.Current;
                            list15.Add(pr.X, pr.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator11 is IDisposable)
                        {
                            (enumerator11 as IDisposable).Dispose();
                        }
                    }

                    // The dwell's Trajectory is appended to the same list15, right after the rise
                    // points.
                    enumerator11 = null;
                    try
                    {
                        enumerator11 = profile2.Trajectory.GetEnumerator();
                        while (enumerator11.MoveNext())
                        {
                            MAPoint2D ps = (MAPoint2D)enumerator11.Current;
                            list15.Add(ps.X, ps.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator11 is IDisposable)
                        {
                            (enumerator11 as IDisposable).Dispose();
                        }
                    }
                    // This joined curve has no markers and is black like the circles.
                    LineItem item16 = pane5.AddCurve("", list15, Color.Black, SymbolType.None);
                    // list16 takes the rise's Trajectory2 and is drawn red with the default
                    // markers.
                    list16 = new PointPairList();
                    enumerator11 = null;
                    try
                    {
                        // Trajectory2 of the rise is read here. The dwell's Trajectory2 is drawn
                        // separately in blue further down.
                        enumerator11 = profile.Trajectory2.GetEnumerator();
                        while (enumerator11.MoveNext())
                        {
                            MAPoint2D pt = (MAPoint2D)enumerator11.Current;
                            list16.Add(pt.X, pt.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator11 is IDisposable)
                        {
                            (enumerator11 as IDisposable).Dispose();
                        }
                    }
                    // The red curve shows the rise's Trajectory2.
                    LineItem item18 = pane5.AddCurve("", list16, Color.Red);
                    // index pairs each Trajectory3 point with the Trajectory point at the same
                    // position.
                    int index = 0;
                    IEnumerator enumerator12 = null;

                    try
                    {
                        // Each pass draws one black segment from a Trajectory3 point to the
                        // matching Trajectory point. ElementAt throws if Trajectory is shorter
                        // than Trajectory3.
                        enumerator12 = profile.Trajectory3.GetEnumerator();
                        while (enumerator12.MoveNext())
                        {
                            MAPoint2D pu = (MAPoint2D)enumerator12.Current;
                            list17 = new PointPairList();
                            list17.Add(pu.X, pu.Y);
                            // ElementAt is called for X and again for Y on the same index, so both
                            // come from one point.
                            list17.Add(profile.Trajectory.ElementAt(index).X, profile.Trajectory.ElementAt(index).Y);
                            LineItem item19 = pane5.AddCurve("", list17, Color.Black, SymbolType.None);
                            index++;
                        }
                    }
                    finally
                    {
                        if (enumerator12 is IDisposable)
                        {
                            (enumerator12 as IDisposable).Dispose();
                        }
                    }
                    
                    // list18 gets the dwell's Trajectory2 for the blue curve.
                    list18 = new PointPairList();
                    enumerator12 = null;
                    try
                    {
                        // Only the dwell's Trajectory2 is used here. Its Trajectory3 is never
                        // drawn.
                        enumerator12 = profile2.Trajectory2.GetEnumerator();
                        while (enumerator12.MoveNext())
                        {
                            MAPoint2D pv = (MAPoint2D)enumerator12.Current;
                            list18.Add(pv.X, pv.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator12 is IDisposable)
                        {
                            (enumerator12 as IDisposable).Dispose();
                        }
                    }
                    // The dwell's Trajectory2 is drawn blue without markers.
                    LineItem item20 = pane5.AddCurve("", list18, Color.Blue, SymbolType.None);
                    // The final rescale and repaint make the outline pane show all curves from
                    // this case.
                    Graphics g = base.CreateGraphics();
                    pane5.XAxis.ResetAutoScale(pane5, g);
                    pane5.YAxis.ResetAutoScale(pane5, g);
                    this.zedGraphControl4.Refresh();
                }
                
            }
            else if (this.radioButton2.Checked)
            {
                // The same seven parses as in the other ascent branches. Any of them can throw
                // FormatException before the panes change.
                this._finalAngle = Convert.ToDouble(this.txtAscentAngle.Text);
                this._dwellAngle = Convert.ToDouble(this.txtDwellAngle.Text);
                this._descentAngle = Convert.ToDouble(this.txtDescentAngle.Text);
                this._finalValue = Convert.ToDouble(this.txtHeight.Text);
                this._baseRadius = Convert.ToDouble(this.txtBaseCircleRadius.Text);
                this._offset = Convert.ToDouble(this.txtOffset.Text);
                this._rollerRadius = Convert.ToDouble(this.txtRollerRadius.Text);
                
                // SHMProfile takes the same eleven arguments in the same order as the other
                // motion-law classes.
                SHMProfile profile3 = new SHMProfile(this._initialAngle, this._finalAngle, this._initialValue, this._finalValue, this._noOfDivisions, this._rpm, this._dwellAngle, this._descentAngle, this._baseRadius, this._offset, this._rollerRadius);
                // The displacement points must be copied out before the velocity call refills
                // Trajectory.
                profile3.PopulateDisplacementTrajectory();
                // The dwell at full height follows the rise on the displacement pane.
                DwellProfile profile4 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                profile4.PopulateDisplacementTrajectory();
                // Only profile3's count guards the redraw of zedGraphControl1.
                if (profile3.Trajectory.Count > 0)
                {
                    // list20 receives the SHM rise displacement, and list21 below receives the
                    // dwell.
                    PointPairList list20 = new PointPairList();
                    IEnumerator enumerator13 = null;
                    try
                    {
                        enumerator13 = profile3.Trajectory.GetEnumerator();
                        while (enumerator13.MoveNext())
                        {
                            MAPoint2D pw = (MAPoint2D)enumerator13.Current;
                            list20.Add(pw.X, pw.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator13 is IDisposable)
                        {
                            (enumerator13 as IDisposable).Dispose();
                        }
                    }
                    // The dwell displacement is copied into list21 for the blue curve.
                    PointPairList list21 = new PointPairList();
                    enumerator13 = null;
                    try
                    {
                        enumerator13 = profile4.Trajectory.GetEnumerator();
                        while (enumerator13.MoveNext())
                        {
                            MAPoint2D px = (MAPoint2D)enumerator13.Current;
                            list21.Add(px.X, px.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator13 is IDisposable)
                        {
                            (enumerator13 as IDisposable).Dispose();
                        }
                    }

                    // The pane is cleared before titles and curves are set, so nothing from the
                    // previous click remains.
                    this.zedGraphControl1.GraphPane.CurveList.Clear();
                    this.zedGraphControl1.GraphPane.GraphObjList.Clear();

                    GraphPane pane6 = this.zedGraphControl1.GraphPane;
                    pane6.Title.Text = "";
                    pane6.XAxis.Title.Text = "Angle";
                    pane6.YAxis.Title.Text = "Displacement";
                    // Red rise and blue dwell, each drawn three units wide.
                    LineItem item21 = pane6.AddCurve("", list20, Color.Red);
                    LineItem item22 = pane6.AddCurve("", list21, Color.Blue);
                    item21.Line.Width = 3f;
                    item22.Line.Width = 3f;
                    // The axes are rescaled to the new SHM data.
                    Graphics g = base.CreateGraphics();
                    pane6.XAxis.ResetAutoScale(pane6, g);
                    pane6.YAxis.ResetAutoScale(pane6, g);
                    this.zedGraphControl1.Refresh();
                }
                // The SHM velocity refills Trajectory now that the displacement points are stored
                // in list20.
                profile3.PopulateVelocityTrajectory();
                // As in the constant-velocity branch, the dwell is rebuilt at _initialValue for
                // the velocity plot.
                profile4 = new DwellProfile(this._finalAngle, this._dwellAngle, this._initialValue, this._baseRadius, this._offset, this._rollerRadius);
                profile4.PopulateVelocityTrajectory();

                // Guards the velocity pane with the SHM profile's count.
                if (profile3.Trajectory.Count > 0)
                {
                    // list22 takes the SHM rise velocity and list23 the dwell velocity.
                    PointPairList list22 = new PointPairList();
                    IEnumerator enumerator14 = null;
                    try
                    {
                        enumerator14 = profile3.Trajectory.GetEnumerator();
                        while (enumerator14.MoveNext())
                        {
                            MAPoint2D py = (MAPoint2D)enumerator14.Current;
                            list22.Add(py.X, py.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator14 is IDisposable)
                        {
                            (enumerator14 as IDisposable).Dispose();
                        }
                    }
                    // The dwell velocity points come from the rebuilt profile4.
                    PointPairList list23 = new PointPairList();
                    enumerator14 = null;
                    try
                    {
                        enumerator14 = profile4.Trajectory.GetEnumerator();
                        while (enumerator14.MoveNext())
                        {
                            MAPoint2D pz = (MAPoint2D)enumerator14.Current;
                            list23.Add(pz.X, pz.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator14 is IDisposable)
                        {
                            (enumerator14 as IDisposable).Dispose();
                        }
                    }

                    // Clears the velocity pane before drawing.
                    this.zedGraphControl2.GraphPane.CurveList.Clear();
                    this.zedGraphControl2.GraphPane.GraphObjList.Clear();
                    
                    GraphPane pane7 = this.zedGraphControl2.GraphPane;
                    pane7.Title.Text = "";
                    pane7.XAxis.Title.Text = "Angle";
                    pane7.YAxis.Title.Text = "Velocity";
                    // Draws the SHM velocity curve with the dwell velocity beside it.
                    LineItem item23 = pane7.AddCurve("", list22, Color.Red);
                    LineItem item24 = pane7.AddCurve("", list23, Color.Blue);
                    item23.Line.Width = 3f;
                    item24.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane7.XAxis.ResetAutoScale(pane7, g);
                    pane7.YAxis.ResetAutoScale(pane7, g);
                    this.zedGraphControl2.Refresh();
                }
                // The acceleration refills Trajectory after the velocity curve has been drawn.
                profile3.PopulateAccelerationTrajectory();
                // The dwell is rebuilt at _initialValue again for acceleration, where the
                // constant-velocity branch reuses the velocity dwell. Both give a dwell at the
                // same height.
                profile4 = new DwellProfile(this._finalAngle, this._dwellAngle, this._initialValue, this._baseRadius, this._offset, this._rollerRadius);
                profile4.PopulateAccelerationTrajectory();
                // Guards the acceleration pane with the SHM count.
                if (profile3.Trajectory.Count > 0)
                {
                    // list24 collects the rise acceleration and list25 the dwell acceleration.
                    PointPairList list24 = new PointPairList();
                    IEnumerator enumerator15 = null;
                    try
                    {
                        enumerator15 = profile3.Trajectory.GetEnumerator();
                        while (enumerator15.MoveNext())
                        {
                            MAPoint2D qa = (MAPoint2D)enumerator15.Current;
                            list24.Add(qa.X, qa.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator15 is IDisposable)
                        {
                            (enumerator15 as IDisposable).Dispose();
                        }
                    }
                    PointPairList list25 = new PointPairList();
                    enumerator15 = null;
                    try
                    {
                        enumerator15 = profile4.Trajectory.GetEnumerator();
                        while (enumerator15.MoveNext())
                        {
                            MAPoint2D qb = (MAPoint2D)enumerator15.Current;
                            list25.Add(qb.X, qb.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator15 is IDisposable)
                        {
                            (enumerator15 as IDisposable).Dispose();
                        }
                    }

                    // Clears the acceleration pane before the new curves go in.
                    this.zedGraphControl3.GraphPane.CurveList.Clear();
                    this.zedGraphControl3.GraphPane.GraphObjList.Clear();

                    GraphPane pane8 = this.zedGraphControl3.GraphPane;
                    pane8.Title.Text = "";
                    pane8.XAxis.Title.Text = "Angle";
                    pane8.YAxis.Title.Text = "Acceleration";
                    // The SHM acceleration is drawn in red.
                    LineItem item25 = pane8.AddCurve("", list24, Color.Red);
                    LineItem item26 = pane8.AddCurve("", list25, Color.Blue);
                    item25.Line.Width = 3f;
                    item26.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane8.XAxis.ResetAutoScale(pane8, g);
                    pane8.YAxis.ResetAutoScale(pane8, g);
                    this.zedGraphControl3.Refresh();
                }
                // omega in radians per second, from the rpm field. At 60 rpm it is about 6.283.
                double omega = ((2.0 * Math.PI) * this._rpm) / 60.0;
                // Peak SHM speed is π/2 × height × omega divided by the ascent angle in radians.
                // The π in the numerator is that factor and the π in the denominator converts
                // degrees, so they cancel to 90 × height × omega / angle. With height 30, 60 rpm
                // and 120 degrees: 90 × 30 × 6.283 / 120 ≈ 141.4.
                double maxVelocity = (((0.5 * this._finalValue) * omega) * 180.0) * Math.PI / (this._finalAngle * Math.PI);
                // The first assignment replaces the previous text, and the lines after it append
                // the peak values.
                this.richTextBox2.Text = "For Ascent :\nVelocity is maximum when the follower is at the midway of ascent. Maximum Velocity = ";
                this.richTextBox2.Text += Convert.ToString(maxVelocity);
                // Peak SHM acceleration is half the height times (π × omega / angle in radians)
                // squared, which reduces to 0.5 × height × (180 × omega / angle in degrees)². The
                // same inputs give 15 × 9.425² ≈ 1332.
                double maxAcceleration = (0.5 * this._finalValue) * Math.Pow((omega * 180.0) / this._finalAngle, 2.0);
                this.richTextBox2.Text += "\nMaximum Acceleration = ";
                this.richTextBox2.Text += Convert.ToString(maxAcceleration);
                // The knife-edge, zero-offset outline for the SHM rise: rays from the origin to
                // each outline point.
                if(this.radioButton9.Checked && Convert.ToDouble(this.txtOffset.Text) == 0)
                {
                    // The outline is computed after all three motion panes are done, since it
                    // refills Trajectory.
                    profile3.PopulateCamProfileKnifeEdgeZeroOffset();
                    // The dwell is rebuilt at full height, because profile4 currently holds the
                    // zero-height dwell used for acceleration.
                    profile4 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile4.PopulateCamProfileKnifeEdgeZeroOffset();
                    // The outline pane is cleared before the rays are added in the loop.
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();

                    GraphPane pane9 = this.zedGraphControl4.GraphPane;
                    // Several locals are declared up front and assigned further down. enumerator16
                    // is not used until the dwell copy.
                    PointPairList list26 = new PointPairList();
                    PointPairList list27;
                    BaseCircle circle7;
                    PointPairList list28;
                    LineItem item27;
                    LineItem item28;
                    LineItem item29;
                    IEnumerator enumerator16 = null;

                    // Each outline point goes into the red list26 and also gets its own black ray
                    // from (0, 0).
                    foreach(MAPoint2D qc in profile3.Trajectory)
                    {
                        list26.Add(qc.X, qc.Y);

                        // A new two-point list for each ray keeps the rays as separate curves.
                        PointPairList list10 = new PointPairList();
                        list10.Add(0, 0);
                        list10.Add(qc.X, qc.Y);
                        LineItem item31 = pane9.AddCurve("", list10, Color.Black);
                    }

                    // list27 holds the dwell outline at full height.
                    list27 = new PointPairList();
                    enumerator16 = null;
                    try
                    {
                        enumerator16 = profile4.Trajectory.GetEnumerator();
                        while (enumerator16.MoveNext())
                        {
                            MAPoint2D qd = (MAPoint2D)enumerator16.Current;
                            list27.Add(qd.X, qd.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator16 is IDisposable)
                        {
                            (enumerator16 as IDisposable).Dispose();
                        }
                    }
                    // The reference circle has radius _baseRadius.
                    circle7 = new BaseCircle(this._baseRadius);
                    circle7.PopulateBaseCircle();
                    // list28 holds the base circle points.
                    list28 = new PointPairList();
                    enumerator16 = null;
                    try
                    {
                        enumerator16 = circle7.Trajectory.GetEnumerator();
                        while (enumerator16.MoveNext())
                        {
                            MAPoint2D qe = (MAPoint2D)enumerator16.Current;
                            list28.Add(qe.X, qe.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator16 is IDisposable)
                        {
                            (enumerator16 as IDisposable).Dispose();
                        }
                    }
                    // The circle and both outlines are drawn without markers. Only the rays keep
                    // the default markers.
                    item27 = pane9.AddCurve("", list28, Color.Black, SymbolType.None);
                    item28 = pane9.AddCurve("", list26, Color.Red, SymbolType.None);
                    item29 = pane9.AddCurve("", list27, Color.Blue, SymbolType.None);
                    // The rescale fits the rays and the circle in view.
                    Graphics g = base.CreateGraphics();
                    pane9.XAxis.ResetAutoScale(pane9, g);
                    pane9.YAxis.ResetAutoScale(pane9, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton9.Checked)
                {
                    // This fills Trajectory and Trajectory3 of profile3 with outline data.
                    profile3.PopulateCamProfileKnifeEdgeOffset();
                    // The dwell at full height is filled with the matching offset method.
                    profile4 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile4.PopulateCamProfileKnifeEdgeOffset();
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane10 = this.zedGraphControl4.GraphPane;
                    // list29 collects the red rise outline.
                    PointPairList list29 = new PointPairList();

                    // d indexes Trajectory in step with Trajectory3.
                    int d = 0;


                    // enumerator17 is used only for the dwell copy below.
                    IEnumerator enumerator17 = null;
                    foreach (MAPoint2D qf in profile3.Trajectory)
                    {
                        list29.Add(qf.X, qf.Y);
                    }
                    // Each Trajectory3 point is joined to the Trajectory point at the same index.
                    // ElementAt throws if Trajectory is shorter.
                    foreach (MAPoint2D qg in profile3.Trajectory3)
                    {
                        PointPairList list32 = new PointPairList();
                        list32.Add(qg.X, qg.Y);
                        list32.Add(profile3.Trajectory.ElementAt(d).X, profile3.Trajectory.ElementAt(d).Y);
                        LineItem item33 = pane10.AddCurve("", list32, Color.Black);
                        d++;
                    }


                    // dwellList holds the dwell outline from PopulateCamProfileKnifeEdgeOffset.
                    PointPairList dwellList = new PointPairList();
                    enumerator17 = null;
                    try
                    {
                        enumerator17 = profile4.Trajectory.GetEnumerator();
                        while (enumerator17.MoveNext())
                        {
                            MAPoint2D qh = (MAPoint2D)enumerator17.Current;
                            dwellList.Add(qh.X, qh.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator17 is IDisposable)
                        {
                            (enumerator17 as IDisposable).Dispose();
                        }
                    }
                    // The dwell outline is drawn blue without markers.
                    LineItem item36 = pane10.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                    // Base circle of radius _baseRadius.
                    BaseCircle circle8 = new BaseCircle(this._baseRadius);
                    circle8.PopulateBaseCircle();
                    PointPairList list30 = new PointPairList();
                    IEnumerator enumerator18 = null;
                    try
                    {
                        enumerator18 = circle8.Trajectory.GetEnumerator();
                        while (enumerator18.MoveNext())
                        {
                            MAPoint2D qi = (MAPoint2D)enumerator18.Current;
                            list30.Add(qi.X, qi.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator18 is IDisposable)
                        {
                            (enumerator18 as IDisposable).Dispose();
                        }
                    }
                    LineItem item34 = pane10.AddCurve("", list30, Color.Black, SymbolType.None);
                    // Offset circle of radius _offset, drawn black beside the base circle.
                    BaseCircle circle9 = new BaseCircle(this._offset);
                    circle9.PopulateBaseCircle();
                    PointPairList list31 = new PointPairList();
                    IEnumerator enumerator19 = null;
                    try
                    {
                        enumerator19 = circle9.Trajectory.GetEnumerator();
                        while (enumerator19.MoveNext())
                        {
                            MAPoint2D qj = (MAPoint2D)enumerator19.Current;
                            list31.Add(qj.X, qj.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator19 is IDisposable)
                        {
                            (enumerator19 as IDisposable).Dispose();
                        }
                    }
                    LineItem item35 = pane10.AddCurve("", list31, Color.Black, SymbolType.None);



                    // The red rise outline is added after both circles.
                    LineItem item32 = pane10.AddCurve("", list29, Color.Red, SymbolType.None);
                    // Rescales over every curve on the outline pane.
                    Graphics g = base.CreateGraphics();
                    pane10.XAxis.ResetAutoScale(pane10, g);
                    pane10.YAxis.ResetAutoScale(pane10, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton10.Checked && (Convert.ToDouble(this.txtOffset.Text) == 0.0))
                {
                    // The roller method fills both Trajectory and Trajectory2 of the SHM profile.
                    profile3.PopulateCamProfileRoller();
                    // The dwell at full height gets the roller method as well.
                    profile4 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile4.PopulateCamProfileRoller();
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane11 = this.zedGraphControl4.GraphPane;
                    // list33 takes the rise's Trajectory for the red curve.
                    PointPairList list33 = new PointPairList();
                    IEnumerator enumerator20 = null;
                    try
                    {
                        enumerator20 = profile3.Trajectory.GetEnumerator();
                        while (enumerator20.MoveNext())
                        {
                            MAPoint2D qk = (MAPoint2D)enumerator20.Current;
                            list33.Add(qk.X, qk.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator20 is IDisposable)
                        {
                            (enumerator20 as IDisposable).Dispose();
                        }
                    }
                    // list34 takes the dwell's Trajectory for the blue curve.
                    PointPairList list34 = new PointPairList();
                    enumerator20 = null;
                    try
                    {
                        enumerator20 = profile4.Trajectory.GetEnumerator();
                        while (enumerator20.MoveNext())
                        {
                            MAPoint2D ql = (MAPoint2D)enumerator20.Current;
                            list34.Add(ql.X, ql.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator20 is IDisposable)
                        {
                            (enumerator20 as IDisposable).Dispose();
                        }
                    }
                    // The circle radius is base plus roller. With base 40 and roller 10 that is
                    // 50.
                    BaseCircle circle10 = new BaseCircle(this._rollerRadius + this._baseRadius);
                    circle10.PopulateBaseCircle();
                    PointPairList list35 = new PointPairList();
                    IEnumerator enumerator21 = null;
                    try
                    {
                        enumerator21 = circle10.Trajectory.GetEnumerator();
                        while (enumerator21.MoveNext())
                        {
                            MAPoint2D qm = (MAPoint2D)enumerator21.Current;
                            list35.Add(qm.X, qm.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator21 is IDisposable)
                        {
                            (enumerator21 as IDisposable).Dispose();
                        }
                    }
                    // rollerList joins the Trajectory2 points of the rise and then of the dwell
                    // into one black curve.
                    PointPairList rollerList = new PointPairList();
                    // Each rise Trajectory2 point also gets its own black ray from the origin.
                    foreach (MAPoint2D qn in profile3.Trajectory2)
                    {
                        rollerList.Add(qn.X, qn.Y);

                        PointPairList length = new PointPairList();
                        length.Add(0, 0);
                        length.Add(qn.X, qn.Y);
                        LineItem item38 = pane11.AddCurve("", length, Color.Black);
                    }
                    // The dwell's Trajectory2 points are appended without rays.
                    foreach (MAPoint2D qo in profile4.Trajectory2)
                    {
                        rollerList.Add(qo.X, qo.Y);
                    }
                    // In this branch the circle and the joined Trajectory2 curve go in before the
                    // red and blue curves.
                    LineItem item37 = pane11.AddCurve("", list35, Color.Black, SymbolType.None);
                    LineItem rollerItem = pane11.AddCurve("", rollerList, Color.Black, SymbolType.None);
                    LineItem item39 = pane11.AddCurve("", list33, Color.Red);
                    LineItem item40 = pane11.AddCurve("", list34, Color.Blue, SymbolType.None);
                    // The rescale covers the rays and every curve.
                    Graphics g = base.CreateGraphics();
                    pane11.XAxis.ResetAutoScale(pane11, g);
                    pane11.YAxis.ResetAutoScale(pane11, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton10.Checked)
                {
                    
                    // Fills Trajectory, Trajectory2 and Trajectory3 of profile3.
                    profile3.PopulateCamProfileRollerOffset();
                    profile4 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile4.PopulateCamProfileRollerOffset();
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane12 = this.zedGraphControl4.GraphPane;
                    // The first circle has radius _rollerRadius + _baseRadius.
                    BaseCircle circle12 = new BaseCircle(this._rollerRadius + this._baseRadius);
                    circle12.PopulateBaseCircle();

                    IEnumerator enumerator22 = null;
                    // list36 is replaced with a new list before each of its reuses below, so each
                    // curve holds only its own points.
                    PointPairList list36 = new PointPairList();
                    
                    try
                    {
                        enumerator22 = circle12.Trajectory.GetEnumerator();
                        while (enumerator22.MoveNext())
                        {
                            MAPoint2D qn = (MAPoint2D)enumerator22.Current;
                            list36.Add(qn.X, qn.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator22 is IDisposable)
                        {
                            (enumerator22 as IDisposable).Dispose();
                        }
                    }
                    // The base-plus-roller circle, drawn black.
                    LineItem item41 = pane12.AddCurve("", list36, Color.Black, SymbolType.None);

                    // A circle of radius _offset.
                    BaseCircle circle13 = new BaseCircle(this._offset);
                    circle13.PopulateBaseCircle();
                    list36 = new PointPairList();
                    enumerator22 = null;
                    try
                    {
                        enumerator22 = circle13.Trajectory.GetEnumerator();
                        while (enumerator22.MoveNext())
                        {
                            MAPoint2D qo = (MAPoint2D)enumerator22.Current;
                            list36.Add(qo.X, qo.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator22 is IDisposable)
                        {
                            (enumerator22 as IDisposable).Dispose();
                        }
                    }
                    LineItem item42 = pane12.AddCurve("", list36, Color.Black, SymbolType.None);

                    // Trajectory of the rise and then of the dwell form one joined black curve.
                    list36 = new PointPairList();
                    enumerator22 = null;
                    try
                    {
                        enumerator22 = profile3.Trajectory.GetEnumerator();
                        while (enumerator22.MoveNext())
                        {
                            MAPoint2D qp = (MAPoint2D)enumerator22.Current;
                            list36.Add(qp.X, qp.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator22 is IDisposable)
                        {
                            (enumerator22 as IDisposable).Dispose();
                        }
                    }
                    // The dwell's Trajectory is appended after the rise points in list36.
                    enumerator22 = null;
                    try
                    {
                        enumerator22 = profile4.Trajectory.GetEnumerator();
                        while (enumerator22.MoveNext())
                        {
                            MAPoint2D qq = (MAPoint2D)enumerator22.Current;
                            list36.Add(qq.X, qq.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator22 is IDisposable)
                        {
                            (enumerator22 as IDisposable).Dispose();
                        }
                    }
                    // The joined Trajectory curve is drawn without markers.
                    LineItem item43 = pane12.AddCurve("", list36, Color.Black, SymbolType.None);
                    // The rise's Trajectory2 becomes the red curve with default markers.
                    list36 = new PointPairList();
                    enumerator22 = null;
                    try
                    {
                        enumerator22 = profile3.Trajectory2.GetEnumerator();
                        while (enumerator22.MoveNext())
                        {
                            MAPoint2D qr = (MAPoint2D)enumerator22.Current;
                            list36.Add(qr.X, qr.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator22 is IDisposable)
                        {
                            (enumerator22 as IDisposable).Dispose();
                        }
                    }
                    LineItem item44 = pane12.AddCurve("", list36, Color.Red);
                    
                    // d pairs each Trajectory3 point with the Trajectory point of the same index.
                    int d = 0;


                    // enumerator22 is not reset to null before this try. If GetEnumerator throws,
                    // the finally may dispose the previous enumerator a second time.
                    try
                    {
                        enumerator22 = profile3.Trajectory3.GetEnumerator();
                        while (enumerator22.MoveNext())
                        {
                            MAPoint2D qs = (MAPoint2D)enumerator22.Current;
                            list36 = new PointPairList();
                            list36.Add(qs.X, qs.Y);
                            // ElementAt throws ArgumentOutOfRangeException if Trajectory has fewer
                            // points than Trajectory3.
                            list36.Add(profile3.Trajectory.ElementAt(d).X, profile3.Trajectory.ElementAt(d).Y);
                            LineItem item46 = pane12.AddCurve("", list36, Color.Black, SymbolType.None);
                            d++;
                        }
                    }
                    finally
                    {
                        if (enumerator22 is IDisposable)
                        {
                            (enumerator22 as IDisposable).Dispose();
                        }
                    }
                    

                    // The dwell's Trajectory2 becomes the blue curve.
                    list36 = new PointPairList();
                    enumerator22 = null;
                    try
                    {
                        enumerator22 = profile4.Trajectory2.GetEnumerator();
                        while (enumerator22.MoveNext())
                        {
                            MAPoint2D qt = (MAPoint2D)enumerator22.Current;
                            list36.Add(qt.X, qt.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator22 is IDisposable)
                        {
                            (enumerator22 as IDisposable).Dispose();
                        }
                    }
                    LineItem item47 = pane12.AddCurve("", list36, Color.Blue, SymbolType.None);
                    // Rescales and repaints the outline pane.
                    Graphics g = base.CreateGraphics();
                    pane12.XAxis.ResetAutoScale(pane12, g);
                    pane12.YAxis.ResetAutoScale(pane12, g);
                    this.zedGraphControl4.Refresh();
                }
            }
            else if (this.radioButton3.Checked)
            {
                // The same seven parses. Non-numeric text throws here before any pane changes.
                this._finalAngle = Convert.ToDouble(this.txtAscentAngle.Text);
                this._dwellAngle = Convert.ToDouble(this.txtDwellAngle.Text);
                this._descentAngle = Convert.ToDouble(this.txtDescentAngle.Text);
                this._finalValue = Convert.ToDouble(this.txtHeight.Text);
                this._baseRadius = Convert.ToDouble(this.txtBaseCircleRadius.Text);
                this._offset = Convert.ToDouble(this.txtOffset.Text);
                this._rollerRadius = Convert.ToDouble(this.txtRollerRadius.Text);

                // ConstantAccelerationProfile gets the shared eleven-argument list.
                ConstantAccelerationProfile profile5 = new ConstantAccelerationProfile(this._initialAngle, this._finalAngle, this._initialValue, this._finalValue, this._noOfDivisions, this._rpm, this._dwellAngle, this._descentAngle, this._baseRadius, this._offset, this._rollerRadius);
                // The displacement points are copied out before the velocity call refills
                // Trajectory.
                profile5.PopulateDisplacementTrajectory();
                // The full-height dwell for the displacement pane.
                DwellProfile profile6 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                profile6.PopulateDisplacementTrajectory();
                // Only profile5's count guards zedGraphControl1.
                if (profile5.Trajectory.Count > 0)
                {
                    // list38 takes the rise displacement and list39 the dwell displacement.
                    PointPairList list38 = new PointPairList();
                    IEnumerator enumerator23 = null;
                    try
                    {
                        enumerator23 = profile5.Trajectory.GetEnumerator();
                        while (enumerator23.MoveNext())
                        {
                            MAPoint2D qu = (MAPoint2D)enumerator23.Current;
                            list38.Add(qu.X, qu.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator23 is IDisposable)
                        {
                            (enumerator23 as IDisposable).Dispose();
                        }
                    }
                    PointPairList list39 = new PointPairList();
                    enumerator23 = null;
                    try
                    {
                        enumerator23 = profile6.Trajectory.GetEnumerator();
                        while (enumerator23.MoveNext())
                        {
                            MAPoint2D qv = (MAPoint2D)enumerator23.Current;
                            list39.Add(qv.X, qv.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator23 is IDisposable)
                        {
                            (enumerator23 as IDisposable).Dispose();
                        }
                    }

                    // Clears the displacement pane before drawing.
                    this.zedGraphControl1.GraphPane.CurveList.Clear();
                    this.zedGraphControl1.GraphPane.GraphObjList.Clear();
                    GraphPane pane13 = this.zedGraphControl1.GraphPane;
                    pane13.Title.Text = "";
                    pane13.XAxis.Title.Text = "Angle";
                    pane13.YAxis.Title.Text = "Displacement";
                    // The red rise and blue dwell are drawn three units wide.
                    LineItem item48 = pane13.AddCurve("", list38, Color.Red);
                    LineItem item49 = pane13.AddCurve("", list39, Color.Blue);
                    item48.Line.Width = 3f;
                    item49.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane13.XAxis.ResetAutoScale(pane13, g);
                    pane13.YAxis.ResetAutoScale(pane13, g);
                    this.zedGraphControl1.Refresh();
                }
                // The velocity now replaces the displacement points in Trajectory.
                profile5.PopulateVelocityTrajectory();
                // The dwell is rebuilt at _initialValue for the velocity pane.
                profile6 = new DwellProfile(this._finalAngle, this._dwellAngle, this._initialValue, this._baseRadius, this._offset, this._rollerRadius);
                profile6.PopulateVelocityTrajectory();
                if (profile5.Trajectory.Count > 0)
                {
                    // list40 takes the rise velocity and list41 the dwell velocity.
                    PointPairList list40 = new PointPairList();
                    IEnumerator enumerator24 = null;
                    try
                    {
                        enumerator24 = profile5.Trajectory.GetEnumerator();
                        while (enumerator24.MoveNext())
                        {
                            MAPoint2D qw = (MAPoint2D)enumerator24.Current;
                            list40.Add(qw.X, qw.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator24 is IDisposable)
                        {
                            (enumerator24 as IDisposable).Dispose();
                        }
                    }
                    PointPairList list41 = new PointPairList();
                    enumerator24 = null;
                    try
                    {
                        enumerator24 = profile6.Trajectory.GetEnumerator();
                        while (enumerator24.MoveNext())
                        {
                            MAPoint2D qx = (MAPoint2D)enumerator24.Current;
                            list41.Add(qx.X, qx.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator24 is IDisposable)
                        {
                            (enumerator24 as IDisposable).Dispose();
                        }
                    }

                    // Clears the velocity pane.
                    this.zedGraphControl2.GraphPane.CurveList.Clear();
                    this.zedGraphControl2.GraphPane.GraphObjList.Clear();

                    GraphPane pane14 = this.zedGraphControl2.GraphPane;
                    pane14.Title.Text = "";
                    pane14.XAxis.Title.Text = "Angle";
                    pane14.YAxis.Title.Text = "Velocity";
                    LineItem item50 = pane14.AddCurve("", list40, Color.Red);
                    LineItem item51 = pane14.AddCurve("", list41, Color.Blue);
                    item50.Line.Width = 3f;
                    item51.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane14.XAxis.ResetAutoScale(pane14, g);
                    pane14.YAxis.ResetAutoScale(pane14, g);
                    this.zedGraphControl2.Refresh();
                }
                // The acceleration replaces the velocity in Trajectory.
                profile5.PopulateAccelerationTrajectory();
                // The dwell is rebuilt once more at _initialValue for the acceleration pane.
                profile6 = new DwellProfile(this._finalAngle, this._dwellAngle, this._initialValue, this._baseRadius, this._offset, this._rollerRadius);
                profile6.PopulateAccelerationTrajectory();
                if (profile5.Trajectory.Count > 0)
                {
                    // list42 takes the rise acceleration and list43 the dwell acceleration.
                    PointPairList list42 = new PointPairList();
                    IEnumerator enumerator25 = null;
                    try
                    {
                        enumerator25 = profile5.Trajectory.GetEnumerator();
                        while (enumerator25.MoveNext())
                        {
                            MAPoint2D qy = (MAPoint2D)enumerator25.Current;
                            list42.Add(qy.X, qy.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator25 is IDisposable)
                        {
                            (enumerator25 as IDisposable).Dispose();
                        }
                    }
                    PointPairList list43 = new PointPairList();
                    enumerator25 = null;
                    try
                    {
                        enumerator25 = profile6.Trajectory.GetEnumerator();
                        while (enumerator25.MoveNext())
                        {
                            MAPoint2D qz = (MAPoint2D)enumerator25.Current;
                            list43.Add(qz.X, qz.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator25 is IDisposable)
                        {
                            (enumerator25 as IDisposable).Dispose();
                        }
                    }
                    // Clears the acceleration pane.
                    this.zedGraphControl3.GraphPane.CurveList.Clear();
                    this.zedGraphControl3.GraphPane.GraphObjList.Clear();
                    GraphPane pane15 = this.zedGraphControl3.GraphPane;
                    pane15.Title.Text = "";
                    pane15.XAxis.Title.Text = "Angle";
                    pane15.YAxis.Title.Text = "Acceleration";
                    LineItem item52 = pane15.AddCurve("", list42, Color.Red);
                    LineItem item53 = pane15.AddCurve("", list43, Color.Blue);
                    item52.Line.Width = 3f;
                    item53.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane15.XAxis.ResetAutoScale(pane15, g);
                    pane15.YAxis.ResetAutoScale(pane15, g);
                    this.zedGraphControl3.Refresh();
                }


                // omega in radians per second. At 60 rpm it is about 6.283.
                double omega = ((2.0 * Math.PI) * this._rpm) / 60.0;
                // The peak speed under constant acceleration is 2 × height × omega divided by the
                // angle in radians. With height 30, 60 rpm and 120 degrees: 2 × 30 × 6.283 / 2.094
                // = 180.
                double maxVelocity = (((2.0 * this._finalValue) * omega) * 180.0) / (this._finalAngle * Math.PI);
                // Acceleration magnitude is 4 × height × omega² divided by the squared angle in
                // radians, with each 180/π converting degrees. The same inputs give 4 × 30 × 39.48
                // / 4.386 ≈ 1080.
                double maxAcceleration = (((((4.0 * this._finalValue) * omega) * omega) * 180.0) * 180.0) / ((this._finalAngle * this._finalAngle) * Math.PI * Math.PI);
                // Replaces the earlier summary. The peak values are appended after it.
                this.richTextBox2.Text = "For Ascent :\nVelocity is Linear. Maximum Velocity = ";
                this.richTextBox2.Text += Convert.ToString(maxVelocity);
                this.richTextBox2.Text += "\nAcceleration during first half. Decceleration during second half. Maximum acceleration = ";
                this.richTextBox2.Text += Convert.ToString(maxAcceleration);
                // Knife-edge with zero offset for the constant-acceleration rise: one ray per
                // outline point.
                if ( this.radioButton9.Checked && (Convert.ToDouble(this.txtOffset.Text) == 0))
                {
                    // The outline comes last because it refills Trajectory with outline points.
                    profile5.PopulateCamProfileKnifeEdgeZeroOffset();
                    // profile6 is rebuilt at full height, since the acceleration dwell was at
                    // zero.
                    profile6 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile6.PopulateCamProfileKnifeEdgeZeroOffset();
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane16 = this.zedGraphControl4.GraphPane;
                    PointPairList list44 = new PointPairList();
                    PointPairList list45;
                    BaseCircle circle14;
                    PointPairList list46;
                    LineItem item54;
                    LineItem item55;
                    LineItem item56;
                    IEnumerator enumerator26 = null;

                    // Each outline point goes into the red list44 and gets a black ray from (0, 0)
                    // drawn as its own curve.
                    foreach (MAPoint2D ra in profile5.Trajectory)
                    {
                        PointPairList list10 = new PointPairList();
                        list44.Add(ra.X, ra.Y);
                        list10.Add(0, 0);
                        list10.Add(ra.X, ra.Y);
                        LineItem item58 = pane16.AddCurve("", list10, Color.Black);
                    }
                    // list45 holds the dwell outline.
                    list45 = new PointPairList();
                    enumerator26 = null;
                    try
                    {
                        enumerator26 = profile6.Trajectory.GetEnumerator();
                        while (enumerator26.MoveNext())
                        {
                            MAPoint2D ri = (MAPoint2D)enumerator26.Current;
                            list45.Add(ri.X, ri.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator26 is IDisposable)
                        {
                            (enumerator26 as IDisposable).Dispose();
                        }
                    }
                    // The base circle of radius _baseRadius.
                    circle14 = new BaseCircle(this._baseRadius);
                    circle14.PopulateBaseCircle();
                    list46 = new PointPairList();
                    enumerator26 = null;
                    try
                    {
                        enumerator26 = circle14.Trajectory.GetEnumerator();
                        while (enumerator26.MoveNext())
                        {
                            MAPoint2D rj = (MAPoint2D)enumerator26.Current;
                            list46.Add(rj.X, rj.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator26 is IDisposable)
                        {
                            (enumerator26 as IDisposable).Dispose();
                        }
                    }
                    // The circle and outlines are drawn with SymbolType.None, and the rays keep
                    // their markers.
                    item54 = pane16.AddCurve("", list46, Color.Black, SymbolType.None);
                    item55 = pane16.AddCurve("", list44, Color.Red, SymbolType.None);
                    item56 = pane16.AddCurve("", list45, Color.Blue, SymbolType.None);
                    // The rescale covers the rays and the circle.
                    Graphics g = base.CreateGraphics();
                    pane16.XAxis.ResetAutoScale(pane16, g);
                    pane16.YAxis.ResetAutoScale(pane16, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton9.Checked)
                {
                    // Fills Trajectory and Trajectory3 of profile5.
                    profile5.PopulateCamProfileKnifeEdgeOffset();
                    profile6 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile6.PopulateCamProfileKnifeEdgeOffset();
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane17 = this.zedGraphControl4.GraphPane;
                    PointPairList list47 = new PointPairList();

                    // d advances once per Trajectory3 point.
                    int d = 0;

                    IEnumerator enumerator27 = null;

                    foreach (MAPoint2D rk in profile5.Trajectory)
                    {
                        list47.Add(rk.X, rk.Y);
                    }
                    // ElementAt throws if Trajectory has fewer points than Trajectory3.
                    foreach (MAPoint2D rl in profile5.Trajectory3)
                    {
                        PointPairList list48 = new PointPairList();
                        list48.Add(rl.X, rl.Y);
                        list48.Add(profile5.Trajectory.ElementAt(d).X, profile5.Trajectory.ElementAt(d).Y);
                        LineItem item60 = pane17.AddCurve("", list48, Color.Black);
                        d++;
                    }

                    // dwellList takes the dwell's knife-edge offset outline.
                    PointPairList dwellList = new PointPairList();
                    enumerator27 = null;
                    try
                    {
                        enumerator27 = profile6.Trajectory.GetEnumerator();
                        while (enumerator27.MoveNext())
                        {
                            MAPoint2D rm = (MAPoint2D)enumerator27.Current;
                            dwellList.Add(rm.X, rm.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator27 is IDisposable)
                        {
                            (enumerator27 as IDisposable).Dispose();
                        }
                    }
                    LineItem item63 = pane17.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                    // The base circle of radius _baseRadius.
                    BaseCircle circle15 = new BaseCircle(this._baseRadius);
                    circle15.PopulateBaseCircle();
                    PointPairList list49 = new PointPairList();
                    IEnumerator enumerator28 = null;
                    try
                    {
                        enumerator28 = circle15.Trajectory.GetEnumerator();
                        while (enumerator28.MoveNext())
                        {
                            MAPoint2D rn = (MAPoint2D)enumerator28.Current;
                            list49.Add(rn.X, rn.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator28 is IDisposable)
                        {
                            (enumerator28 as IDisposable).Dispose();
                        }
                    }
                    LineItem item61 = pane17.AddCurve("", list49, Color.Black, SymbolType.None);
                    // The offset circle of radius _offset.
                    BaseCircle circle16 = new BaseCircle(this._offset);
                    circle16.PopulateBaseCircle();
                    PointPairList list50 = new PointPairList();
                    IEnumerator enumerator29 = null;
                    try
                    {
                        enumerator29 = circle16.Trajectory.GetEnumerator();
                        while (enumerator29.MoveNext())
                        {
                            MAPoint2D ro = (MAPoint2D)enumerator29.Current;
                            list50.Add(ro.X, ro.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator29 is IDisposable)
                        {
                            (enumerator29 as IDisposable).Dispose();
                        }
                    }
                    LineItem item62 = pane17.AddCurve("", list50, Color.Black, SymbolType.None);
                    
                    // The red rise outline is added last.
                    LineItem item59 = pane17.AddCurve("", list47, Color.Red, SymbolType.None);

                    Graphics g = base.CreateGraphics();
                    pane17.XAxis.ResetAutoScale(pane17, g);
                    pane17.YAxis.ResetAutoScale(pane17, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton10.Checked && (Convert.ToDouble(this.txtOffset.Text) == 0.0))
                {
                    // Fills Trajectory and Trajectory2 for the rise.
                    profile5.PopulateCamProfileRoller();
                    profile6 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile6.PopulateCamProfileRoller();
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane18 = this.zedGraphControl4.GraphPane;
                    // list51 takes the rise's Trajectory for the red curve.
                    PointPairList list51 = new PointPairList();
                    IEnumerator enumerator30 = null;
                    try
                    {
                        enumerator30 = profile5.Trajectory.GetEnumerator();
                        while (enumerator30.MoveNext())
                        {
                            MAPoint2D rp = (MAPoint2D)enumerator30.Current;
                            list51.Add(rp.X, rp.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator30 is IDisposable)
                        {
                            (enumerator30 as IDisposable).Dispose();
                        }
                    }
                    // list52 takes the dwell's Trajectory for the blue curve.
                    PointPairList list52 = new PointPairList();
                    enumerator30 = null;
                    try
                    {
                        enumerator30 = profile6.Trajectory.GetEnumerator();
                        while (enumerator30.MoveNext())
                        {
                            MAPoint2D rq = (MAPoint2D)enumerator30.Current;
                            list52.Add(rq.X, rq.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator30 is IDisposable)
                        {
                            (enumerator30 as IDisposable).Dispose();
                        }
                    }
                    // Radius _baseRadius + _rollerRadius, the same sum as in the other roller
                    // cases written in the other order.
                    BaseCircle circle17 = new BaseCircle(this._baseRadius + this._rollerRadius);
                    circle17.PopulateBaseCircle();
                    PointPairList list53 = new PointPairList();

                    IEnumerator enumerator31 = null;
                    try
                    {
                        enumerator31 = circle17.Trajectory.GetEnumerator();
                        while (enumerator31.MoveNext())
                        {
                            MAPoint2D rr = (MAPoint2D)enumerator31.Current;
                            list53.Add(rr.X, rr.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator31 is IDisposable)
                        {
                            (enumerator31 as IDisposable).Dispose();
                        }
                    }
                    // list54 joins the Trajectory2 points of the rise and then of the dwell.
                    PointPairList list54 = new PointPairList();
                    enumerator31 = null;
                    try
                    {
                        // Each rise Trajectory2 point also gets a black ray from the origin, drawn
                        // as its own curve.
                        enumerator31 = profile5.Trajectory2.GetEnumerator();
                        while (enumerator31.MoveNext())
                        {
                            MAPoint2D rs = (MAPoint2D)enumerator31.Current;
                            list54.Add(rs.X, rs.Y);

                            PointPairList list55 = new PointPairList();
                            list55.Add(0, 0);
                            list55.Add(rs.X, rs.Y);
                            LineItem item65 = pane18.AddCurve("", list55, Color.Black);
                        }
                    }
                    finally
                    {
                        if (enumerator31 is IDisposable)
                        {
                            (enumerator31 as IDisposable).Dispose();
                        }
                    }
                    // The dwell's Trajectory2 points are appended after the rise's in list54.
                    enumerator31 = null;
                    try
                    {
                        enumerator31 = profile6.Trajectory2.GetEnumerator();
                        while (enumerator31.MoveNext())
                        {
                            MAPoint2D rt = (MAPoint2D)enumerator31.Current;
                            list54.Add(rt.X, rt.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator31 is IDisposable)
                        {
                            (enumerator31 as IDisposable).Dispose();
                        }
                    }

                    // The joined curve and the circle are added before the red and blue curves.
                    LineItem item64 = pane18.AddCurve("", list54, Color.Black, SymbolType.None);
                    LineItem item57 = pane18.AddCurve("", list53, Color.Black, SymbolType.None);
                    LineItem item66 = pane18.AddCurve("", list51, Color.Red);
                    LineItem item67 = pane18.AddCurve("", list52, Color.Blue , SymbolType.None);
                    

                    Graphics g = base.CreateGraphics();
                    pane18.XAxis.ResetAutoScale(pane18, g);
                    pane18.YAxis.ResetAutoScale(pane18, g);
                    this.zedGraphControl4.Refresh();

                }
                else if (this.radioButton10.Checked)
                {
                    // Fills Trajectory, Trajectory2 and Trajectory3 of profile5.
                    profile5.PopulateCamProfileRollerOffset();
                    profile6 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile6.PopulateCamProfileRollerOffset();
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane19 = this.zedGraphControl4.GraphPane;
                    // The base-plus-roller circle comes first.
                    BaseCircle circle18 = new BaseCircle(this._rollerRadius + this._baseRadius);
                    circle18.PopulateBaseCircle();
                    PointPairList list55 = new PointPairList();
                    IEnumerator enumerator32 = null;
                    try
                    {
                        enumerator32 = circle18.Trajectory.GetEnumerator();
                        while (enumerator32.MoveNext())
                        {
                            MAPoint2D ru = (MAPoint2D)enumerator32.Current;
                            list55.Add(ru.X, ru.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator32 is IDisposable)
                        {
                            (enumerator32 as IDisposable).Dispose();
                        }
                    }
                    LineItem item68 = pane19.AddCurve("", list55, Color.Black, SymbolType.None);
                    // The offset circle of radius _offset comes next.
                    BaseCircle circle19 = new BaseCircle(this._offset);
                    circle19.PopulateBaseCircle();
                    list55 = new PointPairList();
                    enumerator32 = null;
                    try
                    {
                        enumerator32 = circle19.Trajectory.GetEnumerator();
                        while (enumerator32.MoveNext())
                        {
                            MAPoint2D rv = (MAPoint2D)enumerator32.Current;
                            list55.Add(rv.X, rv.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator32 is IDisposable)
                        {
                            (enumerator32 as IDisposable).Dispose();
                        }
                    }
                    LineItem item69 = pane19.AddCurve("", list55, Color.Black, SymbolType.None);

                    // Trajectory of the rise and then of the dwell form one joined black curve.
                    list55 = new PointPairList();
                    enumerator32 = null;
                    try
                    {
                        enumerator32 = profile5.Trajectory.GetEnumerator();
                        while (enumerator32.MoveNext())
                        {
                            MAPoint2D rw = (MAPoint2D)enumerator32.Current;
                            list55.Add(rw.X, rw.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator32 is IDisposable)
                        {
                            (enumerator32 as IDisposable).Dispose();
                        }
                    }
                    enumerator32 = null;
                    try
                    {
                        enumerator32 = profile6.Trajectory.GetEnumerator();
                        while (enumerator32.MoveNext())
                        {
                            MAPoint2D rx = (MAPoint2D)enumerator32.Current;
                            list55.Add(rx.X, rx.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator32 is IDisposable)
                        {
                            (enumerator32 as IDisposable).Dispose();
                        }
                    }
                    LineItem item70 = pane19.AddCurve("", list55, Color.Black, SymbolType.None);
                    // list56 takes the rise's Trajectory2 for the red curve.
                    PointPairList list56 = new PointPairList();
                    enumerator32 = null;
                    try
                    {
                        enumerator32 = profile5.Trajectory2.GetEnumerator();
                        while (enumerator32.MoveNext())
                        {
                            MAPoint2D ry = (MAPoint2D)enumerator32.Current;
                            list56.Add(ry.X, ry.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator32 is IDisposable)
                        {
                            (enumerator32 as IDisposable).Dispose();
                        }
                    }
                    LineItem item71 = pane19.AddCurve("", list56, Color.Red);
                    // index pairs Trajectory3 with Trajectory.
                    int index = 0;
                    PointPairList list57;
                    IEnumerator enumerator33 = null;
                    try
                    {
                        enumerator33 = profile5.Trajectory3.GetEnumerator();
                        while (enumerator33.MoveNext())
                        {
                            MAPoint2D rz = (MAPoint2D)enumerator33.Current;
                            list57 = new PointPairList();
                            list57.Add(rz.X, rz.Y);
                            // ElementAt reads the matching Trajectory point and throws if index
                            // runs past its end.
                            list57.Add(profile5.Trajectory.ElementAt(index).X, profile5.Trajectory.ElementAt(index).Y);
                            LineItem item72 = pane19.AddCurve("", list57, Color.Black, SymbolType.None);
                            index++;
                        }
                    }
                    finally
                    {
                        if (enumerator33 is IDisposable)
                        {
                            (enumerator33 as IDisposable).Dispose();
                        }
                    }
                    // list57 is reused for the dwell's Trajectory2 after the segment loop.
                    list57 = new PointPairList();
                    enumerator33 = null;
                    try
                    {
                        enumerator33 = profile6.Trajectory2.GetEnumerator();
                        while (enumerator33.MoveNext())
                        {
                            MAPoint2D sa = (MAPoint2D)enumerator33.Current;
                            list57.Add(sa.X, sa.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator33 is IDisposable)
                        {
                            (enumerator33 as IDisposable).Dispose();
                        }
                    }
                    // The dwell's Trajectory2 is drawn blue.
                    LineItem item73 = pane19.AddCurve("", list57, Color.Blue, SymbolType.None);
                    Graphics g = base.CreateGraphics();
                    pane19.XAxis.ResetAutoScale(pane19, g);
                    pane19.YAxis.ResetAutoScale(pane19, g);
                    this.zedGraphControl4.Refresh();
                }
            }
            else if (this.radioButton4.Checked)
            {
                // The same parses. Non-numeric text throws FormatException here.
                this._finalAngle = Convert.ToDouble(this.txtAscentAngle.Text);
                this._dwellAngle = Convert.ToDouble(this.txtDwellAngle.Text);
                this._descentAngle = Convert.ToDouble(this.txtDescentAngle.Text);
                this._finalValue = Convert.ToDouble(this.txtHeight.Text);
                this._baseRadius = Convert.ToDouble(this.txtBaseCircleRadius.Text);
                this._offset = Convert.ToDouble(this.txtOffset.Text);
                this._rollerRadius = Convert.ToDouble(this.txtRollerRadius.Text);
                // CycloidalProfile gets the same eleven arguments.
                CycloidalProfile profile7 = new CycloidalProfile(this._initialAngle, this._finalAngle, this._initialValue, this._finalValue, this._noOfDivisions, this._rpm, this._dwellAngle, this._descentAngle, this._baseRadius, this._offset, this._rollerRadius);
                // The displacement points are copied before the velocity call refills Trajectory.
                profile7.PopulateDisplacementTrajectory();
                // The full-height dwell for displacement.
                DwellProfile profile8 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                profile8.PopulateDisplacementTrajectory();
                // profile7's count guards zedGraphControl1.
                if (profile7.Trajectory.Count > 0)
                {
                    // list58 takes the cycloidal rise and list59 the dwell.
                    PointPairList list58 = new PointPairList();
                    IEnumerator enumerator34 = null;
                    try
                    {
                        enumerator34 = profile7.Trajectory.GetEnumerator();
                        while (enumerator34.MoveNext())
                        {
                            MAPoint2D sb = (MAPoint2D)enumerator34.Current;
                            list58.Add(sb.X, sb.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator34 is IDisposable)
                        {
                            (enumerator34 as IDisposable).Dispose();
                        }
                    }
                    PointPairList list59 = new PointPairList();
                    enumerator34 = null;
                    try
                    {
                        enumerator34 = profile8.Trajectory.GetEnumerator();
                        while (enumerator34.MoveNext())
                        {
                            MAPoint2D sc = (MAPoint2D)enumerator34.Current;
                            list59.Add(sc.X, sc.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator34 is IDisposable)
                        {
                            (enumerator34 as IDisposable).Dispose();
                        }
                    }

                    // Clears the displacement pane.
                    this.zedGraphControl1.GraphPane.CurveList.Clear();
                    this.zedGraphControl1.GraphPane.GraphObjList.Clear();

                    GraphPane pane20 = this.zedGraphControl1.GraphPane;
                    pane20.Title.Text = "";
                    pane20.XAxis.Title.Text = "Angle";
                    pane20.YAxis.Title.Text = "Displacement";
                    LineItem item74 = pane20.AddCurve("", list58, Color.Red);
                    LineItem item75 = pane20.AddCurve("", list59, Color.Blue);
                    item74.Line.Width = 3f;
                    item75.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane20.XAxis.ResetAutoScale(pane20, g);
                    pane20.YAxis.ResetAutoScale(pane20, g);
                    this.zedGraphControl1.Refresh();
                }
                // The velocity replaces the displacement in Trajectory.
                profile7.PopulateVelocityTrajectory();
                // The dwell is rebuilt at _initialValue for velocity.
                profile8 = new DwellProfile(this._finalAngle, this._dwellAngle, this._initialValue, this._baseRadius, this._offset, this._rollerRadius);
                profile8.PopulateVelocityTrajectory();
                if (profile7.Trajectory.Count > 0)
                {
                    // list60 takes the rise velocity and list61 the dwell velocity.
                    PointPairList list60 = new PointPairList();
                    IEnumerator enumerator35 = null;
                    try
                    {
                        enumerator35 = profile7.Trajectory.GetEnumerator();
                        while (enumerator35.MoveNext())
                        {
                            MAPoint2D sd = (MAPoint2D)enumerator35.Current;
                            list60.Add(sd.X, sd.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator35 is IDisposable)
                        {
                            (enumerator35 as IDisposable).Dispose();
                        }
                    }
                    PointPairList list61 = new PointPairList();
                    enumerator35 = null;
                    try
                    {
                        enumerator35 = profile8.Trajectory.GetEnumerator();
                        while (enumerator35.MoveNext())
                        {
                            MAPoint2D se = (MAPoint2D)enumerator35.Current;
                            list61.Add(se.X, se.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator35 is IDisposable)
                        {
                            (enumerator35 as IDisposable).Dispose();
                        }
                    }

                    // Clears the velocity pane.
                    this.zedGraphControl2.GraphPane.CurveList.Clear();
                    this.zedGraphControl2.GraphPane.GraphObjList.Clear();

                    GraphPane pane21 = this.zedGraphControl2.GraphPane;
                    pane21.Title.Text = "";
                    pane21.XAxis.Title.Text = "Angle";
                    pane21.YAxis.Title.Text = "Velocity";
                    LineItem item76 = pane21.AddCurve("", list60, Color.Red);
                    LineItem item77 = pane21.AddCurve("", list61, Color.Blue);
                    item76.Line.Width = 3f;
                    item77.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane21.XAxis.ResetAutoScale(pane21, g);
                    pane21.YAxis.ResetAutoScale(pane21, g);
                    this.zedGraphControl2.Refresh();
                }
                // The acceleration replaces the velocity in Trajectory.
                profile7.PopulateAccelerationTrajectory();
                // The dwell is rebuilt at _initialValue for acceleration.
                profile8 = new DwellProfile(this._finalAngle, this._dwellAngle, this._initialValue, this._baseRadius, this._offset, this._rollerRadius);
                profile8.PopulateAccelerationTrajectory();
                if (profile7.Trajectory.Count > 0)
                {
                    // list62 takes the rise acceleration and list63 the dwell acceleration.
                    PointPairList list62 = new PointPairList();
                    IEnumerator enumerator36 = null;
                    try
                    {
                        enumerator36 = profile7.Trajectory.GetEnumerator();
                        while (enumerator36.MoveNext())
                        {
                            MAPoint2D sf = (MAPoint2D)enumerator36.Current;
                            list62.Add(sf.X, sf.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator36 is IDisposable)
                        {
                            (enumerator36 as IDisposable).Dispose();
                        }
                    }
                    PointPairList list63 = new PointPairList();
                    enumerator36 = null;
                    try
                    {
                        enumerator36 = profile8.Trajectory.GetEnumerator();
                        while (enumerator36.MoveNext())
                        {
                            MAPoint2D sg = (MAPoint2D)enumerator36.Current;
                            list63.Add(sg.X, sg.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator36 is IDisposable)
                        {
                            (enumerator36 as IDisposable).Dispose();
                        }
                    }

                    // Clears the acceleration pane.
                    this.zedGraphControl3.GraphPane.CurveList.Clear();
                    this.zedGraphControl3.GraphPane.GraphObjList.Clear();

                    GraphPane pane22 = this.zedGraphControl3.GraphPane;
                    pane22.Title.Text = "";
                    pane22.XAxis.Title.Text = "Angle";
                    pane22.YAxis.Title.Text = "Acceleration";
                    LineItem item78 = pane22.AddCurve("", list62, Color.Red);
                    LineItem item79 = pane22.AddCurve("", list63, Color.Blue);
                    item78.Line.Width = 3f;
                    item79.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane22.XAxis.ResetAutoScale(pane22, g);
                    pane22.YAxis.ResetAutoScale(pane22, g);
                    this.zedGraphControl3.Refresh();
                }

                // omega in radians per second. At 60 rpm it is about 6.283.
                double omega = ((2.0 * Math.PI) * this._rpm) / 60.0;
                // Cycloidal peak speed is 2 × height × omega divided by the angle in radians, the
                // same expression as for constant acceleration. With height 30, 60 rpm and 120
                // degrees it is 180.
                double maxVelocity = (((2.0 * this._finalValue) * omega) * 180.0) / (this._finalAngle * Math.PI);
                // Peak cycloidal acceleration is 2π × height × omega² divided by the squared angle
                // in radians. The single π in the numerator cancels one of the two in the
                // denominator. The same inputs give 2π × 30 × 39.48 / 4.386 ≈ 1696.
                double maxAcceleration = ((((2.0 * this._finalValue) * omega) * omega) * 180.0) * 180.0 * Math.PI / ((this._finalAngle * this._finalAngle) * Math.PI * Math.PI);
                // Replaces the previous summary text with the cycloidal ascent values.
                this.richTextBox2.Text = "For Ascent :\nMaximum Velocity = ";
                this.richTextBox2.Text += Convert.ToString(maxVelocity);
                this.richTextBox2.Text += "\nMaximum acceleration = ";
                this.richTextBox2.Text += Convert.ToString(maxAcceleration);
                // Knife-edge with zero offset for the cycloidal rise.
                if(this.radioButton9.Checked && Convert.ToDouble(this.txtOffset.Text) == 0)
                {
                    // The outline is filled last, once the motion panes no longer need Trajectory.
                    profile7.PopulateCamProfileKnifeEdgeZeroOffset();
                    // profile8 is rebuilt at full height for the outline.
                    profile8 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile8.PopulateCamProfileKnifeEdgeZeroOffset();
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane23 = this.zedGraphControl4.GraphPane;
                    PointPairList list64 = new PointPairList();
                    PointPairList list65;
                    BaseCircle circle20;
                    PointPairList list66;
                    LineItem item80;
                    LineItem item81;
                    LineItem item82;
                    IEnumerator enumerator37 = null;
                    
                    // Each outline point is added to the red list64 and also gets a black ray from
                    // the origin.
                    foreach(MAPoint2D sh in profile7.Trajectory)
                        {
                            PointPairList list10 = new PointPairList();
                            list64.Add(sh.X, sh.Y);
                            list10.Add(0, 0);
                            list10.Add(sh.X, sh.Y);
                            LineItem item84 = pane23.AddCurve("", list10, Color.Black);
                        }
                    // list65 holds the dwell outline.
                    list65 = new PointPairList();
                    enumerator37 = null;
                    try
                    {
                        enumerator37 = profile8.Trajectory.GetEnumerator();
                        while (enumerator37.MoveNext())
                        {
                            MAPoint2D si = (MAPoint2D)enumerator37.Current;
                            list65.Add(si.X, si.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator37 is IDisposable)
                        {
                            (enumerator37 as IDisposable).Dispose();
                        }
                    }
                    // The base circle of radius _baseRadius.
                    circle20 = new BaseCircle(this._baseRadius);
                    circle20.PopulateBaseCircle();
                    list66 = new PointPairList();
                    enumerator37 = null;
                    try
                    {
                        enumerator37 = circle20.Trajectory.GetEnumerator();
                        while (enumerator37.MoveNext())
                        {
                            MAPoint2D sj = (MAPoint2D)enumerator37.Current;
                            list66.Add(sj.X, sj.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator37 is IDisposable)
                        {
                            (enumerator37 as IDisposable).Dispose();
                        }
                    }
                    // The circle, the rise outline and the dwell outline are drawn as bare lines.
                    item80 = pane23.AddCurve("", list66, Color.Black, SymbolType.None);
                    item81 = pane23.AddCurve("", list64, Color.Red, SymbolType.None);
                    item82 = pane23.AddCurve("", list65, Color.Blue, SymbolType.None);
                    Graphics g = base.CreateGraphics();
                    pane23.XAxis.ResetAutoScale(pane23, g);
                    pane23.YAxis.ResetAutoScale(pane23, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton9.Checked)
                {
                    // Fills Trajectory and Trajectory3 of profile7.
                    profile7.PopulateCamProfileKnifeEdgeOffset();
                    profile8 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile8.PopulateCamProfileKnifeEdgeOffset();
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane24 = this.zedGraphControl4.GraphPane;
                    PointPairList list67 = new PointPairList();

                    // d walks through Trajectory in step with Trajectory3.
                    int d = 0;

                    IEnumerator enumerator38 = null;

                    foreach (MAPoint2D sk in profile7.Trajectory)
                    {
                        list67.Add(sk.X, sk.Y);
                    }
                    // Each segment joins a Trajectory3 point to the Trajectory point at the same
                    // index. ElementAt throws if Trajectory is shorter.
                    foreach (MAPoint2D sm in profile7.Trajectory3)
                    {
                        PointPairList list68 = new PointPairList();
                        list68.Add(sm.X, sm.Y);
                        list68.Add(profile7.Trajectory.ElementAt(d).X, profile7.Trajectory.ElementAt(d).Y);
                        LineItem item87 = pane24.AddCurve("", list68, Color.Black);
                        d++;
                    }


                    // dwellList takes the dwell outline.
                    PointPairList dwellList = new PointPairList();
                    enumerator38 = null;
                    try
                    {
                        enumerator38 = profile8.Trajectory.GetEnumerator();
                        while (enumerator38.MoveNext())
                        {
                            MAPoint2D sn = (MAPoint2D)enumerator38.Current;
                            dwellList.Add(sn.X, sn.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator38 is IDisposable)
                        {
                            (enumerator38 as IDisposable).Dispose();
                        }
                    }
                    LineItem item90 = pane24.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                    // The base circle.
                    BaseCircle circle21 = new BaseCircle(this._baseRadius);
                    circle21.PopulateBaseCircle();
                    PointPairList list69 = new PointPairList();
                    IEnumerator enumerator39 = null;
                    try
                    {
                        enumerator39 = circle21.Trajectory.GetEnumerator();
                        while (enumerator39.MoveNext())
                        {
                            MAPoint2D so = (MAPoint2D)enumerator39.Current;
                            list69.Add(so.X, so.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator39 is IDisposable)
                        {
                            (enumerator39 as IDisposable).Dispose();
                        }
                    }
                    LineItem item88 = pane24.AddCurve("", list69, Color.Black, SymbolType.None);
                    // The offset circle of radius _offset.
                    BaseCircle circle22 = new BaseCircle(this._offset);
                    circle22.PopulateBaseCircle();
                    PointPairList list70 = new PointPairList();
                    IEnumerator enumerator40 = null;
                    try
                    {
                        enumerator40 = circle22.Trajectory.GetEnumerator();
                        while (enumerator40.MoveNext())
                        {
                            MAPoint2D sp = (MAPoint2D)enumerator40.Current;
                            list70.Add(sp.X, sp.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator40 is IDisposable)
                        {
                            (enumerator40 as IDisposable).Dispose();
                        }
                    }
                    LineItem item89 = pane24.AddCurve("", list70, Color.Black, SymbolType.None);

                    // The red rise outline is added after the circles.
                    LineItem item86 = pane24.AddCurve("", list67, Color.Red, SymbolType.None);

                    Graphics g = base.CreateGraphics();
                    pane24.XAxis.ResetAutoScale(pane24, g);
                    pane24.YAxis.ResetAutoScale(pane24, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton10.Checked && Convert.ToDouble(this.txtOffset.Text) == 0)
                {
                    // Fills Trajectory and Trajectory2.
                    profile7.PopulateCamProfileRoller();
                    profile8 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile8.PopulateCamProfileRoller();
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane25 = this.zedGraphControl4.GraphPane;
                    // list71 takes the rise's Trajectory in red.
                    PointPairList list71 = new PointPairList();
                    IEnumerator enumerator41 = null;
                    try
                    {
                        enumerator41 = profile7.Trajectory.GetEnumerator();
                        while (enumerator41.MoveNext())
                        {
                            MAPoint2D sq = (MAPoint2D)enumerator41.Current;
                            list71.Add(sq.X, sq.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator41 is IDisposable)
                        {
                            (enumerator41 as IDisposable).Dispose();
                        }
                    }
                    // list72 takes the dwell's Trajectory in blue.
                    PointPairList list72 = new PointPairList();
                    enumerator41 = null;
                    try
                    {
                        enumerator41 = profile8.Trajectory.GetEnumerator();
                        while (enumerator41.MoveNext())
                        {
                            MAPoint2D sr = (MAPoint2D)enumerator41.Current;
                            list72.Add(sr.X, sr.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator41 is IDisposable)
                        {
                            (enumerator41 as IDisposable).Dispose();
                        }
                    }
                    // The circle radius is base plus roller.
                    BaseCircle circle23 = new BaseCircle(this._baseRadius + this._rollerRadius);
                    circle23.PopulateBaseCircle();
                    PointPairList list73 = new PointPairList();
                    IEnumerator enumerator42 = null;
                    try
                    {
                        enumerator42 = circle23.Trajectory.GetEnumerator();
                        while (enumerator42.MoveNext())
                        {
                            MAPoint2D ss = (MAPoint2D)enumerator42.Current;
                            list73.Add(ss.X, ss.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator42 is IDisposable)
                        {
                            (enumerator42 as IDisposable).Dispose();
                        }
                    }
                    // list74 joins the Trajectory2 points of the rise and the dwell, and rays are
                    // drawn only for the rise's points.
                    PointPairList list74 = new PointPairList();
                    enumerator42 = null;
                    try
                    {
                        enumerator42 = profile7.Trajectory2.GetEnumerator();
                        while (enumerator42.MoveNext())
                        {
                            MAPoint2D st = (MAPoint2D)enumerator42.Current;
                            list74.Add(st.X, st.Y);

                            PointPairList list75 = new PointPairList();
                            list75.Add(0, 0);
                            list75.Add(st.X, st.Y);
                            LineItem item92 = pane25.AddCurve("", list75, Color.Black);
                        }
                    }
                    finally
                    {
                        if (enumerator42 is IDisposable)
                        {
                            (enumerator42 as IDisposable).Dispose();
                        }
                    }
                    // The dwell's Trajectory2 points are appended to list74 without rays.
                    enumerator42 = null;
                    try
                    {
                        enumerator42 = profile8.Trajectory2.GetEnumerator();
                        while (enumerator42.MoveNext())
                        {
                            MAPoint2D su = (MAPoint2D)enumerator42.Current;
                            list74.Add(su.X, su.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator42 is IDisposable)
                        {
                            (enumerator42 as IDisposable).Dispose();
                        }
                    }
                    // The circle and joined curve go in before the red and blue curves.
                    LineItem item83 = pane25.AddCurve("", list73, Color.Black, SymbolType.None);
                    LineItem item85 = pane25.AddCurve("", list74, Color.Black, SymbolType.None);
                    LineItem item91 = pane25.AddCurve("", list71, Color.Red);
                    LineItem item93 = pane25.AddCurve("", list72, Color.Blue, SymbolType.None);

                    Graphics g = base.CreateGraphics();
                    pane25.XAxis.ResetAutoScale(pane25, g);
                    pane25.YAxis.ResetAutoScale(pane25, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton10.Checked)
                {
                    // Fills Trajectory, Trajectory2 and Trajectory3 of profile7.
                    profile7.PopulateCamProfileRollerOffset();
                    profile8 = new DwellProfile(this._finalAngle, this._dwellAngle, this._finalValue, this._baseRadius, this._offset, this._rollerRadius);
                    profile8.PopulateCamProfileRollerOffset();
                    this.zedGraphControl4.GraphPane.CurveList.Clear();
                    this.zedGraphControl4.GraphPane.GraphObjList.Clear();
                    GraphPane pane26 = this.zedGraphControl4.GraphPane;
                    // The base-plus-roller circle.
                    BaseCircle circle24 = new BaseCircle(this._rollerRadius + this._baseRadius);
                    circle24.PopulateBaseCircle();
                    PointPairList list76 = new PointPairList();
                    IEnumerator enumerator43 = null;
                    try
                    {
                        enumerator43 = circle24.Trajectory.GetEnumerator();
                        while (enumerator43.MoveNext())
                        {
                            MAPoint2D sv = (MAPoint2D)enumerator43.Current;
                            list76.Add(sv.X, sv.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator43 is IDisposable)
                        {
                            (enumerator43 as IDisposable).Dispose();
                        }
                    }
                    LineItem item94 = pane26.AddCurve("", list76, Color.Black, SymbolType.None);
                    // The offset circle.
                    BaseCircle circle25 = new BaseCircle(this._offset);
                    circle25.PopulateBaseCircle();
                    list76 = new PointPairList();
                    enumerator43 = null;
                    try
                    {
                        enumerator43 = circle25.Trajectory.GetEnumerator();
                        while (enumerator43.MoveNext())
                        {
                            MAPoint2D sw = (MAPoint2D)enumerator43.Current;
                            list76.Add(sw.X, sw.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator43 is IDisposable)
                        {
                            (enumerator43 as IDisposable).Dispose();
                        }
                    }
                    LineItem item95 = pane26.AddCurve("", list76, Color.Black, SymbolType.None);

                    // Trajectory of the rise and of the dwell are joined into one black curve.
                    list76 = new PointPairList();
                    enumerator43 = null;
                    try
                    {
                        enumerator43 = profile7.Trajectory.GetEnumerator();
                        while (enumerator43.MoveNext())
                        {
                            MAPoint2D sx = (MAPoint2D)enumerator43.Current;
                            list76.Add(sx.X, sx.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator43 is IDisposable)
                        {
                            (enumerator43 as IDisposable).Dispose();
                        }
                    }
                    enumerator43 = null;
                    try
                    {
                        enumerator43 = profile8.Trajectory.GetEnumerator();
                        while (enumerator43.MoveNext())
                        {
                            MAPoint2D sy = (MAPoint2D)enumerator43.Current;
                            list76.Add(sy.X, sy.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator43 is IDisposable)
                        {
                            (enumerator43 as IDisposable).Dispose();
                        }
                    }
                    LineItem item96 = pane26.AddCurve("", list76, Color.Black, SymbolType.None);
                    // list77 takes the rise's Trajectory2 for the red curve.
                    PointPairList list77 = new PointPairList();
                    enumerator43 = null;
                    try
                    {
                        enumerator43 = profile7.Trajectory2.GetEnumerator();
                        while (enumerator43.MoveNext())
                        {
                            MAPoint2D sz = (MAPoint2D)enumerator43.Current;
                            list77.Add(sz.X, sz.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator43 is IDisposable)
                        {
                            (enumerator43 as IDisposable).Dispose();
                        }
                    }
                    LineItem item97 = pane26.AddCurve("", list77, Color.Red);
                    // index pairs Trajectory3 with Trajectory.
                    int index = 0;
                    PointPairList list78;
                    IEnumerator enumerator44 = null;
                    try
                    {
                        enumerator44 = profile7.Trajectory3.GetEnumerator();
                        while (enumerator44.MoveNext())
                        {
                            MAPoint2D ta = (MAPoint2D)enumerator44.Current;
                            list78 = new PointPairList();
                            list78.Add(ta.X, ta.Y);
                            // ElementAt throws ArgumentOutOfRangeException if Trajectory has fewer
                            // points than Trajectory3.
                            list78.Add(profile7.Trajectory.ElementAt(index).X, profile7.Trajectory.ElementAt(index).Y);
                            LineItem item98 = pane26.AddCurve("", list78, Color.Black, SymbolType.None);
                            index++;
                        }
                    }
                    finally
                    {
                        if (enumerator44 is IDisposable)
                        {
                            (enumerator44 as IDisposable).Dispose();
                        }
                    }

                    
                    // list78 is reused for the dwell's Trajectory2.
                    list78 = new PointPairList();
                    enumerator44 = null;
                    try
                    {
                        enumerator44 = profile8.Trajectory2.GetEnumerator();
                        while (enumerator44.MoveNext())
                        {
                            MAPoint2D tb = (MAPoint2D)enumerator44.Current;
                            list78.Add(tb.X, tb.Y);
                        }
                    }
                    finally
                    {
                        if (enumerator44 is IDisposable)
                        {
                            (enumerator44 as IDisposable).Dispose();
                        }
                    }
                    // The dwell's Trajectory2 is drawn in blue.
                    LineItem item99 = pane26.AddCurve("", list78, Color.Blue, SymbolType.None);
                    Graphics g = base.CreateGraphics();
                    pane26.XAxis.ResetAutoScale(pane26, g);
                    pane26.YAxis.ResetAutoScale(pane26, g);
                    this.zedGraphControl4.Refresh();
                }
            }
            // This is a new if rather than an else-if, so the descent choice is checked after
            // whichever ascent branch ran. Its curves and text are added to what the ascent left
            // behind.
            if (this.radioButton5.Checked)
            {
                // The fields are parsed again. They hold the same values the ascent branch just
                // read, unless no ascent option was checked.
                this._finalAngle = Convert.ToDouble(this.txtAscentAngle.Text);
                this._dwellAngle = Convert.ToDouble(this.txtDwellAngle.Text);
                this._descentAngle = Convert.ToDouble(this.txtDescentAngle.Text);
                this._finalValue = Convert.ToDouble(this.txtHeight.Text);
                this._baseRadius = Convert.ToDouble(this.txtBaseCircleRadius.Text);
                this._offset = Convert.ToDouble(this.txtOffset.Text);
                this._rollerRadius = Convert.ToDouble(this.txtRollerRadius.Text);
                // The descent uses the same class and arguments as the ascent. The descent curves
                // come from the methods ending in 2.
                ConstantVelocityProfile profile9 = new ConstantVelocityProfile(this._initialAngle, this._finalAngle, this._initialValue, this._finalValue, this._noOfDivisions, this._rpm, this._dwellAngle, this._descentAngle, this._baseRadius, this._offset, this._rollerRadius);
                // PopulateDisplacementTrajectory2 fills Trajectory with the descent displacement.
                profile9.PopulateDisplacementTrajectory2();
                // The return dwell starts where the descent ends and covers the rest of the turn.
                // With ascent 120, dwell 60 and descent 90 it starts at 270 and spans 90 degrees,
                // at height _initialValue.
                DwellProfile profile10 = new DwellProfile(this._finalAngle + this._dwellAngle + this._descentAngle, 360.0 - this._finalAngle - this._dwellAngle - this._descentAngle, this._initialValue, this._baseRadius, this._offset, this._rollerRadius);
                // profile10 is built once and then refilled for each plot. It is not rebuilt the
                // way the ascent-side dwell is.
                profile10.PopulateDisplacementTrajectory();
                // No Clear call here, so the descent and return-dwell curves are added to the
                // displacement pane next to the ascent curves drawn above.
                if (profile9.Trajectory.Count > 0)
                {
                    // descentList takes the descent displacement and dwellList the return dwell.
                    PointPairList descentList = new PointPairList();
                    foreach (MAPoint2D point in profile9.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile10.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    // The titles are not set again here. The pane keeps the ones the ascent branch
                    // gave it.
                    GraphPane pane = this.zedGraphControl1.GraphPane;
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue);
                    descentItem.Line.Width = 3f;
                    dwellItem.Line.Width = 3f;
                    // The rescale covers the ascent and descent curves together.
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl1.Refresh();
                }
                // The descent velocity replaces the displacement in Trajectory.
                profile9.PopulateVelocityTrajectory2();
                // The return dwell is already at _initialValue, so it is refilled with velocity
                // without being rebuilt.
                profile10.PopulateVelocityTrajectory();
                // Guards the velocity additions with profile9's count.
                if (profile9.Trajectory.Count > 0)
                {
                    PointPairList descentList = new PointPairList();
                    foreach (MAPoint2D point in profile9.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile10.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    // The velocity pane is not cleared, so the descent velocity joins the ascent
                    // velocity.
                    GraphPane pane = this.zedGraphControl2.GraphPane;
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue);
                    descentItem.Line.Width = 3f;
                    dwellItem.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl2.Refresh();
                }
                // The descent acceleration replaces the velocity in Trajectory.
                profile9.PopulateAccelerationTrajectory2();
                profile10.PopulateAccelerationTrajectory();
                if (profile9.Trajectory.Count > 0)
                {
                    PointPairList descentList = new PointPairList();
                    foreach (MAPoint2D point in profile9.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile10.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    // The acceleration pane also keeps the ascent curves.
                    GraphPane pane = this.zedGraphControl3.GraphPane;
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue);
                    descentItem.Line.Width = 3f;
                    dwellItem.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl3.Refresh();
                }
                // omega in radians per second.
                double omega = ((2.0 * Math.PI) * this._rpm) / 60.0;
                // Constant descent speed is height × omega divided by the descent angle in
                // radians. With height 30, 60 rpm and 90 degrees: 30 × 6.283 × 180 / (90 × π) =
                // 120.
                double velocity = ((this._finalValue * omega) * 180.0) / (this._descentAngle * Math.PI);
                // += appends the descent summary after the ascent summary, with a blank line
                // between them.
                this.richTextBox2.Text += "\n\nFor Descent :\nVelocity is Constant. Velocity = ";
                this.richTextBox2.Text += Convert.ToString(velocity);
                this.richTextBox2.Text += "\nAcceleration is zero during the fall of follower, and is infinite at the beginning and end of motion.";
                // Knife-edge with zero offset for the constant-velocity descent.
                if (this.radioButton9.Checked && (this._offset == 0.0))
                {
                    // PopulateCamProfileKnifeEdgeZeroOffset2 refills Trajectory with the descent
                    // outline.
                    profile9.PopulateCamProfileKnifeEdgeZeroOffset2();
                    // The return dwell uses the same outline method as the dwell after the rise.
                    profile10.PopulateCamProfileKnifeEdgeZeroOffset();
                    // The descent outline is drawn only when the descent profile produced points.
                    if (profile9.Trajectory.Count > 0)
                    {
                        // The outline pane is not cleared, so the descent outline is drawn onto
                        // the ascent outline.
                        GraphPane pane = this.zedGraphControl4.GraphPane;
                        PointPairList descentList = new PointPairList();
                        // Each descent outline point goes into the red curve and gets its own
                        // black ray from (0, 0).
                        foreach (MAPoint2D point in profile9.Trajectory)
                        {
                            descentList.Add(point.X, point.Y);
                            PointPairList lineList = new PointPairList();
                            lineList.Add(0, 0);
                            lineList.Add(point.X, point.Y);
                            LineItem lineItem = pane.AddCurve("", lineList, Color.Black);
                        }
                        PointPairList dwellList = new PointPairList();
                        foreach (MAPoint2D point in profile10.Trajectory)
                        {
                            dwellList.Add(point.X, point.Y);
                        }
                        // The red descent and blue return-dwell outlines are drawn without
                        // markers.
                        LineItem descentItem = pane.AddCurve("", descentList, Color.Red, SymbolType.None);
                        LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                        Graphics g = base.CreateGraphics();
                        pane.XAxis.ResetAutoScale(pane, g);
                        pane.YAxis.ResetAutoScale(pane, g);
                        this.zedGraphControl4.Refresh();
                    }
                }
                else if (this.radioButton9.Checked)
                {
                    // Knife-edge with an offset for the descent. It fills Trajectory and
                    // Trajectory3.
                    profile9.PopulateCamProfileKnifeEdgeOffset2();
                    profile10.PopulateCamProfileKnifeEdgeOffset();
                    GraphPane pane = this.zedGraphControl4.GraphPane;
                    PointPairList descentList = new PointPairList();
                    // index pairs each Trajectory3 point with the Trajectory point at the same
                    // position.
                    int index = 0;
                    foreach (MAPoint2D point in profile9.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    // The red descent outline is added before the connecting lines.
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red, SymbolType.None);
                    foreach (MAPoint2D point in profile9.Trajectory3)
                    {
                        PointPairList lineList = new PointPairList();
                        lineList.Add(point.X, point.Y);
                        // ElementAt throws if Trajectory is shorter than Trajectory3.
                        lineList.Add(profile9.Trajectory.ElementAt(index).X, profile9.Trajectory.ElementAt(index).Y);
                        LineItem lineItem = pane.AddCurve("", lineList, Color.Black);
                        index++;
                    }
                    // The return dwell's outline is drawn blue.
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile10.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton10.Checked && (this._offset == 0.0))
                {
                    // Roller with zero offset for the descent. It fills Trajectory and
                    // Trajectory2.
                    profile9.PopulateCamProfileRoller2();
                    profile10.PopulateCamProfileRoller();
                    // Skips drawing when the descent profile produced no points.
                    if (profile9.Trajectory.Count > 0)
                    {
                        GraphPane pane = this.zedGraphControl4.GraphPane;
                        PointPairList descentList = new PointPairList();
                        foreach (MAPoint2D point in profile9.Trajectory)
                        {
                            descentList.Add(point.X, point.Y);
                        }
                        PointPairList dwellList = new PointPairList();
                        foreach (MAPoint2D point in profile10.Trajectory)
                        {
                            dwellList.Add(point.X, point.Y);
                        }
                        // rollerList joins the Trajectory2 points of the descent and then of the
                        // return dwell.
                        PointPairList rollerList = new PointPairList();
                        // Rays from the origin are drawn only for the descent's Trajectory2
                        // points.
                        foreach (MAPoint2D point in profile9.Trajectory2)
                        {
                            rollerList.Add(point.X, point.Y);
                            PointPairList lineList = new PointPairList();
                            lineList.Add(0, 0);
                            lineList.Add(point.X, point.Y);
                            LineItem lineItem = pane.AddCurve("", lineList, Color.Black);
                        }
                        foreach (MAPoint2D point in profile10.Trajectory2)
                        {
                            rollerList.Add(point.X, point.Y);
                        }
                        // The red curve keeps its default markers, and the blue and black curves
                        // have none.
                        LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                        LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                        LineItem rollerItem = pane.AddCurve("", rollerList, Color.Black, SymbolType.None);
                        Graphics g = base.CreateGraphics();
                        pane.XAxis.ResetAutoScale(pane, g);
                        pane.YAxis.ResetAutoScale(pane, g);
                        this.zedGraphControl4.Refresh();
                    }
                }
                else if (this.radioButton10.Checked)
                {
                    // Roller with an offset for the descent. It fills all three trajectories.
                    profile9.PopulateCamProfileRollerOffset2();
                    profile10.PopulateCamProfileRollerOffset();
                    GraphPane pane = this.zedGraphControl4.GraphPane;
                    // pitchList joins Trajectory of the descent and of the return dwell into one
                    // black curve.
                    PointPairList pitchList = new PointPairList();
                    foreach (MAPoint2D point in profile9.Trajectory)
                    {
                        pitchList.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in profile10.Trajectory)
                    {
                        pitchList.Add(point.X, point.Y);
                    }
                    LineItem pitchItem = pane.AddCurve("", pitchList, Color.Black, SymbolType.None);
                    PointPairList descentList = new PointPairList();
                    // The descent's Trajectory2 becomes the red curve.
                    foreach (MAPoint2D point in profile9.Trajectory2)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    // index pairs Trajectory3 with Trajectory, and ElementAt throws if Trajectory
                    // is shorter.
                    int index = 0;
                    foreach (MAPoint2D point in profile9.Trajectory3)
                    {
                        PointPairList lineList = new PointPairList();
                        lineList.Add(point.X, point.Y);
                        lineList.Add(profile9.Trajectory.ElementAt(index).X, profile9.Trajectory.ElementAt(index).Y);
                        LineItem lineItem = pane.AddCurve("", lineList, Color.Black, SymbolType.None);
                        index++;
                    }
                    // The return dwell's Trajectory2 is drawn blue.
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile10.Trajectory2)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl4.Refresh();
                }
            }
            else if (this.radioButton6.Checked)
            {
                this._finalAngle = Convert.ToDouble(this.txtAscentAngle.Text);
                this._dwellAngle = Convert.ToDouble(this.txtDwellAngle.Text);
                this._descentAngle = Convert.ToDouble(this.txtDescentAngle.Text);
                this._finalValue = Convert.ToDouble(this.txtHeight.Text);
                this._baseRadius = Convert.ToDouble(this.txtBaseCircleRadius.Text);
                this._offset = Convert.ToDouble(this.txtOffset.Text);
                this._rollerRadius = Convert.ToDouble(this.txtRollerRadius.Text);
                // The SHMProfile for the descent gets the same arguments as the ascent.
                SHMProfile profile11 = new SHMProfile(this._initialAngle, this._finalAngle, this._initialValue, this._finalValue, this._noOfDivisions, this._rpm, this._dwellAngle, this._descentAngle, this._baseRadius, this._offset, this._rollerRadius);
                // Fills Trajectory with the SHM descent displacement.
                profile11.PopulateDisplacementTrajectory2();
                // The return dwell starts at ascent + dwell + descent and spans the rest of 360,
                // at _initialValue.
                DwellProfile profile12 = new DwellProfile(this._finalAngle + this._dwellAngle + this._descentAngle, 360.0 - this._finalAngle - this._dwellAngle - this._descentAngle, this._initialValue, this._baseRadius, this._offset, this._rollerRadius);
                profile12.PopulateDisplacementTrajectory();
                // The displacement curves are added without clearing, next to the ascent curves.
                if (profile11.Trajectory.Count > 0)
                {
                    PointPairList descentList = new PointPairList();
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile11.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in profile12.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    // The titles and the earlier curves on zedGraphControl1 stay in place.
                    GraphPane pane = this.zedGraphControl1.GraphPane;
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue);
                    descentItem.Line.Width = 3f;
                    dwellItem.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl1.Refresh();
                }
                // The SHM descent velocity refills Trajectory.
                profile11.PopulateVelocityTrajectory2();
                // The return dwell velocity is filled on the same object.
                profile12.PopulateVelocityTrajectory();
                if (profile11.Trajectory.Count > 0)
                {
                    PointPairList descentList = new PointPairList();
                    foreach (MAPoint2D point in profile11.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile12.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    // The descent velocity is added to the ascent velocity pane.
                    GraphPane pane = this.zedGraphControl2.GraphPane;
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue);
                    descentItem.Line.Width = 3f;
                    dwellItem.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl2.Refresh();
                }
                // The SHM descent acceleration refills Trajectory.
                profile11.PopulateAccelerationTrajectory2();
                profile12.PopulateAccelerationTrajectory();
                if (profile11.Trajectory.Count > 0)
                {
                    PointPairList descentList = new PointPairList();
                    foreach (MAPoint2D point in profile11.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile12.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    // The descent acceleration is added to the ascent acceleration pane.
                    GraphPane pane = this.zedGraphControl3.GraphPane;
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue);
                    descentItem.Line.Width = 3f;
                    dwellItem.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl3.Refresh();
                }
                // omega in radians per second.
                double omega = ((2.0 * Math.PI) * this._rpm) / 60.0;
                // The lowest SHM descent speed is the negative of 90 × height × omega divided by
                // the descent angle. With height 30, 60 rpm and 90 degrees: −90 × 30 × 6.283 / 90
                // ≈ −188.5.
                double minVelocity = ((((-0.5 * this._finalValue) * omega) * 180.0) * Math.PI) / (this._descentAngle * Math.PI);
                // Appended after the ascent text.
                this.richTextBox2.Text += "\n\nFor Descent :\nVelocity is minimum when the follower is at the midway of descent. Minimum Velocity = ";
                this.richTextBox2.Text += Convert.ToString(minVelocity);
                // 0.5 × height × (180 × omega / descent angle)². The same inputs give 15 × 12.566²
                // ≈ 2369.
                double maxAcceleration = (0.5 * this._finalValue) * Math.Pow((omega * 180.0) / this._descentAngle, 2.0);
                this.richTextBox2.Text += "\nMaximum Acceleration = ";
                this.richTextBox2.Text += Convert.ToString(maxAcceleration);
                // Knife-edge with zero offset for the SHM descent.
                if (this.radioButton9.Checked && (this._offset == 0.0))
                {
                    profile11.PopulateCamProfileKnifeEdgeZeroOffset2();
                    profile12.PopulateCamProfileKnifeEdgeZeroOffset();
                    // The outline is drawn only if the descent profile has points.
                    if (profile11.Trajectory.Count > 0)
                    {
                        GraphPane pane = this.zedGraphControl4.GraphPane;
                        PointPairList lineList = new PointPairList();
                        PointPairList descentList = new PointPairList();
                        // Each descent outline point is added to the red curve and to lineList,
                        // and a black curve is drawn from lineList.
                        foreach (MAPoint2D point in profile11.Trajectory)
                        {
                            descentList.Add(point.X, point.Y);
                            lineList.Add(0, 0);
                            lineList.Add(point.X, point.Y);
                            LineItem lineItem = pane.AddCurve("", lineList, Color.Black);
                        }
                        PointPairList dwellList = new PointPairList();
                        foreach (MAPoint2D point in profile12.Trajectory)
                        {
                            dwellList.Add(point.X, point.Y);
                        }
                        // The descent and return-dwell outlines are drawn without markers.
                        LineItem descentItem = pane.AddCurve("", descentList, Color.Red, SymbolType.None);
                        LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                        Graphics g = base.CreateGraphics();
                        pane.XAxis.ResetAutoScale(pane, g);
                        pane.YAxis.ResetAutoScale(pane, g);
                        this.zedGraphControl4.Refresh();
                    }
                }
                else if (this.radioButton9.Checked)
                {
                    // Knife-edge with an offset for the SHM descent.
                    profile11.PopulateCamProfileKnifeEdgeOffset2();
                    profile12.PopulateCamProfileKnifeEdgeOffset();
                    GraphPane pane = this.zedGraphControl4.GraphPane;
                    PointPairList descentList = new PointPairList();
                    // index steps through Trajectory in step with Trajectory3.
                    int index = 0;
                    foreach (MAPoint2D point in profile11.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red, SymbolType.None);
                    foreach (MAPoint2D point in profile11.Trajectory3)
                    {
                        PointPairList lineList = new PointPairList();
                        lineList.Add(point.X, point.Y);
                        // ElementAt throws if Trajectory has fewer points than Trajectory3.
                        lineList.Add(profile11.Trajectory.ElementAt(index).X, profile11.Trajectory.ElementAt(index).Y);
                        LineItem lineItem = pane.AddCurve("", lineList, Color.Black);
                        index++;
                    }
                    // The return dwell's outline is drawn blue.
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile12.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton10.Checked && (this._offset == 0.0))
                {
                    // Roller with zero offset for the SHM descent.
                    profile11.PopulateCamProfileRoller2();
                    profile12.PopulateCamProfileRoller();
                    if (profile11.Trajectory.Count > 0)
                    {
                        GraphPane pane = this.zedGraphControl4.GraphPane;
                        PointPairList descentList = new PointPairList();
                        foreach (MAPoint2D point in profile11.Trajectory)
                        {
                            descentList.Add(point.X, point.Y);
                        }
                        PointPairList dwellList = new PointPairList();
                        foreach (MAPoint2D point in profile12.Trajectory)
                        {
                            dwellList.Add(point.X, point.Y);
                        }
                        // rollerList joins the Trajectory2 points of the descent and the return
                        // dwell. Only the descent's points get rays.
                        PointPairList rollerList = new PointPairList();
                        foreach (MAPoint2D point in profile11.Trajectory2)
                        {
                            rollerList.Add(point.X, point.Y);
                            PointPairList lineList = new PointPairList();
                            lineList.Add(0, 0);
                            lineList.Add(point.X, point.Y);
                            LineItem lineItem = pane.AddCurve("", lineList, Color.Black);
                        }
                        foreach (MAPoint2D point in profile12.Trajectory2)
                        {
                            rollerList.Add(point.X, point.Y);
                        }
                        // The red descent Trajectory carries markers, and the dwell and joined
                        // curves do not.
                        LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                        LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                        LineItem rollerItem = pane.AddCurve("", rollerList, Color.Black, SymbolType.None);
                        Graphics g = base.CreateGraphics();
                        pane.XAxis.ResetAutoScale(pane, g);
                        pane.YAxis.ResetAutoScale(pane, g);
                        this.zedGraphControl4.Refresh();
                    }
                }
                else if (this.radioButton10.Checked)
                {
                    // Roller with an offset for the SHM descent.
                    profile11.PopulateCamProfileRollerOffset2();
                    profile12.PopulateCamProfileRollerOffset();
                    GraphPane pane = this.zedGraphControl4.GraphPane;
                    // Trajectory of the descent and of the return dwell form one black curve.
                    PointPairList pitchList = new PointPairList();
                    foreach (MAPoint2D point in profile11.Trajectory)
                    {
                        pitchList.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in profile12.Trajectory)
                    {
                        pitchList.Add(point.X, point.Y);
                    }
                    LineItem pitchItem = pane.AddCurve("", pitchList, Color.Black, SymbolType.None);
                    PointPairList descentList = new PointPairList();
                    // The descent's Trajectory2 is drawn red.
                    foreach (MAPoint2D point in profile11.Trajectory2)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    // index pairs Trajectory3 with Trajectory.
                    int index = 0;
                    foreach (MAPoint2D point in profile11.Trajectory3)
                    {
                        PointPairList lineList = new PointPairList();
                        lineList.Add(point.X, point.Y);
                        lineList.Add(profile11.Trajectory.ElementAt(index).X, profile11.Trajectory.ElementAt(index).Y);
                        LineItem lineItem = pane.AddCurve("", lineList, Color.Black, SymbolType.None);
                        index++;
                    }
                    PointPairList dwellList = new PointPairList();
                    // The return dwell's Trajectory2 is drawn blue.
                    foreach (MAPoint2D point in profile12.Trajectory2)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl4.Refresh();
                }
            }
            else if (this.radioButton7.Checked)
            {
                this._finalAngle = Convert.ToDouble(this.txtAscentAngle.Text);
                this._dwellAngle = Convert.ToDouble(this.txtDwellAngle.Text);
                this._descentAngle = Convert.ToDouble(this.txtDescentAngle.Text);
                this._finalValue = Convert.ToDouble(this.txtHeight.Text);
                this._baseRadius = Convert.ToDouble(this.txtBaseCircleRadius.Text);
                this._offset = Convert.ToDouble(this.txtOffset.Text);
                this._rollerRadius = Convert.ToDouble(this.txtRollerRadius.Text);
                // Built with the same arguments as the ascent profile.
                ConstantAccelerationProfile profile13 = new ConstantAccelerationProfile(this._initialAngle, this._finalAngle, this._initialValue, this._finalValue, this._noOfDivisions, this._rpm, this._dwellAngle, this._descentAngle, this._baseRadius, this._offset, this._rollerRadius);
                // Fills Trajectory with the descent displacement.
                profile13.PopulateDisplacementTrajectory2();
                // Here the return dwell's height is the literal 0.0 rather than _initialValue. Its
                // start and span are worked out as in the other descent branches.
                DwellProfile profile14 = new DwellProfile(this._finalAngle + this._dwellAngle + this._descentAngle, 360.0 - this._finalAngle - this._dwellAngle - this._descentAngle, 0.0, this._baseRadius, this._offset, this._rollerRadius);
                profile14.PopulateDisplacementTrajectory();
                // The curves are added without clearing, next to the ascent curves.
                if (profile13.Trajectory.Count > 0)
                {
                    PointPairList descentList = new PointPairList();
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile13.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in profile14.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    GraphPane pane = this.zedGraphControl1.GraphPane;
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue);
                    descentItem.Line.Width = 3f;
                    dwellItem.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl1.Refresh();
                }
                // The descent velocity refills Trajectory.
                profile13.PopulateVelocityTrajectory2();
                profile14.PopulateVelocityTrajectory();
                // Added to the velocity pane next to the ascent curves.
                if (profile13.Trajectory.Count > 0)
                {
                    PointPairList descentList = new PointPairList();
                    foreach (MAPoint2D point in profile13.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile14.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    GraphPane pane = this.zedGraphControl2.GraphPane;
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue);
                    descentItem.Line.Width = 3f;
                    dwellItem.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl2.Refresh();
                }
                // The descent acceleration refills Trajectory.
                profile13.PopulateAccelerationTrajectory2();
                profile14.PopulateAccelerationTrajectory();
                if (profile13.Trajectory.Count > 0)
                {
                    PointPairList descentList = new PointPairList();
                    foreach (MAPoint2D point in profile13.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile14.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    GraphPane pane = this.zedGraphControl3.GraphPane;
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue);
                    descentItem.Line.Width = 3f;
                    dwellItem.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl3.Refresh();
                }
                // omega in radians per second.
                double omega = ((2.0 * Math.PI) * this._rpm) / 60.0;
                // −2 × height × omega divided by the descent angle in radians. With height 30, 60
                // rpm and 90 degrees: −2 × 30 × 6.283 / 1.571 = −240.
                double minVelocity = (((-2.0 * this._finalValue) * omega) * 180.0) / (this._descentAngle * Math.PI);
                // −4 × height × omega² divided by the squared descent angle in radians. The same
                // inputs give −4 × 30 × 39.48 / 2.467 ≈ −1920.
                double minAcceleration = (((((-4.0 * this._finalValue) * omega) * omega) * 180.0) * 180.0) / ((this._descentAngle * this._descentAngle) * Math.PI * Math.PI);
                // Appended after the ascent summary.
                this.richTextBox2.Text += "\n\nFor Descent :\nVelocity is Linear. Minimum Velocity = ";
                this.richTextBox2.Text += Convert.ToString(minVelocity);
                this.richTextBox2.Text += "\nDecceleration during first half. Acceleration during second half. Minimum acceleration = ";
                this.richTextBox2.Text += Convert.ToString(minAcceleration);
                // Knife-edge with zero offset for the constant-acceleration descent.
                if (this.radioButton9.Checked && (this._offset == 0.0))
                {
                    profile13.PopulateCamProfileKnifeEdgeZeroOffset2();
                    profile14.PopulateCamProfileKnifeEdgeZeroOffset();
                    // Draws nothing when the descent profile is empty.
                    if (profile13.Trajectory.Count > 0)
                    {
                        GraphPane pane = this.zedGraphControl4.GraphPane;
                        PointPairList lineList = new PointPairList();
                        PointPairList descentList = new PointPairList();
                        // Each descent outline point goes into the red curve, and a black curve is
                        // drawn from lineList on each pass.
                        foreach (MAPoint2D point in profile13.Trajectory)
                        {
                            descentList.Add(point.X, point.Y);
                            lineList.Add(0, 0);
                            lineList.Add(point.X, point.Y);
                            LineItem lineItem = pane.AddCurve("", lineList, Color.Black);
                        }
                        PointPairList dwellList = new PointPairList();
                        foreach (MAPoint2D point in profile14.Trajectory)
                        {
                            dwellList.Add(point.X, point.Y);
                        }
                        // The outlines are drawn without markers.
                        LineItem descentItem = pane.AddCurve("", descentList, Color.Red, SymbolType.None);
                        LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                        Graphics g = base.CreateGraphics();
                        pane.XAxis.ResetAutoScale(pane, g);
                        pane.YAxis.ResetAutoScale(pane, g);
                        this.zedGraphControl4.Refresh();
                    }
                }
                else if (this.radioButton9.Checked)
                {
                    // Knife-edge with an offset for the constant-acceleration descent.
                    profile13.PopulateCamProfileKnifeEdgeOffset2();
                    profile14.PopulateCamProfileKnifeEdgeOffset();
                    GraphPane pane = this.zedGraphControl4.GraphPane;
                    PointPairList descentList = new PointPairList();
                    // index pairs Trajectory3 with Trajectory.
                    int index = 0;
                    foreach (MAPoint2D point in profile13.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red, SymbolType.None);
                    foreach (MAPoint2D point in profile13.Trajectory3)
                    {
                        PointPairList lineList = new PointPairList();
                        lineList.Add(point.X, point.Y);
                        // ElementAt throws if Trajectory is shorter than Trajectory3.
                        lineList.Add(profile13.Trajectory.ElementAt(index).X, profile13.Trajectory.ElementAt(index).Y);
                        LineItem lineItem = pane.AddCurve("", lineList, Color.Black);
                        index++;
                    }
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile14.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton10.Checked && (this._offset == 0.0))
                {
                    // Roller with zero offset for the constant-acceleration descent.
                    profile13.PopulateCamProfileRoller2();
                    profile14.PopulateCamProfileRoller();
                    if (profile13.Trajectory.Count > 0)
                    {
                        GraphPane pane = this.zedGraphControl4.GraphPane;
                        PointPairList descentList = new PointPairList();
                        foreach (MAPoint2D point in profile13.Trajectory)
                        {
                            descentList.Add(point.X, point.Y);
                        }
                        PointPairList dwellList = new PointPairList();
                        foreach (MAPoint2D point in profile14.Trajectory)
                        {
                            dwellList.Add(point.X, point.Y);
                        }
                        // Joins the Trajectory2 points of the descent and the return dwell. Rays
                        // are drawn only for the descent's points.
                        PointPairList rollerList = new PointPairList();
                        foreach (MAPoint2D point in profile13.Trajectory2)
                        {
                            rollerList.Add(point.X, point.Y);
                            PointPairList lineList = new PointPairList();
                            lineList.Add(0, 0);
                            lineList.Add(point.X, point.Y);
                            LineItem lineItem = pane.AddCurve("", lineList, Color.Black);
                        }
                        foreach (MAPoint2D point in profile14.Trajectory2)
                        {
                            rollerList.Add(point.X, point.Y);
                        }
                        // The red descent curve keeps its markers.
                        LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                        LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                        LineItem rollerItem = pane.AddCurve("", rollerList, Color.Black, SymbolType.None);
                        Graphics g = base.CreateGraphics();
                        pane.XAxis.ResetAutoScale(pane, g);
                        pane.YAxis.ResetAutoScale(pane, g);
                        this.zedGraphControl4.Refresh();
                    }
                }
                else if (this.radioButton10.Checked)
                {
                    // Roller with an offset for the constant-acceleration descent.
                    profile13.PopulateCamProfileRollerOffset2();
                    profile14.PopulateCamProfileRollerOffset();
                    GraphPane pane = this.zedGraphControl4.GraphPane;
                    // Trajectory of the descent and of the return dwell form one black curve.
                    PointPairList pitchList = new PointPairList();
                    foreach (MAPoint2D point in profile13.Trajectory)
                    {
                        pitchList.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in profile14.Trajectory)
                    {
                        pitchList.Add(point.X, point.Y);
                    }
                    LineItem pitchItem = pane.AddCurve("", pitchList, Color.Black, SymbolType.None);
                    PointPairList descentList = new PointPairList();
                    // The descent's Trajectory2 is drawn red.
                    foreach (MAPoint2D point in profile13.Trajectory2)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    // index pairs Trajectory3 with Trajectory.
                    int index = 0;
                    foreach (MAPoint2D point in profile13.Trajectory3)
                    {
                        PointPairList lineList = new PointPairList();
                        lineList.Add(point.X, point.Y);
                        lineList.Add(profile13.Trajectory.ElementAt(index).X, profile13.Trajectory.ElementAt(index).Y);
                        LineItem lineItem = pane.AddCurve("", lineList, Color.Black, SymbolType.None);
                        index++;
                    }
                    PointPairList dwellList = new PointPairList();
                    // The return dwell's Trajectory2 is drawn blue.
                    foreach (MAPoint2D point in profile14.Trajectory2)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl4.Refresh();
                }
            }
            else if (this.radioButton8.Checked)
            {
                this._finalAngle = Convert.ToDouble(this.txtAscentAngle.Text);
                this._dwellAngle = Convert.ToDouble(this.txtDwellAngle.Text);
                this._descentAngle = Convert.ToDouble(this.txtDescentAngle.Text);
                this._finalValue = Convert.ToDouble(this.txtHeight.Text);
                this._baseRadius = Convert.ToDouble(this.txtBaseCircleRadius.Text);
                this._offset = Convert.ToDouble(this.txtOffset.Text);
                this._rollerRadius = Convert.ToDouble(this.txtRollerRadius.Text);
                // Built with the same arguments as the ascent profile.
                CycloidalProfile profile15 = new CycloidalProfile(this._initialAngle, this._finalAngle, this._initialValue, this._finalValue, this._noOfDivisions, this._rpm, this._dwellAngle, this._descentAngle, this._baseRadius, this._offset, this._rollerRadius);
                // Fills Trajectory with the cycloidal descent displacement.
                profile15.PopulateDisplacementTrajectory2();
                // The return dwell is at height 0.0 and covers the part of the turn left after the
                // ascent, dwell and descent.
                DwellProfile profile16 = new DwellProfile(this._finalAngle + this._dwellAngle + this._descentAngle, 360.0 - this._finalAngle - this._dwellAngle - this._descentAngle, 0.0, this._baseRadius, this._offset, this._rollerRadius);
                profile16.PopulateDisplacementTrajectory();
                // Added without clearing, next to the ascent curves.
                if (profile15.Trajectory.Count > 0)
                {
                    PointPairList descentList = new PointPairList();
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile15.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in profile16.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    GraphPane pane = this.zedGraphControl1.GraphPane;
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue);
                    descentItem.Line.Width = 3f;
                    dwellItem.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl1.Refresh();
                }
                // The descent velocity refills Trajectory.
                profile15.PopulateVelocityTrajectory2();
                profile16.PopulateVelocityTrajectory();
                if (profile15.Trajectory.Count > 0)
                {
                    PointPairList descentList = new PointPairList();
                    foreach (MAPoint2D point in profile15.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile16.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    GraphPane pane = this.zedGraphControl2.GraphPane;
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue);
                    descentItem.Line.Width = 3f;
                    dwellItem.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl2.Refresh();
                }
                // The descent acceleration refills Trajectory.
                profile15.PopulateAccelerationTrajectory2();
                profile16.PopulateAccelerationTrajectory();
                if (profile15.Trajectory.Count > 0)
                {
                    PointPairList descentList = new PointPairList();
                    foreach (MAPoint2D point in profile15.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile16.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    GraphPane pane = this.zedGraphControl3.GraphPane;
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue);
                    descentItem.Line.Width = 3f;
                    dwellItem.Line.Width = 3f;
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl3.Refresh();
                }
                // omega in radians per second.
                double omega = ((2.0 * Math.PI) * this._rpm) / 60.0;
                // −2 × height × omega divided by the descent angle in radians. With height 30, 60
                // rpm and 90 degrees it is −240.
                double minVelocity = (((-2.0 * this._finalValue) * omega) * 180.0) / (this._descentAngle * Math.PI);
                // 2π × height × omega² divided by the squared descent angle in radians. The same
                // inputs give 2π × 30 × 39.48 / 2.467 ≈ 3016.
                double maxAcceleration = (((((2.0 * this._finalValue) * omega) * omega) * 180.0) * 180.0) * Math.PI / ((this._descentAngle * this._descentAngle) * Math.PI * Math.PI);
                // Appended after the ascent summary.
                this.richTextBox2.Text += "\n\nFor Descent :\nMinimum Velocity = ";
                this.richTextBox2.Text += Convert.ToString(minVelocity);
                this.richTextBox2.Text += "\nMaximum acceleration = ";
                this.richTextBox2.Text += Convert.ToString(maxAcceleration);
                // Knife-edge with zero offset for the cycloidal descent.
                if (this.radioButton9.Checked && (this._offset == 0.0))
                {
                    profile15.PopulateCamProfileKnifeEdgeZeroOffset2();
                    profile16.PopulateCamProfileKnifeEdgeZeroOffset();
                    // Skips drawing when the descent profile is empty.
                    if (profile15.Trajectory.Count > 0)
                    {
                        GraphPane pane = this.zedGraphControl4.GraphPane;
                        PointPairList lineList = new PointPairList();
                        PointPairList descentList = new PointPairList();
                        // Each point goes into the red curve, and a black curve is drawn from
                        // lineList on each pass.
                        foreach (MAPoint2D point in profile15.Trajectory)
                        {
                            descentList.Add(point.X, point.Y);
                            lineList.Add(0, 0);
                            lineList.Add(point.X, point.Y);
                            LineItem lineItem = pane.AddCurve("", lineList, Color.Black);
                        }
                        PointPairList dwellList = new PointPairList();
                        foreach (MAPoint2D point in profile16.Trajectory)
                        {
                            dwellList.Add(point.X, point.Y);
                        }
                        LineItem descentItem = pane.AddCurve("", descentList, Color.Red, SymbolType.None);
                        LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                        Graphics g = base.CreateGraphics();
                        pane.XAxis.ResetAutoScale(pane, g);
                        pane.YAxis.ResetAutoScale(pane, g);
                        this.zedGraphControl4.Refresh();
                    }
                }
                else if (this.radioButton9.Checked)
                {
                    // Knife-edge with an offset for the cycloidal descent.
                    profile15.PopulateCamProfileKnifeEdgeOffset2();
                    profile16.PopulateCamProfileKnifeEdgeOffset();
                    GraphPane pane = this.zedGraphControl4.GraphPane;
                    PointPairList descentList = new PointPairList();
                    int index = 0;
                    foreach (MAPoint2D point in profile15.Trajectory)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red, SymbolType.None);
                    foreach (MAPoint2D point in profile15.Trajectory3)
                    {
                        PointPairList lineList = new PointPairList();
                        lineList.Add(point.X, point.Y);
                        // ElementAt throws if Trajectory is shorter than Trajectory3.
                        lineList.Add(profile15.Trajectory.ElementAt(index).X, profile15.Trajectory.ElementAt(index).Y);
                        LineItem lineItem = pane.AddCurve("", lineList, Color.Black);
                        index++;
                    }
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile16.Trajectory)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl4.Refresh();
                }
                else if (this.radioButton10.Checked && (this._offset == 0.0))
                {
                    // Roller with zero offset for the cycloidal descent.
                    profile15.PopulateCamProfileRoller2();
                    profile16.PopulateCamProfileRoller();
                    if (profile15.Trajectory.Count > 0)
                    {
                        GraphPane pane = this.zedGraphControl4.GraphPane;
                        PointPairList descentList = new PointPairList();
                        foreach (MAPoint2D point in profile15.Trajectory)
                        {
                            descentList.Add(point.X, point.Y);
                        }
                        PointPairList dwellList = new PointPairList();
                        foreach (MAPoint2D point in profile16.Trajectory)
                        {
                            dwellList.Add(point.X, point.Y);
                        }
                        // Joins the Trajectory2 points of the descent and the return dwell. Only
                        // the descent's points get rays from the origin.
                        PointPairList rollerList = new PointPairList();
                        foreach (MAPoint2D point in profile15.Trajectory2)
                        {
                            rollerList.Add(point.X, point.Y);
                            PointPairList lineList = new PointPairList();
                            lineList.Add(0, 0);
                            lineList.Add(point.X, point.Y);
                            LineItem lineItem = pane.AddCurve("", lineList, Color.Black);
                        }
                        foreach (MAPoint2D point in profile16.Trajectory2)
                        {
                            rollerList.Add(point.X, point.Y);
                        }
                        LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                        LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                        LineItem rollerItem = pane.AddCurve("", rollerList, Color.Black, SymbolType.None);
                        Graphics g = base.CreateGraphics();
                        pane.XAxis.ResetAutoScale(pane, g);
                        pane.YAxis.ResetAutoScale(pane, g);
                        this.zedGraphControl4.Refresh();
                    }
                }
                else if (this.radioButton10.Checked)
                {
                    // Roller with an offset for the cycloidal descent.
                    profile15.PopulateCamProfileRollerOffset2();
                    profile16.PopulateCamProfileRollerOffset();
                    GraphPane pane = this.zedGraphControl4.GraphPane;
                    // Trajectory of the descent and of the return dwell form one black curve.
                    PointPairList pitchList = new PointPairList();
                    foreach (MAPoint2D point in profile15.Trajectory)
                    {
                        pitchList.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in profile16.Trajectory)
                    {
                        pitchList.Add(point.X, point.Y);
                    }
                    LineItem pitchItem = pane.AddCurve("", pitchList, Color.Black, SymbolType.None);
                    PointPairList descentList = new PointPairList();
                    foreach (MAPoint2D point in profile15.Trajectory2)
                    {
                        descentList.Add(point.X, point.Y);
                    }
                    LineItem descentItem = pane.AddCurve("", descentList, Color.Red);
                    // index pairs Trajectory3 with Trajectory, and ElementAt throws if Trajectory
                    // runs out first.
                    int index = 0;
                    foreach (MAPoint2D point in profile15.Trajectory3)
                    {
                        PointPairList lineList = new PointPairList();
                        lineList.Add(point.X, point.Y);
                        lineList.Add(profile15.Trajectory.ElementAt(index).X, profile15.Trajectory.ElementAt(index).Y);
                        LineItem lineItem = pane.AddCurve("", lineList, Color.Black, SymbolType.None);
                        index++;
                    }
                    PointPairList dwellList = new PointPairList();
                    foreach (MAPoint2D point in profile16.Trajectory2)
                    {
                        dwellList.Add(point.X, point.Y);
                    }
                    LineItem dwellItem = pane.AddCurve("", dwellList, Color.Blue, SymbolType.None);
                    // The final rescale and repaint show the cycloidal descent together with the
                    // ascent outline.
                    Graphics g = base.CreateGraphics();
                    pane.XAxis.ResetAutoScale(pane, g);
                    pane.YAxis.ResetAutoScale(pane, g);
                    this.zedGraphControl4.Refresh();
                }
            }
        }
    }
}
