/*
 * On each render, when the owner's text user data holds a point, turns the owner to face that
 * point with Z up and writes the resulting angles into the owner's name.
 */
using GameEntities;
using Engine;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using Engine.MapSystem;
using Engine.MathEx;
using Engine.Renderer;
using Engine.PhysicsSystem;

namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class camera : LogicEntityObject
	{
		MapObject __ownerEntity;

		public camera( MapObject ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			ownerEntity.Render += delegate ( MapObject __entity, Camera camera )
			{
				if( LogicSystemManager.Instance != null )
					Render( camera );
			};
		}

		public MapObject Owner { get { return __ownerEntity; } }

		public void Render( Camera camera)
		{
			if ( Owner.TextUserData != null )
            {
            	// The text user data must parse as a Vec3. The direction is recomputed every
            	// frame, so moving the owner or changing the text retargets the rotation.
            	Vec3 v = Vec3.Parse( Owner.TextUserData );
                Vec3 dir = v - Owner.Position;
                dir = dir.GetNormalize();
                Quat q = Quat.FromDirectionZAxisUp( dir );
                Owner.Name = q.ToAngles().ToString();
                Owner.Rotation = q;
            }
		}

	}
}
