/*
 * Draws the descent part of a follower displacement diagram on zedGraphControl5 one piece per
 * call, branching on radioButton5 to radioButton8 to choose the construction: a straight diagonal,
 * a semicircle projected into a harmonic curve, a two-halved parabola, or a circle of radius
 * height/(2π) leading to a cycloidal curve. The x axis is in degrees: the descent runs from
 * _finalAngle + _dwellAngle to that plus _descentAngle, while y falls from _finalValue to 0. Each
 * handler rereads the inputs, adds a short curve to the shared GraphPane, shows the matching
 * instruction in richTextBox1 and advances its own counters (i5 to i10, _currentAngleN, angleN).
 * When its count completes it stops timer1, enables cmd_NextStep and resets those counters so the
 * step starts fresh next time. AnimateDwell2 closes the sequence with the final dwell to 360,
 * rescales the axes and resets stepnumber, stepnumber2 and flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.Drawing.Drawing2D;

namespace CycloidalPractice
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		private void AnimateDescentDisplacementStep1(object sender, System.EventArgs e) 
		{
			// Inputs are reparsed on every tick; on a FormatException the handler returns before
			// touching any counter or stopping timer1, so the same step is retried on the next
			// tick.
			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_dwellAngle    = Convert.ToDouble(txtDwellAngle.Text); 	
				_descentAngle = Convert.ToDouble(txtDescentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
				_baseRadius  = Convert.ToDouble(txtBaseCircleRadius.Text);     
				_offset      = Convert.ToDouble(txtOffset.Text);
				_rollerRadius = Convert.ToDouble(txtRollerRadius.Text);              
			}
			catch (FormatException)
			{
				return;
			}
	       

              
			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;
           
              
			// Vertical division lines are common to all four motion types, so any of the four
			// radio buttons draws them.
			if(radioButton5.Checked || radioButton6.Checked || radioButton7.Checked || radioButton8.Checked)
		    {
				
				double _x = _currentAngle5+_finalAngle+_dwellAngle;
                double _y = _finalValue - _currentValue7;

                // One vertical line per tick at descent start + _currentAngle5, spanning 0 to full
                // height; e.g. _descentAngle 120 and 6 divisions give lines at offsets 0, 20, …,
                // 120.
                PointPairList list5 = new PointPairList();
                list5.Add(_x, 0);
                list5.Add(_x, _finalValue);
               

                 LineItem curve5 = pane5.AddCurve( "", list5, Color.Black, SymbolType.None );
				
				 
                 richTextBox1.Text="Draw vertical lines equal to number of divisions ranging throughout the descent angle.";


				// The check runs after drawing, so divisions + 1 lines are drawn (both ends
				// included) before the timer stops.
				if(i5 == _noOfDivisions)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle5=0;
					_currentValue5=0;
                    i5 = 0;

				}
				else
				{
					i5++;
					
					// Advancing after the check means the next tick draws the next division line.
					_currentAngle5 += _descentAngle/_noOfDivisions;
                    
				}

			}

			zedGraphControl5.Refresh();

		}


		private void AnimateDescentDisplacementStep2(object sender, System.EventArgs e) 
		{
			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_dwellAngle    = Convert.ToDouble(txtDwellAngle.Text); 	
				_descentAngle = Convert.ToDouble(txtDescentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
				_baseRadius  = Convert.ToDouble(txtBaseCircleRadius.Text);     
				_offset      = Convert.ToDouble(txtOffset.Text);
				_rollerRadius = Convert.ToDouble(txtRollerRadius.Text);              
			}
			catch (FormatException)
			{
				return;
			}
	       

              
			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;
           
           

			if(radioButton5.Checked)
			{
				
              
                // Horizontal lines at heights i*height/divisions, each spanning the whole descent;
                // e.g. height 30 and 6 divisions give y = 0, 5, …, 30.
                double __x = _currentAngle6+_finalAngle+_dwellAngle;
				

                PointPairList list5 = new PointPairList();
				list5.Add(_finalAngle+_dwellAngle,_currentValue6);
				list5.Add(_finalAngle+_dwellAngle+_descentAngle,_currentValue6);
                


                LineItem curve5 = pane5.AddCurve( "", list5, Color.Black, SymbolType.None );
				 richTextBox1.Text="Draw horizontal lines.";


				// i6, angle6 and angle6a are shared by all four branches of this step, so each
				// branch resets all of them at the end.
				if(i6 == _noOfDivisions)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle6=0;
					_currentValue6=0;

					i6=0;
					angle6 = 90;
					angle6a= 180;

				}
				else
				{
					i6++;

					_currentAngle6 += _descentAngle/_noOfDivisions;
					_currentValue6 += _finalValue/_noOfDivisions;
					angle6 -= 10;
                   
				}

			}
			else if(radioButton6.Checked)
			{
				
                PointPairList list5 = new PointPairList();
				double _x;
				double _x2=0;
                double _y;
				// Semicircle of radius height/2 centred at (end of descent, height/2); angle6
				// starts at 90 (top, y = height) and drops 10 degrees per tick.
				_x = _finalValue/2;
                _x2 = _finalAngle + _dwellAngle + _descentAngle;
					
				// On the first tick angle6 is still 90, so only a single point is added; later
				// ticks join the previous angle (angle6 + 10) to the current one, drawing one 10
				// degree arc piece.
				if(angle6 != 90)
				{
					_y = angle6+10;
					list5.Add( _x2 + _x*Math.Cos(_y*Math.PI/180),_x  + _x*Math.Sin(_y*Math.PI/180));
				}
					
				list5.Add(_x2 + _x*Math.Cos(angle6*Math.PI/180),_x + _x*Math.Sin(angle6*Math.PI/180));
				
				
                LineItem curve5 = pane5.AddCurve( "", list5, Color.Black, SymbolType.None );
				 richTextBox1.Text="Draw semicircle of diameter equal to maximum height of the follower.";


				// 18 ticks of 10 degrees sweep 180 degrees, from 90 down to -90, the bottom of the
				// semicircle at y = 0.
				if(i6 == 18)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle6=0;
					_currentValue6=0;

					i6=0;
					angle6 = 90;
					angle6a= 180;

				}
				else
				{
					i6++;

					_currentAngle6 += _descentAngle/_noOfDivisions;
					_currentValue6 += _finalValue/_noOfDivisions;
					angle6 -= 10;
                   
				}
			}
			else if(radioButton7.Checked)
			{
				 PointPairList list5 = new PointPairList();
			
					// First half: join the top of the descent start to the centre vertical at
					// height - i*height/divisions; e.g. height 30, 6 divisions, i = 2 gives a line
					// from (start, 30) to (mid, 20).
					if(i6 <= _noOfDivisions/2)
					{
					

					
						list5.Add(_finalAngle+_dwellAngle,_finalValue);
						list5.Add(_finalAngle+_dwellAngle+_descentAngle/2,_finalValue - i6*_finalValue/_noOfDivisions );
					
					
					}

				

				
					// Second half: join that centre point to the end of the descent at y = 0. When
					// i6 equals divisions/2 both blocks add points, so one curve covers both
					// halves.
					if(i6 >= _noOfDivisions/2)
					{
						list5.Add(_finalAngle+_dwellAngle+_descentAngle/2,_finalValue - i6*_finalValue/_noOfDivisions );
						list5.Add(_finalAngle+_dwellAngle+_descentAngle,0 );
					}
				
					LineItem curve5 = pane5.AddCurve( "", list5, Color.Black, SymbolType.None );
				
				 richTextBox1.Text="Divide the centre vertical line into n divisions. For the first half of the descent, join top of ith vertical line with ith division from top on centre vertical line. The second half of descent is similar.";


				if(i6 == _noOfDivisions)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle6=0;
					_currentValue6=0;

					i6=0;
					angle6 = 90;
					angle6a= 180;

				}
				else
				{
					i6++;

					_currentAngle6 += _descentAngle/_noOfDivisions;
					_currentValue6 += _finalValue/_noOfDivisions;
					angle6 -= 10;
                   
				}
			}
			else if(radioButton8.Checked)
			{
				
                PointPairList list5 = new PointPairList();
				
				double _x;
				double _x2;
				double _y;
				double angle6d;
				// Circle radius is height/(2π), centred at (end of descent, 0); angle6a starts at
				// 180 and drops 5 degrees per tick.
				_x = _finalValue/(2*Math.PI);
                      
					// The first tick (angle6a still 180) adds just one point; later ticks add a
					// second point offset by _descentAngle/_noOfDivisions degrees from angle6a.
					if(angle6a != 180)
					{
                        _x2 = _finalAngle+_dwellAngle+ _descentAngle;
						angle6d = angle6a - _descentAngle/_noOfDivisions;
						list5.Add(_x2 + _x*Math.Cos(angle6d*Math.PI/180) , _x*Math.Sin(angle6d*Math.PI/180));
						
					}
					_x2 = _finalAngle+_dwellAngle + _descentAngle;
					list5.Add(_x2 + _x*Math.Cos(angle6a*Math.PI/180) , _x*Math.Sin(angle6a*Math.PI/180));
				
				
                 LineItem curve5 = pane5.AddCurve( "", list5, Color.Black, SymbolType.None );
				 richTextBox1.Text="Draw a circle with radius = maximum height / ( 2 * PI)";


				// 5 degrees per tick from 180 to -180 means 72 ticks to complete the full circle.
				if(angle6a <= -180)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle6=0;
					_currentValue6=0;

					i6=0;
					angle6 = 90;
					angle6a= 180;

				}
				else
				{
					i6++;

					_currentAngle6 += _descentAngle/_noOfDivisions;
					_currentValue6 += _finalValue/_noOfDivisions;
					angle6 -= 10;
					angle6a -= 5;
				}
                
			}

			zedGraphControl5.Refresh();
              

		}


		private void AnimateDescentDisplacementStep3(object sender, System.EventArgs e) 
		{

			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_dwellAngle    = Convert.ToDouble(txtDwellAngle.Text); 	
				_descentAngle = Convert.ToDouble(txtDescentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
				_baseRadius  = Convert.ToDouble(txtBaseCircleRadius.Text);     
				_offset      = Convert.ToDouble(txtOffset.Text);
				_rollerRadius = Convert.ToDouble(txtRollerRadius.Text);          
			}
			catch (FormatException)
			{
				return;
			}
	       

              
			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;


			if(radioButton5.Checked)
			{
				
               double x,y;

                PointPairList list5 = new PointPairList();
                // The red line always starts at the top of the descent start and ends at the point
                // i/divisions along both axes, so successive ticks overlay one growing straight
                // diagonal; e.g. height 30, descent 120, 6 divisions, i = 2 ends at (start + 40,
                // 20).
                y = _finalValue - _currentValue7;
                x = _currentAngle7 + _finalAngle + _dwellAngle;

                list5.Add(_finalAngle + _dwellAngle, _finalValue);
                list5.Add(x, y);

                LineItem curve5 = pane5.AddCurve("", list5, Color.Red);
                curve5.Line.Width = 3.0F;
				 richTextBox1.Text="Join the intersecting points of ith horizontal line and (n - i)th vertical line. (i ranging from 0 to no of divisions.)";


				if(i7 == _noOfDivisions)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle7=0;
					_currentValue7=0;
					i7=0;
					angle7=90;
					angle7a=180;
				}
				else
				{
					i7++;

					angle7 -= 180/_noOfDivisions;
					_currentAngle7 += _descentAngle/_noOfDivisions;
					_currentValue7 += _finalValue/_noOfDivisions;


				}

			}
			else if(radioButton6.Checked)
			{
               
                PointPairList list5 = new PointPairList();
				double _x;
				double _x2 = 0;
                double _y;

				// _x serves both as the radius and as the y of the semicircle's centre, since both
				// equal height/2.
				_x = _finalValue/2;
                _x2 = _finalAngle + _dwellAngle + _descentAngle;
					
					
				// Each tick draws a radius from the centre to the circle point at angle7, which
				// falls from 90 in steps of 180/_noOfDivisions, dividing the semicircle into equal
				// arcs.
				_y = _x  + _x*Math.Sin(angle7*Math.PI/180);
                list5.Add(_finalAngle+_dwellAngle+_descentAngle, _x);
				list5.Add(_x2 + _x*Math.Cos(angle7*Math.PI/180),_y);
				
				
                LineItem curve5 = pane5.AddCurve( "", list5, Color.Black, SymbolType.None);
				 richTextBox1.Text="Divide the semicircle into n equal arcs, and join the points on circumference with the centre.";

				if(i7 == _noOfDivisions)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle7=0;
					_currentValue7=0;
					i7=0;
					angle7=90;
					angle7a=180;
				}
				else
				{
					i7++;

					angle7 -= 180/_noOfDivisions;
					_currentAngle7 += _descentAngle/_noOfDivisions;
					_currentValue7 += _finalValue/_noOfDivisions;

				}
			}
			else if(radioButton7.Checked)
			{
				
                PointPairList list5 = new PointPairList();
				double x=0,y=0;
					
				
					// Angular speed in rad/s from _rpm; it cancels out of y, because t =
					// angle/velocity and accn carries velocity squared.
					double velocity = 2*(Math.PI)*_rpm/60;

					// With accn = 4hω²/β², the first half gives y = h - 2hθ²/β² and the second
					// half y = 2h(β - θ)²/β², which meet at h/2 when θ = β/2. E.g. h = 30, β =
					// 120: θ = 40 gives 23.33 and θ = 80 gives 6.67.
					double accn = 4*_finalValue * velocity * velocity /
						(_descentAngle * _descentAngle);

					

					// From the second tick on, the previous division's point is added first so the
					// red curve is built from consecutive segments.
					if(_currentAngle7 != 0)
					{
						double d = _currentAngle7 - _descentAngle/_noOfDivisions;
						x = d + _dwellAngle + _finalAngle;
						if(d >= _descentAngle/2)
						{
							double t = (_descentAngle - d)/velocity;
							y = 0.5 * accn * t * t;
						}
						else
						{
							double t = d/velocity;
							y = _finalValue - 0.5 * accn * t * t;
						}
						

						list5.Add(x,y);
					}
					
					
					x = _currentAngle7 + _finalAngle + _dwellAngle;
						
					// The half is chosen by descent angle: at or past β/2 the second-half formula
					// is measured back from the end of the descent.
					if(_currentAngle7 >= _descentAngle/2)
					{
						double t = (_descentAngle-_currentAngle7)/velocity;
						y = 0.5 * accn * t * t;
					}
					else
					{
						double t = _currentAngle7/velocity;
						y = _finalValue - 0.5 * accn * t * t;
					}
					

					list5.Add(x,y);
						

					LineItem curve5 = pane5.AddCurve( "",list5 , Color.Red );
					curve5.Line.Width = 3.0F;
				
				 richTextBox1.Text="Join the intersection points of ith vertical line and ith slant line to generate the curve.";


				if(i7 == _noOfDivisions)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle7=0;
					_currentValue7=0;
					i7=0;
					angle7=90;
					angle7a=180;
				}
				else
				{
					i7++;

					angle7 -= 180/_noOfDivisions;
					_currentAngle7 += _descentAngle/_noOfDivisions;
					_currentValue7 += _finalValue/_noOfDivisions;

				}

			}
			else if(radioButton8.Checked)
			{
                PointPairList list5 = new PointPairList();
				double _x;
				double _x2=0;
				double _y;
				// Marks a single point on the circle of radius height/(2π) centred at (end of
				// descent, 0); with no SymbolType.None the lone point can show as a marker.
				_x = _finalValue/(2*Math.PI);
				_x2 = _finalAngle + _dwellAngle + _descentAngle;
				_y = _x*Math.Sin(angle7a*Math.PI/180);
				list5.Add(_x2 + _x*Math.Cos(angle7a*Math.PI/180),_y);

				LineItem curve5 = pane5.AddCurve( "",list5 , Color.Black );
				 richTextBox1.Text="Divide the circle into n equal arcs.";

				if(i7 == _noOfDivisions)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle7=0;
					_currentValue7=0;
					i7=0;
					angle7=90;
					angle7a=180;
				}
				else
				{
					i7++;

					angle7 -= 180/_noOfDivisions;
					_currentAngle7 += _descentAngle/_noOfDivisions;
					_currentValue7 += _finalValue/_noOfDivisions;
					// angle7a starts at 180 and steps 360/divisions, so divisions + 1 marks go
					// once round the circle, the last landing back on the first.
					angle7a -= 360.0/_noOfDivisions;

				}
			}

			zedGraphControl5.Refresh();
		}


		private void AnimateDescentDisplacementStep4(object sender, System.EventArgs e) 
		{
			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_dwellAngle    = Convert.ToDouble(txtDwellAngle.Text); 	
				_descentAngle = Convert.ToDouble(txtDescentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
			}
			catch (FormatException)
			{
				return;
			}

			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;
			if(radioButton6.Checked)
			{
	
                PointPairList list5 = new PointPairList();
				double _x2;
				_x2 = _finalValue/2;
					
				// Point on the semicircle of radius height/2 at angle8, which starts at 90 (y =
				// height) and steps down 180/_noOfDivisions per tick.
				_x2 = _finalAngle+_dwellAngle+_descentAngle + _x2*Math.Cos(angle8*Math.PI/180);
				double _y2 = _finalValue/2  + _finalValue/2*Math.Sin(angle8*Math.PI/180);
				list5.Add(_x2,_y2);

				// Projects that point horizontally to the i-th vertical line at descent start +
				// _currentAngle8.
				list5.Add(_finalAngle+_dwellAngle+_currentAngle8,_y2);

				LineItem curve5 = pane5.AddCurve( "",list5 , Color.Black,SymbolType.None );

				 richTextBox1.Text="Draw horizontal lines from ith division on the circle to ith vertical line.";

				if(i8 == _noOfDivisions)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle8=0;
					_currentValue8=0;
					i8=0;
					angle8=90;
					angle8a =90;

				}
				else
				{
					angle8-=180/_noOfDivisions;
					i8++;
					_currentAngle8 += _descentAngle/_noOfDivisions;
				
				}
			}
			if(radioButton8.Checked)
			{
               
               PointPairList list5 = new PointPairList();
				double _x;
				_x = _finalValue/(2*Math.PI);
				
				double _x2;
				// Chord endpoints are mirror images about the circle's centre x at the same height
				// r*sin(angle8a); angle8a starts at 90 and steps 360/divisions.
				_x2 = _finalAngle+_dwellAngle+_descentAngle+ _x*Math.Cos(angle8a*Math.PI/180);
					
				double _y2 = _x*Math.Sin(angle8a*Math.PI/180);
				list5.Add(_x2,_y2);

				_x2 = _finalAngle+_dwellAngle+_descentAngle- _x*Math.Cos(angle8a*Math.PI/180);
					
				list5.Add(_x2,_y2);


				// Only when the steps land exactly on -90 (e.g. 6 divisions: 90, 30, -30, -90):
				// both chord ends then sit at the bottom, and adding the mirrored y draws the
				// vertical diameter back to the top.
				if(angle8a == -90)
				{
					_y2 = -_y2;
					list5.Add(_x2,_y2);
				}

				LineItem curve5 = pane5.AddCurve( "",list5 , Color.Black,SymbolType.None );
				 richTextBox1.Text="Draw horizontal chords in circle from the points drawn in the previous step.";



				// Stops on angle8a, not i8, so the last chord is the one at or below -90.
				if(angle8a <= -90)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle8=0;
					_currentValue8=0;
					i8=0;
					angle8=90;
					angle8a =90;

				}
				else
				{
					angle8-=180/_noOfDivisions;
					i8++;
					_currentAngle8 += _descentAngle/_noOfDivisions;
					angle8a-=360.0/_noOfDivisions;

				}
			}

			zedGraphControl5.Refresh();
		}


		private void AnimateDescentDisplacementStep5(object sender, System.EventArgs e) 
		{
			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_dwellAngle    = Convert.ToDouble(txtDwellAngle.Text); 	
				_descentAngle = Convert.ToDouble(txtDescentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
			}
			catch (FormatException)
			{
				return;
			}

			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;
			if(radioButton6.Checked)
			{
               
                PointPairList list5 = new PointPairList();
				double _x,_y;
				_x = _finalAngle + _dwellAngle + _currentAngle9;
					
				if(_currentAngle9 !=0)
				{
					double _x4 = _x - _descentAngle/_noOfDivisions;
					// Same harmonic formula as below, evaluated at the previous division so the
					// red curve is drawn segment by segment.
					_y = _finalValue * (1-Math.Cos((_descentAngle-_x4 +_dwellAngle+_finalAngle)*Math.PI/_descentAngle))*0.5;
					list5.Add(_x4,_y);
				}
					
				// With θ = _x - descent start this is y = h(1 - cos(π(β - θ)/β))/2: θ = 0 gives h,
				// θ = β gives 0; e.g. h = 30, θ = β/3 gives 30 * 1.5 / 2 = 22.5.
				_y = _finalValue * (1-Math.Cos((_descentAngle-_x +_dwellAngle+_finalAngle)*Math.PI/_descentAngle))*0.5;
					
				list5.Add(_x,_y);

				LineItem curve5 = pane5.AddCurve( "",list5 , Color.Red );
				curve5.Line.Width = 3.0F;
				 richTextBox1.Text="Join the intersection points of ith vertical and ith horizontal lines to generate the curve.";


				if(i9 == _noOfDivisions)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle9=0;
					_currentValue9=0;
					i9=0;
					angle9a=180;
				}
				else
				{
					i9++;
					_currentAngle9+= _descentAngle/_noOfDivisions;
					// angle9a is advanced here too, though this branch does not use it, so it
					// stays in step with i9 for the radioButton8 branch.
					angle9a-=360.0/_noOfDivisions;
				}
			}
			if(radioButton8.Checked)
			{
               
              PointPairList list5 = new PointPairList();
				double _x;
				_x = _finalValue/(2*Math.PI);
					
				// Each line has gradient -height/descent, parallel to the straight diagonal from
				// (start, height) to (end, 0).
				double slope = _finalValue/(_descentAngle);
				double _x2 = _finalAngle+_dwellAngle+_descentAngle;

				double _x1 = _x*Math.Sin(angle9a*Math.PI/180);
				double _x0 = _currentAngle9+_finalAngle+_dwellAngle;
				// The line starts at (end of descent, r*sin(angle9a)) and runs back to the i-th
				// vertical line, so y rises by slope*(end - x0) along the way.
				double _y0 = _x1 - slope*(_x0-_x2);
				list5.Add(_x2,_x1);
				list5.Add(_x0,_y0);

				LineItem curve5 = pane5.AddCurve( "",list5 , Color.Black,SymbolType.None );
				 richTextBox1.Text="Draw lines from ith division on circle to ith vertical line.";

				if(i9 == _noOfDivisions)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle9=0;
					_currentValue9=0;
					i9=0;
					angle9a=180;
				}
				else
				{
					i9++;
					_currentAngle9+= _descentAngle/_noOfDivisions;
					angle9a-=360.0/_noOfDivisions;
				}


			}

			zedGraphControl5.Refresh();
		}



		
		private void AnimateDescentDisplacementStep6(object sender, System.EventArgs e) 
		{

			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_dwellAngle    = Convert.ToDouble(txtDwellAngle.Text); 	
				_descentAngle = Convert.ToDouble(txtDescentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
			}
			catch (FormatException)
			{
				return;
			}
			
			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;


			if(radioButton8.Checked)
			{
				
				PointPairList list5 = new PointPairList();
				double _x, _y;
				if(_currentAngle10 != 0)
				{
					double _x4 = _currentAngle10 - _descentAngle/_noOfDivisions;
					_x = _finalAngle+_dwellAngle + _x4;
					// Previous division's point, so each tick adds one red segment rather than a
					// lone point.
					_y = _finalValue*(Math.PI*(_descentAngle - _x4)/_descentAngle - 0.5*Math.Sin(2*Math.PI*(_descentAngle - _x4)/_descentAngle))/Math.PI;
					list5.Add(_x,_y);
				}
					
				_x = _finalAngle+_dwellAngle + _currentAngle10;
				// Cycloidal formula with φ = β - θ: y = h(φ/β - sin(2πφ/β)/(2π)). E.g. h = 30, θ =
				// β/2 gives 15, and θ = β/4 gives 30 * (0.75 + 0.159) ≈ 27.3.
				_y = _finalValue*(Math.PI*(_descentAngle - _currentAngle10)/_descentAngle - 0.5*Math.Sin(2*Math.PI*(_descentAngle - _currentAngle10)/_descentAngle))/Math.PI;
				list5.Add(_x,_y);

				LineItem curve5 = pane5.AddCurve( "",list5 , Color.Red );
				curve5.Line.Width = 3.0F;
				 richTextBox1.Text="Join intersection points of ith slant line and ith vertical line to generate the curve.";


				if(i10 == _noOfDivisions)
				{
					timer1.Stop();
					cmd_NextStep.Enabled=true;

					//reset values
					_currentAngle10=0;
					i10=0;

				}
				else
				{
					i10++;
					_currentAngle10 += _descentAngle/_noOfDivisions;
				}
			}



			zedGraphControl5.Refresh();
		}


		private void AnimateDwell2(object sender, System.EventArgs e) 
		{
			try
			{
				_finalAngle    = Convert.ToDouble(txtAscentAngle.Text);
				_dwellAngle    = Convert.ToDouble(txtDwellAngle.Text); 	
				_descentAngle = Convert.ToDouble(txtDescentAngle.Text);
				_finalValue	= Convert.ToDouble(txtHeight.Text);
			}
			catch (FormatException)
			{
				return;
			}


			ZedGraph.GraphPane pane5 = zedGraphControl5.GraphPane;
           

            PointPairList list5 = new PointPairList();
			// Final dwell: a thick blue line at y = 0 from the end of the descent to 360 degrees.
			list5.Add(_finalAngle+_dwellAngle+_descentAngle,0);
			list5.Add(360,0);
			

			 LineItem curve5 = pane5.AddCurve( "", list5, Color.Blue );
			 curve5.Line.Width = 3.0F;
			 richTextBox1.Text="Draw a horizontal line at the base of diagram till 360 to represent dwell.";

			// Tell ZedGraph to calculate the axis ranges
			Graphics graphics = this.CreateGraphics();
			// Axis ranges are recalculated from all the curves now on the pane before the redraw.
			pane5.XAxis.ResetAutoScale( pane5, graphics );
			pane5.YAxis.ResetAutoScale( pane5, graphics );

			// Make sure the Graph gets redrawn
			zedGraphControl5.Refresh();

			// Runs once rather than per division: it stops the timer, disables cmd_NextStep,
			// re-enables cmdAnimate and resets the step-tracking fields so a new animation starts
			// from the beginning.
			timer1.Stop();
			cmd_NextStep.Enabled=false;
			cmdAnimate.Enabled=true;
			stepnumber=1;
			stepnumber2=0;
			flag = 0;
		}

	}
}
