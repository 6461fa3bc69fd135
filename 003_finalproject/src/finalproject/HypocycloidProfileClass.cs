namespace finalproject
{ 
	using System;

	/// <summary>
	/// Hypocycloid demo: a circle rolls inside a fixed circle centred at x = R - 2r, and the mark
	/// traces the hypocycloid.
	/// </summary>
	public class HypocycloidProfileClass : ProfileClass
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
		public HypocycloidProfileClass()
		{
			numberOfCusps = 5;
			fixedCircleRadius = 25;
			rollingCircleRadius = fixedCircleRadius / numberOfCusps;
			name = "Hypocycloid Profile";
		}

		// Methods
		public override void PopulateMovingObjects()
		{

			// Call the overridden method
			base.PopulateMovingObjects();

			// Set the world coordinate system parameters
			xMin = -2 * fixedCircleRadius;
			xMax = 2 * fixedCircleRadius;
			yMin = -2 * fixedCircleRadius;
			yMax = 2 * fixedCircleRadius;
			// Recomputed after the world bounds are set so the rolling radius follows the current
			// cusp count; zero cusps gives an infinite radius.
			rollingCircleRadius = fixedCircleRadius / numberOfCusps;
			// Populate the rolling circle with the spokes
			PopulateRollingCircleWithSpokes();

			// Call the overridden method
			InitializePositionAndOrientation();
		}

		public override void InitializePositionAndOrientation()
		{
			// Initialize the position and orientation of the moving objects
			foreach (MovingObject movingObject in movingObjects)
			{
				// Centre starts at (-r, 0), which is R - r left of the fixed centre at R - 2r, so
				// the circle touches the inside of the fixed circle at the origin.
				movingObject.Position = new Vector2DClass(-rollingCircleRadius, 0);
				movingObject.Orientation = 360;
			}

			// Set the flag to enable animation
			isAnimating = true;

			// Initialize the list to store the trace points
			tracePointsList = new System.Collections.Generic.List<Vector2DClass>();

			// Initialize the position and orientation of the trace point
			tracePoint.Position = new Vector2DClass(-rollingCircleRadius, 0);
			tracePoint.Orientation = 360;
		}

		private void PopulateRollingCircleWithSpokes()
		{
			// Define a variable to store a moving object
			MovingObject movingObject = new MovingObject();

			// Define the outside circle

			// Sample the circle
			// Define a 2D vector to store the points of the moving object (each point is 2D vector)
			Vector2DClass point; 
			for (int i = 0; i <= 360; i++)
			{
				double x = System.Math.Cos(i * System.Math.PI / 180.0) * rollingCircleRadius;
				double y = System.Math.Sin(i * System.Math.PI / 180.0) * rollingCircleRadius;
				point = new Vector2DClass(x, y);
				movingObject.PointsList.Add(point);
			}
			// Add the circle in the list of shapes
			movingObjects.Add(movingObject);

			// Add a number of spokes inside the circle
			var numberOfSpokes = 4;

			// Integer division gives a 45 degree step with 4 spokes; the spoke at 180 repeats the
			// one at 0.
			for (double j = 0; j <= 180; j = j + (180 / numberOfSpokes))
			{
				MovingObject hatch = new MovingObject();

				// Add the line to make it a spoke
				double x0 = System.Math.Cos(j * System.Math.PI / 180.0) * rollingCircleRadius;
				double y0 = System.Math.Sin(j * System.Math.PI / 180.0) * rollingCircleRadius;
				double x1 = System.Math.Cos((j + 180) * System.Math.PI / 180.0) * rollingCircleRadius;
				double y1 = System.Math.Sin((j + 180) * System.Math.PI / 180.0) * rollingCircleRadius;

				Vector2DClass p0 = new Vector2DClass(x0, y0);
				Vector2DClass p1 = new Vector2DClass(x1, y1);

				// Add the line to the spoke's points list (two ends of the segment)
				hatch.PointsList.Add(p0);
				hatch.PointsList.Add(p1);

				// Add the spoke to the shapes list
				movingObjects.Add(hatch);
			}

			// Add a tick mark (brown line) point
			tracePoint = new MovingObject();
			tracePoint.Color = System.Drawing.Color.Brown;
			tracePoint.PointsList.Add(new Vector2DClass(-rollingCircleRadius, 0));
		}

		public override void PopulateStaticObjects()
		{

			// Call the overriden method
			base.PopulateStaticObjects();

			// Populate the fixed circle
			StaticObject circle = new StaticObject();
			for (int i = 0; i < 360; i++)
			{
				// Fixed circle is shifted by R - 2r so its leftmost point sits at the origin; with
				// R = 25 and r = 5 the centre is at 15.
				double x = System.Math.Cos(i * System.Math.PI / 180.0) * fixedCircleRadius + (fixedCircleRadius - (2 * rollingCircleRadius));
				double y = System.Math.Sin(i * System.Math.PI / 180.0) * fixedCircleRadius;
				Vector2DClass point = new Vector2DClass(x, y);
				circle.PointsList.Add(point);
			}

			staticObjects.Add(circle);
		}

		public override void UpdateFrame(int _frameNo)
		{
			if (_frameNo > 360)
			{
				isAnimating = false;
			}
			else
			{
				// Update the position of the rolling circle
				double r0 = rollingCircleRadius;
				double r1 = fixedCircleRadius;
				// Rolling inside, the circle turns (R - r) / r degrees per degree of travel, which
				// is 4 for R = 25 and r = 5.
				double ratio = (r1 - r0) / r0;

				foreach (MovingObject movingObject in movingObjects)
				{
					// The angle is 360 - frame, so the centre moves clockwise about the fixed
					// centre at radius R - r; at frame 0 this gives x = -r.
					movingObject.Position.X = fixedCircleRadius - (2 * rollingCircleRadius) - (fixedCircleRadius - rollingCircleRadius) * System.Math.Cos((360 - _frameNo) * System.Math.PI / 180);
					movingObject.Position.Y = (fixedCircleRadius - rollingCircleRadius) * System.Math.Sin((360 - _frameNo) * System.Math.PI / 180);
					movingObject.Orientation = 360 - (_frameNo * ratio);
				}

				tracePoint.Position.X = fixedCircleRadius - (2 * rollingCircleRadius) - (fixedCircleRadius - rollingCircleRadius) * System.Math.Cos((360 - _frameNo) * System.Math.PI / 180);
				tracePoint.Position.Y = (fixedCircleRadius - rollingCircleRadius) * System.Math.Sin((360 - _frameNo) * System.Math.PI / 180);
				tracePoint.Orientation = 360 - (_frameNo * ratio);
			}
		}
	}
}
