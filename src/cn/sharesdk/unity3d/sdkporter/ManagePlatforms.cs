using UnityEngine;



namespace cn.sharesdk.unity3d.sdkporter {
    public class ManagePlatforms : MonoBehaviour 
    {
	    /* Use this for initialization */
	    private void Start() 
	    {

		
	    }
    }
}
