/*
 * Makes a hidden-object entity bob and squash in a loop. The owner's creation, render and tick
 * events are forwarded to this script only while a logic system manager exists. Each tick advances
 * a phase, and each render derives the owner's scale and height from that phase relative to a
 * saved rest pose.
 */
using System;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using Engine.MapSystem;
using Engine.Renderer;
using Engine.MathEx;
using Engine.PhysicsSystem;
using GameEntities;

namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class bbQuestion : LogicEntityObject
	{
		HOCollected __ownerEntity;
		/// <summary>
		/// Phase in radians for the cosine in Render. It is serialized with the rest pose so that a
		/// loaded map resumes the cycle where it was.
		/// </summary>
		[ Entity.FieldSerialize() ]
		public float offset;

        [Entity.FieldSerialize()]
        public Vec3 origPos;
        [Entity.FieldSerialize()]
        public Vec3 origScale;
        

		public bbQuestion( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			ownerEntity.PostCreated += delegate( Entity __entity, bool loaded )
			{
				if( LogicSystemManager.Instance != null )
					PostCreated( loaded );
			};
            ownerEntity.Render += delegate( MapObject __entity, Camera camera )
			{
				if( LogicSystemManager.Instance != null )
					Render( camera );
			};
			ownerEntity.Tick += delegate( Entity __entity )
			{
				if( LogicSystemManager.Instance != null )
					Tick();
			};
		}

		public HOCollected Owner { get { return __ownerEntity; } }

		/// <summary>
		/// The rest pose is captured only on fresh creation. On load the saved values are kept,
		/// because by then the owner's current position and scale already include an animation
		/// offset.
		/// </summary>
		public void PostCreated( bool loaded )
		{
            if (!loaded)
            {
                offset = 0;
                origPos = Owner.Position;
                origScale = Owner.Scale;
            }
            Owner.AddTimer();
		}

		public void Render(Camera camera)
		{
            Vec3 pos0 = new Vec3(0, 0, 0);
            Vec3 pos1 = new Vec3(0, 0, 0.4f);

            // Maps the phase into 0..1. At offset 0, cos gives 1, so X and Y are at 75%, Z is at
            // 125% and the owner is raised 0.4; at offset π it gives 0, which is the rest pose.
            float lerpVal =(float)(Math.Cos(offset) +1) / 2;
            

            Vec3 scl = Owner.Scale;
            scl.X = origScale.X - (origScale.X * 0.25f * lerpVal);
            scl.Y = origScale.Y - (origScale.Y * 0.25f * lerpVal);
            scl.Z = origScale.Z + (origScale.Z * 0.25f * lerpVal);
            Owner.Scale = scl;

            Vec3 envOffset = Vec3.Lerp(pos0, pos1, lerpVal);

            Owner.Position = origPos + envOffset;
        }

		public void Tick()
		{
            offset += Entity.TickDelta * 3.5f;
		}

	}
}
