/*
 * Builds a four-gear train as one input assembly. Four parts each carry a helical gear and a pin,
 * and four revolute joints join them in a closed ring. UpdateMechanism rebuilds every shape,
 * resets the input joint to 0–360 degrees and calls ComputeSimData. The two trajectory overrides
 * read joint1's sampled degree values, so those values must exist before they run. They convert
 * them to radians and use the teeth counts to fill the other joints' lists and each link's
 * transform list. The chain is laid out in one of two ways, picked by variantType: classic (1) or
 * smart (2).
 */
namespace MAModel
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using MAModel;
    using ValreNex;
    using OpenTK;

    /// <summary>
    /// Defines a MAAssembly driven by gears
    /// </summary>
    public class GearMechanism : MAAssembly
    {
        #region fields

        protected const double pi = System.Math.PI;
        /// <summary>
        /// Passed as the fourth argument to every MAHelicalGear; each pin is raised by half this
        /// value (100).
        /// </summary>
        protected const double thickness = 200.0;
        /// <summary>
        /// The same value is passed to all four gears.
        /// </summary>
        protected const double pressure_angle = 20.0;

        // The number of teeth of each gear, starting at the counts both variants use
        protected int teeth1 = 10;
        protected int teeth2 = 20;
        protected int teeth3 = 15;
        /// <summary>
        /// With these defaults the classic train drives joint 4 at 10/8 = 1.25 times the input
        /// angle.
        /// </summary>
        protected int teeth4 = 8;

        /// <summary>
        /// Shapes are chosen by each part's Name string in PopulateEachLinkShape, so these names
        /// must stay "Link 1" to "Link 4".
        /// </summary>
        protected MAPart link1;
        protected MAPart link2;
        protected MAPart link3;
        protected MAPart link4;

        /// <summary>
        /// Joint 1 is the input; joints 2 to 4 only receive values derived from it.
        /// </summary>
        protected MAJoint joint1;
        protected MAJoint joint2;
        protected MAJoint joint3;
        protected MAJoint joint4;

        #endregion fields

        #region properties

        /// <summary>
        /// Gets and sets the number of teeth of the first gear
        /// </summary>
        public int Teeth1
        {
            get { return teeth1; }
            // Setting a count does not rebuild anything; call UpdateMechanism afterwards. The
            // divisions by teeth counts are floating-point, so a zero count gives infinities or
            // NaN rather than an exception.
            set { teeth1 = value; }
        }

        /// <summary>
        /// Gets and sets the number of teeth of the second gear
        /// </summary>
        public int Teeth2
        {
            get { return teeth2; }
            set { teeth2 = value; }
        }

        /// <summary>
        /// Gets and sets the number of teeth of the third gear
        /// </summary>
        public int Teeth3
        {
            get { return teeth3; }
            set { teeth3 = value; }
        }

        /// <summary>
        /// Gets and sets the number of teeth of the fourth gear
        /// </summary>
        public int Teeth4
        {
            get { return teeth4; }
            set { teeth4 = value; }
        }

        /// <summary>
        /// Gets and sets the helix angle
        /// </summary>
        public double HelixAngle
        {
            get { return helix_angle; }
            // Links 1 and 3 get +helix_angle and links 2 and 4 get -helix_angle, so meshing
            // neighbours have opposite hands.
            set { helix_angle = value; }
        }

        protected double helix_angle = 30.0;

        /// <summary>
        /// The type of the gear mechanism 1=c,2=s
        /// </summary>
        protected int variantType = 1;

        #endregion properties

        #region constructor

        /// <summary>
        /// Constructor method
        /// </summary>
        public GearMechanism()
        {
            name = "Gear Mechanism";
            // A single input joint drives the whole train.
            dof = 1;

            // Must come first: joint1 and the link fields are null until this runs, and
            // UpdateMechanism dereferences them.
            PopulateLinksAndJoints();
            inputJoint = joint1;
            UpdateMechanism();

        }// end constructor

        #endregion constructor

        #region write methods

        /// <summary>
        /// Populates the list of parts and the list of joints
        /// </summary>
        protected void PopulateLinksAndJoints()
        {
            // Define the lists
            partsList = new List<MAPart>();
            jointsList = new List<MAJoint>();

            // Fresh parts each call, so the lists never hold stale parts.
            link1 = new MAPart();
            link1.Name = "Link 1";
            link2 = new MAPart();
            link2.Name = "Link 2";
            link3 = new MAPart();
            link3.Name = "Link 3";
            link4 = new MAPart();
            link4.Name = "Link 4";

            partsList.Add(link1);
            partsList.Add(link2);
            partsList.Add(link3);
            partsList.Add(link4);

            // Define a revolute joint
            joint1 = new MARevoluteJoint();
            // Each joint pairs consecutive links; joint 4 closes the ring back to link 1.
            joint1.ComponentA = link1;
            joint1.ComponentB = link2;
            joint1.Name = "Joint 1";

            // Define a revolute joint
            joint2 = new MARevoluteJoint();
            joint2.ComponentA = link2;
            joint2.ComponentB = link3;
            joint2.Name = "Joint 2";

            // Define a revolute joint
            joint3 = new MARevoluteJoint();
            joint3.ComponentA = link3;
            joint3.ComponentB = link4;
            joint3.Name = "Joint 3";

            // Define a revolute joint
            joint4 = new MARevoluteJoint();
            joint4.ComponentA = link4;
            joint4.ComponentB = link1;
            joint4.Name = "Joint 4";

            jointsList.Add(joint1);
            jointsList.Add(joint2);
            jointsList.Add(joint3);
            jointsList.Add(joint4);

        }// end method PopulateLinksAndJoints

        #endregion write methods

        #region methods

        /// <summary>
        /// When the system's parameters changed it update it
        /// </summary>
        public override void UpdateMechanism()
        {
            // Order matters: shapes and the input range must be set before ComputeSimData produces
            // trajectories from them.
            PopulateLinksShape();

            DetermineInputJointRange();

            ComputeSimData();

        }// end UpdateMechanism

        /// <summary>
        /// Populate each part with its corresponding shape.
        /// </summary>
        public override void PopulateLinksShape()
        {
            // Set colors for graphic visualization of the links
            link1.Color = Color.Blue;
            link2.Color = Color.Red;
            link3.Color = Color.Green;
            link4.Color = Color.DarkOrange;

            // A length of 0 makes each link's second reference frame coincide with its first.
            PopulateEachLinkShape(link1, 0);
            PopulateEachLinkShape(link2, 0);
            PopulateEachLinkShape(link3, 0);
            PopulateEachLinkShape(link4, 0);

            Populate3DModel();

        }// end PopulateLinksShape

        /// <summary>
        /// Populate a part with its corresponding shape.
        /// </summary>
        /// <param name="_link">MAPart: the part to populate</param>
        /// <param name="_length">double: the offset of the second reference frame</param>
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            // The list is replaced rather than appended, so repeated updates do not pile up
            // shapes.
            _link.ShapesList = new List<MAShape>();
            double module;
            MACoordSys coordSys1;
            MACoordSys coordSys2;
            Matrix4d transfCoordSys2;

            // Depends only on teeth1, and every gear shares it. For 10 teeth: pi*7.5/(1100-125.66)
            // ≈ 0.02418.
            module = (pi * (teeth1 - 2.5) / (110 * teeth1 - 40 * pi));

            // A name outside these four cases gets no shapes, but it still gets the two reference
            // frames below.
            switch (_link.Name)
            {
                case "Link 1":
                    MAHelicalGear gear1 = new MAHelicalGear(module, teeth1, pressure_angle, thickness, helix_angle);
                    // The pin's second argument scales with the tooth count, e.g. 15 for 10 teeth.
                    MAPinShape pin1 = new MAPinShape(220, 1.5 * teeth1);

                    // pi/teeth1 is half of one tooth pitch: 18° for 10 teeth. It is added to a
                    // quarter turn, while gear 2 is turned the opposite quarter turn.
                    gear1.Transf = Matrix4d.CreateRotationZ(pi / 2 + pi / teeth1);
                    _link.ShapesList.Add(gear1);

                    // 100 along z is half the gear thickness of 200.
                    pin1.Transf = Matrix4d.CreateTranslation(0, 0, 100);
                    _link.ShapesList.Add(pin1);
                    break;

                case "Link 2":
                    MAHelicalGear gear2 = new MAHelicalGear(module, teeth2, pressure_angle, thickness, -helix_angle);
                    MAPinShape pin2 = new MAPinShape(220, 1.5 * teeth2);

                    gear2.Transf = Matrix4d.CreateRotationZ(-pi / 2);
                    _link.ShapesList.Add(gear2);

                    pin2.Transf = Matrix4d.CreateTranslation(0, 0, 100);
                    _link.ShapesList.Add(pin2);
                    break;

                case "Link 3":
                    MAHelicalGear gear3 = new MAHelicalGear(module, teeth3, pressure_angle, thickness, helix_angle); ;
                    MAPinShape pin3 = new MAPinShape(220, 1.5 * teeth3);

                    // The parity of teeth2 decides whether gear 3 gets a half-pitch offset. With
                    // the default 20 teeth (even) it is turned by pi/15 = 12°.
                    if (teeth2 % 2 != 0)
                    {
                        gear3.Transf = Matrix4d.CreateRotationZ(-pi / 2);
                    }
                    else
                    {
                        gear3.Transf = Matrix4d.CreateRotationZ(-pi / 2 + pi / teeth3);
                    }
                    _link.ShapesList.Add(gear3);

                    pin3.Transf = Matrix4d.CreateTranslation(0, 0, 100);
                    _link.ShapesList.Add(pin3);
                    break;

                case "Link 4":
                    MAHelicalGear gear4 = new MAHelicalGear(module, teeth4, pressure_angle, thickness, -helix_angle); ;
                    MAPinShape pin4 = new MAPinShape(220, 1.5 * teeth4);

                    // The half-pitch offset for gear 4 is skipped only when teeth2 and teeth3 have
                    // the same parity. The defaults 20 and 15 differ, so it is turned by pi/8 =
                    // 22.5°.
                    if ((teeth2 % 2 == 0 && teeth3 % 2 == 0) || (teeth2 % 2 != 0 && teeth3 % 2 != 0))
                    {
                        gear4.Transf = Matrix4d.CreateRotationZ(-pi / 2);
                    }
                    else
                    {
                        gear4.Transf = Matrix4d.CreateRotationZ(-pi / 2 + pi / teeth4);
                    }
                    _link.ShapesList.Add(gear4);

                    pin4.Transf = Matrix4d.CreateTranslation(0, 0, 100);
                    _link.ShapesList.Add(pin4);
                    break;
            }

            // Link reference frames are used to draw the sim data ( less complex ).
            _link.CoordSysList = new List<MACoordSys>();

            coordSys1 = new MACoordSys();
            coordSys1.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(coordSys1);

            coordSys2 = new MACoordSys();
            // Offsets the second frame along x by _length, which is always 0 in this class.
            transfCoordSys2 = Matrix4d.CreateTranslation(_length, 0, 0);
            coordSys2.Transf = transfCoordSys2;
            _link.CoordSysList.Add(coordSys2);

        }// end method PopulateEachLinkShape

        /// <summary>
        /// With the kinematic sim data beeing calculated we now know the 
        /// minimum and maximum values the input joint can have
        /// Here it is the rotation of the input joint
        /// </summary>
        public override void DetermineInputJointRange()
        {
            // Re-pins the input to joint1 on every update; values are in degrees, one full turn.
            inputJoint = joint1;
            inputJoint.JointValueMin = 0;
            inputJoint.JointValueMax = 360;

        }// end DetermineInputJointRange

        /// <summary>
        /// With the given parameters we compute the parameters of the other joints.
        /// </summary>
        protected override void PopulateOtherJointsTrajectory()
        {
            // Appends to the output lists of joints 2 to 4 without clearing them, one entry per
            // input sample.
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // Input lists are stored in degrees; the results written below are in radians.
                double inputJointValue = inputJoint.JointValueList[i] * pi / 180;
                double inputJointVelocity = inputJoint.JointVelocityList[i] * pi / 180;
                double inputJointAcceleration = inputJoint.JointAccelerationList[i] * pi / 180;

                double jointValue_2;
                double jointValue_3;
                double jointValue_4;

                double jointVelocity_2;
                double jointVelocity_3;
                double jointVelocity_4;

                double jointAcceleration_2;
                double jointAcceleration_3;
                double jointAcceleration_4;

                switch (variantType)
                {
                        // Classic
                    case 1:
                        // Each stage multiplies by the next tooth ratio, so joint 4 ends at
                        // input*teeth1/teeth4. For a 90° input (1.5708 rad): 0.7854, 1.0472,
                        // 1.9635. No signs are applied here.
                        jointValue_2 = inputJointValue * teeth1 / teeth2;
                        jointValue_3 = jointValue_2 * teeth2 / teeth3;
                        jointValue_4 = jointValue_3 * teeth3 / teeth4;

                        // Velocity and acceleration scale by the same ratios because the relation
                        // is linear.
                        jointVelocity_2 = inputJointVelocity * teeth1 / teeth2;
                        jointVelocity_3 = jointVelocity_2 * teeth2 / teeth3;
                        jointVelocity_4 = jointVelocity_3 * teeth3 / teeth4;

                        jointAcceleration_2 = inputJointAcceleration * teeth1 / teeth2;
                        jointAcceleration_3 = jointAcceleration_2 * teeth2 / teeth3;
                        jointAcceleration_4 = jointAcceleration_3 * teeth3 / teeth4;

                        break;

                        // Smart
                    case 2:
                    // Any variantType other than 1 also lands here. Gears 2 and 3 share a
                    // rotation, so a 90° input gives j2 = j3 = 0.7854 and j4 = 0.7854*15/8 ≈
                    // 1.4726.
                    default:
                        jointValue_2 = inputJointValue * teeth1 / teeth2;
                        jointValue_3 = jointValue_2;
                        jointValue_4 = jointValue_3 * teeth3 / teeth4;

                        jointVelocity_2 = inputJointVelocity * teeth1 / teeth2;
                        jointVelocity_3 = jointVelocity_2;
                        jointVelocity_4 = jointVelocity_3 * teeth3 / teeth4;

                        jointAcceleration_2 = inputJointAcceleration * teeth1 / teeth2;
                        jointAcceleration_3 = jointAcceleration_2;
                        jointAcceleration_4 = jointAcceleration_3 * teeth3 / teeth4;

                        break;
                }


                // These values are in radians, while joint1's values stay in degrees.
                joint2.JointValueList.Add(jointValue_2);
                joint3.JointValueList.Add(jointValue_3);
                joint4.JointValueList.Add(jointValue_4);

                joint2.JointVelocityList.Add(jointVelocity_2);
                joint3.JointVelocityList.Add(jointVelocity_3);
                joint4.JointVelocityList.Add(jointVelocity_4);

                joint2.JointAccelerationList.Add(jointAcceleration_2);
                joint3.JointAccelerationList.Add(jointAcceleration_3);
                joint4.JointAccelerationList.Add(jointAcceleration_4);

            }// end for i

        }// end PopulateOtherJointsTrajectory

        /// <summary>
        /// With the list of parameters of each joint we calculate the simdata of each link (part).
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            Matrix4d local_transf1;
            Matrix4d local_transf2;
            Matrix4d local_transf3;
            Matrix4d local_transf4;
            double module;

            // One transform per link for each input sample, in the same index order as the joint
            // lists.
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                double jointValue_1 = joint1.JointValueList[i] * pi / 180;

                // No default branch: any variantType other than 1 or 2 adds no transforms, so the
                // link lists stay shorter than the joint lists.
                switch (variantType)
                {
                    //classic
                    case 1:
                        // The same module formula as in PopulateEachLinkShape, so shapes and
                        // placements agree.
                        module = (pi * (teeth1 - 2.5) / (110 * teeth1 - 40 * pi));
                        Vector3d local_translate1 = new Vector3d(0, 0, 0);
                        // Gear centres lie along y, spaced by sums of adjacent tooth counts over
                        // 2*module. Defaults: link 2 at 30/0.04837 ≈ 620.3, link 3 at 65/0.04837 ≈
                        // 1343.9, link 4 at 88/0.04837 ≈ 1819.4.
                        Vector3d local_translate2 = new Vector3d(0, (teeth1 + teeth2) / (2 * module), 0);
                        Vector3d local_translate3 = new Vector3d(0, (teeth1 + 2 * teeth2 + teeth3) / (2 * module), 0);
                        Vector3d local_translate4 = new Vector3d(0, (teeth1 + 2 * teeth2 + 2 * teeth3 + teeth4) / (2 * module), 0);

                        // OpenTK uses row vectors, so the rotation about the gear's own axis is
                        // applied before the translation to its centre.
                        local_transf1 = Matrix4d.CreateRotationZ(jointValue_1) * Matrix4d.CreateTranslation(local_translate1);
                        // Rotations are computed directly from joint 1 and alternate in sign:
                        // links 2 and 4 negative, link 3 positive, each with magnitude
                        // teeth1/teeth_n.
                        local_transf4 = Matrix4d.CreateRotationZ(-teeth1 * jointValue_1 / teeth4) * Matrix4d.CreateTranslation(local_translate4);
                        local_transf2 = Matrix4d.CreateRotationZ(-teeth1 * jointValue_1 / teeth2) * Matrix4d.CreateTranslation(local_translate2);
                        local_transf3 = Matrix4d.CreateRotationZ(teeth1 * jointValue_1 / teeth3) * Matrix4d.CreateTranslation(local_translate3);

                        link1.SimDataTransF.Add(local_transf1);
                        link2.SimDataTransF.Add(local_transf2);
                        link3.SimDataTransF.Add(local_transf3);
                        link4.SimDataTransF.Add(local_transf4);
                        break;

                    //smart
                    case 2:
                        module = (pi * (teeth1 - 2.5) / (110 * teeth1 - 40 * pi));
                        local_translate1 = new Vector3d(0, 0, 0);
                        local_translate2 = new Vector3d(0, (teeth1 + teeth2) / (2 * module), 0);
                        // Link 3 shares link 2's axis but is lifted 210 in z, just above the 200
                        // gear thickness, so the two gears stack.
                        local_translate3 = new Vector3d(0, (teeth1 + teeth2) / (2 * module), 210);
                        // Link 4 meshes with link 3 at the raised level; the default y is
                        // 53/0.04837 ≈ 1095.8.
                        local_translate4 = new Vector3d(0, (teeth1 + teeth2 + teeth3 + teeth4) / (2 * module), 210);

                        local_transf1 = Matrix4d.CreateRotationZ(jointValue_1) * Matrix4d.CreateTranslation(local_translate1);
                        // Compound ratio teeth1*teeth3/(teeth2*teeth4), positive: 150/160 = 0.9375
                        // of the input angle with defaults.
                        local_transf4 = Matrix4d.CreateRotationZ((teeth3 * teeth1) * jointValue_1 / teeth2 / teeth4) * Matrix4d.CreateTranslation(local_translate4);
                        local_transf2 = Matrix4d.CreateRotationZ(-teeth1 * jointValue_1 / teeth2) * Matrix4d.CreateTranslation(local_translate2);
                        // Link 3 turns exactly with link 2 because they sit on one axis.
                        local_transf3 = Matrix4d.CreateRotationZ(-teeth1 * jointValue_1 / teeth2) * Matrix4d.CreateTranslation(local_translate3);

                        link1.SimDataTransF.Add(local_transf1);
                        link2.SimDataTransF.Add(local_transf2);
                        link3.SimDataTransF.Add(local_transf3);
                        link4.SimDataTransF.Add(local_transf4);
                        break;
                }

                
            }

        }// end PopulatePartsSimData

        /// <summary>
        /// Populates the inverse dynamics data.
        /// </summary>
        protected override void PopulateIDynData()
        {
        }

        #endregion methods

    }//end class
}//end namespace
