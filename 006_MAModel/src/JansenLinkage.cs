namespace MAModel
{
    /// <summary>
    /// Twelve links and eight revolute joints; link 0 is the ground and joint 0 drives the crank.
    /// Each instance holds its own kinematic state.
    /// </summary>
    public class JansenLinkage: MAAssembly
    {
        //Constants
        const double pi = System.Math.PI;
        /// <summary>
        /// Scale applied to the first link length, giving l[0] = 0.004 * sqrt(1504.84), about
        /// 0.155.
        /// </summary>
        const double enlargement_factor = 0.004;

        //Variables
        protected double[] l;    //Array containing sizes of all links
        /// <summary>
        /// Twelve entries, one per link length; the shown code only zeroes them.
        /// </summary>
        public double[] update_index;   //to update if any length changes

        /// <summary>
        /// Indexed 0..11 in step with l; SetLinkProperties and the link-to-joint mapping both rely
        /// on this order.
        /// </summary>
        protected MAPart[] link;    //Array of type MAPart which contains MAPart components and properties
        /// <summary>
        /// Indexed 0..7; joint_pos/vel/accl use the same indices, with 0 and 2 as fixed ground
        /// pivots.
        /// </summary>
        protected MAJoint[] joint;  //Array of type MAJoint which contains MAJoint components and properties

        //To store joint positions, velocities, accelerations at one perticular time
        MAVector[] joint_pos;
        /// <summary>
        /// Refilled for every crank step, so each entry holds only the current step's value.
        /// </summary>
        MAVector[] joint_vel;
        MAVector[] joint_accl;

        //To store starting positions of all links in each step
        OpenTK.Vector3d[,] start_joint_pos;

        //To store angle of each link in each step
        double[,] link_angle;

        //To store the point traced by leg of the mechanism
        System.Collections.Generic.List<MAPoints> trace_point;
        /// <summary>
        /// Second trace follows the crank pin (joint 1), while trace_point follows the foot (joint
        /// 7).
        /// </summary>
        System.Collections.Generic.List<MAPoints> trace_point2;

        //To store the angles of all links at first step
        double[] initial_link_angle;

        //Properties
        public double[] Length { get => l; set => l = value; }
        /// <summary>
        /// JointValueMax is derived from this value as Rotations * 360 degrees, for example 2
        /// rotations give 0..720.
        /// </summary>
        public int Rotations { get => inputRotations; set => inputRotations = value; }

        //Constructor
        public JansenLinkage()
        {
            name = "Jansen's Linkage";

            // One slot per link length, matching l.
            update_index = new double[12];
            for (int i = 0; i < 12; i++)
                update_index[i] = 0;

            // Single input crank, so one degree of freedom drives every other joint.
            dof = 1;

            //Initializing l elements with actual length values
            l = new double[12];
            link = new MAPart[12];
            joint = new MAJoint[8];
            // About 0.155, the ground link between the crank pivot and joint 2 at (-0.152,
            // -0.0312).
            l[0] = enlargement_factor * System.Math.Sqrt(1504.84);
            l[1] = 0.06;
            l[2] = 0.2;
            l[3] = 0.166;
            l[4] = 0.2476;
            l[5] = 0.15719999999999998;
            l[6] = 0.22319999999999998;
            l[7] = 0.16040000000000001;
            l[8] = 0.1468;
            l[9] = 0.1576;
            l[10] = 0.26280000000000003;
            l[11] = 0.196;

            //Populates Links and Joints
            PopulateLinksAndJoints();

            //For center of gravity
            for (int i = 0; i < 12; i++)
                link[i].LinkCGProperty.Rx = (l[i] / 2);

            //First Joint is an input joint, can be changed
            inputJoint = joint[0];

            //You may put intial traj by separate function
            UpdateMechanism();
        }

        //Setting components for all joints
        private void SetJointComponents(int joint_index, int componentA_index, int componentB_index)
        {
            // ComponentA is the reference link; relative joint values are computed later as
            // ComponentB angle minus ComponentA angle.
            joint[joint_index].ComponentA = link[componentA_index];
            joint[joint_index].ComponentB = link[componentB_index];
        }

        //Initializing Links and Joints with default name and type
        //You may change default name and type
        protected void PopulateLinksAndJoints()
        {
            //Initialize link i.e. intializing name
            for (int i = 0; i < 12; i++)
            {
                link[i] = new MAPart();
                link[i].Name = "Link " + (i + 1).ToString();
            }
            // Link 0 is the fixed frame between joints 0 and 2.
            link[0].Name = "Ground";

            //making a list
            partsList = new System.Collections.Generic.List<MAPart>(link);

            //Initialize all joints
            for (int i = 0; i < 8; i++)
            {
                // Every joint is revolute, so each relative joint value is an angle difference.
                joint[i] = new MARevoluteJoint();
                joint[i].Name = "Joint " + (i + 1).ToString();
            }

            //Set components of joint
            SetJointComponents(0, 0, 1);
            // This table must match the link start/end joints in PopulateOtherJointsTrajectory, or
            // relative joint angles will mix unrelated links.
            SetJointComponents(1, 1, 2);
            SetJointComponents(2, 3, 0);
            SetJointComponents(3, 2, 3);
            SetJointComponents(4, 4, 5);
            SetJointComponents(5, 6, 9);
            SetJointComponents(6, 8, 9);
            SetJointComponents(7, 10, 11);

            //making a list
            jointsList = new System.Collections.Generic.List<MAJoint>(joint);
        }

        //Overriden function to call all the functions to start the simulation
        public override void UpdateMechanism()
        {
            // Shapes must exist before ComputeSimData, which fills the per-step transforms that
            // place these shapes.
            PopulateLinksShape();

            // The range is set before the computation, so a changed Rotations value takes effect
            // at once.
            DetermineInputJointRange();

            ComputeSimData();
        }

        //Populating shape of all links
        public override void PopulateLinksShape()
        {
            //Input link in ground
            link[0].Color = System.Drawing.Color.Brown;

            //First column - left to right
            link[1].Color = System.Drawing.Color.Blue;
            link[2].Color = System.Drawing.Color.Green;
            link[3].Color = System.Drawing.Color.Red;

            //Second column - left to right
            link[4].Color = System.Drawing.Color.Orange;
            link[5].Color = System.Drawing.Color.Yellow;

            //Third column - left to right
            link[6].Color = System.Drawing.Color.Red;
            link[7].Color = System.Drawing.Color.Red;
            link[8].Color = System.Drawing.Color.Blue;

            //Fourth column - left to right
            link[9].Color = System.Drawing.Color.Purple;
            link[10].Color = System.Drawing.Color.Blue;
            link[11].Color = System.Drawing.Color.Blue;

            //Populate each link
            for (int i = 0; i < 12; i++)
                PopulateEachLinkShape(link[i], (l[i]*1000));

            Populate3DModel();
        }

        //To populate individual link
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            //To hold all the shapes - phisical (link + joint)
            _link.ShapesList = new System.Collections.Generic.List<ValreNex.MAShape>();

            //To hold all the coord sys - non- phisical (link only)
            _link.CoordSysList = new System.Collections.Generic.List<MACoordSys>();

            //Inititalizing shapes
            ValreNex.MALinkShape link_shape = new ValreNex.MALinkShape(_length);
            // Pins use the same fixed size on every link regardless of its length.
            ValreNex.MAPinShape pinA = new ValreNex.MAPinShape(10.0, 5.0);
            ValreNex.MAPinShape pinB = new ValreNex.MAPinShape(10.0, 5.0);

            //Setting transformation to shapes
            link_shape.Transf = OpenTK.Matrix4d.Identity;
            pinA.Transf = OpenTK.Matrix4d.Identity;
            // Pin B sits at +Y on the shape, while coordB is offset along +X; the two frames
            // differ by 90 degrees, matching the (-Y, X) mapping in SetLinkProperties.
            pinB.Transf = OpenTK.Matrix4d.CreateTranslation(0, _length, 0);

            //Adding shapes to mechanism after transforming them
            _link.ShapesList.Add(link_shape);
            _link.ShapesList.Add(pinA);
            _link.ShapesList.Add(pinB);

            //Initializing CoordSys
            MACoordSys coordA = new MACoordSys();
            MACoordSys coordB = new MACoordSys();

            //Setting trasnformation for COordSys
            coordA.Transf = OpenTK.Matrix4d.Identity;
            OpenTK.Matrix4d tran_Mat = OpenTK.Matrix4d.CreateTranslation(_length, 0, 0);
            coordB.Transf = tran_Mat;

            //Adding CoordSys to link
            _link.CoordSysList.Add(coordA);
            _link.CoordSysList.Add(coordB);
        }

        //Overriden method to set user defined range for input joint
        public override void DetermineInputJointRange()
        {
            inputJoint = joint[0];
            inputJoint.JointValueMin = 0;
            // Degrees; for example Rotations = 3 gives 0..1080.
            inputJoint.JointValueMax = inputRotations * 360;
        }

        //Function to compute intersecting points given 2 pairs of (X, Y) and (x, y) as well as orientation
        private MAVector[] IntersectionOfCircles(int joint1_index, double radius1, int joint2_index, double radius2, int orientation)
        {
            //Computation of pos, vel & acc by kinematic rel
            double X = joint_pos[joint1_index].X;
            // Finds the point at distance r from joint1 and distance x_ from joint2. The
            // orientation of +1 or -1 chooses which of the two intersection points is used.
            double Y = joint_pos[joint1_index].Y;
            double r = radius1;
            double x = joint_pos[joint2_index].X;
            double y = joint_pos[joint2_index].Y;
            double x_ = radius2;
            // th is the centre distance. If it is zero the divisions produce infinities, and if
            // the circles do not meet, bb is the square root of a negative number and becomes NaN.
            double th = System.Math.Sqrt((x - X) * (x - X) + (y - Y) * (y - Y));
            // b shifts the midpoint along the centre line, for example r = x_ gives b = 0 and the
            // chord foot is the midpoint.
            double b = (r * r - x_ * x_) / (2 * th * th);
            // bb is half the chord length divided by th, so bb * (y - Y) and bb * (X - x) form the
            // perpendicular offset.
            double bb = System.Math.Sqrt(2 * (r * r + x_ * x_) / (th * th) - System.Math.Pow((r * r - x_ * x_), 2) / System.Math.Pow(th, 4) - 1) / 2;

            //Positions
            double A = (X + x) / 2 + b * (x - X);
            double qp = bb * (y - Y);
            double B = (Y + y) / 2 + b * (y - Y);
            double qm = bb * (X - x);
            double q = (A + orientation * qp);
            double p = (B + orientation * qm);
            MAVector pos_vctr = new MAVector(q, p);

            //Velocities
            double dx = q - X;
            double dy = p - Y;
            double dXx = q - x;
            double dyy = p - y;
            double X_ = joint_vel[joint1_index].X;
            double Y_ = joint_vel[joint1_index].Y;
            double x_dot = joint_vel[joint2_index].X;
            double y_dot = joint_vel[joint2_index].Y;
            // The denominator is zero when the two links are collinear (dead point); the result is
            // then infinite or NaN.
            double qp_dot = (dyy * (X_ * dx + Y_ * dy) - dy * (x_dot * dXx + y_dot * dyy)) / (dx * dyy - dy * dXx);
            double qm_dot = (dx * (x_dot * dXx + y_dot * dyy) - dXx * (X_ * dx + Y_ * dy)) / (dx * dyy - dy * dXx);
            MAVector vel_vctr = new MAVector(qp_dot, qm_dot);

            //Acceleration
            double dxx = qp_dot - X_;
            double dyyy = qm_dot - Y_;
            double dxxx = qp_dot - x_dot;
            double dyyyy = qm_dot - y_dot;
            double X__ = joint_accl[joint1_index].X;
            double Y__ = joint_accl[joint1_index].Y;
            double x_accl = joint_accl[joint2_index].X;
            double y_accl = joint_accl[joint2_index].Y;
            double qp_ddot = (dyy * (X__ * dx + Y__ * dy - dxx * dxx - dyyy * dyyy) - dy * (x_accl * dXx + y_accl * dyy - dxxx * dxxx - dyyyy * dyyyy)) / (dx * dyy - dy * dXx);
            double qm_ddot = (dx * (x_accl * dXx + y_accl * dyy - dxxx * dxxx - dyyyy * dyyyy) - dXx * (X__ * dx + Y__ * dy - dxx * dxx - dyyy * dyyy)) / (dx * dyy - dy * dXx);
            MAVector accl_vctr = new MAVector(qp_ddot, qm_ddot);
            return (new MAVector[] { pos_vctr, vel_vctr, accl_vctr });
        }

        //Settting values of position, vel & acc of all the joints
        private void SetJointValues(int joint_index, MAVector[] value)
        {
            // Array order of the result is position, velocity, acceleration.
            joint_pos[joint_index] = value[0];
            joint_vel[joint_index] = value[1];
            joint_accl[joint_index] = value[2];
        }

        //To populate link properties
        private void SetLinkProperties(int link_index, int start_joint_index, int end_joint_index, int i)
        {
            //Properties of joint pos, vel & acc
            link[link_index].LinkLinearPosList.Add(joint_pos[end_joint_index]);
            link[link_index].LinkLinearVelocityList.Add(joint_vel[end_joint_index]);
            link[link_index].LinkLinearAcclList.Add(joint_accl[end_joint_index]);

            //Properties of mid-points of each link
            MAVector _link_pos = MidPointOf(joint_pos[start_joint_index], joint_pos[end_joint_index]);
            MAVector _link_vel = MidPointOf(joint_vel[start_joint_index], joint_vel[end_joint_index]);
            MAVector _link_accl = MidPointOf(joint_accl[start_joint_index], joint_accl[end_joint_index]);

            //Setting centre of the link
            link[link_index].LinkCGPositionList.Add(_link_pos);
            link[link_index].LinkCGVelocityList.Add(_link_vel);
            link[link_index].LinkCGAcclList.Add(_link_accl);

            //Transformation of links
            double x = joint_pos[end_joint_index].X - joint_pos[start_joint_index].X;
            double y = joint_pos[end_joint_index].Y - joint_pos[start_joint_index].Y;
            double x_dot = joint_vel[end_joint_index].X - joint_vel[start_joint_index].X;
            double y_dot = joint_vel[end_joint_index].Y - joint_vel[start_joint_index].Y;
            double x_ddot = joint_accl[end_joint_index].X - joint_accl[start_joint_index].X;
            double y_ddot = joint_accl[end_joint_index].Y - joint_accl[start_joint_index].Y;
            double th = System.Math.Atan2(y, x);
            // Derivative of atan2(y, x); it divides by the squared link length, so coincident
            // joints give NaN.
            double th_dot = (x * y_dot - y * x_dot) / (x * x + y * y);
            // Uses only relative accelerations; the velocity-product term of the exact second
            // derivative is not included.
            double th_ddot = (x * y_ddot - y * x_ddot) / (x * x + y * y);
            // Atan2 yields -pi..pi, so this angle can jump by 2*pi between steps.
            link_angle[link_index, i] = th;
            if (i == 0)
            {
                // Only the first step's angle is mapped to 0..2*pi and used as the integration
                // start in CalculateLinkAngles.
                if (th < 0)
                    initial_link_angle[link_index] = th + 2 * pi;
                else
                    initial_link_angle[link_index] = th;
            }
            link[link_index].LinkAngVelocityList.Add(th_dot);
            link[link_index].LinkAngAccelerationList.Add(th_ddot);

            //To store the coordinates of the start joint i.e. to know exact location of each link
            start_joint_pos[link_index, i] = new OpenTK.Vector3d(-joint_pos[start_joint_index].Y * 1000, joint_pos[start_joint_index].X * 1000, 0);
        }

        //Method to calculate mid-point
        private MAVector MidPointOf(MAVector a, MAVector b)
        {
            // Also used for velocities and accelerations, since the midpoint's derivative is the
            // mean of the end derivatives.
            return new MAVector((a.X + b.X) / 2, (a.Y + b.Y) / 2);
        }

        //Overriden method to populate position, vel & acc of all joints
        protected override void PopulateOtherJointsTrajectory()
        {
            //To initialize variables for the matrix
            joint_pos = new MAVector[8];
            // Reallocated on each computation so the arrays are sized to the current step count.
            joint_vel = new MAVector[8];
            joint_accl = new MAVector[8];
            // Two-dimensional arrays indexed [link, step].
            start_joint_pos = new OpenTK.Vector3d[12, inputJoint.JointValueList.Count];
            link_angle = new double[12, inputJoint.JointValueList.Count];
            trace_point = new System.Collections.Generic.List<MAPoints>();
            trace_point2 = new System.Collections.Generic.List<MAPoints>();
            initial_link_angle = new double[12];

            //Setting initial values in pos, vel & acc matrix
            MAVector zero = new MAVector(0, 0);
            joint_pos[0] = zero;
            joint_vel[0] = zero;
            joint_accl[0] = zero;
            // Fixed second ground pivot in metres; the value must stay consistent with l[0].
            joint_pos[2] = new MAVector(-0.152, -0.0312);   //Constant
            joint_vel[2] = zero;
            joint_accl[2] = zero;

            //Looping for all step angles
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                //Calculation of first position, vel & acc through kinematic relation
                double th = (inputJoint.JointValueList[i] * pi / 180.0);
                // Input values are in degrees and converted to radians, including rates.
                double th_dot = (inputJoint.JointVelocityList[i] * pi / 180.0);
                double th_ddot = (inputJoint.JointAccelerationList[i] * pi / 180.0);
                // Crank pin on a circle of radius l[1] about the origin.
                joint_pos[1] = new MAVector(l[1] * (System.Math.Cos(th)), l[1] * System.Math.Sin(th));   //Only const length, became standard 2-pin
                joint_vel[1] = new MAVector(-l[1] * th_dot * System.Math.Sin(th), l[1] * th_dot * (System.Math.Cos(th)));   //kinematic relation
                joint_accl[1] = new MAVector(-l[1] * th_ddot * System.Math.Sin(th) - l[1] * th_dot * th_dot * System.Math.Cos(th), l[1] * th_ddot * System.Math.Cos(th) - l[1] * th_dot * th_dot * System.Math.Sin(th));   //kinematic relation

                //Calling a function to calculate pos, vel & acc of joints
                SetJointValues(3, IntersectionOfCircles(1, l[2], 2, l[3], 1));
                SetJointValues(4, IntersectionOfCircles(1, l[4], 2, l[5], -1));
                SetJointValues(5, IntersectionOfCircles(2, l[7], 3, l[6], -1));
                SetJointValues(6, IntersectionOfCircles(4, l[8], 5, l[9], -1));
                SetJointValues(7, IntersectionOfCircles(4, l[11], 6, l[10], -1));

                //Setting properties of each link
                SetLinkProperties(0, 0, 2, i);
                SetLinkProperties(1, 0, 1, i);
                SetLinkProperties(2, 1, 3, i);
                SetLinkProperties(3, 2, 3, i);
                SetLinkProperties(4, 1, 4, i);
                SetLinkProperties(5, 2, 4, i);
                SetLinkProperties(6, 3, 5, i);
                SetLinkProperties(7, 2, 5, i);
                SetLinkProperties(8, 4, 6, i);
                SetLinkProperties(9, 5, 6, i);
                SetLinkProperties(10, 6, 7, i);
                SetLinkProperties(11, 4, 7, i);

                // Foot (joint 7) trace in millimetres with the same (-y, x) mapping, drawn at a
                // fixed z of 25.
                trace_point.Add(new MAPoints(-joint_pos[7].Y * 1000, joint_pos[7].X * 1000, 25));   //25 is z axis
                trace_point2.Add(new MAPoints(-joint_pos[1].Y * 1000, joint_pos[1].X * 1000, 25));  //25 is z axis
            }

            //Calculation of all the link angles (absolute, not relative angles)
            CalculateLinkAngles();

            //Calculating the relative angular joint vel and acc
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // Joint 0 is skipped because the input joint's own lists are already populated.
                for (int j = 1; j < 8; j++)
                {
                    // LinkAngPositonList comes from integration, while link_angle holds the raw
                    // atan2 value; the two can differ by multiples of 2*pi.
                    joint[j].JointValueList.Add((joint[j].ComponentB as MAPart).LinkAngPositonList[i] - (joint[j].ComponentA as MAPart).LinkAngPositonList[i]);
                    joint[j].JointVelocityList.Add((joint[j].ComponentB as MAPart).LinkAngVelocityList[i] - (joint[j].ComponentA as MAPart).LinkAngVelocityList[i]);
                    joint[j].JointAccelerationList.Add((joint[j].ComponentB as MAPart).LinkAngAccelerationList[i] - (joint[j].ComponentA as MAPart).LinkAngAccelerationList[i]);
                }
            }
        }

        //Function to calculate all link angles
        private void CalculateLinkAngles()
        {
            //Numerical integration in order to calculate link angles from ang vel and acc
            for (int j = 0; j < 12; j++)
            {
                double th;
                // Half the first time interval; it assumes uniform spacing and needs at least two
                // time entries.
                double timeStep = (timeList[1] - timeList[0]) / 2;

                //Initial link angle as first value
                link[j].LinkAngPositonList.Add(initial_link_angle[j]);

                for (int i = 1; i < timeList.Count; i++)
                {
                    // Trapezoid sum v0 + 2*(v1..v(i-1)) + vi, rebuilt from scratch for every i,
                    // which costs O(n^2) per link.
                    th = link[j].LinkAngVelocityList[0];

                    for (int k = 1; k < i; k++)
                    {
                        th += (2 * link[j].LinkAngVelocityList[k]);
                    }
                    th += (link[j].LinkAngVelocityList[i]);

                    // End-point correction term of the trapezoid rule using the accelerations,
                    // -h^2/12 * (a_i - a_0) with h = 2 * timeStep.
                    double qq = -timeStep * timeStep * 4 / 12 * (link[j].LinkAngAccelerationList[i] - link[j].LinkAngAccelerationList[0]);
                    link[j].LinkAngPositonList.Add(th * timeStep + initial_link_angle[j] + qq);
                }
            }
        }

        //Overriden method to populate data for simulation
        protected override void PopulatePartsSimData()
        {
            // Global trace lists are replaced, so only the last mechanism computed is drawn.
            MAGlobalClass.TracePointList = new System.Collections.Generic.List<MAPoints>();
            MAGlobalClass.TracePointList1 = new System.Collections.Generic.List<MAPoints>();
            OpenTK.Matrix4d[] _transf = new OpenTK.Matrix4d[12];
            //Setting sim data
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    // Rotate about Z first, then translate to the start joint; OpenTK uses row
                    // vectors, so the rightmost matrix applies last.
                    _transf[j] = OpenTK.Matrix4d.CreateRotationZ(link_angle[j, i]) * OpenTK.Matrix4d.CreateTranslation(start_joint_pos[j, i]);
                }

                //Adjusting 10mm in plane
                _transf[0] *= OpenTK.Matrix4d.CreateTranslation(new OpenTK.Vector3d(0, 0, -10));
                _transf[2] *= OpenTK.Matrix4d.CreateTranslation(new OpenTK.Vector3d(0, 0, 10));
                _transf[5] *= OpenTK.Matrix4d.CreateTranslation(new OpenTK.Vector3d(0, 0, 10));
                _transf[9] *= OpenTK.Matrix4d.CreateTranslation(new OpenTK.Vector3d(0, 0, 10));
                _transf[4] *= OpenTK.Matrix4d.CreateTranslation(new OpenTK.Vector3d(0, 0, -10));

                for (int j = 0; j < 12; j++)
                {
                    link[j].SimDataTransF.Add(_transf[j]);
                }
                // Requires trace_point to have one entry per step, which
                // PopulateOtherJointsTrajectory guarantees.
                MAGlobalClass.TracePointList.Add(trace_point[i]);
                MAGlobalClass.TracePointList1.Add(trace_point2[i]);
            }
        }
    }
}
