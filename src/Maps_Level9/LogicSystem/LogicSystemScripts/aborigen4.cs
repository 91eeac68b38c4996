/*
 * Runs a step-by-step exchange for a clickable HOCollected entity, with progress kept in
 * Owner.Status. Each click advances at most one step. Statuses 0 and 2 just play a line. Statuses
 * 1 and 3 need the cursor to be a given inventory picture; if it is, the item is removed and a
 * reply plays, otherwise an error line plays. Each advance disables the owner and hides its
 * question marker, and the last trade also collects "l9_Shields_0" and runs flash.
 */
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class aborigen4 : LogicEntityObject
	{
		private HOCollected __ownerEntity;

		public aborigen4( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			// Click is forwarded only while a LogicSystemManager instance exists.
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Click(); };
	
	
		}
		
		public void Click()
		{
			if (Owner.Status == 0)
        {
            util.Say("Fury", "tuzem9a_me");
            Owner.Status = 1;
            util.ObjectHide("Question_Aborigen4");
			Owner.Enabled = false;
        }
        else
            if (Owner.Status == 1)
        {
            // Without the maski.png cursor the status stays 1, so the next click tries this trade
            // again.
            if (GameMap.Instance.IsCursor("maski.png"))
            {
                Owner.Status = 2;
				Owner.Enabled = false;
                util.ObjectHide("Question_Aborigen4");
                GameMap.Instance.AddScreenMessage("inv_remove:maski.png");
                util.SayNPC("aborigen3", "tuzem10a");
            }
            else
            {
                util.SayNPC("aborigen3", "error_maski");
            }
        }
        else
            if (Owner.Status == 2)
        {
            util.SayNPC("aborigen3", "tuzem11a");
            Owner.Status = 3;
            util.ObjectHide("Question_Aborigen4");
			Owner.Enabled = false;
        }
        else
            if (Owner.Status == 3)
        {
            if (GameMap.Instance.IsCursor("babochki.png"))
            {
                Owner.Status = 4;
				Owner.Enabled = false;
                util.ObjectHide("Question_Aborigen4");
                GameMap.Instance.AddScreenMessage("inv_remove:babochki.png");
                util.SayNPC("aborigen3", "tuzem12a");

                var shields = Entities.Instance.GetByName("l9_Shields_0") as HOCollected;
                if (shields != null)
                    shields.ObjectCollected();
                
                flash();
            }
            else
            {
                util.SayNPC("aborigen3", "error_babochki");
            }
        }

        // This check sits outside the else-if chain, and that chain only sets statuses 1 to 4, so
        // it fires only when Status was already 20 before the click.
        if (Owner.Status == 20)
        {
			Owner.Enabled = false;
            util.testVolosi();
        }
	}
		public void flash()

        {

            // Looks up the method named "flash" in the map's "aborigen4" logic class and executes
            // it with this object as the instance and an empty argument array.
            var logicClass = LogicSystemManager.Instance.MapClassManager.GetByName("aborigen4");

            var execMethod = (LogicDesignerMethod)logicClass.GetMethodByName("flash");
            execMethod.Execute(this, new object[0]);

        }
		
		public HOCollected Owner{ get { return __ownerEntity; } }
	}
}
