/*
 * Takes the roses.png item at this object. With the item on the cursor, a click disables the
 * owner, removes the item from the inventory, plays an NPC line, strikes out note l1 and removes
 * l3. Without it, a click plays an error line and changes nothing.
 */
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class koster : LogicEntityObject
	{
		private HOCollected __ownerEntity;

		public koster( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Click(); };
	
	
		}

		public HOCollected Owner{ get { return __ownerEntity; } }
		public void Click()
		{
			if (GameMap.Instance.IsCursor("roses.png"))
        {
            Owner.Enabled = false;
            GameMap.Instance.AddScreenMessage("inv_remove:roses.png");
            util.SayNPC("aborigen4", "tuzem23a");
            util.StrikeoutNote("l1");
            util.RemoveNotes("l3");
        }
        else
        {
            util.Say("error_roses");
        }
}
}
}
