/*
 * Shows a 3D prefab inside a flat UI rect. A shared camera named "UI3D" renders the model, and
 * this rect displays only its own part of that camera's target texture, chosen through
 * RawImage.uvRect. UI3DImage loads the prefab through PrefabLoader, showing a spinner when the
 * object pool has no copy. When no prefab name is set, it shows a fallback sprite instead. It then
 * hands the loaded object to a UI3DModel, which scales the model to the rect's world size, swaps
 * listed shaders, moves it onto the UI3D layer and registers it with the camera controller. Model
 * setup waits until any parent ViewShowHideHelper has finished showing, and OnViewShowEnd retries
 * it; after repacking, the model repositions itself and the image recomputes its UV rect.
 */
using UnityEngine;
using UnityEngine.UI;

using Belsavel.Core;
using System.Collections.Generic;

namespace Belsavel.UI
{
  /// <summary>
  /// Acts as the IUI3DModelDelegate for its model, supplying the rect's world size and the shader
  /// swap settings.
  /// </summary>
  [RequireComponent(typeof(RectTransform))]
  public class UI3DImage : MonoBehaviour, IUI3DModelDelegate, IViewEventSubscriber, IViewShowEndSubscriber
  {
    [InspectorComment("If marked true, we assume that the image will not move. Setting this to false impacts performance.", false)]
    [SerializeField] private bool _isStatic = true;
    
    /// <summary>
    /// This reference and the image references below may be left null in the Inspector; their
    /// properties then search this object and its children on first use.
    /// </summary>
    [SerializeField] private PrefabLoader _prefabLoader = null;

    [SerializeField] private RawImage _rawImage = null;

    [SerializeField] private Image _fallbackImage = null;

    [SerializeField] private string[] _shadersToReplace = null;
    [SerializeField] private string _shaderToReplaceWith = null;

    [SerializeField] private bool _scriptWasAdded = false;

    [SerializeField] private string _prefabName = string.Empty;
    [SerializeField] private string _fallbackSpriteName = string.Empty;

    /// <summary>
    /// Both are null until a load has completed and SetupModel has run; CleanupModel clears them
    /// together.
    /// </summary>
    UI3DModel _loadedModel;
    GameObject _loadedGameObject;

    /// <summary>
    /// _hasLoaded means a load or fallback was already issued for the current _prefabName;
    /// _hasSetup means the model was handed to UI3DModel. Setup clears both.
    /// </summary>
    bool _hasLoaded;
    bool _hasSetup;
    int _loadRequestId;
    
    UI3DCameraController _cameraController;
    ViewShowHideHelper _parentShowHideHelper;
    RectTransform _rectTransform;

    private string _spinnerName = "LoadingSpinner";
    private static string kObjectPoolPrefix = "ui3dimage";
    private static int kObjectPoolLimit = 3;
    private static int kSpinnerPoolLimit = 10;

    /// <summary>
    /// Cached world size of the rect. It is cleared only in Update, when the image is not static
    /// and its transform changed.
    /// </summary>
    Vector2? _imageWorldSize = null;

    GameObject _spinner;
    IPrefabLoadRequest _spinnerLoadRequest = null;

    Vector2 IUI3DModelDelegate.ImageWorldSize
    {
      get
      {
        // Takes the axis-aligned box around the four world corners. For example, corners (0,0),
        // (2,0), (2,1) and (0,1) give (2,1); a rotated rect gives the size of its bounding box.
        if (!_imageWorldSize.HasValue)
        {
          var corners = new Vector3[4];
          Vector3 v3Min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
          Vector3 v3Max = new Vector3(float.MinValue, float.MinValue, float.MinValue);

          RectTransform.GetWorldCorners(corners);

          for (int i = 0; i < corners.Length; i++)
          {
            Vector3 currentPoint = corners[i];
            v3Min = Vector3.Min(v3Min, currentPoint);
            v3Max = Vector3.Max(v3Max, currentPoint);
          }

          _imageWorldSize = new Vector2(v3Max.x - v3Min.x, v3Max.y - v3Min.y);
        }
        return _imageWorldSize.Value;
      }
    }

    string[] IUI3DModelDelegate.ShadersToReplace
    {
      get
      {
        return _shadersToReplace;
      }
    }

    string IUI3DModelDelegate.ShaderToReplaceWith
    {
      get
      {
        return _shaderToReplaceWith;
      }
    }

    /// <summary>
    /// Called after the model's packed position changes, so the UV crop must follow it.
    /// </summary>
    void IUI3DModelDelegate.OnRepackingComplete(UI3DModel model)
    {
      RefreshUV(model);
    }

    public UI3DCameraController CameraController
    {
      get
      {
        if (_cameraController == null)
        {
          Camera cam = CameraUtils.GetCameraByName("UI3D");
          _cameraController = cam.GetComponent<UI3DCameraController>();
        }
        return _cameraController;
      }
    }

    ViewShowHideHelper ParentShowHideHelper
    {
      get
      {
        if (_parentShowHideHelper == null)
        {
          _parentShowHideHelper = gameObject.GetComponentInParent<ViewShowHideHelper>();
        }
        return _parentShowHideHelper;
      }
    }

    RectTransform RectTransform
    {
      get
      {
        if (_rectTransform == null)
        {
          _rectTransform = gameObject.GetRequiredComponent<RectTransform>();
        }
        return _rectTransform;
      }
    }

    public PrefabLoader PrefabLoader
    {
      get
      {
        if (_prefabLoader == null)
        {
          _prefabLoader = gameObject.GetComponentInChildren<PrefabLoader>();
        }
        return _prefabLoader;
      }
    }

    RawImage RawImage
    {
      get
      {
        if (_rawImage == null)
        {
          _rawImage = gameObject.GetComponentInChildren<RawImage>();
        }
        return _rawImage;
      }
    }

    Image FallbackImage
    {
      get
      {
        if (_fallbackImage == null)
        {
          _fallbackImage = gameObject.GetComponentInChildren<Image>();
        }
        return _fallbackImage;
      }
    }

    /// <summary>
    /// Every image shares the controller's static TargetTexture and selects its own area through
    /// uvRect. The pool prefix and limit are set here, before any instantiate call can use them.
    /// </summary>
    void Awake()
    {
      RawImage.texture = UI3DCameraController.TargetTexture;
      PrefabLoader.ObjectPoolingPrefix = kObjectPoolPrefix;
      PrefabLoader.ObjectPoolingLimit = kObjectPoolLimit;
    }

    void Start()
    {
      if (ParentShowHideHelper != null)
      {
        ParentShowHideHelper.Subscribe(this);
      }
    }

    /// <summary>
    /// LoadPrefab runs every frame so that a load skipped while this was inactive starts once it is
    /// enabled; after the first run it returns at once.
    /// </summary>
    void Update()
    {
      if (!_isStatic && transform.hasChanged)
      {
        _imageWorldSize = null;

        if (_loadedModel != null)
        {
          RefreshUV(_loadedModel);
        }

        // Clearing the flag means the size and UV are recomputed only after the next move.
        transform.hasChanged = false;
      }
      LoadPrefab();
    }

    void OnDestroy()
    {
      if (ParentShowHideHelper != null)
      {
        ParentShowHideHelper.Unsubscribe(this);
      }
      Cleanup();
    }

    /// <summary>
    /// Destroys any previous model and tries to load at once; if this is inactive, Update performs
    /// the load later.
    /// </summary>
    public void Setup(string prefabName, string fallbackSpriteName = null)
    {
      CleanupModel();
      RemoveLoadingSpinner();
      _loadRequestId++;
      _prefabName = prefabName;
      _fallbackSpriteName = fallbackSpriteName;
      _hasLoaded = false;
      _hasSetup = false;
      LoadPrefab();
    }

    public void Cleanup()
    {
      CleanupModel();
      RawImage.gameObject.SetActive(false);
      FallbackImage.gameObject.SetActive(false);
      RemoveLoadingSpinner();
    }

    void LoadPrefab()
    {
      // _hasLoaded is set even when only the fallback was shown or the callback is still pending,
      // so each Setup issues at most one request.
      if (_hasLoaded || !isActiveAndEnabled)
      {
        return;
      }

      if (string.IsNullOrEmpty(_prefabName))
      {
        SetupFallback();
      }
      else
      {
        // The spinner is shown only when the pool holds no object under the prefixed key.
        if (!Singleton<ObjectPool>.Instance.HasObject(kObjectPoolPrefix + _prefabName))
        {
          AddLoadingSpinner();
        }

        // The callback resets the local pose, then SetupModel may still wait for the parent view
        // to finish showing.
        int requestId = _loadRequestId;
        string requestedPrefab = _prefabName;
        PrefabLoader.InstantiateObject(_prefabName, (loadedGO) =>
          {
            if (requestId != _loadRequestId)
            {
              PrefabLoader.DestroyObject(loadedGO, requestedPrefab);
              return;
            }
            _loadedGameObject = loadedGO;
            _loadedGameObject.transform.localPosition = Vector3.zero;
            _loadedGameObject.transform.localRotation = Quaternion.identity;
            SetupModel();
          });
      }
      _hasLoaded = true;
    }

    void SetupModel()
    {
      bool parentHelperDoesntExist = (ParentShowHideHelper == null);
      // No parent helper counts as already shown.
      bool parentShowHideHelperShowStateCompleted = parentHelperDoesntExist || ParentShowHideHelper.HasStateCompleted(ViewShowHideHelper.ViewState.ViewStateShowing);

      if (_hasSetup || _loadedGameObject == null || !parentShowHideHelperShowStateCompleted)
      {
        return;
      }

      // GetOrAddComponent reuses a UI3DModel left on a pooled object instead of adding a second
      // one.
      _loadedModel = _loadedGameObject.GetOrAddComponent<UI3DModel>();
      _loadedModel.Setup(this);

      RemoveLoadingSpinner();
      RawImage.gameObject.SetActive(true);
      FallbackImage.gameObject.SetActive(false);
      _hasSetup = true;
    }

    /// <summary>
    /// Unregisters the model from the camera before returning its object to the loader under the
    /// current _prefabName.
    /// </summary>
    void CleanupModel()
    {
      if (_loadedModel == null)
      {
        return;
      }
      _loadedModel.Cleanup();
      PrefabLoader.DestroyObject(_loadedModel.gameObject, _prefabName);
      _loadedModel = null;
      _loadedGameObject = null;
    }

    void SetupFallback()
    {
      FallbackImage.gameObject.SetActive(true);
      FallbackImage.AsyncLoadSprite(_fallbackSpriteName, null);
      RawImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Converts the model's bounds center into camera space, shifts it to a bottom-left origin, and
    /// moves it back by half the rect size to get the crop's lower-left corner. Example:
    /// orthographicSize 5 and aspect 2 give a 20×10 view. A center at (3,1) with a 4×2 rect becomes
    /// (3+10-2, 1+5-1) = (11,5), so uvRect is (0.55, 0.5, 0.2, 0.2).
    /// </summary>
    void RefreshUV(UI3DModel model)
    {
      Bounds combinedBounds = model.GetEncapsulatedBounds();
      Vector2 imageWorldSize = ((IUI3DModelDelegate)this).ImageWorldSize;
      Vector3 center = CameraController.transform.InverseTransformPoint(combinedBounds.center);

      float imageHeight = 2f * CameraController.TargetCamera.orthographicSize;
      float imageWidth = imageHeight * CameraController.TargetCamera.aspect;

      center.x += imageWidth / 2f - imageWorldSize.x / 2f;
      center.y += imageHeight / 2f - imageWorldSize.y / 2f;

      RawImage.uvRect = new Rect(center.x / imageWidth, center.y / imageHeight, imageWorldSize.x / imageWidth, imageWorldSize.y / imageHeight);
    }

    void AddLoadingSpinner()
    {
      // The request is kept so the spinner load can be cancelled if the model arrives first.
      _spinnerLoadRequest = PrefabLoader.InstantiateOnObject(gameObject, _spinnerName, (obj) =>
          {
            _spinner = obj;
          }, kObjectPoolPrefix);
    }

    void RemoveLoadingSpinner()
    {
      StopAllCoroutines();
      if (_spinnerLoadRequest != null)
      {
        _spinnerLoadRequest.Cancel();
        _spinnerLoadRequest = null;
      }

      if (_spinner != null)
      {
        // The spinner is returned to the pool under its prefixed name, keeping at most
        // kSpinnerPoolLimit copies.
        PrefabLoader.DestroyObject(_spinner, kObjectPoolPrefix + _spinnerName, kSpinnerPoolLimit);
        _spinner = null;
      }
    }

    public void OnViewShowEnd(GameObject view)
    {
      SetupModel();
    }
  }

  /// <summary>
  /// Lives on the loaded prefab. It is a packed rectangle whose Size is the image's world size and
  /// whose Position and Canvas are assigned from outside.
  /// </summary>
  public class UI3DModel : MonoBehaviour, RectanglePacking.IPackedRectangle
  {
    private IUI3DModelDelegate _delegate;
    private List<Renderer> _renderers;
    private RectTransform _mainViewManager;
    private UI3DCameraController _cameraController;

    IntVector2 _position;

    /// <summary>
    /// Static and keyed by source material name. Every model reuses the first replacement made for
    /// a name, with the shader it was given then.
    /// </summary>
    static Dictionary<string, Material> _materials = new Dictionary<string, Material>();

    /// <summary>
    /// Built lazily from all children, including inactive ones. It skips particle renderers, so
    /// they affect neither bounds nor material swaps; Cleanup resets it.
    /// </summary>
    List<Renderer> Renderers
    {
      get
      {
        if (_renderers == null)
        {
          _renderers = new List<Renderer>();
          var renderers = gameObject.GetComponentsInChildren<Renderer>(true);
          for (int i = 0; i < renderers.Length; i++)
          {
            if (renderers[i] is ParticleSystemRenderer)
            {
              continue;
            }

            _renderers.Add(renderers[i]);
          }
        }
        return _renderers;
      }
    }

    RectTransform MainViewManager
    {
      get
      {
        if (_mainViewManager == null)
        {
          _mainViewManager = ViewManagerRegistry.MainViewManager.transform as RectTransform;
        }
        return _mainViewManager;
      }
    }

    UI3DCameraController CameraController
    {
      get
      {
        if (_cameraController == null)
        {
          Camera cam = CameraUtils.GetCameraByName("UI3D");
          _cameraController = cam.GetComponent<UI3DCameraController>();
        }
        return _cameraController;
      }
    }

    public IntVector2 Position
    {
      set
      {
        _position = value;
      }
      get
      {
        return _position;
      }
    }

    /// <summary>
    /// Rounded up per axis; for example, a world size of (2.3, 1.0) becomes (3,1).
    /// </summary>
    public IntVector2 Size
    {
      get
      {
        Vector2 size = _delegate.ImageWorldSize;
        return IntVector2.Of(Mathf.CeilToInt(size.x), Mathf.CeilToInt(size.y));
      }
    }

    public Belsavel.UI.RectanglePacking.IPackingCanvas Canvas { get; set; }

    public void OnRepackingComplete()
    {
      RefreshPosition();
      _delegate.OnRepackingComplete(this);
    }

    /// <summary>
    /// Scaling happens before registration, so the bounds and Size seen by the camera controller
    /// already reflect the fitted scale.
    /// </summary>
    public void Setup(IUI3DModelDelegate del)
    {
      _delegate = del;
      AdjustScaleToFit();
      SwitchMaterials();
      this.gameObject.SetLayerRecursively("UI3D", null);
      CameraController.AddObject(this);
    }

    /// <summary>
    /// With no renderers this returns an empty Bounds at the origin, which makes AdjustScaleToFit
    /// skip scaling.
    /// </summary>
    public Bounds GetEncapsulatedBounds()
    {
      if (Renderers.Count > 0)
      {
        Bounds combinedBounds = Renderers[0].bounds;
        for (int i = 1; i < Renderers.Count; i++)
        {
          combinedBounds.Encapsulate(Renderers[i].bounds);
        }
        return combinedBounds;
      }
      return new Bounds();
    }

    public void Cleanup()
    {
      CameraController.RemoveObject(this);
      _renderers = null;
    }

    /// <summary>
    /// Maps a bottom-left packed position to a canvas-centered one, then subtracts the
    /// pivot-to-bounds-center offset so the bounds center lands in its slot. Example: a 100×50
    /// canvas, Position (10,5) and Size (4,2) give x = 10-50+2 = -38 and y = 5-25+1 = -19.
    /// </summary>
    void RefreshPosition()
    {
      Bounds combinedBounds = GetEncapsulatedBounds();
      Vector3 PivotDelta = combinedBounds.center - transform.position;
      Vector3 pos = new Vector3(_position.x - Canvas.Width / 2f + Size.x / 2f, _position.y - Canvas.Height / 2f + Size.y / 2f, MainViewManager.position.z);
      pos.x -= PivotDelta.x;
      pos.y -= PivotDelta.y;
      transform.localPosition = pos;
    }

    /// <summary>
    /// Uses the smaller axis ratio so the whole model fits. For example, a 4×2 image and 2×2 bounds
    /// give ratios 2 and 1, so the scale is 1. The result multiplies the existing localScale.
    /// </summary>
    void AdjustScaleToFit()
    {
      var imageWorldSize = _delegate.ImageWorldSize;
      var combinedBounds = GetEncapsulatedBounds();
      if (combinedBounds.size.x != 0f && combinedBounds.size.y != 0f)
      {
        float scaleElementX = imageWorldSize.x / combinedBounds.size.x;
        float scaleElementY = imageWorldSize.y / combinedBounds.size.y;
        float scaleToUse = Mathf.Min(scaleElementY, scaleElementX);

        transform.localScale *= scaleToUse;
      }
    }

    /// <summary>
    /// Only each renderer's sharedMaterial is checked. Matching renderers get a copy of that
    /// material carrying the shader named by ShaderToReplaceWith.
    /// </summary>
    void SwitchMaterials()
    {
      if (_delegate.ShadersToReplace != null && _delegate.ShadersToReplace.Length > 0)
      {
        for (int i = 0; i < Renderers.Count; i++)
        {
          Renderer currentRenderer = Renderers[i];

          if(currentRenderer.sharedMaterial == null)
          {
            continue;
          }

          for (int j = 0; j < _delegate.ShadersToReplace.Length; j++)
          {
            if (_delegate.ShadersToReplace[j] == currentRenderer.sharedMaterial.shader.name)
            {
              Material newMat = null;
              if (!_materials.TryGetValue(currentRenderer.sharedMaterial.name, out newMat))
              {
                newMat = new Material(currentRenderer.sharedMaterial);
                newMat.shader = Shader.Find(_delegate.ShaderToReplaceWith);
                _materials.Add(currentRenderer.sharedMaterial.name, newMat);
              }
              currentRenderer.sharedMaterial = newMat;
            }
          }
        }
      }

    }
  }
}
