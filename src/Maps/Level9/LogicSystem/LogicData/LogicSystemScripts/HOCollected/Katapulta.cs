/*
 * Clicking the owner opens the "Katapulta" window, posts a camera message, loads the "Arrow"
 * entity onto "Katapulta_0", runs a command and disables "l9_Aple_0". AttachToKatapulta moves the
 * catapult's Status from 0 to 1, so a repeated click skips the attach, but Click still runs its
 * other steps.
 */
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
	/// Defines a logic class "katapulta". 
	/// All information about entity object behavior will be placed to this class.
	/// </summary>
	public class katapulta : LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;

		public katapulta( GameEntities.HOCollected ownerEntity )
			: base( ownerEntity )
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
            // The hard cast throws if an entity with this name exists but is not an HOKatapulta,
            // whereas the arrow lookup uses as and yields null instead.
            HOKatapulta katapultaEntity = (HOKatapulta)Entities.Instance.GetByName("Katapulta_0");
            HOCollected arrow = Entities.Instance.GetByName("Arrow") as HOCollected;

            // Only Status 0 gets through; a successful attach sets it to 1, so this guard rejects
            // every later call.
            if (katapultaEntity != null && katapultaEntity.Enabled == true && katapultaEntity.Status == 0 && arrow != null)
            {
                MapObjectAttachedMapObject attachedArrow = new MapObjectAttachedMapObject();
                MapObjectAttachedHelper helper = katapultaEntity.GetAttachedObjectByAlias("HelperNew") as MapObjectAttachedHelper;
                if (attachedArrow != null && arrow != null && helper != null)
                {
                    Vec3 position;
                    Quat rotation;
                    Vec3 scale;
                    // The helper's rotation is copied to the arrow, but the arrow's position comes
                    // from the owner.
                    helper.GetGlobalTransform(out position, out rotation, out scale);
                    arrow.Position = Owner.Position;
                    arrow.Rotation = rotation;
                    arrow.Visible = true;
                    attachedArrow.MapObject = arrow;
                    // The arrow is attached under the alias "Yadro" with zero offset, and it is
                    // detached if the catapult is destroyed.
                    attachedArrow.Alias = "Yadro";
                    attachedArrow.DetachOnOwnerDestroy = true;
                    attachedArrow.PositionOffset = new Vec3(0, 0, 0);
                    katapultaEntity.Attach(attachedArrow);
                    katapultaEntity.RecalcRotation();
                    katapultaEntity.Status = 1;
                    // If the arrow's physics model has a body named "Arrow", that body's
                    // velocities and damping are zeroed and it ends up static.
                    Body body = arrow.PhysicsModel.GetBody("Arrow");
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
