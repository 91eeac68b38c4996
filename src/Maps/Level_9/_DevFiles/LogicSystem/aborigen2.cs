/*
 * Three click handlers share one pattern. Each wraps an HOCollected entity, keeps it in
 * __ownerEntity, and forwards the entity's Click event to its own Click while a LogicSystemManager
 * instance exists. aborigen1 and aborigen2 step a dialogue forward through the owner's Status
 * value and disable the owner after each step. Both hand off to util.testVolosi when Status is 20.
 * shields counts collected shield and pero items and updates on-screen counters through GameMap
 * screen messages. Once its set is complete it adds shields.png to the inventory, and aborigen2
 * then needs that item on the cursor to move from Status 1 to 2.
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
	/// <para>Contains the logic of an entity.</para>
	/// </summary>
	public class aborigen1 : LogicEntityObject
	{
		/// <summary>
		/// Typed reference to the owning entity, set once in the constructor and returned by Owner.
		/// </summary>
		GameEntities.HOCollected __ownerEntity;

		//Default constructor.  Do not change this.
		public aborigen1(GameEntities.HOCollected ownerEntity)
			: base(ownerEntity)
		{
			__ownerEntity = ownerEntity;

			// The handler calls Click only while LogicSystemManager.Instance is non-null;
			// otherwise the click is dropped.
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
			// Hides the base Owner with the concrete HOCollected type, so Click can read and set
			// Status and Enabled without casts.
			get
			{
				return __ownerEntity;
			}
		}


		//Insert your methods here:

		public void Click()
		{
			// Status 0 plays the opening line, moves to 1, hides the question marker and disables
			// the owner. Status 1 has no branch here, so a later click at 1 reaches only the
			// Status 20 check.
			if (Owner.Status == 0)
			{                
                util.Say("tuzem1a_me");
				Owner.Status = 1;

                util.ObjectHide("Question_Aborigen1");
				
				Owner.Enabled = false;
			}
            // This is a separate if, not an else-if. The branch above only ever sets Status to 1,
            // so this fires only when Status was already 20 on entry.
            if (Owner.Status == 20)
            {
                Owner.Enabled = false;
                util.testVolosi();
            }

        }		
	}

    /// <summary>
    /// <para>Contains the logic of an aborigen2.</para>
    /// </summary>
    public class aborigen2 : LogicEntityObject
    {
        GameEntities.HOCollected __ownerEntity;

        //Default constructor.  Do not change this.
        public aborigen2(GameEntities.HOCollected ownerEntity)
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
            // Status walks 0 → 1 → 2 → 3 → 4, one step per successful click. Every step hides
            // Question_Aborigen2 and disables the owner. At 4 no branch matches, and only the
            // Status 20 check below can run.
            if (Owner.Status == 0)
            {
                util.Say("tuzem3a_me");
                Owner.Status = 1;
                util.ObjectHide("Question_Aborigen2");

                Owner.Enabled = false;
            }
            else if (Owner.Status == 1)
            {
                // Step 1 → 2 needs shields.png on the cursor, which is the item the shields script
                // adds; the item is then removed from the inventory. Any other cursor plays the
                // error line and leaves Status at 1 with the owner still enabled.
                if (GameMap.Instance.IsCursor("shields.png"))
                {
                    Owner.Status = 2;
                    Owner.Enabled = false;
                    util.ObjectHide("Question_Aborigen2");

                    GameMap.Instance.AddScreenMessage("inv_remove:shields.png");
                    util.SayNPC("aborigen2", "tuzem4a");
                }
                else
                {
                    util.SayNPC("aborigen2", "error_shields");
                }
            }
            else if (Owner.Status == 2)
            {
                util.SayNPC("aborigen2", "tuzem5a");
                Owner.Status = 3;
                util.ObjectHide("Question_Aborigen2");

                Owner.Enabled = false;
            }
            else if (Owner.Status == 3)
            {
                util.SayNPC("aborigen2", "tuzem6a");
                Owner.Status = 4;
                util.ObjectHide("Question_Aborigen2");
                Owner.Enabled = false;
            }

            // Runs only when Status was 20 on entry, since no branch above sets it.
            if (Owner.Status == 20)
            {
                Owner.Enabled = false;
                util.testVolosi();
            }

        }
    }

    /// <summary>
    /// <para>Contains the logic of an shields.</para>
    /// </summary>
    public class shields : LogicEntityObject
    {
        GameEntities.HOCollected __ownerEntity;

        //Default constructor.  Do not change this.
        public shields(GameEntities.HOCollected ownerEntity)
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
            // items holds all 15 pieces (10 shields and 5 pero). shieldItems and peroItems split
            // it for the two counters. npcs is passed alongside items to the normal-mode
            // completion test.
            string[] items = {	"l9_Shield01_0", "l9_Shield02_0", "l9_Shield03_0", "l9_Shield04_0", 
            "l9_Shield05_0", "l9_Shield06_0", "l9_Shield07_0", "l9_Shield08_0", 
            "l9_Shield09_0", "l9_Shield10_0","l9_Pero01_0", "l9_Pero02_0", 
            "l9_Pero03_0", "l9_Pero04_0", "l9_Pero05_0" };

            string[] npcs = { "Aborigen2" };

            string[] shieldItems = {	"l9_Shield01_0", "l9_Shield02_0", "l9_Shield03_0", "l9_Shield04_0", 
            "l9_Shield05_0", "l9_Shield06_0", "l9_Shield07_0", "l9_Shield08_0", 
            "l9_Shield09_0", "l9_Shield10_0"};

            string[] peroItems = {"l9_Pero01_0", "l9_Pero02_0", 
            "l9_Pero03_0", "l9_Pero04_0", "l9_Pero05_0" };

             

            // Easy mode has no Enabled guard and needs only half of each group, rounded up.
            if (GameMap.Instance.EasyMode == true)
            {

                Owner.ObjectCollected();
                util.StepProgress();
                // Half rounded up: 10 / 2.0 = 5.0 gives 5 shields, and for pero below 5 / 2.0 =
                // 2.5 gives 3. With 3 shields collected the counter shows 5 - 3 = 2.
                int max_shields = (int)Math.Ceiling(((float)shieldItems.Length / 2));
                int shieldz = max_shields - util.CollectedItemsCount(shieldItems);
                GameMap.Instance.AddScreenMessage("counter_update:shield, " + shieldz);

                // The test uses <= 0 because collecting past the needed half drives the count
                // below zero. Reaching the threshold disables the group's remaining items and
                // removes its picture and counter.
                if (shieldz <= 0)
                {
                    util.ObjectsDisable(shieldItems);
                    GameMap.Instance.AddScreenMessage("pic_remove:shield1.png");
                    GameMap.Instance.AddScreenMessage("counter_remove:shield");
    
                }

                int max_peros = (int)Math.Ceiling(((float)peroItems.Length / 2));
                int peroz = max_peros - util.CollectedItemsCount(peroItems);
                GameMap.Instance.AddScreenMessage("counter_update:pero, " + peroz);

                if (peroz <= 0)
                {
                    util.ObjectsDisable(peroItems);
                    GameMap.Instance.AddScreenMessage("pic_remove:pero.png");
                    GameMap.Instance.AddScreenMessage("counter_remove:pero");
     
                }

                // When both groups have reached their thresholds, the rest of the full list is
                // collected, Aborigen2 is enabled, shields.png is added, and the help line and
                // question marker are shown.
                if ((shieldz <= 0) && (peroz <= 0))
                {
                    util.CollectRestObjects(items,true);
                    util.ObjectEnable("Aborigen2");
                    GameMap.Instance.AddScreenMessage("inv_add:shields.png, 35, 644");
                    util.AvatarHelp("give_shields");
                    util.ObjectShow("Question_Aborigen2");


                }

            }
            else
            {
                // Normal mode collects and counts the owner only while it is enabled.
                if (Owner.Enabled == true)
                {

                    Owner.ObjectCollected();
                    util.StepProgress();

                    // Here every item of a group is needed: 10 minus collected shields and 5 minus
                    // collected pero. Completion is tested with == 0, and no items are disabled.
                    int shieldz = shieldItems.Length - util.CollectedItemsCount(shieldItems);
                    GameMap.Instance.AddScreenMessage("counter_update:shield, " + shieldz);

                    if (shieldz == 0)
                    {
                        GameMap.Instance.AddScreenMessage("pic_remove:shield1.png");
                        GameMap.Instance.AddScreenMessage("counter_remove:shield");


                    }
                    int peroz = peroItems.Length - util.CollectedItemsCount(peroItems);
                    GameMap.Instance.AddScreenMessage("counter_update:pero, " + peroz);

                    if (peroz == 0)
                    {
                        GameMap.Instance.AddScreenMessage("pic_remove:pero.png");
                        GameMap.Instance.AddScreenMessage("counter_remove:pero");


                    }

                    // Completion is judged by util.IsAllItemsCollected over all 15 items and npcs,
                    // not by the two counters. Unlike easy mode, this path does not enable
                    // Aborigen2.
                    if (util.IsAllItemsCollected(items, npcs))
                    {
                        GameMap.Instance.AddScreenMessage("inv_add:shields.png, 35, 644");
                        util.AvatarHelp("give_shields");
                        util.ObjectShow("Question_Aborigen2");
                    }
                }

            }
        }
    }
}
