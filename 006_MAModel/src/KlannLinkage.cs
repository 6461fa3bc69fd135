using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using MAModel;
using ValreNex;

namespace MAModel
{
    /// <summary>
    /// This class calculates the trajectory the end effector (EE) of Klann's Linkage
    /// </summary>
    public class KlannLinkage : MAAssembly
    {
        private const double pi = Math.PI;
        private static int nlengths = 12;
        private static int njoints = 8;
        private static int nlinks = 6;
        private double[] l;
        protected MAPart[] link;
        protected MAJoint[] joint;
        public double[] update_index;
        private double theta0;
        private double scale2;

        #region ### Trajectory ###
        // Positional Values
        private MAVector[] joint_pos;
        // Velocities
        private MAVector[] joint_vel;
        // Accelerations
        private MAVector[] joint_accl;

        private OpenTK.Vector3d[,] start_joint_pos;
        private double[,] link_angle;
        private List<MAPoints> trace_point;
        private List<MAPoints> trace_point2;
        private double[] initial_link_angle;
        #endregion

        public double[] Length
        {
            get { return l; }
            set { l = value; }
        }

        public double Theta
        {
            get { return theta0; }
            set
            {
                theta0 = value;
            }
        }

        public int Rotations
        {
            get { return this.inputRotations; }
            set { this.inputRotations = value; }
        }

        #region ### Constructor(s) ###
        /// <summary>
        /// The constructor
        /// </summary>
        public KlannLinkage()
        {
            this.name = "Klann's Linkage";

            update_index = new double[nlengths];
            for (int i = 0; i < nlengths; i++)
                update_index[i] = 0.0;

            this.dof = 1;

            l = new double[nlengths];

            this.joint = new MAJoint[njoints];
            this.link = new MAPart[nlinks];

            double A = 10;
            double B = 10;
            double H = 7.4;
            double I = 16.9;
            double K = 3.4;
            double M = 8.03;
            // Angle of the ground pivot (joint 3) from the crank centre. With A-K=6.6 and B-M=1.97
            // this is about 0.29 rad.
            theta0 = Math.Atan((B - M) / (A - K));

            double alpha1 = 2.918190509334519; // Angle between L3 & L` 
            double alpha2 = 150.0 * Math.PI / 180; // Angle between L7 & L5     
            double L_const = 0.02;
                        
            scale2 = 1000;
            
            // Lengths of sub-components
            l[0] = L_const * 3;                                                     // CrankBar
            l[1] = L_const * 6.6;                                                   // L1
            l[2] = L_const * 3.59;                                                  // L2
            l[4] = L_const * 5.84;                                                  // L`
            // Law of cosines: the third side of the triangular link closing L1 and L` at angle
            // alpha1.
            l[3] = Math.Sqrt(l[1] * l[1] + l[4] * l[4] - 2 * l[1] * l[4] * Math.Cos(alpha1)); // L3   

            l[5] = L_const * 10.04;                                                 // L5
            l[6] = L_const * 5.79;                                                  // L6
            l[7] = L_const * 10.04;                                                 // L7`
            // The closing side of the foot triangle is found the same way from L5 and L7 at 150
            // degrees.
            l[8] = Math.Sqrt(l[5] * l[5] + l[7] * l[7] - 2 * l[5] * l[7] * Math.Cos(alpha2));

            // The three ground-triangle sides come from the A..M layout coordinates, scaled by
            // L_const like the other lengths.
            l[9] = L_const * Math.Sqrt((A - K) * (A - K) + (B - M) * (B - M));
            l[10] = L_const * Math.Sqrt((A - H) * (A - H) + (B - I) * (B - I));
            l[11] = L_const * Math.Sqrt((H - K) * (H - K) + (I - M) * (I - M));

            PopulateLinksAndJoints();
            int[] cg_length = { 9, 0, 1, 2, 6, 8 };
            for (int i = 0; i < nlinks; i++)
                this.link[i].LinkCGProperty.Rx = l[cg_length[i]] / 2.0;
            this.inputJoint = this.joint[0];
            // Shapes and simulation data are built in the constructor, so every length must be set
            // before this call.
            this.UpdateMechanism();
        }
        #endregion

        private void SetJointComponents(int joint_index, int componentA_index, int componentB_index)
        {
            this.joint[joint_index].ComponentA = link[componentA_index];
            this.joint[joint_index].ComponentB = link[componentB_index];
        }

        public override void DetermineInputJointRange()
        {
            this.inputJoint = this.joint[0];
            this.inputJoint.JointValueMin = 0.0;
            // The input range is in degrees, and inputRotations full turns give
            // inputRotations*360. When rotations are zero, the range collapses to a single value.
            this.inputJoint.JointValueMax = this.inputRotations * 360;
        }

        /// <summary>
        ///  This method updates the mechanism and its shape
        /// </summary>
        public override void UpdateMechanism()
        {
            this.PopulateLinksShape();
            this.DetermineInputJointRange();
            this.ComputeSimData();
        }

        /// <summary>
        /// This method populate all the elements of links and joints in klann linkage works.
        /// </summary>
        protected void PopulateLinksAndJoints()
        {
            for (int i = 0; i < nlinks; i++)
            {
                this.link[i] = new MAPart();
                this.link[i].Name = "Link " + (i + 1).ToString();
            }
            // Link 0 is the fixed frame, so every joint attached to component 0 is a ground pivot.
            this.link[0].Name = "Ground";
            this.partsList = new List<MAPart>(this.link);

            for (int i = 0; i < njoints; i++)
            {
                this.joint[i] = new MARevoluteJoint();
                this.joint[i].Name = "Joint " + (i + 1).ToString();
            }

            this.SetJointComponents(0, 0, 1);
            this.SetJointComponents(1, 1, 2);
            this.SetJointComponents(2, 2, 3);
            this.SetJointComponents(3, 3, 0);
            
            this.SetJointComponents(4, 2, 5);
            this.SetJointComponents(5, 0, 4);

            this.SetJointComponents(6, 4, 5);
            this.SetJointComponents(7, 0, 5);
            this.jointsList = new List<MAJoint>(this.joint);
        }

        /// <summary>
        /// This method populates the shapes of all the links
        /// </summary>
        public override void PopulateLinksShape()
        {
            this.link[0].Color = Color.Blue;
            this.link[1].Color = Color.Red;
            this.link[2].Color = Color.Green;
            this.link[3].Color = Color.Purple;
            this.link[4].Color = Color.Orange;
            this.link[5].Color = Color.Yellow;

            PopulateTriangularLinkShape(link[0], l[9] * scale2, l[11] * scale2, l[10] * scale2);
            PopulateLinearLinkShape(link[1], l[0] * scale2);
            PopulateTriangularLinkShape(link[2], l[1] * scale2, l[4] * scale2, l[3] * scale2);
            PopulateLinearLinkShape(link[3], l[2] * scale2);
            PopulateLinearLinkShape(link[4], l[6] * scale2);
            PopulateTriangularLinkShape(link[5], l[8] * scale2, l[7] * scale2, l[5] * scale2);

            // Setting 3D Models for all the links
            this.Populate3DModel();
        }

        /// <summary>
        /// Populate shape and properties of a linear link
        /// </summary>
        /// <param name="_link">Link whose shape needs to be populated</param>
        /// <param name="_length">Effective length of the link</param>
        protected void PopulateLinearLinkShape(MAPart _link, double _length)
        {
            _link.ShapesList = new List<ValreNex.MAShape>();

            ValreNex.MALinkShape shape1 = new ValreNex.MALinkShape(_length);
            ValreNex.MAPinShape shape2 = new ValreNex.MAPinShape(10.0, 5.0);
            ValreNex.MAPinShape shape3 = new ValreNex.MAPinShape(10.0, 5.0);

            shape1.Transf = Matrix4d.Identity;
            _link.ShapesList.Add(shape1);

            shape2.Transf = Matrix4d.Identity;
            _link.ShapesList.Add(shape2);

            shape3.Transf = Matrix4d.CreateTranslation(0, _length, 0);
            _link.ShapesList.Add(shape3);

            _link.CoordSysList = new List<MACoordSys>();

            MACoordSys coordSys1 = new MACoordSys();
            coordSys1.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(coordSys1);

            MACoordSys coordSys2 = new MACoordSys();
            Matrix4d mtrx = Matrix4d.CreateTranslation(_length, 0, 0);
            coordSys2.Transf = mtrx;
            _link.CoordSysList.Add(coordSys2);
        }

        /// <summary>
        /// Populate shape and properties of a triangular link
        /// </summary>
        /// <param name="_link">Link whose shape needs to be populated</param>
        /// <param name="_length">Effective length 1 of the link</param>
        /// <param name="length5">Effective length 2 of the link</param>
        /// <param name="length6">Effective length 3 of the link</param>
        protected void PopulateTriangularLinkShape(MAPart _link, double _length, double length5, double length6)
        {
            _link.ShapesList = new List<ValreNex.MAShape>();

            ValreNex.MACouplerShape shape1 = new ValreNex.MACouplerShape(_length, length5, length6, 10.0);
            shape1.Transf = Matrix4d.Identity;
            ValreNex.MAPinShape shape2 = new ValreNex.MAPinShape(10.0, 5);
            ValreNex.MAPinShape shape3 = new ValreNex.MAPinShape(10.0, 5);
            ValreNex.MAPinShape shape4 = new ValreNex.MAPinShape(10.0, 5);

            shape1.Transf = Matrix4d.Identity;
            _link.ShapesList.Add((MAShape)shape1);

            shape2.Transf = Matrix4d.Identity;
            _link.ShapesList.Add(shape2);

            shape3.Transf = Matrix4d.CreateTranslation(0, _length, 0);
            _link.ShapesList.Add(shape3);

            // Law of cosines for the angle between the first and second sides. It is used to place
            // the third pin relative to the pin at the origin.
            double alpha = Math.Acos((-length6 * length6 + _length * _length + length5 * length5) / (2 * length5 * _length));
            
            shape4.Transf = Matrix4d.CreateTranslation(-(length5 * Math.Sin(alpha)), (length5 * Math.Cos(alpha)), 0);
            _link.ShapesList.Add(shape4);

            _link.CoordSysList = new List<MACoordSys>();

            MACoordSys coordSys1 = new MACoordSys();
            coordSys1.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(coordSys1);

            MACoordSys coordSys2 = new MACoordSys();
            Matrix4d mtrx = Matrix4d.CreateTranslation(_length, 0, 0);
            coordSys2.Transf = mtrx;
            _link.CoordSysList.Add(coordSys2);
        }

        /// <summary>
        /// This method determines the trajectories of all other important points in KlannLinkage.
        /// This method can be used to assign any specific array values for particular link or
        /// particular index of link
        /// </summary>
        protected override void PopulateOtherJointsTrajectory()
        {
            joint_pos = new MAVector[njoints];
            joint_vel = new MAVector[njoints];
            joint_accl = new MAVector[njoints];

            // These arrays are sized by the input joint's frame count, so the input values must
            // already be generated before this runs.
            start_joint_pos = new OpenTK.Vector3d[nlinks, inputJoint.JointValueList.Count];
            link_angle = new double[nlinks, inputJoint.JointValueList.Count];

            trace_point = new List<MAPoints>();
            trace_point2 = new List<MAPoints>();

            initial_link_angle = new double[nlinks];

            MAVector pos_cons = new MAVector(0, 0);
            joint_pos[0] = pos_cons;
            joint_vel[0] = pos_cons;
            joint_accl[0] = pos_cons;
            // Fixed pivot on the ground link, at distance l[9] from the crank centre. Theta0 comes
            // from the same A,B,K,M offsets, so moving either term without the other displaces the
            // frame.
            joint_pos[3] = new MAVector(-l[9] * Math.Cos(theta0), -l[9] * Math.Sin(theta0));
            joint_vel[3] = pos_cons;
            joint_accl[3] = pos_cons;

            // Calculate position of point 5 on the ground link
            SetJointValues(5, IntersectionOfCircles(3, l[11], 0, l[10], -1));

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // Include Input Velocity & Acceleration 
                double theta_1 = inputJoint.JointValueList[i] * pi / 180;
                double theta_1_d = inputJoint.JointVelocityList[i] * pi / 180;
                double theta_1_dd = inputJoint.JointAccelerationList[i] * pi / 180;

                // Calculate position of Crank bar
                joint_pos[1] = new MAVector(l[0] * Math.Cos(theta_1), l[0] * Math.Sin(theta_1));
                joint_vel[1] = new MAVector(-l[0] * theta_1_d * Math.Sin(theta_1), l[0] * theta_1_d * Math.Cos(theta_1));
                joint_accl[1] = new MAVector(-l[0] * theta_1_dd * Math.Sin(theta_1) - l[0] * theta_1_d * theta_1_d * Math.Cos(theta_1),
                    l[0] * theta_1_dd * Math.Cos(theta_1) - l[0] * theta_1_d * theta_1_d * Math.Sin(theta_1));

                // Calculate position of point 2
                SetJointValues(2, IntersectionOfCircles(1, l[1], 3, l[2], 1));

                // Calculate position of point 4
                SetJointValues(4, IntersectionOfCircles(1, l[3], 2, l[4], 1));

                // Calculate position of point 6
                SetJointValues(6, IntersectionOfCircles(5, l[6], 4, l[5], 1));

                // Calculate position of point 7
                SetJointValues(7, IntersectionOfCircles(4, l[7], 6, l[8], 1));

                //Set all the link datas
                SetLinkProperties(0, 3, 0, i);
                SetLinkProperties(1, 0, 1, i);
                SetLinkProperties(2, 2, 1, i);
                SetLinkProperties(3, 2, 3, i);
                SetLinkProperties(4, 5, 6, i);

                SetLinkProperties(5, 7, 6, i);

                // Setting Trace Path
                trace_point.Add(new MAPoints(-joint_pos[7].Y * scale2, joint_pos[7].X * scale2, 25));
                trace_point2.Add(new MAPoints(-joint_pos[4].Y * scale2, joint_pos[4].X * 1 * scale2, 25));
            }

            // Calculate link angle for all link
            CalculateLinkAngles();

            // Calculate Joint Angle for all joint
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                for (int j = 1; j < njoints; j++)
                {
                    // A relative joint angle is defined as ComponentB's angle minus ComponentA's.
                    // Joint 0 is skipped because its values are the crank input itself.
                    joint[j].JointValueList.Add(((MAPart)joint[j].ComponentB).LinkAngPositonList[i] - ((MAPart)joint[j].ComponentA).LinkAngPositonList[i]);
                    joint[j].JointVelocityList.Add(((MAPart)joint[j].ComponentB).LinkAngVelocityList[i] - ((MAPart)joint[j].ComponentA).LinkAngVelocityList[i]);
                    joint[j].JointAccelerationList.Add(((MAPart)joint[j].ComponentB).LinkAngAccelerationList[i] - ((MAPart)joint[j].ComponentA).LinkAngAccelerationList[i]);
                }
            }
        }

        /// <summary>
        /// Populate all the Simulation values of all links including Transformation matrix.
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            MAGlobalClass.TracePointList = new List<MAPoints>();
            MAGlobalClass.TracePointList1 = new List<MAPoints>();

            OpenTK.Matrix4d[] transf = new Matrix4d[nlinks];

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                for (int j = 0; j < nlinks; j++)
                {
                    // Each link is rotated about its own start joint and then moved to it. Link
                    // shapes are built with their first pin at the origin, so the start joint is
                    // the pivot.
                    transf[j] = Matrix4d.CreateRotationZ(link_angle[j, i]) * Matrix4d.CreateTranslation(start_joint_pos[j, i]);
                }

                // Offsetting links along Z-axis so that they are drawn in layers
                transf[0] = transf[0] * Matrix4d.CreateTranslation(new OpenTK.Vector3d(0, 0, 0));
                transf[1] = transf[1] * Matrix4d.CreateTranslation(new OpenTK.Vector3d(0, 0, 10));
                transf[2] = transf[2] * Matrix4d.CreateTranslation(new OpenTK.Vector3d(0, 0, 20));
                transf[3] = transf[3] * Matrix4d.CreateTranslation(new OpenTK.Vector3d(0, 0, 10));
                transf[4] = transf[4] * Matrix4d.CreateTranslation(new OpenTK.Vector3d(0, 0, 20));
                transf[5] = transf[5] * Matrix4d.CreateTranslation(new OpenTK.Vector3d(0, 0, 10));

                // Adding all the Tranformation matrices to their corresponding links
                for(int j= 0; j < nlinks; j++)
                {
                    this.link[j].SimDataTransF.Add(transf[j]);
                }

                MAGlobalClass.TracePointList.Add(trace_point[i]);
                MAGlobalClass.TracePointList1.Add(trace_point2[i]);
            }
        }

        /// <summary>
        /// This method calculates all the link angle value for all time frames.
        /// </summary>
        private void CalculateLinkAngles()
        {
            for (int i = 0; i < nlinks; i++)
            {
                double sum;
                // h is half the first time step, so sum*h is the trapezoidal area. This assumes
                // timeList has at least two entries and is evenly spaced; with fewer than two
                // entries the indexing throws.
                double h = (timeList[1] - timeList[0]) / 2;
                link[i].LinkAngPositonList.Add(initial_link_angle[i]);

                /* 
                 * By integrating velocity we can find angle position. 
                 * The trapezoidal sum (h * sum(velocity)) is corrected with the end accelerations.
                 */
                for (int j = 1; j < timeList.Count; j++)
                {
                    // The running sum is rebuilt from scratch for every frame j, so this costs
                    // O(n^2) in the number of frames. The result for each frame still matches a
                    // cumulative trapezoid.
                    sum = link[i].LinkAngVelocityList[0];
                    double correction;
                    for (int k = 1; k < j; k++)
                    {
                        sum += (2 * link[i].LinkAngVelocityList[k]);
                    }
                    sum += (link[i].LinkAngVelocityList[j]);
                    // This is the end correction of the trapezoid rule, -(h_full^2/12)*(a_end -
                    // a_start), where the step is h_full = 2h. That step must be constant, because
                    // the same h is applied to every interval.
                    correction = -(4 * h * h / 12) * (link[i].LinkAngAccelerationList[j] - link[i].LinkAngAccelerationList[0]);
                    link[i].LinkAngPositonList.Add((sum * h) + initial_link_angle[i] + correction);
                }
            }
        }

        /// <summary>
        /// This method set all the link datas for specific frame index. 
        /// </summary>
        /// <param name="link_index">Link Index</param>
        /// <param name="start_joint_index">Index of the joint at the start of the link</param>
        /// <param name="end_joint_index">Index of the joint at the end of the link</param>
        /// <param name="i">Frame index</param>
        private void SetLinkProperties(int link_index, int start_joint_index, int end_joint_index, int i)
        {
            link[link_index].LinkLinearPosList.Add(joint_pos[end_joint_index]);
            link[link_index].LinkLinearVelocityList.Add(joint_vel[end_joint_index]);
            link[link_index].LinkLinearAcclList.Add(joint_accl[end_joint_index]);

            MAVector curr_pos = MidPointOf(joint_pos[start_joint_index], joint_pos[end_joint_index]);
            MAVector curr_velocity = MidPointOf(joint_vel[start_joint_index], joint_vel[end_joint_index]);
            MAVector curr_accl = MidPointOf(joint_accl[start_joint_index], joint_accl[end_joint_index]);

            link[link_index].LinkCGPositionList.Add(curr_pos);
            link[link_index].LinkCGVelocityList.Add(curr_velocity);
            link[link_index].LinkCGAcclList.Add(curr_accl);

            double delx = joint_pos[end_joint_index].X - joint_pos[start_joint_index].X;
            double dely = joint_pos[end_joint_index].Y - joint_pos[start_joint_index].Y;
            double delx_d = joint_vel[end_joint_index].X - joint_vel[start_joint_index].X;
            double dely_d = joint_vel[end_joint_index].Y - joint_vel[start_joint_index].Y;
            double delx_dd = joint_accl[end_joint_index].X - joint_accl[start_joint_index].X;
            double dely_dd = joint_accl[end_joint_index].Y - joint_accl[start_joint_index].Y;

            double angle = Math.Atan2(dely, delx);
            // The angular rate is d/dt atan2(dy,dx) = (dx*dy' - dy*dx')/(dx^2+dy^2). The
            // denominator is the squared link length and is zero only if both end joints coincide.
            double angl_vel = (delx * dely_d - dely * delx_d) / (delx * delx + dely * dely);
            // This omits the velocity-product terms of the second derivative of atan2, so it
            // equals the true angular acceleration only when those terms vanish.
            double angl_acl = (delx * dely_dd - dely * delx_dd) / (delx * delx + dely * dely);

            // Link Angle
            link_angle[link_index, i] = angle;
            if(i == 0)
            {
                // Only the first-frame angle is shifted into [0, 2pi). Later frames come from
                // integrating the angular velocity, so they stay continuous past ±pi instead of
                // jumping the way atan2 does.
                if (angle < 0)
                    initial_link_angle[link_index] = angle + 2 * Math.PI;
                else
                    initial_link_angle[link_index] = angle;
            }

            // Angular Velocity of all link
            link[link_index].LinkAngVelocityList.Add(angl_vel);

            // Angular Acceleration of all link
            link[link_index].LinkAngAccelerationList.Add(angl_acl);

            // Start joint position of all link
            start_joint_pos[link_index, i] = new OpenTK.Vector3d(-joint_pos[start_joint_index].Y * 1000, joint_pos[start_joint_index].X * 1000, 0);
        }

        private MAVector MidPointOf(MAVector a, MAVector b)
        {
            return new MAVector((a.X + b.X) / 2, (a.Y + b.Y) / 2);
        }

        private void SetJointValues(int joint_index, MAVector[] value)
        {
            joint_pos[joint_index] = value[0];
            joint_vel[joint_index] = value[1];
            joint_accl[joint_index] = value[2];
        }

        /// <summary>
        /// Calculates the points of intersection of two circles
        /// </summary>
        /// <param name="joint1_index">Center of the first circle</param>
        /// <param name="radius1">Radius of the first circle</param>
        /// <param name="joint2_index">Center of the second circle</param>
        /// <param name="radius2">Radius of the second circle</param>
        /// <param name="orientation">if its -1 then the point of intersection is the one which has an acute
        /// angle between the segments formed between the centres and points of intersection.
        /// Else if its +1, vice versa. </param>
        /// <returns>List of Position, Velocity & Acceleration</returns>
        private MAVector[] IntersectionOfCircles(int joint1_index, double radius1, int joint2_index, double radius2, int orientation)
        {
            // Initializations
            double x1 = joint_pos[joint1_index].X;
            double y1 = joint_pos[joint1_index].Y;
            double r1 = radius1;

            double x2 = joint_pos[joint2_index].X;
            double y2 = joint_pos[joint2_index].Y;
            double r2 = radius2;

            // Calculation of position
            double d = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            // The foot of the common chord is measured from the midpoint of the centres as a
            // fraction of the centre vector. For example, with r1=r2 this is 0, so the foot lies
            // exactly midway.
            double xa = ((r1 * r1 - r2 * r2) / (2 * d * d));
            // Half the perpendicular offset from the chord midpoint, scaled by 1/d. If the circles
            // do not meet (d > r1+r2 or d < |r1-r2|), the root argument goes negative and every
            // following position, velocity and acceleration becomes NaN.
            double xq = Math.Sqrt(2 * (r1 * r1 + r2 * r2) / (d * d) - Math.Pow(r1 * r1 - r2 * r2, 2) / Math.Pow(d, 4) - 1) / 2;
            double x0 = (x1 + x2) / 2 + xa * (x2 - x1);
            double xb = xq * (y2 - y1);
            double y0 = (y1 + y2) / 2 + xa * (y2 - y1);
            double xc = xq * (x1 - x2);

            // The orientation sign picks one of the two intersection points. Flipping it at a call
            // site mirrors that joint to the other branch of the linkage.
            double dummy_x = (x0 + orientation * xb);
            double dummy_y = (y0 + orientation * xc);

            MAVector dummy_pos = new MAVector(dummy_x, dummy_y);

            // Calculation of velocity
            double X_pos = dummy_x - x1;
            double Y_pos = dummy_y - y1;
            double X_pos2 = dummy_x - x2;
            double Y_pos2 = dummy_y - y2;

            double x1_d = joint_vel[joint1_index].X;
            double y1_d = joint_vel[joint1_index].Y;

            double x2_d = joint_vel[joint2_index].X;
            double y2_d = joint_vel[joint2_index].Y;

            // Velocity comes from differentiating both rigid-distance constraints, |P-C1|=r1 and
            // |P-C2|=r2, which gives (P-C1)·(P'-C1')=0 and (P-C2)·(P'-C2')=0; this is the
            // Cramer's-rule solution of that 2x2 system. The determinant goes to zero when the two
            // bars are collinear, and the result is then infinite or NaN.
            double X = (Y_pos2 * (x1_d * X_pos + y1_d * Y_pos) - Y_pos * (x2_d * X_pos2 + y2_d * Y_pos2)) / (X_pos * Y_pos2 - Y_pos * X_pos2);
            double Y = (X_pos * (x2_d * X_pos2 + y2_d * Y_pos2) - X_pos2 * (x1_d * X_pos + y1_d * Y_pos)) / (X_pos * Y_pos2 - Y_pos * X_pos2);

            MAVector velocity = new MAVector(X, Y);

            // Calculation of acceleration
            double X_vel = X - x1_d;
            double Y_vel = Y - y1_d;
            double X_vel2 = X - x2_d;
            double Y_vel2 = Y - y2_d;

            double x1_dd = joint_accl[joint1_index].X;
            double y1_dd = joint_accl[joint1_index].Y;

            double x2_dd = joint_accl[joint2_index].X;
            double y2_dd = joint_accl[joint2_index].Y;

            // Differentiating the constraints again gives (P-C)·(P''-C'') = -|P'-C'|^2 for each
            // centre, which is why the squared relative speeds are subtracted here. The 2x2 system
            // and the determinant are the same ones used for velocity.
            double XX = (Y_pos2 * (x1_dd * X_pos + y1_dd * Y_pos - X_vel * X_vel - Y_vel * Y_vel) - Y_pos * (x2_dd * X_pos2 + y2_dd * Y_pos2 - X_vel2 * X_vel2 - Y_vel2 * Y_vel2)) / (X_pos * Y_pos2 - Y_pos * X_pos2);
            double YY = (X_pos * (x2_dd * X_pos2 + y2_dd * Y_pos2 - X_vel2 * X_vel2 - Y_vel2 * Y_vel2) - X_pos2 * (x1_dd * X_pos + y1_dd * Y_pos - X_vel * X_vel - Y_vel * Y_vel)) / (X_pos * Y_pos2 - Y_pos * X_pos2);

            MAVector acceleration = new MAVector(XX, YY);

            return new MAVector[] { dummy_pos, velocity, acceleration };
        }
    }
}
