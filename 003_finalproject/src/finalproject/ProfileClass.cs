namespace finalproject
{
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// Base of the profile demos: the shapes, the world window they are drawn in and the trace of
	/// the mark; each frame of the animation moves the moving objects one step.
	/// </summary>
	public abstract class ProfileClass
	{
		// Attributes
		protected string name;
		protected double xMin;
		protected double xMax;
		protected double yMin;
		protected double yMax;
		protected List<MovingObject> movingObjects;
		protected List<StaticObject> staticObjects;
		protected MovingObject tracePoint;
		protected List<Vector2DClass> tracePointsList;
		protected bool isAnimating;

		// Properties (read only and kept out of the property grid, which shows the inputs)
		[Browsable(false)]
		public double XMin
		{
			get { return xMin; }
		}
		[Browsable(false)]
		public double XMax
		{
			get { return xMax; }
		}
		[Browsable(false)]
		public double YMin
		{
			get { return yMin; }
		}
		[Browsable(false)]
		public double YMax
		{
			get { return yMax; }
		}
		[Browsable(false)]
		public List<MovingObject> MovingObjects
		{
			get { return movingObjects; }
		}
		[Browsable(false)]
		public List<StaticObject> StaticObjects
		{
			get { return staticObjects; }
		}
		[Browsable(false)]
		public MovingObject TracePoint
		{
			get { return tracePoint; }
		}
		[Browsable(false)]
		public List<Vector2DClass> TracePointsList
		{
			get { return tracePointsList; }
		}
		[Browsable(false)]
		public bool IsAnimating
		{
			get { return isAnimating; }
		}

		// Methods
		public virtual void PopulateMovingObjects()
		{
			movingObjects = new List<MovingObject>();
		}

		public virtual void PopulateStaticObjects()
		{
			staticObjects = new List<StaticObject>();
		}

		public abstract void InitializePositionAndOrientation();

		public abstract void UpdateFrame(int _frameNo);

		// The name is what the profile list shows
		public override string ToString()
		{
			return name;
		}
	}
}
