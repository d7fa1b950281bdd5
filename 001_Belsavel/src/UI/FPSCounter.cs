using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.UI
{
    /// <summary>
    /// This is only intended for debug build.
    /// </summary>
    public class FPSCounter : MonoBehaviour
    {
        private float _accum;
        private int _frames;
        private float _timeLeft ;
        private Text _guiText;
        private string _fpsInfo;
        //How often the GUI should be updated in seconds
        public float updateInterval = 0.5f;

        private void Awake()
        {
            if(!Debug.isDebugBuild)
            {
                Destroy(gameObject);
                return;
            }

            // get a refrence to the GUItext we will be modifying
            _guiText = gameObject.GetOrAddComponent<Text>();
        }
        // Use this for initialization
        private void Start () 
        {
            if(!_guiText)
            {
                enabled = false;
                return;
            }

            _timeLeft = updateInterval;
            _fpsInfo = "N/A";
        }
        
        // Update is called once per frame
        private void Update()
        { 
            _timeLeft -= Time.deltaTime;
            _accum += Time.timeScale/Time.deltaTime;
            ++_frames;
            
            // Interval ended - update GUI text and start new interval.
            if(_timeLeft <= 0.0)
            {
                float fps = _accum/_frames;
                _fpsInfo = string.Format("{0:F2} FPS",fps);
                _guiText.text  = _fpsInfo;
                
                if(fps < 10)
                    _guiText.color = Color.red;
                else
                {
                    if(fps < 30)
                        _guiText.color = Color.yellow;
                    else
                        _guiText.color = Color.green;
                }
                
                _timeLeft = updateInterval;
                _accum = 0.0f;
                _frames = 0;
            }
        }

        public string FpsInfo
        {
            get
            {
                return _fpsInfo;
            }
        }
    }
}
