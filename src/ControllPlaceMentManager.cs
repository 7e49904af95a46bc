/*
 * Shows one pair of on-screen direction pads and hides the other. The pair is chosen once, at
 * scene start, from the saved "controllType" integer that ControllTypeHandler writes.
 */
using UnityEngine;

public class ControllPlaceMentManager : MonoBehaviour {

    public GameObject AlternativeDPadLeft;
    public GameObject AlternativeDPadRight;

    public GameObject DefaultDPadLeft;
    public GameObject DefaultDPadRight;

    private DataHandler dataHandler = new DataHandler();


	// Use this for initialization
	void Start () {

        // Value 0 selects the default pads and 1 the alternative pads. Any other stored value
        // leaves all four objects in the state the scene gave them.
        if (dataHandler.getIntegerData("controllType") == 0)
        {
            DefaultDPadLeft.SetActive(true);
            DefaultDPadRight.SetActive(true);

            AlternativeDPadLeft.SetActive(false);
            AlternativeDPadRight.SetActive(false);
        }
        else if (dataHandler.getIntegerData("controllType") == 1)
        {
            AlternativeDPadLeft.SetActive(true);
            AlternativeDPadRight.SetActive(true);

            DefaultDPadLeft.SetActive(false);
            DefaultDPadRight.SetActive(false);
        }
    }
}
