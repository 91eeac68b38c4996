/*
 * Opens a puzzle by passing the command string to util.Exec. Owner.Status and Enabled are never
 * read or changed, so each click that reaches Click repeats the same call.
 */
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class stone2 : LogicEntityObject
	{
		private HOCollected __ownerEntity;

		public stone2( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Click(); };
	
	
		}

		public HOCollected Owner{ get { return __ownerEntity; } }
		public void Click()
		{
			util.Exec("DinamitPuzzle SkrepkiPuzzle.gui");
		}
}
}
