using System.Windows.Forms;

namespace CycloidalPractice
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAscentAngle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDwellAngle = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDescentAngle = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBaseCircleRadius = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtOffset = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtRollerRadius = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.cmd_DisplayGraphs = new System.Windows.Forms.Button();
            this.cmd_ShowDisplacementGraph = new System.Windows.Forms.Button();
            this.cmd_AnimateCam = new System.Windows.Forms.Button();
            this.cmd_DrawCamProfile = new System.Windows.Forms.Button();
            this.cmd_NextStepCam = new System.Windows.Forms.Button();
            this.cmdAnimate = new System.Windows.Forms.Button();
            this.cmd_NextStep = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.label9 = new System.Windows.Forms.Label();
            this.zedGraphControl2 = new ZedGraph.ZedGraphControl();
            this.label10 = new System.Windows.Forms.Label();
            this.zedGraphControl3 = new ZedGraph.ZedGraphControl();
            this.label11 = new System.Windows.Forms.Label();
            this.zedGraphControl4 = new ZedGraph.ZedGraphControl();
            this.label12 = new System.Windows.Forms.Label();
            this.zedGraphControl7 = new ZedGraph.ZedGraphControl();
            this.label13 = new System.Windows.Forms.Label();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.zedGraphControl5 = new ZedGraph.ZedGraphControl();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.zedGraphControl6 = new ZedGraph.ZedGraphControl();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.timer5 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Text = "Ascent angle (deg)";
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // txtAscentAngle
            // 
            this.txtAscentAngle.Location = new System.Drawing.Point(136, 10);
            this.txtAscentAngle.Size = new System.Drawing.Size(90, 20);
            this.txtAscentAngle.Text = "120";
            this.txtAscentAngle.Name = "txtAscentAngle";
            this.txtAscentAngle.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 39);
            this.label2.Text = "Dwell angle (deg)";
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            // 
            // txtDwellAngle
            // 
            this.txtDwellAngle.Location = new System.Drawing.Point(136, 36);
            this.txtDwellAngle.Size = new System.Drawing.Size(90, 20);
            this.txtDwellAngle.Text = "60";
            this.txtDwellAngle.Name = "txtDwellAngle";
            this.txtDwellAngle.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 65);
            this.label3.Text = "Descent angle (deg)";
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            // 
            // txtDescentAngle
            // 
            this.txtDescentAngle.Location = new System.Drawing.Point(136, 62);
            this.txtDescentAngle.Size = new System.Drawing.Size(90, 20);
            this.txtDescentAngle.Text = "120";
            this.txtDescentAngle.Name = "txtDescentAngle";
            this.txtDescentAngle.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 91);
            this.label4.Text = "Lift (height)";
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(136, 88);
            this.txtHeight.Size = new System.Drawing.Size(90, 20);
            this.txtHeight.Text = "40";
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 117);
            this.label5.Text = "Base circle radius";
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            // 
            // txtBaseCircleRadius
            // 
            this.txtBaseCircleRadius.Location = new System.Drawing.Point(136, 114);
            this.txtBaseCircleRadius.Size = new System.Drawing.Size(90, 20);
            this.txtBaseCircleRadius.Text = "50";
            this.txtBaseCircleRadius.Name = "txtBaseCircleRadius";
            this.txtBaseCircleRadius.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 143);
            this.label6.Text = "Offset";
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            // 
            // txtOffset
            // 
            this.txtOffset.Location = new System.Drawing.Point(136, 140);
            this.txtOffset.Size = new System.Drawing.Size(90, 20);
            this.txtOffset.Text = "0";
            this.txtOffset.Name = "txtOffset";
            this.txtOffset.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 169);
            this.label7.Text = "Roller radius";
            this.label7.Name = "label7";
            this.label7.TabIndex = 12;
            // 
            // txtRollerRadius
            // 
            this.txtRollerRadius.Location = new System.Drawing.Point(136, 166);
            this.txtRollerRadius.Size = new System.Drawing.Size(90, 20);
            this.txtRollerRadius.Text = "10";
            this.txtRollerRadius.Name = "txtRollerRadius";
            this.txtRollerRadius.TabIndex = 13;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.radioButton4);
            this.groupBox1.Location = new System.Drawing.Point(8, 196);
            this.groupBox1.Size = new System.Drawing.Size(218, 110);
            this.groupBox1.Text = "Rise law";
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 14;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(10, 20);
            this.radioButton1.Text = "Constant velocity";
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabIndex = 15;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(10, 42);
            this.radioButton2.Text = "SHM";
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabIndex = 16;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(10, 64);
            this.radioButton3.Text = "Constant acceleration";
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabIndex = 17;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(10, 86);
            this.radioButton4.Text = "Cycloidal";
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.TabIndex = 18;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButton5);
            this.groupBox4.Controls.Add(this.radioButton6);
            this.groupBox4.Controls.Add(this.radioButton7);
            this.groupBox4.Controls.Add(this.radioButton8);
            this.groupBox4.Location = new System.Drawing.Point(8, 312);
            this.groupBox4.Size = new System.Drawing.Size(218, 110);
            this.groupBox4.Text = "Return law";
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabIndex = 19;
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Checked = true;
            this.radioButton5.Location = new System.Drawing.Point(10, 20);
            this.radioButton5.Text = "Constant velocity";
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.TabIndex = 20;
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(10, 42);
            this.radioButton6.Text = "SHM";
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.TabIndex = 21;
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(10, 64);
            this.radioButton7.Text = "Constant acceleration";
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.TabIndex = 22;
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(10, 86);
            this.radioButton8.Text = "Cycloidal";
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.TabIndex = 23;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton9);
            this.groupBox2.Controls.Add(this.radioButton10);
            this.groupBox2.Location = new System.Drawing.Point(8, 428);
            this.groupBox2.Size = new System.Drawing.Size(218, 66);
            this.groupBox2.Text = "Follower";
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 24;
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.Checked = true;
            this.radioButton9.Location = new System.Drawing.Point(10, 20);
            this.radioButton9.Text = "Knife edge";
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.TabIndex = 25;
            // 
            // radioButton10
            // 
            this.radioButton10.AutoSize = true;
            this.radioButton10.Location = new System.Drawing.Point(10, 42);
            this.radioButton10.Text = "Roller";
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.TabIndex = 26;
            // 
            // cmd_DisplayGraphs
            // 
            this.cmd_DisplayGraphs.Location = new System.Drawing.Point(8, 502);
            this.cmd_DisplayGraphs.Size = new System.Drawing.Size(218, 26);
            this.cmd_DisplayGraphs.Text = "Display Graphs";
            this.cmd_DisplayGraphs.Name = "cmd_DisplayGraphs";
            this.cmd_DisplayGraphs.TabIndex = 27;
            this.cmd_DisplayGraphs.Click += new System.EventHandler(this.cmd_DisplayGraphs_Click);
            // 
            // cmd_ShowDisplacementGraph
            // 
            this.cmd_ShowDisplacementGraph.Location = new System.Drawing.Point(8, 532);
            this.cmd_ShowDisplacementGraph.Size = new System.Drawing.Size(218, 26);
            this.cmd_ShowDisplacementGraph.Text = "Show Displacement Graph";
            this.cmd_ShowDisplacementGraph.Name = "cmd_ShowDisplacementGraph";
            this.cmd_ShowDisplacementGraph.TabIndex = 28;
            this.cmd_ShowDisplacementGraph.Click += new System.EventHandler(this.cmd_ShowDisplacementGraph_Click);
            // 
            // cmd_AnimateCam
            // 
            this.cmd_AnimateCam.Location = new System.Drawing.Point(8, 562);
            this.cmd_AnimateCam.Size = new System.Drawing.Size(218, 26);
            this.cmd_AnimateCam.Text = "Animate Cam";
            this.cmd_AnimateCam.Name = "cmd_AnimateCam";
            this.cmd_AnimateCam.TabIndex = 29;
            this.cmd_AnimateCam.Click += new System.EventHandler(this.cmd_AnimateCam_Click);
            // 
            // cmd_DrawCamProfile
            // 
            this.cmd_DrawCamProfile.Location = new System.Drawing.Point(8, 602);
            this.cmd_DrawCamProfile.Size = new System.Drawing.Size(218, 26);
            this.cmd_DrawCamProfile.Text = "Draw Cam Profile";
            this.cmd_DrawCamProfile.Name = "cmd_DrawCamProfile";
            this.cmd_DrawCamProfile.TabIndex = 30;
            this.cmd_DrawCamProfile.Click += new System.EventHandler(this.cmd_DrawCamProfile_Click);
            // 
            // cmd_NextStepCam
            // 
            this.cmd_NextStepCam.Enabled = false;
            this.cmd_NextStepCam.Location = new System.Drawing.Point(8, 632);
            this.cmd_NextStepCam.Size = new System.Drawing.Size(218, 26);
            this.cmd_NextStepCam.Text = "Next Cam Step";
            this.cmd_NextStepCam.Name = "cmd_NextStepCam";
            this.cmd_NextStepCam.TabIndex = 31;
            this.cmd_NextStepCam.Click += new System.EventHandler(this.cmd_NextStepCam_Click);
            // 
            // cmdAnimate
            // 
            this.cmdAnimate.Location = new System.Drawing.Point(8, 672);
            this.cmdAnimate.Size = new System.Drawing.Size(218, 26);
            this.cmdAnimate.Text = "Draw Displacement Diagram";
            this.cmdAnimate.Name = "cmdAnimate";
            this.cmdAnimate.TabIndex = 32;
            this.cmdAnimate.Click += new System.EventHandler(this.cmdAnimate_Click);
            // 
            // cmd_NextStep
            // 
            this.cmd_NextStep.Enabled = false;
            this.cmd_NextStep.Location = new System.Drawing.Point(8, 702);
            this.cmd_NextStep.Size = new System.Drawing.Size(218, 26);
            this.cmd_NextStep.Text = "Next Displacement Step";
            this.cmd_NextStep.Name = "cmd_NextStep";
            this.cmd_NextStep.TabIndex = 33;
            this.cmd_NextStep.Click += new System.EventHandler(this.cmd_NextStep_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(236, 8);
            this.label8.Text = "Displacement";
            this.label8.Name = "label8";
            this.label8.TabIndex = 34;
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Location = new System.Drawing.Point(236, 24);
            this.zedGraphControl1.Size = new System.Drawing.Size(332, 292);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.TabIndex = 35;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(576, 8);
            this.label9.Text = "Velocity";
            this.label9.Name = "label9";
            this.label9.TabIndex = 36;
            // 
            // zedGraphControl2
            // 
            this.zedGraphControl2.Location = new System.Drawing.Point(576, 24);
            this.zedGraphControl2.Size = new System.Drawing.Size(332, 292);
            this.zedGraphControl2.Name = "zedGraphControl2";
            this.zedGraphControl2.TabIndex = 37;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(916, 8);
            this.label10.Text = "Acceleration";
            this.label10.Name = "label10";
            this.label10.TabIndex = 38;
            // 
            // zedGraphControl3
            // 
            this.zedGraphControl3.Location = new System.Drawing.Point(916, 24);
            this.zedGraphControl3.Size = new System.Drawing.Size(332, 292);
            this.zedGraphControl3.Name = "zedGraphControl3";
            this.zedGraphControl3.TabIndex = 39;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(236, 322);
            this.label11.Text = "Cam profile";
            this.label11.Name = "label11";
            this.label11.TabIndex = 40;
            // 
            // zedGraphControl4
            // 
            this.zedGraphControl4.Location = new System.Drawing.Point(236, 338);
            this.zedGraphControl4.Size = new System.Drawing.Size(332, 292);
            this.zedGraphControl4.Name = "zedGraphControl4";
            this.zedGraphControl4.TabIndex = 41;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(576, 322);
            this.label12.Text = "Displacement diagram";
            this.label12.Name = "label12";
            this.label12.TabIndex = 42;
            // 
            // zedGraphControl7
            // 
            this.zedGraphControl7.Location = new System.Drawing.Point(576, 338);
            this.zedGraphControl7.Size = new System.Drawing.Size(332, 292);
            this.zedGraphControl7.Name = "zedGraphControl7";
            this.zedGraphControl7.TabIndex = 43;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(916, 322);
            this.label13.Text = "Results";
            this.label13.Name = "label13";
            this.label13.TabIndex = 44;
            // 
            // richTextBox2
            // 
            this.richTextBox2.Location = new System.Drawing.Point(916, 338);
            this.richTextBox2.Size = new System.Drawing.Size(332, 292);
            this.richTextBox2.Text = "";
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.TabIndex = 45;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(236, 636);
            this.label14.Text = "Displacement diagram, step by step";
            this.label14.Name = "label14";
            this.label14.TabIndex = 46;
            // 
            // zedGraphControl5
            // 
            this.zedGraphControl5.Location = new System.Drawing.Point(236, 652);
            this.zedGraphControl5.Size = new System.Drawing.Size(502, 226);
            this.zedGraphControl5.Name = "zedGraphControl5";
            this.zedGraphControl5.TabIndex = 47;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(236, 882);
            this.richTextBox1.Size = new System.Drawing.Size(502, 70);
            this.richTextBox1.Text = "";
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.TabIndex = 48;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(744, 636);
            this.label15.Text = "Cam profile, step by step";
            this.label15.Name = "label15";
            this.label15.TabIndex = 49;
            // 
            // zedGraphControl6
            // 
            this.zedGraphControl6.Location = new System.Drawing.Point(744, 652);
            this.zedGraphControl6.Size = new System.Drawing.Size(504, 226);
            this.zedGraphControl6.Name = "zedGraphControl6";
            this.zedGraphControl6.TabIndex = 50;
            // 
            // richTextBox3
            // 
            this.richTextBox3.Location = new System.Drawing.Point(744, 882);
            this.richTextBox3.Size = new System.Drawing.Size(504, 70);
            this.richTextBox3.Text = "";
            this.richTextBox3.Name = "richTextBox3";
            this.richTextBox3.TabIndex = 51;
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(1260, 960);
            this.Controls.Add(this.richTextBox3);
            this.Controls.Add(this.zedGraphControl6);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.zedGraphControl5);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.richTextBox2);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.zedGraphControl7);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.zedGraphControl4);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.zedGraphControl3);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.zedGraphControl2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.zedGraphControl1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmd_NextStep);
            this.Controls.Add(this.cmdAnimate);
            this.Controls.Add(this.cmd_NextStepCam);
            this.Controls.Add(this.cmd_DrawCamProfile);
            this.Controls.Add(this.cmd_AnimateCam);
            this.Controls.Add(this.cmd_ShowDisplacementGraph);
            this.Controls.Add(this.cmd_DisplayGraphs);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtRollerRadius);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtOffset);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtBaseCircleRadius);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDescentAngle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDwellAngle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAscentAngle);
            this.Controls.Add(this.label1);
            this.Name = "Form1";
            this.Text = "Cam displacement diagrams and cam profiles";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button cmd_AnimateCam;
        private Button cmd_NextStep;
    private RadioButton radioButton1;
    private RadioButton radioButton2;
    private RadioButton radioButton3;
    private RadioButton radioButton4;
    private RadioButton radioButton5;
    private RadioButton radioButton6;
    private RadioButton radioButton7;
    private RadioButton radioButton8;
    private Timer timer1;
    private Timer timer2;
    private Timer timer5;
        private Label label1;
        private TextBox txtAscentAngle;
        private Label label2;
        private TextBox txtDwellAngle;
        private Label label3;
        private TextBox txtDescentAngle;
        private Label label4;
        private TextBox txtHeight;
        private Label label5;
        private TextBox txtBaseCircleRadius;
        private Label label6;
        private TextBox txtOffset;
        private Label label7;
        private TextBox txtRollerRadius;
        private GroupBox groupBox1;
        private GroupBox groupBox4;
        private GroupBox groupBox2;
        private RadioButton radioButton9;
        private RadioButton radioButton10;
        private Button cmd_DisplayGraphs;
        private Button cmd_ShowDisplacementGraph;
        private Button cmd_DrawCamProfile;
        private Button cmd_NextStepCam;
        private Button cmdAnimate;
        private Label label8;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        private Label label9;
        private ZedGraph.ZedGraphControl zedGraphControl2;
        private Label label10;
        private ZedGraph.ZedGraphControl zedGraphControl3;
        private Label label11;
        private ZedGraph.ZedGraphControl zedGraphControl4;
        private Label label12;
        private ZedGraph.ZedGraphControl zedGraphControl7;
        private Label label13;
        private RichTextBox richTextBox2;
        private Label label14;
        private ZedGraph.ZedGraphControl zedGraphControl5;
        private RichTextBox richTextBox1;
        private Label label15;
        private ZedGraph.ZedGraphControl zedGraphControl6;
        private RichTextBox richTextBox3;
        private Timer timer3;
    }
}
