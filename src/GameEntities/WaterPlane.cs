using Engine.MapSystem;
using Engine.MathEx;

namespace GameEntities
{
	/// <summary>
	/// The water of the map, with the colours the water script darkens.
	/// </summary>
	public class WaterPlane : MapObject
	{
		public ColorValue ShallowColor { get; set; }

		public ColorValue DeepColor { get; set; }
	}
}
