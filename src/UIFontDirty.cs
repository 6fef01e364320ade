using UnityEngine;
using UnityEngine.UI;

public class UIFontDirty : MonoBehaviour
{
	bool isDirty;
	Font dirtyFont;
	// Use this for initialization
	void Awake ()
	{
		Font.textureRebuilt+=delegate (Font font1) {
			isDirty=true;
			dirtyFont=font1;
		};
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Deferred to LateUpdate, so one scan of all Text objects runs per frame for the last
		// rebuilt font.
		if (isDirty) {
			isDirty = false;
			Text[] texts = FindObjectsOfType<Text> ();
			for (int i = 0; i < texts.Length; i++) {
				if (texts [i].font == dirtyFont) {
					texts [i].FontTextureChanged ();
				}
			}
			dirtyFont=null;
		}
	}
}
