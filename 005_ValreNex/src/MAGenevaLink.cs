/*
 * Builds and draws a prism extruded from z = 0 to z = height, outlined by a circular arc of radius
 * ro closed by one outer point. The constructor derives ro and that point's distance c from radius
 * and segments, then fills a vertex list and a flat triangle index list. Draw walks the indices
 * three at a time. The parameterless constructor leaves both lists empty, so Draw then emits no
 * triangles.
 */
using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MAGenevaLink: MAShape
    {
        //Parámetros geométricos
        protected double phi;
        protected double radius = 0.1;
        protected double ra;
        protected double ro;
        protected int slices; 
        protected int segments = 3;
        protected double height = 10;

        private List<int> indices;
        private List<Vector3> vertices;

        public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        public int Segment
        {
            get { return segments; }
            set { segments = value; }
        }

        public MAGenevaLink(double _Radius, int _segment)
        {
            radius = _Radius;
            segments = _segment;
            // Example segments = 4, radius 1: phi = π/2 and tan(phi/2) = 1, giving ra = 0.99, ro =
            // 0.99 and c ≈ 1.400.
            phi = 2.0 * Math.PI / segments;
            slices = 32;
            ra = radius - 0.01 / Math.Tan(phi / 2);
            ro = ra * Math.Tan(phi / 2);
            double c = ra / Math.Cos(phi / 2);
            vertices = new List<Vector3>();

            // Two arcs of 32 points each, spanning angles 0 to π − phi: indices 0–31 lie at z = 0
            // and 32–63 at z = height.
            for (double j=0;j<2;j+=1)   
            {
                for (int i = 0;i<slices;i++)        //vértices de las aristas laterales
                {
                    double angle = i * (Math.PI - phi) / (slices - 1);
                    vertices.Add(new Vector3((float)(ro * Math.Cos(angle)), (float)(ro * Math.Sin(angle)), (float)(height * j)));
                }

            }

            // Indices 2·slices and 2·slices + 1 are the outer point at distance c on the bisecting
            // angle (π − phi)/2, first at the bottom and then at the top.
            vertices.Add(new Vector3((float)(c * Math.Cos((Math.PI - phi) / 2)), (float)(c * Math.Sin((Math.PI - phi) / 2)), 0));
            vertices.Add(new Vector3((float)(c * Math.Cos((Math.PI - phi) / 2)), (float)(c * Math.Sin((Math.PI - phi) / 2)), (float)height));

            indices = new List<int>();
            // Each step j adds four triangles: a bottom fan to 2·slices, two for the side quad,
            // and a top fan to 2·slices + 1. That is 12 indices, so the total stays a multiple of
            // three.
            for(int j=0;j<slices-1;j++)            //indices de las aristas de la cara de la izquierda y la derecha
            {
                indices.Add(j+1);indices.Add(2*slices); indices.Add(j);
                indices.Add(j);indices.Add(j+slices);indices.Add(j+slices + 1);
                indices.Add(j + slices); indices.Add(2 * slices + 1); indices.Add(j + slices + 1);
                indices.Add(j + slices+1);indices.Add(j + 1);indices.Add(j);

            } 
        }

        public MAGenevaLink()
        {
            indices = new List<int>(); vertices = new List<Vector3>();
        }

        public override void Draw()
        {
            GL.PushMatrix();
            GL.Begin(BeginMode.Triangles);
            int c = 0;
            Vector3[] normales = new Vector3[3];
            foreach (int i in indices)
            {
                // Collects three vertices; once the third has been stored the normal is set and
                // all three vertices of the triangle are emitted with it.
                normales[c] = (vertices[i]);
                c++;
                if (c >= 3)
                {
                    GL.Normal3(Vector3.Cross((normales[1] - normales[0]),(normales[2] - normales[1])));
                    GL.Vertex3(normales[0]);
                    GL.Vertex3(normales[1]);
                    GL.Vertex3(normales[2]);
                    c = 0;
                }
            }
            
            GL.End();
            GL.PopMatrix();
        }
    }
}
