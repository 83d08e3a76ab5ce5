/*
 * Small value type bundling an index, a distance and a name, visible only within its assembly.
 */
using UnityEngine;

internal struct casthit
{
    public int index;
    public float distance;
    public string name;
}
