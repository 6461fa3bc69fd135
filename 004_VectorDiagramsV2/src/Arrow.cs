/*
 * Builds the three corner points of an arrowhead: the tip, plus two base points set 90% of the way
 * along the shaft and pushed apart along the given angle by a sixtieth of the shaft length. The
 * constructors differ only in how they obtain the shaft direction and length.
 */
using System;
using ZedGraph;

namespace VectorDiagramsV2
{
	public class Arrow
	{
		public Vector point1;
		public Vector point2;
		public Vector point3;

		public Vector Point1
		{
			get { return point1; }
			set { point1 = value; }
		}

		public Vector Point2
		{
			get { return point2; }
			set { point2 = value; }
		}

		public Vector Point3
		{
			get { return point3; }
			set { point3 = value; }
		}

		public Arrow(Vector dir1, Vector dir2, Vector dir3, Double _length, Double _ang)
		{
			double _clength = _length / 60;
			dir2 /= dir2.magnitude();
			Vector dir_temp = dir2 * (0.90 * _length) + dir1;
			// The base centre sits 0.9 times length from dir1 along the unit direction, and the
			// offset is length/60.
			Vector temp1 = new Vector(dir_temp.X + _clength * Math.Cos(_ang), dir_temp.Y + _clength * Math.Sin(_ang));
			Vector temp2 = new Vector(dir_temp.X + _clength * Math.Cos((_ang + Math.PI)), dir_temp.Y + _clength * Math.Sin((_ang + Math.PI)));
			point1 = temp1;
			point2 = temp2;
			point3 = dir3;
		}

		public Arrow(Vector dir1, Vector dir3, Double _length, Double _ang)
		{
			double _clength = _length / 60;
			// The direction is taken from dir1 to dir3, but length is still passed in, so the base
			// need not lie near the tip dir3.
			Vector dir2 = dir3 - dir1;
			dir2 /= dir2.magnitude();
			Vector dir_temp = dir2 * (0.90 * _length) + dir1;
			Vector temp1 = new Vector(dir_temp.X + _clength * Math.Cos(_ang), dir_temp.Y + _clength * Math.Sin(_ang));
			Vector temp2 = new Vector(dir_temp.X + _clength * Math.Cos((_ang + Math.PI)), dir_temp.Y + _clength * Math.Sin((_ang + Math.PI)));
			point1 = temp1;
			point2 = temp2;
			point3 = dir3;
		}
		
		public Arrow(Vector dir1, Vector dir3, Double _ang)
		{
			Vector dird = dir1 - dir3;
			double _clength = dird.magnitude() / 60;
			// Length is the start-to-tip distance: dir1 (0,0), dir3 (60,0) and angle π/2 give base
			// points near (54,1) and (54,-1).
			double _length = dird.magnitude();
			Vector dir2 = dir3 - dir1;
			dir2 /= dir2.magnitude();
			Vector dir_temp = dir2 * (0.90 * _length) + dir1;
			Vector temp1 = new Vector(dir_temp.X + _clength * Math.Cos(_ang), dir_temp.Y + _clength * Math.Sin(_ang));
			Vector temp2 = new Vector(dir_temp.X + _clength * Math.Cos((_ang + Math.PI)), dir_temp.Y + _clength * Math.Sin((_ang + Math.PI)));
			point1 = temp1;
			point2 = temp2;
			point3 = dir3;
		}

	}
}
