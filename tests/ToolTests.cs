using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The tools (the FPS label, the screenshot, the slot-machine digits, the debug print).
/// </summary>
public class ToolTests
{
    [Fact]
    public void FpsLabelAndScreenshotOnK()
    {
        Play.Fresh("menu");
        Play.Type("wait 1", "key k", "wait 0.1");
        Assert.Contains("text=\"FPS = 60.00\"", Play.Type("show lbl_FPS"));
        byte[] png = File.ReadAllBytes(Application.dataPath + "/Desktop/testscreen-0.png");
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        // The width in the header is the screen's, 800.
        Assert.Equal(new byte[] { 0, 0, 3, 32 }, png.Skip(16).Take(4));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SlotMachineRollsEachDigitToItsRow()
    {
        Play.Fresh("race");
        RectTransform[] images = Enumerable.Range(0, 5).Select(i => (RectTransform)Make.UI("Digit" + i, null).transform).ToArray();
        images[4].anchoredPosition = new Vector2(0f, 78f);
        SingletonForScripts<References>.Instance.SlotMachineEffect(307, images);
        GameManager.Instance.SlotMachineEffect(41, images.Skip(3).ToArray());
        Play.Type("wait 10");
        // Row n of the digits stands 39 up; the units go to the first image; a 2 rolls up to a 4.
        Assert.Equal(new[] { 273, 0, 117, 39, 156 }, images.Select(i => (int)Mathf.Round(i.anchoredPosition.y)));
        // Rolled again, the same digits end on the new rows.
        SingletonForScripts<References>.Instance.SlotMachineEffect(52, images);
        GameManager.Instance.SlotMachineEffect(90, images.Skip(3).ToArray());
        Play.Type("wait 10");
        Assert.Equal(new[] { 78f, 195f, 117f, 0f, 351f }, images.Select(i => i.anchoredPosition.y));
    }

    [Fact]
    public void DebugPrintOnlyWhileTheLogIsOn()
    {
        Play.Fresh("menu");
        GameManager.Instance.Print("checked", GameManager.DebugType.WARNING);
        Assert.True(Play.Logged("Warning: checked"));
        GameManager.Instance.gameLog = GameManager.GameDebug.OFF;
        GameManager.Instance.Print("hidden", GameManager.DebugType.LOG);
        Assert.False(Play.Logged("hidden"));
    }
}
