/*
 * Looks up the board, foreground and interface cameras by scene object name on first use and keeps
 * them in one shared instance, and maps a world point seen through one camera onto the matching
 * point for another.
 */
using UnityEngine;

namespace Belsavel.Game
{
   public class CameraManager
   {
      private static CameraManager _instance;

      public CameraManager() {}

      public static CameraManager Instance
      {
         get 
         {
            if (_instance == null)
            {
               _instance = new CameraManager();
            }
            
            return _instance;
         }
      }

      private Camera _gameBoardCamera = null;
      public Camera GameBoardCamera
      {
         get
         {
            // Unity reports a destroyed camera as null, so a camera that is missing or not yet
            // loaded is searched for again on every access until found.
            if (_gameBoardCamera == null)
            {
               _gameBoardCamera = CameraFromObject(kGameBoardName);
            }
            return _gameBoardCamera;
         }
      }

      private Camera _foregroundCamera = null;
      public Camera ForegroundCamera
      {
         get
         {
            if (_foregroundCamera == null)
            {
               _foregroundCamera = CameraFromObject(kForegroundCameraName);
            }
            return _foregroundCamera;
         }
      }
      
      private Camera _uiCamera = null;
      public Camera UICamera
      {
         get
         {
            if (_uiCamera == null)
            {
               _uiCamera = CameraFromObject(kUICameraName);
            }
            return _uiCamera;
         }
      }
      
      private string kGameBoardName      = "GameBoardCamera";
      private string kForegroundCameraName = "BoardForeground Camera";
      private string kUICameraName       = "UI Camera";
      
      private Camera CameraFromObject(string name)
      {
         // Find sees only active objects, so a missing object or one without a Camera component
         // yields null.
         GameObject camera = GameObject.Find(name);
         if (camera == null)
         {
            return null;
         }
         return camera.GetComponent<Camera>();
      }
      
      public static Vector3 CameraPointToCameraPoint(Camera source, Camera destination, Vector3 position)
      {
      	// The screen point's z holds the depth from the source camera, and the destination camera
      	// uses that z as its own distance when mapping back.
      	Vector3 worldPoint  = source.WorldToScreenPoint(position);
      	worldPoint = destination.ScreenToWorldPoint(worldPoint) ;
	    return worldPoint;
      }
   }
}
