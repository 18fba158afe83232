using UnityEngine;

public class DeviceConfiguration : MonoBehaviour {
	private static bool _isIpad = false;
	private static bool _isIphone5 = false;
	private static bool _isTablet = false;
	void Start(){
		IsTablet();
	}
	
	public static bool isIpad {
		get { return _isIpad; }
		set { _isIpad = value;}
	}
	public static bool isIphone5 {
		get { return _isIphone5; }
		set { _isIphone5 = value;}
	}
	
	public static bool isTablet {
		get{ return _isTablet;}
		set{ _isTablet = value;}
	}
	
    public bool IsTablet()
    {
#if UNITY_IPHONE || UNITY_ANDROID
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
			// Check if it is a tablet
			float width = Screen.width / Screen.dpi;
			float height = Screen.height / Screen.dpi;
			double screenSize = Mathf.Sqrt(Mathf.Pow (width,2) + Mathf.Pow (height,2));
			
			if (screenSize >= 6 && Screen.dpi > 0) // dpi 0: unknown
			{
				isTablet = true;
			}
			else 
			{
				isTablet = false;
			}
        }
#endif

        return isTablet;
    }

    public static void detectDeviceType()
    {
#if UNITY_IOS
        // Checking if is ios
        if (Screen.width == 320 || Screen.width == 480 || Screen.width == 640)
        {
            isIpad = false;
        }
        else if (Screen.width == 1024 || Screen.width == 768 || Screen.width == 2048)
        {
            isIpad = true;
        }

        // Checking if is iphone 5
        if (Screen.width == 640 && Screen.height == 1136)
        {
            isIphone5 = true;
        }
        else
        {
            isIphone5 = false;
        }
#endif
    }

}
