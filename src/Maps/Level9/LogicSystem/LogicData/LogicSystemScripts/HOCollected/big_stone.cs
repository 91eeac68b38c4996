/*
 * Clicking the owner starts "l9_Stone2_0" on a round path and marks the owner disabled and
 * collected. When the owner's track finishes, progress is stepped, its Status becomes 1 and five
 * named objects are checked. Only when all five have status 1 is "Aborigen2" enabled and the notes
 * updated.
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
	/// Defines a logic class "big_stone". 
	/// All information about entity object behavior will be placed to this class.
	/// </summary>
	public class big_stone : LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;

		public big_stone( GameEntities.HOCollected ownerEntity )
			: base( ownerEntity )
		{
			//Attach handlers
			__ownerEntity = ownerEntity;

            ownerEntity.Click += delegate(Dynamic __entity)
            {
                if (Engine.EntitySystem.LogicSystemManager.Instance != null)
                {
                    Click();
                }
            }; ownerEntity.TrackFinished += delegate(Dynamic __entity)
            {
                if (Engine.EntitySystem.LogicSystemManager.Instance != null)
                {
                    TrackFinished();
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
            util.ObjectSetMoveOnPath("l9_Stone2_0", MoveTypes.Round);
            Owner.Enabled = false;
            Owner.Collected = true;
            Owner.PlaySound("HO/Sounds/tuzem_tiger_fail.ogg");
        }
        public void TrackFinished()
        {
            // Status is set to 1 before the check, so if the owner is one of these names it
            // already counts as complete.
            string[] tigers = new string[] { "l9_Tiger01_0", "l9_Tiger02_0", "l9_Tiger03_0", "l9_Tiger05_0", "l9_Stone2_0" };
            util.StepProgress();
            Owner.Status = 1;
            bool allComplete = true;
            // The loop does not stop early, and any status other than 1 clears the flag. For
            // example, four objects at 1 and one at 0 give false, so only the note below is
            // refreshed.
            foreach (string item in tigers)
            {
                if (util.ObjectGetStatus(item) != 1)
                {
                    allComplete = false;
                }
            }
            string[] items = new string[] { "l9_Pila_0", "l9_Kalitka_0", "l9_richag2_0", "l9_Stone2_0", "l9_Koloss_0" };
            // Note c3 is rebuilt on every finished track, even when the check fails.
            util.AddSmallNote("c3", "tiger", items);
            if (allComplete == true)
            {
                util.ObjectEnable("Aborigen2");
                util.AvatarHelp("speak_aborigen");
                util.StrikeoutNote("c1");
                util.RemoveNote("c3");
            }
        }
	}
}
