/*
 * Looks up the ScoreKeeper once at start; Die shrinks this enemy, destroys it after 0.1 seconds
 * and adds its points to the score.
 */
using UnityEngine;

public class SpecialEnemyIce : MonoBehaviour
{
    private ScoreKeeper scoreKeeper;

    private int points = 100;
    private float speed = 0.5f;

    // Use this for initialization
    void Start()
    {
        scoreKeeper = FindObjectOfType<ScoreKeeper>();
    }

    public void Die()
    {
        // Subtracts 5 * 0.5 = 2.5 from each axis, so a scale of 3 becomes 0.5.
        transform.localScale -= new Vector3(5f * speed, 5f * speed, 5f * speed);
        Destroy(gameObject, 0.1f);
        scoreKeeper.UpdateScore(points);
    }
}
