/*
 * Fades a RawImage, starting 0.6 seconds after Awake. Each frame after that it moves toward
 * transparent, or toward opaque white when isBlack is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;



public class Logo : MonoBehaviour {

    private bool CanFade;

    public RawImage rawImage;
    public bool isBlack;
    public float fadeSpeed = 2f;

    /// <summary>
    /// The field is static and private and is never assigned here, so Awake always leaves the
    /// object active.
    /// </summary>
    private static bool isFalse = true;
    void Awake () {
       
        gameObject.SetActive(isFalse);
        StartCoroutine(Delay());
      
        
    }

    IEnumerator Delay()
    {

        yield return new WaitForSeconds(0.6f);
        CanFade = true;
       

    }

    void Fade()
    {
        if (rawImage.color.a> 0.001f && !isBlack)
        {
            // Lerping by a frame-time factor eases out, slowing near the target. The 0.001 and
            // 0.999 thresholds stop the fade, and fading out runs at half fadeSpeed.
            rawImage.color = Color.Lerp(rawImage.color, Color.clear, Time.deltaTime * fadeSpeed * 0.5f);
        }
        if (rawImage.color.a <= 0.999f && isBlack)
        {
            rawImage.color = Color.Lerp(rawImage.color, Color.white, Time.deltaTime * fadeSpeed);
        }
        
    }

	// Update is called once per frame
	void Update () {
       
        if(CanFade)
        {
            Fade();

        }
       
             
	}
}
