/*
 * Runs one triangle board of the goats-and-tigers game, which has 23 spots. Start builds the spot
 * coordinates and three link tables, then resets the pieces and UI. update() then drives the
 * turns: it reads local taps, runs the goat or tiger AI, and applies moves that receiveTheData
 * gets from the opponent. State is shared through BoardProperties fields (the spot occupancy
 * array, the goats and tigers object arrays, selection indexes, fromPosition/toPosition, counter)
 * and through MODECONSTANTS statics such as PLAY_MODE and huntedgoats. A move writes spot and
 * tweens a piece with iTween; the turn passes when OnGoatTweenFinished or OnTigerTweenFinished
 * runs and calls checkTheGameover. The AI helpers test moves by writing trial pieces into spot and
 * must undo every trial write.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Board with 23 spots, three tigers that start on spots 0, 3 and 4, and fifteen goats that are
/// placed one per turn before they can move. Tigers win on MODECONSTANTS.HUN_TO_WIN captures, which
/// reset sets to 5.
/// </summary>
public class TriangleBoard : BoardProperties
{

    // variable Declaration Starts

    // initialization script
    private GoatsAndTigers objGt;
    /// <summary>
    /// Only offsetY has an initializer; offsetX keeps the float default 0 unless it is set from
    /// outside. Start adds both to every coordinate, so changing them shifts the whole board, and
    /// they must be set before Start runs.
    /// </summary>
    public float offsetX, offsetY = -38f;

    /// <summary>
    /// Goat index chosen by findMoveforGoat, which resets it to -1 at the start of each search. The
    /// AI goat turn in update and the goat hint both pass it on, and OnHintGoatTweenCompleted reads
    /// it to know which goat to put back.
    /// </summary>
    int aiSelectedGoatIndex;

    // variable Declaration Ends

    public TriangleBoard(GoatsAndTigers objGt1)
    {
        // initialization started //
        this.objGt = objGt1;
    }
    /// <summary>
    /// Builds the layout and link tables, then resets the game. It must run before update or any AI
    /// helper, because they all index spotXYZ, spot and the tables created here.
    /// </summary>
    public void Start()
    {
        // Spots are listed from top to bottom: 0 is the apex, 1-6, 7-12 and 13-18 are rows of six,
        // and 19-22 is the bottom row of four. The list index is the spot number used everywhere,
        // and the code treats the number parsed from a spot object's tag as this index.
        spotXYZ = new List<Vector3>();
        spotXYZ.Add(new Vector3(0 + offsetX, 243.4f + offsetY, 0));
        spotXYZ.Add(new Vector3(-253.1f + offsetX, 62.1f + offsetY, 0));
        spotXYZ.Add(new Vector3(-108.1f + offsetX, 63f + offsetY, 0));
        spotXYZ.Add(new Vector3(-36f + offsetX, 62.1f + offsetY, 0));
        spotXYZ.Add(new Vector3(33f + offsetX, 63f + offsetY, 0));
        spotXYZ.Add(new Vector3(108f + offsetX, 62.1f + offsetY, 0));
        spotXYZ.Add(new Vector3(251.1f + offsetX, 62f + offsetY, 0));
        spotXYZ.Add(new Vector3(-319.2f + offsetX, -40f + offsetY, 0));
        spotXYZ.Add(new Vector3(-168f + offsetX, -40f + offsetY, 0));
        spotXYZ.Add(new Vector3(-54f + offsetX, -40f + offsetY, 0));
        spotXYZ.Add(new Vector3(51f + offsetX, -40f + offsetY, 0));
        spotXYZ.Add(new Vector3(167.1f + offsetX, -40f + offsetY, 0));
        spotXYZ.Add(new Vector3(318.1f + offsetX, -39f + offsetY, 0));
        spotXYZ.Add(new Vector3(-385.2f + offsetX, -141.2f + offsetY, 0));
        spotXYZ.Add(new Vector3(-226.1f + offsetX, -142.2f + offsetY, 0));
        spotXYZ.Add(new Vector3(-72f + offsetX, -142.2f + offsetY, 0));
        spotXYZ.Add(new Vector3(69.1f + offsetX, -141.2f + offsetY, 0));
        spotXYZ.Add(new Vector3(225.1f + offsetX, -141.2f + offsetY, 0));
        spotXYZ.Add(new Vector3(384f + offsetX, -141f + offsetY, 0));
        spotXYZ.Add(new Vector3(-285f + offsetX, -244f + offsetY, 0));
        spotXYZ.Add(new Vector3(-90f + offsetX, -244f + offsetY, 0));
        spotXYZ.Add(new Vector3(87f + offsetX, -243f + offsetY, 0));
        spotXYZ.Add(new Vector3(285f + offsetX, -243f + offsetY, 0));

        // One row per spot, four neighbour spots per row, -1 for none. For spots 1-22 the columns
        // are up, left, down, right; spot 2 is {0,1,8,3}, with 0 above, 1 left, 8 below and 3
        // right. A straight jump from a spot therefore continues in the same column. Row 0 instead
        // lists the apex's four downward neighbours, so a jump that starts on the apex goes on
        // through column 2 of the jumped spot.
        goatSpotLinks = new int[,] {  {2,3,4,5} , {-1,-1,7,2} , {0,1,8,3} , {0,2,9,4} , {0,3,10,5} , {0,4,11,6} , {-1,5,12,-1} , {1,-1,13,8}
                                                , {2,7,14,9} , {3,8,15,10} , {4,9,16,11} , {5,10,17,12} , {6,11,18,-1} , {7,-1,-1,14} , {8,13,19,15} 
                                                , {9,14,20,16} , {10,15,21,17} , {11,16,22,18} , {12,17,-1,-1} , {14,-1,-1,20} , {15,19,-1,21} 
                                                            , {16,20,-1,22} , {17,21,-1,-1} }; 
		     
        // Landing spots of jumps, one row per starting spot. placeTheTiger matches toPosition
        // against a row and then finds the jumped spot as the neighbour that both ends share.
        // Example: from 3, a jump over 2 lands on 1, over 4 lands on 5, and over 9 lands on 15,
        // which gives {1,5,15,-1}.
        tigerSpotLinks = new int[,] {     {8,9,10,11} //0
                                        , {-1,-1,3,13} //1
                                        , {4,14,-1,-1} //2
                                        , {1,5,15,-1} //3
                                        , {2,6,16,-1} //4
                                        , {3,17,-1,-1} //5
                                        , {4,18,-1,-1} //6
                                        , {9,-1,-1,-1} //7
                                        , {0,19,10,-1} //8
                                        , {0,7,20,11} //9
                                        , {0,8,21,12} //10
                                        , {0,9,22,-1} //11
                                        , {-1,10,-1,-1} //12
                                        , {1,15,-1,-1} //13
                                        , {2,16,-1,-1} //14
                                        , {3,17,13,-1} //15
                                        , {4,14,18,-1} //16
                                        , {5,15,-1,-1} //17
                                        , {6,16,-1,-1}//18
                                        , {8,21,-1,-1} //19
                                        , {9,22,-1,-1} //20
                                        , {10,19,-1,-1} //21
                                        , {11,20,-1,-1} }; //22

        // Extra destinations accepted only while the leap power-up is active, that is, while
        // objGt.powerupsIndex equals POWERUP_TIGER_LEAP. No goat is captured on such a move. Row 0
        // holds only -1, so a tiger on the apex cannot leap.
        tigerLeapLinks = new int[,] {

            {  -1,-1,-1,-1},   //0    
			 
			 {8,-1,-1,-1}, //1
			 {7,9,-1,-1}, //2
			 {8,10,-1,-1}, //3
			 {9,11,-1,-1}, //4
			 {10,12,-1,-1}, //5
			 {11,-1,-1,-1},//6
			 {2,14,-1,-1},//7
			 {1,3,13,15},//8
			 {2,4,14,16},//9
			 {3,5,15,17},//10
			 {4,6,16,18},//11
			 {5,17,-1,-1},//12
			 {8,-1,-1,-1},//13
			 {7,9,20,-1},//14
			 {8,10,19,21},//15
			 {9,11,20,22},//16
			 {10,12,21,-1},//17
			 {11,-1,-1,-1},//18
			 {15,-1,-1,-1},//19
			 {14,16,-1,-1},//20
			 {15,17,-1,-1},//21
			 {16,-1,-1,-1}//22
        };


        // Reset comes last because it places the pieces using spotXYZ.
        resetToInitialPosition();
    }
    /// <summary>
    /// Returns the game to the first goat placement. It shows the gameplay page, clears the timer
    /// and power-up flags, the move counters and the result dialogs, hides and stacks the goats,
    /// rebuilds spot with three tigers, and sets PLAY_MODE to PLACE_THE_ALL_GOATS with counter 50.
    /// Object arrays are filled lazily and kept, so a later call reuses the cached GameObjects.
    /// </summary>
    private void resetToInitialPosition()
    {
        
        //resettign goat and tiger
        MainMenu.instance.objGoatsAndTiger.reset();

        //To select Pages
        MainMenu.instance.obj_ResultScreens.SetActive(false);
        // MainMenu's own object is hidden and the gameplay page is shown;
        // CONTROLLER.objCurrentPage then names the page that is now in front.
        MainMenu.instance.gameObject.SetActive(false);
        MainMenu.instance.obj_GamePlay.SetActive(true);
        CONTROLLER.objCurrentPage = MainMenu.instance.obj_GamePlay;

        // changes for taking powerups...
        objGt.isGameOverByTimer = objGt.isGameOverByYou = false;

        //others
        objGt.counterToTurnTimer = 0;
        // HUN_TO_WIN is the number of captured goats that ends the game. Setting it here means the
        // kills label reads 0/5 after every reset.
        MODECONSTANTS.nooftakenmoves = 0; MODECONSTANTS.takenTimesInSeconds = 0; MODECONSTANTS.HUN_TO_WIN = 5;

        //For resetting Dialog Screens
        objGt.obj_MP_WonPage.SetActive(false); objGt.obj_MP_LosePage.SetActive(false);
        // Single-player and multiplayer result pages are all hidden, so no earlier result stays
        // over the new game.
        objGt.obj_SP_WonPage.SetActive(false); objGt.obj_SP_LosePage.SetActive(false);

        // Fifteen goats are in play. Goats beyond this index in the MAX_GOATS pool are hidden and
        // never reached through goatPlacingIndex or the buy-goat search.
        noofgoats = 15;
        // goats is read as BoardProperties.goats further down, so it is static; the array and the
        // objects found into it outlive this board instance.
        if (goats == null)
        {
            goats = new GameObject[MODECONSTANTS.MAX_GOATS];
        }
        for (byte i = 0; i < MODECONSTANTS.MAX_GOATS; i++)
        {
            if (goats[i] == null)
            {
                // GameObject.Find returns only active objects, and every goat is deactivated a few
                // lines below. The null check keeps the first lookup, because a later Find for an
                // inactive goat would return null.
                goats[i] = GameObject.Find(MODECONSTANTS.tempString[3] + i); //"Goat"
            }
            if (i < noofgoats)
            {
                goats[i].transform.localScale = MainMenu.instance.animScript.toScale;
                // Goats in play start stacked on spot 0's coordinates while hidden.
                // placeTheAllGoat moves each goat to its real spot when it is placed.
                goats[i].transform.localPosition = spotXYZ[0];
            }
            // Colour returns to white because a placement made while a power-up message is showing
            // tints the goat red (colorRed).
            goats[i].GetComponent<UISprite>().color = colorWhite;
            goats[i].SetActive(false);
        }
        if (goatSelection == null)
        {
            // Selection markers are found once and cached for the same reason as the goats: they
            // are hidden right after the lookup.
            goatSelection = GameObject.Find(MODECONSTANTS.tempString[7]); //"Selection_Goat"
        }
        goatSelection.SetActive(false);
        if (tigerSelection == null)
        {
            tigerSelection = GameObject.Find("Selection_Tiger");
        }
        tigerSelection.SetActive(false);

        // goatPlacingIndex counts goats placed so far and is also the index of the next goat to
        // place. onboardGoats counts goats now on the board, and captures lower it.
        goatPlacingIndex = 0;
        onboardGoats = 0;
        MODECONSTANTS.huntedgoats = 0;
        objGt.goatsLeftWidget.gameObject.SetActive(true);
        // Starts at 15 goats left; later updates write noofgoats - goatPlacingIndex.
        objGt.goatsLeftLabel.text = "" + noofgoats;
        objGt.uiLabelGoatsKilled.text = "" + MODECONSTANTS.huntedgoats + "/" + MODECONSTANTS.HUN_TO_WIN;


        //dynamic tiger and goat management over


        noofspots = spotXYZ.Count;
        if (spotObjects == null)
        {
            spotObjects = new GameObject[MODECONSTANTS.MAX_SPOTS];
        }
        // spot is allocated only once, sized to noofspots (23). The loop below writes EMPTY into
        // every index, so a reset always clears stale goats and tigers.
        if (spot == null)
        {
            spot = new int[noofspots];
        }

        // The first noofspots spot objects are shown, moved to their coordinates and marked EMPTY;
        // indexes from noofspots up to MAX_SPOTS are hidden.
        for (byte i = 0; i < MODECONSTANTS.MAX_SPOTS; i++)
        {
            if (spotObjects[i] == null)
            {
                spotObjects[i] = GameObject.Find(MODECONSTANTS.tempString[2] + i); //"SpotObject"
            }
            if (i < noofspots)
            {
                spotObjects[i].SetActive(true);
                spotObjects[i].transform.localPosition = spotXYZ[i];
                spot[i] = MODECONSTANTS.EMPTY;
            }
            else
            {
                spotObjects[i].SetActive(false);
            }
        }

        nooftigers = 3;
        // Tiger i starts on spot tigerPosition[i]: tiger 0 on the apex, tigers 1 and 2 on spots 3
        // and 4 of the first row. The array has three entries, which matches nooftigers.
        int[] tigerPosition = new int[] { 0, 3, 4 };
        if (tigers == null)
        {
            tigers = new GameObject[MODECONSTANTS.MAX_TIGERS];
        }
        for (byte i = 0; i < MODECONSTANTS.MAX_TIGERS; i++)
        {
            if (tigers[i] == null)
            {
                tigers[i] = GameObject.Find("Tiger" + i);
            }
            if (i >= nooftigers)
            {
                tigers[i].SetActive(false);
            }
            else
            {
                tigers[i].SetActive(true);
                tigers[i].transform.localScale = MainMenu.instance.animScript.toScale;
                tigers[i].transform.localPosition = spotXYZ[tigerPosition[i]];

                // added for animation properties here
                tigers[i].GetComponent<TigerProperties>().positionInBoard = tigerPosition[i];
               
                // These TIGER marks are written after the EMPTY pass above, so spot agrees with
                // each tiger's positionInBoard, which every move and AI check relies on.
                spot[tigerPosition[i]] = MODECONSTANTS.TIGER;
            }
        }

        // The cornered count starts at zero and its label at 0/3; findTigerCornered updates both
        // after each move.
        MODECONSTANTS.nooftigersCornered = 0;
        objGt.tigersCorneredLabel.text = "" + MODECONSTANTS.nooftigersCornered + "/" + nooftigers;

        selectedGoatIndex = selectedTigerIndex = -1;
        fromPosition = toPosition = -1;
        objGt.counterToTurnTimer = 0;

        // GAME_MODE PLAYING is what the timeout message case in receiveTheData checks before it
        // ends the game. PLACE_THE_ALL_GOATS selects the placement branch of update.
        MODECONSTANTS.GAME_MODE = MODECONSTANTS.PLAYING;
        MODECONSTANTS.PLAY_MODE = MODECONSTANTS.PLACE_THE_ALL_GOATS;
        // counter counts down once per call of update. With 50, an AI goat places its first goat
        // on the 50th call.
        counter = 50;
        objGt.enableThePowerUpButtons();
        // An object attached as the first child of a goat or tiger during the last game is
        // destroyed here; each loop removes at most one child per piece.
        for(byte i=0; i < BoardProperties.goats.Length; i++)
        {
            if(BoardProperties.goats[i].transform.childCount>0)
            {
                GameObject g = BoardProperties.goats[i].transform.GetChild(0).gameObject;
                NGUITools.Destroy(g);
                g = null;
            }
        }

        for (byte i = 0; i < BoardProperties.tigers.Length; i++)
        {
            if (BoardProperties.tigers[i].transform.childCount > 0)
            {
                GameObject g = BoardProperties.tigers[i].transform.GetChild(0).gameObject;
                NGUITools.Destroy(g);
                g = null;
            }
        }
    }

    /// <summary>
    /// Shows every spot object, plus each goat and tiger whose index is below spotObjects.Length;
    /// it does nothing before spotObjects exists. The length checks keep goats and tigers in range
    /// when the pools differ in size.
    /// </summary>
    public void resetTheObjects()
    {
        if (spotObjects != null)
        {
            for (byte i = 0; i < spotObjects.Length; i++)
            {
                spotObjects[i].SetActive(true);
                if (i < goats.Length)
                {
                    goats[i].SetActive(true);
                }
                if (i < tigers.Length)
                {
                    tigers[i].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Turn driver, called repeatedly. The PLAY_MODE switch picks goat placement, goat move or
    /// tiger move. Each case either reads a local tap on mouse-button release or, for an AI side,
    /// counts counter down and acts when it reaches zero. In online games, moves made here are also
    /// sent to the opponent and then wait for an acknowledgement.
    /// </summary>
    public void update()
    {
        #region Place All Goats
        switch (MODECONSTANTS.PLAY_MODE)
        {
            //initial...
            case MODECONSTANTS.PLACE_THE_ALL_GOATS:
                {
                    // The local player controls the goats when their team is GOAT or when two
                    // players share the device; otherwise the else branch runs the AI goat or only
                    // waits for the remote player.
                    if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT || MODECONSTANTS.isOfflineTwoplayergame)
                    {
                        selectedGoatIndex = -1;
                        // isBuyGoatPressed lets a bought goat be placed even after all fifteen
                        // goats have been placed.
                        if (goatPlacingIndex < noofgoats || isBuyGoatPressed)
                        {
                            objGt.blinkTheTurnText();
                            // Taps are ignored while a goat tween runs; moveTheGoat sets
                            // isGoatAnim.
                            if (Input.GetMouseButtonUp(0) && !objGt.isGoatAnim)
                            {
                                // Only taps on spot objects count here. The number in the spot's
                                // tag becomes the target index, and int.Parse throws if the tag is
                                // not numeric.
                                if (UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[2])) //"SpotObject"
                                {
                                    int tempToPosition = int.Parse(UICamera.selectedObject.tag);

                                    // Occupied spots are ignored, so a tap on a piece leaves the
                                    // turn unchanged.
                                    if (spot[tempToPosition] == MODECONSTANTS.EMPTY)
                                    {

                                        if (MODECONSTANTS.isTwoPlayerGame)
                                        {

                                            // The message is key:value pairs joined by commas, for
                                            // example "PM:<mode>,sPI:7" for spot 7. These are the
                                            // keys that receiveTheData reads.
                                            string sendData_1 = "PM:" + MODECONSTANTS.PLAY_MODE + ",";
                                            sendData_1 = sendData_1 + "sPI:" + tempToPosition;

                                            GooglePlayRTMScript.sendTheData(sendData_1);

                                            // set wait for acknowledgement flag imp
                                            objGt.sentData = sendData_1;
                                            // The message is kept, with isWantAcknowledge set and
                                            // acknowledgeCounter set to CONTROLLER.ackDelay, so
                                            // objGt can wait for the OPPONENT_ACKNOWLEDGEMENT that
                                            // receiveTheData sends back after applying a move.
                                            objGt.isWantAcknowledge = true;
                                            objGt.acknowledgeCounter = CONTROLLER.ackDelay;
                                        }
                                        // The placement is applied locally after sending, so both
                                        // sides run placeTheAllGoat with the same spot.
                                        placeTheAllGoat(tempToPosition);
                                    }
                                }

                            }
                        }
                    }
                    else
                    {
                        // While the remote or AI side is still placing goats, only the turn text
                        // blinks here.
                        if (goatPlacingIndex < noofgoats)
                        {
                            objGt.blinkTheTurnText();
                        }
                        // The AI goat runs only offline or when isPlayWithFakePlayer is set; a
                        // real remote player's goat moves arrive through receiveTheData.
                        if (!MODECONSTANTS.isTwoPlayerGame || GooglePlayRTMScript.isPlayWithFakePlayer)
                        {
                            if (MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.GOAT)
                            {
                                // The previous turn leaves a delay in counter, and the AI places
                                // on the call where counter reaches zero. findPlaceForGoat returns
                                // -1 only when no spot is empty; then nothing is placed, and
                                // counter stays at zero, so no further attempt is made until
                                // something sets counter again.
                                if (counter > 0)
                                {
                                    counter--;
                                    if (counter == 0)
                                    {
                                        int randomPosition = findPlaceForGoat();

                                        if (randomPosition != -1)
                                        {
                                            placeTheAllGoat(randomPosition);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            #endregion
            #region MODECONSTANTS.PLACE_THE_GOAT
            // Moving phase for goats, after all are placed: the first tap picks a goat, and the
            // second tap picks an empty neighbouring spot.
            case MODECONSTANTS.PLACE_THE_GOAT:
                objGt.blinkTheTurnText();
                if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT || MODECONSTANTS.isOfflineTwoplayergame)
                {
                    selectedTigerIndex = -1;
                    // Local taps are accepted only once counter has counted down to zero. Example:
                    // after OnTigerTweenFinished sets counter to 20, the 20th call decrements it
                    // to 0 and accepts a tap on that same call.
                    if (counter > 0)
                    {
                        counter--;
                    }
                    if ((counter == 0) && Input.GetMouseButtonUp(0) && !objGt.isGoatAnim)
                    {
                        // A tap on any goat selects it, even while another goat is selected. The
                        // goat's tag gives its index in goats, not a spot number.
                        if (UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[3]))
                        { //"Goat"
                            int tempSelectedGoatIndex = int.Parse(UICamera.selectedObject.tag);
                            // save the data
                            if (MODECONSTANTS.isTwoPlayerGame)
                            {
                                // The selection is sent as tGI with tGP:-1, which receiveTheData
                                // treats as a select-only message. objGt.goatFromPosition keeps
                                // the goat index so the later move message can repeat it.
                                string sendData1 = "PM:" + MODECONSTANTS.PLAY_MODE + ",";
                                objGt.goatFromPosition = int.Parse(UICamera.selectedObject.tag);
                                sendData1 = sendData1 + "tGI:" + objGt.goatFromPosition + ",";
                                sendData1 = sendData1 + "tGP:" + -1;
                                GooglePlayRTMScript.sendTheData(sendData1);
                            }

                            selectTheGoat(tempSelectedGoatIndex);

                        }
                        else if (selectedGoatIndex > -1) //Spot
                        {

                            // save the data
                            if (UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[2]))
                            { //"SpotObject"
                                int tempToPosition = int.Parse(UICamera.selectedObject.tag);
                                if (spot[tempToPosition] == MODECONSTANTS.EMPTY)
                                {


                                    // Online, the move is sent only when placeTheGoat accepted it,
                                    // so a rejected tap sends nothing. Offline, the result is not
                                    // needed.
                                    if (MODECONSTANTS.isTwoPlayerGame)
                                    {
                                        if (placeTheGoat(tempToPosition))
                                        {
                                            string sendData1 = "PM:" + MODECONSTANTS.PLAY_MODE + ",";
                                            sendData1 = sendData1 + "tGI:" + objGt.goatFromPosition + ",";
                                            sendData1 = sendData1 + "tGP:" + tempToPosition;
                                            GooglePlayRTMScript.sendTheData(sendData1);


                                            objGt.sentData = sendData1;
                                            objGt.isWantAcknowledge = true;
                                            objGt.acknowledgeCounter = CONTROLLER.ackDelay;
                                        }
                                    }
                                    else
                                    {
                                        placeTheGoat(tempToPosition);
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Reached on a tap elsewhere with no goat selected; it clears the
                            // marker and the from and to positions.
                            if (selectedGoatIndex > -1)
                            {
                                goats[selectedGoatIndex].SetActive(true);
                            }
                            goatSelection.SetActive(false);
                            selectedGoatIndex = -1;
                            fromPosition = -1;
                            toPosition = -1;
                        }
                    }
                }
                else
                {
                    // The AI goat acts once per turn, on the call where counter reaches zero, and
                    // only offline or when isPlayWithFakePlayer is set.
                    if (!MODECONSTANTS.isTwoPlayerGame || GooglePlayRTMScript.isPlayWithFakePlayer)
                    {
                        if (MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.GOAT)
                        {
                            if (counter > 0)
                            {
                                counter--;
                                if (counter == 0)
                                {
                                    // findMoveforGoat returns the target spot and stores the
                                    // chosen goat in aiSelectedGoatIndex. selectTheGoat then sets
                                    // fromPosition from that goat so placeTheGoat can check the
                                    // link. Only an accepted move is recorded with
                                    // checkAIRepeatMoves.
                                    int index = findMoveforGoat();
                                    if (index != -1)
                                    {
                                        selectTheGoat(aiSelectedGoatIndex); // regular
                                        if (placeTheGoat(index))
                                        {
                                            objGt.checkAIRepeatMoves(fromPosition, toPosition);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            #endregion
            #region MODECONSTANTS.MODECONSTANTS.PLACE_THE_TIGER
            // A local tiger's taps and the AI tiger are both handled inside playTheTiger, so this
            // case only decides when to call it.
            case MODECONSTANTS.PLACE_THE_TIGER:
                if (MODECONSTANTS.isTwoPlayerGame)
                {
                    // Online with the local player on the tigers: once counter reaches zero,
                    // playTheTiger is called on every call so it can read taps.
                    if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER)
                    {
                        if (counter > 0)
                        {
                            counter--;
                        }

                        if (counter == 0)
                        {
                            playTheTiger();
                        }
                    }
                    else
                    {
                        // Online with the opponent on the tigers: only when isPlayWithFakePlayer
                        // is set and YOUR_TEAM is TIGER does the AI tiger run, once, on the call
                        // where counter reaches zero.
                        if (GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER)
                        {
                            if (counter > 0)
                            {
                                counter--;
                                if (counter == 0)
                                {
                                    playTheTiger();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Offline with a local tiger, or two players on one device: there is no delay,
                    // and taps are read on every call.
                    if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER || MODECONSTANTS.isOfflineTwoplayergame)
                    {
                        playTheTiger();
                    }
                    else
                    {
                        // Offline AI tiger: it plays once when counter reaches zero. The goat turn
                        // sets that delay, for example 50 to 199 calls from placeTheAllGoat when
                        // MY_TEAM is GOAT.
                        if (counter > 0)
                        {
                            counter--;
                            if (counter == 0)
                            {
                                playTheTiger();
                            }
                        }
                    }
                }
                objGt.blinkTheTurnText();
                break;
                #endregion
        }
        // After the switch, on every call, a tap on the UI root, a spot or a piece closes an open
        // chat panel.
        if (UICamera.selectedObject != null)
        {
            if (UICamera.selectedObject.name.Equals("UI Root") || UICamera.selectedObject.name.Contains("SpotObject") || UICamera.selectedObject.name.Contains("Tiger") || UICamera.selectedObject.name.Contains("Goat"))
            {
                if (objGt.objChatPanel.activeSelf)
                {
                    objGt.hideTheChatPanel();
                }
            }
        }
    }
    /// <summary>
    /// Resets the board but keeps both team values and the online flag as they were, whatever
    /// objGoatsAndTiger.reset() does to these statics.
    /// </summary>
    public void restartTheGame()
    {
        int myTeam = MODECONSTANTS.MY_TEAM;
        int yourTeam = MODECONSTANTS.YOUR_TEAM;
        bool isTwoPlayer = MODECONSTANTS.isTwoPlayerGame;

        resetToInitialPosition();

        MODECONSTANTS.MY_TEAM = myTeam;
        MODECONSTANTS.YOUR_TEAM = yourTeam;
        MODECONSTANTS.isTwoPlayerGame = isTwoPlayer;
    }

    /// <summary>
    /// Places a goat on an empty spot during placement. Normally this is the next unplaced goat;
    /// under the buy power-up it is the first hidden goat. It then sets the tiger's delay, switches
    /// PLAY_MODE to PLACE_THE_TIGER and calls checkTheGameover. A non-empty target does nothing. No
    /// tween callback ends this turn, so the mode switch happens here.
    /// </summary>
    private void placeTheAllGoat(int spotPosIndex)
    {
        //while using powerupBuyGoats
        if (spot[spotPosIndex] == MODECONSTANTS.EMPTY)
        {
            // while using  powerupBuyGoats
            if (objGt.powerupsIndex == MODECONSTANTS.POWERUP_BUY_GOATS)
            {
                // Finds the first inactive goat among the first noofgoats; setting i to noofgoats
                // ends the loop after the first hit. Captured goats are deactivated, so one of
                // them can be picked again.
                int buyGoatIndex = -1;
                for (int i = 0; i < noofgoats; i++)
                {
                    if (!goats[i].activeSelf)
                    {
                        buyGoatIndex = i;
                        i = noofgoats;
                    }
                }
                // counterToTurnTimer is set to -1 here and in every move path; checkTheGameover
                // sets it back to 0 when the game goes on.
                objGt.counterToTurnTimer = -1;
                goats[buyGoatIndex].transform.localPosition = spotXYZ[spotPosIndex];
                // The reused goat gets full scale and alpha 1 before it is shown.
                goats[buyGoatIndex].transform.localScale = new Vector3(1f, 1f, 1f);

                //instead used just Alpha
                goats[buyGoatIndex].GetComponent<UISprite>().alpha = 1f;
                goats[buyGoatIndex].SetActive(true);
                goats[buyGoatIndex].GetComponent<GoatProperties>().positionInBoard = spotPosIndex;
                spot[spotPosIndex] = MODECONSTANTS.GOAT;
                onboardGoats++;
                // A bought goat does not advance goatPlacingIndex, so the goats-left label keeps
                // the same count.
                objGt.goatsLeftLabel.text = "" + (noofgoats - goatPlacingIndex);

                // Delay before the tiger acts, counted in update calls. Random.Range with ints
                // excludes the upper bound, so it is 50-299 against an isPlayWithFakePlayer tiger,
                // 30 online, and 50-199 offline when the local player has the goats; otherwise
                // counter keeps its value.
                if (GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER)
                {
                    counter = UnityEngine.Random.Range(50, 300);
                }
                else if (MODECONSTANTS.isTwoPlayerGame)
                {
                    counter = 30;
                }
                else
                {
                    if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
                    {
                        counter = UnityEngine.Random.Range(50, 200);
                    }
                }
                // The turn passes to the tiger at once. Local goat players lose the power-up
                // buttons; tiger players have them enabled.
                MODECONSTANTS.PLAY_MODE = MODECONSTANTS.PLACE_THE_TIGER;

                if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
                {
                    objGt.disableThePowerUpButtons(-1);
                }
                else
                {
                    objGt.enableThePowerUpButtons();
                }
                // If the power-up message sprite has one of these two names, the placed goat is
                // tinted red, tweened with fromScale1p3 in the hash, and the message is set to
                // "empty". Otherwise the goat simply scales in.
                if (objGt.powerUpmsg.spriteName.Equals("moreMeatText") || objGt.powerUpmsg.spriteName.Equals("selectaSpotToPlaceGoatText"))
                {
                    goats[buyGoatIndex].GetComponent<UISprite>().color = colorRed;
                    iTween.ScaleFrom(goats[buyGoatIndex],
                            iTween.Hash("scale", MainMenu.instance.animScript.fromScale1p3, "islocal", true, "x", 0, "y", 0, "z", 0, "time", 0.2f)
                           );
                    objGt.powerUpmsg.spriteName = "empty";

                }
                else
                {
                    iTween.ScaleFrom(goats[buyGoatIndex],
                        iTween.Hash("islocal", true, "x", 0, "y", 0, "z", 0, "time", 0.2f)
                        );

                }
                if (SoundController.instance != null)
                {
                    SoundController.instance.playButtonSnd();
                }
                // A placement counts toward nooftakenmoves only when the local player has the
                // goats. checkTheGameover then tests for cornered tigers and the kill target, and
                // restarts the turn timer if play goes on.
                if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
                {
                    MODECONSTANTS.nooftakenmoves++;
                }
                checkTheGameover();
                // updated on 30-7-2016
                objGt.powerupsIndex = 0;
            }
            //when placing goat initially...
            else
            {
                // Example: with goatPlacingIndex 3, goat 3 goes to the spot, the index becomes 4,
                // and the label shows 15 - 4 = 11.
                objGt.counterToTurnTimer = -1;
                goats[goatPlacingIndex].transform.localPosition = spotXYZ[spotPosIndex];
                goats[goatPlacingIndex].SetActive(true);
                goats[goatPlacingIndex].GetComponent<GoatProperties>().positionInBoard = spotPosIndex;
                spot[spotPosIndex] = MODECONSTANTS.GOAT;
                onboardGoats++;
                goatPlacingIndex++;
                objGt.goatsLeftLabel.text = "" + (noofgoats - goatPlacingIndex);

                if (GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER)
                {
                    counter = UnityEngine.Random.Range(50, 300);
                }
                else if (MODECONSTANTS.isTwoPlayerGame)
                {
                    counter = 30;
                }
                else
                {
                    if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
                    {
                        counter = UnityEngine.Random.Range(50, 200);
                    }
                }

                // Buttons are enabled and then disabled again when the local player has the goats,
                // so only a tiger player keeps them during the tiger's turn.
                objGt.enableThePowerUpButtons();
                MODECONSTANTS.PLAY_MODE = MODECONSTANTS.PLACE_THE_TIGER;

                if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
                {
                    objGt.disableThePowerUpButtons(-1);
                }
                else
                {
                    objGt.enableThePowerUpButtons();
                }

                if (objGt.powerUpmsg.spriteName.Equals("moreMeatText") || objGt.powerUpmsg.spriteName.Equals("selectaSpotToPlaceGoatText"))
                {
                    // goatPlacingIndex has already been advanced, so the goat just placed is at
                    // goatPlacingIndex - 1.
                    goats[goatPlacingIndex - 1].GetComponent<UISprite>().color = colorRed;
                    iTween.ScaleFrom(goats[goatPlacingIndex - 1],
                            iTween.Hash("scale", MainMenu.instance.animScript.fromScale1p3, "islocal", true, "x", 0, "y", 0, "z", 0, "time", 0.2f)
                           );
                    objGt.powerUpmsg.spriteName = "empty";

                }
                else
                {
                    iTween.ScaleFrom(goats[goatPlacingIndex - 1],
                        iTween.Hash("islocal", true, "x", 0, "y", 0, "z", 0, "time", 0.2f)
                        );

                }
                if (SoundController.instance != null)
                {
                    SoundController.instance.playButtonSnd();
                }
                if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
                {
                    MODECONSTANTS.nooftakenmoves++;
                }
                checkTheGameover();
            }
        }
    }

    /// <summary>
    /// Accepts a one-step goat move from fromPosition, which selectTheGoat sets, to a linked spot,
    /// and starts the tween. It returns false, changing only toPosition, when the target is not a
    /// neighbour or when objGt.isRepeatedMovesExceeded rejects the pair with limit 2. Emptiness is
    /// not tested here; the tap handler in update tests it first.
    /// </summary>
    private bool placeTheGoat(int tempToPosition)
    {
        bool isValidMove = false;
        toPosition = tempToPosition;

        // Only the four goatSpotLinks columns of fromPosition are compared, so goats move one step
        // along a line and never jump.
        for (byte link = 0; link < 4; link++)
        {
            if ((goatSpotLinks[fromPosition, link] == toPosition) && !objGt.isRepeatedMovesExceeded(fromPosition, toPosition, 2))
            {
                // fromPosition is read again from the goat's own positionInBoard, so spot is
                // cleared at the goat's recorded spot.
                fromPosition = goats[selectedGoatIndex].GetComponent<GoatProperties>().positionInBoard;

                goats[selectedGoatIndex].SetActive(true);
                goats[selectedGoatIndex].GetComponent<GoatProperties>().positionInBoard = toPosition;
                spot[fromPosition] = MODECONSTANTS.EMPTY;
                spot[toPosition] = MODECONSTANTS.GOAT;
                counter = 50;

                // moveTheGoat empties spot at the goat's positionInBoard, which is already
                // toPosition by then. The two writes after the call put EMPTY and GOAT back in
                // place; without them the goat's new spot would be marked EMPTY.
                moveTheGoat(selectedGoatIndex, toPosition); //try once...

                spot[fromPosition] = MODECONSTANTS.EMPTY;
                spot[toPosition] = MODECONSTANTS.GOAT;
                isValidMove = true;
                break;
            }
        }
        return isValidMove;
    }

    /// <summary>
    /// Makes tempTigerIndex the selected tiger, sets fromPosition to its spot, and moves
    /// tigerSelection there with the tiger's rotation. A different tiger selected before is shown
    /// again and given the marker's rotation, which was copied from that tiger when it was
    /// selected.
    /// </summary>
    private void selectTheTiger(int tempTigerIndex)
    {
        if (selectedTigerIndex > -1 && tempTigerIndex != selectedTigerIndex)
        {
            tigers[selectedTigerIndex].SetActive(true);
            tigers[selectedTigerIndex].transform.rotation = tigerSelection.transform.rotation;
        }
        selectedTigerIndex = tempTigerIndex;
        fromPosition = tigers[selectedTigerIndex].GetComponent<TigerProperties>().positionInBoard;

        tigerSelection.SetActive(true);
        tigerSelection.transform.localPosition = spotXYZ[fromPosition];
        tigerSelection.transform.rotation = tigers[selectedTigerIndex].transform.rotation;
    }

    /// <summary>
    /// Selects a goat like selectTheTiger does, without rotation: sets selectedGoatIndex and
    /// fromPosition from the goat's positionInBoard and shows goatSelection on that spot. A
    /// captured goat has positionInBoard -1, and spotXYZ[-1] throws, so callers must pass a goat
    /// that is on the board.
    /// </summary>
    private void selectTheGoat(int tempGoatIndex)
    {
        if (selectedGoatIndex > -1)
        {
            goats[selectedGoatIndex].SetActive(true);
        }
        selectedGoatIndex = tempGoatIndex;
        fromPosition = goats[selectedGoatIndex].GetComponent<GoatProperties>().positionInBoard;

        goatSelection.SetActive(true);
        goatSelection.transform.localPosition = spotXYZ[fromPosition];

    }

    /// <summary>
    /// Checks and applies a tiger move from fromPosition to toPosition, trying in order a leap
    /// (only with the leap power-up), a step to an empty neighbour, and a jump over a goat through
    /// tigerSpotLinks. A step or jump is then checked by objGt.isRepeatedMovesExceeded, with the
    /// current number of tiger moves as the limit. If it is refused and that number is 1,
    /// gotoGameOverBy(1) is called. Returns whether the move was applied.
    /// </summary>
    private bool placeTheTiger(int tempToPosition)
    {
        toPosition = tempToPosition;

        int inBetweenGoatIndex = -1;
        bool isValidMove = false;
        // An occupied target is rejected before any table lookup.
        if (spot[toPosition] != MODECONSTANTS.EMPTY)
        {
            return isValidMove;
        }
        if (objGt.powerupsIndex == MODECONSTANTS.POWERUP_TIGER_LEAP)
        {

            // A leap moves the tiger with no capture and no repeat check, and clears the power-up.
            // The break after the first matching column ends the search whether or not the leap
            // was applied.
            for (int link = 0; link < 4; link++)
            {
                if (tigerLeapLinks[fromPosition, link] == toPosition)
                {
                    if (spot[toPosition] == MODECONSTANTS.EMPTY)
                    {
                        tigers[selectedTigerIndex].SetActive(true);
                        tigers[selectedTigerIndex].GetComponent<TigerProperties>().positionInBoard = toPosition;
                        spot[fromPosition] = MODECONSTANTS.EMPTY;
                        spot[toPosition] = MODECONSTANTS.TIGER;

                        counter = 50;
                        moveTheTiger(selectedTigerIndex, toPosition); //try once...

                        spot[fromPosition] = MODECONSTANTS.EMPTY;
                        spot[toPosition] = MODECONSTANTS.TIGER;

                        // updated on 30-7-2016
                        objGt.powerupsIndex = 0;
                        isValidMove = true;
                    }
                    break;
                }
            }
        }
        if (!isValidMove)
        {
            // Step check: toPosition must be one of fromPosition's four neighbours; the > -1 test
            // also keeps spot from being indexed with -1.
            for (byte link = 0; link < 4; link++)
            {

                if (goatSpotLinks[fromPosition, link] == toPosition)
                {
                    if ((goatSpotLinks[fromPosition, link] > -1) && (spot[goatSpotLinks[fromPosition, link]] == MODECONSTANTS.EMPTY))
                    {
                        isValidMove = true;
                    }
                    break;
                }
            }
            if (isValidMove == false)
            {
                // fromPosition is read again from the tiger before the jump test, so the jump is
                // checked from the tiger's recorded spot.
                fromPosition = tigers[selectedTigerIndex].GetComponent<TigerProperties>().positionInBoard;
                for (byte link = 0; link < 4; link++)
                {
                    // For a jump, toPosition must be in the tiger's tigerSpotLinks row, and the
                    // jumped spot is the neighbour that both ends share. The > 0 tests drop -1 and
                    // the apex, so spot 0 is never the jumped spot. Example: from 2 to 4, both
                    // ends list 0 and 3; 0 is skipped and 3 is the middle spot.
                    if (tigerSpotLinks[fromPosition, link] == toPosition)
                    {
                        for (byte link1 = 0; link1 < 4; link1++)
                        {
                            for (byte link2 = 0; link2 < 4; link2++)
                            {
                                if (goatSpotLinks[fromPosition, link1] > 0 && goatSpotLinks[toPosition, link2] > 0 && (goatSpotLinks[fromPosition, link1] == goatSpotLinks[toPosition, link2]))
                                {
                                    // The jump is valid only if a goat stands on the middle spot;
                                    // an empty middle spot leaves isValidMove false.
                                    if (spot[goatSpotLinks[fromPosition, link1]] == MODECONSTANTS.GOAT)
                                    {
                                        // Only the first goat whose positionInBoard matches is
                                        // removed, once the move is allowed. Captured goats have
                                        // their position set to -1, so they never match again.
                                        for (byte goatSpotIndex = 0; goatSpotIndex < goats.Length; goatSpotIndex++)
                                        {
                                            if (goats[goatSpotIndex].GetComponent<GoatProperties>().positionInBoard == goatSpotLinks[fromPosition, link1])
                                            {
                                                inBetweenGoatIndex = goatSpotIndex;
                                                break;
                                            }
                                        }
                                        isValidMove = true;
                                    }
                                    // Setting link1 and link past their bounds, together with the
                                    // breaks, ends all three loops once the middle spot is found,
                                    // goat or not.
                                    link1 = 25;
                                    link = 10;
                                    break;
                                }
                            }
                        }
                        break;
                    }
                }
            }
            if (isValidMove)
            {
                Debug.Log("0000000000000");
                // possibleMoves counts every tiger step and jump on the current board and is
                // passed as the repeat limit.
                int possibleMoves = findNumberOfPossibleMoves(MODECONSTANTS.TIGER);
                Debug.Log("111111111111:" + possibleMoves);
                if (!objGt.isRepeatedMovesExceeded(fromPosition, toPosition, possibleMoves))
                {   // try it here once...
                    Debug.Log("22222222:");
                    // A capture empties the goat's spot, sets its positionInBoard to -1 so later
                    // searches by position skip it, hides it, raises huntedgoats and lowers
                    // onboardGoats.
                    if (inBetweenGoatIndex != -1)
                    {
                        spot[goats[inBetweenGoatIndex].GetComponent<GoatProperties>().positionInBoard] = MODECONSTANTS.EMPTY;
                        goats[inBetweenGoatIndex].GetComponent<GoatProperties>().positionInBoard = -1;
                        goats[inBetweenGoatIndex].SetActive(false);
                        Debug.Log("inBetweenGoatIndex====" + inBetweenGoatIndex);
                        MODECONSTANTS.huntedgoats = MODECONSTANTS.huntedgoats + 1;
                        MainMenu.instance.animScript.showTheAnimofGoatCaptured(inBetweenGoatIndex);
                        objGt.uiLabelGoatsKilled.text = "" + MODECONSTANTS.huntedgoats + "/" + MODECONSTANTS.HUN_TO_WIN;
                        onboardGoats--;
                    }
                    tigers[selectedTigerIndex].SetActive(true);
                    tigers[selectedTigerIndex].GetComponent<TigerProperties>().positionInBoard = toPosition;

                    spot[fromPosition] = MODECONSTANTS.EMPTY;
                    spot[toPosition] = MODECONSTANTS.TIGER;

                    counter = 50;
                    // As in placeTheGoat, moveTheTiger empties the spot at the tiger's
                    // already-updated positionInBoard, so EMPTY and TIGER are written again after
                    // the call.
                    moveTheTiger(selectedTigerIndex, toPosition); //try once...

                    spot[fromPosition] = MODECONSTANTS.EMPTY;
                    spot[toPosition] = MODECONSTANTS.TIGER;
                }
                else
                {
                    isValidMove = false;
                    // When the only tiger move left is refused as repeated, the tigers cannot
                    // play, and gotoGameOverBy(1) is called; the move is still reported as
                    // invalid.
                    if (possibleMoves == 1)
                    {
                        // win
                        objGt.gotoGameOverBy(1);
                    }
                    return isValidMove;
                }
            }
        }
        return isValidMove;
    }

    /// <summary>
    /// Counts tiger moves over all nooftigers tigers: one for each empty neighbour and one for each
    /// neighbouring goat with an empty spot beyond it, using column 2 when the tiger is on the
    /// apex. Example: a tiger on 0 with goats on 2 and 3, spot 8 empty, spot 9 occupied, and spots
    /// 4 and 5 empty scores 1 + 0 + 1 + 1 = 3. Any type other than TIGER gives 0.
    /// </summary>
    public int findNumberOfPossibleMoves(int type)
    {
        int possibleMoves = 0;
        if (type == MODECONSTANTS.TIGER)
        {
            for (int i = 0; i < nooftigers; i++)
            {
                int nativeSpot = tigers[i].GetComponent<TigerProperties>().positionInBoard;
                for (int j = 0; j < 4; j++)
                {
                    int temp = goatSpotLinks[nativeSpot, j];
                    if (temp != -1 && spot[temp] == MODECONSTANTS.EMPTY)
                    {
                        possibleMoves++;
                    }
                    if (temp != -1 && spot[temp] == MODECONSTANTS.GOAT)
                    {
                        int temp1 = goatSpotLinks[temp, ((nativeSpot == 0) ? 2 : j)];
                        if (temp1 != -1 && spot[temp1] == MODECONSTANTS.EMPTY)
                        {
                            possibleMoves++;
                        }
                    }
                }
            }
            return possibleMoves;
        }
        return 0;
    }

    /// <summary>
    /// Buys back one captured goat; this works only when at least one goat was hunted and it is the
    /// goats' turn. It lowers huntedgoats, shows goats left as noofgoats - huntedgoats -
    /// onboardGoats, clears selections, and returns PLAY_MODE to PLACE_THE_ALL_GOATS, where
    /// placeTheAllGoat sees POWERUP_BUY_GOATS. Example: 3 hunted and 10 on board give 2 hunted and
    /// a label of 15 - 2 - 10 = 3.
    /// </summary>
    public void powerUpToBuyBackGoats()
    {

        if (MODECONSTANTS.huntedgoats > 0)
        {
            if (MODECONSTANTS.PLAY_MODE == MODECONSTANTS.PLACE_THE_ALL_GOATS || MODECONSTANTS.PLAY_MODE == MODECONSTANTS.PLACE_THE_GOAT)
            {
                objGt.powerupsIndex = MODECONSTANTS.POWERUP_BUY_GOATS;
                MODECONSTANTS.huntedgoats--;
                objGt.uiLabelGoatsKilled.text = "" + MODECONSTANTS.huntedgoats + "/" + MODECONSTANTS.HUN_TO_WIN;
                objGt.goatsLeftWidget.gameObject.SetActive(true);
                objGt.goatsLeftLabel.text = "" + (noofgoats - MODECONSTANTS.huntedgoats - onboardGoats);
                goatSelection.SetActive(false);
                tigerSelection.SetActive(false);
                selectedGoatIndex = selectedTigerIndex = -1;
                toPosition = -1;

                MODECONSTANTS.PLAY_MODE = MODECONSTANTS.PLACE_THE_ALL_GOATS;
            }
        }
    }

    /// <summary>
    /// Animates one suggested move. For the goat side it shows findMoveforGoat's choice. For the
    /// tiger side it tries, in order, a capture from findHitPlace (only with goats on board), a
    /// step that sets up a jump (findMove2), a step next to a goat (findMove), and any free step
    /// (findTigerMove). Each later stage runs only when the shared spotIndex field shows that
    /// nothing was found.
    /// </summary>
    public void powerUpToHint()
    {
        if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
        {
            //hint for goat
            int nativeIndex = findMoveforGoat();

            if (nativeIndex != -1)
            {

                // findMoveforGoat has just set aiSelectedGoatIndex; that goat is animated, and
                // OnHintGoatTweenCompleted reads the same field.
                animateGoatHint(aiSelectedGoatIndex, nativeIndex);
            }
        }
        else
        {
            bool isTigerInNativePosition = false;
            if (onboardGoats > 0)
            {
                for (byte i = 0; i < nooftigers; i++)
                {

                    tigerPositonInBoard = tigers[i].GetComponent<TigerProperties>().positionInBoard;

                    int[] tigerHit = findHitPlace(tigerPositonInBoard);

                    // isTigerInNativePosition records whether the last tiger checked had a
                    // capture. findHitPlace returns both entries or neither, so it is true only
                    // when the loop stopped on a capture.
                    isTigerInNativePosition = (tigerHit[0] == -1) ? false : true;
                    spotIndex = tigerHit[0];

                    if (tigerHit[1] != -1)
                    {

                        selectedTigerIndex = i;
                        animateTigerHint(i, tigerHit[0], tigerHit[1]);
                        break;
                    }
                }
            }

            if (!isTigerInNativePosition)
            {
                for (int i = 0; i < nooftigers; i++)
                {

                    tigerPositonInBoard = tigers[i].GetComponent<TigerProperties>().positionInBoard;

                    spotIndex = findMove2(tigerPositonInBoard);
                    if (spotIndex != -1)
                    {

                        selectedTigerIndex = i;
                        animateTigerHint(i, spotIndex, -1);
                        break;
                    }

                }

            }
            if (spotIndex == -1)
            {
                for (int i = 0; i < nooftigers; i++)
                {

                    tigerPositonInBoard = tigers[i].GetComponent<TigerProperties>().positionInBoard;

                    spotIndex = findMove(tigerPositonInBoard);
                    if (spotIndex != -1)
                    {

                        selectedTigerIndex = i;
                        animateTigerHint(i, spotIndex, -1);
                        break;
                    }

                }

            }
            if (spotIndex == -1)
            {
                // Tigers are tried in the order 0,1,2 or 2,1,0 with even odds; 2 - i assumes three
                // tigers, the count that resetToInitialPosition sets.
                bool isRandom = (UnityEngine.Random.Range(0, 2) == 0) ? true : false;

                for (int i = 0; i < nooftigers; i++)
                {

                    tigerPositonInBoard = tigers[(((isRandom) ? i : (2 - i)))].GetComponent<TigerProperties>().positionInBoard;

                    spotIndex = findTigerMove(tigerPositonInBoard);
                    if (spotIndex != -1)
                    {

                        int tempI = ((isRandom) ? i : (2 - i));
                        selectedTigerIndex = tempI;
                        animateTigerHint(tempI, spotIndex, -1);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Slides tiger source toward destination three times as a hint. aiSelectedTigerIndex is set so
    /// the completion handler knows which tiger is moving.
    /// </summary>
    public void animateTigerHint(int source, int destination, int goat)
    {
        aiSelectedTigerIndex = source;
        objGt.animHintRepeatCount = 3;
        Vector3 fromPosition = tigers[source].transform.localPosition;


        // iTween sends OnHintTigerTweenCompleted to objGt's GameObject when each 0.7 s slide ends,
        // with the tiger's start position as its parameter.
        iTween.MoveTo(tigers[source], iTween.Hash("position", spotXYZ[destination],
                    "islocal", true, "time", 0.7f, "oncomplete", "OnHintTigerTweenCompleted",
                    "oncompletetarget", objGt.gameObject, "oncompleteparams", fromPosition));
    }

    /// <summary>
    /// Puts the tiger back at the start position passed in vals. While repeats remain and it is
    /// still the tiger's turn, it slides the tiger again after 0.3 s to where the last slide ended.
    /// Trace: animateTigerHint sets the count to 3; the completions leave 2 and 1, each starting
    /// another slide, then 0, which stops, so the tiger slides three times and ends on its own
    /// spot.
    /// </summary>
    public void OnHintTigerTweenCompleted(System.Object vals)
    {
        Vector3 currentVals = tigers[aiSelectedTigerIndex].transform.localPosition;
        tigers[aiSelectedTigerIndex].transform.localPosition = (Vector3)vals;
        objGt.animHintRepeatCount--;
        // A change of PLAY_MODE ends the hint early, after the tiger has been put back.
        if (objGt.animHintRepeatCount > 0 && MODECONSTANTS.PLAY_MODE == MODECONSTANTS.PLACE_THE_TIGER)
        {
            iTween.MoveTo(tigers[aiSelectedTigerIndex], iTween.Hash("position", currentVals,
                            "islocal", true, "delay", 0.3f, "time", 0.7f, "oncomplete", "OnHintTigerTweenCompleted",
                            "oncompletetarget", objGt.gameObject, "oncompleteparams", vals));
        }
        else
        {
            // Zero marks the hint as finished, including when it ends early.
            objGt.animHintRepeatCount = 0;
        }
    }
    /// <summary>
    /// Goat version of animateTigerHint. It does not set aiSelectedGoatIndex, so source must equal
    /// that index, as powerUpToHint ensures.
    /// </summary>
    public void animateGoatHint(int source, int destination)
    {
        objGt.animHintRepeatCount = 3;
        Vector3 fromPosition = goats[source].transform.localPosition;

        iTween.MoveTo(goats[source], iTween.Hash("position", spotXYZ[destination],
                    "islocal", true, "time", 0.7f, "oncomplete", "OnHintGoatTweenCompleted",
                    "oncompletetarget", objGt.gameObject, "oncompleteparams", fromPosition));
    }

    /// <summary>
    /// Puts the goat back and repeats the slide like the tiger handler, for goat
    /// aiSelectedGoatIndex, and continues only while PLAY_MODE is PLACE_THE_GOAT.
    /// </summary>
    public void OnHintGoatTweenCompleted(System.Object vals)
    {
        Vector3 currentVals = goats[aiSelectedGoatIndex].transform.localPosition;
        goats[aiSelectedGoatIndex].transform.localPosition = (Vector3)vals;

        objGt.animHintRepeatCount--;
        if (objGt.animHintRepeatCount > 0 && MODECONSTANTS.PLAY_MODE == MODECONSTANTS.PLACE_THE_GOAT)
        {
            iTween.MoveTo(goats[aiSelectedGoatIndex], iTween.Hash("position", currentVals,
                            "islocal", true, "delay", 0.3f, "time", 0.7f, "oncomplete", "OnHintGoatTweenCompleted",
                            "oncompletetarget", objGt.gameObject, "oncompleteparams", vals));
        }
        else
        {
            objGt.animHintRepeatCount = 0;
        }
    }

    /// <summary>
    /// Plays one step of the tiger turn. The first branch serves a local human tiger: one tap
    /// selects a tiger, the next picks a target spot. The else branch is the tiger AI, which tries
    /// in order a capture, a step that sets up a jump, a step next to a goat, and any free step,
    /// skipping moves that objGt reports as repeated too often.
    /// </summary>
    private void playTheTiger()
    {
        // Human input is used offline with two players on one device, or when the game is online
        // or the local team is TIGER, except when an isPlayWithFakePlayer opponent plays the
        // tigers (YOUR_TEAM TIGER); then the AI branch runs.
        if (MODECONSTANTS.isOfflineTwoplayergame || ((MODECONSTANTS.isTwoPlayerGame || MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER) && (!GooglePlayRTMScript.isPlayWithFakePlayer || MODECONSTANTS.YOUR_TEAM != MODECONSTANTS.TIGER)))
        {
            // Tiger taps are ignored while a tiger tween runs; moveTheTiger sets isTigerAnim.
            if (Input.GetMouseButtonUp(0) && !objGt.isTigerAnim)
            {
                if (UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[4]))
                { //"Tiger"
                    // Online, the selection is sent as tTI with tTP:-1, which matches the
                    // select-only case in receiveTheData. tigerFromPosition keeps the tapped
                    // tiger's index for the move message.
                    if (MODECONSTANTS.isTwoPlayerGame)
                    {
                        // save the data
                        string sendData1 = "PM:" + MODECONSTANTS.PLAY_MODE + ",";
                        objGt.tigerFromPosition = int.Parse(UICamera.selectedObject.tag);
                        sendData1 = sendData1 + "tTI:" + objGt.tigerFromPosition + ",";
                        sendData1 = sendData1 + "tTP:" + -1;
                        GooglePlayRTMScript.sendTheData(sendData1);
                    }


                    selectTheTiger(int.Parse(UICamera.selectedObject.tag));
                }
                else if (selectedTigerIndex > -1)
                {
                    if (UICamera.selectedObject.name.StartsWith(MODECONSTANTS.tempString[2]))
                    { //"SpotObject"

                        int tempToPosition = int.Parse(UICamera.selectedObject.tag);
                        if (MODECONSTANTS.isTwoPlayerGame)
                        {
                            // fromPosition -1 means no tiger spot is known, and placeTheTiger
                            // indexes the tables with it, so a move is tried only when it is set.
                            // Online, the move is sent only if placeTheTiger accepted it.
                            if (fromPosition != -1 && placeTheTiger(tempToPosition))
                            {
                                // save the data
                                string sendData1 = "PM:" + MODECONSTANTS.PLAY_MODE + ",";
                                sendData1 = sendData1 + "tTI:" + objGt.tigerFromPosition + ",";
                                sendData1 = sendData1 + "tTP:" + tempToPosition;
                                GooglePlayRTMScript.sendTheData(sendData1);
                                objGt.sentData = sendData1;
                                objGt.isWantAcknowledge = true;
                                objGt.acknowledgeCounter = CONTROLLER.ackDelay;
                            }
                        }
                        else
                        {
                            if (fromPosition != -1)
                            {
                                placeTheTiger(tempToPosition);
                            }
                        }

                    }
                }
                else
                {
                    // A tap elsewhere with no tiger selected clears the selection state.
                    if (selectedTigerIndex > -1)
                    {
                        tigers[selectedTigerIndex].SetActive(true);
                    }
                    tigerSelection.SetActive(false);
                    selectedTigerIndex = -1;
                    fromPosition = -1;
                    toPosition = -1;
                }
            }
        }
        else
        {
            // Shuffles {0,1,2} by swapping each slot with a random slot at the same or a later
            // position; Random.Range excludes the upper bound. Every stage below then tries the
            // tigers in this random order.
            bool pleaseCheckOtherTigers = false;
            int[] tigerIndexArray = new int[] { 0, 1, 2 };
            for (int rndSeed = 0; rndSeed < tigerIndexArray.Length - 1; rndSeed++)
            {
                int rndomNo = rndSeed + UnityEngine.Random.Range(0, tigerIndexArray.Length - rndSeed);
                int rndTemp = tigerIndexArray[rndSeed];
                tigerIndexArray[rndSeed] = tigerIndexArray[rndomNo];
                tigerIndexArray[rndomNo] = rndTemp;
            }

            // Captures come first and only when goats are on the board. The first tiger in
            // shuffled order that has a capture takes it, with no repeat check.
            if (onboardGoats > 0)
            {
                for (byte i = 0; i < nooftigers; i++)
                {
                    int j = tigerIndexArray[i];
                    tigerPositonInBoard = tigers[j].GetComponent<TigerProperties>().positionInBoard;

                    int[] tigerHit = findHitPlace(tigerPositonInBoard);

                    // pleaseCheckOtherTigers ends true only when the loop stopped on a capture,
                    // and true skips every non-capture stage below.
                    pleaseCheckOtherTigers = (tigerHit[0] == -1) ? false : true;
                    spotIndex = tigerHit[0];

                    // The goat's spot is emptied, and the first active goat standing there is
                    // hidden with positionInBoard -1. huntedgoats rises and onboardGoats falls, as
                    // in placeTheTiger.
                    if (tigerHit[1] != -1)
                    {
                        spot[tigerHit[1]] = MODECONSTANTS.EMPTY;//temporary 2 lines
                        for (byte k = 0; k < goats.Length; k++)
                        {
                            if (goats[k].activeSelf && goats[k].GetComponent<GoatProperties>().positionInBoard == tigerHit[1])
                            {
                                goats[k].GetComponent<GoatProperties>().positionInBoard = -1;
                                goats[k].SetActive(false);
                                MainMenu.instance.animScript.showTheAnimofGoatCaptured(k);
                                break;
                            }
                        }

                        MODECONSTANTS.huntedgoats = MODECONSTANTS.huntedgoats + 1;
                        objGt.uiLabelGoatsKilled.text = "" + MODECONSTANTS.huntedgoats + "/" + MODECONSTANTS.HUN_TO_WIN;
                        onboardGoats--;
                        // selectTheTiger sets fromPosition and the marker before the move.
                        // spot[spotIndex] is written after moveTheTiger because that call empties
                        // the spot at the tiger's already-updated positionInBoard.
                        selectTheTiger(j);
                        tigers[j].GetComponent<TigerProperties>().positionInBoard = spotIndex;
                        moveTheTiger(j, spotIndex); //try once...
                        spot[spotIndex] = MODECONSTANTS.TIGER;
                        break;
                    }
                }
            }

            // nativeIndex, newIndex and anotherIndex keep the last candidate refused by
            // isAIRepeatedMovesExceeded: tiger index, its spot and its target. repeatedMove is
            // true while such a fallback exists and no move has been made.
            int nativeIndex = -1, newIndex = -1, anotherIndex = -1;
            bool repeatedMove = false;
            if (!pleaseCheckOtherTigers)
            {
                for (byte i = 0; i < nooftigers; i++)
                {
                    int j = tigerIndexArray[i];

                    tigerPositonInBoard = tigers[j].GetComponent<TigerProperties>().positionInBoard;

                    // findMove2 gives a step after which the tiger could jump a goat, and -1 for a
                    // tiger on the apex.
                    spotIndex = findMove2(tigerPositonInBoard);

                    if (spotIndex != -1)
                    {
                        // A move repeated too often is only remembered; the loop goes on to the
                        // next tiger.
                        if (objGt.isAIRepeatedMovesExceeded(tigerPositonInBoard, spotIndex))
                        {
                            nativeIndex = j;
                            newIndex = tigerPositonInBoard;
                            anotherIndex = spotIndex;
                            repeatedMove = true;
                        }
                        else
                        {
                            selectTheTiger(j);
                            tigers[j].GetComponent<TigerProperties>().positionInBoard = spotIndex;
                            moveTheTiger(j, spotIndex); //try once...
                            spot[spotIndex] = MODECONSTANTS.TIGER;
                            // checkAIRepeatMoves records the move with its origin;
                            // tigerPositonInBoard still holds the origin because the loop breaks
                            // here.
                            objGt.checkAIRepeatMoves(tigerPositonInBoard, spotIndex);
                            repeatedMove = false;
                            anotherIndex = spotIndex;
                            break;
                        }
                    }
                }
                // The next stage runs only when this stage made no move, that is, when the last
                // lookup found nothing or only repeated moves were found.
                if (spotIndex == -1 || repeatedMove)
                {
                    for (byte i = 0; i < nooftigers; i++)
                    {

                        int j = tigerIndexArray[i];

                        tigerPositonInBoard = tigers[j].GetComponent<TigerProperties>().positionInBoard;

                        spotIndex = findMove(tigerPositonInBoard);
                        if (spotIndex != -1)
                        {
                            if (objGt.isAIRepeatedMovesExceeded(tigerPositonInBoard, spotIndex))
                            {
                                nativeIndex = j;
                                newIndex = tigerPositonInBoard;
                                anotherIndex = spotIndex;
                                repeatedMove = true;
                            }
                            else
                            {
                                selectTheTiger(j);
                                tigers[j].GetComponent<TigerProperties>().positionInBoard = spotIndex;
                                moveTheTiger(j, spotIndex); //try once...
                                spot[spotIndex] = MODECONSTANTS.TIGER;
                                objGt.checkAIRepeatMoves(tigerPositonInBoard, spotIndex);
                                anotherIndex = spotIndex;
                                repeatedMove = false;
                                break;
                            }
                        }
                    }
                }
                if (spotIndex == -1 || repeatedMove)
                {

                    for (byte i = 0; i < nooftigers; i++)
                    {
                        int j = tigerIndexArray[i];

                        tigerPositonInBoard = tigers[j].GetComponent<TigerProperties>().positionInBoard;

                        // findTigerMove accepts any empty neighbour, so this last stage finds a
                        // move whenever some tiger can step.
                        spotIndex = findTigerMove(tigerPositonInBoard);
                        if (spotIndex != -1)
                        {
                            int tempI = j;

                            if (objGt.isAIRepeatedMovesExceeded(tigerPositonInBoard, spotIndex))
                            {
                                nativeIndex = tempI;
                                newIndex = tigerPositonInBoard;
                                anotherIndex = spotIndex;
                                repeatedMove = true;
                            }
                            else
                            {
                                selectTheTiger(tempI);
                                tigers[tempI].GetComponent<TigerProperties>().positionInBoard = spotIndex;
                                //to avoid overlap
                                spot[spotIndex] = MODECONSTANTS.TIGER;
                                moveTheTiger(tempI, spotIndex); //try once...
                                spot[spotIndex] = MODECONSTANTS.TIGER;
                                objGt.checkAIRepeatMoves(tigerPositonInBoard, spotIndex);
                                anotherIndex = spotIndex;
                                repeatedMove = false;
                                break;
                            }
                        }
                    }
                }
                // Reached when every candidate was refused as repeated. If the whole board allows
                // only one tiger move, gotoGameOverBy(4) ends the game; otherwise the remembered
                // repeated move is played anyway.
                if (repeatedMove)
                {
                    int possibleMoves = findNumberOfPossibleMoves(MODECONSTANTS.TIGER);
                    if (possibleMoves == 1)
                    {
                        // win
                        objGt.gotoGameOverBy(4);
                    }
                    else
                    {
                        selectTheTiger(nativeIndex);
                        tigers[nativeIndex].GetComponent<TigerProperties>().positionInBoard = anotherIndex;
                        moveTheTiger(nativeIndex, anotherIndex);
                        spot[anotherIndex] = MODECONSTANTS.TIGER;//to avoid overlap
                        objGt.checkAIRepeatMoves(newIndex, anotherIndex);
                        // tigerPositonInBoard is set to the origin so the clean-up below empties
                        // the right spot.
                        tigerPositonInBoard = newIndex;
                    }
                }
            }

            // added for repeated move!...
            if (repeatedMove && anotherIndex == -1 && goatPlacingIndex == noofgoats || MODECONSTANTS.huntedgoats == MODECONSTANTS.HUN_TO_WIN)
            {
                MODECONSTANTS.GAME_MODE = MODECONSTANTS.GAMETOVER;
                counter = 15;
            }
            else
            {
                // moveTheTiger leaves the moving tiger's old spot marked TIGER, because
                // positionInBoard was updated before the call. This clears tigerPositonInBoard,
                // the origin, and then marks every tiger's current spot again, which also undoes
                // the clear when no tiger moved.
                spot[tigerPositonInBoard] = MODECONSTANTS.EMPTY;
                for (byte i = 0; i < nooftigers; i++)
                {
                    int pos = tigers[i].GetComponent<TigerProperties>().positionInBoard;
                    spot[pos] = MODECONSTANTS.TIGER;
                }
            }

        }
    }

    /// <summary>
    /// Counts tigers that have neither a step nor a jump. It starts from nooftigers and subtracts
    /// one for each tiger with an empty neighbour or a neighbouring goat with an empty spot beyond.
    /// Example: three tigers of which only one can move give 2. The label and its bounce animation
    /// change only when the count changes.
    /// </summary>
    private void findTigerCornered()
    {
        int tigerCornered = nooftigers;
        for (int i = 0; i < nooftigers; i++)
        {
            tigerPositonInBoard = tigers[i].GetComponent<TigerProperties>().positionInBoard;
            for (byte j = 0; j < 4; j++)
            {
                int nativeSpot = goatSpotLinks[tigerPositonInBoard, j];
                if (nativeSpot > -1)
                {
                    // From the apex a jump goes on in column 2, as in the capture code.
                    int nativeSpot1 = goatSpotLinks[nativeSpot, (tigerPositonInBoard == 0) ? 2 : j];
                    if ((spot[nativeSpot] == MODECONSTANTS.EMPTY) || ((nativeSpot1 > -1) && (spot[nativeSpot] == MODECONSTANTS.GOAT) && (spot[nativeSpot1] == MODECONSTANTS.EMPTY)))
                    {
                        tigerCornered--;
                        break;
                    }
                }
            }
        }
        // The count is stored as a byte in MODECONSTANTS.nooftigersCornered and shown as
        // count/nooftigers, for example 2/3.
        if (MODECONSTANTS.nooftigersCornered != tigerCornered)
        {
            MODECONSTANTS.nooftigersCornered = (byte)tigerCornered;
            objGt.tigersCorneredLabel.text = "" + MODECONSTANTS.nooftigersCornered + "/" + nooftigers;
            MainMenu.instance.animScript.playTheAnimationByScaleWithBounce(objGt.objTigersCornered, 0);
        }
    }

    /// <summary>
    /// Decides after each move whether play ends. The game is over when no tiger has a free
    /// neighbour or a capture, when huntedgoats reaches HUN_TO_WIN, or, in the goat moving phase,
    /// when findMoveforGoat finds no goat move, which also sets isGameOverByGoatBlocked. It then
    /// refreshes the cornered count and, if play goes on, restarts the turn timer at 61 on the side
    /// whose orange frame is active.
    /// </summary>
    private void checkTheGameover()
    {
        bool isAllTigersCooredn = true;
        for (int i = 0; i < nooftigers; i++)
        {
            int pos = tigers[i].GetComponent<TigerProperties>().positionInBoard;
            for (byte j = 0; j < 4; j++)
            {
                if ((goatSpotLinks[pos, j] > -1) && (spot[goatSpotLinks[pos, j]] == MODECONSTANTS.EMPTY))
                {
                    isAllTigersCooredn = false;
                    // Setting i to nooftigers together with the break ends both loops at the first
                    // tiger that can still move.
                    i = nooftigers;
                    break;
                }
                // A capture open to this tiger also means the tigers are not cornered.
                int[] tigerHitPlace = findHitPlace(pos);
                if (tigerHitPlace[0] != -1)
                {
                    isAllTigersCooredn = false;
                    i = nooftigers;
                    break;
                }
            }
        }

        // index starts at 0, so it can end the game only in PLACE_THE_GOAT. findMoveforGoat also
        // overwrites aiSelectedGoatIndex as a side effect.
        int index = 0;
        if (MODECONSTANTS.PLAY_MODE == MODECONSTANTS.PLACE_THE_GOAT)
        {
            index = findMoveforGoat();
            if (index == -1)
            {
                objGt.isGameOverByGoatBlocked = true;
            }
        }

        if (isAllTigersCooredn || (MODECONSTANTS.huntedgoats == MODECONSTANTS.HUN_TO_WIN || index == -1))
        {
            MODECONSTANTS.GAME_MODE = MODECONSTANTS.GAMETOVER;
        }

        findTigerCornered();

        if (MODECONSTANTS.GAME_MODE != MODECONSTANTS.GAMETOVER)
        {
            // counterToTurnTimer goes back to 0, undoing the -1 set when the move started.
            objGt.counterToTurnTimer = 0;

            // time factor
            objGt.timeLeft = 61;
            if (objGt.objPlayerOrangeRoundRect.gameObject.activeSelf)
            {
                objGt.myTimerLabel.gameObject.SetActive(true);
            }
            else
            {
                objGt.opponentTimerLabel.gameObject.SetActive(true);
            }
        }
    }

    //help functions fr AI Tiger players to find the hitting tiger, if any in the board
    public int[] checkHitSpot()
    {
        // Scans spots in index order and returns, for the first tiger that can capture, {landing
        // spot, goat spot, tiger spot, -1, -1}, or five -1 entries if none can. A goat on the apex
        // is never counted (the > 0 test), and for a tiger on the apex the landing comes from
        // column 2.
        int nooftigerhitspots = 0;
        int nativeSpot = -1, nativeSpot1 = -1;
        int[] tigerhitspot = { -1, -1, -1 };
        for (int i = 0; i < noofspots; i++)
        {
            int k = i;
            if (spot[i] == MODECONSTANTS.TIGER)
            {
                nativeSpot = -1;
                nativeSpot1 = -1;
                nooftigerhitspots = 0;
                for (byte l = 0; l < 4; l++)
                {
                    nativeSpot = goatSpotLinks[k, l];
                    if (nativeSpot > 0)
                    {
                        if (spot[nativeSpot] == MODECONSTANTS.GOAT)
                        {
                            nativeSpot1 = goatSpotLinks[nativeSpot, ((k == 0) ? 2 : l)];
                            if (nativeSpot1 != -1 && spot[nativeSpot1] == MODECONSTANTS.EMPTY)
                            {
                                nooftigerhitspots++;

                                return new int[] { nativeSpot1, nativeSpot, k, -1, -1 };
                            }
                        }
                    }
                }
            }
        }
        return new int[] { -1, -1, -1, -1, -1 };
    }

    /// <summary>
    /// Scores the current spot array for the tiger AI and returns {capture score, distinct free
    /// neighbours, flag}. Each distinct goat that some tiger can jump adds 1. During placement, a
    /// jump that still leaves a capture after a goat fills the landing adds 12 more, so one such
    /// goat scores 12 + 1 = 13. Entry 1 counts distinct empty neighbours of all tigers. Entry 2
    /// becomes 1 when a tiger has a single free neighbour and some goat next to it could step in,
    /// leaving isSafeBoardForGoat true.
    /// </summary>
    public int[] boardValueForTiger()
    {
        int[] val = new int[] { -1, -1, -1 };
        //						tigerhitspot, tigerlink
        int nooftigerhitspots = 0;
        int noOfGoatNonHittingSpots = 0;
        // tigerSpotArray holds up to six distinct jumpable goat spots, and tigerLinks up to 24
        // distinct free neighbours. Each adding loop stops at the first free slot or at an equal
        // entry, which is how duplicates are skipped.
        int[] tigerSpotArray = new int[] { -1, -1, -1, -1, -1, -1 };
        int[] tigerLinks = new int[] { -1, -1, -1, -1, -1, -1,
                                -1, -1, -1, -1, -1, -1,
                                -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1  };
        int nativeSpot = -1, nativeSpot1 = -1;

        for (int i = 0; i < noofspots; i++)
        {
            int k = i;
            if (spot[i] == MODECONSTANTS.TIGER)
            {
                nativeSpot = -1;
                nativeSpot1 = -1;
                int possibleSpots = 0;

                for (int l = 0; l < 4; l++)
                {
                    nativeSpot = goatSpotLinks[k, l];
                    if (nativeSpot > 0)
                    {
                        if (spot[nativeSpot] == MODECONSTANTS.GOAT)
                        {
                            nativeSpot1 = goatSpotLinks[nativeSpot, ((k == 0) ? 2 : l)];
                            if (nativeSpot1 != -1 && spot[nativeSpot1] == MODECONSTANTS.EMPTY)
                            {
                                // The landing is filled with a goat only for the checkHitSpot call
                                // and emptied right after, so spot is unchanged afterwards.
                                if (goatPlacingIndex < noofgoats)
                                {
                                    spot[nativeSpot1] = MODECONSTANTS.GOAT;
                                    int[] hitSpot = checkHitSpot();
                                    spot[nativeSpot1] = MODECONSTANTS.EMPTY;
                                    if (hitSpot[1] != -1)
                                    {
                                        nooftigerhitspots = nooftigerhitspots + 12;
                                    }
                                }
                                else
                                {
                                    bool canModifyThisPosition = true;
                                    for (int ll = 0; ll < 4; ll++)
                                    {
                                        int temp2NativeSpot = goatSpotLinks[nativeSpot1, ll];
                                        if (temp2NativeSpot != -1 && spot[temp2NativeSpot] == MODECONSTANTS.GOAT)
                                        {
                                            // Each trial write is undone right after checkHitSpot
                                            // returns.
                                            spot[nativeSpot1] = MODECONSTANTS.GOAT;
                                            spot[temp2NativeSpot] = MODECONSTANTS.EMPTY;
                                            int[] hitSpot = checkHitSpot();
                                            spot[nativeSpot1] = MODECONSTANTS.EMPTY;
                                            spot[temp2NativeSpot] = MODECONSTANTS.GOAT;
                                            if (hitSpot[1] == -1)
                                            {
                                                canModifyThisPosition = false;
                                            }
                                        }
                                    }
                                }

                                for (int rrr = 0; rrr < 6; rrr++)
                                {
                                    if (tigerSpotArray[rrr] == -1)
                                    {
                                        tigerSpotArray[rrr] = nativeSpot;
                                        nooftigerhitspots++;
                                        break;
                                    }
                                    else
                                    {
                                        if (tigerSpotArray[rrr] == nativeSpot)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else if (spot[nativeSpot] == MODECONSTANTS.EMPTY)
                        {
                            possibleSpots++;
                            for (int rrr = 0; rrr < 24; rrr++)
                            {
                                if (tigerLinks[rrr] == -1)
                                {
                                    tigerLinks[rrr] = nativeSpot;
                                    noOfGoatNonHittingSpots++;
                                    break;
                                }
                                else
                                {
                                    if (tigerLinks[rrr] == nativeSpot)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // For a tiger with exactly one free neighbour, the last entry added to tigerLinks
                // is tried. Each goat next to it is moved into it as a trial, val[2] becomes 1 if
                // any such board passes isSafeBoardForGoat, and spot is restored after each trial.
                if (possibleSpots == 1)
                {
                    int nativeSpotTemp = tigerLinks[noOfGoatNonHittingSpots - 1];
                    for (int j = 0; j < 4; j++)
                    {
                        int temp = goatSpotLinks[nativeSpotTemp, j];
                        if (temp != -1 && spot[temp] == MODECONSTANTS.GOAT)
                        {
                            spot[temp] = MODECONSTANTS.EMPTY;
                            spot[nativeSpotTemp] = MODECONSTANTS.GOAT;
                            if (isSafeBoardForGoat())
                            {
                                val[2] = 1;
                            }
                            spot[temp] = MODECONSTANTS.GOAT;
                            spot[nativeSpotTemp] = MODECONSTANTS.EMPTY;
                            if (val[2] == 1)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
        val[0] = nooftigerhitspots;
        val[1] = noOfGoatNonHittingSpots;

        return val;
    }

    /// <summary>
    /// Chooses a tiger move by looking one move ahead. A capture from checkHitSpot is returned at
    /// once, only with goats on board. Otherwise every tiger step to an empty neighbour is tried in
    /// spot, scored with boardValueForTiger and undone. Returns {target, -1, origin, capture score,
    /// free-neighbour count}. Entry 3 starts at -1, so the first step tried always leads; a higher
    /// capture score replaces it, and on equal scores a higher entry 4 replaces it unless the new
    /// flag is 1. All entries stay -1 when no tiger can step.
    /// </summary>
    public int[] tigerAIMove()
    {
        //							 			tigerSpot, tigerHit, nativeTigerSpot, hitvalue, linkvalue
        int[] compareValue = new int[] { -1, -1, -1, -1, -1 };

        if (onboardGoats > 0)
        {
            // A capture result is laid out {landing, jumped goat, tiger spot, -1, -1}, so entry 1
            // is set only for captures.
            compareValue = checkHitSpot();
            if (compareValue[0] != -1)
            {
                return compareValue;
            }
        }

        for (int i = 0; i < nooftigers; i++)
        {
            int tigerPosition = tigers[i].GetComponent<TigerProperties>().positionInBoard;

            int tempTigerPositionInBoard = -1;

            for (int k = 0; k < 4; k++)
            {
                tempTigerPositionInBoard = goatSpotLinks[tigerPosition, k];
                if (tempTigerPositionInBoard != -1 && spot[tempTigerPositionInBoard] == MODECONSTANTS.EMPTY)
                {

                    // The trial step is written into spot so boardValueForTiger sees the tiger on
                    // its new spot, and it is undone at the end of the iteration.
                    spot[tigerPosition] = MODECONSTANTS.EMPTY;
                    spot[tempTigerPositionInBoard] = MODECONSTANTS.TIGER;

                    int[] newTigerHit = boardValueForTiger();

                    if (compareValue[3] < newTigerHit[0])
                    {

                        compareValue[0] = tempTigerPositionInBoard;
                        compareValue[1] = -1;
                        compareValue[2] = tigerPosition;
                        compareValue[3] = newTigerHit[0];
                        compareValue[4] = newTigerHit[1];

                    }
                    else if (compareValue[3] == newTigerHit[0])
                    {
                        if (compareValue[4] < newTigerHit[1])
                        {
                            if (newTigerHit[2] != 1)
                            {
                                compareValue[0] = tempTigerPositionInBoard;
                                compareValue[1] = -1;
                                compareValue[2] = tigerPosition;
                                compareValue[3] = newTigerHit[0];
                                compareValue[4] = newTigerHit[1];
                            }
                        }
                    }

                    spot[tigerPosition] = MODECONSTANTS.TIGER;
                    spot[tempTigerPositionInBoard] = MODECONSTANTS.EMPTY;
                }
            }
        }
        return compareValue;
    }

    /// <summary>
    /// Returns {landing, goat spot} for the first capture open to a tiger on index, else {-1, -1}.
    /// From the apex the landing is column 2 of the goat's row; from other spots it is the same
    /// column, and a goat on the apex is never jumped. Example: a tiger on 8, a goat on 9 (column
    /// 3) and 10 empty give {10, 9}.
    /// </summary>
    private int[] findHitPlace(int index)
    {
        int temp, temp1;
        if (index == 0)
        {
            for (int i = 0; i < 4; i++)
            {

                temp = goatSpotLinks[index, i];

                if (temp != -1 && spot[temp] == MODECONSTANTS.GOAT)
                {
                    temp1 = goatSpotLinks[temp, 2];
                    if (temp1 != -1 && spot[temp1] == MODECONSTANTS.EMPTY)
                    {
                        return new int[] { temp1, temp };
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                temp = goatSpotLinks[index, i];
                if (temp != -1 && spot[temp] == MODECONSTANTS.GOAT && temp != 0)
                {
                    temp1 = goatSpotLinks[temp, i];
                    if (temp1 != -1 && spot[temp1] == MODECONSTANTS.EMPTY)
                    {
                        return new int[] { temp1, temp };
                    }
                }
            }
        }
        return new int[] { -1, -1 };
    }

    /// <summary>
    /// Finds a step, for a tiger not on the apex, to an empty non-apex neighbour from which a jump
    /// would then be open. Returns the first such neighbour, or -1; a tiger on the apex always gets
    /// -1. Example: a tiger on 12, with 6 occupied, 11 empty, a goat on 10 and 9 empty, gets 11,
    /// from where the goat on 10 can be jumped to 9.
    /// </summary>
    private int findMove2(int index)
    {
        int temp1 = -1, temp2 = -1;
        if (index > 0)
        {
            for (int i = 0; i < 4; i++)
            {

                temp1 = goatSpotLinks[index, i];

                if (temp1 > 0)
                {
                    if (spot[temp1] == MODECONSTANTS.EMPTY)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            temp2 = goatSpotLinks[temp1, j];
                            if (temp2 > 0 && spot[temp2] == MODECONSTANTS.GOAT)
                            {
                                int link = goatSpotLinks[temp2, j];
                                if (link > 0)
                                {
                                    if (spot[link] == MODECONSTANTS.EMPTY)
                                    {
                                        return temp1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the first empty neighbour of index that touches a goat through some other column (i
    /// != k), or -1. For a tiger off the apex the apex is never a target. It does not test whether
    /// that goat could then be jumped.
    /// </summary>
    private int findMove(int index)
    {
        int temp1;
        if (index == 0)
        {
            for (int i = 0; i < 4; i++)
            {

                temp1 = goatSpotLinks[index, i];

                if (temp1 != -1 && spot[temp1] == MODECONSTANTS.EMPTY)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        if (i != k && goatSpotLinks[temp1, k] > 0)
                        {
                            if (spot[goatSpotLinks[temp1, k]] == MODECONSTANTS.GOAT)
                            {
                                return temp1;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {

                temp1 = goatSpotLinks[index, i];

                if (temp1 != -1 && spot[temp1] == MODECONSTANTS.EMPTY && temp1 != 0)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (i != j && goatSpotLinks[temp1, j] > 0)
                        {
                            if (spot[goatSpotLinks[temp1, j]] == MODECONSTANTS.GOAT)
                            {
                                return temp1;
                            }
                        }
                    }

                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the first empty neighbour, scanning columns 0 to 3 or 3 to 0 with even odds, or -1
    /// when the tiger is blocked. Unlike findMove and findMove2, it can return the apex.
    /// </summary>
    private int findTigerMove(int tigerPositonInBoard)
    {
        int tempTigerPositionInBoard;
        bool randomMove = (UnityEngine.Random.Range(0, 2) == 0) ? true : false;
        for (int k = 0; k < 4; k++)
        {
            tempTigerPositionInBoard = goatSpotLinks[tigerPositonInBoard, (randomMove) ? k : 3 - k];

            if (tempTigerPositionInBoard != -1 && spot[tempTigerPositionInBoard] == MODECONSTANTS.EMPTY)
            {
                return tempTigerPositionInBoard;
            }
        }
        return -1;
    }

    #region move goat and tiger
    /// <summary>
    /// Starts the goat's 0.2 s tween to tempToPosition, empties spot at the goat's previous
    /// positionInBoard and then updates positionInBoard. Callers that already updated
    /// positionInBoard must write spot again afterwards. The turn ends in OnGoatTweenFinished, or
    /// at once when the gameplay page is inactive.
    /// </summary>
    private void moveTheGoat(int tempSelectedGoatIndex, int tempToPosition)
    {
        objGt.isGoatAnim = true;
        if (SoundController.instance != null)
        {
            SoundController.instance.PlaySound(SoundController.GOAT_MOVE);
        }
        objGt.counterToTurnTimer = -1;
        goats[tempSelectedGoatIndex].SetActive(true);

        // A goat moved by the AI offline, or by an isPlayWithFakePlayer opponent, starts after a
        // 0.3 s delay, and its path particles are invoked after the same 0.3 s; any other goat
        // moves at once.
        if (GooglePlayRTMScript.isPlayWithFakePlayer || !MODECONSTANTS.isTwoPlayerGame)
        {
            if (MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.GOAT && !MODECONSTANTS.isOfflineTwoplayergame)
            {
                iTween.MoveTo(goats[tempSelectedGoatIndex],
                        iTween.Hash("position", spotXYZ[tempToPosition],
                            "islocal", true, "time", 0.2f, "delay", 0.3f, "easetype", iTween.EaseType.easeInSine,
                            "oncomplete", "OnGoatTweenFinished", "oncompletetarget", objGt.gameObject)
                        );
                MainMenu.instance.objGoatsAndTiger.Invoke("setTheGoatPathParticles", 0.3f);
            }
            else
            {
                iTween.MoveTo(goats[tempSelectedGoatIndex],
                    iTween.Hash("position", spotXYZ[tempToPosition],
                        "islocal", true, "time", 0.2f, "delay", 0f, "easetype", iTween.EaseType.easeInSine,
                        "oncomplete", "OnGoatTweenFinished", "oncompletetarget", objGt.gameObject)
                    );
                MainMenu.instance.objGoatsAndTiger.setTheGoatPathParticles();
            }
        }
        else
        {
            iTween.MoveTo(goats[tempSelectedGoatIndex],
                    iTween.Hash("position", spotXYZ[tempToPosition],
                        "islocal", true, "time", 0.2f, "delay", 0f, "easetype", iTween.EaseType.easeInSine,
                        "oncomplete", "OnGoatTweenFinished", "oncompletetarget", objGt.gameObject)
                    );
            MainMenu.instance.objGoatsAndTiger.setTheGoatPathParticles();
        }
        spot[goats[tempSelectedGoatIndex].GetComponent<GoatProperties>().positionInBoard] = MODECONSTANTS.EMPTY;
        goats[tempSelectedGoatIndex].GetComponent<GoatProperties>().positionInBoard = tempToPosition;
        // counter 50 is only a default; OnGoatTweenFinished may overwrite it.
        counter = 50;
        if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
        {
            MODECONSTANTS.nooftakenmoves++;
        }
        // With the gameplay page hidden, OnGoatTweenFinished is called directly, so the turn ends
        // without waiting for the tween's completion message.
        if (!MainMenu.instance.obj_GamePlay.activeSelf)
        {
            OnGoatTweenFinished();
        }
    }

    /// <summary>
    /// Ends a goat move. It removes the temporary particles and, unless the game is over, records
    /// the from/to pair with checkRepeatMoves and clears selections. It sets the tiger's delay:
    /// 50-499 against an isPlayWithFakePlayer tiger, 10 online, 50-199 offline for a local goat
    /// player, otherwise the 50 left by moveTheGoat. It then hands PLAY_MODE to PLACE_THE_TIGER and
    /// calls checkTheGameover.
    /// </summary>
    public void OnGoatTweenFinished()
    {
        if (objGt.objTempParticles != null)
        {
            NGUITools.Destroy(objGt.objTempParticles);
        }
        if (MODECONSTANTS.GAME_MODE != MODECONSTANTS.GAMETOVER)
        {
            objGt.checkRepeatMoves(fromPosition, toPosition);
            goatSelection.SetActive(false);
            tigerSelection.SetActive(false);
            selectedGoatIndex = selectedTigerIndex = -1;

            if (GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER)
            {
                counter = UnityEngine.Random.Range(50, 500);
            }
            else if (MODECONSTANTS.isTwoPlayerGame)
            {
                counter = 10;
            }
            else
            {
                if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.GOAT)
                {
                    counter = UnityEngine.Random.Range(50, 200);
                }
            }


            MODECONSTANTS.PLAY_MODE = MODECONSTANTS.PLACE_THE_TIGER;

            checkTheGameover();
        }
    }

    /// <summary>
    /// Tiger version of moveTheGoat. It sets isTigerAnim, plays the move sound unless isGoatHunted
    /// is set (and clears that flag), tweens to tempToPosition, and updates spot and
    /// positionInBoard in the same order, so callers need the same rewrite of spot after the call.
    /// </summary>
    private void moveTheTiger(int tempSelectedTigerIndex, int tempToPosition)
    {
        objGt.isTigerAnim = true;
        if (!MODECONSTANTS.isGoatHunted && SoundController.instance != null)
        {
            SoundController.instance.PlaySound(SoundController.TIGER_MOVE);
        }
        MODECONSTANTS.isGoatHunted = false;
        objGt.counterToTurnTimer = -1;

        tigers[tempSelectedTigerIndex].SetActive(true);

        if (GooglePlayRTMScript.isPlayWithFakePlayer || !MODECONSTANTS.isTwoPlayerGame)
        {
            // An AI tiger starts after a 0.3 s delay, as AI goats do.
            if (MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.TIGER && !MODECONSTANTS.isOfflineTwoplayergame)
            {
                iTween.MoveTo(tigers[tempSelectedTigerIndex],
                        iTween.Hash("position", spotXYZ[tempToPosition],
                            "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeInSine, "delay", 0.3f,
                            "oncomplete", "OnTigerTweenFinished", "oncompletetarget", objGt.gameObject)
                      );
                MainMenu.instance.objGoatsAndTiger.Invoke("setTheTigerPathParticles", 0.3f);
            }
            else
            {
                iTween.MoveTo(tigers[tempSelectedTigerIndex],
                        iTween.Hash("position", spotXYZ[tempToPosition],
                            "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeInSine,
                            "oncomplete", "OnTigerTweenFinished", "oncompletetarget", objGt.gameObject)
                      );
                MainMenu.instance.objGoatsAndTiger.setTheTigerPathParticles();
            }
        }
        else
        {
            iTween.MoveTo(tigers[tempSelectedTigerIndex],
                    iTween.Hash("position", spotXYZ[tempToPosition],
                        "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeInSine,
                        "oncomplete", "OnTigerTweenFinished", "oncompletetarget", objGt.gameObject)
                  );
            MainMenu.instance.objGoatsAndTiger.setTheTigerPathParticles();
        }
        spot[tigers[tempSelectedTigerIndex].GetComponent<TigerProperties>().positionInBoard] = MODECONSTANTS.EMPTY;
        tigers[tempSelectedTigerIndex].GetComponent<TigerProperties>().positionInBoard = tempToPosition;
        counter = 50;
        if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER)
        {
            MODECONSTANTS.nooftakenmoves++;
        }

        // Same direct call as in moveTheGoat while the gameplay page is hidden.
        if (!MainMenu.instance.obj_GamePlay.activeSelf)
        {
            OnTigerTweenFinished();
        }
       
    }

    /// <summary>
    /// Ends a tiger move. It removes the first child of each tiger and the temporary particles.
    /// Unless the game is over, it records the move, clears selection and toPosition, chooses the
    /// next PLAY_MODE, sets the goat's delay, checks for game over, and removes the first child of
    /// each goat.
    /// </summary>
    public void OnTigerTweenFinished()
    {
        for(byte i=0; i < tigers.Length; i++)
        {
            if(tigers[i].transform.childCount>0)
            {
                GameObject g =  tigers[i].transform.GetChild(0).gameObject;
                NGUITools.Destroy(g);
                g = null;
            }
        }

        if (objGt.objTempParticles != null)
        {
            NGUITools.Destroy(objGt.objTempParticles);
        }

        if (MODECONSTANTS.GAME_MODE != MODECONSTANTS.GAMETOVER)
        {
            objGt.checkRepeatMoves(fromPosition, toPosition);
            goatSelection.SetActive(false);
            tigerSelection.SetActive(false);
            selectedGoatIndex = selectedTigerIndex = -1;
            toPosition = -1;

            // Example: with goatPlacingIndex 9 of 15 the next turn is a placement; at 15 it is a
            // goat move with counter 20.
            if (goatPlacingIndex < noofgoats)
            {
                MODECONSTANTS.PLAY_MODE = MODECONSTANTS.PLACE_THE_ALL_GOATS;
            }
            else
            {
                counter = 20;
                MODECONSTANTS.PLAY_MODE = MODECONSTANTS.PLACE_THE_GOAT;
            }

            // The 20 set above may be replaced: 50-499 against an isPlayWithFakePlayer goat, 20
            // online, 40-199 offline when the local player has the tigers.
            if (GooglePlayRTMScript.isPlayWithFakePlayer && MODECONSTANTS.YOUR_TEAM == MODECONSTANTS.GOAT)
            {
                counter = UnityEngine.Random.Range(50, 500);
            }
            else if (MODECONSTANTS.isTwoPlayerGame)
            {
                counter = 20;
            }
            else
            {
                if (MODECONSTANTS.MY_TEAM == MODECONSTANTS.TIGER)
                {
                    counter = UnityEngine.Random.Range(40, 200);
                }
            }


            checkTheGameover();

            for (byte i = 0; i < goats.Length; i++)
            {
                if (goats[i].transform.childCount > 0)
                {
                    GameObject g = goats[i].transform.GetChild(0).gameObject;
                    NGUITools.Destroy(g);
                    g = null;
                }
            }
        }
    }
    #endregion
    #region EventReceivers
    /// <summary>
    /// Applies an opponent message that uses the same keys as the strings sent by update and
    /// playTheTiger: PM selects the case, and the other keys carry indexes. The move cases check
    /// every index with isWithinBounds before use, then clear isWantAcknowledge and send
    /// OPPONENT_ACKNOWLEDGEMENT back. int.Parse and float.Parse throw on malformed values.
    /// </summary>
    public void receiveTheData(Dictionary<string, string> data)
    {
        int tempPlayMode = 0;
        // tempPlayMode stays 0 when PM is missing.
        if (data.ContainsKey("PM"))
        {
            tempPlayMode = int.Parse(data["PM"]);
        }
        switch (tempPlayMode)
        {
            case MODECONSTANTS.PLACE_THE_ALL_GOATS:
                Debug.Log("===PLACE_THE_ALL_GOATS====");
                if (data.ContainsKey("sPI"))
                {
                    int tempToPosition = int.Parse(data["sPI"]);

                    // An out-of-range spot is dropped, and placeTheAllGoat itself ignores an
                    // occupied one.
                    if (isWithinBounds(tempToPosition, noofspots))
                    {
                        placeTheAllGoat(tempToPosition);
                    }
                }

                // The wait flag is cleared and the acknowledgement sent even when nothing was
                // applied.
                objGt.isWantAcknowledge = false;
                GooglePlayRTMScript.sendTheData("PM:" + MODECONSTANTS.OPPONENT_ACKNOWLEDGEMENT);
                break;
            case MODECONSTANTS.PLACE_THE_TIGER:
                Debug.Log("===TIGERS_TURN====");
                int tempTigerIndex = -1, tempToPosition_1 = -1;
                if (data.ContainsKey("tTI"))
                {
                    tempTigerIndex = int.Parse(data["tTI"]);
                }
                if (data.ContainsKey("tTP"))
                {
                    tempToPosition_1 = int.Parse(data["tTP"]);
                }
                Debug.Log("tempTigerIndex:" + tempTigerIndex);
                Debug.Log("tempToPosition:" + tempToPosition_1);
                // tTI with tTP -1 is a selection, like a tap on a tiger. Anything else is a move,
                // applied only if the target, the tiger index and the fromPosition left by the
                // earlier selection are all in range.
                if (tempTigerIndex != -1 && tempToPosition_1 == -1)
                {
                    if (isWithinBounds(tempTigerIndex, nooftigers))
                    {
                        Debug.Log("=====selectTheTiger called======");
                        selectTheTiger(tempTigerIndex);
                    }
                }
                else
                {
                    if (tempToPosition_1 != -1 && isWithinBounds(tempToPosition_1, noofspots)
                        && isWithinBounds(tempTigerIndex, nooftigers) && isWithinBounds(fromPosition, noofspots))
                    {
                        // selectedTigerIndex is set directly because placeTheTiger reads and moves
                        // that tiger.
                        selectedTigerIndex=tempTigerIndex;
                        Debug.Log("=====placeTheTiger called======");
                        placeTheTiger(tempToPosition_1);
                    }
                }
                objGt.isWantAcknowledge = false;
                GooglePlayRTMScript.sendTheData("PM:" + MODECONSTANTS.OPPONENT_ACKNOWLEDGEMENT);

                break;
            case MODECONSTANTS.PLACE_THE_GOAT:
                Debug.Log("===GOATS_TURN====");
                int tempGoatIndex = -1, tempGoatPosition = -1;

                if (data.ContainsKey("tGI"))
                {
                    tempGoatIndex = int.Parse(data["tGI"]);
                }
                if (data.ContainsKey("tGP"))
                {
                    tempGoatPosition = int.Parse(data["tGP"]);
                }
                Debug.Log("tempGoatIndex:" + tempGoatIndex);
                Debug.Log("tempGoatPosition:" + tempGoatPosition);
                // A selection needs an active goat on a valid spot. A move also needs the
                // fromPosition left by that selection, and placeTheGoat then checks adjacency.
                if (tempGoatIndex != -1 && tempGoatPosition == -1)
                {
                    if (isWithinBounds(tempGoatIndex, goats.Length) && goats[tempGoatIndex].activeSelf
                        && isWithinBounds(goats[tempGoatIndex].GetComponent<GoatProperties>().positionInBoard, noofspots))
                    {
                        Debug.Log("=====selectTheGoat called======");
                        selectTheGoat(tempGoatIndex);
                    }
                }
                else if (tempGoatPosition != -1 && isWithinBounds(tempGoatPosition, noofspots)
                    && isWithinBounds(tempGoatIndex, goats.Length) && goats[tempGoatIndex].activeSelf
                    && isWithinBounds(fromPosition, noofspots))
                {
                    selectedGoatIndex= tempGoatIndex;
                    Debug.Log("=====placeTheGoat called======");
                    placeTheGoat(tempGoatPosition);
                }
                objGt.isWantAcknowledge = false;
                GooglePlayRTMScript.sendTheData("PM:" + MODECONSTANTS.OPPONENT_ACKNOWLEDGEMENT);

                break;
            // The opponent's timer value is accepted only when it is lower than the local
            // timeLeft, so this message never raises the shown time.
            case MODECONSTANTS.TIMER_MODE_COUNTER:
                if (objGt.objOppOrangeRoundRect.gameObject.activeSelf)
                {
                    if (data.ContainsKey("tM"))
                    {
                        if (float.Parse(data["tM"]) < objGt.timeLeft)
                        {
                            objGt.timeLeft = float.Parse(data["tM"]);

                            if (objGt.objPlayerOrangeRoundRect.gameObject.activeSelf)
                            {
                                objGt.myTimerLabel.text = "" + (int)objGt.timeLeft;
                            }
                            else
                            {
                                objGt.opponentTimerLabel.text = "" + (int)objGt.timeLeft;
                            }
                        }
                    }
                }
                break;
            // The opponent left: gotoGameOverBy(3) is called and counter is set to 8.
            case MODECONSTANTS.USER_LEFT:
                objGt.gotoGameOverBy(3);
                counter=8;

                break;
            // The opponent bought a goat; the noofgoat value is parsed, and
            // objGt.powerUpToBuyBackGoats applies the purchase on this side.
            case BUY_A_GOAT:
                if (data.ContainsKey("noofgoat"))
                {
                    int tNoGoat = int.Parse(data["noofgoat"]);

                    objGt.powerUpToBuyBackGoats();
                }
                break;
            case LEAP_A_TIGER:
                objGt.powerUpToLeapTheTiger();
                break;
            // Time extension from the opponent: timeLeft is replaced by tValue with no comparison,
            // unlike the timer case, before the label is updated.
            case MODECONSTANTS.POWERUP_TIMER_EXTEND:
                objGt.objOppOrangeRoundRect.gameObject.SetActive(true);
                if (data.ContainsKey("tValue"))
                {
                    objGt.timeLeft = float.Parse(data["tValue"]);

                    if (objGt.objPlayerOrangeRoundRect.gameObject.activeSelf)
                    {
                        objGt.myTimerLabel.text = "" + (int)objGt.timeLeft;
                    }
                    else
                    {
                        objGt.opponentTimerLabel.text = "" + (int)objGt.timeLeft;
                    }
                    objGt.powerUpToTimeExtension();
                }

                break;
            // Ends the game by timer with gotoGameOverBy(2), only while GAME_MODE is still
            // PLAYING, and sends the acknowledgement either way.
            case 14:
                if (MODECONSTANTS.GAME_MODE == MODECONSTANTS.PLAYING)
                {
                    objGt.isGameOverByTimer = true;
                    objGt.isGameOverByYou = false;
                    objGt.gotoGameOverBy(2);
                }
                objGt.isWantAcknowledge = false;
                GooglePlayRTMScript.sendTheData("PM:" + MODECONSTANTS.OPPONENT_ACKNOWLEDGEMENT);
                break;
            // Handles the yesCanRestart states. At 0, the request is rejected when the player's
            // coins (CONTROLLER.coinsValue parsed as long) are at most lastRaisedBetValue;
            // otherwise the popup is shown and the state becomes 2. At 1, the game restarts and
            // the state becomes 3. Any other value ignores the message.
            case MODECONSTANTS.WANT_TO_PLAY_AGAIN:
                if (objGt.yesCanRestart == 0)
                {
                    if (long.Parse(CONTROLLER.coinsValue) <= MainMenu.instance.lastRaisedBetValue)
                    {
                        int i = MODECONSTANTS.WANT_TO_PLAY_AGAIN_POPUP_REQUEST_REJECTED;
                        string sendString = "PM:" + i;
                        GooglePlayRTMScript.sendTheData(sendString);
                    }
                    else
                    {
                
                        objGt.yesCanRestart = 2;
                        objGt.objPlayAgainScript.showThePlayagainPopup();
                    }
                }
                else if (objGt.yesCanRestart == 1)
                {
                    objGt.yesCanRestart = 3;
                    objGt.restartTheGame();
                }
                break;

            // Restarts at once and sets yesCanRestart to 3.
            case MODECONSTANTS.WANT_TO_PLAY_AGAIN_POPUP_REQUEST:
                objGt.yesCanRestart = 3;
                objGt.restartTheGame();
                break;
            // On rejection, a toast is shown through objNative when it exists, then the play-again
            // option and wait label are hidden and the room is left.
            case MODECONSTANTS.WANT_TO_PLAY_AGAIN_POPUP_REQUEST_REJECTED:
                if (MainMenu.instance.objNative != null)
                {
                    // error while showing toast on emulators, so done only for devices...
                    MainMenu.instance.objNative.Call("showTheToast", "Your opponent don't want to play again.", 1);
                }
                objGt.hideThePlayAgainOption();
                objGt.uiLabelPlayAgainPleaseWait.gameObject.SetActive(false);
                GooglePlayRTMScript.leaveTheRoom();

                break;
        }
    }
    /// <summary>
    /// Half-open range check: isWithinBounds(22, 23) is true, while isWithinBounds(23, 23) and
    /// isWithinBounds(-1, 23) are false.
    /// </summary>
    private bool isWithinBounds(int index, int length)
    {
        return index >= 0 && index < length;
    }
    #endregion
    #region Goat AI Functions
    /// <summary>
    /// Chooses a spot for the AI's next placed goat. The first goat goes to a random empty spot
    /// from layer1of4. Later goats try every empty spot in shuffled order, each tested by writing a
    /// goat into spot and undoing it. The best spot by safety, doubleCheck and getMoveValueForGoat
    /// is returned, or -1 if no spot is empty.
    /// </summary>
    private int findPlaceForGoat()
    {
        //------------- declaration place holder
        int randomPosition = -1; 
        //----------added-to randomize----
        int[] layer1of4 = new int[] { 0, 1, 6, 13, 18, 19, 22 };
        // Random.Range(0, 7) yields an index from 0 to 6 into the seven-entry list, and the loop
        // repeats until an empty spot comes up. After a reset, spot 0 is the only one of these
        // that holds a tiger, so a free one exists.
        if (goatPlacingIndex == 0)
        {
            // it is the initial place of goat
            randomPosition = layer1of4[UnityEngine.Random.Range(0, 7)];

            while (spot[randomPosition] != MODECONSTANTS.EMPTY)
            {
                randomPosition = layer1of4[UnityEngine.Random.Range(0, 7)];
            }
            return randomPosition;
        }
        else
        {
            // The list holds all 23 spots. The shuffle makes their order random, so which of
            // several equally rated spots is kept depends on it.
            int[] reArrangePosition = new int[] {   2, 5, 14, 17, //inner layer
                                                3, 4, 8, 9, 10, 11, 15, 16, //middle layer
                                                7, 12, // middle to outer layer
                                                0, 1, 6, 13, 18, 19,20, 21, 22}; //outer layer 
            if (goatPlacingIndex > 0)
            {
                for (int random = 0; random < reArrangePosition.Length - 1; random++)
                {
                    int random1 = random + UnityEngine.Random.Range(0, reArrangePosition.Length - random);
                    int randomTemp = reArrangePosition[random];
                    reArrangePosition[random] = reArrangePosition[random1];
                    reArrangePosition[random1] = randomTemp;
                }

                int[] returnValue = new int[] { -1, 12 };
                bool safeSpotFound = false;
                int minimum = 15;//max 22
                for (int i = 0; i < reArrangePosition.Length; i++)
                {
                    int j = reArrangePosition[i];
                    if (spot[j] == MODECONSTANTS.EMPTY)
                    {
                        // With the trial goat in place, valueToSafeBoard is the number of free
                        // tiger neighbours (getMoveValueForGoat), tempCheck is the worst capture
                        // count one tiger step ahead (doubleCheck), and isSafeBoardForGoat is the
                        // immediate safety test.
                        spot[j] = MODECONSTANTS.GOAT;
                        int valueToSafeBoard = getMoveValueForGoat();

                        int tempCheck = doubleCheck();
                        if (isSafeBoardForGoat())
                        {
                            // Among safe boards, the first safe one, or any with no free tiger
                            // neighbour, takes the lead. A later safe board replaces it on a lower
                            // tempCheck, or else on a lower free-neighbour count.
                            if (!safeSpotFound || valueToSafeBoard == 0)
                            {
                                returnValue[0] = j;
                                returnValue[1] = valueToSafeBoard;
                                safeSpotFound = true;
                                minimum = tempCheck;
                            }
                            else
                            {
                                if (tempCheck < minimum)
                                {
                                    returnValue[0] = j;
                                    returnValue[1] = valueToSafeBoard;
                                    minimum = tempCheck;
                                    safeSpotFound = true;
                                }
                                else if (returnValue[1] > valueToSafeBoard)
                                {
                                    returnValue[0] = j;
                                    returnValue[1] = valueToSafeBoard;
                                    minimum = tempCheck;
                                    safeSpotFound = true;
                                }
                            }
                        }
                        else if (!safeSpotFound)
                        {
                            // Unsafe boards are compared the same way, but only until some safe
                            // board has been found.
                            if (tempCheck < minimum)
                            {
                                returnValue[0] = j;
                                returnValue[1] = valueToSafeBoard;
                                minimum = tempCheck;

                            }
                            else if (returnValue[1] > valueToSafeBoard)
                            {
                                returnValue[0] = j;
                                returnValue[1] = valueToSafeBoard;
                                minimum = tempCheck;
                            }
                        }
                        // If nothing qualified, the first empty spot tried is kept with score 12,
                        // so any empty spot leads to a result.
                        if (returnValue[0] == -1)
                        {
                            returnValue[0] = j;
                            returnValue[1] = 12;
                        }
                        // The trial goat is removed, leaving spot as it was.
                        spot[j] = MODECONSTANTS.EMPTY;
                    }
                }
                return randomPosition = returnValue[0];
            }
        }
        return randomPosition;
    }

    /// <summary>
    /// Picks the AI's goat move. Every goat, in shuffled spot order, is tried on every empty
    /// neighbour by moving it in spot and undoing the move. Candidates are ranked as in
    /// findPlaceForGoat, with getGoatPlaceValue of the origin as a further tie-break, and the
    /// search stops once a safe move leaves the tigers no free neighbour. Sets aiSelectedGoatIndex
    /// to the goat on the chosen origin and returns the target spot, or -1 when no goat can move.
    /// </summary>
    private int findMoveforGoat()
    {
        int[] reArrangePosition = new int[] { 2, 5, 14, 17, 3, 4, 8, 9, 10, 11, 15, 16, 7, 12, 0, 1, 6, 13, 18, 19, 20, 21, 22 };

        int valueofMoveForGoat;

        for (int random = 0; random < reArrangePosition.Length - 1; random++)
        {
            int random1 = random + UnityEngine.Random.Range(0, reArrangePosition.Length - random);
            int tempVal = reArrangePosition[random];
            reArrangePosition[random] = reArrangePosition[random1];
            reArrangePosition[random1] = tempVal;
        }

        aiSelectedGoatIndex = -1;

        valueofMoveForGoat = getMoveValueForGoat();

        int[] returnValue = new int[] { -1, -1, 12, 0 };
        bool safeSpotFound = false;
        int minimum = 12;
        bool noALLRepeated = false;

        int t;

        for (int i = 0; i < reArrangePosition.Length; i++)
        {
            t = reArrangePosition[i];

            // getGoatPlaceValue is taken for spot t, the goat's origin, on the unchanged board; on
            // equal free-neighbour counts the lower value wins.
            int newSelectGoatValue = getGoatPlaceValue(t);

            if (spot[t] == MODECONSTANTS.GOAT)
            {

                int gotaLinksTemp = -1;
                int temp2 = 0;
                for (int j = 0; j < 4; j++)
                {
                    // Once a safe move that leaves tigers no free neighbour is held, setting i to
                    // the array length ends the outer loop as well.
                    if (safeSpotFound && returnValue[2] == 0)
                    {
                        i = reArrangePosition.Length;
                        break;
                    }
                    int x = goatSpotLinks[t, j];
                    if (x != -1 && spot[x] == MODECONSTANTS.EMPTY)
                    {
                        int temp_1 = x;
                        spot[t] = MODECONSTANTS.EMPTY;
                        spot[temp_1] = MODECONSTANTS.GOAT;
                        int valueTosafeBoardForGoat;
                        valueTosafeBoardForGoat = getMoveValueForGoat();
                        int newSpotGoatValue = getGoatPlaceValue(temp_1);
                        int tempCheck = doubleCheck();

                        if (isSafeBoardForGoat())
                        {

                            // check already played move here since, safe board: move not possible at this point...
                            if (objGt.isAIRepeatedMovesExceeded(t, temp_1) && returnValue[0] != -1)
                            {
                                // Once some move is held, a safe candidate reported as repeated
                                // too often sets noALLRepeated, which stays true and blocks the
                                // later replacement rules; the first rule below can still take a
                                // move.
                                noALLRepeated = true;
                            }

                            if (!safeSpotFound || valueTosafeBoardForGoat == 0)
                            {
                                returnValue[0] = t;
                                returnValue[1] = temp_1;
                                returnValue[2] = valueTosafeBoardForGoat;
                                returnValue[3] = newSelectGoatValue;
                                safeSpotFound = true;
                                minimum = tempCheck;
                            }
                            else
                            {
                                if (tempCheck < minimum && !noALLRepeated)
                                {
                                    returnValue[0] = t;
                                    returnValue[1] = temp_1;
                                    returnValue[2] = valueTosafeBoardForGoat;
                                    returnValue[3] = newSelectGoatValue;
                                    safeSpotFound = true;
                                    minimum = tempCheck;
                                }
                                else if (returnValue[2] > valueTosafeBoardForGoat && !noALLRepeated)
                                {
                                    returnValue[0] = t;
                                    returnValue[1] = temp_1;
                                    returnValue[2] = valueTosafeBoardForGoat;
                                    returnValue[3] = newSelectGoatValue;
                                    minimum = tempCheck;
                                }
                                else if (returnValue[2] == valueTosafeBoardForGoat && returnValue[3] >= newSelectGoatValue && !noALLRepeated)
                                {
                                    returnValue[0] = t;
                                    returnValue[1] = temp_1;
                                    returnValue[2] = valueTosafeBoardForGoat;
                                    returnValue[3] = newSelectGoatValue;
                                    minimum = tempCheck;
                                }
                            }
                        }
                        else if (!safeSpotFound)
                        {
                            if (tempCheck < minimum)
                            {
                                returnValue[0] = t;
                                returnValue[1] = temp_1;
                                returnValue[2] = valueTosafeBoardForGoat;
                                returnValue[3] = newSelectGoatValue;
                                minimum = tempCheck;
                            }
                            else if (returnValue[2] > valueTosafeBoardForGoat)
                            {
                                returnValue[0] = t;
                                returnValue[1] = temp_1;
                                returnValue[2] = valueTosafeBoardForGoat;
                                returnValue[3] = newSelectGoatValue;
                                minimum = tempCheck;
                            }
                            else if (returnValue[2] == valueTosafeBoardForGoat && returnValue[3] > newSelectGoatValue)
                            {
                                returnValue[0] = t;
                                returnValue[1] = temp_1;
                                returnValue[2] = valueTosafeBoardForGoat;
                                returnValue[3] = newSelectGoatValue;
                                minimum = tempCheck;
                            }
                        }

                        // If nothing else qualified, the first move tried is kept with score 12.
                        if (returnValue[0] == -1)
                        {
                            returnValue[0] = t;
                            returnValue[1] = temp_1;
                            returnValue[2] = 12;
                        }
                        // The trial move is undone before the next direction is tried.
                        spot[t] = MODECONSTANTS.GOAT;
                        spot[temp_1] = MODECONSTANTS.EMPTY;
                    }
                }
            }
        }
        // The goat index is found by matching positionInBoard with the chosen origin; the first
        // match wins.
        for (byte i = 0; i < goats.Length; i++)
        {
            int goatPositon = goats[i].GetComponent<GoatProperties>().positionInBoard;
            if (goatPositon == returnValue[0])
            {
                aiSelectedGoatIndex = i;
                break;
            }
        }

        return returnValue[1];
    }

    /// <summary>
    /// Looks one tiger step ahead. For each tiger and each empty neighbour, it moves the tiger
    /// there in spot, counts captures with possibleHit, and undoes the move. It returns the largest
    /// count, or 0 if no tiger can step; if one step gives 1 and another gives 2, the result is 2.
    /// </summary>
    public int doubleCheck()
    {
        int maximum = 0;
        for (int i = 0; i < spot.Length; i++)
        {
            if (spot[i] == MODECONSTANTS.TIGER)
            {
                int j = i;
                for (int k = 0; k < 4; k++)
                {
                    int nativeSpot = goatSpotLinks[j, k];
                    if (nativeSpot != -1 && spot[nativeSpot] == MODECONSTANTS.EMPTY)
                    {
                        spot[j] = MODECONSTANTS.EMPTY;
                        spot[nativeSpot] = MODECONSTANTS.TIGER;
                        int temp = possibleHit();
                        spot[j] = MODECONSTANTS.TIGER;
                        spot[nativeSpot] = MODECONSTANTS.EMPTY;
                        if (temp > maximum)
                        {
                            maximum = temp;
                        }
                    }
                }
            }
        }
        return maximum;
    }

    /// <summary>
    /// Counts capture chances on the current board over all tigers and directions, using column 2
    /// beyond the apex. A single capture is weighed further. During placement, its landing is
    /// filled with a goat, and 1 is added if the board is then unsafe. In the moving phase, each
    /// other goat next to the landing is moved in as a trial, and each unsafe result adds 1. So one
    /// threat can score 2 or more, and two threats score exactly 2.
    /// </summary>
    public int possibleHit()
    {
        int count = 0;
        int nativeSpotTemporary1 = -1, nativeSpotTemporary2 = -1;
        for (int i = 0; i < spot.Length; i++)
        {
            if (spot[i] == MODECONSTANTS.TIGER)
            {
                for (int j = 0; j < 4; j++)
                {
                    int temp = goatSpotLinks[i, j];
                    if (temp != -1 && spot[temp] == MODECONSTANTS.GOAT)
                    {
                        int jIndex = (i == 0) ? 2 : j;
                        int temp1 = goatSpotLinks[temp, jIndex];
                        if (temp1 != -1 && spot[temp1] == MODECONSTANTS.EMPTY)
                        {
                            nativeSpotTemporary2 = temp1;
                            nativeSpotTemporary1 = temp;
                            count++;
                        }
                    }
                }
            }
        }

        // nativeSpotTemporary1 and nativeSpotTemporary2 hold the goat and landing of the last
        // capture found, which is the only one when count is 1.
        if (count == 1)
        {
            if (MODECONSTANTS.PLAY_MODE == MODECONSTANTS.PLACE_THE_ALL_GOATS)
            {
                spot[nativeSpotTemporary2] = MODECONSTANTS.GOAT;
                if (!isSafeBoardForGoat())
                {
                    count++;
                }
                spot[nativeSpotTemporary2] = MODECONSTANTS.EMPTY;
            }
            else
            {
                for (int j = 0; j < 4; j++)
                {
                    int temp = goatSpotLinks[nativeSpotTemporary2, j];
                    if (temp != -1 && temp != nativeSpotTemporary1 && spot[temp] == MODECONSTANTS.GOAT)
                    {
                        spot[nativeSpotTemporary2] = MODECONSTANTS.GOAT;
                        spot[temp] = MODECONSTANTS.EMPTY;

                        // here to check safe board
                        if (!isSafeBoardForGoat())
                        {
                            count++;
                        }
                        spot[nativeSpotTemporary2] = MODECONSTANTS.EMPTY;
                        spot[temp] = MODECONSTANTS.GOAT;
                    }
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Only in PLACE_THE_GOAT: counts directions in which position has a goat neighbour with an
    /// empty spot beyond it in the same column; otherwise it returns 0. Columns are used as they
    /// are, without the apex rule. Example: position 9 with a goat on 10 and spot 11 empty scores
    /// 1, through column 3.
    /// </summary>
    public int getGoatPlaceValue(int position)
    {
        int value = 0;

        if (MODECONSTANTS.PLAY_MODE == MODECONSTANTS.PLACE_THE_GOAT)
        {
            for (int j = 0; j < 4; j++)
            {
                int temp = goatSpotLinks[position, j];
                if (temp != -1 && spot[temp] == MODECONSTANTS.GOAT)
                {
                    int temp1 = goatSpotLinks[temp, j];
                    if (temp1 != -1 && spot[temp1] == MODECONSTANTS.EMPTY)
                    {
                        value++;
                    }
                }
            }
        }


        return value;
    }

    /// <summary>
    /// Counts free neighbours of all tigers once per tiger and direction, so a spot next to two
    /// tigers counts twice. Example: at the start (tigers on 0, 3 and 4, no goats) spot 0 has 2 and
    /// 5 free, spot 3 has 2 and 9, and spot 4 has 10 and 5, giving 6.
    /// </summary>
    private int getMoveValueForGoat()
    {
        int count = 0, nativeGloat = 0;
        for (int i = 0; i < spot.Length; i++)
        {

            if (spot[i] == MODECONSTANTS.TIGER)
            {
                for (int j = 0; j < 4; j++)
                {

                    nativeGloat = goatSpotLinks[i, j];
                    if (nativeGloat != -1 && spot[nativeGloat] == MODECONSTANTS.EMPTY)
                    {
                        count++;
                    }
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Returns false when a goat on one of the sixteen spots in layersOfGoats could be threatened.
    /// That is the case when a tiger is on one side and the spot on the opposite side is empty
    /// (columns k and (k + 2) % 4 are opposite), or when tigers are on both sides and either tiger
    /// has a free neighbour. Goats on the apex and on spots 1, 6, 13, 18, 19 and 22 are not tested.
    /// </summary>
    private bool isSafeBoardForGoat()
    {
        //25-7-2016 changed the AI gets to the logic -safe position when placing the All Goats
        int[] innerLayerOfGoats = new int[] { 0, 1, 6, 13, 18, 19, 20, 21, 22 };
        int[] layersOfGoats = new int[] {   7, 12, 2, 5 ,14 , 17,   //1st layer
                                3, 4, 8, 9, 10, 11, 15, 16,        // 2nd layer
                                20, 21 } ;      //3rd layer
        bool safeBoard = true;
        for (int i = 0; i < layersOfGoats.Length; i++)
        {
            int j = layersOfGoats[i];
            if (spot[j] == MODECONSTANTS.GOAT)
            {
                for (int k = 0; k < 4; k++)
                {
                    int temp = goatSpotLinks[j, k];
                    // Example: a goat on 8 ({2,7,14,9}), with 2 empty in column 0 and a tiger on
                    // 14 in column 2, is unsafe, since the tiger can jump up over 8 to 2.
                    int temp1 = goatSpotLinks[j, (k + 2) % 4];
                    if (temp != -1 && spot[temp] == MODECONSTANTS.EMPTY && temp1 != -1 && spot[temp1] == MODECONSTANTS.TIGER)
                    {
                        //updated on 28-7-2016
                        safeBoard = false;
                        return safeBoard;
                    }
                    else if (temp != -1 && spot[temp] == MODECONSTANTS.TIGER && temp1 != -1 && spot[temp1] == MODECONSTANTS.TIGER)
                    { //added on 28-7-2016
                        // With tigers on both sides, the board counts as unsafe as soon as either
                        // tiger has an empty neighbour in any column, whether or not that leads to
                        // a capture.
                        for (int btfbEnd = 0; btfbEnd < 4; btfbEnd++)
                        {
                            int temp2 = goatSpotLinks[temp, btfbEnd];
                            int temp3 = goatSpotLinks[temp1, btfbEnd];
                            if ((temp2 != -1 && spot[temp2] == MODECONSTANTS.EMPTY) || (temp3 != -1 && spot[temp3] == MODECONSTANTS.EMPTY))
                            {
                                safeBoard = false;
                                return safeBoard;
                            }
                        }
                    }
                }
            }
        }
        return safeBoard;
    }
    #endregion

}
