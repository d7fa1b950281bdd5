/*
 * Pairs a trellis part with a starting state, and animates one of four gate pieces. Configure
 * loads a material in a callback, sets up the mesh animation, and subscribes open and close
 * handlers to RecipeManager events chosen by side. Left pieces follow exit events and the other
 * pieces follow enter events. Opening and closing are one-shot animations, and when they finish
 * AnimationDidFinish switches to the matching looping idle state. OnDestroy removes the same
 * subscriptions.
 */
namespace Belsavel.Game
{
using Belsavel.Core;

using UnityEngine;

public class TrellisConfig
{
    public TrellisConfig(TrellisPart part, TrellisState state)
    {
        this.part = part;
        this.state = state;
    }

    public TrellisPart part;

    public TrellisState state;
}

public class TrellisView : MonoBehaviour, IS8MeshDelegate, IConfigurable<TrellisConfig>
{
    [SerializeField] S8Mesh _trellisAnimation;
	[SerializeField] MeshRenderer _meshRenderer;

    TrellisPart _part;
    [SerializeField] TrellisState _currentState;

	/// <summary>
	/// Unsubscribes from the pair Configure picked, which relies on _part being unchanged since
	/// Configure.
	/// </summary>
	public void OnDestroy()
    {
        if (_part == TrellisPart.LeftBackground || _part == TrellisPart.LeftForeground)
        {
            RecipeManager.OnBabiesCanExit -= OpenTrellis;
            RecipeManager.OnBabiesExited -= CloseTrellis;
        }
        else
        {
            RecipeManager.OnBabiesCanEnter -= OpenTrellis;
            RecipeManager.OnBabiesEntered -= CloseTrellis;
        }
    }

    public void Configure(TrellisConfig config)
    {
        _part = config.part;
        _currentState = config.state;

        // Animation setup and the first LoadAsset happen inside the callback, so playback starts
        // once the material is delivered.
        MaterialLoader.LoadMaterialOnObject(_trellisAnimation.gameObject, "hb_wave_gate_material", material =>
        {
            _trellisAnimation.shareMaterial = true;
            _trellisAnimation.material = material;
            _trellisAnimation.animationDelegate = this;
            _meshRenderer.enabled = true;
            _meshRenderer.sharedMaterial = material;

            _trellisAnimation.pbinPath = AnimationFileName();
            _trellisAnimation.SetFrameRange = true;

            LoadAsset();
        });

        // Left parts react to the exit events; any other part reacts to the enter events.
        if (_part == TrellisPart.LeftBackground || _part == TrellisPart.LeftForeground)
        {
            RecipeManager.OnBabiesCanExit += OpenTrellis;
            RecipeManager.OnBabiesExited += CloseTrellis;
        }
        else
        {
            RecipeManager.OnBabiesCanEnter += OpenTrellis;
            RecipeManager.OnBabiesEntered += CloseTrellis;
        }
    }

    void LoadAsset()
    {
        TrellisPbinUtils.SetupFramesForKey(_currentState, out _trellisAnimation.startFrame, out _trellisAnimation.endFrame);
        // Idle states loop with numberOfPlays 0; Opening and Closing play once, so their end
        // reaches AnimationDidFinish.
        if (_currentState == TrellisState.CloseIdle || _currentState == TrellisState.OpenIdle)
        {
            _trellisAnimation.numberOfPlays = 0;
            _trellisAnimation.loopedAnimation = true;
        }
        else
        {
            _trellisAnimation.numberOfPlays = 1;
            _trellisAnimation.loopedAnimation = false;
        }
        _trellisAnimation.ResetAndPlay();
    }

    string AnimationFileName()
    {
        string part = string.Empty;
        switch(_part)
        {
            case TrellisPart.LeftBackground:
                part = "bg_left";
                break;
            case TrellisPart.LeftForeground:
                part = "fg_left";
                break;
            case TrellisPart.RightBackground:
                part = "bg_right";
                break;
            case TrellisPart.RightForeground:
                part = "fg_right";
                break;
        }
        // For example, RightForeground yields "wave_gate/hb_wave_gate_fg_right.pbin".
        return string.Format("wave_gate/hb_wave_gate_{0}.pbin", part);
    }

    public void OpenTrellis()
    {
        // Ignored while already opening or open, so repeated events do not restart the animation.
        if (_currentState == TrellisState.Opening || _currentState == TrellisState.OpenIdle)
        {
            return;
        }
        _currentState = TrellisState.Opening;
        LoadAsset();
    }

    public void CloseTrellis()
    {
        // Likewise ignored while already closing or closed.
        if (_currentState == TrellisState.Closing || _currentState == TrellisState.CloseIdle)
        {
            return;
        }
        _currentState = TrellisState.Closing;
        LoadAsset();
    }

    /// <summary>
    /// Runs as the mesh's animation delegate, set in Configure; only the two transitional states
    /// advance, so ends of idle loops change nothing.
    /// </summary>
    public void AnimationDidFinish()
    {
        switch(_currentState)
        {
            case TrellisState.Closing:
                _currentState = TrellisState.CloseIdle;
                LoadAsset();
                break;
            case TrellisState.Opening:
                _currentState = TrellisState.OpenIdle;
                LoadAsset();
                break;
        }
    }
}

}
