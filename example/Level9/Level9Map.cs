/*
 * Builds level 9 in memory. It creates the engine's world objects, then the map, then every scene
 * object by name with its logic class and starting state: visibility, enablement, paths, attached
 * meshes and physics bodies. Every object goes through Create, mostly by way of Item and Hidden,
 * and Numbered supplies runs of names. Find looks objects up by name, so each call to it must come
 * after the call that created that name. PostCreate runs last, and the map returns with easy mode
 * and progress total set.
 */
using Engine;
using Engine.EntitySystem;
using Engine.MapSystem;
using Engine.MathEx;
using Engine.PhysicsSystem;
using GameCommon;
using GameEntities;

namespace Level9
{
	/// <summary>
	/// Does the engine's part of loading Maps\Level9\Map.map, which is not part of this project: the world,
	/// the map and the entities of level 9 with their logic classes and starting state (shared/level9.md).
	/// </summary>
	public static class Level9Map
	{
		/// <summary>
		/// The progress steps of one normal-mode play-through.
		/// </summary>
		public const int ProgressSteps = 165;

		public static GameMap Load( bool easyMode )
		{
			// These objects are constructed only for their side effects and are not kept. They
			// must come before the first Create, which reads LogicSystemManager.Instance, and
			// before Find, which reads Entities.Instance.
			new EntitySystemWorld();
			new World();
			new Entities();
			new LogicSystemManager( typeof( GameMap ).Assembly );
			new LanguageManager();
			new EngineConsole();

			GameMap map = Create( new GameMap(), "Level9", "map" );
			map.EasyMode = easyMode;
			map.ProgressTotal = ProgressSteps;

			// Only Cheif starts enabled, so at the start only a click on it reaches Click
			// handlers; Session reports every other click as not enabled.
			Item( "cheif", "Cheif" ).Enabled = true;
			for( int n = 1; n <= 6; n++ )
				Item( "aborigen" + n, "Aborigen" + n );
			// Find needs Aborigen3 to exist already, so this call must follow the loop that
			// creates Aborigen1 to Aborigen6.
			AttachMesh( Find( "Aborigen3" ) );
			Item( "dancer_dest", "Dancer_Dest" );
			Item( "dancer_src", "Dancer_Src" );
			Item( "bbQuestion", "Question_Cheif" );
			Hidden( "bbQuestion", Numbered( "Question_Aborigen{0}", 6 ) );
			Hidden( "bbQuestion", "Question_Dancer_Dest", "Question_Dancer_Src" );
			for( int n = 1; n <= 3; n++ )
			{
				// With {0:00} the number gets two digits, so n = 1 gives l9_Tablichka01_0, while
				// the stone names take n as it is, giving l9_Block1_0.
				Hidden( "tablichka" + n, string.Format( "l9_Tablichka{0:00}_0", n ) );
				Hidden( "stone" + n, "l9_Block" + n + "_0" );
			}
			Hidden( "shields", Numbered( "l9_Shield{0:00}_0", 10 ) );
			Hidden( "shields", Numbered( "l9_Pero{0:00}_0", 5 ) );
			Hidden( "fruits", Numbered( "l9_Arbuz{0:00}_0", 5 ) );
			Hidden( "fruits", Numbered( "l9_Banan{0:00}_0", 4 ) );
			Hidden( "fruits", Numbered( "l9_Kapusta{0:00}_0", 3 ) );
			Hidden( "fruits", Numbered( "l9_Dina{0:00}_0", 3 ) );
			Hidden( "shaman_items", "l9_Shkura1_0", "l9_Shkura2_0" );
			Hidden( "shaman_items", Numbered( "l9_Cherep{0:00}_0", 3 ) );
			Hidden( "shaman_items", Numbered( "l9_Head{0:00}_0", 9 ) );
			Hidden( "babochka", "l9_Babochka0_0", "l9_Babochka02_0", "l9_Babochka03_0", "l9_Babochka04_0",
				"l9_Babochka06_0", "l9_Babochka07_0", "l9_Babochka08_0", "l9_Babochka10_0" );
			Hidden( "woodoo", Numbered( "l9_Voodoo{0:00}_0", 10 ) );
			Hidden( "woodoo", Numbered( "l9_Igla{0:00}_0", 6 ) );
			Hidden( "card", Numbered( "l9_karta{0:00}_0", 10 ) );
			Hidden( "card", Numbered( "l9_Talisman{0:00}_0", 8 ) );
			Hidden( "heavy", "l9_Anchor_0", "l9_Box1_0", "l9_Box2_0", "l9_Box3_0" );
			Hidden( "heavy", Numbered( "l9_Gira{0:00}_0", 3 ) );
			Hidden( "heavy", Numbered( "l9_Nakovalna{0:00}_0", 2 ) );
			Hidden( "heavy", Numbered( "l9_Shtanga{0:00}_0", 2 ) );
			Hidden( "rose", Numbered( "l9_Roses{0:00}_0", 7 ) );
			Hidden( "simvol", Numbered( "l9_Simvol-{0:00}_0", 10 ) );
			Hidden( "vedro", "l9_Vedro01_0", "l9_Vedro02_0" );
			Hidden( "neft", "l9_Kran_0", "l9_Water_0" );
			Item( "koster", "l9_Koster_0" );
			Moving( Item( "boat", "l9_Lodka_0" ) );
			Item( "totem", "l9_Totem_0" );

			Hidden( "pila", "l9_Pila_0" );
			Hidden( "kalitka", "l9_Kalitka_0" );
			Hidden( "richag2", "l9_richag2_0" );
			Hidden( "big_stone", "l9_Stone2_0" );
			Hidden( "koloss", "l9_Koloss_0" );
			Hidden( null, "l9_richag2" );
			foreach( string name in new string[] { "l9_Pila_0", "l9_Kalitka_0", "l9_richag2_0", "l9_Stone2_0", "l9_Koloss_0", "l9_richag2" } )
				Moving( Find( name ) );
			AttachMesh( Find( "l9_Koloss_0" ) );
			Moving( Item( "tiger", "l9_Tiger02_0" ) );
			Moving( Item( "tiger", "l9_Tiger03_0" ) );
			Moving( Item( "tiger", "l9_Tiger05_0" ) );
			AttachMesh( Moving( Item( "hitObjects", "l9_Tiger01_0" ) ) );

			HOCollected apple = Item( "apple", "l9_Aple_0" );
			// The apple gets a named static body and also a mesh with an unnamed collision body. A
			// hit on apple reaches the named body, since FindBody checks the physics model first.
			AddBody( apple, "apple" );
			AttachMesh( apple );
			HOKatapulta katapulta = Create( new HOKatapulta(), "Katapulta_0", "katapulta" );
			MapObjectAttachedHelper helper = new MapObjectAttachedHelper();
			helper.Alias = "HelperNew";
			helper.PositionOffset = new Vec3( 0, 1, 1 );
			katapulta.Attach( helper );
			Hidden( "yadro", "Arrow" );
			// Naming the body Arrow lets a hit line address the hidden arrow.
			AddBody( Find( "Arrow" ), "Arrow" );

			Item( "koleso1", "l9_Koleso1_0" );
			Item( "koleso2", "l9_Koleso2_0" );
			Item( "effect", "l9_Vodovorot02_0" );
			Item( "effect", "l9_Vodovorot03_0" );
			WaterPlane water = Create( new WaterPlane(), "Water", "water" );
			water.ShallowColor = new ColorValue( 0.2f, 0.5f, 0.7f );
			water.DeepColor = new ColorValue( 0.05f, 0.3f, 0.6f );
			MapObject camera = Create( new MapObject(), "CameraAborigen", "camera" );
			camera.Position = new Vec3( 10, 0, 2 );
			camera.TextUserData = "0 5 1";
			AttachMesh( Moving( Item( "hit_object", "l9_Idol_0" ) ) );
			Moving( Item( null, "l9_Balka_0" ) );
			Moving( Item( null, "l9_Mostik_0" ) );
			Item( null, "l9_Shields_0" );
			Hidden( null, "l9_neft_0" );
			Create( new StaticSound(), "StaticSound", null );

			// This runs only after every object, path, mesh and body exists, with one call for
			// each entity in the collection.
			foreach( Entity entity in Entities.Instance.EntitiesCollection )
				entity.PostCreate();
			return map;
		}

		static T Create<T>( T entity, string name, string logicClass ) where T : Entity
		{
			entity.Name = name;
			if( logicClass != null )
				entity.LogicClass = LogicSystemManager.Instance.MapClassManager.GetByName( logicClass );
			return entity;
		}

		/// <summary>
		/// A visible object that is not enabled.
		/// </summary>
		static HOCollected Item( string logicClass, string name )
		{
			return Create( new HOCollected(), name, logicClass );
		}

		static void Hidden( string logicClass, params string[] names )
		{
			foreach( string name in names )
				Item( logicClass, name ).Visible = false;
		}

		/// <summary>
		/// Numbers run from 1 to count, so ("l9_Cherep{0:00}_0", 3) gives l9_Cherep01_0,
		/// l9_Cherep02_0 and l9_Cherep03_0; a count of 0 gives an empty array.
		/// </summary>
		static string[] Numbered( string format, int count )
		{
			string[] names = new string[ count ];
			for( int n = 0; n < count; n++ )
				names[ n ] = string.Format( format, n + 1 );
			return names;
		}

		static HOCollected Find( string name )
		{
			// The cast throws when the named entity is not an HOCollected, and a missing name
			// comes back as null.
			return (HOCollected)Entities.Instance.GetByName( name );
		}

		/// <summary>
		/// Gives the object a short path.
		/// </summary>
		static HOCollected Moving( HOCollected item )
		{
			// The point is one unit along x from where the object stands now. With AllForward the
			// route is just that point. With Round it goes to that point and back to the start,
			// two units in all, which takes one second at PathSpeed 2.
			item.Path.Add( item.Position + new Vec3( 1, 0, 0 ) );
			return item;
		}

		/// <summary>
		/// Attaches a mesh with a collision body.
		/// </summary>
		static void AttachMesh( MapObject owner )
		{
			MapObjectAttachedMesh mesh = new MapObjectAttachedMesh();
			mesh.CollisionBody = new Body();
			owner.Attach( mesh );
		}

		/// <summary>
		/// Gives the object a physics model with a static body of that name.
		/// </summary>
		static void AddBody( MapObject owner, string name )
		{
			Body body = new Body();
			body.Name = name;
			body.Static = true;
			// Any physics model already there is replaced, so the object ends up with this single
			// static body.
			owner.PhysicsModel = new PhysicsModel();
			owner.PhysicsModel.Bodies.Add( body );
		}
	}
}
