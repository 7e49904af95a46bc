/*
 * Picks one of four preset colors at random when the scene starts and paints all four border
 * images with it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorSchemeHandler : MonoBehaviour {

	public Color mainColor1;
	public Color mainColor2;
	public Color mainColor3;
	public Color mainColor4;
	public GameObject border1;
	public GameObject border2;
	public GameObject border3;
	public GameObject border4;

	public int colorSchema;

	void Start () {
		// The integer overload of Random.Range excludes its upper bound, so this yields 1 to 4,
		// one per case below; for example 3 paints every border with mainColor3.
		colorSchema = Random.Range (1, 5);

		switch (colorSchema) {
		case 1:
			border1.GetComponent<Image> ().color = mainColor1;
			border2.GetComponent<Image> ().color = mainColor1;
			border3.GetComponent<Image> ().color = mainColor1;
			border4.GetComponent<Image> ().color = mainColor1;
			break;
		case 2:
			border1.GetComponent<Image> ().color = mainColor2;
			border2.GetComponent<Image> ().color = mainColor2;
			border3.GetComponent<Image> ().color = mainColor2;
			border4.GetComponent<Image> ().color = mainColor2;
			break;
		case 3:
			border1.GetComponent<Image> ().color = mainColor3;
			border2.GetComponent<Image> ().color = mainColor3;
			border3.GetComponent<Image> ().color = mainColor3;
			border4.GetComponent<Image> ().color = mainColor3;
			break;
		case 4:
			border1.GetComponent<Image> ().color = mainColor4;
			border2.GetComponent<Image> ().color = mainColor4;
			border3.GetComponent<Image> ().color = mainColor4;
			border4.GetComponent<Image> ().color = mainColor4;
			break;
		}


	}

}
