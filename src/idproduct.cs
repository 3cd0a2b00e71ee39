/*
 * Attaches a single public integer ID to a game object.
 */
using UnityEngine;

public class idproduct : MonoBehaviour
{
    public int ID;
}
