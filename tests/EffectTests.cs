/*
 * Checks the small effect components on bare objects against the host's clock. A ping-pong effect
 * should sit at its far end half a period in and be back at its start after a full period.
 * Rotations, the slide, the scroll and the texture scroll are each checked at set times.
 */
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
    /// <summary>
    /// Position is set before T is added because DownArrowEffect's Start reads it to pick its
    /// target.
    /// </summary>
    static GameObject With<T>(string name, float x = 0, float y = 0) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y);
        go.AddComponent<T>();
        return go;
    }

    [Fact]
    public void ButtonAndArrowEffectsBounceAndComeBack()
    {
        GameObject button = With<ScaleBtnEffect>("button");
        GameObject left = With<LeftArrowEffect>("left", 1, 2);
        GameObject down = With<DownArrowEffect>("down", 1, 2);
        host.Frame();
        // From (1, 2), DownArrowEffect reads y 2.2 at 0.5 s and y 2 again at 1 s, with x staying
        // at 1. The button and the left arrow are held to the same half-second rhythm.
        host.Wait(0.5f);
        Assert.Equal(1.1f, button.transform.localScale.x, 3);
        Assert.Equal(1.2f, left.transform.position.x, 3);
        Assert.Equal(2.2f, down.transform.position.y, 3);
        Assert.Equal(1f, down.transform.position.x, 3);
        host.Wait(0.5f);
        Assert.Equal(1f, button.transform.localScale.x, 3);
        Assert.Equal(1f, left.transform.position.x, 3);
        Assert.Equal(2f, down.transform.position.y, 3);
    }

    [Fact]
    public void RotationsTurnAtTheirSpeedAndLoopRotateStartsOver()
    {
        GameObject rotation = With<Rotation>("rotation");
        GameObject loop = With<LoopRotate>("loop");
        host.Frame();
        host.Wait(1);
        // After 1 s, Rotation reads -15 and LoopRotate reads -45. LoopRotate reading -45 again 24
        // s later fits a loop that restarts with a period dividing 24 s.
        Assert.Equal(-15f, rotation.transform.localEulerAngles.z, 2);
        Assert.Equal(-45f, loop.transform.localEulerAngles.z, 2);
        host.Wait(24);
        Assert.Equal(-45f, loop.transform.localEulerAngles.z, 1);
    }

    [Fact]
    public void SlideEffectTurnsToItsAngleAfterHalfASecondThenGoes()
    {
        SlideEffect slide = new GameObject("slide").AddComponent<SlideEffect>();
        slide.angle = 90;
        slide.time = 1;
        slide.speed = 90;
        slide.axis = "z";
        host.Wait(0.5f);
        // The angle stays at 0 for the first half second. By 2 s it is 90 and the SlideEffect has
        // removed itself.
        Assert.Equal(0f, slide.transform.localEulerAngles.z);
        host.Wait(1.5f);
        Assert.Equal(90f, slide.transform.localEulerAngles.z, 2);
        Assert.Null(slide.gameObject.GetComponent<SlideEffect>());
    }

    [Fact]
    public void ScrollScriptMovesAtItsSpeed()
    {
        GameObject scroll = With<ScrollScript>("scroll");
        host.Wait(1);
        Assert.Equal(-3f, scroll.transform.position.x, 3);
    }

    [Fact]
    public void BgScrolllingScrollsAndRestoresItsOffsetOnDisable()
    {
        With<ParticleSystem>("collision").AddComponent<Renderer>();
        With<ParticleSystem>("partical1").AddComponent<Renderer>();
        GameObject bg = new GameObject("bg");
        Material material = bg.AddComponent<Renderer>().sharedMaterial;
        material.SetTextureOffset("_MainTex", new Vector2(0.3f, 0));
        bgScrollling scrolling = bg.AddComponent<bgScrollling>();
        scrolling.speed = 0.1f;
        host.Wait(0.5f);
        Assert.True(GameObject.Find("partical1").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(50, GameObject.Find("collision").GetComponent<Renderer>().sortingOrder);
        // The offset should equal Time.time times speed wrapped into [0, 1), and disabling should
        // restore the 0.3 set before the component was added.
        Assert.Equal(Mathf.Repeat(Time.time * 0.1f, 1), material.GetTextureOffset("_MainTex").x, 4);
        scrolling.enabled = false;
        Assert.Equal(0.3f, material.GetTextureOffset("_MainTex").x);
    }
}
