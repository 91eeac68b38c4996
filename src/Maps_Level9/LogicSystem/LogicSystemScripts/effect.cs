/*
 * Spins its owner entity continuously. On every tick, rot grows by TickDelta times 40, and the
 * owner's rotation is rebuilt from Angles(0, 0, rot), so only the third axis turns, at 40 per unit
 * of TickDelta. The rot field is never wrapped, so it keeps growing.
 */
using Engine;
using Engine.Utils;
using Engine.EntitySystem;
using Engine.EntitySystem.LogicSystem;
using GameEntities;
namespace Maps_Level__LogicSystem_LogicSystemScripts
{
	public class effect : LogicEntityObject
	{
		private HOCollected __ownerEntity;
		public float rot;
		public effect( HOCollected ownerEntity )
			: base( ownerEntity )
		{
			__ownerEntity = ownerEntity;
	
	
	
			ownerEntity.Tick += delegate( Engine.EntitySystem.Entity __entity ) { if( Engine.EntitySystem.LogicSystemManager.Instance != null ) Tick(); };
	
	
		}

		public HOCollected Owner{ get { return __ownerEntity; } }
		public void Tick()
		{
			rot = rot + Engine.EntitySystem.Entity.TickDelta * 40;
			Owner.Rotation = new Engine.MathEx.Angles(0, 0, rot).ToQuat();
		}
}
}
