/*
 * Lets the player hide in a barrel they look at within 3 units by pressing hide, and leave with
 * nohide. Entering disables movement, hides meshRenderers, switches to the barrel camera and moves
 * the player to enterPoint, saving the old position; exiting reverses this. The enter flag blocks
 * repeat entries until exit finishes, and hide is copied to PlayerRaycast.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Barrel : MonoBehaviour
{
    UnityStandardAssets.Characters.FirstPerson.FirstPersonController PlayerController;
    PlayerRaycast playerRay;
    public Transform enterPoint;
    public GameObject Wcamera, mainCam,meshRenderers;
    [HideInInspector]public bool enter,hide ;
    Vector3 playerOldPos;
    private void Start()
    {
        PlayerController = FindObjectOfType<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>();
        enter = false;
        hide = false;
        playerRay = FindObjectOfType<PlayerRaycast>();
    }
    private void Update()
    {
        if (playerRay.hit.transform!=null)
        {
            // The look, distance, button and living-player checks must all pass in the same frame,
            // and enter keeps a second press from starting another entry.
            if (playerRay.hit.transform.CompareTag("barrel")&&
                               Vector3.Distance(transform.position,playerRay.transform.position)<3 
                               &&CnControls.CnInputManager.GetButtonDown("hide")&&!enter && 
                               !FindObjectOfType<Father>().playerisDead)
            {
                 enter = true;
                StartCoroutine(PLAYER_ENTER_BARREL());
                // Movement stops at once, before the coroutine's 0.2 second wait.
                PlayerController.enabled = false;
            }
        }
      
        // hide turns true only at the end of entry, so nohide does nothing during the entry wait.
        if (hide&&CnControls.CnInputManager.GetButtonDown("nohide"))
        {
            StartCoroutine(PLAYER_EXIT_BARREL());
        }
    }
    IEnumerator PLAYER_ENTER_BARREL()
    {
        yield return new WaitForSeconds(0.2f);
        AudioManager.Instance.StartCoroutine(AudioManager.Instance.PlaySound(AudioManager.Instance.swoosh, 1));

        // The player may die during the wait; entry then stops with the barrel camera still off.
        if (FindObjectOfType<Father>().playerisDead)
        {
            enter = false; 
            yield break;
           
       
        }
        meshRenderers.SetActive(false);
        FindObjectOfType<Father>().GetComponent<Animator>().SetBool("idle", false);
        Wcamera.SetActive(true);
        mainCam.GetComponent<Camera>().enabled = false;
        // This saved position is where exit puts the player back.
        playerOldPos = playerRay.transform.position;
        playerRay.transform.position = enterPoint.position;
        hide = true;
        playerRay.hide = hide;
    }
    IEnumerator PLAYER_EXIT_BARREL()
    {

        
        yield return new WaitForSeconds(0.2f);
        AudioManager.Instance.StartCoroutine(AudioManager.Instance.PlaySound(AudioManager.Instance.swoosh, 1));
        Wcamera.SetActive(false);
        FindObjectOfType<Father>().GetComponent<Animator>().SetBool("idle", false);
        meshRenderers.SetActive(true);
        mainCam.GetComponent<Camera>().enabled = true;
        playerRay.transform.position = playerOldPos;
        hide = false;
        playerRay.hide = hide;
        // Movement comes back only after the 0.5 second wait; a new entry only after that.
        yield return new WaitForSeconds(0.5f);
        PlayerController.enabled = true;
        FindObjectOfType<Father>().hider = false;
        enter = false;
    }
}
