/*
 * Runs the same completion check as the apple script, subscribed only to the owner's TrackFinished
 * event and forwarding it only while LogicSystemManager.Instance exists.
 */
using Engine;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using Engine.MathEx;
using Engine.MapSystem;
using Engine.PhysicsSystem;
using Engine.UISystem;
using Engine.Utils;
using Engine.Renderer;
using GameEntities;

namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class tiger : LogicEntityObject
	{
		private HOCollected __ownerEntity;
		
		
		public tiger( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			ownerEntity.TrackFinished += delegate( Dynamic __entity )
			{if( LogicSystemManager.Instance != null )TrackFinished();};
		}
		
		
		public HOCollected Owner { get { return __ownerEntity; } }
		
		public void TrackFinished()
		{
			
			var blocks = new string[]{"l9_Tiger01_0",
			
			"l9_Tiger02_0",
			
			"l9_Tiger03_0",
			
			"l9_Tiger05_0",
			
			"l9_Stone2_0"};
			
			util.StepProgress();
			
			// Marked before the loop, so the owner counts as done if it is one of the listed
			// blocks.
			Owner.Status = 1;
			
			var allComplete=true;
			
			
			foreach(var block in blocks)
			{
				
				
				// No early exit: every block is queried, and a single status other than 1 blocks
				// the final branch.
				if(util.ObjectGetStatus(block)!=1)
				{
					
					
					
					allComplete=false;
					
					
				}
				
				
			}
			
			
			
			var items=new string[]{"l9_Pila_0",
			
			"l9_Kalitka_0",
			
			"l9_richag2_0",
			
			"l9_Stone2_0",
			
			"l9_Koloss_0"};
			
			
			
			
			
			// Note c3 is added on every finish and removed only when all blocks are complete.
			util.AddSmallNote("c3","tiger",items);
			
			if (allComplete) {
				
				util.ObjectEnable("Aborigen2");
				
				
				util.AvatarHelp("speak_aborigen");
				
				
				
				util.StrikeoutNote("c1");
				
				util.RemoveNote("c3");
				
				
				
			}
		}
	}
}
