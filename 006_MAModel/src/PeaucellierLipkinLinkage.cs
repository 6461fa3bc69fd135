/*
 * Models a planar mechanism of eight links and six joints, driven by a crank at joint 0, and
 * computes its motion over the input joint's sampled angles. The constructor creates the links and
 * joints and records which two links each joint connects. UpdateMechanism then rebuilds the
 * shapes, sets the input range from the link lengths and calls ComputeSimData.
 * PopulateOtherJointsTrajectory walks every input sample and solves the points in order: the crank
 * tip, then two circle intersections, then a third intersection built from those two. It stores
 * per-link data and two trace paths, then integrates the link angles and derives the other joints'
 * relative values. PopulatePartsSimData reads the per-sample angle, start-point and trace arrays
 * that the trajectory pass fills, so that pass must run first.
 */
using System;
using System.Collections.Generic;
using OpenTK;
using System.Drawing;
using ValreNex;

namespace MAModel
{
    public class PeaucellierLipkinLinkage : MAAssembly
    {
        private const double pi = Math.PI;
        /// <summary>
        /// Point indices: 0 and 2 are fixed ground pivots, 1 is the crank tip, 3 and 4 are the
        /// mirrored circle intersections, and 5 is the traced output point.
        /// </summary>
        const int n_joints = 6;
        const int n_links = 8;

        /// <summary>
        /// Index 0 is the crank from point 0 to point 1. Index 1 covers the four links 1-3, 1-4,
        /// 3-5 and 5-4. Index 2 covers the two links from ground point 2 to points 3 and 4. Index 3
        /// is the ground spacing between points 0 and 2.
        /// </summary>
        public double[] length;// lengths of the links
        protected MAPart[] link; //array of links that compose the assembly.
        protected MARevoluteJoint[] joint; //array of joints between links of the assembly

        #region Simulation Data Related Variables

        public double[] update_index;

        MAVector[] joint_pos; // array of position of each joint of the mechanism
        MAVector[] joint_vel;// array of velocity of each joint of the mechanism
        MAVector[] joint_accl;// array of acceleration of each joint of the mechanism
        /// <summary>
        /// Indexed [link, sample], holding the link's start point mapped to drawing space as
        /// (-y*1000, x*1000, 0).
        /// </summary>
        Vector3d[,] start_joint_pos;//array of starting position of each link w.r.t. ground, it is used to calculate the transformation matrix of each link from its initial configuration to the current configuration
        /// <summary>
        /// Indexed [link, sample], holding the Atan2 angle in (-π, π]; drawing uses this value,
        /// while the integrated angle goes to LinkAngPositonList.
        /// </summary>
        double[,] link_angle;//link angle of each link of the mechanism
        List<MAPoints> trace_point;//Arraylist to trace the end-effector of the mechanism
        List<MAPoints> trace_point2;//Arraylist to trace the intermediate point of the mechanism
        /// <summary>
        /// Sample-0 angle shifted into [0, 2π); it is the integration constant used by
        /// CalculateLinkAngles.
        /// </summary>
        double[] initial_link_angle;//initial angle of each link of the mechanism used to calculate link angle (using by intergration) at each give input joint angle

        #endregion

        #region Methods
        /// <summary>
        /// Sets the crank limits to ±phi_max in degrees, with phi_max derived from length[0],
        /// length[1] and length[2]. If the Acos argument leaves [-1, 1], Math.Acos returns NaN and
        /// both limits become NaN.
        /// </summary>
        public override void DetermineInputJointRange()
        {
            double a = length[0];
            double b = length[1];
            double D = length[2];

            // With the defaults a = 0.1, b = 0.1 and D = 0.25, the argument is -(0.0625 - 0.01 -
            // 0.04)/0.04 = -0.3125. Acos gives about 1.888 rad, so phi_max is about 1.253 rad and
            // the range is about ±71.8°.
            double phi_max = pi - Math.Acos(-(D * D - b * b - 2 * a * (a + b)) / (2 * a * (a + b)));//position of link0 angle at when two linear joints could be at the same position, Since this mechanism does not have linkage rule, there are two maximum values of the input starting homing angle.
            inputJoint = joint[0];
            inputJoint.JointValueMin = -phi_max * 180 / pi;
            inputJoint.JointValueMax = phi_max * 180 / pi;
        }
        #endregion

        /// <summary>
        /// Order matters here: links and joints must exist before inputJoint is taken and before
        /// UpdateMechanism builds shapes and data from them.
        /// </summary>
        public PeaucellierLipkinLinkage()
        {
            update_index = new double[4];
            dof = 1;
            name = "PeaucellierLipkinLinkage";
            length = new double[] { 0.1, 0.1, 0.25, 0.1 };

            // initializes joints
            joint = new MARevoluteJoint[n_joints];

            // initializes links
            link = new MAPart[n_links];

            PopulateLinksAndJoints();

            inputJoint = joint[0];
            UpdateMechanism();
        }

        /// <summary>
        /// Everything here depends on length, so calling it after changing length keeps the shapes,
        /// the input range and the simulation data in step.
        /// </summary>
        public override void UpdateMechanism()
        {
            PopulateLinksShape();
            DetermineInputJointRange();
            ComputeSimData();
        }

        protected void PopulateLinksAndJoints()
        {
            // populates the links and the joints in the assembly

            for (int i = 0; i < n_joints; i++)
            {
                joint[i] = new MARevoluteJoint();
                joint[i].Name = "Joint " + (i + 1).ToString(); 
            }

            for (int i = 0; i < n_links; i++)
            {
                link[i] = new MAPart();
                link[i].Name = "Link " + (i + 1).ToString();
            }
            link[0].Name = "Ground";

            // Each joint stores its two links as (A, B). PopulateOtherJointsTrajectory sets each
            // joint value as B's angle minus A's, so swapping the order flips the sign.
            SetJointComponents(0, 0, 1);
            SetJointComponents(1, 1, 2);
            SetJointComponents(2, 3, 0);
            SetJointComponents(3, 2, 3);
            SetJointComponents(4, 4, 5);
            SetJointComponents(5, 6, 7);

            // The lists copy references, so they hold the same MAPart and joint objects as the
            // arrays.
            partsList = new List<MAPart>(link);
            jointsList = new List<MAJoint>(joint);

        }

        public override void PopulateLinksShape()
        {
            link[0].Color = Color.Yellow;
            link[1].Color = Color.Purple;
            link[2].Color = Color.Green;
            link[3].Color = Color.Red;
            link[4].Color = Color.Green;
            link[5].Color = Color.Red;
            link[6].Color = Color.Blue;
            link[7].Color = Color.Blue;

            // Each link uses the same length entry here as its circle radius in
            // PopulateOtherJointsTrajectory. The ×1000 matches the scale of start_joint_pos and
            // the trace points.
            PopulateEachLinkShape(link[0], length[3] * 1000);
            PopulateEachLinkShape(link[1], length[0] * 1000);
            PopulateEachLinkShape(link[2], length[1] * 1000);
            PopulateEachLinkShape(link[3], length[2] * 1000);
            PopulateEachLinkShape(link[4], length[1] * 1000);
            PopulateEachLinkShape(link[5], length[2] * 1000);
            PopulateEachLinkShape(link[6], length[1] * 1000);
            PopulateEachLinkShape(link[7], length[1] * 1000);
            Populate3DModel();
        }

        /// <summary>
        /// Builds a bar along local +Y with a pin at each end. The link named Ground also gets a
        /// second bar and pin pair 20 units lower in Z. Because the choice rests on the name,
        /// renaming link 0 would give it the plain shape.
        /// </summary>
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            //Shapes
            _link.ShapesList = new List<MAShape>();

            if (_link.Name == "Ground")
            {
                
                MALinkShape beam = new MALinkShape(_length);
                MALinkShape beam2 = new MALinkShape(_length);
                MAPinShape pin0 = new MAPinShape(10, 5);
                MAPinShape pin1 = new MAPinShape(10, 5);
                MAPinShape pin2 = new MAPinShape(10, 5);
                MAPinShape pin3 = new MAPinShape(10, 5);

                beam.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(beam);

                pin0.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(pin0);

                pin1.Transf = Matrix4d.CreateTranslation(0, _length, 0); // at joint 1
                _link.ShapesList.Add(pin1);
                
             
                beam2.ShapeColor = _link.Color;
                beam2.Transf = Matrix4d.CreateTranslation(0, 0, -20);
                _link.ShapesList.Add(beam2);

                pin2.Transf = Matrix4d.CreateTranslation(0, 0, -20);
                _link.ShapesList.Add(pin2);

                pin3.Transf = Matrix4d.CreateTranslation(0, _length, -20); // at joint 1
                _link.ShapesList.Add(pin3);
            }
            else
            {
                MALinkShape beam = new MALinkShape(_length);
                MAPinShape pin1 = new MAPinShape(10, 5);
                MAPinShape pin2 = new MAPinShape(10, 5);

                beam.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(beam);

                pin1.Transf = Matrix4d.Identity; // at joint 0
                _link.ShapesList.Add(pin1);

                pin2.Transf = Matrix4d.CreateTranslation(0, _length, 0); // at joint 1
                _link.ShapesList.Add(pin2);
                
            }

            // coord systems at joint 0 and joint 1
            _link.CoordSysList = new List<MACoordSys>();

            MACoordSys CS0 = new MACoordSys();
            CS0.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(CS0);

            MACoordSys CS1 = new MACoordSys();
            Matrix4d T_CS1 = Matrix4d.CreateTranslation(_length, 0, 0);
            CS1.Transf = T_CS1;
            _link.CoordSysList.Add(CS1);

        }

        #region Simulation data related methods
        protected override void PopulateOtherJointsTrajectory()
        {
            joint_pos = new MAVector[n_joints];
            joint_vel = new MAVector[n_joints];
            joint_accl = new MAVector[n_joints];
            
            start_joint_pos = new Vector3d[n_links, inputJoint.JointValueList.Count];
            link_angle = new double[n_links, inputJoint.JointValueList.Count];

            trace_point = new List<MAPoints>();
            trace_point2 = new List<MAPoints>();

            initial_link_angle = new double[n_links];

            MAVector zero_vector = new MAVector(0, 0);

            // Points 0 and 2 are ground pivots, with fixed position and zero velocity and
            // acceleration.
            joint_pos[0] = zero_vector;
            joint_vel[0] = zero_vector;
            joint_accl[0] = zero_vector;
            // Point 2 lies length[3] along -X from point 0.
            joint_pos[2] = new MAVector(-length[3], 0);
            joint_vel[2] = zero_vector;
            joint_accl[2] = zero_vector;

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // Input values are stored in degrees and converted to radians here.
                double joint_angle = inputJoint.JointValueList[i] * pi / 180;
                double input_vel = inputJoint.JointVelocityList[i] * pi / 180;
                double input_accl = inputJoint.JointAccelerationList[i] * pi / 180;

                // Crank tip: position a(cos φ, sin φ), velocity aφ̇(-sin φ, cos φ). Acceleration
                // is the tangential aφ̈ term plus the centripetal term -aφ̇²(cos φ, sin φ).
                joint_pos[1] = new MAVector(length[0] * Math.Cos(joint_angle), length[0] * Math.Sin(joint_angle));
                joint_vel[1] = new MAVector(-length[0] * input_vel * Math.Sin(joint_angle), length[0] * input_vel * Math.Cos(joint_angle));
                joint_accl[1] = new MAVector(-length[0] * input_accl * Math.Sin(joint_angle) - length[0] * input_vel * input_vel * Math.Cos(joint_angle),
                                             length[0] * input_accl * Math.Cos(joint_angle) - length[0] * input_vel * input_vel * Math.Sin(joint_angle));

                // Points 3 and 4 are the two intersections of the same circle pair, one on each
                // side of the line from point 1 to point 2. Point 5 needs both of them, so these
                // two calls must come first.
                SetJointValues(3, IntersectionOfCircles(1, length[1], 2, length[2], +1));//find position of joint 3
                SetJointValues(4, IntersectionOfCircles(1, length[1], 2, length[2], -1));//find position of joint 4
                // Point 5 lies length[1] from both 3 and 4. Orientation -1 picks the side to the
                // left of the direction from point 3 to point 4.
                SetJointValues(5, IntersectionOfCircles(3, length[1], 4, length[1], -1));//find position of joint 5

                // Arguments are (link, start point, end point, sample), and the start-to-end
                // direction sets the link angle. For example, link 0 runs from (-length[3], 0) to
                // the origin, giving angle 0.
                SetLinkProperties(0, 2, 0, i);
                SetLinkProperties(1, 0, 1, i);
                SetLinkProperties(2, 1, 3, i);
                SetLinkProperties(3, 3, 2, i);
                SetLinkProperties(4, 1, 4, i);
                SetLinkProperties(5, 4, 2, i);
                SetLinkProperties(6, 3, 5, i);
                SetLinkProperties(7, 5, 4, i);

                // Both traces use the same (x, y) → (-y*1000, x*1000) mapping as start_joint_pos,
                // at height 25. trace_point follows point 5 and trace_point2 follows the crank
                // tip.
                trace_point.Add(new MAPoints(-joint_pos[5].Y * 1000, joint_pos[5].X * 1000, 25));
                trace_point2.Add(new MAPoints(-joint_pos[1].Y * 1000, joint_pos[1].X * 1000, 25));
            }

            // Runs after the sample loop because it needs every link's complete angular velocity
            // and acceleration lists.
            CalculateLinkAngles();

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // Joint 0 is skipped because its lists are the input read above. Each other joint
                // gets B minus A for the integrated angle, the angular velocity and the angular
                // acceleration.
                for (int j = 1; j < n_joints; j++)
                {
                    MAPart componentA = (MAPart)joint[j].ComponentA;
                    MAPart componentB = (MAPart)joint[j].ComponentB;
                    joint[j].JointValueList.Add(componentB.LinkAngPositonList[i] - componentA.LinkAngPositonList[i]);
                    joint[j].JointVelocityList.Add(componentB.LinkAngVelocityList[i] - componentA.LinkAngVelocityList[i]);
                    joint[j].JointAccelerationList.Add(componentB.LinkAngAccelerationList[i] - componentA.LinkAngAccelerationList[i]);
                }
            }
        }

        /// <summary>
        /// Replaces both global trace lists, then adds one transform per link and one trace point
        /// per sample.
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            // transformation matrices from CS of individual link to global coordinate system

            MAGlobalClass.TracePointList = new List<MAPoints>();
            MAGlobalClass.TracePointList1 = new List<MAPoints>();

            Matrix4d[] T = new Matrix4d[8];

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                for (int j = 0; j < n_links; j++)
                {
                    // OpenTK matrices act on row vectors left to right, so the link is rotated
                    // about Z by its Atan2 angle and then moved to its start point. Shapes run
                    // along local +Y, so a bar rotated by θ points along (-sin θ, cos θ). That is
                    // the mapped form of the direction (cos θ, sin θ).
                    T[j] = Matrix4d.CreateRotationZ(link_angle[j, i]) * Matrix4d.CreateTranslation(start_joint_pos[j, i]);
                }
                // These Z offsets stack overlapping links at different depths: +10 for links 0 and
                // 2, +20 for link 3, -10 for link 4, -20 for link 5, and 0 for links 1, 6 and 7.
                T[0] = T[0] * Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                T[2] = T[2] * Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                T[3] = T[3] * Matrix4d.CreateTranslation(new Vector3d(0, 0, 20));
                T[4] = T[4] * Matrix4d.CreateTranslation(new Vector3d(0, 0, -10));
                T[5] = T[5] * Matrix4d.CreateTranslation(new Vector3d(0, 0, -20));

                for (int j = 0; j < n_links; j++)
                {
                    link[j].SimDataTransF.Add(T[j]);
                }

                // The trace lists hold one entry per sample, so index i lines up with the
                // transforms.
                MAGlobalClass.TracePointList.Add(trace_point[i]);
                MAGlobalClass.TracePointList1.Add(trace_point2[i]);
            }
        }

        //Populate properties of link_index link
        private void SetLinkProperties(int link_index, int start_joint_index, int end_joint_index, int i)
        {
            // Linear data is recorded at the end point, and CG data at the midpoint of the two
            // points.
            link[link_index].LinkLinearPosList.Add(joint_pos[end_joint_index]);
            link[link_index].LinkLinearVelocityList.Add(joint_vel[end_joint_index]);
            link[link_index].LinkLinearAcclList.Add(joint_accl[end_joint_index]);

            MAVector cg_pos = MidPointOf(joint_pos[start_joint_index], joint_pos[end_joint_index]);
            MAVector cg_vel = MidPointOf(joint_vel[start_joint_index], joint_vel[end_joint_index]);
            MAVector cg_accl = MidPointOf(joint_accl[start_joint_index], joint_accl[end_joint_index]);

            link[link_index].LinkCGPositionList.Add(cg_pos);
            link[link_index].LinkCGVelocityList.Add(cg_vel);
            link[link_index].LinkCGAcclList.Add(cg_accl);

            double dxij = joint_pos[end_joint_index].X - joint_pos[start_joint_index].X;
            double dyij = joint_pos[end_joint_index].Y - joint_pos[start_joint_index].Y;
            double dx_dot = joint_vel[end_joint_index].X - joint_vel[start_joint_index].X;
            double dy_dot = joint_vel[end_joint_index].Y - joint_vel[start_joint_index].Y;
            double dx_ddot = joint_accl[end_joint_index].X - joint_accl[start_joint_index].X;
            double dy_ddot = joint_accl[end_joint_index].Y - joint_accl[start_joint_index].Y;

            double theta_i = Math.Atan2(dyij, dxij);
            // Derivative of atan2(dy, dx): θ̇ = (dx·ẏ − dy·ẋ)/(dx² + dy²). The denominator is zero
            // if the two points coincide.
            double theta_i_dot = (dxij * dy_dot - dyij * dx_dot) / (dxij * dxij + dyij * dyij);
            // The full derivative also contains −2θ̇(dx·ẋ + dy·ẏ)/(dx² + dy²). That term is zero
            // while the link length stays constant, which the crank formulas and the intersection
            // constraints both enforce.
            double theta_i_ddot = (dxij * dy_ddot - dyij * dx_ddot) / (dxij * dxij + dyij * dyij);
            link_angle[link_index, i] = theta_i;

            // Only sample 0 sets the integration start. Atan2 returns values in (-π, π], so, for
            // example, -π/2 becomes 3π/2.
            if (i == 0)
            {
                if (theta_i < 0)
                    initial_link_angle[link_index] = theta_i + 2 * pi;
                else
                    initial_link_angle[link_index] = theta_i;
            }

            link[link_index].LinkAngVelocityList.Add(theta_i_dot);
            link[link_index].LinkAngAccelerationList.Add(theta_i_ddot);

            start_joint_pos[link_index, i] = new Vector3d(-joint_pos[start_joint_index].Y * 1000,
                                           joint_pos[start_joint_index].X * 1000, 0);
        }

        /// <summary>
        /// Integrates each link's angular velocity with the trapezoid rule over timeList. timeList
        /// needs at least two entries, and its first interval is used as the step for every sample.
        /// </summary>
        private void CalculateLinkAngles()
        {
            //The link_index rotation angle of each link is calculated by integrating link angular velocity variable
            // theta(n)=theta(0)+h*trapz(w(n))
            for (int link_index = 0; link_index < n_links; link_index++)
            {
                double integrated_term;
                // With h as half the step, h·(w0 + 2Σwk + wj) is the trapezoid sum. For example, a
                // step of 0.1 gives h = 0.05, and three samples of w = 1 give (1 + 2 + 1)·0.05 =
                // 0.2 at j = 2.
                double h = (timeList[1] - timeList[0]) / 2; //this is divided-by-two of the time interval used in the integration
                link[link_index].LinkAngPositonList.Add(initial_link_angle[link_index]); 
                for (int j = 1; j < timeList.Count; j++)
                {
                    integrated_term = link[link_index].LinkAngVelocityList[0];
                    for (int k = 1; k < j; k++)
                    {
                        integrated_term += 2 * link[link_index].LinkAngVelocityList[k];
                    }
                    integrated_term += link[link_index].LinkAngVelocityList[j];

                    // End correction −Δt²/12·(αj − α0), since 4h² = Δt². It uses the angular
                    // acceleration as the derivative of the integrand.
                    double acl_integrated_term = 
                        - (4*h*h/12)*(link[link_index].LinkAngAccelerationList[j] - link[link_index].LinkAngAccelerationList[0]);

                    // This angle grows continuously rather than wrapping at ±π as link_angle does,
                    // so the joint differences built from it have no 2π jumps.
                    link[link_index].LinkAngPositonList.Add(integrated_term * h + initial_link_angle[link_index] + acl_integrated_term);
                }
            }
        }

        #region computation helper functions

        //compute a mid-point of two vectors
        private MAVector MidPointOf(MAVector a, MAVector b)
        {
            return new MAVector((a.X + b.X) / 2, (a.Y + b.Y) / 2);
        }

        //Get position, velocity, and acceleration of the solution (interssection) 
        private MAVector[] IntersectionOfCircles(int joint1_index, double radius1, int joint2_index, double radius2, int orientation)
        {
            double x1 = joint_pos[joint1_index].X;
            double y1 = joint_pos[joint1_index].Y;
            double r1 = radius1;
            double x2 = joint_pos[joint2_index].X;
            double y2 = joint_pos[joint2_index].Y;
            double r2 = radius2;
            double d = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            double t = (r1 * r1 - r2 * r2) / (2 * d * d);
            // If the circles do not meet, the root's argument is negative and Math.Sqrt returns
            // NaN, which flows into all three results. Example: centres (0,0) and (2,0) with both
            // radii √2 give d = 2, t = 0 and k = 0.5, so +1 yields (1, -1) and -1 yields (1, 1).
            double k = Math.Sqrt(2 * (r1 * r1 + r2 * r2) / (d * d) - Math.Pow(r1 * r1 - r2 * r2, 2) / Math.Pow(d, 4) - 1) / 2;
            double c1 = (x1 + x2) / 2 + t * (x2 - x1);
            double c2 = k * (y2 - y1);
            double d1 = (y1 + y2) / 2 + t * (y2 - y1);
            double d2 = k * (x1 - x2);
            double px = c1 + orientation * c2;
            double py = d1 + orientation * d2;

            MAVector pos_vector = new MAVector(px, py);

            double p1_x = px - x1;
            double p1_y = py - y1;
            double p2_x = px - x2;
            double p2_y = py - y2;
            double x1_dot = joint_vel[joint1_index].X;
            double y1_dot = joint_vel[joint1_index].Y;
            double x2_dot = joint_vel[joint2_index].X;
            double y2_dot = joint_vel[joint2_index].Y;

            // Differentiating |P − Pn|² = rn² gives pn·Ṗ = pn·Ṗn for n = 1 and 2. This 2×2 system
            // is solved by Cramer's rule. The determinant is zero when the two links are
            // collinear, which gives infinite or NaN rates.
            double x_dot = ((p2_y) * (x1_dot * p1_x + y1_dot * p1_y) - p1_y * (x2_dot * p2_x + y2_dot * p2_y))
                           / (p1_x * p2_y - p1_y * p2_x);
            double y_dot = (p1_x * (x2_dot * p2_x + y2_dot * p2_y) - p2_x * (x1_dot * p1_x + y1_dot * p1_y))
                           / (p1_x * p2_y - p1_y * p2_x);

            MAVector vel_vector = new MAVector(x_dot, y_dot);

            double p1_x_dot = x_dot - x1_dot;
            double p1_y_dot = y_dot - y1_dot;
            double p2_x_dot = x_dot - x2_dot;
            double p2_y_dot = y_dot - y2_dot;

            double x1_ddot = joint_accl[joint1_index].X;
            double y1_ddot = joint_accl[joint1_index].Y;
            double x2_ddot = joint_accl[joint2_index].X;
            double y2_ddot = joint_accl[joint2_index].Y;

            // Differentiating a second time gives pn·P̈ = pn·P̈n − |ṗn|², which is solved with the
            // same determinant.
            double x_ddot = ((p2_y) * (x1_ddot * p1_x + y1_ddot * p1_y - p1_x_dot * p1_x_dot - p1_y_dot * p1_y_dot)
                           - p1_y * (x2_ddot * p2_x + y2_ddot * p2_y - p2_x_dot * p2_x_dot - p2_y_dot * p2_y_dot))
                           / (p1_x * p2_y - p1_y * p2_x);
            double y_ddot = (p1_x * (x2_ddot * p2_x + y2_ddot * p2_y - p2_x_dot * p2_x_dot - p2_y_dot * p2_y_dot)
                           - p2_x * (x1_ddot * p1_x + y1_ddot * p1_y - p1_x_dot * p1_x_dot - p1_y_dot * p1_y_dot))
                           / (p1_x * p2_y - p1_y * p2_x);

            MAVector accl_vector = new MAVector(x_ddot, y_ddot);

            return new MAVector[] { pos_vector, vel_vector, accl_vector };
        }

        /// <summary>
        /// Expects the [position, velocity, acceleration] order that IntersectionOfCircles returns.
        /// </summary>
        private void SetJointValues(int joint_index, MAVector[] value)
        {
            joint_pos[joint_index] = value[0];
            joint_vel[joint_index] = value[1];
            joint_accl[joint_index] = value[2];
        }

        private void SetJointComponents(int joint_index, int componentA_index, int componentB_index)
        {
            joint[joint_index].ComponentA = link[componentA_index];
            joint[joint_index].ComponentB = link[componentB_index];
        }
        #endregion
        #endregion
    }
}
