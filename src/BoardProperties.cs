/*
 * Holds board state. Byte codes 0 to 14 and two highlight colors are shared, static arrays of
 * tiger, goat and spot objects are visible across the program, and each instance has fields for
 * spot link tables and move positions.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoardProperties 
{
    /// <summary>
    /// Each code has a distinct value, from 0 to 14.
    /// </summary>
    public const byte TOUCH_TO_START    = 0;
    public const byte TOUCH_TO_CONTINUE =1;
    public const byte PLACE_THE_ALL_GOATS= 2;
    public const byte GOATS_TURN   =3;
    public const byte TIGERS_TURN      =4;
    public const byte BUY_A_GOAT        =5;
    public const byte LEAP_A_TIGER      =6;
    public const byte EXTEND_TIME       =7;
    public const byte RESTART           =8;
    public const byte RESTART_YES       =9;
    public const byte RESTART_NO        =10;
    public const byte TIMER_VALUE       =11;
    public const byte REPEATED_MOVES    =12;
    public const byte ACKNOWLEDGEMENT    =13;
    public const byte TIME_UP           =14;  

    public static Color32 colorRed = new Color32 (250, 119, 119,255);
    public static Color32 colorWhite = new Color32 (255, 255, 255,255);
    public static int noofgoats=0;
    public int nooftigers=0;
    public int noofspots = 0;
    public static GameObject goatSelection;
    public static GameObject tigerSelection;
    public int counter=0;
    public int counterToTurnBlink=0;
    public static int goatPlacingIndex=0;
    public int fromPosition;
    public int toPosition;
    public int aiSelectedTigerIndex = 0;
    public static int  selectedGoatIndex;
    public static int selectedTigerIndex;
    public int tigerPositonInBoard=0;
    public int spotIndex=0;
    /// <summary>
    /// These arrays are static and stay null until assigned elsewhere. AnimationScript indexes
    /// goats directly and only skips a null entry, so the goats array itself must be set before a
    /// capture animation.
    /// </summary>
    public static GameObject[] tigers=null;
    public static GameObject[] goats=null;
    public static GameObject[] spotObjects=null;     
    /// <summary>
    /// Five counters, each a byte holding 0 to 255.
    /// </summary>
    public static byte[] noofpowerup = new byte[5];
    public static byte onboardGoats = 0;
    public List<Vector3> spotXYZ = new List<Vector3> ();
    /// <summary>
    /// These link tables and the spot array stay null until something assigns them.
    /// </summary>
    public int[,] goatSpotLinks;
    public int[,] tigerSpotLinks;
    public int[]  spot;
    public int[,] tigerLeapLinks;   
    public static bool isBuyGoatPressed = false;
    public static bool isLeapTigerPressed = false;
    public static bool isUndoMovePressed = false;
    public static bool isTimeExtnPressed = false;
    public static bool isHintPressed = false;
}
