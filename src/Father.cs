/*
 * Holds two public flags, playerisDead and hider, and has no behaviour.
 */
using UnityEngine;

public class Father : MonoBehaviour
{
    public bool playerisDead, hider;
}
