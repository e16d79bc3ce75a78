/*
 * One statistics row: it sets its sprite by name and its count label text.
 */
using UnityEngine;

public class StatisticsListItemScript : MonoBehaviour {
	public UISprite uiSprite;
	public UILabel Count;


	public void displayList(string name,string count)
	{
		uiSprite.spriteName=name;
		Count.text=count;
	}
}
