/*
 * Runs a three-step exchange on Owner.Status. A click at 0 plays a line and moves to 1. At 1 the
 * player needs volosi.png on the cursor to move to 2. A click at 2 moves to 3. Each successful
 * step hides Question_Aborigen6 and disables the owner.
 */
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class aborigen6 : LogicEntityObject
	{
		private HOCollected __ownerEntity;

		public aborigen6( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Click(); };
	
	
		}

		public HOCollected Owner{ get { return __ownerEntity; } }
		public void Click()
		{
			if (Owner.Status == 0)
        {
            util.Say("Suspicion", "tuzem20a_me");
            Owner.Status = 1;
            util.ObjectHide("Question_Aborigen6");
			Owner.Enabled = false;
        }
        else
            if (Owner.Status == 1)
        {
            // The cursor check is the only gate on this step. On a miss the status stays at 1 and
            // only the error line plays, so the player can try again with the right item.
            if (GameMap.Instance.IsCursor("volosi.png"))
            {
                Owner.Status = 2;
				Owner.Enabled = false;
                util.ObjectHide("Question_Aborigen6");
                GameMap.Instance.AddScreenMessage("inv_remove:volosi.png");
                util.SayNPC("aborigen4", "tuzem22a");
                util.StrikeoutNote("k1");
                util.RemoveNotes("k3");
            }
            else
            {
                util.SayNPC("aborigen4", "error_volosi");
            }
        }
        else
            if (Owner.Status == 2)
        {
            Owner.Status = 3;
			Owner.Enabled = false;
            util.ObjectHide("Question_Aborigen6");
            util.SayNPC("aborigen4", "tuzem24a");
        }
}
}
}
