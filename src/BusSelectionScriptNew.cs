using UnityEngine;

public class BusSelectionScriptNew : MonoBehaviour {

    /// <summary>
    /// Called by Purchaser when the unlock-all product is bought. Opens all ten levels through the
    /// totalLevels key that LevelSelectionScript reads.
    /// </summary>
    public void UnLockEveryThing()
    {
        PlayerPrefs.SetInt("totalLevels", 10);
    }
}
