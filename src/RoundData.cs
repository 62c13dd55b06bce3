// What one round records: enemies killed, shots taken (each weapon effect that goes off) and the
// shots that hit at least one enemy.
public class RoundData
{
	public int kills = 0;
	public int shotsTaken = 0;
	public int hits = 0;
	
	public float getshotAccuracyInPercent()
	{
		if(shotsTaken <= 0)
		{
			return 0f;
		}
		return System.Math.Min(100f, hits * 100f / shotsTaken);
	}
}
