/*
 * Builds three achievement books, one per type name, each with 27 entries. Each entry's title and
 * resource paths come from its type name and its index counted from 1. The page of a book advances
 * when all cards on its current page are unlocked.
 */
using UnityEngine;
using System;
using System.Collections;
using CC;

//The achievement books (batting 0, bowling 1, special 2), 3 pages of 9 each; a page opens when the one
//before is fully unlocked
[Serializable]
public class AchievementManager
{
	public ArrayList listOfAchievementTypes = new ArrayList ();

	static readonly string[] typeNames = { "Batting", "Bowling", "Special" };

	public AchievementManager ()
	{
		for (int t = 0; t < typeNames.Length; t++) {
			Achievement achievement = new Achievement ();
			achievement.initalize (typeNames [t], t, "Achievements/" + typeNames [t] + "/unlock");
			for (int i = 0; i < 27; i++) {
				AnAchievement anAch = new AnAchievement ();
				string path = "Achievements/" + typeNames [t] + "/" + (i + 1);
				// Entry 5 of Bowling gets "Achievements/Bowling/5_locked",
				// "Achievements/Bowling/5" and the type's shared "Achievements/Bowling/bg".
				anAch.setAnAch (typeNames [t] + " " + (i + 1), typeNames [t] + " " + (i + 1) + " unlocked", path + "_locked", path, "Achievements/" + typeNames [t] + "/bg");
				achievement.achievementList.Add (anAch);
			}
			achievement.setMaxPage ();
			listOfAchievementTypes.Add (achievement);
		}
	}

	public void checkForPageUnlock ()
	{
		foreach (Achievement achievement in listOfAchievementTypes) {
			// Each call advances a book by at most one page, and never past maxPage.
			if (achievement.page < achievement.maxPage && achievement.checkAllCardsInPageUnlocked ())
				achievement.page++;
		}
	}
}
