using UnityEngine;

/// <summary>
/// Sits beside Level_settings; once done is set, the countdown runs out without failing the level.
/// </summary>
public class loadLevel : MonoBehaviour
{
	public bool done;
}
