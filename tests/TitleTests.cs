// Jobs T1-T14: the title, menus and settings.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : Scene {
	[Fact]
	public void T1_LoadingCountsToHundredThenShowsTitleAndKeepsTheAd() {
		Load(0);
		Text loading = Find<Text>("LoadScreen");
		Host.Step(200);
		Assert.Equal("49%", loading.text);
		Assert.Null(GameObject.Find("Title"));
		Host.Step(202);
		Assert.True(loading == null);
		Assert.NotNull(GameObject.Find("Title"));
		Assert.True(Find<PageCanvas>("Book").canPage);
		GameObject ad = GameObject.FindWithTag("Admob");
		Assert.NotNull(ad.GetComponent<MyAdMob>());
		Assert.Equal(new[] { "banner" }, Host.LoadedAdUnitIds);
		Host.LoadLevel(1);
		Assert.True(ad == GameObject.FindWithTag("Admob"));
		NoExceptions();
	}
}
