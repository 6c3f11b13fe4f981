/*
 * Steps the scene that Program.Load builds through whole frames and checks the results. The tests
 * cover hiding in and leaving the barrel, what blocks entry, delayed sound, and a second
 * AudioManager losing its object. xUnit makes a new GameTests for each test, so the field
 * initializers reload the scene, in order, before finding its Barrel and Father.
 */
using CnControls;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;
using static UnityEngine.Object;

public class GameTests
{
    PlayerRaycast player = Program.Load();
    Barrel barrel = FindObjectOfType<Barrel>();
    Father father = FindObjectOfType<Father>();

    static void Frames(int count, params string[] down)
    {
        // Buttons are held on the first frame only, so Frames(2, "hide") presses hide at 0.1 s and
        // nothing at 0.2 s.
        for (; count-- > 0; down = []) { CnInputManager.down = down; Engine.Frame(0.1f); }
    }

    [Fact]
    public void HidesAndComesOut()
    {
        var controller = player.GetComponent<FirstPersonController>();
        var mainCam = barrel.mainCam.GetComponent<Camera>();
        Frames(2, "hide");
        Assert.False(controller.enabled || player.hide);
        Frames(2);
        Assert.True(player.hide && barrel.hide && barrel.Wcamera.activeSelf && player.transform.position.Z == 2);
        Assert.False(mainCam.enabled || barrel.meshRenderers.activeSelf);
        father.hider = true;
        Frames(2, "nohide");
        Assert.True(player.hide);
        Frames(2);
        Assert.False(player.hide || barrel.hide || barrel.Wcamera.activeSelf || controller.enabled);
        Assert.True(mainCam.enabled && barrel.meshRenderers.activeSelf && father.hider && player.transform.position.Z == 0);
        Frames(6, "hide");
        Assert.True(controller.enabled && !father.hider && !player.hide && !barrel.enter);
    }

    [Fact]
    public void EntryNeedsALivingPlayerNearby()
    {
        // The ray still hits the barrel at Z 3, so only the greater distance can block entry.
        barrel.transform.position.Z = 3;
        Frames(1, "hide");
        Assert.False(barrel.enter);
        barrel.transform.position.Z = 2;
        Frames(1, "hide");
        father.playerisDead = true;
        Frames(3);
        Assert.False(barrel.enter || player.hide);
        Frames(1, "hide");
        Assert.False(barrel.enter);
    }

    [Fact]
    public void PlaysAfterTheDelay()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // One frame runs first so that the engine calls Start before Instance is read.
        Frames(1);
        var audio = AudioManager.Instance;
        audio.StartCoroutine(audio.PlaySound(audio.swoosh, 0.5f, 0.3f));
        // From the 0.1 s start, a 0.3 s delay falls due near 0.4 s, which lies between these
        // checks at 0.3 s and 0.5 s.
        Frames(2);
        Assert.Empty(output.ToString());
        Frames(2);
        Assert.Equal("swoosh 0.5", output.ToString().Trim());
    }

    [Fact]
    public void SecondAudioManagerDestroysItsObject()
    {
        var second = new GameObject();
        second.AddComponent<AudioManager>();
        Frames(1);
        // FindObjectOfType returns the first manager in scene order, which is the one Load added,
        // so it must still be Instance.
        Assert.Same(FindObjectOfType<AudioManager>(), AudioManager.Instance);
        Assert.DoesNotContain(second, Engine.scene);
    }
}
