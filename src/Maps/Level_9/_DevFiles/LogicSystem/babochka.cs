/*
 * Counts collected butterfly items when one of them is clicked. Once all eight are in, it adds
 * babochki.png to the inventory, strikes out note f1, drops note f3 and shows the
 * Question_Aborigen4 marker. Easy and normal mode use separate util calls for the small note and
 * the completion test. Only easy mode collects the leftover items itself.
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
	/// <para>Contains the logic of an babochka.</para>
	/// </summary>
	public class babochka : LogicEntityObject
	{
		GameEntities.HOCollected __ownerEntity;

		//Default constructor.  Do not change this.
		public babochka(GameEntities.HOCollected ownerEntity)
			: base(ownerEntity)
		{
			__ownerEntity = ownerEntity;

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

		public void Click()
		{

			 string[] items = {    "l9_Babochka0_0", 
                                      "l9_Babochka02_0",
                                      "l9_Babochka03_0", 
                                      "l9_Babochka04_0", 
                                      "l9_Babochka06_0", 
                                      "l9_Babochka07_0", 
                                      "l9_Babochka10_0",	
                                      "l9_Babochka08_0"};

			string[] npcs={"Aborigen4"};

				// Easy mode skips the Enabled check and finishes through
				// util.IsAllItemsCollectedEasyMode. It then collects whatever of the eight items
				// is left before giving the reward.
				if (GameMap.Instance.EasyMode == true)
				{
					Owner.ObjectCollected();
					util.StepProgress();

                    util.AddSmallNoteEasyMode("f3","butterfly",items);
							

					if (util.IsAllItemsCollectedEasyMode(items, npcs))
					{
						util.CollectRestObjects(items, true);

						GameMap.Instance.AddScreenMessage("inv_add:babochki.png, 22, 633");
						util.StrikeoutNotes("f1");
						util.RemoveNotes("f3");
					

						util.AvatarHelp("give_butterflys");
						util.ObjectShow("Question_Aborigen4");
					}



				}
		    	else
				{
					// Normal mode counts only an enabled owner, and it judges completion over all
					// eight items together with the Aborigen4 entry in npcs.
					if (Owner.Enabled == true)
					{
						
						Owner.ObjectCollected();
						util.StepProgress();


                        util.AddSmallNote("f3","butterfly",items);
						

						if (util.IsAllItemsCollected(items, npcs))
						{
							GameMap.Instance.AddScreenMessage("inv_add:babochki.png, 22, 633");
							// Strikes out f1 and removes the f3 note that util.AddSmallNote keeps
							// updating above.
							util.StrikeoutNotes("f1");
							util.RemoveNotes("f3");
							util.AvatarHelp("give_butterflys");
							util.ObjectShow("Question_Aborigen4");

						}
					}
			   }
		}
	}

}
