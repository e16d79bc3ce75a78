/*
 * Blinks a rank note label five times: blinkTheRankNote starts the cycle, and each later call to
 * blinkTheRankNoteLabel advances it by one step.
 */
using UnityEngine;

public class LandingLeaderBoardScript : MonoBehaviour
{

    public UILabel[] names;
    public UILabel myRank;
    public UILabel myName;
    public UILabel myXp;
    public UILabel myLevelName;
    public UILabel rankNoteLabel;
    public UISprite myLevelSprite;
    public UISprite myLevelNameSprite;
    public GameObject rankInfoIcon;
    int nooftime;
    public int blinkCounter=-1;

    void Awake()
    {
        rankInfoIcon.SetActive(false);
        rankNoteLabel.gameObject.SetActive(false);
        blinkCounter = -1;
    }
    public void blinkTheRankNoteLabel()
    {
        // A counter of -1 means idle; each call counts up, showing the label below 50 and hiding
        // it from 50 on.
        if(blinkCounter > -1)
        {
            blinkCounter++;
            if(blinkCounter < 50)
            {
                rankNoteLabel.gameObject.SetActive(true);
            }
            else
            {
                rankNoteLabel.gameObject.SetActive(false);
            }
            // At 71 the counter resets to 0; the fifth reset sets it to -1, leaving the label
            // hidden.
            if(blinkCounter >70)
            {
                blinkCounter = 0;
                nooftime++;
                if(nooftime==5)
                {
                    blinkCounter = -1;
                }
            }
        }
    }

    public void blinkTheRankNote()
    {
        blinkCounter =0;
        nooftime=0;
    }
}
