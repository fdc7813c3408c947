/*
 * Empty component; the player's trigger treats any object carrying it as a coin.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class Rotator : MonoBehaviour {

}
