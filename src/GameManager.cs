/*
 * Holds game-wide flags and counters in one shared instance, which is created on first access; the
 * fade coroutine sets its FadeProcess flag.
 */
using UnityEngine;

public class GameManager{

	private static GameManager instance =null;

	public bool gameover;
	public bool win;

	public int Counter;

	public bool FadeProcess;

	public bool b_ExitDialogEnable;

	public int rings_collected;

	public int carsno ;

	private GameManager ()
	{
	}

	public static GameManager Instance{
		get {
			if (instance == null) {						
				instance = new GameManager ();
			}
			return instance;
		}
	}
}
