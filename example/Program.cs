/*
 * Builds a fresh scene with audio, a Father, a player and a barrel, then drives it from the
 * console. Each input line's words become the buttons held for one 0.1-second frame. After each
 * frame it prints the time, the player's hide flag and its Z position.
 */
using CnControls;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class Program
{
    public static PlayerRaycast Load()
    {
        // Static state is reset so that each Load starts from an empty scene, including the
        // repeated Loads made once per test.
        Engine.Clear();
        AudioManager.Instance = null;
        var audio = new GameObject();
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioManager>().swoosh = new AudioClip { name = "swoosh" };
        new GameObject().AddComponent<Father>().gameObject.AddComponent<Animator>();
        var player = new GameObject().AddComponent<PlayerRaycast>();
        player.gameObject.AddComponent<FirstPersonController>();
        var barrel = new GameObject { tag = "barrel" };
        // The player stays at the origin facing +Z, so its ray hits this collider 2 units ahead.
        barrel.transform.position.Z = 2;
        barrel.AddComponent<Collider>();
        var script = barrel.AddComponent<Barrel>();
        script.enterPoint = barrel.transform;
        script.Wcamera = new GameObject();
        script.Wcamera.SetActive(false);
        script.mainCam = new GameObject();
        script.mainCam.AddComponent<Camera>();
        script.meshRenderers = new GameObject();
        return player;
    }

    static void Main()
    {
        var player = Load();
        while (Console.ReadLine() is string line)
        {
            CnInputManager.down = line.Split();
            Engine.Frame(0.1f);
            Console.WriteLine($"{Engine.time:0.0}s hidden {player.hide} z {player.transform.position.Z}");
        }
    }
}
