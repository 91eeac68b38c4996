/*
 * Plays level 9 quest by quest through command lines such as "click", "close", "cursor", "tick",
 * "action" and "hit", then checks what the map and its entities hold and what was written out. The
 * checked state is the map's notes, progress and hint, and each item's Enabled, Visible, Collected
 * and place. The output lines carry the prefixes "screen:", "console:", "sound", and "designer
 * method:". Commands take effect in the order given, so a test must close each dialog before the
 * step it unlocks. World ticks are 1/30 s each, so "tick 30" is one second of game time.
 */
using System.Linq;
using Engine.EntitySystem;
using Engine.MapSystem;
using Engine.MathEx;
using Engine.Renderer;
using GameEntities;
using Maps_Level__LogicSystem_LogicSystemScripts;
using Xunit;

namespace Tests
{
	/// <summary>
	/// One test a job of shared/design.md, played as the player would.
	/// </summary>
	public class JobTests : LevelTest
	{
		[Fact]
		public void LevelStartPutsFindAndLineOnTheTaskListButNotWhenASavedGameLoads()
		{
			// Each note shows as its key and text; the level starts with exactly these two, in
			// this order.
			Assert.Equal( new[] { "0 Find:", "00 Line" }, Map.Notes.Select( note => note.Key + " " + note.Text ) );

			// PostCreate passes loaded = true to PostCreated only while SerializationMode is Load.
			EntitySystemWorld.Instance.SerializationMode = SerializationModes.Load;
			// Constructing a GameMap makes it GameMap.Instance and registers it with Entities, on
			// top of the map the test already plays.
			GameMap loaded = new GameMap();
			loaded.LogicClass = LogicSystemManager.Instance.MapClassManager.GetByName( "map" );
			loaded.PostCreate();
			// A loaded map gets no starting notes, because a saved game already holds them.
			Assert.Empty( loaded.Notes );
		}

		[Fact]
		public void ChiefTalksThroughTheDialogChainAndEnablesAborigen1()
		{
			// Each "close" answers the dialog that the one before opened; Aborigen1 stays disabled
			// until the last link of the chain closes.
			Play( "click Cheif", "close aborigen1a_me", "close aborigen1b", "close aborigen1b_me" );
			Assert.Contains( "screen: Name:aborigen1a_me", Out() );
			Assert.False( Item( "Cheif" ).Enabled );
			Assert.False( Item( "Question_Cheif" ).Visible );
			Assert.False( Item( "Aborigen1" ).Enabled );

			Play( "close aborigen1c" );
			Assert.True( Item( "Aborigen1" ).Enabled );
			Assert.True( Item( "Question_Aborigen1" ).Visible );
			// The chief's chain is worth one step of progress.
			Assert.Equal( 1, Map.ProgressCurrent );
			Assert.Equal( "speak_aborigen", Map.AvatarHelp );
		}

		[Fact]
		public void ThreeSolvedSignsMakeAborigen1SpeakAndTurnTheWheel()
		{
			// One sign click opens the first rings puzzle and sets the count note to three signs.
			Play( "close tuzem1b", "click l9_Tablichka01_0" );
			Assert.Contains( "console: MagicRingsPuzzle MagicRingsOnePuzzle.gui", Out() );
			Assert.Equal( "3 x tablichka", Note( "a3" ).Text );

			Play( "close MagicRingsOnePuzzleComplete", "close MagicRingsTwoPuzzleComplete" );
			// Each solved rings puzzle lowers the count by one: after two of three, one is left.
			Assert.Equal( "1 x tablichka", Note( "a3" ).Text );
			Assert.False( Item( "l9_Tablichka02_0" ).Enabled );
			Assert.DoesNotContain( "tuzem2a", Out() );
			// Quat is a struct, so this keeps the wheel's turn as it is now, to compare after the
			// third puzzle.
			Quat still = Item( "l9_Koleso2_0" ).Rotation;

			// The dialog and the turning wheel show only after a world tick has passed.
			Play( "close MagicRingsThreePuzzleComplete", "tick" );
			Assert.Contains( "screen: NPCDialog|tuzem2a|aborigen1|tuzem2a", Out() );
			Assert.NotEqual( still, Item( "l9_Koleso2_0" ).Rotation );

			Play( "close tuzem2a" );
			// Ending this job removes every note whose key starts with "a".
			Assert.DoesNotContain( Map.Notes, note => note.Key.StartsWith( "a" ) );
			Assert.True( Item( "Aborigen2" ).Enabled );
		}

		[Fact]
		public void Aborigen2WantsAllShieldsAndFeathersAsShieldsPng()
		{
			Play( "close tuzem2a", "click Aborigen2", "close tuzem3b" );
			Assert.Contains( "screen: counter_add:shield, 24, 203, 10", Out() );
			// "{0:00}" pads the number to two digits, so the names read l9_Shield01_0 and on.
			Click( Numbered( "l9_Shield{0:00}_0", 10 ) );
			Click( Numbered( "l9_Pero{0:00}_0", 4 ) );
			Assert.Contains( "screen: counter_update:pero, 1", Out() );
			// Aborigen2 stays disabled while one feather is still in the scene.
			Assert.False( Item( "Aborigen2" ).Enabled );

			// The last feather ends the collection: the item is collected and hidden, and the
			// combined shields.png goes to the inventory.
			Click( "l9_Pero05_0" );
			Assert.Contains( "screen: inv_add:shields.png, 35, 644", Out() );
			Assert.True( Item( "l9_Pero05_0" ).Collected );
			Assert.False( Item( "l9_Pero05_0" ).Visible );

			Click( "Aborigen2" );
			// Without shields.png as the cursor, clicking Aborigen2 only gives the error hint.
			Assert.Contains( "error_shields", Out() );
			Play( "cursor shields.png", "click Aborigen2" );
			Assert.Contains( "screen: NPCDialog|tuzem4a|aborigen2|tuzem4a", Out() );
		}

		[Fact]
		public void CatapultShotThatHitsTheAppleEndsTheQuestAfterThreeSeconds()
		{
			Play( "close tuzem4a", "click l9_Aple_0" );
			Assert.Contains( "wnd:Katapulta", Out() );
			HOKatapulta katapulta = (HOKatapulta)Item( "Katapulta_0" );
			Assert.Same( Item( "Arrow" ), ( (MapObjectAttachedMapObject)katapulta.GetAttachedObjectByAlias( "Yadro" ) ).MapObject );

			// "action Arrow" fires the shot and "hit" reports the touch of the arrow and apple
			// bodies; 90 ticks are 90 × 1/30 = 3.0 s of game time.
			Play( "action Arrow", "hit Arrow apple", "tick 90" );
			// The hit detaches the arrow from the catapult and lets the apple fall, since its body
			// is no longer static.
			Assert.Null( katapulta.GetAttachedObjectByAlias( "Yadro" ) );
			Assert.False( Item( "l9_Aple_0" ).PhysicsModel.GetBody( "apple" ).Static );
			Assert.DoesNotContain( "CloseKatapultaWindow", Out() );

			// The window closes only after these two more ticks past the 90.
			Play( "tick 2" );
			Assert.Contains( "screen: CloseKatapultaWindow", Out() );
			Assert.True( Item( "Aborigen2" ).Enabled );
			Assert.False( Item( "Arrow" ).Visible );
			Assert.True( Note( "b1" ).Strikeout );
		}

		[Fact]
		public void FiveTigersMovedAwayEnableAborigen2()
		{
			Play( "close tuzem5a" );
			Click( "l9_Pila_0", "l9_Kalitka_0", "l9_richag2_0", "l9_Stone2_0" );
			// 40 ticks are about 1.33 s, time for the moved objects to finish their paths.
			Play( "tick 40" );
			Assert.False( Item( "Aborigen2" ).Enabled );
			// Four of the five tigers are gone, so one is left on the note.
			Assert.Equal( "1 x tiger", Note( "c3" ).Text );

			Click( "l9_Koloss_0" );
			Play( "tick 40" );
			Assert.True( Item( "Aborigen2" ).Enabled );
			Assert.True( Note( "c1" ).Strikeout );
			Assert.Null( Note( "c3" ) );
			// One step comes from the chief's chain, as in the chief test, and one from each of
			// the five tigers.
			Assert.Equal( 1 + 5, Map.ProgressCurrent );
		}

		[Fact]
		public void Aborigen3WantsAllTheFruits()
		{
			// 5 + 4 + 3 + 3 = 15 fruits, the count the note shows after the dialog.
			string[] fruits = Numbered( "l9_Arbuz{0:00}_0", 5 ).Concat( Numbered( "l9_Banan{0:00}_0", 4 ) )
				.Concat( Numbered( "l9_Kapusta{0:00}_0", 3 ) ).Concat( Numbered( "l9_Dina{0:00}_0", 3 ) ).ToArray();
			Play( "close tuzem6a", "click Aborigen3", "close tuzem7b" );
			Assert.Equal( "15 x fruits", Note( "d3" ).Text );
			Click( fruits );
			Assert.Contains( "screen: inv_add:frykti.png, 28, 643", Out() );
			Assert.True( Note( "d3" ).Strikeout );

			Play( "cursor frykti.png", "click Aborigen3", "close tuzem8a" );
			Assert.Contains( "screen: NPCDialog|tuzem8a|aborigen1|tuzem8a", Out() );
			Assert.True( Item( "Aborigen4" ).Enabled );
		}

		[Fact]
		public void Aborigen4TakesTheRitualItemsTheTotemAndTheButterflies()
		{
			Play( "close tuzem8a", "click Aborigen4", "close tuzem9b" );
			Click( "l9_Shkura1_0", "l9_Shkura2_0" );
			Click( Numbered( "l9_Cherep{0:00}_0", 3 ) );
			Click( Numbered( "l9_Head{0:00}_0", 9 ) );
			Assert.Contains( "inv_add:maski.png", Out() );

			Play( "cursor maski.png", "click Aborigen4", "close tuzem10a", "click l9_Totem_0" );
			Assert.Contains( "console: MozgPuzzle MaiaPuzzle.gui", Out() );
			// A solved Maia puzzle disables the totem, so it cannot be clicked again.
			Play( "close MaiaPuzzleComplete" );
			Assert.False( Item( "l9_Totem_0" ).Enabled );

			Play( "click Aborigen4", "close tuzem11a" );
			Click( "l9_Babochka0_0", "l9_Babochka02_0", "l9_Babochka03_0", "l9_Babochka04_0", "l9_Babochka06_0",
				"l9_Babochka07_0", "l9_Babochka08_0", "l9_Babochka10_0" );
			Assert.Contains( "inv_add:babochki.png", Out() );
			Play( "cursor babochki.png", "click Aborigen4" );
			string text = Out();
			Assert.Contains( "screen: NPCDialog|tuzem12a|aborigen3|tuzem12a", text );
			// Giving the butterflies runs the designer method "flash" of aborigen4, which writes
			// its name to the output.
			Assert.Contains( "designer method: aborigen4.flash", text );
			Assert.True( Item( "l9_Shields_0" ).Collected );
		}

		[Fact]
		public void Aborigen5WantsTheThreeStonePuzzlesSolved()
		{
			Play( "close tuzem12a", "click Aborigen5", "close tuzem13a_me", "close tuzem13b", "click l9_Block2_0" );
			Assert.Contains( "console: DinamitPuzzle SkrepkiPuzzle.gui", Out() );

			// Two of the three stone puzzles are not enough: Aborigen5 stays disabled until
			// FreskaPuzzleComplete.
			Play( "close GoldCoinsPuzzleComplete", "close SkrepkiPuzzleComplete" );
			Assert.False( Item( "Aborigen5" ).Enabled );
			Play( "close FreskaPuzzleComplete" );
			Assert.True( Item( "Aborigen5" ).Enabled );
			Assert.True( Item( "Question_Aborigen5" ).Visible );
			Assert.Null( Note( "g3" ) );

			Play( "click Aborigen5", "close tuzem14a" );
			Assert.True( Item( "Dancer_Dest" ).Enabled );
		}

		[Fact]
		public void DancePuzzlePlaysTheLoopUntilItIsSolved()
		{
			Play( "close tuzem14a", "click Dancer_Dest", "close tuzem15a_me", "close tuzem15b" );
			string text = Out();
			Assert.Contains( "console: DancerPuzzle DancePuzzle.gui", text );
			Assert.Contains( "sound loop: HO/Sounds/tuzem_logic_loop.ogg", text );

			// Closing the puzzle unsolved leaves Dancer_Dest clickable, and the click opens the
			// same puzzle again.
			Play( "close DancePuzzle", "click Dancer_Dest" );
			Assert.Contains( "console: DancerPuzzle DancePuzzle.gui", Out() );

			Play( "close DancePuzzleComplete" );
			text = Out();
			// Only the solved puzzle stops the looped sound that the dialog started.
			Assert.Contains( "sound stop: HO/Sounds/tuzem_logic_loop.ogg", text );
			Assert.Contains( "screen: NPCDialog|tuzem16a|aborigen2|tuzem16a", text );
			Assert.False( Item( "Dancer_Dest" ).Enabled );
			Play( "close tuzem16a" );
			Assert.True( Item( "Dancer_Src" ).Enabled );
		}

		[Fact]
		public void DancerSrcTakesTheVoodooThenTheCards()
		{
			Play( "close tuzem16a", "click Dancer_Src", "close tuzem17b" );
			Click( Numbered( "l9_Voodoo{0:00}_0", 10 ) );
			Click( Numbered( "l9_Igla{0:00}_0", 6 ) );
			// Clicking Dancer_Src with no cursor set only gives the error hint.
			Play( "click Dancer_Src" );
			Assert.Contains( "error_woodoo", Out() );
			Play( "cursor woodoo.png", "click Dancer_Src", "close tuzem18a" );
			Assert.Contains( "NPCDialog|tuzem18a", Out() );

			Click( Numbered( "l9_karta{0:00}_0", 10 ) );
			Click( Numbered( "l9_Talisman{0:00}_0", 8 ) );
			Play( "cursor card.png", "click Dancer_Src" );
			Assert.Contains( "NPCDialog|tuzem19a", Out() );
			Play( "close tuzem19a" );
			Assert.True( Item( "Aborigen6" ).Enabled );
		}

		[Fact]
		public void TheBoatLoadedWithHeavyThingsCarriesTheIdolAway()
		{
			Play( "close tuzem20b", "click l9_Lodka_0", "close idol" );
			Click( "l9_Anchor_0", "l9_Box1_0", "l9_Box2_0", "l9_Box3_0" );
			Click( Numbered( "l9_Gira{0:00}_0", 3 ) );
			Click( Numbered( "l9_Nakovalna{0:00}_0", 2 ) );
			Click( Numbered( "l9_Shtanga{0:00}_0", 2 ) );
			Assert.Contains( "inv_add:heavy.png", Out() );

			Play( "cursor heavy.png", "click l9_Lodka_0", "tick 40" );
			// At a path speed of 2 units a second, 40 ticks could carry the idol about 2.67 units.
			// Finding the dialog line once proves that TrackFinished, which raises it, fired only
			// once.
			Assert.Single( Out().Split( '\n' ), line => line.Contains( "NPCDialog|tuzem21a" ) );
			// AllForward stops the idol at the end of its path, with no way back.
			Assert.Equal( new Vec3( 1, 0, 0 ), Item( "l9_Idol_0" ).Position );
		}

		[Fact]
		public void HairOfEveryAborigineThenRosesAndSymbolsBringAborigen6Round()
		{
			Play( "close tuzem19a", "click Aborigen6", "close tuzem21a" );
			// Clicking every aborigine once, dancers included, collects a hair from each; the last
			// click adds volosi.png.
			Click( "Aborigen1", "Aborigen2", "Aborigen3", "Aborigen4", "Aborigen5", "Dancer_Dest", "Dancer_Src" );
			Assert.Contains( "inv_add:volosi.png", Out() );

			Play( "cursor volosi.png", "click Aborigen6", "close tuzem22a" );
			Click( Numbered( "l9_Roses{0:00}_0", 7 ) );
			Play( "click l9_Koster_0" );
			Assert.Contains( "error_roses", Out() );
			Play( "cursor roses.png", "click l9_Koster_0", "close tuzem23a" );
			Click( Numbered( "l9_Simvol-{0:00}_0", 10 ) );
			Assert.True( Item( "Question_Aborigen6" ).Visible );

			Play( "click Aborigen6", "close tuzem24a" );
			Assert.Contains( "NPCDialog|tuzem24a", Out() );
			Assert.True( Item( "Cheif" ).Enabled );
		}

		[Fact]
		public void PyramidMapThenBucketsOfOilEndTheLevel()
		{
			Play( "close aborigen2b", "item pyram" );
			Assert.Contains( "console: PyramidPuzzle", Out() );
			// The water darkens, the oil shows and the whirlpool counts as collected only after
			// the tick that follows the solved puzzle.
			Play( "close PyramidPuzzleComplete", "tick" );
			Assert.True( Item( "l9_neft_0" ).Visible );
			Assert.True( Item( "l9_Vodovorot02_0" ).Collected );
			Assert.True( ( (WaterPlane)Entities.Instance.GetByName( "Water" ) ).DeepColor.Blue < 0.6f );

			Click( "l9_Vedro01_0", "l9_Vedro02_0" );
			Play( "click l9_Kran_0" );
			Assert.Contains( "error_neft", Out() );
			// A bucket is filled at the tap under one cursor image and emptied into the water
			// under the next; the second step ends the level.
			Play( "cursor l9vedro-a.png", "click l9_Kran_0", "cursor l9vedro-a1.png", "click l9_Water_0" );
			Assert.Contains( "screen: Name:end_level", Out() );
			Assert.False( Item( "l9_Kran_0" ).Enabled );

			Play( "close end_level" );
			Assert.Contains( @"screen: NeedMapLoad:Maps\Level10\Map.map,1", Out() );
		}

		[Fact]
		public void QuestionMarksBobCameraFacesItsTargetAndBodiesTakeTheirOwnersNames()
		{
			MapObject question = Item( "Question_Cheif" );
			Vec3 start = question.Position;
			// Ten ticks of bobbing move the question mark from its start and change its height
			// scale.
			Play( "tick 10" );
			Assert.NotEqual( start, question.Position );
			Assert.NotEqual( 1, question.Scale.Z );

			// A saved game loads the bobbing question mark: its saved resting place and size stay.
			EntitySystemWorld.Instance.SerializationMode = SerializationModes.Load;
			HOCollected loaded = new HOCollected();
			loaded.LogicClass = question.LogicClass;
			loaded.Position = question.Position;
			loaded.Scale = question.Scale;
			// Multicast handlers run in the order of subscription. This one is added before
			// PostCreate, so it runs before any handler the logic object adds as it is created.
			// The asserts then check that loading kept the values it set.
			loaded.PostCreated += delegate
			{
				( (bbQuestion)loaded.LogicObject ).origPos = start;
				( (bbQuestion)loaded.LogicObject ).origScale = new Vec3( 1, 1, 1 );
			};
			loaded.PostCreate();
			Assert.Equal( start, ( (bbQuestion)loaded.LogicObject ).origPos );
			Assert.Equal( new Vec3( 1, 1, 1 ), ( (bbQuestion)loaded.LogicObject ).origScale );

			MapObject camera = (MapObject)Entities.Instance.EntitiesCollection.Single( entity => entity.LogicClass != null && entity.LogicClass.Name == "camera" );
			// The camera's X axis, turned by its rotation, is the way it looks.
			Vec3 facing = new Vec3( 1, 0, 0 ) * camera.Rotation;
			// TextUserData holds the target as "x y z"; the unit vector from the camera to it is
			// the wanted facing.
			Vec3 wanted = ( Vec3.Parse( camera.TextUserData ) - camera.Position ).GetNormalize();
			// A tolerance of 0.001 absorbs float rounding in the angle and quaternion maths.
			Assert.True( ( facing - wanted ).Length() < 0.001f );

			// The first attached mesh of each object has a collision body named after its owner.
			foreach( string name in new[] { "Aborigen3", "l9_Koloss_0", "l9_Tiger01_0", "l9_Aple_0", "l9_Idol_0" } )
				Assert.Equal( name, ( (MapObjectAttachedMesh)Item( name ).AttachedObjects[ 0 ] ).CollisionBody.Name );
		}

		[Fact]
		public void UtilCallsThatLevel9DoesNotUseWorkOnAttachedMeshesAndParticles()
		{
			HOCollected aborigen = Item( "Aborigen3" );
			MapObjectAttachedMesh hair = new MapObjectAttachedMesh();
			hair.Alias = "Hair1";
			hair.MeshObject = new MeshObject();
			hair.MeshObject.SubObjects.Add( new MeshObject.SubObject() );
			aborigen.Attach( hair );
			MapObjectAttachedParticle fire = new MapObjectAttachedParticle();
			fire.Alias = "Fire";
			fire.Visible = false;
			aborigen.Attach( fire );

			// The test attaches a hair mesh and a hidden fire particle to Aborigen3 itself, then
			// drives them with the util calls.
			util.ObjectHideMesh( "Aborigen3", "Hair1" );
			Assert.False( hair.Visible );
			// Hair1 is the only attached mesh whose alias starts with "Hair", so the random pick
			// must show it.
			util.ObjectShowRandomMesh( "Aborigen3", "Hair" );
			Assert.True( hair.Visible );
			util.ObjectHideMesh( "Aborigen3", "Hair1" );
			util.ObjectShowMesh( "Aborigen3", "Hair1" );
			Assert.True( hair.Visible );
			util.ObjectMeshChangeMaterial( "Aborigen3", "Hair1", "Gold" );
			Assert.Equal( "Gold", hair.MeshObject.SubObjects[ 0 ].MaterialName );
			util.ObjectShowParticles( "Aborigen3", "Fire" );
			Assert.True( fire.Visible );
			util.ObjectHideParticles( "Aborigen3", "Fire" );
			Assert.False( fire.Visible );

			util.ObjectSetPos( "Aborigen3", new Vec3( 0, 0, 5 ) );
			Assert.Equal( new Vec3( 0, 0, 5 ), aborigen.Position );
			util.ObjectMoveOnPath( "l9_Balka_0", MoveTypes.AllForward );
			// 20 ticks carry the beam at most 2 × 20/30 ≈ 1.33 units along its path, where
			// AllForward leaves it at the end.
			Play( "tick 20" );
			Assert.Equal( new Vec3( 1, 0, 0 ), Item( "l9_Balka_0" ).Position );
			util.ObjectCollected2( "Aborigen3" );
			// ObjectCollected2 leaves the object collected, hidden and disabled, the same three
			// flags that ObjectCollected sets.
			Assert.True( aborigen.Collected && !aborigen.Visible && !aborigen.Enabled );

			// A big note takes the big size in black, and a middle note the middle size in blue.
			util.AddBigNote( "x1", "big" );
			util.AddMiddleNote( "x2", "middle" );
			Assert.Equal( util.BigSize, Note( "x1" ).Size );
			Assert.Equal( util.Black, Note( "x1" ).Color );
			Assert.Equal( util.MiddleSize, Note( "x2" ).Size );
			Assert.Equal( util.Blue, Note( "x2" ).Color );
		}
	}
}
