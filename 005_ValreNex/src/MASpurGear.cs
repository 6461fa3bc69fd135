/*
 * Builds and renders an involute spur gear of thickness h. The constructor derives the standard
 * circle diameters from diametrical pitch, tooth count and pressure angle. InitializeToothProfile
 * then computes one tooth outline of five points per flank. InitializeVertices rotates that
 * outline once per tooth into a top ring at z=h and a bottom ring at z=0. Draw fills the rings
 * with a fan to each face center plus side quads. InitializeVertices reads x1, y1, x2 and y2, so
 * the profile must be built before it, in the order the constructor uses.
 */
using System;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using OpenTK;

namespace ValreNex
{
	public class MASpurGear : MAShape
	{
        private List<Vector3> top_vertices;
        private List<Vector3> bottom_vertices;
        private Vector3 top_center;
        private Vector3 bottom_center;
        
		protected double a;
		protected double b;
		protected double c;
		
		/// <summary>
		/// Diameters: da is the outer circle, dp the pitch circle, db the base circle and dd the
		/// root circle.
		/// </summary>
		protected double da;
		protected double dp;
		protected double db;
		protected double dd;
		
		protected double alpha;
		
		private double[] x1, y1;
		private double[] x2, y2;
		
		private const double pi = Math.PI;
		
		public double P
		{ get; }
		
		public double N
		{ get; }
		
		public double phi
		{ get; }
		
		public double h
		{ get; }
		
		public MASpurGear(double diametrical_pitch, double no_of_teeth, double pressure_angle, double thickness)
		{
			P = diametrical_pitch;
			N = no_of_teeth;
			phi = pressure_angle;
			h = thickness;
			
			// Worked example with P=1, N=20, phi=20: a=1, b=1.25, c=0.25, dp=20, db≈18.79, da=22,
			// dd=17.25.
			a = 1/P; //addendum
			b = 1.25/P;
			c = b - a; //clearance
			
			dp = N/P; //pitch circle of diameter
			db = dp * Math.Cos(phi * pi/180); //base circle
			da = dp + 2*a;
			dd = dp - 2*b - c;
			
			// sqrt(dp²-db²)/db equals tan(phi), so alpha is the involute function tan(phi)-phi in
			// degrees. That is the angle the involute has turned when it reaches the pitch circle,
			// about 0.86° in the example.
			alpha = ((Math.Sqrt((dp*dp - db*db))) / db) * 180 / pi - phi;
			
			InitializeToothProfile();
			InitializeVertices();
		}
		
		private void InitializeToothProfile()
		{
			double t_max, t_min;
			t_max = (Math.Sqrt((da * da - db * db))) / db;
			
			// The involute starts on the base circle at t=0, so t_min rises above 0 only when the
			// root circle lies outside the base circle. In the example dd<db, so t_min=0 and
			// t_max≈0.609, giving t = 0, 0.203, 0.406 and 0.609.
			if(dd > db) {
				t_min = (Math.Sqrt((dd * dd - db * db))) / db;
				Console.WriteLine("here!");
			}
			else
				t_min = 0;
			
			double[] t = new double[4];
			for(int i=0;i<4;i++)
				t[i] = i*(t_max-t_min)/(3) + t_min;
			
			x1 = new double[5]; x2 = new double[5];
			y1 = new double[5]; y2 = new double[5];
			
			//first point is at the dd circle
			x1[0] = dd/2; y1[0] = 0;
			
			// Point 0 sits on the root circle on +X. Points 1 to 4 follow the involute of the base
			// circle from the base toward the outer circle.
			for(int i=1;i<5;i++)
			{
				x1[i] = inv_x(t[i-1]);
				y1[i] = inv_y(t[i-1]);
			}
			
			//for mirror image
			for(int i=0;i<5;i++)
			{
				// Turning by -(90/N + alpha) degrees puts this flank's pitch-circle crossing a
				// quarter tooth pitch below +X (-5.36° in the example). Mirroring in X and
				// reversing the order gives the other flank, so x1 followed by x2 runs root, tip,
				// tip, root.
				double[] arr = Rotate(x1[i],y1[i],-(360.0/(4.0*N) + alpha));
				x1[i] = arr[0];
				y1[i] = arr[1];
				
				x2[4-i] = x1[i];
				y2[4-i] = -y1[i];
			}
		}
		
        public void InitializeVertices()
        {
            top_vertices = new List<Vector3>();
            bottom_vertices = new List<Vector3>();
            
            int nop = x1.Length;
            // N is a double, so a fractional N still runs to the next whole tooth. Each tooth adds
            // 10 points per ring, which is 200 for N=20.
            for (double i = 0; i < N; i++)
            {
            	double angle = i*360.0/(N); 
            	
            	for(int j=0;j<nop;j++) {
            		var rot = Rotate(x1[j],y1[j],angle);
            		top_vertices.Add(new Vector3() {
                        X = (float)rot[0],
                        Y = (float)rot[1],
                        Z = (float)(h)
                    });
                    bottom_vertices.Add(new Vector3() {
                        X = (float)rot[0],
                        Y = (float)rot[1],
                        Z = (float)(0.0)
                    });
            	}            		
                
                for(int j=0;j<nop;j++) {
                	var rot = Rotate(x2[j],y2[j],angle);
            		top_vertices.Add(new Vector3() {
                        X = (float)rot[0],
                        Y = (float)rot[1],
                        Z = (float)(h)
                    });
                    bottom_vertices.Add(new Vector3() {
                        X = (float)rot[0],
                        Y = (float)rot[1],
                        Z = (float)(0.0)
                    });
            	}
            }
            
            bottom_center = new Vector3(0.0f, 0.0f, (float)(0.0));
            top_center = new Vector3(0.0f, 0.0f, (float)h);
        }
        
        /// <summary>
        /// Rotates (x, y) counter-clockwise by th degrees and returns the result as a new
        /// two-element array.
        /// </summary>
        private double[] Rotate(double x, double y, double th)
        {
        	double[] arr = new double[2];
        	arr[0] = x*Math.Cos(th*pi/180.0) - y*Math.Sin(th*pi/180.0);
        	arr[1] = x*Math.Sin(th*pi/180.0) + y*Math.Cos(th*pi/180.0);
        	return arr;
        }
		
		private double inv_x(double t)
		{
			return db*0.5*(Math.Cos(t) + t*Math.Sin(t));
		}
		
		private double inv_y(double t)
		{
			return db*0.5*(Math.Sin(t) - t*Math.Cos(t));
		}

		public override void Draw()
        {
            GL.PushMatrix();
            GL.Begin(BeginMode.Triangles);
            
            int count = top_vertices.Count;
            // Wrapping with (i + 1) % count joins each tooth's last point to the next tooth's root
            // point, and the final point back to the first, which closes the outline.
            for (int i = 0; i < count; i++) {
            	//top normals and faces
            	GL.Normal3(Vector3.Normalize(Vector3.Cross(top_vertices[i] - top_center, top_vertices[(i + 1) % count] - top_center)));
                GL.Vertex3(top_vertices[(i + 1) % count]);
                GL.Vertex3(top_center);
                GL.Vertex3(top_vertices[i]);
                
                //side normals and faces
                GL.Normal3(Vector3.Normalize(Vector3.Cross(bottom_vertices[i] - top_vertices[i], bottom_vertices[(i + 1) % count] - top_vertices[i])));
                GL.Vertex3(bottom_vertices[(i + 1) % count]);
                GL.Vertex3(top_vertices[i]);
                GL.Vertex3(bottom_vertices[i]);
                
                GL.Normal3(Vector3.Normalize(Vector3.Cross(top_vertices[(i + 1) % count] - bottom_vertices[(i + 1) % count], top_vertices[i] - bottom_vertices[(i + 1) % count])));
                GL.Vertex3(top_vertices[i]);
                GL.Vertex3(bottom_vertices[(i + 1) % count]);
                GL.Vertex3(top_vertices[(i + 1) % count]);
                
                //bottom normals and faces
                GL.Normal3(Vector3.Normalize(Vector3.Cross(bottom_vertices[(i + 1) % count] - bottom_center, bottom_vertices[i] - bottom_center)));
                GL.Vertex3(bottom_vertices[(i + 1) % count]);
                GL.Vertex3(bottom_center);
                GL.Vertex3(bottom_vertices[i]);
            }

            GL.End();
            GL.PopMatrix();
        }
	}
	
}
