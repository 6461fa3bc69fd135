namespace MAModel
{
    using System;
    using System.Collections.Generic;    
    using System.Drawing;
    using ValreNex;
    using OpenTK;

    /// <summary>
    /// Defines a MAAssembly using three bars
    /// </summary>
    public class GenevaMechanism : MAAssembly
    {
        #region fields

        /// <summary>
        /// These geometry values are multiplied by 1000 wherever a shape or placement uses them.
        /// </summary>
        protected double radius1;
        protected double radius2;
        protected double dist;
        protected double phi;

        // The number of extrenal flanges
        protected int segments;

        // The number of rotations
        protected int rotations;

        MAPart link1;
        MAPart link2;
        MAPart link3;
        MAPart link6;

        MAJoint joint1;
        MAJoint joint2;
        MAJoint joint3;

        #endregion fields

        #region properties

        /// <summary>
        /// Gets and sets the radius of the shortest vertical
        /// </summary>
        public double Radius
        {
            // Radius maps to radius2. Changing it rescales dist and radius1 the next time
            // PopulateLinksShape runs.
            get { return this.radius2; }
            set { this.radius2 = value; }
        }

        /// <summary>
        /// Gets and sets the number of equal segments
        /// </summary>
        public int Segments
        {
            get { return segments; }
            set { segments = value; }
        }

        /// <summary>
        /// Gets and sets the number of rotations
        /// </summary>
        public int Rotations
        {
            get { return rotations; }
            set { rotations = value; }
        }

        #endregion properties

        #region constructor

        /// <summary>
        /// Constructor method
        /// </summary>
        public GenevaMechanism()
        {
            name = "Geneva MEchanism";
            radius2 = 0.1;
            segments = 6;
            rotations = 1;

            PopulateLinksAndJoints();

            // The trajectory and sim-data methods read inputJoint, so it is set before
            // UpdateMechanism.
            inputJoint = joint1;

            // Update mechanism
            this.UpdateMechanism();

        }// end constructor

        #endregion constructor

        #region write methods

        /// <summary>
        /// Populates the list of parts and the list of joints
        /// </summary>
        private void PopulateLinksAndJoints()
        {
            // Define the parts (links) list
            partsList = new List<MAPart>();
            // These names are the keys PopulateEachLinkShape switches on.
            link1 = new MAPart();
            link1.Name = "Link 1";
            link2 = new MAPart();
            link2.Name = "Link 2";
            link3 = new MAPart();
            link3.Name = "Link 3";

            partsList.Add(link1);
            partsList.Add(link2);
            partsList.Add(link3);

            // Define the joints list
            jointsList = new List<MAJoint>();

            // Define a revolute joint
            joint1 = new MARevoluteJoint();
            joint1.ComponentA = link1;
            joint1.ComponentB = link2;
            joint1.Name = "Joint 1";

            // Define a prismatic joint
            joint2 = new MAPrismaticJoint();
            joint2.ComponentA = link2;
            joint2.ComponentB = link3;
            joint2.Name = "Joint 2";

            // Define a revolute joint
            joint3 = new MARevoluteJoint();
            joint3.ComponentA = link3;
            joint3.ComponentB = link1;
            joint3.Name = "Joint 3";

            jointsList.Add(joint1);
            jointsList.Add(joint2);
            jointsList.Add(joint3);

        }// end method PopulateLinksAndJoints

        #endregion write methods

        #region methods

        /// <summary>
        /// When the system's parameters changed we update it.
        /// </summary>
        public override void UpdateMechanism()
        {
            // Populate each part with its corresponding shape
            PopulateLinksShape();

            // With the given geometry calculate the list of each joint.
            DetermineInputJointRange();

            // With the list of input joints and the given geometry calculate the simdata each link.
            ComputeSimData();

        }// end UpdateMechanism

        /// <summary>
        /// Populate each part with its corresponding shape.
        /// </summary>
        public override void PopulateLinksShape()
        {
            // Set colors for graphic visualization of the links
            link1.Color = Color.DarkOrange;
            link2.Color = Color.Blue;
            link3.Color = Color.Green;

            // Set general data
            phi = 2 * System.Math.PI / segments;
            // Here radius1 and radius2 are the legs and dist the hypotenuse of a right triangle.
            // For 6 segments, phi = 60°, dist = 0.1/cos 30° ≈ 0.1155 and radius1 = 0.1*tan 30° ≈
            // 0.0577. segments must be at least 3: at 2, cos(phi/2) is 0, and at 1, dist turns
            // negative.
            dist = radius2 / System.Math.Cos(phi / 2);
            radius1 = radius2 * System.Math.Tan(phi / 2);

            PopulateEachLinkShape(link1, dist * 1000);
            PopulateEachLinkShape(link2, radius1 * 1000);
            PopulateEachLinkShape(link3, radius2 * 1000);

            Populate3DModel();

        }// end PopulateLinksShape

        /// <summary>
        /// Populate a part with its corresponding shape.
        /// </summary>
        /// <param name="_link">MAPart: the part to populate</param>
        /// <param name="_length">double: the length of the part</param>
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            _link.ShapesList = new List<MAShape>();

            MACoordSys coordSys1;
            MACoordSys coordSys2;

            Matrix4d transfCoordSys2;

            switch (_link.Name)
            {
                case "Link 1":

                    MALinkShape mechanismFrame = new MALinkShape(_length);
                    MAPinShape pinShape3 = new MAPinShape(10, 5);
                    
                    MAPinShape pinShape2 = new MAPinShape(10, 5);

                    mechanismFrame.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(mechanismFrame);

                    pinShape3.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(pinShape3);

                    pinShape2.Transf = Matrix4d.CreateTranslation(0, _length, 0);

                    _link.ShapesList.Add(pinShape2);

                    break;

                case "Link 2":

                    // The flange extends 10 shape units (0.01 before scaling) beyond the pin
                    // circle.
                    MACylinder flange = new MACylinder((radius1+0.01) * 1000, 10);
                    MACylinder socket = new MACylinder(10 * System.Math.Sin(phi/2), 25);

                    flange.Transf = Matrix4d.CreateTranslation(0, 0, -5);
                    _link.ShapesList.Add(flange);

                    MAPinShape pinShape = new MAPinShape(20, 5);

                    pinShape.Transf = Matrix4d.CreateTranslation(0, 0, 15);
                    _link.ShapesList.Add(pinShape);

                    socket.Transf = Matrix4d.CreateTranslation(0, radius1 * 1000, 0);

                    _link.ShapesList.Add(socket);

                    break;

                case "Link 3":

                    // This equals dist.
                    double flat_bar = radius2 / System.Math.Cos(phi / 2);

                    // The core radius leaves the pin circle plus the same 0.01 margin clear. For
                    // the defaults this is (0.1155 - 0.0577 - 0.01)*1000 ≈ 47.7.
                    MACylinder flat_cylinder = new MACylinder((flat_bar - radius1 - 0.01) * 1000, 25);
                    MAGenevaLink sphere1;

                    flat_cylinder.Transf = Matrix4d.CreateTranslation(0, 0, -15);
                    _link.ShapesList.Add(flat_cylinder);

                    // One slotted segment is placed per index step, each turned a further phi.
                    for (int i = 0; i < segments; i++)
                    {
                        sphere1 = new MAGenevaLink(radius2 * 1000, segments);
                        sphere1.Transf = Matrix4d.CreateRotationZ(0) * Matrix4d.CreateTranslation(-flat_bar * System.Math.Cos((System.Math.PI - phi) / 2) * 1000, -flat_bar * System.Math.Sin((System.Math.PI - phi) / 2) * 1000, 0);
                        sphere1.Transf *= Matrix4d.CreateRotationZ(System.Math.PI - i * phi) * Matrix4d.CreateTranslation(10 * System.Math.Sin(phi / 2 + i * phi), 10 * System.Math.Cos(phi / 2 + i * phi), 0);
                        _link.ShapesList.Add(sphere1);
                    }
                    MAPinShape pinShape1 = new MAPinShape(30, 5);
                    pinShape1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(pinShape1);



                    break;

            }

            // Link reference frames are used to draw the sim data ( less complex ).
            _link.CoordSysList = new List<MACoordSys>();

            coordSys1 = new MACoordSys();
            coordSys1.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(coordSys1);

            coordSys2 = new MACoordSys();
            transfCoordSys2 = Matrix4d.CreateTranslation(_length, 0, 0);
            coordSys2.Transf = transfCoordSys2;
            _link.CoordSysList.Add(coordSys2);

        }// end method PopulateEachLinkShape

        /// <summary>
        /// With the kinematic sim data beeing calculated we now know the 
        /// minimum and maximum values the input joint can have
        /// Here it is the rotation of the input joint over the given number of rotations.
        /// </summary>
        public override void DetermineInputJointRange()
        {
            inputJoint = joint1;
            inputJoint.JointValueMin = 0;
            // The range is given in degrees; rotations = 0 gives min = max = 0.
            inputJoint.JointValueMax = this.rotations * 360;

        }// end DetermineInputJointRange

        /// <summary>
        /// With the given parameters we compute the parameters of the other joints.
        /// </summary>
        protected override void PopulateOtherJointsTrajectory()
        {
            // theta_3_ keeps the last engaged wheel angle so the wheel can hold still during the
            // dwell.
            double theta_3_ = 0;
            // counter is incremented at each dwell entry and again when atan2 wraps inside the
            // engagement window. Each increment subtracts phi/2 from theta_3.
            int counter = 0;
            int state = 0;
            int state_out = 0;

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                double theta_2 = inputJoint.JointValueList[i];

                double L_1;
                double theta_3;

                double omega = joint1.JointVelocityList[i] * System.Math.PI / 180;
                double V_comp;
                double L_1_dot;

                double alpha = joint1.JointAccelerationList[i] * System.Math.PI / 180;
                double A_comp;
                double L_1_dot_dot;

                // theta_2 is converted from degrees to radians; theta_3 below is in radians as
                // well.
                theta_2 = theta_2 * System.Math.PI / 180;

                // This is the engagement window, of width pi - phi around theta_2 = 0; for 6
                // segments the pin is engaged from 0 to 60° and from 300 to 360°. C# % keeps the
                // dividend's sign, so this test assumes theta_2 >= 0, as the 0-based range gives.
                if (((theta_2) % (2 * System.Math.PI)) <= System.Math.PI / 2 - phi / 2 || ((theta_2) % (2 * System.Math.PI)) >= ((3.0 / 2) * System.Math.PI + phi / 2))
                {
                    state_out = 0;
                    // This is the angle of the vector from the wheel centre at (dist, 0) to the
                    // pin. Because radius1 < dist, its x part is always negative, so theta_3 stays
                    // near ±pi and changes sign only when the pin crosses the x axis.
                    theta_3 = System.Math.Atan2(radius1 * System.Math.Sin(theta_2), radius1 * System.Math.Cos(theta_2) - dist);
                    double theta_3_true = theta_3;

                    if (theta_3 >= 0)
                    {
                        if (state == 1)
                        {
                            counter++;
                            state = 0;
                        }
                        // This reduces to theta_3 - counter*phi/2.
                        theta_3 = System.Math.PI - (counter * phi / 2) - (System.Math.PI - theta_3);
                    }
                    else if (theta_3 < 0)
                    {
                        state = 1;
                        theta_3 = -theta_3;
                        // The extra -phi/2 matches the phi/2 removed by the increment at the wrap,
                        // so theta_3 has no jump when the sign flips.
                        theta_3 = System.Math.PI - (counter * phi / 2) - (theta_3 - (System.Math.PI - phi / 2));

                    }

                    theta_3_ = theta_3;

                    L_1 = (radius1 * System.Math.Cos(theta_2) - dist) / System.Math.Cos(theta_3_true);

                    L_1_dot = radius1 * omega * System.Math.Cos(theta_3_true - theta_2) / L_1;
                    V_comp = radius1 * omega * System.Math.Sin(theta_3_true - theta_2);

                    L_1_dot_dot = (radius1 * alpha * System.Math.Cos(theta_3_true - theta_2) + radius1 * omega * omega * System.Math.Sin(theta_3_true - theta_2) - 2 * V_comp * L_1_dot) / (L_1);
                    A_comp = radius1 * alpha * System.Math.Sin(theta_3_true - theta_2) - radius1 * omega * omega * System.Math.Cos(theta_3_true - theta_2) + L_1 * L_1_dot * L_1_dot;

                }
                else
                {
                    // state_out makes the dwell count only once per pass out of the window.
                    if (state_out == 0)
                    {
                        counter++;
                        state_out = 1;
                    }
                    // The wheel is locked during the dwell: nothing slides and the angle holds its
                    // last value.
                    L_1 = 0;
                    theta_3 = theta_3_;

                    L_1_dot = 0;
                    V_comp = 0;
                    L_1_dot_dot = 0;
                    A_comp = 0;
                }

                joint2.JointValueList.Add(L_1);
                joint3.JointValueList.Add(theta_3);

                joint2.JointVelocityList.Add(V_comp);
                joint3.JointVelocityList.Add(L_1_dot);

                joint2.JointAccelerationList.Add(A_comp);
                joint3.JointAccelerationList.Add(L_1_dot_dot);

            }// end for i

        }// end PopulateOtherJointsTrajectory

        /// <summary>
        /// With the given geometry and the list of paramenters of each joint we calculate the simdata of each link (part).
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            // The frame link stays at identity at every step.
            Matrix4d local_transf1 = Matrix4d.Identity;
            Matrix4d local_transf2;
            Matrix4d local_transf3;

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                double theta_2 = joint1.JointValueList[i] * System.Math.PI / 180;
                // joint3 values are stored in radians, so no conversion is needed.
                double theta_3 = joint3.JointValueList[i];

                Vector3d local_translate1 = new Vector3d(0, 0, 10);
                // The wheel centre is placed at dist*1000 along y; the z offsets put each part in
                // its own layer.
                Vector3d local_translate2 = new Vector3d(0, (dist) * 1000, 20);
                Vector3d local_translate3 = new Vector3d(0, 0, 0);

                local_transf2 = Matrix4d.CreateRotationZ(theta_2) * Matrix4d.CreateTranslation(local_translate1);
                local_transf3 = Matrix4d.CreateRotationZ(theta_3) * Matrix4d.CreateTranslation(local_translate2);

                link1.SimDataTransF.Add(local_transf1);
                link2.SimDataTransF.Add(local_transf2);
                link3.SimDataTransF.Add(local_transf3);
            }

        }// end PopulatePartsSimData

        #endregion methods

    }//end class

}// end namespace
