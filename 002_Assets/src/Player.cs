using UnityEngine;
using System;

namespace CC
{
	//A cricketer: a squad member, or the user's career player (DataManager.playerCareer)
	[Serializable]
	public class Player
	{
		public string name;
		public int countryId;
		public int nationalTeamId;
		public int nationalLeagueOrTournamentId;
		public int specialLeagueOrTournamentId;
		public int playingRole;
		public int money;
		public int mom;
		//career milestone gifts given so far (CareerGifts)
		public int careerGifts;
		public bool playingNextMatch;

		public float energy;
		public float skills;
		public float battingForm;
		public float bowlingForm;
		public float attitude;

		public float placementSkill;
		public float contactSkill;
		public float accuracySkill;
		public float swingSkill;
		public float catchSkill;
		public float throwSkill;

		public PlayerBatStats playerBatStats;
		public PlayerBowlStats playerBowlStats;
		public PlayerFieldStats playerFieldStats;

		public Player ()
		{
		}

		public void creatingPlayer (string name, int countryId, int leagueId)
		{
			this.name = name;
			this.countryId = countryId;
			nationalLeagueOrTournamentId = leagueId;
			specialLeagueOrTournamentId = -1;
			nationalTeamId = -1;
			money = 0;
			mom = 0;
			energy = 100;
			battingForm = 50;
			bowlingForm = 50;
			attitude = 3;
			playingNextMatch = true;
			placementSkill = UnityEngine.Random.Range (20, 41);
			contactSkill = UnityEngine.Random.Range (20, 41);
			accuracySkill = UnityEngine.Random.Range (20, 41);
			swingSkill = UnityEngine.Random.Range (20, 41);
			catchSkill = UnityEngine.Random.Range (20, 41);
			throwSkill = UnityEngine.Random.Range (20, 41);
			playerBatStats = new PlayerBatStats ();
			playerBowlStats = new PlayerBowlStats ();
			playerFieldStats = new PlayerFieldStats ();
			setSkills ();
		}

		public void setNational (int leagueId, int teamId)
		{
			nationalLeagueOrTournamentId = leagueId;
			nationalTeamId = teamId;
		}

		//squad names as typed in the team lists: trimmed, first letter upper case
		public void modifyName ()
		{
			name = name.Trim ();
			if (name.Length > 0)
				name = char.ToUpper (name [0]) + name.Substring (1);
		}

		//overall skill: mean of the skills of the player's role (0 batsman, 1 bowler, 2 all-rounder) and fielding
		public void setSkills ()
		{
			if (playingRole == 0)
				skills = (placementSkill + contactSkill + catchSkill + throwSkill) / 4f;
			else if (playingRole == 1)
				skills = (accuracySkill + swingSkill + catchSkill + throwSkill) / 4f;
			else
				skills = (placementSkill + contactSkill + accuracySkill + swingSkill + catchSkill + throwSkill) / 6f;
		}

		//skill plus the bonus of the equipped shop items, at most 100
		float withItems (float skill, float bonus)
		{
			return Mathf.Min (100f, skill + bonus);
		}

		WeldaRel items ()
		{
			return DataManager.instance != null ? DataManager.instance.weldaRel : null;
		}

		public float getPlacementSkill () { return withItems (placementSkill, items () == null ? 0 : items ().getPowerSkill ()); }
		public float getContactSkill () { return withItems (contactSkill, items () == null ? 0 : items ().getTimingSkill ()); }
		public float getAccuracySkill () { return withItems (accuracySkill, items () == null ? 0 : items ().getAccuracySkill ()); }
		public float getSwingSkill () { return withItems (swingSkill, items () == null ? 0 : items ().getSwingSkill ()); }
		public float getCatchSkill () { return withItems (catchSkill, items () == null ? 0 : items ().getCatchSkill ()); }
		public float getThrowSkill () { return withItems (throwSkill, items () == null ? 0 : items ().getThrowSkill ()); }

		//coin rewards are doubled once the coin doubler is bought
		public int getMoneyMultiplier ()
		{
			return DataManager.instance != null && DataManager.instance.doubler != 0 ? 2 : 1;
		}

		public void increaseMoney (int amount)
		{
			money += amount;
		}

		//mood 1 (very sad) .. 5 (very happy): mean of energy and the form of the player's role, a step every 20 %
		public void calculateAttitude ()
		{
			float form = playingRole == 0 ? battingForm : playingRole == 1 ? bowlingForm : (battingForm + bowlingForm) / 2f;
			float mood = (energy + form) / 2f;
			attitude = Mathf.Clamp (Mathf.FloorToInt (mood / 20f) + 1, 1, 5);
		}
	}
}
