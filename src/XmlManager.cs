/*
 * Loads localized text, achievements and shop items from three XML text assets in Resources into
 * nested string lists, and answers lookups by language, tag, index or field name. Start defaults
 * the Settings_language preference to en and then runs all three loaders. The loaders share one
 * XmlDocument, and each one replaces its contents. Localized text is kept for both ru and en, but
 * achievements are stored only in the current language.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class XmlManager : MonoBehaviour
{	
	// all data
	private List<List<string>> l_AhievementsData = new List<List<string>>();
	/// <summary>
	/// Shop data indexed [group][item][child], with groups in the order Objects, Bonuses,
	/// Decoration, BuyGold.
	/// </summary>
	private List<List<List<string>>> l_l_l_ShopItemsData = new List<List<List<string>>>();
	private List<string> l_DataTags = new List<string> ();
	private List<string> l_DataLanguages = new List<string>{"ru", "en"};
	/// <summary>
	/// Localized text indexed [language][tag][entry], with languages in the order of
	/// l_DataLanguages.
	/// </summary>
	private List<List<List<string>>> l_Data = new List<List<List<string>>>();
	private List<string> l_AhievementsDataNodes = new List<string>();
	private List<string> l_ShopItemsNodes = new List<string> ();

	private XmlDocument xmlDoc;
	
	TextAsset ta;
	
	private void Start ()
	{
		xmlDoc = new XmlDocument();
		
		// An empty value means no language was chosen yet, so en becomes the default.
		if (PlayerPrefs.GetString ("Settings_language") == string.Empty || PlayerPrefs.GetString ("Settings_language") == null)
			PlayerPrefs.SetString ("Settings_language", "en");
		
		l_Data = LoadData();
		LoadAchievements ();
		LoadShopItems ();
	}
	
	public List<List<List<string>>> LoadData ()
	{
		ta = (TextAsset)Resources.Load("Data");
		xmlDoc.LoadXml(ta.text);
		
		List<List<List<string>>> l_language = new List<List<List<string>>>();
		
		for ( int i = 0; i < l_DataLanguages.Count; i++)
		{
			l_language.Add(new List<List<string>>());
			
			// Each child of language/<lang> is one tag, and the InnerText of each of that tag's
			// own children becomes one entry.
			for (int j = 0; j < xmlDoc.SelectNodes("language/"+l_DataLanguages[i]).Item(0).ChildNodes.Count; j++ )
			{
				l_language[i].Add(new List<string>());
			
				foreach (XmlNode node in xmlDoc.SelectNodes("language/"+l_DataLanguages[i]).Item(0).ChildNodes.Item(j))
				{
					l_language[i][j].Add(node.InnerText);
				}
			}
		}
		
		// Tag names come only from the first language, ru, so lookups assume that en lists its
		// tags in the same order.
		for (int i = 0; i < xmlDoc.SelectNodes("language/"+l_DataLanguages[0]).Item(0).ChildNodes.Count; i++ )
		{
			l_DataTags.Add(xmlDoc.SelectNodes("language/"+l_DataLanguages[0]).Item(0).ChildNodes.Item(i).Name);
		}
		return l_language;
	}
	
	public string GetDataValue(string language, string data, int number)
	{
		for (int i = 0; i < l_DataLanguages.Count; i++)
		{
			if (language == l_DataLanguages[i])
			{
				for (int j = 0; j < l_DataTags.Count; j++)
				{
					if (data == l_DataTags[j])
					{
						// Example: for language en and a tag that is the third ru child, this
						// returns l_Data[1][2][number]. A number beyond that tag's entries throws
						// ArgumentOutOfRangeException.
						return l_Data[i][j][number];
					}
				}
			}
		}
		
		// An unknown language or tag returns this text instead of throwing.
		return "error " + data + language + number;
	}
	
	public void ResetAllAcievementsToDefealt()
	{
		// Keys follow list position, not the XML id: three achievements reset A_Id=0Points,
		// A_Id=1Points and A_Id=2Points.
		for (int i = 0; i < l_AhievementsData.Count; i++)
			PlayerPrefs.SetFloat("A_Id=" + i + "Points", 0);
	}

	#region Achievements
	public string GetAcievementValue(int id, string field)
	{
		int number = 0;
	
		// Values are matched by position against l_AhievementsDataNodes, whose title and
		// description names carry the language prefix. With en active, en_Title matches index 1,
		// while ru_Title returns error.
		foreach (var item in l_AhievementsData[id])
		{
			if (l_AhievementsDataNodes[number] == field)
			{
				return item;
			}
			else
			{
				number++;
			}
		}
		return "error";
	}
	
	public string GetAcievementValue(int id1, int id2)
	{
		if (l_AhievementsData[id1][id2] != null)
		{
			return l_AhievementsData[id1][id2];
		}
		else
		{
			return "error";
		}
	}
	
	public int GetAchievementsCount()
	{
		return l_AhievementsData.Count;
	}
	
	public List<List<string>> GetListOfAchievements ()
	{
		// Reloads so the texts follow the current language, then returns the internal list itself,
		// which the next LoadAchievements clears and refills.
		LoadAchievements ();
		return l_AhievementsData;
	}
	
	public void LoadAchievements ()
	{
		ta = (TextAsset)Resources.Load("achievements");
		xmlDoc.LoadXml(ta.text);
		l_AhievementsData.Clear();

		// all achievements
		foreach (XmlNode node_achievement in xmlDoc.SelectNodes("Achievements/Achievement"))
		{
			List<string> l_achievement = new List<string>(); // one achievement

			// A language other than ru or en leaves this achievement as an empty list and keeps
			// the previous field names.
			switch (PlayerPrefs.GetString("Settings_language"))
			{
				case "ru":
					l_achievement = new List<string> 
					{ 
						node_achievement.Attributes.GetNamedItem("id").Value, // id achievement
						node_achievement.SelectSingleNode("ru_Title").InnerText, 
						node_achievement.SelectSingleNode("ru_Desription").InnerText,
						node_achievement.SelectSingleNode("Hidden").InnerText,
						node_achievement.SelectSingleNode("Gold").InnerText,
						node_achievement.SelectSingleNode("PointsPlayerNeed").InnerText												   
					};
					l_AhievementsDataNodes = new List<string> { "id", "ru_Title", "ru_Desription", "Hidden", "Gold", "PointsPlayerNeed" };
					break;
				case "en":
					l_achievement = new List<string> 
					{ 
						node_achievement.Attributes.GetNamedItem("id").Value, // id achievement
						node_achievement.SelectSingleNode("en_Title").InnerText, 
						node_achievement.SelectSingleNode("en_Desription").InnerText,
						node_achievement.SelectSingleNode("Hidden").InnerText,
						node_achievement.SelectSingleNode("Gold").InnerText,
						node_achievement.SelectSingleNode("PointsPlayerNeed").InnerText												   
					};
					l_AhievementsDataNodes = new List<string> { "id", "en_Title", "en_Desription", "Hidden", "Gold", "PointsPlayerNeed" };
					break;
			}			
			
			l_AhievementsData.Add(l_achievement);
		}
	}
	#endregion

	#region ShopItems
	public void LoadShopItems ()
	{
		ta = (TextAsset)Resources.Load("shopItems");
		xmlDoc.LoadXml(ta.text);
		l_l_l_ShopItemsData.Clear();
		
		// shopItems groups names
		List<string> l_shopItemsGroup = new List<string> { "Objects", "Bonuses", "Decoration", "BuyGold" };

		// nodes
		// The position of a name here is the child index read from XML, so Gold is expected to be
		// the sixth child.
		l_ShopItemsNodes = new List<string> { "id", "ru_Title", "en_Title", "ru_Desription", "en_Desription", "Gold" };

		for (int  i = 0; i <  l_shopItemsGroup.Count; i++)
		{
			l_l_l_ShopItemsData.Add(new List<List<string>>());
			// Each group node's children are items, and each item's children have their InnerText
			// stored in document order.
			for (int j = 0; j < xmlDoc.SelectSingleNode("ShopItems/" + l_shopItemsGroup[i]).ChildNodes.Count; j++)
			{
				l_l_l_ShopItemsData[i].Add(new List<string>());
				for (int g = 0; g < xmlDoc.SelectSingleNode("ShopItems/" + l_shopItemsGroup[i]).ChildNodes.Item(j).ChildNodes.Count; g++)
				{
					l_l_l_ShopItemsData[i][j].Add(xmlDoc.SelectSingleNode("ShopItems/" + l_shopItemsGroup[i]).ChildNodes.Item(j).ChildNodes.Item(g).InnerText);
				}
			}
		}
	}

	public string GetShopItemValue(int shopGroup, int id, string field)
	{
		int number = 0;
		
		foreach (var item in l_l_l_ShopItemsData[shopGroup][id])
		{
			// Example: GetShopItemValue(1, 0, "en_Title") returns the text of the third child of
			// the first Bonuses item. A field whose position is past the item's child count
			// returns error.
			if (l_ShopItemsNodes[number] == field)
			{
				return item;
			}
			else
			{
				number++;
			}
		}
		return "error";
	}

	public int GetShopItemsCount(int shopGroup)
	{
		// shopGroup is an index into the group order Objects, Bonuses, Decoration, BuyGold.
		return l_l_l_ShopItemsData[shopGroup].Count;
	}
	#endregion 
}
