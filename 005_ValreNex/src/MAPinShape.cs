/*
 * Renders a pin as a closed dark-gray cylinder of the given radius, centered on the origin along
 * Z. The constructor precomputes a top ring and a bottom ring of 20 points plus the two cap
 * centers. Draw only replays those lists as triangles, so setting Height or Radius after
 * construction does not change what is drawn. With the parameterless constructor the rings stay
 * empty, and Draw emits nothing between Begin and End.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using OpenTK;

namespace ValreNex
{
    //class declaration
    public class MAPinShape : MAShape
    {
        //protected variables
        protected double height;
        protected double radius;

        //private variables
        private List<Vector3> top_vertices;
        private List<Vector3> bottom_vertices;
        private Vector3 top_center;
        private Vector3 bottom_center;
        /// <summary>
        /// Points per ring: 20 gives 18° steps.
        /// </summary>
        protected const int slices = 20;

        /// <summary>
        /// Gets the Height of the cylinder
        /// </summary>
        public double Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        /// <summary>
        /// Gets or sets the radius of the pin
        /// </summary>
        public double Radius
        {
            get
            {
                return this.radius;
            }
            set
            {
                this.radius = value;
            }
        }
        
        //class constructor
        public MAPinShape(double _height, double _radius)
        {
        	radius = _radius;
            height = _height;
            
            top_vertices = new List<Vector3>();
            for (double i = 0; i < slices; i++)
            {
                // The angle is in degrees and is converted to radians below. The caps sit at
                // ±0.55·height, so the drawn length is 1.1·height; for example, height 10 spans z
                // from -5.5 to 5.5.
                double angle = i * 360.0 / slices;
                top_vertices.Add(new Vector3()
                {
                    X = (float)(radius * Math.Cos(angle * Math.PI / 180)),
                    Y = (float)(radius * Math.Sin(angle * Math.PI / 180)),
                    Z = (float)(height*0.55)
                });
            }
            
            bottom_vertices = new List<Vector3>();
            for (double i = 0; i < slices; i++)
            {
            	double angle = i * 360.0 / slices;
                bottom_vertices.Add(new Vector3()
                {
                    X = (float)(radius * Math.Cos(angle * Math.PI / 180)),
                    Y = (float)(radius * Math.Sin(angle * Math.PI / 180)),
                    Z = (float)(-height*0.55)
                });
            }

            bottom_center = new Vector3(0, 0, (float)(-height*0.55));
            top_center = new Vector3(0,0,(float)(height*0.55));
        }

        //default constructor
        public MAPinShape() : base() { top_vertices = new List<Vector3>(); bottom_vertices = new List<Vector3>(); }
        
        //function to draw the pins
        public override void Draw()
        {
            GL.PushMatrix();
            GL.Begin(BeginMode.Triangles);
            GL.Color3(Color.FromArgb(50, 50, 50));
            
            int count = top_vertices.Count;
            // Slice i emits four triangles: a top cap wedge, two side triangles forming the quad
            // between the rings, and a bottom wedge. (i + 1) % count wraps the last slice back to
            // point 0 so the surface closes. Because the ring points run counter-clockwise around
            // +Z, the cross products give a +Z top normal, a -Z bottom normal and radially outward
            // side normals.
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
