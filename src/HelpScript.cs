/*
 * Help-menu click handlers: each rules button sends a Click event with its own label to
 * Analytics.gua, and the tutorials button opens the tutorials through MainMenu.
 */
using UnityEngine;

public class HelpScript : MonoBehaviour {
    public void generalRulesClicked() {
        Analytics.gua.sendEventHit("Click", "GeneralRules", null, -1);
    }

    public void boardRulesClicked() {
        Analytics.gua.sendEventHit("Click", "BoardRules", null, -1);
    }

    public void rulesForGoatClicked() {
        Analytics.gua.sendEventHit("Click", "RulesForGoat", null, -1);
    }

    public void rulesForTigerClicked() {
        Analytics.gua.sendEventHit("Click", "RulesForTiger", null, -1);
    }

    public void tutorialsClicked() {
        MainMenu.instance.showTheTutorials();
        // When opened from help, the tutorial panel hides its next-skip button and shows its
        // previous-skip button.
        MainMenu.instance.objTutorialPanel.GetComponent<TutorialScript>()
            .skipNextButton.SetActive(false);
        MainMenu.instance.objTutorialPanel.GetComponent<TutorialScript>()
            .skipPreviousButton.SetActive(true);
    }
}
