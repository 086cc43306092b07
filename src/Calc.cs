/*
 * Simulates tournament matches and moves the tournament forward one stage per call.
 * SpielZufallAuswertung draws a score through Ergebnis and spreads the goals over random minutes
 * with PlayerGoal. It then adds random actions and cards, assigns players with GetPlayer, and
 * passes everything to Statistik.SetStat. TestBerechnung reads menu.spt to play a group matchday
 * or a knockout round, and writes knockout winners into Data.final slots. progress, progressVerl,
 * elfmeter and matchTime are shared state: SpielZufallAuswertung replaces them at its start,
 * PlayerGoal appends to them, and after the final CalcScore turns the coach counters into a score
 * saved in PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Calculates all match-related simulation logic including scores, goal scorers, substitutions, cards, and knockout results.
/// </summary>
public class Calc 
{
	//global vars
	Team team;
	Menu menu;
	Statistik stat;

	/// <summary>
	/// Match lengths drawn per match: [0] is the end of regular time and [1] the end of extra time.
	/// Event minutes are drawn below these bounds because integer Random.Range excludes its
	/// maximum.
	/// </summary>
	public int[] matchTime;
	
	/// <summary>
	/// Regular-time events, each an int[6]: minute, player id (filled in after sorting), team,
	/// action id, 1 for a goal or side 2/3 for other actions, and card flag (0 none, 1 yellow, 2
	/// red).
	/// </summary>
	public List<int[]> progress = new List<int[]>();
	/// <summary>
	/// Extra-time events in the same format. Entries are added only when a knockout match is level
	/// after regular time.
	/// </summary>
	public List<int[]> progressVerl = new List<int[]>();
	/// <summary>
	/// Shootout kicks as int[6]: round number, player id, team, a value from 40 to 51, outcome (1
	/// scored, 2 or 3 missed) and 0.
	/// </summary>
	public List<int[]> elfmeter = new List<int[]>();
	
	public Calc(Team pTeam, Menu pMenu, Statistik pStat)
	{
		team = pTeam;
		menu = pMenu;
		stat = pStat;
	}
	
	/// <summary>
	/// Simulates complete match between two teams and sends data to Statistik
	/// </summary>
	/// <param name="team1">Team1.</param>
	/// <param name="team2">Team2.</param>
	public void SpielZufallAuswertung(int team1, int team2, int final)
	{
		int[] erg;
		// 0 means no extra time, 1 extra time only, 2 extra time and shootout. Both 1 and 2
		// trigger the extra-time action block further down.
		int elfmeterNeeded = 0;
		
		// The lists are replaced, not cleared, so lists handed to stat.SetStat for the previous
		// match are not changed by this one.
		progress = new List<int[]>();
		progressVerl = new List<int[]>();
		
		elfmeter = new List<int[]>();
		
		//create match time
		matchTime = new int[2];
		// Range(91,97) yields 91 to 96, and Range(121,126) yields 121 to 125.
		matchTime[0] = UnityEngine.Random.Range(91,97);
		matchTime[1] = UnityEngine.Random.Range(121,126);
		
		//store cards of current match
		int[] cards = new int[4];
		
		//get result
		erg = Ergebnis(team1,team2,0);
		
		// form selects the row of playerActive used as the starting eleven.
		int ft1 = team.listTeam[team1].form;
		
		int ft2 = team.listTeam[team2].form;
		
		//build match exclusive player list
		team.listTeam[team1].matchPlayer = new List<int>();
		// Lines up the eleven starters for the chosen formation and resets their yellowMatch.
		for (int a=0; a<11;a++)
		{
			// matchPlayer is the per-match roster. Red cards remove entries from it, and GetPlayer
			// and the shootout pick only from it.
			team.listTeam[team1].matchPlayer.Add(team.listTeam[team1].playerActive[ft1,a]);
			
			team.listTeam[team1].playerList[team.listTeam[team1].playerActive[ft1,a]].yellowMatch = 0;
		}
		
		//build match exclusive player list
		team.listTeam[team2].matchPlayer = new List<int>();
		for (int b=0; b<11;b++)
		{
			team.listTeam[team2].matchPlayer.Add(team.listTeam[team2].playerActive[ft2,b]);
			
			team.listTeam[team2].playerList[team.listTeam[team2].playerActive[ft2,b]].yellowMatch = 0;
		}
		
		// final 0 is a group match that updates table stats and head-to-head. Any other value is a
		// knockout match: it updates only goals3/goals4 and can go to extra time and penalties.
		if (final == 0)
		{
			if (erg[0] > erg[1])
			{
				// directMatrix holds the head-to-head result from each side's view: 1 win, -1
				// loss, 0 draw.
				Data.directMatrix[team1,team2] = 1;
				Data.directMatrix[team2,team1] = -1;
				
				// PlayerGoal is called once per team with that team's goal count, so a team with 0
				// goals adds no goal entries.
				PlayerGoal(team1,team2,erg[0],0);
				// In the win branches goals1 and goals3 take the team's own goals and goals2 and
				// goals4 the goals against. s counts wins, n losses and u draws; score adds 3 per
				// win and 1 per draw.
				team.listTeam[team1].goals1+= erg[0];
				team.listTeam[team1].goals2+= erg[1];
				team.listTeam[team1].goals3+= erg[0];
				team.listTeam[team1].goals4+= erg[1];
				
				team.listTeam[team1].s++;
				team.listTeam[team1].score+= 3; 
				
				PlayerGoal(team2,team1,erg[1],0);
				team.listTeam[team2].goals1+= erg[1];
				team.listTeam[team2].goals2+= erg[0];
				team.listTeam[team2].goals3+= erg[1];
				team.listTeam[team2].goals4+= erg[0];
				
				team.listTeam[team2].n++;
				
				
			}
			else if (erg[1] > erg[0])
			{
				Data.directMatrix[team1,team2] = -1;
				Data.directMatrix[team2,team1] = 1;
				
				PlayerGoal(team2,team1,erg[1],0);
				team.listTeam[team2].goals1+= erg[1];
				team.listTeam[team2].goals2+= erg[0];
				team.listTeam[team2].goals3+= erg[1];
				team.listTeam[team2].goals4+= erg[0];
				
				team.listTeam[team2].s++;
				team.listTeam[team2].score+= 3; 
				
				PlayerGoal(team1,team2,erg[0],0);
				team.listTeam[team1].goals1+= erg[0];
				team.listTeam[team1].goals2+= erg[1];
				team.listTeam[team1].goals3+= erg[0];
				team.listTeam[team1].goals4+= erg[1];
				
				team.listTeam[team1].n++;
			}
			else
			{
				Data.directMatrix[team1,team2] = 0;
				Data.directMatrix[team2,team1] = 0;
				
				PlayerGoal(team2,team1,erg[1],0);
				team.listTeam[team2].goals1+= erg[0];
				team.listTeam[team2].goals2+= erg[1];
				team.listTeam[team2].goals3+= erg[0];
				team.listTeam[team2].goals4+= erg[1];
				
				team.listTeam[team2].u++;
				team.listTeam[team2].score+= 1; 
				
				PlayerGoal(team1,team2,erg[0],0);
				team.listTeam[team1].goals1+= erg[0];
				team.listTeam[team1].goals2+= erg[1];
				team.listTeam[team1].goals3+= erg[0];
				team.listTeam[team1].goals4+= erg[1];
				
				team.listTeam[team1].u++;
				team.listTeam[team1].score+= 1; 
			}
		}
		else
		{
			if (erg[0] > erg[1])
			{
				PlayerGoal(team1,team2,erg[0],0);
				team.listTeam[team1].goals3+= erg[0];
				team.listTeam[team1].goals4+= erg[1];
				
				PlayerGoal(team2,team1,erg[1],0);
				team.listTeam[team2].goals3+= erg[1];
				team.listTeam[team2].goals4+= erg[0];
			}
			else if (erg[1] > erg[0])
			{
				PlayerGoal(team2,team1,erg[1],0);
				team.listTeam[team2].goals3+= erg[1];
				team.listTeam[team2].goals4+= erg[0];
				
				PlayerGoal(team1,team2,erg[0],0);
				team.listTeam[team1].goals3+= erg[0];
				team.listTeam[team1].goals4+= erg[1];
			}
			else
			{
				PlayerGoal(team2,team1,erg[1],0);
				team.listTeam[team2].goals3+= erg[0];
				team.listTeam[team2].goals4+= erg[1];
				
				PlayerGoal(team1,team2,erg[0],0);
				team.listTeam[team1].goals3+= erg[0];
				team.listTeam[team1].goals4+= erg[1];
				
				//extra time
				elfmeterNeeded = 1;
				// A level knockout score goes to extra time. Its result comes from Data.ergVerl,
				// and its goals go into progressVerl through PlayerGoal mode 1.
				int[] erg2 = Ergebnis(team1,team2,1);
				if (erg2[0] > erg2[1])
				{
					PlayerGoal(team1,team2,erg2[0],1);
					team.listTeam[team1].goals3+= erg2[0];
					team.listTeam[team1].goals4+= erg2[1];
					
					PlayerGoal(team2,team1,erg2[1],1);
					team.listTeam[team2].goals3+= erg2[1];
					team.listTeam[team2].goals4+= erg2[0];
				
					// Extra-time goals are added to erg, so the score sent to SetStat and compared
					// later in TestBerechnung is the total after 120 minutes.
					erg[0]+= erg2[0];
					erg[1]+= erg2[1];
				}
				else if (erg2[1] > erg2[0])
				{
					PlayerGoal(team2,team1,erg2[1],1);
					team.listTeam[team2].goals3+= erg2[1];
					team.listTeam[team2].goals4+= erg2[0];
					
					PlayerGoal(team1,team2,erg2[0],1);
					team.listTeam[team1].goals3+= erg2[0];
					team.listTeam[team1].goals4+= erg2[1];
				
					erg[0]+= erg2[0];
					erg[1]+= erg2[1];
				}
				else
				{
					PlayerGoal(team2,team1,erg2[1],1);
					team.listTeam[team2].goals3+= erg2[1];
					team.listTeam[team2].goals4+= erg2[0];
					
					PlayerGoal(team1,team2,erg2[0],1);
					team.listTeam[team1].goals3+= erg2[0];
					team.listTeam[team1].goals4+= erg2[1];
					
					erg[0]+= erg2[0];
					erg[1]+= erg2[1];
				
					//elfmeterschießen ab hier
					elfmeterNeeded = 2;
					
					int team1Punkte = 0;
					int team2Punkte = 0;
					
					int elfe = 1;
					
					// Kickers start at matchPlayer index 1 and move one place per round. The five
					// rounds therefore use indices 1 to 5, and index 0 does not kick in them.
					int stand = 1;
					int stand2 = 1;
					
					//5 round elfmeter
					for (int a=0;a<5;a++)
					{
						int p1 = team.listTeam[team1].matchPlayer[stand];
						int p2 = team.listTeam[team2].matchPlayer[stand2];
						//chancen 75%
						int rand = UnityEngine.Random.Range(0,100);
						if (rand < 75)
						{
							team1Punkte++;
							// A scored kick stores outcome 1; a miss stores a random 2 or 3
							// instead.
							elfmeter.Add(new int[]{elfe,p1,team1,UnityEngine.Random.Range(40,52),1,0});
							// Ends the five-round series early once the remaining rounds cannot
							// close the gap; the second team still has 5-a kicks, so after round
							// a=2 with 3:0, 5-2 = 3 < 3 does not stop the shootout.
							if ((5-a) < Math.Abs(team1Punkte-team2Punkte))
								break;
						}
						else
						{
							elfmeter.Add(new int[]{elfe,p1,team1,UnityEngine.Random.Range(40,52),UnityEngine.Random.Range(2,4),0});
						}
						
						rand = UnityEngine.Random.Range(0,100);
						if (rand < 75)
						{
							team2Punkte++;
							elfmeter.Add(new int[]{elfe,p2,team2,UnityEngine.Random.Range(40,52),1,0});
							// After the second kick of round a, both teams have 4-a kicks left.
							// Example: at round a=3 with 4:2, each team has 1 kick left and 1 < 2,
							// so the series stops.
							if ((4-a) < Math.Abs(team1Punkte-team2Punkte))
								break;
						}
						else
						{
							elfmeter.Add(new int[]{elfe,p2,team2,UnityEngine.Random.Range(40,52),UnityEngine.Random.Range(2,4),0});
						}
						
						stand++;
						stand2++;
						
						//serie für elfmeter
						elfe++;
					}
					
					//sudden death
					if (team1Punkte == team2Punkte)
					{
						// Sudden death plays pairs of kicks until exactly one side scores in a
						// round, up to 100 rounds. Kickers continue from where the five rounds
						// stopped and wrap to index 0 past the end of matchPlayer.
						for (int a=0;a<100;a++)
						{
							int p1 = team.listTeam[team1].matchPlayer[stand];
							int p2 = team.listTeam[team2].matchPlayer[stand2];
							//chancen 75%
							int rand = UnityEngine.Random.Range(0,100);
							if (rand < 75)
							{
								team1Punkte++;
								elfmeter.Add(new int[]{elfe,p1,team1,UnityEngine.Random.Range(40,52),1,0});
							}
							else
							{
								elfmeter.Add(new int[]{elfe,p1,team1,UnityEngine.Random.Range(40,52),UnityEngine.Random.Range(2,4),0});
							}
							
							rand = UnityEngine.Random.Range(0,100);
							if (rand < 75)
							{
								team2Punkte++;
								elfmeter.Add(new int[]{elfe,p2,team2,UnityEngine.Random.Range(40,52),1,0});
							}
							else
							{
								elfmeter.Add(new int[]{elfe,p2,team2,UnityEngine.Random.Range(40,52),UnityEngine.Random.Range(2,4),0});
							}
							
							// This check runs before elfe and the kicker indices advance, so the
							// deciding round keeps its own number.
							if (team1Punkte != team2Punkte)
								break;
							
							//serie für elfmeter
							elfe++;
							
							stand++;
							stand2++;
							if (stand >= team.listTeam[team1].matchPlayer.Count)
								stand = 0;
							
							if (stand2 >= team.listTeam[team2].matchPlayer.Count)
								stand2 = 0;
						}
					}
					// Shootout points are added to the score. A 1:1 after extra time won 4:3 on
					// penalties is reported as 5:4, and the higher total marks the winner.
					erg[0]+= team1Punkte;
					erg[1]+= team2Punkte;
				}
			}
			
		}
		
		
		
		//generate match actions
		for (int a=0; a<UnityEngine.Random.Range(5,12);a++)
		{
			// The loop bound above is redrawn on every check, so each match gets between 5 and 11
			// actions, not evenly distributed. side is 2 or 3; side 2 adds a hold to the opposing
			// team's first match player.
			int side = UnityEngine.Random.Range(2,4);
			int z = UnityEngine.Random.Range(1,matchTime[0]);
			
			// Actions are drawn from Data.torVert. When column 4 of Data.action is 1, half the
			// time an extra entry with card flag 1 is added for the other team at the same minute.
			int act = Data.torVert[UnityEngine.Random.Range(0,Data.torVert.Length)];
			// A coin flip decides whether the action belongs to team1 or team2.
			if (UnityEngine.Random.Range(0,2) == 0)
			{
				//if act torabschluss:
				if (Data.action[act,4] == 1)
				{
					//50% if its goal or post
					if (UnityEngine.Random.Range(0,2) == 0)
						progress.Add(new int[] {z,0,team2,act,side,1});
				}
				progress.Add(new int[] {z,0,team1,act,side,0});
				
				if (side == 2)
					team.listTeam[team2].playerList[team.listTeam[team2].matchPlayer[0]].holdSum+= 1;
			}
			else
			{
				if (Data.action[act,4] == 1)
				{
					//50% if its goal or post
					if (UnityEngine.Random.Range(0,2) == 0)
						progress.Add(new int[] {z,0,team1,act,side,1});
				}
				progress.Add(new int[] {z,0,team2,act,side,0});
				
				if (side == 2)
					team.listTeam[team1].playerList[team.listTeam[team1].matchPlayer[0]].holdSum+= 1;
			}
		}
		//sort them by time
		progress.Sort(new ProgressComparer());
		
		//add players
		for (int a=0; a<progress.Count;a++)
		{
			// Sorting comes first so cards are handled in minute order. A player sent off is then
			// removed from matchPlayer before later entries pick players.
			int[] play = GetPlayer(progress[a][2],progress[a][4]);
			progress[a][1] = play[0];
			
			//check for yellow card
			if (progress[a][5] == 1)
			{
				// yellowMatch counts only this match, because it is reset when the roster is
				// built. yellowSum and yellow carry over across matches.
				team.listTeam[progress[a][2]].playerList[play[0]].yellowMatch++;
				team.listTeam[progress[a][2]].playerList[play[0]].yellowSum++;
				team.listTeam[progress[a][2]].playerList[play[0]].yellow++;
				
				// cards holds yellows for team1 and team2 in [0] and [1], and reds in [2] and [3].
				if (progress[a][2] == team1)
					cards[0]+=1;
				else
					cards[1]+=1;
				
				//check for red card and delete player from list if true
				if (team.listTeam[progress[a][2]].playerList[play[0]].yellowMatch == 2)
				{
					// A second yellow in the same match turns the entry into a red (flag 2).
					// play[1], the player's index in matchPlayer, removes them from the roster.
					progress[a][5] = 2;
					
					team.listTeam[progress[a][2]].playerList[play[0]].redSum++;
					team.listTeam[progress[a][2]].matchPlayer.RemoveAt(play[1]);
					
					if (progress[a][2] == team1)
						cards[2]+=1;
					else
						cards[3]+=1;
				}
			}
			
			// Only goal entries (column 4 == 1) with no card flag credit a player goal. The card
			// entries created alongside goals carry flag 1 or 2, so they never count.
			if (progress[a][4] == 1 && progress[a][5] == 0)
				team.listTeam[progress[a][2]].playerList[play[0]].goals++;
		}
		
		
		//prolong 2
		if (elfmeterNeeded == 1 || elfmeterNeeded == 2)
		{
			// Repeats the action generation for extra time, with minutes from 91 to
			// matchTime[1]-1, into progressVerl. yellowMatch keeps counting from regular time, so
			// one yellow in each period still makes a red.
			for (int a=0; a<UnityEngine.Random.Range(5,12);a++)
			{
				int side = UnityEngine.Random.Range(2,4);
				int z = UnityEngine.Random.Range(91,matchTime[1]);
				
				int act = Data.torVert[UnityEngine.Random.Range(0,Data.torVert.Length)];
				if (UnityEngine.Random.Range(0,2) == 0)
				{
					//if act torabschluss:
					if (Data.action[act,4] == 1)
					{
						//50% if its goal or post
						if (UnityEngine.Random.Range(0,2) == 0)
							progressVerl.Add(new int[] {z,0,team2,act,side,1});
					}
					progressVerl.Add(new int[] {z,0,team1,act,side,0});
					
					if (side == 2)
						team.listTeam[team2].playerList[team.listTeam[team2].matchPlayer[0]].holdSum+= 1;
				}
				else
				{
					if (Data.action[act,4] == 1)
					{
						//50% if its goal or post
						if (UnityEngine.Random.Range(0,2) == 0)
							progressVerl.Add(new int[]{z,0,team1,act,side,1});
					}
					progressVerl.Add(new int[]{z,0,team2,act,side,0});
					
					if (side == 2)
						team.listTeam[team1].playerList[team.listTeam[team1].matchPlayer[0]].holdSum+= 1;
				}
			}
			//sort them by time
			progressVerl.Sort(new ProgressComparer());
			
			//add players
			for (int a=0; a<progressVerl.Count;a++)
			{
				int[] play = GetPlayer(progressVerl[a][2],progressVerl[a][4]);
				progressVerl[a][1] = play[0];
				
				//check for yellow card
				if (progressVerl[a][5] == 1)
				{
					team.listTeam[progressVerl[a][2]].playerList[play[0]].yellowMatch++;
					team.listTeam[progressVerl[a][2]].playerList[play[0]].yellowSum++;
					team.listTeam[progressVerl[a][2]].playerList[play[0]].yellow++;
				
					if (progressVerl[a][2] == team1)
						cards[0]+=1;
					else
						cards[1]+=1;
					
					//check for red card and delete player from list if true
					if (team.listTeam[progressVerl[a][2]].playerList[play[0]].yellowMatch == 2)
					{
						progressVerl[a][5] = 2;
						
						team.listTeam[progressVerl[a][2]].playerList[play[0]].redSum++;
						team.listTeam[progressVerl[a][2]].matchPlayer.RemoveAt(play[1]);
						
						if (progressVerl[a][2] == team1)
							cards[2]+=1;
						else
							cards[3]+=1;
					}
				}
				
				if (progressVerl[a][4] == 1 && progressVerl[a][5] == 0)
					team.listTeam[progressVerl[a][2]].playerList[play[0]].goals++;
			}
		}
		
		//get teamcolor for stat
		int colorIndexT1 = 0;
		// By default team1 wears kit 0 and team2 the kit Data.colorMatrix picks for this pairing.
		// If the user's team plays, it wears menu.curTrikot and the opponent wears kit 0.
		int colorIndexT2 = Data.colorMatrix[team1,team2];
		if (team1 == menu.curTeam) 
		{
			colorIndexT1 = menu.curTrikot;
			colorIndexT2 = 0;
		}
		else if (team2 == menu.curTeam) 
		{
			colorIndexT2 = menu.curTrikot; 
			colorIndexT1 = 0;
		}
		
		// Kit colours are read as RGB bytes from Data.colorTrikot, with alpha fixed at 255.
		Color col1 = new Color32((byte)Data.colorTrikot[team1,colorIndexT1,0],(byte)Data.colorTrikot[team1,colorIndexT1,1],(byte)Data.colorTrikot[team1,colorIndexT1,2],255);
		Color col2 = new Color32((byte)Data.colorTrikot[team2,colorIndexT2,0],(byte)Data.colorTrikot[team2,colorIndexT2,1],(byte)Data.colorTrikot[team2,colorIndexT2,2],255);
		
		//send data to statistic
		stat.SetStat(team1,team2,erg[0],erg[1],ft1,ft2,col1,col2,progress,progressVerl,elfmeter,matchTime,cards);
	}
	
	/// <summary>
	/// Adds one goal entry for pTeam1 per goal at a random minute: regular time into progress for
	/// mode 0, extra time into progressVerl for mode 1; other modes add nothing. Each goal
	/// increments notHoldSum of pTeam2's first match player. For goal actions flagged in
	/// Data.action column 4, half the time a card entry for pTeam2 is added at the same minute.
	/// Players are assigned later, when the sorted lists are processed.
	/// </summary>
	public void PlayerGoal(int pTeam1, int pTeam2, int goals, int mode)
	{
		
		for (int a=0; a<goals; a++)
		{
			//get random pos
			int m;
			
			int pos = Data.torVert[UnityEngine.Random.Range(0,Data.torVert.Length)];
		
			if (mode == 0)
			{
				m = UnityEngine.Random.Range(1,matchTime[0]);
				if (Data.action[pos,4] == 1)
				{
					//50% if its goal or post
					if (UnityEngine.Random.Range(0,2) == 0)
						progress.Add(new int[]{m,0,pTeam2,pos,1,1});
				}
				progress.Add(new int[]{m,0,pTeam1,pos,1,0});
				
				team.listTeam[pTeam2].playerList[team.listTeam[pTeam2].matchPlayer[0]].notHoldSum+= 1;
			}
			else if (mode == 1)
			{
				m = UnityEngine.Random.Range(91,matchTime[1]);
				if (Data.action[pos,4] == 1)
				{
					//50% if its goal or post
					if (UnityEngine.Random.Range(0,2) == 0)
						progressVerl.Add(new int[]{m,0,pTeam2,pos,1,1});
				}
				progressVerl.Add(new int[]{m,0,pTeam1,pos,1,0});
				
				team.listTeam[pTeam2].playerList[team.listTeam[pTeam2].matchPlayer[0]].notHoldSum+= 1;
			}
		}
			
	}
	
	/// <summary>
	/// Picks a random player from pTeam's current matchPlayer by position: pos 1 for a draw of 0–9,
	/// pos 2 for 10–44, pos 3 for 45–99. If no one holds the drawn position, it falls back to pos
	/// 2. Returns the player id and their matchPlayer index; the index is used to remove a sent-off
	/// player. The mode argument does not affect the choice.
	/// </summary>
	public int[] GetPlayer(int pTeam, int mode)
	{
		int rang = 0;
		int pos=0;
		
		int rpos = UnityEngine.Random.Range(0,100);
		int[] back = new int[2];
		
		List<int[]> avai = new List<int[]>();
		
		if (rpos < 10)			//10% defender
			pos = 1;
		else if (rpos < 45)		//35% midfield
			pos = 2;
		else							//55% attacker
			pos = 3;
		
		
		for (int a=0; a<team.listTeam[pTeam].matchPlayer.Count;a++)
		{
			if (team.listTeam[pTeam].playerList[team.listTeam[pTeam].matchPlayer[a]].pos == pos)
			{
				avai.Add( new int[]{team.listTeam[pTeam].matchPlayer[a],a});
			}
		}
		
		if (avai.Count == 0)
		{
			pos = 2;
		
			for (int a=0; a<team.listTeam[pTeam].matchPlayer.Count;a++)
			{
				if (team.listTeam[pTeam].playerList[team.listTeam[pTeam].matchPlayer[a]].pos == pos)
				{
					avai.Add( new int[]{team.listTeam[pTeam].matchPlayer[a],a});
				}
			}	
		}
		
		rang = UnityEngine.Random.Range(0,avai.Count);
	
		back[0]=avai[rang][0];
		back[1]=avai[rang][1];   
			
		return back;
	}
	
	/// <summary>
	/// Draws a position against the thresholds in Data.tvp: below tvp[0] gives 3, below tvp[1]
	/// gives 2, otherwise 1. The returned value depends only on that draw.
	/// </summary>
	public int GetPosPlayer(int pTeam)
	{
		int pos = 0;
		
		//pos
		int rpos = UnityEngine.Random.Range(0,100);
		
		//check for positions
		if (rpos < Data.tvp[0])			//10% defender
			pos = 3;
		else if (rpos < Data.tvp[1])		//35% midfield
			pos = 2;
		else							//55% attacker
			pos = 1;
		
		int num;
		for (int a=0;a<11;a++)
		{
			num = team.listTeam[pTeam].playerActive[team.listTeam[pTeam].form,a];
			if (team.listTeam[pTeam].playerList[num].pos == pos)
			{
				
			}
		}
		
		return pos;
	}
	
	public void TestBerechnung()
	{
		// emModus 2 plays the single match in menu.curMatch as a knockout and sets spt to 1. It
		// returns before the spt++ at the end.
		if (menu.emModus == 2)
		{
			SpielZufallAuswertung(menu.curMatch[0],menu.curMatch[1],1);
			menu.spt = 1;
			
			menu.einzelIndex++;
			return;
		}
		
		//group-game
		if (menu.spt < 3)
		{
			//check for group/final-round
			for (int a = menu.spt*2;a < 36;a+=6)
			{
				// Matchday spt (0–2) plays rows spt*2 and spt*2+1 of each six-row block of
				// Data.groupData. For spt 0 that is rows 0,1,6,7,…,30,31, twelve matches.
				SpielZufallAuswertung(Data.groupData[a,0],Data.groupData[a,1],0);
				SpielZufallAuswertung(Data.groupData[a+1,0],Data.groupData[a+1,1],0);
			}
			
			//alle 2. und 3. weiterkommen
			if (menu.spt == 2)
			{
				team.GroupSortTeams();
				team.CalcPool3();
				
				// The groups of pool3[4] and pool3[5] are joined into a key; groups 1 and 4 give
				// "14". The first of the 15 rows whose poolFehl1 or poolFehl2 matches that key
				// sets the final slot for each of pool3[0] to pool3[3], via UEFATable and
				// tableDest.
				string gruppen = team.pool3[4].gruppe+""+team.pool3[5].gruppe;
				
				//integrate the 3rd teams in final round
				for (int a=0; a<15;a++)
				{
					if (Data.poolFehl1[a] == gruppen || Data.poolFehl2[a] == gruppen)
					{
						for (int b=0; b<4;b++)
						{
							int gru = team.pool3[b].gruppe;
							int id = team.pool3[b].id;
							
							for (int x=0; x<4;x++)
							{
								if (Data.UEFATable[a,x] == gru)
								{
									Data.final[Data.tableDest[x]] = id;
									break;
								}
							}
						}
						break;
					}
				}
				
				// Group winners ([g][0]) and runners-up ([g][1]) go into fixed round-of-16 slots
				// between 14 and 29. Adjacent slots form each pairing played when spt is 3.
				Data.final[14] = team.groupList[0][1].id;
				Data.final[15] = team.groupList[2][1].id;
				Data.final[16] = team.groupList[3][0].id;
				
				Data.final[18] = team.groupList[1][0].id;
				Data.final[20] = team.groupList[5][0].id;
				Data.final[21] = team.groupList[4][1].id;
				
				Data.final[22] = team.groupList[2][0].id;
				Data.final[24] = team.groupList[4][0].id;
				Data.final[25] = team.groupList[3][1].id;
				
				Data.final[26] = team.groupList[0][0].id;
				Data.final[28] = team.groupList[1][1].id;
				Data.final[29] = team.groupList[5][1].id;
			
				//track group placement of player team
				int gru1 = team.listTeam[menu.curTeam].gruppe;
				// pos is the user's placement (0–3) in their group and is counted in
				// coachData[6+pos]. coachData keeps totals over all tournaments; curCoachData
				// covers the current tournament.
				int pos = -1;
				
				for (int a=0; a<4;a++)
				{
					if (team.groupList[gru1][a].id == menu.curTeam)
					{
						pos = a;
						break;
					}
				}
				
				if (pos > -1)
				{
					Data.coachData[6+pos]+=1;
					Data.curCoachData[6+pos]+=1;
				}
				
				pos = -1;
				// Finding the user in any slot from 14 to 29 means they qualified, which is
				// counted in index 5.
				for (int a=14;a<30;a++)
				{
					if (Data.final[a] == menu.curTeam)
					{
						pos = 1;
						break;
					}
					
				}
				
				if (pos == 1 && menu.powerEcht && menu.emModus != 2)
				{
					Data.coachData[5]+=1;
					Data.curCoachData[5]+=1;
				}
			}
		}
		//16teamo finale
		else if (menu.spt == 3)
		{
			// Round of 16: the pairs run from (14,15) to (28,29).
			for (int a=14;a<30;a+=2)
			{
				SpielZufallAuswertung(Data.final[a],Data.final[a+1],1);
			}
			
			// The winner of match a goes to final[nextSlot[a]]. The winners of matches 0 and 2
			// land in slots 6 and 7 and meet in quarterfinal pair (6,7).
			int[] nextSlot = new int[] {6,8,7,12,10,9,11,13};
			
			for (int a=0; a<8;a++)
			{
				// stat.listStatInfo[3][a] is read as the a-th match played above. Its tor values
				// are the erg totals including extra time and shootout, and when tor1 is not
				// greater, team2 advances.
				if (stat.listStatInfo[3][a].tor1 > stat.listStatInfo[3][a].tor2)
				{
					Data.final[nextSlot[a]] = stat.listStatInfo[3][a].team1;
				}
				else
				{
					Data.final[nextSlot[a]] = stat.listStatInfo[3][a].team2;
				}
			}
			
			// Index 4 counts reaching the quarterfinal. The rounds below count semifinal in 3,
			// final in 2 and title in 1.
			int reached = -1;
			for (int a=6;a<14;a++)
			{
				if (Data.final[a] == menu.curTeam)
				{
					reached = 1;
					break;
				}
				
			}
			
			if (reached == 1 && menu.powerEcht && menu.emModus != 2)
			{
				Data.coachData[4]+=1;
				Data.curCoachData[4]+=1;
			}
		}
		//viertelfinale
		else if (menu.spt == 4)
		{
			// Quarterfinal pairs run from (6,7) to (12,13), and their winners fill slots 2 to 5 in
			// order.
			for (int a=6;a<14;a+=2)
			{
				SpielZufallAuswertung(Data.final[a],Data.final[a+1],1);
			}
			
			int[] nextSlot = new int[] {2,3,4,5};
			
			for (int a=0; a<4;a++)
			{
				if (stat.listStatInfo[4][a].tor1 > stat.listStatInfo[4][a].tor2)
				{
					Data.final[nextSlot[a]] = stat.listStatInfo[4][a].team1;
				}
				else
				{
					Data.final[nextSlot[a]] = stat.listStatInfo[4][a].team2;
				}
			}
			
			int reached = -1;
			for (int a=2;a<6;a++)
			{
				if (Data.final[a] == menu.curTeam)
				{
					reached = 1;
					break;
				}
				
			}
			
			if (reached == 1 && menu.powerEcht && menu.emModus != 2)
			{
				Data.coachData[3]+=1;
				Data.curCoachData[3]+=1;
			}
		}
		//halbfinale
		else if (menu.spt == 5)
		{
			// The semifinal winners fill slots 0 and 1, which meet in the final.
			SpielZufallAuswertung(Data.final[2],Data.final[3],1);
			SpielZufallAuswertung(Data.final[4],Data.final[5],1);
			
			int[] nextSlot = new int[] {0,1};
			
			for (int a=0; a<2;a++)
			{
				if (stat.listStatInfo[5][a].tor1 > stat.listStatInfo[5][a].tor2)
				{
					Data.final[nextSlot[a]] = stat.listStatInfo[5][a].team1;
				}
				else
				{
					Data.final[nextSlot[a]] = stat.listStatInfo[5][a].team2;
				}
			}
			
			int reached = -1;
			for (int a=0;a<2;a++)
			{
				if (Data.final[a] == menu.curTeam)
				{
					reached = 1;
					break;
				}
				
			}
			
			if (reached == 1 && menu.powerEcht && menu.emModus != 2)
			{
				Data.coachData[2]+=1;
				Data.curCoachData[2]+=1;
			}
			
			//team reset für level .. -.-
			team.ResetYellow();
		}
		//finale
		else if (menu.spt == 6)
		{
			SpielZufallAuswertung(Data.final[0],Data.final[1],1);
			
			//get winner
			int winner;
			// The final winner is counted in coachData[1] without the powerEcht check used for the
			// earlier rounds.
			if (stat.listStatInfo[6][0].tor1 > stat.listStatInfo[6][0].tor2)
			{
				winner = stat.listStatInfo[6][0].team1;
			}
			else
			{
				winner = stat.listStatInfo[6][0].team2;
			}
			
			if (winner == menu.curTeam)
			{
				Data.coachData[1]+=1;
				Data.curCoachData[1]+=1;
			}
			
			// CalcScore reads curCoachData, so it runs after index 1 has been updated.
			CalcScore();
			// emData counts titles per team and is saved with the values joined by '|', such as
			// 0|2|1.
			Data.emData[winner]+=1;
			
			string emData = string.Empty;
			for (int a=0; a<Data.emData.Length;a++)
			{
				if (a == 0)
					emData+=Data.emData[a];
				else
					emData+="|"+Data.emData[a];
			}
			
			PlayerPrefs.SetString("EMData",emData);
			
			menu.emMaster = winner;
		}
		
		// Every path except emModus 2 advances spt by one, so the next call plays the next stage.
		menu.spt++;
	}
	
	/// <summary>
	/// Teams other than menu.curTeam lose 1 power, with 0 as the floor. Data.goalMatrix maps the
	/// two power values to a row, and a random score string is drawn from Data.erg (mode 0) or
	/// Data.ergVerl (otherwise). The string is split at ':', so "2:1" returns {2,1}.
	/// </summary>
	private int[] Ergebnis(int team1, int team2, int mode)
	{
		//get effective power 1
		int pow = team.listTeam[team1].power;
		int pow2 = team.listTeam[team2].power;
		
		//terrier bonus
		if (team1 != menu.curTeam)
		{
			pow-=1;
		}
		
		if (team2 != menu.curTeam)
		{
			pow2-=1;
		}
		
		//minuspower 0
		if (pow < 0)
			pow = 0;
		
		if (pow2 < 0)
			pow2 = 0;
		
		//get powerID
		int powID = Data.goalMatrix[pow,pow2];
		
		string erg;
		
		//get result
		if (mode == 0)
			erg = Data.erg[powID][UnityEngine.Random.Range(0,Data.erg[powID].Length)];
		else
			erg = Data.ergVerl[powID][UnityEngine.Random.Range(0,Data.ergVerl[powID].Length)];
		
		string[] erg2 = erg.Split(':');
		
		int[] back = new int[2];
		back[0] = int.Parse(erg2[0]);
		back[1] = int.Parse(erg2[1]);
		
		return back;
	}
	
	public void CalcScore()
	{
		// Scoring happens only in real-power mode outside single-match mode. When it runs,
		// coachData[0] counts one more finished tournament.
		if (menu.powerEcht && menu.emModus != 2)
		{
			int score = 0;
			
			//count finished tournaments
			Data.coachData[0]+= 1;
			
			//behaviour params
			score+= Data.curCoachData[1]*90;
			score+= Data.curCoachData[2]*80;
			score+= Data.curCoachData[3]*70;
			score+= Data.curCoachData[4]*60;
			score+= Data.curCoachData[5]*50;
			score+= Data.curCoachData[6]*40;
			score+= Data.curCoachData[7]*30;
			score+= Data.curCoachData[8]*20;
			score+= Data.curCoachData[9]*10;
			score+= Data.curCoachData[10]*5;
			score+= Data.curCoachData[11]*2;
			score+= Data.curCoachData[12]*1;
			
			score+= Data.curCoachData[13]*5;
			score+= Data.curCoachData[14]*2;
			score+= Data.curCoachData[15]*1;
			
			score+= Data.curCoachData[16]*5;
			score+= Data.curCoachData[17]*2;
			score+= Data.curCoachData[18]*1;
			
			// The weighted counters are scaled by 495 to a range of 0–1000. Title, final,
			// semifinal, quarterfinal, qualification and first in group give 390, and 390/495*1000
			// is stored as 787.
			float percent = (float)score/495*1000;
			
			
			//save current score
			Data.curCoachData[19] = (int)percent;
			Data.battleScore = (int)percent;
			
			//score einbinden
			Data.coachData[20] = (Data.coachData[20]*(Data.coachData[0]-1)+Data.curCoachData[19])/Data.coachData[0];
			Data.punkte = Data.coachData[20];
			
			//build string and save it
			string coa = string.Empty;
			
			for (int a=0; a<Data.coachData.Length;a++)
			{
				if (a == 0)
					coa+=Data.coachData[a];
				else
					coa+="|"+Data.coachData[a];
			}
			// All coach counters are saved as one '|'-joined string, and the average is sent to
			// the HighScore component on the menu.
			PlayerPrefs.SetString("CoachData",coa);
			
			//set highscore
			menu.GetComponent<HighScore>().SetScore(Data.punkte);
		}
	}
	
	public class ProgressItem
	{
		public int time;
		public int player;
		public int type;
		public int typeID;
	}
	
	//sort game progress action by time
    public class ProgressComparer : IComparer<int[]>
    {
        /// <summary>
        /// Orders entries by minute ascending. Within the same minute a higher card flag comes
        /// first, so a card entry precedes the action created with it.
        /// </summary>
        public int Compare(int[] x, int[] y)
        {
            if (x[0] > y[0])
                return 1;
			else if (x[0] <  y[0])
				return -1;
			else
			{
				if (x[5] > y[5])
					return -1;
				else if (x[5] <  y[5])
					return 1;
				else	
					return 0;
			}
        }
    }
}
