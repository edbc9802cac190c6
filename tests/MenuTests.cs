/*
 * Tests for the start menu and the in-game menu, run by pressing handler names through Host and
 * checking what changed. Each test first calls Host.Start to get a fresh scene, then presses
 * handlers in order. Press records what those handlers print to the console. Forward lists the
 * tweens that are currently played forward, and Panel reads a UIController field by name.
 * Engine.scene and the objects found in the scene are static state that every test reads.
 */
using System;
using System.IO;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Xunit;

// The stand-in's engine is one static scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Jobs 1 to 9 and 14: the start menu and the in-game menu, through the host's scenes and presses.</summary>
public class MenuTests
{
    /// <summary>Presses handler as a button would and gives what the speaker printed.</summary>
    static string Press(string handler)
    {
        // The old writer is restored in finally, so a failed press cannot leave later tests
        // printing into this StringWriter.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            // The assertion fails if Host.Press returns false, and the finally block still puts
            // the console back.
            Assert.True(Host.Press(handler));
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Joins, with spaces, the names of the tweens whose progress is above zero, in the order
    /// FindObjectsOfType returns them, and gives an empty string when none are forward. The test
    /// compares the whole string, so this order matters.
    /// </summary>
    static string Forward()
    {
        return string.Join(" ", UnityEngine.Object.FindObjectsOfType<DOTweenAnimation>().Where(t => t.progress > 0).Select(t => t.gameObject.name));
    }

    /// <summary>
    /// Reads a public field of the UIController by reflection, so a misspelled name makes GetField
    /// return null and the GetValue call throw.
    /// </summary>
    static GameObject Panel(string name)
    {
        return (GameObject)typeof(UIController).GetField(name).GetValue(UnityEngine.Object.FindObjectOfType<UIController>());
    }

    /// <summary>
    /// Each row gives handlers to press in order and the Forward string expected afterwards. For
    /// example, ClickHelp then ClickPlay must leave only the three play-mode buttons forward, so
    /// the help tweens must have been rewound to zero.
    /// </summary>
    [Theory]
    [InlineData("ClickHelp ClickPlay", "PVEButton PVPButton LianJiButton")]
    [InlineData("ClickPlay ClickHelp", "godHelpButton ruleHelpButton")]
    [InlineData("ClickHelp ClickRuleHelpButton", "ruleHelp")]
    [InlineData("ClickHelp ClickRuleHelpButton ReturnRuleHelp", "")]
    [InlineData("ClickHelp ClickGodHelp", "godImgeframe godRuleframe GodRule GodImge gods")]
    [InlineData("ClickGodHelp ClickJingJiegodButton ClickHuangJinYangMaogodButton ClickYingXiongButton RetuenGodHelp", "")]
    [InlineData("ClickYingXiongButton ClickJingJiegodButton", "WaitJingJiegod")]
    [InlineData("ClickJingJiegodButton ClickHuangJinYangMaogodButton", "WaitHuangJinYangMaogod")]
    [InlineData("ClickHuangJinYangMaogodButton ClickYingXiongButton", "WaitYingXiong")]
    [InlineData("ClickLianJiButton ClickPVEButton", "WaitImagePVE")]
    [InlineData("ClickPVEButton ClickLianJiButton", "WaitImageLianJi")]
    [InlineData("ClickPlay ClickLianJiButton ClickBackgroiund", "")]
    public void MenuHandlersShowTheirTweensAndRewindTheOthers(string handlers, string shown)
    {
        Host.Start();
        foreach (string handler in handlers.Split(' '))
        {
            Press(handler);
        }
        Assert.Equal(shown, Forward());
    }

    [Fact]
    public void EveryHandlerButBackgroundAndMusicPlaysTheClick()
    {
        foreach (Type script in new[] { typeof(UIController), typeof(GodImageAndRule) })
        {
            // DeclaredOnly keeps only the methods declared on the script itself, so inherited
            // public methods are not pressed. Each handler gets its own fresh Host.Start.
            foreach (string handler in script.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly).Select(m => m.Name))
            {
                Host.Start();
                bool silent = handler == "ClickBackgroiund" || handler == "ClosekBGM";
                // This passes when a silent handler prints no "(sound: " prefix and every other
                // handler does. The handler name is the failure message.
                Assert.True(silent != Press(handler).StartsWith("(sound: "), handler);
            }
        }
    }

    [Fact]
    public void JiBengodButtonTogglesTheGodsPanelAndRewindsTheWaitPanels()
    {
        Host.Start();
        Press("ClickJingJiegodButton");
        // The first press shows GodsPanel and hides the three god buttons, and the second press
        // undoes this. Both presses leave no tween forward.
        Press("JiBengodButton");
        Assert.Equal("", Forward());
        Assert.True(Panel("GodsPanel").activeSelf);
        Assert.False(Panel("JingJiegodButton").activeSelf || Panel("HuangJinYangMaogodButton").activeSelf || Panel("YingXiongButton").activeSelf);
        Press("ClickYingXiongButton");
        Press("JiBengodButton");
        Assert.Equal("", Forward());
        Assert.False(Panel("GodsPanel").activeSelf);
        Assert.True(Panel("JingJiegodButton").activeSelf && Panel("HuangJinYangMaogodButton").activeSelf && Panel("YingXiongButton").activeSelf);
    }

    [Fact]
    public void ClosekBGMTurnsTheMusicOffThenOn()
    {
        Host.Start();
        AudioSource music = UnityEngine.Object.FindObjectOfType<UIController>().BGM;
        Press("ClosekBGM");
        Assert.False(music.enabled);
        Press("ClosekBGM");
        Assert.True(music.enabled);
    }

    [Fact]
    public void EachGodShowsItsPictureAndRuleAlone()
    {
        Host.Start();
        GodImageAndRule gods = UnityEngine.Object.FindObjectOfType<GodImageAndRule>();
        foreach (string god in new[] { "NoGod", "Apollo", "Aitemis", "Athena", "Atlas", "Demete", "Hephaestus", "Heimes", "Minotaui", "Pan", "Piometheus" })
        {
            Press(god);
            // Collects the names of the active GameObject fields in declaration order. These must
            // be exactly the god's picture and then its rule, compared ignoring case; for "Apollo"
            // that is ApolloImge then ApolloRule.
            string[] shown = typeof(GodImageAndRule).GetFields().Where(f => f.FieldType == typeof(GameObject) && ((GameObject)f.GetValue(gods)).activeSelf).Select(f => f.Name).ToArray();
            Assert.Equal(new[] { god + "Imge", god + "Rule" }, shown, StringComparer.OrdinalIgnoreCase);
        }
    }

    [Fact]
    public void ClickPVPModelStartsAMatch()
    {
        Host.Start();
        Press("ClickPVPModel");
        Assert.Equal("gameScene", Engine.scene);
        Assert.Equal(25, UnityEngine.Object.FindObjectsOfType<gridScript>().Length);
        Assert.Equal("玩家一创建第一个角色", UnityEngine.Object.FindObjectOfType<PVPModel>().tooltip.text);
    }

    [Fact]
    public void InGameMenuOpensAndShutsTheLeaveDialogAndLeavesOrRestarts()
    {
        Host.Start();
        Press("ClickPVPModel");
        GameObject dialog = UnityEngine.Object.FindObjectOfType<UIscript>().retuenGame;
        Press("ClickReturnButton");
        Assert.True(dialog.activeSelf);
        Press("CloseReturnButton");
        Assert.False(dialog.activeSelf);

        // WinGame is called directly, then the engine runs for Host.CommandTime so the win tween
        // has played before Forward is read.
        UnityEngine.Object.FindObjectOfType<PVPModel>().WinGame();
        Engine.Run(Host.CommandTime);
        Assert.Equal("winImage", Forward());
        Press("ReMoveImage");
        Assert.Equal("", Forward());

        // The restart must reload gameScene with no NewHero left and the turn given back to
        // Player1 before ReturnGame goes to StartScene.
        Press("OnesAgan");
        Assert.Equal("gameScene", Engine.scene);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<NewHero>());
        Assert.Equal(Actor.Player1, ActionScript.Instance.actor);
        Press("ReturnGame");
        Assert.Equal("StartScene", Engine.scene);
    }
}
