using UnityEngine;

/// <summary>
/// GUI size handler is a mobile UI design aid to help deal with resizing GUI
/// textures, based on the size of the device screen.
/// </summary>
public class GUISizeHandler : MonoBehaviour {
	
	private GUITexture _guiTexture;
	
	//default screen size ( like your mockup size, for example)
	private float screenWidth = 1280f;
	/// <summary>
	/// This is the reference size: a 64 px texture on a 1920 wide screen becomes 64/1280*1920 = 96
	/// px.
	/// </summary>
	private float screenHeight = 800f;
	
	//called when start
	void Awake()
	{
		_guiTexture = GetComponent<GUITexture>();
		
		//if you are using a GUITexture
		if(_guiTexture != null)
		{
			resizeTexture();
		}
	}
	
	//resize the 1px textures into the size of the screen
	void resizeTexture()
	{
		// Keeps the inset origin and only rescales width and height.
		_guiTexture.pixelInset = new Rect(_guiTexture.pixelInset.x,
		                                  _guiTexture.pixelInset.y,
		                                  _guiTexture.texture.width /screenWidth * Screen.width,
		                                  _guiTexture.texture.height /screenHeight * Screen.height);
	}
}
