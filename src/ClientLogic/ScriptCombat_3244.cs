/*
 * Shows a dialog on MyRoundNum 1, then brings in units flagged by earlier combats. The
 * enemy-round-1 wave tests the four flags set by ScriptCombat_3242 among its sixteen conditional
 * summons, and the round-2 wave tests the ten set by ScriptCombat_3243. Round 2 also lowers hit
 * rate and dodge before summoning, and enemy round 2 adds four more units unconditionally.
 */
namespace ClientLogic {
	public class ScriptCombat_3244 : CombatEventListener {
		public ScriptCombat_3244(){}

		public bool Event_1() {
			if (MyRoundNum == 1) {
				ShowDialog(324401);
				return true;
			}
			return false;
		}

		public bool Event_2() {
			if (EnemyRoundNum == 1) {
				ShowDialog(324411);
				// The first four are always summoned; the sixteen after depend on ExitFlag.
				Summon(1,5,5,10111,240);
				Summon(1,4,5,10113,240);
				Summon(1,3,4,10115,240);
				Summon(1,2,4,10116,240);
				if (!ExitFlag(10614)) Summon(1,1,3,10614,240);
				if (!ExitFlag(10615)) Summon(1,0,3,10615,240);
				if (!ExitFlag(10608)) Summon(1,5,4,10608,240);
				if (!ExitFlag(10609)) Summon(1,4,4,10609,240);
				if (!ExitFlag(10610)) Summon(1,3,3,10610,240);
				if (!ExitFlag(10611)) Summon(1,2,3,10611,240);
				if (!ExitFlag(10612)) Summon(1,1,2,10612,240);
				if (!ExitFlag(10613)) Summon(1,0,2,10613,240);
				if (!ExitFlag(11220)) Summon(1,5,3,11220,240);
				if (!ExitFlag(11221)) Summon(1,4,3,11221,240);
				if (!ExitFlag(11222)) Summon(1,3,2,11222,240);
				if (!ExitFlag(11223)) Summon(1,2,2,11223,240);
				if (!ExitFlag(11208)) Summon(1,5,2,11208,240);
				if (!ExitFlag(11210)) Summon(1,4,2,11210,240);
				if (!ExitFlag(11218)) Summon(1,3,1,11218,240);
				if (!ExitFlag(11219)) Summon(1,2,1,11219,240);
				return true;
			}
			return false;
		}

		public bool Event_3() {
			if (MyRoundNum == 2) {
				ShowStory(324405);
				// Both adjustments pass -1 where ScriptCombat_4144 passes a unit id, and -200
				// where it passes 50.
				AdjustHitRate(1,-200,-1);
				AdjustDodge(1,-200,-1);
				// Four unconditional summons with first argument 0 share id 12609, so that id is
				// not unique.
				Summon(0,3,8,12609,300);
				Summon(0,2,9,12609,300);
				Summon(0,1,9,12609,300);
				Summon(0,0,10,12609,300);
				// Re-summons the ten ids ScriptCombat_3243 flags on destruction; only those whose
				// ExitFlag is false appear.
				if (!ExitFlag(11212)) Summon(1,4,1,11212,240);
				if (!ExitFlag(11213)) Summon(1,3,0,11213,240);
				if (!ExitFlag(11214)) Summon(1,2,0,11214,240);
				if (!ExitFlag(11209)) Summon(1,4,2,11209,240);
				if (!ExitFlag(11211)) Summon(1,3,1,11211,240);
				if (!ExitFlag(11217)) Summon(1,2,1,11217,240);
				if (!ExitFlag(10109)) Summon(1,3,2,10109,240);
				if (!ExitFlag(11117)) Summon(1,2,2,11117,240);
				if (!ExitFlag(11622)) Summon(1,1,1,11622,240);
				if (!ExitFlag(11623)) Summon(1,0,1,11623,240);
				return true;
			}
			return false;
		}

		public bool Event_4() {
			if (EnemyRoundNum == 2) {
				ShowStory(324406);
                Summon(1, 3, 8, 10616, 240);
				Summon(1,2,8,10617,240);
				Summon(1,1,7,10618,240);
				Summon(1,0,7,10619,240);
				return true;
			}
			return false;
		}
	}
}
