using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the games of each stage 0..6 in the order they were played.
/// </summary>
public class Statistik
{
	Menu menu;
	
	public List<List<StatInfo>> listStatInfo = new List<List<StatInfo>>();
	
	public Statistik(Menu pMenu)
	{
		menu = pMenu;
		for (int a=0; a<7; a++)
			listStatInfo.Add(new List<StatInfo>());
	}
	
	public void SetStat(int team1, int team2, int tor1, int tor2, int ft1, int ft2, Color col1, Color col2, List<int[]> progress, List<int[]> progressVerl, List<int[]> elfmeter, int[] matchTime, int[] cards)
	{
		StatInfo info = new StatInfo();
		info.team1 = team1;
		info.team2 = team2;
		info.tor1 = tor1;
		info.tor2 = tor2;
		info.ft1 = ft1;
		info.ft2 = ft2;
		info.col1 = col1;
		info.col2 = col2;
		info.progress = progress;
		info.progressVerl = progressVerl;
		info.elfmeter = elfmeter;
		info.matchTime = matchTime;
		info.cards = cards;
		
		listStatInfo[menu.spt].Add(info);
	}
	
	public class StatInfo
	{
		public int team1;
		public int team2;
		public int tor1;
		public int tor2;
		public int ft1;
		public int ft2;
		public Color col1;
		public Color col2;
		public List<int[]> progress;
		public List<int[]> progressVerl;
		public List<int[]> elfmeter;
		public int[] matchTime;
		public int[] cards;
	}
}
