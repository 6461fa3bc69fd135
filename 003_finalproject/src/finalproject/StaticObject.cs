namespace finalproject
{
	using System.Drawing;
	using System.Collections.Generic;

	/// <summary>
	/// A shape drawn where its points are: it has no position or orientation.
	/// </summary>
	public class StaticObject : DrawingObject
	{
		// Constructors
		public StaticObject()
		{
			pointsList = new List<Vector2DClass>();
			color = Color.Black;
		}
	}
}
