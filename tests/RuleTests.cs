/*
 * Drives level 9 through the base class's text session and checks what changed: each test plays
 * commands such as close, click, tick, hit, anim, action and skip, then reads the map's notes and
 * progress, entity fields, and the screen, console and sound lines that Out() returns. Out()
 * clears the captured text, so each check sees only what was written since the previous call.
 * Calling Load again mid-test builds a new session, so a test can try a second start, such as
 * enabling easy mode only after more than half the items are collected.
 */
using System.Collections.Generic;
using System.Linq;
using Engine.EntitySystem;
using Engine.MathEx;
using GameEntities;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The rules and branches that the jobs rest on.
	/// </summary>
	public class RuleTests : LevelTest
	{
		[Fact]
		public void NotesAreReplacedInPlaceAndStruckOutOrRemovedByKeyPrefix()
		{
			Map.AddNote( "a1", "one", 1, new ColorValue() );
			Map.AddNote( "a2", "two", 1, new ColorValue() );
			Map.AddNote( "b1", "three", 1, new ColorValue() );
			Map.StrikeoutNote( "a1" );
			// Keys "0" and "00" exist before any note is added, and new keys go after them;
			// re-adding a struck-out "a1" keeps its place and clears the strike-out.
			Map.AddNote( "a1", "again", 1, new ColorValue() );
			Assert.Equal( new[] { "0", "00", "a1", "a2", "b1" }, Map.Notes.Select( note => note.Key ) );
			Assert.False( Note( "a1" ).Strikeout );
			Assert.Equal( "again", Note( "a1" ).Text );

			// Both calls match by key prefix, so "a" covers "a1" and "a2" but not "b1".
			Map.StrikeoutNotes( "a" );
			Assert.True( Note( "a1" ).Strikeout && Note( "a2" ).Strikeout );
			Assert.False( Note( "b1" ).Strikeout );
			Map.RemoveNotes( "a" );
			Assert.Equal( new[] { "0", "00", "b1" }, Map.Notes.Select( note => note.Key ) );
			Map.RemoveNote( "b1" );
			Assert.Null( Note( "b1" ) );
		}

		[Fact]
		public void ProgressShowsItsShareOf86AndStopsAtTheTotal()
		{
			Play( "close aborigen1c" );
			Assert.Contains( "screen: Progress:0", Out() );
			Map.ProgressCurrent = Map.ProgressTotal / 2;
			Play( "close tuzem1b" );
			// The screen shows 86 * current / total with integer division; for example, with a
			// total of 40, setting current to 20 and closing one more dialog gives 86 * 21 / 40 =
			// 45.
			Assert.Contains( "screen: Progress:" + ( 86 * ( Map.ProgressTotal / 2 + 1 ) / Map.ProgressTotal ), Out() );

			// At the total, another close neither raises the counter nor takes the screen past 86.
			Map.ProgressCurrent = Map.ProgressTotal;
			Play( "close tuzem2a" );
			Assert.Contains( "screen: Progress:86", Out() );
			Assert.Equal( Map.ProgressTotal, Map.ProgressCurrent );
		}

		[Fact]
		public void AClickReachesTheScriptOnlyWhileTheObjectIsEnabled()
		{
			// Aborigen1's click is refused and its status stays 0, while the first Cheif click
			// reaches the script (status 1) and only the second is refused.
			Play( "click Aborigen1", "click Cheif", "click Cheif" );
			string text = Out();
			Assert.Contains( "Aborigen1 is not enabled", text );
			Assert.Equal( 0, Item( "Aborigen1" ).Status );
			Assert.Contains( "Cheif is not enabled", text );
			Assert.Equal( 1, Item( "Cheif" ).Status );
		}

		[Fact]
		public void RoundGoesToTheEndAndBackAllForwardStaysAndEachFinishesOnce()
		{
			HOCollected tiger = Item( "l9_Tiger02_0" ), boat = Item( "l9_Lodka_0" ), totem = Item( "l9_Totem_0" );
			List<string> finished = new List<string>();
			foreach( HOCollected item in new[] { tiger, boat, totem } )
				item.TrackFinished += entity => finished.Add( entity.Name );
			tiger.MoveOnPath = MoveTypes.Round;
			boat.MoveOnPath = MoveTypes.AllForward;
			totem.MoveOnPath = MoveTypes.AllForward;

			// Totem finishes on the first tick, boat only after the next 19, and the round-trip
			// tiger last; each name appears once.
			Play( "tick" );
			Assert.Equal( new[] { "l9_Totem_0" }, finished );
			Play( "tick 9" );
			Assert.InRange( tiger.Position.X, 0.66f, 0.67f );
			Play( "tick 10" );
			Assert.Equal( new[] { "l9_Totem_0", "l9_Lodka_0" }, finished );
			Play( "tick 60" );
			Assert.Equal( new[] { "l9_Totem_0", "l9_Lodka_0", "l9_Tiger02_0" }, finished );
			// The Round tiger ends back at the path start with its move type reset to None, while
			// the AllForward boat stays at the end.
			Assert.Equal( new Vec3( 0, 0, 0 ), tiger.Position );
			Assert.Equal( new Vec3( 1, 0, 0 ), boat.Position );
			Assert.Equal( MoveTypes.None, tiger.MoveOnPath );
		}

		[Fact]
		public void EasyModeAsksForHalfTheItemsRoundedUpAndCollectsTheRest()
		{
			// With 5 + 4 + 3 + 3 = 15 fruits, easy mode asks for half rounded up, 8, so the note
			// starts at "8 x fruits" and reads "1 x fruits" after seven clicks.
			Load( true );
			string[] fruits = Numbered( "l9_Arbuz{0:00}_0", 5 ).Concat( Numbered( "l9_Banan{0:00}_0", 4 ) )
				.Concat( Numbered( "l9_Kapusta{0:00}_0", 3 ) ).Concat( Numbered( "l9_Dina{0:00}_0", 3 ) ).ToArray();
			Play( "close tuzem7b" );
			Assert.Equal( "8 x fruits", Note( "d3" ).Text );
			Click( fruits.Take( 7 ).ToArray() );
			Assert.Equal( "1 x fruits", Note( "d3" ).Text );
			Assert.DoesNotContain( "frykti.png", Out() );

			int progress = Map.ProgressCurrent;
			Click( fruits[ 7 ] );
			Assert.Contains( "screen: inv_add:frykti.png, 28, 643", Out() );
			Assert.All( fruits, name => Assert.True( Item( name ).Collected ) );
			// The eighth click collects the other 8 fruits too, adding 8 to the progress measured
			// after the seventh click.
			Assert.Equal( progress + 8, Map.ProgressCurrent );
			Assert.True( Item( "Aborigen3" ).Enabled );

			// More than half collected before easy mode is on.
			Load( false );
			Play( "close tuzem7b" );
			Click( fruits.Take( 9 ).ToArray() );
			Map.EasyMode = true;
			Click( fruits[ 9 ] );
			Assert.Contains( "screen: inv_add:frykti.png, 28, 643", Out() );
		}

		[Fact]
		public void EasyModeCountersStopEachKindAtHalf()
		{
			// In easy mode, five shields are enough to remove the shield counter and disable the
			// sixth shield, and three feathers then finish the quest.
			Load( true );
			Play( "close tuzem3b" );
			Assert.Contains( "screen: counter_add:pero, 24, 287, 3", Out() );
			Click( Numbered( "l9_Shield{0:00}_0", 5 ) );
			Assert.Contains( "screen: counter_remove:shield", Out() );
			Assert.False( Item( "l9_Shield06_0" ).Enabled );

			Click( Numbered( "l9_Pero{0:00}_0", 3 ) );
			Assert.Contains( "screen: inv_add:shields.png, 35, 644", Out() );
			Assert.True( Item( "l9_Shield10_0" ).Collected );
			Assert.True( Item( "Aborigen2" ).Enabled );

			// More than half collected before easy mode is on.
			Load( false );
			Play( "close tuzem3b" );
			Click( Numbered( "l9_Shield{0:00}_0", 6 ) );
			Map.EasyMode = true;
			Click( Numbered( "l9_Pero{0:00}_0", 3 ) );
			Assert.Contains( "screen: inv_add:shields.png, 35, 644", Out() );

			Load( false );
			Play( "close tuzem17b" );
			Click( Numbered( "l9_Voodoo{0:00}_0", 6 ) );
			Map.EasyMode = true;
			Click( Numbered( "l9_Igla{0:00}_0", 3 ) );
			Assert.Contains( "screen: inv_add:woodoo.png, 34, 631", Out() );
		}

		[Fact]
		public void CatapultFiresAlongItsAimAndAMissReloadsTheArrow()
		{
			Play( "close tuzem4a" );
			HOKatapulta katapulta = (HOKatapulta)Item( "Katapulta_0" );
			// A horizontal aim of 90 sends the arrow along -X at speed 100, and firing drops the
			// catapult's status to 0.
			katapulta.HorizontalValue = 90;
			Play( "click Katapulta_0", "action Arrow" );
			Vec3 velocity = Item( "Arrow" ).PhysicsModel.GetBody( "Arrow" ).LinearVelocity;
			Assert.True( ( velocity - new Vec3( -100, 0, 0 ) ).Length() < 0.01f );
			Assert.Equal( 0, katapulta.Status );

			// Only one of the two hits writes a sound line, and neither enables Aborigen2, so the
			// shot counts as a miss.
			Play( "hit Arrow l9_Tiger01_0", "hit Arrow Aborigen3" );
			Assert.Single( Out().Split( '\n' ), line => line.StartsWith( "sound:" ) );
			// After the miss, 92 ticks reattach "Yadro" and set the status back to 1.
			Play( "tick 92" );
			Assert.NotNull( katapulta.GetAttachedObjectByAlias( "Yadro" ) );
			Assert.Equal( 1, katapulta.Status );
			Assert.False( Item( "Aborigen2" ).Enabled );
		}

		[Fact]
		public void SkipButtonEndsTheCatapultQuestAsAHitDoes()
		{
			// Clicking l9_Aple_0 shows the skip button; skipping closes the window and does what a
			// hit does: one progress step, Aborigen2 enabled, catapult disabled and note "b1"
			// struck out.
			Play( "close tuzem4a", "click l9_Aple_0" );
			Assert.Contains( "console: Skip katapulta", Out() );
			int progress = Map.ProgressCurrent;
			Play( "skip katapulta" );
			string text = Out();
			Assert.Contains( "screen: CloseKatapultaWindow", text );
			Assert.Contains( "console: Skip hide", text );
			Assert.Equal( progress + 1, Map.ProgressCurrent );
			Assert.True( Item( "Aborigen2" ).Enabled );
			Assert.False( Item( "Katapulta_0" ).Enabled );
			Assert.True( Note( "b1" ).Strikeout );
		}

		[Fact]
		public void DancerSrcJudgesTheMoveOfDancerDestAfterEachRoundOfFour()
		{
			HOCollected src = Item( "Dancer_Src" ), dest = Item( "Dancer_Dest" );
			// The verdict comes only on the fourth animation; it is "dpWrong" while Dancer_Dest's
			// TextUserData differs from Dancer_Src's.
			Play( "anim Dancer_Src", "anim Dancer_Src", "anim Dancer_Src" );
			Assert.DoesNotContain( "wnd:dp", Out() );
			Play( "anim Dancer_Src" );
			Assert.Contains( "screen: wnd:dpWrong", Out() );
			Assert.Equal( 0, src.Status );

			dest.TextUserData = src.TextUserData;
			Play( "anim Dancer_Src", "anim Dancer_Src", "anim Dancer_Src", "anim Dancer_Src" );
			Assert.Contains( "screen: wnd:dpRight", Out() );
			Play( "action Dancer_Src" );
			Assert.Equal( "Pa1", src.Animation );

			// Dancer_Dest keeps "None" while its status is 0, and with status 1 plays the move
			// named in its TextUserData.
			Play( "anim Dancer_Dest" );
			Assert.Equal( "None", dest.Animation );
			dest.Status = 1;
			Play( "anim Dancer_Dest" );
			Assert.Equal( dest.TextUserData, dest.Animation );
		}

		[Fact]
		public void HairCountsDownTheAboriginesStillToVisit()
		{
			Play( "close tuzem21a" );
			Assert.Equal( "7 x hear", Note( "k3" ).Text );
			// The count starts at 7, and each listed character clicked takes one off; after all
			// seven, the hair item is added, "k3" is struck out and Aborigen6 is enabled.
			Click( "Aborigen1", "Dancer_Src" );
			Assert.Equal( "5 x hear", Note( "k3" ).Text );
			Assert.DoesNotContain( "volosi", Out() );

			Click( "Aborigen2", "Aborigen3", "Aborigen4", "Aborigen5", "Dancer_Dest" );
			Assert.Contains( "screen: inv_add:volosi.png, 29, 627", Out() );
			Assert.True( Note( "k3" ).Strikeout );
			Assert.True( Item( "Aborigen6" ).Enabled );
		}

		[Fact]
		public void WaterDarkensAfterThePyramidUntilItsDeepBlueIsUnderATenth()
		{
			WaterPlane water = (WaterPlane)Entities.Instance.GetByName( "Water" );
			Play( "tick" );
			Assert.Equal( 0.6f, water.DeepColor.Blue );

			// Once the pyramid is done, the deep blue falls until it is just under 0.1, then
			// TextUserData is null and further ticks leave the colour unchanged.
			Play( "close PyramidPuzzleComplete", "tick 300" );
			Assert.Null( water.TextUserData );
			float blue = water.DeepColor.Blue;
			Assert.InRange( blue, 0.099f, 0.1f );
			Play( "tick" );
			Assert.Equal( blue, water.DeepColor.Blue );
		}
	}
}
