/*
 * Each frame, advances a race clock and ranks the player among four racers against three AI
 * opponents, using laps, then checkpoint index, then distance to the next checkpoint, and draws
 * the place plus either a lap count or the elapsed time. The player's car is picked from CarPos by
 * the "Vehicle" preference. Once FinishScript.CarEnd is set, Update stops changing clock and
 * place, and OnGUI stops drawing.
 */
using UnityEngine;

[System.Serializable]
public class CalcPosition : MonoBehaviour
{
	
	public AI1Position AI1Pos;
	
	public AI2Position AI2Pos;
	
	public AI3Position AI3Pos;
	
	public CarPosition[] CarPos;
	
	public finish FinishScript;
	
	public GUISkin MenuSkin;
	
	public GUIStyle PosFont;

	public GUIStyle TimeFont;
	
	public Font FontType;
	
	public float timer;
	
	public float BestTimer;
	
	public float mints;
	
	public float secs;
	
	public string RaceTime;
	
	public string BestTime;
	
	public float AI1;
	
	public float AI2;
	
	public float AI3;
	
	public float Vehicle;
	
	public float car;
	
	public int position;
	
	public virtual void  Start()
	{
		position = 4;
		// Start puts the "Renew" preference back to 0 when this component starts.
		PlayerPrefs.SetInt("Renew", 0);
	}
	
	public virtual void  Update()
	{
		// Font sizes follow screen width: at 1000 px wide the place is 60 and the time 50.
		PosFont.fontSize = (int)((Screen.width) * (0.06f));
		PosFont.normal.textColor = Color.white;
		PosFont.font = FontType;

		TimeFont.fontSize = (int)((Screen.width) * (0.05f));
		TimeFont.normal.textColor = Color.white;
		
		// The time and place stay as they were when the player crossed the line.
		if (FinishScript.CarEnd)
			return;
		
		timer += Time.deltaTime;
		
		mints = Mathf.Floor(timer / 60);
		
		secs = Mathf.Floor(timer % 60);
		
		// For example, a timer of 125.7 gives 2 minutes and 5 seconds, shown as "2:05".
		RaceTime = string.Format("{0:0}:{1:00}", mints, secs);
		
		car = PlayerPrefs.GetInt("Vehicle");
		
		// Each frame starts at last place and drops one for every opponent beaten: beating two of
		// three gives 2.
		position = 4;
		
		float[] AIDists = {AI1Pos.AIDistance, AI2Pos.AIDistance, AI3Pos.AIDistance};
		
		// Integer division halves the AI counters, so an AI counter of 7 is compared as 3 against
		// the player's checkpoint index.
		int[] AIslots = {AI1Pos.i/2, AI2Pos.i/2, AI3Pos.i/2};
		
		int[] AILaps = {FinishScript.AI1Laps, FinishScript.AI2Laps, FinishScript.AI3Laps};

		// The player beats an opponent on more laps, else on the same lap a higher checkpoint index,
		// else the same index and a shorter distance.
		for(int o = 0; o < 3; o++)
		{
			if(FinishScript.CarLaps > AILaps[o])
			{
				if(position > 1)
					position--;
			}
			else if(FinishScript.CarLaps == AILaps[o] && CarPos[(int)car].i > AIslots[o])
			{
				if(position > 1)
					position--;
			}
			else if(FinishScript.CarLaps == AILaps[o] && CarPos[(int)car].i == AIslots[o] && CarPos[(int)car].CarDistance < AIDists[o])
			{
				if(position > 1)
					position--;			
			}
		}

		AI1 = AIDists[0];
		AI2 = AIDists[1];
		AI3 = AIDists[2];
		// The "Vehicle" preference must be a valid index into CarPos, or this and the comparisons
		// above fail.
		Vehicle = CarPos[(int)car].CarDistance;
	}
	
	public virtual void  OnGUI()
	{
		GUI.skin = MenuSkin;
		
		if (!FinishScript.CarEnd)
		{
			GUI.Label(new Rect(Screen.width * 0.8f, Screen.height * 0.04f, Screen.width * 0.2f, Screen.height * 0.2f), position + "/4", PosFont);
			// A "Laps" preference of 1 shows laps completed out of 2; any other value shows the
			// race time.
			if (PlayerPrefs.GetInt("Laps") == 1)
				GUI.Label(new Rect(Screen.width * 0.11f, Screen.height * 0.046f, Screen.width * 0.2f, Screen.height * 0.2f), FinishScript.CarLaps + "/2", TimeFont);
			else
				GUI.Label(new Rect(Screen.width * 0.11f, Screen.height * 0.046f, Screen.width * 0.2f, Screen.height * 0.2f), RaceTime, TimeFont);
		}
	}
}
