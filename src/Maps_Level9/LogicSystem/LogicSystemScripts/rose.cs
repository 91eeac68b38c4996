/*
 * Tracks the collection of the seven rose objects and grants roses.png once all are gathered. Each
 * click collects the owner, steps progress and refreshes note l3 from roseItems. util then checks
 * whether every item is collected, with l9_Koster_0 passed as the second list.
 */
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class rose : LogicEntityObject
	{
		private HOCollected __ownerEntity;

		public rose( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Click(); };
	
	
		}

		public HOCollected Owner{ get { return __ownerEntity; } }
		public void Click()
		{
			var roseItems = new[]{"l9_Roses01_0", "l9_Roses02_0", "l9_Roses03_0", "l9_Roses04_0", "l9_Roses05_0", "l9_Roses06_0", "l9_Roses07_0"};
var kosterItems = new[]{"l9_Koster_0"};

// In easy mode the owner is collected without checking Enabled. Once the check passes,
// CollectRestObjects gathers any roses still in the list. In normal mode a disabled owner ignores
// the click.
if (GameMap.Instance.EasyMode)
    {
        Owner.ObjectCollected();
        util.StepProgress();
        
        util.AddSmallNoteEasyMode("l3", "rose", roseItems); 
        
        
        if (util.IsAllItemsCollectedEasyMode(roseItems, kosterItems))
        {	
            util.CollectRestObjects(roseItems, true);
            GameMap.Instance.AddScreenMessage("inv_add:roses.png, 48, 635");
            util.AvatarHelp("give_roses");
        }
    }
	else
	{
		if (Owner.Enabled)
       	{
		
		Owner.ObjectCollected();
        util.StepProgress();
        
        util.AddSmallNote("l3", "rose", roseItems); 
        
        
        if (util.IsAllItemsCollected(roseItems, kosterItems))
        {	
            GameMap.Instance.AddScreenMessage("inv_add:roses.png, 48, 635");
            util.AvatarHelp("give_roses");
        }
	}
}
}
}
}
