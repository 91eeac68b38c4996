/*
 * Handles a click on one of the level's Voodoo or Igla pickups, which share this logic, and keeps
 * an on-screen counter for each group. Each handled click collects the owner, steps progress and
 * recomputes what is left of each group from util.CollectedItemsCount. It sends counter_update
 * messages and removes a group's picture and counter once that group is done. Easy mode asks for
 * only half of each group, rounded up, and disables that group's leftovers once the half is met.
 * Normal mode ignores a disabled owner and needs every pickup. When both groups are done,
 * woodoo.png is added to the inventory and the dancer's question marker is shown.
 */
using System;
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class woodoo : LogicEntityObject
	{
		private HOCollected __ownerEntity;

		public woodoo( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Click(); };
	
	
		}

		public HOCollected Owner{ get { return __ownerEntity; } }
		public void Click()
		{
			var items = new[]{"l9_Voodoo01_0", "l9_Voodoo02_0", "l9_Voodoo03_0", "l9_Voodoo04_0", "l9_Voodoo05_0", "l9_Voodoo06_0", "l9_Voodoo07_0", "l9_Voodoo08_0", "l9_Voodoo09_0", "l9_Voodoo10_0", 
"l9_Igla01_0", "l9_Igla02_0", "l9_Igla03_0", "l9_Igla04_0", "l9_Igla05_0", "l9_Igla06_0"};
var voodooItems = new[]{"l9_Voodoo01_0", "l9_Voodoo02_0", "l9_Voodoo03_0", "l9_Voodoo04_0", "l9_Voodoo05_0", "l9_Voodoo06_0", "l9_Voodoo07_0", "l9_Voodoo08_0", "l9_Voodoo09_0", "l9_Voodoo10_0"};
var iglaItems = new[]{"l9_Igla01_0", "l9_Igla02_0", "l9_Igla03_0", "l9_Igla04_0", "l9_Igla05_0", "l9_Igla06_0"};
var dancers = new[]{"Dancer_Src"};

if (GameMap.Instance.EasyMode)
    {
        
		Owner.ObjectCollected();
        util.StepProgress();
        
        // Half, rounded up: ceil(10 / 2.0) = 5 Voodoo pickups here, and ceil(6 / 2.0) = 3 Igla
        // pickups below.
        var requiredVoodoo = (int)Math.Ceiling(voodooItems.Length / 2.0f);
        // Collecting more than required makes rest negative, for example 5 - 6 = -1, which is why
        // the tests use <= 0.
        var restVoodoo = requiredVoodoo - util.CollectedItemsCount(voodooItems);
        GameMap.Instance.AddScreenMessage("counter_update:voodoo, " + restVoodoo);
        if (restVoodoo <= 0)
        {
            util.ObjectsDisable(voodooItems);
            GameMap.Instance.AddScreenMessage("pic_remove:voodoo.png");
            GameMap.Instance.AddScreenMessage("counter_remove:voodoo");
        }
        
        var requiredIgla = (int)Math.Ceiling(iglaItems.Length / 2.0f);
        var restIgla = requiredIgla - util.CollectedItemsCount(iglaItems);
        GameMap.Instance.AddScreenMessage("counter_update:igla, " + restIgla);
        if (restIgla <= 0)
        {
            util.ObjectsDisable(iglaItems);
            GameMap.Instance.AddScreenMessage("pic_remove:igla.png");
            GameMap.Instance.AddScreenMessage("counter_remove:igla");
        }
        
        // Only when both easy-mode thresholds are met are the remaining pickups passed to
        // CollectRestObjects and Dancer_Src enabled.
        if (restVoodoo <= 0 && restIgla <= 0)
        {
            util.CollectRestObjects(items, true);
            util.ObjectEnable("Dancer_Src");
            GameMap.Instance.AddScreenMessage("inv_add:woodoo.png, 34, 631");
            util.AvatarHelp("give_woodoo");
            util.ObjectShow("Question_Dancer_Src");
        }
	}
	else
	{
		if (Owner.Enabled)
       	{
		
		Owner.ObjectCollected();
        util.StepProgress();
        
        // Normal mode needs the whole group: with 7 of 10 collected, the counter shows 3.
        var restVoodoo = voodooItems.Length - util.CollectedItemsCount(voodooItems);
        GameMap.Instance.AddScreenMessage("counter_update:voodoo, " + restVoodoo);
        if (restVoodoo == 0)
        {
            GameMap.Instance.AddScreenMessage("pic_remove:voodoo.png");
            GameMap.Instance.AddScreenMessage("counter_remove:voodoo");
        }
        
        var restIgla = iglaItems.Length - util.CollectedItemsCount(iglaItems);
        GameMap.Instance.AddScreenMessage("counter_update:igla, " + restIgla);
        if (restIgla == 0)
        {
            GameMap.Instance.AddScreenMessage("pic_remove:igla.png");
            GameMap.Instance.AddScreenMessage("counter_remove:igla");
        }
        
        // The reward here depends on IsAllItemsCollected over the combined list, not on the two
        // rest values computed above.
        if (util.IsAllItemsCollected(items, dancers))
        {
            GameMap.Instance.AddScreenMessage("inv_add:woodoo.png, 34, 631");
            util.AvatarHelp("give_woodoo");
            util.ObjectShow("Question_Dancer_Src");
        }
	}
}
}
}
}
