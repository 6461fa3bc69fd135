/*
 * Stores a mechanism's parts and joints, builds a shared time grid, and fills the driving joint's
 * position, velocity and acceleration at every time sample using the profile chosen in
 * MAGlobalClass.InputJointTrajectory. ComputeSimData fixes the order of work: it clears old
 * results, builds timeList, fills the input joint, then calls PopulateOtherJointsTrajectory and
 * PopulatePartsSimData. The dynamics entry points run that same sequence first and then add their
 * own step. Draw renders every part at one frame index. PopulateGraphPlotCouplerCurve reads the
 * shared MAGlobalClass.TracePointList, which the constructor resets.
 */
using System;
using System.Collections.Generic;
using OpenTK; // only for Vector3d
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using MathNet.Numerics.LinearAlgebra; //For Matrix<double>
using ValreNex;
using ZedGraph;

namespace MAModel
{
    /// <summary>
    /// Represents a collection of links called MAPart and joints named
    /// MAJoint. MAAssembly defines all pin driver, pin forces and solution
    /// process.
    /// </summary>
    public partial class MAAssembly : MAComponent
    {
        #region Member attributes
        /// <summary>
        /// Parts iterated by Populate3DModel, Draw and ClearSimData; only ClearSimData checks it
        /// for null, so the other two need it set first.
        /// </summary>
        protected List<MAPart> partsList;
        protected List<MAJoint> jointsList;
        protected int dof;
        protected int currentFrame;
        /// <summary>
        /// Together with timeSpan this sets the time grid: noOfSteps intervals give noOfSteps + 1
        /// samples.
        /// </summary>
        protected int noOfSteps;
        protected double timeSpan;
        /// <summary>
        /// Sample times from 0 to timeSpan, rebuilt on every ComputeSimData; each MAPart plot
        /// method pairs its i-th value with the i-th entry here.
        /// </summary>
        public List<double> timeList;
        /// <summary>
        /// The driven joint whose value, velocity and acceleration lists the trajectory methods
        /// fill.
        /// </summary>
        protected MAJoint inputJoint;

        /// <summary>
        /// Simulation/Analysis data.
        /// </summary>
        private double _value;
        /// <summary>
        /// With _value, these hold only the latest computed sample and are overwritten on each pass
        /// of a trajectory loop.
        /// </summary>
        private double _velocityValue;
        private double _accValue;

        protected MACouplerCurve couplercurve;

        /// <summary>
        /// Gates ClearSimData: while false, clearing does nothing; ComputeSimData sets it after
        /// filling data and nothing shown here resets it.
        /// </summary>
        protected bool simDataExists = false;

        /// <summary>
        /// Number of input rotations of the input joint
        /// </summary>
        protected int inputRotations = 1;

        private MAGravityProperty gravityProperty;

        public int variable;

        /// <summary>
        /// Coupler Curve
        /// </summary>
        protected MAGraphPlot graphPlotCouplerCurve = new MAGraphPlot();

        #endregion

        #region Accessor functions
        public MAGravityProperty GravityProperty
        {
            get
            {
                return gravityProperty;
            }
            set
            {
                gravityProperty = value;
            }
        }

        public MAGraphPlot GraphPlotCouplerCurve
        {
            get
            {
                return graphPlotCouplerCurve;
            }
            set
            {
                graphPlotCouplerCurve = value;
            }
        }

        /// <summary>
        /// Rebuilds the coupler-curve plot from scratch out of the global trace points.
        /// </summary>
        public void PopulateGraphPlotCouplerCurve()
        {
            graphPlotCouplerCurve.PointPairList.Clear();

            // Each trace point (x, y) is plotted as (y, -x), a 90 degree clockwise turn; for
            // example (2, 5) becomes (5, -2).
            foreach (MAPoints point in MAGlobalClass.TracePointList)
                graphPlotCouplerCurve.PointPairList.Add(point.Y, -point.X);
        }

        /// <summary>
        /// Coupler curve
        /// </summary>
        public MACouplerCurve Couplercurve
        {
            get
            {
                return couplercurve;
            }
            set
            {
                couplercurve = value;
            }
        }

        /// <summary>
        /// Collection of all the parts in a mechanism
        /// </summary>
        public List<MAPart> PartsList
        {
            get
            {
                return partsList;
            }
            set
            {
                partsList = value;
            }
        }

        /// <summary>
        /// Collection of all the joints in a mechanism
        /// </summary>
        public List<MAJoint> JointsList
        {
            get
            {
                return jointsList;
            }
            set
            {
                jointsList = value;
            }
        }

        /// <summary>
        /// Degrees of freedom of the mechanism
        /// </summary>
        public int DOF
        {
            get
            {
                return dof;
            }
            set
            {
                dof = value;
            }
        }

        /// <summary>
        /// Current simulation time step
        /// </summary>
        public int CurrentFrame
        {
            get
            {
                return currentFrame;
            }
            set
            {
                currentFrame = value;
            }
        }

        /// <summary>
        /// Whether simulation data exists or not
        /// </summary>
        public bool SimDataExists
        {
            get
            {
                return simDataExists;
            }
            set
            {
                simDataExists = value;
            }
        }

        /// <summary>
        /// Number of steps in a simulation
        /// </summary>
        public int NoOfSteps
        {
            get { return noOfSteps; }
            set { noOfSteps = value; }
        }

        /// <summary>
        /// Simulation time span
        /// </summary>
        public double TimeSpan
        {
            get { return timeSpan; }
            set { timeSpan = value; }
        }

        /// <summary>
        /// Input joint is the driving joint and it has JVAX properties
        /// </summary>
        public MAJoint InputJoint
        {
            get { return inputJoint; }
            set { inputJoint = value; }
        }

        #endregion

        #region Constructor
        public MAAssembly()
        {
            gravityProperty = new MAGravityProperty();
            // A mechanism starts with no trace; the ones that trace refill these lists.
            MAGlobalClass.TracePointList = new List<MAPoints>();
            MAGlobalClass.TracePointList1 = new List<MAPoints>();

            // Default grid: 100 steps over a span of 1, so timeList becomes 0, 0.01 ... 1 with 101
            // entries.
            noOfSteps = 100;
            timeSpan = 1;
        }
        #endregion

        #region 3D model methods

        /// <summary>
        /// Function to update the mechanism based on parameters
        /// </summary>
        public virtual void UpdateMechanism()
        {

        }

        /// <summary>
        /// Prepares the model for a 3D drawing
        /// </summary>
        public virtual void PopulateLinksShape()
        {

        }

        /// <summary>
        /// Prepares the links for a 3D drawing
        /// </summary>
        public override void Populate3DModel()
        {
            // Each part compiles its own display list here, which must happen before Draw replays
            // it.
            foreach (MAPart link in partsList)
            {
                link.Populate3DModel();
            }
        }

        #endregion

        #region Assembly methods

        /// <summary>
        /// Find the input joint limit based on the type of the mechanism
        /// It also determines whether any of the linear or rotational springs
        /// slider mechanism limits the input joint.
        /// </summary>
        public virtual void DetermineInputJointRange()
        {

        }

        /// <summary>
        /// Determines the simulation data
        /// </summary>
        public void ComputeSimData()
        {
            // Trajectory methods append to the joints' velocity and acceleration lists, so the
            // previous run's entries have to be cleared first.
            ClearSimData();

            // Must come before the joint trajectories, since most of them loop over timeList to
            // decide how many samples to produce.
            PopulateTimeList();

            PopulateInputJointTrajectory(inputJoint);
            PopulateOtherJointsTrajectory();
            PopulatePartsSimData();

            // Set only after all data is filled, so the next ClearSimData knows there is something
            // to empty.
            simDataExists = true;
        }

        /// <summary>
        /// Determines the inverse dynamics data
        /// </summary>
        public void ComputeIDynData()
        {
            // ComputeSimData clears again, so the inverse dynamics step always starts from freshly
            // computed motion.
            ClearSimData();
            ComputeSimData();
            PopulateIDynData();
        }

        /// <summary>
        /// Determines the forward dynamics data
        /// </summary>
        public void ComputeFDynData()
        {
            ClearSimData();
            ComputeSimData();
            PopulateFDynData();
            // Part data is filled once inside ComputeSimData and then again after
            // PopulateFDynData, so the second pass uses the state that step leaves.
            PopulatePartsSimData();
        }

        /// <summary>
        /// Prepares the time list based on number of steps and time span
        /// </summary>
        private void PopulateTimeList()
        {
            timeList = new List<double>();

            // For example, a span of 1 with 100 steps gives 0.01. With noOfSteps 0 the double
            // division gives infinity, and the only entry, 0 times infinity, is NaN.
            double timeInterval = timeSpan / noOfSteps;

            // The bound is inclusive so both ends, 0 and timeSpan, are sampled.
            for (int i = 0; i <= noOfSteps; i++)
            {
                timeList.Add(i * timeInterval);
            }
        }

        /// <summary>
        /// Populates position, velocity and acceleration for the input joint
        /// </summary>
        /// <param name="inputJoint"></param>
        private void PopulateInputJointTrajectory(MAJoint inputJoint)
        {
            // A value that matches no case leaves the input joint's lists as they were.
            switch (MAGlobalClass.InputJointTrajectory)
            {
                case JointTrajectory.Cycloidal:
                    PopulateCycloidal(inputJoint);
                    break;

                case JointTrajectory.Cubic:
                    PopulateCubic();
                    break;

                case JointTrajectory.Cosine:
                    PopulateCosine();
                    break;

                case JointTrajectory.Quintic:
                    PopulateQuintic();
                    break;

                case JointTrajectory.Linear:
                    PopulateLinear();
                    break;

                case JointTrajectory.LinearWithParabolicBlends:
                    PopulateLinearWithParabolicBlends();
                    break;
            }
        }

        /// <summary>
        /// Cycloidal trajectory for the drive joint
        /// </summary>
        /// <param name="inputJoint"></param>
        private void PopulateCycloidal(MAJoint inputJoint)
        {
            // Only the value list is replaced; velocity and acceleration keep being appended to
            // whatever list the joint already holds.
            inputJoint.JointValueList = new List<double>();
            double j0 = inputJoint.JointValueMin;
            double j1;
            // A maximum of exactly 360 is taken as a full turn and multiplied by inputRotations,
            // so 3 rotations from 0 give a travel of 1080.
            if (inputJoint.JointValueMax == 360)
                j1 = this.inputRotations * inputJoint.JointValueMax;
            else
                j1 = inputJoint.JointValueMax;

            double jDelta = j1 - j0;

            // One full cosine period over the span, so sin(beta * t) is 0 at both t = 0 and t =
            // timeSpan.
            double beta = (2 * Math.PI / timeSpan);
            foreach (double t in timeList)
            {
                // At t = 0 this gives j0 and at t = timeSpan it gives j0 + jDelta, because the
                // sine term vanishes at both ends.
                _value = j0 + (jDelta / timeSpan) * (t - Math.Sin(beta * t) / beta);
                inputJoint.JointValueList.Add(_value);

                // Zero at both ends and largest at mid-span: with jDelta 360 and span 1 the peak
                // at t = 0.5 is 360 * 2 = 720 per unit time.
                _velocityValue = (jDelta / timeSpan) * (1 - Math.Cos(beta * t));
                inputJoint.JointVelocityList.Add(_velocityValue);

                // Derivative of the velocity line: positive in the first half of the span,
                // negative in the second, zero at the ends.
                _accValue = (jDelta / timeSpan) * (beta * Math.Sin(beta * t));
                inputJoint.JointAccelerationList.Add(_accValue);

            }
        }

        private void PopulateLinear()
        {
            // Same full-turn scaling as the cycloidal profile, but samples come from the step
            // index rather than from timeList.
            inputJoint.JointValueList = new List<double>();

            double j0 = inputJoint.JointValueMin;
            double j1;
            if (inputJoint.JointValueMax == 360)
                j1 = this.inputRotations * inputJoint.JointValueMax;
            else
                j1 = inputJoint.JointValueMax;

            double jDelta = j1 - j0;

            // Step size per sample; with jDelta 360 and 100 steps each sample advances 3.6.
            double jDeltaDeltaT = jDelta / noOfSteps;

            double jInterm;

            for (int i = 0; i <= noOfSteps; i++)
            {
                jInterm = j0 + i * jDeltaDeltaT;
                inputJoint.JointValueList.Add(jInterm);


                // Constant across the move, so velocity jumps from 0 to jDelta / timeSpan at the
                // start.
                _velocityValue = jDelta / timeSpan;
                inputJoint.JointVelocityList.Add(_velocityValue);

                _accValue = 0;
                inputJoint.JointAccelerationList.Add(_accValue);

            }
        }

        private void PopulateCubic()
        {
            // Unlike the cycloidal, linear and blend profiles, this range is not scaled by
            // inputRotations.
            inputJoint.JointValueList = new List<double>();
            // Get the angle values - actual values

            double j0 = inputJoint.JointValueMin;
            double j1 = inputJoint.JointValueMax;
            double jDelta = j1 - j0;

            double theta;
            foreach (double t in timeList)
            {

                // Normalised time s from 0 to 1; position follows 3s^2 - 2s^3, which goes from 0
                // to 1 with zero slope at both ends.
                double tOverTDelta = t / timeSpan;
                theta =
                    (j0 + jDelta * (-2 * Math.Pow(tOverTDelta, 3) + 3 * Math.Pow(tOverTDelta, 2)));
                inputJoint.JointValueList.Add(theta);

                // Peak at s = 0.5 is 1.5 * jDelta / timeSpan; at s = 0 and s = 1 it is zero.
                _velocityValue = jDelta / timeSpan * (-6 * Math.Pow(tOverTDelta, 2) + 6 * tOverTDelta);
                inputJoint.JointVelocityList.Add(_velocityValue);


                // Starts at 6 * jDelta / timeSpan^2 and ends at the negative of that, so
                // acceleration jumps at each end.
                _accValue = jDelta / Math.Pow(timeSpan, 2) * (-12 * tOverTDelta + 6);
                inputJoint.JointAccelerationList.Add(_accValue);

            }
        }

        private void PopulateCosine()
        {
            inputJoint.JointValueList = new List<double>();

            // Get the angle values - actual values
            double j0 = inputJoint.JointValueMin;
            double j1 = inputJoint.JointValueMax;
            double jDelta = j1 - j0;

            // Half a cosine period over the span, so position moves from j0 at t = 0 to j0 +
            // jDelta at t = timeSpan.
            double beta = (Math.PI / timeSpan);
            double theta;

            foreach (double t in timeList)
            {
                theta = j0 + jDelta * 0.5 * (1 - Math.Cos(beta * t));
                inputJoint.JointValueList.Add(theta);

                // Velocity is zero at both ends, but acceleration runs from +jDelta * beta^2 / 2
                // at t = 0 to the negative at t = timeSpan.
                _velocityValue = jDelta * 0.5 * (beta * Math.Sin(beta * t));
                inputJoint.JointVelocityList.Add(_velocityValue);

                _accValue = jDelta * 0.5 * (beta * beta * Math.Cos(beta * t));
                inputJoint.JointAccelerationList.Add(_accValue);

            }
        }

        private void PopulateQuintic()
        {
            inputJoint.JointValueList = new List<double>();

            // Get the angle values - actual values
            double j0 = inputJoint.JointValueMin;
            double j1 = inputJoint.JointValueMax;
            double jDelta = j1 - j0;

            double theta;
            foreach (double t in timeList)
            {
                // Position follows 10s^3 - 15s^4 + 6s^5, which keeps velocity and acceleration
                // zero at both s = 0 and s = 1; at s = 1 the acceleration bracket is 120 - 180 +
                // 60 = 0.
                double tOverTDelta = t / timeSpan;
                theta =
                    j0 + jDelta * (6 * Math.Pow(tOverTDelta, 5) - 15 *
                                   Math.Pow(tOverTDelta, 4) +
                            10 * Math.Pow(tOverTDelta, 3));
                inputJoint.JointValueList.Add(theta);

                _velocityValue = jDelta / timeSpan * (30 * Math.Pow(tOverTDelta, 4) - 60 *
                        Math.Pow(tOverTDelta, 3) + 30 * Math.Pow(tOverTDelta, 2));
                inputJoint.JointVelocityList.Add(_velocityValue);

                _accValue = jDelta / Math.Pow(timeSpan, 2) * (120 * Math.Pow(tOverTDelta, 3)
                        - 180 * Math.Pow(tOverTDelta, 2) + 60 * tOverTDelta);
                inputJoint.JointAccelerationList.Add(_accValue);

            }
        }

        /// <summary>
        /// Parabolic blends in all the regions except middle
        /// </summary>
        private void PopulateLinearWithParabolicBlends()
        {
            inputJoint.JointValueList = new List<double>();

            double j0 = inputJoint.JointValueMin;
            double j1 = inputJoint.JointValueMax;
            // Full-turn scaling as in the other driven profiles; otherwise j1 stays the joint
            // maximum.
            if (inputJoint.JointValueMax == 360)
                j1 = this.inputRotations * inputJoint.JointValueMax;

            double theta, thetadot, thetaddot;

            // Cruise speed of the middle third: one and a half times the average speed jDelta /
            // timeSpan.
            double velocity = 3 * (j1 - j0) / (2 * timeSpan);
            double deltaTheta = j1 - j0;

            foreach (double t in timeList)
            {
                // First third: constant acceleration from rest, reaching a quarter of the travel
                // and the cruise speed at t = timeSpan / 3.
                if (t < (timeSpan / 3))
                {
                    theta = j0 + 9 * deltaTheta * Math.Pow(t, 2) / (4 * timeSpan * timeSpan);
                    thetadot = 9 * deltaTheta * t / (2 * timeSpan * timeSpan);
                    thetaddot = 9 * deltaTheta / (2 * timeSpan * timeSpan);
                }
                // Constant velocity - linear part
                else if (t < (2 * timeSpan / 3))
                {
                    // Middle third: starts at j0 + jDelta / 4 and covers half the travel, ending
                    // at j0 + 3 * jDelta / 4 at t = 2 * timeSpan / 3.
                    theta = j0 + deltaTheta / 4 + (t - timeSpan / 3) * velocity;
                    thetadot = velocity;
                    thetaddot = 0;
                }
                else
                {
                    // Last third: mirrors the first. At t = timeSpan the position is j0 - 5/4
                    // jDelta + 9/2 jDelta - 9/4 jDelta = j0 + jDelta, and velocity is back to
                    // zero.
                    theta = j0 - 5 * deltaTheta / 4 + 3 * velocity * t
                        - 9 * deltaTheta * Math.Pow(t, 2) / (4 * timeSpan * timeSpan);
                    thetadot = 3 * velocity - 9 * deltaTheta * t / (2 * timeSpan * timeSpan);
                    thetaddot = -9 * deltaTheta / (2 * timeSpan * timeSpan);
                }

                inputJoint.JointValueList.Add(theta);
                inputJoint.JointVelocityList.Add(thetadot);
                inputJoint.JointAccelerationList.Add(thetaddot);
            }

        }

        #endregion

        /// <summary>
        /// Draws all the part of a mechanism upon invocation.
        /// </summary>
        /// <param name="_frame">Simulation step/frame</param>
        public void Draw(int _frame)
        {
            // Resets the current matrix so each part's per-frame transform is applied from a known
            // state.
            GL.LoadIdentity();

            // Draw all the link profile
            foreach (MAPart link in partsList)
            {
                // Parts whose transform list has no entry at this frame draw nothing.
                link.Draw(_frame);
            }
        }

        /// <summary>
        /// Reset the simulation data
        /// </summary>
        public void ClearSimData()
        {
            // Before the first ComputeSimData this is false, so nothing is cleared.
            if (simDataExists == true)
            {
                if (partsList != null)
                {
                    foreach (MAPart link in partsList)
                    {
                        // Transforms are null-checked, but the analysis lists below are cleared
                        // directly, so they must not be null.
                        if (link.SimDataTransF != null)
                            link.SimDataTransF.Clear();

                        //MA 1.8.4
                        link.LinkAngAccelerationList.Clear();
                        link.LinkAngPositonList.Clear();
                        link.LinkAngVelocityList.Clear();
                        link.LinkLinearAcclList.Clear();
                        link.LinkLinearPosList.Clear();
                        link.LinkLinearVelocityList.Clear();
                        link.LinkCGPositionList.Clear();
                        link.LinkCGVelocityList.Clear();
                        link.LinkCGAcclList.Clear();
                    }

                }
                if (jointsList != null)
                {
                    foreach (MAJoint joint in jointsList)
                    {
                        // Only the value list is tested; the velocity, acceleration and force
                        // lists are cleared on the assumption that they exist whenever it does.
                        if (joint.JointValueList != null)
                        {
                            joint.JointValueList.Clear();
                            joint.JointVelocityList.Clear();
                            joint.JointAccelerationList.Clear();
                            joint.GenForceList.Clear();
                        }
                    }
                }
            }

        }



    }
}
