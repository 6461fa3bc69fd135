/*
 * Defines the point type and the abstract base that holds every cam and motion parameter plus
 * three point lists. SHMProfile's overrides each call the base Populate method first, which
 * assigns new empty lists, then append points, after which callers read Trajectory, Trajectory2 or
 * Trajectory3. Every Populate method resets trajectory; the roller methods also reset trajectory2,
 * and the offset methods trajectory3. A list a method does not reset keeps whatever an earlier
 * call left in it.
 */
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.Collections.Generic;

namespace CycloidalPractice
{
    /// <summary>
    /// Mutable pair of doubles used for every plotted point, (angle, value) for the motion curves
    /// and plane coordinates for the cam outlines.
    /// </summary>
    public class MAPoint2D
    {
        double x;
        double y;

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public MAPoint2D()
        {
            x = 0.0;
            y = 0.0;
        }
        public MAPoint2D(double _x, double _y)
        {
            x = _x;
            y = _y;
        }
    }
    /// <summary>
    /// Fields are protected so subclasses compute with them directly; the properties pass values
    /// through with no checks, so range rules such as a positive noOfDivisions rest with whoever
    /// sets them.
    /// </summary>
    public abstract class MotionProfile
    {
        protected double initialValue;
        protected double finalValue;
        protected int noOfDivisions;
        protected double initialAngle;
        protected double finalAngle;
        protected double rpm;
        protected double dwellAngle;
        protected double descentAngle;
        protected Color curveColor;
        protected double currentValue;
        protected double currentAngle;
        /// <summary>
        /// trajectory is filled by every Populate override, trajectory2 and trajectory3 only by the
        /// roller and offset ones; each stays null until a Populate method that assigns it first
        /// runs.
        /// </summary>
        protected List<MAPoint2D> trajectory;
        protected List<MAPoint2D> trajectory2;
        protected List<MAPoint2D> trajectory3;
        protected double baseRadius;
        protected double offset;
        protected double rollerRadius;
        protected MAPoint2D anyPoint;
        public double InitialValue
        {
            get { return initialValue; }
            set { initialValue = value; }
        }
        public double Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        public double FinalValue
        {
            get { return finalValue; }
            set { finalValue = value; }
        }
        public double RollerRadius
        {
            get { return rollerRadius; }
            set { rollerRadius = value; }
        }
        public double DwellAngle
        {
            get { return dwellAngle; }
            set { dwellAngle = value; }
        }
        public double DescentAngle
        {
            get { return descentAngle; }
            set { descentAngle = value; }
        }
        public int NoOfDivisions
        {
            get { return noOfDivisions; }
            set { noOfDivisions = value; }
        }
        public double InitialAngle
        {
            get { return initialAngle; }
            set { initialAngle = value; }
        }
        public double FinalAngle
        {
            get { return finalAngle; }
            set { finalAngle = value; }
        }
        public double RPM
        {
            get { return rpm; }
            set { rpm = value; }
        }
        public double BaseRadius
        {
            get { return baseRadius; }
            set { baseRadius = value; }
        }
        public Color CurveColor
        {
            get { return curveColor; }
            set { curveColor = value; }
        }
        public double CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }
        public double CurrentAngle
        {
            get { return currentAngle; }
            set { currentAngle = value; }
        }

        public List<MAPoint2D> Trajectory
        {
            get { return trajectory; }
            set { trajectory = value; }
        }
        public List<MAPoint2D> Trajectory2
        {
            get { return trajectory2; }
            set { trajectory2 = value; }
        }
        public List<MAPoint2D> Trajectory3
        {
            get { return trajectory3; }
            set { trajectory3 = value; }
        }
        public MAPoint2D AnyPoint
        {
            get { return anyPoint; }
            set { anyPoint = value; }
        }
        public MotionProfile()
        {
        }
        /// <summary>
        /// Sets only the angle span, end values and division count; rpm, dwellAngle, descentAngle
        /// and the radii stay 0 unless set through the properties, and no list is created.
        /// </summary>
        public MotionProfile(double _initialAngle, double _finalAngle, double _initialValue, double _finalValue, int _noOfDivisions)
        {
            initialAngle = _initialAngle;
            finalAngle = _finalAngle;
            initialValue = _initialValue;
            finalValue = _finalValue;
            noOfDivisions = _noOfDivisions;
        }
        /// <summary>
        /// Also stores rpm, which the velocity and acceleration methods of SHMProfile turn into
        /// rad/s.
        /// </summary>
        public MotionProfile(double _initialAngle, double _finalAngle, double _initialValue, double _finalValue, int _noOfDivisions, double _rpm)
        {
            initialAngle = _initialAngle;
            finalAngle = _finalAngle;
            initialValue = _initialValue;
            finalValue = _finalValue;
            noOfDivisions = _noOfDivisions;
            rpm = _rpm;

        }
        /// <summary>
        /// Assigning a new list instead of clearing the old one means a list a caller took earlier
        /// through Trajectory keeps its points.
        /// </summary>
        public virtual void PopulateDisplacementTrajectory()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
        }
        public virtual void PopulateDisplacementTrajectory2()
        {
            trajectory = new List<MAPoint2D>();
        }
        public virtual void PopulateVelocityTrajectory()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
        }
        public virtual void PopulateVelocityTrajectory2()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
        }
        public virtual void PopulateAccelerationTrajectory()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
        }
        public virtual void PopulateAccelerationTrajectory2()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
        }
        public virtual void PopulateCamProfileKnifeEdgeZeroOffset()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
        }
        public virtual void PopulateCamProfileKnifeEdgeZeroOffset2()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
        }
        /// <summary>
        /// The offset variants also reset trajectory3, which the overrides fill with the touching
        /// points.
        /// </summary>
        public virtual void PopulateCamProfileKnifeEdgeOffset()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
            trajectory3 = new List<MAPoint2D>();
        }
        public virtual void PopulateCamProfileKnifeEdgeOffset2()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
            trajectory3 = new List<MAPoint2D>();
        }
        /// <summary>
        /// These two only reset trajectory; SHMProfile does not override them, so on an SHMProfile
        /// they leave it empty.
        /// </summary>
        public virtual void PopulateBaseCircle()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
        }
        public virtual void PopulateBaseCircleWithOffset()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
        }
        /// <summary>
        /// Roller variants also reset trajectory2, which the overrides fill with the second
        /// outline.
        /// </summary>
        public virtual void PopulateCamProfileRoller()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
            trajectory2 = new List<MAPoint2D>();
        }
        public virtual void PopulateCamProfileRoller2()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
            trajectory2 = new List<MAPoint2D>();
        }
        /// <summary>
        /// Resets all three lists, since the roller offset overrides fill all three.
        /// </summary>
        public virtual void PopulateCamProfileRollerOffset()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
            trajectory2 = new List<MAPoint2D>();
            trajectory3 = new List<MAPoint2D>();
        }
        public virtual void PopulateCamProfileRollerOffset2()
        {
            trajectory = new List<MAPoint2D>();         //clear old data if any!
            trajectory2 = new List<MAPoint2D>();
            trajectory3 = new List<MAPoint2D>();
        }
    }
}
