/*
 * Plays sound clips through one AudioSource reached via the static Instance. Callers start
 * PlaySound as a coroutine on that instance, with an optional delay before the clip plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    AudioSource source;
    public AudioClip takeSound,gunTake,drop,cabinetOpen,doorOpen,doorClose,eat,bodyBurp,fatherSniff,swoosh,
        doorLocked,openLock,axe,woodBreak,explosion,look1,look2,look3,headbut,graoundCatch,headbutReaction,
        catchedLove,bulletImpact,hitFather,gunAttack,throwBulletFather, growl;
    private void Start()
    {
       source= GetComponent<AudioSource>();
        // Instance is assigned only in Start, so it stays null until the first Start runs; any
        // later copy destroys its own object.
        if (Instance==null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    public IEnumerator PlaySound(AudioClip clip, float volume, float delay = 0f)
    {
        yield return new WaitForSeconds(delay);

        source.PlayOneShot(clip,volume);
    }
}
