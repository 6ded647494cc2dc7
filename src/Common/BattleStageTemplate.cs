/*
 * Serializable row for one battle stage: map, level, enemy, player and supporter ID lists, bonus,
 * script, music and task.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Common
{
	[Serializable]
	public class BattleStageTemplate
	{
		public int ID;
		public string Map;
		public int Level;
		public List<int> Enemy;
		public List<int> Player;
		public string Bonus;
		public string Script;
		public string Type;
		public List<int> Supporter;
		public int CourseEnemy;
		public int CoursePlayer;
		public string bgm;
		public string BattleTask;

		/// <summary>
		/// Exact, case-sensitive comparisons on the Type string.
		/// </summary>
		public bool IsEctype()
		{
			return Type == "ectype";
		}

		public bool IsTurtoial()
		{
			return Type == "tutorial";
		}
	}
}
