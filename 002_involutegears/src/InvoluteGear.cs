/*
 * Builds the two-dimensional outline of a spur gear with involute teeth, centred on the origin,
 * together with point lists for its pitch, base, addendum and dedendum circles and its line of
 * action. Each constructor stores the gear parameters and then calls PopulateGearPointPairList.
 * That method derives the radii and involute angles and traces one tooth as a rising flank, a tip
 * arc, a falling flank and a root point. It then appends rotated copies of that tooth and finally
 * samples the reference curves from the radii left in the fields. Property setters only store
 * values and do not rebuild the tooth outline; GetCurrentPointPairs applies the Angle rotation on
 * demand.
 */
using System;
using System.Collections.Generic;

namespace involutegears
{
    public class InvoluteGear
    {
        /// <summary>
        /// Only stored: neither the outline nor GetCurrentPointPairs offsets points by CenterX or
        /// CenterY, so a consumer must translate them itself.
        /// </summary>
        private double centerX;
        public double CenterX
        {
            get { return centerX; }
            set
            {
                centerX = value;
            }
        }

        private double centerY;
        public double CenterY
        {
            get { return centerY; }
            set { centerY = value; }
        }

        /// <summary>
        /// Rotation in radians, passed straight to Math.Cos and Math.Sin in GetCurrentPointPairs;
        /// the stored outline is built without it.
        /// </summary>
        private double angle;
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        /// <summary>
        /// This and the other radius fields are recomputed from module, numberOfTeeth and
        /// pressureAngle during generation, so a value set through the property is overwritten and
        /// does not reshape the gear.
        /// </summary>
        private double pitchCircleRadius;
        public double PitchCircleRadius
        {
            get { return pitchCircleRadius; }
            set { pitchCircleRadius = value; }
        }

        private double baseCircleRadius;
        public double BaseCircleRadius
        {
            get { return baseCircleRadius; }
            set { baseCircleRadius = value; }
        }

        private double deddendumCircleRadius;
        public double DedendumCircleRadius
        {
            get { return deddendumCircleRadius; }
            set { deddendumCircleRadius = value; }
        }

        private int numberOfTeeth;
        public int NumberOfTeeth
        {
            get { return numberOfTeeth; }
            set { numberOfTeeth = value; }
        }
        
        private double module;
        public double Module
        {
            get { return (module); }
            set { module = value; }
        }

        /// <summary>
        /// Held in radians: the first two constructors convert from degrees, while the third stores
        /// its argument unchanged.
        /// </summary>
        private double pressureAngle;
        public double PressureAngle
        {
            get { return pressureAngle; }
            set { pressureAngle = value; }
        }

        /// <summary>
        /// Radial tooth height above the pitch circle, in the same length unit as module; the
        /// second constructor derives it as factor times module, and the default constructor uses
        /// 12.
        /// </summary>
        private double addendum;

        private double addendumCircleRadius;

        public double AddendumCircleRadius
        {
            get { return addendumCircleRadius; }
            set { addendumCircleRadius = value; }
        }

        /// <summary>
        /// Roll angle at which the involute reaches the addendum circle.
        /// </summary>
        private double theta;

        /// <summary>
        /// Polar angle of the involute at the addendum circle, i.e. theta minus atan(theta).
        /// </summary>
        private double alphare;

        public double Alphare
        {
            get { return alphare; }
            set { alphare = value; }
        }
        private double circularThickness;
        /// <summary>
        /// Roll angle at the pitch circle; alpharp is the matching polar angle.
        /// </summary>
        private double theta1;
        private double alpharp;

        public double Alpharp
        {
            get { return alpharp; }
            set { alpharp = value; }
        }
        private double epsilon;
        private double headToothangle;
        /// <summary>
        /// Angle at which the mirrored falling involute starts on the base circle.
        /// </summary>
        private double sigma;

        /// <summary>
        /// The full outline: the first tooth's points followed by the rotated copies, in drawing
        /// order, unrotated by Angle.
        /// </summary>
        private List<Vector2DClass> gearPointPairList;

        public List<Vector2DClass> GearPointPairList
        {
            get { return gearPointPairList; }
            set { gearPointPairList = value; }
        }

        private List<Vector2DClass> pitchCirclePointsList;

        public List<Vector2DClass> PitchCirclePoints
        {
            get { return pitchCirclePointsList; }
            set { pitchCirclePointsList = value; }
        }
        private List<Vector2DClass> baseCirclePointsList;

        public List<Vector2DClass> BaseCirclePointsList
        {
            get { return baseCirclePointsList; }
            set { baseCirclePointsList = value; }
        }

        private List<Vector2DClass>drawLineOfCotact;

        public List<Vector2DClass> DrawLineOfContact
        {
            get { return drawLineOfCotact; }
            set { drawLineOfCotact = value; }
        }

        private List<Vector2DClass> addendumCirclePoints;

        public List<Vector2DClass> AddendumCirclePoints
        {
            get { return addendumCirclePoints; }
            set { addendumCirclePoints = value; }
        }

        private List<Vector2DClass> deddundumCirclePoints;

        public List<Vector2DClass> DeddundumCirclePoints
        {
            get { return deddundumCirclePoints; }
            set { deddundumCirclePoints = value; }
        }

        /// <summary>
        /// Returns a new list with every outline point rotated counterclockwise by Angle about the
        /// origin using the standard rotation matrix, leaving the stored list as built. For Angle =
        /// π/2, the point (108, 0) becomes (0, 108) up to rounding.
        /// </summary>
        internal List<Vector2DClass> GetCurrentPointPairs()
        {
            List<Vector2DClass> currentPointPair = new List<Vector2DClass>();
            double thetaTemp = angle;
            double cosTheta = Math.Cos(thetaTemp);
            double sinTheta = Math.Sin(thetaTemp);
            foreach (Vector2DClass gearPoint in gearPointPairList)
            {
                double rotatedX = cosTheta * gearPoint.X - sinTheta * gearPoint.Y;
                double rotatedY = sinTheta * gearPoint.X + cosTheta * gearPoint.Y;
                currentPointPair.Add(new Vector2DClass(rotatedX, rotatedY));
            }
            return currentPointPair;
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public InvoluteGear()
        {
            centerX = 0;
            centerY = 0;
            angle = 0;
            // Defaults of 20 degrees, module 12, addendum 12 and 18 teeth give pitch radius 108,
            // addendum radius 120, dedendum radius 93 and a base radius of about 101.49.
            pressureAngle = 20.0 * (Math.PI / 180);
            module = 12;
            addendum = 12;
            numberOfTeeth = 18;
            // Must come last, because generation reads every field assigned above.
            PopulateGearPointPairList();
        }

        public InvoluteGear(int _numberOfTeeth, double _module, double _pressureAngle, double _addendumFactor)
        {
            centerX = 0;
            centerY = 0;
            angle = 0;
            pressureAngle = _pressureAngle * (Math.PI / 180);
            module = _module;
            // For example, factor 1 with module 12 gives an addendum of 12.
            addendum = _addendumFactor * module;
            numberOfTeeth = _numberOfTeeth;
            PopulateGearPointPairList();
        }

        public InvoluteGear(
            double _centerX, double _centerY,
            double _angle, double _pressureAngle,
            double _module, double _addendum, int _numberOfTeeth)
        {
            centerX = _centerX;
            centerY = _centerY;
            angle = _angle;
            // Stored without conversion, so this overload expects radians.
            pressureAngle = _pressureAngle;
            module = _module;
            addendum = _addendum;
            numberOfTeeth = _numberOfTeeth;
            PopulateGearPointPairList();
        }

        /// <summary>
        /// The tooth step must run before the reference curves, because it sets
        /// addendumCircleRadius and deddendumCircleRadius, which the addendum and dedendum circles
        /// read. The pitch and base circle methods recompute their own radii, and the base one
        /// reads pitchCircleRadius, so pitch must come before base.
        /// </summary>
        private void PopulateGearPointPairList()
        {
            gearPointPairList = new List<Vector2DClass>();

            List<Vector2DClass> firstToothProfile = PopulateFirstToothProfile();
            foreach (Vector2DClass toothProfilePoint in firstToothProfile)
                gearPointPairList.Add(toothProfilePoint);

            // Angular spacing between teeth; with 18 teeth it is 2π/18, about 0.349 rad (20
            // degrees).
            double rotationAngle = 2 * Math.PI / numberOfTeeth;

            // Copies for i = 1 through numberOfTeeth, each the first tooth turned by i steps and
            // appended in order of increasing angle.
            for (int i = 1; i <= numberOfTeeth; i++)
            {
                double rotationAngleStep = rotationAngle * i;
                List<Vector2DClass> subsequentToothProfile = PopulateSubsequentToothProfile(firstToothProfile, rotationAngleStep);

                foreach (Vector2DClass subsequentToothProfilePoint in subsequentToothProfile)
                    gearPointPairList.Add(subsequentToothProfilePoint);
            }
            PopuatePitchCircleRadiusPoints();
            PopulateBaseCircleRadiusPoints();
            PopulateDrawLineOfContact();
            PopulateAddendumCirclePoints();
            PopulateDeddundumCirclePoints();
        }

        /// <summary>
        /// Computes the radii and involute angles into fields, builds the four pieces of one tooth
        /// and turns every point by -alpharp. A point rolled by φ off the base circle lies at
        /// radius rb·√(1+φ²) and polar angle φ − atan φ. The formulas below invert that relation
        /// for the addendum and pitch circles.
        /// </summary>
        private List<Vector2DClass> PopulateFirstToothProfile()
        {
            pitchCircleRadius = module * numberOfTeeth / 2.0;
            addendumCircleRadius = pitchCircleRadius + addendum;
            // Root depth is 1.25 × module below the pitch circle; the defaults give 108 − 15 = 93.
            deddendumCircleRadius = pitchCircleRadius - 1.25 * module;
            baseCircleRadius = pitchCircleRadius * Math.Cos(pressureAngle);

            // The defaults give √(120²/101.49² − 1) ≈ 0.631 rad, so alphare ≈ 0.631 − 0.563 ≈
            // 0.068.
            theta = Math.Sqrt((addendumCircleRadius * addendumCircleRadius - baseCircleRadius * baseCircleRadius) / (baseCircleRadius * baseCircleRadius));
            alphare = theta - Math.Atan(theta);
            // Angular tooth thickness at the pitch circle: an arc of π·module/2 over
            // pitchCircleRadius, which reduces to π/numberOfTeeth, 0.1745 rad for 18 teeth.
            circularThickness = (Math.PI * module) / (2 * pitchCircleRadius);
            // Equals tan(pressureAngle) since rb = rp·cos α, so alpharp is the involute function
            // of the pressure angle, about 0.0149 for 20 degrees.
            theta1 = Math.Sqrt((pitchCircleRadius * pitchCircleRadius - baseCircleRadius * baseCircleRadius) / (baseCircleRadius * baseCircleRadius));
            alpharp = theta1 - Math.Atan(theta1);
            // The flank's angular climb from the pitch circle to the addendum circle. Removing it
            // from both sides of the pitch thickness gives the tip width headToothangle, about
            // 0.1745 − 2·0.0536 ≈ 0.067 for the defaults.
            epsilon = alphare - alpharp;

            headToothangle = circularThickness - 2 * epsilon;
            // With this value the falling flank crosses the pitch circle at sigma − alpharp, so
            // the tooth there spans headToothangle + 2·alphare − 2·alpharp = circularThickness.
            sigma = headToothangle + 2 * alphare;

            List<Vector2DClass> firstToothProfile = new List<Vector2DClass>();

            List<Vector2DClass> risingEdgePoints = PopulateRisingEdgePoints();
            List<Vector2DClass> topEdgePoints = PopulateTopEdgePoints();
            List<Vector2DClass> fallingEdgePoints = PopulateFallingEdgePoints(risingEdgePoints);
            List<Vector2DClass> bottomEdgePoints = PopulateBottomEdgePoints();

            // Turning every point by −alpharp brings the rising flank's pitch-circle crossing onto
            // the positive x axis, the pitch point used by the line of contact.
            double rotationAngle = alpharp;

            // Appended in the order rising, top, falling, bottom, so consecutive points trace the
            // tooth outline.
            foreach (Vector2DClass risingEdgePoint in risingEdgePoints)
            {
                risingEdgePoint.RotateBy(-rotationAngle);
                firstToothProfile.Add(risingEdgePoint);
            }
            foreach (Vector2DClass topEdgePoint in topEdgePoints)
            {
                topEdgePoint.RotateBy(-rotationAngle);
                firstToothProfile.Add(topEdgePoint);
            }
            foreach (Vector2DClass fallingEdgePoint in fallingEdgePoints)
            {
                fallingEdgePoint.RotateBy(-rotationAngle);
                firstToothProfile.Add(fallingEdgePoint);
            }
            foreach (Vector2DClass bottomEdgePoint in bottomEdgePoints)
            {
                bottomEdgePoint.RotateBy(-rotationAngle);
                firstToothProfile.Add(bottomEdgePoint);
            }

            return firstToothProfile;
        }

        /// <summary>
        /// Tip arc on the addendum circle, in steps of alphare/20. It runs from polar angle
        /// alphare, where the rising flank ends, to alphare + headToothangle, where the falling
        /// flank starts.
        /// </summary>
        private List<Vector2DClass> PopulateTopEdgePoints()
        {
            List<Vector2DClass> topEdgePoints = new List<Vector2DClass>();

            double topEdgeStepAngleRadian = alphare / 20;

            double x = addendumCircleRadius * Math.Cos(alphare);
            double y = addendumCircleRadius * Math.Sin(alphare);
            topEdgePoints.Add(new Vector2DClass(x, y));
            double i = 0.0;
            // The test reads the last point added, so the loop stops once a point reaches or
            // passes the end angle, and the final point can overshoot by less than one step.
            // atan(y/x) equals the polar angle only while x > 0.
            while (alphare + headToothangle > Math.Atan(y / x))
            {
                x = addendumCircleRadius * Math.Cos(alphare + i);
                y = addendumCircleRadius * Math.Sin(alphare + i);
                topEdgePoints.Add(new Vector2DClass(x, y));
                i += topEdgeStepAngleRadian;
            }
            return topEdgePoints;
        }

        /// <summary>
        /// Adds one root point at polar angle 360/numberOfTeeth degrees, before the −alpharp turn,
        /// where the next tooth's rising flank begins. It lies on the dedendum circle when that is
        /// inside the base circle, otherwise on the base circle. The defaults give about (87.39,
        /// 31.81).
        /// </summary>
        private List<Vector2DClass> PopulateBottomEdgePoints()
        {
            List<Vector2DClass> bottomEdgePoints = new List<Vector2DClass>();
            double toothAngle = 360.0 / numberOfTeeth;
            if (deddendumCircleRadius < baseCircleRadius)
            {
                double xStart = deddendumCircleRadius * Math.Cos(toothAngle * Math.PI / 180.0);
                double yStart = deddendumCircleRadius * Math.Sin(toothAngle * Math.PI / 180.0);
                bottomEdgePoints.Add(new Vector2DClass(xStart, yStart));
            }
            else
            {
                double xStart = baseCircleRadius * Math.Cos(toothAngle * Math.PI / 180.0);
                double yStart = baseCircleRadius * Math.Sin(toothAngle * Math.PI / 180.0);
                bottomEdgePoints.Add(new Vector2DClass(xStart, yStart));
            }
            return bottomEdgePoints;
        }

        /// <summary>
        /// Mirror image of the rising involute, reflected across the x axis and turned by sigma. It
        /// runs from the addendum circle (phi = theta, polar angle sigma − alphare) down to the
        /// base circle (phi = 0, polar angle sigma), so the outline keeps running in one direction.
        /// </summary>
        private List<Vector2DClass> PopulateFallingEdgePoints(List<Vector2DClass> _risingEdgePoints)
        {
            List<Vector2DClass> fallingEdgePoints = new List<Vector2DClass>();
            double deltaAngle = theta / 20;
            double phi = theta;
            // phi is reduced by accumulated steps, so rounding decides whether a point lands
            // exactly at phi = 0.
            while (phi >= 0)
            {
                double x = (baseCircleRadius * Math.Cos(phi) + baseCircleRadius * phi * Math.Sin(phi)) * Math.Cos(sigma) -
                (-baseCircleRadius * Math.Sin(phi) + baseCircleRadius * phi * Math.Cos(phi)) * Math.Sin(sigma);

                double y = (baseCircleRadius * Math.Cos(phi) + baseCircleRadius * phi * Math.Sin(phi)) * Math.Sin(sigma) +
                (-baseCircleRadius * Math.Sin(phi) + baseCircleRadius * phi * Math.Cos(phi)) * Math.Cos(sigma);

                fallingEdgePoints.Add(new Vector2DClass(x, y));
                phi -= deltaAngle;
            }

            // When the root lies inside the base circle, a radial drop at angle sigma carries the
            // flank down to the dedendum circle.
            if (deddendumCircleRadius <= baseCircleRadius)
            {
                fallingEdgePoints.Add(new Vector2DClass(deddendumCircleRadius * Math.Cos(sigma), deddendumCircleRadius * Math.Sin(sigma)));
            }
            return fallingEdgePoints;
        }

        /// <summary>
        /// Involute from the base-circle point (rb, 0) at phi = 0 up to roll angle theta, in steps
        /// of theta/20, ending at polar angle alphare on the addendum circle. Because phi grows by
        /// summed steps, rounding can miss the endpoint phi = theta.
        /// </summary>
        private List<Vector2DClass> PopulateRisingEdgePoints()
        {
            List<Vector2DClass> risingEdgePoints = new List<Vector2DClass>();

            double deltaAngle = theta / 20;
            double phi = 0.0;
            while (phi <= theta)
            {
                double x = baseCircleRadius * Math.Cos(phi) + baseCircleRadius * phi * Math.Sin(phi);
                double y = baseCircleRadius * Math.Sin(phi) - baseCircleRadius * phi * Math.Cos(phi);
                risingEdgePoints.Add(new Vector2DClass(x, y));
                phi += deltaAngle;
            }

            return risingEdgePoints;
        }

        /// <summary>
        /// Загатовка зубца шестеренки
        /// </summary>
        private List<Vector2DClass> PopulateSubsequentToothProfile(List<Vector2DClass> _firstToothProfile, double _rotationAngle)
        {
            // Rotates counterclockwise into new points and leaves the first tooth unchanged, so
            // the same tooth can be reused for every copy.
            List<Vector2DClass> subsequentToothProfile = new List<Vector2DClass>();

            double cosRotationAngle = Math.Cos(_rotationAngle);
            double sinRotationAngle = Math.Sin(_rotationAngle);

            foreach (Vector2DClass point in _firstToothProfile)
            {
                double x = point.X * cosRotationAngle - point.Y * sinRotationAngle;
                double y = point.X * sinRotationAngle + point.Y * cosRotationAngle;

                Vector2DClass rotatedPoint = new Vector2DClass(x, y);
                subsequentToothProfile.Add(rotatedPoint);
            }

            return subsequentToothProfile;
        }


        /// <summary>
        /// Recomputes pitchCircleRadius from module and numberOfTeeth, then samples 361 points at
        /// whole degrees 0 through 360, so the last point repeats the first and closes the
        /// polyline.
        /// </summary>
        public void PopuatePitchCircleRadiusPoints()
        {
            pitchCirclePointsList = new List<Vector2DClass>();

            pitchCircleRadius = module * numberOfTeeth / 2.0;

            for (int i = 0; i <= 360; i += 1)
            {
                double x = pitchCircleRadius * Math.Cos((i * Math.PI) / 180.0);
                double y = pitchCircleRadius * Math.Sin((i * Math.PI) / 180.0);
                pitchCirclePointsList.Add(new Vector2DClass(x, y));
            }
        }

        /// <summary>
        /// Reads pitchCircleRadius instead of recomputing it, so the result follows the last pitch
        /// radius computed.
        /// </summary>
        public void PopulateBaseCircleRadiusPoints()
        {
            baseCirclePointsList = new List<Vector2DClass>();

            baseCircleRadius = pitchCircleRadius * Math.Cos(pressureAngle);

            for (int i = 0; i <= 360; i += 1)
            {             
                double x = baseCircleRadius * Math.Cos((i * Math.PI) / 180.0);
                double y = baseCircleRadius * Math.Sin((i * Math.PI) / 180.0);
                baseCirclePointsList.Add(new Vector2DClass(x, y));
            }
        }
        /// <summary>
        /// Line of action: from where it touches the base circle, at the pressure angle, through
        /// the pitch point (pitchCircleRadius, 0) and on as far again.
        /// </summary>
        private void PopulateDrawLineOfContact()
        {
            drawLineOfCotact = new List<Vector2DClass>();

            // With the defaults: tangent point ≈ (95.37, 34.71), pitch point (108, 0) and far end
            // ≈ (120.63, −34.71).
            double x = baseCircleRadius * Math.Cos(pressureAngle);
            double y = baseCircleRadius * Math.Sin(pressureAngle);
            drawLineOfCotact.Add(new Vector2DClass(x, y));
            drawLineOfCotact.Add(new Vector2DClass(pitchCircleRadius, 0));
            drawLineOfCotact.Add(new Vector2DClass(2 * pitchCircleRadius - x, -y));
        }
        /// <summary>
        /// Uses addendumCircleRadius as last set by PopulateFirstToothProfile, sampled at 361
        /// whole-degree points.
        /// </summary>
        private void PopulateAddendumCirclePoints()
        {

            addendumCirclePoints = new List<Vector2DClass>();

            for (int i = 0; i <= 360; i += 1)
            {
                double x = addendumCircleRadius * Math.Cos((i * Math.PI) / 180.0);
                double y = addendumCircleRadius * Math.Sin((i * Math.PI) / 180.0);
                addendumCirclePoints.Add(new Vector2DClass(x, y));
            }
        }

        /// <summary>
        /// Same sampling on the dedendum radius, 93 for the defaults, which can lie inside or
        /// outside the base circle.
        /// </summary>
        private void PopulateDeddundumCirclePoints()
        {
            deddundumCirclePoints = new List<Vector2DClass>();

            for (int i = 0; i <= 360; i += 1)
            {
                double x = deddendumCircleRadius * Math.Cos((i * Math.PI) / 180.0);
                double y = deddendumCircleRadius * Math.Sin((i * Math.PI) / 180.0);
                deddundumCirclePoints.Add(new Vector2DClass(x, y));
            }
        }

    }
}
