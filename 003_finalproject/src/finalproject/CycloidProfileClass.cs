namespace finalproject
{
	/// <summary>
	/// Cycloid demo: a circle of the given radius rolls along the x-axis for one full turn, one
	/// degree per frame, while the brown mark traces the cycloid.
	/// </summary>
	public class CycloidProfileClass : ProfileClass
	{
		// Attributes
		private double radius;
		
		// Properties
		public double Radius
		{
			get { return radius; }
			set { radius = value; }
		}

		// Constructors
		public CycloidProfileClass()
		{
			radius = 10;
			name = "Cycloid Profile";
		}

		// Methods
		public override void PopulateMovingObjects()
		{

			// Call the overridden method
			base.PopulateMovingObjects();

			// Set the world coordinate system parameters
			xMin = -8 * radius;
			xMax = 8 * radius;
			yMin = -8 * radius;
			yMax = 8 * radius;

			// Populate the circle for the cycloid 
			PopulateCircleWithSpokes();

			// Call the overridden method
			InitializePositionAndOrientation();
		}

		public override void InitializePositionAndOrientation()
		{
			// Initialize the position and orientation of the moving objects
			foreach(MovingObject movingObject in movingObjects)
			{
				// Centre sits one radius above the x-axis so the circle touches the line.
				movingObject.Position = new Vector2DClass(0, radius);
				movingObject.Orientation = 0;
			}

			// Set the flag to enable animation
			isAnimating = true;

			// Initialize the list to store the trace points
			tracePointsList = new System.Collections.Generic.List<Vector2DClass>();

			// Initialize the position and orientation of the trace point
			tracePoint.Position = new Vector2DClass(0, radius);
			tracePoint.Orientation = 0;
		}

		private void PopulateCircleWithSpokes()
		{
			// Define a variable to store a moving object
			MovingObject movingObject = new MovingObject();

			// Define the outside circle

			// Sample the circle
			// Define a 2D vector to store the points of the moving object (each point is 2D vector)
			Vector2DClass point;
			// Samples 0 to 359 degrees, so the closing segment back to the first point is not in
			// this list.
			for (int i = 0; i < 360; i++)
			{
				double x = System.Math.Cos(i * System.Math.PI / 180.0) * radius;
				double y = System.Math.Sin(i * System.Math.PI / 180.0) * radius;
				point = new Vector2DClass(x, y);
				movingObject.PointsList.Add(point);
			}
			// Add the circle in the list of shapes
			movingObjects.Add(movingObject);

			// Add a number of spokes inside the circle
			int numberOfSpokes = 4;

			// With 4 spokes the step is 45 degrees, giving 0, 45, 90 and 135; each spoke is a full
			// diameter, so 180 is left out.
			for (double j = 0; j < 180.0; j = j + (180.0 / numberOfSpokes))
			{
				MovingObject hatch = new MovingObject();

				// Add the line to make it a spoke
				double x0 = System.Math.Cos(j * System.Math.PI / 180.0) * radius;
				double y0 = System.Math.Sin(j * System.Math.PI / 180.0) * radius;
				double x1 = System.Math.Cos((j + 180.0) * System.Math.PI / 180.0) * radius;
				double y1 = System.Math.Sin((j + 180.0) * System.Math.PI / 180.0) * radius;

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
			// The mark starts at the bottom of the circle, the contact point with the line, so the
			// traced curve begins at the origin.
			tracePoint.PointsList.Add(new Vector2DClass(0, -radius));
		}

		public override void PopulateStaticObjects()
		{
			// Call the overriden method
			base.PopulateStaticObjects();

			// Create a static object to be populated with primitives (e.g., points, line segments etc...)
			// Add the static object to the static objects list
			// Define the x-axis

			double x0 = 0;
			double y0 = 0;
			double x1 = 2 * System.Math.PI * radius;
			double y1 = 0;

			StaticObject xAxis = new StaticObject();
			xAxis.PointsList.Add(new Vector2DClass(x0, y0));
			xAxis.PointsList.Add(new Vector2DClass(x1, y1));
			staticObjects.Add(xAxis);
		}

		public override void UpdateFrame(int _frameNo)
		{
			// Frames 0 to 360 are one full turn; frame 361 stops the animation, and any later
			// frame number would keep moving the circle.
			if (_frameNo == 361)
			{
				isAnimating = false;
			}
			else
			{
				// Update the position of the rolling circle
				foreach (MovingObject movingObject in movingObjects)
				{
					// Rolling without slip moves the centre by the arc length turned, so frame n
					// gives n * radius * pi / 180; at frame 360 that is 2 * pi * radius, the end
					// of the x-axis line.
					movingObject.Position.X = _frameNo * radius * System.Math.PI / 180;
					// Orientation falls by one degree per frame so the circle turns clockwise
					// while it moves right, as rolling on the line requires.
					movingObject.Orientation = 360 - _frameNo;
				}

				tracePoint.Position.X = _frameNo * radius * System.Math.PI / 180;
				tracePoint.Orientation = 360 - _frameNo;
			}
		}
	}
}
