/*
 * Fills the rewards screen with the last battle's stats from GameManager and the time left until
 * the daily bonus. Titles are translated first, so that the "Remaining" title can then be blanked
 * once the bonus is reached.
 */
using UnityEngine;
using System;

public class RewardStats : MonoBehaviour {
	
	public TextMesh battleTimeValueTxt;
	public TextMesh totalTimeValueTxt;
	public TextMesh correctValueTxt;
	public TextMesh missedValueTxt;
	public TextMesh attacksValueTxt;
	public TextMesh potionsUsedValueTxt;
	public TextMesh dailyBonusValueTxt;
	
	public TextMesh dailyBonusRemaingTitleTxt;
	public TextMesh battleTimeTitleTxt;
	public TextMesh dailyBonusTitleTxt;
	public TextMesh totalTimeTitleTxt;
	public TextMesh correctTitleTxt;
	public TextMesh missedTitleTxt;
	public TextMesh attacksTitleTxt;
	public TextMesh potionsUsedTitleTxt;
	
	// Use this for initialization
	void Start () {		
		// Must run before the bonus check, which may clear a title that this call sets.
		TranslateTxt();
		
		battleTimeValueTxt.text = FormatTime(GameManager.lastBattleTime);
		totalTimeValueTxt.text = FormatTime(GameManager.timePlayedToday);
		correctValueTxt.text = GameManager.correct.ToString();
		missedValueTxt.text = GameManager.missed.ToString();
		attacksValueTxt.text = GameManager.attacks.ToString();
		potionsUsedValueTxt.text = GameManager.potionsUsed.ToString();
		
		// Remaining time is the bonus target minus time played today. For example, a 15 min target
		// with 10 min played leaves 5 min, which is passed to FormatTime.
		TimeSpan remainingTime = GameManager.dailyBonusAmount.Subtract(GameManager.timePlayedToday);
		
		// A zero or negative remainder shows "Achieved" and blanks the "Remaining" title.
		if(remainingTime.CompareTo(TimeSpan.Zero)>0) {
			dailyBonusValueTxt.text = FormatTime(remainingTime);	
		}else{
			dailyBonusValueTxt.text = TextManager.GetText("Achieved").ToUpper();
			dailyBonusRemaingTitleTxt.text = string.Empty;
		}
	}
	
	private void TranslateTxt() {
		dailyBonusRemaingTitleTxt.text = TextManager.GetText("Remaining").ToUpper();
		battleTimeTitleTxt.text = TextManager.GetText("Battle Time").ToUpper();
		dailyBonusTitleTxt.text = TextManager.GetText("Daily Bonus").ToUpper();
		totalTimeTitleTxt.text = TextManager.GetText("Total Time").ToUpper();
		correctTitleTxt.text = TextManager.GetText("Correct").ToUpper();
		missedTitleTxt.text = TextManager.GetText("Missed").ToUpper();
		attacksTitleTxt.text = TextManager.GetText("Attacks").ToUpper();
		potionsUsedTitleTxt.text = TextManager.GetText("Potions Used").ToUpper();
	}
	
	private string FormatTime(TimeSpan time) {
		string timeString = string.Empty;
		// The hours part is shown only when nonzero. It uses the Hours component, so whole days
		// are not shown; minutes and seconds go through Utility.FormatTime.
		if(time.Hours > 0)
			timeString = time.Hours.ToString()+":"+Utility.FormatTime(time.Minutes)+":"+Utility.FormatTime(time.Seconds);
		else
			timeString = Utility.FormatTime(time.Minutes)+":"+Utility.FormatTime(time.Seconds);
			
		return timeString; 
	}
}
