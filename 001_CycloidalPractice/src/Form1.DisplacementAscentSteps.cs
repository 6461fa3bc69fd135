using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace CycloidalPractice
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts the step-by-step displacement construction on zedGraphControl5: clears the pane,
		/// resets the step state and runs the first rise step. Each later step is started by
		/// cmd_NextStep, and AnimateDwell2 enables this button again at the end.
		/// </summary>
		private void cmdAnimate_Click(object sender, System.EventArgs e)
		{
			_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
			_dwellAngle    = Convert.ToDouble(txtDwellAngle.Text);
			_descentAngle = Convert.ToDouble(txtDescentAngle.Text);
			_finalValue	= Convert.ToDouble(txtHeight.Text);
			_baseRadius  = Convert.ToDouble(txtBaseCircleRadius.Text);
			_offset      = Convert.ToDouble(txtOffset.Text);
			_rollerRadius = Convert.ToDouble(txtRollerRadius.Text);

			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;
			pane5.CurveList.Clear();
			pane5.GraphObjList.Clear();

			// The semicircle (radius h/2) and the circle (radius h/2π) are drawn around the start of
			// the rise and the end of the descent, so both axes leave room beyond the diagram.
			pane5.XAxis.Scale.Min = -_finalValue/2 - 10;
			pane5.XAxis.Scale.Max = 370 + _finalValue/2;
			pane5.YAxis.Scale.Min = -_finalValue/(2*Math.PI) - 10;
			pane5.YAxis.Scale.Max = _finalValue + 10;
			zedGraphControl5.AxisChange();

			// cmd_NextStep raises stepnumber to 2 on its first click, which starts rise step 2.
			stepnumber=1;
			stepnumber2=0;
			flag=0;

			timer1 = new Timer();
			timer1.Interval = 200;
			timer1.Tick += new EventHandler(AnimateAscentDisplacementStep1);
			timer1.Start();
			cmdAnimate.Enabled=false;
		}


		/// <summary>
		/// First rise step: one vertical division line per tick, from 0 across the ascent angle.
		/// </summary>
		private void AnimateAscentDisplacementStep1(object sender, System.EventArgs e)
		{
			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
			}
			catch (FormatException)
			{
				return;
			}

			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;

			double _x = ia1*_finalAngle/_noOfDivisions;

			PointPairList list5 = new PointPairList();
			list5.Add(_x, 0);
			list5.Add(_x, _finalValue);

			LineItem curve5 = pane5.AddCurve( "", list5, Color.Black, SymbolType.None );
			richTextBox1.Text="Draw vertical lines equal to number of divisions ranging throughout the ascent angle.";

			if(ia1 == _noOfDivisions)
			{
				timer1.Stop();
				cmd_NextStep.Enabled=true;

				//reset values
				ia1 = 0;
			}
			else
				ia1++;

			zedGraphControl5.Refresh();
		}


		/// <summary>
		/// Second rise step: horizontal lines for uniform velocity, a semicircle for harmonic, slant
		/// lines for uniform acceleration, and a circle for cycloidal.
		/// </summary>
		private void AnimateAscentDisplacementStep2(object sender, System.EventArgs e)
		{
			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
			}
			catch (FormatException)
			{
				return;
			}

			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;
			PointPairList list5 = new PointPairList();
			bool done;

			if(radioButton1.Checked)
			{
				double _y = ia2*_finalValue/_noOfDivisions;
				list5.Add(0, _y);
				list5.Add(_finalAngle, _y);
				richTextBox1.Text="Draw horizontal lines.";
				done = ia2 == _noOfDivisions;
			}
			else if(radioButton2.Checked)
			{
				// The semicircle of radius h/2 is centred at (0, h/2) and runs 10 degrees per tick
				// from the bottom (270) over the left side to the top (90).
				double _r = _finalValue/2;
				double angle = 270 - 10*ia2;
				if(ia2 != 0)
					list5.Add(_r*Math.Cos((angle+10)*Math.PI/180), _r + _r*Math.Sin((angle+10)*Math.PI/180));
				list5.Add(_r*Math.Cos(angle*Math.PI/180), _r + _r*Math.Sin(angle*Math.PI/180));
				richTextBox1.Text="Draw semicircle of diameter equal to maximum height of the follower.";
				done = ia2 == 18;
			}
			else if(radioButton3.Checked)
			{
				// First half: from the bottom of the rise start to the i-th division from the bottom
				// on the centre vertical line; second half: from there to the top of the rise end.
				if(ia2 <= _noOfDivisions/2)
				{
					list5.Add(0, 0);
					list5.Add(_finalAngle/2, ia2*_finalValue/_noOfDivisions);
				}
				if(ia2 >= _noOfDivisions/2)
				{
					list5.Add(_finalAngle/2, ia2*_finalValue/_noOfDivisions);
					list5.Add(_finalAngle, _finalValue);
				}
				richTextBox1.Text="Divide the centre vertical line into n divisions. For the first half of the ascent, join bottom of first vertical line with ith division from bottom on centre vertical line. The second half of ascent is similar.";
				done = ia2 == _noOfDivisions;
			}
			else
			{
				// The circle of radius h/(2π) is centred at the origin, 5 degrees per tick.
				double _r = _finalValue/(2*Math.PI);
				double angle = -5*ia2;
				if(ia2 != 0)
					list5.Add(_r*Math.Cos((angle+5)*Math.PI/180), _r*Math.Sin((angle+5)*Math.PI/180));
				list5.Add(_r*Math.Cos(angle*Math.PI/180), _r*Math.Sin(angle*Math.PI/180));
				richTextBox1.Text="Draw a circle with radius = maximum height / ( 2 * PI)";
				done = ia2 == 72;
			}

			LineItem curve5 = pane5.AddCurve( "", list5, Color.Black, SymbolType.None );

			if(done)
			{
				timer1.Stop();
				cmd_NextStep.Enabled=true;

				//reset values
				ia2 = 0;
			}
			else
				ia2++;

			zedGraphControl5.Refresh();
		}


		/// <summary>
		/// Third rise step: the red straight rise for uniform velocity, the semicircle divisions for
		/// harmonic, the red parabola for uniform acceleration, and the circle divisions for
		/// cycloidal.
		/// </summary>
		private void AnimateAscentDisplacementStep3(object sender, System.EventArgs e)
		{
			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
			}
			catch (FormatException)
			{
				return;
			}

			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;
			PointPairList list5 = new PointPairList();
			double _x = ia3*_finalAngle/_noOfDivisions;

			if(radioButton1.Checked)
			{
				list5.Add(0, 0);
				list5.Add(_x, ia3*_finalValue/_noOfDivisions);

				LineItem curve5 = pane5.AddCurve("", list5, Color.Red);
				curve5.Line.Width = 3.0F;
				richTextBox1.Text="Join the intersecting points of ith horizontal line and ith vertical line. (i ranging from 0 to no of divisions.)";
			}
			else if(radioButton2.Checked)
			{
				// The radius to the i-th division, counted from the bottom of the semicircle.
				double _r = _finalValue/2;
				double angle = 270 - ia3*180.0/_noOfDivisions;
				list5.Add(0, _r);
				list5.Add(_r*Math.Cos(angle*Math.PI/180), _r + _r*Math.Sin(angle*Math.PI/180));

				LineItem curve5 = pane5.AddCurve( "", list5, Color.Black, SymbolType.None);
				richTextBox1.Text="Divide the semicircle into n equal arcs, and join the points on circumference with the centre.";
			}
			else if(radioButton3.Checked)
			{
				// s = ½aθ²/ω² with a = 4hω²/θa², mirrored about the end of the rise for the second
				// half; both halves give h/2 at the middle.
				double velocity = 2*(Math.PI)*_rpm/60;
				double accn = 4*_finalValue * velocity * velocity / (_finalAngle * _finalAngle);

				for(int k = Math.Max(ia3-1, 0); k <= ia3; k++)
				{
					double d = k*_finalAngle/_noOfDivisions;
					double t;
					if(d <= _finalAngle/2)
					{
						t = d/velocity;
						list5.Add(d, 0.5 * accn * t * t);
					}
					else
					{
						t = (_finalAngle - d)/velocity;
						list5.Add(d, _finalValue - 0.5 * accn * t * t);
					}
				}

				LineItem curve5 = pane5.AddCurve( "",list5 , Color.Red );
				curve5.Line.Width = 3.0F;
				richTextBox1.Text="Join the intersection points of ith vertical line and ith slant line to generate the curve.";
			}
			else
			{
				// The circle is divided into n arcs, starting from 0 and going clockwise.
				double _r = _finalValue/(2*Math.PI);
				double angle = -ia3*360.0/_noOfDivisions;
				list5.Add(_r*Math.Cos(angle*Math.PI/180), _r*Math.Sin(angle*Math.PI/180));

				LineItem curve5 = pane5.AddCurve( "",list5 , Color.Black );
				richTextBox1.Text="Divide the circle into n equal arcs.";
			}

			if(ia3 == _noOfDivisions)
			{
				timer1.Stop();
				cmd_NextStep.Enabled=true;

				//reset values
				ia3 = 0;
			}
			else
				ia3++;

			zedGraphControl5.Refresh();
		}


		/// <summary>
		/// Fourth rise step: horizontal projections from the semicircle for harmonic, and horizontal
		/// chords in the circle for cycloidal.
		/// </summary>
		private void AnimateAscentDisplacementStep4(object sender, System.EventArgs e)
		{
			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
			}
			catch (FormatException)
			{
				return;
			}

			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;
			PointPairList list5 = new PointPairList();
			bool done;

			if(radioButton2.Checked)
			{
				// The i-th division on the semicircle is projected to the i-th vertical line.
				double _r = _finalValue/2;
				double angle = 270 - ia4*180.0/_noOfDivisions;
				double _y = _r + _r*Math.Sin(angle*Math.PI/180);
				list5.Add(_r*Math.Cos(angle*Math.PI/180), _y);
				list5.Add(ia4*_finalAngle/_noOfDivisions, _y);
				richTextBox1.Text="Draw horizontal lines from ith division on the circle to ith vertical line.";
				done = ia4 == _noOfDivisions;
			}
			else
			{
				// Each chord joins a division point to its mirror across the vertical diameter; the
				// last tick also draws that diameter.
				double _r = _finalValue/(2*Math.PI);
				double angle = 90 - ia4*360.0/_noOfDivisions;
				double _y = _r*Math.Sin(angle*Math.PI/180);
				list5.Add(_r*Math.Cos(angle*Math.PI/180), _y);
				list5.Add(-_r*Math.Cos(angle*Math.PI/180), _y);
				done = angle <= -90;
				if(done)
					list5.Add(-_r*Math.Cos(angle*Math.PI/180), -_y);
				richTextBox1.Text="Draw horizontal chords in circle from the points drawn in the previous step.";
			}

			LineItem curve5 = pane5.AddCurve( "",list5 , Color.Black,SymbolType.None );

			if(done)
			{
				timer1.Stop();
				cmd_NextStep.Enabled=true;

				//reset values
				ia4 = 0;
			}
			else
				ia4++;

			zedGraphControl5.Refresh();
		}


		/// <summary>
		/// Fifth rise step: the red harmonic curve, or for cycloidal the lines parallel to the rise
		/// diagonal from the circle divisions to the vertical lines.
		/// </summary>
		private void AnimateAscentDisplacementStep5(object sender, System.EventArgs e)
		{
			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
			}
			catch (FormatException)
			{
				return;
			}

			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;
			PointPairList list5 = new PointPairList();

			if(radioButton2.Checked)
			{
				// The harmonic rise is s = h(1 − cos(πθ/θa))/2.
				for(int k = Math.Max(ia5-1, 0); k <= ia5; k++)
				{
					double _x = k*_finalAngle/_noOfDivisions;
					list5.Add(_x, _finalValue * (1-Math.Cos(_x*Math.PI/_finalAngle))*0.5);
				}

				LineItem curve5 = pane5.AddCurve( "",list5 , Color.Red );
				curve5.Line.Width = 3.0F;
				richTextBox1.Text="Join the intersection points of ith vertical and ith horizontal lines to generate the curve.";
			}
			else
			{
				// From the projection of the i-th division on the vertical diameter, a line of slope
				// h/θa runs to the i-th vertical line.
				double _r = _finalValue/(2*Math.PI);
				double angle = -ia5*360.0/_noOfDivisions;
				double _y1 = _r*Math.Sin(angle*Math.PI/180);
				double _x0 = ia5*_finalAngle/_noOfDivisions;
				list5.Add(0, _y1);
				list5.Add(_x0, _y1 + _finalValue/_finalAngle*_x0);

				LineItem curve5 = pane5.AddCurve( "",list5 , Color.Black,SymbolType.None );
				richTextBox1.Text="Draw lines from ith division on circle to ith vertical line.";
			}

			if(ia5 == _noOfDivisions)
			{
				timer1.Stop();
				cmd_NextStep.Enabled=true;

				//reset values
				ia5 = 0;
			}
			else
				ia5++;

			zedGraphControl5.Refresh();
		}


		/// <summary>
		/// Sixth rise step, cycloidal only: the red cycloidal curve.
		/// </summary>
		private void AnimateAscentDisplacementStep6(object sender, System.EventArgs e)
		{
			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
			}
			catch (FormatException)
			{
				return;
			}

			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;
			PointPairList list5 = new PointPairList();

			// The cycloidal rise is s = h(θ/θa − sin(2πθ/θa)/(2π)).
			for(int k = Math.Max(ia6-1, 0); k <= ia6; k++)
			{
				double _x = k*_finalAngle/_noOfDivisions;
				list5.Add(_x, _finalValue*(Math.PI*_x/_finalAngle - 0.5*Math.Sin(2*Math.PI*_x/_finalAngle))/Math.PI);
			}

			LineItem curve5 = pane5.AddCurve( "",list5 , Color.Red );
			curve5.Line.Width = 3.0F;
			richTextBox1.Text="Join intersection points of ith slant line and ith vertical line to generate the curve.";

			if(ia6 == _noOfDivisions)
			{
				timer1.Stop();
				cmd_NextStep.Enabled=true;

				//reset values
				ia6 = 0;
			}
			else
				ia6++;

			zedGraphControl5.Refresh();
		}


		/// <summary>
		/// The dwell after the rise: a horizontal line at the full height from the end of the rise
		/// across the dwell angle. The return steps follow on the next clicks.
		/// </summary>
		private void AnimateDwell(object sender, System.EventArgs e)
		{
			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_dwellAngle    = Convert.ToDouble(txtDwellAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
			}
			catch (FormatException)
			{
				return;
			}

			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;

			PointPairList list5 = new PointPairList();
			list5.Add(_finalAngle,_finalValue);
			list5.Add(_finalAngle+_dwellAngle,_finalValue);

			LineItem curve5 = pane5.AddCurve( "", list5, Color.Blue );
			curve5.Line.Width = 3.0F;
			richTextBox1.Text="Draw a horizontal line at the maximum height till the end of dwell angle to represent dwell.";

			zedGraphControl5.Refresh();

			timer1.Stop();
			cmd_NextStep.Enabled=true;
		}

	}
}
