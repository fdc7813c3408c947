using UnityEngine;

public class SpecialEnemyFire : MonoBehaviour
{
    private ScoreKeeper scoreKeeper;

    private int points = 100;
    private float speed = 0.5f;

    // Use this for initialization
    void Start()
    {
        scoreKeeper = FindObjectOfType<ScoreKeeper>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Die()
    {
        // Each axis shrinks by 2.5 (5 × 0.5) at once. The object lingers 0.1 seconds, but the 100
        // points are awarded immediately.
        transform.localScale -= new Vector3(5f * speed, 5f * speed, 5f * speed);
        Destroy(gameObject, 0.1f);
        scoreKeeper.UpdateScore(points);
    }
}
