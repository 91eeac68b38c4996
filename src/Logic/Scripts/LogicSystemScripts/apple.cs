/*
 * Drives one collectable scene object through its owner's events, forwarding PostCreated,
 * TrackFinished and Click only while LogicSystemManager.Instance exists. PostCreated names
 * collision bodies after the owner. TrackFinished marks the owner done and, once all five listed
 * blocks report status 1, enables Aborigen2 and updates the notes. Click switches to the Katapulta
 * view and disables l9_Aple_0.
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
	public class apple : LogicEntityObject
	{
		private HOCollected __ownerEntity;
		
		
		public apple( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			ownerEntity.PostCreated += delegate( Entity __entity, bool loaded )
			{if( LogicSystemManager.Instance != null )PostCreated( loaded );};
			ownerEntity.TrackFinished += delegate( Dynamic __entity )
			{if( LogicSystemManager.Instance != null )TrackFinished();};
			ownerEntity.Click += delegate( Dynamic __entity )
			{if( LogicSystemManager.Instance != null )Click();};
		}
		
		
		public HOCollected Owner { get { return __ownerEntity; } }
		
		public void PostCreated(bool loaded )
		{
			
			foreach( MapObjectAttachedObject attachedObject in Owner.AttachedObjects )
			{
				var attachedMesh = attachedObject as MapObjectAttachedMesh;
				// Attached objects that are not meshes, and meshes without a collision body, are
				// left untouched.
				if( attachedMesh != null )
				{
					var body = attachedMesh.CollisionBody;
					if( body != null )
					{
						body.Name = Owner.Name;
					}
				}
			}
			
		}
		
		public void TrackFinished()
		{
			
			var blocks = new string[]{"l9_Tiger01_0",
			
			"l9_Tiger02_0",
			
			"l9_Tiger03_0",
			
			"l9_Tiger05_0",
			
			"l9_Stone2_0"};
			
			util.StepProgress();
			
			// Status is set before the loop, so if the owner is one of the listed blocks it
			// already counts as complete.
			Owner.Status = 1;
			
			var allComplete=true;
			
			
			foreach(var block in blocks)
			{
				
				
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
			
			
			
			
			
			// Note c3 is added on every call, complete or not; only the all-complete branch
			// removes it.
			util.AddSmallNote("c3","tiger",items);
			
			if (allComplete) {
				
				util.ObjectEnable("Aborigen2");
				
				
				util.AvatarHelp("speak_aborigen");
				
				
				
				util.StrikeoutNote("c1");
				
				util.RemoveNote("c3");
				
				
				
			}
		}
		
		public void Click()
		{
			
			
			 GameMap.Instance.ShowWindow("Katapulta");
			
			
			GameMap.Instance.AddScreenMessage("setCamera:CameraKatapulta");
			
			
			var katapultaEntity = Entities.Instance.GetByName("Katapulta_0") as HOCollected;
			
			// The entity lookup is null-checked through the as cast, but the LogicObject cast is
			// direct and throws if that object is not a katapulta.
			if (katapultaEntity != null)
			{
				((katapulta)katapultaEntity.LogicObject).AttachToKatapulta();
			}
			
			
			util.Exec("Skip katapulta");
			
			
			
			
			util.ObjectDisable("l9_Aple_0");
			
			
			
		}
	}
}
