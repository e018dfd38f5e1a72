/*
 * Checks that Bu_Begin replaces the start screen with the map.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void BeginShowsTheMapAndHidesTheStartScreen()
	{
		Play.Install();
		Assert.True(Play.Shown("StartMenu"));
		Play.Click("Bu_Begin");
		Assert.True(Play.Shown("BigMap"));
		Assert.False(Play.Shown("StartMenu"));
	}
}
