using UnityEngine;
using UnityEngine.UI;

public class UpgUIScript : MonoBehaviour {
	
	private Image img;
	private Button button;
	private ColorBlock cBlock;
	
	public Sprite normal;		//inactive sprite
	public Sprite available;		//active sprite
	
	public int cost;		//cost of upgrade
	
	public Color normalCol;
	public Color availCol;
	
	// Use this for initialization
	void Start () {
		//grab the image, the button and the color block to modify
		img = GetComponent<Image> ();	
		button = GetComponent<Button> ();
		// ColorBlock is a struct, so edits only apply once assigned back to button.colors.
		cBlock = button.colors;		
	}
	
	// Update is called once per frame
	void Update () {
		
		//check BP each frame
		if (ControllerScript.bp >= cost) {
			
			//if there's enough BP
			img.sprite = available;
			cBlock.normalColor = availCol;
			// Highlighted is matched so hovering doesn't show a different colour.
			cBlock.highlightedColor = availCol;
			button.colors = cBlock;
		} else {
			
			//if not
			img.sprite = normal;
			cBlock.normalColor = normalCol;
			cBlock.highlightedColor = normalCol;
			button.colors = cBlock;
		}
	}
}
