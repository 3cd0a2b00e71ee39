/*
 * Holds two float limits, Xmax and Ymax, each defaulting to 10000.
 */
using UnityEngine;

public class buffer : MonoBehaviour
{
    public float Xmax = 10000;
    public float Ymax = 10000;
}
