using UnityEngine;
using Xunit;

public class MapTests : Host
{
    static mapclicks OnLevels()
    {
        var map = Scenes.Map();
        Engine.Run(1);
        map.continuegame();
        return map;
    }

    [Fact]
    public void TouchingAMarkerOpensThatLevelThroughTheLoadingScene()
    {
        var map = OnLevels();
        Scenes.Touch(TouchPhase.Began, map.levels[3].transform);
        Scenes.Touch(TouchPhase.Ended, map.levels[3].transform);
        Assert.Equal(3, mapclicks.ltl);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.5f);
        Assert.Equal("0loading", Application.loadedLevelName);
        Scenes.Loading();
        Engine.Step();
        Assert.Equal("3", Application.loadedLevelName);
    }
}
