using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the icons that the scene gives the object named SomeData: one per achievement, the
/// question mark shown for an unearned achievement and the icon shown beside shop items.
/// </summary>
public class DataIcons : MonoBehaviour
{
	public List<Texture2D> l_achievementsIcons;
	public Texture2D icon_questionMark;
	public Texture2D icon_first;

	public List<Texture2D> GetListAchievementIcons()
	{
		return l_achievementsIcons;
	}

	public Texture2D GetIconQuestionMark()
	{
		return icon_questionMark;
	}

	public Texture2D GetAchievementsIcon(int id)
	{
		return l_achievementsIcons[id];
	}

	public Texture2D GetIconFirst()
	{
		return icon_first;
	}
}
