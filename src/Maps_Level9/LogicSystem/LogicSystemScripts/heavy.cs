/*
 * Counts the pieces of a hidden-object set and gives out heavy.png when the set is complete. Each
 * click collects the owner, steps progress and refreshes note j3 from the eleven names in
 * heavyItems. util then checks whether all of them are collected, with l9_Lodka_0 as the second
 * list. If so, the item is added and a hint plays.
 */
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class heavy : LogicEntityObject
	{
		private HOCollected __ownerEntity;

		public heavy( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Click(); };
	
	
		}

		public HOCollected Owner{ get { return __ownerEntity; } }
		public void Click()
		{
			var heavyItems = new[]{"l9_Anchor_0", "l9_Gira01_0", "l9_Gira02_0", "l9_Gira03_0", "l9_Nakovalna01_0", "l9_Nakovalna02_0", "l9_Shtanga01_0", "l9_Shtanga02_0", "l9_Box1_0", "l9_Box2_0", 
"l9_Box3_0"};
var boatItems = new[]{"l9_Lodka_0"};

// Easy mode collects the owner without checking Enabled. When the check passes it also sweeps up
// any listed items still left, through CollectRestObjects. Normal mode ignores the click entirely
// while the owner is disabled.
if (GameMap.Instance.EasyMode)
    {
        Owner.ObjectCollected();
        util.StepProgress();
        
        util.AddSmallNoteEasyMode("j3", "heavy", heavyItems); 
        
        
        if (util.IsAllItemsCollectedEasyMode(heavyItems, boatItems))
        {	
            util.CollectRestObjects(heavyItems, true);
            GameMap.Instance.AddScreenMessage("inv_add:heavy.png, 28, 639");
            util.AvatarHelp("give_heavy");
        }
    }
	else
	{
		if (Owner.Enabled)
       	{
		
		Owner.ObjectCollected();
        util.StepProgress();
        
        util.AddSmallNote("j3", "heavy", heavyItems); 
        
        
        if (util.IsAllItemsCollected(heavyItems, boatItems))
        {	
            GameMap.Instance.AddScreenMessage("inv_add:heavy.png, 28, 639");
            util.AvatarHelp("give_heavy");
        }
	}
}
}
}
}
