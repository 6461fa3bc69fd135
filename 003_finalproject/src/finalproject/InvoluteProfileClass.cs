namespace finalproject
{
	/// <summary>
	/// Involute demo: a tangent line unwinds from a circle centred at (0, radius), and the mark at
	/// the free end of the line traces the involute.
	/// </summary>
	public class InvoluteProfileClass : ProfileClass
	{
		// Attributes
		private double radius;
		private double numberOfDivisions;
		private double tangentLineLength;

		// Properties
		public double Radius
		{
			get { return radius; }
			set { radius = value; }
		}
		public double NumberOfDivisions
		{
			get { return numberOfDivisions; }
			set { numberOfDivisions = value; }
		}

		// Constructors
		public InvoluteProfileClass()
		{
			radius = 20;
			numberOfDivisions = 12;
			name = "Involute Profile";
		}

		// Methods
		public override void InitializePositionAndOrientation()
		{
			// Initialize the position and orientation of the moving objects
			foreach (MovingObject movingObject in movingObjects)
			{
				movingObject.Position = new Vector2DClass(0,-radius);
				movingObject.Orientation = 0;
			}

			// Set the flag to enable animation
			isAnimating = true;

			// Initialize the list to store the trace points
			tracePointsList = new System.Collections.Generic.List<Vector2DClass>();

			// Initialize the position and orientation of the trace point
			tracePoint.Position = new Vector2DClass(0, 0);
			tracePoint.Orientation = 0;
		}

		public override void PopulateStaticObjects()
		{
			// Call the overriden method
			base.PopulateStaticObjects();

			// Set the parameters of the world coordinate system
			xMin = -7 * radius;
			xMax = 7 * radius;
			yMin = -7 * radius;
			yMax = 7 * radius;

			// Populate the static objects (the circle with hatches)
			PopulateCircleWithSpokes();
		}

		private void PopulateCircleWithSpokes()
		{
			// Sample the circle in steps of one degree
			// Make a static object out of the circle
			StaticObject circle = new StaticObject();

			// Runs from -90 to 270 inclusive, so the first and last points both fall at the bottom
			// and the outline closes.
			for (int i = -90; i <= 270; i++)
			{
				double x = System.Math.Cos(i * System.Math.PI / 180.0) * radius;
				// Adding radius to y puts the centre at (0, radius), so the circle touches the
				// x-axis at the origin.
				double y = System.Math.Sin(i * System.Math.PI / 180.0) * radius + radius;
				Vector2DClass point = new Vector2DClass(x, y);
				circle.PointsList.Add(point);
			}
			// Add the circle in the list of shapes
			staticObjects.Add(circle);

			// Add a number of spokes
			for (double j = -90; j <= 270; j = j + (360 / numberOfDivisions))
			{
				// Add a static object to represent the hatch
				StaticObject spoke = new StaticObject();

				// Add the line to make it a hatch
				double x0 = System.Math.Cos(j * System.Math.PI / 180.0) * radius;
				double y0 = System.Math.Sin(j * System.Math.PI / 180.0) * radius + radius;
				double x1 = System.Math.Cos((j + 180) * System.Math.PI / 180.0) * radius;
				double y1 = System.Math.Sin((j + 180) * System.Math.PI / 180.0) * radius + radius;

				Vector2DClass p0 = new Vector2DClass(x0, y0);
				Vector2DClass p1 = new Vector2DClass(x1, y1);

				// Add the line to the hatch's points list (two ends of the spoke)
				spoke.PointsList.Add(p0);
				spoke.PointsList.Add(p1);

				// Add the spoke to the shapes list
				staticObjects.Add(spoke);
			}
			// Create a static object to be populated with primitives (e.g., points, line segments etc...)
			// Add the static object to the static objects list
			// Define the x-axis

			double x2 = 0;
			double y2 = 0;
			// The axis length 2 * pi * radius is the full line length after one turn.
			double x3 = 2 * System.Math.PI * radius;
			double y3 = 0;

			StaticObject xAxis = new StaticObject();
			xAxis.PointsList.Add(new Vector2DClass(x2, y2));
			xAxis.PointsList.Add(new Vector2DClass(x3, y3));
			staticObjects.Add(xAxis);

		}

		public override void PopulateMovingObjects()
		{

			// Call the overridden method
			base.PopulateMovingObjects();

			// Populate the list of moving objects
			tangentLineLength = 0;

			// Create a moving object to be populated with primitives (e.g., points, line segments etc...)
			// This moving object will represent the line
			MovingObject movingObject = new MovingObject();
			movingObject.PointsList.Add(new Vector2DClass(0, 0));
			movingObject.PointsList.Add(new Vector2DClass(tangentLineLength, 0));
			movingObjects.Add(movingObject);

			// Add a tick mark (brown line) point
			tracePoint = new MovingObject();
			tracePoint.Color = System.Drawing.Color.Brown;
			tracePoint.PointsList.Add(new Vector2DClass(0, 0));

			// Set the position and orientation here
			InitializePositionAndOrientation();

		}

		public override void UpdateFrame(int _frameNo)
		{
			if (_frameNo > 360)
			{
				isAnimating = false;
			}
			else
			{
				// Update the position of the tangent line
				MovingObject movingObject = movingObjects[0];
				// The line's base is the tangency point, which moves clockwise from the bottom of
				// the circle one degree per frame.
				movingObject.Position.X = radius * System.Math.Cos((-90 - _frameNo) * System.Math.PI / 180);
				movingObject.Position.Y = radius + radius * System.Math.Sin((-90 - _frameNo) * System.Math.PI / 180);
				// Turning the line by -frame degrees keeps it tangent to the circle at its base.
				movingObject.Orientation = -_frameNo;
				// Moving the free end changes the length, so the mark stays on the line's end.
				movingObject.PointsList[1].X = tangentLineLength;

				// Update the position of the tick mark
				tracePoint.Position.X = radius * System.Math.Cos((-90 - _frameNo) * System.Math.PI / 180);
				tracePoint.Position.Y = radius + radius * System.Math.Sin((-90 - _frameNo) * System.Math.PI / 180);
				tracePoint.Orientation = -_frameNo;
				tracePoint.PointsList[0].X = tangentLineLength;
				
				// Increase the tangent line length
				tangentLineLength += (2 * System.Math.PI * radius) / 360;
			}
		}

	}
}
