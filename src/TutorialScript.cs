/*
 * Runs a seven-page animated tutorial in which a pointing hand taps board pieces and spots, moves
 * goats or tigers, and shows a right or wrong badge. Start caches the initial local positions of
 * the hand, goat 6 and tigers 1 and 2. It then calls initialStart, which resets the board and,
 * after a one-second delay, launches PlayTutorial for the current page. PlayTutorial replays its
 * page in a loop by restarting itself by name at the end of each pass, so nextPage, previousPage,
 * stop and skip halt it with StopCoroutine on that same name. The static isShowedWithAnim flag is
 * raised when page one starts animating, and it gates nextPage and skip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialScript : MonoBehaviour {
	
	/// <summary>
	/// Shared by every instance because it is static. It is false from StartTutorial until the
	/// first page-one pass begins, and skip sets it false again. While it is false, nextPage and
	/// skip do nothing, though previousPage still runs.
	/// </summary>
	public static bool isShowedWithAnim=false;
	/// <summary>
	/// Zero-based page from 0 to 6, shown as tutorialIndex + 1 over 7. After initialStart only
	/// nextPage and previousPage change it, and their guards keep it in that range.
	/// </summary>
	private int tutorialIndex;
	/// <summary>
	/// Indexed directly as 0 through 14 and at 2 and 6, so the array needs at least 15 entries.
	/// PlayTutorial also walks its full length to clear leftover particle children.
	/// </summary>
	public GameObject[] objGoats;
	public GameObject[] objTigers;
	public GameObject objHand;
	public GameObject objSelection;
	/// <summary>
	/// The localPosition of each marker is copied into the hand or a moved piece with islocal set,
	/// so a target only lines up when the marker and the moved object share a parent space.
	/// </summary>
	public GameObject objGoat1PlaceSpot, objGoat6PlaceSpot,Spot16Position,Spot15Position,Spot9Position,Spot8Position;
	public GameObject objLeapButton;
	/// <summary>
	/// Captured once in Start, before anything moves, so cases can put the pieces they shift back
	/// where they began on each pass.
	/// </summary>
	private Vector3 handInitialPosition,goat6InitialPosition,tiger1InitialPosition,tiger2InitialPosition;
	public UISprite statusSprite;
	public UILabel pageno;
	public UIButton nextButton, previousButton;
	public GameObject skipNextButton;public GameObject skipPreviousButton;


	/// <summary>
	/// Positions are cached before the goats are hidden and before initialStart, because later
	/// passes move goat 6 and the tigers and need these values to undo that. The hiding loop
	/// assumes at least 15 goats.
	/// </summary>
	void Start () {
		statusSprite.gameObject.SetActive(false);
		handInitialPosition=objHand.transform.localPosition;
		goat6InitialPosition=objGoats[6].transform.localPosition;
		tiger1InitialPosition=objTigers[1].transform.localPosition;
		tiger2InitialPosition=objTigers[2].transform.localPosition;
		for(int i=0;i<15;i++){
			objGoats[i].SetActive(false);
		}
   
		initialStart ();
	}

	/// <summary>
	/// Resets to page one, greys Previous and starts StartTutorial, so the first PlayTutorial pass
	/// begins one second later. The page label is written both here and inside resetToCaseZero.
	/// </summary>
	public void initialStart(){
        tutorialIndex=0;
 resetToCaseZero();
		disableThePreviousButton();
		StartCoroutine("StartTutorial");
		pageno.text = "" + (tutorialIndex + 1) + "/7";
		
	}
	/// <summary>
	/// The flag is dropped before the one-second wait, so Next and Skip stay inert until page one
	/// actually starts animating. PlayTutorial is started by its string name so that StopCoroutine
	/// with the same name can stop it later.
	/// </summary>
	private IEnumerator StartTutorial(){
        TutorialScript.isShowedWithAnim=false;
		yield return new WaitForSeconds(1.0f);
		StartCoroutine("PlayTutorial");
	}

	/// <summary>
	/// Puts the scene into page one's resting state: the hand at its cached spot, the selection
	/// hidden, the badge set to right and hidden, and goats 0 to 14 hidden. Goat 6 and tiger
	/// positions are left untouched.
	/// </summary>
	public void resetToCaseZero(){
    pageno.text = "" + (tutorialIndex + 1) + "/7";
		objHand.transform.localPosition=handInitialPosition;
		objSelection.SetActive(false);
		statusSprite.spriteName = "right";
		statusSprite.gameObject.SetActive(false);
		for(int i=0;i<15;i++){
			objGoats[i].SetActive(false);
		}
	}
	/// <summary>
	/// These four helpers change both the NGUI visual state and the BoxCollider. NGUI buttons
	/// receive clicks through the collider, so greying a button without disabling its collider
	/// would leave it clickable.
	/// </summary>
	public void enableThePreviousButton(){
	previousButton.SetState(UIButtonColor.State.Normal,true);
		previousButton.gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	public void disableThePreviousButton(){
	previousButton.SetState(UIButtonColor.State.Disabled,true);
		previousButton.gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	public void enableTheNextButton(){
	nextButton.SetState(UIButtonColor.State.Normal,true);
		nextButton.gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	public void disableTheNextButton(){
	nextButton.SetState(UIButtonColor.State.Disabled,true);
		nextButton.gameObject.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// One pass of the current page's animation. Each case rebuilds its page's starting layout,
	/// plays a sequence with timed waits, then restarts PlayTutorial with the index unchanged. A
	/// page therefore repeats until another method stops it and changes tutorialIndex. A pass lasts
	/// about 3 to 4.3 seconds; page one, for example, waits 0.6 + 0.2 + 0.3 + 0.3 + 1.6 = 3.0
	/// seconds.
	/// </summary>
	private IEnumerator PlayTutorial(){
		// Button states follow the page on each pass, so Previous is off on page one and Next is
		// off on page seven.
		if (tutorialIndex == 0) {
			disableThePreviousButton ();
		} else {
			enableThePreviousButton ();
		}
		if (tutorialIndex == 6) {
			disableTheNextButton();
		} else {
			enableTheNextButton();
		}

		// Cases that move a piece clone a particle effect as a child of that piece and destroy it
		// 0.2 seconds later. If the loop was stopped inside that window the clone survives, so it
		// is removed here. Only the first child of each piece is checked on a pass.
		for (byte k = 0; k < objGoats.Length; k++) {
			if(objGoats[k].transform.childCount > 0){
				GameObject objPrevious = objGoats[k].transform.GetChild(0).gameObject;
				 NGUITools.Destroy(objPrevious);
				objPrevious = null;
			}
		}
		for (byte k = 0; k < objTigers.Length; k++) {
			if(objTigers[k].transform.childCount > 0){
				GameObject objPrevious = objTigers[k].transform.GetChild(0).gameObject;
				NGUITools.Destroy(objPrevious);
				objPrevious = null;
			}
		}
		// An interrupted pass may also leave page 0's goat 0 shown or page 5's goat 2 at scale
		// zero; every page starts without the one and with the other at full size.
		objGoats[0].SetActive(false);
		objGoats[2].transform.localScale=MainMenu.instance.animScript.toScale;
		// Cases 1 to 6 show goats 1 to 14 and leave goat 0 hidden; only case 0 shows goat 0.
		switch(tutorialIndex){
		case 0:
			// Raising the flag here, as page one's pass begins, is what enables Next and Skip
			// after initialStart.
			TutorialScript.isShowedWithAnim=true;
			pageno.text = "" + (tutorialIndex + 1) + "/7";
			objHand.transform.localPosition=handInitialPosition;
			objSelection.SetActive(false);
			statusSprite.spriteName="right";
			statusSprite.gameObject.SetActive(false);
			for(int i=0;i<15;i++){
				objGoats[i].SetActive(false);
			}

			//hand animation
			iTween.MoveTo(objHand,iTween.Hash("position",objGoat1PlaceSpot.transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);

			// A tap is drawn by scaling the hand from 1 to 0.8 over 0.2 seconds and back again.
			// Every case repeats this pattern after moving the hand onto a target.
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.3f);
			 	// Goat 0 appears and bounces in at the placement spot while the hand slides 70
			 	// units to its right.
			 	objGoats[0].SetActive(true);

				//goat animation

				Vector3 newHandPosition=objGoat1PlaceSpot.transform.localPosition;
				newHandPosition.x+=70;
				iTween.MoveTo(objHand,iTween.Hash("position",newHandPosition,"islocal",true,"time",0.5f));
				MainMenu.instance.animScript.playTheAnimationByScale(objGoats[0],MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);




			yield return new WaitForSeconds(0.3f);

			statusSprite.gameObject.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(statusSprite.gameObject,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(1.6f);
			// Undoes this pass's changes so the next pass of page one starts from the same layout.
			objHand.transform.localPosition=handInitialPosition;
			objGoats[0].SetActive(false);

			StartCoroutine("PlayTutorial");
			break;
		case 1:
			// Restores goat 6, which this case moves, and tiger 2, which case 5 moves, before
			// showing goats 1 to 14.
			objTigers[2].transform.localPosition=tiger2InitialPosition;
			objGoats[6].transform.localPosition=goat6InitialPosition;
			objSelection.SetActive(false);
			statusSprite.spriteName="right";
			statusSprite.gameObject.SetActive(false);
			for(int i=1;i<15;i++){
				objGoats[i].SetActive(true);
			}

			//hand animation
			iTween.MoveTo(objHand,iTween.Hash("position",objGoat6PlaceSpot.transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.25f);
			// The selection ring is placed on goat 6's current position, which the reset above set
			// to its cached start.
			objSelection.transform.localPosition=objGoats[6].transform.localPosition;
			objSelection.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(objSelection,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.6f);
			iTween.MoveTo(objHand,iTween.Hash("position",Spot16Position.transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.25f);
			// The hand backs off 110 units to the left of spot 16 while the goat moves in.
			newHandPosition=objHand.transform.localPosition;
			newHandPosition.x-=110;
			iTween.MoveTo(objHand,iTween.Hash("position",newHandPosition,"islocal",true,"time",0.3f));
			objSelection.SetActive(false);
			// The shared particle template is switched on only long enough for AddChild to clone
			// it under goat 6, then switched off again. The clone travels with the goat as its
			// child and is destroyed after the 0.2-second move.
			MainMenu.instance.objGoatsAndTiger.objParticlesGoat.SetActive(true);
				//goat animation

			GameObject objTempParticles=NGUITools.AddChild(objGoats[6],MainMenu.instance.objGoatsAndTiger.objParticlesGoat);
		    MainMenu.instance.objGoatsAndTiger.objParticlesGoat.SetActive(false);
			iTween.MoveTo(objGoats[6],iTween.Hash("position",Spot16Position.transform.localPosition,"islocal",true,"time",0.2f));
				yield return new WaitForSeconds(0.2f);
			    NGUITools.Destroy(objTempParticles);


			statusSprite.gameObject.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(statusSprite.gameObject,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(1.0f);
			StartCoroutine("PlayTutorial");
			break;
		// The hand selects goat 6 and taps spot 15, but the goat is never moved and the badge is
		// set to wrong.
		case 2:
			objGoats[6].transform.localPosition=goat6InitialPosition;
			objSelection.SetActive(false);
			statusSprite.spriteName="wrong";
			statusSprite.gameObject.SetActive(false);
			for(int i=1;i<15;i++){
				objGoats[i].SetActive(true);
			}
			iTween.MoveTo(objHand,iTween.Hash("position",objGoat6PlaceSpot.transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.25f);
			objSelection.transform.localPosition=objGoats[6].transform.localPosition;
			objSelection.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(objSelection,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.6f);
			iTween.MoveTo(objHand,iTween.Hash("position",Spot15Position.transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.25f);

			statusSprite.gameObject.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(statusSprite.gameObject,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(1.6f);
			StartCoroutine("PlayTutorial");
			break;
		case 3:
			// Tiger 1 is selected and moved to spot 9 with the tiger particle effect, and the
			// badge is right. The hand's first target is read after the reset, so it points at
			// tiger 1's cached start.
			objTigers[1].transform.localPosition=tiger1InitialPosition;
			objSelection.SetActive(false);
			statusSprite.spriteName="right";
			statusSprite.gameObject.SetActive(false);
			for(int i=1;i<15;i++){
				objGoats[i].SetActive(true);
			}
			iTween.MoveTo(objHand,iTween.Hash("position",objTigers[1].transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.25f);
			objSelection.transform.localPosition=objTigers[1].transform.localPosition;
			objSelection.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(objSelection,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.6f);
			iTween.MoveTo(objHand,iTween.Hash("position",Spot9Position.transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.25f);
			newHandPosition=objHand.transform.localPosition;
			newHandPosition.y-=50;
			iTween.MoveTo(objHand,iTween.Hash("position",newHandPosition,"islocal",true,"time",0.3f));
			objSelection.SetActive(false);
			MainMenu.instance.objGoatsAndTiger.objParticlesTiger.SetActive(true);



			objTempParticles=NGUITools.AddChild(objTigers[1],MainMenu.instance.objGoatsAndTiger.objParticlesTiger);
			MainMenu.instance.objGoatsAndTiger.objParticlesTiger.SetActive(false);
			iTween.MoveTo(objTigers[1],iTween.Hash("position",Spot9Position.transform.localPosition,"islocal",true,"time",0.2f));
		    yield return new WaitForSeconds(0.2f);
	        NGUITools.Destroy(objTempParticles);

			statusSprite.gameObject.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(statusSprite.gameObject,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(1.0f);
			StartCoroutine("PlayTutorial");
			break;
		// Mirrors case 3 with spot 15 as the target, but no move is made and the badge is wrong.
		case 4:
			objTigers[1].transform.localPosition=tiger1InitialPosition;
			objSelection.SetActive(false);
			statusSprite.spriteName="wrong";
			statusSprite.gameObject.SetActive(false);
			for(int i=1;i<15;i++){
				objGoats[i].SetActive(true);
			}
			iTween.MoveTo(objHand,iTween.Hash("position",objTigers[1].transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.25f);
			objSelection.transform.localPosition=objTigers[1].transform.localPosition;
			objSelection.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(objSelection,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.6f);
			iTween.MoveTo(objHand,iTween.Hash("position",Spot15Position.transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.25f);

			statusSprite.gameObject.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(statusSprite.gameObject,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(1.6f);
			StartCoroutine("PlayTutorial");
			
			break;
		// Tiger 2 is selected and moved to spot 16, and goat 2 is shrunk away during that move.
		case 5:
			objTigers[2].transform.localPosition=tiger2InitialPosition;
			objSelection.SetActive(false);
			statusSprite.spriteName="right";
			statusSprite.gameObject.SetActive(false);
			for(int i=1;i<15;i++){
				objGoats[i].SetActive(true);
			}
			iTween.MoveTo(objHand,iTween.Hash("position",objTigers[2].transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.25f);
			objSelection.transform.localPosition=objTigers[2].transform.localPosition;
			objSelection.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(objSelection,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.6f);
			iTween.MoveTo(objHand,iTween.Hash("position",Spot16Position.transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.25f);
			newHandPosition=objHand.transform.localPosition;
			newHandPosition.y-=50;
			iTween.MoveTo(objHand,iTween.Hash("position",newHandPosition,"islocal",true,"time",0.3f));
			objSelection.SetActive(false);
			MainMenu.instance.objGoatsAndTiger.objParticlesTiger.SetActive(true);

			objTempParticles=NGUITools.AddChild(objTigers[2],MainMenu.instance.objGoatsAndTiger.objParticlesTiger);
			MainMenu.instance.objGoatsAndTiger.objParticlesTiger.SetActive(false);
			// Goat 2 shrinks to zero scale over 0.2 seconds while tiger 2 lands on spot 16. It is
			// restored to toScale only after the 1.6-second badge wait, and the reset before the
			// switch covers a pass stopped before then.
			MainMenu.instance.animScript.playTheAnimationByScale(objGoats[2],new Vector3(1f,1f,1f),new Vector3(0,0,0),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			iTween.MoveTo(objTigers[2],iTween.Hash("position",Spot16Position.transform.localPosition,"islocal",true,"time",0.2f));
			yield return new WaitForSeconds(0.2f);
			NGUITools.Destroy(objTempParticles);

			statusSprite.gameObject.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(statusSprite.gameObject,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(1.6f);
			objGoats[2].transform.localScale=MainMenu.instance.animScript.toScale;
			objGoats[2].SetActive(true);
			StartCoroutine("PlayTutorial");
			break;
		// The hand first taps the leap button, with the button and the hand pressed together. It
		// then selects tiger 1 and moves it to spot 8 with the tiger particle effect.
		case 6:
			objTigers[1].transform.localPosition=tiger1InitialPosition;
			objSelection.SetActive(false);
			statusSprite.spriteName="right";
			statusSprite.gameObject.SetActive(false);
			for(int i=1;i<15;i++){
				objGoats[i].SetActive(true);
			}
			iTween.MoveTo(objHand,iTween.Hash("position",objLeapButton.transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			MainMenu.instance.animScript.playTheAnimationByScale(objLeapButton,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.1f,UITweener.Method.EaseIn,UITweener.Style.Once,0.05f);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			MainMenu.instance.animScript.playTheAnimationByScale(objLeapButton,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.75f);
			iTween.MoveTo(objHand,iTween.Hash("position",objTigers[1].transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.25f);
			objSelection.transform.localPosition=objTigers[1].transform.localPosition;
			objSelection.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(objSelection,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.6f);
			iTween.MoveTo(objHand,iTween.Hash("position",Spot8Position.transform.localPosition,"islocal",true,"time",0.5f));
			yield return new WaitForSeconds(0.6f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(1f,1f,1f),new Vector3(0.8f,0.8f,0.8f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(0.2f);
			MainMenu.instance.animScript.playTheAnimationByScale(objHand,new Vector3(0.8f,0.8f,0.8f),new Vector3(1f,1f,1f),0.2f,UITweener.Method.EaseIn,UITweener.Style.Once,0f);
			yield return new WaitForSeconds(0.25f);
			newHandPosition=objHand.transform.localPosition;
			newHandPosition.y-=50;
			iTween.MoveTo(objHand,iTween.Hash("position",newHandPosition,"islocal",true,"time",0.3f));
			objSelection.SetActive(false);
			MainMenu.instance.objGoatsAndTiger.objParticlesTiger.SetActive(true);

			objTempParticles=NGUITools.AddChild(objTigers[1],MainMenu.instance.objGoatsAndTiger.objParticlesTiger);
			MainMenu.instance.objGoatsAndTiger.objParticlesTiger.SetActive(false);
			iTween.MoveTo(objTigers[1],iTween.Hash("position",Spot8Position.transform.localPosition,"islocal",true,"time",0.2f));
			yield return new WaitForSeconds(0.2f);
			NGUITools.Destroy(objTempParticles);

			statusSprite.gameObject.SetActive(true);
			MainMenu.instance.animScript.playTheAnimationByScale(statusSprite.gameObject,MainMenu.instance.animScript.fromScale,MainMenu.instance.animScript.toScale,0.5f,UITweener.Method.BounceIn,UITweener.Style.Once,0);
			yield return new WaitForSeconds(1.0f);
			StartCoroutine("PlayTutorial");
			break;
		}
	}
	/// <summary>
	/// Ignored until isShowedWithAnim is set, and on the last page. It stops the running loop,
	/// advances the page and starts the next one at once with no one-second delay. PlayTutorial
	/// then updates the button states.
	/// </summary>
	public void nextPage(){
		if (TutorialScript.isShowedWithAnim && tutorialIndex < 6) {
			StopCoroutine("PlayTutorial");

			tutorialIndex++;
			StartCoroutine("PlayTutorial");
			pageno.text =""+(tutorialIndex+1)+"/7";

		}
	}
	/// <summary>
	/// Not gated by isShowedWithAnim; only a tutorialIndex above zero matters. Going back to page
	/// one reruns case 0, which raises the flag again.
	/// </summary>
	public void previousPage(){

		if (tutorialIndex > 0) {
			StopCoroutine("PlayTutorial");

			tutorialIndex--;
			StartCoroutine("PlayTutorial");
			pageno.text = "" + (tutorialIndex + 1) + "/7";

		}
	}
	/// <summary>
	/// Halts the loop without resetting pieces, buttons or the flag, so the scene stays as the pass
	/// left it. That includes any particle clone, which the next PlayTutorial pass removes.
	/// </summary>
	public void stop(){
		StopCoroutine("PlayTutorial");
	}

	/// <summary>
	/// Acts only once isShowedWithAnim is set. After stopping the loop it does one of two things.
	/// If the tutorial was opened from the help page, it hides the tutorial panel and shows that
	/// page again. Otherwise it shows a popup and leaves the panel active. Both paths clear the
	/// flag, then force a garbage collection and unload assets that are no longer referenced.
	/// </summary>
	public void skip(){
		Debug.Log("isShowedWithAnim==" + isShowedWithAnim);
		if (TutorialScript.isShowedWithAnim) {
			StopCoroutine("PlayTutorial");
				if(CONTROLLER.objPreviousPage.Equals(MainMenu.instance.obj_HelpPage)){

		               MainMenu.instance.objTutorialPanel.SetActive(false);
					CONTROLLER.objPreviousPage.SetActive(true);

			                             }else{
					GooglePlayRTMScript.popUpTypeIndex = 3;
					MainMenu.instance.obj_PopupScript.showThePopupByLabel("You can go to the 'HOW TO PLAY' section to access the tutorials again.");
				}
		
			TutorialScript.isShowedWithAnim=false;
			System.GC.Collect();
			Resources.UnloadUnusedAssets();

		}
		 
	}
}
