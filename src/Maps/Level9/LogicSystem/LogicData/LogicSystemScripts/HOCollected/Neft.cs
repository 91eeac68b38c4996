/*
 * Clicking the owner acts on its Status. At 0 or 1, a bucket held on the cursor is swapped for a
 * filled one and two other objects get status 1. At 2, the level-ending line is spoken and those
 * two objects are disabled.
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
	/// <summary>
	/// Defines a logic class "neft". 
	/// All information about entity object behavior will be placed to this class.
	/// </summary>
	public class neft : LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;

		public neft( GameEntities.HOCollected ownerEntity )
			: base( ownerEntity )
		{
			//Attach handlers
			__ownerEntity = ownerEntity;

			ownerEntity.Click += delegate( Dynamic __entity )
			{
				// Click runs only while a logic system manager instance exists, and otherwise the
				// event is ignored.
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
            if (Owner.Status == 0 || Owner.Status == 1)
            {
                // The two cursor branches differ only in which image is removed and in the numbers
                // sent with the added image: 77, 670 after the first and 9, 670 after the second.
                if (GameMap.Instance.IsCursor("l9vedro-a.png"))
                {
                    util.StepProgress();
                    util.ObjectChangeStatus("l9_Kran_0", 1);
                    util.ObjectChangeStatus("l9_Water_0", 1);
                    GameMap.Instance.AddScreenMessage("inv_remove:l9vedro-a.png");
                    GameMap.Instance.AddScreenMessage("inv_add:l9vedro-b.png, 77, 670");
                }
                else if (GameMap.Instance.IsCursor("l9vedro-a1.png"))
                {
                    util.StepProgress();
                    util.ObjectChangeStatus("l9_Kran_0", 1);
                    util.ObjectChangeStatus("l9_Water_0", 1);
                    GameMap.Instance.AddScreenMessage("inv_remove:l9vedro-a1.png");
                    GameMap.Instance.AddScreenMessage("inv_add:l9vedro-b.png, 9, 670");
                }
                else
                    util.Say("error_neft");
            }
            // This is a separate if, not an else, so Status is read again after the first block.
            // Values other than 0, 1 and 2 do nothing at all.
            if (Owner.Status == 2)
            {
                util.Say("end_level");
                util.StrikeoutNote("m7");
                util.ObjectDisable("l9_Kran_0");
                util.ObjectDisable("l9_Water_0");
            }
        }
	}
}
