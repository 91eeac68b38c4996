/*
 * Starts a puzzle by handing the command string to util.Exec on each click that reaches Click. It
 * keeps no state and leaves Status and Enabled unchanged.
 */
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class totem : LogicEntityObject
	{
		private HOCollected __ownerEntity;

		public totem( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			ownerEntity.Click += delegate( GameEntities.Dynamic __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Click(); };
	
	
		}

		public HOCollected Owner{ get { return __ownerEntity; } }
		public void Click()
		{
			util.Exec("MozgPuzzle MaiaPuzzle.gui");
}
}
}
