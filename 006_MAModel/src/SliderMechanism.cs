/*
 * Models a slider-crank linkage with a coupler triangle in four inversions, and fills per-sample
 * motion and display data for it. UpdateMechanism rebuilds the parts and joints, with joints 3 and
 * 4 swapping between revolute and prismatic by inversion, then assigns colours and shapes, resets
 * the crank input range to 0–360° and runs the simulation twice. PopulateOtherJointsTrajectory
 * turns each input sample, given in degrees, into radian angles and rates for the other joints and
 * links and into their planar positions, velocities and accelerations. PopulatePartsSimData turns
 * the same samples into 3D transforms and coupler trace points. Both loops append one entry per
 * input sample, so the lists stay index-aligned with the input joint's value list. Lengths, offset
 * and inversion are shared state read by every step, so set them before calling UpdateMechanism.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using OpenTK;

using ValreNex;
using MAModel;

namespace MAModel
{
    /// <summary>
    /// A one-degree-of-freedom mechanism: link1 is the frame, link2 the crank driven through
    /// joint1, link3 the rod, link4 the slider block, and couplerlink a triangle drawn on link3.
    /// </summary>
    public class SliderMechanism : MAAssembly
    {
        const double pi = Math.PI;
        // Mechanism parameters
        protected double length1, length2, length3, length4, length5, length6;
        /// <summary>
        /// Distance of the slider line from the crank pivot, in the same units as the lengths. The
        /// First inversion's closure and its extra frame shape use it; the other inversions ignore
        /// it.
        /// </summary>
        protected double offset = 0.0;
        protected bool isOtherBranch;
        /// <summary>
        /// Selects the joint types in PopulateLinksAndJoints, the colours, the kinematic equations
        /// and the transforms. Changing it has no effect until UpdateMechanism rebuilds everything.
        /// </summary>
        protected Inversion inversion;
        protected SliderCrankVariants variant;
       
        // parts
        protected MAPart link1, link2, link3, link4, couplerlink;

        // joints 
        protected MAJoint joint1, joint2, joint3, joint4;

        /// <summary>
        /// None of these setters recalculates anything; new values take effect only on the next
        /// UpdateMechanism call.
        /// </summary>
        public double Length1
        {
            get { return length1; }
            set { length1 = value; }
        }

        public double Length2
        {
            get { return length2; }
            set { length2 = value; }
        }

        public double Length3
        {
            get { return length3; }
            set { length3 = value; }
        }

        /// <summary>
        /// Link 4 is drawn as a fixed-size cube, so this length only places that part's second
        /// coordinate system.
        /// </summary>
        public double Length4
        {
            get { return length4; }
            set { length4 = value; }
        }

        public double Length5
        {
            get { return length5; }
            set { length5 = value; }
        }

        public double Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public bool IsOtherBranch
        {
            get { return isOtherBranch; }
            set { isOtherBranch = value; }
        }

        public double Length6
        {
            get { return length6; }
            set { length6 = value; }
        }

        public MAModel.Inversion Inversion
        {
            get { return inversion; }
            set { inversion = value; }
        }

        public MAModel.SliderCrankVariants Variant
        {
            get { return variant; }
        }

        /// <summary>
        /// Forwards to the inherited inputRotations field.
        /// </summary>
        public int Rotations
        {
            get { return inputRotations; }
            set { inputRotations = value; }
        }
        /// <summary>
        /// One-shot flag: PopulateLinksShape sets it for the First inversion, and the next
        /// PopulateEachLinkShape call for Link 1 consumes and clears it.
        /// </summary>
        private bool whetherFirstInv = false;
        /// <summary>
        /// Defaults: crank 0.06, rod 0.14, frame 0.06 + 0.14 = 0.20, coupler side 0.10 and third
        /// side 0. With these values the rod is longer than the crank, so the First inversion
        /// allows full crank rotation.
        /// </summary>
        public SliderMechanism()
        {
            this.name = "Slider Crank Mechanism";
            this.dof = 1;
            length2 = 0.06; length3 = 0.14; length1 = length2 + length3; length5 = 0.10; length6 = 0.00;
            // Runs before the inversion is set on the next line. The joints built here are
            // replaced when UpdateMechanism rebuilds them for the First inversion.
            PopulateLinksAndJoints();
            inversion = Inversion.First;
            // Replaced by the rebuilt joint1 inside UpdateMechanism, through
            // DetermineInputJointRange.
            inputJoint = this.joint1;
            isOtherBranch = false;
            UpdateMechanism();
        }

        /// <summary>
        /// Creates fresh part and joint objects and new lists on every call. Data held by earlier
        /// objects is dropped, and all the fields then point at new instances.
        /// </summary>
        protected void PopulateLinksAndJoints()
        { 
            partsList = new List<MAPart>();
            jointsList = new List<MAJoint>();
            // PopulateEachLinkShape selects shapes by these exact name strings, so renaming a part
            // without changing that method leaves it with no shapes.
            link1 = new MAPart() { Name = "Link 1" };
            link2 = new MAPart() { Name = "Link 2" }; ;
            link3 = new MAPart() {Name = "Link 3"};
            link4 = new MAPart() {Name = "Link 4"};
            couplerlink = new MAPart() { Name = "Coupler" };
            partsList.Add(link1);
            partsList.Add(link2);
            partsList.Add(link3);
            partsList.Add(link4);
            partsList.Add(couplerlink);

            // Joint 1 joins the frame and the crank, and is the input joint. Joint 2 is the
            // crank–rod pin.
            joint1 = new MARevoluteJoint() { ComponentA = link1, ComponentB = link2, Name="Joint 1"};
            joint2 = new MARevoluteJoint() { ComponentA = link2, ComponentB = link3, Name="Joint 2"};
            // First and Fourth make joint3 the rod–slider pin and joint4 the slide on the frame.
            // Second and Third swap those types. Any other enum value leaves joint3 and joint4 as
            // they were from an earlier call.
            switch(inversion)
            {
                case Inversion.First :
                case Inversion.Fourth :
                    joint3 = new MARevoluteJoint() { ComponentA = link3, ComponentB = link4, Name = "Joint 3" };
                    joint4 = new MAPrismaticJoint() { ComponentA = link4, ComponentB = link1, Name = "Joint 4" };
                    break;
                case Inversion.Second :
                case Inversion.Third :
                    joint3 = new MAPrismaticJoint() { ComponentA = link3, ComponentB = link4, Name="Joint 3"};
                    joint4 = new MARevoluteJoint() { ComponentA = link4, ComponentB = link1, Name="Joint 4"};
                    break;
            }

            jointsList.Add(joint1);
            jointsList.Add(joint2);
            jointsList.Add(joint3);
            jointsList.Add(joint4);

        }

        /// <summary>
        /// The order matters. The parts must exist before shapes are attached.
        /// DetermineInputJointRange then points inputJoint at the newly built joint1 and resets its
        /// range, so a range narrowed under earlier lengths does not carry over.
        /// </summary>
        public override void UpdateMechanism()
        {
            PopulateLinksAndJoints();
            PopulateLinksShape();
            DetermineInputJointRange();
            ComputeSimData();
            // The first run narrows the input range to where the loop closes; run again over it.
            ComputeSimData();
        }

        /// <summary>
        /// Colours differ per inversion, and the coupler always matches the part it is drawn with.
        /// Only the First inversion sets whetherFirstInv, which gives link1 an extra frame bar.
        /// </summary>
        public override void PopulateLinksShape()
        {
            switch(inversion)
            {
                case Inversion.First :
                    link1.Color = Color.DarkOrange;
                    link2.Color = Color.Red;
                    link3.Color = Color.Green;
                    link4.Color = Color.Blue;
                    couplerlink.Color = Color.Green;
                    whetherFirstInv = true;
                    break;

                case Inversion.Second :
                    link1.Color = Color.Red;
                    link2.Color = Color.Green;
                    link3.Color = Color.DarkOrange;
                    link4.Color = Color.Blue;
                    couplerlink.Color = Color.DarkOrange;
                    break;

                case Inversion.Third :
                    link1.Color = Color.Green;
                    link2.Color = Color.Red;
                    link3.Color = Color.DarkOrange;
                    link4.Color = Color.Blue;
                    couplerlink.Color = Color.DarkOrange;
                    break;

                case Inversion.Fourth :
                    link1.Color = Color.DarkOrange;
                    link2.Color = Color.Red;
                    link3.Color = Color.Green;
                    link4.Color = Color.Blue;
                    couplerlink.Color = Color.Green;
                    break;
            }
            // Lengths are multiplied by 1000 for the shapes. Link 1 must come first so that it
            // consumes whetherFirstInv. The coupler passes 0, so both of its coordinate systems
            // sit at its origin.
            PopulateEachLinkShape(link1, length1 * 1000);
            PopulateEachLinkShape(link2, length2 * 1000);
            PopulateEachLinkShape(link3, length3 * 1000);
            PopulateEachLinkShape(link4, length4 * 1000);
            PopulateEachLinkShape(couplerlink, 0);
            Populate3DModel();
        }

        /// <summary>
        /// Replaces the part's shape list and coordinate-system list. Shapes are picked by the
        /// part's Name. A name outside these cases gets no shapes but still gets both coordinate
        /// systems.
        /// </summary>
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            _link.ShapesList = new List<MAShape>();
            switch (_link.Name)
            {
                case "Link 1":
                    MALinkShape shape11 = new MALinkShape(_length);
                    MAPinShape shape12 = new MAPinShape(10, 5);
                    MAPinShape shape13 = new MAPinShape(10, 5);
                    // Adds a second frame bar shifted by -offset × 1000 along local X, then clears
                    // the flag so later calls draw only the plain bar.
                    if (whetherFirstInv)
                    {
                        MALinkShape shape14 = new MALinkShape(_length);
                        shape14.Transf = Matrix4d.CreateTranslation(-offset * 1000, 0, 0);
                        _link.ShapesList.Add(shape14);
                        whetherFirstInv = false;
                    }
                    shape11.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape11);
                    shape12.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape12);
                    // Bars lie along local Y: one pin at the origin and the other at the far end,
                    // _length up the Y axis.
                    shape13.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(shape13);
                    break;

                case "Link 2":
                case "Link 3":
                    MALinkShape shape21 = new MALinkShape(_length);
                    MAPinShape shape22 = new MAPinShape(10, 5);
                    MAPinShape shape23 = new MAPinShape(10, 5);
                    shape21.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape21);
                    shape22.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape22);
                    shape23.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(shape23);
                    break;

                case "Link 4":
                    // The slider block is a fixed 20×20×40 cube with one pin, independent of
                    // _length.
                    MACube shape41 = new MACube(20, 20, 40);
                    MAPinShape shape42 = new MAPinShape(10, 5);
                    shape41.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape41);
                    shape42.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape42);
                    break;

                case "Coupler":
                    // Sized from length3, length5 and length6 (scaled by 1000) with a thickness of
                    // 10; _length is not used here.
                    MACouplerShape shape51 = new MACouplerShape(this.length3 * 1000, this.length5*1000, this.length6 * 1000, 10);
                    shape51.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape51);
                    break;
            }
            // Populate CoordSystem
            _link.CoordSysList = new List<MACoordSys>();
            // Two frames per part: one at the origin and one _length along local X, even though
            // the bar shapes run along Y.
            MACoordSys cSys1 = new MACoordSys();
            cSys1.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(cSys1);
            MACoordSys cSys2 = new MACoordSys();
            Matrix4d trf = Matrix4d.CreateTranslation(_length, 0, 0);
            cSys2.Transf = trf;
            _link.CoordSysList.Add(cSys2);
        }

        /// <summary>
        /// Sets the crank range to the full turn, in degrees. For the First inversion,
        /// PopulateOtherJointsTrajectory later narrows it where the loop cannot close.
        /// </summary>
        public override void DetermineInputJointRange()
        {
            inputJoint = this.joint1;
            inputJoint.JointValueMin = 0;
            inputJoint.JointValueMax = 360;
        }

        /// <summary>
        /// For each input sample i, reads the crank angle, speed and acceleration in degrees and
        /// appends exactly one entry to each output list. Every output is in radians, length units,
        /// or per-second forms of these. Each inversion's branch writes its own set of lists.
        /// </summary>
        protected override void PopulateOtherJointsTrajectory()
        {
            switch(inversion)
            {
                case Inversion.First:
                    for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                    {
                        // Degrees to radians, e.g. 90° becomes π/2. Once DetermineInputJointRange
                        // has run, joint1 and inputJoint are the same object.
                        double theta2 = joint1.JointValueList[i] * pi / 180; double w2 = inputJoint.JointVelocityList[i] * pi / 180;
                        double alpha2 = inputJoint.JointAccelerationList[i] * pi / 180;
                        // Solves the closure l2·sinθ2 + l3·sinθ3 = offset. Asin returns θ3 within
                        // ±90°, so the rod always reaches toward +x. An argument beyond ±1 gives
                        // NaN. With defaults, θ2 = 90° and offset 0 give asin(-0.06/0.14) =
                        // asin(-0.4286) ≈ -25.4°. Link 4 keeps a fixed 90°.
                        double theta3 = Math.Asin((-length2 * Math.Sin(theta2)+offset) / length3); double theta4 = 90 * pi / 180;
                        joint2.JointValueList.Add(theta3 - theta2); joint3.JointValueList.Add(-theta3 + 90 * pi / 180);
                        // Slider travel along x. In the example this is 0 + 0.14·cos(25.4°) ≈
                        // 0.126, and at θ2 = 0 it is 0.06 + 0.14 = 0.20.
                        joint4.JointValueList.Add(length2 * Math.Cos(theta2) + length3 * Math.Cos(theta3));
                        // Found by differentiating the closure. It divides by cos θ3, which
                        // reaches zero when the rod stands perpendicular to the slide.
                        double w3 = -length2 * w2 * Math.Cos(theta2) / (length3 * Math.Cos(theta3));
                        // Slider speed. It is the derivative of x = l2·cosθ2 + l3·cosθ3 after
                        // substituting w3, which reduces to l2·w2·sin(θ3−θ2)/cosθ3.
                        double w4 = length2 * w2 * Math.Sin(theta3-theta2) / (Math.Cos(theta3));
                        // Rod angular acceleration from differentiating the velocity closure a
                        // second time, again over l3·cosθ3.
                        double alpha3 = -(length2 * alpha2 * Math.Cos(theta2)
                                             - length2 * w2 * w2 * Math.Sin(theta2)
                                             - length3 * w3 * w3 * Math.Sin(theta3)) / (length3 * Math.Cos(theta3));
                        // Slider acceleration from the second derivative of the x closure, with
                        // the same cos θ3 divisor.
                        double alpha4 = (length2 * alpha2 * Math.Sin(theta3-theta2) 
                                            - length2 * w2 * w2 * Math.Cos(theta3-theta2)
                                            - length3 * w3 * w3) / Math.Cos(theta3);
                        link2.LinkAngPositonList.Add(theta2);
                        link3.LinkAngPositonList.Add(theta3);
                        link4.LinkAngPositonList.Add(theta4);
                        link2.LinkAngVelocityList.Add(w2);
                        // Joint rates are relative: joint2 is rod minus crank. Joint3 is the
                        // negative of the rod's rate, matching its value 90° − θ3.
                        joint2.JointVelocityList.Add(w3 - w2);
                        link3.LinkAngVelocityList.Add(w3);
                        joint4.JointVelocityList.Add(w4);
                        link4.LinkAngVelocityList.Add(0);
                        joint3.JointVelocityList.Add(-w3);
                        joint2.JointAccelerationList.Add(alpha3 - alpha2);
                        link2.LinkAngAccelerationList.Add(alpha2);
                        link3.LinkAngAccelerationList.Add(alpha3);
                        link4.LinkAngAccelerationList.Add(0);
                        joint4.JointAccelerationList.Add(alpha4);
                        joint3.JointAccelerationList.Add(-alpha3);
                        // Populate other linear trajectories
                        MAVector shape2Pos = new MAVector(length2 * Math.Cos(theta2), length2 * Math.Sin(theta2));
                        // The rod's end and the slider block share this point. By the closure, its
                        // y always equals offset.
                        MAVector shape3Pos = new MAVector(length2 * Math.Cos(theta2) + length3 * Math.Cos(theta3),
                                                         length2 * Math.Sin(theta2) + length3 * Math.Sin(theta3));
                        link2.LinkLinearPosList.Add(shape2Pos);
                        link3.LinkLinearPosList.Add(shape3Pos);
                        link4.LinkLinearPosList.Add(shape3Pos);

                        // Crank pin velocity: the derivative of (l2·cosθ2, l2·sinθ2).
                        MAVector shape2Vel = new MAVector(-length2 * w2 * Math.Sin(theta2), length2 * w2 * Math.Cos(theta2));
                        link2.LinkLinearVelocityList.Add(shape2Vel);
                        MAVector joint4Vel = new MAVector(-length2 * w2 * Math.Sin(theta2) - length3 * w3 * Math.Sin(theta3),
                                                           length2 * w2 * Math.Cos(theta2) + length3 * w3 * Math.Cos(theta3));
                        // The rod and block record slider motion as purely along x, (w4, 0), and
                        // acceleration as (alpha4, 0).
                        MAVector shape3Vel = new MAVector(w4, 0);
                        link3.LinkLinearVelocityList.Add(shape3Vel);
                        link4.LinkLinearVelocityList.Add(shape3Vel);

                        MAVector shape2Acc = new MAVector(-length2 * alpha2 * Math.Sin(theta2) - length2 * w2 * w2 * Math.Cos(theta2),
                                                           length2 * alpha2 * Math.Cos(theta2) - length2 * w2 * w2 * Math.Sin(theta2));
                        MAVector joint4Acc = new MAVector(-length2 * alpha2 * Math.Sin(theta2) - length2 * w2 * w2 * Math.Cos(theta2)
                                                                             - length3 * alpha3 * Math.Sin(theta3) - length3 * w3 * w3 * Math.Cos(theta3),
                                                           length2 * alpha2 * Math.Cos(theta2) - length2 * w2 * w2 * Math.Sin(theta2)
                                                                             + length3 * alpha3 * Math.Cos(theta3) - length3 * w3 * w3 * Math.Sin(theta3));
                        MAVector shape3Acc = new MAVector(alpha4, 0);

                        link2.LinkLinearAcclList.Add(shape2Acc);
                        link3.LinkLinearAcclList.Add(shape3Acc);
                        link4.LinkLinearAcclList.Add(shape3Acc);

                        // The frame sits at (length1, 0) with zero motion on every sample.
                        MAVector shape3Pos1 = new MAVector(length1, 0);
                        link1.LinkLinearPosList.Add(shape3Pos1);
                        MAVector shape1vel = new MAVector(0, 0);
                        link1.LinkLinearVelocityList.Add(shape1vel);
                        MAVector shape1acc = new MAVector(0, 0);
                        link1.LinkLinearAcclList.Add(shape1acc);
                        link1.LinkAngAccelerationList.Add(0);
                        link1.LinkAngPositonList.Add(0);
                        link1.LinkAngVelocityList.Add(0);

                        // Law of cosines for the coupler angle between the rod (length3) and side
                        // length5, with length6 opposite. An argument beyond ±1 makes this and
                        // every coupler value NaN. Example: l3 = 0.14, l5 = 0.10, l6 = 0.10 give
                        // 0.0196/0.028 = 0.7, which is about 45.6°.
                        double theta5 = Math.Acos((-length6 * length6 + length3 * length3 + length5 * length5) / (2 * length5 * length3));
                        couplerlink.LinkAngPositonList.Add(theta5 + theta3);
                        couplerlink.LinkAngVelocityList.Add(w3);
                        couplerlink.LinkAngAccelerationList.Add(alpha3);
                        // The coupler point lies length5 from the crank pin at absolute angle
                        // θ3+θ5. Its velocity and acceleration treat it as rigid with the rod,
                        // using w3 and alpha3.
                        MAVector joint5pos = new MAVector(length2 * Math.Cos(theta2) + length5 * Math.Cos(theta5 + theta3), length5 * Math.Sin(theta3 + theta5) + length2 * Math.Sin(theta2));
                        MAVector joint5vel = new MAVector(-length2 * w2 * Math.Sin(theta2) - length5 * w3 * Math.Sin(theta5+theta3), length2 * w2 * Math.Cos(theta2) + length5 * w3 * Math.Cos(theta5 + theta3));
                        MAVector joint5acc = new MAVector(-length2 * alpha2 * Math.Sin(theta2) - length2 * w2 * w2 * Math.Cos(theta2) - length5 * alpha3 * Math.Sin(theta5 + theta3) - length5 * w3 * w3 * Math.Cos(theta5 + theta3),
                            length2 * alpha2 * Math.Cos(theta2) - length2 * w2 * w2 * Math.Sin(theta2) + length5 * alpha3 * Math.Cos(theta5 + theta3) - length5*w3*w3*Math.Sin(theta5+theta3));
                        couplerlink.LinkLinearPosList.Add(joint5pos);
                        couplerlink.LinkLinearVelocityList.Add(joint5vel);
                        couplerlink.LinkLinearAcclList.Add(joint5acc);
                    }
                    // Crank angles at which the connecting rod reaches full reach, -ang1 below the
                    // slider line and ang2 above it. If length3 > length2 + |offset|, both Asin
                    // arguments exceed 1 and give NaN, meaning the crank turns fully; where only
                    // one does, the crank passes that side to 180° beyond the other limit.
                    // Example: length2 = 0.2, length3 = 0.1, offset 0 gives asin(0.5) = 30°, so
                    // the range becomes -29° to 29°, keeping 1° clear of the limit.
                    var ang1 = Math.Round(180 / pi * Math.Asin((length3-offset) / length2));
                    var ang2 = Math.Round(180 / pi * Math.Asin((length3+offset) / length2));
                    // Prints both rounded limits to the console on every run of this branch.
                    Console.WriteLine(ang1.ToString() + " " + ang2.ToString());
                    if (Double.IsNaN(ang1) && Double.IsNaN(ang2))
                    {
                        InputJoint.JointValueMin = 0.0;
                        InputJoint.JointValueMax = 360.0;
                    }
                    else
                    {
                        // Example: l2 = 0.2, l3 = 0.1, offset 0.15 give ang1 = round(asin(-0.25))
                        // = -14 and ang2 = NaN. The minimum is -(-14) + 1 = 15 and the maximum is
                        // 180 − 14 − 1 = 165. With the default lengths, both arguments are about
                        // 2.3, so both are NaN and the full turn is kept.
                        InputJoint.JointValueMin = -1 * (Double.IsNaN(ang1) ? 180 + ang2 : ang1) + 1.0;
                        InputJoint.JointValueMax = (Double.IsNaN(ang2) ? 180 + ang1 : ang2) - 1.0;
                    }
                    break;

                case Inversion.Second:
                    // Second inversion: the rod is pinned to the frame at (length1, 0), and the
                    // slider on it is driven by the crank pin.
                    for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                    {
                        double theta2 = joint1.JointValueList[i] * pi / 180; double w2 = inputJoint.JointVelocityList[i] * pi / 180;
                        double alpha2 = inputJoint.JointAccelerationList[i] * pi / 180;
                        // Direction from the pivot (length1, 0) to the crank pin, wrapped into [0,
                        // 2π). With defaults, θ2 = 0 gives atan2(0, −0.14) = π, and θ2 = 90° gives
                        // atan2(0.06, −0.20) ≈ 163.3°.
                        double theta4 = Math.Atan2(length2 * Math.Sin(theta2), length2 * Math.Cos(theta2) - length1);
                        if (theta4 < 0)
                            theta4 += 2 * Math.PI;
                        // Pivot-to-pin distance. In the examples this is −0.14/cos π = 0.14 and
                        // 0.20/0.958 ≈ 0.209. It stays positive because θ4 points along the
                        // vector.
                        double length = (length2 * Math.Cos(theta2) - length1) / Math.Cos(theta4);
                        // Rotation rate of the slotted link. wd is the rate of change of the pin's
                        // distance along the slot.
                        double w4 = length2 * w2 * Math.Cos(theta4 - theta2) / (length);
                        double wd = length2 * w2 * Math.Sin(theta4 - theta2);
                        // Includes the −2·wd·w4 Coriolis term because the pin slides while the
                        // slot turns. alphad adds the centripetal term length·w4².
                        double alpha4 = (length2 * alpha2 * Math.Cos(theta4 - theta2) + length2 * w2 * w2 * Math.Sin(theta4 - theta2) - 2 * wd * w4) / (length);
                        double alphad = length * w4 * w4 + length2 * alpha2 *Math.Sin(theta4 - theta2)-length2*w2*w2*Math.Cos(theta4-theta2);
                        joint2.JointValueList.Add(theta4 - theta2); joint2.JointVelocityList.Add(w4 - w2);
                        joint2.JointAccelerationList.Add(alpha4 - alpha2);
                        // Joint 3 is prismatic here, so its value is the pivot-to-pin distance
                        // rather than an angle.
                        joint3.JointValueList.Add(length); joint3.JointVelocityList.Add(wd); joint3.JointAccelerationList.Add(alphad);

                        joint4.JointValueList.Add(theta4); joint4.JointVelocityList.Add(w4);
                        joint4.JointAccelerationList.Add(alpha4);
                        link1.LinkAngPositonList.Add(0); link1.LinkAngVelocityList.Add(0);
                        link1.LinkAngAccelerationList.Add(0);
                        link2.LinkAngPositonList.Add(theta2); link2.LinkAngVelocityList.Add(w2);
                        link2.LinkAngAccelerationList.Add(alpha2);
                        link3.LinkAngPositonList.Add(theta4); link3.LinkAngVelocityList.Add(w4);
                        link3.LinkAngAccelerationList.Add(alpha4);
                        link4.LinkAngPositonList.Add(theta4); link4.LinkAngVelocityList.Add(w4);
                        link4.LinkAngAccelerationList.Add(alpha4);

                        // Linear Trajectories
                        MAVector shape1 = new MAVector(length1, 0);
                        link1.LinkLinearPosList.Add(shape1);
                        MAVector shape1Vel = new MAVector(0, 0);
                        link1.LinkLinearVelocityList.Add(shape1Vel);
                        MAVector shape1acc = new MAVector(0, 0);
                        link1.LinkLinearAcclList.Add(shape1acc);

                        MAVector shape2 = new MAVector(length2 * Math.Cos(theta2), length2 * Math.Sin(theta2));
                        link2.LinkLinearPosList.Add(shape2);
                        MAVector shape2Vel = new MAVector(-length2 * w2 * Math.Sin(theta2), length2 * w2 * Math.Cos(theta2));
                        link2.LinkLinearVelocityList.Add(shape2Vel);
                        MAVector shape2Acc = new MAVector(-length2 * w2 * w2 * Math.Cos(theta2) - length2 * alpha2 * Math.Sin(theta2),
                            length2 * alpha2 * Math.Cos(theta2) - length2 * w2 * w2 * Math.Sin(theta2));
                        link2.LinkLinearAcclList.Add(shape2Acc);

                        // Evaluates to the crank pin position, since length·cosθ4 = l2·cosθ2 − l1
                        // and length·sinθ4 = l2·sinθ2.
                        MAVector shape3 = new MAVector(length1 + (length * Math.Cos(theta4)), (length * Math.Sin(theta4)));
                        link4.LinkLinearPosList.Add(shape3);
                        MAVector shape3Vel = new MAVector(-length * w4 * Math.Sin(theta4), length * w4 * Math.Cos(theta4));
                        link4.LinkLinearVelocityList.Add(shape3Vel);
                        MAVector shape3Acc = new MAVector(-length * w4 * w4 * Math.Cos(theta4) - length * alpha4 * Math.Sin(theta4),
                            length * alpha4 * Math.Cos(theta4) - length * w4 * w4 * Math.Sin(theta4));
                        link4.LinkLinearAcclList.Add(shape3Acc);

                        // The rod's linear data reuses the crank pin vectors, because in this
                        // inversion its reference point is that pin.
                        link3.LinkLinearPosList.Add(shape2);
                        link3.LinkLinearVelocityList.Add(shape2Vel);
                        link3.LinkLinearAcclList.Add(shape2Acc);
                    }
                    break;

                case Inversion.Third:
                    for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                    {
                        // Third inversion: same pivot geometry as the Second, but with a different
                        // joint4 reference and different link reference points.
                        double theta2 = inputJoint.JointValueList[i] * pi / 180; 
                        double w2 = inputJoint.JointVelocityList[i] * pi / 180;
                        double alpha2 = inputJoint.JointAccelerationList[i] * pi / 180;
                        double theta4 = Math.Atan2(length2 * Math.Sin(theta2), length2 * Math.Cos(theta2) - length1);
                        
                        // Three steps that together equal adding 2π. For example, −30° becomes
                        // 30°, then 150°, then 330°.
                        if (theta4 < 0)
                        {
                            theta4 = -1 * theta4;
                            theta4 = Math.PI - theta4;
                            theta4 += Math.PI;
                        }

                        double length = (length2 * Math.Cos(theta2) - length1) / Math.Cos(theta4);
                        double w4 = length2 * w2 * Math.Cos(theta4 - theta2) / (length);
                        double wd = length2 * w2 * Math.Sin(theta4 - theta2);
                        double alpha4 = (length2 * alpha2 * Math.Cos(theta4 - theta2) + length2 * w2 * w2 * Math.Sin(theta4 - theta2) - 2 * wd * w4) / (length);
                        // Same formulas as the Second inversion; only the order of terms differs.
                        double alphad = length * w4 * w4 - length2 * w2 * w2 * Math.Cos(theta4 - theta2)+length2*alpha2*Math.Sin(theta4-theta2);

                        // Combined frame-plus-crank length, used as the reach from the crank pin
                        // back along θ4.
                        double J5Len = length1 + length2;

                        link1.LinkAngPositonList.Add(0);
                        link2.LinkAngPositonList.Add(theta2);
                        link3.LinkAngPositonList.Add(theta4);
                        link4.LinkAngPositonList.Add(theta4);
                        joint2.JointValueList.Add(theta4 - theta2);
                        joint3.JointValueList.Add(length);
                        // Measured from the opposite direction, so θ4 = π records 0.
                        joint4.JointValueList.Add(theta4 - Math.PI);

                        link1.LinkAngVelocityList.Add(0);
                        link2.LinkAngVelocityList.Add(w2);
                        link3.LinkAngVelocityList.Add(w4);
                        link4.LinkAngVelocityList.Add(w4);
                        joint2.JointVelocityList.Add(w4 - w2);
                        joint3.JointVelocityList.Add(wd);
                        joint4.JointVelocityList.Add(w4);

                        link1.LinkAngAccelerationList.Add(0);
                        link2.LinkAngAccelerationList.Add(alpha2);
                        link3.LinkAngAccelerationList.Add(alpha4);
                        link4.LinkAngAccelerationList.Add(alpha4);
                        joint2.JointAccelerationList.Add(alpha4 - alpha2);
                        joint3.JointAccelerationList.Add(alphad);
                        joint4.JointAccelerationList.Add(alpha4);

                        // Linear Trajectories
                        MAVector shape1LinPos = new MAVector(length1, 0);
                        MAVector shape2LinPos = new MAVector(length2 * Math.Cos(theta2), length2 * Math.Sin(theta2));
                        // The point J5Len back from the crank pin along θ4. Its velocity and
                        // acceleration below differentiate this point with wd, w4 and alpha4.
                        MAVector shape3LinPos = new MAVector(length2 * Math.Cos(theta2) - J5Len * Math.Cos(theta4),
                                                              length2 * Math.Sin(theta2) - J5Len * Math.Sin(theta4));
                        // The block stays at the pivot (length1, 0), with zero velocity and
                        // acceleration.
                        MAVector shape4LinPos = new MAVector(length1, 0);

                        link1.LinkLinearPosList.Add(shape1LinPos);
                        link2.LinkLinearPosList.Add(shape2LinPos);
                        link3.LinkLinearPosList.Add(shape3LinPos);
                        link4.LinkLinearPosList.Add(shape4LinPos);

                        MAVector shape1LinVel = new MAVector(0, 0);
                        MAVector shape2LinVel = new MAVector(-length2 * w2 * Math.Sin(theta2), length2 * w2 * Math.Cos(theta2));
                        MAVector shape3LinVel = new MAVector(wd * Math.Cos(theta4) + (J5Len - length) * w4 * Math.Sin(theta4),
                                                              wd * Math.Sin(theta4) - (J5Len - length) * w4 * Math.Cos(theta4));
                        MAVector shape4LinVel = new MAVector(0, 0);

                        link1.LinkLinearVelocityList.Add(shape1LinVel);
                        link2.LinkLinearVelocityList.Add(shape2LinVel);
                        link3.LinkLinearVelocityList.Add(shape3LinVel);
                        link4.LinkLinearVelocityList.Add(shape4LinVel);

                        MAVector shape1LinAcc = new MAVector(0, 0);
                        MAVector shape2LinAcc = new MAVector(-length2 * alpha2 * Math.Sin(theta2) - length2 * w2 * w2 * Math.Cos(theta2),
                                                              length2 * alpha2 * Math.Cos(theta2) - length2 * w2 * w2 * Math.Sin(theta2));
                        MAVector shape3LinAcc = new MAVector(0 - length2 * w2 * w2 * Math.Cos(theta2) - length2 * alpha2 * Math.Sin(theta2)
                            - J5Len * w4 * w4 * Math.Cos(theta4 + Math.PI) - J5Len * alpha4 * Math.Sin(theta4 + Math.PI),
                                                              0 - length2 * w2 * w2 * Math.Sin(theta2) + length2 * alpha2 * Math.Cos(theta2)
                            - J5Len * w4 * w4 * Math.Sin(theta4 + Math.PI) + J5Len * alpha4 * Math.Cos(theta4 + Math.PI));
                        MAVector shape4LinAcc = new MAVector(0, 0);

                        link1.LinkLinearAcclList.Add(shape1LinAcc);
                        link2.LinkLinearAcclList.Add(shape2LinAcc);
                        link3.LinkLinearAcclList.Add(shape3LinAcc);
                        link4.LinkLinearAcclList.Add(shape4LinAcc);
                    }
                    break;

                case Inversion.Fourth:
                    // Fourth inversion: the slider block is the fixed frame, and all positions are
                    // given relative to it.
                    for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                    {
                        double theta2 = inputJoint.JointValueList[i] * pi / 180; double w2 = inputJoint.JointVelocityList[i] * pi / 180;
                        double alpha2 = inputJoint.JointAccelerationList[i] * pi / 180;
                        // Uses the zero-offset closure l2·sinθ2 + l3·sinθ3 = 0 and ignores offset.
                        // The same ±1 limit on the Asin argument applies.
                        double theta3 = Math.Asin(-length2 * Math.Sin(theta2) / length3);
                        // Distance from the crank pivot to the rod–slider pin, e.g. 0.20 at θ2 = 0
                        // with the defaults.
                        double length = length2 * Math.Cos(theta2) + length3 * Math.Cos(theta3);
                        double w4 = length2 * w2 * Math.Sin(theta3 - theta2) / Math.Cos(theta3);
                        double w3 = -length2 * w2 * Math.Cos(theta2) / (length3 * Math.Cos(theta3));
                        double alpha4 = (length2 * alpha2 * Math.Sin(theta3 - theta2) - length2 * w2 * w2 * Math.Cos(theta3 - theta2)
                                            - length3 * w3 * w3) / Math.Cos(theta3);
                        double alpha3 = (length2 * w2 * w2 * Math.Sin(theta2) - length2 * alpha2 * Math.Cos(theta2) + length3 * w3 * w3 * Math.Sin(theta3)) /
                                            (length3 * Math.Cos(theta3));
                        // Same expression as θ3, so the rod's recorded angle π + θ5 points from
                        // the slider pin back toward the crank.
                        double theta5 = Math.Asin(-length2 * Math.Sin(theta2) / length3);
                        link1.LinkAngPositonList.Add(0); link2.LinkAngPositonList.Add(theta2);
                        link3.LinkAngPositonList.Add(Math.PI + theta5); link4.LinkAngPositonList.Add(0);
                        joint2.JointValueList.Add(theta5 - theta2); joint3.JointValueList.Add(theta5);
                        joint4.JointValueList.Add(length);
                        link1.LinkAngVelocityList.Add(0); link2.LinkAngVelocityList.Add(w2);
                        link3.LinkAngVelocityList.Add(w3); link4.LinkAngVelocityList.Add(0);
                        joint2.JointVelocityList.Add(w3 - w2); joint3.JointVelocityList.Add(w3);
                        joint4.JointVelocityList.Add(w4);
                        link1.LinkAngAccelerationList.Add(0); link2.LinkAngAccelerationList.Add(alpha2);
                        link3.LinkAngAccelerationList.Add(alpha3); link4.LinkAngAccelerationList.Add(0);
                        joint2.JointAccelerationList.Add(alpha3 - alpha2); joint3.JointAccelerationList.Add(alpha3);
                        joint4.JointAccelerationList.Add(alpha4);
                        // Linear Trajectories
                        MAVector shape1LinPos = new MAVector(length2 + length3 - length, 0);
                        MAVector shape2LinPos = new MAVector(-length, 0);
                        MAVector shape3LinPos = new MAVector(-length3 * Math.Cos(theta3), -length3 * Math.Sin(theta3));
                        MAVector shape4LinPos = new MAVector(0, 0);

                        link1.LinkLinearPosList.Add(shape1LinPos);
                        link2.LinkLinearPosList.Add(shape2LinPos);
                        link3.LinkLinearPosList.Add(shape3LinPos);
                        link4.LinkLinearPosList.Add(shape4LinPos);

                        // The frame and crank pivot move opposite to the slider travel, hence −w4
                        // and, below, −alpha4.
                        MAVector shape1LinVel = new MAVector(-w4, 0);
                        MAVector shape2LinVel = new MAVector(-w4, 0);
                        // Velocity of the point (−l3·cosθ3, −l3·sinθ3), differentiated with w3.
                        MAVector shape3LinVel = new MAVector(length3 * w3 * Math.Sin(theta3), -length3 * w3 * Math.Cos(theta3));
                        MAVector shape4LinVel = new MAVector(0, 0);

                        link1.LinkLinearVelocityList.Add(shape1LinVel);
                        link2.LinkLinearVelocityList.Add(shape2LinVel);
                        link3.LinkLinearVelocityList.Add(shape3LinVel);
                        link4.LinkLinearVelocityList.Add(shape4LinVel);

                        MAVector shape1LinAcc = new MAVector(-alpha4, 0);
                        MAVector shape2LinAcc = new MAVector(-alpha4, 0);
                        MAVector shape3LinAcc = new MAVector(length3 * alpha3 * Math.Sin(theta3) + length3 * w3 * w3 * Math.Cos(theta3),
                                                              -length3 * alpha3 * Math.Cos(theta3) + length3 * w3 * w3 * Math.Sin(theta3));
                        MAVector shape4LinAcc = new MAVector(0, 0);

                        link1.LinkLinearAcclList.Add(shape1LinAcc);
                        link2.LinkLinearAcclList.Add(shape2LinAcc);
                        link3.LinkLinearAcclList.Add(shape3LinAcc);
                        link4.LinkLinearAcclList.Add(shape4LinAcc);
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds one transform per part per sample and, for the First and Third inversions, one
        /// coupler trace point per sample. Planar (x, y) is drawn at (−y·1000, x·1000), a 90° turn
        /// that puts the slide along Y to match the shapes drawn along local Y.
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            // Both global lists are replaced on every call, so trace points from earlier runs are
            // discarded. This method fills only TracePointList.
            MAGlobalClass.TracePointList = new List<MAPoints>();
            MAGlobalClass.TracePointList1 = new List<MAPoints>();

            // The frame stays at the origin for the First to Third inversions.
            Matrix4d trf10 = Matrix4d.Identity;

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // Joint 1 stores degrees, but joint 2 already stores radians. theta12 is therefore
                // the rod's absolute angle, e.g. θ3 in the First inversion.
                double theta11 = joint1.JointValueList[i] * pi / 180;
                double theta12 = joint2.JointValueList[i] + theta11;

                switch (inversion)
                {
                    case Inversion.First:
                        // The same coupler angle as in PopulateOtherJointsTrajectory, with the
                        // same ±1 limit.
                        double theta31 = Math.Acos((-length6 * length6 + length3 * length3
                            + length5 * length5)
                            / (2 * length5 * length3));
                        // Each part gets its own Z depth (10, 20 and −25 here), so parts are
                        // stacked at different depths rather than overlapping.
                        Vector3d sysV11 = new Vector3d(0, 0, 10);
                        Vector3d sysV12 = new Vector3d(-length2 * 1000 * Math.Sin(theta11),
                       length2 * 1000 * Math.Cos(theta11), 10+10);
                        // The block sits at −offset in display X and at the slider travel in
                        // display Y.
                        Vector3d sysV13 = new Vector3d(-offset*1000, length2 * 1000 * Math.Cos(theta11) + length3 * 1000 * Math.Cos(theta12), -10-15);

                        // OpenTK multiplies row vectors, so Rotation × Translation rotates about
                        // the part's origin first and then moves it.
                        Matrix4d trf11 = Matrix4d.CreateRotationZ(theta11) * Matrix4d.CreateTranslation(sysV11);
                        Matrix4d trf12 = Matrix4d.CreateRotationZ(theta12) * Matrix4d.CreateTranslation(sysV12);
                        Matrix4d trf13 = Matrix4d.CreateTranslation(sysV13);
                        // The coupler shares the rod's transform, because its shape is built in
                        // the rod's frame.
                        Matrix4d trf14 = Matrix4d.CreateRotationZ(theta12) * Matrix4d.CreateTranslation(sysV12);
                        
                        link1.SimDataTransF.Add(trf10);
                        link2.SimDataTransF.Add(trf11);
                        link3.SimDataTransF.Add(trf12);
                        link4.SimDataTransF.Add(trf13);
                        couplerlink.SimDataTransF.Add(trf14);

                        // The coupler point from PopulateOtherJointsTrajectory mapped to display
                        // coordinates: the crank pin plus length5 at θ31 + θ12, at Z 25.
                        double sysV51 = -Length5 * 1000 * Math.Sin(theta31 + theta12) - length2 * 1000 * Math.Sin(theta11);
                        double sysV52 = Length5 * 1000 * Math.Cos(theta31 + theta12) + length2 * 1000 * Math.Cos(theta11);
                        double sysV53 = 10 + 15;
                        MAPoints trace = new MAPoints(sysV51, sysV52, sysV53);
                        MAGlobalClass.TracePointList.Add(trace);
                        break;

                    case Inversion.Second:
                        Vector3d sysP21 = new Vector3d(0, 0, 10);
                        // The rod's pivot at planar (length1, 0) becomes (0, length1·1000). It
                        // turns by theta12, which here equals θ4.
                        Vector3d sysP22 = new Vector3d(0, length1 * 1000, -10);
                        Vector3d sysP23 = new Vector3d(-length2 * 1000 * Math.Sin(theta11),
                        length2 * 1000 * Math.Cos(theta11), -10-25);

                        Matrix4d trf31 = Matrix4d.CreateRotationZ(theta11) * Matrix4d.CreateTranslation(sysP21);
                        Matrix4d trf32 = Matrix4d.CreateRotationZ(theta12) * Matrix4d.CreateTranslation(sysP22);
                        Matrix4d trf33 = Matrix4d.CreateRotationZ(theta12) * Matrix4d.CreateTranslation(sysP23);

                        // The Second and Fourth inversions add no coupler transform and no trace
                        // point.
                        link1.SimDataTransF.Add(trf10);
                        link2.SimDataTransF.Add(trf31);
                        link3.SimDataTransF.Add(trf32);
                        link4.SimDataTransF.Add(trf33);
                        break;

                    case Inversion.Third:
                        double theta41 = Math.Acos((-length6 * length6 + length3 * length3
                            + length5 * length5)
                            / (2 * length5 * length3));
                        // Recomputed directly rather than taken from joint 2. Adding π turns the
                        // pivot-to-pin direction into the pin-to-pivot direction.
                        theta12 = Math.Atan2(length2 * Math.Sin(theta11),
                            length2 * Math.Cos(theta11) - length1);
                        theta12 = theta12 + Math.PI;
                        Vector3d sy41 = new Vector3d(0, 0, -10);
                        Vector3d sy42 = new Vector3d(-length2 * 1000 * Math.Sin(theta11),
                       length2 * 1000 * Math.Cos(theta11), -20);
                        // The slider block stays at the frame pivot, turning with the rod.
                        Vector3d sy43 = new Vector3d(0, length1*1000, -10-35);

                        Matrix4d trf41 = Matrix4d.CreateRotationZ(theta11) * Matrix4d.CreateTranslation(sy41);
                        Matrix4d trf42 = Matrix4d.CreateRotationZ(theta12) * Matrix4d.CreateTranslation(sy42);
                        Matrix4d trf43 = Matrix4d.CreateRotationZ(theta12) * Matrix4d.CreateTranslation(sy43);
                        Matrix4d trf44 = Matrix4d.CreateRotationZ(theta12) * Matrix4d.CreateTranslation(sy42);


                        link1.SimDataTransF.Add(trf10);
                        link2.SimDataTransF.Add(trf41);
                        link3.SimDataTransF.Add(trf42);
                        link4.SimDataTransF.Add(trf43);
                        couplerlink.SimDataTransF.Add(trf44);


                        // Uses θ41 − θ12, where the First inversion adds the angles, because the
                        // rod's direction is reversed here.
                        double sy61 = -Length5 * 1000 * Math.Sin(theta41 - theta12) - length2 * 1000 * Math.Sin(theta11);
                        double sy62 = Length5 * 1000 * Math.Cos(theta41 - theta12) + length2 * 1000 * Math.Cos(theta11);
                        double sy63 = 10 + 15;
                        MAPoints trace1 = new MAPoints(sy61, sy62, sy63);
                        MAGlobalClass.TracePointList.Add(trace1);
                        break;

                    case Inversion.Fourth:
                        // Recomputes the rod angle with the zero-offset closure, matching
                        // PopulateOtherJointsTrajectory.
                        theta12 = Math.Asin(-length2 * Math.Sin(theta11) / length3);
                        // The frame and crank pivot are placed at minus the pivot-to-slider
                        // distance along display Y, which matches the planar (−length, 0).
                        Vector3d sysP51 = new Vector3d(0, -length2 * 1000 * Math.Cos(theta11) - length3 * 1000 * Math.Cos(theta12), 10 + 15);
                        Vector3d sysP52 = new Vector3d(0, -length2 * 1000 * Math.Cos(theta11) - length3 * 1000 * Math.Cos(theta12), 10 + 25);
                        Vector3d sysP53 = new Vector3d(0, 0, 10 + 35);
                        Vector3d sysP54 = new Vector3d(0, 0, 0);

                        Matrix4d trf51 = Matrix4d.CreateTranslation(sysP51);
                        Matrix4d trf52 = Matrix4d.CreateRotationZ(theta11) * Matrix4d.CreateTranslation(sysP52);
                        // The rod is drawn from the slider pin at the origin, turned by θ12 − π so
                        // that it points back toward the crank.
                        Matrix4d trf53 = Matrix4d.CreateRotationZ(theta12 - Math.PI) * Matrix4d.CreateTranslation(sysP53);
                        // The slider block is the fixed part in this inversion.
                        Matrix4d trf54 = Matrix4d.Identity;

                        link1.SimDataTransF.Add(trf51);
                        link2.SimDataTransF.Add(trf52);
                        link3.SimDataTransF.Add(trf53);
                        link4.SimDataTransF.Add(trf54);
                        break;


                }

            }
        }

        /// <summary>
        /// Overrides the base step with an empty body, so this mechanism records nothing here.
        /// </summary>
        protected override void PopulateIDynData()
        {
        }
    }
}
