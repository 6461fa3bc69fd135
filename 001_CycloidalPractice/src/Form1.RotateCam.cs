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
        /// Draws one frame, then turns the cam by one degree. CamRotationAngle counts down, so the
        /// angle turned so far in this revolution is θ = 360 - CamRotationAngle. Every lift formula
        /// and angle window below is written in θ. The profile curves are rotated by
        /// CamRotationAngle; the follower is only moved up by translateDistance.
        /// </summary>
        private void RotateCam(object sender, EventArgs e)
        {
            try
            {
                _finalAngle = Convert.ToDouble(txtAscentAngle.Text);
                // The fields are assigned one at a time. When a box fails to parse, every field
                // before it already holds its new value and every field after it keeps its old
                // one. For example, bad text in txtDwellAngle leaves the new _finalAngle in place,
                // while _dwellAngle, _descentAngle, _finalValue, _baseRadius, _offset and
                // _rollerRadius keep their old values. The catch returns, so nothing is drawn from
                // that mix, but the mix stays in the fields.
                _dwellAngle = Convert.ToDouble(txtDwellAngle.Text);
                _descentAngle = Convert.ToDouble(txtDescentAngle.Text);
                _finalValue = Convert.ToDouble(txtHeight.Text);
                _baseRadius = Convert.ToDouble(txtBaseCircleRadius.Text);
                _offset = Convert.ToDouble(txtOffset.Text);
                _rollerRadius = Convert.ToDouble(txtRollerRadius.Text);
            }
            catch (FormatException)
            {
                // Returning here skips every step below, including the decrement of
                // CamRotationAngle at the end. The angle and translateDistance keep their values,
                // and the pane keeps the curves of the last complete frame. The next call parses
                // all seven boxes again. An empty box also throws FormatException, so clearing a
                // field holds the drawing at the current angle until its text parses.
                return;
            }

            // pane and zedGraphControl4.GraphPane refer to the same pane within this method. The
            // Clear calls below and the AddCurve calls through pane therefore work on one
            // CurveList.
            GraphPane pane = zedGraphControl4.GraphPane;
            // Every call adds a fresh set of curves, so both lists are emptied first. Without
            // this, the curves of all earlier frames would stay on the pane under the new one.
            zedGraphControl4.GraphPane.CurveList.Clear();
            // This method adds nothing to GraphObjList, so clearing it removes only objects placed
            // there by other code. None of them survive into the next frame.
            zedGraphControl4.GraphPane.GraphObjList.Clear();
            pane.Title.Text = "Cam Rotation";

            // radioButton1 to radioButton4 choose the rise law in one else-if chain, so at most
            // one rise is drawn per frame. With none of them checked, this chain draws no rise and
            // leaves translateDistance alone.
            if (radioButton1.Checked)
            {                                                           //If CV motion profile is selected
                // Built anew on every frame from the freshly parsed fields; no profile object
                // outlives the frame.
                ConstantVelocityProfile cv = new ConstantVelocityProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions,
                            _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                // The dwell after the rise starts at _finalAngle, spans _dwellAngle and holds the
                // full lift _finalValue. Example: a 120 degree rise and a 60 degree dwell give a
                // dwell from 120 to 180 degrees.
                DwellProfile dp = new DwellProfile(_finalAngle, _dwellAngle, _finalValue, _baseRadius, _offset, _rollerRadius);

                // _offset == 0 is an exact double comparison. Any nonzero offset, however small,
                // takes the offset branch with its offset circle and offset LRMs.
                if (radioButton9.Checked && _offset == 0)
                {
                    cv.PopulateCamProfileKnifeEdgeZeroOffset();                             //Populates trajectory of CV motion profile
                    dp.PopulateCamProfileKnifeEdgeZeroOffset();                             //Populates trajectory of Dwell

                    PointPairList pointsForSMM = new PointPairList();                       //Creates list for Points pair for Smooth Mapping Matrix(SMM)

                    // Each profile point also gets its own two-point curve from the origin. The
                    // number of curves added per frame therefore grows with the length of
                    // cv.Trajectory.
                    foreach (MAPoint2D point in cv.Trajectory)                              //Loops for each points in trajectory
                    {
                        pointsForSMM.Add(point.X, point.Y);

                        #region Drawing LRM

                        PointPairList LRM = new PointPairList();                            //Creates list for Points pair for Line Mapping Matrix(LRM)
                        LRM.Add(0, 0);                                                      //Adds point (0,0)

                        LRM.Add(point.X, point.Y);                                          //Adds a trajectory of CV motion profile

                        // Only this two-point list is rotated here. The profile points gathered in
                        // pointsForSMM are rotated once, after the loop.
                        LRM = GetRotatedPoints(LRM, CamRotationAngle);                      //Rotates the point according to CamRotationAngle

                        // The empty label keeps this curve out of the legend. Every AddCurve call
                        // in this method passes an empty label, so none of the curves added here
                        // get a legend entry.
                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None); //Adds a graphic plot
                        
                        #endregion
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();                  //Creates list for Points pair for Dwell Smooth Mapping Matrix(DSMM)

                    foreach (MAPoint2D point in dp.Trajectory)                              //Loops for each points in dwell trajectory
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }

                    // The lists are filled from the unrotated trajectories and rotated only when
                    // complete, so every point of a trajectory turns by the same CamRotationAngle.
                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);        //Rotates the trajectory points of CV motion profile according to CamRotationAngle
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);//Rotates the trajectory points of Dwell according to CamRotationAngle

                    LineItem CVDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);   //Graphic plot of CV trajectory
                    LineItem DwellDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None); //Graphic plot of Dwell The trajectory

                    // Width 3 sets the rise and dwell apart from the thin black LRMs, circles and
                    // follower.
                    CVDrawLine.Line.Width = 3;
                    DwellDrawLine.Line.Width = 3;

                    #region Drawing Base Circle

                    // The circle points are added as BaseCircle produced them, without
                    // GetRotatedPoints, while the rise and dwell curves are turned by
                    // CamRotationAngle.
                    BaseCircle baseCircle = new BaseCircle(_baseRadius);                    //Creates a base circle
                    baseCircle.PopulateBaseCircle();                                        //Populates trajectory

                    PointPairList BCM = new PointPairList();                                //Creates list for points pair for base circle

                    foreach (MAPoint2D point in baseCircle.Trajectory)                      //Loops for each point in baseCircle trajectory
                    {
                        BCM.Add(point.X, point.Y);                                          //Adds trajectory points
                    }

                    LineItem BCDrawLine = pane.AddCurve("", BCM, Color.Black, SymbolType.None); //Graphic plot of base circle

                    #endregion
                }
                else if (radioButton9.Checked)                                              //Offset != 0
                {
                    cv.PopulateCamProfileKnifeEdgeOffset();                                 //Populates trajectory of CV motion profile
                    dp.PopulateCamProfileKnifeEdgeOffset();                                 //Populates trajectory of Dwell

                    // This list collects the points of cv.Trajectory, which become the red rise
                    // curve. The LRMs in this branch are built in the Trajectory3 loop from their
                    // own lists.
                    PointPairList pointsForSMM = new PointPairList();                       //Creates list for points pair for LRM

                    // i walks cv.Trajectory in step with cv.Trajectory3 in the second loop,
                    // pairing points by position. It is not used in the first loop.
                    int i = 0;
                    foreach (MAPoint2D point in cv.Trajectory)                              //Loops for each point in CV trajectory
                    {
                        pointsForSMM.Add(point.X, point.Y);                                 //Adds the point from each points of trajectory
                    }

                    foreach (MAPoint2D point in cv.Trajectory3)                             //Loops for each point in CV trajectory
                    {
                        #region Draw LRM

                        PointPairList LRM = new PointPairList();                            //Creates a list of points pair for LRM
                        LRM.Add(point.X, point.Y);                                          //Adds Trajectory3 point
                        // Precondition: cv.Trajectory3 must have no more points than
                        // cv.Trajectory, or ElementAt throws ArgumentOutOfRangeException at the
                        // first unmatched index. Here each LRM joins the two trajectories instead
                        // of starting at the origin.
                        LRM.Add(cv.Trajectory.ElementAt(i).X, cv.Trajectory.ElementAt(i).Y);//Adds the corresponding point in CV trajectory

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);                      //Rotates the points of LRM

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);//Adds graphic plot
                        
                        #endregion

                        // The increment comes after the ElementAt calls, so the Trajectory3 point
                        // at position i is joined to the Trajectory point at the same position.
                        // Moving it above them would pair each point with the next one and fail
                        // one index sooner.
                        i++;
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();                  //Creates a list for pointpairs for dwell
                    foreach (MAPoint2D point in dp.Trajectory)                              //Forms a list of point pairs for Trajectory of dwell
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }

                    #region Draw Base Circle
                    
                    BaseCircle baseCircle = new BaseCircle(_baseRadius);                    //Creates a cam circle
                    baseCircle.PopulateBaseCircle();                                        //Populates cam circle's trajectory
                    
                    PointPairList BCM = new PointPairList();                                //Creates a list of pointpairs for cam circle

                    foreach (MAPoint2D point in baseCircle.Trajectory)                      //Forms a list of point pairs for Trajectory of cam circle
                    {
                        BCM.Add(point.X, point.Y);
                    }

                    LineItem BCDrawLine = pane.AddCurve("", BCM, Color.Black, SymbolType.None);  //Plots the points of cam circle
                    
                    #endregion

                    #region Draw Offset Circle

                    // Only the offset branches draw this circle, whose radius is _offset.
                    BaseCircle offsetCircle = new BaseCircle(_offset);                      //Creates a offset circle
                    offsetCircle.PopulateBaseCircle();                                      //Populates offset circle's trajectory

                    PointPairList OCM = new PointPairList();                                //Creates a list of pointpairs for offset circle
                    foreach (MAPoint2D point in offsetCircle.Trajectory)                    //Forms a list of trajectory points
                    {
                        OCM.Add(point.X, point.Y);
                    }

                    LineItem OCDrawLine = pane.AddCurve("", OCM, Color.Black, SymbolType.None);  //Plots the offset circle
                    
                    #endregion

                    // Only these two lists are rotated. The base and offset circles above are
                    // added as BaseCircle produced them.
                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);            //Rotates the positions of pointpairs in graph in which CV motion profile is to be plotted
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);  //Rotates the positions of pointpairs in graph in which CVDwell motion profile is to be plotted

                    LineItem CVDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);   //Plots the radial FTF of CV motion profile
                    LineItem DwellDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);//Plots the radial FTF of Dwell

                    CVDrawLine.Line.Width = 3;       //Sets width of radial FTF of CV motion profile
                    DwellDrawLine.Line.Width = 3;    //Sets width of radial FTF of Dwell
                }

                #region Drawing knife edge at the end of translated node path

                // This block sits outside the zero/nonzero offset split, so it runs for both
                // knife-edge cases. It draws the follower first and only then advances
                // translateDistance, so each frame shows the lift reached on the previous tick.
                if (radioButton9.Checked)                                                   //If knife edge follower is selected
                {
                    PointPairList KEPoints = new PointPairList();                           //Creates a list of pointpairs for knife edge with offset
                    KEPoints = DrawKnifeEdge();                                             //Populates this knife edge with offset
                    
                    // translateDistance is shared by every law and both followers. It is set back
                    // to 0 only at the end of a revolution, below.
                    KEPoints = GetTranslatedPoints(KEPoints, translateDistance);            //Translates the knife edge checking the distance traveled

                    LineItem KEDrawLine = pane.AddCurve("", KEPoints, Color.Black, SymbolType.None);//Plots this knife edge

                    PointPairList KELine = new PointPairList();                             //Creates a point pair for a vertical line at the centre of knife edge follower
                    // Both points lie on x = _offset. The start height R - R(1 - cos(asin(e/R)))
                    // reduces to sqrt(R² - e²), where that line meets the base circle. With R = 40
                    // and e = 24 it is 32, and the line ends at 32 + _finalValue + 20. If
                    // |_offset| exceeds _baseRadius, Math.Asin returns NaN, and so do both
                    // heights.
                    KELine.Add(_offset, _baseRadius - (_baseRadius) * (1 - Math.Cos(Math.Asin(_offset / _baseRadius))));
                    // With _offset = 0 the guide line runs from _baseRadius straight up by
                    // _finalValue + 20. With R = 40 and h = 30 it spans 40 to 90, below the axis
                    // top of 95 set at the end of this method.
                    KELine.Add(_offset, _baseRadius - (_baseRadius) * (1 - Math.Cos(Math.Asin(_offset / _baseRadius))) + _finalValue + 20);

                    LineItem KELineDraw = pane.AddCurve("", KELine, Color.Black, SymbolType.None);   //Plots the line at the centre of knife edge

                    // The CV lift is accumulated, one equal step per one-degree tick, not
                    // recomputed from θ. With _finalValue = 30 and _finalAngle = 120 each tick
                    // adds 0.25, so the lift reaches 30 after 120 ticks. This relies on
                    // translateDistance being 0 when the revolution starts and on exactly one call
                    // per degree.
                    if ((360 - CamRotationAngle) <= _finalAngle)                                //Translates the knife edge follower only while the CV ascent lasts
                        translateDistance += _finalValue / _finalAngle;                         //Adds the average required velocity to move for small timeDt since CVmoving which is same to
                    //calculating distance traveled by suitable velocities varied over intervals of timeDt
                }

                #endregion

                #region Drawing roller cam profile

                // A separate if, not an else of the knife-edge test above. The roller profile is
                // drawn whenever radioButton10 is checked, whatever radioButton9 holds.
                if (radioButton10.Checked && _offset == 0)                                  //If roller follower is selected and offset is 0
                {
                    cv.PopulateCamProfileRoller();                                          //Populates trajectory of CV motion profile for roller follower
                    dp.PopulateCamProfileRoller();                                          //Populates trajectory of Dwell for roller follower

                    PointPairList pointsForSMM = new PointPairList();                       //Creates a list of pointpairs for CV profile
                    foreach (MAPoint2D point in cv.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();                  //Creates a list of pointpairs for Dwell
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }

                    // The prime circle radius is base radius plus roller radius, for example 40 +
                    // 10 = 50.
                    BaseCircle primeCircle = new BaseCircle(_rollerRadius + _baseRadius);   //Creates a circle of radius base radius + roller radius
                    primeCircle.PopulateBaseCircle();                                       //Populates its trajectory

                    PointPairList PCM = new PointPairList();                                //Creates a list of pointpairs for this circle
                    foreach (MAPoint2D point in primeCircle.Trajectory)
                    {
                        PCM.Add(point.X, point.Y);
                    }

                    // cv.Trajectory2 and then dp.Trajectory2 go into one list and are drawn as one
                    // joined black line. The order of the two loops decides which ends are joined.
                    PointPairList secondPointsForSMM = new PointPairList();                 //Creates a list of pointpairs for second trajectory
                    foreach (MAPoint2D point in cv.Trajectory2)
                    {
                        secondPointsForSMM.Add(point.X, point.Y);

                        PointPairList LRM = new PointPairList();                            //Creates a list of pointpairs for LRM
                        // In the zero-offset roller case the LRMs run from the origin to the
                        // Trajectory2 points, not to Trajectory.
                        LRM.Add(0, 0);                                                      //Adds point (0,0)
                        LRM.Add(point.X, point.Y);                                          //Adds a point of second trajectory

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);                      //Rotates the LRM by CamRotationAngle

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);
                    }
                    foreach (MAPoint2D point in dp.Trajectory2)
                    {
                        secondPointsForSMM.Add(point.X, point.Y);
                    }

                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);
                    secondPointsForSMM = GetRotatedPoints(secondPointsForSMM, CamRotationAngle);

                    // This overload takes no SymbolType, so ZedGraph puts its default symbol on
                    // each point of this curve. The neighbouring curves pass SymbolType.None.
                    LineItem CVDrawLine = pane.AddCurve("", pointsForSMM, Color.Red);
                    LineItem DwellDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);
                    // The prime circle is added without rotation, like the base circle in the
                    // knife-edge branches.
                    LineItem PCDrawLine = pane.AddCurve("", PCM, Color.Black, SymbolType.None);
                    // secondPointsForSMM holds cv.Trajectory2 followed by dp.Trajectory2 and is
                    // drawn thin and black. In this zero-offset roller case the width-3 red and
                    // blue curves come from Trajectory instead.
                    LineItem secondDrawLine = pane.AddCurve("", secondPointsForSMM, Color.Black, SymbolType.None);

                    CVDrawLine.Line.Width = 3;
                    DwellDrawLine.Line.Width = 3;
                }
                else if (radioButton10.Checked)                                             //If roller follower is selected and offset != 0
                {
                    cv.PopulateCamProfileRollerOffset();
                    dp.PopulateCamProfileRollerOffset();

                    BaseCircle primeCircle = new BaseCircle(_rollerRadius + _baseRadius);   //Creates a circle of radius base radius + roller radius
                    primeCircle.PopulateBaseCircle();

                    PointPairList curvePoints = new PointPairList();
                    foreach (MAPoint2D point in primeCircle.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    LineItem PCDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    BaseCircle offsetCircle = new BaseCircle(_offset);                      //Creates a offset circle
                    offsetCircle.PopulateBaseCircle();

                    // curvePoints gets a new list rather than being cleared, so the list already
                    // handed to AddCurve for the prime circle is left as it was. The same holds
                    // for every later reassignment of curvePoints in this method.
                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in offsetCircle.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    LineItem OCDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    // cv.Trajectory and dp.Trajectory are joined into one black polyline. The last
                    // rise point is connected straight to the first dwell point, so the rise must
                    // be added first.
                    curvePoints = new PointPairList();                                      //Trajectory of CV profile followed by Dwell
                    foreach (MAPoint2D point in cv.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem firstDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    // In the offset roller case the red, width-3 curve comes from Trajectory2,
                    // while Trajectory forms the thin black line above.
                    curvePoints = new PointPairList();                                      //Second trajectory of CV profile
                    foreach (MAPoint2D point in cv.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem CVDrawLine = pane.AddCurve("", curvePoints, Color.Red, SymbolType.None);

                    // i pairs each Trajectory3 point with the cv.Trajectory point at the same
                    // position. The same count precondition as in the knife-edge offset branch
                    // applies.
                    int i = 0;
                    foreach (MAPoint2D point in cv.Trajectory3)                             //Draws the LRMs
                    {
                        curvePoints = new PointPairList();
                        curvePoints.Add(point.X, point.Y);
                        // If Trajectory does not implement IList<T>, each ElementAt call walks the
                        // sequence from its start. With two calls per point, the loop then takes
                        // on the order of n² steps for n points.
                        curvePoints.Add(cv.Trajectory.ElementAt(i).X, cv.Trajectory.ElementAt(i).Y);

                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                        i++;
                    }

                    // In the offset roller case the blue dwell curve comes from dp.Trajectory2,
                    // and dp.Trajectory is part of the thin black polyline above. In the
                    // zero-offset roller case the roles are reversed: dp.Trajectory is blue and
                    // dp.Trajectory2 is in the black line.
                    curvePoints = new PointPairList();                                      //Second trajectory of Dwell
                    foreach (MAPoint2D point in dp.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem DwellDrawLine = pane.AddCurve("", curvePoints, Color.Blue, SymbolType.None);

                    CVDrawLine.Line.Width = 3;
                    DwellDrawLine.Line.Width = 3;
                }

                // Same step as the knife-edge follower: draw at the current translateDistance,
                // then advance it by _finalValue / _finalAngle per tick while θ is within the
                // rise.
                if (radioButton10.Checked)                                                  //If roller follower is selected
                {
                    PointPairList RPoints = new PointPairList();                            //Creates a list of pointpairs for roller
                    RPoints = DrawRoller();                                                 //Populates the roller

                    RPoints = GetTranslatedPoints(RPoints, translateDistance);              //Translates the roller by translateDistance

                    LineItem RDrawLine = pane.AddCurve("", RPoints, Color.Black, SymbolType.None);

                    // After a reset θ takes the whole values 1, 2, 3 and so on, so for a rise of
                    // up to 360 degrees this step is added floor(_finalAngle) times. The lift
                    // reaches _finalValue exactly only when _finalAngle is a whole number. For
                    // example, 100.5 degrees with a lift of 30 gives 100 steps of 30 / 100.5 and
                    // ends at about 29.85. With _finalAngle = 0 the test θ <= 0 is never met after
                    // a reset, so the division by it does not run. If radioButton9 is also
                    // checked, the knife-edge block has already added a step in this call, and
                    // this adds a second.
                    if ((360 - CamRotationAngle) <= _finalAngle)
                        translateDistance += _finalValue / _finalAngle;
                }

                #endregion
            }
            else if (radioButton2.Checked)                                              //SHM Profile    
            {
                // Same construction as the CV rise, but the SHM lift below is assigned from θ
                // instead of accumulated.
                SHMProfile shm = new SHMProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions,
                        _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);        //Creates a SHM profile

                // The dwell after the rise does not depend on the rise law. Every rise branch
                // builds it from the same _finalAngle, _dwellAngle and _finalValue.
                DwellProfile dp = new DwellProfile(_finalAngle, _dwellAngle, _finalValue, _baseRadius, _offset, _rollerRadius);

                // Same layout as the CV rise: zero-offset knife edge, offset knife edge, follower,
                // then the roller variants. Only the profile object and the lift formula differ.
                if (radioButton9.Checked && _offset == 0)                               //If follower is knifeedge and offset is 0
                {
                    shm.PopulateCamProfileKnifeEdgeZeroOffset();                        //Populates a cam profile for SHM
                    dp.PopulateCamProfileKnifeEdgeZeroOffset();                         //Populates a cam profile for Dwell

                    PointPairList pointsForSMM = new PointPairList();                   //Creates a list of pointpairs for SHM profile
                    foreach (MAPoint2D point in shm.Trajectory)                         //Plots each points in populated trajectory
                    {
                        pointsForSMM.Add(point.X, point.Y);

                        #region Draw LRMs

                        PointPairList LRM = new PointPairList();
                        LRM.Add(0, 0);
                        LRM.Add(point.X, point.Y);

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);

                        #endregion
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();              //Creates a list of pointpairs for Dwell profile
                    foreach (MAPoint2D point in dp.Trajectory)                          //Plots each point in populated Dwell trajectory
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }

                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);        //Rotates the points of SHM profile by angle of cam rotation
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);//Rotates the points of Dwell profile by angle of cam rotation

                    LineItem CVDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);   //Plots the SHM profile
                    LineItem DwellDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);//Plots the Dwell profile

                    #region Draw Cam circle

                    BaseCircle baseCircle = new BaseCircle(_baseRadius);                //Creates a cam circle
                    baseCircle.PopulateBaseCircle();                                    //Populates the cam circle's trajectory

                    PointPairList BCM = new PointPairList();                            //Creates a list of point pairs for base circle
                    foreach (MAPoint2D point in baseCircle.Trajectory)                  //Plots each points in the trajectory of cam circle
                    {
                        BCM.Add(point.X, point.Y);
                    }

                    LineItem BCDrawLine = pane.AddCurve("", BCM, Color.Black, SymbolType.None);  //Adds a graphic plot of cam circle

                    #endregion

                    CVDrawLine.Line.Width = 3;   //Sets width of graphic plot of SHM profile
                    DwellDrawLine.Line.Width = 3;//Sets width of graphic plot of Dwell profile
                }
                else if (radioButton9.Checked)                                          //If knife edge follower is selected and offset !=0
                {
                    shm.PopulateCamProfileKnifeEdgeOffset();                            //Populates a cam profile for SHM motion profile
                    dp.PopulateCamProfileKnifeEdgeOffset();                             //Populates a cam profile for Dwell motion profile


                    PointPairList pointsForSMM = new PointPairList();                   //Creates a list of pointpairs for SHM profile
                    // i pairs shm.Trajectory3 with shm.Trajectory by position in the second loop.
                    int i = 0;
                    foreach (MAPoint2D point in shm.Trajectory)                         //Plots each point in populated trajectory
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }

                    foreach (MAPoint2D point in shm.Trajectory3)                        //Plots each point in populated trajectory3
                    {
                        #region Plot the LRM

                        PointPairList LRM = new PointPairList();        //Creates a list of pointpairs for LRM
                        LRM.Add(point.X, point.Y);                      //Adds a point of Trajectory3
                        // Precondition: shm.Trajectory3 must not be longer than shm.Trajectory, or
                        // ElementAt throws ArgumentOutOfRangeException.
                        LRM.Add(shm.Trajectory.ElementAt(i).X, shm.Trajectory.ElementAt(i).Y);  //Adds a corresponding point of SHM trajectory

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);  //Rotates the positions of LRMs by CamRotationAngle

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None); //Plots the LRM

                        #endregion

                        i++;
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();              //Creates a list of pointpairs for Dwell profile
                    foreach (MAPoint2D point in dp.Trajectory)                          //Plots each point in populated trajectory  
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);                        //Adds a point to pointpairs
                    }

                    #region Draw Base circle

                    BaseCircle baseCircle = new BaseCircle(_baseRadius);                //Creates a cam circle
                    baseCircle.PopulateBaseCircle();                                    //Populates a cam circle's trajectory

                    PointPairList BCM = new PointPairList();                            //Creates a list of pointpairs for cam circle
                    foreach (MAPoint2D point in baseCircle.Trajectory)                  //Plots each point in populated trajectory
                    {
                        BCM.Add(point.X, point.Y);
                    }

                    LineItem BCDrawLine = pane.AddCurve("", BCM, Color.Black, SymbolType.None); //Adds a graphic plot of cam circle

                    #endregion

                    #region Draw Offset circle

                    BaseCircle offsetCircle = new BaseCircle(_offset);                  //Creates a offset circle
                    offsetCircle.PopulateBaseCircle();                                  //Populates offset circle's trajectory

                    PointPairList OCM = new PointPairList();                            //Creates a list of pointpairs for offset circle
                    foreach (MAPoint2D point in offsetCircle.Trajectory)                //Plots each point in populated trajectory
                    {
                        OCM.Add(point.X, point.Y);
                    }

                    LineItem OCDrawLine = pane.AddCurve("", OCM, Color.Black, SymbolType.None);  //Adds a graphic plot

                    #endregion

                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);        //Rotates the points of SHM profile by CamRotationAngle
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);//Rotates the points of Dwell by CamRotationAngle

                    LineItem CVDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);   //Plots the SHM profile
                    LineItem DwellDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);//Plots the Dwell profile

                    CVDrawLine.Line.Width = 3;   //Sets the width of graphic plot of SHM profile
                    DwellDrawLine.Line.Width = 3;//Sets the width of graphic plot of Dwell

                }

                #region Draw knife edge at the end of translated node path

                // Drawn before the lift is updated, so the frame shows the SHM lift of the
                // previous tick.
                if (radioButton9.Checked)                                               //If knife edge follower is selected.
                {
                    PointPairList KEPoints = new PointPairList();                       //Creates a list of pointpairs for knife edge follower
                    KEPoints = DrawKnifeEdge();                                         //Populates knife edge follower
                    
                    KEPoints = GetTranslatedPoints(KEPoints, translateDistance);        //Translates the points by translateDistances checked continuously

                    LineItem KEDrawLine = pane.AddCurve("", KEPoints, Color.Black, SymbolType.None); //Adds a graphic plot of knife edge follower

                    PointPairList KELine = new PointPairList();                         //Creates a list of pointpairs for vertical line at the centre of knife edge
                    // Same guide line as in the CV rise: from sqrt(R² - e²) up by _finalValue +
                    // 20. It is NaN when |_offset| > _baseRadius.
                    KELine.Add(_offset, _baseRadius - (_baseRadius) * (1 - Math.Cos(Math.Asin(_offset / _baseRadius))));
                    KELine.Add(_offset, _baseRadius - (_baseRadius) * (1 - Math.Cos(Math.Asin(_offset / _baseRadius))) + _finalValue + 20);

                    LineItem KELineDraw = pane.AddCurve("", KELine, Color.Black, SymbolType.None);   //Adds a graphic plot of vertical line

                    // The SHM lift is s = h/2 (1 - cos(πθ/β)), with h = _finalValue and β =
                    // _finalAngle. With h = 30 and β = 120: θ = 40 gives 7.5, θ = 60 gives 15 and
                    // θ = 120 gives 30. Because it is assigned, not summed, a skipped or repeated
                    // tick does not drift it. After the rise, the value 30 stays until the reset.
                    if ((360 - CamRotationAngle) <= _finalAngle)                        //Translates the follower only while the SHM ascent lasts
                        translateDistance = _finalValue * 0.5 * (1 - Math.Cos(Math.PI * (360 - CamRotationAngle) / _finalAngle));
                    //Formula for translation due to SHM.
                }
                #endregion

                #region Draw roller cam profile

                // Separate if, as in the CV rise, so the roller profile depends only on
                // radioButton10.
                if (radioButton10.Checked && _offset == 0)                              //If roller follower is selected and offset is 0
                {
                    shm.PopulateCamProfileRoller();
                    dp.PopulateCamProfileRoller();

                    PointPairList pointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in shm.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }

                    BaseCircle primeCircle = new BaseCircle(_rollerRadius + _baseRadius);   //Creates a circle of radius base radius + roller radius
                    primeCircle.PopulateBaseCircle();

                    PointPairList PCM = new PointPairList();
                    foreach (MAPoint2D point in primeCircle.Trajectory)
                    {
                        PCM.Add(point.X, point.Y);
                    }

                    // shm.Trajectory2 then dp.Trajectory2 in one list, drawn as one joined line;
                    // their order decides which ends meet.
                    PointPairList secondPointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in shm.Trajectory2)
                    {
                        secondPointsForSMM.Add(point.X, point.Y);

                        PointPairList LRM = new PointPairList();
                        LRM.Add(0, 0);
                        LRM.Add(point.X, point.Y);

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);
                    }
                    foreach (MAPoint2D point in dp.Trajectory2)
                    {
                        secondPointsForSMM.Add(point.X, point.Y);
                    }

                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);
                    secondPointsForSMM = GetRotatedPoints(secondPointsForSMM, CamRotationAngle);

                    // No SymbolType here either, so ZedGraph's default symbol marks each point of
                    // the SHM profile.
                    LineItem CVDrawLine = pane.AddCurve("", pointsForSMM, Color.Red);
                    LineItem DwellDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);
                    LineItem PCDrawLine = pane.AddCurve("", PCM, Color.Black, SymbolType.None);
                    LineItem secondDrawLine = pane.AddCurve("", secondPointsForSMM, Color.Black, SymbolType.None);

                    CVDrawLine.Line.Width = 3;
                    DwellDrawLine.Line.Width = 3;
                }
                else if (radioButton10.Checked)                                         //If roller follower is selected and offset != 0
                {
                    shm.PopulateCamProfileRollerOffset();
                    dp.PopulateCamProfileRollerOffset();

                    BaseCircle primeCircle = new BaseCircle(_rollerRadius + _baseRadius);
                    primeCircle.PopulateBaseCircle();

                    PointPairList curvePoints = new PointPairList();
                    foreach (MAPoint2D point in primeCircle.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    LineItem PCDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    BaseCircle offsetCircle = new BaseCircle(_offset);
                    offsetCircle.PopulateBaseCircle();

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in offsetCircle.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    LineItem OCDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    // The rise is added before the dwell, so the polyline runs from the last rise
                    // point straight into the first dwell point.
                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in shm.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem firstDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in shm.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem CVDrawLine = pane.AddCurve("", curvePoints, Color.Red, SymbolType.None);

                    int i = 0;
                    foreach (MAPoint2D point in shm.Trajectory3)
                    {
                        curvePoints = new PointPairList();
                        curvePoints.Add(point.X, point.Y);
                        // Pairs shm.Trajectory3 and shm.Trajectory by index; Trajectory3 must not
                        // be the longer of the two.
                        curvePoints.Add(shm.Trajectory.ElementAt(i).X, shm.Trajectory.ElementAt(i).Y);

                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                        i++;
                    }

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem DwellDrawLine = pane.AddCurve("", curvePoints, Color.Blue, SymbolType.None);

                    CVDrawLine.Line.Width = 3;
                    DwellDrawLine.Line.Width = 3;
                }

                if (radioButton10.Checked)                                              //If roller follower is selected
                {
                    PointPairList RPoints = new PointPairList();
                    RPoints = DrawRoller();

                    RPoints = GetTranslatedPoints(RPoints, translateDistance);

                    LineItem RDrawLine = pane.AddCurve("", RPoints, Color.Black, SymbolType.None);

                    // Same SHM law as for the knife edge, applied after the roller is drawn.
                    if ((360 - CamRotationAngle) <= _finalAngle)
                        translateDistance = _finalValue * 0.5 * (1 - Math.Cos(Math.PI * (360 - CamRotationAngle) / _finalAngle));
                }
                #endregion
            }
            else if (radioButton3.Checked)                                          //ConstantAcceleration profile is selected
            {
                // Same construction as the other rise laws. The constant-acceleration lift below
                // also reads _rpm, although it cancels out.
                ConstantAccelerationProfile ca = new ConstantAccelerationProfile(_initialAngle, _finalAngle, _initialValue, _finalValue,
                        _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);  //Constructor for constant acc profile

                DwellProfile dp = new DwellProfile(_finalAngle, _dwellAngle, _finalValue, _baseRadius, _offset, _rollerRadius); //Constructor for Dwell

                // Same layout as the CV and SHM rises.
                if (radioButton9.Checked && _offset == 0)                           //If follower is knife edge and offset equals to zero
                {
                    ca.PopulateCamProfileKnifeEdgeZeroOffset();                     //Populates cam profile for constant acc profile
                    dp.PopulateCamProfileKnifeEdgeZeroOffset();                     //Populates cam profile for dwell

                    PointPairList pointsForSMM = new PointPairList();               //Creates a list of pointpairs for constant acc profile
                    foreach (MAPoint2D point in ca.Trajectory)                      //Plots the each point on populated traectory
                    {
                        pointsForSMM.Add(point.X, point.Y);

                        #region Draw LRM

                        PointPairList LRM = new PointPairList();                    //Creates a list of pointpairs for LRM
                        LRM.Add(0, 0);                                              //Adds a point (0,0)
                        LRM.Add(point.X, point.Y);                                  //Adds a point of populated trajectory

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);              //Rotates the LRM by angle of cam rotation

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None); //Adds a graphic plot of LRM
                        
                        #endregion
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();          //Creates a list of pointpairs for Dwell
                    foreach (MAPoint2D point in dp.Trajectory)                      //Plots the each point of populated trajectory
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }
                    
                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);//Rotates the constant acc profile's trajectory by angle of cam rotation
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);//Rotates the Dwell profile's trajectory by angle of cam rotation

                    LineItem CDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);    //Plots the constant acc profile
                    LineItem DDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);//Plots the dwell profile

                    CDrawLine.Line.Width = 3;    //Sets width of graphic plot of constant acc profile
                    DDrawLine.Line.Width = 3;    //Sets width of graphic plot of Dwell

                    #region Draw Base Circle

                    BaseCircle baseCircle = new BaseCircle(_baseRadius);            //Creates a cam circle
                    baseCircle.PopulateBaseCircle();                                //Populates a cam circle's trajectory

                    PointPairList BCM = new PointPairList();                        //Creates a list of pointpairs for cam circle
                    foreach (MAPoint2D point in baseCircle.Trajectory)              //Plots each point of populated trajectory
                    {
                        BCM.Add(point.X, point.Y);
                    }

                    LineItem BCDrawLine = pane.AddCurve("", BCM, Color.Black, SymbolType.None);  //Adds a graphic plot of cam circle

                    #endregion
                }
                else if (radioButton9.Checked)                                      //If knife edge follower is selected and offset !=0
                {
                    ca.PopulateCamProfileKnifeEdgeOffset();                         //Populates a cam profile for constant acc profile
                    dp.PopulateCamProfileKnifeEdgeOffset();                         //Populates a cam profile for dwell

                    PointPairList pointsForSMM = new PointPairList();               //Creates a list of pointpairs for constant acc profile
                    // i pairs ca.Trajectory3 with ca.Trajectory by position in the second loop.
                    int i = 0;
                    foreach (MAPoint2D point in ca.Trajectory)                      //Plots each points of populated trajectory
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in ca.Trajectory3)                     //Plots each points of populated trajectory3
                    {
                        #region Draw LRMs

                        PointPairList LRM = new PointPairList();                    //Creates a list of pointpairs for LRMs
                        LRM.Add(point.X, point.Y);                                  //Adds a point of trajectory3
                        // Precondition: ca.Trajectory3 must not be longer than ca.Trajectory, or
                        // ElementAt throws ArgumentOutOfRangeException.
                        LRM.Add(ca.Trajectory.ElementAt(i).X, ca.Trajectory.ElementAt(i).Y);    //Adds a corresponding point of trajectory of constant acc profile

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);              //Rotates the LRM by angle of rotation of cam

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);     //Adds a graphic plot of LRM

                        #endregion

                        i++;
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();          //Creates a list of pointpairs for Dwell
                    foreach (MAPoint2D point in dp.Trajectory)                      //Plots each points of populated disttances for Dwell
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }

                    #region Draw Base Circle

                    BaseCircle baseCircle = new BaseCircle(_baseRadius);               //Creates a cam circle
                    baseCircle.PopulateBaseCircle();                                    //Populates a cam circle's trajectory

                    PointPairList BCM = new PointPairList();                            //Creates a list of pointpairs for cam circle
                    foreach (MAPoint2D point in baseCircle.Trajectory)                  //Plots each point of populated trajectory on cam circle
                    {
                        BCM.Add(point.X, point.Y);
                    }

                    LineItem BCDrawLine = pane.AddCurve("", BCM, Color.Black, SymbolType.None); //Adds a graphic plot of base cincle
                    
                    #endregion

                    #region Draw Offset Circle

                    BaseCircle offsetCircle = new BaseCircle(_offset);                  //Creates a offset circle
                    offsetCircle.PopulateBaseCircle();                                  //Populates a offset circle's trajectory

                    PointPairList OCM = new PointPairList();                            //Creates a list of pointpairs for offset circle
                    foreach (MAPoint2D point in offsetCircle.Trajectory)                //Plots each point of populated trajectory on offset circle
                    {
                        OCM.Add(point.X, point.Y);
                    }

                    LineItem OCDrawLine = pane.AddCurve("", OCM, Color.Black, SymbolType.None); //Adds a graphic plot of offset circle

                    #endregion

                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);            //Rotates the trajectory of constant acc profile by cam rotation angle
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);  //Rotates the trajectory of Dwell by cam rotation angle

                    LineItem CDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);            //Plots the constant acc profile
                    LineItem DDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None); //Plots the Dwell profile

                    CDrawLine.Line.Width = 3; //Sets the width of graphic plot of constant acc profile
                    DDrawLine.Line.Width = 3; //Sets the width of graphic plot of Dwell
                }

                #region Draw knife edge at the end of translated node path

                // Drawn first, so the frame shows the lift computed on the previous tick.
                if (radioButton9.Checked)           //If knife edge follower is selected
                {
                    PointPairList KEPoints = new PointPairList();                   //Creates a list of pointpairs for kinife edge
                    KEPoints = DrawKnifeEdge();                                     //Populates the knife edge follower
                    KEPoints = GetTranslatedPoints(KEPoints, translateDistance);    //Populates the knife edge follower positions translated by translate distance calculated continuously

                    LineItem KEDrawLine = pane.AddCurve("", KEPoints, Color.Black, SymbolType.None); //Adds a graphic plot of knife edge follower

                    PointPairList KELine = new PointPairList();                     //Creates a list of pointpairs for vertical line at centre of knife edge
                    // Same guide line as in the other rises: from sqrt(R² - e²) up by _finalValue
                    // + 20.
                    KELine.Add(_offset, _baseRadius - (_baseRadius) * (1 - Math.Cos(Math.Asin(_offset / _baseRadius))));
                    KELine.Add(_offset, _baseRadius - (_baseRadius) * (1 - Math.Cos(Math.Asin(_offset / _baseRadius))) + _finalValue + 20);
                    
                    LineItem KELineDraw = pane.AddCurve("", KELine, Color.Black, SymbolType.None);   //Adds a grapic plot of vertical line

                    // The constant-acceleration rise is computed in two halves. After substitution
                    // omega cancels: the first half gives 2hθ²/β² and the second gives h - 2h(β -
                    // θ)²/β². Both meet at h/2 when θ = β/2. With h = 30 and β = 120, θ = 30 gives
                    // 3.75 and θ = 90 gives 26.25. The angles stay in degrees, and the units
                    // cancel with omega as well. A zero _rpm makes omega 0, time infinite and dist
                    // NaN.
                    if ((360 - CamRotationAngle) <= _finalAngle)        //Translates the follower only while the ascent lasts
                    {
                        //Calculated by solving s=ut+1/2at^2
                        double omega = (2 * Math.PI) * _rpm / 60;                   //Converts rpm into angular velocity
                        // With h = 30, β = 120 and 60 rpm, omega is 2π ≈ 6.283 and acceleration is
                        // 4 × 30 × 39.48 / 14400 ≈ 0.329. At θ = 30, time is 30 / 6.283 ≈ 4.775,
                        // and 0.5 × 0.329 × 4.775² ≈ 3.75, matching 2hθ²/β².
                        double acceleration = (4 * _finalValue * omega * omega) / (_finalAngle * _finalAngle);  //Uses the formula acc=4*ValuechangedAfterAscentAngle*omega*omega/AscentAngle^2
                        double time;
                        double dist;
                        // At exactly θ = β/2 the first branch is taken; both branches give h/2
                        // there, so the split point does not matter.
                        if ((360 - CamRotationAngle) <= _finalAngle / 2)            //If the first half of the ascent angle is being covered
                        {
                            time = (360 - CamRotationAngle) / omega;                //calculates time=distcovered/omega
                            dist = 0.5 * acceleration * time * time;                //calculates the distance covered using s=ut+1/2at^2
                        }
                        else                                                        //If the second half of the ascent angle is being covered
                        {
                            // Time is counted back from the end of the rise. The second half is
                            // the first mirrored about the midpoint and gives exactly _finalValue
                            // when θ = β.
                            time = (_finalAngle - (360 - CamRotationAngle)) / omega;                    //calculates time from left over angle
                            dist = _finalValue - 0.5 * acceleration * time * time;                      //calculates distance
                        }
                        // Assigned, not added, so the result depends only on θ.
                        translateDistance = dist;                                   //Passes the distance to translateDistance
                    }
                }
                #endregion

                #region Draw roller cam profile

                // Separate if, so the roller profile depends only on radioButton10.
                if (radioButton10.Checked && _offset == 0)                          //If roller follower is selected and offset is 0
                {
                    ca.PopulateCamProfileRoller();
                    dp.PopulateCamProfileRoller();

                    PointPairList pointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in ca.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }

                    BaseCircle primeCircle = new BaseCircle(_rollerRadius + _baseRadius);   //Creates a circle of radius base radius + roller radius
                    primeCircle.PopulateBaseCircle();

                    PointPairList PCM = new PointPairList();
                    foreach (MAPoint2D point in primeCircle.Trajectory)
                    {
                        PCM.Add(point.X, point.Y);
                    }

                    // ca.Trajectory2 then dp.Trajectory2 in one list; the loop order decides which
                    // ends are joined.
                    PointPairList secondPointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in ca.Trajectory2)
                    {
                        secondPointsForSMM.Add(point.X, point.Y);

                        PointPairList LRM = new PointPairList();
                        LRM.Add(0, 0);
                        LRM.Add(point.X, point.Y);

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);
                    }
                    foreach (MAPoint2D point in dp.Trajectory2)
                    {
                        secondPointsForSMM.Add(point.X, point.Y);
                    }

                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);
                    secondPointsForSMM = GetRotatedPoints(secondPointsForSMM, CamRotationAngle);

                    // No SymbolType, so ZedGraph's default symbol marks each point of this curve.
                    LineItem CDrawLine = pane.AddCurve("", pointsForSMM, Color.Red);
                    LineItem DDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);
                    LineItem PCDrawLine = pane.AddCurve("", PCM, Color.Black, SymbolType.None);
                    LineItem secondDrawLine = pane.AddCurve("", secondPointsForSMM, Color.Black, SymbolType.None);

                    CDrawLine.Line.Width = 3;
                    DDrawLine.Line.Width = 3;
                }
                else if (radioButton10.Checked)                                     //If roller follower is selected and offset != 0
                {
                    ca.PopulateCamProfileRollerOffset();
                    dp.PopulateCamProfileRollerOffset();

                    BaseCircle primeCircle = new BaseCircle(_rollerRadius + _baseRadius);
                    primeCircle.PopulateBaseCircle();

                    PointPairList curvePoints = new PointPairList();
                    foreach (MAPoint2D point in primeCircle.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    LineItem PCDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    BaseCircle offsetCircle = new BaseCircle(_offset);
                    offsetCircle.PopulateBaseCircle();

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in offsetCircle.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    LineItem OCDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    // The rise first, then the dwell, in one polyline joined at their meeting
                    // ends.
                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in ca.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem firstDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in ca.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem CDrawLine = pane.AddCurve("", curvePoints, Color.Red, SymbolType.None);

                    int i = 0;
                    foreach (MAPoint2D point in ca.Trajectory3)
                    {
                        curvePoints = new PointPairList();
                        curvePoints.Add(point.X, point.Y);
                        // Pairs ca.Trajectory3 and ca.Trajectory by index; Trajectory3 must not be
                        // the longer one.
                        curvePoints.Add(ca.Trajectory.ElementAt(i).X, ca.Trajectory.ElementAt(i).Y);

                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                        i++;
                    }

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem DDrawLine = pane.AddCurve("", curvePoints, Color.Blue, SymbolType.None);

                    CDrawLine.Line.Width = 3;
                    DDrawLine.Line.Width = 3;
                }

                if (radioButton10.Checked)                                          //If roller follower is selected
                {
                    PointPairList RPoints = new PointPairList();
                    RPoints = DrawRoller();
                    RPoints = GetTranslatedPoints(RPoints, translateDistance);

                    LineItem RDrawLine = pane.AddCurve("", RPoints, Color.Black, SymbolType.None);

                    // Same two-half law as for the knife edge: 2hθ²/β² up to β/2, then h - 2h(β -
                    // θ)²/β². omega cancels, but a zero _rpm yields NaN.
                    if ((360 - CamRotationAngle) <= _finalAngle)
                    {
                        // _rpm is not read from the form in this method. omega enters both the
                        // acceleration and the squared time, so a negative _rpm gives the same
                        // lift as the positive one. Only _rpm = 0 changes the result, making it
                        // NaN.
                        double omega = (2 * Math.PI) * _rpm / 60;
                        double acceleration = (4 * _finalValue * omega * omega) / (_finalAngle * _finalAngle);
                        double time;
                        double dist;
                        // With β = 120, the first half covers θ = 1 to 60 and the second covers θ
                        // = 61 to 120. At θ = 60 the first half gives 2 × 30 × 3600 / 14400 = 15,
                        // which is half of a lift of 30.
                        if ((360 - CamRotationAngle) <= _finalAngle / 2)
                        {
                            time = (360 - CamRotationAngle) / omega;
                            dist = 0.5 * acceleration * time * time;
                        }
                        else
                        {
                            // At θ = 90, 30 degrees of the rise are left, so dist = 30 - 2 × 30 ×
                            // 900 / 14400 = 26.25. At θ = 120 nothing is left and dist is exactly
                            // 30.
                            time = (_finalAngle - (360 - CamRotationAngle)) / omega;
                            dist = _finalValue - 0.5 * acceleration * time * time;
                        }
                        // Assigned as in the knife-edge version, so the roller position depends
                        // only on θ and not on earlier ticks.
                        translateDistance = dist;
                    }
                }
                #endregion
            }
            else if (radioButton4.Checked)                  //If Cycloidal Profile is selected
            {
                // Same construction as the other rise laws.
                CycloidalProfile cp = new CycloidalProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions,
                            _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);     //Constructor for cycloidal profile
                DwellProfile dp = new DwellProfile(_finalAngle, _dwellAngle, _finalValue, _baseRadius, _offset, _rollerRadius);    //Constructor for Dwell

                // Same layout as the other rises.
                if (radioButton9.Checked && _offset == 0)                                   //If follower is knife edge and offset is zero
                {
                    cp.PopulateCamProfileKnifeEdgeZeroOffset();                             //Populates Cam profile for cycloidal profile
                    dp.PopulateCamProfileKnifeEdgeZeroOffset();                             //Populates Cam profile for Dwell profile

                    PointPairList pointsForSMM = new PointPairList();                       //Creates a list of pointpairs for cycloidal profile
                    foreach (MAPoint2D point in cp.Trajectory)                              //Plots each point of populated trajectory
                    {
                        pointsForSMM.Add(point.X, point.Y);

                        #region Draw LRM

                        PointPairList LRM = new PointPairList();            //Creates a list of pointpairs for LRM
                        LRM.Add(0, 0);      //Adds a point (0,0)
                        LRM.Add(point.X, point.Y);  //Adds a point from populated trajectory

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);  //Rotates LRMs by the value of cam rotation angle

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);   //Adds a graphic plot of LRM

                        #endregion
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();                  //Creates a list of pointpairs for Dwell profile
                    foreach (MAPoint2D point in dp.Trajectory)                              //Plots each point of populated trajectory
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }
                    
                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);        //Rotates the points of cycloidal profile by angle of cam rotation
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);//Rotates the points of Dwell path by angle of cam rotation

                    LineItem CDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);    //Plots the cycloidal profile
                    LineItem DDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);  //Plots the Dwell profile
                    
                    CDrawLine.Line.Width=3;                                                 //Sets width of graphic plot of cycloidal profile
                    DDrawLine.Line.Width = 3;                                               //Sets width of gtaphic plot of Dwell

                    #region Draw Base Circle

                    BaseCircle baseCircle = new BaseCircle(_baseRadius);                    //Creates a cam circle
                    baseCircle.PopulateBaseCircle();                                        //Populates trajectory of cam circle

                    PointPairList BCM = new PointPairList();                                //Creates a list of pointpairs for cam circle
                    foreach (MAPoint2D point in baseCircle.Trajectory)                      //Plots each point of populated trajectory
                    {
                        BCM.Add(point.X, point.Y);
                    }
                    
                    LineItem BCDrawLine = pane.AddCurve("", BCM, Color.Black, SymbolType.None); //Adds a graphic plot of cam circle
                    #endregion
                }
                else if (radioButton9.Checked)                                              //If follower is knife edge and offset is not equal to zero
                {
                    cp.PopulateCamProfileKnifeEdgeOffset();                                 //Populates a cam profile for cycloidal profile
                    dp.PopulateCamProfileKnifeEdgeOffset();                                 //Populates a cam profile for Dwell

                    // This list collects the points of cp.Trajectory for the red cycloidal curve.
                    // The LRM lists are built separately in the Trajectory3 loop.
                    PointPairList pointsForSMM = new PointPairList();                       //Creates a list of pointpairs for LRM
                    // i pairs cp.Trajectory3 with cp.Trajectory by position in the second loop.
                    int i = 0;
                    foreach (MAPoint2D point in cp.Trajectory)                              //Plots each point of populated trajectory
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in cp.Trajectory3)                             //Plots each point of populated trajectory3
                    {
                        #region Draw LRM

                        PointPairList LRM = new PointPairList();                            //Creates a list of pointpairs for LRM
                        LRM.Add(point.X, point.Y);                                          //Adds a point of trajectory3
                        // Precondition: cp.Trajectory3 must not be longer than cp.Trajectory, or
                        // ElementAt throws ArgumentOutOfRangeException.
                        LRM.Add(cp.Trajectory.ElementAt(i).X, cp.Trajectory.ElementAt(i).Y);    //Adds corresponding point of trajectory

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);                      //Rotates LRM by angle of cam rotation

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None); //Adds a graphic plot of LRM

                        #endregion

                        i++;
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();                          //Creates a list of pointpairs for Dwell
                    foreach (MAPoint2D point in dp.Trajectory)                                      //Plots each point of populated trajectory
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }
                    
                    #region Draw Base Circle

                    BaseCircle baseCircle = new BaseCircle(_baseRadius);                            //Creates a cam circle
                    baseCircle.PopulateBaseCircle();                                                //Populates a cam circle's trajectory

                    PointPairList BCM = new PointPairList();                                        //Creates a list of pointpairs for cam cicle
                    foreach (MAPoint2D point in baseCircle.Trajectory)                              //Plots each point of populated trajectory on cam circle
                    {
                        BCM.Add(point.X, point.Y);
                    }

                    LineItem BCDrawLine = pane.AddCurve("", BCM, Color.Black, SymbolType.None);  //Adds a graphic plot of cam circle

                    #endregion

                    #region Draw Offset Circle

                    BaseCircle offsetCircle = new BaseCircle(_offset);                              //Creates a offset circle
                    offsetCircle.PopulateBaseCircle();                                              //Populates a offset circle's trajectory

                    PointPairList OCM = new PointPairList();                                        //Creates a list of pointpairs for offset circle
                    foreach (MAPoint2D point in offsetCircle.Trajectory)                            //Plots each point of populated trajectory on offset cicle
                    {
                        OCM.Add(point.X, point.Y);
                    }

                    LineItem OCDrawLine = pane.AddCurve("", OCM, Color.Black, SymbolType.None);  //Adds a graphic plot of offset circle

                    #endregion

                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);                    //Rotates trajectory of cycloidal profile by angle of cam rotation
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);          //Rotates trajectory of Dwell by angle of cam rotation

                    LineItem CDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);                    //Plots the cuycloidal profile
                    LineItem DDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);  //Plots the Dwell profile

                    CDrawLine.Line.Width = 3;                                                   //Sets width of cycloidal profile
                    DDrawLine.Line.Width = 3;                                                   //Sets widrh of Dwell
                }

                #region Drawing knife edge at the end of translated node path

                // Drawn first, so the frame shows the cycloidal lift of the previous tick.
                if (radioButton9.Checked)                                                       //If knife edge follower is selected
                {
                    PointPairList KEPoints = new PointPairList();                               //Creates a list of pointpairs for knife edge follower
                    KEPoints = DrawKnifeEdge();                                                 //Populates knife edge follower
                    
                    KEPoints = GetTranslatedPoints(KEPoints, translateDistance);                //Translates the knifeedge follower by translateDistance calculated continuously

                    LineItem KEDrawLine = pane.AddCurve("", KEPoints, Color.Black, SymbolType.None); //Plots the graphic plot of knife edge follower

                    PointPairList KELine = new PointPairList();                                 //Creates a list of pointpairs for vertical line to be plotted at the centre of knife edge follower
                    // Same guide line as in the other rises: from sqrt(R² - e²) up by _finalValue
                    // + 20.
                    KELine.Add(_offset, _baseRadius - (_baseRadius) * (1 - Math.Cos(Math.Asin(_offset / _baseRadius))));
                    KELine.Add(_offset, _baseRadius - (_baseRadius) * (1 - Math.Cos(Math.Asin(_offset / _baseRadius))) + _finalValue + 20);

                    LineItem KELineDraw = pane.AddCurve("", KELine, Color.Black, SymbolType.None);   //Plots the graphic plot of vertical line

                    // Closed form of the cycloidal lift: h(θ/β - sin(2πθ/β)/(2π)). With h = 30 and
                    // β = 120, θ = 30 gives about 2.73, θ = 60 gives 15 and θ = 120 gives 30. It
                    // is assigned, not accumulated.
                    if ((360 - CamRotationAngle) <= _finalAngle)    //Translates the follower only while the cycloidal ascent lasts
                        translateDistance = _finalValue * (Math.PI * (360 - CamRotationAngle) / _finalAngle - 0.5 * Math.Sin(2 * Math.PI * (360 - CamRotationAngle) / _finalAngle)) / Math.PI;
                    //Calculated by integrating (0.5*Valuechanged*2*pi/ascentAngle)*(1-Cos(2*pi*theta/ascentAngle)) by dTheta
                }
                #endregion

                #region Drawing roller cam profile

                // Separate if, so the roller profile depends only on radioButton10.
                if (radioButton10.Checked && _offset == 0)                                      //If roller follower is selected and offset is 0
                {
                    cp.PopulateCamProfileRoller();
                    dp.PopulateCamProfileRoller();

                    PointPairList pointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in cp.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }

                    BaseCircle primeCircle = new BaseCircle(_rollerRadius + _baseRadius);       //Creates a circle of radius base radius + roller radius
                    primeCircle.PopulateBaseCircle();

                    PointPairList PCM = new PointPairList();
                    foreach (MAPoint2D point in primeCircle.Trajectory)
                    {
                        PCM.Add(point.X, point.Y);
                    }

                    // cp.Trajectory2 then dp.Trajectory2 in one list; the loop order decides which
                    // ends are joined.
                    PointPairList secondPointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in cp.Trajectory2)
                    {
                        secondPointsForSMM.Add(point.X, point.Y);

                        PointPairList LRM = new PointPairList();
                        LRM.Add(0, 0);
                        LRM.Add(point.X, point.Y);

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);
                    }
                    foreach (MAPoint2D point in dp.Trajectory2)
                    {
                        secondPointsForSMM.Add(point.X, point.Y);
                    }

                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);
                    secondPointsForSMM = GetRotatedPoints(secondPointsForSMM, CamRotationAngle);

                    // No SymbolType, so ZedGraph's default symbol marks each point of this curve.
                    LineItem CDrawLine = pane.AddCurve("", pointsForSMM, Color.Red);
                    LineItem DDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);
                    LineItem PCDrawLine = pane.AddCurve("", PCM, Color.Black, SymbolType.None);
                    LineItem secondDrawLine = pane.AddCurve("", secondPointsForSMM, Color.Black, SymbolType.None);

                    CDrawLine.Line.Width = 3;
                    DDrawLine.Line.Width = 3;
                }
                else if (radioButton10.Checked)                                                 //If roller follower is selected and offset != 0
                {
                    cp.PopulateCamProfileRollerOffset();
                    dp.PopulateCamProfileRollerOffset();

                    BaseCircle primeCircle = new BaseCircle(_rollerRadius + _baseRadius);
                    primeCircle.PopulateBaseCircle();

                    PointPairList curvePoints = new PointPairList();
                    foreach (MAPoint2D point in primeCircle.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    LineItem PCDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    BaseCircle offsetCircle = new BaseCircle(_offset);
                    offsetCircle.PopulateBaseCircle();

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in offsetCircle.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    LineItem OCDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    // The rise first, then the dwell, in one polyline.
                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in cp.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem firstDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in cp.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem CDrawLine = pane.AddCurve("", curvePoints, Color.Red, SymbolType.None);

                    int i = 0;
                    foreach (MAPoint2D point in cp.Trajectory3)
                    {
                        curvePoints = new PointPairList();
                        curvePoints.Add(point.X, point.Y);
                        // Pairs cp.Trajectory3 and cp.Trajectory by index; Trajectory3 must not be
                        // the longer one.
                        curvePoints.Add(cp.Trajectory.ElementAt(i).X, cp.Trajectory.ElementAt(i).Y);

                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                        i++;
                    }

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem DDrawLine = pane.AddCurve("", curvePoints, Color.Blue, SymbolType.None);

                    CDrawLine.Line.Width = 3;
                    DDrawLine.Line.Width = 3;
                }

                if (radioButton10.Checked)                                                      //If roller follower is selected
                {
                    PointPairList RPoints = new PointPairList();
                    RPoints = DrawRoller();

                    RPoints = GetTranslatedPoints(RPoints, translateDistance);

                    // The cycloidal lift is symmetric about the middle of the rise. With h = 30
                    // and β = 120, θ = 90 gives about 27.27, which is 30 minus the 2.73 reached at
                    // θ = 30.
                    LineItem RDrawLine = pane.AddCurve("", RPoints, Color.Black, SymbolType.None);

                    // Same cycloidal law as for the knife edge, applied after the roller is drawn.
                    if ((360 - CamRotationAngle) <= _finalAngle)
                        translateDistance = _finalValue * (Math.PI * (360 - CamRotationAngle) / _finalAngle - 0.5 * Math.Sin(2 * Math.PI * (360 - CamRotationAngle) / _finalAngle)) / Math.PI;
                }
                #endregion
            }

            // A separate if, not part of the rise chain. The return law chosen by radioButton5 to
            // radioButton8 is drawn on top of any rise drawn above in the same frame. Both may
            // change translateDistance in one call, the rise first.
            if (radioButton5.Checked)                                                   //If CV descent profile is selected
            {
                // Only the four return blocks lower translateDistance, and only inside their
                // window. Between the end of the rise and the start of the return it keeps the
                // value the rise left. When none of radioButton5 to radioButton8 is checked, the
                // follower stays at that lift until the reset at the end of the revolution.
                ConstantVelocityProfile cv = new ConstantVelocityProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions,
                            _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                // The dwell after the return starts at _finalAngle + _dwellAngle + _descentAngle,
                // takes the rest of the revolution and sits at _initialValue. Example: 120 + 60 +
                // 90 = 270 leaves a 90 degree dwell from 270 to 360.
                DwellProfile dp = new DwellProfile(_finalAngle + _dwellAngle + _descentAngle, 360 - _finalAngle - _dwellAngle - _descentAngle,
                            _initialValue, _baseRadius, _offset, _rollerRadius);           //Dwell after the descent

                // If _finalAngle + _dwellAngle + _descentAngle exceeds 360, the dwell after the
                // return gets a negative length; for example 150 + 90 + 150 passes -30. The return
                // window then ends beyond θ = 360, which is never reached. The return lift is
                // therefore cut off by the reset at the end of the revolution instead of reaching
                // its end.
                if (radioButton9.Checked && _offset == 0)                               //If follower is knife edge and offset is 0
                {
                    // The return profile comes from the ...2 populate methods. The dwell uses the
                    // same methods as the dwell after the rise.
                    cv.PopulateCamProfileKnifeEdgeZeroOffset2();
                    dp.PopulateCamProfileKnifeEdgeZeroOffset();

                    // The return branches add no base, offset or prime circle. Those circles
                    // appear only when a rise law is also checked, because only the rise branches
                    // add them.
                    PointPairList pointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in cv.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);

                        PointPairList LRM = new PointPairList();
                        LRM.Add(0, 0);
                        LRM.Add(point.X, point.Y);

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }

                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);

                    LineItem CVDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);
                    LineItem DwellDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);

                    CVDrawLine.Line.Width = 3;
                    DwellDrawLine.Line.Width = 3;
                }
                else if (radioButton9.Checked)                                          //If follower is knife edge and offset != 0
                {
                    cv.PopulateCamProfileKnifeEdgeOffset2();
                    dp.PopulateCamProfileKnifeEdgeOffset();

                    PointPairList pointsForSMM = new PointPairList();
                    // i pairs cv.Trajectory3 with cv.Trajectory by position in the loop below.
                    int i = 0;
                    foreach (MAPoint2D point in cv.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }
                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    LineItem CVDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);

                    foreach (MAPoint2D point in cv.Trajectory3)
                    {
                        PointPairList LRM = new PointPairList();
                        LRM.Add(point.X, point.Y);
                        // Precondition: cv.Trajectory3 must not be longer than cv.Trajectory, or
                        // ElementAt throws ArgumentOutOfRangeException.
                        LRM.Add(cv.Trajectory.ElementAt(i).X, cv.Trajectory.ElementAt(i).Y);

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);

                        // No SymbolType, so ZedGraph's default symbol marks both ends of each LRM
                        // here.
                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black);

                        i++;
                    }

                    // A new list is assigned to pointsForSMM rather than clearing it, so the list
                    // already handed to AddCurve for the red return curve is left as it was.
                    pointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }
                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    LineItem DwellDrawLine = pane.AddCurve("", pointsForSMM, Color.Blue, SymbolType.None);

                    CVDrawLine.Line.Width = 3;
                    DwellDrawLine.Line.Width = 3;
                }

                // No guide line is added for the return; the follower is drawn before its lift is
                // updated.
                if (radioButton9.Checked)                                               //If knife edge follower is selected
                {
                    // With _dwellAngle = 0, the rise window θ <= _finalAngle and this return
                    // window share the tick θ = _finalAngle. The rise block has already updated
                    // translateDistance earlier in the same call, so this update is applied on top
                    // of it. With a positive dwell the two windows never overlap.
                    PointPairList KEPoints = new PointPairList();
                    KEPoints = DrawKnifeEdge();
                    // When a rise law is also checked, translateDistance already holds this call's
                    // rise update. This follower is then a second copy, one tick ahead of the one
                    // the rise block added. With a CV rise of 30 over 120 degrees, the two copies
                    // sit 0.25 apart during the rise and coincide once it ends.
                    KEPoints = GetTranslatedPoints(KEPoints, translateDistance);

                    // With _descentAngle = 0 the window shrinks to the single tick θ = _finalAngle
                    // + _dwellAngle. At that tick the step _finalValue / 0 is infinite, or NaN
                    // when _finalValue is also 0. The SHM, constant-acceleration and cycloidal
                    // returns divide by _descentAngle as well and give NaN at that tick.
                    LineItem KEDrawLine = pane.AddCurve("", KEPoints, Color.Black, SymbolType.None);

                    // The window is the return, from _finalAngle + _dwellAngle to that plus
                    // _descentAngle, with both bounds inclusive. The CV return subtracts
                    // _finalValue / _descentAngle per tick from whatever translateDistance holds,
                    // for example 30 / 90 ≈ 0.333. It therefore starts from the lift left by the
                    // rise branch above.
                    if ((360 - CamRotationAngle) <= _finalAngle + _dwellAngle + _descentAngle && (360 - CamRotationAngle) >= _finalAngle + _dwellAngle)
                        translateDistance -= _finalValue / _descentAngle;               //Moves the follower down while the descent lasts
                }

                // Separate if, so the roller return depends only on radioButton10.
                if (radioButton10.Checked && _offset == 0)                              //If roller follower is selected and offset is 0
                {
                    cv.PopulateCamProfileRoller2();
                    dp.PopulateCamProfileRoller();

                    // When PopulateCamProfileRoller2 leaves Trajectory empty, this skips all
                    // return drawing for the frame, dwell and LRMs included. The roller below is
                    // still drawn.
                    if (cv.Trajectory.Count > 0)
                    {
                        PointPairList curvePoints = new PointPairList();
                        foreach (MAPoint2D point in cv.Trajectory)
                        {
                            curvePoints.Add(point.X, point.Y);
                        }
                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                        // This overload takes no SymbolType, so ZedGraph's default symbol marks
                        // each point of the red return curve. The blue dwell below passes
                        // SymbolType.None.
                        LineItem CVDrawLine = pane.AddCurve("", curvePoints, Color.Red);

                        curvePoints = new PointPairList();
                        foreach (MAPoint2D point in dp.Trajectory)
                        {
                            curvePoints.Add(point.X, point.Y);
                        }
                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                        LineItem DwellDrawLine = pane.AddCurve("", curvePoints, Color.Blue, SymbolType.None);

                        curvePoints = new PointPairList();
                        foreach (MAPoint2D point in cv.Trajectory2)
                        {
                            curvePoints.Add(point.X, point.Y);

                            PointPairList LRM = new PointPairList();
                            LRM.Add(0, 0);
                            LRM.Add(point.X, point.Y);

                            LRM = GetRotatedPoints(LRM, CamRotationAngle);

                            // No SymbolType, so ZedGraph's default symbol marks both ends of each
                            // LRM.
                            LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black);
                        }
                        foreach (MAPoint2D point in dp.Trajectory2)
                        {
                            curvePoints.Add(point.X, point.Y);
                        }
                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                        LineItem secondDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                        CVDrawLine.Line.Width = 3;
                        DwellDrawLine.Line.Width = 3;
                    }
                }
                else if (radioButton10.Checked)                                         //If roller follower is selected and offset != 0
                {
                    // As in the zero-offset roller return, no prime or offset circle is added
                    // here. With no rise law checked, the offset roller view shows the return
                    // curves without them.
                    cv.PopulateCamProfileRollerOffset2();
                    dp.PopulateCamProfileRollerOffset();

                    PointPairList curvePoints = new PointPairList();
                    foreach (MAPoint2D point in cv.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    // The return first, then the dwell after it, in one polyline joined at their
                    // meeting ends.
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem firstDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in cv.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    // No SymbolType here either, so each point of the red cv.Trajectory2 curve
                    // gets ZedGraph's default symbol.
                    LineItem CVDrawLine = pane.AddCurve("", curvePoints, Color.Red);

                    int i = 0;
                    foreach (MAPoint2D point in cv.Trajectory3)
                    {
                        curvePoints = new PointPairList();
                        curvePoints.Add(point.X, point.Y);
                        // Pairs cv.Trajectory3 and cv.Trajectory by index; Trajectory3 must not be
                        // the longer one.
                        curvePoints.Add(cv.Trajectory.ElementAt(i).X, cv.Trajectory.ElementAt(i).Y);

                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                        i++;
                    }

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem DwellDrawLine = pane.AddCurve("", curvePoints, Color.Blue, SymbolType.None);

                    CVDrawLine.Line.Width = 3;
                    DwellDrawLine.Line.Width = 3;
                }

                if (radioButton10.Checked)                                              //If roller follower is selected
                {
                    PointPairList RPoints = new PointPairList();
                    RPoints = DrawRoller();
                    // As on the knife-edge side, this roller is drawn after the rise block's
                    // update in the same call. During the rise it therefore sits one step above
                    // the roller the rise block added.
                    RPoints = GetTranslatedPoints(RPoints, translateDistance);

                    // The CV return is the only return law that subtracts instead of assigning.
                    // With no rise law checked, translateDistance is still 0 when its window
                    // opens, so the roller moves below its starting height.
                    LineItem RDrawLine = pane.AddCurve("", RPoints, Color.Black, SymbolType.None);

                    // Same inclusive window and the same step of _finalValue / _descentAngle as
                    // for the knife edge, subtracted after the roller is drawn.
                    if ((360 - CamRotationAngle) <= _finalAngle + _dwellAngle + _descentAngle && (360 - CamRotationAngle) >= _finalAngle + _dwellAngle)
                        translateDistance -= _finalValue / _descentAngle;
                }
            }
            else if (radioButton6.Checked)                                              //If SHM descent profile is selected
            {
                // Same construction as the CV return. The SHM return lift below is assigned from
                // θ, not accumulated.
                SHMProfile shm = new SHMProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions,
                        _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                // The dwell runs from the end of the return to 360 degrees at _initialValue.
                DwellProfile dp = new DwellProfile(_finalAngle + _dwellAngle + _descentAngle, 360 - _finalAngle - _dwellAngle - _descentAngle,
                        _initialValue, _baseRadius, _offset, _rollerRadius);

                if (radioButton9.Checked && _offset == 0)
                {
                    shm.PopulateCamProfileKnifeEdgeZeroOffset2();
                    dp.PopulateCamProfileKnifeEdgeZeroOffset();

                    PointPairList pointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in shm.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);

                        PointPairList LRM = new PointPairList();
                        LRM.Add(0, 0);
                        LRM.Add(point.X, point.Y);

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }

                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);

                    LineItem CVDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);
                    LineItem DwellDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);

                    CVDrawLine.Line.Width = 3;
                    DwellDrawLine.Line.Width = 3;
                }
                else if (radioButton9.Checked)
                {
                    shm.PopulateCamProfileKnifeEdgeOffset2();
                    dp.PopulateCamProfileKnifeEdgeOffset();

                    PointPairList pointsForSMM = new PointPairList();
                    // i pairs shm.Trajectory3 with shm.Trajectory by position in the loop below.
                    int i = 0;
                    foreach (MAPoint2D point in shm.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }
                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    LineItem CVDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);

                    foreach (MAPoint2D point in shm.Trajectory3)
                    {
                        PointPairList LRM = new PointPairList();
                        LRM.Add(point.X, point.Y);
                        // Precondition: shm.Trajectory3 must not be longer than shm.Trajectory.
                        LRM.Add(shm.Trajectory.ElementAt(i).X, shm.Trajectory.ElementAt(i).Y);

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);

                        i++;
                    }

                    pointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }
                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    LineItem DwellDrawLine = pane.AddCurve("", pointsForSMM, Color.Blue, SymbolType.None);

                    CVDrawLine.Line.Width = 3;
                    DwellDrawLine.Line.Width = 3;
                }

                if (radioButton9.Checked)
                {
                    PointPairList KEPoints = new PointPairList();
                    KEPoints = DrawKnifeEdge();
                    KEPoints = GetTranslatedPoints(KEPoints, translateDistance);

                    // The SHM return assigns the lift from θ, so its first tick sets it to
                    // _finalValue whatever the rise left. The constant-acceleration and cycloidal
                    // returns assign in the same way. When no rise law is checked, the follower
                    // therefore jumps from 0 to _finalValue as the return window opens.
                    LineItem KEDrawLine = pane.AddCurve("", KEPoints, Color.Black, SymbolType.None);

                    // The SHM rise formula run backwards. Its cosine argument π(β_d - (θ - β -
                    // δ))/β_d falls from π to 0 across the return, so the lift falls from h to 0.
                    // With h = 30, β = 120, δ = 60 and β_d = 90: θ = 180 gives 30, θ = 225 gives
                    // 15 and θ = 270 gives 0.
                    if ((360 - CamRotationAngle) <= _finalAngle + _dwellAngle + _descentAngle && (360 - CamRotationAngle) >= _finalAngle + _dwellAngle)
                        translateDistance = _finalValue * 0.5 * (1 - Math.Cos(Math.PI * (_descentAngle - (360 - CamRotationAngle) + _dwellAngle + _finalAngle) / _descentAngle));
                }

                if (radioButton10.Checked && _offset == 0)
                {
                    shm.PopulateCamProfileRoller2();
                    dp.PopulateCamProfileRoller();

                    // An empty Trajectory skips all return drawing for this frame; the roller is
                    // still drawn below.
                    if (shm.Trajectory.Count > 0)
                    {
                        PointPairList curvePoints = new PointPairList();
                        foreach (MAPoint2D point in shm.Trajectory)
                        {
                            curvePoints.Add(point.X, point.Y);
                        }
                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                        LineItem CVDrawLine = pane.AddCurve("", curvePoints, Color.Red, SymbolType.None);

                        curvePoints = new PointPairList();
                        foreach (MAPoint2D point in dp.Trajectory)
                        {
                            curvePoints.Add(point.X, point.Y);
                        }
                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                        LineItem DwellDrawLine = pane.AddCurve("", curvePoints, Color.Blue, SymbolType.None);

                        curvePoints = new PointPairList();
                        foreach (MAPoint2D point in shm.Trajectory2)
                        {
                            curvePoints.Add(point.X, point.Y);

                            PointPairList LRM = new PointPairList();
                            LRM.Add(0, 0);
                            LRM.Add(point.X, point.Y);

                            LRM = GetRotatedPoints(LRM, CamRotationAngle);

                            LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);
                        }
                        foreach (MAPoint2D point in dp.Trajectory2)
                        {
                            curvePoints.Add(point.X, point.Y);
                        }
                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                        LineItem secondDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                        CVDrawLine.Line.Width = 3;
                        DwellDrawLine.Line.Width = 3;
                    }
                }
                else if (radioButton10.Checked)
                {
                    shm.PopulateCamProfileRollerOffset2();
                    dp.PopulateCamProfileRollerOffset();

                    PointPairList curvePoints = new PointPairList();
                    foreach (MAPoint2D point in shm.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    // The return first, then the dwell, in one polyline.
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem firstDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in shm.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem CVDrawLine = pane.AddCurve("", curvePoints, Color.Red, SymbolType.None);

                    int i = 0;
                    foreach (MAPoint2D point in shm.Trajectory3)
                    {
                        curvePoints = new PointPairList();
                        curvePoints.Add(point.X, point.Y);
                        // Pairs shm.Trajectory3 and shm.Trajectory by index; Trajectory3 must not
                        // be the longer one.
                        curvePoints.Add(shm.Trajectory.ElementAt(i).X, shm.Trajectory.ElementAt(i).Y);

                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                        i++;
                    }

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem DwellDrawLine = pane.AddCurve("", curvePoints, Color.Blue, SymbolType.None);

                    CVDrawLine.Line.Width = 3;
                    DwellDrawLine.Line.Width = 3;
                }

                if (radioButton10.Checked)
                {
                    PointPairList RPoints = new PointPairList();
                    RPoints = DrawRoller();
                    RPoints = GetTranslatedPoints(RPoints, translateDistance);

                    // The cosine argument reaches 0 when θ = _finalAngle + _dwellAngle +
                    // _descentAngle, so the roller lands exactly at 0 on the last tick of the
                    // window.
                    LineItem RDrawLine = pane.AddCurve("", RPoints, Color.Black, SymbolType.None);

                    // Same SHM return law as for the knife edge, applied after the roller is
                    // drawn.
                    if ((360 - CamRotationAngle) <= _finalAngle + _dwellAngle + _descentAngle && (360 - CamRotationAngle) >= _finalAngle + _dwellAngle)
                        translateDistance = _finalValue * 0.5 * (1 - Math.Cos(Math.PI * (_descentAngle - (360 - CamRotationAngle) + _dwellAngle + _finalAngle) / _descentAngle));
                }
            }
            else if (radioButton7.Checked)                                              //If constant acceleration descent profile is selected
            {
                // Same construction as the other returns. The lift below uses _descentAngle in
                // place of _finalAngle.
                ConstantAccelerationProfile ca = new ConstantAccelerationProfile(_initialAngle, _finalAngle, _initialValue, _finalValue,
                        _noOfDivisions, _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                // The dwell runs from the end of the return to 360 degrees at _initialValue.
                DwellProfile dp = new DwellProfile(_finalAngle + _dwellAngle + _descentAngle, 360 - _finalAngle - _dwellAngle - _descentAngle,
                        _initialValue, _baseRadius, _offset, _rollerRadius);

                if (radioButton9.Checked && _offset == 0)
                {
                    ca.PopulateCamProfileKnifeEdgeZeroOffset2();
                    dp.PopulateCamProfileKnifeEdgeZeroOffset();

                    PointPairList pointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in ca.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);

                        PointPairList LRM = new PointPairList();
                        LRM.Add(0, 0);
                        LRM.Add(point.X, point.Y);

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }

                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);

                    LineItem CDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);
                    LineItem DDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);

                    CDrawLine.Line.Width = 3;
                    DDrawLine.Line.Width = 3;
                }
                else if (radioButton9.Checked)
                {
                    ca.PopulateCamProfileKnifeEdgeOffset2();
                    dp.PopulateCamProfileKnifeEdgeOffset();

                    PointPairList pointsForSMM = new PointPairList();
                    // i pairs ca.Trajectory3 with ca.Trajectory by position in the loop below.
                    int i = 0;
                    foreach (MAPoint2D point in ca.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }
                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    LineItem CDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);

                    foreach (MAPoint2D point in ca.Trajectory3)
                    {
                        PointPairList LRM = new PointPairList();
                        LRM.Add(point.X, point.Y);
                        // Precondition: ca.Trajectory3 must not be longer than ca.Trajectory.
                        LRM.Add(ca.Trajectory.ElementAt(i).X, ca.Trajectory.ElementAt(i).Y);

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);

                        i++;
                    }

                    pointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }
                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    LineItem DDrawLine = pane.AddCurve("", pointsForSMM, Color.Blue, SymbolType.None);

                    CDrawLine.Line.Width = 3;
                    DDrawLine.Line.Width = 3;
                }

                if (radioButton9.Checked)
                {
                    PointPairList KEPoints = new PointPairList();
                    KEPoints = DrawKnifeEdge();
                    KEPoints = GetTranslatedPoints(KEPoints, translateDistance);

                    LineItem KEDrawLine = pane.AddCurve("", KEPoints, Color.Black, SymbolType.None);

                    // Two halves as in the rise, with omega cancelling. In the last half, with r
                    // the angle left, dist = 2hr²/β_d². In the first half, with time measured from
                    // the start of the return, dist = h - 2h(θ - β - δ)²/β_d². Both give h/2 at
                    // the midpoint. With h = 30 and β_d = 90, 30 degrees into the return gives
                    // about 23.33 and 60 degrees in gives about 6.67. A zero _rpm yields NaN.
                    if ((360 - CamRotationAngle) <= _finalAngle + _dwellAngle + _descentAngle && (360 - CamRotationAngle) >= _finalAngle + _dwellAngle)
                    {
                        double omega = (2 * Math.PI) * _rpm / 60;                   //Converts rpm into angular velocity
                        // This uses _descentAngle where the rise uses _finalAngle. With h = 30,
                        // β_d = 90 and 60 rpm, the value is 4 × 30 × 39.48 / 8100 ≈ 0.585.
                        double acceleration = (4 * _finalValue * omega * omega) / (_descentAngle * _descentAngle);
                        double remainingAngle = _finalAngle + _dwellAngle + _descentAngle - (360 - CamRotationAngle);  //Angle left until the descent ends
                        double time;
                        double dist;
                        // The half is chosen by the remaining angle, so this branch covers the
                        // second half of the return and drives the lift to 0 at its end.
                        if (remainingAngle <= _descentAngle / 2)
                        {
                            time = remainingAngle / omega;
                            dist = 0.5 * acceleration * time * time;
                        }
                        else
                        {
                            // The angle since the return began; at its start this gives dist =
                            // _finalValue.
                            time = (360 - CamRotationAngle - _finalAngle - _dwellAngle) / omega;
                            dist = _finalValue - 0.5 * acceleration * time * time;
                        }
                        // Assigned, so the lift is exactly 0 at the last tick of the window,
                        // whatever the earlier ticks produced.
                        translateDistance = dist;
                    }
                }

                if (radioButton10.Checked && _offset == 0)
                {
                    ca.PopulateCamProfileRoller2();
                    dp.PopulateCamProfileRoller();

                    // An empty Trajectory skips all return drawing for this frame; the roller is
                    // still drawn below.
                    if (ca.Trajectory.Count > 0)
                    {
                        PointPairList curvePoints = new PointPairList();
                        foreach (MAPoint2D point in ca.Trajectory)
                        {
                            curvePoints.Add(point.X, point.Y);
                        }
                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                        LineItem CDrawLine = pane.AddCurve("", curvePoints, Color.Red, SymbolType.None);

                        curvePoints = new PointPairList();
                        foreach (MAPoint2D point in dp.Trajectory)
                        {
                            curvePoints.Add(point.X, point.Y);
                        }
                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                        LineItem DDrawLine = pane.AddCurve("", curvePoints, Color.Blue, SymbolType.None);

                        curvePoints = new PointPairList();
                        foreach (MAPoint2D point in ca.Trajectory2)
                        {
                            curvePoints.Add(point.X, point.Y);

                            PointPairList LRM = new PointPairList();
                            LRM.Add(0, 0);
                            LRM.Add(point.X, point.Y);

                            LRM = GetRotatedPoints(LRM, CamRotationAngle);

                            LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);
                        }
                        foreach (MAPoint2D point in dp.Trajectory2)
                        {
                            curvePoints.Add(point.X, point.Y);
                        }
                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                        LineItem secondDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                        CDrawLine.Line.Width = 3;
                        DDrawLine.Line.Width = 3;
                    }
                }
                else if (radioButton10.Checked)
                {
                    ca.PopulateCamProfileRollerOffset2();
                    dp.PopulateCamProfileRollerOffset();

                    PointPairList curvePoints = new PointPairList();
                    foreach (MAPoint2D point in ca.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    // The return first, then the dwell, in one polyline.
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem firstDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in ca.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem CDrawLine = pane.AddCurve("", curvePoints, Color.Red, SymbolType.None);

                    int i = 0;
                    foreach (MAPoint2D point in ca.Trajectory3)
                    {
                        curvePoints = new PointPairList();
                        curvePoints.Add(point.X, point.Y);
                        // Pairs ca.Trajectory3 and ca.Trajectory by index; Trajectory3 must not be
                        // the longer one.
                        curvePoints.Add(ca.Trajectory.ElementAt(i).X, ca.Trajectory.ElementAt(i).Y);

                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                        i++;
                    }

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem DDrawLine = pane.AddCurve("", curvePoints, Color.Blue, SymbolType.None);

                    CDrawLine.Line.Width = 3;
                    DDrawLine.Line.Width = 3;
                }

                if (radioButton10.Checked)
                {
                    PointPairList RPoints = new PointPairList();
                    RPoints = DrawRoller();
                    RPoints = GetTranslatedPoints(RPoints, translateDistance);

                    LineItem RDrawLine = pane.AddCurve("", RPoints, Color.Black, SymbolType.None);

                    // Same two-half return as for the knife edge: 2hr²/β_d² near the end, h - 2h(θ
                    // - β - δ)²/β_d² near the start.
                    if ((360 - CamRotationAngle) <= _finalAngle + _dwellAngle + _descentAngle && (360 - CamRotationAngle) >= _finalAngle + _dwellAngle)
                    {
                        double omega = (2 * Math.PI) * _rpm / 60;
                        double acceleration = (4 * _finalValue * omega * omega) / (_descentAngle * _descentAngle);
                        // With _finalAngle = 120, _dwellAngle = 60, _descentAngle = 90 and θ =
                        // 240, remainingAngle is 30. That falls in the last half of the return and
                        // gives 2 × 30 × 900 / 8100 ≈ 6.67.
                        double remainingAngle = _finalAngle + _dwellAngle + _descentAngle - (360 - CamRotationAngle);
                        double time;
                        double dist;
                        // The midpoint of the return, where remainingAngle = _descentAngle / 2,
                        // goes to this branch. Both branches give _finalValue / 2 there; with a
                        // lift of 30 and β_d = 90 that is 2 × 30 × 2025 / 8100 = 15.
                        if (remainingAngle <= _descentAngle / 2)
                        {
                            time = remainingAngle / omega;
                            dist = 0.5 * acceleration * time * time;
                        }
                        else
                        {
                            // At the start of the window, θ = _finalAngle + _dwellAngle, time is 0
                            // and dist is exactly _finalValue. Thirty degrees in, it is 30 - 2 ×
                            // 30 × 900 / 8100 ≈ 23.33.
                            time = (360 - CamRotationAngle - _finalAngle - _dwellAngle) / omega;
                            dist = _finalValue - 0.5 * acceleration * time * time;
                        }
                        translateDistance = dist;
                    }
                }
            }
            else if (radioButton8.Checked)                                              //If cycloidal descent profile is selected
            {
                // Same construction as the other returns.
                CycloidalProfile cp = new CycloidalProfile(_initialAngle, _finalAngle, _initialValue, _finalValue, _noOfDivisions,
                            _rpm, _dwellAngle, _descentAngle, _baseRadius, _offset, _rollerRadius);
                // The dwell runs from the end of the return to 360 degrees at _initialValue.
                DwellProfile dp = new DwellProfile(_finalAngle + _dwellAngle + _descentAngle, 360 - _finalAngle - _dwellAngle - _descentAngle,
                            _initialValue, _baseRadius, _offset, _rollerRadius);

                if (radioButton9.Checked && _offset == 0)
                {
                    cp.PopulateCamProfileKnifeEdgeZeroOffset2();
                    dp.PopulateCamProfileKnifeEdgeZeroOffset();

                    PointPairList pointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in cp.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);

                        PointPairList LRM = new PointPairList();
                        LRM.Add(0, 0);
                        LRM.Add(point.X, point.Y);

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);
                    }

                    PointPairList dwellPointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        dwellPointsForSMM.Add(point.X, point.Y);
                    }

                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    dwellPointsForSMM = GetRotatedPoints(dwellPointsForSMM, CamRotationAngle);

                    LineItem CDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);
                    LineItem DDrawLine = pane.AddCurve("", dwellPointsForSMM, Color.Blue, SymbolType.None);

                    CDrawLine.Line.Width = 3;
                    DDrawLine.Line.Width = 3;
                }
                else if (radioButton9.Checked)
                {
                    cp.PopulateCamProfileKnifeEdgeOffset2();
                    dp.PopulateCamProfileKnifeEdgeOffset();

                    PointPairList pointsForSMM = new PointPairList();
                    // i pairs cp.Trajectory3 with cp.Trajectory by position in the loop below.
                    int i = 0;
                    foreach (MAPoint2D point in cp.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }
                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    LineItem CDrawLine = pane.AddCurve("", pointsForSMM, Color.Red, SymbolType.None);

                    foreach (MAPoint2D point in cp.Trajectory3)
                    {
                        PointPairList LRM = new PointPairList();
                        LRM.Add(point.X, point.Y);
                        // Precondition: cp.Trajectory3 must not be longer than cp.Trajectory.
                        LRM.Add(cp.Trajectory.ElementAt(i).X, cp.Trajectory.ElementAt(i).Y);

                        LRM = GetRotatedPoints(LRM, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);

                        i++;
                    }

                    pointsForSMM = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        pointsForSMM.Add(point.X, point.Y);
                    }
                    pointsForSMM = GetRotatedPoints(pointsForSMM, CamRotationAngle);
                    LineItem DDrawLine = pane.AddCurve("", pointsForSMM, Color.Blue, SymbolType.None);

                    CDrawLine.Line.Width = 3;
                    DDrawLine.Line.Width = 3;
                }

                if (radioButton9.Checked)
                {
                    PointPairList KEPoints = new PointPairList();
                    KEPoints = DrawKnifeEdge();
                    KEPoints = GetTranslatedPoints(KEPoints, translateDistance);

                    LineItem KEDrawLine = pane.AddCurve("", KEPoints, Color.Black, SymbolType.None);

                    // The cycloidal return, written in φ, the angle left until the return ends:
                    // h(φ/β_d - sin(2πφ/β_d)/(2π)). φ = β_d at the start gives h, and φ = 0 at the
                    // end gives 0. With h = 30 and β_d = 90, φ = 45 gives 15.
                    if ((360 - CamRotationAngle) <= _finalAngle + _dwellAngle + _descentAngle && (360 - CamRotationAngle) >= _finalAngle + _dwellAngle)
                        translateDistance = _finalValue * (Math.PI * (_finalAngle + _dwellAngle + _descentAngle - (360 - CamRotationAngle)) / _descentAngle
                            - 0.5 * Math.Sin(2 * Math.PI * (_finalAngle + _dwellAngle + _descentAngle - (360 - CamRotationAngle)) / _descentAngle)) / Math.PI;
                }

                if (radioButton10.Checked && _offset == 0)
                {
                    cp.PopulateCamProfileRoller2();
                    dp.PopulateCamProfileRoller();

                    // An empty Trajectory skips all return drawing for this frame; the roller is
                    // still drawn below.
                    if (cp.Trajectory.Count > 0)
                    {
                        PointPairList curvePoints = new PointPairList();
                        foreach (MAPoint2D point in cp.Trajectory)
                        {
                            curvePoints.Add(point.X, point.Y);
                        }
                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                        LineItem CDrawLine = pane.AddCurve("", curvePoints, Color.Red, SymbolType.None);

                        curvePoints = new PointPairList();
                        foreach (MAPoint2D point in dp.Trajectory)
                        {
                            curvePoints.Add(point.X, point.Y);
                        }
                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                        LineItem DDrawLine = pane.AddCurve("", curvePoints, Color.Blue, SymbolType.None);

                        curvePoints = new PointPairList();
                        foreach (MAPoint2D point in cp.Trajectory2)
                        {
                            curvePoints.Add(point.X, point.Y);

                            PointPairList LRM = new PointPairList();
                            LRM.Add(0, 0);
                            LRM.Add(point.X, point.Y);

                            LRM = GetRotatedPoints(LRM, CamRotationAngle);

                            LineItem LRMDrawLine = pane.AddCurve("", LRM, Color.Black, SymbolType.None);
                        }
                        foreach (MAPoint2D point in dp.Trajectory2)
                        {
                            curvePoints.Add(point.X, point.Y);
                        }
                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                        LineItem secondDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                        CDrawLine.Line.Width = 3;
                        DDrawLine.Line.Width = 3;
                    }
                }
                else if (radioButton10.Checked)
                {
                    cp.PopulateCamProfileRollerOffset2();
                    dp.PopulateCamProfileRollerOffset();

                    PointPairList curvePoints = new PointPairList();
                    foreach (MAPoint2D point in cp.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    // The return first, then the dwell, in one polyline.
                    foreach (MAPoint2D point in dp.Trajectory)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem firstDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in cp.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem CDrawLine = pane.AddCurve("", curvePoints, Color.Red, SymbolType.None);

                    int i = 0;
                    foreach (MAPoint2D point in cp.Trajectory3)
                    {
                        curvePoints = new PointPairList();
                        curvePoints.Add(point.X, point.Y);
                        // Pairs cp.Trajectory3 and cp.Trajectory by index; Trajectory3 must not be
                        // the longer one.
                        curvePoints.Add(cp.Trajectory.ElementAt(i).X, cp.Trajectory.ElementAt(i).Y);

                        curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);

                        LineItem LRMDrawLine = pane.AddCurve("", curvePoints, Color.Black, SymbolType.None);

                        i++;
                    }

                    curvePoints = new PointPairList();
                    foreach (MAPoint2D point in dp.Trajectory2)
                    {
                        curvePoints.Add(point.X, point.Y);
                    }
                    curvePoints = GetRotatedPoints(curvePoints, CamRotationAngle);
                    LineItem DDrawLine = pane.AddCurve("", curvePoints, Color.Blue, SymbolType.None);

                    CDrawLine.Line.Width = 3;
                    DDrawLine.Line.Width = 3;
                }

                if (radioButton10.Checked)
                {
                    PointPairList RPoints = new PointPairList();
                    RPoints = DrawRoller();
                    RPoints = GetTranslatedPoints(RPoints, translateDistance);

                    // The cycloidal return falls symmetrically. With h = 30 and β_d = 90, 30
                    // degrees left gives about 5.87 and 60 degrees left gives about 24.13.
                    LineItem RDrawLine = pane.AddCurve("", RPoints, Color.Black, SymbolType.None);

                    // Same cycloidal return as for the knife edge, applied after the roller is
                    // drawn.
                    if ((360 - CamRotationAngle) <= _finalAngle + _dwellAngle + _descentAngle && (360 - CamRotationAngle) >= _finalAngle + _dwellAngle)
                        translateDistance = _finalValue * (Math.PI * (_finalAngle + _dwellAngle + _descentAngle - (360 - CamRotationAngle)) / _descentAngle
                            - 0.5 * Math.Sin(2 * Math.PI * (_finalAngle + _dwellAngle + _descentAngle - (360 - CamRotationAngle)) / _descentAngle)) / Math.PI;
                }
            }

            // The axes are symmetric about the origin by _finalValue + _baseRadius + 10, with 25
            // instead of 10 at the top. This keeps the knife-edge guide line, which ends at most
            // _baseRadius + _finalValue + 20 high, in view. Example: h = 30 and R = 40 give x from
            // -80 to 80 and y from -80 to 95. With neither follower checked, the previous limits
            // stay.
            if (radioButton9.Checked)       //Sets the axis limits depending upon the follower type
            {
                pane.XAxis.Scale.Min = -_finalValue - _baseRadius - 10;
                pane.XAxis.Scale.Max = _finalValue + _baseRadius + 10;
                pane.YAxis.Scale.Min = -_finalValue - _baseRadius - 10;
                pane.YAxis.Scale.Max = _finalValue + _baseRadius + 25;
            }
            else if (radioButton10.Checked)
            {
                // The roller widens every limit by _rollerRadius. With r = 10 in the example
                // above, x runs from -90 to 90 and y from -90 to 105.
                pane.XAxis.Scale.Min = -_finalValue - _baseRadius - _rollerRadius - 10;
                pane.XAxis.Scale.Max = _finalValue + _baseRadius + _rollerRadius + 10;
                pane.YAxis.Scale.Min = -_finalValue - _baseRadius - _rollerRadius - 10;
                pane.YAxis.Scale.Max = _finalValue + _baseRadius + 25 + _rollerRadius;
            }

            // A single refresh after every curve is in, so only complete frames are shown.
            zedGraphControl4.Refresh();     //Refresh the graph

            // The revolution ends on the frame drawn at CamRotationAngle 0, that is θ = 360.
            if (CamRotationAngle == 0)      //Checks if cam has completed one complete cycle and if then reset Camrotation angle
            {
                CamRotationAngle = 360;
                // translateDistance must go back to 0 here because the CV laws build the lift by
                // adding steps to it.
                translateDistance = 0;
                // count is zeroed together with the rest of the per-revolution state; this method
                // does not read it.
                count = 0;
                cmd_AnimateCam.Text = "Animate Cam";    //Changes the name of animate button
                // The animation stops after one revolution, and the button text is set back to
                // match.
                timer5.Stop();                          //Stops the timer
            }
            // This runs after the reset as well, so the next call starts at 359, which is θ = 1,
            // not at 360.
            CamRotationAngle--; //Decreases CamRotationAngle by 1
        }
    }
}
