/*
 * Static helpers for level scripts. They post translated notes, progress and dialog lines through
 * GameMap screen messages, and they find HOCollected entities by name to toggle their enabled or
 * visible state, collected flag, status, path movement, and attached meshes or particles. Every
 * lookup silently skips a name that does not resolve to an HOCollected, so a misspelled name has
 * no effect and raises no error. Counting helpers pair with note helpers: a list of names is
 * counted, and then either a remaining count is shown or the note is struck out.
 */
using System;

using Engine;
using Engine.MapSystem;
using Engine.UISystem;
using Engine.MathEx;
using Engine.EntitySystem;
using Engine.Renderer;

using GameEntities;
using Engine.PhysicsSystem;

namespace Maps_Level__LogicSystem_LogicSystemScripts
{
    public static class util
    {
        /// <summary>
        /// Text sizes and colors for the three note tiers. Big notes are black, middle notes blue,
        /// and small notes brown unless the black variant is used.
        /// </summary>
        public static float SmallSize = 0.018f;
        public static float MiddleSize = 0.022f;
        public static float BigSize = 0.026f;
        public static ColorValue Blue = new ColorValue(0.03f, 0, 1);
        public static ColorValue Brown = new ColorValue(0.62f, 0, 0);
        public static ColorValue Black = new ColorValue(0, 0, 0);

        static public void AddBigNote(string a_key, string a_value)
        {
            // The note text is translated using the current map's name as the language section,
            // while the untranslated key identifies the note for later strikeout or removal.
            GameMap.Instance.AddNote(a_key, LanguageManager.Instance.Translate(GameMap.Instance.Name, a_value), BigSize, Black);
        }

        static public void AddMiddleNote(string a_key, string a_value)
        {
            GameMap.Instance.AddNote(a_key, LanguageManager.Instance.Translate(GameMap.Instance.Name, a_value), MiddleSize, Blue);
        }

        static public void AddSmallNote(string a_key, string a_value)
        {
            GameMap.Instance.AddNote(a_key, LanguageManager.Instance.Translate(GameMap.Instance.Name, a_value), SmallSize, Brown);
        }

        static public void AddSmallNote(string a_key, string a_value, int a_count)
        {
            // Prefixes the count, so a count of 3 gives "3 x " followed by the translated text.
            GameMap.Instance.AddNote(a_key, a_count.ToString() + " x " + LanguageManager.Instance.Translate(GameMap.Instance.Name, a_value), SmallSize, Brown);
        }

        static public void AddSmallBlackNote( string a_key, string a_value, int a_count )
        {
        	GameMap.Instance.AddNote(a_key, a_count.ToString() + " x " + LanguageManager.Instance.Translate(GameMap.Instance.Name, a_value), SmallSize, Black);
        }

        /// <summary>
        /// Counts only names that resolve to an HOCollected. If every found object is collected,
        /// the note is struck out instead of shown; this includes the case where no names resolve,
        /// since 0 equals 0. Otherwise the remaining count is shown in black rather than brown: 3
        /// found with 1 collected gives "2 x ...".
        /// </summary>
        static public void AddSmallNote(string a_key, string a_value, string[] a_strings)
        {
            int a_count = 0;
            int cur_count = 0;

            foreach (string val in a_strings)
            {
                HOCollected hoo = Entities.Instance.GetByName(val) as HOCollected;
                if (hoo != null)
                {
                    ++a_count;

                    if (hoo.Collected)
                        ++cur_count;
                }
            }

            if (cur_count == a_count)
            {
                GameMap.Instance.StrikeoutNote(a_key);
                return;
            }

			AddSmallBlackNote( a_key, a_value, a_count - cur_count );
        }

        static public void StrikeoutNote(string a_key)
        {
            GameMap.Instance.StrikeoutNote(a_key);
        }

        static public void RemoveNote(string a_key)
        {
            GameMap.Instance.RemoveNote(a_key);
        }

        static public void StrikeoutNotes(string a_key)
        {
            GameMap.Instance.StrikeoutNotes(a_key);
        }

        static public void RemoveNotes(string a_key)
        {
            GameMap.Instance.RemoveNotes(a_key);
        }

        static public void StepProgress()
        {
            // The counter is clamped so that calls beyond the total keep it at ProgressTotal.
            GameMap.Instance.ProgressCurrent += 1;

            if (GameMap.Instance.ProgressCurrent > GameMap.Instance.ProgressTotal)
            {
                GameMap.Instance.ProgressCurrent = GameMap.Instance.ProgressTotal;
            }

            // The ratio is scaled to 86 and truncated, so 3 of 7 gives 0.4286 × 86 = 36.86, which
            // is sent as "Progress:36".
            float a_value = (float)GameMap.Instance.ProgressCurrent / GameMap.Instance.ProgressTotal;
            a_value = a_value * 86.0f;
            GameMap.Instance.AddScreenMessage("Progress:" + (int)a_value);
        }
        
        public struct PanelInfo
        {
        	public string name;
        	public int count;
        	public bool active;
        };

        static public void Say(string a_string)
        {
            // The avatar is set and the dialog window shown before the name and message lines are
            // posted. The Name line carries the untranslated key, and the Message line carries its
            // translation from the map's "Messages" section.
            GameMap.Instance.AddScreenMessage("SetDisabledAvatar:Standart");
            GameMap.Instance.ShowWindow("DialogBig");
			GameMap.Instance.AddScreenMessage("Name:" + a_string);
            GameMap.Instance.AddScreenMessage("Message:" + LanguageManager.Instance.Translate(GameMap.Instance.Name + "Messages", a_string));
        }

        static public void Say(string a_avatar, string a_string)
        {
            GameMap.Instance.AddScreenMessage("SetDisabledAvatar:" + a_avatar);
            GameMap.Instance.ShowWindow("DialogBig");
			GameMap.Instance.AddScreenMessage("Name:" + a_string);
            GameMap.Instance.AddScreenMessage("Message:" + LanguageManager.Instance.Translate(GameMap.Instance.Name + "Messages", a_string));
        }

        static public void SayNPC( string a_avatar, string a_string)
        {
            // Sends one pipe-separated message: the key, then the avatar, then the translated
            // text.
            GameMap.Instance.AddScreenMessage("NPCDialog|" + a_string + "|" 
                + a_avatar + "|" 
                + LanguageManager.Instance.Translate(GameMap.Instance.Name + "Messages", a_string));
        }

        static public void AvatarHelp( string a_string )
        {
        	GameMap.Instance.AvatarHelp = a_string;
        }

        /// <summary>
        /// Both enables and shows each found object, unlike ObjectEnable, which only enables it and
        /// shows its question marker.
        /// </summary>
        static public void EnableItemsToCollected( string[] a_subjList)
        {
            foreach (string val in a_subjList)
            {
                HOCollected hoo = Entities.Instance.GetByName(val) as HOCollected;
                if (hoo != null)
                {
                    hoo.Enabled = true;
                    hoo.Visible = true;
                }
            }
        }

        /// <summary>
        /// Every listed name counts toward the total, including names that do not resolve, so a
        /// missing entity keeps this false. An empty list returns true. Each true result also
        /// enables and shows every object in a_subjList as a side effect.
        /// </summary>
        static public bool IsAllItemsCollected(string[] a_objList, string[] a_subjList)
        {
            int a_count = 0;
            int cur_count = 0;

            foreach (string val in a_objList)
            {
                ++a_count;
                HOCollected hoo = Entities.Instance.GetByName(val) as HOCollected;
                if (hoo != null)
                {
                    if (hoo.Collected)
                        ++cur_count;
                }
            }

            if (a_count == cur_count)
            {
                EnableItemsToCollected(a_subjList); 
                return true;
            }
            return false;
        }

        static public int CollectedItemsCount(string[] a_objList)
        {
            int cur_count = 0;

            foreach (string val in a_objList)
            {
                HOCollected hoo = Entities.Instance.GetByName(val) as HOCollected;
                if (hoo != null)
                {
                    if (hoo.Collected)
                        ++cur_count;
                }
            }

            return cur_count;
        }

        /// <summary>
        /// The object and its "Question_" marker are looked up independently. The object is only
        /// enabled, not made visible, and the marker is only made visible.
        /// </summary>
        static public void ObjectEnable(string a_objectName)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                hoo.Enabled = true;
            }

            HOCollected hooQ = Entities.Instance.GetByName("Question_" + a_objectName) as HOCollected;
            if (hooQ != null)
            {
                hooQ.Visible = true;
            }
        }

        static public void ObjectsEnable(string[] a_subjList)
        {
            foreach (string val in a_subjList)
            {
                ObjectEnable(val);
            }
        }

        /// <summary>
        /// Mirrors ObjectEnable: disables the object and hides its "Question_" marker.
        /// </summary>
        static public void ObjectDisable( string a_objectName )
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                hoo.Enabled = false;
            }

            HOCollected hooQ = Entities.Instance.GetByName("Question_" + a_objectName) as HOCollected;
            if (hooQ != null)
            {
                hooQ.Visible = false;
            }
        }

        static public void ObjectsDisable(string[] a_subjList)
        {
            foreach (string val in a_subjList)
            {
                ObjectDisable(val);
            }
        }

        /// <summary>
        /// Changes only visibility, leaving the Enabled state and the question marker untouched.
        /// </summary>
        static public void ObjectShow(string a_objectName)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                hoo.Visible = true;
            }
        }

        static public void ObjectHide(string a_objectName)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                hoo.Visible = false;
            }
        }

        /// <summary>
        /// Sets the flag directly instead of calling the entity's ObjectCollected method, which is
        /// what ObjectCollected2 and CollectRestObjects use.
        /// </summary>
        static public void ObjectCollected(string a_objectName)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                hoo.Collected = true;
            }
        }

        static public void ObjectCollected2(string a_objectName)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                hoo.ObjectCollected();
            }
        }

        /// <summary>
        /// Path movement is set before AddTimer is called on the entity; ObjectSetMoveOnPath has
        /// the same body.
        /// </summary>
        static public void ObjectMoveOnPath(string a_objectName, MoveTypes a_type)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                hoo.MoveOnPath = a_type;
                hoo.AddTimer();
            }
        }

        static public void ObjectSetPos(string a_objectName, Vec3 a_pos)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                hoo.Position = a_pos;
            }
        }

        /// <summary>
        /// Hides every attached mesh whose alias matches exactly, so several meshes sharing an
        /// alias are all hidden.
        /// </summary>
        static public void ObjectHideMesh(string a_objectName, string a_meshName)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                foreach (MapObjectAttachedObject m in hoo.AttachedObjects)
                {
                    MapObjectAttachedMesh mesh = m as MapObjectAttachedMesh;
                    if (mesh != null)
                    {
                        if (mesh.Alias == a_meshName)
                        {
                            mesh.Visible = false;
                        }
                    }
                }
            }
        }

        static public void ObjectShowMesh(string a_objectName, string a_meshName)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                foreach (MapObjectAttachedObject m in hoo.AttachedObjects)
                {
                    MapObjectAttachedMesh mesh = m as MapObjectAttachedMesh;
                    if (mesh != null)
                    {
                        if (mesh.Alias == a_meshName)
                        {
                            mesh.Visible = true;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Reveals only the first still-hidden attached mesh, in attachment order, whose alias
		/// contains a_meshName as a substring. Repeated calls therefore reveal matching meshes one
		/// by one, and once all are visible a call does nothing.
		/// </summary>
		static public void ObjectShowRandomMesh( string a_objectName, string a_meshName )
		{
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
        	if( hoo != null )
        	{
				foreach( MapObjectAttachedObject m in hoo.AttachedObjects )
				{
					MapObjectAttachedMesh mesh = m as MapObjectAttachedMesh;
					if( mesh != null )
					{
						if( mesh.Alias.IndexOf( a_meshName ) > -1 && !mesh.Visible )
						{
							mesh.Visible = true;
							break;
						}
					}
				}
			}
		}

        /// <summary>
        /// Shows every attached particle system whose alias matches exactly.
        /// </summary>
        static public void ObjectShowParticles(string a_objectName, string a_partName)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                foreach (MapObjectAttachedObject m in hoo.AttachedObjects)
                {
                    MapObjectAttachedParticle part = m as MapObjectAttachedParticle;
                    if (part != null)
                    {
                        if (part.Alias == a_partName)
                        {
                            part.Visible = true;
                        }
                    }
                }
            }
        }

        static public void ObjectHideParticles(string a_objectName, string a_partName)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                foreach (MapObjectAttachedObject m in hoo.AttachedObjects)
                {
                    MapObjectAttachedParticle part = m as MapObjectAttachedParticle;
                    if (part != null)
                    {
                        if (part.Alias == a_partName)
                        {
                            part.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the material to every sub-object of each exactly matching mesh. Meshes without a
        /// loaded MeshObject are skipped.
        /// </summary>
        static public void ObjectMeshChangeMaterial(string a_objectName, string a_meshName, string a_matName)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                foreach (MapObjectAttachedObject m in hoo.AttachedObjects)
                {
                    MapObjectAttachedMesh mesh = m as MapObjectAttachedMesh;
                    if (mesh != null)
                    {
                        if (mesh.Alias == a_meshName)
                        {
                            MeshObject obj = mesh.MeshObject;
                            if (obj != null)
                            {
                                foreach (MeshObject.SubObject a_sub in obj.SubObjects)
                                {
                                    a_sub.MaterialName = a_matName;
                                }
                            }
                        }
                    }
                }
            }
        }

        static public void ObjectSetStatus( string a_objectName, int a_status )
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                hoo.Status = a_status;
            }
        }

        /// <summary>
        /// Returns -1 when no HOCollected has this name.
        /// </summary>
        static public int ObjectGetStatus( string a_objectName )
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                return hoo.Status;
            }
            return -1;
        }

        /// <summary>
        /// Adds a_status as a delta and returns the new status, for example 2 + (-1) gives 1;
        /// returns -1 when the object is not found.
        /// </summary>
        static public int ObjectChangeStatus(string a_objectName, int a_status)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                hoo.Status += a_status;
                return hoo.Status;
            }
            return -1;
        }

        static public void ObjectSetMoveOnPath(string a_objectName, MoveTypes a_move)
        {
            HOCollected hoo = Entities.Instance.GetByName(a_objectName) as HOCollected;
            if (hoo != null)
            {
                hoo.MoveOnPath = a_move;
                hoo.AddTimer();
            }
        }

        /// <summary>
        /// Each call first advances progress. "all" becomes true only when none of the seven named
        /// entities is enabled, and missing entities count as not enabled.
        /// </summary>
        static public void testVolosi()
        {
            util.StepProgress();

            bool all = true;
            foreach (string val in new string[]{ "Aborigen5", "Aborigen4", "Aborigen3", "Aborigen2", "Aborigen1", "Dancer_Dest", "Dancer_Src"} )
            {
                HOCollected hoo = Entities.Instance.GetByName( val ) as HOCollected;
                if (hoo != null && hoo.Enabled)
                {
                    all = false;
                }
			}
			int enabledCount = 0;

            foreach (string val in new string[] { "Aborigen5", "Aborigen4", "Aborigen3", "Aborigen2", "Aborigen1", "Dancer_Dest", "Dancer_Src" })
            {
                HOCollected hoo = Entities.Instance.GetByName( val ) as HOCollected;
                if (hoo != null && hoo.Enabled)
                {
                    ++enabledCount;
                }
				
			}

            // Clamped so the note never reads "0 x". When nothing is enabled the note shows "1 x"
            // and is then immediately struck out below; with two still enabled it shows "2 x".
            if (enabledCount == 0)
                enabledCount = 1;

			util.AddSmallBlackNote( "k3", "hear", enabledCount );

			// When all seven are disabled, adds the inventory item, enables "Aborigen6", strikes
			// out note k3 and sets the avatar help key.
			if ( all )
            {
                GameMap.Instance.AddScreenMessage("inv_add:volosi.png, 29, 627");
                util.ObjectEnable("Aborigen6");
                util.StrikeoutNote("k3");
            	
                AvatarHelp( "give_volos" );
			}
        }

        static public void Exec(string a_command)
        {
            // Passes the string unchanged to the engine console for execution.
            GameCommon.EngineConsole.Instance.ExecuteString(a_command);
        }

		static public void AddSmallNoteEasyMode(string a_key, string a_value, string[] a_strings)
        {
            int a_count = 0;
            int cur_count = 0;

            foreach (string val in a_strings)
            {
                HOCollected hoo = Entities.Instance.GetByName(val) as HOCollected;
                if (hoo != null)
                {
                    ++a_count;

                    if (hoo.Collected)
                        ++cur_count;
                }
            }
            
            // Easy mode needs only half of the found objects, rounded up: 5 found gives ceil(2.5)
            // = 3 required, so with 1 collected the note shows "2 x ...".
            a_count = (int)Math.Ceiling(a_count / 2.0f);
            int value = a_count - cur_count;
            
            // Once the collected count reaches the requirement, value drops below 1. Setting
            // cur_count to a_count routes that case to the strikeout below, and this also covers a
            // list where no names resolve.
            if( value < 1 )
            {
            	value = 1;
            	cur_count = a_count;
            }
            
            if (cur_count == a_count)
            {
                GameMap.Instance.StrikeoutNote(a_key);
                return;
            }

			AddSmallBlackNote( a_key, a_value, value );
        }
        
        static public bool IsAllItemsCollectedEasyMode(string[] a_objList, string[] a_subjList)
        {
            int a_count = 0;
            int cur_count = 0;

            foreach (string val in a_objList)
            {
                ++a_count;
                HOCollected hoo = Entities.Instance.GetByName(val) as HOCollected;
                if (hoo != null)
                {
                    if (hoo.Collected)
                        ++cur_count;
                }
            }
            
            // As in IsAllItemsCollected, missing names count toward the total, but only half,
            // rounded up, must be collected: 4 names with 2 collected gives a requirement of 2, so
            // this returns true.
            a_count = (int)Math.Ceiling(a_count / 2.0f);

            if (a_count <= cur_count)
            {
            	// On success every found object in the list is disabled, including those not yet
            	// collected, before the subject objects are enabled and shown.
            	foreach (string val in a_objList)
            	{
                	HOCollected hoo = Entities.Instance.GetByName(val) as HOCollected;
                	if (hoo != null)
                	{
                		hoo.Enabled = false;
                	}
                }
                EnableItemsToCollected(a_subjList); 
                return true;
            }
            return false;
        }
        
        
		/// <summary>
		/// Calls ObjectCollected only on objects whose flag is still false. With doStepProgress
		/// set, progress advances once per object handled here, so already collected objects add no
		/// progress.
		/// </summary>
		static public void CollectRestObjects(string[] a_objList, bool doStepProgress)
		{
			foreach (string val in a_objList)
            {
                HOCollected hoo = Entities.Instance.GetByName(val) as HOCollected;
                if (hoo != null)
                {
                    if (!hoo.Collected)
                    {
                        hoo.ObjectCollected();
                        if (doStepProgress)
                        {
                            StepProgress();
                        }
                    }
                }
            }
		}
    }

}
