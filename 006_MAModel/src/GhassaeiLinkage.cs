/*
 * Models a twelve-link, eight-joint planar linkage driven by one input joint, and precomputes its
 * motion at every input step. The constructor fixes the link lengths, builds parts and joints,
 * then calls UpdateMechanism, which rebuilds the shapes and the input range before computing
 * simulation data. PopulateOtherJointsTrajectory turns the crank from the input joint's angle
 * lists and solves each remaining pivot by intersecting two circles in a fixed dependency order.
 * It also records per-link linear, angular and centre data plus two traced paths.
 * PopulatePartsSimData then turns the stored start points and angles into one transform per link
 * per step and publishes the traces to MAGlobalClass.
 */
using System;
using System.Collections.Generic;
using ValreNex;
using System.Drawing;
using OpenTK;
namespace MAModel
{
    public class GhassaeiLinkage : MAAssembly
    {
        private const double pi = Math.PI;
        private const double enlargement_factor = 0.002;
        /// <summary>
        /// Each instance holds its own link lengths, joint states, angles and traces. Setting
        /// Length replaces the data of this instance only.
        /// </summary>
        protected double[] l;
        protected MAPart[] link;
        protected MAJoint[] joint;
        public double[] update_index;
        /// <summary>
        /// Position, velocity and acceleration of the eight pivot points for the current input step
        /// only; each loop step overwrites them. Point j is where joint[j] sits.
        /// </summary>
        private MAVector[] joint_pos, joint_vel, joint_accl;
        /// <summary>
        /// Per link and per input step: the link's start point in the drawing frame (millimetres, a
        /// quarter turn from the model frame) and its raw atan2 angle in (-π, π]. Together they
        /// build the transforms in PopulatePartsSimData.
        /// </summary>
        private Vector3d[,] start_joint_pos;
        private double[,] link_angle;
        private List<MAPoints> trace_point;
        private List<MAPoints> trace_point2;
        /// <summary>
        /// Step-0 link angles shifted into [0, 2π); they seed the integration in
        /// CalculateLinkAngles.
        /// </summary>
        private double[] initial_link_angle;
        /// <summary>
        /// Length
        /// </summary>
        public double[] Length
        {
            get { return l; }
            set { l = value; }
        }

        /// <summary>
        /// Hides the base member. DetermineInputJointRange reads this count, so a new value takes
        /// effect only once UpdateMechanism runs again.
        /// </summary>
        public new int Rotations
        {
            get { return inputRotations; }
            set { inputRotations = value; }
        }

        public GhassaeiLinkage()
        {
            name = "Ghassaei's Linkage";
            update_index = new double[12];
            for (int i = 0; i < 12; i++)
                update_index[i] = 0;
            dof = 1;    // Degree of Freedom is 1 as this linkage uses only one input.
            l = new double[12];

            link = new MAPart[12];
            joint = new MAJoint[8];

            double a, b, h;
            a = 1.3744467859455345;
            b = 2.97;
            h = b - a;
            l[0] = 0.106;
            l[1] = 0.052000000000000005;
            l[2] = 0.154;
            l[3] = 0.112;
            l[4] = 0.150;
            // Law of cosines: l[5] closes the triangle with sides l[2] and l[4] at angle a, and
            // l[7] closes sides l[4] and l[6] at angle h, both in radians.
            l[5] = Math.Sqrt((l[2] * l[2]) + (l[4] * l[4]) - (2 * l[2] * l[4] * Math.Cos(a)));
            l[6] = 0.154;
            l[7] = Math.Sqrt((l[4] * l[4]) + (l[6] * l[6]) - (2 * l[4] * l[6] * Math.Cos(h)));
            l[8] = 0.154;
            l[9] = 0.112;
            l[10] = 0.150;
            l[11] = 0.150;

            PopulateLinksAndJoints();
            // Half the length puts the CG radius at the link midpoint, the same point
            // SetLinkProperties records as CG.
            for (int j = 0; j < 12; j++)
                link[j].LinkCGProperty.Rx = l[j] / 2;

            inputJoint = joint[0];
            // update the assembly 
            UpdateMechanism();
        }

        /// <summary>
        /// Helper function to sets the linkage joints.
        /// </summary>
        /// <param name="joint_index">Specification of the joint index.</param>
        /// <param name="componentA_index">Joint at end A</param>
        /// <param name="componentB_index">Joint at end B</param>
        private void SetJointComponents(int joint_index, int componentA_index, int componentB_index)
        {
            joint[joint_index].ComponentA = link[componentA_index];
            joint[joint_index].ComponentB = link[componentB_index];
        }

        /// <summary>
        /// Populates the links and joint in an array and provides them names.
        /// Ground is null and other links and joints are name accordingly.
        /// </summary>
        protected void PopulateLinksAndJoints()
        {
            for (int i = 0; i < 12; ++i)
            {
                link[i] = new MAPart();
                link[i].Name = "Link " + (i + 1).ToString();
            }
            link[0].Name = "Ground";

            partsList = new List<MAPart>(link);

            for (int i = 0; i < 8; ++i)
            {
                joint[i] = new MARevoluteJoint();
                joint[i].Name = "Joint " + (i + 1).ToString();
            }
            // Joint j joins the two links that meet at point j in PopulateOtherJointsTrajectory.
            // For example, joint 3 joins link 3 (points 2 to 3) and link 5 (points 3 to 7). The A
            // then B order matters, because relative joint values are computed as B minus A.
            SetJointComponents(0, 0, 1);
            SetJointComponents(1, 2, 8);
            SetJointComponents(2, 3, 9);
            SetJointComponents(3, 3, 5);
            SetJointComponents(4, 7, 10);
            SetJointComponents(5, 9, 11);
            SetJointComponents(6, 10, 11);
            SetJointComponents(7, 5, 7);
            jointsList = new List<MAJoint>(joint);
        }


        public override void UpdateMechanism()
        {
            //This will contain the function to update Mechanism Parameters.
            PopulateLinksShape();
            // The range is set before ComputeSimData so that the input joint's limits reflect the
            // current Rotations when simulation data is built.
            DetermineInputJointRange();
            ComputeSimData();
        }

        public override void PopulateLinksShape()
        {
            link[0].Color = System.Drawing.Color.Brown;
            link[1].Color = System.Drawing.Color.Blue;
            link[2].Color = System.Drawing.Color.Green;
            link[3].Color = System.Drawing.Color.Red;
            link[4].Color = System.Drawing.Color.Orange;
            link[5].Color = System.Drawing.Color.Yellow;
            link[6].Color = System.Drawing.Color.Red;
            link[7].Color = System.Drawing.Color.Red;
            link[8].Color = System.Drawing.Color.Blue;
            link[9].Color = System.Drawing.Color.Purple;
            link[10].Color = System.Drawing.Color.Blue;
            link[11].Color = System.Drawing.Color.Blue;

            for (int i = 0; i < 12; i++)
                PopulateEachLinkShape(link[i], l[i] * 1000);
            Populate3DModel();
        }

        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            //find the points of vertices of link.
            _link.ShapesList = new List<MAShape>();
            MALinkShape linkShape = new MALinkShape(_length);
            MAPinShape pinShape1 = new MAPinShape(10, 5);
            MAPinShape pinShape2 = new MAPinShape(10, 5);

            linkShape.Transf = Matrix4d.Identity;
            _link.ShapesList.Add(linkShape);
            pinShape1.Transf = Matrix4d.Identity;
            _link.ShapesList.Add(pinShape1);
            // The far pin sits along local +Y. A link is therefore drawn pointing up before
            // PopulatePartsSimData rotates it.
            pinShape2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
            _link.ShapesList.Add(pinShape2);
            #region Link one Coordinate System

            _link.CoordSysList = new List<MACoordSys>();
            MACoordSys coordSysBase = new MACoordSys();
            coordSysBase.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(coordSysBase);

            MACoordSys rCoordSys = new MACoordSys();
            Matrix4d _mx4A = Matrix4d.CreateTranslation(_length, 0, 0);

            rCoordSys.Transf = _mx4A;
            _link.CoordSysList.Add(rCoordSys);

            #endregion
        }

        public override void DetermineInputJointRange()
        {
            inputJoint = joint[0];
            inputJoint.JointValueMin = 0;
            // Degrees: Rotations of 2 gives a range of 0 to 720.
            inputJoint.JointValueMax = (inputRotations*360);
        }

        /// <summary>
        /// Given joint1 and joint2 (0 indexed) and radius1 and radius2, returns the two intersection points of the two circles.
        /// orientation is 1 if it's the upper one and -1 if it's the lower one. The first element of the MAVector[] array is position, 
        /// second is velocity and third is acceleration.
        /// </summary>
        /// <param name="joint1_index"></param>
        /// <param name="radius1"></param>
        /// <param name="joint2_index"></param>
        /// <param name="radius2"></param>
        /// <param name="orientation"></param>
        /// <returns></returns>
        private MAVector[] IntersectionOfCircles(int joint1_index, double radius1, int joint2_index, double radius2, int orientation)
        {
            double x0 = joint_pos[joint1_index].X;  // Given point x0 defines the circle
            double y0 = joint_pos[joint1_index].Y;  // Given point y0 defines the circle
            double r0 = radius1;                    // Given radius r0 defines the circle
            double x1 = joint_pos[joint2_index].X;  // Given point x1 defines the circle
            double y1 = joint_pos[joint2_index].Y;  // Given point y1 defines the circle
            double r1 = radius2;                    // Given radius r1 defines the circle
            // The point is the centre midpoint, plus a times the centre offset, plus c times that
            // offset turned a quarter turn. If the circles do not meet, the square-root argument
            // is negative and every result becomes NaN. A d of zero divides by zero.
            double d = Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));
            double a = ((r0 * r0) - (r1 * r1)) / (2 * d * d);
            double c = Math.Sqrt(2 * ((r0 * r0) + (r1 * r1)) / (d * d) - Math.Pow((r0 * r0) - (r1 * r1), 2) / Math.Pow(d, 4) - 1) / 2;
            // Example: centres (0,0) and (2,0) with both radii √2 give d = 2, a = 0 and c = 0.5.
            // That yields (1, -1) for orientation 1 and (1, 1) for orientation -1.
            double ix = ((x0 + x1) / 2) + (a * (x1 - x0)) + orientation*(c * (y1 - y0));
            double iy = ((y0 + y1) / 2) + (a * (y1 - y0)) + orientation*(c * (x0 - x1));    // orientation specifies the upper/lower intersection point.

            MAVector position = new MAVector(ix, iy);

            double Cx = ix-x0;
            double Cy = iy-y0;
            double Dx = ix-x1;
            double Dy = iy-y1;
            double vCx = joint_vel[joint1_index].X;
            double vCy = joint_vel[joint1_index].Y;
            double vDx = joint_vel[joint2_index].X;
            double vDy = joint_vel[joint2_index].Y;
            // Both link lengths stay constant, so (P-C)·(vP-vC) = 0 and (P-D)·(vP-vD) = 0.
            // Cramer's rule solves this 2x2 system for vP. The determinant Cx·Dy - Cy·Dx is zero
            // when the two links are collinear, which makes the result infinite or NaN.
            double vix = ((Dy*(vCx*Cx+vCy*Cy)) - (Cy*(vDx*Dx+vDy*Dy))) / (Cx*Dy-Cy*Dx);
            double viy = ((Cx * (vDx * Dx + vDy * Dy)) - (Dx * (vCx * Cx + vCy * Cy))) / (Cx * Dy - Cy * Dx);
            MAVector velocity = new MAVector(vix, viy);
            
            double rvCx = vix - vCx;
            double rvCy = viy - vCy;
            double rvDx = vix - vDx;
            double rvDy = viy - vDy;
            double axC = joint_accl[joint1_index].X;
            double ayC = joint_accl[joint1_index].Y;
            double axD = joint_accl[joint2_index].X;
            double ayD = joint_accl[joint2_index].Y;
            // Differentiating those constraints again gives (P-C)·aP = (P-C)·aC - |vP-vC|², and
            // likewise for D. Cramer's rule solves them with the same determinant as the velocity.
            double aix = (Dy * (axC * Cx + ayC * Cy - rvCx * rvCx - rvCy * rvCy) - Cy * (axD * Dx + ayD * Dy - rvDx * rvDx - rvDy * rvDy)) / (Cx * Dy - Cy * Dx);
            double aiy = (Cx * (axD * Dx + ayD * Dy - rvDx * rvDx - rvDy * rvDy) - Dx * (axC * Cx + ayC * Cy - rvCx * rvCx - rvCy * rvCy)) / (Cx * Dy - Cy * Dx);
            MAVector acceleration = new MAVector(aix, aiy);

            return new MAVector[] { position, velocity, acceleration };
        }

        private void SetJointValues(int joint_index, MAVector[] value)
        {
            // value must hold position, velocity and acceleration in that order, as
            // IntersectionOfCircles returns them.
            joint_pos[joint_index] = value[0];
            joint_vel[joint_index] = value[1];
            joint_accl[joint_index] = value[2];
        }

        private void SetLinkProperties(int link_index, int start_joint_index, int end_joint_index, int i)
        {
            // Linear data is taken from the end joint. The CG is the midpoint of the two ends.
            link[link_index].LinkLinearPosList.Add(joint_pos[end_joint_index]);
            link[link_index].LinkLinearVelocityList.Add(joint_vel[end_joint_index]);
            link[link_index].LinkLinearAcclList.Add(joint_accl[end_joint_index]);

            MAVector position = MidPointOf(joint_pos[start_joint_index], joint_pos[end_joint_index]);
            MAVector velocity = MidPointOf(joint_vel[start_joint_index], joint_vel[end_joint_index]);
            MAVector acceleration = MidPointOf((joint_accl[start_joint_index]), joint_accl[end_joint_index]);
            link[link_index].LinkCGPositionList.Add(position);
            link[link_index].LinkCGVelocityList.Add(velocity);
            link[link_index].LinkCGAcclList.Add(acceleration);

            double xd = joint_pos[end_joint_index].X - joint_pos[start_joint_index].X;
            double yd = joint_pos[end_joint_index].Y - joint_pos[start_joint_index].Y;
            double xdotd = joint_vel[end_joint_index].X - joint_vel[start_joint_index].X;
            double ydotd = joint_vel[end_joint_index].Y - joint_vel[start_joint_index].Y;
            double xddotd = joint_accl[end_joint_index].X - joint_accl[start_joint_index].X;
            double yddotd = joint_accl[end_joint_index].Y - joint_accl[start_joint_index].Y;

            double ang_pos = Math.Atan2(yd,xd);
            // Angular velocity is the cross product of the end offset and the relative velocity
            // over the squared length. Example: offset (1,0) with relative velocity (0,2) gives 2
            // rad/s. The acceleration line uses the same form with relative acceleration.
            double ang_vel = ((xd * ydotd) - (yd * xdotd)) / ((xd * xd) + (yd * yd));
            double ang_acc = ((xd * yddotd) - (yd * xddotd)) / ((xd * xd) + (yd * yd));
            link_angle[link_index, i] = ang_pos;
            // Only step 0 sets the integration seed, wrapped so that negative atan2 results start
            // in [0, 2π).
            if (i == 0) 
            { 
                if (ang_pos < 0)
                    initial_link_angle[link_index] = ang_pos + 2 * pi;
                else
                    initial_link_angle[link_index] = ang_pos;
            }
            link[link_index].LinkAngVelocityList.Add(ang_vel);
            link[link_index].LinkAngAccelerationList.Add(ang_acc);

            // The drawing frame maps (x, y) to (-y, x) in millimetres. For example, a point at
            // (0.1, 0) becomes (0, 100, 0).
            start_joint_pos[link_index, i] = new Vector3d(-joint_pos[start_joint_index].Y * 1000, joint_pos[start_joint_index].X * 1000, 0);    // MAVector to OpenTk.Vector3D conversion.
        }

        private MAVector MidPointOf(MAVector a, MAVector b)
        {
            return new MAVector((a.X+b.X)/2, (a.Y+b.Y)/2);
        }

        protected override void PopulateOtherJointsTrajectory()
        {
            joint_pos = new MAVector[8];
            joint_vel = new MAVector[8];
            joint_accl = new MAVector[8];
            // Sized by the input joint's step count, so the input joint's lists must be filled
            // before this runs.
            start_joint_pos = new Vector3d[12, inputJoint.JointValueList.Count];
            link_angle = new double[12, inputJoint.JointValueList.Count];
            
            trace_point = new List<MAPoints>();
            trace_point2 = new List<MAPoints>();
            initial_link_angle = new double[12];

            MAVector temp = new MAVector(0, 0);
            // Points 0 and 1 are fixed, with zero velocity and acceleration. Point 1 lies at
            // distance 0.106, equal to l[0], from the origin, matching the ground link.
            joint_pos[0] = temp;
            joint_vel[0] = temp;
            joint_accl[0] = temp;
            joint_pos[1] = new MAVector(-0.106*Math.Cos(0.085), -0.106*Math.Sin(0.085));
            joint_vel[1] = temp;
            joint_accl[1] = temp;

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // The input lists are in degrees and are converted to radians here.
                double theta = inputJoint.JointValueList[i]*pi/180;
                double omega = inputJoint.JointVelocityList[i]*pi/180;
                double alpha = inputJoint.JointAccelerationList[i]*pi/180;

                // The crank tip circles the origin at radius l[1]. Its velocity and acceleration
                // are the first and second time derivatives of that circle, including the
                // centripetal ω² term.
                joint_pos[2] = new MAVector(l[1]*Math.Cos(theta), l[1]*Math.Sin(theta));
                joint_vel[2] = new MAVector(-l[1] * omega * Math.Sin(theta), l[1] * omega * Math.Cos(theta));
                joint_accl[2] = new MAVector(-l[1] * alpha * Math.Sin(theta) - l[1] * omega * omega * Math.Cos(theta), l[1] * alpha * Math.Cos(theta) - l[1] * omega * omega * Math.Sin(theta));

                // Each solve needs points already known at this step: 3 uses 1 and 2, 7 uses 3, 4
                // uses 7, 5 uses 2, and 6 uses 4 and 5. Reordering these lines would read values
                // left over from the previous step.
                SetJointValues(3, IntersectionOfCircles(1, l[2], 2, l[3], -1));
                SetJointValues(7, IntersectionOfCircles(1, l[4], 3, l[5], -1));
                SetJointValues(4, IntersectionOfCircles(1, l[6], 7, l[7], -1));
                SetJointValues(5, IntersectionOfCircles(1, l[8], 2, l[9], 1));
                SetJointValues(6, IntersectionOfCircles(4, l[10], 5, l[11], 1));

                SetLinkProperties(0, 0, 1, i);
                SetLinkProperties(1, 0, 2, i);
                SetLinkProperties(2, 1, 3, i);
                SetLinkProperties(3, 2, 3, i);
                SetLinkProperties(4, 1, 7, i);
                SetLinkProperties(5, 3, 7, i);
                SetLinkProperties(6, 1, 4, i);
                SetLinkProperties(7, 4, 7, i);
                SetLinkProperties(8, 1, 5, i);
                SetLinkProperties(9, 2, 5, i);
                SetLinkProperties(10, 4, 6, i);
                SetLinkProperties(11, 5, 6, i);
                //update link angles after loop
                trace_point.Add(new MAPoints(-joint_pos[6].Y*1000,joint_pos[6].X*1000,25));
                trace_point2.Add(new MAPoints(-joint_pos[2].Y*1000,joint_pos[2].X*1000,25));
            }
            // This must run before the joint loop below, which reads LinkAngPositonList.
            CalculateLinkAngles();

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // Joint 0 is skipped because it is the input. The others get B minus A values in
                // radians, while the input joint's values are in degrees.
                for (int j = 1; j < 8; j++)
                {
                    joint[j].JointValueList.Add(((MAPart)joint[j].ComponentB).LinkAngPositonList[i] - ((MAPart)joint[j].ComponentA).LinkAngPositonList[i]);
                    joint[j].JointVelocityList.Add(((MAPart)joint[j].ComponentB).LinkAngVelocityList[i] - ((MAPart)joint[j].ComponentA).LinkAngVelocityList[i]);
                    joint[j].JointAccelerationList.Add(((MAPart)joint[j].ComponentB).LinkAngAccelerationList[i] - ((MAPart)joint[j].ComponentA).LinkAngAccelerationList[i]);
                }
            }
        }

        private void CalculateLinkAngles()
        {
            for (int i = 0; i < 12; i++)
            {
                double sum;
                // Corrected trapezoidal integration of angular velocity, giving a continuous angle
                // rather than the wrapped atan2 value. timeList needs at least two entries with
                // even spacing, and no more entries than there are velocity samples. Example: step
                // 0.1 and velocities 1, 1, 1 give h = 0.05 and sum = 4 at j = 2, adding 0.2 rad.
                double h = (timeList[1] - timeList[0]) / 2;
                link[i].LinkAngPositonList.Add(initial_link_angle[i]);
                for (int j = 1; j < timeList.Count; j++)
                {
                    sum = link[i].LinkAngVelocityList[0];
                    for (int k = 1; k < j; k++)
                    {
                        sum += 2 * link[i].LinkAngVelocityList[k];
                    }
                    sum += link[i].LinkAngVelocityList[j];
                    // With 4h² equal to the squared step, this is the end correction -(Δt²/12)(a_j
                    // - a_0) of the trapezoidal rule, using the recorded angular accelerations.
                    double correction = -(((4*h*h) / 12) * (link[i].LinkAngAccelerationList[j] - link[i].LinkAngAccelerationList[0]));
                    link[i].LinkAngPositonList.Add(((sum*h) + initial_link_angle[i]) + correction);
                }
            }
        }

        protected override void PopulatePartsSimData()
        {
            // The global trace lists are replaced, so each run publishes only this linkage's
            // traces.
            MAGlobalClass.TracePointList = new List<MAPoints>();
            MAGlobalClass.TracePointList1 = new List<MAPoints>();
            OpenTK.Matrix4d[] tempo = new Matrix4d[12];
            for (int qq = 0; qq < inputJoint.JointValueList.Count; qq++)
            {
                for (int pp = 0; pp < 12; pp++)
                {
                    // A link drawn along local +Y, rotated by its model-frame angle, points in the
                    // quarter-turned direction of its end joint. Translating it to the
                    // quarter-turned start point therefore places both pins on their drawn joints.
                    // The wrapped angle suffices here because rotation ignores whole turns.
                    tempo[pp] = Matrix4d.CreateRotationZ(link_angle[pp, qq]) * Matrix4d.CreateTranslation(start_joint_pos[pp, qq]);
                }
                for (int i = 0; i < 12; ++i)
                {
                    link[i].SimDataTransF.Add(tempo[i]);
                }
                MAGlobalClass.TracePointList.Add(trace_point[qq]);
                MAGlobalClass.TracePointList1.Add(trace_point2[qq]);
            }
        }
    }
}
