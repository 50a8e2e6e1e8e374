/*
 * Builds the achievements shelves at startup. It refreshes achievement state and works out how
 * many shelves are needed by rounding up. It then fills each shelf with icons in list order,
 * skipping the librarian-mode entry. Each icon shows the enabled or disabled sprite and, when
 * clicked, opens the shared details popup through the base class, with either the unlock text or
 * the rule text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class AchievementsScreen : BaseRewardsScreen
{
	private const string POPUP_HEADING = "Achievement";

	void Start ()
	{
		base.Start ();
		AchievementState.Instance.UpdateState ();
		ArrayList achievementStates = AchievementState.Instance.achievementStates;		
		// This is a ceiling division. For example, 7 achievements with 3 per shelf give 7 / 3 = 2
		// with a remainder, so 2 + 1 = 3 shelves.
		if(achievementStates.Count % totalObjectsInOneShelf == 0) {
			totalNumberOfShelves = achievementStates.Count / totalObjectsInOneShelf;			
		}
		else {
			totalNumberOfShelves = achievementStates.Count / totalObjectsInOneShelf + 1;	
		}
		// The running index into achievementStates across all shelves; every break below stops
		// once each entry has been used.
		int loopTill = 0;
		for(int shelfIndex = 0; shelfIndex < totalNumberOfShelves; shelfIndex ++) {			
			if(loopTill == achievementStates.Count) {
				break;			
			}			
			GameObject shelf = (GameObject) Instantiate (shelfPrefab);
			shelf.transform.parent = shelfParent.transform;
			shelf.transform.localScale = Vector3.one;			
			// Integer Random.Range excludes its upper bound, so the shelf art id is 1 or 2.
			shelf.GetComponent<AchievementShelfController> ().shelfImage.GetComponent<Image> ().sprite = resourceLoader.getAchievementShelfById (UnityEngine.Random.Range (1, 3));
			for(int slotIndex = 0; slotIndex < totalObjectsInOneShelf; slotIndex ++) {				
				AchievementData iconData = (AchievementData)achievementStates [loopTill];

				// The skipped entry still uses up one slot iteration, so the shelf it falls on
				// ends up with one fewer icon.
				if(iconData.Name == AllAchievementsData.ACHIEVEMENT.LIBRARIAN_MODE) {
					// Skipped, but loopTill still moves on to the next entry.
					loopTill ++;
					if(loopTill == achievementStates.Count) {
						break;
					}
					continue;
				}				
				GameObject icon = (GameObject) Instantiate (iconPrefab);
				if (iconData.State == AchievementData.STATE.ENABLED) {
					icon.GetComponent<Image> ().sprite = resourceLoader.getEnabledAchievementIconById (iconData.ID);
				} else if(iconData.State == AchievementData.STATE.DISABLED) {
					icon.GetComponent<Image> ().sprite = resourceLoader.getDisabledAchievementIconById (iconData.ID);
				}					
				// The popup always shows the enabled sprite, even for a disabled achievement.
				Sprite iconSprite = resourceLoader.getEnabledAchievementIconById (iconData.ID);
				AchievementRuleData ruleData = AchievementRuleData.GetAchievementRuleDataByName(iconData.Name);
				icon.GetComponent <Button>().onClick.RemoveAllListeners();
				// The listener captures iconData, iconSprite and ruleData, which are declared
				// inside the loop, so each icon keeps its own entry.
				icon.GetComponent <Button>().onClick.AddListener(delegate {				
					base.showPopupWithContent(POPUP_HEADING, iconSprite, iconData.State == AchievementData.STATE.ENABLED ? ruleData.Achievement.GetEnumDescription() + "\nAchievement Unlocked!" : ruleData.textToDisplay);
				});
				
				icon.transform.parent = shelf.GetComponent <AchievementShelfController> ().iconsPanel.transform;
				icon.transform.localScale = Vector3.one;
				loopTill ++;
				if(loopTill == achievementStates.Count) {
					break;				
				}				
			}			
			// Activated only after all of its icons are parented.
			shelf.SetActive (true);
		}		
	}
}
