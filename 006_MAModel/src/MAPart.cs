/*
 * Holds one rigid link of a mechanism: its shapes and pins, mass and CG data, a per-frame
 * transform list, and per-frame analysis results. Populate3DModel compiles the shapes and pins
 * into one OpenGL display list. Draw and DrawCoordSys then replay that list at a chosen frame by
 * applying the stored transform for that frame. The PopulateGraphPlot methods turn the analysis
 * lists into time-series point lists, taking the time for entry i from the active mechanism's
 * timeList. The angular plots convert radians to degrees, except for a part named "Ground".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using ValreNex;
using ZedGraph;

namespace MAModel
{
    /// <summary>
    /// Represents a rigid body with shape and inertia.
    /// Its main role is vizualization
    /// </summary>
    public class MAPart : MAComponent
    {
        #region Member attributes
        /// <summary>
        /// Part properties
        /// </summary>
        protected MAMassProperty massProperty = new MAMassProperty();
        protected MAPartCGProperty linkCGProperty = new MAPartCGProperty();

        /// <summary>
        /// Shapes are drawn in the part colour and pins in the global pin colour, both compiled
        /// into the same display list.
        /// </summary>
        protected List<MAShape> shapesList;
        protected List<MAPinShape> pinsList;

        #region linear position plot
        /// <summary>
        /// Each plot field holds one time series, cleared and refilled by its matching
        /// PopulateGraphPlot method.
        /// </summary>
        protected MAGraphPlot graphPlotLinearPosition = new MAGraphPlot();
        protected MAGraphPlot graphPlotLinearVelocity = new MAGraphPlot();
        protected MAGraphPlot graphPlotLinearAcceleration = new MAGraphPlot();
        protected MAGraphPlot graphPlotLinearPositionY = new MAGraphPlot();
        protected MAGraphPlot graphPlotLinearVelocityY = new MAGraphPlot();
        protected MAGraphPlot graphPlotLinearAccelerationY = new MAGraphPlot();
        #endregion

        #region angular position plot
        /// <summary>
        /// CG plots, filled from the CG position, velocity and acceleration lists by the Link CG
        /// methods below.
        /// </summary>
        protected MAGraphPlot graphPlotLinkCGPositionX = new MAGraphPlot();
        protected MAGraphPlot graphPlotLinkCGVelocityX = new MAGraphPlot();
        protected MAGraphPlot graphPlotLinkCGAccelerationX = new MAGraphPlot();
        protected MAGraphPlot graphPlotLinkCGPositionY = new MAGraphPlot();
        protected MAGraphPlot graphPlotLinkCGVelocityY = new MAGraphPlot();
        protected MAGraphPlot graphPlotLinkCGAccelerationY = new MAGraphPlot();

        /// <summary>
        /// Angle, angular velocity and angular acceleration plots, in degrees unless the part is
        /// named "Ground".
        /// </summary>
        protected MAGraphPlot graphPlotTheta = new MAGraphPlot();
        protected MAGraphPlot graphPlotThetaDot = new MAGraphPlot();
        protected MAGraphPlot graphPlotThetaDDot = new MAGraphPlot();
        #endregion
        #region linear position plot Accessor functions

        public MAGraphPlot GraphPlotLinkCGPositionX
        {
            get
            {
                return graphPlotLinkCGPositionX;
            }
            set
            {
                graphPlotLinkCGPositionX = value;
            }
        }

        public MAGraphPlot GraphPlotLinkCGVelocityX
        {
            get
            {
                return graphPlotLinkCGVelocityX;
            }
            set
            {
                graphPlotLinkCGVelocityX = value;
            }
        }

        public MAGraphPlot GraphPlotLinkCGAccelerationX
        {
            get
            {
                return graphPlotLinkCGAccelerationX;
            }
            set
            {
                graphPlotLinkCGAccelerationX = value;
            }
        }

        public MAGraphPlot GraphPlotLinkCGPositionY
        {
            get
            {
                return graphPlotLinkCGPositionY;
            }
            set
            {
                graphPlotLinkCGPositionY = value;
            }
        }

        public MAGraphPlot GraphPlotLinkCGVelocityY
        {
            get
            {
                return graphPlotLinkCGVelocityY;
            }
            set
            {
                graphPlotLinkCGVelocityY = value;
            }
        }

        public MAGraphPlot GraphPlotLinkCGAccelerationY
        {
            get
            {
                return graphPlotLinkCGAccelerationY;
            }
            set
            {
                graphPlotLinkCGAccelerationY = value;
            }
        }

        #endregion
        public List<MAShape> ShapesList
        {
            get
            {
                return shapesList;
            }
            set
            {
                shapesList = value;
            }
        }

        public List<MAPinShape> PinsList
        {
            get
            {
                return pinsList;
            }
            set
            {
                pinsList = value;
            }
        }

        #region MA 1.8.4
        /// <summary>
        /// Per-frame angular data in radians, as the plot methods convert it with 180 / pi.
        /// </summary>
        private List<double> linkAngPositionList;
        private List<double> linkAngVelocityList;
        private List<double> linkAngAccelerationList;

        /// <summary>
        /// Per-frame linear data; the plot methods split each vector into separate X and Y series.
        /// </summary>
        private List<MAVector> linkLinearPosList;
        private List<MAVector> linkLinearVelocityList;
        private List<MAVector> linkLinearAcclList;

        /// <summary>
        /// Per-frame CG data, plotted by the Link CG methods.
        /// </summary>
        private List<MAVector> linkCGPositionList;
        private List<MAVector> linkCGVelocityList;
        private List<MAVector> linkCGAcclList;

        /// <summary>
        /// Part linear position in local frame
        /// </summary>
        public List<MAVector> LinkCGPositionList
        {
            get
            {
                return linkCGPositionList;
            }
            set
            {
                linkCGPositionList = value;
            }
        }

        /// <summary>
        /// Part linear velocity in local frame
        /// </summary>
        public List<MAVector> LinkCGVelocityList
        {
            get
            {
                return linkCGVelocityList;
            }
            set
            {
                linkCGVelocityList = value;
            }
        }

        /// <summary>
        /// Part linear acceleration in local frame
        /// </summary>
        public List<MAVector> LinkCGAcclList
        {
            get
            {
                return linkCGAcclList;
            }
            set
            {
                linkCGAcclList = value;
            }
        }

        /// <summary>
        /// Part angular position (theta) in local frame
        /// </summary>
        public List<double> LinkAngPositonList
        {
            get
            {
                return linkAngPositionList;
            }
            set
            {
                linkAngPositionList = value;
            }
        }

        /// <summary>
        /// Part angular velocity in local frame
        /// </summary>
        public List<double> LinkAngVelocityList
        {
            get
            {
                return linkAngVelocityList;
            }
            set
            {
                linkAngVelocityList = value;
            }
        }

        /// <summary>
        /// Part angular acceleration in local frame
        /// </summary>
        public List<double> LinkAngAccelerationList
        {
            get
            {
                return linkAngAccelerationList;
            }
            set
            {
                linkAngAccelerationList = value;
            }
        }

        /// <summary>
        /// Part linear position in local frame at the pin location
        /// </summary>
        public List<MAVector> LinkLinearPosList
        {
            get
            {
                return linkLinearPosList;
            }
            set
            {
                linkLinearPosList = value;
            }
        }

        /// <summary>
        /// Part linear velocity in local frame at the pin location
        /// </summary>
        public List<MAVector> LinkLinearVelocityList
        {
            get
            {
                return linkLinearVelocityList;
            }
            set
            {
                linkLinearVelocityList = value;
            }
        }

        /// <summary>
        /// Part linear acceleration in local frame at the pin location
        /// </summary>
        public List<MAVector> LinkLinearAcclList
        {
            get
            {
                return linkLinearAcclList;
            }
            set
            {
                linkLinearAcclList = value;
            }
        }
        #region Link linear JV plot data

        public MAGraphPlot GraphPlotLinearPosition
        {
            get
            {
                return graphPlotLinearPosition;
            }
            set
            {
                graphPlotLinearPosition = value;
            }
        }

        public MAGraphPlot GraphPlotLinearVelocity
        {
            get
            {
                return graphPlotLinearVelocity;
            }
            set
            {
                graphPlotLinearVelocity = value;
            }
        }

        public MAGraphPlot GraphPlotLinearAccelearation
        {
            get
            {
                return graphPlotLinearAcceleration;
            }
            set
            {
                graphPlotLinearAcceleration = value;
            }
        }

        public MAGraphPlot GraphPlotLinearPositionY
        {
            get
            {
                return graphPlotLinearPositionY;
            }
            set
            {
                graphPlotLinearPositionY = value;
            }
        }

        public MAGraphPlot GraphPlotLinearVelocityY
        {
            get
            {
                return graphPlotLinearVelocityY;
            }
            set
            {
                graphPlotLinearVelocityY = value;
            }
        }

        public MAGraphPlot GraphPlotLinearAccelearationY
        {
            get
            {
                return graphPlotLinearAccelerationY;
            }
            set
            {
                graphPlotLinearAccelerationY = value;
            }
        }

        #endregion

        #region Link Angular JV plot data

        public MAGraphPlot GraphPlotTheta
        {
            get
            {
                return graphPlotTheta;
            }
            set
            {
                graphPlotTheta = value;
            }
        }

        public MAGraphPlot GraphPlotThetaDot
        {
            get
            {
                return graphPlotThetaDot;
            }
            set
            {
                graphPlotThetaDot = value;
            }
        }

        public MAGraphPlot GraphPlotThetaDDot
        {
            get
            {
                return graphPlotThetaDDot;
            }
            set
            {
                graphPlotThetaDDot = value;
            }
        }
        #endregion

        #endregion
        #endregion

        /// <summary>
        /// Part CM position in body frame (f).
        /// </summary>
        protected Vector3d massCenterf;

        /// <summary>
        /// Simulation data storage. Stores the link transformation from body frame
        /// to reference frame.
        /// </summary>
        protected List<Matrix4d> simDataTransF;

        /// <summary>
        /// Part color
        /// </summary>
        protected Color color;

        #region Accessor functions
        /// <summary>
        /// Position of the part CM wrt body frame
        /// </summary>
        public Vector3d MassCenterf
        {
            get 
            {
                return massCenterf; 
            }
            set
            {
                massCenterf = value;
            }
        }

        /// <summary>
        /// Part mass property like mass, moment of inertia etc.
        /// </summary>
        public MAMassProperty MassProperty
        {
            get
            {
                return massProperty;
            }
            set
            {
                massProperty = value;
            }
        }

        /// <summary>
        /// Part CG properties like velocity, accl etc in 3 spaces.
        /// </summary>
        public MAPartCGProperty LinkCGProperty
        {
            get
            {
                return linkCGProperty;
            }
            set
            {
                linkCGProperty = value;
            }
        }

        /// <summary>
        /// Transformation values for visualization during simulation and trace path.
        /// </summary>
        public List<Matrix4d> SimDataTransF
        {
            get
            {
                return simDataTransF;
            }
            set
            {
                simDataTransF = value;
            }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        #endregion
        #region Constructor
        /// <summary>
        /// All lists start empty rather than null, so ClearSimData and the plot methods can iterate
        /// them before any analysis has run.
        /// </summary>
        public MAPart()
        {
            shapesList = new List<MAShape>();
            pinsList = new List<MAPinShape>();
            simDataTransF = new List<Matrix4d>();

            //MA 1.8.4 Analysis data
            linkLinearAcclList = new List<MAVector>();
            linkLinearPosList = new List<MAVector>();
            linkLinearVelocityList = new List<MAVector>();

            linkAngPositionList = new List<double>();
            linkAngVelocityList = new List<double>();
            linkAngAccelerationList = new List<double>();

            linkCGPositionList = new List<MAVector>();
            linkCGVelocityList = new List<MAVector>();
            linkCGAcclList = new List<MAVector>();
        }
        #endregion

        #region 3D model methods

        /// <summary>
        /// Prepares part for 3D drawing.
        /// </summary>
        public override void Populate3DModel()
        {
            // A new list id is requested on every call, and Draw replays whichever id was
            // generated last.
            callListID = GL.GenLists(1);

            // The list is recorded with an identity current matrix, so only each shape's own
            // transform is baked into it.
            GL.LoadIdentity();

            // Compile mode records the commands without drawing them now; they run when Draw calls
            // CallList.
            GL.NewList(callListID, ListMode.Compile);

            // The colour goes into the list, so every replay draws the shapes in the colour the
            // part had when the list was compiled.
            GL.Color3(color);

            // Sets shape transformation for shapes
            foreach (MAShape modelShape in shapesList)
            {
                // Push and pop keep one shape's transform from adding onto the next shape's.
                GL.PushMatrix();
                // Copied to a local because MultMatrix takes its argument by ref.
                Matrix4d matrix = modelShape.Transf;
                GL.MultMatrix(ref matrix);
                modelShape.Draw();
                GL.PopMatrix();
            }

            // Pins share one global colour, set after the shapes so it does not tint them.
            GL.Color3(MAGlobalClass.PinColor);

            // Sets shape transformation for pins
            foreach (MAPinShape pinShape in pinsList)
            {
                GL.PushMatrix();
                Matrix4d matrix = pinShape.Transf;
                GL.MultMatrix(ref matrix);
                pinShape.Draw();
                GL.PopMatrix();
            }
            GL.EndList();
        }

        /// <summary>
        ///  Draws the link at a particular simulation frame.
        /// </summary>
        /// <param name="_frame">Simulation frame/step</param>
        public void Draw(int _frame)
        {
            // Out-of-range frames are ignored, so a part with no simulation transforms draws
            // nothing at any frame.
            if (_frame >= 0 && _frame < simDataTransF.Count)
            {

                // Saves the caller's matrix so this part's frame transform does not carry over to
                // the next part.
                GL.PushMatrix();

                Matrix4d matrix = simDataTransF[_frame];
                GL.MultMatrix(ref matrix);

                // Replays the list compiled by Populate3DModel; that method must have run before
                // this call.
                GL.CallList(callListID);

                GL.PopMatrix();
            }
        }

        /// <summary>
        /// Draw coordinate axes on the part at a specified frame
        /// </summary>
        /// <param name="_frame"></param>
        internal void DrawCoordSys(int _frame)
        {
            // Nothing is drawn when the part has no coordinate systems or the frame has no stored
            // transform.
            if (coordSysList != null && _frame >= 0 && _frame < simDataTransF.Count)
            {
                foreach (MACoordSys coordSys in coordSysList)
                {
                    // The frame's own transform inside the part, then the part's transform at
                    // this frame.
                    GL.PushMatrix();
                    Matrix4d matrix = coordSys.Transf * simDataTransF[_frame];
                    GL.MultMatrix(ref matrix);
                    MAAxes.Draw(30f, 2f);
                    GL.PopMatrix();
                }
            }
        }

        #endregion

        #region Analysis methods
        #region 1.8.4 Analysis methods
        /// <summary>
        /// Linear units are fixed strings; no conversion is applied to the plotted linear values.
        /// </summary>
        public string GetLJVUnit()
        {
            return "m";

        }

        public string GetLVelocityUnit()
        {
            return "m/s";

        }

        public string GetLAccelerationUnit()
        {
            return "m/s^2";

        }

        /// <summary>
        /// Angular units say degrees, matching the radian-to-degree conversion in the theta plots.
        /// </summary>
        public string GetAJVUnit()
        {
            return "degree";

        }

        public string GetAVelocityUnit()
        {
            return "degree/s";
        }

        public string GetAAccelerationUnit()
        {
            return "degree/s^2";
        }

        #region Link as a whole methods

        /// <summary>
        /// Entry i of the position list is paired with timeList[i]; the list must not be longer
        /// than timeList, or the index lookup throws.
        /// </summary>
        public void PopulateGraphPlotLinearPositionX()
        {
            graphPlotLinearPosition.PointPairList.Clear();

            int i = 0;

            // The time grid comes from the globally active mechanism, not from an assembly that
            // owns this part.
            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (MAVector vector in LinkLinearPosList)
            {
                // With the default grid, entry 5 is plotted at time 0.05.
                graphPlotLinearPosition.PointPairList.Add(timeValues[i], vector.X);
                i++;
            }
        }

        /// <summary>
        /// Same pairing as the X variant but takes the Y component of each position vector.
        /// </summary>
        public void PopulateGraphPlotLinearPositionY()
        {
            graphPlotLinearPositionY.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (MAVector vector in LinkLinearPosList)
            {
                graphPlotLinearPositionY.PointPairList.Add(timeValues[i], vector.Y);
                i++;
            }
        }

        /// <summary>
        /// Linear velocity X over time, with the same index pairing against timeList.
        /// </summary>
        public void PopulateGraphPlotLinearVelocityX()
        {
            graphPlotLinearVelocity.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (MAVector vector in LinkLinearVelocityList)
            {
                graphPlotLinearVelocity.PointPairList.Add(timeValues[i], vector.X);
                i++;
            }
        }

        /// <summary>
        /// Linear velocity Y over time; entry i pairs with timeList[i].
        /// </summary>
        public void PopulateGraphPlotLinearVelocityY()
        {
            graphPlotLinearVelocityY.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (MAVector vector in LinkLinearVelocityList)
            {
                graphPlotLinearVelocityY.PointPairList.Add(timeValues[i], vector.Y);
                i++;
            }
        }

        /// <summary>
        /// Reads the backing field directly rather than the property; both give the same list.
        /// </summary>
        public void PopulateGraphPlotLinearAccelerationX()
        {
            graphPlotLinearAcceleration.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (MAVector vector in linkLinearAcclList)
            {
                graphPlotLinearAcceleration.PointPairList.Add(timeValues[i], vector.X);
                i++;
            }
        }

        /// <summary>
        /// Linear acceleration Y over time, paired by index with the active time grid.
        /// </summary>
        public void PopulateGraphPlotLinearAccelerationY()
        {
            graphPlotLinearAccelerationY.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (MAVector vector in linkLinearAcclList)
            {
                graphPlotLinearAccelerationY.PointPairList.Add(timeValues[i], vector.Y);
                i++;
            }
        }

        /// <summary>
        /// Converts each stored angle from radians to degrees, so pi / 2 is plotted as 90.
        /// </summary>
        public void PopulateGraphPlotTheta()
        {
            graphPlotTheta.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (double theta in linkAngPositionList)
            {
                // The comparison is exact and case-sensitive; only a part named exactly "Ground"
                // keeps its raw values.
                if (String.Equals(name, "Ground"))
                {
                    graphPlotTheta.PointPairList.Add(timeValues[i], theta);
                }
                else
                    graphPlotTheta.PointPairList.Add(timeValues[i], theta * 180 / Math.PI);

                i++;
            }
        }

        /// <summary>
        /// Angular velocity, converted from radians to degrees per unit time except for "Ground".
        /// </summary>
        public void PopulateGraphPlotThetaDot()
        {
            graphPlotThetaDot.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (double thetaDot in LinkAngVelocityList)
            {
                if (String.Equals(name, "Ground"))
                {
                    graphPlotThetaDot.PointPairList.Add(timeValues[i], thetaDot);
                }
                else
                    graphPlotThetaDot.PointPairList.Add(timeValues[i], thetaDot * 180 / Math.PI);

                i++;
            }

        }

        /// <summary>
        /// Angular acceleration, with the same degree conversion and the same "Ground" exception.
        /// </summary>
        public void PopulateGraphPlotThetaDDot()
        {
            graphPlotThetaDDot.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (double thetaDDot in LinkAngAccelerationList)
            {
                if (String.Equals(name, "Ground"))
                {
                    graphPlotThetaDDot.PointPairList.Add(timeValues[i], thetaDDot);
                }
                else
                    graphPlotThetaDDot.PointPairList.Add(timeValues[i], thetaDDot * 180 / Math.PI);

                i++;
            }
        }

        #endregion

        #region Link CG methods
        /// <summary>
        /// CG position X over time; each CG entry i pairs with timeList[i].
        /// </summary>
        public void PopulateGraphPlotLinkCGPositionX()
        {
            graphPlotLinkCGPositionX.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (MAVector vector in LinkCGPositionList)
            {
                graphPlotLinkCGPositionX.PointPairList.Add(timeValues[i], vector.X);
                i++;
            }
        }

        /// <summary>
        /// CG velocity X over time, paired by index with the active mechanism's time grid.
        /// </summary>
        public void PopulateGraphPlotLinkCGPVelocityX()
        {
            graphPlotLinkCGVelocityX.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (MAVector vector in LinkCGVelocityList)
            {
                graphPlotLinkCGVelocityX.PointPairList.Add(timeValues[i], vector.X);
                i++;
            }
        }

        /// <summary>
        /// CG acceleration X; as with the others, a list longer than timeList makes the index
        /// lookup throw.
        /// </summary>
        public void PopulateGraphPlotLinkCGAccelerationX()
        {
            graphPlotLinkCGAccelerationX.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (MAVector vector in LinkCGAcclList)
            {
                graphPlotLinkCGAccelerationX.PointPairList.Add(timeValues[i], vector.X);
                i++;
            }
        }

        /// <summary>
        /// CG position Y, taken from the same position list as the X variant.
        /// </summary>
        public void PopulateGraphPlotLinkCGPositionY()
        {
            graphPlotLinkCGPositionY.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (MAVector vector in LinkCGPositionList)
            {
                graphPlotLinkCGPositionY.PointPairList.Add(timeValues[i], vector.Y);
                i++;
            }
        }

        /// <summary>
        /// CG velocity Y over time.
        /// </summary>
        public void PopulateGraphPlotLinkCGPVelocityY()
        {
            graphPlotLinkCGVelocityY.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (MAVector vector in LinkCGVelocityList)
            {
                graphPlotLinkCGVelocityY.PointPairList.Add(timeValues[i], vector.Y);
                i++;
            }
        }

        /// <summary>
        /// CG acceleration Y over time, the last of the six CG series.
        /// </summary>
        public void PopulateGraphPlotLinkCGAccelerationY()
        {
            graphPlotLinkCGAccelerationY.PointPairList.Clear();

            int i = 0;

            List<double> timeValues = MAGlobalClass.ActiveMechanism.timeList;

            foreach (MAVector vector in LinkCGAcclList)
            {
                graphPlotLinkCGAccelerationY.PointPairList.Add(timeValues[i], vector.Y);
                i++;
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
