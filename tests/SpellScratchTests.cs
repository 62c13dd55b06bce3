using UnityEngine;
using Xunit;
public class SpellScratchTests
{
	[Fact]
	public void Scratch()
	{
		var B = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
		var t = typeof(SpellTests);
		t.GetMethod("World", B).Invoke(null, null);
		string log = "";
		Engine.Output = s => { if (s.Contains("rror")) log += s + "\n"; };
		foreach (string sp in new[]{"arcanemissile","arcaneassault","fireball","firewall","meteor","flamethrower","icebolt","icebeam","frostnova","blizzard","gust","whirlwind","tornado","storm","boulder","splitearth","avalanche","earthquake"})
		{
			EnemyBehavior e = (EnemyBehavior)t.GetMethod("Enemy", B).Invoke(null, new object[] { 320f, 600f });
			Engine.Frame(0.05f);
			t.GetMethod("Fire", B).Invoke(null, new object[] { sp, 320f, 600f });
			for (int k = 0; k < 200; k++) Engine.Frame(0.05f);
			log += sp + ": " + (10000 - e.hitPoints) + " y " + e.transform.position.y + " frost " + SharedParticles.GroundFrost?.ParticleEmitter?.particleCount + "\n";
			e.forceDie();
		}
		Assert.Equal("", log);
	}
}
