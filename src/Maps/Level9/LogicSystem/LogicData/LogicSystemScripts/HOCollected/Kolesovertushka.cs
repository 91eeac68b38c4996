using Engine;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using Engine.FileSystem;
using Engine.MapSystem;
using Engine.PhysicsSystem;
using Engine.Renderer;
using Engine.MathEx;
using Engine.Utils;
using GameEntities;

namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	/// <summary>
	/// Defines a logic class "koleso1". 
	/// All information about entity object behavior will be placed to this class.
	/// </summary>
	public class koleso1 : LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;

        /// <summary>
        /// Accumulated yaw passed to Angles. It keeps its value while Status is not 1, so turning
        /// resumes from where it stopped.
        /// </summary>
        public float rot;

		public koleso1( GameEntities.HOCollected ownerEntity )
			: base( ownerEntity )
		{
			//Attach handlers
			__ownerEntity = ownerEntity;

			// Tick runs only while a LogicSystemManager instance exists.
			ownerEntity.Tick += delegate( Entity __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
				{
					Tick();
				}
			};
		}

		/// <summary>
		/// Returns a owner object of behavior. This object is assigned when the entity is created in logic layer.
		/// </summary>
		public GameEntities.HOCollected Owner
		{
			get { return __ownerEntity; }
		}

        public void Tick()
        {
            if (Owner.Status == 1)
            {
                // The step scales with tick time. At a tick of 0.05, rot grows by 2 per tick, or
                // 40 per unit of game time.
                rot += Entity.TickDelta * 40.0f;
                Owner.Rotation = new Angles(0.0f, rot, 0.0f).ToQuat();
            }
        }
	}
	/// <summary>
	/// Same as koleso1 but turns the other way at half the rate, 20 instead of 40.
	/// </summary>
	public class koleso2 : LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;

        public float rot;

        public koleso2(GameEntities.HOCollected ownerEntity)
            : base(ownerEntity)
		{
			//Attach handlers
			__ownerEntity = ownerEntity;

			ownerEntity.Tick += delegate( Entity __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
				{
					Tick();
				}
			};
		}

		/// <summary>
		/// Returns a owner object of behavior. This object is assigned when the entity is created in logic layer.
		/// </summary>
		public GameEntities.HOCollected Owner
		{
			get { return __ownerEntity; }
		}

        public void Tick()
        {
            if (Owner.Status == 1)
            {
                rot -= Entity.TickDelta * 20.0f;
                Owner.Rotation = new Angles(0.0f, rot, 0.0f).ToQuat();
            }
        }
	}
}
