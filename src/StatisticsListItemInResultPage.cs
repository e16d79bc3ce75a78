using UnityEngine;

/// <summary>
/// One achieved statistic on the result page: its icon sprite and the coins it earned.
/// </summary>
public class StatisticsListItemInResultPage : MonoBehaviour {
	public new UISprite name;
	public UILabel value;
}
