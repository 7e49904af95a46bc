/*
 * Redraws the saved playerMoney every frame, so purchases and earnings show without any explicit
 * refresh call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopUIHandler : MonoBehaviour {

    public Text playerMoney_txt;

    private DataHandler dataHandler = new DataHandler();

    // Update is called once per frame
    void Update () {

        UpdateUI();
    }

    private void UpdateUI()
    {
        playerMoney_txt.text = dataHandler.getIntegerData("playerMoney").ToString();
    }
}
