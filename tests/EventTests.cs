/*
 * Checks that storing a gold amount updates the start screen's spin gold label, shown with digit
 * grouping.
 */
using UnityEngine.UI;
using Xunit;

public class EventTests
{
    [Fact]
    public void SettingGoldReachesTheListenersThroughTheDispatcher()
    {
        Play.NewGame();
        Play.Do("call UIStartScreen SpinOn", "frames 1");
        Play.Storage.setGold(12345);
        Assert.Equal("12,345", Play.Get<Text>("Spin/txtGold").text);
    }
}
