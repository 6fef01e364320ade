using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIFontDirty : MonoBehaviour
{
	bool isDirty;
	List<Font> dirtyFonts = new List<Font> ();
	// Use this for initialization
	void Awake ()
	{
		Font.textureRebuilt+=OnTextureRebuilt;
	}

	void OnTextureRebuilt (Font font1) {
		isDirty=true;
		dirtyFonts.Add (font1);
	}

	void OnDestroy () {
		Font.textureRebuilt-=OnTextureRebuilt;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Deferred to LateUpdate, so one scan of all Text objects runs per frame for the fonts
		// rebuilt since the last one.
		if (isDirty) {
			isDirty = false;
			Text[] texts = FindObjectsOfType<Text> ();
			for (int i = 0; i < texts.Length; i++) {
				if (dirtyFonts.Contains (texts [i].font)) {
					texts [i].FontTextureChanged ();
				}
			}
			dirtyFonts.Clear ();
		}
	}
}
