/*
 * Groups three shared static string keys; they are plain fields, so any code can reassign them.
 */
using UnityEngine;

public static class SharedTrackingKeys
{
  public static string kLaunchTrackingKey = "UNITY_LAUNCH_TIME";
  public static string kLoginTrackingKey = "S8_LOGIN_TIME";
  public static string kLoadTrackingKey = "GAME_LOAD_TIME";
}
