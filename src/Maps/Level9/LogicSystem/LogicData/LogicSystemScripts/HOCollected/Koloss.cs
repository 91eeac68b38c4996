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
	/// Defines a logic class "koloss". 
	/// All information about entity object behavior will be placed to this class.
	/// </summary>
	public class koloss : LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;

		public koloss( GameEntities.HOCollected ownerEntity )
			: base( ownerEntity )
		{
			//Attach handlers
			__ownerEntity = ownerEntity;

            ownerEntity.Click += delegate(Dynamic __entity)
            {
                if (Engine.EntitySystem.LogicSystemManager.Instance != null)
                {
                    Click();
                }
            };
            
            // PostCreated runs only while a LogicSystemManager instance exists.
            ownerEntity.PostCreated += delegate(Entity __entity, bool loaded)
            {
                if (Engine.EntitySystem.LogicSystemManager.Instance != null)
                {
                    PostCreated(loaded);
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

        /// <summary>
        /// Starts l9_Tiger01_0 and the koloss path. l9_Tiger01_0 is one of the statuses big_stone
        /// checks for completion.
        /// </summary>
        public void Click()
        {
            util.ObjectSetMoveOnPath("l9_Tiger01_0", MoveTypes.Round);
            util.ObjectSetMoveOnPath("l9_Koloss_0", MoveTypes.Round);
            Owner.Enabled = false;
            Owner.Collected = true;
            Owner.PlaySound("HO/Sounds/tuzem_tiger_fail.ogg", 1.0f);
        }
        /// <summary>
        /// Gives each attached mesh's collision body the owner's name. Non-mesh attachments and
        /// meshes without a body are skipped.
        /// </summary>
        public void PostCreated(bool loaded)
        {
            

            foreach (MapObjectAttachedObject obj in Owner.AttachedObjects)
            {
                MapObjectAttachedMesh mesh = obj as MapObjectAttachedMesh;
                if (mesh != null)
                {
                    Body body = mesh.CollisionBody;
                    if (body != null)
                        body.Name = Owner.Name;

                }
            }
        }
	}
}
