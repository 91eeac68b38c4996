/*
 * Runs a two-step boat puzzle on Owner.Status and also reacts when the owner's path movement ends.
 * The first click plays a line and moves the status from 0 to 1. A later click with heavy.png on
 * the cursor uses up the item, shows the Heavy mesh on l9_Lodka_0 and starts the idol and the boat
 * along their paths. TrackFinished then plays the closing NPC line.
 */
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class boat : LogicEntityObject
	{
		private HOCollected __ownerEntity;

		public boat( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Click(); };
	
	
			ownerEntity.TrackFinished += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) TrackFinished(); };
	
	
		}

		public HOCollected Owner{ get { return __ownerEntity; } }
		public void Click()
		{
			if (Owner.Status == 0)
        {
            util.Say("idol");
            Owner.Status = 1;
            Owner.Enabled = false;
        }
        else
            if (Owner.Status == 1)
        {
            if (GameMap.Instance.IsCursor("heavy.png"))
            {
                Owner.Status = 2;
                Owner.Enabled = false;
                GameMap.Instance.AddScreenMessage("inv_remove:heavy.png");
                util.ObjectShowMesh("l9_Lodka_0", "Heavy");
                // Both objects get AllForward in the same click, so they start moving together.
                // The owner's TrackFinished event, hooked in the constructor, fires the follow-up
                // line.
                util.ObjectSetMoveOnPath("l9_Idol_0", MoveTypes.AllForward);
                util.ObjectSetMoveOnPath("l9_Lodka_0", MoveTypes.AllForward);
                util.StrikeoutNote("j1");
                util.RemoveNotes("j3");
            }
            else
            {
                util.Say("error_boat");
            }
        }
		}
		public void TrackFinished()
        {
            util.SayNPC("aborigen4", "tuzem21a");
        }
	}
}
