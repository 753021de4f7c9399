/*
 * Lists three worlds; UIManager maps only world1 and world2 to scenes.
 */
using UnityEngine;

public enum World {
    world1,
    world2,
    world3
}
