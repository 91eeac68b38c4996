/*
 * Drives one catapult shot. DoAction detaches the projectile from Katapulta_0 and launches its
 * Arrow body. A collision handler on that body stops it on first contact, flags an apple hit and
 * plays at most one sound. Tick then runs a three-second timer, after which the sequence either
 * completes or the projectile is reattached. The flags and localTimer are the state these paths
 * share, and PostCreated must run first to hook the handler and leave the timer idle.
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
	public class yadro : LogicEntityObject
	{
		private HOCollected __ownerEntity;
		
		/// <summary>
		/// A negative value means idle. From 0 it accumulates TickDelta until it passes 3.
		/// </summary>
		public float localTimer;
		
		public bool isStatic;
		
		public bool isHit;
		
		public bool isGot;
		public bool isSound;
		
		public yadro( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
			ownerEntity.DoAction += delegate( Dynamic __entity )
			{if( LogicSystemManager.Instance != null )DoAction();};
			ownerEntity.PostCreated += delegate( Entity __entity, bool loaded )
			{if( LogicSystemManager.Instance != null )PostCreated( loaded );};
			ownerEntity.Tick += delegate( Entity __entity )
			{if( LogicSystemManager.Instance != null )Tick();};
		}
		
		
		public HOCollected Owner { get { return __ownerEntity; } }
		
		void body_Collision( ref CollisionEvent collisionEvent )
		{
			
			
			Body localBody=collisionEvent.ThisShape.Body;
			
			Body otherBody=collisionEvent.OtherShape.Body;
			
			
			// Only the first contact after a launch zeroes the velocity, because isHit is cleared
			// again only in DoAction.
			if (((localBody.Name=="Arrow")&&(!isHit)))
			{
				
				localBody.LinearVelocity=new Vec3(0,0,0);
				
				localBody.LinearDamping=0;
				
				localBody.AngularVelocity=new Vec3(0,0,0);

				localBody.AngularDamping=0;
				
				isHit=true;
			}
			
			
			
			// This branch returns early, so an apple hit plays no sound; Tick picks up isStatic on
			// its next call.
			if (otherBody.Name=="apple") 
			{
				isStatic=true;
				
				
				util.ObjectDisable("Katapulta_0");
				
				return;
			}
			
			
			// isSound is shared by both sound branches, so at most one sound plays per launch.
			if ((otherBody.Name=="Aborigen3")&&(!isSound)) 
			{
				
				Owner.PlaySound("HO/Sounds/tuzem_voice.ogg");
				
				isSound=true;
			}
			
			

			if ((otherBody.Name=="l9_Tiger01_0")&&(!isSound)) 
			{
				
				Owner.PlaySound("HO/Sounds/tuzem_tiger.ogg");
				
				isSound=true;
			}
			
			
		}
		
		public void DoAction()
		{
			
			
			var arrow=Owner.PhysicsModel.GetBody("Arrow");
			
			HOKatapulta katapulta=(HOKatapulta)Entities.Instance.GetByName("Katapulta_0");
			
			if (katapulta!=null)
			{
				
				var attachedArrow=katapulta.GetAttachedObjectByAlias("Yadro") as MapObjectAttachedMapObject;
				
				var helper=katapulta.GetAttachedObjectByAlias("HelperNew") as MapObjectAttachedHelper;
				
				// If any of the three is missing, nothing is launched and no state changes.
				if ((arrow!=null)&&(attachedArrow!=null)&&(helper!=null)) 
				{
					
					
					katapulta.Detach(attachedArrow);
					
					katapulta.Status=0;
					
					Vec3 position;
					
					Quat rotation;
					
					Vec3 scale;
					
					helper.GetGlobalTransform(out position,out rotation,out scale);
					
					arrow.Static=false;
					
					// Forward is the helper's local +Y axis rotated into world space, scaled to
					// speed 100. For example, an unrotated helper gives a velocity of (0, 100, 0).
					Vec3 direction = new Vec3(0, 1, 0) * rotation;
					
					arrow.LinearVelocity = direction * 100;
					
					
					arrow.LinearDamping=0;
					
					arrow.AngularVelocity=new Vec3(0,0,0);

					arrow.AngularDamping=0;
					
					
					Owner.Status=1;
					
					// Starting the timer at 0 makes Tick decide, three seconds after launch,
					// whether to finish or reattach.
					localTimer=0;
					
					isHit=false;
					
					isSound=false;
					
				}
				
				
				
				
				
				
				
				
				
			}
			
			
			
			
			
			
		}
		
		public void PostCreated(bool loaded )
		{
			
			var arrow=Owner.PhysicsModel.GetBody("Arrow");
			
			
			if (arrow!=null)
			{
				arrow.Collision+=body_Collision;
			}
			
			
			isStatic=false;
			
			
			// A value of -1 leaves the timer idle until a launch or an apple hit starts it.
			localTimer=-1f;
			
			
			isHit=false;
			
			
			isGot=false;
			
			
			
			Owner.AddTimer();
			
			
		}
		
		public void Tick()
		{
			
			
			var arrow=Owner.PhysicsModel.GetBody("Arrow");
			
			if ((isStatic)&&(arrow!=null))
			{
				
				isStatic=false;
				
				// An apple hit restarts the three-second wait from the moment of impact.
				localTimer=0;
				
				HOCollected appleEntity=(HOCollected)Entities.Instance.GetByName("l9_Aple_0");
				
				if (appleEntity!=null)
				{
					var apple=appleEntity.PhysicsModel.GetBody("apple");
					
					// Only an apple that is still static is released and counted as got.
					if ((apple!=null)&&(apple.Static))
					{
						apple.Static=false;
						
						isGot=true;
						
					}
					
				}
				
				
				
			}
			
			if (localTimer>=0)
			{
				localTimer+=Entity.TickDelta;
				
				if (localTimer>3f) 
				{
					
					
					
					if (isGot)
					{
						
						util.StepProgress();
						
						
						GameMap.Instance.AddScreenMessage("setCamera:LeftCamera");
						
						GameMap.Instance.AddScreenMessage("CloseKatapultaWindow");
						
						util.ObjectHide("Arrow");
						
						util.ObjectHide("l9_Aple_0");
						
						util.ObjectEnable("Aborigen2");
						
						util.AvatarHelp("speak_aborigen");
						
						
						
						util.StrikeoutNote("b1");
						
						util.Exec("Skip hide");
						
						// Setting -1 stops the timer, so this completion sequence runs once.
						localTimer=-1;
					}
					else
					{
						HOKatapulta katapulta=(HOKatapulta)Entities.Instance.GetByName("Katapulta_0");
						
						// Reattaching waits for Status 0, which DoAction sets on launch. Until
						// then the timer stays above 3 and this check repeats every tick.
						if ((katapulta!=null)&&(katapulta.Status==0))
						{
							
							
							((Maps_Level__LogicSystem_LogicSystemScripts.katapulta)katapulta.LogicObject).AttachToKatapulta();
							
							localTimer=-1;
							
							
						}
						
						
						
						
					}
					
					
					
					
					
				}
				
				
			}
			
			
			

			
		}
		
	}
}
