// A stand-in for the NeoAxis 1.x engine (Engine.EntitySystem and its LogicSystem), written for this
// project from what the level 9 scripts call: entities, their logic objects, timers and the world tick.
using System;
using System.Collections.Generic;
using System.Reflection;
using Engine.EntitySystem.LogicSystem;

namespace Engine.EntitySystem
{
	public delegate void PostCreatedDelegate( Entity entity, bool loaded );

	public delegate void TickDelegate( Entity entity );

	/// <summary>
	/// A thing of the world. The host creates one by constructing it (which registers it with Entities),
	/// setting its state and calling PostCreate.
	/// </summary>
	public class Entity
	{
		/// <summary>
		/// The time of one world tick, in seconds.
		/// </summary>
		public const float TickDelta = 1.0f / 30.0f;

		bool timer;

		public Entity()
		{
			Entities.Instance.Add( this );
		}

		public string Name { get; set; }

		/// <summary>
		/// The map's logic class of the entity, if it has one.
		/// </summary>
		public LogicClass LogicClass { get; set; }

		public LogicEntityObject LogicObject { get; private set; }

		public event PostCreatedDelegate PostCreated;

		public event TickDelegate Tick;

		/// <summary>
		/// From now on the entity ticks with the world.
		/// </summary>
		public void AddTimer()
		{
			timer = true;
		}

		/// <summary>
		/// Ends the creation: makes the logic object of the entity's logic class, then raises PostCreated.
		/// </summary>
		public void PostCreate()
		{
			if( LogicClass != null )
				LogicObject = LogicClass.CreateObject( this );
			if( PostCreated != null )
				PostCreated( this, EntitySystemWorld.Instance.SerializationMode == SerializationModes.Load );
		}

		internal void TickIfTimer()
		{
			if( timer )
				OnTick();
		}

		protected virtual void OnTick()
		{
			if( Tick != null )
				Tick( this );
		}

		/// <summary>
		/// Marks a field that a saved game keeps.
		/// </summary>
		[AttributeUsage( AttributeTargets.Field )]
		public sealed class FieldSerializeAttribute : Attribute
		{
		}
	}

	/// <summary>
	/// The entities of the world, by name.
	/// </summary>
	public class Entities
	{
		public static Entities Instance;

		readonly List<Entity> entities = new List<Entity>();

		public Entities()
		{
			Instance = this;
		}

		public IList<Entity> EntitiesCollection
		{
			get { return entities.AsReadOnly(); }
		}

		internal void Add( Entity entity )
		{
			entities.Add( entity );
		}

		public Entity GetByName( string name )
		{
			return entities.Find( delegate( Entity entity ) { return entity.Name == name; } );
		}
	}

	public enum SerializationModes
	{
		Normal,
		/// <summary>
		/// A saved game is being loaded.
		/// </summary>
		Load,
	}

	public class EntitySystemWorld
	{
		public static EntitySystemWorld Instance;

		public EntitySystemWorld()
		{
			Instance = this;
		}

		public SerializationModes SerializationMode { get; set; }
	}

	public class World
	{
		public static World Instance;

		public World()
		{
			Instance = this;
			Random = new Random();
		}

		public Random Random { get; private set; }

		/// <summary>
		/// One world tick: every entity with a timer ticks once.
		/// </summary>
		public void Tick()
		{
			foreach( Entity entity in new List<Entity>( Entities.Instance.EntitiesCollection ) )
				entity.TickIfTimer();
		}
	}

	/// <summary>
	/// The logic system of the map being played.
	/// </summary>
	public class LogicSystemManager
	{
		public static LogicSystemManager Instance;

		/// <param name="scripts">The compiled Logic System scripts of the map.</param>
		public LogicSystemManager( Assembly scripts )
		{
			Instance = this;
			MapClassManager = new LogicClassManager( scripts );
		}

		public LogicClassManager MapClassManager { get; private set; }
	}
}

namespace Engine.EntitySystem.LogicSystem
{
	/// <summary>
	/// The logic classes of the map: each is the script class of that name.
	/// </summary>
	public class LogicClassManager
	{
		readonly Assembly scripts;
		readonly Dictionary<string, LogicClass> classes = new Dictionary<string, LogicClass>();

		internal LogicClassManager( Assembly scripts )
		{
			this.scripts = scripts;
		}

		/// <summary>
		/// The logic class of that name, or null when no script defines it.
		/// </summary>
		public LogicClass GetByName( string name )
		{
			LogicClass logicClass;
			if( !classes.TryGetValue( name, out logicClass ) )
			{
				foreach( Type type in scripts.GetTypes() )
				{
					if( type.Name == name && typeof( LogicEntityObject ).IsAssignableFrom( type ) )
						logicClass = new LogicClass( name, type );
				}
				if( logicClass != null )
					classes.Add( name, logicClass );
			}
			return logicClass;
		}
	}

	public class LogicClass
	{
		readonly Type type;

		internal LogicClass( string name, Type type )
		{
			Name = name;
			this.type = type;
		}

		public string Name { get; private set; }

		/// <summary>
		/// A method drawn in the map's logic designer.
		/// </summary>
		public LogicDesignerMethod GetMethodByName( string name )
		{
			return new LogicDesignerMethod( this, name );
		}

		internal LogicEntityObject CreateObject( Entity owner )
		{
			return (LogicEntityObject)Activator.CreateInstance( type, owner );
		}
	}

	/// <summary>
	/// A method drawn in the map's logic designer. The map file that holds its drawing is not part of this
	/// project, so running it reports the call to the host.
	/// </summary>
	public class LogicDesignerMethod
	{
		readonly LogicClass logicClass;
		readonly string name;

		internal LogicDesignerMethod( LogicClass logicClass, string name )
		{
			this.logicClass = logicClass;
			this.name = name;
		}

		public void Execute( object owner, object[] parameters )
		{
			Log.Info( "designer method: " + logicClass.Name + "." + name );
		}
	}

	/// <summary>
	/// The base of every logic class: the engine makes one for each entity of that class.
	/// </summary>
	public class LogicEntityObject
	{
		public LogicEntityObject( Entity owner )
		{
			Owner = owner;
		}

		public Entity Owner { get; private set; }
	}
}
