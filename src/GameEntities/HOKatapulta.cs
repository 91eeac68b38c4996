using Engine.MapSystem;
using Engine.MathEx;

namespace GameEntities
{
	/// <summary>
	/// The catapult: it aims with HorizontalValue and carries the arrow attached to it as "Yadro".
	/// </summary>
	public class HOKatapulta : HOCollected
	{
		/// <summary>
		/// Turns the catapult to its aim (yaw = HorizontalValue degrees) and the arrow with it.
		/// </summary>
		public void RecalcRotation()
		{
			Rotation = new Angles( 0, 0, HorizontalValue ).ToQuat();

			MapObjectAttachedMapObject yadro = GetAttachedObjectByAlias( "Yadro" ) as MapObjectAttachedMapObject;
			if( yadro != null && yadro.MapObject != null )
			{
				yadro.MapObject.Position = Position + yadro.PositionOffset * Rotation;
				yadro.MapObject.Rotation = Rotation;
			}
		}
	}
}
