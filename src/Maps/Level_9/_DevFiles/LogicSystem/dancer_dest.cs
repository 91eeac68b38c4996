/*
 * Holds the move that dancer_src is checked against and opens the dance puzzle on click.
 * AnimFinished plays an idle None animation at Status 0 and replays the move named in TextUserData
 * at Status 1. dancer_src finds this entity by the name Dancer_Dest and compares TextUserData
 * values. Click keeps its own progress in HorizontalValue, separate from Status.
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
	/// <para>Contains the logic of an dancer_dest.</para>
	/// </summary>
	public class dancer_dest : LogicEntityObject
	{
		GameEntities.HOCollected __ownerEntity;

		//Default constructor.  Do not change this.
		public dancer_dest(GameEntities.HOCollected ownerEntity)
			: base(ownerEntity)
		{
			__ownerEntity = ownerEntity;

			ownerEntity.AnimFinished += __entity =>
			{
				if (LogicSystemManager.Instance != null)
				{
					AnimFinished();
				}
			};
			ownerEntity.Click += __entity =>
			{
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

		public void AnimFinished()
		{
			if (Owner.Status == 0)
			{
				Owner.SetAnimation("None", false);   
			}
			else if (Owner.Status == 1)
			{

				Owner.SetAnimation(Owner.TextUserData, false);
			}
		
		}

		public void Click()
		{

            // Status 20 hands off to util.testVolosi before any dialogue step runs.
            if (Owner.Status == 20)
            {
                Owner.Enabled = false;
                util.testVolosi();
            }
            else
            {
                
                // HorizontalValue 0 plays the opening line once and moves to 1. At 1 every click
                // opens the DancePuzzle GUI again, because that branch leaves HorizontalValue
                // unchanged and the owner enabled.
                if (Owner.HorizontalValue == 0)
                {
                    util.Say("Fury", "tuzem15a_me");
                    Owner.HorizontalValue = 1;
                    util.ObjectHide("Question_Dancer_Dest");

                    Owner.Enabled = false;
                }
                else if (Owner.HorizontalValue == 1)
                {
                    util.Exec("DancerPuzzle DancePuzzle.gui");
                    GameMap.Instance.AddScreenMessage("setCamera:CameraAborigen");

                    util.ObjectHide("Question_Dancer_Dest");
					// The looping track is set only if an entity named StaticSound exists and is a
					// StaticSound.
					StaticSound sound = Entities.Instance.GetByName("StaticSound") as StaticSound;
					if (sound != null)
						sound.SoundName = "HO/Sounds/tuzem_logic_loop.ogg";

                }
 
             }
         }
        }

}
