namespace VectorDiagramsV2
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using ZedGraph;

    /// <summary>
    /// The part's main window. It owns the six ZedGraphControls every mechanism draws on, the
    /// message box, a choice of the nine mechanisms, a PropertyGrid on the chosen one, a grid of its
    /// public double fields (the PropertyGrid shows only properties) and a button per job. The
    /// SliderCrank's instant centres run in its own SliderCrankICcontrol.
    /// </summary>
    public class MainForm : Form
    {
        public ZedGraphControl zgPosition, zgVelocity, zgAccel, zgSFA, zgIC, zgICpolygon;
        public TextBox MsgBox;
        public ComboBox Mechanism, Link1, Link2;
        public PropertyGrid Inputs;
        public DataGridView Fields;
        public Button Position, Velocity, Acceleration, StaticForce, ICAnimation, ICbetTwoLinks;
        public SliderCrankICcontrol sliderCrankIC;
        public object mechanism;
        private Panel left;

        public MainForm()
        {
            this.Text = "Vector Diagrams";
            this.Size = new Size(1300, 900);
            TableLayoutPanel graphs = new TableLayoutPanel();
            graphs.Dock = DockStyle.Fill;
            graphs.ColumnCount = 3;
            graphs.RowCount = 2;
            for (int i = 0; i < 3; i++) graphs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
            for (int i = 0; i < 2; i++) graphs.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.zgPosition = this.NewGraph(graphs, "Position");
            this.zgVelocity = this.NewGraph(graphs, "Velocity Vector Diagram");
            this.zgAccel = this.NewGraph(graphs, "Acceleration Vector Diagram");
            this.zgSFA = this.NewGraph(graphs, "Static Force Analysis Diagrams");
            this.zgIC = this.NewGraph(graphs, "Instant Centres");
            this.zgICpolygon = this.NewGraph(graphs, "IC Polygon");

            this.left = new Panel();
            this.left.Dock = DockStyle.Left;
            this.left.Width = 540;
            this.Inputs = new PropertyGrid();
            this.Inputs.Dock = DockStyle.Fill;
            this.MsgBox = new TextBox();
            this.MsgBox.Multiline = true;
            this.MsgBox.ReadOnly = true;
            this.MsgBox.Dock = DockStyle.Bottom;
            this.MsgBox.Height = 50;
            // Name and value of each public double field, written back to the mechanism on edit.
            this.Fields = new DataGridView();
            this.Fields.Dock = DockStyle.Bottom;
            this.Fields.Height = 220;
            this.Fields.AllowUserToAddRows = false;
            this.Fields.RowHeadersVisible = false;
            this.Fields.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Fields.Columns.Add("Field", "Field");
            this.Fields.Columns.Add("Value", "Value");
            this.Fields.Columns[0].ReadOnly = true;
            this.Fields.Columns[1].ValueType = typeof(double);
            this.Fields.CellValueChanged += (sender, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 1)
                    this.mechanism.GetType().GetField((string)this.Fields[0, e.RowIndex].Value).SetValue(this.mechanism, Convert.ToDouble(this.Fields[1, e.RowIndex].Value));
            };
            this.left.Controls.Add(this.Inputs);
            this.left.Controls.Add(this.Fields);
            this.left.Controls.Add(this.MsgBox);

            FlowLayoutPanel top = new FlowLayoutPanel();
            top.Dock = DockStyle.Top;
            top.AutoSize = true;
            this.Mechanism = new ComboBox();
            this.Mechanism.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Mechanism.Width = 160;
            this.Mechanism.Items.AddRange(new object[] { "SliderCrank", "FourBar", "FourBarQuickReturn", "QuickReturn",
                "WhitWorth", "ScotchYoke", "SixBar", "EllipticalTrammel", "DavisSteering" });
            top.Controls.Add(this.Mechanism);
            this.Position = this.NewButton(top, "Position", this.DrawPosition);
            this.Velocity = this.NewButton(top, "Velocity", this.DrawVelocity);
            this.Acceleration = this.NewButton(top, "Acceleration", this.DrawAcceleration);
            this.StaticForce = this.NewButton(top, "Static Force", this.DrawStaticForce);
            this.ICAnimation = this.NewButton(top, "IC Play", this.PlayIC);
            this.Link1 = new ComboBox();
            this.Link2 = new ComboBox();
            this.Link1.DropDownStyle = this.Link2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Link1.Width = this.Link2.Width = 70;
            top.Controls.Add(this.Link1);
            top.Controls.Add(this.Link2);
            this.ICbetTwoLinks = this.NewButton(top, "IC between Links", this.ICBetweenLinks);

            // Fill first, so it takes what the left panel and the top row leave.
            this.Controls.Add(graphs);
            this.Controls.Add(this.left);
            this.Controls.Add(top);

            this.Mechanism.SelectedIndexChanged += (sender, e) => this.Run(this.Choose);
            this.Mechanism.SelectedIndex = 0;
        }

        private ZedGraphControl NewGraph(TableLayoutPanel graphs, string title)
        {
            ZedGraphControl zg = new ZedGraphControl();
            zg.Dock = DockStyle.Fill;
            zg.GraphPane.Title.Text = title;
            graphs.Controls.Add(zg);
            return zg;
        }

        private Button NewButton(FlowLayoutPanel top, string text, Action job)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Click += (sender, e) => this.Run(job);
            top.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The mechanism classes report a failed construction as an ApplicationException; its
        /// message goes to the message box. Afterwards both grids show the mechanism's values.
        /// </summary>
        private void Run(Action job)
        {
            this.MsgBox.Text = "";
            try
            {
                job();
            }
            catch (ApplicationException ex)
            {
                this.MsgBox.Text = ex.Message;
            }
            this.Inputs.Refresh();
            foreach (DataGridViewRow row in this.Fields.Rows)
                row.Cells[1].Value = this.mechanism.GetType().GetField((string)row.Cells[0].Value).GetValue(this.mechanism);
        }

        /// <summary>
        /// A mechanism whose IsMechanism is false could not be assembled from its inputs; Run
        /// shows this, and the job draws nothing further.
        /// </summary>
        private void CheckAssembled()
        {
            PropertyInfo isMechanism = this.mechanism.GetType().GetProperty("IsMechanism");
            if (isMechanism != null && !(bool)isMechanism.GetValue(this.mechanism))
                throw new ApplicationException("These links cannot be assembled with these inputs; nothing new is drawn.");
        }

        private static void Clear(ZedGraphControl zg)
        {
            zg.GraphPane.CurveList.Clear();
            zg.GraphPane.GraphObjList.Clear();
            zg.Refresh();
        }

        /// <summary>
        /// Builds the chosen mechanism on the shared panes; its constructor draws it.
        /// </summary>
        private void Choose()
        {
            // Only some constructors draw velocity and acceleration, so no pane keeps the last
            // mechanism's diagram.
            Clear(this.zgVelocity);
            Clear(this.zgAccel);
            Clear(this.zgSFA);
            Clear(this.zgIC);
            Clear(this.zgICpolygon);
            if (this.sliderCrankIC != null)
            {
                this.left.Controls.Remove(this.sliderCrankIC);
                this.sliderCrankIC.Dispose();
                this.sliderCrankIC = null;
            }
            this.mechanism = null;
            this.Inputs.SelectedObject = null;
            this.Link1.Items.Clear();
            this.Link2.Items.Clear();
            this.Fields.Rows.Clear();
            switch ((string)this.Mechanism.SelectedItem)
            {
                case "SliderCrank": this.mechanism = new SliderCrank(this.zgPosition, this.zgVelocity, this.zgAccel, this.zgSFA, this.zgIC, this.zgICpolygon); break;
                case "FourBar": this.mechanism = new FourBar(this.zgPosition, this.zgVelocity, this.zgAccel, this.zgSFA, this.zgIC, this.zgICpolygon); break;
                case "FourBarQuickReturn": this.mechanism = new FourBarQuickReturn(this.zgPosition, this.zgVelocity, this.zgAccel, this.zgSFA); break;
                case "QuickReturn": this.mechanism = new QuickReturn(this.zgPosition, this.zgVelocity, this.zgAccel, this.zgSFA, this.zgIC, this.zgICpolygon); break;
                case "WhitWorth": this.mechanism = new WhitWorth(this.zgPosition, this.zgVelocity, this.zgAccel, this.zgSFA); break;
                case "ScotchYoke": this.mechanism = new ScotchYoke(this.zgPosition, this.zgVelocity, this.zgAccel, this.zgSFA); break;
                case "SixBar": this.mechanism = new SixBar(this.zgPosition, this.zgVelocity, this.zgAccel, this.zgSFA); break;
                case "EllipticalTrammel": this.mechanism = new EllipticalTrammel(this.zgPosition, this.zgVelocity, this.zgAccel); break;
                case "DavisSteering": this.mechanism = new DavisSteering(this.zgPosition, this.zgVelocity, this.zgAccel); break;
            }
            this.Inputs.SelectedObject = this.mechanism;
            foreach (FieldInfo field in this.mechanism.GetType().GetFields())
                if (field.FieldType == typeof(double))
                    this.Fields.Rows.Add(field.Name, field.GetValue(this.mechanism));
            if (this.mechanism is SliderCrank sliderCrank)
            {
                this.sliderCrankIC = new SliderCrankICcontrol(sliderCrank, this.MsgBox, this);
                this.left.Controls.Add(this.sliderCrankIC);
                // Its size is known once it has been scaled to the font, on joining the panel.
                this.left.Width = Math.Max(this.left.Width, this.sliderCrankIC.Width);
                this.sliderCrankIC.Dock = DockStyle.Bottom;
                this.sliderCrankIC.PopulateControls();
            }
            // FourBar's links are lineseg1 to lineseg4, QuickReturn's are its six links.
            int links = this.mechanism is FourBar ? 4 : this.mechanism is QuickReturn ? 6 : 0;
            for (int i = 1; i <= links; i++)
            {
                this.Link1.Items.Add("Link" + i);
                this.Link2.Items.Add("Link" + i);
            }
            this.StaticForce.Enabled = !(this.mechanism is SixBar || this.mechanism is EllipticalTrammel || this.mechanism is DavisSteering);
            this.ICAnimation.Enabled = this.ICbetTwoLinks.Enabled = this.Link1.Enabled = this.Link2.Enabled = links > 0;
        }

        /// <summary>
        /// Solves and draws the position. As SliderCrankICcontrol's DRAW does, it clears the IC
        /// panes, and clearPane makes the position draw start the static force pane afresh.
        /// FourBarQuickReturn, SixBar, EllipticalTrammel and DavisSteering also draw velocity and
        /// acceleration here. Ends the job if the links cannot be assembled.
        /// </summary>
        private void DrawPosition()
        {
            Clear(this.zgIC);
            Clear(this.zgICpolygon);
            switch (this.mechanism)
            {
                case SliderCrank m: m.clearPane = true; m.UpdateMechanism(); break;
                case FourBar m: m.clearPane = true; m.UpdateMechanism(m.IsOrientation); break;
                case FourBarQuickReturn m: m.clearPane = true; m.UpdateMechanism(); break;
                case QuickReturn m: m.clearPane = true; m.UpdateMechanism(); break;
                case WhitWorth m: m.clearPane = true; m.UpdateMechanism(); break;
                case ScotchYoke m: m.clearPane = true; m.UpdateMechanism(); break;
                case SixBar m: m.UpdateMechanism(); break;
                case EllipticalTrammel m: m.UpdateMechanism(); break;
                case DavisSteering m: m.UpdateMechanism(); break;
            }
            this.CheckAssembled();
        }

        private void DrawVelocity()
        {
            this.DrawPosition();
            switch (this.mechanism)
            {
                case SliderCrank m: m.CalculateVelocityVectors(); break;
                case FourBar m: m.CalculateVelocityVectors(); break;
                case QuickReturn m: m.CalculateVelocityVectors(); break;
                case WhitWorth m: m.CalculateVelocityVectors(); break;
                case ScotchYoke m: m.CalculateVelocityVectors(); break;
            }
        }

        /// <summary>
        /// The acceleration pass reads the angular velocities, so the velocity pass runs first.
        /// </summary>
        private void DrawAcceleration()
        {
            this.DrawVelocity();
            switch (this.mechanism)
            {
                case SliderCrank m: m.CalculateAccelerationVectors(); break;
                case FourBar m: m.CalculateAccelerationVectors(); break;
                case QuickReturn m: m.CalculateAccelerationVectors(); break;
                case WhitWorth m: m.CalculateAccelerationVectors(); break;
                case ScotchYoke m: m.CalculateAccelerationVectors(); break;
            }
        }

        /// <summary>
        /// The force diagrams read the position points, so the position is solved just before.
        /// </summary>
        private void DrawStaticForce()
        {
            this.DrawPosition();
            switch (this.mechanism)
            {
                case SliderCrank m: m.CalculateSFAVectors(); m.UpdateSFADiagrams(); break;
                case FourBar m: m.CalculateSFAVectors(); m.UpdateSFADiagrams(); break;
                // Its CalculateSFAVectors redraws the position itself, clearing the pane there.
                case FourBarQuickReturn m: m.clearPane = true; m.CalculateSFAVectors(); m.UpdateSFADiagrams(); break;
                case QuickReturn m: m.CalculateSFAVectors(); m.UpdateSFADiagrams(); break;
                case WhitWorth m: m.CalculateSFAVectors(); m.UpdateSFADiagrams(); break;
                case ScotchYoke m: m.CalculateSFAVectors(); m.UpdateSFADiagrams(); break;
            }
        }

        /// <summary>
        /// Animates all instant centres at the last drawn position.
        /// </summary>
        private void PlayIC()
        {
            Clear(this.zgIC);
            Clear(this.zgICpolygon);
            this.CheckAssembled();
            switch (this.mechanism)
            {
                case FourBar m: m.polygon = 4; m.FourBarICplay(); break;
                case QuickReturn m: m.UpdateICpositionDiagram(); m.CompICplay(); break;
            }
        }

        /// <summary>
        /// The instant centre between the two chosen links, at the last drawn position. FourBar
        /// returns after the panes are cleared when no pair is chosen or the same link twice;
        /// QuickReturn reports any pair it has no instant centre for.
        /// </summary>
        private void ICBetweenLinks()
        {
            Clear(this.zgIC);
            Clear(this.zgICpolygon);
            this.CheckAssembled();
            int a = Math.Min(this.Link1.SelectedIndex, this.Link2.SelectedIndex) + 1;
            int b = Math.Max(this.Link1.SelectedIndex, this.Link2.SelectedIndex) + 1;
            if (this.mechanism is FourBar fourBar)
            {
                fourBar.polygon = 4;
                fourBar.UpdateICpositionDiagram();
                if (a < 1 || a == b) return;
                LineSegment[] links = { fourBar.lineseg1, fourBar.lineseg2, fourBar.lineseg3, fourBar.lineseg4 };
                fourBar.linknum1 = a;
                fourBar.linknum2 = b;
                fourBar.link1 = links[a - 1];
                fourBar.link2 = links[b - 1];
                fourBar.label = "I" + a + b;
                fourBar.UpdateIC();
            }
            else if (this.mechanism is QuickReturn m)
            {
                m.UpdateICpositionDiagram();
                // The pairs and segments CompICplay uses; I34 and I16 lie at infinity.
                switch (10 * a + b)
                {
                    case 12: m.CheckConsec = 1; m.link1 = m.lineseg1; m.link2 = m.lineseg2; break;
                    case 23: m.CheckConsec = 2; m.link1 = m.lineseg2; m.link2 = m.lineseg3; break;
                    case 34: m.CheckConsec = 3; m.link1 = m.lineseg3; m.link2 = m.lineseg4; break;
                    case 14: m.CheckConsec = 4; m.link1 = m.lineseg1; m.link2 = m.lineseg4; break;
                    case 45: m.CheckConsec = 5; m.link1 = m.lineseg4; m.link2 = m.lineseg5; break;
                    case 56: m.CheckConsec = 6; m.link1 = m.lineseg5; m.link2 = m.lineseg6; break;
                    case 16: m.CheckConsec = 10; m.link1 = m.lineseg1; m.link2 = m.lineseg6; break;
                    case 13: m.CheckConsec = 8; m.link1 = m.lineseg2; m.link2 = m.lineseg7; break;
                    case 15: m.CheckConsec = 7; m.link1 = m.lineseg4; m.link2 = m.lineseg6; break;
                    default: throw new ApplicationException("QuickReturn has no instant centre for this pair of links.");
                }
                m.label = (a == 3 && b == 4) || (a == 1 && b == 6) ? "I" + a + b + " at infinity" : "I" + a + b;
                m.computeicbettwolinks();
            }
        }
    }
}
