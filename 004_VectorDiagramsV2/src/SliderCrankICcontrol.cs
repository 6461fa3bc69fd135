/*
 * Holds the input boxes, result boxes and buttons for a slider-crank mechanism whose state lives
 * in a shared SliderCrank object, and drives that object's velocity and instantaneous-centre (IC)
 * drawing. UpdateValues copies the inputs into the SliderCrank and PopulateControls copies them
 * back. DRAW and ANALYZE call UpdateMechanism then UpdateDiagrams and show Omega3, VSlider and
 * VelCB to two decimals. DONE turns two combo-box choices into link numbers, line segments, a
 * label and a CheckConsec code before calling computeicbettwolinks, and PLAY calls compICplay.
 * Every button handler except ANALYZE first empties the curves and graph objects of the zgIC and
 * zgICpolygon panes so earlier drawings do not stay on screen.
 */
namespace VectorDiagramsV2
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZedGraph;
    using Label = System.Windows.Forms.Label;

    public class SliderCrankICcontrol : UserControl
    {
        private Button ICAnimation;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Button ICbetTwoLinks;
        private IContainer components = null;
        /// <summary>
        /// Shared with the rest of the program; every handler reads or writes its fields and calls
        /// its methods.
        /// </summary>
        private SliderCrank slidercrank;
        private MainForm mainform;
        private System.Windows.Forms.TextBox MsgBox;
        /// <summary>
        /// Combo-box text captured when DONE is clicked; compared only against the four item
        /// strings.
        /// </summary>
        private string Select1;
        private string Select2;
        private Button draw;
        private Button VelAna;
        private TextBox VelCB;
        private Label label1;
        private TextBox VelSlider;
        private TextBox omega3;
        private Label label12;
        private Label label13;
        private TextBox textBox2;
        private NumericUpDown theta2;
        private NumericUpDown omega;
        private TextBox textBox1;
        private Label label25;
        private Label label30;
        private Label label31;
        private Label label32;
        private Label label35;
        private NumericUpDown num4;
        private NumericUpDown num3;
        private NumericUpDown num2;
        private NumericUpDown num1;
        private ComboBox Link2;
        private ComboBox Link1;

        /// <summary>
        /// Both combo boxes get the same four items in the same order, and these strings must match
        /// the literals compared in ICbetTwoLinks_Click exactly.
        /// </summary>
        public SliderCrankICcontrol(SliderCrank _slidercrank, System.Windows.Forms.TextBox _MsgBox, MainForm _mainform)
        {
            this.InitializeComponent();
            this.slidercrank = _slidercrank;
            this.MsgBox = _MsgBox;
            this.mainform = _mainform;
            this.Link1.Items.Add("Link1");
            this.Link1.Items.Add("Link2");
            this.Link1.Items.Add("Slider");
            this.Link1.Items.Add("Link4");
            this.Link2.Items.Add("Link1");
            this.Link2.Items.Add("Link2");
            this.Link2.Items.Add("Slider");
            this.Link2.Items.Add("Link4");
        }

        /// <summary>
        /// Each link pair is accepted in either order, so choosing "Link2" then "Link1" gives the
        /// same result as "Link1" then "Link2": linknum1 = 1, linknum2 = 2, label "I12",
        /// CheckConsec 1.
        /// </summary>
        private void ICbetTwoLinks_Click(object sender, EventArgs e)
        {
            this.slidercrank.polygon = 4;
            this.slidercrank.zgIC.GraphPane.CurveList.Clear();
            this.slidercrank.zgIC.GraphPane.GraphObjList.Clear();
            this.slidercrank.zgICpolygon.GraphPane.CurveList.Clear();
            this.slidercrank.zgICpolygon.GraphPane.GraphObjList.Clear();
            this.Select1 = this.Link1.Text;
            this.Select2 = this.Link2.Text;
            // Runs before the pair is checked, so the position diagram is redrawn even when the
            // selection matches no case.
            this.slidercrank.UpdateICpositionDiagram();
            if (((this.Select1 == "Link1") && (this.Select2 == "Link2")) || ((this.Select1 == "Link2") && (this.Select2 == "Link1")))
            {
                this.slidercrank.linknum1 = 1;
                this.slidercrank.linknum2 = 2;
                this.slidercrank.link1 = this.slidercrank.lineseg1;
                this.slidercrank.link2 = this.slidercrank.lineseg2;
                this.slidercrank.label = "I12";
                this.slidercrank.CheckConsec = 1;
            }
            else if (((this.Select1 == "Slider") && (this.Select2 == "Link2")) || ((this.Select1 == "Link2") && (this.Select2 == "Slider")))
            {
                this.slidercrank.linknum1 = 2;
                this.slidercrank.linknum2 = 3;
                this.slidercrank.link1 = this.slidercrank.lineseg2;
                this.slidercrank.link2 = this.slidercrank.lineseg3;
                this.slidercrank.label = "I23";
                this.slidercrank.CheckConsec = 2;
            }
            else if (((this.Select1 == "Slider") && (this.Select2 == "Link4")) || ((this.Select1 == "Link4") && (this.Select2 == "Slider")))
            {
                this.slidercrank.linknum1 = 3;
                this.slidercrank.linknum2 = 4;
                this.slidercrank.link1 = this.slidercrank.lineseg3;
                this.slidercrank.link2 = this.slidercrank.lineseg4;
                this.slidercrank.label = "I34";
                this.slidercrank.CheckConsec = 3;
            }
            else if (((this.Select1 == "Link1") && (this.Select2 == "Link4")) || ((this.Select1 == "Link4") && (this.Select2 == "Link1")))
            {
                this.slidercrank.linknum1 = 4;
                this.slidercrank.linknum2 = 1;
                this.slidercrank.link1 = this.slidercrank.lineseg4;
                this.slidercrank.link2 = this.slidercrank.lineseg1;
                this.slidercrank.label = "I41";
                this.slidercrank.CheckConsec = 4;
            }
            else if (((this.Select1 == "Link1") && (this.Select2 == "Slider")) || ((this.Select1 == "Slider") && (this.Select2 == "Link1")))
            {
                // For the two non-adjacent pairs (codes 5 and 6), the segments assigned are
                // lineseg2/lineseg4 and lineseg1/lineseg3, not the segments numbered like the
                // chosen links.
                this.slidercrank.linknum1 = 1;
                this.slidercrank.linknum2 = 3;
                this.slidercrank.link1 = this.slidercrank.lineseg2;
                this.slidercrank.link2 = this.slidercrank.lineseg4;
                this.slidercrank.label = "I13";
                this.slidercrank.CheckConsec = 5;
            }
            else if (((this.Select1 == "Link4") && (this.Select2 == "Link2")) || ((this.Select1 == "Link2") && (this.Select2 == "Link4")))
            {
                this.slidercrank.linknum1 = 2;
                this.slidercrank.linknum2 = 4;
                this.slidercrank.link1 = this.slidercrank.lineseg1;
                this.slidercrank.link2 = this.slidercrank.lineseg3;
                this.slidercrank.label = "I24";
                this.slidercrank.CheckConsec = 6;
            }
            else
            {
                // Any other combination returns without computing and leaves only the redrawn
                // position diagram. This covers the same link chosen twice, an empty box, or text
                // typed into the combo box.
                return;
            }
            // Uses the linknum, link, label and CheckConsec fields set by the matching branch
            // above.
            this.slidercrank.computeicbettwolinks();
        }

        /// <summary>
        /// Copies the model into the controls, converting Th2 from radians to degrees. Assigning a
        /// NumericUpDown Value outside its Minimum..Maximum throws, for example a Th2 above 360
        /// degrees or an Omega2 above the default maximum of 100.
        /// </summary>
        public void PopulateControls()
        {
            this.slidercrank.zgIC.GraphPane.CurveList.Clear();
            this.slidercrank.zgIC.GraphPane.GraphObjList.Clear();
            this.slidercrank.zgICpolygon.GraphPane.CurveList.Clear();
            this.slidercrank.zgICpolygon.GraphPane.GraphObjList.Clear();
            this.num1.Value = (decimal)this.slidercrank.Length1;
            this.num2.Value = (decimal)this.slidercrank.Length2;
            this.num3.Value = (decimal)this.slidercrank.Offset;
            this.num4.Value = (decimal)this.slidercrank.Length4;
            this.theta2.Value = (decimal)this.RadianToDegree(this.slidercrank.Th2);
            this.omega.Value = (decimal)this.slidercrank.Omega2;
            this.omega3.Text = this.slidercrank.Omega3.ToString("N2");
            this.VelSlider.Text = this.slidercrank.VSlider.ToString("N2");
            this.VelCB.Text = this.slidercrank.VelCB.ToString("N2");
        }

        /// <summary>
        /// Only copies values into the model and does no recomputation, so callers must follow it
        /// with UpdateMechanism. Theta2 is stored in radians, so 60 degrees becomes about 1.0472.
        /// </summary>
        public void UpdateValues()
        {
            this.slidercrank.Length1 = Convert.ToDouble(this.num1.Value);
            this.slidercrank.Length2 = Convert.ToDouble(this.num2.Value);
            this.slidercrank.Offset = Convert.ToDouble(this.num3.Value);
            this.slidercrank.Length4 = Convert.ToDouble(this.num4.Value);
            this.slidercrank.Th2 = this.DegreeToRadian(Convert.ToDouble(this.theta2.Value));
            this.slidercrank.Omega2 = Convert.ToDouble(this.omega.Value);
        }

        /// <summary>
        /// Example: 90 gives π/2, about 1.5708.
        /// </summary>
        public double DegreeToRadian(double _degree)
        {
            return Math.PI * _degree / 180.0;
        }

        /// <summary>
        /// This is the inverse of DegreeToRadian, so π gives 180.
        /// </summary>
        public double RadianToDegree(double _radian)
        {
            return _radian * 180.0 / Math.PI;
        }

        private void draw_Click(object sender, EventArgs e)
        {
            this.slidercrank.zgIC.GraphPane.CurveList.Clear();
            this.slidercrank.zgIC.GraphPane.GraphObjList.Clear();
            this.slidercrank.zgICpolygon.GraphPane.CurveList.Clear();
            this.slidercrank.zgICpolygon.GraphPane.GraphObjList.Clear();
            // Must run before UpdateMechanism so the recalculation uses the values currently in
            // the boxes.
            this.UpdateValues();
            this.slidercrank.clearPane = true;
            this.slidercrank.zgIC.GraphPane.CurveList.Clear();
            this.slidercrank.zgIC.GraphPane.GraphObjList.Clear();
            this.slidercrank.zgICpolygon.GraphPane.CurveList.Clear();
            this.slidercrank.zgICpolygon.GraphPane.GraphObjList.Clear();
            // UpdateMechanism recomputes the mechanism and UpdateDiagrams redraws it, which
            // refreshes Omega3, VSlider and VelCB before they are shown below.
            this.slidercrank.UpdateMechanism();
            this.slidercrank.UpdateDiagrams();
            this.omega3.Text = this.slidercrank.Omega3.ToString("N2");
            this.VelSlider.Text = this.slidercrank.VSlider.ToString("N2");
            this.VelCB.Text = this.slidercrank.VelCB.ToString("N2");
        }

        /// <summary>
        /// Recomputes from the values already in the model without reading the input boxes, so
        /// edits made since the last DRAW are not applied. It also leaves the panes uncleared.
        /// </summary>
        private void VelAna_Click(object sender, EventArgs e)
        {
            this.slidercrank.UpdateMechanism();
            this.slidercrank.UpdateDiagrams();
            this.omega3.Text = this.slidercrank.Omega3.ToString("N2");
            this.VelSlider.Text = this.slidercrank.VSlider.ToString("N2");
            this.VelCB.Text = this.slidercrank.VelCB.ToString("N2");
        }

        private void ICAnimation_Click(object sender, EventArgs e)
        {
            this.slidercrank.zgIC.GraphPane.CurveList.Clear();
            this.slidercrank.zgIC.GraphPane.GraphObjList.Clear();
            this.slidercrank.zgICpolygon.GraphPane.CurveList.Clear();
            this.slidercrank.zgICpolygon.GraphPane.GraphObjList.Clear();
            // Redraws the position diagram on the emptied panes before compICplay starts.
            this.slidercrank.UpdateICpositionDiagram();
            this.slidercrank.compICplay();
        }

        /// <summary>
        /// Disposes the designer component container, if one exists, along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Starting values are L1 50, L2 66, offset 56, L4 100, theta2 60
        /// degrees and omega 10.5 rad/s, where {105,0,0,65536} means 105 with one decimal place.
        /// Omega's minimum is -100, set through the sign bit in the last element. Each input steps
        /// by 0.1, and the four length boxes allow up to 10,000,000,000, which is 1410065408 plus 2
        /// × 2^32.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.draw = new Button();
            this.omega = new NumericUpDown();
            this.textBox1 = new TextBox();
            this.label25 = new Label();
            this.theta2 = new NumericUpDown();
            this.label30 = new Label();
            this.label31 = new Label();
            this.label32 = new Label();
            this.label35 = new Label();
            this.num4 = new NumericUpDown();
            this.num3 = new NumericUpDown();
            this.num2 = new NumericUpDown();
            this.num1 = new NumericUpDown();
            this.groupBox4 = new GroupBox();
            this.ICAnimation = new Button();
            this.groupBox3 = new GroupBox();
            this.VelAna = new Button();
            this.VelCB = new TextBox();
            this.label1 = new Label();
            this.VelSlider = new TextBox();
            this.omega3 = new TextBox();
            this.label12 = new Label();
            this.label13 = new Label();
            this.groupBox2 = new GroupBox();
            this.Link2 = new ComboBox();
            this.Link1 = new ComboBox();
            this.ICbetTwoLinks = new Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.omega)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theta2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.theta2);
            this.groupBox1.Controls.Add(this.omega);
            this.groupBox1.Controls.Add(this.num4);
            this.groupBox1.Controls.Add(this.num3);
            this.groupBox1.Controls.Add(this.num2);
            this.groupBox1.Controls.Add(this.num1);
            this.groupBox1.Controls.Add(this.draw);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(160, 234);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Input parameters";
            // 
            // draw
            // 
            this.draw.Location = new Point(42, 197);
            this.draw.Name = "draw";
            this.draw.Size = new Size(71, 29);
            this.draw.TabIndex = 121;
            this.draw.Text = "DRAW";
            this.draw.UseVisualStyleBackColor = true;
            this.draw.Click += new EventHandler(this.draw_Click);
            // 
            // omega
            // 
            this.omega.BackColor = Color.FromArgb(192, 192, 255);
            this.omega.DecimalPlaces = 2;
            this.omega.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.omega.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.omega.Location = new Point(92, 162);
            this.omega.Minimum = new decimal(new int[] {100, 0, 0, -2147483648});
            this.omega.Name = "omega";
            this.omega.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.omega.Size = new Size(61, 20);
            this.omega.TabIndex = 118;
            this.omega.Value = new decimal(new int[] {105, 0, 0, 65536});
            // 
            // textBox1
            // 
            this.textBox1.BackColor = SystemColors.Control;
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Location = new Point(10, 157);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(79, 29);
            this.textBox1.TabIndex = 119;
            this.textBox1.Text = "Input Velocity(rad/s)";
            this.textBox1.TextAlign = HorizontalAlignment.Right;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = Color.Transparent;
            this.label25.Location = new Point(3, 134);
            this.label25.Name = "label25";
            this.label25.Size = new Size(91, 15);
            this.label25.TabIndex = 117;
            this.label25.Text = "Theta2(degrees)";
            // 
            // theta2
            // 
            this.theta2.BackColor = Color.FromArgb(192, 192, 255);
            this.theta2.DecimalPlaces = 2;
            this.theta2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.theta2.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.theta2.Location = new Point(92, 133);
            this.theta2.Maximum = new decimal(new int[] {360, 0, 0, 0});
            this.theta2.Name = "theta2";
            this.theta2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.theta2.Size = new Size(61, 20);
            this.theta2.TabIndex = 116;
            this.theta2.Value = new decimal(new int[] {60, 0, 0, 0});
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.BackColor = Color.Transparent;
            this.label30.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new Point(70, 106);
            this.label30.Name = "label30";
            this.label30.Size = new Size(20, 15);
            this.label30.TabIndex = 45;
            this.label30.Text = "L4";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.BackColor = Color.Transparent;
            this.label31.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new Point(47, 80);
            this.label31.Name = "label31";
            this.label31.Size = new Size(45, 15);
            this.label31.TabIndex = 46;
            this.label31.Text = "OffSet";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.BackColor = Color.Transparent;
            this.label32.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new Point(70, 53);
            this.label32.Name = "label32";
            this.label32.Size = new Size(20, 15);
            this.label32.TabIndex = 43;
            this.label32.Text = "L2";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.BackColor = Color.Transparent;
            this.label35.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new Point(70, 25);
            this.label35.Name = "label35";
            this.label35.Size = new Size(20, 15);
            this.label35.TabIndex = 44;
            this.label35.Text = "L1";
            // 
            // num4
            // 
            this.num4.BackColor = Color.Turquoise;
            this.num4.DecimalPlaces = 1;
            this.num4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.num4.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.num4.Location = new Point(92, 104);
            this.num4.Maximum = new decimal(new int[] {1410065408, 2, 0, 0});
            this.num4.Name = "num4";
            this.num4.Size = new Size(61, 20);
            this.num4.TabIndex = 49;
            this.num4.Value = new decimal(new int[] {100, 0, 0, 0});
            // 
            // num3
            // 
            this.num3.BackColor = Color.Lime;
            this.num3.DecimalPlaces = 1;
            this.num3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.num3.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.num3.Location = new Point(92, 77);
            this.num3.Maximum = new decimal(new int[] {1410065408, 2, 0, 0});
            this.num3.Name = "num3";
            this.num3.Size = new Size(61, 20);
            this.num3.TabIndex = 50;
            this.num3.Value = new decimal(new int[] {56, 0, 0, 0});
            // 
            // num2
            // 
            this.num2.BackColor = Color.FromArgb(255, 192, 192);
            this.num2.DecimalPlaces = 1;
            this.num2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.num2.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.num2.Location = new Point(92, 50);
            this.num2.Maximum = new decimal(new int[] {1410065408, 2, 0, 0});
            this.num2.Name = "num2";
            this.num2.Size = new Size(61, 20);
            this.num2.TabIndex = 47;
            this.num2.Value = new decimal(new int[] {66, 0, 0, 0});
            // 
            // num1
            // 
            this.num1.BackColor = Color.FromArgb(192, 192, 255);
            this.num1.DecimalPlaces = 1;
            this.num1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.num1.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.num1.Location = new Point(92, 23);
            this.num1.Maximum = new decimal(new int[] {1410065408, 2, 0, 0});
            this.num1.Name = "num1";
            this.num1.Size = new Size(61, 20);
            this.num1.TabIndex = 48;
            this.num1.Value = new decimal(new int[] {50, 0, 0, 0});
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.groupBox4.Controls.Add(this.ICAnimation);
            this.groupBox4.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new Point(170, 163);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(195, 74);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Animation";
            // 
            // ICAnimation
            // 
            this.ICAnimation.Location = new Point(59, 26);
            this.ICAnimation.Name = "ICAnimation";
            this.ICAnimation.Size = new Size(75, 32);
            this.ICAnimation.TabIndex = 0;
            this.ICAnimation.Text = "PLAY";
            this.ICAnimation.UseVisualStyleBackColor = true;
            this.ICAnimation.Click += new EventHandler(this.ICAnimation_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.VelAna);
            this.groupBox3.Controls.Add(this.VelCB);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.VelSlider);
            this.groupBox3.Controls.Add(this.omega3);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new Point(170, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(195, 154);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Velocity Analysis";
            // 
            // VelAna
            // 
            this.VelAna.Location = new Point(50, 118);
            this.VelAna.Name = "VelAna";
            this.VelAna.Size = new Size(95, 25);
            this.VelAna.TabIndex = 124;
            this.VelAna.Text = "ANALYZE";
            this.VelAna.UseVisualStyleBackColor = true;
            this.VelAna.Click += new EventHandler(this.VelAna_Click);
            // 
            // VelCB
            // 
            this.VelCB.BackColor = Color.FromArgb(255, 192, 192);
            this.VelCB.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.VelCB.Location = new Point(126, 51);
            this.VelCB.Name = "VelCB";
            this.VelCB.ReadOnly = true;
            this.VelCB.Size = new Size(51, 20);
            this.VelCB.TabIndex = 123;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(36, 52);
            this.label1.Name = "label1";
            this.label1.Size = new Size(85, 15);
            this.label1.TabIndex = 122;
            this.label1.Text = "Vel.C_B(mm/s)";
            // 
            // VelSlider
            // 
            this.VelSlider.BackColor = Color.Lime;
            this.VelSlider.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.VelSlider.Location = new Point(126, 83);
            this.VelSlider.Name = "VelSlider";
            this.VelSlider.ReadOnly = true;
            this.VelSlider.Size = new Size(53, 20);
            this.VelSlider.TabIndex = 121;
            // 
            // omega3
            // 
            this.omega3.BackColor = Color.FromArgb(255, 192, 192);
            this.omega3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.omega3.Location = new Point(126, 22);
            this.omega3.Name = "omega3";
            this.omega3.ReadOnly = true;
            this.omega3.Size = new Size(51, 20);
            this.omega3.TabIndex = 120;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = Color.Transparent;
            this.label12.Location = new Point(26, 76);
            this.label12.Name = "label12";
            this.label12.Size = new Size(93, 30);
            this.label12.TabIndex = 119;
            this.label12.Text = "Linear Velocity\r\nof Slider (mm/s)";
            this.label12.TextAlign = ContentAlignment.TopRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = Color.Transparent;
            this.label13.Location = new Point(24, 23);
            this.label13.Name = "label13";
            this.label13.Size = new Size(96, 15);
            this.label13.TabIndex = 118;
            this.label13.Text = "OmegaBC(rad/s)";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.Link2);
            this.groupBox2.Controls.Add(this.Link1);
            this.groupBox2.Controls.Add(this.ICbetTwoLinks);
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new Point(370, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(161, 232);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IC between any two links";
            // 
            // Link2
            // 
            this.Link2.FormattingEnabled = true;
            this.Link2.Location = new Point(45, 141);
            this.Link2.Name = "Link2";
            this.Link2.Size = new Size(71, 23);
            this.Link2.TabIndex = 5;
            // 
            // Link1
            // 
            this.Link1.FormattingEnabled = true;
            this.Link1.Location = new Point(45, 112);
            this.Link1.Name = "Link1";
            this.Link1.Size = new Size(71, 23);
            this.Link1.TabIndex = 4;
            // 
            // ICbetTwoLinks
            // 
            this.ICbetTwoLinks.Location = new Point(33, 184);
            this.ICbetTwoLinks.Name = "ICbetTwoLinks";
            this.ICbetTwoLinks.Size = new Size(93, 32);
            this.ICbetTwoLinks.TabIndex = 2;
            this.ICbetTwoLinks.Text = "DONE";
            this.ICbetTwoLinks.UseVisualStyleBackColor = true;
            this.ICbetTwoLinks.Click += new EventHandler(this.ICbetTwoLinks_Click);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = Color.PaleTurquoise;
            this.textBox2.BorderStyle = BorderStyle.None;
            this.textBox2.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.Location = new Point(6, 26);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(149, 67);
            this.textBox2.TabIndex = 1;
            this.textBox2.Text = "Select any two links between which I-Centres are to be found";
            this.textBox2.TextAlign = HorizontalAlignment.Center;
            // 
            // SliderCrankICcontrol
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "SliderCrankICcontrol";
            this.Size = new Size(534, 241);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.omega)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theta2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
