/*
 * Keeps a life count between 0 and MAX_LIVES: gains and losses move it by one, while full and
 * reset restore the maximum.
 */
using UnityEngine;

public class Lives
{
	public const int MAX_LIVES = 4;
		
	private int lives = MAX_LIVES;
	
	public void addLife()
	{
		lives++;
		lives = Mathf.Min(MAX_LIVES, lives);
	}
	
	public void addLifeFull()
	{
		lives = MAX_LIVES;
	}
	
	public void loseLife()
	{
		lives--;
		lives = Mathf.Max(0, lives);
	}
	
	public void resetLife()
	{
		lives = MAX_LIVES;
	}
	
	public int getLivesLeft()
	{
		return lives;
	}
}
