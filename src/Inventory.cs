using UnityEngine;

/// <summary>
/// The player's inventory; ChangeLevel closes it when the scene changes.
/// </summary>
public class Inventory : MonoBehaviour {

    public bool Opened;
}
