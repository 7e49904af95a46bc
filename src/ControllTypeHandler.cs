/*
 * Treats two toggles as a pair of options for the control scheme and stores the choice under
 * "controllType", which ControllPlaceMentManager and GameScreenHandler read later. Start copies
 * the saved value onto the toggles. Each change handler derives the type from its own toggle, sets
 * the other toggle to the opposite state and saves the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllTypeHandler : MonoBehaviour {


    public Toggle defaultControllCheckBox;
    public Toggle alternativeControllCheckBox;

    //0 = Default, 1 = Alternative
    public int controllType;


    private DataHandler dataHandler = new DataHandler();

    // Use this for initialization
    void Start () {

        // Only 0 and 1 are handled here. With any other stored value, controllType keeps its
        // inspector value and the toggles stay as the scene set them.
        if(dataHandler.getIntegerData("controllType") == 0)
        {
            controllType = 0;

            defaultControllCheckBox.isOn = true;

            alternativeControllCheckBox.isOn = false;
        }
        else if (dataHandler.getIntegerData("controllType") == 1)
        {
            controllType = 1;

            defaultControllCheckBox.isOn = false;

            alternativeControllCheckBox.isOn = true;
        }
    }

    public void DefaultCheckBoxChanged()
    {
        controllType = defaultControllCheckBox.isOn ? 0 : 1;
        // Setting the other box to the opposite is what keeps exactly one option on.
        alternativeControllCheckBox.isOn = !defaultControllCheckBox.isOn;

        dataHandler.saveIntegerData("controllType", controllType);
    }

    public void AlternativeCheckBoxChanged()
    {
        // Alternative on gives 1 and off gives 0, so unticking the alternative box saves the
        // default scheme.
        controllType = alternativeControllCheckBox.isOn ? 1 : 0;
        defaultControllCheckBox.isOn = !alternativeControllCheckBox.isOn;

        dataHandler.saveIntegerData("controllType", controllType);
    }
}
