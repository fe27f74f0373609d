using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void BackAndCarSelectionAskForTheirScenes()
	{
		Back back = Add<Back>("Back");
		CarSelection selection = back.gameObject.AddComponent<CarSelection>();
		EngineHost.Frame();
		back.timeattack();
		Assert.Equal("EmptyScene", Application.loadedLevelName);
		back.freeroam();
		Assert.Equal("Loading", Application.loadedLevelName);
		back.back();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Application.LoadLevel(null);
		selection.back();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
