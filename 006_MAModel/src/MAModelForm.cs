/*
 * Builds the main window in code and connects the OpenTK view, the choice lists, the property grid
 * and the ZedGraph pane through the static state in MAGlobalClass. Nothing mechanism-related
 * happens until the glControl loads. Its Load handler creates the MAWorld and selects the first
 * mechanism. That selection cascades through the variant list into BuildMechanism, which sets
 * MAGlobalClass.ActiveMechanism, computes its simulation data and refills the graph lists. After
 * that the timer steps the active mechanism's CurrentFrame and repaints the view. Every handler
 * that needs the GL context or the world checks world for null, because list selections made in
 * the constructor already raise their events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using ZedGraph;

namespace MAModel
{
    /// <summary>
    /// The main form of this software: the glControl painting area shows the active mechanism
    /// moving, and the panel on the right chooses the mechanism and its variant, edits its
    /// parameters, picks the input joint trajectory and plots a graph of the simulation data.
    /// </summary>
    public class MAModelForm : Form
    {
        #region Member attributes
        private GLControl glControl;
        private Panel panelRight;
        private TableLayoutPanel tableChoices;
        private ComboBox cmbMechanism;
        private ComboBox cmbVariant;
        private ComboBox cmbTrajectory;
        private Button btnPlay;
        private ComboBox cmbGraphType;
        private ComboBox cmbGraphItem;
        private ComboBox cmbGraphKind;
        private ComboBox cmbGraphDir;
        private PropertyGrid propertyGrid;
        private ZedGraphControl zedGraphControl;
        private Timer timer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Stays null until glControl_Load, and each handler that needs it checks this first.
        /// </summary>
        private MAWorld world;
        /// <summary>
        /// The last mouse position seen; drag deltas are taken from it.
        /// </summary>
        private Point lastMouse;
        #endregion

        #region Constructor
        public MAModelForm()
        {
            // The controls must exist before their item lists are filled below.
            InitializeComponent();

            // WhitworthQuickReturn and DifferentialGearSet have no mechanism class.
            foreach (MainMechanisms mechanism in Enum.GetValues(typeof(MainMechanisms)))
                if (mechanism != MainMechanisms.WhitworthQuickReturn && mechanism != MainMechanisms.DifferentialGearSet)
                    cmbMechanism.Items.Add(mechanism);

            foreach (JointTrajectory trajectory in Enum.GetValues(typeof(JointTrajectory)))
                cmbTrajectory.Items.Add(trajectory);
            // Setting the selection raises cmbTrajectory_SelectedIndexChanged, but world is still
            // null, so only the static trajectory is written.
            cmbTrajectory.SelectedItem = MAGlobalClass.InputJointTrajectory;

            foreach (GraphType graphType in Enum.GetValues(typeof(GraphType)))
                cmbGraphType.Items.Add(graphType);
            // This raises cmbGraphType_SelectedIndexChanged, which fills the value list now and
            // leaves the item list until a world exists.
            cmbGraphType.SelectedItem = GraphType.JointGraph;
        }

        /// <summary>
        /// Creates every control in code and wires its handlers; the choice rows are added top to
        /// bottom in call order, with the play button in the last row.
        /// </summary>
        private void InitializeComponent()
        {
            glControl = new GLControl();
            panelRight = new Panel();
            tableChoices = new TableLayoutPanel();
            cmbMechanism = new ComboBox();
            cmbVariant = new ComboBox();
            cmbTrajectory = new ComboBox();
            btnPlay = new Button();
            cmbGraphType = new ComboBox();
            cmbGraphItem = new ComboBox();
            cmbGraphKind = new ComboBox();
            cmbGraphDir = new ComboBox();
            propertyGrid = new PropertyGrid();
            zedGraphControl = new ZedGraphControl();
            components = new System.ComponentModel.Container();
            timer = new Timer(components);

            glControl.Name = "glControl";
            glControl.Dock = DockStyle.Fill;
            glControl.Load += new EventHandler(glControl_Load);
            glControl.Paint += new PaintEventHandler(glControl_Paint);
            glControl.Resize += new EventHandler(glControl_Resize);
            glControl.MouseDown += new MouseEventHandler(glControl_MouseDown);
            glControl.MouseMove += new MouseEventHandler(glControl_MouseMove);
            glControl.MouseWheel += new MouseEventHandler(glControl_MouseWheel);
            glControl.MouseEnter += new EventHandler(glControl_MouseEnter);

            tableChoices.Dock = DockStyle.Top;
            tableChoices.AutoSize = true;
            tableChoices.ColumnCount = 2;
            AddChoice("Mechanism", "cmbMechanism", cmbMechanism, cmbMechanism_SelectedIndexChanged);
            AddChoice("Variant", "cmbVariant", cmbVariant, cmbVariant_SelectedIndexChanged);
            AddChoice("Input trajectory", "cmbTrajectory", cmbTrajectory, cmbTrajectory_SelectedIndexChanged);
            AddChoice("Graph", "cmbGraphType", cmbGraphType, cmbGraphType_SelectedIndexChanged);
            AddChoice("Joint / part", "cmbGraphItem", cmbGraphItem, cmbGraph_SelectedIndexChanged);
            AddChoice("Value", "cmbGraphKind", cmbGraphKind, cmbGraph_SelectedIndexChanged);
            AddChoice("Direction", "cmbGraphDir", cmbGraphDir, cmbGraph_SelectedIndexChanged);
            cmbGraphItem.DisplayMember = "Name";
            cmbGraphDir.Items.Add(LinkGraphType.Xdir);
            cmbGraphDir.Items.Add(LinkGraphType.Ydir);
            cmbGraphDir.SelectedIndex = 0;

            btnPlay.Name = "btnPlay";
            btnPlay.Text = "Pause";
            btnPlay.Click += new EventHandler(btnPlay_Click);
            tableChoices.Controls.Add(btnPlay, 1, tableChoices.RowCount++);

            propertyGrid.Name = "propertyGrid";
            propertyGrid.Dock = DockStyle.Top;
            propertyGrid.Height = 240;
            propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);

            zedGraphControl.Name = "zedGraphControl";
            zedGraphControl.Dock = DockStyle.Fill;

            // Docked controls lay out from the last added, so the fill goes in first.
            panelRight.Dock = DockStyle.Right;
            panelRight.Width = 420;
            panelRight.Controls.Add(zedGraphControl);
            panelRight.Controls.Add(propertyGrid);
            panelRight.Controls.Add(tableChoices);

            timer.Interval = 30;
            timer.Tick += new EventHandler(timer_Tick);

            ClientSize = new Size(1200, 760);
            Controls.Add(glControl);
            Controls.Add(panelRight);
            Text = "MAModel";
        }

        protected override void Dispose(bool disposing)
        {
            // The timer was created in this container, so disposing it stops and releases the
            // timer; base.Dispose handles the controls in Controls.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the label in column 0 and the list in column 1 of the same row.
        /// </summary>
        private void AddChoice(string label, string name, ComboBox comboBox, EventHandler handler)
        {
            comboBox.Name = name;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Width = 250;
            comboBox.SelectedIndexChanged += handler;
            tableChoices.Controls.Add(new System.Windows.Forms.Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, tableChoices.RowCount);
            // The post-increment means the label, added with the old RowCount, and this list share
            // one row before the count moves on.
            tableChoices.Controls.Add(comboBox, 1, tableChoices.RowCount++);
        }
        #endregion

        #region glControl events
        /// <summary>
        /// Every mechanism constructor compiles display lists, so the first one is built only here,
        /// once the glControl's context exists and is current.
        /// </summary>
        private void glControl_Load(object sender, EventArgs e)
        {
            glControl.MakeCurrent();
            world = new MAWorld();
            MAGlobalClass.World = world;
            world.ShadeModel = ShadeModel.Smooth;
            world.InitGL();

            // This raises cmbMechanism_SelectedIndexChanged, which builds the first mechanism; it
            // has to follow the world's creation because BuildMechanism does nothing while world
            // is null.
            cmbMechanism.SelectedIndex = 0;
            // The timer starts only after a mechanism has been made active, since timer_Tick reads
            // MAGlobalClass.ActiveMechanism without a check.
            timer.Start();
        }

        private void glControl_Paint(object sender, PaintEventArgs e)
        {
            // Paint can arrive before Load has created the world.
            if (world == null)
                return;

            glControl.MakeCurrent();
            world.RenderScene();
            glControl.SwapBuffers();
        }

        private void glControl_Resize(object sender, EventArgs e)
        {
            if (world == null)
                return;

            glControl.MakeCurrent();
            // After the viewport is updated, Invalidate repaints at the new size.
            world.OnResize(glControl.Width, glControl.Height);
            glControl.Invalidate();
        }

        /// <summary>
        /// Dragging with the left button rotates the view, with any other button pans it; the
        /// wheel zooms.
        /// </summary>
        private void glControl_MouseDown(object sender, MouseEventArgs e)
        {
            lastMouse = e.Location;
            // Taking focus here also lets wheel zoom work after a click.
            glControl.Focus();
        }

        // The wheel goes to the focused control, so the view takes focus as the mouse enters it.
        private void glControl_MouseEnter(object sender, EventArgs e)
        {
            glControl.Focus();
        }

        private void glControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Only moves with a button held change the view; dx and dy are pixel distances since
            // the last event.
            if (world != null && e.Button != MouseButtons.None)
            {
                int dx = e.X - lastMouse.X;
                int dy = e.Y - lastMouse.Y;

                if (e.Button == MouseButtons.Left)
                {
                    world.Rotationx += dx;
                    world.Rotationy += dy;
                }
                else
                {
                    // Screen y grows downward, so the vertical drag is added while the horizontal
                    // one is subtracted.
                    world.Panx -= dx;
                    world.Pany += dy;
                }
                glControl.Invalidate();
            }
            // Updated on every move, even without a button, so the next drag starts from where the
            // pointer is now.
            lastMouse = e.Location;
        }

        private void glControl_MouseWheel(object sender, MouseEventArgs e)
        {
            if (world == null)
                return;

            // Only the sign of Delta counts: each event scales by 1.1 or by 1/1.1, so one step in
            // each direction brings the zoom back.
            world.zoomlevel *= e.Delta > 0 ? 1.1 : 1 / 1.1;
            glControl.Invalidate();
        }
        #endregion

        #region Animation
        private void timer_Tick(object sender, EventArgs e)
        {
            MAAssembly mechanism = MAGlobalClass.ActiveMechanism;
            // Frames run from 0 to NoOfSteps inclusive and then wrap; with NoOfSteps 100, frame
            // 100 goes to 101 % 101 = 0.
            mechanism.CurrentFrame = (mechanism.CurrentFrame + 1) % (mechanism.NoOfSteps + 1);
            glControl.Invalidate();
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            timer.Enabled = !timer.Enabled;
            // The caption names the action a click will take, not the current state.
            btnPlay.Text = timer.Enabled ? "Pause" : "Play";
        }
        #endregion

        #region Mechanism choice
        private void cmbMechanism_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Variant entries named NotDefined are skipped by their string form.
            cmbVariant.Items.Clear();
            foreach (object variant in VariantsOf((MainMechanisms)cmbMechanism.SelectedItem))
                if (variant.ToString() != "NotDefined")
                    cmbVariant.Items.Add(variant);

            // A mechanism with no variants is built straight away. Otherwise, selecting index 0
            // raises the variant handler, which builds it.
            cmbVariant.Enabled = cmbVariant.Items.Count > 0;
            if (cmbVariant.Enabled)
                cmbVariant.SelectedIndex = 0;
            else
                BuildMechanism();
        }

        private void cmbVariant_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1, an empty or cleared selection, builds nothing.
            if (cmbVariant.SelectedIndex >= 0)
                BuildMechanism();
        }

        /// <summary>
        /// The variant enum each mechanism's constructor takes; the planetary gear set is varied by
        /// its drive type.
        /// </summary>
        private static Array VariantsOf(MainMechanisms mechanism)
        {
            switch (mechanism)
            {
                case MainMechanisms.Fourbar: return Enum.GetValues(typeof(FourBarVariants));
                case MainMechanisms.SliderCrank: return Enum.GetValues(typeof(SliderCrankVariants));
                case MainMechanisms.DoubleSlider: return Enum.GetValues(typeof(DoubleSliderVariants));
                case MainMechanisms.SteeringMechanism: return Enum.GetValues(typeof(SteeringVariants));
                case MainMechanisms.CamMechanism: return Enum.GetValues(typeof(CamMechanismVariant));
                case MainMechanisms.GearMechanism: return Enum.GetValues(typeof(GearMechanismVariant));
                case MainMechanisms.SixBar2: return Enum.GetValues(typeof(SixBar2Variants));
                case MainMechanisms.PlanetaryGearSet: return Enum.GetValues(typeof(DriveType));
                // An empty list disables the variant choice, so mechanisms without a variant enum
                // are built with a null variant.
                default: return new object[0];
            }
        }

        private static MAAssembly CreateMechanism(MainMechanisms mechanism, object variant)
        {
            switch (mechanism)
            {
                // The cast holds because the variant list was filled from the same mechanism's
                // enum in VariantsOf.
                case MainMechanisms.Fourbar: return new FourBarSpecialMechnism((FourBarVariants)variant);
                case MainMechanisms.SliderCrank: return new SliderCrankSpecialMech((SliderCrankVariants)variant);
                case MainMechanisms.DoubleSlider: return new DoubleSliderMechVariants((DoubleSliderVariants)variant);
                case MainMechanisms.SteeringMechanism: return new SteeringMechVariants((SteeringVariants)variant);
                case MainMechanisms.WiperMechanism: return new WiperMechanism();
                case MainMechanisms.FourbarQuickReturn: return new FourbarQuickReturnMech();
                case MainMechanisms.Pantograph: return new PantographMechanism();
                case MainMechanisms.CamMechanism: return new CamMechanismVariants((CamMechanismVariant)variant);
                case MainMechanisms.GearMechanism: return new GearMechanismVariants((GearMechanismVariant)variant);
                case MainMechanisms.SixBarMechanism: return new SixBarMechanism();
                case MainMechanisms.GenevaMechanism: return new GenevaMechanism();
                case MainMechanisms.JansenLinkage: return new JansenLinkage();
                case MainMechanisms.GhassaeiLinkage: return new GhassaeiLinkage();
                case MainMechanisms.KlannLinkage: return new KlannLinkage();
                case MainMechanisms.SixBar2: return new SixBar2((SixBar2Variants)variant);
                case MainMechanisms.PeaucellierLipkinLinkage: return new PeaucellierLipkinLinkage();
                case MainMechanisms.HartInversor: return new HartInversor();
                // Values without their own case land here. The drive type is set after the
                // constructor has run, so UpdateMechanism is called again to apply it.
                default:
                    PlanetaryGearSet planetary = new PlanetaryGearSet();
                    planetary.drive_type = (DriveType)variant;
                    planetary.UpdateMechanism();
                    return planetary;
            }
        }

        /// <summary>
        /// Builds the chosen mechanism with the glControl's context current and makes it the active
        /// one; each choice builds a new one.
        /// </summary>
        private void BuildMechanism()
        {
            // Selections made before the glControl has loaded are ignored; glControl_Load builds
            // the first mechanism itself.
            if (world == null)
                return;

            glControl.MakeCurrent();
            MAGlobalClass.SelectedMechanism = (MainMechanisms)cmbMechanism.SelectedItem;
            MAAssembly mechanism = CreateMechanism(MAGlobalClass.SelectedMechanism, cmbVariant.SelectedItem);
            MAGlobalClass.ActiveMechanism = mechanism;
            // The grid edits this instance, so property changes reach the active mechanism through
            // propertyGrid_PropertyValueChanged.
            propertyGrid.SelectedObject = mechanism;
            ShowSimData();
        }

        /// <summary>
        /// Recomputes the simulation data of the active mechanism, for the trajectory chosen, and
        /// shows it; SetView comes after the rebuild of the parts' display lists.
        /// </summary>
        private void ShowSimData()
        {
            MAAssembly mechanism = MAGlobalClass.ActiveMechanism;
            glControl.MakeCurrent();
            mechanism.ComputeSimData();
            // Keeps the frame inside the new step range; a frame of 150 with 100 steps becomes 150
            // % 101 = 49.
            mechanism.CurrentFrame = mechanism.CurrentFrame % (mechanism.NoOfSteps + 1);
            world.SetView(glControl.Width, glControl.Height);

            PlanetaryGearSet planetary = mechanism as PlanetaryGearSet;
            // Only a planetary gear set adds its ratio to the window title.
            Text = "MAModel - " + mechanism.Name + (planetary != null ? ", ratio " + planetary.result : "");

            // Refilling the items also replots the graph from the new data.
            FillGraphItems();
            glControl.Invalidate();
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            glControl.MakeCurrent();
            // UpdateMechanism applies the edited value to the mechanism's own model, with the
            // context current, before ShowSimData recomputes and shows the data.
            MAGlobalClass.ActiveMechanism.UpdateMechanism();
            ShowSimData();
        }

        private void cmbTrajectory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The trajectory is stored even before the world exists, so the first mechanism built
            // uses it.
            MAGlobalClass.InputJointTrajectory = (JointTrajectory)cmbTrajectory.SelectedItem;
            if (world != null)
                ShowSimData();
        }
        #endregion

        #region Graph
        private void cmbGraphType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The joints or parts go first, so no graph is drawn from the other kind of item.
            cmbGraphItem.Items.Clear();
            cmbGraphKind.Items.Clear();
            if ((GraphType)cmbGraphType.SelectedItem == GraphType.JointGraph)
                foreach (JointGraphType kind in Enum.GetValues(typeof(JointGraphType)))
                    cmbGraphKind.Items.Add(kind);
            else if ((GraphType)cmbGraphType.SelectedItem == GraphType.LinkGraph)
                for (LinkGraphType kind = LinkGraphType.LinkPos; kind <= LinkGraphType.LinkAccl; kind++)
                    cmbGraphKind.Items.Add(kind);

            // The Special graph has no values to choose, so the value list is left empty and
            // disabled.
            cmbGraphKind.Enabled = cmbGraphKind.Items.Count > 0;
            if (cmbGraphKind.Enabled)
                cmbGraphKind.SelectedIndex = 0;
            // Only part graphs have an x or y direction.
            cmbGraphDir.Enabled = (GraphType)cmbGraphType.SelectedItem == GraphType.LinkGraph;

            if (world != null)
                FillGraphItems();
        }

        /// <summary>
        /// Lists the joints or parts of the active mechanism, keeping the chosen one by its place.
        /// </summary>
        private void FillGraphItems()
        {
            MAAssembly mechanism = MAGlobalClass.ActiveMechanism;
            // The previous position is kept so that switching mechanism or recomputing leaves the
            // same place chosen where it still exists.
            int index = cmbGraphItem.SelectedIndex;

            cmbGraphItem.Items.Clear();
            if ((GraphType)cmbGraphType.SelectedItem == GraphType.JointGraph)
                cmbGraphItem.Items.AddRange(mechanism.JointsList.ToArray());
            else if ((GraphType)cmbGraphType.SelectedItem == GraphType.LinkGraph)
                cmbGraphItem.Items.AddRange(mechanism.PartsList.ToArray());

            cmbGraphItem.Enabled = cmbGraphItem.Items.Count > 0;
            if (cmbGraphItem.Enabled)
                cmbGraphItem.SelectedIndex = Math.Max(0, Math.Min(index, cmbGraphItem.Items.Count - 1));
            // Called directly so that the Special graph, which has no items to select, is drawn as
            // well.
            PlotGraph();
        }

        private void cmbGraph_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (world != null)
                PlotGraph();
        }

        /// <summary>
        /// Fills the graph pane from the chosen joint's or part's graph plot, or with the coupler
        /// curve.
        /// </summary>
        private void PlotGraph()
        {
            GraphPane pane = zedGraphControl.GraphPane;
            pane.CurveList.Clear();
            // The right axis stays hidden unless PlotPart turns it on for the angle curve.
            pane.Y2Axis.IsVisible = false;

            switch ((GraphType)cmbGraphType.SelectedItem)
            {
                case GraphType.JointGraph:
                    // The item can be null when the list is empty or nothing is selected.
                    if (cmbGraphItem.SelectedItem != null)
                        PlotJoint(pane, (MAJoint)cmbGraphItem.SelectedItem, (JointGraphType)cmbGraphKind.SelectedItem);
                    break;
                case GraphType.LinkGraph:
                    if (cmbGraphItem.SelectedItem != null)
                        PlotPart(pane, (MAPart)cmbGraphItem.SelectedItem, (LinkGraphType)cmbGraphKind.SelectedItem,
                            (LinkGraphType)cmbGraphDir.SelectedItem);
                    break;
                case GraphType.Special:
                    MAAssembly mechanism = MAGlobalClass.ActiveMechanism;
                    // The curve is rebuilt from the active mechanism's data before it is plotted.
                    mechanism.PopulateGraphPlotCouplerCurve();
                    pane.Title.Text = "Coupler curve";
                    pane.XAxis.Title.Text = "X (mm)";
                    pane.YAxis.Title.Text = "Y (mm)";
                    pane.AddCurve(mechanism.Name, mechanism.GraphPlotCouplerCurve.PointPairList, Color.Brown, SymbolType.None);
                    break;
            }

            // A mouse zoom or pan fixes the scale; a new item is scaled to its own data.
            foreach (Axis axis in new Axis[] { pane.XAxis, pane.YAxis, pane.Y2Axis })
                axis.Scale.MinAuto = axis.Scale.MaxAuto = axis.Scale.MajorStepAuto = axis.Scale.MinorStepAuto = true;
            // AxisChange recomputes the scales from the curves now that every range is set back to
            // automatic.
            zedGraphControl.AxisChange();
            zedGraphControl.Invalidate();
        }

        private void PlotJoint(GraphPane pane, MAJoint joint, JointGraphType kind)
        {
            MAGraphPlot plot;
            string unit;
            switch (kind)
            {
                case JointGraphType.JointValue:
                    joint.PopulateGraphPlotTheta();
                    plot = joint.GraphPlotTheta;
                    unit = joint.GetJVUnit();
                    break;
                case JointGraphType.JointVel:
                    joint.PopulateGraphPlotThetaDot();
                    plot = joint.GraphPlotThetaDot;
                    unit = joint.GetVelocityUnit();
                    break;
                case JointGraphType.JointAccl:
                    joint.PopulateGraphPlotThetaDDot();
                    plot = joint.GraphPlotThetaDDot;
                    unit = joint.GetAccelerationUnit();
                    break;
                // JointGenForce and any other value fall through to the generalised force plot.
                default:
                    joint.PopulateGraphPlotGenForce();
                    plot = joint.GraphPlotGenForce;
                    unit = joint.GetGenForceUnit();
                    break;
            }

            pane.Title.Text = joint.Name;
            pane.XAxis.Title.Text = "Time (s)";
            // The enum name of the kind becomes the y-axis title.
            pane.YAxis.Title.Text = kind + " (" + unit + ")";
            pane.AddCurve(joint.Name, plot.PointPairList, Color.Blue, SymbolType.None);
        }

        /// <summary>
        /// Plots the part's pin point, and its CG where the mechanism computes one, in the chosen
        /// direction, with the part's angle, angular velocity or acceleration on the right axis.
        /// </summary>
        private void PlotPart(GraphPane pane, MAPart part, LinkGraphType kind, LinkGraphType direction)
        {
            // Any direction other than Xdir is plotted as y.
            bool x = direction == LinkGraphType.Xdir;
            MAGraphPlot pin, cg, angle;
            string unit, angleUnit;
            switch (kind)
            {
                case LinkGraphType.LinkPos:
                    if (x) { part.PopulateGraphPlotLinearPositionX(); part.PopulateGraphPlotLinkCGPositionX(); }
                    else { part.PopulateGraphPlotLinearPositionY(); part.PopulateGraphPlotLinkCGPositionY(); }
                    part.PopulateGraphPlotTheta();
                    // The x-direction plots are the properties without a Y suffix, such as
                    // GraphPlotLinearPosition.
                    pin = x ? part.GraphPlotLinearPosition : part.GraphPlotLinearPositionY;
                    cg = x ? part.GraphPlotLinkCGPositionX : part.GraphPlotLinkCGPositionY;
                    angle = part.GraphPlotTheta;
                    unit = part.GetLJVUnit();
                    angleUnit = part.GetAJVUnit();
                    break;
                case LinkGraphType.LinkVel:
                    if (x) { part.PopulateGraphPlotLinearVelocityX(); part.PopulateGraphPlotLinkCGPVelocityX(); }
                    else { part.PopulateGraphPlotLinearVelocityY(); part.PopulateGraphPlotLinkCGPVelocityY(); }
                    part.PopulateGraphPlotThetaDot();
                    pin = x ? part.GraphPlotLinearVelocity : part.GraphPlotLinearVelocityY;
                    cg = x ? part.GraphPlotLinkCGVelocityX : part.GraphPlotLinkCGVelocityY;
                    angle = part.GraphPlotThetaDot;
                    unit = part.GetLVelocityUnit();
                    angleUnit = part.GetAVelocityUnit();
                    break;
                // LinkAccl and any value outside the two cases above plot acceleration.
                default:
                    if (x) { part.PopulateGraphPlotLinearAccelerationX(); part.PopulateGraphPlotLinkCGAccelerationX(); }
                    else { part.PopulateGraphPlotLinearAccelerationY(); part.PopulateGraphPlotLinkCGAccelerationY(); }
                    part.PopulateGraphPlotThetaDDot();
                    pin = x ? part.GraphPlotLinearAccelearation : part.GraphPlotLinearAccelearationY;
                    cg = x ? part.GraphPlotLinkCGAccelerationX : part.GraphPlotLinkCGAccelerationY;
                    angle = part.GraphPlotThetaDDot;
                    unit = part.GetLAccelerationUnit();
                    angleUnit = part.GetAAccelerationUnit();
                    break;
            }

            pane.Title.Text = part.Name;
            pane.XAxis.Title.Text = "Time (s)";
            pane.YAxis.Title.Text = kind + " " + direction + " (" + unit + ")";
            pane.AddCurve("pin " + direction, pin.PointPairList, Color.Blue, SymbolType.None);
            // The CG curve is added only when its plot has points.
            if (cg.PointPairList.Count > 0)
                pane.AddCurve("CG " + direction, cg.PointPairList, Color.Green, SymbolType.None);

            pane.Y2Axis.IsVisible = true;
            pane.Y2Axis.Title.Text = "angle (" + angleUnit + ")";
            // AddCurve returns the curve, and IsY2Axis moves it to the right axis so that its
            // units do not share the pin's scale.
            pane.AddCurve("angle", angle.PointPairList, Color.Red, SymbolType.None).IsY2Axis = true;
        }
        #endregion
    }
}
