namespace finalproject
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// Window of the profile demos: choose a profile, set its inputs, start it, and each timer tick
	/// draws one more frame with the trace of the mark.
	/// </summary>
	public class MainForm : Form
	{
		// Attributes
		private ComboBox profileComboBox = new ComboBox();
		private PropertyGrid propertyGrid = new PropertyGrid();
		private Button startButton = new Button();
		private Panel controlPanel = new Panel();
		private Timer timer = new Timer();
		private ProfileClass profile;
		private int frame;

		// Constructors
		public MainForm()
		{
			Text = "Profiles";
			ClientSize = new Size(900, 600);
			DoubleBuffered = true;
			ResizeRedraw = true;
			BackColor = Color.White;

			profileComboBox.Dock = DockStyle.Top;
			profileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			profileComboBox.Items.AddRange(new object[] { new CycloidProfileClass(), new EpicycloidProfileClass(), new HypocycloidProfileClass(), new InvoluteProfileClass() });
			profileComboBox.SelectedIndexChanged += profileComboBox_SelectedIndexChanged;
			propertyGrid.Dock = DockStyle.Fill;
			propertyGrid.PropertyValueChanged += (sender, e) => Populate();
			startButton.Dock = DockStyle.Bottom;
			startButton.Text = "Start";
			startButton.Click += startButton_Click;
			controlPanel.Dock = DockStyle.Left;
			controlPanel.Width = 250;
			controlPanel.Controls.Add(propertyGrid);
			controlPanel.Controls.Add(profileComboBox);
			controlPanel.Controls.Add(startButton);
			Controls.Add(controlPanel);

			timer.Interval = 20;
			timer.Tick += timer_Tick;
			profileComboBox.SelectedIndex = 0;
		}

		// Methods
		private void profileComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			profile = (ProfileClass)profileComboBox.SelectedItem;
			propertyGrid.SelectedObject = profile;
			Populate();
		}

		// Builds the chosen profile afresh for its current inputs: the moving objects first, as
		// the epicycloid's and hypocycloid's static circle uses the rolling radius they compute,
		// and the involute's tangent line only starts from zero length there
		private void Populate()
		{
			timer.Stop();
			frame = 0;
			profile.PopulateMovingObjects();
			profile.PopulateStaticObjects();
			// The rolling radius shown may just have been recomputed
			propertyGrid.Refresh();
			Invalidate();
		}

		private void startButton_Click(object sender, EventArgs e)
		{
			Populate();
			timer.Start();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			profile.UpdateFrame(frame++);
			// The profiles move the mark but keep no record of it, so its place is added here
			profile.TracePointsList.Add(profile.TracePoint.GetTransformedPointsList()[0]);
			if (!profile.IsAnimating)
			{
				timer.Stop();
			}
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			foreach (StaticObject staticObject in profile.StaticObjects)
			{
				DrawPoints(e.Graphics, staticObject.Color, staticObject.PointsList);
			}
			foreach (MovingObject movingObject in profile.MovingObjects)
			{
				DrawPoints(e.Graphics, movingObject.Color, movingObject.GetTransformedPointsList());
			}
			DrawPoints(e.Graphics, profile.TracePoint.Color, profile.TracePointsList);
		}

		// Maps the world window xMin..xMax, yMin..yMax onto the form right of the controls, y up,
		// with one scale for both axes so circles stay round
		private void DrawPoints(Graphics graphics, Color color, List<Vector2DClass> points)
		{
			if (points.Count < 2)
			{
				return;
			}
			double scale = Math.Min((ClientSize.Width - controlPanel.Width) / (profile.XMax - profile.XMin), ClientSize.Height / (profile.YMax - profile.YMin));
			PointF[] mapped = points.Select(p => new PointF((float)(controlPanel.Width + (p.X - profile.XMin) * scale), (float)((profile.YMax - p.Y) * scale))).ToArray();
			using (Pen pen = new Pen(color))
			{
				graphics.DrawLines(pen, mapped);
			}
		}
	}
}
