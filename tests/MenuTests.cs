using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void StartUpLoadsTheMenuAndOpenlinkOpensTheStorePage () {
		string seen = Lines ("Loading.Openlink");
		Assert.Contains ("opens https://play.google.com/store/apps/details?id=com.example.racing.one", seen);
		Assert.Contains ("scene 1 scene1 loaded", seen);
		Assert.Equal (1, Application.loadedLevel);
	}
}
