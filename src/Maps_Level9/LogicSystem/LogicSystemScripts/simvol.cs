/*
 * Tracks the collection of the ten simvol objects. Each click collects the owner, steps progress
 * and refreshes note m3, and Aborigen6 is passed as the second list to the completion check. Once
 * all are gathered, note m1 is struck out, m3 is removed and Question_Aborigen6 is shown, the same
 * object that aborigen6 hides after each of its steps.
 */
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class simvol : LogicEntityObject
	{
		private HOCollected __ownerEntity;

		public simvol( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Click(); };
	
	
		}

		public HOCollected Owner{ get { return __ownerEntity; } }
		public void Click()
		{
			var simvolItems = new[]{"l9_Simvol-01_0", "l9_Simvol-02_0", "l9_Simvol-03_0", "l9_Simvol-04_0", "l9_Simvol-05_0", "l9_Simvol-06_0", "l9_Simvol-07_0", "l9_Simvol-08_0", "l9_Simvol-09_0", "l9_Simvol-10_0"};
var aborigenItems = new[]{"Aborigen6"};

// Easy and normal mode differ in two ways. Easy mode skips the Enabled check, and on completion it
// collects the remaining symbols through CollectRestObjects before the notes are updated.
if (GameMap.Instance.EasyMode)
    {
        Owner.ObjectCollected();
        util.StepProgress();
        
        util.AddSmallNoteEasyMode("m3", "simvol", simvolItems); 
        
        
        if (util.IsAllItemsCollectedEasyMode(simvolItems, aborigenItems))
        {	
            util.CollectRestObjects(simvolItems, true);
	        util.StrikeoutNote("m1");
            util.RemoveNotes("m3");
            util.ObjectShow("Question_Aborigen6");
        }
    }
	else
	{
		if (Owner.Enabled)
       	{
		
		Owner.ObjectCollected();
        util.StepProgress();
        
        util.AddSmallNote("m3", "simvol", simvolItems); 
        
        
        if (util.IsAllItemsCollected(simvolItems, aborigenItems))
        {	
	        util.StrikeoutNote("m1");
            util.RemoveNotes("m3");
            util.ObjectShow("Question_Aborigen6");
        }
	}
}
}
}
}
