using UnityEngine;
using Xunit;
public class BossScratchTests
{
	[Fact]
	public void BallGrows()
	{
		GameObject ball = new GameObject("b");
		float[] got = new float[7];
		for (int i = 0; i < 7; i++)
		{
			for (int f = 0; f < 30; f++) { iTween.ScaleTo(ball, iTween.Hash("name", "energyBall", "scale", new Vector3(1f, 1f, 1f), "time", 6f, "easyType", iTween.EaseType.punch)); Engine.Frame(1f / 30f); }
			got[i] = ball.transform.localScale.x;
		}
		Assert.Equal("", string.Join(" ", got) + " " + ball.GetComponents<iTween>().Length);
	}
}
