/*
 * Holds one static, globally reachable reference to an AS_Environment instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class AS_SniperKit
{
    public static AS_Environment Environment;
}
