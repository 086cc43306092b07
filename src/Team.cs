using System;
using System.Collections.Generic;

/// <summary>
/// Holds the 24 teams with their squads, ranks the groups and the third-placed teams.
/// </summary>
public class Team
{
	public List<TeamItem> listTeam = new List<TeamItem>();
	public List<List<TeamItem>> groupList = new List<List<TeamItem>>();
	public List<TeamItem> pool3 = new List<TeamItem>();
	
	public Team()
	{
		for (int a=0; a<24; a++)
		{
			TeamItem t = new TeamItem();
			t.id = a;
			t.gruppe = a/4;
			t.power = Data.power[a];
			
			//squad
			for (int b=0; b<Data.squadPos.Length; b++)
			{
				PlayerItem p = new PlayerItem();
				p.pos = Data.squadPos[b];
				t.playerList.Add(p);
			}
			
			//formation
			t.playerActive = new int[1,11];
			for (int b=0; b<11; b++)
				t.playerActive[0,b] = Data.formation[b];
			
			listTeam.Add(t);
		}
	}
	
	/// <summary>
	/// Ranks the four teams of each group by points, head-to-head, goal difference and goals.
	/// </summary>
	public void GroupSortTeams()
	{
		groupList = new List<List<TeamItem>>();
		for (int g=0; g<6; g++)
		{
			List<TeamItem> gru = new List<TeamItem>();
			for (int a=0; a<4; a++)
				gru.Add(listTeam[g*4+a]);
			
			gru.Sort(new TableComparer());
			groupList.Add(gru);
		}
	}
	
	/// <summary>
	/// Ranks the six third-placed teams, best first.
	/// </summary>
	public void CalcPool3()
	{
		pool3 = new List<TeamItem>();
		for (int g=0; g<6; g++)
			pool3.Add(groupList[g][2]);
		
		//teams of different groups have no head-to-head entry
		pool3.Sort(new TableComparer());
	}
	
	public void ResetYellow()
	{
		for (int a=0; a<listTeam.Count; a++)
		{
			for (int b=0; b<listTeam[a].playerList.Count; b++)
				listTeam[a].playerList[b].yellow = 0;
		}
	}
	
	public class TeamItem
	{
		public int id;
		public int gruppe;
		public int power;
		public int form;
		
		public List<PlayerItem> playerList = new List<PlayerItem>();
		public int[,] playerActive;
		public List<int> matchPlayer = new List<int>();
		
		//won, drawn, lost
		public int s;
		public int u;
		public int n;
		public int score;
		
		//group goals for/against, all goals for/against
		public int goals1;
		public int goals2;
		public int goals3;
		public int goals4;
	}
	
	public class PlayerItem
	{
		public int pos;
		public int goals;
		public int yellow;
		public int yellowSum;
		public int yellowMatch;
		public int redSum;
		public int holdSum;
		public int notHoldSum;
	}
	
	//sort teams by table
	public class TableComparer : IComparer<TeamItem>
	{
		public int Compare(TeamItem x, TeamItem y)
		{
			if (x.score != y.score)
				return y.score - x.score;
			else if (Data.directMatrix[x.id,y.id] != 0)
				return -Data.directMatrix[x.id,y.id];
			else if (x.goals1-x.goals2 != y.goals1-y.goals2)
				return (y.goals1-y.goals2)-(x.goals1-x.goals2);
			else
				return y.goals1-x.goals1;
		}
	}
}
