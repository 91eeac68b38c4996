/*
 * Steps a clicked owner entity through a two-stage dialogue held in its Status field. The
 * constructor subscribes to the owner's Click event, and Click picks a spoken line from the
 * current Status, advances it, hides the question object and sets Enabled to false.
 */
using Engine;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using Engine.FileSystem;
using Engine.MathEx;
using Engine.MapSystem;
using Engine.Renderer;
using Engine.PhysicsSystem;
using Engine.SoundSystem;
using Engine.AIManagement;
using Engine.UISystem;
using GameMap=GameEntities.GameMap;

namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	/// <summary>
	/// <para>Contains the logic of an entity.</para>
	/// </summary>
	public class cheif : LogicEntityObject
	{
		/// <summary>
		/// Typed copy of the owner, so Owner can return HOCollected members such as Status.
		/// </summary>
		GameEntities.HOCollected __ownerEntity;

		//Default constructor.  Do not change this.
		public cheif(GameEntities.HOCollected ownerEntity)
			: base(ownerEntity)
		{
			__ownerEntity = ownerEntity;

			ownerEntity.Click += __entity =>
			{
				// Clicks are forwarded only while a logic system manager instance exists;
				// otherwise they are ignored.
				if (LogicSystemManager.Instance != null)
				{
					Click();
				}
			};

		}

		/// <summary>
		/// Gets the owning entity
		/// </summary>
		public new GameEntities.HOCollected Owner
		{
			get
			{
				return __ownerEntity;
			}
		}


		//Insert your methods here:

		public void Click()
		{
			// Status works as a step counter: 0 says the first line and becomes 1, 1 says the
			// second and becomes 2, and any other value does nothing.
			if (Owner.Status == 0)
			{
				util.Say("aborigen1a_me");
				Owner.Status = 1;

		
                util.ObjectHide("Question_Cheif");

				Owner.Enabled = false;
			}
            else if (Owner.Status == 1)
			{
				util.Say("aborigen2a_me");
				Owner.Status = 2;

                util.ObjectHide("Question_Cheif");
				Owner.Enabled = false;
			}

		}
	}
	
}
