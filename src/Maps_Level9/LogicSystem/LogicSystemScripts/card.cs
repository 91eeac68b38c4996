/*
 * Handles a click on one of the level's card or talisman pickups, which share this logic. Each
 * handled click collects the owner, steps progress and refreshes the card and talisman notes. Easy
 * mode gives the card reward only once both groups report complete, and then also calls
 * CollectRestObjects on the full list and enables Dancer_Src. Normal mode ignores a disabled owner
 * and gives the reward when IsAllItemsCollected reports the full list done.
 */
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class card : LogicEntityObject
	{
		private HOCollected __ownerEntity;

		public card( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Click(); };
	
	
		}

		public HOCollected Owner{ get { return __ownerEntity; } }
		public void Click()
		{
			// Full list of all eighteen pickups, the ten cards followed by the eight talismans,
			// used for the final checks.
			var items = new[]{"l9_karta01_0", "l9_karta02_0", "l9_karta03_0", "l9_karta04_0", "l9_karta05_0", "l9_karta06_0", "l9_karta07_0", "l9_karta08_0", "l9_karta09_0", "l9_karta10_0", 
"l9_Talisman01_0", "l9_Talisman02_0", "l9_Talisman03_0", "l9_Talisman04_0", "l9_Talisman05_0", "l9_Talisman06_0", "l9_Talisman07_0", "l9_Talisman08_0"};
var dancers = new[]{"Dancer_Src"};
var cardItems = new[]{"l9_karta01_0", "l9_karta02_0", "l9_karta03_0", "l9_karta04_0", "l9_karta05_0", "l9_karta06_0", "l9_karta07_0", "l9_karta08_0", "l9_karta09_0", "l9_karta10_0"};
var talismanItems = new[]{"l9_Talisman01_0", "l9_Talisman02_0", "l9_Talisman03_0", "l9_Talisman04_0", "l9_Talisman05_0", "l9_Talisman06_0", "l9_Talisman07_0", "l9_Talisman08_0"};
var none = new string[0];

if (GameMap.Instance.EasyMode)
    {
        Owner.ObjectCollected();
        util.StepProgress();
        
        util.AddSmallNoteEasyMode("i3", "card", cardItems); 
        util.AddSmallNoteEasyMode("i4", "talisman", talismanItems); 
        // In easy mode each group is checked on its own with an empty second list, while normal
        // mode checks the combined list against dancers.
        var cardsDone = util.IsAllItemsCollectedEasyMode(cardItems, none);
        var talismansDone = util.IsAllItemsCollectedEasyMode(talismanItems, none);
        
        // Both flags must be true, so finishing only one group changes nothing beyond the notes.
        if (cardsDone)
        {
            if (talismansDone)
            {
            util.CollectRestObjects(items, true);
            util.ObjectEnable("Dancer_Src");
            GameMap.Instance.AddScreenMessage("inv_add:card.png, 30, 644");
            util.AvatarHelp("give_card");
            util.ObjectShow("Question_Dancer_Src");
            }
        }
    }
	else
	{
		// Normal mode acts only on an enabled owner, so clicking a disabled pickup does nothing.
		if (Owner.Enabled)
       	{
		
		Owner.ObjectCollected();
        util.StepProgress();
        
        util.AddSmallNote("i3", "card", cardItems); 
        util.AddSmallNote("i4", "talisman", talismanItems); 
        
        if (util.IsAllItemsCollected(items, dancers))
        {
            GameMap.Instance.AddScreenMessage("inv_add:card.png, 30, 644");
            util.AvatarHelp("give_card");
            util.ObjectShow("Question_Dancer_Src");
        }
	}
}
}
}
}
