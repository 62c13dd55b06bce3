// Turns what the round records into points: each kill and each shot that hits is worth points.
// getNextScore gives the points earned since the last call (or since reset), so ETDScoreCounter
// can add them to the player's score every frame.
public class ScoreCalculator
{
	public const int POINTS_PER_KILL = 100;
	public const int POINTS_PER_HIT = 10;
	
	private static RoundData countedData = null;
	private static int countedKills = 0;
	private static int countedHits = 0;
	
	// Starts counting from what the round holds now; nothing recorded before counts.
	public static void reset()
	{
		countedData = RoundStats.Instance.getCurrentRoundStatsData();
		countedKills = countedData.kills;
		countedHits = countedData.hits;
	}
	
	public static int getNextScore()
	{
		RoundData data = RoundStats.Instance.getCurrentRoundStatsData();
		if(data != countedData)
		{
			// a new round began: its data starts from nothing
			countedData = data;
			countedKills = 0;
			countedHits = 0;
		}
		int points = (data.kills - countedKills) * POINTS_PER_KILL + (data.hits - countedHits) * POINTS_PER_HIT;
		countedKills = data.kills;
		countedHits = data.hits;
		return points;
	}
}
