/*
 * Stand-in for the MediaPlayerCtrl video player component: it keeps the name of the file to play
 * and plays nothing.
 */
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public string m_strFileName;
}
