namespace finalproject 
{
	/// <summary>
	/// Epicycloid demo: a circle rolls around the outside of a fixed circle whose centre is at x =
	/// 2r + R, and the mark traces the epicycloid.
	/// </summary>
	public class EpicycloidProfileClass : ProfileClass
	{
		// Attributes
		private double fixedCircleRadius;
		private int numberOfCusps;
		private double rollingCircleRadius;

		// Properties
		public double FixedCircleRadius
		{
			get { return fixedCircleRadius; }
			set { fixedCircleRadius = value; }
		}
		public int NumberOfCusps
		{
			get { return numberOfCusps; }
			set { numberOfCusps = value; }
		}
		public double RollingCircleRadius
		{
			get { return rollingCircleRadius; }
			set { rollingCircleRadius = value; }
		}

		// Constructors
		public EpicycloidProfileClass()
		{
			fixedCircleRadius = 25;
			numberOfCusps = 5;
			// With R = 25 and 5 cusps the rolling radius is 5; the curve has as many cusps as R /
			// r.
			rollingCircleRadius = fixedCircleRadius / numberOfCusps;
			name = "Epicycloid Profile";
		}

		// Methods
		public override void PopulateMovingObjects()
		{

			// Call the overridden method
			base.PopulateMovingObjects();
			// Recomputed here so changes to FixedCircleRadius or NumberOfCusps take effect before
			// the shapes are built; zero cusps gives an infinite radius.
			rollingCircleRadius = fixedCircleRadius / numberOfCusps;
			// Set the world coordinate system parameters
			xMin = -3 * fixedCircleRadius;
			xMax = 3 * fixedCircleRadius;
			yMin = -3 * fixedCircleRadius;
			yMax = 3 * fixedCircleRadius;

			// Populate the rolling circle with the spokes
			PopulateRollingCircleWithSpokes();

			// Call the overridden method
			InitializePositionAndOrientation();
		}

		public override void InitializePositionAndOrientation()
		{
			// Initialize the position and orientation of the moving objects
			foreach(MovingObject movingObject in movingObjects)
			{
				// Rolling centre starts at (r, 0), which is R + r to the left of the fixed centre
				// at 2r + R, so the two circles touch at the origin.
				movingObject.Position = new Vector2DClass(rollingCircleRadius, 0);
				movingObject.Orientation = 360;
			}

			// Set the flag to enable animation
			isAnimating = true;

			// Initialize the list to store the trace points
			tracePointsList = new System.Collections.Generic.List<Vector2DClass>();

			// Initialize the position and orientation of the trace point
			tracePoint.Position = new Vector2DClass(rollingCircleRadius, 0);
			tracePoint.Orientation = 360;
		}

		private void PopulateRollingCircleWithSpokes()
		{
			// Define a variable to store a moving object
			MovingObject movingObject = new MovingObject();

			// Define the outside circle
			double x = 0;
			double y = 0;

			// Sample the circle
			// Define a 2D vector to store the points of the moving object (each point is 2D vector)
			Vector2DClass point;
			for (int i = 0; i <= 360; i++)
			{
				x = System.Math.Cos(i * System.Math.PI / 180.0) * rollingCircleRadius;
				y = System.Math.Sin(i * System.Math.PI / 180.0) * rollingCircleRadius;
				point = new Vector2DClass(x, y);
				movingObject.PointsList.Add(point);
			}
			// Add the circle in the list of shapes
			movingObjects.Add(movingObject);

			// Add a number of spokes inside the circle
			int numberOfSpokes = 4;

			// The 180 / numberOfSpokes step is integer division, giving 45 with 4 spokes;
			// including 180 adds a fifth spoke that overlaps the one at 0.
			for (double j = 0; j <= 180; j = j + (180 / numberOfSpokes))
			{
				MovingObject spoke = new MovingObject();

				// Add the line to make it a spoke
				double x0 = System.Math.Cos(j * System.Math.PI / 180.0) * rollingCircleRadius;
				double y0 = System.Math.Sin(j * System.Math.PI / 180.0) * rollingCircleRadius;
				double x1 = System.Math.Cos((j + 180) * System.Math.PI / 180.0) * rollingCircleRadius;
				double y1 = System.Math.Sin((j + 180) * System.Math.PI / 180.0) * rollingCircleRadius;

				Vector2DClass p0 = new Vector2DClass(x0, y0);
				Vector2DClass p1 = new Vector2DClass(x1, y1);

				// Add the line to the spoke's points list (two ends of the segment)
				spoke.PointsList.Add(p0);
				spoke.PointsList.Add(p1);

				// Add the spoke to the shapes list
				movingObjects.Add(spoke);
			}

			// Add a tick mark (brown line) point
			tracePoint = new MovingObject();
			tracePoint.Color = System.Drawing.Color.Brown;
			tracePoint.PointsList.Add(new Vector2DClass(rollingCircleRadius, 0));
		}

		public override void PopulateStaticObjects()
		{
			// Call the overriden method
			base.PopulateStaticObjects();
			// Populate the fixed circle
			StaticObject circle = new StaticObject();
			for (int i = 0; i < 360; i++)
			{
				// Fixed circle is shifted right by 2r + R so its leftmost point lies on the
				// origin, where the mark starts.
				double x = System.Math.Cos(i * System.Math.PI / 180.0) * fixedCircleRadius + (2 * rollingCircleRadius + fixedCircleRadius);
				double y = System.Math.Sin(i * System.Math.PI / 180.0) * fixedCircleRadius;
				Vector2DClass point = new Vector2DClass(x, y);
				circle.PointsList.Add(point);
			}

			staticObjects.Add(circle);
		}
		public override void UpdateFrame(int _frameNo)
		{
			// Frames 0 to 360 make one full trip around the fixed circle.
			if (_frameNo > 360)
			{
				isAnimating = false;
			}
			else
			{
				// Update the position of the rolling circle
				double r0 = rollingCircleRadius;
				double r1 = fixedCircleRadius;
				// Rolling outside, the circle turns (R + r) / r degrees per degree it travels
				// around the fixed circle; with R = 25 and r = 5 that is 6.
				double ratio = (r0 + r1) / r0;

				foreach (MovingObject movingObject in movingObjects)
				{
					// The centre moves on a circle of radius R + r about (2r + R, 0); at frame 0
					// this gives x = r, matching the start position.
					movingObject.Position.X = 2 * rollingCircleRadius + fixedCircleRadius - (fixedCircleRadius + rollingCircleRadius) * System.Math.Cos(_frameNo * System.Math.PI / 180);
					movingObject.Position.Y = (fixedCircleRadius + rollingCircleRadius) * System.Math.Sin(_frameNo * System.Math.PI / 180);
					movingObject.Orientation = 360 - (_frameNo * ratio);
				}

				tracePoint.Position.X = 2 * rollingCircleRadius + fixedCircleRadius - (fixedCircleRadius + rollingCircleRadius) * System.Math.Cos(_frameNo * System.Math.PI / 180);
				tracePoint.Position.Y = (fixedCircleRadius + rollingCircleRadius) * System.Math.Sin(_frameNo * System.Math.PI / 180);
				tracePoint.Orientation = 360 - (_frameNo * ratio);
			}
		}
	}
}
