/*
 * Runs a dancer that repeats a move, checks it against Dancer_Dest and then picks a new random
 * move; it also handles a three-step exchange on click. Status counts playbacks. PostCreated and
 * DoAction both reset to move Pa1 at Status 0, and each AnimFinished advances 0 → 1 → 2 → 3 while
 * replaying TextUserData. On the fourth finish, testDancer posts dpRight or dpWrong and a new move
 * starts. Dialogue progress lives in HorizontalValue, so clicks never disturb that counter.
 */
using System;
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
	/// <para>Contains the logic of an dancer_src.</para>
	/// </summary>
	public class dancer_src : LogicEntityObject
	{
		GameEntities.HOCollected __ownerEntity;

		//Default constructor.  Do not change this.
		public dancer_src(GameEntities.HOCollected ownerEntity)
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
			ownerEntity.PostCreated += (__entity, loaded) =>
			{
				if (LogicSystemManager.Instance != null)
				{
					PostCreated(loaded);
				}
			};
			ownerEntity.DoAction += __entity =>
			{
				if (LogicSystemManager.Instance != null)
				{
					DoAction();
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
			// Each move plays four times in a row. Only the finish at Status 3 tests the move and
			// picks the next one.
			if (Owner.Status == 0)
			{
				Owner.Status = 1;
				Owner.SetAnimation(Owner.TextUserData, false);
			}
			else if (Owner.Status == 1)
			{
				Owner.Status = 2;
				Owner.SetAnimation(Owner.TextUserData, false);
			}
			else if (Owner.Status == 2)
			{
				Owner.Status = 3;
				Owner.SetAnimation(Owner.TextUserData, false);
	
			}
			else if (Owner.Status == 3)
			{
		
				// The test runs before TextUserData is overwritten, so it compares the move that
				// just finished.
				testDancer();

				// Next(8) yields 0 to 7, so move names run Pa1 to Pa8; for example r = 4 gives
				// Pa5.
				int r = World.Instance.Random.Next(8);

				Owner.TextUserData = "Pa" + (r+1).ToString();
				Owner.Status = 0;
				Owner.SetAnimation(Owner.TextUserData, false);
			}
				
		}

		public void PostCreated(bool loaded)
		{
			Owner.AddTimer();

			// Starts from Pa1 at Status 0, the same state DoAction restores.
			Owner.TextUserData = "Pa1";
			Owner.SetAnimation(Owner.TextUserData, false);         
			Owner.Status = 0;
			
		}

		public void DoAction()
		{
			Owner.TextUserData = "Pa1";
			Owner.SetAnimation(Owner.TextUserData, false);

			Owner.Status = 0;

			
		}

	

		public void testDancer()
		{
			GameEntities.HOCollected dancerDest = Entities.Instance.GetByName("Dancer_Dest") as GameEntities.HOCollected;

				if (dancerDest != null)
				{
					// Nothing is posted if no HOCollected named Dancer_Dest exists. Otherwise the
					// window message depends only on whether the two move names are equal.
					if (dancerDest.TextUserData == Owner.TextUserData)
					{
						GameMap.Instance.AddScreenMessage("wnd:dpRight");
					}
					else
						GameMap.Instance.AddScreenMessage("wnd:dpWrong");
				}

			
		}

		public void Click()
		{
           
            if (Owner.Status == 20)
            {
                Owner.Enabled = false;
                util.testVolosi();
            }
            else
            {
                // HorizontalValue runs 0 → 1 → 2 → 3: first the opening line, then woodoo.png,
                // then card.png on the cursor, each removed from the inventory when used. A wrong
                // cursor plays the matching error line and keeps the step. At 3 no branch matches.
                if (Owner.HorizontalValue == 0)
                {
                    util.Say("tuzem17a_me");
                    Owner.HorizontalValue = 1;

                    util.ObjectHide("Question_Dancer_Src");

                    Owner.Enabled = false;
                }
                else if (Owner.HorizontalValue == 1)
                {
                    if (GameMap.Instance.IsCursor("woodoo.png"))
                    {
                        Owner.HorizontalValue = 2;
                        Owner.Enabled = false;
                        util.ObjectHide("Question_Dancer_Src");

                        GameMap.Instance.AddScreenMessage("inv_remove:woodoo.png");
                        util.SayNPC("aborigen2", "tuzem18a");
                    }
                    else
                    {
                        util.SayNPC("aborigen2", "error_woodoo");
                    }
                }
                else if (Owner.HorizontalValue == 2)
                {
                    if (GameMap.Instance.IsCursor("card.png"))
                    {
                        Owner.HorizontalValue = 3;
                        Owner.Enabled = false;
                        util.ObjectHide("Question_Dancer_Src");

                        GameMap.Instance.AddScreenMessage("inv_remove:card.png");
                        util.SayNPC("aborigen2", "tuzem19a");
                        // Closes this exchange in the notes: i1 is struck out and the i notes are
                        // removed.
                        util.StrikeoutNote("i1");
                        util.RemoveNotes("i");
                    }
                    else
                        util.SayNPC("aborigen2", "error_card");
                }
            }
    
					
			}
		}

}
