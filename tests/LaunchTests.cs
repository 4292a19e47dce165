using UnityEngine;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void MenuSceneStarts()
    {
        Play.Fresh("menu");
        Play.Type("wait 1");
        Assert.Empty(Engine.Errors);
    }
}
