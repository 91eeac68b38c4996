using Engine;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using Engine.FileSystem;
using Engine.MapSystem;
using Engine.PhysicsSystem;
using Engine.Renderer;
using Engine.MathEx;
using Engine.Utils;
using GameEntities;

namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	/// <summary>
	/// Defines a logic class "Katapulta". 
	/// All information about entity object behavior will be placed to this class.
	/// </summary>
	public class katapulta : LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;

		public katapulta( GameEntities.HOCollected ownerEntity )
			: base( (Engine.EntitySystem.Entity)ownerEntity )
		{
			//Attach handlers
			__ownerEntity = ownerEntity;

			ownerEntity.Click += delegate( Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
				{
					Click();
				}
			};
		}

		/// <summary>
		/// Returns a owner object of behavior. This object is assigned when the entity is created in logic layer.
		/// </summary>
		public GameEntities.HOCollected Owner
		{
			get { return __ownerEntity; }
		}

        public void Click()
        {
            GameMap.Instance.ShowWindow("Katapulta");
            GameMap.Instance.AddScreenMessage("setCamera:CameraKatapulta");
            AttachToKatapulta();
            util.Exec("Skip katapulta");
            util.ObjectDisable("l9_Aple_0");
        }
        public void AttachToKatapulta()
        {
            HOKatapulta obj1 = (HOKatapulta)Entities.Instance.GetByName("Katapulta_0");
            HOCollected obj2 = Entities.Instance.GetByName("Arrow") as HOCollected;

            if (obj1 != null && obj1.Enabled == true && obj1.Status == 0 && obj2 != null)
            {
                MapObjectAttachedMapObject test2 = new MapObjectAttachedMapObject();
                MapObjectAttachedHelper test1 = obj1.GetAttachedObjectByAlias("HelperNew") as MapObjectAttachedHelper;
                if (test2 != null && obj2 != null && test1 != null)
                {
                    Vec3 position;
                    Quat rotation;
                    Vec3 velocity;
                    test1.GetGlobalTransform(out position, out rotation, out velocity);
                    obj2.Position = Owner.Position;
                    obj2.Rotation = rotation;
                    obj2.Visible = true;
                    test2.MapObject = obj2;
                    test2.Alias = "Yadro";
                    test2.DetachOnOwnerDestroy = true;
                    test2.PositionOffset = new Vec3(0, 0, 0);
                    obj1.Attach(test2);
                    obj1.RecalcRotation();
                    obj1.Status = 1;
                    Body body = obj2.PhysicsModel.GetBody("Arrow");
                    if (body != null)
                    {
                        body.Static = false;
                        body.LinearVelocity = new Vec3(0.0f, 0.0f, 0.0f);
                        body.LinearDamping = 0.0f;
                        body.AngularVelocity = new Vec3(0.0f, 0.0f, 0.0f);
                        body.AngularDamping = 0.0f;
                        body.Static = true;
                    }
                }
            }
        }

	}
}
