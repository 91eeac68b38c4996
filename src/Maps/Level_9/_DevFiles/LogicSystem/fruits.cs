/*
 * Counts collected fruit items when one of them is clicked. Once all fifteen are in, it adds
 * frykti.png, the item aborigen3 needs on the cursor, and shows Question_Aborigen3. The d3 small
 * note written here is the one aborigen3 removes after the hand-over.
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
	/// <para>Contains the logic of an fruits.</para>
	/// </summary>
	public class fruits : LogicEntityObject
	{
		GameEntities.HOCollected __ownerEntity;

		//Default constructor.  Do not change this.
		public fruits(GameEntities.HOCollected ownerEntity)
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

			 string[] items = {	"l9_Arbuz01_0",		//арбузы
								"l9_Arbuz02_0", 
								"l9_Arbuz03_0", 
								"l9_Arbuz04_0", 
								"l9_Arbuz05_0", 
								"l9_Banan01_0",		//бананы 
								"l9_Banan02_0", 
								"l9_Banan03_0", 
								"l9_Banan04_0", 
								"l9_Kapusta01_0",	//капуста 
								"l9_Kapusta02_0", 
								"l9_Kapusta03_0", 
								"l9_Dina01_0",		//дыня		
								"l9_Dina02_0",		
								"l9_Dina03_0"};

			string[] npcs = { "Aborigen3" };

				// Easy mode has no Enabled check and uses the easy-mode note and completion calls.
				// It also collects any remaining fruit items before giving the reward.
				if (GameMap.Instance.EasyMode == true)
				{
					
						Owner.ObjectCollected();
						util.StepProgress();
						

						util.AddSmallNoteEasyMode("d3", "fruits", items);

						if (util.IsAllItemsCollectedEasyMode(items, npcs))
						{
							util.CollectRestObjects(items, true);

							GameMap.Instance.AddScreenMessage("inv_add:frykti.png, 28, 643");
							util.AvatarHelp("give_food");
							util.ObjectShow("Question_Aborigen3");
						}

				}
				else 
				{
		

					// Normal mode counts only an enabled owner. It tests completion over all
					// fifteen items together with the Aborigen3 entry in npcs, and it leaves
					// leftover items alone.
					if (Owner.Enabled == true)
					{

						Owner.ObjectCollected();
						util.StepProgress();

						util.AddSmallNote("d3", "fruits", items);
						
					

						if (util.IsAllItemsCollected(items, npcs))
						{
							GameMap.Instance.AddScreenMessage("inv_add:frykti.png, 28, 643");
							util.AvatarHelp("give_food");
							util.ObjectShow("Question_Aborigen3");
						}
					}
			   }
		}
	}

}
