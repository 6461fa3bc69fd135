/*
 * Abstract base that holds a shape's points and color; its constructor leaves pointsList null, so
 * subclasses such as MovingObject must create it.
 */
namespace finalproject
{
    using System.Collections.Generic;
    using System.Drawing;

	public abstract class DrawingObject
	{
		// Attributes
		protected List<Vector2DClass> pointsList;
		protected Color color; // System.Drawing

		// Properties
		public List<Vector2DClass> PointsList
		{
			get { return pointsList; }
			set { pointsList = value; }
		}
		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		// Constructors
		protected DrawingObject()
		{

		}

	}
}
