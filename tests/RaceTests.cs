/*
 * Loads race scenes with a chosen mode and opponent count, moves racers through host commands, and
 * checks the standings panel, the result dialogs and the PlayerPrefs that knockout and
 * championship progress leave behind. Race sets the keys the scene reads at load and returns its
 * standings. Finish starts the race and has the host mark it complete, so results follow from the
 * positions set with move. Several tests run Race twice to see the state the first race stored.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// Time.timeScale is reset because a finished race leaves it at 0, as the quick race test
	/// asserts; without this, a second Race in the same test would not advance.
	/// </summary>
	static bikersStandings Race(string mode, int opponents, string scene = "GamePlay")
	{
		PlayerPrefs.SetString("ModeSel", mode);
		PlayerPrefs.SetInt("Opponents", opponents);
		PlayerPrefs.SetString("playerNamee", "Ann");
		Time.timeScale = 1f;
		Do("load " + scene);
		return Get<bikersStandings>();
	}

	/// <summary>Start, then, as the riding is not in this code, the host ends the race and shows the standings again.</summary>
	static void Finish() => Do("click bikersStandings.startBtnFtn", "set GameController.isComplete true", "active statsPanel true");

	/// <summary>
	/// Only visible rows count, so the result has one name per racer in their current order.
	/// </summary>
	static string[] Names(bikersStandings standings) => standings.nameText.Where(t => t.gameObject.activeInHierarchy).Select(t => t.text).ToArray();

	/// <summary>
	/// Costume numbers stored by the garages reach all three bike renderers and all three rider
	/// renderers in a race scene.
	/// </summary>
	[Fact]
	public void CostumeSavedInTheGaragesDressesTheBikeAndRider()
	{
		PlayerPrefs.SetInt("BikeCostume", 3);
		PlayerPrefs.SetInt("BikerCostume", 6);
		Do("load GamePlay 2");
		playerCostume costume = Get<playerCostume>();
		Renderer[] bikes = { costume.bikeRend, costume.ragDollBikeRend, costume.bikeCopyRend };
		Renderer[] riders = { costume.bikerRend, costume.ragDollBikerRend, costume.bikerCopyRend };
		Assert.All(bikes, r => Assert.Equal("bikeText[3]", r.material.mainTexture.name));
		Assert.All(riders, r => Assert.Equal("bikerText[6]", r.material.mainTexture.name));
	}

	/// <summary>
	/// Best times are keyed by name, mode and scene: 125.7 s shows as 02:05, and 3725 s (1 h 2 min
	/// 5 s) also shows as 02:05, so hours drop out. With three opponents only four rows show, so
	/// flag 4 is hidden. Moving the fourth racer 10 ahead puts it first and the player second; the
	/// start button appears between 1.4 and 1.5 s.
	/// </summary>
	[Fact]
	public void StandingsShowRacersInOrderWithTimesAndFlagsThenStart()
	{
		PlayerPrefs.SetFloat("阿北Quick RaceGamePlay", 125.7f);
		PlayerPrefs.SetFloat("AnnQuick RaceGamePlay", 3725f);
		bikersStandings standings = Race("Quick Race", 3);
		Assert.Equal(new[] { "Ann", "阿北", "阿南", "明川" }, Names(standings));
		Assert.Equal(new[] { "02:05", "02:05", "00:00" }, standings.bestTimeText.Take(3).Select(t => t.text));
		Assert.Equal(new[] { "flags[8]", "flags[0]" }, standings.flagImg.Take(2).Select(f => f.overrideSprite.name));
		Assert.False(standings.flagImg[4].gameObject.activeSelf);

		Do("move 明川 10", "wait 0.5");
		Assert.Equal(new[] { "明川", "Ann", "阿北", "阿南" }, Names(standings));
		Assert.Equal(2, PosCalculator.playerPos);
		Do("wait 0.9");
		Assert.False(standings.startBtn.activeSelf);
		Do("wait 0.1");
		Assert.True(standings.startBtn.activeSelf);
		Do("click bikersStandings.startBtnFtn");
		Assert.True(Get<GameController>().countDown.activeSelf);
		Assert.False(standings.gameObject.activeSelf);
	}

	/// <summary>
	/// There is one row per opponent plus the player. The start button is hidden 0.06 s before each
	/// listed delay and shown 0.02 s before it: 1.5 s for 5 opponents, 1.9 s for 6 and 8, and 2.7 s
	/// for 9. Invariant formatting keeps a decimal point in the command.
	/// </summary>
	[Fact]
	public void RowCountAndStartDelayFollowTheOpponents()
	{
		foreach (var (opponents, delay) in new[] { (5, 1.5f), (6, 1.9f), (8, 1.9f), (9, 2.7f) })
		{
			bikersStandings standings = Race("Quick Race", opponents);
			Assert.Equal(opponents + 1, standings.totalRacers.Count(row => row.activeSelf));
			Do(System.FormattableString.Invariant($"wait {delay - 0.06f:0.00}"));
			Assert.False(standings.startBtn.activeSelf);
			Do("wait 0.04");
			Assert.True(standings.startBtn.activeSelf);
		}
	}

	/// <summary>
	/// Two opponents ahead leave the player third, which passes; three ahead leave the player
	/// fourth, which fails. Either way timeScale ends at 0 and isComplete is cleared.
	/// </summary>
	[Fact]
	public void QuickRacePassesOnlyForPlacesOneToThree()
	{
		foreach (var (ahead, passed) in new[] { (new[] { "阿北", "阿南" }, true), (new[] { "阿北", "阿南", "明川" }, false) })
		{
			Race("Quick Race", 3);
			foreach (string rider in ahead)
				Do($"move {rider} 5");
			Finish();
			Do("click bikersStandings.startBtnFtn");
			GameController race = Get<GameController>();
			Assert.Equal(passed, race.completeDlg.activeSelf);
			Assert.Equal(!passed, race.failDlg.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Assert.False(race.isComplete);
		}
	}

	/// <summary>
	/// Moving two racers ahead of the third opponent leaves it last, so its name key is stored as
	/// KnockOut, its row turns red and the player continues. Moving the player back 7 makes the
	/// player last, which shows the fail dialog.
	/// </summary>
	[Fact]
	public void KnockoutDropsTheLastRacerAndFailsWhenThePlayerIsOut()
	{
		bikersStandings standings = Race("KnockOut", 3);
		Do("move 阿北 5", "move 阿南 4");
		Finish();
		Assert.Equal("KnockOut", PlayerPrefs.GetString("明川"));
		Assert.Equal(Color.red, standings.totalRacers[3].GetComponent<Image>().color);
		Do("click bikersStandings.startBtnFtn");
		Assert.True(Get<GameController>().completeDlg.activeSelf);
		Assert.Equal("continue", PlayerPrefs.GetString("isKnockOut"));

		Race("KnockOut", 3);
		Do("move Ann -7");
		Finish();
		Do("click bikersStandings.startBtnFtn");
		Assert.True(Get<GameController>().failDlg.activeSelf);
		Assert.False(Get<GameController>().completeDlg.activeSelf);
	}

	/// <summary>
	/// A player knocked out by one race can win the next knockout race once knockout is reset from
	/// the menu.
	/// </summary>
	[Fact]
	public void ResetKnockoutLetsAKnockedOutPlayerPassTheNextKnockout()
	{
		Race("KnockOut", 3);
		Do("move Ann -7");
		Finish();
		Menu();
		Do("click MainMenu.resetKnockout");
		Race("KnockOut", 3);
		Do("move Ann 5");
		Finish();
		Do("click bikersStandings.startBtnFtn");
		Assert.True(Get<GameController>().completeDlg.activeSelf);
	}

	/// <summary>
	/// A racer stored as knocked out keeps its row but shows the stored label in place of its name,
	/// in red, while the next row stays white.
	/// </summary>
	[Fact]
	public void KnockedOutRacerIsLabelledInItsOwnRow()
	{
		PlayerPrefs.SetString("阿南", "KnockOut");
		bikersStandings standings = Race("KnockOut", 3);
		Assert.Equal(new[] { "Ann", "阿北", "[淘汰]", "明川" }, Names(standings));
		Assert.Equal(Color.red, standings.totalRacers[2].GetComponent<Image>().color);
		Assert.Equal(Color.white, standings.totalRacers[3].GetComponent<Image>().color);
	}

	/// <summary>
	/// Track 3 of a championship shows no winner, and starting marks its scene Done and advances
	/// champTrackNo to 4. On the fourth track the winner is the least total among racers with
	/// Fnsh_Lin_Crsdd at 5: Ann at 300 beats 320, and 250 is passed over because its count is only
	/// 3.
	/// </summary>
	[Fact]
	public void ChampionshipRaceMarksItsTrackDoneAndTheFourthNamesTheWinner()
	{
		PlayerPrefs.SetInt("champTrackNo", 3);
		bikersStandings standings = Race("ChampionShip", 9, "GamePlay 3");
		Finish();
		Assert.False(standings.winnerText.activeSelf);
		Do("click bikersStandings.startBtnFtn");
		Assert.Equal(("Done", 4), (PlayerPrefs.GetString("GamePlay 3"), PlayerPrefs.GetInt("champTrackNo")));

		foreach (var (racer, total, crossings) in new[] { ("Ann", 300f, 5), ("阿北", 320f, 5), ("阿南", 250f, 3) })
		{
			PlayerPrefs.SetFloat(racer + "totalTime", total);
			PlayerPrefs.SetInt(racer + "Fnsh_Lin_Crsdd", crossings);
		}
		standings = Race("ChampionShip", 9, "GamePlay 4");
		Finish();
		Assert.True(standings.winnerText.activeSelf);
		Assert.EndsWith("Winner is \n Ann", standings.winnerText.transform.GetChild(0).GetComponent<Text>().text);
		Do("click bikersStandings.startBtnFtn");
		Assert.True(Get<GameController>().completeDlg.activeSelf);
		Assert.Equal(("Done", 5), (PlayerPrefs.GetString("GamePlay 4"), PlayerPrefs.GetInt("champTrackNo")));
	}

	/// <summary>
	/// A lower total counts only with a full count: 80 with Fnsh_Lin_Crsdd at 2 is passed over, and
	/// Ann's 90 beats 95.
	/// </summary>
	[Fact]
	public void ChampionIsTheLeastTotalAmongRacersWhoFinishedEveryTrack()
	{
		PlayerPrefs.SetInt("champTrackNo", 4);
		foreach (var (racer, total, crossings) in new[] { ("Ann", 90f, 5), ("阿北", 80f, 2), ("阿南", 95f, 5) })
		{
			PlayerPrefs.SetFloat(racer + "totalTime", total);
			PlayerPrefs.SetInt(racer + "Fnsh_Lin_Crsdd", crossings);
		}
		bikersStandings standings = Race("ChampionShip", 9);
		Finish();
		Assert.EndsWith("Winner is \n Ann", standings.winnerText.transform.GetChild(0).GetComponent<Text>().text);
	}
}
