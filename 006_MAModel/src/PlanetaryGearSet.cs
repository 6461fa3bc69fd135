/*
 * Models a planetary gear set of a sun, three planets, a ring and a carrier, each on its own
 * revolute joint, and builds their shapes and per-sample motion from the tooth counts. The
 * constructor creates the parts and joints, then UpdateMechanism rebuilds the shapes, picks the
 * input joint and the ratio from drive_type, and calls ComputeSimData. The overrides
 * PopulateOtherJointsTrajectory and PopulatePartsSimData work on the input joint's sampled lists.
 * The first converts those lists to radians and appends matching entries to the other five joints.
 * The second turns each joint's i-th value into a transform for its part. The tooth counts,
 * drive_type and inputRotations are shared state that these steps read, so a change to any of them
 * takes effect when UpdateMechanism runs again.
 */
using System;
using System.Drawing;
using ValreNex;
using OpenTK;
using System.Collections.Generic;

namespace MAModel
{
    public class PlanetaryGearSet : MAAssembly
    {
        protected const double pi = Math.PI;

        // Design Variables (assign default values,
        // which are likely to be changed later)
        public double teeth_sun;
        public double teeth_planet;
        /// <summary>
        /// Set only in the constructor, as the sun count plus two planet counts (24 + 2 × 12 = 48
        /// by default). A later change to teeth_sun or teeth_planet leaves it as it is unless it is
        /// set too. The ratios divide by this field, teeth_sun or teeth_planet, so a zero count
        /// gives infinite or NaN joint values.
        /// </summary>
        public double teeth_ring;
        protected const double helix_angle = 30.0; // degrees
        /// <summary>
        /// Used as the face width of every gear and as the z offset of the carrier's three support
        /// cylinders.
        /// </summary>
        protected const double thickness = 200.00; // mm
        protected const double pressure_angle = 20.0; // degrees

        //Kinematic output result
        public double result;

        // Gears
        protected MAPart sun;
        protected MAPart planet1;
        protected MAPart planet2;
        protected MAPart planet3;
        protected MAPart ring;
        protected MAPart carrier;

        // Joints
        protected MARevoluteJoint sun_joint;
        protected MARevoluteJoint planet1_joint;
        protected MARevoluteJoint planet2_joint;
        protected MARevoluteJoint planet3_joint;
        protected MARevoluteJoint ring_joint;
        protected MARevoluteJoint carrier_joint;

        // The drive type is an enum
        public DriveType drive_type;

        //Input Rotations
        public int Rotations
        {
            // Backed by the inherited inputRotations field. DetermineInputJointRange turns it into
            // the input joint's upper limit of inputRotations × 360 degrees.
            get { return inputRotations; }
            set { inputRotations = value; }
        }
        public double[] update_index = new double[2];

        // Default Constructor
        public PlanetaryGearSet()
        {
            name = "Automatic Transmission";
            dof = 2;
            drive_type = DriveType.Neutral;
            result = 0.0;
            // Default Values for the Assembly.
            teeth_sun = 24.0;
            teeth_planet = 12.0;
            // With the defaults this is 24 + 24 = 48 teeth.
            teeth_ring = teeth_sun + 2.0 * teeth_planet;
            // The parts and joints must exist before UpdateMechanism runs, because building shapes
            // and setting the joint range both dereference them.
            PopulateLinksAndJoints();

            //Setting Input Rotations
            inputRotations = 1;
            // DetermineInputJointRange reassigns inputJoint from drive_type, so this value only
            // holds until UpdateMechanism reaches that step.
            inputJoint = sun_joint;
            UpdateMechanism();
        }
        protected void PopulateLinksAndJoints()
        {
            // Populating the Links
            sun = new MAPart(); sun.Name = "Sun Gear";
            planet1 = new MAPart(); planet1.Name = "Planet Gear 1";
            planet2 = new MAPart(); planet2.Name = "Planet Gear 2";
            planet3 = new MAPart(); planet3.Name = "Planet Gear 3";
            ring = new MAPart(); ring.Name = "Ring Gear";
            carrier = new MAPart(); carrier.Name = "Planet Carrier";

            // PopulateEachLinkShape picks each part's shapes by matching these exact Name strings.
            // If a name here is changed without changing its case there, that part gets an empty
            // shapes list.
            partsList = new List<MAPart>() { sun, planet1, planet2, planet3, ring, carrier };

            // Populate the Joints
            sun_joint = new MARevoluteJoint(); sun_joint.Name = "Sun Joint";
            planet1_joint = new MARevoluteJoint(); planet1_joint.Name = "Planet 1 Joint";
            planet2_joint = new MARevoluteJoint(); planet2_joint.Name = "Planet 2 Joint";
            planet3_joint = new MARevoluteJoint(); planet3_joint.Name = "Planet 3 Joint";
            ring_joint = new MARevoluteJoint(); ring_joint.Name = "Ring Joint";
            carrier_joint = new MARevoluteJoint(); carrier_joint.Name = "Carrier Joint";

            // Joints are used through their fields, not looked up by name.
            // PopulateOtherJointsTrajectory and PopulatePartsSimData pair each joint with its part
            // by field.
            jointsList = new List<MAJoint>() { sun_joint, planet1_joint, planet2_joint, planet3_joint, ring_joint, carrier_joint };
        }
        //Default updateMechanism
        public override void UpdateMechanism()
        {
            // Update Shapes and Shape Positions
            PopulateLinksShape();
            // Determine input joint range, part of calculation for updating simulation data
            DetermineInputJointRange();
            // Compute Simulation Data
            ComputeSimData();
        }

        /// <summary>
        /// Colors are assigned first. Populate3DModel is called last, so it runs after every part
        /// has its finished ShapesList.
        /// </summary>
        public override void PopulateLinksShape()
        {
            // Populate Color
            sun.Color = Color.Green;
            planet1.Color = Color.Gray;
            planet2.Color = Color.Gray;
            planet3.Color = Color.Gray;
            ring.Color = Color.Red;
            carrier.Color = Color.Yellow;
            // Using a Helper Function to populate each (assume all are not seperable)
            PopulateEachLinkShape(sun);
            PopulateEachLinkShape(planet1);
            PopulateEachLinkShape(planet2);
            PopulateEachLinkShape(planet3);
            PopulateEachLinkShape(ring);
            PopulateEachLinkShape(carrier);
            Populate3DModel();
        }
        protected void PopulateEachLinkShape(MAPart _link)
        {
            // Each call replaces the part's list, so repeated UpdateMechanism calls rebuild the
            // shapes instead of adding to them.
            _link.ShapesList = new List<MAShape>();
            // Derived from teeth_sun alone. With 24 sun teeth it comes to about 0.02686.
            // PopulatePartsSimData repeats this formula, and the carrier dimensions below divide
            // by it, so both places must change together or the planet orbit radius will no longer
            // match the carrier support offset.
            var module = pi * (teeth_sun - 2.5) / (110.0 * teeth_sun - 125.66370614359172);
            MASpurGear gear;
            MAPinShape pin;
            MAInternalSpurGear int_gear;
            MACuboid arm;
            MACuboid arm2;
            MACuboid arm3;
            MACylinder arm_int_support;
            MACylinder arm_int_support_2;
            MACylinder arm_int_support_3;

            // A part whose Name matches no case keeps the empty list created above.
            switch (_link.Name)
            {
                case "Sun Gear":
                    gear = new MASpurGear(module, teeth_sun, pressure_angle, thickness);
                    pin = new MAPinShape(220, teeth_sun * 2.5);
                    // Turns the sun by π / teeth_sun, which is half of one tooth pitch of 2π /
                    // teeth_sun. With 24 teeth that is 7.5 degrees.
                    gear.Transf = Matrix4d.CreateRotationZ(Math.PI / teeth_sun);
                    _link.ShapesList.Add(gear);
                    pin.Transf = Matrix4d.CreateTranslation(0, 0, 100);
                    _link.ShapesList.Add(pin);
                    break;
                case "Planet Gear 1":
                    gear = new MASpurGear(module, teeth_planet, pressure_angle, thickness);
                    pin = new MAPinShape(220, teeth_planet * 2.5);
                    // The first planet, at orbit angle 0, is turned half a revolution.
                    gear.Transf = Matrix4d.CreateRotationZ(Math.PI); //rotate its position
                    _link.ShapesList.Add(gear);
                    pin.Transf = Matrix4d.CreateTranslation(0, 0, 100);
                    _link.ShapesList.Add(pin);
                    break;
                case "Planet Gear 2":
                    gear = new MASpurGear(module, teeth_planet, pressure_angle, thickness);
                    pin = new MAPinShape(220, teeth_planet * 2.5);
                    // The extra phase is the planet's orbit angle (2π/3) times (sun/planet + 1).
                    // With 24 and 12 teeth that is 3 × 2π/3 = 2π, so the total is π + 2π, the same
                    // pose as planet 1 modulo a full turn.
                    gear.Transf = Matrix4d.CreateRotationZ(Math.PI + ((teeth_sun / teeth_planet) + 1.0) * 2.0 * pi / 3.0); //rotate its position
                    _link.ShapesList.Add(gear);
                    pin.Transf = Matrix4d.CreateTranslation(0, 0, 100);
                    _link.ShapesList.Add(pin);
                    break;
                case "Planet Gear 3":
                    gear = new MASpurGear(module, teeth_planet, pressure_angle, thickness);
                    pin = new MAPinShape(220, teeth_planet * 2.5);
                    // The same rule at orbit angle 4π/3. With the defaults, 3 × 4π/3 = 4π, so this
                    // again reduces to π modulo full turns.
                    gear.Transf = Matrix4d.CreateRotationZ(Math.PI + ((teeth_sun / teeth_planet) + 1.0) * 4.0 * pi / 3.0); //rotate its position
                    _link.ShapesList.Add(gear);
                    pin.Transf = Matrix4d.CreateTranslation(0, 0, 100);
                    _link.ShapesList.Add(pin);
                    break;
                case "Ring Gear":
                    int_gear = new MAInternalSpurGear(module, teeth_ring, pressure_angle, thickness);
                    // Turns the ring by π × teeth_planet / teeth_ring. With 12 and 48 teeth that
                    // is π/4, or 45 degrees.
                    int_gear.Transf = Matrix4d.CreateRotationZ(Math.PI * (teeth_planet / teeth_ring));
                    _link.ShapesList.Add(int_gear);
                    break;
                case "Planet Carrier":
                    // The arm length (sun + planet) / (2 × module) is the same expression as
                    // pitch_ring in PopulatePartsSimData. With the defaults that is 36 / (2 ×
                    // 0.02686), about 670.
                    arm = new MACuboid((teeth_sun + teeth_planet) / (2.0 * module), 144, 40);
                    arm.Transf = Matrix4d.CreateTranslation(0, -72, 600);
                    arm2 = new MACuboid((teeth_sun + teeth_planet) / (2.0 * module), 144, 40);
                    // OpenTK multiplies row vectors, so the translation is applied first and the
                    // rotation second. The result is the first arm swung 120 degrees about the z
                    // axis. Swapping the factors would rotate the arm in place before moving it.
                    arm2.Transf = Matrix4d.CreateTranslation(0, -72, 600) * Matrix4d.CreateRotationZ(2 * Math.PI / 3.0);
                    arm3 = new MACuboid((teeth_sun + teeth_planet) / (2.0 * module), 144, 40);
                    arm3.Transf = Matrix4d.CreateTranslation(0, -72, 600) * Matrix4d.CreateRotationZ(4 * Math.PI / 3.0);
                    arm_int_support = new MACylinder(72, 440);
                    // Each support sits at x equal to the arm length, so it lands where
                    // PopulatePartsSimData places a planet when the carrier angle is 0. Its z
                    // offset is the gear thickness.
                    arm_int_support.Transf = Matrix4d.CreateTranslation((teeth_sun + teeth_planet) / (2.0 * module), 0, thickness);
                    arm_int_support_2 = new MACylinder(72, 440);
                    // Uses the same translate-then-rotate order as the arms, so the supports line
                    // up with arm2 and arm3 at 120 and 240 degrees.
                    arm_int_support_2.Transf = Matrix4d.CreateTranslation((teeth_sun + teeth_planet) / (2.0 * module), 0, thickness) * Matrix4d.CreateRotationZ(2 * Math.PI / 3.0);
                    arm_int_support_3 = new MACylinder(72, 440);
                    arm_int_support_3.Transf = Matrix4d.CreateTranslation((teeth_sun + teeth_planet) / (2.0 * module), 0, thickness) * Matrix4d.CreateRotationZ(4 * Math.PI / 3.0);
                    pin = new MAPinShape(200, 72);
                    // The carrier's pin sits at z = 700, above the arms at z = 600.
                    pin.Transf = Matrix4d.CreateTranslation(0, 0, 700);

                    _link.ShapesList.Add(arm);
                    _link.ShapesList.Add(arm2);
                    _link.ShapesList.Add(arm3);
                    _link.ShapesList.Add(arm_int_support);
                    _link.ShapesList.Add(arm_int_support_2);
                    _link.ShapesList.Add(arm_int_support_3);
                    _link.ShapesList.Add(pin);
                    break;
            }
        }

        /// <summary>
        /// This function evaluates the kinematic based on the configuration
        /// of this transmission. Based on the driving configuration, the
        /// associated in/out joint will be defined.
        /// </summary>
        public override void DetermineInputJointRange()
        {
            // There is no default case. A drive_type value not listed below leaves inputJoint and
            // result as they were from the previous call.
            switch (drive_type)
            {
                case DriveType.Neutral:
                    inputJoint = sun_joint;
                    result = 0;
                    break;
                case DriveType.GearReductionSunInput:
                    inputJoint = sun_joint;
                    // Sun drives with the ring held. With the defaults this is 24 / (2 × 36) = 1/3
                    // of a carrier turn per sun turn.
                    result = teeth_sun / (2.0 * (teeth_sun + teeth_planet));
                    break;
                case DriveType.GearReductionRingInput:
                    inputJoint = ring_joint;
                    // Ring drives with the sun held. With the defaults this is 48 / 72 = 2/3.
                    result = teeth_ring / (2.0 * (teeth_sun + teeth_planet));
                    break;
                case DriveType.OverdriveSunOutput:
                    inputJoint = carrier_joint;
                    // Carrier drives with the ring held. The sun turns 72 / 24 = 3 times per
                    // carrier turn.
                    result = 2.0 * (teeth_sun + teeth_planet) / teeth_sun;
                    break;
                case DriveType.OverdriveRingOutput:
                    inputJoint = carrier_joint;
                    // Carrier drives with the sun held. The ring turns 72 / 48 = 1.5 times per
                    // carrier turn.
                    result = 2.0 * (teeth_sun + teeth_planet) / teeth_ring;
                    break;
                case DriveType.Reverse:
                    inputJoint = sun_joint;
                    // Sun drives with the carrier held. The ring turns -24 / 48 = -0.5 times, the
                    // minus sign marking the opposite direction.
                    result = -teeth_sun / teeth_ring;
                    break;
                case DriveType.DirectDrive:
                    inputJoint = sun_joint;
                    result = 1.0;
                    break;
            }
            // The range is in degrees, from 0 to inputRotations × 360 (0 to 360 with the default
            // of 1). PopulateOtherJointsTrajectory later converts the sampled values to radians.
            inputJoint.JointValueMax = inputRotations * 360;
            inputJoint.JointValueMin = 0;
        }

        /// <summary>
        /// This function propogate the initial value of the drive joint to
        /// all other joints.
        /// </summary>
        protected override void PopulateOtherJointsTrajectory()
        {
            // other joints are based on the drive joint (range, value, velocity, and acceleration)
            // Covert the input joint values from degree to radian
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // The conversion overwrites the input joint's own lists. The lists must hold
                // degrees on entry, and they hold radians once the loop has passed each index.
                inputJoint.JointValueList[i] *= (Math.PI / 180);
                inputJoint.JointVelocityList[i] *= (Math.PI / 180);
                inputJoint.JointAccelerationList[i] *= (Math.PI / 180);

                // Read after the conversion, so every derived joint value below is in radians.
                var inputValue = inputJoint.JointValueList[i];
                // Each case appends exactly one value, velocity and acceleration entry to each of
                // the five joints other than the input joint. This keeps index i aligned across
                // all six joints, which PopulatePartsSimData relies on. The input joint is the one
                // each case leaves out.
                switch (drive_type)
                {
                    // Sun input with the carrier held at 0. With the defaults the ring moves at
                    // -24/48 = -0.5 and each planet at -24/12 = -2 times the sun angle.
                    case DriveType.Neutral:
                        //Carrier
                        carrier_joint.JointValueList.Add(0.0);
                        //Ring Gear
                        ring_joint.JointValueList.Add(-teeth_sun / teeth_ring * inputValue);
                        //Planets
                        planet1_joint.JointValueList.Add(-teeth_sun / teeth_planet * inputValue);
                        planet2_joint.JointValueList.Add(-teeth_sun / teeth_planet * inputValue);
                        planet3_joint.JointValueList.Add(-teeth_sun / teeth_planet * inputValue);
                        //velocity
                        //Carrier
                        carrier_joint.JointVelocityList.Add(0.0);
                        //Ring Gear
                        ring_joint.JointVelocityList.Add(-teeth_sun / teeth_ring * inputJoint.JointVelocityList[i]);
                        //Planets
                        planet1_joint.JointVelocityList.Add(-teeth_sun / teeth_planet * inputJoint.JointVelocityList[i]);
                        // Velocity and acceleration use the same factor as the angle. Each
                        // relation is a constant ratio, and differentiating a constant multiple
                        // keeps that ratio.
                        planet2_joint.JointVelocityList.Add(-teeth_sun / teeth_planet * inputJoint.JointVelocityList[i]);
                        planet3_joint.JointVelocityList.Add(-teeth_sun / teeth_planet * inputJoint.JointVelocityList[i]);
                        //acceleration
                        //Carrier
                        carrier_joint.JointAccelerationList.Add(0.0);
                        //Ring Gear
                        ring_joint.JointAccelerationList.Add(-teeth_sun / teeth_ring * inputJoint.JointAccelerationList[i]);
                        //Planets
                        planet1_joint.JointAccelerationList.Add(-teeth_sun / teeth_planet * inputJoint.JointAccelerationList[i]);
                        planet2_joint.JointAccelerationList.Add(-teeth_sun / teeth_planet * inputJoint.JointAccelerationList[i]);
                        planet3_joint.JointAccelerationList.Add(-teeth_sun / teeth_planet * inputJoint.JointAccelerationList[i]);
                        break;
                    // Ring held at 0. For one sun turn of 2π, the carrier turns 1/3 × 2π (120
                    // degrees) and each planet turns -24/24 × 2π = -2π.
                    case DriveType.GearReductionSunInput:
                        //Ring Gear
                        ring_joint.JointValueList.Add(0.0);
                        //Carrier
                        carrier_joint.JointValueList.Add(teeth_sun / (2.0 * (teeth_sun + teeth_planet)) * inputValue);
                        //Planets
                        planet1_joint.JointValueList.Add(-teeth_sun / (2.0 * teeth_planet) * inputValue);
                        planet2_joint.JointValueList.Add(-teeth_sun / (2.0 * teeth_planet) * inputValue);
                        planet3_joint.JointValueList.Add(-teeth_sun / (2.0 * teeth_planet) * inputValue);
                        //velocity
                        //Ring Gear
                        ring_joint.JointVelocityList.Add(0.0);
                        //Carrier
                        carrier_joint.JointVelocityList.Add(teeth_sun / (2.0 * (teeth_sun + teeth_planet)) * inputJoint.JointVelocityList[i]);
                        //Planets
                        planet1_joint.JointVelocityList.Add(-teeth_sun / (2.0 * teeth_planet) * inputJoint.JointVelocityList[i]);
                        planet2_joint.JointVelocityList.Add(-teeth_sun / (2.0 * teeth_planet) * inputJoint.JointVelocityList[i]);
                        planet3_joint.JointVelocityList.Add(-teeth_sun / (2.0 * teeth_planet) * inputJoint.JointVelocityList[i]);
                        //acceleration
                        //Ring Gear
                        ring_joint.JointAccelerationList.Add(0.0);
                        //Carrier
                        carrier_joint.JointAccelerationList.Add(teeth_sun / (2.0 * (teeth_sun + teeth_planet)) * inputJoint.JointAccelerationList[i]);
                        //Planets
                        planet1_joint.JointAccelerationList.Add(-teeth_sun / (2.0 * teeth_planet) * inputJoint.JointAccelerationList[i]);
                        planet2_joint.JointAccelerationList.Add(-teeth_sun / (2.0 * teeth_planet) * inputJoint.JointAccelerationList[i]);
                        planet3_joint.JointAccelerationList.Add(-teeth_sun / (2.0 * teeth_planet) * inputJoint.JointAccelerationList[i]);
                        break;
                    // Sun held at 0 while the ring drives. For one ring turn, the carrier turns
                    // 2/3 of a turn and each planet turns 48/24 = 2 turns.
                    case DriveType.GearReductionRingInput:
                        //Sun Gear
                        sun_joint.JointValueList.Add(0.0);
                        //Carrier
                        carrier_joint.JointValueList.Add(teeth_ring / (2.0 * (teeth_sun + teeth_planet)) * inputValue);
                        //Planets
                        planet1_joint.JointValueList.Add(teeth_ring / (2.0 * teeth_planet) * inputValue);
                        planet2_joint.JointValueList.Add(teeth_ring / (2.0 * teeth_planet) * inputValue);
                        planet3_joint.JointValueList.Add(teeth_ring / (2.0 * teeth_planet) * inputValue);
                        //velocity
                        //Sun Gear
                        sun_joint.JointVelocityList.Add(0.0);
                        //Carrier
                        carrier_joint.JointVelocityList.Add(teeth_ring / (2.0 * (teeth_sun + teeth_planet)) * inputJoint.JointVelocityList[i]);
                        //Planets
                        planet1_joint.JointVelocityList.Add(teeth_ring / (2.0 * teeth_planet) * inputJoint.JointVelocityList[i]);
                        planet2_joint.JointVelocityList.Add(teeth_ring / (2.0 * teeth_planet) * inputJoint.JointVelocityList[i]);
                        planet3_joint.JointVelocityList.Add(teeth_ring / (2.0 * teeth_planet) * inputJoint.JointVelocityList[i]);
                        //acceleration
                        //Sun Gear
                        sun_joint.JointAccelerationList.Add(0.0);
                        //Carrier
                        carrier_joint.JointAccelerationList.Add(teeth_ring / (2.0 * (teeth_sun + teeth_planet)) * inputJoint.JointAccelerationList[i]);
                        //Planets
                        planet1_joint.JointAccelerationList.Add(teeth_ring / (2.0 * teeth_planet) * inputJoint.JointAccelerationList[i]);
                        planet2_joint.JointAccelerationList.Add(teeth_ring / (2.0 * teeth_planet) * inputJoint.JointAccelerationList[i]);
                        planet3_joint.JointAccelerationList.Add(teeth_ring / (2.0 * teeth_planet) * inputJoint.JointAccelerationList[i]);
                        break;
                    // Carrier drives with the ring held. The sun turns 3 times the carrier angle
                    // and each planet -36/12 = -3 times.
                    case DriveType.OverdriveSunOutput:
                        //Ring Gear
                        ring_joint.JointValueList.Add(0.0);
                        //Sun Gear
                        sun_joint.JointValueList.Add(2.0 * (teeth_sun + teeth_planet) / teeth_sun * inputValue);
                        //Planets
                        planet1_joint.JointValueList.Add(-(teeth_sun + teeth_planet) / teeth_planet * inputValue);
                        planet2_joint.JointValueList.Add(-(teeth_sun + teeth_planet) / teeth_planet * inputValue);
                        planet3_joint.JointValueList.Add(-(teeth_sun + teeth_planet) / teeth_planet * inputValue);
                        //velocity
                        //Ring Gear
                        ring_joint.JointVelocityList.Add(0.0);
                        //Sun Gear
                        sun_joint.JointVelocityList.Add(2.0 * (teeth_sun + teeth_planet) / teeth_sun * inputJoint.JointVelocityList[i]);
                        //Planets
                        planet1_joint.JointVelocityList.Add(-(teeth_sun + teeth_planet) / teeth_planet * inputJoint.JointVelocityList[i]);
                        planet2_joint.JointVelocityList.Add(-(teeth_sun + teeth_planet) / teeth_planet * inputJoint.JointVelocityList[i]);
                        planet3_joint.JointVelocityList.Add(-(teeth_sun + teeth_planet) / teeth_planet * inputJoint.JointVelocityList[i]);
                        //acceleration
                        //Ring Gear
                        ring_joint.JointAccelerationList.Add(0.0);
                        //Sun Gear
                        sun_joint.JointAccelerationList.Add(2.0 * (teeth_sun + teeth_planet) / teeth_sun * inputJoint.JointAccelerationList[i]);
                        //Planets
                        planet1_joint.JointAccelerationList.Add(-(teeth_sun + teeth_planet) / teeth_planet * inputJoint.JointAccelerationList[i]);
                        planet2_joint.JointAccelerationList.Add(-(teeth_sun + teeth_planet) / teeth_planet * inputJoint.JointAccelerationList[i]);
                        planet3_joint.JointAccelerationList.Add(-(teeth_sun + teeth_planet) / teeth_planet * inputJoint.JointAccelerationList[i]);
                        break;
                    // Carrier drives with the sun held. The ring turns 1.5 times the carrier angle
                    // and each planet +3 times.
                    case DriveType.OverdriveRingOutput:
                        //Sun Gear
                        sun_joint.JointValueList.Add(0.0);
                        //Ring Gear
                        ring_joint.JointValueList.Add(2.0 * (teeth_sun + teeth_planet) / teeth_ring * inputValue);
                        //Planets
                        planet1_joint.JointValueList.Add((teeth_sun + teeth_planet) / teeth_planet * inputValue);
                        planet2_joint.JointValueList.Add((teeth_sun + teeth_planet) / teeth_planet * inputValue);
                        planet3_joint.JointValueList.Add((teeth_sun + teeth_planet) / teeth_planet * inputValue);
                        //velocity
                        //Sun Gear
                        sun_joint.JointVelocityList.Add(0.0);
                        //Ring Gear
                        ring_joint.JointVelocityList.Add(2.0 * (teeth_sun + teeth_planet) / teeth_ring * inputJoint.JointVelocityList[i]);
                        //Planets
                        planet1_joint.JointVelocityList.Add((teeth_sun + teeth_planet) / teeth_planet * inputJoint.JointVelocityList[i]);
                        planet2_joint.JointVelocityList.Add((teeth_sun + teeth_planet) / teeth_planet * inputJoint.JointVelocityList[i]);
                        planet3_joint.JointVelocityList.Add((teeth_sun + teeth_planet) / teeth_planet * inputJoint.JointVelocityList[i]);
                        //acceleration
                        //Sun Gear
                        sun_joint.JointAccelerationList.Add(0.0);
                        //Ring Gear
                        ring_joint.JointAccelerationList.Add(2.0 * (teeth_sun + teeth_planet) / teeth_ring * inputJoint.JointAccelerationList[i]);
                        //Planets
                        planet1_joint.JointAccelerationList.Add((teeth_sun + teeth_planet) / teeth_planet * inputJoint.JointAccelerationList[i]);
                        planet2_joint.JointAccelerationList.Add((teeth_sun + teeth_planet) / teeth_planet * inputJoint.JointAccelerationList[i]);
                        planet3_joint.JointAccelerationList.Add((teeth_sun + teeth_planet) / teeth_planet * inputJoint.JointAccelerationList[i]);
                        break;
                    // Uses the same factors as the Neutral case: the carrier stays at 0, the ring
                    // turns -0.5 times and the planets -2 times the sun angle.
                    case DriveType.Reverse:
                        //Carrier
                        carrier_joint.JointValueList.Add(0.0);
                        //Ring Gear
                        ring_joint.JointValueList.Add(-teeth_sun / teeth_ring * inputValue);
                        //Planets
                        planet1_joint.JointValueList.Add(-teeth_sun / teeth_planet * inputValue);
                        planet2_joint.JointValueList.Add(-teeth_sun / teeth_planet * inputValue);
                        planet3_joint.JointValueList.Add(-teeth_sun / teeth_planet * inputValue);
                        //velocity
                        //Carrier
                        carrier_joint.JointVelocityList.Add(0.0);
                        //Ring Gear
                        ring_joint.JointVelocityList.Add(-teeth_sun / teeth_ring * inputJoint.JointVelocityList[i]);
                        //Planets
                        planet1_joint.JointVelocityList.Add(-teeth_sun / teeth_planet * inputJoint.JointVelocityList[i]);
                        planet2_joint.JointVelocityList.Add(-teeth_sun / teeth_planet * inputJoint.JointVelocityList[i]);
                        planet3_joint.JointVelocityList.Add(-teeth_sun / teeth_planet * inputJoint.JointVelocityList[i]);
                        //acceleration
                        //Carrier
                        carrier_joint.JointAccelerationList.Add(0.0);
                        //Ring Gear
                        ring_joint.JointAccelerationList.Add(-teeth_sun / teeth_ring * inputJoint.JointAccelerationList[i]);
                        //Planets
                        planet1_joint.JointAccelerationList.Add(-teeth_sun / teeth_planet * inputJoint.JointAccelerationList[i]);
                        planet2_joint.JointAccelerationList.Add(-teeth_sun / teeth_planet * inputJoint.JointAccelerationList[i]);
                        planet3_joint.JointAccelerationList.Add(-teeth_sun / teeth_planet * inputJoint.JointAccelerationList[i]);
                        break;
                    // Every other joint copies the input joint's value, velocity and acceleration
                    // at index i, so the whole set turns as one body.
                    case DriveType.DirectDrive:
                        /*We see that all joints will rotate at the same speed*/
                        //Ring Gear
                        ring_joint.JointValueList.Add(inputValue);
                        //Carrier
                        carrier_joint.JointValueList.Add(inputValue);
                        //Planets
                        planet1_joint.JointValueList.Add(inputValue);
                        planet2_joint.JointValueList.Add(inputValue);
                        planet3_joint.JointValueList.Add(inputValue);
                        //velocity
                        //Ring Gear
                        ring_joint.JointVelocityList.Add(inputJoint.JointVelocityList[i]);
                        //Carrier
                        carrier_joint.JointVelocityList.Add(inputJoint.JointVelocityList[i]);
                        //Planets
                        planet1_joint.JointVelocityList.Add(inputJoint.JointVelocityList[i]);
                        planet2_joint.JointVelocityList.Add(inputJoint.JointVelocityList[i]);
                        planet3_joint.JointVelocityList.Add(inputJoint.JointVelocityList[i]);
                        //acceleration
                        //Ring Gear
                        ring_joint.JointAccelerationList.Add(inputJoint.JointAccelerationList[i]);
                        //Carrier
                        carrier_joint.JointAccelerationList.Add(inputJoint.JointAccelerationList[i]);
                        //Planets
                        planet1_joint.JointAccelerationList.Add(inputJoint.JointAccelerationList[i]);
                        planet2_joint.JointAccelerationList.Add(inputJoint.JointAccelerationList[i]);
                        planet3_joint.JointAccelerationList.Add(inputJoint.JointAccelerationList[i]);
                        break;
                }
            }
        }

        /// <summary>
        /// Expects all six joints' lists to hold at least as many entries as the input joint,
        /// already in radians, since CreateRotationZ takes radians. PopulateOtherJointsTrajectory
        /// must therefore have run first.
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            //Variables for Helper Function
            var module = pi * (teeth_sun - 2.5) / (110.0 * teeth_sun - 125.66370614359172);
            // The planet orbit radius. It is the same expression as the carrier arm length and
            // support offset, about 670 with the default tooth counts.
            var pitch_ring = (teeth_sun + teeth_planet) / (2.0 * module);


            //Look through the update file given from input joint
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // Sun Gear
                sun.SimDataTransF.Add(Matrix4d.CreateRotationZ(sun_joint.JointValueList[i]));
                // Row-vector order applies the planet's own spin first and then moves it out to
                // radius pitch_ring at the carrier angle. The planet therefore spins about its own
                // axis while it orbits with the carrier.
                planet1.SimDataTransF.Add(Matrix4d.CreateRotationZ(planet1_joint.JointValueList[i])
                * Matrix4d.CreateTranslation(pitch_ring * Math.Cos(carrier_joint.JointValueList[i]),
                pitch_ring * Math.Sin(carrier_joint.JointValueList[i]), 0));
                // Offset by 2π/3 from planet 1, matching the second carrier arm.
                planet2.SimDataTransF.Add(Matrix4d.CreateRotationZ(planet2_joint.JointValueList[i])
                    * Matrix4d.CreateTranslation(pitch_ring * Math.Cos(carrier_joint.JointValueList[i] + Math.PI * 2.0 / 3.0),
                    pitch_ring * Math.Sin(carrier_joint.JointValueList[i] + Math.PI * 2.0 / 3.0), 0));
                // Offset by 4π/3, matching the third carrier arm.
                planet3.SimDataTransF.Add(Matrix4d.CreateRotationZ(planet3_joint.JointValueList[i])
                    * Matrix4d.CreateTranslation(pitch_ring * Math.Cos(carrier_joint.JointValueList[i] + Math.PI * 4.0 / 3.0),
                    pitch_ring * Math.Sin(carrier_joint.JointValueList[i] + Math.PI * 4.0 / 3.0), 0));
                // The carrier and the ring only turn about the z axis at the origin. Their joint
                // angles are used directly.
                carrier.SimDataTransF.Add(Matrix4d.CreateRotationZ(carrier_joint.JointValueList[i]));
                ring.SimDataTransF.Add(Matrix4d.CreateRotationZ(ring_joint.JointValueList[i]));
            }
        }


    }
}
