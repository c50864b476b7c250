// One short test a job of shared/JOBS.md, through the game as MooseGame.Start joins it.
using UnityEngine;
using Xunit;

public class JobTests : GameTest
{
	[Fact]
	public void Job01_StartFadesInToTheMainMenu()
	{
		this.Start();
		Assert.Equal(1136f, Futile.screen.width);
		Assert.Contains("Music starts: JingleMoose", this.console.ToString());
		Assert.True(this.Shows("overlay"));
		this.host.Wait(0.6f);
		Assert.False(this.Shows("overlay"));
		Assert.True(this.Shows("title") && this.Shows("touchToBegin") && this.Shows("moose_run1"));
	}
}
