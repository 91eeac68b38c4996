/*
 * Counts collected shaman items when one of them is clicked, split into the shkura, cherep and
 * head groups with a separate small note for each. On completion it adds maski.png and shows
 * Question_Aborigen4, the same marker babochka shows. The two modes judge completion differently:
 * easy mode tests each group on its own and also enables Aborigen4, while normal mode tests the
 * full list at once.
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
	/// <para>Contains the logic of an shaman_items.</para>
	/// </summary>
	public class shaman_items : LogicEntityObject
	{
		GameEntities.HOCollected __ownerEntity;

		//Default constructor.  Do not change this.
		public shaman_items(GameEntities.HOCollected ownerEntity)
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

			// items is the union of the three groups below: 2 + 3 + 9 = 14 entries.
			string[] items = { 
                                      "l9_Shkura1_0", 
                                      "l9_Shkura2_0",
                                      "l9_Cherep01_0", 
                                      "l9_Cherep02_0", 
                                      "l9_Cherep03_0", 
                                      "l9_Head01_0", 
                                      "l9_Head02_0", 
                                      "l9_Head03_0", 
                                      "l9_Head04_0", 
                                      "l9_Head05_0", 
                                      "l9_Head06_0", 
                                      "l9_Head07_0", 
                                      "l9_Head08_0", 
                                      "l9_Head09_0"};

			string[] npcs={"Aborigen4"};

			   string[] shkuraItems = {
                                      "l9_Shkura1_0", 
                                      "l9_Shkura2_0"};
			   string[] cherepItems = {
                                      "l9_Cherep01_0", 
                                      "l9_Cherep02_0", 
                                      "l9_Cherep03_0"};
			   string[] headItems = {
                                      "l9_Head01_0", 
                                      "l9_Head02_0", 
                                      "l9_Head03_0", 
                                      "l9_Head04_0", 
                                      "l9_Head05_0", 
                                      "l9_Head06_0", 
                                      "l9_Head07_0", 
                                      "l9_Head08_0", 
                                      "l9_Head09_0"};

				// Empty list passed as the npcs argument of each per-group easy-mode test.
				string[] none = { };

				if (GameMap.Instance.EasyMode == true)
				{

					    Owner.ObjectCollected();

						util.StepProgress();
						
						
										
						util.AddSmallNoteEasyMode("e3", "skin", shkuraItems);
						util.AddSmallNoteEasyMode("e4", "cherep", cherepItems);
						util.AddSmallNoteEasyMode("e5", "idol", headItems);


						// Each group is tested separately, and all three must be true. The bools
						// are already computed, so & and && give the same result here.
						bool shkuraDone = util.IsAllItemsCollectedEasyMode(shkuraItems, none);
						bool cherepDone = util.IsAllItemsCollectedEasyMode(cherepItems, none);
						bool headDone = util.IsAllItemsCollectedEasyMode(headItems, none);
							
						if (shkuraDone & cherepDone & headDone)
						{
							// Aborigen4 is enabled only on this easy-mode path; the normal path
							// below does not enable it.
							util.ObjectEnable("Aborigen4");

							util.CollectRestObjects(items, true);

							GameMap.Instance.AddScreenMessage("inv_add:maski.png, 26, 633");
							util.AvatarHelp("give_things");
							util.ObjectShow("Question_Aborigen4");
						}

				}
				else 
				{
					// Normal mode counts only an enabled owner and still updates all three notes
					// on every collection.
					if (Owner.Enabled == true)
					{

						Owner.ObjectCollected();
						util.StepProgress();


						util.AddSmallNote("e3", "skin", shkuraItems);
						util.AddSmallNote("e4", "cherep", cherepItems);
						util.AddSmallNote("e5", "idol", headItems);


						// Completion here is one test over all 14 items plus the Aborigen4 entry,
						// not three per-group tests.
						if (util.IsAllItemsCollected(items, npcs))
						{
							GameMap.Instance.AddScreenMessage("inv_add:maski.png, 26, 633");
							util.AvatarHelp("give_things");
							util.ObjectShow("Question_Aborigen4");

						}
					}
			   }
		}
	}

}
