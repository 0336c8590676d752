/*
 * Plays scenes 1 to 12 through the host's typed commands (load, click, drag to a point, press,
 * release, wait seconds), then checks sprite names, alphas, positions, GameManager fields and ad
 * output. Each wait is sized to cover the tween chain its step starts, and Play fails the test on
 * any "error:" line.
 */
using UnityEngine;
using Xunit;

// One test a scene, played by the example's commands from the scene's start to its next button.
public class SceneTests : GameTest
{
    /// <summary>
    /// next at (3.42, 1) and a playing part system are left by next1 and its pt completion, so
    /// together they show the scene's last chain ran to its end before the click.
    /// </summary>
    void AssertNextLeadsTo(string scene)
    {
        AssertAt("next", 3.42f, 1f);
        Assert.True(Find("part").GetComponent<ParticleSystem>().isPlaying);
        Play("click next");
        Assert.Equal(scene, Engine.loadedLevel);
    }

    [Fact]
    public void Scene1SetsTheAdsUp()
    {
        // Nothing is played here, so the checks read only what booting into scene1 printed.
        Assert.Equal("scene1", Engine.loadedLevel);
        string shown = output.ToString();
        Assert.Contains("AdMob banner banner-unit made at Bottom", shown);
        Assert.Contains("AdMob banner banner-unit shown", shown);
        Assert.Contains("AdMob interstitial interstitial-unit loaded: child-directed request", shown);
        Assert.Contains("Unity Ads initialised with game id 'unity-game'", shown);
        Assert.Contains("Chartboost interstitial cached at Default", shown);
    }

    [Fact]
    public void Scene2MeltsTheChocolateAndButter()
    {
        Play(@"load scene2
click choco
wait 0.5
drag choco 0 0
wait 1.5
drag knife 2 -1.5
wait 5
drag butter 0 0.5
wait 1.5
click btn
wait 7.5
click btn
click btn
wait 0.5
drag p2 0 0.5
wait 1.5
click btn
wait 1
drag spoon -1 -1 150
wait 1.5");
        Assert.Equal("ce", Find("chocoa").GetComponent<tk2dSprite>().spriteName);
        Assert.True(Alpha("chocoa2") >= 1);
        Assert.Contains("btn is disabled", output.ToString());
        AssertNextLeadsTo("scene3");
    }

    [Fact]
    public void Scene3AddsSodaFlourAndTwoEggs()
    {
        Play(@"load scene3
click soda
wait 1
drag soda 0 0.5
wait 5.5
click flour
wait 0.5
drag flour 0 0.5
wait 5.5
drag egg1 0 0.5
wait 1.5
drag egg2 0 0.5
wait 2.5");
        Assert.Equal(1, Alpha("eggg"));
        Assert.Equal(1, Alpha("eggg2"));
        AssertNextLeadsTo("scene4");
    }

    /// <summary>
    /// Shared by both scene4 tests, this script ends with the blender still held down, so each test
    /// chooses how long to hold it before release.
    /// </summary>
    const string Scene4ToBlender = @"load scene4
click ylayer
wait 1.5
drag chamag -2 -1
wait 1
drag chamag 1.5 0
wait 3
drag machine 0 0
wait 0.5
press machine";

    [Fact]
    public void Scene4BlendsUntilTheBarIsFull()
    {
        Play(Scene4ToBlender + @"
wait 4.5
release machine
wait 1");
        AssertAt("machine", 7, -0.68f);
        AssertNextLeadsTo("scene5");
    }

    [Fact]
    public void Scene4BarGoesBackWhenTheBlenderIsReleasedEarly()
    {
        Play(Scene4ToBlender + @"
wait 2
release machine");
        // The bar is read at the moment of release and must then fall back by more than 0.2 within
        // a second. msound must stop and next must never move from (0, 0).
        float released = Find("dp").transform.localPosition.x;
        Assert.True(released > -2);
        Assert.True(Alpha("gg") > 0.7f);
        Play("wait 1");
        Assert.True(Find("dp").transform.localPosition.x < released - 0.2f);
        Assert.False(Find("msound").GetComponent<AudioSource>().isPlaying);
        AssertAt("next", 0, 0);
    }

    [Fact]
    public void Scene5AddsSugarBrownSugarAndCocoa()
    {
        Play(@"load scene5
drag sugar 0 0
wait 5.5
drag bsugar 0 0
wait 5.5
drag p5 0 0
wait 1.5");
        AssertAt("coco", 0.24f, -0.76f);
        Assert.Null(Find("coco").transform.parent);
        AssertNextLeadsTo("scene6");
    }

    [Fact]
    public void Scene6BlendsPanBowlAndSaltThenShowsAUnityAd()
    {
        Play(@"load scene6
drag pan 0 0
wait 2
drag bowl3 0 0
wait 2
drag salt 0 0
wait 5
drag machine 0 0
wait 0.5
press machine
wait 4.5
release machine
wait 1.5");
        Assert.Contains("Unity ad shown", output.ToString());
        Assert.True(Alpha("layer1") > 0.7f);
        AssertNextLeadsTo("scene7");
    }

    [Fact]
    public void Scene7PoursTheChocolate()
    {
        Play(@"load scene7
drag b2 0 0
wait 4");
        Assert.Equal("do1", Find("chocolayer").GetComponent<tk2dSprite>().spriteName);
        AssertNextLeadsTo("scene8");
    }

    [Fact]
    public void Scene8BakesTheTray()
    {
        Play(@"load scene8
drag b4a 2 -1
wait 1
click red
wait 8.5
click red
wait 1
drag b4a -2.5 -1
wait 1");
        Assert.Equal("REd", Find("red").GetComponent<tk2dSprite>().spriteName);
        Assert.False(GameManager.Instance.TrayStepTwo);
        AssertNextLeadsTo("scene9");
    }

    [Fact]
    public void Scene9PutsTheCakeInPlace()
    {
        // The 2 s wait covers KitchenStage9's chain of about 1.8 s.
        Play(@"load scene9
drag b5 1 0
wait 2");
        AssertAt("cl", 0.93f, -0.9f);
        Assert.Null(Find("cl").transform.parent);
        AssertNextLeadsTo("scene10");
    }

    [Fact]
    public void Scene9BowlDroppedOutsideItsPlaceGoesBack()
    {
        Play(@"load scene9
drag b5 -3 0
wait 1");
        // b5 was dropped at (-3, 0), outside its place, so it should be back at (0, 0) and still
        // hold its Drag1 for another try, with next untouched.
        AssertAt("b5", 0, 0);
        Assert.NotNull(Find("b5").GetComponent<Drag1>());
        AssertAt("next", 0, 0);
    }

    [Fact]
    public void Scene10LayersCreamAndPieces()
    {
        // Taken in order, the waits cover KnifeMover's strokes: 1.2 s for stroke one's 1 s, 0.7 s
        // for 0.5 s strokes, 0.5 s for the 0.2 s and 0.3 s strokes, and 1.5 s for stroke four's
        // 1.3 s. Each 0.5 s after a piece covers its 0.3 s Invoke.
        Play(@"load scene10
drag knife 2 0
wait 1.2
drag knife -3.5 -1
wait 0.7
drag knife -1 -1 510
wait 0.5
drag knife 2 0
wait 1.5
drag knife -3.5 -1
wait 0.7
drag knife -1 0 510
wait 0.5
drag k1 -1.2 0.3
wait 0.5
drag k2 -0.65 0.5
wait 0.5
drag k3 -0.1 0.3
wait 0.5");
        Assert.True(Alpha("y1l") >= 1 && Alpha("y2l") >= 1);
        AssertAt("c2", -0.65f, -0.5f);
        Assert.Equal(3, GameManager.Instance.CakePiecesPlaced);
        Assert.Equal(1, Alpha("k3a"));
        AssertNextLeadsTo("scene11");
    }

    [Fact]
    public void Scene10KnifeDroppedOutsideAStepKeepsTheStep()
    {
        Play(@"load scene10
drag knife -3.5 -1
wait 1");
        // A drop at (-3.5, -1) before stroke one must leave step one set and the knife at its rest
        // spot.
        Assert.True(GameManager.Instance.KnifeStepOne);
        AssertAt("knife", -2.31f, -0.67f);
        Play(@"drag knife 2 0
wait 1.2
drag knife 2 0
wait 0.5");
        Assert.True(GameManager.Instance.KnifeStepTwo);
        Assert.Equal(0, Alpha("o1"));
    }

    [Fact]
    public void Scene11StoresTheFivePicksInTheirTurn()
    {
        Play(@"load scene11
click b2
click b1
click t1
click b4
click t13
click b2
click t6
click b3
click t11
click b5
click t20
wait 0.5");
        Assert.Contains("b2 is disabled", output.ToString());
        // All five stored picks are compared at once, in order from PickOne to PickFive.
        Assert.Equal(new[] { 1, 2, 3, 1, 4 }, new[] { GameManager.Instance.PickOne, GameManager.Instance.PickTwo,
            GameManager.Instance.PickThree, GameManager.Instance.PickFour, GameManager.Instance.PickFive });
        Assert.Equal("c18", Find("c10").GetComponent<tk2dSprite>().spriteName);
        AssertAt("next", 1.8f, 1.5f);
        Play("click next");
        Assert.Equal("scene12", Engine.loadedLevel);
    }

    [Fact]
    public void Scene12ShowsThePicksAndStartsAgain()
    {
        // The picks and a knife flag are set by hand so the test can see scene12 show them and
        // then see home clear them back to 0 and false.
        GameManager.Instance.PickOne = 4;
        GameManager.Instance.PickFive = 2;
        GameManager.Instance.KnifeStepSix = true;
        Play(@"load scene12
wait 1.2
click rate");
        Assert.Equal("c2", Find("c4").GetComponent<tk2dSprite>().spriteName);
        Assert.Equal("c20", Find("c10").GetComponent<tk2dSprite>().spriteName);
        Assert.True(Find("parta").GetComponent<ParticleSystem>().isPlaying);
        Assert.Contains("Chartboost interstitial shown at Default", output.ToString());
        Assert.Contains("OpenURL market://details?id=com.example.chocolatecake", output.ToString());
        Play("click home");
        Assert.Equal("scene1", Engine.loadedLevel);
        Assert.Equal(0, GameManager.Instance.PickOne);
        Assert.False(GameManager.Instance.KnifeStepSix);
        // Set to 1 so that replay's reset to 0 can be seen.
        GameManager.Instance.ChocolatePiecesPlaced = 1;
        Play(@"load scene12
click replay");
        Assert.Equal("scene2", Engine.loadedLevel);
        Assert.Equal(0, GameManager.Instance.ChocolatePiecesPlaced);
    }
}
