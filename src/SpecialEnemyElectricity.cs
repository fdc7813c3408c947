/*
 * Awards 100 points when Die is called, shrinking the object and destroying it 0.1 seconds later.
 */
using UnityEngine;

public class SpecialEnemyElectricity : MonoBehaviour 
{
    ScoreKeeper scoreKeeper;
    int points = 100;

    float speed = 0.5f;

    void Start()
    {
        scoreKeeper = FindObjectOfType<ScoreKeeper>();
    }

    public void Die()
    {
        // 5 × 0.5 takes 2.5 off each axis.
        transform.localScale -= new Vector3(5 * speed, 5 * speed, 5 * speed);
        Destroy(gameObject, 0.1f);
        scoreKeeper.UpdateScore(points);
    }
}
