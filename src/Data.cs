/// <summary>
/// Static tables of the tournament and the match simulation; team ids 0..23, group g holds teams 4g..4g+3.
/// </summary>
public static class Data
{
	//team strength 1..4
	public static int[] power = new int[] {4,2,2,1, 4,3,2,1, 3,3,2,1, 4,3,1,1, 3,2,2,1, 4,3,2,2};
	
	//group games, rows 6g..6g+5 of group g, matchday d is rows 6g+2d and 6g+2d+1
	public static int[,] groupData = new int[,]
	{
		{0,1},{2,3},{0,2},{1,3},{3,0},{1,2},	//group A
		{4,5},{6,7},{4,6},{5,7},{7,4},{5,6},	//group B
		{8,9},{10,11},{8,10},{9,11},{11,8},{9,10},	//group C
		{12,13},{14,15},{12,14},{13,15},{15,12},{13,14},	//group D
		{16,17},{18,19},{16,18},{17,19},{19,16},{17,18},	//group E
		{20,21},{22,23},{20,22},{21,23},{23,20},{21,22}	//group F
	};
	
	//head-to-head of the group games: 1 won, -1 lost, 0 draw
	public static int[,] directMatrix = new int[24,24];
	
	//bracket: 0-1 final, 2-5 semi, 6-13 quarter, 14-29 round of 16
	public static int[] final = new int[30];
	
	//the two groups whose thirds go out, lower first and reversed
	public static string[] poolFehl1 = new string[] {"45","35","34","25","24","23","15","14","13","12","05","04","03","02","01"};
	public static string[] poolFehl2 = new string[] {"54","53","43","52","42","32","51","41","31","21","50","40","30","20","10"};
	
	//group of the third that meets the winner of A, B, C, D
	public static int[,] UEFATable = new int[,]
	{
		{2,3,0,1},	//ABCD
		{2,0,1,4},	//ABCE
		{2,0,1,5},	//ABCF
		{3,0,1,4},	//ABDE
		{3,0,1,5},	//ABDF
		{4,0,1,5},	//ABEF
		{2,3,0,4},	//ACDE
		{2,3,0,5},	//ACDF
		{2,0,5,4},	//ACEF
		{3,0,5,4},	//ADEF
		{2,3,1,4},	//BCDE
		{2,3,1,5},	//BCDF
		{4,2,1,5},	//BCEF
		{4,3,1,5},	//BDEF
		{2,3,5,4}	//CDEF
	};
	
	//slots beside the winners of A, B, C, D
	public static int[] tableDest = new int[] {27,19,23,17};
	
	//titles of each team
	public static int[] emData = new int[24];
	
	//coach figures, career and current tournament
	public static int[] coachData = new int[21];
	public static int[] curCoachData = new int[20];
	public static int battleScore;
	public static int punkte;
	
	//result row by power: 0 much weaker .. 4 much stronger
	public static int[,] goalMatrix = new int[,]
	{
		{2,1,0,0,0},
		{3,2,1,0,0},
		{4,3,2,1,0},
		{4,4,3,2,1},
		{4,4,4,3,2}
	};
	
	//results after 90 minutes
	public static string[][] erg = new string[][]
	{
		new string[] {"0:2","0:3","1:2","0:1","1:1","0:0","1:3","2:1"},
		new string[] {"0:1","1:2","1:1","0:0","2:1","0:2","1:0"},
		new string[] {"1:0","0:1","1:1","2:1","1:2","0:0","2:2"},
		new string[] {"1:0","2:1","1:1","0:0","1:2","2:0","0:1"},
		new string[] {"2:0","3:0","2:1","1:0","1:1","0:0","3:1","1:2"}
	};
	
	//results of extra time
	public static string[][] ergVerl = new string[][]
	{
		new string[] {"0:0","0:0","0:0","0:1","0:1","1:0"},
		new string[] {"0:0","0:0","0:0","0:1","1:0"},
		new string[] {"0:0","0:0","0:0","1:0","0:1"},
		new string[] {"0:0","0:0","0:0","1:0","0:1"},
		new string[] {"0:0","0:0","0:0","1:0","1:0","0:1"}
	};
	
	//kinds of match action, column 4: 1 finishing
	public static int[,] action = new int[,]
	{
		{0,0,0,0,1},	//shot
		{0,0,0,0,1},	//header
		{0,0,0,0,0},	//pass
		{0,0,0,0,1},	//free kick
		{0,0,0,0,0}		//dribbling
	};
	
	//action ids to draw from
	public static int[] torVert = new int[] {0,0,1,1,2,3,4};
	
	//GetPosPlayer thresholds
	public static int[] tvp = new int[] {10,45};
	
	//home (0) and away (1) kit RGB
	public static int[,,] colorTrikot = new int[,,]
	{
		{{255,255,255},{200,0,0}},
		{{255,0,0},{255,255,255}},
		{{0,0,255},{255,255,255}},
		{{255,255,0},{0,0,255}},
		{{0,0,0},{255,255,255}},
		{{0,128,0},{255,255,255}},
		{{255,128,0},{0,0,0}},
		{{128,0,0},{255,255,255}},
		{{0,0,128},{255,255,255}},
		{{255,255,255},{0,0,0}},
		{{0,128,255},{255,255,255}},
		{{200,0,0},{0,0,0}},
		{{255,255,255},{0,0,128}},
		{{0,160,0},{255,255,0}},
		{{255,0,0},{0,0,255}},
		{{128,128,128},{255,255,255}},
		{{0,0,255},{255,255,0}},
		{{255,255,255},{255,0,0}},
		{{0,100,0},{255,255,255}},
		{{255,200,0},{0,0,255}},
		{{150,0,150},{255,255,255}},
		{{0,0,0},{255,0,0}},
		{{255,255,255},{0,128,0}},
		{{0,180,255},{0,0,0}}
	};
	
	//kit team2 wears against team1
	public static int[,] colorMatrix = new int[,]
	{
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1}
	};
	
	//position of the 23 players: 0 goalkeeper, 1 defender, 2 midfielder, 3 attacker
	public static int[] squadPos = new int[] {0,0,0, 1,1,1,1,1,1,1,1, 2,2,2,2,2,2,2, 3,3,3,3,3};
	
	//the eleven starters, goalkeeper first
	public static int[] formation = new int[] {0,3,4,5,6,11,12,13,14,18,19};
}
