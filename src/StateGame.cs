using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the game's score and shows the points won as a label at a screen position.
/// </summary>
public class StateGame : MonoBehaviour
{
    public static StateGame instance;

    public int score;

    [Header("Points")]
    public GameObject pointsLabelPrefab;
    public Transform pointsParent;

    void Awake()
    {
        instance = this;
    }

    public void OnSpawnPoints(int points, Vector2 screenPosition)
    {
        this.score += points;

        GameObject label = Instantiate(this.pointsLabelPrefab, screenPosition, Quaternion.identity, this.pointsParent);
        label.GetComponent<Text>().text = "+" + points;
    }
}
