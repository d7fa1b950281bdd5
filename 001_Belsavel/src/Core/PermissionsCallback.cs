/*
 * Receives permission results from the Android Java side by implementing the named Java listener
 * interface. It turns the parallel requested-name and status arrays into a name-to-granted
 * dictionary. It then hands that dictionary to PermissionsRequester.Instance, which raises its
 * result event.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
    public class PermissionsCallback: AndroidJavaProxy
    {
        public PermissionsCallback(): base("com.belsavel.permissionsrequester.PermissionsRequester$PermissionsResultsListener"){}

        void onRequestPermissionsResult(AndroidJavaObject dataContainer)
        {
            //See https://developer.android.com/reference/android/content/pm/PackageManager.html#PERMISSION_GRANTED
            //and PERMISSION_DENIED for the value meanings
            AndroidJavaObject permissionsRequestedStrings = dataContainer.Get<AndroidJavaObject>("requested"); //string[]
            AndroidJavaObject permissionsRequestedStatuses = dataContainer.Get<AndroidJavaObject>("statuses"); //int[]

            // A zero raw JNI reference means the Java array was null; the callback then ends
            // without notifying anyone.
            if(permissionsRequestedStrings == null || permissionsRequestedStatuses == null
               || permissionsRequestedStrings.GetRawObject() == System.IntPtr.Zero || permissionsRequestedStatuses.GetRawObject() == System.IntPtr.Zero)
                return;

            string[] permissionsRequested = AndroidJNIHelper.ConvertFromJNIArray<string[]>(permissionsRequestedStrings.GetRawObject());
            int[] permissionStatuses = AndroidJNIHelper.ConvertFromJNIArray<int[]>(permissionsRequestedStatuses.GetRawObject());

            Dictionary<string, bool> statuses = new Dictionary<string, bool>();
            for(int i =0; i < permissionsRequested.Length; i++)
            {
                // Android's PERMISSION_GRANTED is 0, so any other status counts as denied; a name
                // listed twice keeps its last status.
                bool wasGranted = permissionStatuses[i]==0;
                statuses[permissionsRequested[i]] = wasGranted;
            }

            PermissionsRequester.Instance.NotifyOfPermissionsChange(statuses);
        }
    }
}
