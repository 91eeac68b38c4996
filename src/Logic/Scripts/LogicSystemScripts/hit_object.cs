/*
 * Gives every collision body on the owner's attached meshes the owner's name once the map object
 * is created, so collision code that matches on body names can recognise it. Unlike hitObjects, it
 * accepts any MapObject and has no finish handling.
 */
using Engine;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using Engine.MathEx;
using Engine.MapSystem;
using Engine.PhysicsSystem;
using Engine.UISystem;
using Engine.Utils;
using Engine.Renderer;
using GameEntities;

namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class hit_object : LogicEntityObject
	{
		private MapObject __ownerEntity;
		
		public hit_object( MapObject ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			ownerEntity.PostCreated += delegate( Entity __entity, bool loaded )
			{if( LogicSystemManager.Instance != null )PostCreated( loaded );};
		}
		
		
		public MapObject Owner { get { return __ownerEntity; } }
		
		public void PostCreated(bool loaded )
		{
			
			foreach( MapObjectAttachedObject attachedObject in Owner.AttachedObjects )
			{
				// Attachments that are not meshes, and meshes without a collision body, are
				// skipped.
				var attachedMesh = attachedObject as MapObjectAttachedMesh;
				if( attachedMesh != null )
				{
					var body = attachedMesh.CollisionBody;
					if( body != null )
					{
						body.Name = Owner.Name;
					}
				}
			}
			
		}
	}
}
