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
	/// Defines a logic class "vedro". 
	/// All information about entity object behavior will be placed to this class.
	/// </summary>
	public class vedro : LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;

		public vedro( GameEntities.HOCollected ownerEntity )
			: base( ownerEntity )
		{
			//Attach handlers
			__ownerEntity = ownerEntity;

			ownerEntity.Click += delegate( Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
				{
					Click();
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

        public void Click()
        {
            string[] names = { "l9_Vedro01_0", "l9_Vedro02_0" };
            string[] open = { "l9_Kran_0", "l9_Water_0" };
            // Enabled is the only check here, so a disabled bucket ignores clicks.
            if (Owner.Enabled == true)
            {
                Owner.ObjectCollected();
                util.StepProgress();
                util.AddSmallNote("m5", "vedro", names);
                // Any owner other than l9_Vedro01_0 gives l9vedro-a1.png. Neft accepts either
                // image.
                if (Owner.Name == "l9_Vedro01_0")
                    GameMap.Instance.AddScreenMessage("inv_add:l9vedro-a.png, 78, 670");
                else
                    GameMap.Instance.AddScreenMessage("inv_add:l9vedro-a1.png, 10, 670");
                // Collecting is complete only when both buckets are collected. The tap and water
                // objects are passed alongside.
                if (util.IsAllItemsCollected(names, open) == true)
                {
                    util.StrikeoutNote("m3");
                    util.RemoveNote("m5");
                    util.AddSmallNote("m7", "take_neft");
                    util.AvatarHelp("take_neft");
                }
            }
        }
	}
}
