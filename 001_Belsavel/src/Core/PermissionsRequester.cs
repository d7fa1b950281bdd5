/*
 * Wraps a Java permissions-requester object created with the current Unity activity and a
 * PermissionsCallback proxy. Requests go out as JNI calls on that object. Results come back later
 * on the proxy, which calls NotifyOfPermissionsChange to raise the static
 * OnPermissionRequestResult event. Instance builds the single instance lazily, and the private
 * constructor stops other code from creating a second Java object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Belsavel.Core
{
    // Helps with requesting permissions on Android platform devices.
    // will only init the first time this is called
    public class PermissionsRequester
    {
        //List of strings for most useful Android Permissions https://developer.android.com/reference/android/Manifest.permission.html
        public const string READ_PHONE_STATE_PERMISSION = "android.permission.READ_PHONE_STATE";
        public const string READ_EXTERNAL_STORAGE_PERMISSION = "android.permission.READ_EXTERNAL_STORAGE";
        public const string WRITE_EXTERNAL_STORAGE_PERMISSION = "android.permission.WRITE_EXTERNAL_STORAGE";
        public const string GET_ACCCOUNTS_PERMISSION = "android.permission.GET_ACCOUNTS";
        
        //AndroidJavaObject that we'll use to call our plug-in
        //Also so we can keep references for when our plugin returns
        private AndroidJavaObject _permissionsRequester;
        
        //Delegate for when you request permissions
        public delegate void PermissionsChangedCallback(Dictionary<string, bool> requestedPermissionStatuses);

        //subscribe to receive the information from the external that  my code called
        public static event PermissionsChangedCallback OnPermissionRequestResult = (Dictionary<string, bool> statuses)=>{ };        
                
        /// <summary>
        /// Reads UnityPlayer.currentActivity through JNI, so this only works in an Android player.
        /// </summary>
        private PermissionsRequester()
        {
            AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

            _permissionsRequester = new AndroidJavaObject("com.belsavel.permissionsrequester.PermissionsRequester", activity, new PermissionsCallback());
        }

        private static PermissionsRequester _instance = null;
        public static PermissionsRequester Instance 
        {
            get
            {
                // The first access builds the Java object; every later access returns the same
                // one.
                if (_instance == null)
                    _instance = new PermissionsRequester();

                return _instance;
            }
        }

        private bool HasPermissions(List<string> permissions)
        {
            // The list is sent as one Java string array, so the Java method sees all names in a
            // single call.
            return _permissionsRequester.Call<bool>("hasPermissions", new object[] { permissions.ToArray() });
        }
        
        // Determine if you have a given permission
        private bool HasPermission(string permission)
        {
            return HasPermissions(new List<string>() { permission});
        }

        //Actually request permissions
        private void RequestPermissions(List<string> permissions, string reason)
        {   
            _permissionsRequester.Call("requestPermissions", new object[] { permissions.ToArray(), reason});
        }

        public void AskForGeneralPermissions(List<string> permissionsWanted=null)
        {
            // A null or empty list returns before any JNI call.
            if(permissionsWanted == null || permissionsWanted.Count == 0)
                return;
                                        
            List<string> requestPermissions = new List<string>();
            for(int i = 0; i < permissionsWanted.Count; i++)
            {
                // Permissions already held are filtered out, one JNI call each, so only missing
                // ones are requested.
                if(!HasPermission(permissionsWanted[i]))
                    requestPermissions.Add(permissionsWanted[i]);
            }
            
            // The request is sent even when the filtered list is empty, always with the same fixed
            // reason text; the answer arrives later through the event, not as a return value.
            RequestPermissions(requestPermissions, "Those permissions are needed to save your user state, and write to external storage");   
        }
        
        public void NotifyOfPermissionsChange(Dictionary<string, bool> statusesDict)
        {
            // The event starts with an empty handler, so this call never hits a null delegate when
            // nobody has subscribed.
            OnPermissionRequestResult(statusesDict);
        }
    }
}
