/*
 * Holds two shared flags, reachable through a static instance set in Awake.
 */
using UnityEngine;
public class GameResources : MonoBehaviour
{
    public static GameResources Resources;
    public bool ButttonReached;
    public bool ScoreUpdateCompleted;
    void Awake()
    {
        Resources = this;
    }
}
