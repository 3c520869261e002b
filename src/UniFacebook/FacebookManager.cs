using UnityEngine;
using Facebook.Unity;


namespace UniFacebook
{
     [AddComponentMenu("UniFacebook/FacebookManager")]
    public class FacebookManager : MonoBehaviour
    {
        //MONOBEHAVIOUR

        void Awake()
        {
            ActivateFaceBook();
        }

        /// <summary>
        /// pauseStatus is false on resume, so every return to the foreground counts as an app
        /// activation.
        /// </summary>
        void OnApplicationPause(bool pauseStatus) {
            // Check the pauseStatus to see if we are in the foreground
            // or background
            if (!pauseStatus) {
                //app resume
                ActivateFaceBook();
            }
        }

        void ActivateFaceBook(){
            if(FB.IsInitialized){
                FB.ActivateApp ();
            }else{
                //Handle FB.Init
                FB.Init( () => {
                    FB.ActivateApp();
                }, null);
            }
        }
    }
}
