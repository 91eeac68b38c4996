// A stand-in for the NeoAxis 1.x engine (Engine.MapSystem), written for this project from what the level 9
// scripts and GameEntities call: map objects, what is attached to them, and the looped map sound.
using System.Collections.Generic;
using Engine.EntitySystem;
using Engine.MathEx;
using Engine.PhysicsSystem;
using Engine.Renderer;
using Engine.SoundSystem;

namespace Engine.MapSystem
{
	public delegate void RenderDelegate( MapObject entity, Camera camera );

	public class Map : Entity
	{
	}

	/// <summary>
	/// An entity with a place in the scene.
	/// </summary>
	public class MapObject : Entity
	{
		readonly List<MapObjectAttachedObject> attachedObjects = new List<MapObjectAttachedObject>();

		public Vec3 Position { get; set; }

		public Quat Rotation { get; set; } = new Quat();

		public Vec3 Scale { get; set; } = new Vec3( 1, 1, 1 );

		public bool Visible { get; set; } = true;

		public string TextUserData { get; set; }

		public PhysicsModel PhysicsModel { get; set; }

		public IList<MapObjectAttachedObject> AttachedObjects
		{
			get { return attachedObjects.AsReadOnly(); }
		}

		public event RenderDelegate Render;

		public void Attach( MapObjectAttachedObject attachedObject )
		{
			attachedObject.Owner = this;
			attachedObjects.Add( attachedObject );
		}

		public void Detach( MapObjectAttachedObject attachedObject )
		{
			attachedObjects.Remove( attachedObject );
			attachedObject.Owner = null;
		}

		public MapObjectAttachedObject GetAttachedObjectByAlias( string alias )
		{
			return attachedObjects.Find( delegate( MapObjectAttachedObject attachedObject )
			{
				return attachedObject.Alias == alias;
			} );
		}

		/// <summary>
		/// The host draws a frame: a visible object raises Render.
		/// </summary>
		public void RaiseRender( Camera camera )
		{
			if( Visible && Render != null )
				Render( this, camera );
		}
	}

	public class MapObjectAttachedObject
	{
		internal MapObject Owner { get; set; }

		public string Alias { get; set; } = "";

		public Vec3 PositionOffset { get; set; }

		public bool Visible { get; set; } = true;
	}

	public class MapObjectAttachedMesh : MapObjectAttachedObject
	{
		public MeshObject MeshObject { get; set; }

		public Body CollisionBody { get; set; }
	}

	public class MapObjectAttachedParticle : MapObjectAttachedObject
	{
	}

	public class MapObjectAttachedHelper : MapObjectAttachedObject
	{
		/// <summary>
		/// Where the helper is in the scene: its owner's place plus its offset, turned with its owner.
		/// </summary>
		public void GetGlobalTransform( out Vec3 position, out Quat rotation, out Vec3 scale )
		{
			position = Owner.Position + PositionOffset * Owner.Rotation;
			rotation = Owner.Rotation;
			scale = Owner.Scale;
		}
	}

	public class MapObjectAttachedMapObject : MapObjectAttachedObject
	{
		public MapObject MapObject { get; set; }

		public bool DetachOnOwnerDestroy { get; set; }
	}

	/// <summary>
	/// The map's looped sound.
	/// </summary>
	public class StaticSound : MapObject
	{
		string soundName;

		/// <summary>
		/// The sound that loops; null stops it.
		/// </summary>
		public string SoundName
		{
			get { return soundName; }
			set
			{
				if( soundName != null )
					SoundWorld.Instance.Stop( soundName );
				soundName = value;
				if( soundName != null )
					SoundWorld.Instance.Play( soundName, 1, true );
			}
		}
	}
}
