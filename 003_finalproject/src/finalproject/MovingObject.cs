/*
 * Shape whose local points are rotated by Orientation degrees about the local origin, then shifted
 * by Position, to give world points from GetTransformedPointsList.
 */
namespace finalproject
{
    using System.Drawing;
	using System.Collections.Generic;

	public class MovingObject : DrawingObject
	{
		// Attributes
		private Vector2DClass position;
		private double orientation;

        // Properties
		public Vector2DClass Position
		{
			get { return position; }
			set { position = value; }
		}
		public double Orientation
		{
			get { return orientation; }
			set { orientation = value; }
		}

        // Constructors
		public MovingObject()
		{
			pointsList = new List<Vector2DClass>();
			color = Color.Blue;
		}

        // Methods
		public List<Vector2DClass> GetTransformedPointsList()
		{
			List<Vector2DClass> transformedPointsList = new List<Vector2DClass>();

			double orientationInRadians = orientation * System.Math.PI / 180;
			double cosine = System.Math.Cos(orientationInRadians);
			double sine = System.Math.Sin(orientationInRadians);

			foreach (Vector2DClass point in pointsList)
			{
				// Rotation comes before translation; for example, orientation 90 maps local (1,0)
				// to (0,1), and then Position is added. Position must be set before this runs on
				// any point.
				double x = cosine * point.X - sine * point.Y + position.X;
				double y = sine * point.X + cosine * point.Y + position.Y;
				transformedPointsList.Add(new Vector2DClass(x, y));
			}
			return transformedPointsList;
		}
	}
}
