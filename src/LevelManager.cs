/*
 * Holds the current level's world, reached through the static instance.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager instance = null;

    public World levelWorld;

    void Awake()
    {
        instance = this;
    }
}
