/*
 * Represents one buyable character in the shop, identified by itemIndex. It loads its sprite as
 * "Characters/Character" plus that index and shows either that sprite or a locked picture,
 * according to the saved "character<index>Unlocked" flag. It marks itself as selected while its
 * index equals "selectedCharacter". A click buys the character if it is locked and affordable, or
 * selects it if it is already unlocked, with sounds played through ShopManager's audio source.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour {

    public int cost;

    public int unlockState;

    public Sprite itemImage;
    public Sprite itemLockedImage;

    public int itemIndex;

    private string itemName;

    public Image previewImage;


    public GameObject selectedImage;

    private GameObject shopManager;

    private DataHandler dataHandler = new DataHandler();

    // Use this for initialization
    void Start () {

        itemName = "Character" + itemIndex;

        itemImage = Resources.Load<Sprite>("Characters/" + itemName);

        itemLockedImage = Resources.Load<Sprite>("ItemLockedImage");

        // Expects the selection marker to be the third child of this object.
        selectedImage = gameObject.transform.GetChild(2).gameObject;

        // Takes the first Image found on this object or its children as the preview.
        previewImage = GetComponentInChildren<Image>();

        shopManager = GameObject.Find("ShopMenu");

        CheckUnlockState();
    }
	
	// Update is called once per frame
	void Update () {

        // Polled every frame, so selecting any item moves the marker without the items calling
        // each other.
        if(dataHandler.getIntegerData("selectedCharacter") == itemIndex)
        {
            selectedImage.SetActive(true);
        }
        else
        {
            selectedImage.SetActive(false);
        }
    }


    public void CheckUnlockState()
    {
        if(dataHandler.getIntegerData("character" + itemIndex + "Unlocked") == 1)
        {
            previewImage.GetComponent<Image>().sprite = itemImage;
        }
        else if(dataHandler.getIntegerData("character" + itemIndex + "Unlocked") == 0)
        {
            previewImage.GetComponent<Image>().sprite = itemLockedImage;
        }
    }

    public void StoreItemClick()
    {
        CheckItemState();
        
    }

    public void CheckItemState()
    {
        // A locked, affordable item costs money, then is unlocked and selected; e.g. 50 money and
        // a cost of 30 leave 20. A locked item the player cannot afford only plays the fail sound.
        // An unlocked item is just selected.
        if(dataHandler.getIntegerData("character" + itemIndex + "Unlocked") == 0)
        {
            if (dataHandler.getIntegerData("playerMoney") >= cost)
            {
                int oldPlayerMoney = dataHandler.getIntegerData("playerMoney");

                int newPlayerMoney = oldPlayerMoney - cost;

                dataHandler.saveIntegerData("playerMoney", newPlayerMoney);

                dataHandler.saveIntegerData("character" + itemIndex + "Unlocked", 1);

                dataHandler.saveIntegerData("selectedCharacter", itemIndex);

                shopManager.GetComponent<ShopManager>().audioSource.PlayOneShot(shopManager.GetComponent<ShopManager>().buySuccesSound);

                CheckUnlockState();
            }
            else if(dataHandler.getIntegerData("playerMoney") < cost)
            {
                shopManager.GetComponent<ShopManager>().audioSource.PlayOneShot(shopManager.GetComponent<ShopManager>().buyFailedSound);
            }
        }
        else if(dataHandler.getIntegerData("character" + itemIndex + "Unlocked") == 1)
        {
            dataHandler.saveIntegerData("selectedCharacter", itemIndex);

            CheckUnlockState();


            if (dataHandler.getIntegerData("sfxEnabled") == 1)
            {
                // The select click uses clickSound from the GameScreenHandler that ShopManager
                // points at.
                shopManager.GetComponent<ShopManager>().audioSource.PlayOneShot(shopManager.GetComponent<ShopManager>().gameScreenHandler.GetComponent<GameScreenHandler>().clickSound);
            }
        }
    }
}
