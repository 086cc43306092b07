using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Does the engine's part: makes the GameObject, starts Menu and plays the stages.
/// </summary>
public class Program
{
	public static void Main(string[] args)
	{
		GameObject go = new GameObject();
		Menu menu = go.AddComponent<Menu>();
		go.AddComponent<HighScore>();
		
		if (args.Length == 1)
			menu.curTeam = int.Parse(args[0]);
		else if (args.Length == 2)
		{
			menu.emModus = 2;
			menu.curMatch = new int[] {int.Parse(args[0]), int.Parse(args[1])};
		}
		
		menu.Start();
		
		while (menu.spt < 7)
		{
			int stage = menu.spt;
			menu.calc.TestBerechnung();
			
			Console.WriteLine("stage " + stage);
			for (int a=0; a<menu.stat.listStatInfo[stage].Count; a++)
				PrintGame(menu.stat.listStatInfo[stage][a]);
			
			if (menu.emModus == 2)
				return;
		}
		
		Console.WriteLine("champion: team " + menu.emMaster);
		Console.WriteLine("EMData: " + PlayerPrefs.GetString("EMData"));
		Console.WriteLine("CoachData: " + PlayerPrefs.GetString("CoachData"));
		Console.WriteLine("HighScore: " + PlayerPrefs.GetInt("HighScore"));
	}
	
	static void PrintGame(Statistik.StatInfo info)
	{
		string line = "  team " + info.team1 + " - team " + info.team2 + "  " + info.tor1 + ":" + info.tor2;
		if (info.elfmeter.Count > 0)
			line+= " (penalties)";
		else if (info.progressVerl.Count > 0)
			line+= " (extra time)";
		Console.WriteLine(line);
		
		List<int[]> rows = new List<int[]>(info.progress);
		rows.AddRange(info.progressVerl);
		for (int a=0; a<rows.Count; a++)
		{
			//a goal: scoring row without a card
			if (rows[a][4] == 1 && rows[a][5] == 0)
				Console.WriteLine("    " + rows[a][0] + "' goal team " + rows[a][2] + " player " + rows[a][1]);
		}
	}
}
