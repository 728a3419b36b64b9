/*
 * Feeds seven scores to SetRecords and checks the five stored records.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RecordsTests
{
	[Fact]
	public void SetRecordsKeepsTheFiveBestHighestFirst()
	{
		Play.Boot("balance_main_space");
		Records r = Play.Get<Records>("Main Camera");
		// 10 and 5 fall out; the rest are sorted highest first.
		foreach (int score in new[] { 30, 10, 50, 20, 40, 60, 5 })
			r.SetRecords(score);
		Assert.Equal(new[] { 60, 50, 40, 30, 20 }, new[] { 1, 2, 3, 4, 5 }.Select(i => PlayerPrefs.GetInt("records_" + i)));
	}
}
