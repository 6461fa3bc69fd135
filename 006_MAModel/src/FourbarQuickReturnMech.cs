/*
 * Models a six-link quick-return mechanism: a four-bar loop of ground link1, crank link2, coupler
 * link3 and rocker link4, with link4 driving link5 into a slider link6 that runs on the prismatic
 * joint7. The constructor sets default lengths in metres, builds parts and joints, and calls
 * UpdateMechanism, which draws the shapes, opens the input range to a full turn and runs
 * ComputeSimData twice. The override PopulateOtherJointsTrajectory takes each input angle with
 * joint1's rate and acceleration, appends angles, rates, accelerations and points for every link
 * and joint, and then narrows joint1's range to where the loop closes. PopulatePartsSimData turns
 * the stored angles into one transform per part and step. All per-step lists are filled in
 * parallel, so entry i of each belongs to input value i.
 */
using System;
using System.Collections.Generic;
using MAModel;
using OpenTK;
using System.Drawing;
using ValreNex;

namespace MAModel
{    
     /// <summary>
    /// This class defines a four bar mechanism and related behavior
    /// </summary>
    public class FourbarQuickReturnMech : MAAssembly
    {
        
        #region CLASS PROPERTIES
        
        /// <summary>
        /// Value of PI
        /// </summary>
        protected const double pi = Math.PI;

        /// <summary>
        /// Fixed link length
        /// </summary>
        protected double length1;

        /// <summary>
        /// Length of second link/input link
        /// </summary>
        protected double length2;

        /// <summary>
        /// Length of third link/coupler link
        /// </summary>
        protected double length3;

        /// <summary>
        /// Length of fourth link/output link
        /// </summary>
        protected double length4;

        /// <summary>
        /// Length of sixth link/connecting rod
        /// </summary>
        protected double length6;

        /// <summary>
        /// Length of fifth link/translating slider
        /// </summary>
        protected double length5;
        /// <summary>
        /// Parts
        /// </summary>
        private MAPart link1;
        /// <summary>
        /// Parts
        /// </summary>
        private MAPart link2;
        /// <summary>
        /// Parts
        /// </summary>
        private MAPart link3;
        /// <summary>
        /// Parts
        /// </summary>
        private MAPart link4;
        /// <summary>
        /// Parts
        /// </summary>
        private MAPart link5;
        /// <summary>
        /// Parts
        /// </summary>
        private MAPart link6;
        /// <summary>
        /// Joints
        /// </summary>
        private MAJoint joint1;
        /// <summary>
        /// Joints
        /// </summary>
        private MAJoint joint2;
        /// <summary>
        /// Joints
        /// </summary>
        private MAJoint joint3;
        /// <summary>
        /// Joints
        /// </summary>
        private MAJoint joint4;
        /// <summary>
        /// Joints
        /// </summary>
        private MAJoint joint5;
        /// <summary>
        /// Joints
        /// </summary>
        private MAJoint joint6;
        /// <summary>
        /// Joints
        /// </summary>
        private MAJoint joint7;

        /// <summary>
        /// Length of fixed link
        /// </summary>
        public double Length1
        {
            get { return length1; }
            // Setters only store the value; nothing is redrawn or resimulated until
            // UpdateMechanism is called again.
            set { length1 = value; }
        }

        /// <summary>
        /// Length of input link
        /// </summary>
        public double Length2
        {
            get { return length2; }
            set { length2 = value; }
        }

        /// <summary>
        /// Length of coupler link
        /// </summary>
        public double Length3
        {
            get { return length3; }
            set { length3 = value; }
        }

        /// <summary>
        /// Length of output link
        /// </summary>
        public double Length4
        {
            get { return length4; }
            set { length4 = value; }
        }

        /// <summary>
        /// Length of connecting rod
        /// </summary>
        public double Length5
        {
            get { return length5; }
            set { length5 = value; }
        }

        /// <summary>
        /// Length of slider link
        /// </summary>
        public double Length6
        {
            get { return length6; }
            set { length6 = value; }
        }

        /// <summary>
        /// Configuration of mechanism
        /// </summary>
        public int Config
        {
            // config is the sign applied to the square root when the rocker angle is solved, so 1
            // and -1 pick the two assembly branches; any other value scales the root.
            get { return config; }
            set { config = value; }
        }

        /// <summary>
        /// Configuration of mechanism; older or young; if length2=length3 or length4=length1, default configuration is "older"
        /// </summary>
        protected int config = -1;
        #endregion

        #region CONSTRUCTOR
        MACouplerCurve CouplerCurve = new MACouplerCurve();
        public List<Vector3> CouplerCoord = new List<Vector3>();
        /// <summary>
        /// dummy constructor
        /// </summary>
        public FourbarQuickReturnMech()
        {
            // Defaults in metres: ground 0.2, crank 0.07, coupler 0.15, rocker 0.18, and 0.26 and
            // 0.3 for the slider-side lengths; drawing multiplies them by 1000.
            name = "Four Bar Quick Return Mechanism";
            dof = 1;
            length1 = 0.2;
            length2 = 0.07;
            length3 = 0.15;
            length4 = 0.18;
            length5 = 0.26;
            length6 = 0.3;
            // Parts and joints must exist before UpdateMechanism, which colours, shapes and
            // simulates them.
            PopulateLinksAndJoints();
            UpdateMechanism();
        }
        #endregion

        #region GETTERS AND SETTERS
        /// <summary>
        /// Setup the four links as parts and the four rotatory joints
        /// </summary>
        private void PopulateLinksAndJoints()
        {
            // Both lists are replaced with new ones, so calling this again drops the earlier
            // parts, joints and whatever simulation data they held.
            this.partsList = new List<MAPart>();
            this.jointsList = new List<MAJoint>();

            //Add parts to list
            this.link1 = new MAPart();
            // These names are keys: PopulateEachLinkShape picks a shape by these exact strings, so
            // a renamed link ends up with no shapes.
            this.link1.Name = "Link 1";

            this.link2 = new MAPart();
            this.link2.Name = "Link 2";

            this.link3 = new MAPart();
            this.link3.Name = "Link 3";

            this.link4 = new MAPart();
            this.link4.Name = "Link 4";

            this.link5 = new MAPart();
            this.link5.Name = "Link 5";

            this.link6 = new MAPart();
            this.link6.Name = "Link 6";

            // Part order link1 to link6 matches the order in which PopulatePartsSimData appends
            // transforms.
            this.partsList.Add(this.link1);
            this.partsList.Add(this.link2);
            this.partsList.Add(this.link3);
            this.partsList.Add(this.link4);
            this.partsList.Add(this.link5);
            this.partsList.Add(this.link6);

            //Add joints to the list
            //Joint1
            this.joint1 = new MARevoluteJoint();
            // joint1 joins ground to the crank and becomes the input joint in
            // DetermineInputJointRange.
            this.joint1.ComponentA = link1;
            this.joint1.ComponentB = link2;
            this.joint1.Name = "Joint 1";           

            //Joint2
            this.joint2 = new MARevoluteJoint();
            this.joint2.ComponentA = link2;
            this.joint2.ComponentB = link3;
            this.joint2.Name = "Joint 2";           

            //Joint3
            this.joint3 = new MARevoluteJoint();
            this.joint3.ComponentA = link3;
            this.joint3.ComponentB = link4;
            this.joint3.Name = "Joint 3";
            

            //Joint4
            this.joint4 = new MARevoluteJoint();
            // joint4 closes the four-bar loop back to ground; joints 5 to 7 form the slider branch
            // hanging off link4.
            this.joint4.ComponentA = link4;
            this.joint4.ComponentB = link1;
            this.joint4.Name = "Joint 4";

            //Joint5
            this.joint5 = new MARevoluteJoint();
            this.joint5.ComponentA = link4;
            this.joint5.ComponentB = link5;
            this.joint5.Name = "Joint 5";

            //Joint6
            this.joint6 = new MARevoluteJoint();
            this.joint6.ComponentA = link5;
            this.joint6.ComponentB = link6;
            this.joint6.Name = "Joint 6";

            //Joint7
            this.joint7 = new MAPrismaticJoint();
            // joint7 is the only prismatic joint; its stored value is the slider position along x,
            // not an angle.
            this.joint7.ComponentA = link1;
            this.joint7.ComponentB = link6;
            this.joint7.Name = "Joint 7";


            //Add joints to the list
            this.jointsList.Add(this.joint1);
            this.jointsList.Add(this.joint2);
            this.jointsList.Add(this.joint3);
            this.jointsList.Add(this.joint4);
            this.jointsList.Add(this.joint5);
            this.jointsList.Add(this.joint6);
            this.jointsList.Add(this.joint7);

        }
        #endregion

        #region INHERITED FUNCTIONS
        /// <summary>
        /// Function to update the mechanism shape and simulation
        /// </summary>        
        public override void UpdateMechanism()
        {

            // Shapes are rebuilt first so lengths changed through the properties are drawn; the
            // range is then reset to a full turn before simulating.
            PopulateLinksShape();
            DetermineInputJointRange();
            ComputeSimData();
            // The first run narrows the input range to where the loop closes; run again over it.
            ComputeSimData();
            
        }

        /// <summary>
        /// Populate both 2D and 3D shapes for the link
        /// </summary>
        public override void PopulateLinksShape()
        {
            //Assign link color for 3D & 2D display
            link1.Color = Color.DarkOrange;
            link2.Color = Color.Red;
            link3.Color = Color.Green;
            link4.Color = Color.Blue;
            link5.Color = Color.Red;
            link6.Color = Color.Green;

            //Populate 2D shape
            PopulateEachLinkShape(link1, 2 * length1 * 1000);
            // Metres become millimetres for drawing; link1 is drawn at twice its length so that
            // its second pin, placed at half the drawn length, sits at the rocker pivot length1.
            PopulateEachLinkShape(link2, length2 * 1000);
            PopulateEachLinkShape(link3, length3 * 1000);
            PopulateEachLinkShape(link4, length4 * 1000);
            PopulateEachLinkShape(link5, length5 * 1000);
            PopulateEachLinkShape(link6, length6 * 1000);
            // The inherited 3D model is built only after every part has its shapes.
            Populate3DModel();
        }

        /// <summary>
        /// Populate the shape of each individual link
        /// </summary>
        /// <param name="_link"></param>
        /// <param name="_length"></param>
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            // Shapes and coordinate systems are replaced on every call, so repeated updates do not
            // pile up entries.
            _link.ShapesList = new List<MAShape>();

            switch (_link.Name)
            {
                // With length1 = 0.2 the caller passes 400, giving a 400 mm bar with pins at 0 and
                // 200 mm along y.
                case "Link 1":
                    MALinkShape linkShape1 = new MALinkShape(_length);
                    MAPinShape joint1Pin1 = new MAPinShape(10, 5);
                    MAPinShape joint1Pin2 = new MAPinShape(10, 5);
                    linkShape1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(linkShape1);
                    joint1Pin1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(joint1Pin1);
                    joint1Pin2.Transf = Matrix4d.CreateTranslation(0, _length / 2, 0);
                    _link.ShapesList.Add(joint1Pin2);
                    break;
                case "Link 2":
                case "Link 3":
                case "Link 4":
                case "Link 5":
                    // Links 2 to 5 share one layout: a bar with a pin at each end, the second pin
                    // translated by _length along y.
                    MALinkShape linkShape = new MALinkShape(_length);
                    MAPinShape jointPin1 = new MAPinShape(10, 5);
                    MAPinShape jointPin2 = new MAPinShape(10, 5);
                    linkShape.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(linkShape);
                    jointPin1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(jointPin1);
                    jointPin2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(jointPin2);
                    break;
                case "Link 6":
                    // Link 6 is a 20 by 20 by 40 block without pins, since it meets ground only
                    // through the prismatic joint.
                    MACube linkShape6 = new MACube(20, 20, 40);
                    linkShape6.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(linkShape6);
                    break;

            }

            // Each link gets two frames, one at its origin and one _length along x; link6 also
            // gets this second frame at length6 in millimetres.
            _link.CoordSysList = new List<MACoordSys>();

            MACoordSys cs1 = new MACoordSys();
            cs1.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(cs1);

            MACoordSys cs2 = new MACoordSys();
            Matrix4d tf = Matrix4d.CreateTranslation(_length, 0, 0);
            cs2.Transf = tf;
            _link.CoordSysList.Add(cs2);

        }

        /// <summary>
        /// Determines the input link range
        /// </summary>
        public override void DetermineInputJointRange()
        {            
            // Before each update joint1 is made the input and opened to 0 to 360 degrees;
            // PopulateOtherJointsTrajectory may narrow this afterwards.
            inputJoint = joint1; //Revolute input to creating values from fixed link.
            inputJoint.JointValueMin = 0;
            inputJoint.JointValueMax = 360;
        }

        /// <summary>
        /// function to populate joint properties. Considering Cartesian coordinates and revolute angles from 0-360 deg.
        /// </summary>
        protected override void PopulateOtherJointsTrajectory()
        {
            //length1= length of the fixed link
            //length2= length of input link
            //length3= length of coupler link
            //length4= length of output link
            //length5= length of slider link (length of the connecting rod)
            //length6= length of BC or connecting rod length

            double connectingRodLength = 0;
            double outputLength = 0;
            double sliderLength = 0;
            double fixedLength1 = 0;


            // In the loop equations below, connectingRodLength holds length2 (crank), outputLength
            // holds length3 (coupler), sliderLength holds length4 (rocker) and fixedLength1 holds
            // length1 (ground).
            connectingRodLength = length2;
            outputLength = length3;
            sliderLength = length4;
            fixedLength1 = length1;

            // Ratios of the position equation, computed once per call; with the defaults k1 ≈
            // 2.857, k2 ≈ -1.111 and k3 ≈ 2.175. A zero crank or rocker length makes them
            // non-finite, and every angle after them too.
            double k1 = fixedLength1/connectingRodLength;
            double k2 = -fixedLength1 / sliderLength;
            double k3 = (connectingRodLength * connectingRodLength + sliderLength * sliderLength
                + fixedLength1 * fixedLength1 - outputLength * outputLength) /
                (2 * connectingRodLength * sliderLength);


            // Walks every input value; joint1's velocity and acceleration lists are read at the
            // same index, so they must hold at least as many entries. Each pass appends exactly
            // one entry to every output list.
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                double _angle1 = inputJoint.JointValueList[i]; //Input angle
                // Input values are in degrees; every angle stored below is in radians.
                _angle1 = _angle1 * pi / 180;
                // Both stay 0 when neither closed branch applies, so such steps are stored as zero
                // angles rather than skipped.
                double _angle2 = 0; //Coupler joint angle
                double _angle3 = 0; //Output joint angle


                // A, B and C are coefficients of a quadratic in tan(θ/2) of the rocker angle, from
                // the tangent half-angle substitution; with the defaults at 0° they are about
                // -0.793, 0 and 2.921.
                double A = -k1 + k2 * Math.Cos(_angle1) + k3 + Math.Cos(_angle1);
                double B = -2 * Math.Sin(_angle1);
                double C = k1 + k2 * Math.Cos(_angle1) + k3 - Math.Cos(_angle1);

                // A negative discriminant means no real rocker angle for this input; with the
                // defaults at 0° it is about 9.27.
                double discr = B * B - 4 * A * C;

                // Crank equal to rocker and coupler equal to ground make a parallelogram, so the
                // rocker simply follows the crank and the quadratic is skipped; the test is exact
                // double equality.
                if (connectingRodLength == sliderLength && outputLength == fixedLength1) //degenerates to double criterion in velocity analysis
                {
                    //angle 4 is equal to angle 1                                  
                    _angle3 = _angle1;
                    _angle2 = 0;
                }
                else if (discr >= 0)
                {
                    // config chooses the root, and A = 0 divides by zero; with the defaults at 0°
                    // and config = -1 this gives -3.044 / -1.586 ≈ 1.919.
                    double tanThetaby2 = (-B + config * Math.Sqrt(discr)) / (2 * A);
                    if (tanThetaby2 >= 0)
                    { 
                        // For a non-negative tangent 2·atan lands in 0..π; 1.919 gives about 2.18
                        // rad, roughly 125°.
                        _angle3 = 2 * Math.Atan(tanThetaby2);
                        if (_angle3 == (+Math.PI / 2) && _angle3 == (-Math.PI / 2))
                        {
                            _angle3 = _angle3 / 2;
                        }
                        // Coupler angle from loop closure: the vector from the crank tip to the
                        // rocker tip (length1 + length4·cos, length4·sin), taken with Atan2 to
                        // keep the quadrant.
                        _angle2 = Math.Atan2((sliderLength * Math.Sin(_angle3) - connectingRodLength * Math.Sin(_angle1)), 
                                    (sliderLength * Math.Cos(_angle3) + fixedLength1 - connectingRodLength * Math.Cos(_angle1)));

                        // Shifts a negative Atan2 result into 0..2π.
                        if (_angle2 < 0)
                            _angle2 = 2 * Math.PI + _angle2;
                    }
                    else //if tan(theta/2) < 0
                    { 
                        // A negative tangent gives 2·atan in -π..0; adding 2π puts the rocker in
                        // π..2π, so both branches yield angles in 0..2π.
                        _angle3 = 2 * Math.PI + 2 * Math.Atan(tanThetaby2);
                        if (_angle3 == (+Math.PI / 2) && _angle3 == (-Math.PI / 2))
                        {
                            _angle3 = _angle3 / 2;
                        }
                        _angle2 = Math.Atan2((sliderLength * Math.Sin(_angle3) - connectingRodLength * Math.Sin(_angle1)), 
                                    (sliderLength * Math.Cos(_angle3) + fixedLength1 - connectingRodLength * Math.Cos(_angle1)));

                        if (_angle2 < 0)
                            _angle2 = 2 * Math.PI + _angle2;
                    }
                }

                // Joint values are relative: joint2 is coupler minus crank, joint3 is rocker minus
                // coupler less π/2, and joint4 holds the absolute rocker angle.
                joint2.JointValueList.Add(_angle2 - _angle1);
                joint3.JointValueList.Add(_angle3 - _angle2 - Math.PI / 2);
                joint4.JointValueList.Add(_angle3);

                // Link angular positions are absolute, in radians.
                link2.LinkAngPositonList.Add(_angle1);
                link3.LinkAngPositonList.Add(_angle2);
                link4.LinkAngPositonList.Add(_angle3);

                //coupler angular rate. this is based on the coupler angle convention - _angle2 +, _angle1 -
                double omega1 = 0;                
                // The input rate is converted from degrees to radians like the angle.
                omega1 = joint1.JointVelocityList[i] * pi / 180;


                // Rates come from differentiating the loop equation; omega2 is stored as the
                // rocker (link4) rate and omega3 as the coupler (link3) rate. Both divide by a
                // sine of the coupler-rocker angle difference, so a step where coupler and rocker
                // line up gives infinite or NaN rates.
                double omega2 = connectingRodLength * omega1 * Math.Sin(_angle2 - _angle1) / (sliderLength * Math.Sin(_angle2 - _angle3));
                double omega3 = -connectingRodLength * omega1 * Math.Sin(_angle3 - _angle1) / (outputLength * Math.Sin(_angle3 - _angle2));

                //Input link angular velocity
                link2.LinkAngVelocityList.Add(omega1);

                //Coupler joint angular velocity
                joint2.JointVelocityList.Add(omega3 - omega1);

                //Coupler link angular velocity
                link3.LinkAngVelocityList.Add(omega3);

                //Output joint angular velocity
                joint4.JointVelocityList.Add(omega2);

                //Output link angular velocity
                link4.LinkAngVelocityList.Add(omega2);

                //Output joint angular velocity
                joint3.JointVelocityList.Add(omega2 - omega3);

                //coupler link angular acceration              
                double alpha1 = 0;
                // alpha3 is stored as the coupler acceleration and alpha2 as the rocker
                // acceleration; they divide by the same sine as the rates and share their singular
                // positions.
                alpha1 = joint1.JointAccelerationList[i] * pi / 180;
                double alpha3 = (connectingRodLength * alpha1 * Math.Sin(_angle3 - _angle1)
                                - connectingRodLength * omega1 * omega1 * Math.Cos(_angle3 - _angle1)
                                - outputLength * omega3 * omega3 * Math.Cos(_angle3 - _angle2)
                                + sliderLength * omega2 * omega2)
                                / (outputLength * Math.Sin(_angle2 - _angle3));

                double alpha2 = (connectingRodLength * alpha1 * Math.Sin(_angle2 - _angle1)
                                - connectingRodLength * omega1 * omega1 * Math.Cos(_angle2 - _angle1)
                                - outputLength * omega3 * omega3
                                + sliderLength * omega2 * omega2 * Math.Cos(_angle2 - _angle3))
                                / (sliderLength * Math.Sin(_angle2 - _angle3));

                // Joint accelerations, like joint rates, are differences of the link values on
                // either side of the joint.
                joint2.JointAccelerationList.Add(alpha3 - alpha1);

                link2.LinkAngAccelerationList.Add(alpha1);
                link3.LinkAngAccelerationList.Add(alpha3);
                link4.LinkAngAccelerationList.Add(alpha2);

                joint4.JointAccelerationList.Add(alpha2);
                joint3.JointAccelerationList.Add(alpha2 - alpha3);


                //FOURBAR LINKAGE                
                //positions
                MAVector Link2Pos = new MAVector(length2 * Math.Cos(_angle1), length2 * Math.Sin(_angle1));
                // Link2's point is the crank tip, link3's is the crank tip plus the coupler
                // vector, and link4's is the rocker tip measured from the ground pivot at
                // (length1, 0).
                link2.LinkLinearPosList.Add(Link2Pos);
                MAVector Link3Pos = new MAVector(length2 * Math.Cos(_angle1) + length3 * Math.Cos(_angle2),
                                                    length2 * Math.Sin(_angle1) + length3 * Math.Sin(_angle2));
                link3.LinkLinearPosList.Add(Link3Pos);
                MAVector Link4Pos = new MAVector(length1 + length4 * Math.Cos(_angle3), length4 * Math.Sin(_angle3));
                link4.LinkLinearPosList.Add(Link4Pos);

                //velocities
                MAVector Link2Vel = new MAVector(-length2 * omega1 * Math.Sin(_angle1), length2 * omega1 * Math.Cos(_angle1));
                // Tip velocities are the rotating-vector derivatives L·ω·(-sin, cos).
                link2.LinkLinearVelocityList.Add(Link2Vel);

                MAVector Link4Vel = new MAVector(-length4 * omega2 * Math.Sin(_angle3), length4 * omega2 * Math.Cos(_angle3));
                link4.LinkLinearVelocityList.Add(Link4Vel);
                link3.LinkLinearVelocityList.Add(Link4Vel);

                //Accelerations
                MAVector Link2Accl = new MAVector(-length2 * alpha1 * Math.Sin(_angle1) - length2 * omega1 * omega1 * Math.Cos(_angle1),
                    length2 * alpha1 * Math.Cos(_angle1) - length2 * omega1 * omega1 * Math.Sin(_angle1));
                // Tip accelerations add the tangential term L·α·(-sin, cos) to the centripetal
                // term -L·ω²·(cos, sin); link3 is given the rocker-tip value, as for velocity.
                MAVector Link4Accl = new MAVector(-length4 * alpha2 * Math.Sin(_angle3) - length4 * omega2 * omega2 * Math.Cos(_angle3),
                    length4 * alpha2 * Math.Cos(_angle3) - length4 * omega2 * omega2 * Math.Sin(_angle3));
                link2.LinkLinearAcclList.Add(Link2Accl);
                link3.LinkLinearAcclList.Add(Link4Accl);
                link4.LinkLinearAcclList.Add(Link4Accl);

                #region LINK1
                //Link1
                MAVector Link1Pos = new MAVector(length1, 0);
                // Ground stores the point (length1, 0) and zero motion on every step, keeping
                // link1's lists as long as the others.
                link1.LinkLinearPosList.Add(Link1Pos);
                MAVector Link1Vel = new MAVector(0, 0);
                link1.LinkLinearVelocityList.Add(Link1Vel);
                MAVector Link1Accl = new MAVector(0, 0);
                link1.LinkLinearAcclList.Add(Link1Accl);
                link1.LinkAngAccelerationList.Add(0);
                link1.LinkAngPositonList.Add(0);
                link1.LinkAngVelocityList.Add(0);
                #endregion

                #region JOINT5
                //Joint angles for link5(slider/ 6th link)
                double angle5 = Math.Asin(-length4 * Math.Sin(_angle3) / length5);
                // angle5 solves length4·sin(rocker) + length5·sin(angle5) = 0, keeping link5's far
                // end on the slider line y = 0; Asin restricts it to -π/2..π/2 and gives NaN if
                // length4·|sin| exceeds length5, which cannot happen with the defaults 0.18 and
                // 0.26. joint5 stores it relative to the rocker.
                joint5.JointValueList.Add(angle5 - _angle3);
                // joint6 stores link5's angle measured from the slider, offset by π/2.
                joint6.JointValueList.Add(-angle5 + Math.PI/2);

                //joint for prismatic sliding joint
                joint7.JointValueList.Add(length4 * Math.Cos(_angle3) + length5 * Math.Cos(angle5));

                //Angular velocities for link5 and 6
                double omega5 = -length4 * omega2 * Math.Cos(_angle3) / (length5 * Math.Cos(angle5));
                // omega5 and omega6 come from differentiating the two closure components; omega6
                // is the slider's linear rate along x, i.e. d/dt of length4·cos(rocker) +
                // length5·cos(angle5). Both divide by cos(angle5), so angle5 near ±π/2 makes them
                // blow up.
                double omega6 = length4 * omega2 * Math.Sin(angle5 - _angle3) / Math.Cos(angle5);

                //Angular acceleration for link5 and 6
                double alpha5 = (-length4 * alpha2 * Math.Cos(_angle3)
                                + length4 * omega2 * omega2 * Math.Sin(_angle3)
                                + length5 * omega5 * omega5 * Math.Sin(angle5))
                                / (length5 * Math.Cos(angle5));
                // alpha6 is the slider's linear acceleration along x and, like omega6, divides by
                // cos(angle5).
                double alpha6 = (length4 * alpha2 * Math.Sin(angle5 - _angle3)
                                - length4 * omega2 * omega2 * Math.Cos(angle5 - _angle3)
                                - length5 * omega5 * omega5)
                                / Math.Cos(angle5);


                //Distance between two sliding points
                link5.LinkAngPositonList.Add(angle5);
                // The slider does not rotate: its angle stays π/2 and its angular rate and
                // acceleration 0.
                link6.LinkAngPositonList.Add(+Math.PI/2);
                joint5.JointVelocityList.Add(omega5 - omega2);
                link5.LinkAngVelocityList.Add(omega5);
                // joint7 takes the linear slider rate, not an angular one.
                joint7.JointVelocityList.Add(omega6);
                link6.LinkAngVelocityList.Add(0);
                joint6.JointVelocityList.Add(-omega5);
                joint5.JointAccelerationList.Add(alpha5 - alpha2);
                link5.LinkAngAccelerationList.Add(alpha5);
                link6.LinkAngAccelerationList.Add(0);
                joint7.JointAccelerationList.Add(alpha6);
                joint6.JointAccelerationList.Add(-alpha5);

                //Cartesian position and velocity and acceleration of link 5 (slider link)
				MAVector Link5Pos = new MAVector(length1 + length4 * Math.Cos(_angle3) + length5 * Math.Cos(angle5), 
                                                 length4 * Math.Sin(_angle3) + length5 * Math.Sin(angle5));
                
                // Link5's tracked point is its slider-side end and link6 shares it; joint7's value
                // is the same x without the length1 offset.
                link5.LinkLinearPosList.Add(Link5Pos);
                link6.LinkLinearPosList.Add(Link5Pos);

                MAVector Link5Vel = new MAVector(-length4 * omega2 * Math.Sin(_angle3) - length5 * omega5 * 
                                                    Math.Sin(angle5), length4 * omega2 * Math.Cos(_angle3) + 
                                                    length5 * omega5 * Math.Cos(angle5));
                link5.LinkLinearVelocityList.Add(Link5Vel);
                MAVector Link6Vel = new MAVector(omega6,0);
                // The slider moves only along x, so its velocity and acceleration have a zero y
                // component.
                link6.LinkLinearVelocityList.Add(Link6Vel);

                MAVector Link5Accl = new MAVector(-length4 * alpha2 * Math.Sin(_angle3) - length4 * omega2 * omega2 
                                                    * Math.Cos(_angle3) - length5 * alpha5 * Math.Sin(angle5) 
                                                    - length5 * omega5 * omega5 * Math.Cos(angle5), length4 * alpha2 * Math.Cos(_angle3) - length4 * omega2 *
                                                    omega2 * Math.Sin(_angle3) + length5 * alpha5 * Math.Cos(angle5) - length5 * omega5 * omega5 * 
                                                    Math.Sin(angle5));
                MAVector Link6Accl = new MAVector(alpha6, 0);

                link5.LinkLinearAcclList.Add(Link5Accl);
                link6.LinkLinearAcclList.Add(Link6Accl);
                #endregion
            }

            //Compute valid range
            double ang6 = Math.Round(180/Math.PI * Math.Acos((fixedLength1 * fixedLength1 + connectingRodLength * connectingRodLength - 
                (sliderLength + outputLength) * (sliderLength + outputLength))/
                (2 * fixedLength1 * connectingRodLength)));

            // ang6 and ang7 are crank angles, in whole degrees, at which the crank tip lies
            // exactly rocker + coupler or |rocker − coupler| from the rocker pivot, by the law of
            // cosines; Acos gives NaN when that distance is never reached. With the defaults the
            // ratios are about -2.29 and 1.57, so both are NaN.
            double ang7 = Math.Round(180 / Math.PI * Math.Acos((fixedLength1 * fixedLength1 + connectingRodLength * connectingRodLength - 
                (sliderLength - outputLength) * (sliderLength - outputLength)) / 
                (2 * fixedLength1 * connectingRodLength)));

            // The parallelogram case keeps the full turn regardless of ang6 and ang7.
            if (connectingRodLength == sliderLength && outputLength == fixedLength1)
            {
                inputJoint.JointValueMin = 0;
                inputJoint.JointValueMax = 360;
            }
            else if (double.IsNaN(ang7))
            {
                if (double.IsNaN(ang6))
                {
                    // Both NaN, the default case: neither limit is reached, so the crank keeps 0
                    // to 360.
                    inputJoint.JointValueMin = 0;
                    inputJoint.JointValueMax = 360;
                    variable = 1;
                }
                else
                {
                    // Only ang6 defined: the range is symmetric about 0, one degree inside the
                    // limit; ang6 = 60 gives -59..59.
                    inputJoint.JointValueMin = -ang6 + 1;
                    inputJoint.JointValueMax = ang6 - 1;
                    variable = 1;
                }
            }
            else if (!double.IsNaN(ang7))
            {
                if (double.IsNaN(ang6))
                {
                    // Only ang7 defined: the crank stays beyond ang7 on both sides; ang7 = 30
                    // gives 31..329.
                    inputJoint.JointValueMin = ang7 + 1;
                    inputJoint.JointValueMax = 360 - ang7 - 1;
                    variable = 1;
                }
                else
                {
                    // Both defined: the range is ang7 + 1 to ang6 − 1, and this is the only branch
                    // that sets variable to 0.
                    inputJoint.JointValueMin = ang7 + 1;
                    inputJoint.JointValueMax = ang6 - 1;
                    variable = 0;
                }
            }

        }

        /// <summary>
        /// This function populates the transformations for all 2D simData using anglular positions from link B.
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            // One identity matrix is reused for link1 at every step, since ground does not move.
            Matrix4d identity = Matrix4d.Identity;

            //Create transf for link parts polled from the angle values
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // Only joint1 holds degrees; joint2 plus the crank angle recovers the absolute
                // coupler angle, joint4 is already absolute, and joint5 plus the rocker angle
                // gives angle5.
                double _angle1 = joint1.JointValueList[i] * Math.PI / 180;
                double _angle2 = joint2.JointValueList[i] + _angle1; 
                double _angle4 = joint4.JointValueList[i] ; 
                double _angle5 = joint5.JointValueList[i] + _angle4; 

                //Translational values
                Vector3d t1 = new Vector3d(0, 0, 10);
                // Translations are in millimetres with ground along y: the crank tip (-L·sin,
                // L·cos) is the analysis point turned by 90°. The z values 10, 20, 30 and -15
                // separate the parts in depth.
                Vector3d t2 = new Vector3d(-length2 * 1000 * Math.Sin(_angle1), length2 * 1000 * Math.Cos(_angle1), 20);
                // t3 is the rocker pivot, length1 along the ground axis; t4 adds the rocker tip
                // and t5 the slider position on that axis.
                Vector3d t3 = new Vector3d(0, length1 * 1000, 10);
                Vector3d t4 = new Vector3d(-Length4 * 1000 * Math.Sin(_angle4), length1 * 1000 + Length4 * 1000 * Math.Cos(_angle4), 30);
                Vector3d t5 = new Vector3d(0, length1 * 1000 + Length4 * 1000 * Math.Cos(_angle4) + length5 * 1000 * Math.Cos(_angle5), -15);

                //Rotation and translation combined
                Matrix4d link1SimMatrix = Matrix4d.CreateRotationZ(_angle1) * Matrix4d.CreateTranslation(t1);
                // OpenTK multiplies row vectors, so each product rotates a shape about its own
                // origin first and then moves it to its translation.
                Matrix4d link2SimMatrix = Matrix4d.CreateRotationZ(_angle2) * Matrix4d.CreateTranslation(t2);
                Matrix4d link3SimMatrix = Matrix4d.CreateRotationZ(_angle4) * Matrix4d.CreateTranslation(t3);
                Matrix4d link4SimMatrix = Matrix4d.CreateRotationZ(_angle5) * Matrix4d.CreateTranslation(t4);
                // The slider is only translated, matching its constant orientation.
                Matrix4d link5SimMatrix = Matrix4d.CreateTranslation(t5);
                //Add every radian value to link 1-6
                link1.SimDataTransF.Add(identity);
                // Each part receives the matrix built for the link numbered one lower: link2 the
                // crank rotation, link3 the coupler, link4 the rocker, link5 the angle5 matrix and
                // link6 the slider translation.
                link2.SimDataTransF.Add(link1SimMatrix);
                link3.SimDataTransF.Add(link2SimMatrix);
                link4.SimDataTransF.Add(link3SimMatrix);
                link5.SimDataTransF.Add(link4SimMatrix);
				link6.SimDataTransF.Add(link5SimMatrix);
            }
        }

        protected override void PopulateIDynData()
        {
           
        }

        #endregion        
    }
}
