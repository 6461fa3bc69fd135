/*
 * Models a planar six-bar linkage in one of four variants (WattI, WattII, StephensonI,
 * StephensonIII), building its parts, drawable shapes and per-step kinematics. The constructor
 * creates seven revolute joints, six links and two couplers, and wires joints to links per
 * variant. It then loads ten lengths and calls UpdateMechanism, which draws shapes, sets the input
 * joint's range and calls ComputeSimData. PopulateOtherJointsTrajectory walks each input step: it
 * places the driven joint on a crank and finds each other moving joint as the intersection of two
 * circles around joints already known. It then integrates link angles and sets relative joint
 * values. PopulatePartsSimData turns the stored angles and start positions into one transform per
 * link per step, plus two traced paths, so it reads arrays the trajectory pass must fill first.
 */
using System;
using System.Collections.Generic;
using OpenTK;
using ValreNex;
using System.Drawing;

namespace MAModel
{
    /// <summary>
    /// Lengths live in length and shapes are rebuilt from them. Kinematic results are appended to
    /// the parts' and joints' own lists, one entry per input step.
    /// </summary>
    public class SixBar2 : MAAssembly
    {

        #region Properties/Fields
        private const double pi = Math.PI;
        /// <summary>
        /// Ten lengths used directly by the kinematics; shapes draw each at 1000 times its value.
        /// Which index belongs to which link depends on the variant, as the mappings in
        /// PopulateLinksShape and PopulateOtherJointsTrajectory show.
        /// </summary>
        public double[] length;
        /// <summary>
        /// Six links, indexed 0 to 5; SetJointComponents connects joints only to these, never to
        /// the couplers.
        /// </summary>
        protected MAPart[] link;
        /// <summary>
        /// Seven revolute joints, indexed 0 to 6; the variant decides whether joint 0 or joint 1 is
        /// the input.
        /// </summary>
        protected MAJoint[] joint;
        /// <summary>
        /// Drawn as a triangle; each step it copies link 2's kinematic data and transform.
        /// </summary>
        protected MAPart coupler1;
        /// <summary>
        /// Drawn as a triangle; each step it copies link 3's kinematic data and transform.
        /// </summary>
        protected MAPart coupler2;

        public double[] update_index = new double[10];    // 10 equals number of link lengths

        /// <summary>
        /// These fields are rebuilt by each PopulateOtherJointsTrajectory call of this instance.
        /// </summary>
        private MAVector[] joint_pos;
        /// <summary>
        /// Per-joint velocity for the current step, indexed like joint_pos.
        /// </summary>
        private MAVector[] joint_vel;
        /// <summary>
        /// Per-joint acceleration for the current step, indexed like joint_pos.
        /// </summary>
        private MAVector[] joint_accl;
        /// <summary>
        /// Indexed [link, step]: the link's start joint mapped to the display frame as (-y, x) and
        /// scaled by 1000; used as each link's translation.
        /// </summary>
        private Vector3d[,] start_joint_pos;
        /// <summary>
        /// Indexed [link, step]: atan2 angle from start joint to end joint, in radians within -π to
        /// π.
        /// </summary>
        private double[,] link_angle;
        /// <summary>
        /// One point per step tracing joint 6.
        /// </summary>
        private List<MAPoints> trace_point;
        /// <summary>
        /// One point per step tracing the crank's moving end: joint 2 for WattI and StephensonI,
        /// joint 0 for WattII and StephensonIII.
        /// </summary>
        private List<MAPoints> trace_point2;
        /// <summary>
        /// Each link's step-0 angle shifted into 0 to 2π; CalculateLinkAngles starts its
        /// integration from it.
        /// </summary>
        private double[] initial_link_angle;

        #endregion

        #region Simulation properties/fields
        /// <summary>
        /// Number of input-crank turns. The setter only stores it; DetermineInputJointRange turns
        /// it into a range, so a later UpdateMechanism call is needed for it to take effect.
        /// </summary>
        public int Rotations
        {
            get { return inputRotations; }
            set { inputRotations = value; }
        }
        /// <summary>
        /// Picks the driven joint from the variant: joint 0 for WattI and StephensonI, joint 1 for
        /// WattII and StephensonIII. It then gives that joint a range starting at 0 degrees.
        /// </summary>
        public override void DetermineInputJointRange()
        {
            #region SPECIFY RANGE OF INPUT JOINT HERE

            /*Using the JointValueMin and JointValueMax properties of the input Joint as below, specify the range for the simulation to run. Here it defaults to 360 ie 
            the simulation runs for one rotation of the crank. The unit is in degrees. */
            if (variant == SixBar2Variants.WattI || variant == SixBar2Variants.StephensonI)
                inputJoint = joint[0];
            else if (variant == SixBar2Variants.WattII || variant == SixBar2Variants.StephensonIII)
                inputJoint = joint[1];

            inputJoint.JointValueMin = 0;
            // With Rotations = 2 the range runs from 0 to 720 degrees.
            inputJoint.JointValueMax = inputRotations * 360;

            #endregion
        }

        #endregion

        #region Initialise
        /// <summary>
        /// Chooses topology, lengths, input joint and which kinematic branch runs; the constructor
        /// sets it.
        /// </summary>
        public SixBar2Variants variant;

        /// <summary>
        /// Order matters here. variant must be stored before PopulateLinksAndJoints, which switches
        /// on it. The lengths must be filled before UpdateMechanism draws and simulates.
        /// </summary>
        public SixBar2(SixBar2Variants variant)
        {
            this.variant = variant;
            this.name = variant.ToString();
            // One degree of freedom: the input joint alone drives the linkage.
            dof = 1;
            length = new double[10];

            joint = new MAJoint[7];
            link = new MAPart[6];
            inputRotations = 1;
            PopulateLinksAndJoints();       // Must come after initialising joints

            #region INITIALISE MODEL PARAMETERS OF VARYING COUPLER-- PASTE CUSTOM DESIGN HERE

            /*Create links using the MAPart class, and joints using the MAJoint class. Then connect all the links using the 
             *SetJointComponents(int joint_index, int componentA_index, int componentB_index) method.
             * Finally, populate ALL joints in the partsList and jointsList in the applicable order using the relevant count indexes.
             */
            switch (variant)
            {
                case SixBar2Variants.WattI:

                    // DetermineInputJointRange sets the same input joint again from the variant.
                    inputJoint = joint[0];

                    // Fixed link lengths
                    length[0] = 0.200;
                    length[1] = 0.06;
                    length[2] = 0.14;
                    length[3] = 0.16;
                    length[4] = 0.1;
                    length[5] = 0.1;
                    length[6] = 0.08;

                    // Varying link lengths
                    length[7] = 0.20;
                    length[8] = 0.12;
                    length[9] = 0.08;
                    break;

                case SixBar2Variants.WattII:

                    inputJoint = joint[1];

                    // Fixed link lengths
                    length[0] = 0.060;
                    length[1] = 0.14;
                    length[2] = 0.16; 
                    length[3] = 0.20;
                    length[4] = 0.10;
                    length[5] = 0.10;
                    length[6] = 0.10;

                    // Varying link lengths
                    length[7] = 0.300;
                    length[8] = 0.14;
                    length[9] = 0.1;
                    break;

                case SixBar2Variants.StephensonI:

                    inputJoint = joint[0];

                    // Fixed link lengths
                    length[0] = 0.200;
                    length[1] = 0.06;
                    length[2] = 0.20;
                    length[3] = 0.1;
                    length[4] = 0.1;
                    length[5] = 0.06;
                    length[6] = 0.12;

                    // Varying Link Lengths
                    length[7] = 0.06;
                    length[8] = 0.20;
                    length[9] = 0.15;
                    break;

                case SixBar2Variants.StephensonIII:

                    inputJoint = joint[1];

                    // Fixed link lengths
                    length[0] = 0.06;
                    length[1] = 0.20;
                    length[2] = 0.10;
                    length[3] = 0.20;
                    length[4] = 0.20;
                    length[5] = 0.06;
                    length[6] = 0.295;

                    // Varying link lengths
                    length[7] = 0.10;
                    length[8] = 0.20;
                    length[9] = 0.18;
                    break;

            }
            // Builds shapes, the input range and simulation data from the lengths just set.
            UpdateMechanism();
            #endregion
        }

        /// <summary>
        /// Shapes come first, then the input range, then simulation data.
        /// </summary>
        public override void UpdateMechanism()
        {
            PopulateLinksShape();
            DetermineInputJointRange();
            ComputeSimData();
        }

        /// <summary>
        /// Creates fresh joint and link objects and connects each joint between two links. The
        /// argument order to SetJointComponents sets which link is ComponentA; relative joint
        /// values are later taken as ComponentB minus ComponentA.
        /// </summary>
        protected void PopulateLinksAndJoints()
        {
            // Display names count from 1 ("Joint 1") while array indices start at 0.
            for (int i = 0; i < 7; i++)
            {
                joint[i] = new MARevoluteJoint();
                joint[i].Name = "Joint " + (i + 1);
            }

            for (int i = 0; i < 6; i++)
            {
                link[i] = new MAPart();
                link[i].Name = "Link " + (i + 1);
            }

            coupler1 = new MAPart();
            coupler1.Name = "Coupler 1";

            coupler2 = new MAPart();
            coupler2.Name = "Coupler 2";

            switch (variant)
            {
                case SixBar2Variants.WattI:
                    SetJointComponents(0, 0, 1);
                    SetJointComponents(1, 3, 0);
                    SetJointComponents(2, 1, 2);
                    SetJointComponents(3, 2, 3);
                    SetJointComponents(4, 2, 4);
                    SetJointComponents(5, 3, 5);
                    SetJointComponents(6, 4, 5);
                    break;
                case SixBar2Variants.WattII:
                    SetJointComponents(0, 0, 1);
                    SetJointComponents(1, 3, 0);
                    SetJointComponents(2, 1, 2);
                    SetJointComponents(3, 2, 3);
                    SetJointComponents(4, 2, 4);
                    SetJointComponents(5, 5, 3);
                    SetJointComponents(6, 4, 5);
                    break;
                case SixBar2Variants.StephensonI:
                    SetJointComponents(0, 0, 2);
                    SetJointComponents(1, 3, 0);
                    SetJointComponents(2, 1, 2);
                    SetJointComponents(3, 1, 3);
                    SetJointComponents(4, 2, 4);
                    SetJointComponents(5, 3, 5);
                    SetJointComponents(6, 4, 5);
                    break;
                case SixBar2Variants.StephensonIII:
                    SetJointComponents(0, 0, 2);
                    SetJointComponents(1, 3, 0);
                    SetJointComponents(2, 2, 1);
                    SetJointComponents(3, 1, 3);
                    SetJointComponents(4, 2, 4);
                    SetJointComponents(5, 3, 5);
                    SetJointComponents(6, 4, 5);
                    break;
            }

            // partsList holds eight parts: the six links in index order, then coupler1 and
            // coupler2.
            partsList = new List<MAPart>();
            foreach (MAPart p in link)
                partsList.Add(p);
            partsList.Add(coupler1);
            partsList.Add(coupler2);

            // jointsList copies the joint array in index order.
            jointsList = new List<MAJoint>(joint);
        }
        #endregion

        #region Populate Shapes for Links

        /// <summary>
        /// Colours each part, then builds each shape from the lengths. WattI and WattII share one
        /// length-to-link mapping and the Stephenson variants another, and every length is scaled
        /// by 1000 for drawing.
        /// </summary>
        public override void PopulateLinksShape()
        {
            link[0].Color = Color.Blue;
            link[1].Color = Color.DarkOrange;
            link[2].Color = Color.Red;
            link[3].Color = Color.Purple;
            link[4].Color = Color.Green;
            link[5].Color = Color.Yellow;
            coupler1.Color = Color.Red;
            coupler2.Color = Color.Purple;

            if (variant == SixBar2Variants.WattI || variant == SixBar2Variants.WattII)
            {
                PopulateEachLinkShape(link[0], length[0] * 1000);
                PopulateEachLinkShape(link[1], length[1] * 1000);
                PopulateEachLinkShape(link[2], length[4] * 1000);
                PopulateEachLinkShape(link[3], length[7] * 1000);
                PopulateEachLinkShape(link[4], length[8] * 1000);
                PopulateEachLinkShape(link[5], length[9] * 1000);
                // Each coupler takes the same base length as the link whose data it copies (link 2
                // for coupler1, link 3 for coupler2) in both mappings.
                PopulateEachLinkShape(coupler1, length[4] * 1000);
                PopulateEachLinkShape(coupler2, length[7] * 1000);
            }
            else
            {
                PopulateEachLinkShape(link[0], length[0] * 1000);
                PopulateEachLinkShape(link[1], length[2] * 1000);
                PopulateEachLinkShape(link[2], length[1] * 1000);
                PopulateEachLinkShape(link[3], length[3] * 1000);
                PopulateEachLinkShape(link[4], length[8] * 1000);
                PopulateEachLinkShape(link[5], length[9] * 1000);
                PopulateEachLinkShape(coupler1, length[1] * 1000);
                PopulateEachLinkShape(coupler2, length[3] * 1000);
            }
            // Populate3DModel runs after every part has its new shapes.
            Populate3DModel();
        }

        /// <summary>
        /// Populate a part's ShapesList and CoordSysList.
        /// </summary>
        /// <param name="_link">Link to be populated</param>
        /// <param name="_length">Length of that link</param>
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            // The shape is chosen by the part's Name, so a part not named exactly "Coupler 1" or
            // "Coupler 2" gets a plain two-pin bar.
            _link.ShapesList = new List<MAShape>();

            /* Add shapes into the list here */
            if (_link.Name == "Coupler 1") // Coupler 1
            {
                // cp and ground are the triangle's other two sides; which lengths they take
                // depends on the variant family.
                double cp, ground;
                if (variant == SixBar2Variants.WattI || variant == SixBar2Variants.WattII)
                {
                    cp = length[5] * 1000;
                    ground = length[2] * 1000;
                }
                else
                {
                    cp = length[4] * 1000;
                    ground = length[5] * 1000;
                }
                MACouplerShape shape2 = new MACouplerShape(_length, cp, ground, 10);
                shape2.Transf = Matrix4d.Identity;

                // Discs
                MAPinShape disc1 = new MAPinShape(10, 5);
                MAPinShape disc2 = new MAPinShape(10, 5);
                MAPinShape disc3 = new MAPinShape(10, 5);

                // Apply
                shape2.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape2);
                disc1.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(disc1);
                // Second pin sits at the far end of the base side, along +y.
                disc2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                _link.ShapesList.Add(disc2);
                // Law of cosines: ang is the angle at the first pin between the base side and the
                // cp side, so the third pin is cp from the first pin and ground from the second.
                // For WattI coupler 1, _length = 100, cp = 100 and ground = 140 give cos(ang) =
                // 0.02, ang ≈ 88.9°. If the three sides cannot form a triangle, the argument
                // leaves -1..1 and Math.Acos returns NaN.
                double ang = Math.Acos((-ground * ground + _length * _length + cp * cp) / (2 * cp * _length));
                // Rotates the cp side from +y toward -x by ang; in the example above the third pin
                // lands near (-99.98, 2.0).
                disc3.Transf = Matrix4d.CreateTranslation(-cp * Math.Sin(ang), cp * Math.Cos(ang), 0);
                _link.ShapesList.Add(disc3);
            }
            else if (_link.Name == "Coupler 2") // Coupler 2
            {
                // ground is length[6] in every variant here; only cp depends on the family.
                double cp, ground;
                if (variant == SixBar2Variants.WattI || variant == SixBar2Variants.WattII)
                {
                    cp = length[3] * 1000;
                    ground = length[6] * 1000;
                }
                else
                {
                    cp = length[7] * 1000;
                    ground = length[6] * 1000;
                }
                MACouplerShape shape2 = new MACouplerShape(_length, cp, ground, 10);
                shape2.Transf = Matrix4d.Identity;

                // Discs
                MAPinShape disc1 = new MAPinShape(10, 5);
                MAPinShape disc2 = new MAPinShape(10, 5);
                MAPinShape disc3 = new MAPinShape(10, 5);

                // Apply
                shape2.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape2);
                disc1.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(disc1);
                disc2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                _link.ShapesList.Add(disc2);
                // Same law-of-cosines placement as for coupler 1.
                double ang = Math.Acos((-ground * ground + _length * _length + cp * cp) / (2 * cp * _length));
                disc3.Transf = Matrix4d.CreateTranslation(-cp * Math.Sin(ang), cp * Math.Cos(ang), 0);
                _link.ShapesList.Add(disc3);
            }
            else                                    // Remaining links
            {
                //  Geometry classes
                MALinkShape shape1 = new MALinkShape(_length);
                MAPinShape disc1 = new MAPinShape(10, 5);
                MAPinShape disc2 = new MAPinShape(10, 5);

                // Apply
                shape1.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape1);

                disc1.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(disc1);

                disc2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                _link.ShapesList.Add(disc2);
            }

            // CoordSys objects
            _link.CoordSysList = new List<MACoordSys>();

            MACoordSys cs1 = new MACoordSys();       // Start of link coordinate system
            cs1.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(cs1);

            MACoordSys cs2 = new MACoordSys();       // End of link coordinate system
            Matrix4d m = Matrix4d.CreateTranslation(_length, 0, 0);
            cs2.Transf = m;
            _link.CoordSysList.Add(cs2);
        }
        #endregion

        #region KINEMATIC MODELLING BEGINS HERE
        /// <summary>
        /// For each input step, fixes the two grounded joints and puts the crank's moving joint on
        /// a circle about its pivot. Each remaining joint is then the intersection of two circles
        /// centred on joints already solved that step. Link data are recorded per step, then angles
        /// are integrated and the non-input joints get relative values. Arrays are sized by the
        /// input joint's value count, so that list must be filled first.
        /// </summary>
        protected override void PopulateOtherJointsTrajectory()
        {
            joint_pos = new MAVector[7];
            joint_vel = new MAVector[7];
            joint_accl = new MAVector[7];
            // Both 2D arrays are sized [6 links, step count].
            start_joint_pos = new Vector3d[6, inputJoint.JointValueList.Count];
            link_angle = new double[6, inputJoint.JointValueList.Count];
            trace_point = new List<MAPoints>();
            trace_point2 = new List<MAPoints>();
            initial_link_angle = new double[6]; // There are only 6 vartiable links as of now
            // Grounded joints share this one zero vector for position, velocity and acceleration.
            MAVector zeroVec = new MAVector(0, 0);

            if (variant == SixBar2Variants.WattI)
            {
                // WattI grounds joint 0 at the origin and joint 1 at (length[0], 0).
                joint_pos[0] = zeroVec;
                joint_vel[0] = zeroVec;
                joint_accl[0] = zeroVec;

                joint_pos[1] = new MAVector(length[0], 0);
                joint_vel[1] = zeroVec;
                joint_accl[1] = zeroVec;


                for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                {
                    // Input lists hold degrees and are converted into locals here, so this variant
                    // leaves the lists themselves unchanged.
                    double theta2 = inputJoint.JointValueList[i] * pi / 180;
                    double omga2 = inputJoint.JointVelocityList[i] * pi / 180;
                    double alpha2 = inputJoint.JointAccelerationList[i] * pi / 180;

                    // Joint 2 circles joint 0 at radius length[1]. Velocity and acceleration are
                    // the first and second time derivatives of (r cos θ, r sin θ) with rate omga2
                    // and angular acceleration alpha2; at θ = 90° the position is (0, length[1]).
                    joint_pos[2] = new MAVector(length[1] * Math.Cos(theta2), length[1] * Math.Sin(theta2));
                    joint_vel[2] = new MAVector(-length[1] * omga2 * Math.Sin(theta2),
                                                       length[1] * omga2 * Math.Cos(theta2));
                    joint_accl[2] = new MAVector(-length[1] * alpha2 * Math.Sin(theta2) - length[1] * omga2 * omga2 * Math.Cos(theta2),
                                                       length[1] * alpha2 * Math.Cos(theta2) - length[1] * omga2 * omga2 * Math.Sin(theta2));



                    // Positions
                    SetJointValues(3, IntersectionOfCircles(1, length[3], 2, length[2], 1));
                    SetJointValues(4, IntersectionOfCircles(2, length[4], 3, length[5], -1));
                    SetJointValues(5, IntersectionOfCircles(1, length[7], 3, length[6], 1));
                    SetJointValues(6, IntersectionOfCircles(4, length[8], 5, length[9], -1));

                    // Links
                    SetLinkProperties(0, 0, 1, i);
                    SetLinkProperties(1, 0, 2, i);
                    SetLinkProperties(2, 4, 2, i);
                    SetLinkProperties(3, 1, 5, i);
                    SetLinkProperties(4, 4, 6, i);
                    SetLinkProperties(5, 5, 6, i);

                    // Tracepoints
                    trace_point.Add(new MAPoints(-joint_pos[6].Y * 1000, joint_pos[6].X * 1000, 25));
                    trace_point2.Add(new MAPoints(-joint_pos[2].Y * 1000, joint_pos[2].X * 1000, 25));
                } 
            }


            else if (variant == SixBar2Variants.WattII)
            {
                // WattII grounds joint 1 at the origin and joint 5 at (length[7], 0).
                joint_pos[1] = zeroVec;
                joint_vel[1] = zeroVec;
                joint_accl[1] = zeroVec;

                joint_pos[5] = new MAVector(length[7], 0);
                joint_vel[5] = zeroVec;
                joint_accl[5] = zeroVec;


                for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                {
                    // Here the input lists are converted to radians in place, so after this loop
                    // the input joint's value, velocity and acceleration lists hold radians.
                    inputJoint.JointValueList[i] *= pi / 180;
                    inputJoint.JointVelocityList[i] *= pi / 180;
                    inputJoint.JointAccelerationList[i] *= pi / 180;

                    double theta1 = inputJoint.JointValueList[i];
                    double omga1 = inputJoint.JointVelocityList[i];
                    double alpha1 = inputJoint.JointAccelerationList[i];

                    // The crank end here is joint 0, rotating about joint 1 at radius length[0].
                    joint_pos[0] = new MAVector(length[0] * Math.Cos(theta1), length[0] * Math.Sin(theta1));
                    joint_vel[0] = new MAVector(-length[0] * omga1 * Math.Sin(theta1),
                                                       length[0] * omga1 * Math.Cos(theta1));
                    joint_accl[0] = new MAVector(-length[0] * alpha1 * Math.Sin(theta1) - length[0] * omga1 * omga1 * Math.Cos(theta1),
                                                       length[0] * alpha1 * Math.Cos(theta1) - length[0] * omga1 * omga1 * Math.Sin(theta1));

                    // Positions
                    SetJointValues(3, IntersectionOfCircles(1, length[3], 5, length[6], -1));
                    SetJointValues(2, IntersectionOfCircles(0, length[1], 3, length[2], -1));
                    SetJointValues(4, IntersectionOfCircles(2, length[4], 3, length[5], -1));
                    SetJointValues(6, IntersectionOfCircles(4, length[8], 5, length[9], -1));

                    // Links
                    SetLinkProperties(0, 1, 0, i);
                    SetLinkProperties(1, 0, 2, i);
                    SetLinkProperties(2, 4, 2, i);
                    SetLinkProperties(3, 1, 5, i);
                    SetLinkProperties(4, 6, 4, i);
                    SetLinkProperties(5, 5, 6, i);

                    // Tracepoints
                    trace_point.Add(new MAPoints(-joint_pos[6].Y * 1000, joint_pos[6].X * 1000, 25));
                    trace_point2.Add(new MAPoints(-joint_pos[0].Y * 1000, joint_pos[0].X * 1000, 25));
                }
            }

            else if (variant == SixBar2Variants.StephensonI)
            {
                // StephensonI uses the same ground and crank as WattI: joint 0 at the origin,
                // joint 1 at (length[0], 0), crank end joint 2.
                joint_pos[0] = zeroVec;
                joint_vel[0] = zeroVec;
                joint_accl[0] = zeroVec;

                joint_pos[1] = new MAVector(length[0], 0);
                joint_vel[1] = zeroVec;
                joint_accl[1] = zeroVec;


                for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                {
                    double theta2 = inputJoint.JointValueList[i] * pi / 180;
                    double omga2 = inputJoint.JointVelocityList[i] * pi / 180;
                    double alpha2 = inputJoint.JointAccelerationList[i] * pi / 180;

                    joint_pos[2] = new MAVector(length[1] * Math.Cos(theta2), length[1] * Math.Sin(theta2));
                    joint_vel[2] = new MAVector(-length[1] * omga2 * Math.Sin(theta2),
                                                       length[1] * omga2 * Math.Cos(theta2));
                    joint_accl[2] = new MAVector(-length[1] * alpha2 * Math.Sin(theta2) - length[1] * omga2 * omga2 * Math.Cos(theta2),
                                                       length[1] * alpha2 * Math.Cos(theta2) - length[1] * omga2 * omga2 * Math.Sin(theta2));

                    // Positions
                    SetJointValues(3, IntersectionOfCircles(1, length[3], 2, length[2], 1));
                    // Joint 4 here comes from ground joint 0 and joint 2, before joints 5 and 6
                    // are solved.
                    SetJointValues(4, IntersectionOfCircles(0, length[4], 2, length[5], -1));
                    SetJointValues(5, IntersectionOfCircles(1, length[6], 3, length[7], 1));
                    SetJointValues(6, IntersectionOfCircles(4, length[8], 5, length[9], -1));

                    // Links
                    SetLinkProperties(0, 0, 1, i);
                    SetLinkProperties(1, 2, 3, i);
                    SetLinkProperties(2, 0, 2, i);
                    SetLinkProperties(3, 3, 1, i);
                    SetLinkProperties(4, 4, 6, i);
                    SetLinkProperties(5, 5, 6, i);

                    // Tracepoints
                    trace_point.Add(new MAPoints(-joint_pos[6].Y * 1000, joint_pos[6].X * 1000, 25));
                    trace_point2.Add(new MAPoints(-joint_pos[2].Y * 1000, joint_pos[2].X * 1000, 25));
                } 
            }

            else
            {
                // StephensonIII grounds joint 1 at the origin and joint 5 at (length[6], 0), and
                // converts the input lists to radians in place as WattII does.
                joint_pos[1] = zeroVec;
                joint_vel[1] = zeroVec;
                joint_accl[1] = zeroVec;

                joint_pos[5] = new MAVector(length[6], 0);
                joint_vel[5] = zeroVec;
                joint_accl[5] = zeroVec;


                for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                {
                    inputJoint.JointValueList[i] *= pi / 180;
                    inputJoint.JointVelocityList[i] *= pi / 180;
                    inputJoint.JointAccelerationList[i] *= pi / 180;

                    double theta1 = inputJoint.JointValueList[i];
                    double omga1 = inputJoint.JointVelocityList[i];
                    double alpha1 = inputJoint.JointAccelerationList[i];

                    joint_pos[0] = new MAVector(length[0] * Math.Cos(theta1), length[0] * Math.Sin(theta1));
                    joint_vel[0] = new MAVector(-length[0] * omga1 * Math.Sin(theta1),
                                                       length[0] * omga1 * Math.Cos(theta1));
                    joint_accl[0] = new MAVector(-length[0] * alpha1 * Math.Sin(theta1) - length[0] * omga1 * omga1 * Math.Cos(theta1),
                                                       length[0] * alpha1 * Math.Cos(theta1) - length[0] * omga1 * omga1 * Math.Sin(theta1));


                    // Positions
                    SetJointValues(3, IntersectionOfCircles(1, length[3], 5, length[7], -1));
                    SetJointValues(2, IntersectionOfCircles(0, length[1], 3, length[2], -1));
                    SetJointValues(4, IntersectionOfCircles(0, length[4], 2, length[5], -1));
                    SetJointValues(6, IntersectionOfCircles(4, length[8], 5, length[9], -1));

                    // Links
                    SetLinkProperties(0, 1, 0, i);
                    SetLinkProperties(1, 2, 3, i);
                    SetLinkProperties(2, 0, 2, i);
                    SetLinkProperties(3, 3, 1, i);
                    SetLinkProperties(4, 4, 6, i);
                    SetLinkProperties(5, 5, 6, i);


                    // Tracepoints
                    trace_point.Add(new MAPoints(-joint_pos[6].Y * 1000, joint_pos[6].X * 1000, 25));
                    trace_point2.Add(new MAPoints(-joint_pos[0].Y * 1000, joint_pos[0].X * 1000, 25));
                }

            }

            //Angles
            CalculateLinkAngles();

            // Revolute Joints
            if (variant == SixBar2Variants.WattI)
            {
                for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                {
                    SetJointProperties(1, i);
                    SetJointProperties(2, i);
                    SetJointProperties(3, i);
                    SetJointProperties(4, i);
                    SetJointProperties(5, i);
                    SetJointProperties(6, i);
                }
            }
            else if (variant == SixBar2Variants.WattII)
            {
                for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                {
                    SetJointProperties(0, i);
                    SetJointProperties(2, i);
                    SetJointProperties(3, i);
                    SetJointProperties(4, i);
                    SetJointProperties(5, i);
                    SetJointProperties(6, i);
                }

            }

            else if (variant == SixBar2Variants.StephensonI)
            {
                for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                {
                    SetJointProperties(1, i);
                    SetJointProperties(2, i);
                    SetJointProperties(3, i);
                    SetJointProperties(4, i);
                    SetJointProperties(5, i);
                    SetJointProperties(6, i);
                }

            }

            else
            {
                for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                {
                    SetJointProperties(0, i);
                    SetJointProperties(2, i);
                    SetJointProperties(3, i);
                    SetJointProperties(4, i);
                    SetJointProperties(5, i);
                    SetJointProperties(6, i);
                }
            }
        }


        /// <summary>
        /// Reads link_angle, start_joint_pos and the trace lists built by
        /// PopulateOtherJointsTrajectory. Replaces both global trace lists, then for each step
        /// appends one transform per link; X is reused across steps.
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            MAGlobalClass.TracePointList = new List<MAPoints>();
            MAGlobalClass.TracePointList1 = new List<MAPoints>();
            Matrix4d[] X = new Matrix4d[6];

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    // OpenTK composes row vectors left to right, so each shape is rotated about
                    // its first pin, then moved to its start joint. Shapes run along +y, and the
                    // display mapping sends kinematic (cos θ, sin θ) to (-sin θ, cos θ), which is
                    // +y rotated by θ. Rotating by the link's kinematic angle therefore lines the
                    // shape up with its joints.
                    X[j] = Matrix4d.CreateRotationZ(link_angle[j, i]) * Matrix4d.CreateTranslation(start_joint_pos[j, i]);
                }
                // Extra z translations put chosen links at depths of -10, 10 or 20 per variant;
                // links not listed keep z = 0.
                switch (variant)
                {
                    case SixBar2Variants.WattI:
                        X[1] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                        X[3] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                        X[4] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                        X[2] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 20));
                        X[5] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 20));
                        break;
                    case SixBar2Variants.WattII:
                        X[0] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                        X[2] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                        X[5] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                        X[1] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 20));
                        X[4] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 20));
                        break;
                    case SixBar2Variants.StephensonI:
                        X[0] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, -10));
                        X[1] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                        X[4] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                        X[5] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                        break;
                    case SixBar2Variants.StephensonIII:
                        X[0] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, -10));
                        X[1] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                        X[4] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                        X[5] *= Matrix4d.CreateTranslation(new Vector3d(0, 0, 10));
                        break;
                }
                for (int j = 0; j < 6; j++)
                {
                    link[j].SimDataTransF.Add(X[j]);
                }

                // Couplers reuse the transforms of link 2 and link 3, matching the data they copy.
                coupler1.SimDataTransF.Add(X[2]);
                coupler2.SimDataTransF.Add(X[3]);

                // Indexing by step needs one trace entry per input value, which
                // PopulateOtherJointsTrajectory adds.
                MAGlobalClass.TracePointList.Add(trace_point[i]);
                MAGlobalClass.TracePointList1.Add(trace_point2[i]);
            }
        }


        /// <summary>
        /// This method sets linear and angular link properties.
        /// </summary>
        /// <param name="link_index"></param>
        /// <param name="start_joint_index"></param>
        /// <param name="end_joint_index"></param>
        /// <param name="i"></param>
        private void SetLinkProperties(int link_index, int start_joint_index, int end_joint_index, int i)
        {
            //Linear
            link[link_index].LinkLinearPosList.Add(joint_pos[end_joint_index]);
            link[link_index].LinkLinearVelocityList.Add(joint_vel[end_joint_index]);
            link[link_index].LinkLinearAcclList.Add(joint_accl[end_joint_index]);
            // Averaging positions, velocities and accelerations gives the centre's values because
            // the midpoint is a fixed linear combination of the two joints.
            MAVector cgPos = MidPointOf(joint_pos[start_joint_index], joint_pos[end_joint_index]);
            MAVector cgVel = MidPointOf(joint_vel[start_joint_index], joint_vel[end_joint_index]);
            MAVector cgAccl = MidPointOf(joint_accl[start_joint_index], joint_accl[end_joint_index]);
            link[link_index].LinkCGPositionList.Add(cgPos);
            link[link_index].LinkCGVelocityList.Add(cgVel);
            link[link_index].LinkCGAcclList.Add(cgAccl);

            // Angular
            double x = joint_pos[end_joint_index].X - joint_pos[start_joint_index].X;
            double y = joint_pos[end_joint_index].Y - joint_pos[start_joint_index].Y;
            double omga_x = joint_vel[end_joint_index].X - joint_vel[start_joint_index].X;
            double omga_y = joint_vel[end_joint_index].Y - joint_vel[start_joint_index].Y;
            double alpha_x = joint_accl[end_joint_index].X - joint_accl[start_joint_index].X;
            double alpha_y = joint_accl[end_joint_index].Y - joint_accl[start_joint_index].Y;
            double theta = Math.Atan2(y, x);
            // omga is the time derivative of atan2(y, x), (x·y' − y·x') / (x² + y²). alpha uses
            // the same form with accelerations; this equals the full second derivative when the
            // joint distance is constant, since x·x' + y·y' is then zero. Example: x = 0.1, y = 0,
            // y' = 0.05 gives omga = 0.5. Coincident joints make the divisor zero.
            double omga = (x * omga_y - y * omga_x) / (x * x + y * y);
            double alpha = (x * alpha_y - y * alpha_x) / (x * x + y * y);

            link_angle[link_index, i] = theta;
            // Only step 0 sets the starting angle, moved from atan2's -π..π into 0..2π; for
            // example -π/2 becomes 3π/2.
            if (i == 0)
            {
                if (theta < 0)
                    initial_link_angle[link_index] = theta + 2 * pi;
                else
                    initial_link_angle[link_index] = theta;
            }

            link[link_index].LinkAngVelocityList.Add(omga);
            link[link_index].LinkAngAccelerationList.Add(alpha);

            // Couplers mirror links 2 and 3 for linear and angular rates; their angle positions
            // are added later in CalculateLinkAngles.
            if (link_index == 2)
            {
                coupler1.LinkLinearPosList.Add(joint_pos[end_joint_index]);
                coupler1.LinkLinearVelocityList.Add(joint_vel[end_joint_index]);
                coupler1.LinkLinearAcclList.Add(joint_accl[end_joint_index]);
                coupler1.LinkAngVelocityList.Add(omga);
                coupler1.LinkAngAccelerationList.Add(alpha);
            }
            else if (link_index == 3)
            {
                coupler2.LinkLinearPosList.Add(joint_pos[end_joint_index]);
                coupler2.LinkLinearVelocityList.Add(joint_vel[end_joint_index]);
                coupler2.LinkLinearAcclList.Add(joint_accl[end_joint_index]);
                coupler2.LinkAngVelocityList.Add(omga);
                coupler2.LinkAngAccelerationList.Add(alpha);
            }

            // start positions
            start_joint_pos[link_index, i] = new Vector3d(-joint_pos[start_joint_index].Y * 1000, joint_pos[start_joint_index].X * 1000, 0);
        }


        /// <summary>
        /// Builds each link's angle list by integrating its angular velocity with the trapezoid
        /// rule plus an end correction; unlike atan2, the result does not wrap at ±π. The time step
        /// is taken from the first two entries of timeList, which must hold at least two values and
        /// be evenly spaced. Each step's sum is rebuilt from step 0.
        /// </summary>
        private void CalculateLinkAngles()
        {
            for (int links = 0; links < 6; links++)
            {
                double integ;
                // del_t is half the step h, so integ * del_t is (h/2)(ω0 + 2ω1 + … + 2ω(i−1) +
                // ωi).
                double del_t = (timeList[1] - timeList[0]) / 2;
                link[links].LinkAngPositonList.Add(initial_link_angle[links]);

                if (links == 2)
                {
                    coupler1.LinkAngPositonList.Add(initial_link_angle[links]);
                }
                else if (links == 3)
                {
                    coupler2.LinkAngPositonList.Add(initial_link_angle[links]);
                }

                for (int i = 1; i < timeList.Count; i++)
                {
                    // Example: h = 0.1, ω = 1 at every step, i = 2: integ = 1 + 2 + 1 = 4, and 4 ×
                    // 0.05 = 0.2, the angle gained over two steps.
                    integ = link[links].LinkAngVelocityList[0];
                    for (int j = 1; j < i; j++)
                    {
                        integ += 2 * (link[links].LinkAngVelocityList[j]);
                    }
                    integ += link[links].LinkAngVelocityList[i];
                    // 4·del_t²/12 equals h²/12, giving the trapezoid end correction
                    // −(h²/12)(ω'(t_i) − ω'(t_0)) with the stored angular accelerations as ω'.
                    double err = -(4 * del_t * del_t / 12) * (link[links].LinkAngAccelerationList[i] - link[links].LinkAngAccelerationList[0]);
                    // Angle is the integral plus the normalised starting angle plus the
                    // correction; couplers 1 and 2 get the same value as links 2 and 3.
                    link[links].LinkAngPositonList.Add(integ * del_t + initial_link_angle[links] + err);

                    if (links == 2)
                    {
                        coupler1.LinkAngPositonList.Add(integ * del_t + initial_link_angle[links] + err);
                    }
                    else if (links == 3)
                    {
                        coupler2.LinkAngPositonList.Add(integ * del_t + initial_link_angle[links] + err);
                    }
                }
            }
        }

        /// <summary>
        /// Componentwise average, used for positions, velocities and accelerations alike.
        /// </summary>
        private MAVector MidPointOf(MAVector a, MAVector b)
        {
            return new MAVector((a.X + b.X) / 2, (a.Y + b.Y) / 2);
        }

        /// <summary>
        /// Solves a joint tied by rigid bars of length radius1 and radius2 to two joints already
        /// known, returning {position, velocity, acceleration}. Position is one of the two circle
        /// intersections, with orientation (+1 or −1) choosing which. Velocity and acceleration
        /// come from keeping both bar lengths constant.
        /// </summary>
        private MAVector[] IntersectionOfCircles(int joint1_index, double radius1, int joint2_index, double radius2, int orientation)
        {
            double x1 = joint_pos[joint1_index].X;
            double y1 = joint_pos[joint1_index].Y;
            double r1 = radius1;

            double x2 = joint_pos[joint2_index].X;
            double y2 = joint_pos[joint2_index].Y;
            double r2 = radius2;

            double apartDist = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            // a shifts the point from the midpoint along the line of centres; b is half the chord
            // length divided by the centre distance. If the circles do not meet, the value under
            // Math.Sqrt is negative and b becomes NaN, which spreads into all three results;
            // coincident centres divide by zero.
            double a = (r1 * r1 - r2 * r2) / (2 * apartDist * apartDist);
            double b = Math.Sqrt(2 * (r1 * r1 + r2 * r2) / (apartDist * apartDist) - Math.Pow((r1 * r1 - r2 * r2), 2) / Math.Pow(apartDist, 4) - 1) / 2;

            double X_part1 = (x1 + x2) / 2 + (a * (x2 - x1));
            double X_part2 = b * (y2 - y1);

            double Y_part1 = (y1 + y2) / 2 + (a * (y2 - y1));
            double Y_part2 = b * (x1 - x2);

            // Example: centres (0,0) and (6,0), both radii 5: d = 6, a = 0, b = 2/3, so X_part1 =
            // 3 and Y_part2 = −4. Orientation +1 gives (3, −4), to the right of the direction from
            // the first centre to the second; −1 gives (3, 4).
            double x = X_part1 + orientation * X_part2;
            double y = Y_part1 + orientation * Y_part2;


            MAVector pos_vec = new MAVector(x, y);
            double X1 = x - x1;
            double Y1 = y - y1;
            double X2 = x - x2;
            double Y2 = y - y2;
            double omega1_x = joint_vel[joint1_index].X;
            double omega1_y = joint_vel[joint1_index].Y;
            double omega2_x = joint_vel[joint2_index].X;
            double omega2_y = joint_vel[joint2_index].Y;


            // Fixed bar lengths give (P − p1)·(v − v1) = 0 and (P − p2)·(v − v2) = 0. These two
            // linear equations are solved by Cramer's rule with determinant X1·Y2 − Y1·X2, which
            // is zero when the new joint lines up with both centres.
            double omega_x = (Y2 * (omega1_x * X1 + omega1_y * Y1) - Y1 * (omega2_x * X2 + omega2_y * Y2)) / (X1 * Y2 - Y1 * X2);
            double omega_y = (X1 * (omega2_x * X2 + omega2_y * Y2) - X2 * (omega1_x * X1 + omega1_y * Y1)) / (X1 * Y2 - Y1 * X2);
            MAVector vel_vec = new MAVector(omega_x, omega_y);

            double V1x = omega_x - omega1_x;
            double V1y = omega_y - omega1_y;
            double V2x = omega_x - omega2_x;
            double V2y = omega_y - omega2_y;
            double alpha1_x = joint_accl[joint1_index].X;
            double alpha1_y = joint_accl[joint1_index].Y;
            double alpha2_x = joint_accl[joint2_index].X;
            double alpha2_y = joint_accl[joint2_index].Y;

            // Differentiating those constraints again adds |v − v1|² and |v − v2|² terms, and the
            // same determinant then solves for acceleration.
            double alpha_x = (Y2 * (alpha1_x * X1 + alpha1_y * Y1 - V1x * V1x - V1y * V1y) - Y1 * (alpha2_x * X2 + alpha2_y * Y2 - V2x * V2x - V2y * V2y)) / (X1 * Y2 - Y1 * X2);
            double alpha_y = (X1 * (alpha2_x * X2 + alpha2_y * Y2 - V2x * V2x - V2y * V2y) - X2 * (alpha1_x * X1 + alpha1_y * Y1 - V1x * V1x - V1y * V1y)) / (X1 * Y2 - Y1 * X2);
            MAVector accl_vec = new MAVector(alpha_x, alpha_y);

            return new MAVector[] { pos_vec, vel_vec, accl_vec };
        }

        /// <summary>
        /// Records a joint's value at step i as ComponentB's angle minus ComponentA's, and likewise
        /// for angular velocity and acceleration. Results stay in radians except joint 0 in WattII
        /// and StephensonIII, which is converted to degrees.
        /// </summary>
        private void SetJointProperties(int joint_index, int i)
        {
            // Reads LinkAngPositonList[i], so CalculateLinkAngles must already have run for both
            // links.
            joint[joint_index].JointValueList.Add(((MAPart)joint[joint_index].ComponentB).LinkAngPositonList[i] -
                                                  ((MAPart)joint[joint_index].ComponentA).LinkAngPositonList[i]);
            joint[joint_index].JointVelocityList.Add(((MAPart)joint[joint_index].ComponentB).LinkAngVelocityList[i] -
                                                  ((MAPart)joint[joint_index].ComponentA).LinkAngVelocityList[i]);
            joint[joint_index].JointAccelerationList.Add(((MAPart)joint[joint_index].ComponentB).LinkAngAccelerationList[i] -
                                                  ((MAPart)joint[joint_index].ComponentA).LinkAngAccelerationList[i]);

            if ((variant == SixBar2Variants.WattII || variant == SixBar2Variants.StephensonIII) && (joint_index == 0))
            {
                joint[joint_index].JointValueList[i] *= 180 / pi;
                joint[joint_index].JointVelocityList[i] *= 180 / pi;
                joint[joint_index].JointAccelerationList[i] *= 180 / pi;
            }
        }

        /// <summary>
        /// Stores a solver result: index 0 is position, 1 velocity, 2 acceleration.
        /// </summary>
        private void SetJointValues(int joint_index, MAVector[] value)
        {
            joint_pos[joint_index] = value[0];
            joint_vel[joint_index] = value[1];
            joint_accl[joint_index] = value[2];
        }

        /// <summary>
        /// Both components are always taken from link, which SetJointProperties relies on when it
        /// casts them to MAPart.
        /// </summary>
        private void SetJointComponents(int joint_index, int componentA_index, int componentB_index)
        {
            joint[joint_index].ComponentA = link[componentA_index];
            joint[joint_index].ComponentB = link[componentB_index];
        }
        #endregion
    }

}
