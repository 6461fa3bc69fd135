using System;
using System.Collections.Generic;
using ValreNex;
using System.Drawing;
using OpenTK;

namespace MAModel
{
    /// <summary>
    /// Sample Mechanism - Hart's Inversor Using TSAI matrix method
    /// </summary>
    public class HartInversor : MAAssembly
    {
        #region Data Members

        /// <summary>
        /// Definition of Pi
        /// </summary>
        private const double pi = Math.PI;

        ///<summary>
        /// Number of joints
        /// </summary>
        private const int njoints = 7;

        /// <summary>
        /// Number of link
        /// </summary>
        private const int nlinks = 7;

        /// <summary>
        /// scale
        /// </summary>
        private const double scale = 0.5;

        /// <summary>
        /// l array containing link length data
        /// l[0] -- length of the main link
        /// l[1] -- length of the input link, also half of the length of secondary link's length
        /// l[2] -- length of the coupler
        /// l[3] -- length of the secondary link, also twice of the length of the input link
        /// </summary>
        public double[] l;

        /// <summary>
        /// link : contains links in this mechanism
        /// </summary>
        protected MAPart[] link;

        /// <summary>
        /// joint : contains joints in this mechanism
        /// </summary>
        protected MARevoluteJoint[] joint;

        /// <summary>
        /// value indicating whether or not the model has been properly initialized
        /// </summary>
        public double[] update_index;

        /// <summary>
        /// global joint_pos: contains positions of ends of links
        /// </summary>
        private MAVector[] joint_pos;

        /// <summary>
        /// global joint_vel: contains velocities of ends of links
        /// </summary>
        private MAVector[] joint_vel;

        /// <summary>
        /// global joint_accl: contains accelerations of ends of links
        /// </summary>
        private MAVector[] joint_accl;

        /// <summary>
        /// global start_joint_pos: contains start positions of joints of links
        /// </summary>
        private Vector3d[,] start_joint_pos;

        /// <summary>
        /// global link_angle: contains the angles of links 
        /// </summary>
        private double[,] link_angle;

        /// <summary>
        /// global trace_point: contains traced positions of joint 2
        /// </summary>
        private List<MAPoints> trace_point;

        /// <summary>
        /// global trace_point2: contains traced positions of coupler link
        /// </summary>
        private List<MAPoints> trace_point2;

        /// <summary>
        /// global initial_link_angle: contains the initial angles of links 
        /// </summary>
        private double[] initial_link_angle;

        #endregion

        #region Methods

        /// <summary>
        /// This method defines the range of motion input for the model
        /// </summary>
        public override void DetermineInputJointRange()
        {
            // This reads l[0], l[1], l[2] and l[3], so l must hold at least four lengths.
            double length1 = l[0];
            double length2 = l[1];
            double length7 = l[2];
            double length8 = l[3];
            double temp;

            //The calculation of theta_12
            temp = Math.Acos((Math.Pow((length8 - length7) / 2, 2) - length1 * length1 - length2 * length2) / (2 * length1 * length2));
 
            inputJoint = joint[0];

            //Theta measured in degrees, -1 degree and +1 degree is added so that the links do not come into an undefined or singular
            //configuration
            inputJoint.JointValueMin = -temp * 180 / pi + 1;
            // With the defaults the range is about -101.6 to +101.6 degrees. The 1 degree margin
            // keeps IntersectionOfCircles away from the pose where the circles only touch.
            inputJoint.JointValueMax = temp * 180 / pi - 1;
        }

        /// <summary>
        /// Constructor: initialize every important property of this mechanism
        /// </summary>
        public HartInversor()
        {
            //Initialize update index
            update_index = new double[4];

            //Initialize degrees of freedom
            dof = 1;

            //set the name of this assembly
            name = "HartInversor";

            //set the value of the l[] array
            l = new double[4] { 0.06, 0.06, 0.175, 0.325 };

            //initializing each joint
            joint = new MARevoluteJoint[7];

            //initializing each link
            link = new MAPart[7];

            //initializing links and joints properties
            PopulateLinksAndJoints();

            //Set input joint for this mechanism
            inputJoint = joint[0];

            //Update this mechanism with new property: some property of this mechanism, such as min and max value of the input joint, 
            //and the shapes used to form each part is set in this method
            UpdateMechanism();
        }

        /// <summary>
        /// This method modify a mechanism and update it with some new property such as shapes of part...etc.
        /// </summary>
        public override void UpdateMechanism()
        {
            //This method supply each link's shape
            PopulateLinksShape();

            //This method supply the input joint
            DetermineInputJointRange();

            //This method compute simulation data based on the shape given to each part
            ComputeSimData();
        }

        /// <summary>
        /// This method creates the links and joints of this mechanism and connects them
        /// </summary>
        protected void PopulateLinksAndJoints()
        {
            // Both loops run up to the array sizes of 7, which must match njoints and nlinks.
            for (int i = 0; i < 7; i++)
            {
                joint[i] = new MARevoluteJoint();
                joint[i].Name = "Joint " + (i + 1).ToString();
            }

            for (int i = 0; i < nlinks; i++)
            {
                link[i] = new MAPart();
                link[i].Name = "Link " + (i + 1).ToString();
            }

            link[3].Name = "Ground";
            link[6].Name = "Coupler";

            // The arguments are the joint, component A and component B. Joint values are computed
            // later as the angle of B minus the angle of A, so swapping A and B flips the sign.
            SetJointComponents(0, 3, 0);
            SetJointComponents(1, 0, 1);
            SetJointComponents(2, 1, 2);
            SetJointComponents(3, 2, 3);
            SetJointComponents(4, 2, 4);
            SetJointComponents(5, 4, 5);
            // Joint 7 closes the loop back onto link 2, which makes this a closed-chain mechanism
            // with one degree of freedom.
            SetJointComponents(6, 5, 1);

            partsList = new List<MAPart>(link);
            jointsList = new List<MAJoint>(joint);
        }

        /// <summary>
        /// This method let each part of this mechanism have a shape
        /// </summary>
        public override void PopulateLinksShape()
        {
            link[0].Color = Color.Yellow;
            link[1].Color = Color.Purple;
            link[2].Color = Color.Green;
            link[3].Color = Color.Red;
            link[4].Color = Color.Blue;
            link[5].Color = Color.Orange;
            link[6].Color = Color.Blue;
            
            //populate each lik's shape
            PopulateEachLinkShape(link[0], l[1] * 1000);
            // The shapes are drawn in millimetres while l is in metres. Link 1 and link 4 use the
            // full l[3], while the circle intersections above use l[3]/2 for joint 3.
            PopulateEachLinkShape(link[1], l[3] * 1000);
            PopulateEachLinkShape(link[2], l[2] * 1000);
            PopulateEachLinkShape(link[3], l[0] * 1000);
            PopulateEachLinkShape(link[4], l[3] * 1000);
            PopulateEachLinkShape(link[5], l[2] * 1000);

            // The coupler triangle has sides l[3], l[3]/2 and l[3]/2.
            PopulateTriangularLinkShape(link[6], l[3] * 1000, l[3] / 2 * 1000, l[3] / 2 * 1000);
            Populate3DModel();
        }

        /// <summary>
        /// This method define each link's shape at it's very original position: position with index 0 in JointValueList state variable
        /// </summary>
        /// <param name="_link">navigator for a link in the mechanism: if _link = link[1], the method will let link 1 has a shape in the figure</param>
        /// <param name="_length">the link's length to be drawn in the figure</param>
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            #region bar sh/pin shape population
            _link.ShapesList = new List<MAShape>();

            MALinkShape barShape = new MALinkShape(_length);
            MAPinShape pinShape1 = new MAPinShape(20, 5);
            MAPinShape pinShape2 = new MAPinShape(20, 5);

            /*
             * Set barShape's and pinShape's shape for plotting the figure in the main form of this software
             */
            barShape.Transf = Matrix4d.Identity;
            _link.ShapesList.Add(barShape);
            pinShape1.Transf = Matrix4d.Identity;
            _link.ShapesList.Add(pinShape1);
            // The pin is placed along +y, but the second coordinate system is placed along +x.
            pinShape2.Transf = Matrix4d.CreateTranslation(0, _length , 0);
            _link.ShapesList.Add(pinShape2);

            #endregion

            #region coordinate system population
            _link.CoordSysList = new List<MACoordSys>();

            MACoordSys ncs1 = new MACoordSys();
            ncs1.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(ncs1);

            MACoordSys ncs2 = new MACoordSys();
            Matrix4d tmp3 = Matrix4d.CreateTranslation(_length, 0, 0);
            ncs2.Transf = tmp3;
            _link.CoordSysList.Add(ncs2);
            #endregion
        }

        /// <summary>
        /// This method define the triangular link's shape at it's very original position: position with index 0 in JointValueList state variable
        /// </summary>
        /// <param name="_link">navigator for a link in the mechanism: if _link = link[1], the method will let link 1 has a shape in the figure</param>
        /// <param name="_length">the link's length to be drawn in the figure</param>
        /// <param name="length5">length of the second side of the triangle</param>
        /// <param name="length6">length of the third side of the triangle</param>
        protected void PopulateTriangularLinkShape(MAPart _link, double _length, double length5, double length6)
        {
            #region bar shape population
            _link.ShapesList = new List<MAShape>();

            MACouplerShape barShape = new MACouplerShape(_length, length5, length6, 10);
            barShape.Transf = Matrix4d.Identity;
            MAPinShape pinShape1 = new MAPinShape(20, 5);
            MAPinShape pinShape2 = new MAPinShape(20, 5);
            MAPinShape pinShape3 = new MAPinShape(20, 5);

            /*
             * Set barShape's and pinShape's shape for plotting the figure in the main form of this software
             */
            barShape.Transf = Matrix4d.Identity;
            _link.ShapesList.Add(barShape);
            pinShape1.Transf = Matrix4d.Identity;
            _link.ShapesList.Add(pinShape1);
            pinShape2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
            _link.ShapesList.Add(pinShape2);
            // This is the law of cosines for the angle between the sides _length and length5. It
            // gives NaN if the three lengths cannot form a triangle.
            double temp = Math.Acos((-length6 * length6 + _length * _length + length5 * length5) / (2 * length5 * _length));
            pinShape3.Transf = Matrix4d.CreateTranslation(-length5 * Math.Sin(temp), length5 * Math.Cos(temp), 0);
            _link.ShapesList.Add(pinShape3);

            #endregion

            #region coordinate system population
            _link.CoordSysList = new List<MACoordSys>();

            MACoordSys ncs1 = new MACoordSys();
            ncs1.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(ncs1);

            MACoordSys ncs2 = new MACoordSys();
            Matrix4d tmp2 = Matrix4d.CreateTranslation(_length, 0, 0);
            ncs2.Transf = tmp2;
            _link.CoordSysList.Add(ncs2);
            #endregion
        }

        /// <summary>
        /// This method calculate the kinematic data of each joints: position, velocity and acceleration, and the angle of each link
        /// </summary>
        protected override void PopulateOtherJointsTrajectory()
        {
            joint_pos = new MAVector[njoints];
            joint_vel = new MAVector[njoints];
            joint_accl = new MAVector[njoints];
            // The arrays are sized by the number of input samples, so JointValueList must be
            // filled before this runs.
            start_joint_pos = new Vector3d[nlinks, inputJoint.JointValueList.Count];
            link_angle = new double[nlinks, inputJoint.JointValueList.Count];
            trace_point = new List<MAPoints>();
            trace_point2 = new List<MAPoints>();
            initial_link_angle = new double[nlinks];

            //The position of joint 1 does not change with time
            MAVector temp_pos = new MAVector(0, 0);

            // The same zero vector instance is shared by the positions, velocities and
            // accelerations of both fixed joints.
            joint_pos[0] = temp_pos;
            joint_vel[0] = temp_pos;
            joint_accl[0] = temp_pos;

            //The position of joint 4 which belongs to the ground does not change with time
            joint_pos[3] = new MAVector(-l[0], 0);
            joint_vel[3] = temp_pos;
            joint_accl[3] = temp_pos;

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                double theta12 = inputJoint.JointValueList[i] * pi / 180;
                double theta12_dot = inputJoint.JointVelocityList[i] * pi / 180;
                double theta12_dot_dot = inputJoint.JointAccelerationList[i] * pi / 180;

                //since the position of joint 1 and 4 are set, the position of joint 2 is calculated by the input variable theta12
                joint_pos[1] = new MAVector(l[1] * Math.Cos(theta12), l[1] * Math.Sin(theta12));

                //calculate the velocity and acceleration of joint 2 based on the time derivatnive of the position of joint 2
                joint_vel[1] = new MAVector(-l[1] * theta12_dot * Math.Sin(theta12),
                                             l[1] * theta12_dot * Math.Cos(theta12));
                joint_accl[1] = new MAVector(-l[1] * theta12_dot_dot * Math.Sin(theta12) - l[1] * theta12_dot * theta12_dot * Math.Cos(theta12),
                                              l[1] * theta12_dot_dot * Math.Cos(theta12) - l[1] * theta12_dot * theta12_dot * Math.Sin(theta12));

                //since the position of end of link 1 (joint 2) and end of link 2 (joint 4) are set, the position of joint 3 can be calculated by function
                //IntersectionOfCircles, 1 indicates the intersection between center of circle joint_(index of joint 2) = joint 2 and circle radius l[3]/2
                //and center of circle joint_(index of joint 4) = joint 4 with circle radius l[2]/2. We center at the center of circle joint_(index of joint 2)
                SetJointValues(2, IntersectionOfCircles(1, l[3] / 2, 3, l[2] / 2, 1 ));

                //joint 5: locate the position, velocity, and acceleration of joint 5 using a simple vector geometric approach. 

                joint_pos[4] = new MAVector(2 * joint_pos[3].X - joint_pos[2].X, 2 * joint_pos[3].Y - joint_pos[2].Y);
                joint_vel[4] = new MAVector(2 * joint_vel[3].X - joint_vel[2].X, 2 * joint_vel[3].Y - joint_vel[2].Y);
                joint_accl[4] = new MAVector(2 * joint_accl[3].X - joint_accl[2].X, 2 * joint_accl[3].Y - joint_accl[2].Y);

                // Joint 7 is the reflection of joint 3 through joint 2. It must be computed before
                // the circle intersection on the next line that uses index 6.
                joint_pos[6] = new MAVector(2 * joint_pos[1].X - joint_pos[2].X, 2 * joint_pos[1].Y - joint_pos[2].Y);
                joint_vel[6] = new MAVector(2 * joint_vel[1].X - joint_vel[2].X, 2 * joint_vel[1].Y - joint_vel[2].Y);
                joint_accl[6] = new MAVector(2 * joint_accl[1].X - joint_accl[2].X, 2 * joint_accl[1].Y - joint_accl[2].Y);

                //joint 6: locate the position, velocity, and acceleration of joint 6 by performing intersection operations on circles around joint 5
                //with radius l[3] and joint 7 with radius l[2]
                SetJointValues(5, IntersectionOfCircles(4, l[3], 6, l[2], -1));

                // Each call uses start and end joint indices. The link angle is the direction from
                // the start joint to the end joint, and the linear position recorded is that of
                // the end joint.
                SetLinkProperties(0, 0, 1, i);
                SetLinkProperties(1, 6, 2, i);
                SetLinkProperties(2, 2, 4, i);
                SetLinkProperties(3, 3, 0, i);
                SetLinkProperties(4, 4, 5, i);
                SetLinkProperties(5, 5, 6, i);

                // The coupler position is taken as the midpoint of joints 5 and 6.
                link[6].LinkLinearPosList.Add(new MAVector((joint_pos[5].X + joint_pos[4].X) / 2, (joint_pos[5].Y + joint_pos[4].Y) / 2));
                link[6].LinkLinearVelocityList.Add(new MAVector((joint_vel[5].X + joint_vel[4].X) / 2, (joint_vel[5].Y + joint_vel[4].Y) / 2));
                link[6].LinkLinearAcclList.Add(new MAVector((joint_accl[5].X + joint_accl[4].X) / 2, (joint_accl[5].Y + joint_accl[4].Y) / 2));

                //record the absolute positions of joint 2 and of the coupler link, used for plotting their trajectories in PopulatePartsSimData()
                trace_point.Add(new MAPoints(-joint_pos[1].Y * 1000, joint_pos[1].X * 1000, 25));
                trace_point2.Add(new MAPoints(-(joint_pos[4].Y + joint_pos[5].Y) * 1000 / 2, (joint_pos[4].X + joint_pos[5].X) * 1000 / 2, 25));
            }

            CalculateLinkAngles();

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                for (int j = 1; j < 7; j++)
                {
                    // The relative angle is B minus A for joints 2 to 7. Joint 1 is left alone
                    // because its values come from the input. This reads LinkAngPositonList for
                    // link 6 as well, which CalculateLinkAngles does not fill.
                    joint[j].JointValueList.Add(((MAPart)joint[j].ComponentB).LinkAngPositonList[i] - ((MAPart)joint[j].ComponentA).LinkAngPositonList[i]);
                    joint[j].JointVelocityList.Add(((MAPart)joint[j].ComponentB).LinkAngVelocityList[i] - ((MAPart)joint[j].ComponentA).LinkAngVelocityList[i]);
                    joint[j].JointAccelerationList.Add(((MAPart)joint[j].ComponentB).LinkAngAccelerationList[i] - ((MAPart)joint[j].ComponentA).LinkAngAccelerationList[i]);
                }
            }
        }

        /// <summary>
        /// This method plot the simulation figure: trajectory of joint 2 and coupler link
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            //create a new list to store the points of the trajectory of joint 2
            MAGlobalClass.TracePointList = new List<MAPoints>();
            MAGlobalClass.TracePointList1 = new List<MAPoints>();

            //TSAI matrix initialization
            Matrix4d[] mat = new Matrix4d[nlinks];

            // The trace lists are indexed in step with the input samples, so each has to hold the
            // same number of entries as JointValueList.
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                //the TSAI matrix has the same dimension as the number of links
                for (int j = 0; j < nlinks; j++)
                {
                    mat[j] = Matrix4d.CreateRotationZ(link_angle[j, i]) *
                        Matrix4d.CreateTranslation(start_joint_pos[j, i]);
                }

                // These z offsets stack the links at different depths so that links that overlap
                // are drawn in a fixed order.
                mat[0] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                mat[1] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 20));
                mat[2] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, -10));
                mat[3] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 0));
                mat[4] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 0));
                mat[5] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));

                for (int j = 0; j < 6; j++)
                {
                    link[j].SimDataTransF.Add(mat[j]);
                }

                // The coupler reuses link 4's transform, so it is drawn rigidly attached to link
                // 4. mat[6] itself is not used.
                link[6].SimDataTransF.Add(mat[4]);

                // add the trajectory of joint 2 and the coupler link to TracePointList and TracePointList1 in order
                MAGlobalClass.TracePointList.Add(trace_point[i]);
                MAGlobalClass.TracePointList1.Add(trace_point2[i]);
            }
        }

        /// <summary>
        /// This method attach the respective velocity, position, acceleration to the state vars of each classes
        /// </summary>
        /// <param name="link_index">global link index as given by the main evaluation method's for loop</param>
        /// <param name="start_joint_index">index of the start joint of current link</param>
        /// <param name="end_joint_index">index of the end joint of current link</param>
        /// <param name="i">global index of the input joint as given by the evaluation method</param>
        private void SetLinkProperties(int link_index, int start_joint_index, int end_joint_index, int i)
        {
            link[link_index].LinkLinearPosList.Add(joint_pos[end_joint_index]);
            link[link_index].LinkLinearVelocityList.Add(joint_vel[end_joint_index]);
            link[link_index].LinkLinearAcclList.Add(joint_accl[end_joint_index]);

            MAVector lin_pos = MidPointOf(joint_pos[start_joint_index],
                joint_pos[end_joint_index]);

            MAVector lin_vel = MidPointOf(joint_vel[start_joint_index],
                joint_vel[end_joint_index]);

            MAVector lin_accl = MidPointOf(joint_accl[start_joint_index],
                joint_accl[end_joint_index]);

            link[link_index].LinkCGPositionList.Add(lin_pos);
            link[link_index].LinkCGVelocityList.Add(lin_vel);
            link[link_index].LinkCGAcclList.Add(lin_accl);

            /*
             * The angle, angular velocity and angular acceleration of each link are calculated in this section
             */

            double del_x = joint_pos[end_joint_index].X - joint_pos[start_joint_index].X;
            double del_y = joint_pos[end_joint_index].Y - joint_pos[start_joint_index].Y;

            double del_vel_x = joint_vel[end_joint_index].X - joint_vel[start_joint_index].X;
            double del_vel_y = joint_vel[end_joint_index].Y - joint_vel[start_joint_index].Y;

            double del_accl_x = joint_accl[end_joint_index].X - joint_accl[start_joint_index].X;
            double del_accl_y = joint_accl[end_joint_index].Y - joint_accl[start_joint_index].Y;

            // Atan2 is the only place where an absolute link angle is computed. The integrated
            // angles used for the joint values start from the angle at the first sample.
            double angle = Math.Atan2(del_y, del_x);
            // ang_vel is the time derivative of atan2(del_y, del_x), which is (dx*vy -
            // dy*vx)/|d|^2. ang_accl drops the term from the changing length, which is zero when
            // the link length is constant.
            double ang_vel = (del_x * del_vel_y - del_y * del_vel_x) / (del_x * del_x + del_y * del_y);
            double ang_accl = (del_x * del_accl_y - del_y * del_accl_x) / (del_x * del_x + del_y * del_y);

            link_angle[link_index, i] = angle;

            // The angle at the first sample seeds the integration in CalculateLinkAngles. It is
            // mapped into [0, 2*pi), so for example -0.5 rad becomes about 5.78 rad.
            if (i == 0)
            {
                if (angle < 0) initial_link_angle[link_index] = angle + 2 * Math.PI;
                else initial_link_angle[link_index] = angle;
            }

            link[link_index].LinkAngVelocityList.Add(ang_vel);
            link[link_index].LinkAngAccelerationList.Add(ang_accl);

            //This method is to get the coordinates of each joint as indicated by index in the curent points of time
            start_joint_pos[link_index, i] = new Vector3d(-joint_pos[start_joint_index].Y * 1000, joint_pos[start_joint_index].X * 1000, 0);
        }

        /// <summary>
        /// This method integrate the angular velocities to give angles of the link
        /// </summary>
        private void CalculateLinkAngles()
        {
            // Only links 0 to 5 are integrated here. Link 6 never gets angular lists filled by
            // SetLinkProperties.
            for (int k = 0; k < 6; k++)
            {
                double summa;
                // This reads timeList[1], so at least two time samples are required. Sampling is
                // assumed to be uniform, because one step is used for every interval.
                double step = (timeList[1] - timeList[0]) / 2;
                link[k].LinkAngPositonList.Add(initial_link_angle[k]);

                for (int i = 1; i < timeList.Count; i++)
                {
                    // The trapezoid sum is recomputed from sample 0 for each i, so this loop costs
                    // O(n^2) in the number of samples per link.
                    summa = link[k].LinkAngVelocityList[0];

                    for (int j = 1; j < i; j++)
                    {
                        summa = summa + 2 * link[k].LinkAngVelocityList[j];
                    }

                    summa += link[k].LinkAngVelocityList[i];

                    // The trapezoid sum is corrected by the end-point rule term
                    // -(h^2/12)(f'(b)-f'(a)). Here step is half the sample spacing, so 4*step*step
                    // equals the squared spacing. The correction uses angular acceleration as the
                    // derivative of angular velocity.
                    double correction = -(4 * step * step / 12) *
                        (link[k].LinkAngAccelerationList[i] - link[k].LinkAngAccelerationList[0]);

                    link[k].LinkAngPositonList.Add(summa * step + initial_link_angle[k] + correction);
                }
            }
        }

        private MAVector MidPointOf(MAVector a, MAVector b)
        {
            return new MAVector((a.X + b.X) / 2, (a.Y + b.Y) / 2);
        }

        /// <summary>
        /// This function computes the intersection of two circles, given their centers and radii
        /// </summary>
        /// <param name="joint1_index">the index of joint1's position in joint_pos[]</param>
        /// <param name="radius1">effective collar 1's radius/ link 1's length</param>
        /// <param name="joint2_index">the index of joint2's position in joint_pos[]</param>
        /// <param name="radius2">effective collar 2's radius/ link 3's length</param>
        /// <param name="orientation">1 or -1 to make it work properly</param>
        /// <returns></returns>
        private MAVector[] IntersectionOfCircles(int joint1_index, double radius1, int joint2_index, double radius2, int orientation)
        {
            //assign first set of circle center's coordinate to xa and xb
            double xa = joint_pos[joint1_index].X;
            double xb = joint_pos[joint1_index].Y;

            //assign first circle's redius to r_a
            double r_a = radius1;

            //assign second set of circle center's coordinate to xc and xd
            double xc = joint_pos[joint2_index].X;
            double xd = joint_pos[joint2_index].Y;

            //assign second circle's redius to r_b
            double r_b = radius2;

            //compute the distance between center 1 and center 2
            double d = Math.Sqrt((xc - xa) * (xc - xa) + (xd - xb) * (xd - xb));

            //intermediate variables
            double K = (r_a * r_a - r_b * r_b) / (2 * d * d);
            // P is half the normalized offset of the intersections from the radical line. The
            // square root goes NaN when the circles do not meet, i.e. when d exceeds r_a + r_b or
            // is less than |r_a - r_b|. This is why the input angle is kept inside the range set
            // by DetermineInputJointRange.
            double P = Math.Sqrt(2 * (r_a * r_a + r_b * r_b) / (d * d) - Math.Pow(r_a * r_a - r_b * r_b, 2) / Math.Pow(d, 4) - 1) / 2;

            //the intersection between the radical axis and the radical line, the points in (e,f) are the intersection points between two circles
            double m = (xa + xc) / 2 + K * (xc - xa);
            double n = P * (xd - xb);
            double p = (xb + xd) / 2 + K * (xd - xb);
            double q = P * (xa - xc);

            //x,y provides the results' expression
            double x = m + orientation * n;
            double y = p + orientation * q;

            //instantiate the result, set corresponding link's length
            MAVector jointA = new MAVector(x, y);

            //intermediate variables
            double A = x - xa;
            double B = y - xb;
            double C = x - xc;
            double D = y - xd;

            //velocities of the two circle centers
            double velocity1 = joint_vel[joint1_index].X;
            double velocity2 = joint_vel[joint1_index].Y;
            double velocity3 = joint_vel[joint2_index].X;
            double velocity4 = joint_vel[joint2_index].Y;
            // This comes from differentiating |X - center1|^2 = r_a^2 and |X - center2|^2 = r_b^2
            // in time, which gives a 2x2 linear system solved by Cramer's rule. A*D - B*C is zero
            // when the two link directions are parallel, so velocity and acceleration blow up near
            // that singular pose.
            double firstDerivativeX = (D * (velocity1 * A + velocity2 * B) - B * (velocity3 * C + velocity4 * D)) / (A * D - B * C);
            double firstDerivativeY = (A * (velocity3 * C + velocity4 * D) - C * (velocity1 * A + velocity2 * B)) / (A * D - B * C);

            //instantiate the results
            MAVector jointA1 = new MAVector(firstDerivativeX, firstDerivativeY);

            //relative velocities of the intersection point with respect to each center
            double differ1 = firstDerivativeX - velocity1;
            double differ2 = firstDerivativeY - velocity2;
            double diff3 = firstDerivativeX - velocity3;
            double diff4 = firstDerivativeY - velocity4;

            //accelerations of the two circle centers, used for the second derivative of jointA
            double accl1 = joint_accl[joint1_index].X;
            double accl2 = joint_accl[joint1_index].Y;
            double accl3 = joint_accl[joint2_index].X;
            double accl4 = joint_accl[joint2_index].Y;
            double differ1_sqrt = differ1 * differ1;
            double differ2_sqrt = differ2 * differ2;

            // This is the second time derivative of the same two constraints. The squared relative
            // velocities are the centripetal terms. The result uses the same determinant as the
            // first derivative and has the same singularity.
            double secondDerivativeXX = (D * (accl1 * A + accl2 * B - differ1_sqrt - differ2_sqrt) - B * (accl3 * C + accl4 * D - diff3 * diff3 - diff4 * diff4)) / (A * D - B * C);
            double secondDerivativeXY = (A * (accl3 * C + accl4 * D - diff3 * diff3 - diff4 * diff4) - C * (accl1 * A + accl2 * B - differ1_sqrt - differ2_sqrt)) / (A * D - B * C);

            //instantiate the results
            MAVector jointA2 = new MAVector(secondDerivativeXX, secondDerivativeXY);

            //return the intersection points position, first and second order derivatives
            return new MAVector[3] { jointA, jointA1, jointA2 };
        }

        /// <summary>
        /// This function set the value of passing array to the corresponding position, velocity and acceleration for a certain joint
        /// </summary>
        /// <param name="joint_index"></param>
        /// <param name="value"></param>
        private void SetJointValues(int joint_index, MAVector[] value)
        {
            joint_pos[joint_index] = value[0];
            joint_vel[joint_index] = value[1];
            joint_accl[joint_index] = value[2];
        }

        /// <summary>
        /// This method set the components(links) connected to a joint
        /// </summary>
        /// <param name="joint_index">index of the joint whose components we are declaring</param>
        /// <param name="componentA_index">index of the component A</param>
        /// <param name="componentB_index">index of the component B</param>
        private void SetJointComponents(int joint_index, int componentA_index, int componentB_index)
        {
            joint[joint_index].ComponentA = link[componentA_index];
            joint[joint_index].ComponentB = link[componentB_index];
        }

        #endregion
    }
}
