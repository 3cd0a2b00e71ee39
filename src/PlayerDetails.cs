/*
 * Serializable holder for three force values named for x, y and swing.
 */
using UnityEngine;

[System.Serializable]
public class PlayerDetails
{
    public float xforce;
    public float yforce;
    public float swingforce;
}
