/*
 * Binds a child InputField to an opaque type key. RefreshCallback passes both to
 * internalRefreshCallback, which must be assigned before it is called.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.GameEditor {
  public class LevelEditorInputItem : MonoBehaviour {
    public object type;
    public Action uiControllerCallback;
    public Action<object, InputField> internalRefreshCallback;

    private InputField _input;

    private void Awake()
    {
      _input = GetComponentInChildren<InputField>();
    }

    private void OnDestroy()
    {
      // Detaches RefreshCallback from this component's uiControllerCallback field when the object
      // is destroyed.
      uiControllerCallback -= RefreshCallback;
    }

    public void RefreshCallback()
    {
      internalRefreshCallback(type, _input);
    }
  }
}
