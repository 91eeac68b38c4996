/*
 * Drives the aborigen3 entity's dialogue through its Status value on click, and renames the
 * collision bodies of its attached meshes after the entity once it is created. Status 0 plays the
 * opening line and moves to 1. From 1, having frykti.png on the cursor moves it to 2 and updates
 * the notes; frykti.png is the item the fruits script adds to the inventory. Both handlers run
 * only while a LogicSystemManager instance exists.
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
	/// <para>Contains the logic of an aborigen3.</para>
	/// </summary>
	public class aborigen3 : LogicEntityObject
	{
		GameEntities.HOCollected __ownerEntity;

		//Default constructor.  Do not change this.
		public aborigen3(GameEntities.HOCollected ownerEntity)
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
			ownerEntity.PostCreated += (__entity, loaded) =>
			{
				if (LogicSystemManager.Instance != null)
				{
					PostCreated(loaded);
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
			if (Owner.Status == 0)
			{                
                util.Say("Fury","tuzem7a_me");
				Owner.Status = 1;

                util.ObjectHide("Question_Aborigen3");
				
				Owner.Enabled = false;
			}
			else if (Owner.Status == 1)
			{
				// On success the fruit item is removed, note d1 is struck out, and note d3, which
				// the fruits script writes, is removed. Any other cursor plays the error line and
				// leaves Status at 1.
				if (GameMap.Instance.IsCursor("frykti.png"))
				{
					Owner.Status = 2;

					Owner.Enabled = false;

                    util.ObjectHide("Question_Aborigen3");

                    GameMap.Instance.AddScreenMessage("inv_remove:frykti.png");
                    util.SayNPC("aborigen1", "tuzem8a");
                    util.StrikeoutNotes("d1");
                    util.RemoveNotes("d3");
				}
				else
				{
                    util.SayNPC("aborigen1","error_fruits");
				}
			}




            // Fires only when Status was 20 on entry, since neither branch above sets it.
            if (Owner.Status == 20)
            {
                Owner.Enabled = false;
                util.testVolosi();
            }
		}

		public void PostCreated(bool loaded)
		{
            // Gives each attached mesh's collision body the entity's Name. Attached objects that
            // are not meshes, and meshes without a body, are skipped.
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
