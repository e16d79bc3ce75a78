/*
 * Drives NGUI tweens for the board. The three playTheAnimationBy methods each take a free slot in
 * a ten-entry array, reuse or add the matching tween component on the target, configure it, and
 * free the slot when the tween finishes. showTheAnimofGoatCaptured chains them to fly a captured
 * goat to the counter object, fade it out and bounce the counter. A separate star-shine effect
 * swaps numbered textures on active star sprites every fourth rendered frame from Update, then
 * hides all stars after frame 24. The slot arrays exist only after Awake, so the play and reset
 * methods must not run before it.
 */
using UnityEngine;
using System;

public class AnimationScript : MonoBehaviour {

		TweenColor tweenColor;
		/// <summary>
		/// Each slot array holds tweens that are still running, and a null entry is free. Awake
		/// sizes all four to ten, and reset walks all four using the position array's length, so
		/// they must stay the same size.
		/// </summary>
		TweenPosition[] tweenPosition;
		TweenScale[] tweenScale;
		TweenRotation[] tweenRotation;
		TweenAlpha[] tweenAlpha;
		TweenTransform tweenTransform;

		public UnityEngine.Vector3 fromScale=new Vector3(0,0,0);
		public UnityEngine.Vector3 toScale=new Vector3(1,1,1);
		public UnityEngine.Vector3 fromScale2=new Vector3(2,2,2);
		public UnityEngine.Vector3 fromScale1p3=new Vector3(1.3f,1.3f,1.3f);
		public GameObject uiGoatsCaptured;

		/// <summary>
		/// Current texture frame of the star effect, shared by every active star.
		/// increaseTheFrameNo advances it and showTheStarShineAnim overwrites it.
		/// </summary>
		byte frameNo=0;
		public UITexture[] animStarTextures;
		/// <summary>
		/// Rest positions of the star sprites, captured on the first showTheStarShineAnim call.
		/// Each random jitter is applied to these values, so offsets do not pile up.
		/// </summary>
		UnityEngine.Vector3[] positions;
		/// <summary>
		/// Counts rendered frames while any star is visible. Update advances the texture once the
		/// count passes 3.
		/// </summary>
		byte animCounter=0;

		void Awake () {	
				tweenPosition = new TweenPosition[10];
				tweenScale = new TweenScale[10];
				tweenRotation = new TweenRotation[10];
				tweenAlpha = new TweenAlpha[10];

				// Stars start hidden. animStarTextures must already be set, because this call and
				// Update index it.
				hideTheStarShineAnim ();

		}

		/// <summary>
		/// Destroys every tween still held in a slot and empties the slots. The finish callbacks of
		/// those tweens never run, so an alpha fade stopped here leaves its object active.
		/// </summary>
		public void reset()
		{
				for (int i=0; i<tweenPosition.Length; i++) {

						if (tweenPosition [i] != null) {

								NGUITools.Destroy (tweenPosition [i]);
								tweenPosition [i]=null;			
						
						}

						if (tweenScale [i] != null) {
							
								NGUITools.Destroy (tweenScale [i]);
								tweenScale [i]=null;			
							
						}

						if (tweenRotation [i] != null) {
							
								NGUITools.Destroy (tweenRotation [i]);
								tweenRotation [i]=null;			
							
						}

						if (tweenAlpha [i] != null) {
							
								NGUITools.Destroy (tweenAlpha [i]);
								tweenAlpha [i]=null;			
							
						}
				}
		}

		/// <summary>
		/// Uses the first empty slot, and if all ten are busy the call does nothing. An existing
		/// TweenPosition on obj is reconfigured in place without ResetToBeginning, unlike the scale
		/// version.
		/// </summary>
		public void playTheAnimationByPosition(GameObject obj,Vector3 fromPosition, Vector3 toPosition, float duration, UITweener.Method method,UITweener.Style style,float delay)
		{
				for (int i=0; i<tweenPosition.Length; i++) {

						if (tweenPosition [i] == null) {

								tweenPosition [i] = obj.GetComponent<TweenPosition>();

								if (tweenPosition [i] == null) {
										tweenPosition [i] = obj.AddComponent<TweenPosition>();
								} 

								tweenPosition [i].from = fromPosition;
								tweenPosition [i].to = toPosition;
								tweenPosition [i].style = style;
								tweenPosition [i].method = method;
								tweenPosition [i].duration = duration;
								tweenPosition [i].delay = delay;
								
								// The lambda captures the loop variable i, which keeps this slot's
								// index because the loop breaks right after. The finish handler
								// therefore destroys this tween and frees exactly this slot.
								tweenPosition [i].AddOnFinished(() => {
										
										NGUITools.Destroy (tweenPosition [i]);
										tweenPosition [i]=null;			

								});
								
								tweenPosition [i].PlayForward ();
								
								break;
						} 
				}
		}

		/// <summary>
		/// Uses the same slot scheme as the position version, but a reused TweenScale is rewound
		/// with ResetToBeginning first, so PlayForward replays from the start.
		/// </summary>
		public void playTheAnimationByScale(GameObject obj,Vector3 fromPosition, Vector3 toPosition, float duration, UITweener.Method method,UITweener.Style style,float delay)
		{
				for (int i=0; i<tweenScale.Length; i++) {

						if (tweenScale [i] == null) {

								tweenScale [i] = obj.GetComponent<TweenScale>();

								if (tweenScale [i] == null) {
										tweenScale [i] = obj.AddComponent<TweenScale>();
								}
								else{
									tweenScale[i].ResetToBeginning();
								}

								tweenScale [i].from = fromPosition;
								tweenScale [i].to = toPosition;
								tweenScale [i].style = style;
								tweenScale [i].method = method;
								tweenScale [i].duration = duration;
								tweenScale [i].delay = delay;
								
								tweenScale [i].AddOnFinished(() => {
										
										NGUITools.Destroy (tweenScale [i]);
										tweenScale [i]=null;			

								});
								
								tweenScale [i].PlayForward ();
								
								break;
						} 
				}
		}

		/// <summary>
		/// Uses the same slot scheme, applied to opacity.
		/// </summary>
		public void playTheAnimationByAlpha(GameObject obj,float  fromAlpha, float toAlpha, float duration, UITweener.Method method,UITweener.Style style,float delay)
		{
				for (int i=0; i<tweenAlpha.Length; i++) {

						if (tweenAlpha [i] == null) {

								tweenAlpha [i] = obj.GetComponent<TweenAlpha>();

								if (tweenAlpha [i] == null) {
										tweenAlpha [i] = obj.AddComponent<TweenAlpha>();
								} 

								tweenAlpha [i].from = fromAlpha;
								tweenAlpha [i].to = toAlpha;
								tweenAlpha [i].style = style;
								tweenAlpha [i].method = method;
								tweenAlpha [i].duration = duration;
								tweenAlpha [i].delay = delay;
								
								tweenAlpha [i].AddOnFinished(() => {
										
										NGUITools.Destroy (tweenAlpha [i]);
										tweenAlpha [i]=null;			

										// Fading to exactly 0 also deactivates obj once the tween
										// ends. Any other target leaves obj active.
										if(toAlpha==0)
										{
												obj.SetActive(false);
										}

								});
								
								tweenAlpha [i].PlayForward ();
								
								break;
						} 
				}
		}

		//Animation related for Goats
		public void showTheAnimofGoatCaptured(int goatIndex)
		{
				// A null goat entry skips everything, including the sound and the vibration.
				if (BoardProperties.goats[goatIndex] != null) 
				{
						MODECONSTANTS.isGoatHunted=true;
						
						if(SoundController.instance!=null)
						{
								SoundController.instance.PlaySound(4);
						} 

						// The goat is activated first so the tweens below can run on it.
						BoardProperties.goats[goatIndex].SetActive(true);
						
						// Each branch flies the goat from its current local position to the
						// counter's local position over one second while fading it to 0, which
						// deactivates it at the end. The branches differ only in start delay. The
						// delay is 0.32 seconds when the local side plays tiger outside an offline
						// two-player game and outside the online two-player case with a real
						// opponent, and 0 otherwise.
						if(!GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.isTwoPlayerGame)
						{
								playTheAnimationByPosition(BoardProperties.goats[goatIndex].gameObject,BoardProperties.goats[goatIndex].transform.localPosition,uiGoatsCaptured.transform.localPosition,1.0f,UITweener.Method.EaseOut,UITweener.Style.Once,0.0f);
								playTheAnimationByAlpha(BoardProperties.goats[goatIndex].gameObject,1.0f,0.0f,1.0f,UITweener.Method.EaseOut,UITweener.Style.Once,0.0f);
						}
						else
						{
								if(MODECONSTANTS.YOUR_TEAM==MODECONSTANTS.TIGER){
										if(MODECONSTANTS.isOfflineTwoplayergame)
										{
												playTheAnimationByPosition(BoardProperties.goats[goatIndex].gameObject,BoardProperties.goats[goatIndex].transform.localPosition,uiGoatsCaptured.transform.localPosition,1.0f,UITweener.Method.EaseOut,UITweener.Style.Once,0.0f);
												playTheAnimationByAlpha(BoardProperties.goats[goatIndex].gameObject,1.0f,0.0f,1.0f,UITweener.Method.EaseOut,UITweener.Style.Once,0.0f);
										}
										else
										{
												playTheAnimationByPosition(BoardProperties.goats[goatIndex].gameObject,BoardProperties.goats[goatIndex].transform.localPosition,uiGoatsCaptured.transform.localPosition,1.0f,UITweener.Method.EaseOut,UITweener.Style.Once,0.32f);
												playTheAnimationByAlpha(BoardProperties.goats[goatIndex].gameObject,1.0f,0.0f,1.0f,UITweener.Method.EaseOut,UITweener.Style.Once,0.32f);
										}
								} 
								else{
										playTheAnimationByPosition(BoardProperties.goats[goatIndex].gameObject,BoardProperties.goats[goatIndex].transform.localPosition,uiGoatsCaptured.transform.localPosition,1.0f,UITweener.Method.EaseOut,UITweener.Style.Once,0.0f);
										playTheAnimationByAlpha(BoardProperties.goats[goatIndex].gameObject,1.0f,0.0f,1.0f,UITweener.Method.EaseOut,UITweener.Style.Once,0.0f);
								}
						}
					
						// With 0.5 passed in, the counter bounces from 0.6 to full scale over 0.5
						// seconds after a one-second wait.
						playTheAnimationByScaleWithBounce(uiGoatsCaptured,0.5f);
						
						if(SoundController.isVibration)
						{
								Handheld.Vibrate ();
						}
				}

		}

		/// <summary>
		/// Scales gameObject from 0.6 to 1.0 on a BounceIn curve. The value named delay is passed
		/// as the tween's duration, and the tween itself always waits 1 second before starting.
		/// </summary>
		public void playTheAnimationByScaleWithBounce(GameObject gameObject,float delay)
		{
				Vector3 fromScale=new Vector3(0.6f,0.6f,0.6f);
				Vector3 toScale=new Vector3(1.0f,1.0f,1.0f);
				
				playTheAnimationByScale(gameObject,fromScale,toScale,delay,UITweener.Method.BounceIn,UITweener.Style.Once,1);
				
		}

		/// <summary>
		/// Shows star number index at texture frame tempFrameNo, loading the texture from Resources
		/// under Stars/star plus the number, and forces a 100 by 100 size. Only frame 0 moves the
		/// star, placing it at its rest position plus a random offset of -10 to 9 in x and -20 to
		/// 19 in y, because integer Random.Range excludes its upper bound.
		/// </summary>
		public void showTheStarShineAnim(byte index,byte tempFrameNo)
		{
				if (positions == null) {
					
						positions = new UnityEngine.Vector3[animStarTextures.Length];
					
						for (byte i=0; i<animStarTextures.Length; i++) {
						
								positions [i] = animStarTextures [i].transform.localPosition;

						}
					
				}

				animStarTextures [index].gameObject.SetActive (true);
				
				frameNo = tempFrameNo;
				animStarTextures [index].mainTexture = Resources.Load ("Stars/star" + frameNo) as Texture2D;
				animStarTextures [index].width = 100;
				animStarTextures [index].height = 100;

				if (tempFrameNo == 0) {

						animStarTextures [index].transform.localPosition = new UnityEngine.Vector3 (positions [index].x + UnityEngine.Random.Range (-10, 10), positions [index].y + UnityEngine.Random.Range (-20, 20), positions [index].z);
				}
		}

		/// <summary>
		/// Only the first active star is checked, so the counter advances once per rendered frame
		/// however many stars show. Frames 1 to 3 raise the counter to 3. The fourth frame raises
		/// it to 4, resets it to 0 and advances the texture, so one texture frame lasts four
		/// rendered frames.
		/// </summary>
		void Update()
		{
				for(byte i=0;i<animStarTextures.Length;i++)
				{
						if(animStarTextures[i].gameObject.activeSelf)
						{
								animCounter++;

								if(animCounter>3)
								{
										animCounter=0;
										increaseTheFrameNo();
								}

								break;
						}
				}
		}

		/// <summary>
		/// Advances the shared frame once and redraws every active star with it. When the frame
		/// reaches 25 all stars are hidden, so frames 0 to 24 play, about 100 rendered frames
		/// starting from frame 0. frameNo is not rewound here; a later showTheStarShineAnim call
		/// with frame 0 resets it.
		/// </summary>
		public void increaseTheFrameNo()
		{
				frameNo++;
				for(byte i=0;i<animStarTextures.Length;i++)
				{
						if(animStarTextures[i].gameObject.activeSelf)
						{
								if(frameNo<25)
								{
										showTheStarShineAnim(i,frameNo);
								}
								else
								{
										hideTheStarShineAnim();
								}

						}
				}
		}

		public void hideTheStarShineAnim()
		{
				for(byte i=0;i<animStarTextures.Length;i++)
				{
						animStarTextures [i].gameObject.SetActive (false);
				}
		}


}
