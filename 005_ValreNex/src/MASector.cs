using System;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using OpenTK;

namespace ValreNex
{
    //class declaration
    public class MASector : MACylinder
    {
        //protected variables
        protected double height;
        protected double subtangle;
        protected const int slices = 32;

        //private variables
        private List<int> indices;
        private List<Vector3> vertices;

        //class constructor
        public MASector(double _outerRadius, double _height, double _subtangle)
        {
        	outerRadius = _outerRadius;
            height = _height;
            subtangle = _subtangle;
            
            vertices = new List<Vector3>();
            for (double j = 0; j < 2; j++)
            {
            	for (double i = 0; i < 32; i++)
            	{
                	// Dividing by 31 puts the last of the 32 points exactly at subtangle; this
                	// angle is in radians, not degrees.
                	double angle = i / (32 - 1) * subtangle;
                	
                	//outer face
                	vertices.Add(new Vector3()
                 	{
                    	X = (float)(outerRadius * Math.Cos(angle)),
                		Y = (float)(outerRadius * Math.Sin(angle)),
                    	Z = (float)(height*j)
                 	});
            	}
            }
            
            // The hard-coded indices 64 and 65 only hold because each of the two rings has exactly
            // 32 points.
            vertices.Add(new Vector3(0f, 0f, 0f)); //center vertex of bottom (index 64)
            vertices.Add(new Vector3(0f, 0f, (float)height));//center vertex of top (index65)
            
            indices = new List<int>();
            for (int i = 0; i < 31; i++)
            {
            	//for the outer sideways part
                indices.Add(i); //0,1,2,3,...
                indices.Add(64); //all attached together to the bottom middle vertex
                indices.Add(i+1); //1,2,3,4,...
                
                indices.Add(i+32+1); //1,2,3,... + 32 = top vertices
                indices.Add(i+32); //0,1,2,...31 + 32 = top vertices
                indices.Add(i);//0,1,2,3,...
                
                indices.Add(i+32+1); //1,2,3,... + 32 = top vertices
                indices.Add(65); //all attached together to the top middle vertex
                indices.Add(i+32);
                
                indices.Add(i);
                indices.Add(i+1);//even vertices on the bottom
                indices.Add(i+32+1); //odd vertices on top
            }
            
            //closing the gap at the end of the cylinder
            indices.Add(0);
            indices.Add(32);
            indices.Add(64);
            
            indices.Add(32);
            indices.Add(65);
            indices.Add(64);

            indices.Add(63);
            indices.Add(31);
            indices.Add(64);
            
            indices.Add(64);
            indices.Add(65);
            indices.Add(63);
        }
        
        //default constructor
        public MASector() : base() { indices = new List<int>(); vertices = new List<Vector3>(); }
            
        /// <summary>
        /// Gets the Height of the cylinder
        /// </summary>
        public double Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        //function to draw the sector's end faces as well as the outer faces of the cylinder
        public override void Draw()
        {
            GL.PushMatrix();
            GL.Begin(BeginMode.Triangles);

            int index = 0;
            Vector3[] t = new Vector3[3]; //for normal computation
            foreach (var i in indices)
            {
                t[index] = vertices[i];
                index++;
                // The normal is set once the third vertex of a triangle has been read, and then
                // all three vertices of the triangle are emitted with it.
                if (index >= 3)
                {
                    // This normal is not normalized, so its length grows with the triangle's size.
                    GL.Normal3(Vector3.Cross(t[1]- t[0], t[2] - t[1]));
                    index = 0;
                    GL.Vertex3(t[0]);
                    GL.Vertex3(t[1]);
                    GL.Vertex3(t[2]);
                }
            }

            GL.End();
            GL.PopMatrix();
        }
    }
}
