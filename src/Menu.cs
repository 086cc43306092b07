using UnityEngine;

/// <summary>
/// The class the engine starts: the user's choices, the stage and the objects of the tournament.
/// </summary>
public class Menu : MonoBehaviour
{
	public int curTeam;
	public int curTrikot;
	
	//0-2 group matchdays, 3 round of 16, 4 quarter, 5 semi, 6 final
	public int spt;
	
	//2 single match
	public int emModus;
	public int[] curMatch = new int[2];
	public int einzelIndex;
	
	//real powers, coach figures count
	public bool powerEcht = true;
	public int emMaster;
	
	public Team team;
	public Statistik stat;
	public Calc calc;
	
	public void Start()
	{
		Data.curCoachData = new int[20];
		team = new Team();
		stat = new Statistik(this);
		calc = new Calc(team, this, stat);
	}
}
