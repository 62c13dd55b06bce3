// The player's lives, coins and score over one game.
public class PlayerState
{
	public const int STARTING_LIVES = 10;
	public const int STARTING_COINS = 0;
	
	private int lives;
	private int coins;
	private int score;
	
	public PlayerState() : this(STARTING_LIVES, STARTING_COINS, 0)
	{
	}
	
	public PlayerState(int lives, int coins, int score)
	{
		this.lives = lives;
		this.coins = coins;
		this.score = score;
	}
	
	public PlayerState copy()
	{
		return new PlayerState(lives, coins, score);
	}
	
	public int getLives()
	{
		return lives;
	}
	
	// Lives never drop below 0; GameState ends the round when they reach it.
	public void loseLife(int amount)
	{
		lives = System.Math.Max(0, lives - amount);
	}
	
	public void addLife(int amount)
	{
		lives += amount;
	}
	
	public int getCoins()
	{
		return coins;
	}
	
	public void collectCoin(int amount)
	{
		coins += amount;
	}
	
	// Callers check the price against getCoins() first.
	public void spendCoins(int amount)
	{
		coins -= amount;
	}
	
	public int getScore()
	{
		return score;
	}
	
	public void addToScore(int points)
	{
		score += points;
	}
}
