/*
 * On each tick, a non-null TextUserData on the owner water plane drives a fade. An empty string is
 * just cleared. Any other value darkens both colors by one percent per tick until the deep color's
 * blue drops below 0.1.
 */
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
	public class water : LogicEntityObject
	{
		private GameEntities.WaterPlane __ownerEntity;

		public water( GameEntities.WaterPlane ownerEntity )
			: base( ownerEntity )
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
		public GameEntities.WaterPlane Owner
		{
			get { return __ownerEntity; }
		}

        public void Tick()
        {
            if (Owner.TextUserData != null)
            {
                if (Owner.TextUserData == "")
                {
                    Owner.TextUserData = null;
                    return;
                }
                ColorValue shallow = Owner.ShallowColor;
                // Alpha is reset to 1 after the multiply, so only the color channels end up
                // reduced.
                shallow *= 0.99f;
                shallow.Alpha = 1.0f;
                Owner.ShallowColor = shallow;

                ColorValue deep = Owner.DeepColor;
                deep *= 0.99f;
                deep.Alpha = 1.0f;
                Owner.DeepColor = deep;
                // The fade is counted in ticks, not time: a blue of 0.5 needs 161 ticks, since 0.5
                // × 0.99^161 ≈ 0.099.
                if (deep.Blue < 0.1f)
                    Owner.TextUserData = null;
            }
        }

	}
}
