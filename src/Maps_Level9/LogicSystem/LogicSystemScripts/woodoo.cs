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
			var voodooItems = new[]{"l9_Voodoo01_0", "l9_Voodoo02_0", "l9_Voodoo03_0", "l9_Voodoo04_0", "l9_Voodoo05_0", "l9_Voodoo06_0", "l9_Voodoo07_0", "l9_Voodoo08_0", "l9_Voodoo09_0", "l9_Voodoo10_0", 
"l9_Igla01_0", "l9_Igla02_0", "l9_Igla03_0", "l9_Igla04_0", "l9_Igla05_0", "l9_Igla06_0"};
var voodooItems2 = new[]{"l9_Voodoo01_0", "l9_Voodoo02_0", "l9_Voodoo03_0", "l9_Voodoo04_0", "l9_Voodoo05_0", "l9_Voodoo06_0", "l9_Voodoo07_0", "l9_Voodoo08_0", "l9_Voodoo09_0", "l9_Voodoo10_0"};
var voodooItems1 = new[]{"l9_Igla01_0", "l9_Igla02_0", "l9_Igla03_0", "l9_Igla04_0", "l9_Igla05_0", "l9_Igla06_0"};
var dancers = new[]{"Dancer_Src"};

if (GameMap.Instance.EasyMode)
    {
        
		Owner.ObjectCollected();
        util.StepProgress();
        
        var requiredCount = (int)Math.Ceiling(voodooItems2.Length / 2.0f);
        var restCount = requiredCount - util.CollectedItemsCount(voodooItems2);
        GameMap.Instance.AddScreenMessage("counter_update:voodoo, " + restCount);
        if (restCount <= 0)
        {
            util.ObjectsDisable(voodooItems2);
            GameMap.Instance.AddScreenMessage("pic_remove:voodoo.png");
            GameMap.Instance.AddScreenMessage("counter_remove:voodoo");
        }
        
        var requiredCount1 = (int)Math.Ceiling(voodooItems1.Length / 2.0f);
        var restCount1 = requiredCount1 - util.CollectedItemsCount(voodooItems1);
        GameMap.Instance.AddScreenMessage("counter_update:igla, " + restCount1);
        if (restCount1 <= 0)
        {
            util.ObjectsDisable(voodooItems1);
            GameMap.Instance.AddScreenMessage("pic_remove:igla.png");
            GameMap.Instance.AddScreenMessage("counter_remove:igla");
        }
        
        if (restCount <= 0 && restCount1 <= 0)
        {
            util.CollectRestObjects(voodooItems, true);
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
        
        var restCount2 = voodooItems2.Length - util.CollectedItemsCount(voodooItems2);
        GameMap.Instance.AddScreenMessage("counter_update:voodoo, " + restCount2);
        if (restCount2 == 0)
        {
            GameMap.Instance.AddScreenMessage("pic_remove:voodoo.png");
            GameMap.Instance.AddScreenMessage("counter_remove:voodoo");
        }
        
        var restCount3 = voodooItems1.Length - util.CollectedItemsCount(voodooItems1);
        GameMap.Instance.AddScreenMessage("counter_update:igla, " + restCount3);
        if (restCount3 == 0)
        {
            GameMap.Instance.AddScreenMessage("pic_remove:igla.png");
            GameMap.Instance.AddScreenMessage("counter_remove:igla");
        }
        
        if (util.IsAllItemsCollected(voodooItems, dancers))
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
