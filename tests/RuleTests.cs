// The rules, branches and error paths that the jobs rest on, related cases grouped.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void HousesThatLeftTheScreenAreFreed()
	{
		this.StartRound();
		this.Play.nextWaveX = -200f;
		this.Play.spawnHouse(1, 0);
		this.Play.nextWaveX = 2400f;
		House house = Field<List<House>>(this.Play, "houses")[0];
		this.host.Wait(1f);
		Assert.False(house.isAlive);
		Assert.Null(house.container);
	}

	[Fact]
	public void PressesOnTheTopBarAreIgnoredAndOthersCountInAnyWindow()
	{
		PlayerPrefs.SetInt("sawHowToPlay", 1);
		this.Start(RuntimePlatform.LinuxPlayer, 1024, 768);
		this.host.Wait(0.6f);
		this.host.Click(512, 740);
		Assert.Equal("roundStart", this.Play.mode);
		this.host.Click(512, 614);
		Assert.Equal("play", this.Play.mode);
	}
}
