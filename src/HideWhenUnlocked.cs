/*
 * Hides a shop button based on its object name and saved progress. "Btn_BuyAll" is hidden once the
 * island unlock count reaches 5. "Btn_BuyShark" is hidden once shark entries 0 to 3 are all marked
 * bought. Other names are left visible.
 */
using UnityEngine;

public class HideWhenUnlocked : MonoBehaviour {

    // Use this for initialization
	void Start () {
        UnlockCheck();
	}

    /// <summary>
    /// Public, so it can be run again after a purchase, not only at Start.
    /// </summary>
    public void UnlockCheck()
    {
        if (transform.name == "Btn_BuyAll")
        {
            if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 5)
            {
                this.gameObject.SetActive(false);
            }
        }
        else if (transform.name == "Btn_BuyShark")
        {
            if (
            PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1
            && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1
            && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1
            && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1
            )
            {
                this.gameObject.SetActive(false);
            }

        }

    }
}
