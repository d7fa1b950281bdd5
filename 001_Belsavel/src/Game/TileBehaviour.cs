/*
 * Drives a board tile's GameObject from its Tile model. Each Update pulses the tile's scale while
 * it is a hint, and moves it toward tile.destination while it is swapping, shuffling, on a
 * conveyor belt or touched. FixedUpdate advances the tile's displacement and lays its offset over
 * the logical position, so the transform always sits at position plus offset. _previousState is
 * recorded at the end of each Update. It lets Pulse restart its timer on entering Hint, and lets a
 * finished move play the drop sound after a Falling state. SetupWithObject must run first, since
 * the setters write _transform.
 */
using Belsavel.Core.Utils;
using UnityEngine;
using System;
namespace Belsavel.Game
{
	public class TileBehaviour
	{
		private const float TILE_SUGGESTION_NUM_PULSES = 3f;
		private const float TILE_SUGGESTION_PULSE_RATIO = 0.5f;
		private const float TILE_SUGGESTION_ANIMATION_DURATION = 3f;
		private const float TILE_SUGGESTION_PULSE_INCREASE_RATIO = 0.5f;
		public const string SFX_PIECE_DROP = "sfx_board_piece_fall.wav";
		public Tile tile;
		public bool enabled;
		private Vector3 _position;
		private GameObject _gameObject;
		private Transform _transform;
		private Tile.State _previousState;
		private float _pulseStartTime;
		private Vector3 _displacementOffset;
		public Vector3 Position
		{
			get
			{
				return this._position;
			}
			set
			{
				this._position = value;
				// The logical position is kept apart from the displacement offset, so a shake
				// never moves where the tile belongs.
				this._transform.position = value + this._displacementOffset;
			}
		}
		private Vector3 _DisplacementOffset
		{
			get
			{
				return this._displacementOffset;
			}
			set
			{
				this._displacementOffset = value;
				this._transform.position = this.Position + value;
			}
		}
		public void SetupWithObject(GameObject gameObject, Vector3 position)
		{
			this._gameObject = gameObject;
			this._transform = gameObject.transform;
			this.Position = position;
		}
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			this._transform.SetParent(parent, worldPositionStays);
		}
		public void AddChild(Transform child, bool worldPositionStays)
		{
			child.SetParent(this._transform, worldPositionStays);
		}
		public void SetTransformScale(Vector3 scale)
		{
			this._transform.localScale = scale;
		}
		public bool IsParent(Transform parent)
		{
			return this._transform.parent == parent;
		}
		public GameObject Duplicate()
		{
			return UnityEngine.Object.Instantiate<GameObject>(this._gameObject);
		}
		public T[] GetComponentsInChildren<T>()
		{
			return this._transform.GetComponentsInChildren<T>();
		}
		public void DestroyOrAddToObjectPool()
		{
			// Unlinks tile and behaviour both ways and stops both update callbacks before the
			// object is pooled, so a reused object keeps no hold on its old tile.
			this.tile.tileBehaviour = null;
			this.tile = null;
			TileBehaviourManager.Instance.RemoveUpdateTileBehaviour(this);
			TileBehaviourManager.Instance.RemoveFixedUpdateTileBehaviour(this);
			GameObjectUtil.DestroyOrAddToObjectPool(this._gameObject);
		}
		public void Update()
		{
			switch (this.tile.TileState)
			{
			case Tile.State.Hint:
				this.Pulse();
				break;
			case Tile.State.Swapping:
			case Tile.State.Shuffling:
			case Tile.State.ConveyorBelt:
				this.MoveTowardsDestination();
				break;
			case Tile.State.Touched:
				this.MoveTowardsDestination();
				break;
			}
			// Recorded after the state is handled, so the next frame can see whether the state has
			// just changed.
			this._previousState = this.tile.TileState;
		}
		public void FixedUpdate()
		{
			if (this.tile.displacement != null && this.tile.displacement.enabled)
			{
				this.tile.displacement.FixedUpdate();
				this._DisplacementOffset = this.tile.displacement.offset;
			}
		}
		public void ResetActivationBasedOnState()
		{
			bool active = this.tile.TileState != Tile.State.Idle;
			this.enabled = active;
			if (!active)
			{
				// Going idle resets the remembered state, so the next hint restarts its pulse from
				// the beginning.
				this._previousState = Tile.State.Idle;
			}
		}
		private void MoveTowardsDestination()
		{
			// The absolute speed is used, so a negative speed still moves the tile toward its
			// destination rather than away.
			this.Position = Vector3.MoveTowards(this.Position, this.tile.destination, Time.deltaTime * Mathf.Abs(this.tile.speed));
			// Within 0.001 the tile snaps exactly onto the destination. A touched tile keeps its
			// Touched state, and every other moving state goes back to Idle.
			if (Vector3.Distance(this.Position, this.tile.destination) < 0.001f)
			{
				if (this.tile.TileState != Tile.State.Touched)
				{
					this.tile.TileState = Tile.State.Idle;
				}
				this.Position = this.tile.destination;
				if (this._previousState == Tile.State.Falling)
				{
					Singleton<Belsavel.Audio.AudioController>.Instance.PlaySFXNoOverlap("sfx_board_piece_fall.wav", 10, 1f);
				}
			}
		}
		private float PulseAmount(float timeElapsed)
		{
			// Worked example, with 3.7 s elapsed. The fraction of the 3 s cycle is 0.7/3 = 0.233,
			// below 0.5, so the tile pulses. The pulse period is 0.5/3 = 0.1667, so three pulses
			// fit in the first half of the cycle. The pulse fraction is 0.0667/0.1667 = 0.4, which
			// gives 0.8 on the rising side and a scale of 1.2.
			float cycleFraction = Mathf.Repeat(timeElapsed, TILE_SUGGESTION_ANIMATION_DURATION) / TILE_SUGGESTION_ANIMATION_DURATION;
			if (cycleFraction < TILE_SUGGESTION_PULSE_RATIO)
			{
				float pulsePeriod = 0.16666667f;
				float pulseFraction = Mathf.Repeat(cycleFraction, pulsePeriod) / pulsePeriod;
				if (pulseFraction <= TILE_SUGGESTION_PULSE_INCREASE_RATIO)
				{
					return pulseFraction / TILE_SUGGESTION_PULSE_INCREASE_RATIO;
				}
				// Falling side of a pulse. It peaks at 1 when the fraction is 0.5, and a fraction
				// of 0.75 gives 0.5.
				return (1f - pulseFraction) / 0.5f;
			}
			else
			{
				return 0f;
			}
		}
		private void Pulse()
		{
			float time = Time.time;
			if (this._previousState != Tile.State.Hint)
			{
				this._pulseStartTime = Time.time;
			}
			float pulseAmount = this.PulseAmount(time - this._pulseStartTime);
			float scale = 1f + pulseAmount * 0.25f;
			// Only x and y grow, by up to a quarter; z stays at 1.
			this._transform.localScale = new Vector3(scale, scale, 1f);
		}
	}
}
