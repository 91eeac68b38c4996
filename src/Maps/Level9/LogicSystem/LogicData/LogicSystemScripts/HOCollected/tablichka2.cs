using Engine;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using Engine.FileSystem;
using Engine.MapSystem;
using Engine.PhysicsSystem;
using Engine.Renderer;
using Engine.MathEx;
using Engine.Utils;
using GameEntities;

namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	/// <summary>
	/// Defines a logic class "tablichka2". 
	/// All information about entity object behavior will be placed to this class.
	/// </summary>
	public class tablichka2 : LogicEntityObject
	{
		private GameEntities.HOCollected __ownerEntity;

		public tablichka2( GameEntities.HOCollected ownerEntity )
			: base( ownerEntity )
		{
			//Attach handlers
			__ownerEntity = ownerEntity;

			ownerEntity.Click += delegate( Dynamic __entity )
			{
				if( Engine.EntitySystem.LogicSystemManager.Instance != null )
				{
					Click();
				}
			};
		}

		/// <summary>
		/// Returns a owner object of behavior. This object is assigned when the entity is created in logic layer.
		/// </summary>
		public GameEntities.HOCollected Owner
		{
			get { return __ownerEntity; }
		}

        public void Click()
        {
            // Note a3 lists all three tablets. Only the GUI file differs between tablichka1, 2 and
            // 3.
            string[] names = { "l9_Tablichka01_0", "l9_Tablichka02_0", "l9_Tablichka03_0" };

            util.AddSmallNote("a3", "tablichka", names);
            // Opens the second ring puzzle layout.
            util.Exec("MagicRingsPuzzle MagicRingsTwoPuzzle.gui");
        }
	}
}
