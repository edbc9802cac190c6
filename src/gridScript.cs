/*
 * Holds a tile's height-and-occupancy state and coordinates, starting as clearing.
 */
using UnityEngine;

public class gridScript : MonoBehaviour
{
    public gridState node;
    public coordinates coor;

    void Awake()
    {
        node = gridState.clearing;
    }
}
