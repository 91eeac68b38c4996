/*
 * Steps an NPC object through its states on Owner.Status, one step per click. Status 0 and status
 * 1 each play a line, advance the status by one, hide Question_Aborigen5 and disable the owner.
 * Status 20 only disables it and calls util.testVolosi.
 */
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class aborigen5 : LogicEntityObject
	{
		private HOCollected __ownerEntity;

		public aborigen5( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			// Click runs only while LogicSystemManager.Instance is set, so a click that arrives
			// without a logic system does nothing.
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Click(); };
	
	
		}

		public HOCollected Owner{ get { return __ownerEntity; } }
		public void Click()
		{
			if (Owner.Status == 0)
        {
            util.Say("tuzem13a_me");
            Owner.Status = 1;
            util.ObjectHide("Question_Aborigen5");
			Owner.Enabled = false;
        }
        else
            if (Owner.Status == 1)
        {
            util.SayNPC("aborigen2", "tuzem14a");
            Owner.Status = 2;
            util.ObjectHide("Question_Aborigen5");
			Owner.Enabled = false;
        }

        if (Owner.Status == 20)
        {
			Owner.Enabled = false;
            util.testVolosi();
        }
}
}
}
