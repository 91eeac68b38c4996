/*
 * Runs one level's quest script by reacting to events raised by the owning GameMap. The
 * constructor forwards four events to methods of the same name, but only while
 * LogicSystemManager.Instance exists. Most work happens in DialogClosed, a chain of name tests on
 * the closed dialog or finished puzzle. Each branch moves the quest forward through util helpers:
 * it shows the next line, enables or hides objects, adds, strikes out or removes notes, and calls
 * StepProgress. Steps connect through dialogs: SayNPC opens a dialog whose later close selects the
 * next branch. Quest state lives in map objects and notes rather than in fields here.
 */
using System;
using Engine;
using Engine.EntitySystem;
using Engine.MapSystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;

namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	/// <summary>
	/// Logic-system script object tied to one GameMap, which it receives in its constructor and
	/// keeps as its only field.
	/// </summary>
	public class map : LogicEntityObject
	{
		/// <summary>
		/// The GameMap given to the constructor, which Owner returns; it is set once and not
		/// reassigned in this class.
		/// </summary>
		private GameMap __ownerEntity;

		/// <summary>
		/// Subscribes anonymous delegates, so this class keeps no handle to unsubscribe them later.
		/// Each handler drops its event when LogicSystemManager.Instance is null; otherwise it
		/// passes the event's string or flag on unchanged.
		/// </summary>
		public map(GameMap ownerEntity)
			: base(ownerEntity)
		{
			__ownerEntity = ownerEntity;

			ownerEntity.PostCreated += delegate(Entity __entity, bool loaded)
			{
				if (LogicSystemManager.Instance != null)
					PostCreated(loaded);
			};

			ownerEntity.DialogClosed += delegate(GameMap __entity, String name)
			{
				if (LogicSystemManager.Instance != null)
					DialogClosed(name);
			};

			ownerEntity.InvertoryItemClick += delegate(GameMap __entity, String name)
			{
				if (LogicSystemManager.Instance != null)
					InvertoryItemClick(name);
			};

			ownerEntity.Skip += delegate(GameMap __entity, String a_name)
			{
				if (LogicSystemManager.Instance != null)
					Skip(a_name);
			};
		}

		public GameMap Owner
		{
			get { return __ownerEntity; }
		}

		/// <summary>
		/// Adds the two heading notes "0" and "00" only when the world is not loading. The check
		/// uses EntitySystemWorld's SerializationMode rather than the loaded argument, so during a
		/// load this method adds nothing.
		/// </summary>
		public void PostCreated(bool loaded)
		{
			if(EntitySystemWorld.Instance.SerializationMode == SerializationModes.Load)
				return;


			// Both texts are translated from the "UI" group; the first is drawn at util.BigSize
			// and the second at util.SmallSize, both in util.Black.
			GameMap.Instance.AddNote("0", LanguageManager.Instance.Translate("UI", "Find:"), util.BigSize, util.Black);
			GameMap.Instance.AddNote("00", LanguageManager.Instance.Translate("UI", "Line"), util.SmallSize, util.Black);
		}

		/// <summary>
		/// Compares the name against literals with ordinal string equality, so a name that matches
		/// no branch does nothing. Most branches return at their end. The tuzem15b, DancePuzzle and
		/// DancePuzzleComplete branches do not return, but no later literal can equal their name,
		/// so no second branch runs.
		/// </summary>
		public void DialogClosed(String name)
		{
			// Shows the dialog relay. When "aborigen1a_me" closes, cheif says aborigen1b. Closing
			// that makes the player say aborigen1b_me, then cheif says aborigen1c, and closing
			// aborigen1c enables Aborigen1. A renamed dialog key breaks the chain at that point.
			if (name == "aborigen1a_me")
			{
				util.SayNPC("cheif", "aborigen1b");
				return;
			}

			if (name == "aborigen1b")
			{
				util.Say("Suspicion", "aborigen1b_me");
				return;
			}

			if (name == "aborigen1b_me")
			{
				util.SayNPC("cheif", "aborigen1c");
				return;
			}

			if (name == "aborigen1c")
			{
				util.StepProgress();

				util.ObjectEnable("Aborigen1");
				util.AvatarHelp("speak_aborigen");
				return;
			}

			if (name == "tuzem1a_me")
			{
				util.SayNPC("aborigen1", "tuzem1b");
				return;
			}

			if (name == "tuzem1b")
			{
				// Note keys share the letter prefix "a", and tuzem2a later clears them all with
				// RemoveNotes("a"). A "\n" note is added after each heading note in this pattern.
				util.StepProgress();

				//заметки
				util.AddSmallNote("a1", "fix_tablichka");
				util.AddSmallNote("a2", "\n");
				// These three tablet names are repeated in the three MagicRings branches below, so
				// all four lists must stay identical.
				String[] items = new String[] { "l9_Tablichka01_0", "l9_Tablichka02_0", "l9_Tablichka03_0" };
				util.EnableItemsToCollected(items);
				util.AddSmallNote("a3", "tablichka", items);
				util.AvatarHelp("fix_tables");
				return;
			}

			// Each MagicRings branch sets its own tablet to status 1, disables it, marks it
			// collected and re-adds note a3 with the same list. The story continues only when all
			// three statuses are 1, so the order does not matter. For example, finishing One then
			// Three leaves Two below 1 and the check fails until Two is done. The final branch
			// then has aborigen1 say tuzem2a and sets l9_Koleso2_0 to status 1.
			if (name == "MagicRingsOnePuzzleComplete")
			{
				util.StepProgress();

				util.ObjectSetStatus("l9_Tablichka01_0", 1);
				util.ObjectDisable("l9_Tablichka01_0");
				util.ObjectCollected("l9_Tablichka01_0");

				String[] items = new String[] { "l9_Tablichka01_0", "l9_Tablichka02_0", "l9_Tablichka03_0" };
				util.AddSmallNote("a3", "tablichka", items);
				if (util.ObjectGetStatus("l9_Tablichka01_0") == 1 &&
					util.ObjectGetStatus("l9_Tablichka02_0") == 1 &&
					util.ObjectGetStatus("l9_Tablichka03_0") == 1)
				{
					util.SayNPC("aborigen1", "tuzem2a");

					util.StrikeoutNote("a1");
					util.AvatarHelp("speak_aborigen");

					util.ObjectSetStatus("l9_Koleso2_0", 1);
				}
				return;
			}

			// Same steps as the One branch, applied to the second tablet.
			if (name == "MagicRingsTwoPuzzleComplete")
			{
				util.StepProgress();

				util.ObjectSetStatus("l9_Tablichka02_0", 1);
				util.ObjectDisable("l9_Tablichka02_0");
				util.ObjectCollected("l9_Tablichka02_0");

				String[] items = new String[] { "l9_Tablichka01_0", "l9_Tablichka02_0", "l9_Tablichka03_0" };
				util.AddSmallNote("a3", "tablichka", items);
				if (util.ObjectGetStatus("l9_Tablichka01_0") == 1 &&
					util.ObjectGetStatus("l9_Tablichka02_0") == 1 &&
					util.ObjectGetStatus("l9_Tablichka03_0") == 1)
				{
					util.SayNPC("aborigen1", "tuzem2a");

					util.StrikeoutNote("a1");
					util.AvatarHelp("speak_aborigen");

					util.ObjectSetStatus("l9_Koleso2_0", 1);
				}
				return;
			}

			// Same steps as the One branch, applied to the third tablet.
			if (name == "MagicRingsThreePuzzleComplete")
			{
				util.StepProgress();

				util.ObjectSetStatus("l9_Tablichka03_0", 1);
				util.ObjectDisable("l9_Tablichka03_0");
				util.ObjectCollected("l9_Tablichka03_0");

				String[] items = new String[] { "l9_Tablichka01_0", "l9_Tablichka02_0", "l9_Tablichka03_0" };
				util.AddSmallNote("a3", "tablichka", items);
				if (util.ObjectGetStatus("l9_Tablichka01_0") == 1 &&
					util.ObjectGetStatus("l9_Tablichka02_0") == 1 &&
					util.ObjectGetStatus("l9_Tablichka03_0") == 1)
				{
					util.SayNPC("aborigen1", "tuzem2a");

					util.StrikeoutNote("a1");
					util.AvatarHelp("speak_aborigen");

					util.ObjectSetStatus("l9_Koleso2_0", 1);
				}
				return;
			}

			// Closes the tablet stage by enabling Aborigen2 and clearing every note keyed with
			// "a".
			if (name == "tuzem2a")
			{
				util.StepProgress();

				util.ObjectEnable("Aborigen2");
				util.RemoveNotes("a");
				return;
			}

			if (name == "tuzem3a_me")
			{
				util.SayNPC("aborigen2", "tuzem3b");
				return;
			}

			// Enables ten shields and five feathers for collection. Instead of a note, it adds
			// on-screen picture and counter messages. The last number in each counter_add message
			// depends on the mode: 5 and 3 in easy mode, 10 and 5 otherwise.
			if (name == "tuzem3b")
			{
				util.StepProgress();

				String[] items = new String[]
				{
					"l9_Shield01_0",
					"l9_Shield02_0",
					"l9_Shield03_0",
					"l9_Shield04_0",
					"l9_Shield05_0",
					"l9_Shield06_0",
					"l9_Shield07_0",
					"l9_Shield08_0",
					"l9_Shield09_0",
					"l9_Shield10_0",
					"l9_Pero01_0",
					"l9_Pero02_0",
					"l9_Pero03_0",
					"l9_Pero04_0",
					"l9_Pero05_0"
				};
				util.EnableItemsToCollected(items);

				if (GameMap.Instance.EasyMode)
				{
					GameMap.Instance.AddScreenMessage("pic_add:shield1.png, 89, 187");
					GameMap.Instance.AddScreenMessage("counter_add:shield, 24, 203, 5");
					GameMap.Instance.AddScreenMessage("pic_add:pero.png, 86, 272");
					GameMap.Instance.AddScreenMessage("counter_add:pero, 24, 287, 3");
				}
				else
				{
					GameMap.Instance.AddScreenMessage("pic_add:shield1.png, 89, 187");
					GameMap.Instance.AddScreenMessage("counter_add:shield, 24, 203, 10");
					GameMap.Instance.AddScreenMessage("pic_add:pero.png, 86, 272");
					GameMap.Instance.AddScreenMessage("counter_add:pero, 24, 287, 5");
				}

				util.AvatarHelp("find_shields");
				return;
			}

			// Enables the catapult and the apple. Skip("katapulta") is another way out of this
			// step and undoes the same objects.
			if (name == "tuzem4a")
			{
				util.StepProgress();

				util.ObjectEnable("Katapulta_0");
				util.ObjectEnable("l9_Aple_0");

				util.AvatarHelp("shoot_apple");
				util.AddSmallNote("b1", "shoot_apple");
				util.AddSmallNote("b2", "\n");
				return;
			}

			// Enables five named objects for the tiger step and lists the same array under note
			// c3.
			if (name == "tuzem5a")
			{
				util.StepProgress();

				String[] items = new String[] { "l9_Pila_0", "l9_Kalitka_0", "l9_richag2_0", "l9_Stone2_0", "l9_Koloss_0" };
				util.EnableItemsToCollected(items);

				util.AvatarHelp("remove_tigers");

				util.AddSmallNote("c1", "remove_tigers");
				util.AddSmallNote("c2", "\n");
				util.AddSmallNote("c3", "tiger", items);
				return;
			}

			// Removes the b and c note groups opened by the catapult and tiger steps, then enables
			// Aborigen3.
			if (name == "tuzem6a")
			{
				util.StepProgress();

				util.AvatarHelp("speak_aborigen");
				util.ObjectEnable("Aborigen3");
				util.RemoveNotes("b");
				util.RemoveNotes("c");
				return;
			}

			if (name == "tuzem7a_me")
			{
				util.SayNPC("aborigen1", "tuzem7b");
				return;
			}

			// Easy mode adds note d3 through the AddSmallNoteEasyMode helper. That call uses the
			// same key and list as the normal one, so only the helper differs.
			if (name == "tuzem7b")
			{
				// включим предметы
				util.StepProgress();
				String[] items = new String[] {
					"l9_Arbuz01_0",
					"l9_Arbuz02_0",
					"l9_Arbuz03_0",
					"l9_Arbuz04_0",
					"l9_Arbuz05_0",
					"l9_Banan01_0",
					"l9_Banan02_0",
					"l9_Banan03_0",
					"l9_Banan04_0",
					"l9_Kapusta01_0",
					"l9_Kapusta02_0",
					"l9_Kapusta03_0",
					"l9_Dina01_0",
					"l9_Dina02_0",
					"l9_Dina03_0",
					};
				util.EnableItemsToCollected(items);

				util.AddSmallNote("d1", "hungry_aborigen");
				util.AddSmallNote("d2", "\n");
				if (GameMap.Instance.EasyMode)
					util.AddSmallNoteEasyMode("d3", "fruits", items);
				else
					util.AddSmallNote("d3", "fruits", items);

				util.AvatarHelp("find_food");
				return;
			}

			if (name == "tuzem8a")
			{
				util.StepProgress();
				util.RemoveNotes("d");
				util.ObjectEnable("Aborigen4");

				util.AvatarHelp("speak_aborigen");
				return;
			}

			if (name == "tuzem9a_me")
			{
				util.SayNPC("aborigen3", "tuzem9b");
				return;
			}

			// items is the union of shkura (2), cherep (3) and head (9), 14 names in total. All of
			// them are enabled in one call, but notes e3 to e5 track each group apart, so the
			// groups and the union must be edited together.
			if (name == "tuzem9b")
			{
				// включим предметы
				util.StepProgress();
				String[] items = new String[] {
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
					"l9_Head09_0",
					};

				String[] shkura = new String[] { "l9_Shkura1_0", "l9_Shkura2_0" };
				String[] cherep = new String[] { "l9_Cherep01_0", "l9_Cherep02_0", "l9_Cherep03_0" };
				String[] head = new String[] {
					"l9_Head01_0",
					"l9_Head02_0",
					"l9_Head03_0",
					"l9_Head04_0",
					"l9_Head05_0",
					"l9_Head06_0",
					"l9_Head07_0",
					"l9_Head08_0",
					"l9_Head09_0",
					};

				util.EnableItemsToCollected(items);

				util.AddSmallNote("e1", "ritual_items");
				util.AddSmallNote("e2", "\n");
				if (GameMap.Instance.EasyMode)
				{
					util.AddSmallNoteEasyMode("e3", "skin", shkura);
					util.AddSmallNoteEasyMode("e4", "cherep", cherep);
					util.AddSmallNoteEasyMode("e5", "idol", head);
				}
				else
				{
					util.AddSmallNote("e3", "skin", shkura);
					util.AddSmallNote("e4", "cherep", cherep);
					util.AddSmallNote("e5", "idol", head);
				}

				util.AvatarHelp("find_things");
				return;
			}

			// Removes the group notes e3 to e5 but keeps e1, now struck out, and adds e7 and e8
			// under the same "e" prefix. tuzem12a later removes the whole group.
			if (name == "tuzem10a")
			{
				util.StepProgress();

				util.StrikeoutNotes("e1");
				util.RemoveNotes("e3");
				util.RemoveNotes("e4");
				util.RemoveNotes("e5");
				util.ObjectEnable("l9_Totem_0");
				util.AddSmallNote("e7", "activate_stone");
				util.AddSmallNote("e8", "\n");
				util.AvatarHelp("activate_stone");
				return;
			}

			// Disables the totem enabled at tuzem10a and enables Aborigen4 again.
			if (name == "MaiaPuzzleComplete")
			{
				util.StepProgress();

				util.ObjectDisable("l9_Totem_0");
				util.ObjectEnable("Aborigen4");

				util.StrikeoutNotes("e7");
				util.AvatarHelp("speak_aborigen");
				return;
			}

			if (name == "tuzem11a")
			{
				util.StepProgress();

				String[] items = new String[] {
					"l9_Babochka0_0", 
					"l9_Babochka02_0", 
					"l9_Babochka03_0", 
					"l9_Babochka04_0",
					"l9_Babochka06_0",
					"l9_Babochka07_0",
					"l9_Babochka10_0",
					"l9_Babochka08_0"};

				util.EnableItemsToCollected(items);

				util.AddSmallNote("f1", "collect_butterfly");
				util.AddSmallNote("f2", "\n");
				if (GameMap.Instance.EasyMode)
					util.AddSmallNoteEasyMode("f3", "butterfly", items);
				else
					util.AddSmallNote("f3", "butterfly", items);

				util.AvatarHelp("find_butterflys");
				return;
			}

			// Removes the e and f note groups and enables Aborigen5.
			if (name == "tuzem12a")
			{
				util.StepProgress();

				util.ObjectEnable("Aborigen5");
				util.RemoveNotes("e");
				util.RemoveNotes("f");

				util.AvatarHelp("speak_aborigen");
				return;
			}

			if (name == "tuzem13a_me")
			{
				util.SayNPC("aborigen2", "tuzem13b");
				return;
			}

			// Enables three blocks, one for each puzzle handled below: GoldCoins for Block1,
			// Skrepki for Block2 and Freska for Block3.
			if (name == "tuzem13b")
			{
				util.StepProgress();
				String[] items = new String[] { "l9_Block1_0", "l9_Block2_0", "l9_Block3_0" };
				util.EnableItemsToCollected(items);

				util.AddSmallNote("g1", "do_puzzles");
				util.AddSmallNote("g2", "\n");
				util.AddSmallNote("g3", "puzzle", items);

				util.AvatarHelp("do_puzzles");
				return;
			}

			// Unlike the tablet branches, completion here is judged by util.IsAllItemsCollected
			// over the three blocks together with Aborigen5. When it is true, g1 is struck out, g3
			// is removed and the Question_Aborigen5 marker is shown. The two branches after this
			// one repeat the check and must stay in step with it.
			if (name == "GoldCoinsPuzzleComplete")
			{
				util.StepProgress();
				util.ObjectDisable("l9_Block1_0");
				util.ObjectCollected("l9_Block1_0");

				String[] items = new String[] { "l9_Block1_0", "l9_Block2_0", "l9_Block3_0" };
				String[] npcs = new String[] { "Aborigen5" };
				util.AddSmallNote("g3", "puzzle", items);
				if (util.IsAllItemsCollected(items, npcs))
				{
					util.StrikeoutNotes("g1");
					util.RemoveNotes("g3");
					util.AvatarHelp("speak_aborigen");
					util.ObjectShow("Question_Aborigen5");
				}
				return;
			}

			// Same completion steps as GoldCoins, applied to the second block.
			if (name == "SkrepkiPuzzleComplete")
			{
				util.StepProgress();
				util.ObjectDisable("l9_Block2_0");
				util.ObjectCollected("l9_Block2_0");

				String[] items = new String[] { "l9_Block1_0", "l9_Block2_0", "l9_Block3_0" };
				String[] npcs = new String[] { "Aborigen5" };
				util.AddSmallNote("g3", "puzzle", items);
				if (util.IsAllItemsCollected(items, npcs))
				{
					util.StrikeoutNotes("g1");
					util.RemoveNotes("g3");
					util.AvatarHelp("speak_aborigen");
					util.ObjectShow("Question_Aborigen5");
				}
				return;
			}

			// Same completion steps as GoldCoins, applied to the third block.
			if (name == "FreskaPuzzleComplete")
			{
				util.StepProgress();
				util.ObjectDisable("l9_Block3_0");
				util.ObjectCollected("l9_Block3_0");

				String[] items = new String[] { "l9_Block1_0", "l9_Block2_0", "l9_Block3_0" };
				String[] npcs = new String[] { "Aborigen5" };
				util.AddSmallNote("g3", "puzzle", items);
				if (util.IsAllItemsCollected(items, npcs))
				{
					util.StrikeoutNotes("g1");
					util.RemoveNotes("g3");
					util.AvatarHelp("speak_aborigen");
					util.ObjectShow("Question_Aborigen5");
				}
				return;
			}

			if (name == "tuzem14a")
			{
				util.StepProgress();
				util.ObjectEnable("Dancer_Dest");

				util.AvatarHelp("speak_aborigen");
				return;
			}

			if (name == "tuzem15a_me")
			{
				util.SayNPC("aborigen2", "tuzem15b");
				return;
			}

			// Opens the DancePuzzle gui through util.Exec, switches to CameraAborigen and sets a
			// looping sound. The sound entity is looked up by the name "StaticSound" and cast. If
			// no entity has that name or it is of another type, the sound step is skipped.
			if (name == "tuzem15b")
			{
				util.Exec("DancerPuzzle DancePuzzle.gui");
				GameMap.Instance.AddScreenMessage("setCamera:CameraAborigen");
				util.AddSmallNote("h1", "do_dance");

				util.AvatarHelp("dance");

				StaticSound sound = Entities.Instance.GetByName("StaticSound") as StaticSound;
				if (sound != null)
				{
					sound.SoundName = "HO/Sounds/tuzem_logic_loop.ogg";
				}
			}

			// Restores LeftCamera, enables Dancer_Dest again and clears the sound name, which
			// reverses the camera and sound changes made at tuzem15b.
			if (name == "DancePuzzle")
			{
				GameMap.Instance.AddScreenMessage("setCamera:LeftCamera");
				util.ObjectEnable("Dancer_Dest");

				StaticSound sound = Entities.Instance.GetByName("StaticSound") as StaticSound;
				if (sound != null)
				{
					sound.SoundName = null;
				}
			}

			// On success, restores the camera, has aborigen2 say tuzem16a and disables
			// Dancer_Dest. It also clears the g and h notes and stops the sound the same way
			// DancePuzzle does.
			if (name == "DancePuzzleComplete")
			{
				util.StepProgress();
				GameMap.Instance.AddScreenMessage("setCamera:LeftCamera");
				util.SayNPC("aborigen2", "tuzem16a");
				util.ObjectDisable("Dancer_Dest");
				util.StrikeoutNote("h1");
				util.RemoveNotes("g");
				util.RemoveNotes("h");

				StaticSound sound = Entities.Instance.GetByName("StaticSound") as StaticSound;
				if (sound != null)
				{
					sound.SoundName = null;
				}
			}

			if (name == "tuzem16a")
			{
				util.ObjectEnable("Dancer_Src");

				util.AvatarHelp("speak_aborigen");
				return;
			}

			if (name == "tuzem17a_me")
			{
				util.SayNPC("aborigen2", "tuzem17b");
				return;
			}

			// Enables ten dolls and six needles and sets counters instead of notes. The last
			// counter_add number is 5 and 3 in easy mode and 10 and 5 otherwise.
			if (name == "tuzem17b")
			{
				util.StepProgress();
				String[] items = new String[] { 
					"l9_Voodoo01_0",
					"l9_Voodoo02_0",
					"l9_Voodoo03_0",
					"l9_Voodoo04_0",
					"l9_Voodoo05_0",
					"l9_Voodoo06_0",
					"l9_Voodoo07_0",
					"l9_Voodoo08_0",
					"l9_Voodoo09_0",
					"l9_Voodoo10_0",
					"l9_Igla01_0",
					"l9_Igla02_0",
					"l9_Igla03_0",
					"l9_Igla04_0",
					"l9_Igla05_0",
					"l9_Igla06_0"};

				util.EnableItemsToCollected(items);

				if (GameMap.Instance.EasyMode)
				{
					GameMap.Instance.AddScreenMessage("pic_add:voodoo.png, 76, 184");
					GameMap.Instance.AddScreenMessage("counter_add:voodoo, 24, 202, 5");
					GameMap.Instance.AddScreenMessage("pic_add:igla.png, 90, 259");
					GameMap.Instance.AddScreenMessage("counter_add:igla, 24, 277, 3");
				}
				else
				{
					GameMap.Instance.AddScreenMessage("pic_add:voodoo.png, 76, 184");
					GameMap.Instance.AddScreenMessage("counter_add:voodoo, 24, 202, 10");
					GameMap.Instance.AddScreenMessage("pic_add:igla.png, 90, 259");
					GameMap.Instance.AddScreenMessage("counter_add:igla, 24, 277, 5");
				}

				util.AvatarHelp("find_woodoo");
				return;
			}

			// items is the union of karta (10) and talisman (8), so 18 names are enabled, while
			// notes i3 and i4 track each list separately.
			if (name == "tuzem18a")
			{
				util.StepProgress();

				String[] items = new String[] { 
					"l9_karta01_0",
					"l9_karta02_0",
					"l9_karta03_0",
					"l9_karta04_0",
					"l9_karta05_0",
					"l9_karta06_0",
					"l9_karta07_0",
					"l9_karta08_0",
					"l9_karta09_0",
					"l9_karta10_0",
					"l9_Talisman01_0",
					"l9_Talisman02_0",
					"l9_Talisman03_0",
					"l9_Talisman04_0",
					"l9_Talisman05_0",
					"l9_Talisman06_0",
					"l9_Talisman07_0",
					"l9_Talisman08_0"};

				String[] karta = new String[] { 
					"l9_karta01_0",
					"l9_karta02_0",
					"l9_karta03_0",
					"l9_karta04_0",
					"l9_karta05_0",
					"l9_karta06_0",
					"l9_karta07_0",
					"l9_karta08_0",
					"l9_karta09_0",
					"l9_karta10_0"};

				String[] talisman = new String[] {
					"l9_Talisman01_0",
					"l9_Talisman02_0",
					"l9_Talisman03_0",
					"l9_Talisman04_0",
					"l9_Talisman05_0",
					"l9_Talisman06_0",
					"l9_Talisman07_0",
					"l9_Talisman08_0"};

				util.EnableItemsToCollected(items);

				util.AddSmallNote("i1", "find_cards");
				util.AddSmallNote("i2", "\n");
				if (GameMap.Instance.EasyMode)
				{
					util.AddSmallNoteEasyMode("i3", "card", karta);
					util.AddSmallNoteEasyMode("i4", "talisman", talisman);
				}
				else
				{
					util.AddSmallNote("i3", "card", karta);
					util.AddSmallNote("i4", "talisman", talisman);
				}

				util.AvatarHelp("find_card");
				return;
			}

			if (name == "tuzem19a")
			{
				util.StepProgress();

				util.ObjectEnable("Aborigen6");

				util.AvatarHelp("speak_aborigen");
				return;
			}

			if (name == "tuzem20a_me")
			{
				util.SayNPC("aborigen4", "tuzem20b");
				return;
			}

			// Enables only l9_Lodka_0 and opens the j note group. The idol branch below continues
			// this group with note j3.
			if (name == "tuzem20b")
			{
				util.StepProgress();

				String[] items = new String[] { "l9_Lodka_0" };

				util.EnableItemsToCollected(items);

				util.AddSmallNote("j1", "remove_idol");
				util.AddSmallNote("j2", "\n");

				util.AvatarHelp("remove_idol");
				return;
			}

			// Continues the j group begun at tuzem20b: enables eleven heavy objects and lists them
			// under j3.
			if (name == "idol")
			{
				util.StepProgress();

				String[] items = new String[] {
					"l9_Anchor_0",
					"l9_Gira01_0",
					"l9_Gira02_0",
					"l9_Gira03_0",
					"l9_Nakovalna01_0",
					"l9_Nakovalna02_0",
					"l9_Shtanga01_0",
					"l9_Shtanga02_0",
					"l9_Box1_0",
					"l9_Box2_0",
					"l9_Box3_0"};

				util.EnableItemsToCollected(items);

				if (GameMap.Instance.EasyMode)
					util.AddSmallNoteEasyMode("j3", "heavy", items);
				else
					util.AddSmallNote("j3", "heavy", items);

				util.AvatarHelp("find_heavy");
				return;
			}

			// Gives each of the five aborigens and both dancers status 20 and enables them. Note
			// k3 lists those same seven names. It then hides all eight Question_ markers,
			// including the one for Aborigen6.
			if (name == "tuzem21a")
			{
				util.StepProgress();

				String[] items = new String[] { "Aborigen5", "Aborigen4", "Aborigen3", "Aborigen2", "Aborigen1", "Dancer_Dest", "Dancer_Src"};
				foreach (String item in items)
				{
					util.ObjectSetStatus(item, 20);
					util.ObjectEnable(item);
				}

				util.AddSmallNote("k1", "find_hear");
				util.AddSmallNote("k2", "\n");
				util.AddSmallNote("k3", "hear", items);

				util.AvatarHelp("find_volos");

				String[] items2 = new String[] { "Question_Aborigen1", "Question_Aborigen2", "Question_Aborigen3", "Question_Aborigen4", "Question_Aborigen5", "Question_Aborigen6", "Question_Dancer_Dest", "Question_Dancer_Src"};
				foreach (String item in items2)
					util.ObjectHide(item);
				return;
			}

			// The rose step adds l1 to l3 in the usual heading, spacer and list pattern, with an
			// easy-mode note variant.
			if (name == "tuzem22a")
			{
				util.StepProgress();

				String[] items = new String[] { "l9_Roses01_0", "l9_Roses02_0", "l9_Roses03_0", "l9_Roses04_0", "l9_Roses05_0", "l9_Roses06_0", "l9_Roses07_0" };
				util.EnableItemsToCollected(items);

				util.AddSmallNote("l1", "fire_roses");
				util.AddSmallNote("l2", "\n");
				if (GameMap.Instance.EasyMode)
					util.AddSmallNoteEasyMode("l3", "rose", items);
				else
					util.AddSmallNote("l3", "rose", items);
				util.AvatarHelp("find_roses");
				return;
			}

			// Uses note keys m1 to m3. tuzem24a removes the "m" group before aborigen2b adds m1
			// and m2 again, so the keys do not collide.
			if (name == "tuzem23a")
			{
				util.StepProgress();

				String[] items = new String[] { "l9_Simvol-01_0", "l9_Simvol-02_0", "l9_Simvol-03_0", "l9_Simvol-04_0", "l9_Simvol-05_0", "l9_Simvol-06_0", "l9_Simvol-07_0", "l9_Simvol-08_0", "l9_Simvol-09_0", "l9_Simvol-10_0" };
				util.EnableItemsToCollected(items);

				util.AddSmallNote("m1", "remove_simvols");
				util.AddSmallNote("m2", "\n");
				if (GameMap.Instance.EasyMode)
					util.AddSmallNoteEasyMode("m3", "simvol", items);
				else
					util.AddSmallNote("m3", "simvol", items);
				util.AvatarHelp("find_symbols");
				return;
			}

			// Clears the i, j, k, l and m note groups together and enables Cheif.
			if (name == "tuzem24a")
			{
				util.StepProgress();

				util.ObjectEnable("Cheif");

				util.RemoveNotes("i");
				util.RemoveNotes("j");
				util.RemoveNotes("k");
				util.RemoveNotes("l");
				util.RemoveNotes("m");

				util.AvatarHelp("speak_cheif");
				return;
			}

			if (name == "aborigen2a_me")
			{
				util.SayNPC("cheif", "aborigen2b");
				return;
			}

			// The inventory message ends with "pyram", the name InvertoryItemClick checks for
			// before starting the pyramid puzzle.
			if (name == "aborigen2b")
			{
				util.StepProgress();

				GameMap.Instance.AddScreenMessage("inv_add:map.png, 29, 617,pyram");

				//заметки
				util.AddSmallNote("m1", "start_pyramid");
				util.AddSmallNote("m2", "\n");
				util.AvatarHelp("start_pyramid");
				return;
			}

			// Adds the map.png item again after InvertoryItemClick removed it, so it can be
			// clicked once more when a dialog named PyramidPuzzle closes.
			if (name == "PyramidPuzzle")
			{
				GameMap.Instance.AddScreenMessage("inv_add:map.png, 29, 617,pyram");
				return;
			}

			// Sets l9_Koleso1_0 to status 1, which pairs with l9_Koleso2_0 set after the tablets.
			// It shows the oil object and gives the water plane a timer and the "glow" text. It
			// then enables two buckets under notes m3 to m5. The two whirlpool objects are passed
			// to util.ObjectCollected2.
			if (name == "PyramidPuzzleComplete")
			{
				util.StepProgress();

				util.ObjectSetStatus("l9_Koleso1_0", 1);
				util.ObjectShow("l9_neft_0");

				// The water is found by the entity name "Water" and cast; if no matching
				// WaterPlane is found, its changes are skipped.
				WaterPlane water = Entities.Instance.GetByName("Water") as WaterPlane;
				if (water != null)
				{
					water.AddTimer();
					water.TextUserData = "glow";
				}

				String[] items = new String[] { "l9_Vedro01_0", "l9_Vedro02_0" };
				util.EnableItemsToCollected(items);

				util.StrikeoutNote("m1");
				util.AddSmallNote("m3", "find_vedra");
				util.AddSmallNote("m4", "\n");
				util.AddSmallNote("m5", "vedro", items);
				util.AvatarHelp("find_vedro");

				util.ObjectCollected2("l9_Vodovorot02_0");
				util.ObjectCollected2("l9_Vodovorot03_0");
				return;
			}

			// Asks the map, through a screen message, to load the Level10 map.
			if (name == "end_level")
			{
				GameMap.Instance.AddScreenMessage("NeedMapLoad:Maps\\Level10\\Map.map,1");
				return;
			}
		}

		/// <summary>
		/// Responds only to the "pyram" item. It removes the map.png icon before starting
		/// PyramidPuzzle, and the PyramidPuzzle branch of DialogClosed adds the icon back.
		/// </summary>
		public void InvertoryItemClick(String name)
		{
			if (name == "pyram")
			{
				GameMap.Instance.AddScreenMessage("inv_remove:map.png");
				util.Exec("PyramidPuzzle");
			}
		}

		/// <summary>
		/// Handles only "katapulta". It finishes the catapult step without the shot: it restores
		/// LeftCamera, closes the catapult window, hides the arrow and apple, disables the
		/// catapult, enables Aborigen2 and strikes out note b1.
		/// </summary>
		public void Skip(String a_name)
		{
			if (a_name == "katapulta")
			{
				util.StepProgress();

				GameMap.Instance.AddScreenMessage("setCamera:LeftCamera");
				GameMap.Instance.AddScreenMessage("CloseKatapultaWindow");
				util.ObjectHide("Arrow");
				util.ObjectHide("l9_Aple_0");
				util.ObjectEnable("Aborigen2");
				util.AvatarHelp("speak_aborigen");
				util.StrikeoutNote("b1");
				util.ObjectDisable("Katapulta_0");
				util.Exec("Skip hide");
			}
		}


	}
}
